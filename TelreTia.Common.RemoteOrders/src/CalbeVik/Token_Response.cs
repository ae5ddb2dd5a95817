/*
 * Carries a Token string and a Name string, with no behaviour of its own.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders.CalbeVik
{
    public class Token_Response
    {
        public string Token { get; set; }

        public string Name { get; set; }

    }

}
