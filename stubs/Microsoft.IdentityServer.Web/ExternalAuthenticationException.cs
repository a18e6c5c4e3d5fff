// Stand-in for AD FS's Microsoft.IdentityServer.Web assembly: what AD FS hands to the adapter's OnError.
using System;

namespace Microsoft.IdentityServer.Web.Authentication.External
{
    public class ExternalAuthenticationException : Exception
    {
        public ExternalAuthenticationException(string message) : base(message)
        {
        }
    }
}
