/*
 * Groups compile-time values used across the program: HTTP request settings, a role name,
 * credential and key strings, an attribute delimiter, and the remote API's route fragments. The
 * routes are not full URLs; Statics joins each one to a base address built from configuration.
 */
using System;

namespace ADFSCustomAuth.Constants
{
    /// <summary>
    /// Application constants aggregator.
    /// </summary>
    public class ApplicationConstants
    {
        #region Http constants

        public const string HttpHeaderType = "application/json";
        public const int HttpRequestTimeout = 10000;

        #endregion

        #region Roles

        public const string RoleNameService = "serviceUser";

        #endregion

        #region Passwords

        public const string ServicePassword = "<SERVICE_PASSWORD>";

        #endregion

        #region AD Attribute Delimeter

        public const string Delimeter = "}_[";

        #endregion

        #region Encryption Key for data stored on database

        public const string EncryptionKey = "<ENCRYPTION_KEY>";

        #endregion


        #region ARK2FA API Endpoints - Post Fix

        /// <summary>
        /// Statics tests the configured URL for this fragment with a substring check and appends it
        /// only when absent, so changing it changes both the test and the built URL.
        /// </summary>
        public const string ApiUrlPostFix = "/api/ark2fa";
        /// <summary>
        /// Each route is relative; ToAttachURL drops its leading slash and the base's trailing
        /// slash, leaving one slash between them.
        /// </summary>
        public const string GetDetailDomainInfo = "Domains/GetDetailDomainInfo";
        public const string GetServiceToken = "Authentication/GetServiceToken";
        public const string UserValidationSendSms = "Adfs/UserValidationSendSms";
        public const string GetUserToken = "Adfs/GetUserToken";
        public const string GenerateAuthenticatorQRCode = "UserDefinitions/GenerateAuthenticatorQRCode";
        public const string AddSysLogMessage = "SysLog/AddSysLogMessage";
        #endregion
    }
}
