// Stand-in for AWSSDK.Pinpoint (not served by the registry here), as 012's Form4_AWS calls it:
// AmazonPinpointClient(key, secret, region).SendMessages with an SMS message to a list of
// addresses. It posts the request as JSON to the Pinpoint REST path /v1/apps/{id}/messages of
// AWS_ENDPOINT_URL_PINPOINT or AWS_ENDPOINT_URL when set (as the SDK does), else of the region's
// endpoint. It does not sign the request, so the real service refuses it.
using System;
using System.Collections.Generic;
using System.Net;
using Amazon.Runtime;
using Newtonsoft.Json;

namespace Amazon.Pinpoint
{
    public class ChannelType : ConstantClass
    {
        public static readonly ChannelType SMS = new ChannelType("SMS");

        public ChannelType(string value) : base(value) { }
    }

    public class AmazonPinpointClient : IDisposable
    {
        readonly string endpoint;

        public AmazonPinpointClient(string awsAccessKeyId, string awsSecretAccessKey, RegionEndpoint region)
        {
            endpoint = Environment.GetEnvironmentVariable("AWS_ENDPOINT_URL_PINPOINT")
                ?? Environment.GetEnvironmentVariable("AWS_ENDPOINT_URL")
                ?? "https://pinpoint." + region.SystemName + ".amazonaws.com";
        }

        public Model.SendMessagesResponse SendMessages(Model.SendMessagesRequest request)
        {
            var body = JsonConvert.SerializeObject(request.MessageRequest, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                Converters = { new ConstantConverter() }
            });
            using (var web = new WebClient())
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/json";
                web.UploadString(endpoint.TrimEnd('/') + "/v1/apps/" + Uri.EscapeDataString(request.ApplicationId) + "/messages", body);
                return new Model.SendMessagesResponse { HttpStatusCode = HttpStatusCode.OK };
            }
        }

        public void Dispose() { }

        class ConstantConverter : JsonConverter
        {
            public override bool CanConvert(Type t) => typeof(ConstantClass).IsAssignableFrom(t);
            public override object ReadJson(JsonReader r, Type t, object v, JsonSerializer s) => throw new NotSupportedException();
            public override void WriteJson(JsonWriter w, object v, JsonSerializer s) => w.WriteValue(((ConstantClass)v).Value);
        }
    }
}

namespace Amazon.Pinpoint.Model
{
    public class SMSMessage
    {
        public string Body { get; set; }
        public string MessageType { get; set; }
        public string OriginationNumber { get; set; }
    }

    public class AddressConfiguration
    {
        public ChannelType ChannelType { get; set; }
    }

    public class DirectMessageConfiguration
    {
        public SMSMessage SMSMessage { get; set; }
    }

    public class MessageRequest
    {
        public Dictionary<string, AddressConfiguration> Addresses { get; set; }
        public DirectMessageConfiguration MessageConfiguration { get; set; }
    }

    public class SendMessagesRequest
    {
        public string ApplicationId { get; set; }
        public MessageRequest MessageRequest { get; set; }
    }

    public class SendMessagesResponse
    {
        public HttpStatusCode HttpStatusCode { get; set; }
    }
}
