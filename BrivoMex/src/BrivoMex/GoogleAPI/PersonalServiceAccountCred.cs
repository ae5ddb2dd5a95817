/*
 * Holds the fields of a Google service account key file in JSON. Newtonsoft.Json maps each
 * snake_case key, such as private_key or client_email, onto the matching property when the JSON is
 * read or written. The properties are plain get/set strings with no validation, so any JSON key
 * that is absent leaves its property null.
 */
using Newtonsoft.Json;

namespace BrivoMex.GoogleAPI
{
    class PersonalServiceAccountCred
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("project_id")]
        public string ProjectId { get; set; }

        [JsonProperty("private_key_id")]
        public string PrivateKeyId { get; set; }

        [JsonProperty("private_key")]
        public string PrivateKey { get; set; }

        [JsonProperty("client_email")]
        public string ClientEmail { get; set; }

        [JsonProperty("client_id")]
        public string ClientId { get; set; }

        [JsonProperty("auth_uri")]
        public string AuthUri { get; set; }

        [JsonProperty("token_uri")]
        public string TokenUri { get; set; }

        [JsonProperty("auth_provider_x509_cert_url")]
        public string AuthProviderX509CertUrl { get; set; }

        [JsonProperty("client_x509_cert_url")]
        public string ClientX509CertUrl { get; set; }


    }
}
