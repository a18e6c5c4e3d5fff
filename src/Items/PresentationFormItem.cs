/*
 * Carries what MyPresentationForm needs to render one screen: the screen choice in CallType,
 * texts, codes, QR data, the timeout, and error and validation flags.
 */
namespace ADFSCustomAuth.Items
{
    public class PresentationFormItem
    {
        public int CallType { get; set; }
        /// <summary>
        /// Written into the page as plain milliseconds, e.g. 120000 for two minutes.
        /// </summary>
        public long ResetTimeoutMiliSeconds { get; set; }
        public string Message { get; set; }
        public string Mobile { get; set; }
        public string PhoneListHtml { get; set; }
        public string RefCode { get; set; }
        public string QrData { get; set; }
        public string ErrMessage { get; set; }
        public string ValidationMessage { get; set; }

        public bool IsError { get; set; }
        public bool ShowValidation { get; set; }
        public Dtos.ScreenManagementDto ScreenManagement { get; set; }
    }
}
