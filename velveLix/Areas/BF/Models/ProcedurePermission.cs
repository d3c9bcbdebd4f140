/*
 * Entity for the POZWOLENIAPROCUPR table, one row per procedure permission of a firm, reached
 * through Firma and mapped to ProcedurePermissionVM with ID as its Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.BF.Models
{
    [Table("POZWOLENIAPROCUPR")]
    public class ProcedurePermission
    {
        [Key]
        public int ID { get; set; }
        public string NUMERPOZW { get; set; }
        public string TYPPOZW { get; set; }
        public string GUIDFIRMY { get; set; }
        public Firm Firma { get; set; }
        public DateTime? WAZNEOD { get; set; }
        public DateTime? WAZNEDO { get; set; }
        public short? ZWOLZPWD { get; set; }
        public string UCPOZWOLENIA { get; set; }
        public string UWAGI { get; set; }
        public string UCNADZORUJACY { get; set; }
        public string GUIDPOZW { get; set; }
    }
}
