/*
 * Maps table MCSBazaKom, keyed by IDKomunikatuMC, pairing a KodLokalny of up to four characters
 * with OpisLokalny text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.MCS.Models
{
    [Table("MCSBazaKom")]
    public class StatementDictionary
    {
        [Key]
        public int IDKomunikatuMC { get; set; }

        [MaxLength(4)]
        public string KodLokalny { get; set; }

        public string OpisLokalny { get; set; }
    }
}
