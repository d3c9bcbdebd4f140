/*
 * Entity for the Pliki table describing a file's name, size and description; the content itself is
 * not stored here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SD.Models
{
    [Table("Pliki")]
    public class File
    {
        [Key]
        public int Idpliku { get; set; }

        public string Nazwa { get; set; }

        public double? Rozmiar { get; set; }

        public string Opis { get; set; }

        /// <summary>
        /// A plain location id with no navigation property, so a Location is never loaded through
        /// it.
        /// </summary>
        public int? Idlok { get; set; }

        public int? Idwlok { get; set; }

        public string Rozsz { get; set; }
    }
}
