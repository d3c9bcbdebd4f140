/*
 * Entity for the Linki table: a named, described URL that documents reference through DocumentLink
 * rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SD.Models
{
    [Table("Linki")]
    public class Link
    {
        [Key]
        public int Idlinku { get; set; }

        public string Nazwa { get; set; }

        public string Opis { get; set; }

        public string URLLinku { get; set; }
    }
}
