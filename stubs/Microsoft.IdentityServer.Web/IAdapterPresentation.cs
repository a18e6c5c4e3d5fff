// Stand-in for AD FS's Microsoft.IdentityServer.Web assembly: interfaces only, members as the adapter calls them.
namespace Microsoft.IdentityServer.Web.Authentication.External
{
    public interface IAdapterPresentation
    {
        string GetPageTitle(int lcid);
    }

    public interface IAdapterPresentationForm : IAdapterPresentation
    {
        string GetFormHtml(int lcid);
        string GetFormPreRenderHtml(int lcid);
    }
}
