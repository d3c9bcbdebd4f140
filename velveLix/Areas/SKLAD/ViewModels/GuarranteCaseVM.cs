/*
 * Holds a guarantee case: its id, its guarantee number, one nested GuarranteCommodityVM (a single
 * object, not a list) and an optional import specification number.
 */
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class GuarranteCaseVM : ItemVM
    {

        [Display(Name = "Id sprawy")]
        public int ID_SPRAWY { get; set; }

        [Display(Name = "Nr zabezpieczenia")]
        public string NR_ZABEZPIECZENIA { get; set; }

        public GuarranteCommodityVM ZABEZP_TOWARY { get; set; }

        [Display(Name = "Nr spec. przyw.")]
        public int? NR_SPEC_PRZYW { get; set; }

    }
}
