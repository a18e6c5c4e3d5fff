// Stand-in for AD FS's Microsoft.IdentityServer.Web assembly: interfaces only, members as the adapter calls them.
using System.Collections.Generic;

namespace Microsoft.IdentityServer.Web.Authentication.External
{
    public interface IProofData
    {
        IDictionary<string, object> Properties { get; }
    }

    public interface IAuthenticationMethodConfigData
    {
    }
}
