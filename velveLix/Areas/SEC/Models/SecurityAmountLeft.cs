/*
 * Entity for GwGwarancjaKwotaWolna: the remaining amount of one guarantee, linked through
 * IDGwarancja to its Security.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SEC.Models
{
    [Table("GwGwarancjaKwotaWolna")]
    public class SecurityAmountLeft
    {
        [Key]
        public int Id { get; set; }

        public int IDGwarancja { get; set; }

        [ForeignKey("IDGwarancja")]
        public Security Security { get; set; }

        public double Kwota { get; set; }
    }
}
