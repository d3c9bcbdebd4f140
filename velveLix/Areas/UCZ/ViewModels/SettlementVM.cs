/*
 * View model for one settlement document with its number, description, date, confirmation value
 * and code. RozliczPrzywozy holds the SettlementImportCaseVM link rows that tie it to import
 * cases.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    // klasa wiodąca dla rozliczenia
    public class SettlementVM : ItemVM
    {
        [Display(Name = "Nr rozliczenia")]
        public int IDROZLICZ { get; set;}
        [Display(Name = "Nr dokumentu")]
        public string NRDOKUMENTU {get;set;}
        [Display(Name = "Opis dokumentu")]
        public string OPISROZLICZ {get; set;}
        /// <summary>
        /// The date shows as year-month-day in both display and edit templates.
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        [Display(Name = "Data")]
        public DateTime? DATAROZLICZ {get;set;}
        [Display(Name = "Potwierdzenie UC")]
        public int? POTWIERDZENIE { get;set;}
        public string KODUC { get;set;}
        public virtual IList<SettlementImportCaseVM> RozliczPrzywozy {get; set;}
    }
}
