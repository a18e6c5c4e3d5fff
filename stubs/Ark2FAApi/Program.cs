// Stand-in for the verification service that the adapter calls under /api/ark2fa/: a plain console
// program on HttpListener, not the real service. It answers only the routes the adapter calls, for
// the users of users.json; an SMS is "sent" by writing the phone and the code to the output.
using ADFSCustomAuth.Constants;
using ADFSCustomAuth.Dtos;
using ADFSCustomAuth.Enums;
using ADFSCustomAuth.Extensions;
using ADFSCustomAuth.Helpers;
using ADFSCustomAuth.Items;
using ADFSCustomAuth.Items.General;
using OtpNet;
using QRCoder;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Ark2FAApi
{
    public class Program
    {
        /// <summary>
        /// mono Ark2FAApi.exe [prefix] [users file]
        /// </summary>
        public static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            var usersFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.json");
            new VerificationService(prefix, usersFile).Start();
            Console.WriteLine("Listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// A user of users.json.
    /// </summary>
    public class User
    {
        public string UserName { get; set; }
        public MfaOptionsEnum Option { get; set; }
        public List<string> Phones { get; set; }
        public string Secret { get; set; }
        public bool Restricted { get; set; }
    }

    public class VerificationService
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<User> users;
        private readonly HashSet<string> serviceTokens = new HashSet<string>();
        private readonly Random random = new Random();

        /// <summary>
        /// The SMS code waiting for each user, by user name.
        /// </summary>
        public Dictionary<string, string> SentCodes { get; } = new Dictionary<string, string>();

        public VerificationService(string prefix, string usersFile)
        {
            listener.Prefixes.Add(prefix);
            users = JsonHelper.Instance.DeserializeObject<List<User>>(File.ReadAllText(usersFile));
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Handle(listener.GetContext());
                }
            }) { IsBackground = true }.Start();
        }

        private void Handle(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                body = reader.ReadToEnd();
            }

            var path = context.Request.Url.AbsolutePath;
            var authorization = context.Request.Headers["Authorization"] ?? "";
            object reply;
            if (path == Route(ApplicationConstants.GetServiceToken))
            {
                reply = ServiceToken(body.Deserialize<UserADLoginDto>());
            }
            else if (!authorization.StartsWith("Bearer ") || !serviceTokens.Contains(authorization.Substring("Bearer ".Length)))
            {
                reply = new ResultItem<AdfsResponseItem>(false, null, "Geçersiz servis anahtarı", HttpStatusCode.Unauthorized);
            }
            else if (path == Route(ApplicationConstants.UserValidationSendSms))
            {
                reply = SendCode(body.Deserialize<UserValidationItem>());
            }
            else if (path == Route(ApplicationConstants.GetUserToken))
            {
                reply = CheckCode(body.Deserialize<UserValidationItem>());
            }
            else
            {
                reply = new ResultItem<AdfsResponseItem>(false, null, "Bilinmeyen adres", HttpStatusCode.NotFound);
            }

            var bytes = Encoding.UTF8.GetBytes(reply.Serialize());
            context.Response.ContentType = ApplicationConstants.HttpHeaderType;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string Route(string endpoint)
        {
            return ApplicationConstants.ApiUrlPostFix + "/" + endpoint;
        }

        private ResultItem<ServiceTokenItem> ServiceToken(UserADLoginDto login)
        {
            var token = Guid.NewGuid().ToString("N");
            serviceTokens.Add(token);
            return new ResultItem<ServiceTokenItem>(new ServiceTokenItem { ServiceUser = login.SamAccountName, ServiceToken = token });
        }

        private User Find(string userName)
        {
            return users.FirstOrDefault(user => string.Equals(user.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// First step: sends an SMS code, asks for a phone, or enrols an authenticator user.
        /// </summary>
        private ResultItem<AdfsResponseItem> SendCode(UserValidationItem validation)
        {
            var user = Find(validation.UserIdentifier);
            if (user == null)
            {
                return new ResultItem<AdfsResponseItem>(false, null, "Kullanıcı bulunamadı: " + validation.UserIdentifier);
            }

            var response = new AdfsResponseItem
            {
                IsRestricted = user.Restricted,
                OptionScopeId = (int)user.Option,
                OtpReferenceCode = random.Next(1000, 10000).ToString(),
                FailedAttempt = 3,
                ResetTimeoutMinute = 3,
                ScreenManagement = new ScreenManagementDto
                {
                    SmsHeaderDefault = "SMS ile doğrulama", SmsHeader = "",
                    SmsInfoDefault = "Telefonunuza gönderilen kodu girin.", SmsInfo = "",
                    AuthenticatorHeaderDefault = "Authenticator ile doğrulama", AuthenticatorHeader = "",
                    AuthenticatorInfoDefault = "Authenticator uygulamanızdaki kodu girin.", AuthenticatorInfo = "",
                    WarningMessageDefault = "Girdiğiniz kod hatalı.", WarningMessage = "",
                    SubmitMessageDefault = "Doğrula", SubmitMessage = "",
                    RFCodeDefault = "Referans kodu: #REF#", RFCode = ""
                }
            };

            if (user.Restricted)
            {
                return new ResultItem<AdfsResponseItem>(response);
            }

            if (user.Option == MfaOptionsEnum.Sms)
            {
                if (user.Phones.Count > 1 && validation.SelectedPhone.IsNullOrEmpty())
                {
                    response.PhoneNumbers = user.Phones;
                }
                else
                {
                    var code = random.Next(0, 1000000).ToString("D6");
                    SentCodes[user.UserName] = code;
                    Console.WriteLine("SMS to " + (validation.SelectedPhone.IsNullOrEmpty() ? user.Phones[0] : validation.SelectedPhone) + ": " + code + " (ref " + response.OtpReferenceCode + ")");
                }
            }
            else if (user.Secret.IsNullOrEmpty())
            {
                user.Secret = Base32Encoding.ToString(KeyGeneration.GenerateRandomKey(20));
                response.OtpReferenceCode = user.Secret;
                var uri = "otpauth://totp/ADFSCustomAuth:" + Uri.EscapeDataString(user.UserName) + "?secret=" + user.Secret + "&issuer=ADFSCustomAuth";
                using (var generator = new QRCodeGenerator())
                using (var qrCode = generator.CreateQrCode(uri, QRCodeGenerator.ECCLevel.Q))
                {
                    response.qrData = "data:image/png;base64," + Convert.ToBase64String(new PngByteQRCode(qrCode).GetGraphic(5));
                }
            }

            return new ResultItem<AdfsResponseItem>(response);
        }

        /// <summary>
        /// Second step: IsLogin when the SMS code or the authenticator's TOTP code is right.
        /// </summary>
        private ResultItem<AdfsResponseItem> CheckCode(UserValidationItem validation)
        {
            var user = Find(validation.UserIdentifier);
            if (user == null)
            {
                return new ResultItem<AdfsResponseItem>(false, null, "Kullanıcı bulunamadı: " + validation.UserIdentifier);
            }

            bool isLogin;
            if (user.Option == MfaOptionsEnum.Sms)
            {
                isLogin = SentCodes.TryGetValue(user.UserName, out var code) && code == validation.OTP;
                if (isLogin)
                {
                    SentCodes.Remove(user.UserName);
                }
            }
            else
            {
                isLogin = !user.Secret.IsNullOrEmpty() && new Totp(Base32Encoding.ToBytes(user.Secret)).VerifyTotp(validation.OTPAuthenticator ?? "", out _, VerificationWindow.RfcSpecifiedNetworkDelay);
            }

            return new ResultItem<AdfsResponseItem>(new AdfsResponseItem { IsLogin = isLogin, OptionScopeId = (int)user.Option });
        }
    }
}
