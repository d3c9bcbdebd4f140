/*
 * Header of an import case grouped by goods: registration number, date, currency and its Towary
 * positions of type ImportCaseByCommodityPositionVM.
 */
using velveLix.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
{
    public class ImportCaseByCommodityVM : ItemVM
    {
        [Display(Name = "Nr Ewidencji")]
        public string Nr_ewid_zgloszenia_UC { get; set; }
        [Display(Name = "Data")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? Data_ewid_zgloszenia_UC { get; set; }
        /// <summary>
        /// The only currency field; the positions in Towary carry none of their own.
        /// </summary>
        [Display(Name = "Waluta")]
        public string WALUTA { get; set; }

        public IList<ImportCaseByCommodityPositionVM> Towary { get; set; }
    }
}
