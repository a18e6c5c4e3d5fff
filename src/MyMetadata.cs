using Microsoft.IdentityServer.Web.Authentication.External;
using System.Collections.Generic;
using System.Security.Claims;

namespace ADFSCustomAuth
{
    /// <summary>
    /// What the adapter offers AD FS: one OTP authentication method for a user identified by UPN.
    /// </summary>
    class MyMetadata : IAuthenticationAdapterMetadata
    {
        public string AdminName => "OTP Adapter";

        public string[] AuthenticationMethods => new[] { "http://schemas.microsoft.com/ws/2012/12/authmethod/otp" };

        public int[] AvailableLcids => new[] { 1033 };

        public Dictionary<int, string> FriendlyNames => new Dictionary<int, string> { { 1033, "OTP Adapter" } };

        public Dictionary<int, string> Descriptions => new Dictionary<int, string> { { 1033, "SMS ya da authenticator uygulamasından gelen tek kullanımlık kod ile doğrulama" } };

        public string[] IdentityClaims => new[] { ClaimTypes.Upn };

        public bool RequiresIdentity => true;
    }
}
