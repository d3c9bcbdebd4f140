/*
 * Lookup row in TypyDokumentow naming a document type; Document.Idtdok refers to its key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SD.Models
{
    [Table("TypyDokumentow")]
    public class DocumentType
    {
        [Key]
        public int Idtdok { get; set; }

        public string Nazwa { get; set; }
    }
}
