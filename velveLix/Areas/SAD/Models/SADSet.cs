using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SAD.Models
{
    /// <summary>
    /// One set (zestaw) of a declaration, tied to it by IDMSADUE: its SAD number, MRNs, release
    /// state and ECS status.
    /// </summary>
    [Table("ZESTAWYSADU")]
    public class SADSet
    {
        [Key]
        public int IDZESTAWU { get; set; }
        public int? IDMSADUE { get; set; }
        public string CELINANRSADU { get; set; }
        public string CELINAOGL { get; set; }
        public string MRNAIS { get; set; }
        public string MRNECS { get; set; }
        public short? CZYZWOLNIONY { get; set; }
        public short? STATUSECS { get; set; }
        public short? STATUSBLECS { get; set; }
    }
}
