/*
 * Runs RequestHelper against an HttpListener on a free loopback port: one test fills an SMS
 * template from smsConfig.json and checks the posted body, headers and return codes, and the other
 * fires 300 concurrent GETs and checks that each reply echoes its own bearer token.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using ADFSCustomAuth.Helpers;
using ADFSCustomAuth.Items;
using Xunit;

namespace ADFSCustomAuth.Tests
{
    public class RequestHelperTests
    {
        [Theory]
        [InlineData("{\"to\":\"<@Phone>\",\"text\":\"<@Message>\"}", "{\"to\":\"5551234\",\"text\":\"Kod 123456\"}")]
        [InlineData("{\"to\":\"<@Phone>\",\"otp\":\"<@OTP>\",\"text\":\"<@Message>\"}", "{\"to\":\"5551234\",\"otp\":\"123456\",\"text\":\"<@Message>\"}")]
        public async Task SmsTemplateIsFilledAndPostedWithItsHeaders(string template, string expectedBody)
        {
            Settings.Write("smsConfig.json", template);
            var prefix = Settings.FreePrefix();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                // Empty split keys are expected to turn "{X-Key=1;X-Id=2}" into two headers,
                // X-Key: 1 and X-Id: 2.
                var header = new HeaderItem { AuthorizeHeader = "Basic abc", HeaderParameters = "{X-Key=1;X-Id=2}", HeaderSplitKey = "", ParameterSplitKey = "" };
                // Left unawaited because the reply only comes once the context below is read and
                // closed, so awaiting here would hang.
                var posting = RequestHelper.Instance.PostAsyncFromJsonFile(prefix + "sms", "5551234", "Kod 123456", "123456", header);

                var context = await listener.GetContextAsync();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }
                Assert.Equal(expectedBody, body);
                Assert.Equal("Basic abc", context.Request.Headers["Authorization"]);
                Assert.Equal("1", context.Request.Headers["X-Key"]);
                Assert.Equal("2", context.Request.Headers["X-Id"]);
                context.Response.Close();

                Assert.Equal("0", await posting);
            }
            // The listener is disposed by now, so nothing answers and the helper is expected to
            // return "-1".
            Assert.Equal("-1", await RequestHelper.Instance.PostAsyncFromJsonFile(prefix + "sms", "5551234", "Kod", "1", new HeaderItem { HeaderParameters = "" }));
        }

        [Fact]
        public async Task ConcurrentGetsEachSendTheirOwnBearerTokenAndReadTheReply()
        {
            var prefix = Settings.FreePrefix();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                var serving = Task.Run(async () =>
                {
                    while (true)
                    {
                        var context = await listener.GetContextAsync();
                        // Echoes the method and the received Authorization header back as the
                        // ServiceTokenItem fields.
                        var reply = Encoding.UTF8.GetBytes("{\"ServiceUser\":\"" + context.Request.HttpMethod + "\",\"ServiceToken\":\"" + context.Request.Headers["Authorization"] + "\"}");
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                });
                // Each call gets its own path and token, t0 to t299, so a header crossing between
                // overlapping requests shows up as a wrong token for some i.
                var calls = Enumerable.Range(0, 300).Select(i => Task.Run(() => RequestHelper.Instance.GetAsync<ServiceTokenItem>(prefix + i, "t" + i))).ToList();

                for (var i = 0; i < calls.Count; i++)
                {
                    var result = await calls[i];
                    Assert.Equal("GET", result.ServiceUser);
                    Assert.Equal("Bearer t" + i, result.ServiceToken);
                }
            }
        }
    }
}
