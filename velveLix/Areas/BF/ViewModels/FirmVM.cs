/*
 * A view model for a firm, shown as a list row or on the firm card. Plain properties carry the
 * firm's names, registration numbers, verification data and role markers, each with a Polish
 * display label. RodzajWeryfikacjiTxt is worked out by FirmVMExtension from the object itself. The
 * two lists hold the firm's authorisations and procedure permits as their own view models.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;
using velveLix.Areas.BF.Extensions;

namespace velveLix.Areas.BF.ViewModels
{
    /// <summary>
    /// Firm list row and card, with the firm's authorisations and procedure permits.
    /// </summary>
    public class FirmVM : ItemVM
    {
        public int ID_FIRMY { get; set; }
        [Display(Name = "Skrót")]
        public string Skrot { get; set; }
        [Display(Name = "Nazwa")]
        public string Nazwa { get; set; }
        [Display(Name = "Opis 1")]
        public string Opis1 { get; set; }
        [Display(Name = "Opis 2")]
        public string Opis2 { get; set; }
        [Display(Name = "Kraj")]
        public string Kraj { get; set; }
        [Display(Name = "Adres")]
        public string Adres { get; set; }
        [Display(Name = "NIP")]
        public string NIP { get; set; }
        /// <summary>
        /// This and the other short? fields keep null apart from zero, so an unset value does not
        /// read as 0.
        /// </summary>
        [Display(Name = "PDR")]
        public short? REPREZPDR { get; set; }
        [Display(Name = "TIN")]
        public string TIN { get; set; }
        [Display(Name = "EORI")]
        public string EORI { get; set; }
        [Display(Name = "Rodzaj kontrahenta")]
        public string RODZKON { get; set; }
        [Display(Name = "REGON")]
        public string REGON { get; set; }
        [Display(Name = "IDSISCS")]
        public string IdSISC { get; set; }
        [Display(Name = "Nr świad. AEO")]
        public string NRSWIADAEO { get; set; }
        [Display(Name = "AEO")]
        public string AEO { get; set; }
        /// <summary>
        /// Unlike the date-only formats in AuthorizationVM, this one shows the time down to the
        /// second.
        /// </summary>
        [Display(Name = "Data weryfikacji")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public DateTime? DATAWERYF { get; set; }
        /// <summary>
        /// This holds the raw code. RodzajWeryfikacjiTxt gives its text and carries the same label.
        /// </summary>
        [Display(Name = "Rodzaj weryfikacji")]
        public short? RODZAJWERYFIKACJI { get; set; }
        [Display(Name = "Komentarz weryfikacji")]
        public string KOMENTARZWERYFIKACJI { get; set; }
        [Display(Name = "Duża firma")]
        public short? DUZAFIRMA { get; set; }
        [Display(Name = "Zleceniodawca")]
        public short? ZLECENIODAWCA { get; set; }
        [Display(Name = "Przewoźnik")]
        public short? Przewoznik { get; set; }
        [Display(Name = "Odbiorca towaru")]
        public short? OdbiorcaTowaru { get; set; }
        [Display(Name = "VAT na deklaracji")]
        public short? VATNADEKL { get; set; }
        [Display(Name = "Zgoda na przesyłanie inf. o zmianach przepsów")]
        public short? ZGODAINFCELNE { get; set; }
        /// <summary>
        /// This has the same Adres label as the Adres property, so a view showing both gives them
        /// the same caption.
        /// </summary>
        [Display(Name = "Adres")]
        public string DaneTeleadresowe { get; set; }
        /// <summary>
        /// Nothing in this class derives it from TIN or NIP. It is set like any other property.
        /// </summary>
        [Display(Name = "TIN/NIP")]
        public string TinNip { get; set; }

        /// <summary>
        /// Computed from this object on every read, so it is display-only and is not posted back by
        /// binding.
        /// </summary>
        [Display(Name = "Rodzaj weryfikacji")]
        public string RodzajWeryfikacjiTxt => FirmVMExtension.GetRodzajWeryfikacjiTxt(this);

        /// <summary>
        /// Authorizations and ProcedurePermissions are whatever the service loads; a null list
        /// means nothing was loaded, not that the firm has none.
        /// </summary>
        public IList<AuthorizationVM> Authorizations { get; set; }

        public IList<ProcedurePermissionVM> ProcedurePermissions { get; set; }
    }
}
