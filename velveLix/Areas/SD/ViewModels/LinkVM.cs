/*
 * View model for a link, with its name and description labelled for display and the URL kept
 * unlabelled.
 */
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SD.ViewModels
{
    public class LinkVM : ItemVM
    {
        [Display(Name = "Nazwa")]
        public string Nazwa { get; set; }
        [Display(Name = "Opis")]
        public string Opis { get; set; }
        public string URLLinku { get; set; }
    }
}
