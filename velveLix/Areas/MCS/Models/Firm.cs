/*
 * Maps table MCSFIRMYNOTES, keyed by IDFIRMYNOTES, with firm name, description and address
 * columns. Its Nadawca and Odbiorca navigations are the inverse sides of Shipment's two one-to-one
 * firm links configured in ProductContext.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.MCS.Models
{
    [Table("MCSFIRMYNOTES")]
    public class Firm
    {
        [Key]
        public int IDFIRMYNOTES { get; set; }

        public string SKROT { get; set; }

        public string NAZWA { get; set; }

        public string OPIS1 { get; set; }

        public string OPIS2 { get; set; }

        public string KRAJ { get; set; }

        public string MIASTO { get; set; }

        public string KOD { get; set; }

        public string ULICADOM { get; set; }

        public string NIP { get; set; }

        public Shipment Nadawca { get; set; }

        public Shipment Odbiorca { get; set; }
    }
}
