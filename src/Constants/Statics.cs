/*
 * Builds and caches the full endpoint URLs of the remote API from the webApiUrl configuration
 * value. Every public property follows one pattern: if the shared base address or its own cached
 * URL is empty, it calls ConfigureBaseApiAdress to rebuild the base, then joins its relative route
 * from ApplicationConstants onto that base with ToAttachURL and stores the result. The base field
 * is shared by all properties, while each URL field belongs to one property. Once a property has a
 * non-empty URL and the base is set, it returns the cached string without reading configuration
 * again.
 */
using System;
using System.Linq;
using ADFSCustomAuth.Helpers;
using ADFSCustomAuth.Extensions;

namespace ADFSCustomAuth.Constants
{
    /// <summary>
    /// Aggregate of static constants. Allows direct usage without class instantiation. Generates URL Paths using configuration dynamically.
    /// </summary>
    public static class Statics
    {
        // Generates the final Urls for API Calls
        private static string baseApiAddress;
        /// <summary>
        /// Per-endpoint caches start as null and are filled on the first read of the matching
        /// property.
        /// </summary>
        private static string getDetailDomainInfoApiAddress;
        private static string getServiceTokenApiAddress;
        private static string userValidationSendSmsApiAddress;
        private static string getUserTokenApiAddress;
        private static string generateAuthenticatorQRCodeApiAddress;
        private static string addSysLogMessageApiAddress;

        static Statics() { }

        //webApiUrl config param can be like: 
        //         {webApiUrl value}                        ===   {Generated Url}
        // => "api.example/api/ark2fa"                     ===> "https://api.example/api/ark2fa" 
        // => "api.example"                                ===> "https://api.example/api/ark2fa" 
        // => "https://api.example"                        ===> "https://api.example/api/ark2fa" 
        // => "https://api.example/api/ark2fa"             ===> "https://api.example/api/ark2fa" 
        private static void ConfigureBaseApiAdress()
        {
            // webApiUrl must be non-null here, because StartsWith and Contains are called on it
            // directly.
            var apiUrlConfigured = ConfigHelper.Instance.GetConfigItem().webApiUrl;
            if (!apiUrlConfigured.StartsWith("http") && !apiUrlConfigured.Contains(ApplicationConstants.ApiUrlPostFix))
                baseApiAddress = $"https://{apiUrlConfigured}{ApplicationConstants.ApiUrlPostFix}";
            else if (apiUrlConfigured.StartsWith("http") && !apiUrlConfigured.Contains(ApplicationConstants.ApiUrlPostFix))
                baseApiAddress = apiUrlConfigured + ApplicationConstants.ApiUrlPostFix;
            else if (!apiUrlConfigured.StartsWith("http") && apiUrlConfigured.Contains(ApplicationConstants.ApiUrlPostFix))
                baseApiAddress = "https://" + apiUrlConfigured;
            else
                baseApiAddress = apiUrlConfigured;
        }

        /// <summary>
        /// API URL for <see cref="ApplicationConstants.GetDetailDomainInfo"/> method
        /// </summary>
        public static string GetDetailDomainInfoApiAddress
        {
            get
            {
                // The first read of any property therefore also sets baseApiAddress for the rest.
                if (baseApiAddress.IsNullOrEmpty() || getDetailDomainInfoApiAddress.IsNullOrEmpty())
                {
                    // Rebuilding overwrites the shared base; other properties use the new value
                    // only when they rebuild their own URL.
                    ConfigureBaseApiAdress();
                    getDetailDomainInfoApiAddress = ApplicationConstants.GetDetailDomainInfo.ToAttachURL(baseApiAddress) ?? "";
                }

                // Later reads return this stored string without consulting configuration.
                return getDetailDomainInfoApiAddress;
            }
        }

        /// <summary>
        /// API URL for <see cref="ApplicationConstants.GetServiceToken"/> method
        /// </summary>
        public static string GetServiceToken
        {
            get
            {
                // Same lazy rebuild as GetDetailDomainInfoApiAddress, with its own cache field.
                if (baseApiAddress.IsNullOrEmpty() || getServiceTokenApiAddress.IsNullOrEmpty())
                {
                    ConfigureBaseApiAdress();
                    getServiceTokenApiAddress = ApplicationConstants.GetServiceToken.ToAttachURL(baseApiAddress) ?? "";
                }

                return getServiceTokenApiAddress;
            }
        }

        /// <summary>
        /// API URL for <see cref="ApplicationConstants.UserValidationSendSms"/> method
        /// </summary>
        public static string UserValidationSendSms
        {
            get
            {
                if (baseApiAddress.IsNullOrEmpty() || userValidationSendSmsApiAddress.IsNullOrEmpty())
                {
                    ConfigureBaseApiAdress();
                    userValidationSendSmsApiAddress = ApplicationConstants.UserValidationSendSms.ToAttachURL(baseApiAddress) ?? "";
                }

                return userValidationSendSmsApiAddress;
            }
        }

        /// <summary>
        /// API URL for <see cref="ApplicationConstants.GetUserToken"/> method
        /// </summary>
        public static string GetUserToken
        {
            get
            {
                if (baseApiAddress.IsNullOrEmpty() || getUserTokenApiAddress.IsNullOrEmpty())
                {
                    ConfigureBaseApiAdress();
                    getUserTokenApiAddress = ApplicationConstants.GetUserToken.ToAttachURL(baseApiAddress) ?? "";
                }

                return getUserTokenApiAddress;
            }
        }

        public static string GenerateAuthenticatorQRCode
        {
            get
            {
                // Same lazy rebuild pattern; the cache is filled on first read.
                if (baseApiAddress.IsNullOrEmpty() || generateAuthenticatorQRCodeApiAddress.IsNullOrEmpty())
                {
                    ConfigureBaseApiAdress();
                    generateAuthenticatorQRCodeApiAddress = ApplicationConstants.GenerateAuthenticatorQRCode.ToAttachURL(baseApiAddress) ?? "";
                }

                return generateAuthenticatorQRCodeApiAddress;
            }
        }

        public static string AddSysLogMessage
        {
            get
            {
                if (baseApiAddress.IsNullOrEmpty() || addSysLogMessageApiAddress.IsNullOrEmpty())
                {
                    ConfigureBaseApiAdress();
                    addSysLogMessageApiAddress = ApplicationConstants.AddSysLogMessage.ToAttachURL(baseApiAddress) ?? "";
                }

                return addSysLogMessageApiAddress;
            }
        }
    }
}
