/*
 * Sends HTTP requests for the adapter. PostAsync and GetAsync are generic JSON calls that map the
 * response body onto a type. PostAsyncFromJsonFile sends a POST whose body comes from a JSON
 * template on disk and whose headers come from a HeaderItem. Each of these methods creates and
 * disposes its own HttpClient. PostAsync routes the response through JsonHelper, so an unreadable
 * body gives a new T, while GetAsync uses JavaScriptSerializer directly and lets parse errors
 * reach the caller. The template POST reports only "0" or "-1" and writes the response or the
 * error to the Windows Application event log.
 */
using ADFSCustomAuth.Items;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Script.Serialization;

namespace ADFSCustomAuth.Helpers
{
    public class RequestHelper : Singleton<RequestHelper>
    {
        HttpClient client = new HttpClient(new HttpClientHandler { UseDefaultCredentials = true });

        /// <summary>
        /// The body is built with JavaScriptSerializer, and the response is read synchronously with
        /// .Result after the await. The HTTP status code is not checked, so an error body that is
        /// not valid JSON becomes a new T.
        /// </summary>
        public async Task<T> PostAsync<T, T2>(string reqUrl, T2 obj, string bearerToken = "")
        {
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            StringContent content = new StringContent(jsonSerializer.Serialize(obj), Encoding.UTF8, "application/json");


            HttpClientHandler clientHandler = new HttpClientHandler();

            using (var client = new HttpClient(clientHandler))
            {
                // Sends "Bearer <token>" only when a non-empty token is passed.
                if (bearerToken != "")
                {
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + bearerToken);
                }
                var result = await client.PostAsync(reqUrl ?? "", content);
                var resultString = result.Content.ReadAsStringAsync().Result;
                return JsonHelper.Instance.DeserializeObject<T>(resultString);
            }
        }


        public async Task<T> GetAsync<T>(string reqUrl, string bearerToken = "")
        {
            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();



            HttpClientHandler clientHandler = new HttpClientHandler();

            using (var client = new HttpClient(clientHandler))
            {
                if (bearerToken != "")
                {
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + bearerToken);
                }
                var result = await client.GetAsync(reqUrl ?? "");
                var resultString = result.Content.ReadAsStringAsync().Result;
                // Unlike PostAsync, a body that cannot be parsed throws here instead of producing
                // a default T.
                return jsonSerializer.Deserialize<T>(resultString);
            }
        }



        public async Task<string> PostAsyncFromJsonFile(string reqUrl, string strMobile, string strMsg, string strOTP, HeaderItem hi)
        {

            string strjsondata;
            // The template is read before the try block, so a missing or unreadable file throws to
            // the caller instead of returning "-1".
            using (StreamReader sr = new StreamReader(Path.Combine(Directory.GetCurrentDirectory(), "\\Telrilix_Adfs\\smsConfig.json")))
            {
                strjsondata = await sr.ReadToEndAsync();
            }

            // Values are inserted as JSON-escaped text. For example, {"to":"<@Phone>","text":"<@OTP>"}
            // with "5551234" and "123456" becomes {"to":"5551234","text":"123456"}.
            if (strjsondata.Contains("<@Phone>"))
            {
                strjsondata = strjsondata.Replace("<@Phone>", HttpUtility.JavaScriptStringEncode(strMobile));
            }

            // <@OTP> takes precedence: when the template contains it, any <@Message> placeholder
            // is left in the body unchanged.
            if (strjsondata.Contains("<@OTP>"))
            {
                strjsondata = strjsondata.Replace("<@OTP>", HttpUtility.JavaScriptStringEncode(strOTP));
            }
            else
            {
                strjsondata = strjsondata.Replace("<@Message>", HttpUtility.JavaScriptStringEncode(strMsg));
            }
            try
            {
                var payload = new StringContent(strjsondata, Encoding.UTF8, "application/json");
                using (var client = new HttpClient())
                {
                    // AuthorizeHeader must split on single spaces into exactly two parts. "Bearer
                    // abc" gives scheme Bearer and parameter abc, while "abc" or "Bearer a b" sets
                    // no Authorization header.
                    if (hi.AuthorizeHeader != null && hi.AuthorizeHeader != "" && hi.AuthorizeHeader.Split(' ').Count() == 2)
                    {
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(hi.AuthorizeHeader.Split(' ')[0], hi.AuthorizeHeader.Split(' ')[1]);
                    }



                    if (hi.HeaderParameters != string.Empty)
                    {
                        // HeaderParameters holds name/value pairs with optional outer braces. With
                        // the default keys, "{X-Key=1;Lang=tr}" splits on ";" into "X-Key=1" and
                        // "Lang=tr", then on "=", adding headers X-Key: 1 and Lang: tr. Empty
                        // split keys fall back to ";" and "=".
                        var strValue = hi.HeaderParameters.TrimStart('{').TrimEnd('}');

                        var strParameterSplitKey = hi.ParameterSplitKey == string.Empty ? ";" : hi.ParameterSplitKey;

                        var headerParameters = strValue.Split(new string[] { strParameterSplitKey }, StringSplitOptions.None).ToList();

                        if (headerParameters != null && strParameterSplitKey.Count() > 0)
                        {

                            var strHeaderSplitKey = hi.HeaderSplitKey == string.Empty ? "=" : hi.HeaderSplitKey;

                            foreach (var header in headerParameters)
                            {
                                var headerParameter = header.Split(new string[] { strHeaderSplitKey }, StringSplitOptions.None).ToList();

                                // A pair without the separator is skipped. With extra separators
                                // only the first two parts are used, so "k=a=b" adds k: a.
                                if (headerParameter != null && headerParameter.Count() > 1)
                                {
                                    client.DefaultRequestHeaders.Add(headerParameter[0], headerParameter[1]);
                                }
                            }
                        }

                    }



                    var postreq = await client.PostAsync(reqUrl, payload);
                    var resultString = await postreq.Content.ReadAsStringAsync();


                    Debug.WriteLine(resultString);
                    EventLog.WriteEntry("Application", "Post Sonucu : " + resultString, EventLogEntryType.Information, 22);
                    // Any response, whatever its status code, returns "0"; the body is only
                    // logged.
                    return "0";
                }


            }
            catch (Exception ex)
            {
                // The inner exception message is logged as well, since HttpClient reports
                // transport errors through an inner exception.
                string strExDetail = "";
                if (ex.InnerException != null && ex.InnerException.Message != null)
                {
                    strExDetail = ex.InnerException.Message;
                }

                EventLog.WriteEntry("Application", "Hata  Post ederken hata alındı: ", EventLogEntryType.Information, 22);
                EventLog.WriteEntry("Application", "Hata  Post hatası Ex :  " + ex.Message + " Detail : " + strExDetail, EventLogEntryType.Information, 22);
                return "-1";

            }
        }
    }

}
