/*
 * Pairs QR code data with a secret key.
 */
namespace ADFSCustomAuth.Items
{
    public class QRResponseItem
    {
        public string qrData { get; set; }
        public string secretKey { get; set; }
    }
}
