// Stand-in for the Topaz signature pad SDK (SigPlusNET, Topaz): the namespaces are imported by the Editors, but nothing
// from them is used, so each holds one placeholder type.
namespace SigPlusNET
{
    internal static class Placeholder { }
}

namespace Topaz
{
    internal static class Placeholder { }
}
