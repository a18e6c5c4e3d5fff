/*
 * Pairs a service user name with its service token.
 */
namespace ADFSCustomAuth.Items
{
    public class ServiceTokenItem
    {
        public string ServiceUser { get; set; }
        public string ServiceToken { get; set; }
    }
}
