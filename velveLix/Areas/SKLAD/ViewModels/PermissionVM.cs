/*
 * View model for a permission, holding only its id and permission number, with display labels.
 */
using velveLix.ViewModels;
using System;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class PermissionVM : ItemVM
    {
        [Display(Name = "Id pozwolenia")]
        public Int32 ID_POZWOLENIA { get; set; }
        [Display(Name = "Nr pozwolenia")]
        public String NR_POZWOLENIA { get; set; }
    }
}
