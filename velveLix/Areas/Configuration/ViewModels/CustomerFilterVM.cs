using velveLix.ViewModels;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.Configuration.ViewModels
{
    /// <summary>
    /// Customer filter form model: the filter's name and description and the group it belongs to.
    /// </summary>
    public class CustomerFilterVM : ItemVM
    {
        [Display(Name = "Nazwa")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public string Name { get; set; }

        [Display(Name = "Opis")]
        public string Description { get; set; }

        [Display(Name = "Grupa")]
        [Required(ErrorMessage = "Pole {0} jest wymagane.")]
        public string GroupId { get; set; }

        [Display(Name = "Grupa")]
        public GroupVM GroupVM { get; set; }

        public IList<GroupVM> GroupList { get; set; }
    }
}
