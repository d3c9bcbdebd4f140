/*
 * Represents an export case with its number, goods summary, quantity, masses, the registration
 * number and date of the closing customs entry, and its goods lines in TOWARY. Instances of it
 * make up the Wydania lists of ImportCaseByCommodityPositionVM and ImportCaseBySadPositionVM.
 */
using velveLix.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ExportCaseVM : ItemVM
    {
        /// <summary>
        /// Key with no Display attribute; the number shown to users is the string
        /// NR_SPEC_WYWOZOWEJ.
        /// </summary>
        public int ID_PREAM_WYWOZOWEJ { get; set; }
        [Display(Name = "Nr")]
        public string NR_SPEC_WYWOZOWEJ { get; set; }
        [Display(Name = "Symbol")]
        public string SYMBOL { get; set; }
        [Display(Name = "Nazwa")]
        public string NAZWA { get; set; }
        /// <summary>
        /// Formatted to two decimals, while line quantities in ExportCaseCommodityVM use five.
        /// </summary>
        [Display(Name = "Ilość")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? ILOSC { get; set; }

        [Display(Name = "Masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? MASA_NETTO { get; set; }

        [Display(Name = "Masa brutto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? MASA_BRUTTO { get; set; }

        [Display(Name = "Nr ewid. UC zamknięcia")]
        public string Nr_ewid_zgloszenia_UC { get; set; }
        /// <summary>
        /// Lacks ApplyFormatInEditMode, so the date format affects display output only.
        /// </summary>
        [Display(Name = "Data ewid. UC zamknięcia")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? Data_ewid_zgloszenia_UC { get; set; }

        [Display(Name = "Nr Partii")]
        public string NrPartii { get; set; }

        [Display(Name = "Kod CN")]
        public string KODPCN { get; set; }
        [Display(Name = "Kod kraju poch.")]
        public string KOD_KRAJU_POCHODZENIA { get; set; }
        [Display(Name = "Świadectwo pochodzenia")]
        public string SWIADECTWO_POCHODZENIA { get; set; }
        [Display(Name = "Jedn. miary")]
        public string JednMiary { get; set; }

        [Display(Name = "Wartość pow. tow.")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WARTPOWIEZONATOW { get; set; }
        /// <summary>
        /// Goods lines of the case, each computing its own value from its TOWAR.
        /// </summary>
        public virtual IList<ExportCaseCommodityVM> TOWARY { get; set; }
    }
}
