/*
 * JSON shapes for a login exchange: UserLogin sends username and password, and LoginResponse
 * receives authToken and a User business object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TelreTia.Common.BusinessObjects;

namespace mScales
{
public class UserLogin
    {
        [JsonProperty("username")]
        public string username { get; set; }

        [JsonProperty("password")]
        public string password { get; set; }
    }

public class LoginResponse
{
    [JsonProperty("authToken")]
    public string AuthToken { get; set; }

    [JsonProperty("user")]
    public TelreTia.Common.BusinessObjects.User User { get; set; }
}
}
