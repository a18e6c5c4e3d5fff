// Stand-in for AD FS's Microsoft.IdentityServer.Web assembly: interfaces only, members as the adapter calls them.
using System.Collections.Generic;

namespace Microsoft.IdentityServer.Web.Authentication.External
{
    public interface IAuthenticationAdapterMetadata
    {
        string AdminName { get; }
        string[] AuthenticationMethods { get; }
        int[] AvailableLcids { get; }
        Dictionary<int, string> FriendlyNames { get; }
        Dictionary<int, string> Descriptions { get; }
        string[] IdentityClaims { get; }
        bool RequiresIdentity { get; }
    }
}
