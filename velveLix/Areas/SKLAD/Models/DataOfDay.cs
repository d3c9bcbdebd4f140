/*
 * Entity for STAN_WG_DATY whose ID_TOWARU is both key and foreign key to its Commodity;
 * RodzajGrupowania is NotMapped, so it is never stored or loaded.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SKLAD.Models
{
    [Table("STAN_WG_DATY")]
    public class DataOfDay
    {
        [Key]
        public int ID_TOWARU { get; set; }

        public decimal ILOSC_POCZ { get; set; }

        public decimal WYDANO { get; set; }

        [ForeignKey("ID_TOWARU")]
        public virtual Commodity Towar { get; set; }

        [NotMapped] public int RodzajGrupowania { get; set; }
    }
}
