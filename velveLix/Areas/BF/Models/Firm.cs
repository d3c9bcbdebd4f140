/*
 * Entity for the Firmy table, mapped to FirmVM with its authorizations and procedure permissions
 * carried along as child lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.BF.Models
{
    [Table("Firmy")]
    public class Firm
    {
        [Key]
        public int ID_FIRMY { get; set; }
        public string GuidFirmy { get; set; }
        public string SKROT { get; set; }
        public string NAZWA { get; set; }
        public string OPIS1 { get; set; }
        public string OPIS2 { get; set; }
        public string KRAJ { get; set; }
        public string MIEJSCOWOSC { get; set; }
        public string KOD { get; set; }
        public string ULICA { get; set; }
        public string NIP { get; set; }
        /// <summary>
        /// GetCechy treats 1 as yes and any other non-null value as no.
        /// </summary>
        public short? REPREZPDR { get; set; }
        /// <summary>
        /// When non-empty, TIN wins over NIP for FirmVM.TinNip.
        /// </summary>
        public string TIN { get; set; }
        public string EORI { get; set; }
        /// <summary>
        /// Only the first character is used, as a BFConsts.KontrahentKind code.
        /// </summary>
        public string RODZKON { get; set; }
        public string REGON { get; set; }
        public string IdSISC { get; set; }
        public string NRSWIADAEO { get; set; }
        public string AEO { get; set; }
        public DateTime? DATAWERYF { get; set; }
        /// <summary>
        /// Holds the numeric value of BFConsts.FirmVerificationType.
        /// </summary>
        public short? RODZAJWERYFIKACJI { get; set; }
        public string KOMENTARZWERYFIKACJI { get; set; }
        public short? DUZAFIRMA { get; set; }
        public short? ZLECENIODAWCA { get; set; }
        public short? Przewoznik { get; set; }
        public short? OdbiorcaTowaru { get; set; }
        public short? VATNADEKL { get; set; }
        public short? ZGODAINFCELNE { get; set; }
        /// <summary>
        /// GetCechy scans the mapped copy of this list in order, so the order decides which
        /// authorization is shown as current.
        /// </summary>
        public IList<Authorization> Authorizations { get; set; }
        public IList<ProcedurePermission> ProcedurePermissions { get; set; }
    }
}
