/*
 * Stores a named customer filter in EHS_CustomerFilters. Each row belongs to exactly one group
 * through its required GroupId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.Configuration.Models
{
    [Table("EHS_CustomerFilters")]
    public class CustomerFilter
    {
        [Key]
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        public string Description { get; set; }

        [Required]
        public string GroupId { get; set; }
        [ForeignKey("GroupId")]
        public virtual Group Group { get; set; }
    }
}
