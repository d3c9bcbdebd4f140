/*
 * Holds one guarantee entry by id and number. The VAT and excise exemptions are nullable integers,
 * not booleans, so null, zero and other values are all possible.
 */
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class GuarranteCommodityVM : ItemVM
    {
        [Display(Name=("Id"))]
        public int ID{ get; set; }

        [Display(Name="Nr zabezpieczenia")]
        public string NR_ZABEZPIECZENIA { get; set; }

        [Display(Name="Bez VAT")]
        public int? BezVAT { get; set; }

        [Display(Name="Bez akcyzy")]
        public int? BezAkcyzy { get; set; }
    }
}
