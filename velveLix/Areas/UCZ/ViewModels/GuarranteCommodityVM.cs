/*
 * Carries a guarantee number and two integer flags; NaleznoscZabezp adds excise or VAT only when
 * BezAkcyzy or BezVAT is non-zero, treating null as 0.
 */
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class GuarranteCommodityVM : ItemVM
    {
        [Display(Name = "Id")]
        public int ID { get; set; }
        [Display(Name = "Nr zabezpieczenia")]
        public string NR_ZABEZPIECZENIA { get; set; }
        [Display(Name = "Bez VAT")]
        public int? BezVAT { get; set; }
        [Display(Name = "Bez akcyzy")]
        public int? BezAkcyzy { get; set; }
    }
}
