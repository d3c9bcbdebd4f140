/*
 * Stores an e-mail address in EHS_MailAddresses, with a description and two boolean notification
 * flags.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.Configuration.Models
{
    [Table("EHS_MailAddresses")]
    public class MailAddress
    {
        [Key]
        public int Id { get; set; }

        [Required]
        public string EMail { get; set; }

        public string Description { get; set; }

        public bool ExceptionsNotify { get; set; }

        public bool NetGuardNotify { get; set; }
    }
}
