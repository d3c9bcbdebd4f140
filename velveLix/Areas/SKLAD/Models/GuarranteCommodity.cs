/*
 * Maps ZABEZP_TOWARY rows keyed by ID, each with a NR_ZABEZPIECZENIA string and the nullable
 * integers BezVAT and BezAkcyzy.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SKLAD.Models
{
    [Table("ZABEZP_TOWARY")]
    public class GuarranteCommodity
    {
        [Key]
        public int ID { get; set; }
        public string NR_ZABEZPIECZENIA { get; set; }
        public int? BezVAT { get; set; }
        public int? BezAkcyzy { get; set; }
        /// <summary>
        /// Filled through the ProductContext relation with every GuarranteCase whose
        /// NR_ZABEZPIECZENIA equals this row's.
        /// </summary>
        public IList<GuarranteCase> GuarranteCases { get; set; }
    }
}
