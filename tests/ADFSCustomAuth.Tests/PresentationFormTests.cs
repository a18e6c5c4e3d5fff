/*
 * Renders MyPresentationForm for each page kind and checks its HTML by substring. Render fills one
 * PresentationFormItem with fixed texts, so each assertion ties an input to where it appears in
 * the output. A non-empty custom text wins over its Default, an empty one falls back to the
 * Default, and #REF# is replaced by RefCode. Call types are passed as raw numbers: 1 and 2 are
 * authenticator pages, 3 is SMS and 4 is the phone list.
 */
using ADFSCustomAuth.Dtos;
using ADFSCustomAuth.Items;
using Xunit;

namespace ADFSCustomAuth.Tests
{
    public class PresentationFormTests
    {
        /// <summary>
        /// These are the substrings that mark a block as shown or hidden.
        /// </summary>
        private const string Shown = "style=\"display:block;\"";
        private const string Hidden = "style=\"display:none;\"";

        private static string Render(int callType, bool showValidation = false, string qrData = null)
        {
            // The texts are set so that each direction of fallback is tested. AuthenticatorHeader
            // is custom while AuthenticatorInfo falls back to its Default. SmsHeader falls back to
            // its Default while SmsInfo is custom.
            var screen = new ScreenManagementDto
            {
                AuthenticatorHeader = "Authenticator header",
                AuthenticatorInfo = "",
                AuthenticatorInfoDefault = "Authenticator info default",
                SmsHeader = "",
                SmsHeaderDefault = "Sms header default",
                SmsInfo = "Sms info",
                RFCodeDefault = "Ref: #REF#",
                SubmitMessageDefault = "Submit default"
            };
            // ResetTimeoutMiliSeconds of 5000 reappears as "}, 5000);" in the page's timer script.
            var item = new PresentationFormItem { CallType = callType, ShowValidation = showValidation, QrData = qrData, RefCode = "AB12", PhoneListHtml = "<option>5551</option>", ResetTimeoutMiliSeconds = 5000, ScreenManagement = screen };
            return new MyPresentationForm(item).GetFormHtml(1033);
        }

        [Fact]
        public void ErrorPageShowsTheMessageElseTheFixedOne()
        {
            // An ErrMessage is shown as given; without one the form shows its fixed text.
            Assert.Equal("<h2> Hata! Bilinmeyen kullanıcı</h2>", new MyPresentationForm(new PresentationFormItem { IsError = true, ErrMessage = "Bilinmeyen kullanıcı" }).GetFormHtml(1033));
            Assert.Equal("<h2> Hata! Üst üste çok fazla deneme yaptınız</h2>", new MyPresentationForm(new PresentationFormItem { IsError = true }).GetFormHtml(1033));
        }

        [Fact]
        public void PhoneListShowsOnlyTheChoiceWithItsOwnTimer()
        {
            // The phone list keeps its own 180000 ms timer even though the item asks for 5000.
            var html = Render(4);
            Assert.Contains("<div " + Shown + ">", html);
            Assert.Contains("<div " + Hidden + ">", html);
            Assert.Contains("<select name=\"phone\"><option>5551</option></select>", html);
            Assert.Contains("}, 180000);", html);
        }

        [Theory]
        [InlineData(1, "Authenticator header", "Authenticator info default")]
        [InlineData(3, "Sms header default", "Sms info")]
        public void CodePageShowsItsTextsAndTheAlertOnlyOnValidation(int callType, string header, string info)
        {
            var html = Render(callType);
            Assert.Contains("<h2>" + header + "</h2>", html);
            Assert.Contains("<p>" + info + "</p>", html);
            Assert.Contains("<p>Ref: AB12</p>", html);
            Assert.Contains("<input name=\"otp\" required>", html);
            // On code pages the otpqr input appears without required, which leaves a space before
            // the closing bracket.
            Assert.Contains("<input name=\"otpqr\" >", html);
            Assert.Contains("value=\"Submit default\"", html);
            Assert.Contains("}, 5000);", html);
            Assert.Contains("<div " + Hidden + ">Girdiğiniz kod hatalı", html);
            // Setting ShowValidation to true switches the wrong-code alert from hidden to shown.
            Assert.Contains("<div " + Shown + ">Girdiğiniz kod hatalı", Render(callType, showValidation: true));
        }

        [Fact]
        public void QrPageShowsTheCodeOnlyWithQrData()
        {
            // Removing "\r" lets the newline-based checks hold whatever line endings the form
            // uses.
            var html = Render(2, qrData: "data:image/png;base64,AAAA").Replace("\r", "");
            Assert.Contains("<div " + Shown + ">\n            <img src=\"data:image/png;base64,AAAA\">\n            <p>AB12</p>", html);
            Assert.Contains("<div " + Shown + ">\n            <input name=\"otpqr\" required>", html);
            var withoutQr = Render(2).Replace("\r", "");
            // Without QrData the image block is hidden with an empty src, while the otpqr input
            // stays shown and required.
            Assert.Contains("<div " + Hidden + ">\n            <img src=\"\">", withoutQr);
            Assert.Contains("<div " + Shown + ">\n            <input name=\"otpqr\" required>", withoutQr);
        }
    }
}
