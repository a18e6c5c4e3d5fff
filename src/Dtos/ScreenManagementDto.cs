namespace ADFSCustomAuth.Dtos
{
    /// <summary>
    /// Settings for Screen Management
    /// </summary>
    public class ScreenManagementDto
    {
        /// <summary>
        /// Sms Page Header Default Value 
        /// </summary>
        public string SmsHeaderDefault { get; set; }
        /// <summary>
        /// Sms Page Header Text
        /// </summary>
        public string SmsHeader { get; set; }
        /// <summary>
        /// Sms Page Info Text Default Value 
        /// </summary>
        public string SmsInfoDefault { get; set; }
        /// <summary>
        /// Sms Page Info Text
        /// </summary>
        public string SmsInfo { get; set; }
        /// <summary>
        /// Authenticator Page Header Default Value 
        /// </summary>
        public string AuthenticatorHeaderDefault { get; set; }
        /// <summary>
        /// Authenticator Page Header Text
        /// </summary>
        public string AuthenticatorHeader { get; set; }
        /// <summary>
        /// Authenticator Page Info Text Default Value 
        /// </summary>
        public string AuthenticatorInfoDefault { get; set; }
        /// <summary>
        /// Authenticator Page Info Text
        /// </summary>
        public string AuthenticatorInfo { get; set; }
        /// <summary>
        /// Warning Page Message Default Value 
        /// </summary>
        public string WarningMessageDefault { get; set; }
        /// <summary>
        /// Warning Page Message Text
        /// </summary>
        public string WarningMessage { get; set; }
        /// <summary>
        /// Submit Page Message Default Value 
        /// </summary>
        public string SubmitMessageDefault { get; set; }
        /// <summary>
        /// Submit Page Message Text
        /// </summary>
        public string SubmitMessage { get; set; }
        /// <summary>
        /// Return to Login Page Footer Default Text
        /// </summary>
        public string RFCodeDefault { get; set; }
        /// <summary>
        /// Return to Login Page Footer Text
        /// </summary>
        public string RFCode { get; set; }

        /// <summary>
        /// Every text is left null here. Each screen text has a matching Default property, and both
        /// must be loaded from configuration.
        /// </summary>
        public ScreenManagementDto() 
        {
        }
    }
}
