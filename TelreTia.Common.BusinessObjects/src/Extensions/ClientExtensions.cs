/*
 * Reports whether every bit of the given ClientType is set on the client, so a zero argument
 * always matches.
 */
namespace TelreTia.Common.BusinessObjects.Extensions
{
    public static class ClientExtensions
    {
        public static bool HasClientType(this Client self, ClientType clientType)
        {
            return (self.ClientType & clientType) == clientType;
        }
    }
}
