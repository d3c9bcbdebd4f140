/*
 * Describes one goods line of an export case: a quantity, descriptive fields, and a nested TOWAR
 * whose unit value turns the quantity into a line value.
 */
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ExportCaseCommodityVM : ItemVM
    {
        [Display(Name = "Nr")]
        public int ID_PREAM_WYW_TOWARY { get; set; }

        /// <summary>
        /// Source of the unit value used by WARTOSC; when null, WARTOSC is null.
        /// </summary>
        public virtual CommodityVM TOWAR { get; set; }

        [Display(Name = "Ilość")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? ILOSC { get; set; }

        [Display(Name = "Symbol")]
        public string Symbol { get; set; }
        [Display(Name = "Nazwa")]
        public string NAZWA_TOWARU_1 { get; set; }
        [Display(Name = "Kod CN")]
        public string KODPCN { get; set; }
        [Display(Name = "Nr faktury")]
        public string NR_FAKTURY { get; set; }
        [Display(Name = "Kod kraju poch.")]
        public string KOD_KRAJU_POCHODZENIA { get; set; }
        [Display(Name = "Masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? MASANETTO { get; set; }

        [Display(Name = "Wartość")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? WARTOSC => (ILOSC != null && ILOSC != 0) ? ILOSC * TOWAR?.WARTOSCJEDNOSTKOWA : null;
    }
}
