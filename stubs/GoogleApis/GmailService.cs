// Stand-in for the Google.Apis.Gmail.v1 client library (no package here): the service, the profile and
// send requests and their data classes, built on the served Google.Apis base classes, so each Execute sends
// the real Gmail v1 REST request (and fails like the real client when the network or the account is not there).
using System.Collections.Generic;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.Gmail.v1
{
    public class GmailService : BaseClientService
    {
        public GmailService(Initializer initializer) : base(initializer)
        {
            Users = new UsersResource(this);
        }

        public override IList<string> Features { get { return new string[0]; } }
        public override string Name { get { return "gmail"; } }
        public override string BaseUri { get { return BaseUriOverride ?? "https://gmail.googleapis.com/"; } }
        public override string BasePath { get { return ""; } }

        public class Scope
        {
            public const string GmailSend = "https://www.googleapis.com/auth/gmail.send";
            public const string GmailMetadata = "https://www.googleapis.com/auth/gmail.metadata";
        }

        public virtual UsersResource Users { get; }
    }

    public class UsersResource
    {
        private readonly IClientService service;

        public UsersResource(IClientService service)
        {
            this.service = service;
            Messages = new MessagesResource(service);
        }

        public virtual MessagesResource Messages { get; }

        public virtual GetProfileRequest GetProfile(string userId) { return new GetProfileRequest(service, userId); }

        public class GetProfileRequest : ClientServiceRequest<Data.Profile>
        {
            public GetProfileRequest(IClientService service, string userId) : base(service)
            {
                UserId = userId;
                InitParameters();
            }

            [RequestParameter("userId", RequestParameterType.Path)] public virtual string UserId { get; private set; }

            public override string MethodName { get { return "getProfile"; } }
            public override string HttpMethod { get { return "GET"; } }
            public override string RestPath { get { return "gmail/v1/users/{userId}/profile"; } }

            protected override void InitParameters()
            {
                base.InitParameters();
                RequestParameters.Add("userId", new Parameter { Name = "userId", IsRequired = true, ParameterType = "path" });
            }
        }

        public class MessagesResource
        {
            private readonly IClientService service;

            public MessagesResource(IClientService service) { this.service = service; }

            public virtual SendRequest Send(Data.Message body, string userId) { return new SendRequest(service, body, userId); }

            public class SendRequest : ClientServiceRequest<Data.Message>
            {
                public SendRequest(IClientService service, Data.Message body, string userId) : base(service)
                {
                    UserId = userId;
                    Body = body;
                    InitParameters();
                }

                [RequestParameter("userId", RequestParameterType.Path)] public virtual string UserId { get; private set; }

                private Data.Message Body { get; set; }
                protected override object GetBody() { return Body; }

                public override string MethodName { get { return "send"; } }
                public override string HttpMethod { get { return "POST"; } }
                public override string RestPath { get { return "gmail/v1/users/{userId}/messages/send"; } }

                protected override void InitParameters()
                {
                    base.InitParameters();
                    RequestParameters.Add("userId", new Parameter { Name = "userId", IsRequired = true, ParameterType = "path" });
                }
            }
        }
    }
}

namespace Google.Apis.Gmail.v1.Data
{
    public class Profile : IDirectResponseSchema
    {
        /// <summary>
        /// Only the e-mail address is mapped here. The messagesTotal, threadsTotal and historyId of
        /// the profile reply, which the library's Profile class exposes, are dropped on
        /// deserialization.
        /// </summary>
        [JsonProperty("emailAddress")] public virtual string EmailAddress { get; set; }
        public virtual string ETag { get; set; }
    }

    public class Message : IDirectResponseSchema
    {
        /// <summary>
        /// Only raw is mapped, so the id, threadId and labelIds that Gmail returns for a sent
        /// message are lost, unlike with the library's Message class.
        /// </summary>
        [JsonProperty("raw")] public virtual string Raw { get; set; }
        public virtual string ETag { get; set; }
    }
}
