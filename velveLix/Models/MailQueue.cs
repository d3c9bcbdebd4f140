using velveLix.Classess;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Models
{
    /// <summary>
    /// Kolejka e-maili.
    /// </summary>
    [Table("EHS_MailQueues")]
    public class MailQueue
    {
        /// <summary>
        /// Rows of this table are queued messages. Created is filled by the database and is not
        /// written by EF.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Data utworzenia.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public DateTime Created { get; set; }

        /// <summary>
        /// Typ poczty.
        /// </summary>
        [Required]
        public Consts.MailType MailType { get; set; }

        /// <summary>
        /// Treść wiadomości JSON.
        /// </summary>
        [Required]
        public string Content { get; set; }
    }
}
