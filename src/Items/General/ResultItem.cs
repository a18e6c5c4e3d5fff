/*
 * Wraps a payload with a success flag, message, process code and HTTP status.
 */
using System.Net;

namespace ADFSCustomAuth.Items.General
{
    public class ResultItem<T>
    {
        /// <summary>
        /// Both short constructors mark the result as OK with status 200 and leave Message and
        /// ProcessCode null. Only the full constructor can set IsOk to false, and it defaults those
        /// two strings to "".
        /// </summary>
        public ResultItem()
        {
            IsOk = true;
            StatusCode = HttpStatusCode.OK;
        }
        public ResultItem(T data, HttpStatusCode statuscode = HttpStatusCode.OK)
        {
            IsOk = true;
            Data = data;
            StatusCode = statuscode;
        }
        public ResultItem(bool isOk, T data, string message = "", HttpStatusCode httpStatusCode = HttpStatusCode.OK, string processCode = "")
        {
            IsOk = isOk;
            Data = data;
            Message = message;
            StatusCode = httpStatusCode;
            ProcessCode = processCode;
        }
        public T Data { get; set; }
        public bool IsOk { get; set; }
        public string Message { get; set; }
        public string ProcessCode { get; set; }
        public HttpStatusCode StatusCode { get; set; }
    }
}
