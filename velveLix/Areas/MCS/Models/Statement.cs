/*
 * Maps table MCSKomunikaty, keyed by IDKomunikatu. Each row links to a Shipment through nullable
 * IDTowaru and carries a Kod of up to six characters, Opis, Data and Login.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.MCS.Models
{
    [Table("MCSKomunikaty")]
    public class Statement
    {
        [Key]
        public int IDKomunikatu { get; set; }

        public int? IDTowaru { get; set; }

        [ForeignKey("IDTowaru")]
        public Shipment Shipment { get; set; }

        [MaxLength(6)]
        public string Kod { get; set; }

        public string Opis { get; set; }

        public DateTime? Data { get; set; }

        public string Login { get; set; }
    }
}
