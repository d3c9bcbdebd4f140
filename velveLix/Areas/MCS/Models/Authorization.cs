/*
 * Entity for table Upowaznienia keyed by IdUpow; every other column is a string or nullable, and
 * MapperProfile copies each row into AuthorizationVM with IdUpow as Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.MCS.Models
{
    [Table("Upowaznienia")]
    public class Authorization
    {
        [Key]
        public int IdUpow { get; set; }
        public string NumerUpow { get; set; }
        public short? TypUpow { get; set; }
        public short? RodzUpow { get; set; }
        public DateTime? OdKiedy { get; set; }
        public DateTime? DoKiedy { get; set; }
        public string NrPrzesylki { get; set; }
        public string GuidFirmy { get; set; }
    }
}
