/*
 * Runs a two-step one-time-code sign-in against a remote verification service and keeps its state
 * between AD FS calls. BeginAuthentication fetches a service token and posts a first-step request
 * through SendValidation. SendValidation turns the reply into one page: an error, a phone choice,
 * an SMS code page or an authenticator page. Each later TryEndAuthentication reads the AdfsProps
 * that Show saved in context.Data, then either re-posts the first step with the chosen phone or
 * posts the typed code as the second step. On success it returns null with one
 * authentication-method claim, so BeginAuthentication must run on a context before
 * TryEndAuthentication does.
 */
using ADFSCustomAuth.Constants;
using ADFSCustomAuth.Dtos;
using ADFSCustomAuth.Enums;
using ADFSCustomAuth.Extensions;
using ADFSCustomAuth.Helpers;
using ADFSCustomAuth.Items;
using ADFSCustomAuth.Items.General;
using Microsoft.IdentityServer.Web.Authentication.External;
using System;
using System.Linq;
using System.Net;
using System.Security.Claims;

namespace ADFSCustomAuth
{
    /// <summary>
    /// The class AD FS loads: asks the verification service to send or expect a one-time code,
    /// shows the code page and hands back the authentication-method claim once the code is right.
    /// The sign-in state travels in context.Data as serialised AdfsProps.
    /// </summary>
    public class MyAdapter : IAuthenticationAdapter
    {
        /// <summary>
        /// Resolves to "AdfsProps", the one Data key that TryEndAuthentication reads the state from
        /// and that Show and the success path write it to.
        /// </summary>
        private const string PropsKey = nameof(AdfsProps);

        public IAuthenticationAdapterMetadata Metadata { get; } = new MyMetadata();

        public IAdapterPresentation BeginAuthentication(Claim identityClaim, HttpListenerRequest request, IAuthenticationContext context)
        {
            // 180000 ms is three minutes, the page timer kept when the service's reply has no
            // ResetTimeoutMinute.
            var props = new AdfsProps { UserName = identityClaim.Value, ActivityId = context.ActivityId, DefaultMilliseconds = 180000 };

            var serviceLogin = new UserADLoginDto { SamAccountName = ApplicationConstants.RoleNameService, Password = ApplicationConstants.ServicePassword };
            // .Result blocks until the reply arrives. A reply without Data leaves ServiceToken
            // null, and that null is what the later requests send.
            var serviceToken = RequestHelper.Instance.PostAsync<ResultItem<ServiceTokenItem>, UserADLoginDto>(Statics.GetServiceToken, serviceLogin).Result;
            props.ServiceToken = serviceToken.Data?.ServiceToken;

            // LoginStep.First asks the service to send or prepare a code; SelectedPhone is still
            // unset at this point.
            props.UserValidation = new UserValidationItem { UserIdentifier = props.UserName, LoginStep = (int)LoginStep.First };
            return SendValidation(props, context);
        }

        public bool IsAvailableForUser(Claim identityClaim, IAuthenticationContext context)
        {
            return true;
        }

        public void OnAuthenticationPipelineLoad(IAuthenticationMethodConfigData configData)
        {
        }

        public void OnAuthenticationPipelineUnload()
        {
        }

        public IAdapterPresentation OnError(HttpListenerRequest request, ExternalAuthenticationException ex)
        {
            // Builds the page from the exception message alone and leaves the state in
            // context.Data untouched.
            return new MyPresentationForm(new PresentationFormItem { IsError = true, ErrMessage = ex.Message });
        }

        public IAdapterPresentation TryEndAuthentication(IAuthenticationContext context, IProofData proofData, HttpListenerRequest request, out Claim[] claims)
        {
            claims = null;
            // The dictionary indexer throws KeyNotFoundException unless BeginAuthentication
            // already stored state on this context.
            var props = context.Data[PropsKey].Deserialize<AdfsProps>();

            // On the phone list the post carries the chosen phone, not a code. The phone is added
            // to the first-step request, and SendValidation posts that request again so the reply
            // picks the code page. Convert.ToString turns a null value into an empty string.
            if (props.PresentationFormId == (int)PresentationForm.PhoneList)
            {
                props.UserValidation.SelectedPhone = Convert.ToString(proofData.Properties["phone"]);
                return SendValidation(props, context);
            }

            // The field name follows the page: "otpqr" on the VerifedQR page, and "otp" on the SMS
            // and ToVerifyQR pages.
            var code = Convert.ToString(proofData.Properties[props.PresentationFormId == (int)PresentationForm.VerifedQR ? "otpqr" : "otp"]);
            // An SMS code goes in OTP and any other option's code goes in OTPAuthenticator; the
            // option is the one taken from the first-step reply.
            if (props.OptionScopeId == (int)MfaOptionsEnum.Sms)
            {
                props.UserValidation.OTP = code;
            }
            else
            {
                props.UserValidation.OTPAuthenticator = code;
            }
            props.UserValidation.OptionScopeId = props.OptionScopeId;
            props.UserValidation.LoginStep = (int)LoginStep.Second;

            var userToken = RequestHelper.Instance.PostAsync<ResultItem<AdfsResponseItem>, UserValidationItem>(Statics.GetUserToken, props.UserValidation, props.ServiceToken).Result;
            // Both the request and the login must succeed. The claim names the first, and only,
            // authentication method that MyMetadata lists.
            if (userToken.IsOk && userToken.Data.IsLogin)
            {
                claims = new[] { new Claim(ClaimTypes.AuthenticationMethod, Metadata.AuthenticationMethods[0]) };
                context.Data[PropsKey] = props.Serialize();
                return null;
            }

            // Take FailedAttempt 3 with the count starting at 0, as the tests show. Wrong codes
            // one and two give counts 1 and 2, which show the code page with its alert. The third
            // gives 3, which shows the error page. A reply without FailedAttempt leaves the limit
            // at 0, so the first wrong code already ends on the error page.
            props.ValidationCount++;
            if (props.ValidationCount >= props.FailedAttempt)
            {
                return Show(props, context, new PresentationFormItem { IsError = true });
            }
            // Setting ShowValidation to true marks the repeated page as following a wrong code.
            return Show(props, context, CodePage(props, true));
        }

