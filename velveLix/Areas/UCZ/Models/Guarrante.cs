/*
 * Maps the SPRAWY case table and the ZABEZP_TOWARY guarantee table. A case points to its guarantee
 * row through the string NR_ZABEZPIECZENIA. It also lists the Commodities whose
 * NR_PREAM_PRZYWOZOWEJ holds its ID_SPRAWY. These lists are not virtual, so they load only when
 * included.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.UCZ.Models
{
    [Table("SPRAWY")]
    public class GuarranteCase
    {
        [Key]
        public int ID_SPRAWY { get; set; }
        public string NR_ZABEZPIECZENIA { get; set; }
        [ForeignKey("NR_ZABEZPIECZENIA")]
        public virtual GuarranteCommodity ZABEZP_TOWARY { get; set; }
        public int? NR_SPEC_PRZYW { get; set; }
        public IList<Commodity> Commodities { get; set; }
    }
    [Table("ZABEZP_TOWARY")]
    public class GuarranteCommodity
    {
        [Key]
        public int ID { get; set; }
        public string NR_ZABEZPIECZENIA { get; set; }
        public int? BezVAT { get; set; }
        public int? BezAkcyzy { get; set; }
        public IList<GuarranteCase> GuarranteCases { get; set; }
    }
}
