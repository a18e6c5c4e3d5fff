// Stand-in for AD FS's Microsoft.IdentityServer.Web assembly: interfaces only, members as the adapter calls them.
using System.Net;
using System.Security.Claims;

namespace Microsoft.IdentityServer.Web.Authentication.External
{
    public interface IAuthenticationAdapter
    {
        IAuthenticationAdapterMetadata Metadata { get; }
        IAdapterPresentation BeginAuthentication(Claim identityClaim, HttpListenerRequest request, IAuthenticationContext context);
        bool IsAvailableForUser(Claim identityClaim, IAuthenticationContext context);
        void OnAuthenticationPipelineLoad(IAuthenticationMethodConfigData configData);
        void OnAuthenticationPipelineUnload();
        IAdapterPresentation OnError(HttpListenerRequest request, ExternalAuthenticationException ex);
        IAdapterPresentation TryEndAuthentication(IAuthenticationContext context, IProofData proofData, HttpListenerRequest request, out Claim[] claims);
    }
}
