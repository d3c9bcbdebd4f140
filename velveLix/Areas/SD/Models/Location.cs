/*
 * Entity for the Lokalizacje table, keyed by Idlok, with an optional LocationType and capacity
 * figures; LocationService searches on Nazwa and on the type's Nazwa.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace velveLix.Areas.SD.Models
{
    [Table("Lokalizacje")]
    public class Location
    {
        [Key]
        public int Idlok { get; set; }

        public string Nazwa { get; set; }

        public int? Idtlok { get; set; }

        /// <summary>
        /// This is null when Idtlok is null or the type was not included, and LocationService
        /// checks for null before filtering on it.
        /// </summary>
        [ForeignKey("Idtlok")]
        public LocationType LocationType { get; set; }

        public Int16? Priorytet { get; set; }
        
        public bool? TylkoOdczyt { get; set; }
        
        public bool? Zablokowana { get; set; }
       
        public double? Pojemnosc { get; set; }
        
        public double? Zajetosc { get; set; }
        
        public int? LiczbaPlikow { get; set; }
    }
}
