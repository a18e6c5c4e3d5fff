/*
 * An empty helper whose only member is the inherited shared Instance.
 */
namespace ADFSCustomAuth.Helpers
{
    public class TokenHelper : Singleton<TokenHelper>
    {
    }
}
