/*
 * Entity for the Dokumenty table, keyed by Iddok, with an optional DocumentType reached through
 * Idtdok.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SD.Models
{
    [Table("Dokumenty")]
    public class Document
    {
        [Key]
        public int Iddok { get; set; }

        public string Numer { get; set; }

        public Int16? Status { get; set; }

        public DateTime? DataWaznosci { get; set; }

        public int? Idtdok { get; set; }

        /// <summary>
        /// Because Idtdok is nullable, a document may have no type, and the navigation stays null
        /// unless a query includes it.
        /// </summary>
        [ForeignKey("Idtdok")]
        public DocumentType DocumentType { get; set; }

        public string Cechy { get; set; }

        public string CechyTekstowo { get; set; }

        public string Opis { get; set; }

        public bool? Zablokowany { get; set; }

        public bool? Nierozpoznany { get; set; }

        public Int16? Stan { get; set; }

        /// <summary>
        /// Files and links are not keyed on the document itself; they are reached through DokPlik
        /// and DokLink join rows.
        /// </summary>
        public IList<DocumentFile> DocumentFiles { get; set; }

        public IList<DocumentLink> DocumentLinks { get; set; }
    }
}
