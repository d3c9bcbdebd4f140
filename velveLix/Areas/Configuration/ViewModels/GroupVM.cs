/*
 * Editable group with a required Name plus child lists of roles, connections, customer filters and
 * users, which no attribute validates.
 */
using velveLix.ViewModels;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class GroupVM : ItemVM
    {
        [Display(Name = "Nazwa")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public string Name { get; set; }
        
        public IList<GroupRoleVM> GroupRoles { get; set; }
        public IList<GroupDatabaseConnectionVM> GroupDatabaseConnections { get; set; }
        public IList<CustomerFilterVM> CustomersFilter { get; set; }
        /// <summary>
        /// UserVM has a Group property of this type, so filling both sides makes the objects refer
        /// to each other.
        /// </summary>
        public IList<UserVM> Users { get; set; }
    }
}
