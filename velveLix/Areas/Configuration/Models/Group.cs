/*
 * A user group that ties together granted roles, database connections, customer filters and member
 * users through its collections. The Id is a string key that the database generates.
 * AdministratorsGroup holds a fixed group name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.Configuration.Models
{
    public class Group
    {
        public const string AdministratorsGroup = "Administratorzy";

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public string Id { get; set; }

        [Required]
        public string Name { get; set; }

        public virtual IList<GroupRole> GroupRole { get; set; }

        public virtual IList<GroupDatabaseConnection> GroupDatabaseConnection { get; set; }

        public virtual IList<CustomerFilter> Customer { get; set; }

        public virtual IList<ApplicationUser> User { get; set; }
    }
}
