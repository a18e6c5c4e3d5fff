/*
 * Holds the result of a two-factor check: OTP and reference codes, QR data with its secret key,
 * the login flag and an optional OTP expiry.
 */
using System;

namespace ADFSCustomAuth.Items
{
    public class Ark2FAValidationReturnItem
    {
        public string OTPCode { get; set; }
        public string ReferenceCode { get; set; }
        public string QrData { get; set; }
        public string SecretKey { get; set; }
        public bool IsLogin { get; set; }
        public DateTime? OtpExpireDate { get; set; }
    }
}
