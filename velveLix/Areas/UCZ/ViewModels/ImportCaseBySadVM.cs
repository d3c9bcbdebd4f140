/*
 * View model for an import declaration header: its registration number, year-month-day date and
 * currency, with the Pozycje list holding its positions as ImportCaseBySadPositionVM items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using velveLix.Areas.UCZ.Extensions;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ImportCaseBySadVM : ItemVM
    {
        [Display(Name = "Nr Ewidencji")]
        public string Nr_ewid_zgloszenia_UC { get; set;}
        [Display(Name = "Data")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? Data_ewid_zgloszenia_UC { get; set;}
        [Display(Name = "Waluta")]
        public string WALUTA { get; set; }
        public IList<ImportCaseBySadPositionVM> Pozycje { get; set; }
    }
}
