/*
 * Extends the commodity list view model with footer totals. Each total is recomputed from Items on
 * every read, and its Display and DisplayFormat attributes supply the label and number format the
 * view shows.
 */
using velveLix.Areas.UCZ.Services;
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace velveLix.Areas.UCZ.ViewModels
{
    /// <summary>
    /// The totals cover only Items, which is the current page if the list is paged, not the full
    /// result set.
    /// </summary>
    public class CommodityListVM : ListVM<CommodityVM>
    {
        /// <summary>
        /// Enumerable.Sum over nullable values skips nulls and gives 0 when there are no items, so
        /// these totals are never null. A null Items list throws.
        /// </summary>
        [Display(Name = "Ilość początkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? SumaIloscPoczatkowa { get => Items.Sum(x => x.ILOSC_POCZATKOWA); }

        [Display(Name = "Aktualny stan")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? SumaAktualnyStan { get => Items.Sum(x => x.AKTUALNY_STAN); }

        [Display(Name = "Wolne")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? SumaWolne { get => Items.Sum(x => x.WOLNE); }

        [Display(Name = "Wartość")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? SumaWartoscOgolnaWaluta { get => Items.Sum(x => x.WARTOSC_OGOLNA_WALUTA); }
        /// <summary>
        /// Unlike the quantity and value totals, the two mass totals carry no edit-mode format.
        /// </summary>
        [Display(Name = "Masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? SumaMasaNetto { get => Items.Sum(x => x.MASA_NETTO); }
        [Display(Name = "Masa brutto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? SumaMasaBrutto { get => Items.Sum(x => x.MASA_BRUTTO); }
        /// <summary>
        /// NaleznoscZabezp is not nullable, so this total is a plain double.
        /// </summary>
        [Display(Name = "Należność")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double SumaNaleznoscZabezp { get => Items.Sum(x => x.NaleznoscZabezp); }
    }
}
