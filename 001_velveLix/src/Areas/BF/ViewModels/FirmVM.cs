using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;
using velveLix.Areas.BF.Extensions;

namespace velveLix.Areas.BF.ViewModels
{
    /// <summary>
    /// Most properties use new to hide ItemVM members of the same name; binding and views on FirmVM
    /// see these, while code holding an ItemVM sees the base ones.
    /// </summary>
    public class FirmVM : ItemVM
    {
        public int ID_FIRMY { get; set; }
        [Display(Name = "Skrót")]
        public new string Skrot { get; set; }
        [Display(Name = "Nazwa")]
        public new string Nazwa { get; set; }
        [Display(Name = "Opis 1")]
        public new string Opis1 { get; set; }
        [Display(Name = "Opis 2")]
        public new string Opis2 { get; set; }
        [Display(Name = "Kraj")]
        public new string Kraj { get; set; }
        [Display(Name = "Adres")]
        public new string Adres { get; set; }
        [Display(Name = "NIP")]
        public new string NIP { get; set; }
        [Display(Name = "PDR")]
        public new short? REPREZPDR { get; set; }
        [Display(Name = "TIN")]
        public new string TIN { get; set; }
        [Display(Name = "EORI")]
        public new string EORI { get; set; }
        [Display(Name = "Rodzaj kontrahenta")]
        public new string RODZKON { get; set; }
        [Display(Name = "REGON")]
        public new string REGON { get; set; }
        [Display(Name = "IDSISCS")]
        public new string IdSISC { get; set; }
        [Display(Name = "Nr świad. AEO")]
        public new string NRSWIADAEO { get; set; }
        [Display(Name = "AEO")]
        public new string AEO { get; set; }
        [Display(Name = "Data weryfikacji")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public new DateTime? DATAWERYF { get; set; }
        [Display(Name = "Rodzaj weryfikacji")]
        public new short? RODZAJWERYFIKACJI { get; set; }
        [Display(Name = "Komentarz weryfikacji")]
        public new string KOMENTARZWERYFIKACJI { get; set; }
        [Display(Name = "Duża firma")]
        public new short? DUZAFIRMA { get; set; }
        [Display(Name = "Zleceniodawca")]
        public new short? ZLECENIODAWCA { get; set; }
        [Display(Name = "Przewoźnik")]
        public new short? Przewoznik { get; set; }
        [Display(Name = "Odbiorca towaru")]
        public new short? OdbiorcaTowaru { get; set; }
        [Display(Name = "VAT na deklaracji")]
        public new short? VATNADEKL { get; set; }
        [Display(Name = "Zgoda na przesyłanie inf. o zmianach przepsów")]
        public new short? ZGODAINFCELNE { get; set; }
        [Display(Name = "Adres")]
        public new string DaneTeleadresowe { get; set; }
        [Display(Name = "TIN/NIP")]
        public new string TinNip { get; set; }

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
        public new IList<AuthorizationVM> Authorizations { get; set; }

        public IList<ProcedurePermissionVM> ProcedurePermissions { get; set; }
    }
}
