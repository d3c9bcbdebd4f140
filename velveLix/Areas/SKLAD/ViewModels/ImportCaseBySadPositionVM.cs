/*
 * View model for one position of a customs SAD inside an import case. It carries the starting
 * quantity, net mass and value, the current stock and the releases (Wydania) taken from that
 * position. Both release totals are computed by extension methods from the SKLAD extensions every
 * time they are read, not stored.
 */
using velveLix.Areas.SKLAD.Extensions;
using velveLix.Areas.SKLAD.Models;
using velveLix.Job;
using velveLix.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class ImportCaseBySadPositionVM : ItemVM
    {
        [Display(Name = "Pozycja SAD")]
        public Int16? POZYCJA_NA_SADZIE { get; set; }
        [Display(Name = "Preferencje celne")]
        public String Preferencje_celne { get; set; }
        [Display(Name = "Aktualny stan")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public Double? AKTUALNY_STAN { get; set; }
        [Display(Name = "Ilość początkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public Double? Ilosc_poczatkowa { get; set; }
        [Display(Name = "Masa netto początkowa")]
        [DisplayFormat(DataFormatString = "{0:0.0000}")]
        public Double? Masa_netto_poczatkowa { get; set; }
        [Display(Name = "Wartość początkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public Double? Wartosc_ogolna_waluta { get; set; }

        /// <summary>
        /// Releases from this position; the two total properties below are based on this list.
        /// </summary>
        public IList<ExportCaseVM> Wydania { get; set; }

        /// <summary>
        /// Read-only and recalculated on each access, so it always reflects the current Wydania
        /// list.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public Double? WydaniaIloscSuma
        {
            get
            {
                return this.GetWydaniaIloscSuma();
            }
        }
        /// <summary>
        /// Shown with five decimals, while the starting net mass uses four.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public Double? WydaniaMasaNettoSuma
        {
            get
            {
                return this.GetWydaniaMasaNettoSuma();
            }
        }
    }
}
