/*
 * View model for one commodity row of an export case list. It holds the commodity's record fields
 * plus the export cases (Wydania) tied to it. Two read-only totals over those cases are computed
 * by the extension helper each time they are read, so they are never stored or posted back. The
 * display attributes give each column a Polish label and a number format.
 */
using velveLix.Areas.UCZ.ViewModels;
using velveLix.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using velveLix.Areas.UCZ.Extensions;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class CommodityByExportCaseVM : ItemVM
    {
        [Display(Name = "Id towaru")]
        public int ID_TOWARU { get; set; }

        [Display(Name = "Nr ewidencji zgłoszenia")]
        public string NREWIDZGLOSZENIAUCSP { get; set; }

        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        [Display(Name = "Data ewiencji zgłoszenia")]
        public DateTime? DATAEWIDZGLOSZENIAUCSP { get; set; }

        [Display(Name = "Nazwa towaru")]
        public string NAZWA_TOWARU { get; set; }

        [Display(Name = "Symbol")]
        public string SYMBOL { get; set; }

        [Display(Name = "Ilość początkowa")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? ILOSC_POCZATKOWA { get; set; }

        [Display(Name = "Masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? MASA_NETTO { get; set; }




        /// <summary>
        /// Export cases tied to this commodity; it stays null until the code that builds the view
        /// model sets it.
        /// </summary>
        public IList<ExportCaseVM> Wydania { get; set; }



        /// <summary>
        /// Uses the same 0.00 format as ILOSC_POCZATKOWA, so the starting quantity and the quantity
        /// issued line up when shown side by side.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? WydaniaIloscSuma
        {
            get
            {
                return CommodityByExportCaseVMExtension.GetWydaniaIloscSuma(this);
            }
        }

        /// <summary>
        /// Uses the five-decimal format of MASA_NETTO, so the net mass total reads with the same
        /// precision as the commodity's own mass.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:0.00000}")]
        public double? WydaniaMasaNettoSuma
        {
            get
            {
                return CommodityByExportCaseVMExtension.GetWydaniaMasaNettoSuma(this);
            }
        }

    }


}
