/*
 * Entity for the Upowaznienia table, one row per authorization of a firm, mapped to
 * AuthorizationVM with IdUpow as its Id. TypUpow and RodzUpow hold the numeric values of
 * BFConsts.AuthorizationType and AuthorizationKind. GetCechy reads ZarWPUESC as zero versus
 * non-zero to colour the PUESC flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.BF.Models
{
    [Table("Upowaznienia")]
    public class Authorization
    {
        [Key]
        public int IdUpow { get; set; }
        public string NumerUpow { get; set; }
        public short? TypUpow { get; set; }
        public short? RodzUpow { get; set; }
        public DateTime? OdKiedy { get; set; }
        public DateTime? DoKiedy { get; set; }
        public string NrPrzesylki { get; set; }
        public string Uwagi { get; set; }
        public string GuidFirmy { get; set; }
        /// <summary>
        /// Navigation to the owning firm, the reverse side of Firm.Authorizations.
        /// </summary>
        public Firm Firma { get; set; }
        public short? Odwolane { get; set; }
        public string GuidUpow { get; set; }
        public string PoprzednieNumery { get; set; }
        public short? Ais_Import { get; set; }
        public short? Ais_Ics { get; set; }
        public short? Aes { get; set; }
        public short? Ncts2 { get; set; }
        public short? Ais_IntrastatPrzywoz { get; set; }
        public short? Ais_IntrastatWywoz { get; set; }
        public short? Zefir2 { get; set; }
        public short? ZweryfZeSzprot { get; set; }
        public short? ZarWPUESC { get; set; }
        public string NrUpoWnioskORejestr { get; set; }
    }
}
