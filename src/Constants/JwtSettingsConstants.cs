namespace ADFSCustomAuth.Constants
{
    /// <summary>
    /// Json Web Token Configuration Constants
    /// </summary>
    public class JwtSettingsConstants
    {
        /// <summary>
        /// Expire time in minutes
        /// </summary>
        public readonly static int ExpireTimeMinute = 60;

        /// <summary>
        /// Expire time in days for service like AD Custom Auth and API intercommunication.
        /// </summary>
        public readonly static int ExpireServiceTimeDay = 1;

        /// <summary>
        /// Secret key
        /// </summary>
        public readonly static string Secret = "<JWT_SECRET>";
    }
}
