/*
 * Lookup row in TypyLokalizacji naming a location type; its key Idtlok is declared nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SD.Models
{
    [Table("TypyLokalizacji")]
    public class LocationType
    {
        [Key]
        public int? Idtlok { get; set; }

        public string Nazwa { get; set; }
    }
}