        /// <summary>
        /// Posts UserValidation to the service and picks the page from its reply: the error page,
        /// the phone list, the SMS page or one of the authenticator pages.
        /// </summary>
        private IAdapterPresentation SendValidation(AdfsProps props, IAuthenticationContext context)
        {
            // The reply is kept in props so it travels with the serialised state.
            props.ResponseItem = RequestHelper.Instance.PostAsync<ResultItem<AdfsResponseItem>, UserValidationItem>(Statics.UserValidationSendSms, props.UserValidation, props.ServiceToken).Result;
            if (!props.ResponseItem.IsOk)
            {
                return Show(props, context, new PresentationFormItem { IsError = true, ErrMessage = props.ResponseItem.Message });
            }

            var response = props.ResponseItem.Data;
            // A restricted user gets the error page with no message before any reply field is
            // copied, so the earlier option and form ids stay in props.
            if (response.IsRestricted)
            {
                return Show(props, context, new PresentationFormItem { IsError = true });
            }

            props.OptionScopeId = response.OptionScopeId;
            props.RefCode = response.OtpReferenceCode;
            props.qrData = response.qrData;
            props.ScreenManagement = response.ScreenManagement;
            props.FailedAttempt = response.FailedAttempt.GetValueOrDefault();
            // A ResetTimeoutMinute of 3 gives 3 * 60000L = 180000 ms; the long literal makes the
            // multiplication use long arithmetic.
            props.Milliseconds = response.ResetTimeoutMinute.HasValue ? response.ResetTimeoutMinute.Value * 60000L : props.DefaultMilliseconds;

            if (props.OptionScopeId == (int)MfaOptionsEnum.Sms)
            {
                // Two or more phones need a choice first; one phone, or none, goes straight to the
                // SMS page.
                props.PresentationFormId = response.PhoneNumbers != null && response.PhoneNumbers.Count > 1 ? (int)PresentationForm.PhoneList : (int)PresentationForm.ShowSMS;
            }
            else if (props.OptionScopeId == (int)MfaOptionsEnum.Authenticatior)
            {
                // Empty qrData means the user already has an authenticator (ToVerifyQR); a QR
                // image means a new enrolment to scan (VerifedQR). Any other option leaves the
                // form id as it was.
                props.PresentationFormId = props.qrData.IsNullOrEmpty() ? (int)PresentationForm.ToVerifyQR : (int)PresentationForm.VerifedQR;
            }

            var page = CodePage(props, false);
            if (props.PresentationFormId == (int)PresentationForm.PhoneList)
            {
                // Each number becomes one option element, and the elements are joined with no
                // separator for the form's phone select.
                page.PhoneListHtml = string.Concat(response.PhoneNumbers.Select(phone => "<option>" + phone + "</option>"));
            }
            return Show(props, context, page);
        }

        private static PresentationFormItem CodePage(AdfsProps props, bool showValidation)
        {
            // showValidation is false on a first showing and true after a wrong code.
            return new PresentationFormItem
            {
                CallType = props.PresentationFormId,
                ResetTimeoutMiliSeconds = props.Milliseconds,
                RefCode = props.RefCode,
                QrData = props.qrData,
                ScreenManagement = props.ScreenManagement,
                ShowValidation = showValidation
            };
        }

        /// <summary>
        /// Stores the props back into the context and returns the page.
        /// </summary>
        private static IAdapterPresentation Show(AdfsProps props, IAuthenticationContext context, PresentationFormItem item)
        {
            // Saving before returning means even an error page leaves the state that the next
            // TryEndAuthentication call reads.
            context.Data[PropsKey] = props.Serialize();
            return new MyPresentationForm(item);
        }
    }
}
