/*
 * Extends the Identity user with a display name, a required group, a status and an Active
 * Directory login flag, and holds constants for a default administrator account.
 */
using static velveLix.Classess.Consts;
using Microsoft.AspNetCore.Identity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.Configuration.Models
{
    public class ApplicationUser : IdentityUser
    {
        public const string AdministratorUserName = "Administrator";
        public const string AdministratorEmail = "admin@admin.com";
        public const string AdministratorPassword = "Admin12#";

        public string Name { get; set; }

        [Required]
        public string GroupId { get; set; }
        [ForeignKey("GroupId")]
        public virtual Group Group { get; set; }

        [Required]
        public UserStatus Status { get; set; }

        public bool ActiveDirectoryLogin { get; set; }

        /// <summary>
        /// Falls back to UserName when Name is null or empty; for example, Name "" shows the
        /// UserName.
        /// </summary>
        public string ToScreen { get { return !string.IsNullOrEmpty(Name) ? Name : UserName; } }
    }
}
