/*
 * Holds one customs declaration for display and editing, mixing stored fields with read-only
 * properties computed from the attached set list and SAD data. The computed getters use
 * null-conditional access, so they return empty text or null instead of throwing when SADSets or
 * SadDane is unset. Both should therefore be filled before those values are read. The person and
 * delivery-terms texts are built by extension methods that receive this whole view model.
 */
using velveLix.Areas.SAD.Classess;
using velveLix.Areas.SAD.Extensions;
using velveLix.Extensions;
using velveLix.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace velveLix.Areas.SAD.ViewModels
{
    public class SADDocumentVM : ItemVM
    {
        /// <summary>
        /// Joins each set's number with a comma and space, so sets numbered A and B give "A, B". A
        /// null SADSets falls back to an array holding one empty string, and an empty list also
        /// yields an empty string.
        /// </summary>
        [Display(Name = "Numer")]
        public string Numer => string.Join(", ", SADSets?.Select(x => x.CELINANRSADU) ?? new[] { string.Empty });

        [Display(Name = "SAD")]
        public int IDSADUE { get; set; }

        [Display(Name = "Typ")]
        public string TYPSADU { get; set; }

        [Display(Name = "Podtyp")]
        public string PODTYPSADU { get; set; }

        [Display(Name = "Procedura")]
        public string PROCEDURA { get; set; }

        [Display(Name = "Liczba pozycji")]
        public short? ILEPOZYCJI { get; set; }

        [Display(Name = "Liczba faktur")]
        public short? ILEFAKTUR { get; set; }

        [Display(Name = "Nadawca")]
        public string NADAWCA { get; set; }

        [Display(Name = "Odbiorca")]
        public string ODBIORCA { get; set; }

        /// <summary>
        /// The 0.00 pattern shows two decimals, so 1234.5 displays as 1234.50.
        /// ApplyFormatInEditMode keeps that format in edit inputs too.
        /// </summary>
        [Display(Name = "Wartość")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00}")]
        public double? OGOLNAWARTOSC { get; set; }

        [Display(Name = "Waluta")]
        public string WALUTASADU { get; set; }

        [Display(Name = "Data SAD-u")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? DATASADU { get; set; }

        [Display(Name = "Data zgłoszenia")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? DATAZGLOSZENIA { get; set; }

        [Display(Name = "Data decyzji")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? DATADECYZJIUC { get; set; }

        [Display(Name = "CRN")]
        public string CRN { get; set; }

        [Display(Name = "Akcyza")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00}")]
        public double? SUMAAKC { get; set; }

        [Display(Name = "Cło")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00}")]
        public double? SUMACLA { get; set; }

        [Display(Name = "Główny zobowiązany")]
        public string GLOWNYZOBOWIAZANY { get; set; }

        [Display(Name = "Komentarz")]
        public string KOMENTARZ { get; set; }

        [Display(Name = "Komentarz dod.")]
        public string KOMENTARZ2 { get; set; }

        [Display(Name = "Kraj przeznaczenia")]
        public string KRAJPRZEZNACZ { get; set; }

        [Display(Name = "Kraj(e) pochodzenia")]
        public string KRAJPOCHODZENIA { get; set; }

        [Display(Name = "Lokalizacja towaru")]
        public string LOKALIZACJATOWARU { get; set; }

        /// <summary>
        /// Four decimals, but without ApplyFormatInEditMode, so the pattern applies to display only
        /// and edit fields show the raw value.
        /// </summary>
        [Display(Name = "Masa brutto")]
        [DisplayFormat(DataFormatString = "{0:0.0000}")]
        public double? MASABRUTTO { get; set; }

        [Display(Name = "Masa netto")]
        [DisplayFormat(DataFormatString = "{0:0.0000}")]
        public double? MASANETTO { get; set; }

        [Display(Name = "Należności celne")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00}")]
        public double? SUMANALCEL { get; set; }

        [Display(Name = "Nr akt")]
        public string NRAKT { get; set; }

        [Display(Name = "Rodzaj SAD-u")]
        public short? RODZAJSADU { get; set; }

        /// <summary>
        /// Casts the stored short straight to the enum without checking that it is a defined
        /// member, so an unlisted code still yields an enum value. A null code stays null.
        /// </summary>
        [Display(Name = "Rodzaj SAD-u")]
        public SADConsts.SADKind? RodzajSADuTxt => RODZAJSADU.HasValue ? (SADConsts.SADKind)RODZAJSADU.Value : new SADConsts.SADKind?();

        [Display(Name = "Nr-y dokumentów poprzednich")]
        public string DokumPoprz { get; set; }

        [Display(Name = "TIN zgłaszającego")]
        public string P50GlownyZobTIN { get; set; }

        [Display(Name = "UC graniczny")]
        public string UCWYPROWADZ { get; set; }

        [Display(Name = "UC zgłoszenia")]
        public string UCZGLOSZENIA { get; set; }

        [Display(Name = "Wartość statystyczna")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00}")]
        public double? SUMAWARTSTAT { get; set; }

        [Display(Name = "Warunki dostawy")]
        public string WARDOSTAWY { get; set; }

        [Display(Name = "Zabezpieczenie AIS")]
        public short? StanZabezpAIS { get; set; }

        [Display(Name = "VAT")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:0.00}")]
        public double? SUMAVAT { get; set; }

        [Display(Name = "Zgłaszający")]
        public string ZGLASZAJACY { get; set; }

        [Display(Name = "Zleceniodawca")]
        public string ZLECENIODAWCASKROT { get; set; }

        [Display(Name = "Blokada")]
        public bool? ZABLOKOWANY { get; set; }

        [Display(Name = "IE09")]
        public short? ROZESLIE09 { get; set; }

        [Display(Name = "IE29")]
        public short? ROZESLIE29 { get; set; }

        [Display(Name = "IE509")]
        public short? IE509 { get; set; }

        [Display(Name = "IE529")]
        public short? IE529 { get; set; }

        [Display(Name = "IE599")]
        public short? IE599 { get; set; }

        /// <summary>
        /// Reads only the first set's flag, so any further sets are ignored. A null or empty
        /// SADSets gives null.
        /// </summary>
        [Display(Name = "Czy zwolniony")]
        public SADConsts.SADReleaseState? CzyZwolniony => (SADConsts.SADReleaseState?)SADSets?.FirstOrDefault()?.CZYZWOLNIONY;
        public string Dekl1 { get; set; }
        public string Dekl2 { get; set; }
        public string Dekl3 { get; set; }

        /// <summary>
        /// These plain flags carry no Display attribute and default to false.
        /// </summary>
        public bool NieZawieraDualUse { get; set; }
        public bool NieZawieraDoTortur { get; set; }
        public bool NieZawieraNiszczOZON { get; set; }
        public bool NieZawieraDobrKultury { get; set; }
        public bool NieZawieraObjCITES { get; set; }
        public bool NieNiebezpChem { get; set; }
        public bool NieSkoryKotowPsow { get; set; }
        public bool NieZawieraGazCiepl { get; set; }
        public bool NieFoki { get; set; }
        public bool NieZastrzez { get; set; }
        public bool NieOdpady { get; set; }
        public bool NiePodlKontrWywRyb { get; set; }

        /// <summary>
        /// Delegates to an extension method that receives this whole object, so the text can depend
        /// on any of its fields.
        /// </summary>
        [Display(Name = "Osoba zgłaszająca/przedstawiciel")]
        public string Osoba => this.OsobaTxt();

        [Display(Name = "Warunki dostawy")]
        public string WarunkiDostawy => this.WarunkiDostawyTxt();

        /// <summary>
        /// Walks SadDane, then TSADUE, then P22KursyWalut, and a null at any link gives an empty
        /// string. Otherwise the rates are joined, so 4.30 and 4.55 give "4.30, 4.55".
        /// </summary>
        [Display(Name = "Kurs waluty")]
        public string KursWaluty => string.Join(", ", SadDane?.TSADUE?.P22KursyWalut?.Select(x => x.Kurs) ?? new[] { string.Empty });

        /// <summary>
        /// Source for the computed exchange-rate text. Left null, that text is empty.
        /// </summary>
        public DaneSAD SadDane { get; set; }
        /// <summary>
        /// Feeds Numer and CzyZwolniony. Left null, they fall back to empty text and null.
        /// </summary>
        public IList<SADSetVM> SADSets { get; set; }
    }
}
