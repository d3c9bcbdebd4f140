/*
 * View model for a permit, holding only its numeric identifier and its number text, both labelled
 * for display.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class PermissionVM : ItemVM
    {
        [Display(Name = "Id pozwolenia")]
        public int ID_POZWOLENIA { get; set;}
        [Display(Name = "Nr pozwolenia")]
        public string NR_POZWOLENIA { get; set;}
    }
}
