/*
 * Describes extra request headers: a "scheme value" Authorization string, plus a delimited list of
 * name/value pairs and the keys used to split it.
 */
namespace ADFSCustomAuth.Items
{
    public class HeaderItem
    {
        public string AuthorizeHeader { get; set; }
        public string HeaderParameters { get; set; }
        public string HeaderSplitKey { get; set; }
        public string ParameterSplitKey { get; set; }
    }
}
