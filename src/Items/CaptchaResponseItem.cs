/*
 * Carries a captcha image as base64 text together with its key.
 */
namespace ADFSCustomAuth.Items
{
    public class CaptchaResponseItem
    {

        public string ImageBase64 { get; set; }
        public string Key { get; set; }
    }
}
