/*
 * Maps PREAM_WYW_TOWARY rows. Each row ties one export case to one commodity by nullable IDs and
 * carries its own quantity, net mass and descriptive text columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SKLAD.Models
{
    [Table("PREAM_WYW_TOWARY")]
    public class ExportCaseCommodity
    {
        [Key]
        public int ID_PREAM_WYW_TOWARY { get; set; }
        public int? ID_PREAM_WYWOZOWEJ { get; set; }
        /// <summary>
        /// The ForeignKey attributes bind each navigation to the nullable ID column above it, so a
        /// row may exist with either link empty.
        /// </summary>
        [ForeignKey("ID_PREAM_WYWOZOWEJ")]
        public ExportCase PREAM_WYWOZOWA { get; set; }
        public int? ID_TOWARU { get; set; }
        [ForeignKey("ID_TOWARU")]
        public virtual Commodity TOWAR { get; set; }
        public double? ILOSC { get; set; }
        public double? MasaNetto { get; set; }
        public string Symbol { get; set; }
        public string NAZWA_TOWARU_1 { get; set; }
        public string KODPCN { get; set; }
        public string NR_FAKTURY { get; set; }
        public string KOD_KRAJU_POCHODZENIA { get; set; }
    }
}
