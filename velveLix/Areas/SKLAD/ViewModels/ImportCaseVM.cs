/*
 * View model for an import case (PREAM_PRZYWOZOWA): registration data, owner and sender details,
 * status flags, currency and the list of commodities. Batch number, status icons and texts,
 * blocking flag, starting value and starting net mass are read-only properties. Each one calls an
 * extension method from the SKLAD extensions on every read. Permission numbers and end dates are
 * built from TOWARY, so they are empty until that list is filled.
 */
using velveLix.Areas.SKLAD.Extensions;
using velveLix.Areas.SKLAD.Models;
using velveLix.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class ImportCaseVM : ItemVM
    {
        [Display(Name = "Id")]
        public Int32 ID_PREAM_PRZYWOZOWEJ { get; set; }
        [Display(Name = "Nr")]
        public String NR_SPEC_PRZYWOZOWEJ { get; set; }
        [Display(Name = "Nr ewidencji zgłoszenia")]
        public String NR_EWID_ZGLOSZENIA_UC { get; set; }
        /// <summary>
        /// Owner id, next to the full owner record and its short code below; the two owner
        /// properties share the label "Właściciel".
        /// </summary>
        public Int32? WLASCICIEL_ID { get; set; }
        [Display(Name = "Właściciel")]
        public FirmVM WLASCICIEL { get; set; }
        [Display(Name = "Właściciel")]
        public String WLASC_SKROT { get; set; }
        [Display(Name = "Nadawca")]
        public String NADAW_SKROT { get; set; }
        [Display(Name = "Nadawca")]
        public virtual FirmVM NADAWCA { get; set; }
        [Display(Name = "Nadaw. nazwa")]
        public String NADAW_NAZWA { get; set; }
        [Display(Name = "Nadaw. Opis")]
        public String NADAW_OPIS1 { get; set; }
        [Display(Name = "Nadaw. Opis")]
        public String NADAW_OPIS2 { get; set; }
        [Display(Name = "Nadaw. REGON")]
        public String NADAW_REGON { get; set; }
        [Display(Name = "Nadaw. NIP")]
        public String NADAW_NIP { get; set; }
        [Display(Name = "TIN")]
        public String NADAW_TIN { get; set; }
        [Display(Name = "Nadaw. kraj")]
        public String NADAW_KRAJ { get; set; }
        [Display(Name = "Nadaw. kod")]
        public String NADAW_KOD { get; set; }
        [Display(Name = "Nadaw. miejscowość")]
        public String NADAW_MIEJSCOWOSC { get; set; }
        [Display(Name = "Nadaw. ulica")]
        public String NADAW_ULICA { get; set; }
        [Display(Name = "Nr SADu uzup.")]
        public String NR_EWID_SADU { get; set; }
        [Display(Name = "Status")]
        public Int16? STATUS { get; set; }
        [Display(Name = "Zamknięty")]
        public Int16? ZAMKNIETY { get; set; }
        [Display(Name = "Do realizacji")]
        public Int32? DOREALIZACJI { get; set; }
        [Display(Name = "Waluta")]
        public String WALUTA { get; set; }
        [Display(Name = "Kurs")]
        public Double? KURS { get; set; }
        [Display(Name = "Waga netto")]
        public Double? WAGA_NETTO { get; set; }
        [Display(Name = "Kraj wysyłki")]
        public String KRAJ_WYSYLKI_EKSPORTU { get; set; }
        [Display(Name = "Warunki dostawy")]
        public String WARUNKI_DOSTAWY { get; set; }
        /// <summary>
        /// Computed on every read by an extension method; it has no setter and so cannot be bound
        /// back from a form.
        /// </summary>
        public String NrPartii
        {
            get
            {
                return this.GetNrPartii();
            }
        }
        public String StatusSKLADIkona
        {
            get
            {
                return this.GetStatusSKLADIkona();
            }
        }
        /// <summary>
        /// Blocking flag derived from the case state by an extension method; read-only like the
        /// other status properties.
        /// </summary>
        public Boolean StatusSKLADBlokada
        {
            get
            {
                return this.GetStatusSKLADBlokada();
            }
        }
        public String StatusSKLADZamknietyIkona
        {
            get
            {
                return this.GetStatusSKLADZamknietyIkona();
            }
        }
        public String StatusSKLADTxt
        {
            get
            {
                return this.GetStatusSKLADTxt();
            }
        }
        public String StatusSKLADZamknietyTxt
        {
            get
            {
                return this.GetStatusSKLADZamknietyTxt();
            }
        }
        [Display(Name = "Do realizacji")]
        public String DoRealizacjiTxt
        {
            get
            {
                return this.GetDoRealizacjiTxt();
            }
        }

        /// <summary>
        /// ApplyFormatInEditMode keeps the two-decimal format in edit fields as well as in display.
        /// </summary>
        [Display(Name = "Wartość pocz.")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public Double? WartoscPoczatkowa
        {
            get
            {
                return this.GetWartoscPoczatkowa();
            }
        }
        [Display(Name = "Masa netto pocz.")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public Double? MasaNettoPoczatkowa
        {
            get
            {
                return this.GetMasaNettoPoczatkowa();
            }
        }
        [Display(Name = "Procedura")]
        public String PROCEDURACZ1 { get; set; }
        [Display(Name = "Data zgłoszenia")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? DATA_EWID_ZGLOSZENIA_UC { get; set; }
        /// <summary>
        /// Commodities of this case, the only source for NumeryPozwolen and TerminyZakonczenia.
        /// </summary>
        public IList<CommodityVM> TOWARY { get; set; }
        [Display(Name = "Numer pozwolenia")]
        public String NumeryPozwolen
        {
            get
            {
                // A null or empty list gives an empty string instead of throwing.
                if (this.TOWARY != null && this.TOWARY.Count > 0)
                {
                    // Commodities without a permission add a null entry, and String.Join prints it
                    // as empty text: permissions "P1", "P1" and none give "P1, ".
                    return String.Join(", ", this.TOWARY.Select(x => x.POZWOLENIE?.NR_POZWOLENIA).Distinct().ToList());
                }

                return "";
            }
        }
        [Display(Name = "Termin zakończenia")]
        public String TerminyZakonczenia
        {
            get
            {
                if (this.TOWARY != null && this.TOWARY.Count > 0)
                {
                    // Duplicates are removed on the raw values before formatting, so two distinct
                    // values can still print the same text.
                    var terminy = this.TOWARY.Select(x => x.TERMINWYWOZU).Distinct().ToList();

                    // Joined with a bare comma, unlike the ", " used for permission numbers.
                    return String.Join(",", terminy.Select(d => $"{d:yyyy-MM-dd}"));
                }

                return "";
            }
        }
    }
}
