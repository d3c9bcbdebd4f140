using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    /// <summary>
    /// Import declaration grouped by goods: the registration number, date and currency, with one
    /// entry per goods item in Towary.
    /// </summary>
    public class ImportCaseByCommodityVM : ItemVM
    {
        [Display(Name = "Nr Ewidencji")]
        public string Nr_ewid_zgloszenia_UC { get; set; }

        [Display(Name="Data")]
        [DisplayFormat(DataFormatString ="{0:yyyy-MM-dd}")]
        public DateTime? Data_ewid_zgloszenia_UC { get; set; }

        [Display(Name="Waluta")]
        public string WALUTA { get; set; }


        /// <summary>
        /// Positions of this declaration; it can be null when not loaded.
        /// </summary>
        public IList<ImportCaseByCommodityPositionVM> Towary { get; set; }

    }
}
