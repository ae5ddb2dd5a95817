// The names ExportCl.cs imports with its using aliases. No file of this project calls a member of
// any of them, so they are declared here without members (internal, so no other part sees them).
namespace TelreTia.Common.Library
{
    internal static class StringParser
    {
    }

    internal static class DBFunctions
    {
    }

    internal static class DatetimeFunctions
    {
    }

    internal static class Format
    {
    }
}

namespace TelreTia.Common.Data
{
    internal static class DBCms
    {
    }
}
