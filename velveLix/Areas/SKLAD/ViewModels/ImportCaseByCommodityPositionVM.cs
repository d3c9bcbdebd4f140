/*
 * Carries one goods position's customs, stock and initial figures, together with the export cases
 * in Wydania that took goods from it. The two sums are read-only and store nothing. On every read
 * they pass this object to static methods of Extensions.ImportCaseByCommodityPositionVMExtension,
 * so their results follow whatever the object holds at that moment.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    /// <summary>
    /// One goods item of an import, with its current stock and the export cases that drew from
    /// it.
    /// </summary>
    public class ImportCaseByCommodityPositionVM : ItemVM 
    {
        
        [Display(Name = "Pozycja SAD")]
        public short? POZYCJA_NA_SADZIE { get; set; }
        [Display(Name="Preferencje celne")]
        public string Preferencje_celne { get; set; }

        /// <summary>
        /// Quantities here show two decimals, unlike the five used in CommodityVM; net mass keeps
        /// five.
        /// </summary>
        [Display(Name="Aktualny stan")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? AKTUALNY_STAN { get; set; }

        [Display(Name="Wolne")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? WOLNE { get; set; }

        [Display(Name="Ilość pocz.")] 
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? Ilosc_poczatkowa { get; set; }

        [Display(Name="Masa netto pocz.")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? Masa_netto_poczatkowa { get; set; }
        [Display(Name= "Wartość pocz.")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? Wartosc_ogolna_waluta { get; set; }

        [Display(Name = "Nazwa towaru")]
        public string NAZWA_TOWARU { get; set; }
        [Display(Name = "Symbol")]
        public string SYMBOL { get; set; }
        [Display(Name = "Kod CN")]
        public string KODPCN { get; set; }

        [Display(Name = "Jedn. miary")]
        public string JEDNOSTKA_MIARY { get; set; }
        [Display(Name="Warunki dostawy")]
        public string WARUNKIDOSTAWYSP { get; set; }

        /// <summary>
        /// Export cases linked to this position; never initialized here, so it is null until
        /// assigned.
        /// </summary>
        public IList<ExportCaseVM> Wydania { get; set; }

        /// <summary>
        /// Formatted to two decimals; the helper computes it afresh on every read.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? WydaniaIloscSuma
        {
            get => Extensions.ImportCaseByCommodityPositionVMExtension.GetWydaniaIloscSuma(this); 
         
        }
        /// <summary>
        /// Net mass sum from the helper, shown to five decimals.
        /// </summary>
        [DisplayFormat(DataFormatString ="{0:0.00000}")]
        public double? WydaniaMasaNettoSuma
        {
            get => Extensions.ImportCaseByCommodityPositionVMExtension.GetWydaniaMasaNettoSuma(this);
        }
    }
}
