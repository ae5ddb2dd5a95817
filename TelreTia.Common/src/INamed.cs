/*
 * Gives any type a read-only Name that NamedClass compares and NamedCollection uses to find items.
 */
namespace TelreTia.Common
{
    public interface INamed
    {
        string Name { get;}
    }
}
