/*
 * Tests ZoomAPI: how UserResponse carries the host key in JSON, that a security context
 * round-trips the API settings, and that an instant meeting is created against a local
 * HttpListener. That listener answers exactly two requests. It checks each request's path, method
 * and authorization and echoes parts of the request body back, so the asserted URLs show what the
 * client sent.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using DravoFen;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Libraries.Tests
{
    public class ZoomApiTests
    {
        // App.config points ZoomTokenURL here; the API site is passed to the client.
        const string ZoomStandIn = "http://127.0.0.1:47611/";

        [Fact]
        public void HostKeyTravelsEncryptedAndAForeignValueReadsEmpty()
        {
            // HostKey is written to the "dept" JSON property in a form that differs from the key
            // itself, yet it reads back to the same key.
            string dept = (string)JObject.Parse(JsonConvert.SerializeObject(new ZoomAPI.UserResponse { UserID = "u1", HostKey = "123456" }))["dept"];
            Assert.DoesNotContain("123456", dept);
            Assert.Equal("123456", JsonConvert.DeserializeObject<ZoomAPI.UserResponse>("{\"id\":\"u1\",\"dept\":\"" + dept + "\"}").HostKey);
            // A "dept" holding the plain key, rather than a value the class wrote, reads as an
            // empty HostKey.
            Assert.Equal("", JsonConvert.DeserializeObject<ZoomAPI.UserResponse>("{\"id\":\"u1\",\"dept\":\"123456\"}").HostKey);
        }

        [Fact]
        public void SecurityContextWithoutAnSdkKeyReadsBackAsWritten()
        {
            // The empty SDK key and secret must come back as empty strings after passing through
            // getSecurityContext and the constructor.
            var written = new ZoomAPI(new ZoomAPI.APIInfo { apiSite = ZoomStandIn, apiKey = "key1", apiSecret = "secret1", AccountId = "acc1", sdkKey = "", sdkSecret = "", HostUserId = "host1" });
            ZoomAPI.APIInfo read = new ZoomAPI(written.getSecurityContext()).getAPIInfo();
            Assert.Equal(new[] { "key1", "secret1", "acc1", "", "", "host1" }, new[] { read.apiKey, read.apiSecret, read.AccountId, read.sdkKey, read.sdkSecret, read.HostUserId });
        }

        [Fact]
        public void CreatesAnInstantMeetingWithAnAccountToken()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(ZoomStandIn);
            listener.Start();
            // A Zoom stand-in for two requests: the account token, then the meeting made with it.
            Task server = Task.Run(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext c = listener.GetContext();
                    string auth = c.Request.Headers["Authorization"], answer;
                    int status = 200;
                    // The token request must carry account_credentials and Basic authorization of
                    // key1:secret1. The issued token embeds the account_id, so a later "Bearer
                    // token-acc1" shows the client used the token it got for acc1.
                    if (c.Request.Url.AbsolutePath == "/oauth/token" && c.Request.QueryString["grant_type"] == "account_credentials"
                        && auth == "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("key1:secret1")))
                        answer = JsonConvert.SerializeObject(new { access_token = "token-" + c.Request.QueryString["account_id"], expires_in = 3600 });
                    else if (c.Request.Url.AbsolutePath == "/v2/users/host1/meetings" && c.Request.HttpMethod == "POST" && auth == "Bearer token-acc1")
                    {
                        JObject meeting = JObject.Parse(new StreamReader(c.Request.InputStream).ReadToEnd());
                        // 201 marks the meeting as created. Any request that matches neither
                        // branch gets 401 with an error message.
                        status = 201;
                        answer = JsonConvert.SerializeObject(new
                        {
                            id = "8501", password = (string)meeting["password"],
                            join_url = ZoomStandIn + "j/8501?type=" + meeting["type"] + "&start=" + meeting["option_start_type"],
                            start_url = ZoomStandIn + "s/8501?topic=" + Uri.EscapeDataString((string)meeting["topic"])
                        });
                    }
                    else { status = 401; answer = "{\"message\":\"Invalid access token.\"}"; }
                    byte[] body = Encoding.UTF8.GetBytes(answer);
                    // The status code is set before the body is written.
                    c.Response.StatusCode = status;
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            });
            try
            {
                var zoom = new ZoomAPI(new ZoomAPI.APIInfo { apiSite = ZoomStandIn, apiKey = "key1", apiSecret = "secret1", AccountId = "acc1", HostUserId = "host1" });
                ZoomAPI.CreateMeetingResponse meeting = zoom.Meeting_Create_Instant("Consult", "pw1", ZoomAPI.StartType.Video);
                // Waiting up to ten seconds ensures the server has answered both requests before
                // the results are checked.
                Assert.True(server.Wait(10000));
                Assert.Null(meeting.Error);
                Assert.Equal("8501", meeting.Id);
                Assert.Equal("pw1", meeting.Password);
                // StartType.Video reached the server as type 1 and option_start_type "video",
                // which the server copied into this URL.
                Assert.Equal(ZoomStandIn + "j/8501?type=1&start=video", meeting.JoinURL);
                Assert.Equal(ZoomStandIn + "s/8501?topic=Consult", meeting.StartURL);
            }
            finally { listener.Close(); }
        }
    }
}
