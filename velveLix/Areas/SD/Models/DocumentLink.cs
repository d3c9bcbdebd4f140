/*
 * Join row in DokLink linking a Document to a Link; both foreign keys are nullable, so either side
 * may be absent.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SD.Models
{
    [Table("DokLink")]
    public class DocumentLink
    {
        [Key]
        public int IddokLink { get; set; }

        public int? Iddok { get; set; }
            
        [ForeignKey("Iddok")]
        public Document Document { get; set; }
        
        public int? Idlinku { get; set; }
        
        [ForeignKey("Idlinku")]
        public Link Link { get; set; }
    }
}
