/*
 * Maps FIRMYSKLAD rows: a firm with an integer key and a flat set of text columns, with no
 * navigations of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SKLAD.Models
{
    [Table("FIRMYSKLAD")]
    public class Firm
    {
        /// <summary>
        /// ImportCase.WLASCICIEL_ID refers to this key.
        /// </summary>
        [Key]
        public int ID_FIRMY { get; set; }
        public string SKROT { get; set; }
        public string SKROTDOD { get; set; }
        public string NAZWA { get; set; }
        public string OPIS1 { get; set; }
        public string OPIS2 { get; set; }
        public string REGON { get; set; }
        public string NIP { get; set; }
        public string TIN { get; set; }
        public string EORI { get; set; }
        public string KRAJ { get; set; }
        public string KOD { get; set; }
        public string MIEJSCOWOSC { get; set; }
        public string ULICA { get; set; }
    }
}
