using ADFSCustomAuth.Extensions;
using System;

namespace ADFSCustomAuth.Constants
{
    /// <summary>
    /// Guid constants aggregator.
    /// </summary>
    public class GuidConstants
    {
        /// <summary>
        /// These identifiers are parsed once when the type initializes. Changing a value changes
        /// the identity any stored data refers to.
        /// </summary>
        public static Guid ProductGuid = Guid.Parse("DF46478F-6766-4CCD-8FA7-256EA08F87CE");

        /// <summary>
        /// This is the lowercase form of the product identifier, used where string comparison is
        /// needed.
        /// </summary>
        public static string ProductGuidStr => ProductGuid.ToString().ToLowerEng();

        #region Role Guids

        /// <summary>
        /// Default root (master) role
        /// </summary>
        public static Guid RoleTypeRoot = Guid.Parse("A6D25806-3AB8-4D3A-B69D-43EFABE2BC9A");
        /// <summary>
        /// Service role.<br />
        /// This user should be used for all services and API intercommunication.
        /// </summary>
        public static Guid RoleTypeService = Guid.Parse("C76EBA55-7565-4662-95B8-831D602205E6");
        /// <summary>
        /// Administrator role
        /// </summary>
        public static Guid RoleTypeAdministrator = Guid.Parse("A08845E6-5B40-4FCC-A345-01B2D942E63D");
        /// <summary>
        /// Ark2FA role
        /// </summary>
        public static Guid RoleTypeArk2FAUser = Guid.Parse("2D3DB668-743B-4186-838B-670A83E73944");
        /// <summary>
        /// Help desk role
        /// </summary>
        public static Guid RoleTypeHelpDesk = Guid.Parse("314637C2-EFEA-411C-9C3C-6CBFB5CB55BA");
        /// <summary>
        /// Restricted user role
        /// </summary>
        public static Guid RoleTypeRestrictedUser = Guid.Parse("17BDEB77-C9FF-4423-B390-6976F8C7F1CB");

        #endregion
    }
}
