/*
 * Join entity in EHS_GroupsDatabaseConnections that gives one group access to one database
 * connection. Both foreign keys are required.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.Configuration.Models
{
    [Table("EHS_GroupsDatabaseConnections")]
    public class GroupDatabaseConnection
    {
        [Required]
        public string GroupId { get; set; }
        [ForeignKey("GroupId")]
        public virtual Group Group { get; set; }

        [Required]
        public int DatabaseConnectionId { get; set; }
        [ForeignKey("DatabaseConnectionId")]
        public virtual DatabaseConnection DatabaseConnection { get; set; }
    }
}
