/*
 * Pairs a captcha value with the time at which it expires.
 */
using System;

namespace ADFSCustomAuth.Items
{
    public class CaptchaInfoItem
    {
        public string Value { get; set; }
        public DateTime ExpireDate { get; set; }
    }
}
