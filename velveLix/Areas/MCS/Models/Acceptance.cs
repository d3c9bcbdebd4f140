/*
 * Entity for table MCSPRZYJECIA, keyed by IDPRZYJECIAMC and joined to a Shipment through the
 * nullable IDTOWARMC, so a row may have no shipment. MapperProfile maps each row to an Increase
 * entry and reads its GUID, TypDSK and StatusZglosz values to choose the shipment's DSK icon.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.MCS.Models
{
    [Table("MCSPRZYJECIA")]
    public class Acceptance
    {
        [Key]
        public int IDPRZYJECIAMC { get; set; }
        public int? IDTOWARMC { get; set; }

        [ForeignKey("IDTOWARMC")]
        public Shipment Shipment { get; set; }

        public int? ILOSCPACZEKFAKT { get; set; }
        public double? WAGABRUTTOFAKT { get; set; }
        public double? WARTOSCFAKT { get; set; }
        public DateTime? MOMENTPRZYJECIAMO { get; set; }
        public string NRDOKWPROW { get; set; }
        public DateTime? DATAPRZYJECIANAMC { get; set; }
        public int? ILOSCAWIZOWANA { get; set; }
        public double? WAGAAWIZOWANA { get; set; }

        public short? StatusZglosz { get; set; }
        public short? TypDSK { get; set; }
        public string GUID_DSK { get; set; }

        public string GUID_PWD { get; set; }


    }
}
