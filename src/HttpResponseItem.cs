/*
 * Pairs a response code with its message, both kept as strings.
 */
namespace ADFSCustomAuth
{
    public class HttpResponseItem
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
    }
}
