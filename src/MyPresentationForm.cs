/*
 * Renders this adapter's AD FS sign-in page from a PresentationFormItem. GetFormHtml either
 * returns a short error heading or takes the HTML template resource and swaps its placeholder
 * tokens by plain string replacement. According to CallType, it chooses which page areas are
 * visible, which input is required, the texts shown and the timeout. The same template serves the
 * phone list, authenticator code entry, QR enrolment, SMS code entry and the first login screen.
 * OtpSession is a separate holder for one user's OTP and SMS state.
 */
using ADFSCustomAuth.Enums;
using ADFSCustomAuth.Items;
using Microsoft.IdentityServer.Web.Authentication.External;
using System;

namespace ADFSCustomAuth
{
    /// <summary>
    /// AD FS calls these IAdapterPresentationForm members to build the page. The item is kept as
    /// given and read again on every call.
    /// </summary>
    class MyPresentationForm : IAdapterPresentationForm
    {
        private readonly PresentationFormItem formItem;
        public MyPresentationForm(PresentationFormItem item)
        {
            formItem = item;
        }

        public string GetFormHtml(int lcid)
        {

            // Errors take precedence over CallType. A non-empty ErrMessage is placed in the
            // heading as is, without HTML encoding; otherwise a fixed message about too many
            // attempts in a row is shown.
            if(formItem.IsError == true && !string.IsNullOrEmpty(formItem.ErrMessage))
            {
                return "<h2> Hata! " + formItem.ErrMessage + "</h2>";
            }
            else if(formItem.IsError == true)
            {
                return "<h2> Hata! Üst üste çok fazla deneme yaptınız</h2>";
            }
            else
            {


                // Each branch works on a new copy of the template text, because string.Replace
                // returns a new string. Tokens a branch does not replace stay in the output as
                // literal text.
                string HTMLV = Resources.HTMLPage1;
                if (formItem.CallType == (int)PresentationForm.PhoneList)
                {
                    // The phone list screen shows area 1, hides area 2 and fills #OPTIONLIST# with
                    // PhoneListHtml as given. It uses a fixed 180000 ms (three minutes) instead of
                    // ResetTimeoutMiliSeconds.
                    HTMLV = HTMLV.Replace("#DSAREA1#", @"style=""display:block;""").Replace("#DSAREA2#", @"style=""display:none;""").Replace("#OPTIONLIST#", formItem.PhoneListHtml).Replace("MSTIME", "180000");
                    return HTMLV;
                }
                else if (formItem.CallType == (int)PresentationForm.ToVerifyQR)
                {
                    // Hides both QR blocks and shows area 2 and the DISPLAYS1 block.
                    HTMLV = HTMLV.Replace("DISPLAYQ1", @"style=""display:none;""").Replace("DISPLAYQ2", @"style=""display:none;""");

                    HTMLV = HTMLV.Replace("#DSAREA1#", @"style=""display:none;""").Replace("#DSAREA2#", @"style=""display:block;""");
                    HTMLV = HTMLV.Replace("DISPLAYS1", @"style=""display:block;""");

                    // Every text follows one rule: the ScreenManagement value unless it is null or
                    // empty, else its Default counterpart. ScreenManagement must not be null in
                    // this branch or in the branches below.
                    HTMLV = HTMLV.Replace("HEADER1", string.IsNullOrEmpty(formItem.ScreenManagement.AuthenticatorHeader) ? formItem.ScreenManagement.AuthenticatorHeaderDefault : formItem.ScreenManagement.AuthenticatorHeader);
                    var replaceRFCode = string.IsNullOrEmpty(formItem.ScreenManagement.RFCode) ? formItem.ScreenManagement.RFCodeDefault : formItem.ScreenManagement.RFCode;
                    // The reference code goes inside the RFCODE text, e.g. "Ref: #REF#" with
                    // RefCode "AB12" gives "Ref: AB12".
                    replaceRFCode = replaceRFCode.Replace("#REF#",formItem.RefCode);
                    HTMLV = HTMLV.Replace("RFCODE", replaceRFCode);
                    HTMLV = HTMLV.Replace("#INFO#", string.IsNullOrEmpty(formItem.ScreenManagement.AuthenticatorInfo) ? formItem.ScreenManagement.AuthenticatorInfoDefault : formItem.ScreenManagement.AuthenticatorInfo);
                    // RQF1 and RQF2 decide which of two inputs carries the required attribute. The
                    // code-entry screens require RQF1, and the QR enrolment screen requires RQF2.
                    HTMLV = HTMLV.Replace("RQF1", "required");
                    HTMLV = HTMLV.Replace("RQF2", "");

                    HTMLV = HTMLV.Replace("MSTIME", formItem.ResetTimeoutMiliSeconds.ToString());

                    HTMLV = HTMLV.Replace("BTNNAME", string.IsNullOrEmpty(formItem.ScreenManagement.SubmitMessage) ? formItem.ScreenManagement.SubmitMessageDefault : formItem.ScreenManagement.SubmitMessage);


                    // ShowValidation toggles the DISPLAYALERT block; each branch below ends with
                    // the same toggle.
                    if (formItem.ShowValidation)
                    {
                        HTMLV = HTMLV.Replace("DISPLAYALERT", @"style=""display:block;""");
                    }
                    else
                    {
                        HTMLV = HTMLV.Replace("DISPLAYALERT", @"style=""display:none;""");
                    }

                    return HTMLV;
                }

                else if (formItem.CallType == (int)PresentationForm.VerifedQR)
                {
                    // With QrData, both QR blocks are shown and SECRETKEY1 receives RefCode.
                    // Without it, only the second block is shown and QRXYZ is removed, because
                    // Replace treats a null or empty new value as removal.
                    var strHTMLV = string.Empty;
                    if (!string.IsNullOrEmpty(formItem.QrData))
                    {
                        strHTMLV = HTMLV.Replace("DISPLAYQ1", @"style=""display:block;""").Replace("DISPLAYQ2", @"style=""display:block;""");
                        strHTMLV = strHTMLV.Replace("SECRETKEY1", formItem.RefCode);
                        strHTMLV = strHTMLV.Replace("QRXYZ", formItem.QrData);
                        strHTMLV = strHTMLV.Replace("HEADER1", string.IsNullOrEmpty(formItem.ScreenManagement.AuthenticatorHeader) ? formItem.ScreenManagement.AuthenticatorHeaderDefault : formItem.ScreenManagement.AuthenticatorHeader);
                    }
                    else
                    {
                        strHTMLV = HTMLV.Replace("DISPLAYQ1", @"style=""display:none;""").Replace("DISPLAYQ2", @"style=""display:block;""");
                        strHTMLV = strHTMLV.Replace("QRXYZ", formItem.QrData);
                        strHTMLV = strHTMLV.Replace("HEADER1", string.IsNullOrEmpty(formItem.ScreenManagement.AuthenticatorHeader) ? formItem.ScreenManagement.AuthenticatorHeaderDefault : formItem.ScreenManagement.AuthenticatorHeader);
                    }

                    // In both cases, DISPLAYS1 is hidden, area 2 is shown and #INFO# is cleared,
                    // so this screen shows no info text.
                    strHTMLV = strHTMLV.Replace("DISPLAYS1", @"style=""display:none;""");
                    strHTMLV = strHTMLV.Replace("#DSAREA1#", @"style=""display:none;""").Replace("#DSAREA2#", @"style=""display:block;""");
                    strHTMLV = strHTMLV.Replace("#INFO#", "");
                    strHTMLV = strHTMLV.Replace("RQF1", "");
                    strHTMLV = strHTMLV.Replace("RQF2", "required");

                    strHTMLV = strHTMLV.Replace("MSTIME", formItem.ResetTimeoutMiliSeconds.ToString());

                    strHTMLV = strHTMLV.Replace("BTNNAME", string.IsNullOrEmpty(formItem.ScreenManagement.SubmitMessage) ? formItem.ScreenManagement.SubmitMessageDefault : formItem.ScreenManagement.SubmitMessage);


                    if (formItem.ShowValidation)
                    {
                        strHTMLV = strHTMLV.Replace("DISPLAYALERT", @"style=""display:block;""");
                    }
                    else
                    {
                        strHTMLV = strHTMLV.Replace("DISPLAYALERT", @"style=""display:none;""");
                    }

                    return strHTMLV;



                }

                else if (formItem.CallType == (int)PresentationForm.ShowSMS)
                {
                    // Matches the authenticator branch, except that the header and info texts come
                    // from the Sms fields of ScreenManagement.
                    HTMLV = HTMLV.Replace("DISPLAYQ1", @"style=""display:none;""").Replace("DISPLAYQ2", @"style=""display:none;""");

                    HTMLV = HTMLV.Replace("#DSAREA1#", @"style=""display:none;""").Replace("#DSAREA2#", @"style=""display:block;""");
                    HTMLV = HTMLV.Replace("DISPLAYS1", @"style=""display:block;""");

                    HTMLV = HTMLV.Replace("HEADER1", string.IsNullOrEmpty(formItem.ScreenManagement.SmsHeader) ? formItem.ScreenManagement.SmsHeaderDefault : formItem.ScreenManagement.SmsHeader);
                    var replaceRFCode = string.IsNullOrEmpty(formItem.ScreenManagement.RFCode) ? formItem.ScreenManagement.RFCodeDefault : formItem.ScreenManagement.RFCode;
                    replaceRFCode = replaceRFCode.Replace("#REF#", formItem.RefCode);
                    HTMLV = HTMLV.Replace("RFCODE", replaceRFCode);
                    HTMLV = HTMLV.Replace("#INFO#", string.IsNullOrEmpty(formItem.ScreenManagement.SmsInfo) ? formItem.ScreenManagement.SmsInfoDefault : formItem.ScreenManagement.SmsInfo);
                    HTMLV = HTMLV.Replace("RQF1", "required");
                    HTMLV = HTMLV.Replace("RQF2", "");

                    HTMLV = HTMLV.Replace("MSTIME", formItem.ResetTimeoutMiliSeconds.ToString());
                    HTMLV = HTMLV.Replace("BTNNAME", string.IsNullOrEmpty(formItem.ScreenManagement.SubmitMessage) ? formItem.ScreenManagement.SubmitMessageDefault : formItem.ScreenManagement.SubmitMessage);


                    if (formItem.ShowValidation)
                    {
                        HTMLV = HTMLV.Replace("DISPLAYALERT", @"style=""display:block;""");
                    }
                    else
                    {
                        HTMLV = HTMLV.Replace("DISPLAYALERT", @"style=""display:none;""");
                    }

                    return HTMLV;
                }

                else //this is for the 1st screen that we need username && password for login
                {
                    // Any CallType not matched above gets only the alert toggle, the timeout and
                    // the button label; the area and QR tokens are left untouched.
                    if (formItem.ShowValidation)
                    {
                        HTMLV = HTMLV.Replace("DISPLAYALERT", @"style=""display:block;""");
                    }
                    else
                    {
                        HTMLV = HTMLV.Replace("DISPLAYALERT", @"style=""display:none;""");
                    }

                    HTMLV = HTMLV.Replace("MSTIME", formItem.ResetTimeoutMiliSeconds.ToString());

                    HTMLV = HTMLV.Replace("BTNNAME", string.IsNullOrEmpty(formItem.ScreenManagement.SubmitMessage)?formItem.ScreenManagement.SubmitMessageDefault:formItem.ScreenManagement.SubmitMessage);

                    return HTMLV;
                }
            }
        }

        /// <summary>
        /// Returns null, so nothing is added before the form.
        /// </summary>
        public string GetFormPreRenderHtml(int lcid)
        {
            return null;
        }

        /// <summary>
        /// As in the other two members, lcid is ignored, so the title is the same in every
        /// language.
        /// </summary>
        public string GetPageTitle(int lcid)
        {
            return "OTP Adapter";
        }
    }

    /// <summary>
    /// Holds one user's OTP state: UPN, mobile number, the code, and whether and when an SMS was
    /// sent.
    /// </summary>
    public class OtpSession
    {
        public string Upn { get; set; }
        public string Mobile { get; set; }
        public string OtpCode { get; set; }
        public bool IsSentSms { get; set; }
        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue until it is set.
        /// </summary>
        public DateTime SmsSentAt { get; set; }
    }
}
