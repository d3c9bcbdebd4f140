/*
 * View model for one import case. Stored properties carry the header, owner and sender data. The
 * lot number, status texts, status lock flag, and starting value and mass are computed on every
 * read by extension methods on this type. The permit numbers and end dates are rebuilt from the
 * TOWARY list. Nothing is cached, so each read reflects the current property values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using velveLix.Areas.UCZ.Extensions;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ImportCaseVM : ItemVM
    {
        [Display(Name = "Id")]
        public int ID_PREAM_PRZYWOZOWEJ { get; set;}
        [Display(Name = "Nr")]
        public string NR_SPEC_PRZYWOZOWEJ { get; set; }
        [Display(Name = "Nr ewidencji zgłoszenia")]
        public string NR_EWID_ZGLOSZENIA_UC { get; set;}
        /// <summary>
        /// Owner key, kept alongside the nested WLASCICIEL object and the WLASC_SKROT short name;
        /// the three are set independently and nothing here keeps them in agreement.
        /// </summary>
        public int? WLASCICIEL_ID { get; set;}
        [Display(Name = "Właściciel")]
        public FirmVM WLASCICIEL { get; set;}
        [Display(Name = "Właściciel")]
        public string WLASC_SKROT { get; set; }
        [Display(Name = "Nadawca")]
        public string NADAW_SKROT { get; set; }
        /// <summary>
        /// Shares its display label with NADAW_SKROT; the sender fields below are separate flat
        /// values, not read through this object.
        /// </summary>
        [Display(Name = "Nadawca")]
        public virtual FirmVM NADAWCA { get; set;}
        [Display(Name = "Nadaw. nazwa")]
        public string NADAW_NAZWA { get; set;}
        [Display(Name = "Nadaw. Opis")]
        public string NADAW_OPIS1 { get; set;}
        [Display(Name = "Nadaw. Opis")]
        public string NADAW_OPIS2 { get; set;}
        [Display(Name = "Nadaw. REGON")]
        public string NADAW_REGON { get; set;}
        [Display(Name = "Nadaw. NIP")]
        public string NADAW_NIP { get; set;}
        [Display(Name = "TIN")]
        public string NADAW_TIN { get; set;}
        [Display(Name = "Nadaw. kraj")]
        public string NADAW_KRAJ { get; set;}
        [Display(Name = "Nadaw. kod")]
        public string NADAW_KOD { get; set;}
        [Display(Name = "Nadaw. miejscowość")]
        public string NADAW_MIEJSCOWOSC { get; set;}
        [Display(Name = "Nadaw. ulica")]
        public string NADAW_ULICA { get; set;}
        [Display(Name = "Nr SADu uzup.")]
        public string NR_EWID_SADU { get; set;}
        [Display(Name = "Status")]
        public short? STATUS { get; set;}
        [Display(Name = "Zamknięty")]
        public short? ZAMKNIETY { get; set;}
        [Display(Name = "Do realizacji")]
        public int? DOREALIZACJI { get; set;}
        [Display(Name = "Waluta")]
        public string WALUTA { get; set;}
        [Display(Name = "Kurs")]
        public double? KURS { get; set;}
        [Display(Name = "Waga netto")]
        public double? WAGA_NETTO { get; set;}
        [Display(Name = "Kraj wysyłki")]
        public string KRAJ_WYSYLKI_EKSPORTU { get; set;}
        [Display(Name = "Warunki dostawy")]
        public string WARUNKI_DOSTAWY {get; set;}

        /// <summary>
        /// The computed members from here on have only getters, so the default model binder cannot
        /// set them and they are evaluated anew on each access.
        /// </summary>
        public string NrPartii
        {
            get
            {
                return this.GetNrPartii();
            }
        }
        public string StatusUCZIkona
        {
            get
            {
                return this.GetStatusUCZIkona();
            }
        }
        /// <summary>
        /// Returns a boolean from its extension method, unlike the neighbouring computed members,
        /// which return strings.
        /// </summary>
        public bool StatusUCZBlokada
        {
            get
            {
                return this.GetStatusUCZBlokada();
            }
        }
        public string StatusUCZZamknietyIkona
        {
            get
            {
                return this.GetStatusUCZZamknietyIkona();
            }
        }
        public string StatusUCZTxt
        {
            get
            {
                return this.GetStatusUCZTxt();
            }
        }
        public string StatusUCZZamknietyTxt
        {
            get
            {
                return this.GetStatusUCZZamknietyTxt();
            }
        }
        [Display(Name = "Do realizacji")]
        public string DoRealizacjiTxt
        {
            get
            {
                return this.GetDoRealizacjiTxt();
            }
        }

        /// <summary>
        /// The two-decimal format also applies in edit templates, e.g. 1234.5 shows as 1234.50;
        /// MasaNettoPoczatkowa below uses the same format for display only.
        /// </summary>
        [Display(Name = "Wartość pocz.")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? WartoscPoczatkowa
        {
            get
            {
                return this.GetWartoscPoczatkowa();
            }
        }
        [Display(Name = "Masa netto pocz.")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public double? MasaNettoPoczatkowa
        {
            get
            {
                return this.GetMasaNettoPoczatkowa();
            }
        }
        [Display(Name = "Procedura")]
        public string PROCEDURACZ1 { get; set; }
        [Display(Name = "Data zgłoszenia")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? DATA_EWID_ZGLOSZENIA_UC { get; set; }
        [Display(Name = "Data SADu uzup.")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? DATA_EWID_SADU { get; set; }
        /// <summary>
        /// Source for NumeryPozwolen and TerminyZakonczenia; a null or empty list makes both return
        /// an empty string.
        /// </summary>
        public IList<CommodityVM> TOWARY { get; set;} 
        [Display(Name = "Numer pozwolenia")]
        public string NumeryPozwolen
        {
            get
            {
                if(TOWARY != null && TOWARY.Count > 0)
                {
                    // Each commodity's permit number is read through POZWOLENIE, duplicates are
                    // dropped and the rest are joined with a comma and space, e.g. A1, A1, B2
                    // gives "A1, B2".
                    return string.Join(", ",TOWARY.Select(x => x.POZWOLENIE.NR_POZWOLENIA).Distinct().ToList());
                }
                return "";
            }
        }
        [Display(Name = "Termin zakończenia")]
        public string TerminyZakonczenia 
        {
            get
            {
                if(TOWARY != null && TOWARY.Count > 0)
                {
                    // Duplicates are removed from the raw values before formatting, so two
                    // distinct values that print as the same day both appear.
                    var wyniki = TOWARY.Select(x => x.TERMINWYWOZU).Distinct().ToList();
                    // Joined with a bare comma, unlike the comma and space used for permit
                    // numbers.
                    return string.Join(",", wyniki.Select(d => String.Format("{0:yyyy-MM-dd}", d)));
                }
                return "";
            }
        }
    }
}
