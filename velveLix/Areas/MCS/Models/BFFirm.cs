/*
 * Maps table Firmy, keyed by ID_FIRMY, holding GuidFirmy, SKROT, NIP and TIN. ProductContext
 * exposes it as BFFirms.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.MCS.Models
{
    [Table("Firmy")]
    public class BFFirm
    {
        [Key]
        public int ID_FIRMY { get; set; }

        public string GuidFirmy { get; set; }

        public string SKROT { get; set; }

        public string NIP { get; set; }

        public string TIN { get; set; }
    }
}
