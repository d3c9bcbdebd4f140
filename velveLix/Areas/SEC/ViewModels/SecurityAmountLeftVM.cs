/*
 * View model for a guarantee's free amount. The amount shows with two decimals in both display and
 * edit views.
 */
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SEC.ViewModels
{
    public class SecurityAmountLeftVM : ItemVM
    {
        public int IDGwarancja { get; set; }

        [Display(Name = "Kwota"), DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double Kwota { get; set; }
    }
}
