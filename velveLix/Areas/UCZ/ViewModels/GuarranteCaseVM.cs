/*
 * Holds a guarantee case with a nested ZABEZP_TOWARY whose flags
 * ExceededDateExportVM.NaleznoscZabezp reads; a null ZABEZP_TOWARY makes it count every excise and
 * VAT amount.
 */
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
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
