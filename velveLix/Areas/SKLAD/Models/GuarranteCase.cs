/*
 * Maps SPRAWY rows to a case keyed by ID_SPRAWY that links to one GuarranteCommodity through the
 * NR_ZABEZPIECZENIA text.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SKLAD.Models
{
    [Table("SPRAWY")]
    public class GuarranteCase
    { 
        [Key]
        public int ID_SPRAWY { get; set; }
        public string NR_ZABEZPIECZENIA { get; set; }
        /// <summary>
        /// ProductContext sets the other end to GuarranteCommodity.NR_ZABEZPIECZENIA, not to its
        /// ID.
        /// </summary>
        [ForeignKey("NR_ZABEZPIECZENIA")]
        public virtual GuarranteCommodity ZABEZP_TOWARY { get; set; }
        public int? NR_SPEC_PRZYW { get; set; }
        public IList<Commodity> Commodities { get; set; }
    }
}
