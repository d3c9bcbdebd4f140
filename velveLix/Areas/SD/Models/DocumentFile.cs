/*
 * Join row in DokPlik linking a Document to a File; both foreign keys are nullable, so either side
 * may be absent.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SD.Models
{
    [Table("DokPlik")]
    public class DocumentFile
    {
        [Key]
        public int IddokPlik { get; set; }

        public int? Iddok { get; set; }

        [ForeignKey("Iddok")]
        public Document Document { get; set; }
        
        public int? Idpliku { get; set; }
        
        [ForeignKey("Idpliku")]
        public File File { get; set; }
    }
}
