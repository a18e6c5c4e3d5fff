using System;
using System.IO;

namespace ADFSCustomAuth.Extensions
{
    /// <summary>
    /// File Extensions
    /// </summary>
    public static class FileExtensions
    {
        /// <summary>
        /// Merges URL elements into a final URL
        /// </summary>
        /// <param name="file">File or last element that will be appended to URL.</param>
        /// <param name="toAttachURL">Previous element(s) that will be added to URL</param>
        /// <returns></returns>
        public static string ToAttachURL(this string file, string toAttachURL)
        {
            // An empty segment returns the base unchanged, so no trailing slash is added.
            if (file.IsNullOrEmpty())
                return toAttachURL;

            var url = toAttachURL.TrimEnd('/') + '/' + file.TrimStart('/').Trim();
            return url;
        }
    }
}
