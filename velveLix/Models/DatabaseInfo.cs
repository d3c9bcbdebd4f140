/*
 * Entity Framework entity mapped to table EHS_DatabaseInfo. It has a string Id key marked as
 * database-generated and a Guid column capped at 450 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Models
{
    /// <summary>
    /// Klasa danych DatabaseInfo.
    /// </summary>
    [Table("EHS_DatabaseInfo")]
    public class DatabaseInfo
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public string Id
        {
            get;
            set;
        }


        /// <summary>
        /// Klucz rejestracyjny.
        /// </summary>
        [MaxLength(450)]
        public string Guid
        {
            get;
            set;
        }

    }


}
