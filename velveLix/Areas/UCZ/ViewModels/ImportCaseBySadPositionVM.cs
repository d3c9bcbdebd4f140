/*
 * Describes one SAD position of an import case, with initial quantity, mass and value, current
 * stock, and the export cases listed in Wydania. Its two sums come from
 * ImportCaseBySadPositionVMExtension rather than the commodity variant's helper, and are
 * recomputed on every read.
 */
using velveLix.ViewModels;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ImportCaseBySadPositionVM : ItemVM
    {
        [Display(Name = "Pozycja SAD")]
        public short? POZYCJA_NA_SADZIE { get; set; }
        [Display(Name = "Preferencje celne")]
        public string Preferencje_celne { get; set; }
        [Display(Name = "Aktualny stan")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? AKTUALNY_STAN { get; set; }
        [Display(Name = "Ilość początkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? Ilosc_poczatkowa { get; set; }
        /// <summary>
        /// Four decimals here, while WydaniaMasaNettoSuma below shows five.
        /// </summary>
        [Display(Name = "Masa netto początkowa")]
        [DisplayFormat(DataFormatString = "{0:0.0000}")]
        public double? Masa_netto_poczatkowa { get; set; }
        [Display(Name = "Wartość początkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? Wartosc_ogolna_waluta { get; set; }

        public IList<ExportCaseVM> Wydania { get; set; }

        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? WydaniaIloscSuma => Extensions.ImportCaseBySadPositionVMExtension.GetWydaniaIloscSuma(this);

        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? WydaniaMasaNettoSuma => Extensions.ImportCaseBySadPositionVMExtension.GetWydaniaMasaNettoSuma(this);
    }
}
