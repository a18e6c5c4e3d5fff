using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ADFSCustomAuth.Enums
{
    /// <summary>
    /// LoginStep enum
    /// <para>Let me know if we are on first or second phase of login.</para>
    /// <para>The second step can only be active if first step has ended with success.</para>
    /// </summary>
    public enum LoginStep
    {
        /// <summary>
        /// Numbering starts at 1, so an unset value of 0 matches no step.
        /// </summary>
        First = 1,
        Second = 2
    }

    /// <summary>
    /// These values start at 10001 and are kept apart from the other enums. The display names use
    /// the member spelling as written.
    /// </summary>
    public enum MfaOptionsEnum
    {
        [Display(Name = "Sms")]
        [Description("Sms")]
        Sms = 10001,

        [Display(Name = "Authenticatior")]
        [Description("Authenticatior")]
        Authenticatior = 10002
    }

    /// <summary>
    /// ADFS PresentationForm property values
    /// </summary>
    public enum PresentationForm
    {
        /// <summary>
        /// Numbering starts at 1, so 0 means no form has been chosen.
        /// </summary>
        ToVerifyQR = 1,
        VerifedQR = 2,
        ShowSMS = 3,
        PhoneList = 4
    }
}
