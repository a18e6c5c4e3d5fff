/*
 * Runs whole sign-ins through MyAdapter against one VerificationService, which is started once for
 * the class on a free local prefix. Each test gets a new adapter and Context, and the constructor
 * writes config.txt with a webApiUrl line naming that prefix. Begin and Post play AD FS's part:
 * they call BeginAuthentication or TryEndAuthentication on the same context and return the page
 * HTML, or null once the adapter signs the user in. SMS codes are read from Service.SentCodes, and
 * authenticator codes are computed with Otp.NET from the user's secret.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Claims;
using System.Text.RegularExpressions;
using Ark2FAApi;
using Microsoft.IdentityServer.Web.Authentication.External;
using OtpNet;
using Xunit;

namespace ADFSCustomAuth.Tests
{
    /// <summary>
    /// Sign-ins through MyAdapter as AD FS runs them, against the service stand-in in this process.
    /// </summary>
    public class AdapterTests
    {
        /// <summary>
        /// Static field initialisers run before the static constructor body, so Service exists by
        /// the time Start is called there.
        /// </summary>
        private static readonly string Prefix = Settings.FreePrefix();
        private static readonly VerificationService Service = new VerificationService(Prefix, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.json"));

        private readonly MyAdapter adapter = new MyAdapter();
        private readonly Context context = new Context();
        /// <summary>
        /// Each Post refills this field through the out parameter; it stays null after a failed
        /// attempt.
        /// </summary>
        private Claim[] claims;

        static AdapterTests()
        {
            Service.Start();
        }

        public AdapterTests()
        {
            Settings.Write("config.txt", "webApiUrl: " + Prefix.TrimEnd('/') + "\n");
        }

        private string Begin(string upn)
        {
            return ((IAdapterPresentationForm)adapter.BeginAuthentication(new Claim(ClaimTypes.Upn, upn), null, context)).GetFormHtml(1033);
        }

        private string Post(string field, string value)
        {
            var proof = new Proof();
            proof.Properties[field] = value;
            // The ?. operator yields null when the adapter returns no page, which is the signed-in
            // case.
            return ((IAdapterPresentationForm)adapter.TryEndAuthentication(context, proof, null, out claims))?.GetFormHtml(1033);
        }

        private void AssertSignedIn()
        {
            var claim = Assert.Single(claims);
            Assert.Equal(ClaimTypes.AuthenticationMethod, claim.Type);
            Assert.Equal(adapter.Metadata.AuthenticationMethods[0], claim.Value);
        }

        [Fact]
        public void SmsSignInEndsInTheClaim()
        {
            Assert.Equal(new[] { ClaimTypes.Upn }, adapter.Metadata.IdentityClaims);
            // This first BeginAuthentication already asks for an SMS, and Begin asks again on the
            // same context. The code read from SentCodes is therefore the second one, which
            // overwrote the first.
            Assert.Equal(adapter.Metadata.FriendlyNames[1033], adapter.BeginAuthentication(new Claim(ClaimTypes.Upn, "ayse@example.com"), null, context).GetPageTitle(1033));
            Assert.Contains("<h2>SMS ile doğrulama</h2>", Begin("ayse@example.com"));

            // The service removes the code once it matches, so it cannot be posted twice.
            Assert.Null(Post("otp", Service.SentCodes["ayse@example.com"]));
            AssertSignedIn();
        }

        [Fact]
        public void PhoneListThenTheCodeOfTheChosenPhone()
        {
            // Two phones produce the list, so no code has been sent yet, as the next line checks.
            Assert.Contains("<select name=\"phone\"><option>+905550000002</option><option>+905550000003</option></select>", Begin("mehmet@example.com"));
            Assert.False(Service.SentCodes.ContainsKey("mehmet@example.com"));

            Assert.Contains("<input name=\"otp\" required>", Post("phone", "+905550000003"));
            Assert.Null(Post("otp", Service.SentCodes["mehmet@example.com"]));
            AssertSignedIn();
        }

        [Fact]
        public void EnrolledAuthenticatorUserSignsInWithTotp()
        {
            Assert.Contains("<h2>Authenticator ile doğrulama</h2>", Begin("zeynep@example.com"));

            // The user already has a secret, so the page is ToVerifyQR and the code goes in "otp";
            // ComputeTotp uses the current time.
            Assert.Null(Post("otp", new Totp(Base32Encoding.ToBytes("JBSWY3DPEHPK3PXP")).ComputeTotp()));
            AssertSignedIn();
        }

        [Fact]
        public void NewAuthenticatorUserScansTheQrThenSignsIn()
        {
            // For a new enrolment the secret is the reference code printed under the QR image, and
            // the capture takes its Base32 letters. The page is VerifedQR, so the code goes in
            // "otpqr".
            var secret = Regex.Match(Begin("ali@example.com"), "<img src=\"data:image/png;base64,[^\"]+\">\\s*<p>([A-Z2-7]+)</p>").Groups[1].Value;

            Assert.Null(Post("otpqr", new Totp(Base32Encoding.ToBytes(secret)).ComputeTotp()));
            AssertSignedIn();
        }

        [Fact]
        public void WrongCodesShowTheAlertThenTheErrorPage()
        {
            Begin("ayse@example.com");

            // With the service's FailedAttempt of 3, the first two wrong codes show the alert and
            // the third shows the error page.
            Assert.Contains("<div style=\"display:block;\">Girdiğiniz kod hatalı", Post("otp", "wrong"));
            Assert.Contains("<div style=\"display:block;\">Girdiğiniz kod hatalı", Post("otp", "wrong"));
            Assert.Equal("<h2> Hata! Üst üste çok fazla deneme yaptınız</h2>", Post("otp", "wrong"));
            // Every failed path sets claims to null through the out parameter.
            Assert.Null(claims);
        }

        [Fact]
        public void RefusalsGiveTheirErrorPages()
        {
            Assert.Equal("<h2> Hata! Kullanıcı bulunamadı: nobody@example.com</h2>", Begin("nobody@example.com"));
            // A restricted user gets the error page with no message, which shows the form's fixed
            // text.
            Assert.Equal("<h2> Hata! Üst üste çok fazla deneme yaptınız</h2>", Begin("can@example.com"));
            // OnError passes the exception message straight to the error page.
            Assert.Equal("<h2> Hata! Oturum zaman aşımına uğradı</h2>", ((IAdapterPresentationForm)adapter.OnError(null, new ExternalAuthenticationException("Oturum zaman aşımına uğradı"))).GetFormHtml(1033));
        }

        private class Context : IAuthenticationContext
        {
            public string ActivityId => "activity";
            public string ContextId => "context";
            public int Lcid => 1033;
            public Dictionary<string, object> Data { get; } = new Dictionary<string, object>();
        }

        private class Proof : IProofData
        {
            public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
        }
    }
}
