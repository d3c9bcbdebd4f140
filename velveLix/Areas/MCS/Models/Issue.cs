/*
 * Maps table MCSWYDANIA, keyed by IDWYDANIEMC. Each row links to a Shipment through the nullable
 * IDTOWARMC column and carries a package count, gross weight, document number, several timestamps
 * and two short status values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.MCS.Models
{
    [Table("MCSWYDANIA")]
    public class Issue
    {
        [Key]
        public int IDWYDANIEMC { get; set; }

        public int? IDTOWARMC { get; set; }

        /// <summary>
        /// The ForeignKey attribute names IDTOWARMC, so a null there leaves the row without a
        /// Shipment.
        /// </summary>
        [ForeignKey("IDTOWARMC")]
        public Shipment Shipment { get; set; }

        public int? ILOSCPACZEKWYDANA { get; set; }

        public string NRDOKWYPROW { get; set; }

        public DateTime? DATAWYDANIAZMC { get; set; }

        public DateTime? MOMENTWYDANIAMO { get; set; }

        public double? WAGABRUTTOWYDANA { get; set; }

        public DateTime? MOMENTZATWDOWYD { get; set; }

        public short? StatusZglosz { get; set; }

        public short? TypStatZglosz { get; set; }

        public string GUID_SAD { get; set; } 
    }
}
