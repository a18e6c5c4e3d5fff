using System;
using System.Linq;

namespace ADFSCustomAuth.Dtos
{
    /// <summary>
    /// Dto for Active Directory Settings. Contains data from Active Directory Forest where users will be searched.
    /// </summary>
    public class ActiveDirectorySettingsDto
    {
        /// <summary>
        /// Forest FQDN. A friendly forest name where users will be search. Used to connect AD.
        /// </summary>
        public string FQDN { get; set; }
        /// <summary>
        /// AD server uses SSL or Not
        /// </summary>
        public bool TLS { get; set; }
        /// <summary>
        /// AD server connection port.
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// AD server authentication uses Windows Credentials as currently logged on user or uses user/password pair created above to connect.
        /// </summary>
        public bool AdAuthentication { get; set; }
        /// <summary>
        /// Username used in connection with active directory if <see cref="AdAuthentication"/> is true and uses these credentials to connect.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// Password used in connection with active directory if <see cref="AdAuthentication"/> is true and uses these credentials to connect.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Active Directory attribute that holds user mobile phone value. <br />
        /// If this attribute is filled and also is <see cref="AdfsSettingsDto.MultiFactorActivation"/> equal true, the user will get a SMS early authentication for ADFS login.
        /// </summary>
        public string MobileAttribute { get; set; }
        /// <summary>
        /// Active Directory Domain NetBios
        /// </summary>
        public string NetBIOS { get; set; }
        /// <summary>
        /// Active Directory Object GUID
        /// </summary>
        public Guid ObjectGUID { get; set; }

        /// <summary>
        /// Port 389 is the standard LDAP port and matches TLS being off by default.
        /// </summary>
        public ActiveDirectorySettingsDto()
        {
            // UserName, Password and NetBIOS stay null, and ObjectGUID stays Guid.Empty, until
            // configuration fills them.
            FQDN = string.Empty;
            TLS = false;
            Port = 389;
            AdAuthentication = false;
            // An empty attribute name means no mobile number can be read, so the SMS step cannot
            // target a phone.
            MobileAttribute = string.Empty;
        }
    }
}
