/*
 * Links one goods item (TOWAR) to an export case line, together with the quantity taken, which is
 * shown to five decimals.
 */
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class ExportCaseCommodityVM : ItemVM
    {

        [Display(Name = "Nr")]
        public int ID_PREAM_WYW_TOWARY { get; set; }

        public virtual CommodityVM TOWAR { get; set; }

        [Display(Name = "Ilość")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? ILOSC { get; set; }
    }
}
