/*
 * Maps POZWOLENIA rows, each an integer key ID_POZWOLENIA and a NR_POZWOLENIA string, exposed
 * through ProductContext.Permissions.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SKLAD.Models
{
    [Table("POZWOLENIA")]
    public class Permission
    {
        [Key]
        public int ID_POZWOLENIA { get; set; }
        public string NR_POZWOLENIA { get; set; }
    }
}
