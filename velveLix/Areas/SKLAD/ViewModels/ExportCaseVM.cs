/*
 * Describes one export case: identifiers, goods description, quantity and masses, customs
 * registration, origin, parties, currency, status flags, and its line items in TOWARY. Stored data
 * sits in auto-properties. Each derived property (initial value and net mass, status icons, texts,
 * lock flag, to-do text) holds no state. On every read it passes this whole object to a static
 * method of Extensions.ExportCaseVMExtension, so its result follows whatever the object holds at
 * that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class ExportCaseVM : ItemVM
    {
        /// <summary>
        /// Case key; it has no Display attribute, so generated labels fall back to the property
        /// name.
        /// </summary>
        public int ID_PREAM_WYWOZOWEJ { get; set; }
        [Display(Name = "Nr")]
        public string NR_SPEC_WYWOZOWEJ { get; set; }

        [Display(Name = "Symbol")]
        public string SYMBOL { get; set; }

        [Display(Name = "Nazwa")]
        public string NAZWA { get; set; }

        [Display(Name="Ilość")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? ILOSC { get; set; }

        [Display(Name="Masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? MASA_NETTO { get; set; }

        [Display(Name="Masa brutto")]
        [DisplayFormat(DataFormatString = "{0:0.00000}", ApplyFormatInEditMode = true)]
        public double? MASA_BRUTTO { get; set; }

        [Display(Name = "Nr ewid. UC zamknięcia")]
        public string NR_EWID_ZGLOSZENIA_UC { get; set; }

        /// <summary>
        /// Without ApplyFormatInEditMode, the yyyy-MM-dd pattern applies only when displaying, not
        /// in edit fields.
        /// </summary>
        [Display(Name ="Data ewid. UC zamknięcia")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? DATA_EWID_ZGLOSZENIA_UC { get; set; }

        [Display(Name = "Nr Partii")]
        public string NrPartii { get; set; }

        [Display(Name="Kod CN")]
        public string KODPCN { get; set; }

        [Display(Name="Kod kraju poch.")]
        public string KOD_KRAJU_POCHODZENIA { get; set; }

        [Display(Name="Świadectwo pochodzenia")]
        public string SWIADECTWO_POCHODZENIA { get; set; }


        [Display(Name="Jedn. miary")]
        public string JednMiary { get; set; }

        [Display(Name="Wartość pow. tow.")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WARTPOWIEZONATOW { get; set; }

        [Display(Name="Właściciel")]
        public string WLASC_SKROT { get; set; }

        [Display(Name="Nadawca")]
        public string NADAW_SKROT { get; set; }

        [Display(Name="Odbiorca")]
        public string ODBIORCA_SKROT { get; set; }

        /// <summary>
        /// Numeric to-do value; DoRealizacjiTxt below shares its label and supplies a text form
        /// from the helper.
        /// </summary>
        [Display(Name="Do realizacji")]
        public int? DOREALIZACJI { get; set; }

        [Display(Name="Waluta")]
        public string WALUTA { get; set; }

        /// <summary>
        /// Exchange rate, shown to four decimals.
        /// </summary>
        [Display(Name="Kurs")]
        [DisplayFormat(DataFormatString = "{0:0.0000}")]
        public double? KURS { get; set; }

        [Display(Name="Warunki dostawy")]
        public string WARUNKI_DOSTAWY { get; set; }

        [Display(Name="Nr SADu uzup.")]
        public string NR_EWID_SADU { get; set; }




        /// <summary>
        /// Read-only, so it cannot be bound. The helper computes it from this instance on every
        /// read, so repeated reads in a view repeat the work.
        /// </summary>
        [Display(Name="Wartość pocz.")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WartoscPoczatkowa
        {
            get => Extensions.ExportCaseVMExtension.GetWartoscPoczatkowa(this);
        }
        /// <summary>
        /// Shown to two decimals, while MASA_NETTO above uses five.
        /// </summary>
        [Display(Name="Masa netto pocz.")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? MasaNettoPoczatkowa
        {
            get => Extensions.ExportCaseVMExtension.GetMasaNettoPoczatkowa(this);
        }


        /// <summary>
        /// Raw status and closed flags as nullable shorts. The icon, text and lock properties below
        /// are computed by the helper from the whole object, not stored.
        /// </summary>
        [Display(Name="Status")]
        public short? STATUS { get; set; }

        [Display(Name="Zamknięty")]
        public short? ZAMKNIETY { get; set; }
        public string StatusSKLADIkona
        {
            get => Extensions.ExportCaseVMExtension.GetStatusSKLADIkona(this);
        }
        /// <summary>
        /// As a non-nullable bool, it always yields true or false.
        /// </summary>
        public bool StatusSKLADBlokada
        {
            get => Extensions.ExportCaseVMExtension.GetStatusSKLADBlokada(this);
        }
        public string StatusSKLADZamknietyIkona
        {
            get => Extensions.ExportCaseVMExtension.GetStatusSKLADZamknietyIkona(this);
        }
        public string StatusSKLADTxt
        {
            get => Extensions.ExportCaseVMExtension.GetStatusSKLADTxt(this);
        }
        public string StatusSKLADZamknietyTxt
        {
            get => Extensions.ExportCaseVMExtension.GetStatusSKLADZamknietyTxt(this);
        }
        [Display(Name="Do realizacji")]
        public string DoRealizacjiTxt
        {
            get => Extensions.ExportCaseVMExtension.GetDoRealizacjiTxt(this);
        }

        /// <summary>
        /// Line items of the case; virtual and never initialized here, so it stays null until
        /// assigned.
        /// </summary>
        public virtual IList<ExportCaseCommodityVM> TOWARY { get; set; }


    }
}
