/*
 * Describes one goods position of an import case, with initial and current quantities, the free
 * quantity, initial mass and value, descriptive fields, and the export cases listed in Wydania.
 * The two sum properties are not stored: each read passes this instance to a static helper in
 * ImportCaseByCommodityPositionVMExtension, so they are recomputed every time they are read.
 */
using velveLix.ViewModels;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ImportCaseByCommodityPositionVM : ItemVM
    {
        [Display(Name = "Pozycja SAD")]
        public short? POZYCJA_NA_SADZIE { get; set; }
        [Display(Name = "Preferencje celne")]
        public string Preferencje_celne { get; set; }
        /// <summary>
        /// Quantities here use two decimals, while ExceededDateExportVM shows them to five.
        /// </summary>
        [Display(Name = "Aktualny stan")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? AKTUALNY_STAN { get; set; }
        [Display(Name = "Wolne")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? WOLNE { get; set; }
        [Display(Name = "Ilość pocz.")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? Ilosc_poczatkowa { get; set; }
        [Display(Name = "Masa netto pocz.")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? Masa_netto_poczatkowa { get; set; }
        [Display(Name = "Wartość pocz.")]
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
        [Display(Name = "Warunki dostawy")]
        public string WARUNKIDOSTAWYSP { get; set; }
        public IList<ExportCaseVM> Wydania { get; set; }

        /// <summary>
        /// No Display attribute, so labels fall back to the property name; the quantity sum shows
        /// two decimals and the mass sum below shows five.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? WydaniaIloscSuma => Extensions.ImportCaseByCommodityPositionVMExtension.GetWydaniaIloscSuma(this);

        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? WydaniaMasaNettoSuma => Extensions.ImportCaseByCommodityPositionVMExtension.GetWydaniaMasaNettoSuma(this);
    }
}
