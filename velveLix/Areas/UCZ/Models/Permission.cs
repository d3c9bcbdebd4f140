/*
 * Maps the POZWOLENIA permit table, whose int key is what Commodity.NR_POZWOLENIA references.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.UCZ.Models
{
    [Table("POZWOLENIA")]
    public class Permission
    {
        [Key]
        public int ID_POZWOLENIA { get; set; }
        public string NR_POZWOLENIA { get; set; }
    }
}
