/*
 * Entity for PlikLokBaza that holds raw bytes in Dane, tied to a location only by the nullable
 * Idlok.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SD.Models
{
    [Table("PlikLokBaza")]
    public class FileFromDB
    {
        [Key]
        public int IdplikLokBaza { get; set; }

        public int? Idlok { get; set; }

        public byte[] Dane { get; set; }

        public double? Rozmiar { get; set; }
    }
}
