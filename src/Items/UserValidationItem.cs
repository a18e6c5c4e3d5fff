/*
 * Carries the user's input for one login step: UserIdentifier and UserIdentifierEnc, the OTP and
 * authenticator codes, the chosen phone, the option scope and the step number.
 */
namespace ADFSCustomAuth.Items
{
    public class UserValidationItem
    {
        public string UserIdentifierEnc { get; set; }
        public string UserIdentifier { get; set; }
        public string OTP { get; set; }
        public string OTPAuthenticator { get; set; }
        public string SelectedPhone { get; set; }
        public int OptionScopeId { get; set; } 
        public int LoginStep { get; set; }
    }
}
