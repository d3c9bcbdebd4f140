/*
 * Groups import case positions under one customs entry, which has its registration number, date
 * and currency, with each position in Pozycje.
 */
using velveLix.Areas.SKLAD.Extensions;
using velveLix.Areas.SKLAD.Models;
using velveLix.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class ImportCaseBySadVM : ItemVM
    {
        [Display(Name = "Nr Ewidencji")]
        public String Nr_ewid_zgloszenia_UC { get; set; }
        [Display(Name = "Data")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? Data_ewid_zgloszenia_UC { get; set; }
        [Display(Name = "Waluta")]
        public String WALUTA { get; set; }
        public IList<ImportCaseBySadPositionVM> Pozycje { get; set; }
    }
}
