using System;
using System.ComponentModel.DataAnnotations;

namespace ADFSCustomAuth.Dtos
{
    /// <summary>
    /// DTO For User Login
    /// </summary>
    public class UserADLoginDto
    {
        /// <summary>
        /// Username used to login
        /// </summary>
        [StringLength(256)]
        public string SamAccountName { get; set; }
        /// <summary>
        /// Password used to login
        /// </summary>
        [StringLength(256)]
        public string Password { get; set; }
        /// <summary>
        /// User domain name. Defaults to user's home domain.
        /// </summary>
        public string DomainNetBios { get; set; }
        /// <summary>
        /// This is null when no domain identifier is supplied. The 256-character limits above apply
        /// only when the object is validated.
        /// </summary>
        public Guid? DomainGuid { get; set; }
    }
}
