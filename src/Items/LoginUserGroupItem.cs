/*
 * Defines login data: the AD FS-side response flags and OTP details, the user's directory
 * attributes, and the user's group entries and roles.
 */
using System;
using System.Collections.Generic;

namespace ADFSCustomAuth.Items
{
    public class AdfsResponseItem
    {
        public bool IsLogin { get; set; }
        public bool IsRestricted { get; set; }
        public string Data { get; set; }
        public string qrData { get; set; }
        public int OptionScopeId { get; set; }
        public DateTime? OtpExpireDate { get; set; }

        public string OtpReferenceCode { get; set; }
        /// <summary>
        /// FailedAttempt and ResetTimeoutMinute are nullable, so an absent value stays null rather
        /// than 0.
        /// </summary>
        public short? FailedAttempt { get; set; }
        public short? ResetTimeoutMinute { get; set; }
        public Dtos.ScreenManagementDto ScreenManagement { get; set; }
        public List<string> PhoneNumbers { get; set; }
    }

    public class TokenUserInfo
    {
        public string DisplayName { get; set; }
        public Guid ObjectGuid { get; set; }
        public string UserPrincipalName { get; set; }
        public string SamAccountName { get; set; }
        public string MobileNumber { get; set; }
        public string DistinguishedName { get; set; }
    }


    public class TokenGroupInfo
    {
        public string SamAccountName { get; set; }
        /// <summary>
        /// ObjectGuid is nullable here, unlike in TokenUserInfo, so a group entry may have no GUID.
        /// </summary>
        public Guid? ObjectGuid { get; set; }
    }


    public class LoginUserGroupItem
    {
        /// <summary>
        /// Fills User, Groups and Roles with empty instances, so a new item can be read or added to
        /// without null checks. DomainObjectGuid starts as Guid.Empty.
        /// </summary>
        public LoginUserGroupItem()
        {
            User = new TokenUserInfo();
            Groups = new List<TokenGroupInfo>();
            Roles = new List<string>();
        }
        public TokenUserInfo User { get; set; }
        public List<TokenGroupInfo> Groups { get; set; }
        public List<string> Roles { get; set; }
        public Guid DomainObjectGuid { get; set; }
    }

}
