/*
 * Groups an identity claim, an HTTP listener request and an AD FS authentication context into one
 * object so they can be passed as a single value.
 */
using Microsoft.IdentityServer.Web.Authentication.External;
using System.Net;
using System.Security.Claims;

namespace ADFSCustomAuth
{
    public class ThreadPoolParameters
    {
        public Claim IdentityClaim { get; set; }
        public HttpListenerRequest Request { get; set; }
        public IAuthenticationContext AuthContext { get; set; }
    }
}
