/*
 * View model for an order (ID_ZLECENIA): customs registration, owner and recipient, procedure,
 * currency and rate, external invoice, export confirmation and SAD number, and the export cases
 * under it. Every member is a plain property with display labels and formats.
 */
using velveLix.Areas.SKLAD.Models;
using velveLix.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class OrderVM : ItemVM
    {
        [Display(Name = "Nr")]
        public Int32 ID_ZLECENIA { get; set; }
        [Display(Name = "Nr ewidencji zgłoszenia")]
        public String NR_EWID_ZGLOSZENIA_UC { get; set; }
        [Display(Name = "Właściciel")]
        public String WLASCICIEL { get; set; }
        [Display(Name = "Odbiorca")]
        public String ODBIORCA { get; set; }
        [Display(Name = "Nr zlecenia")]
        public String NRZLECENIA { get; set; }
        /// <summary>
        /// Both PROCEDURA and Procedura carry the label "Procedura"; they are separate properties,
        /// so a view shows whichever one it binds to.
        /// </summary>
        [Display(Name = "Procedura")]
        public String PROCEDURA { get; set; }
        [Display(Name = "Data ewidencji zgłoszenia")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? DATA_EWID_ZGLOSZENIA_UC { get; set; }
        [Display(Name = "Zamknięte")]
        public Int16? Zamkniety { get; set; }
        [Display(Name = "Status")]
        public Int16? Status { get; set; }
        [Display(Name = "Kod kraju wys.")]
        public String KodKrajuWys { get; set; }
        [Display(Name = "Waluta")]
        public String Waluta { get; set; }
        /// <summary>
        /// The rate is shown with four decimals.
        /// </summary>
        [Display(Name = "Kurs")]
        [DisplayFormat(DataFormatString = "{0:0.0000}")]
        public Double? Kurs { get; set; }
        [Display(Name = "Procedura")]
        public String Procedura { get; set; }
        [Display(Name = "Nr faktury zewn.")]
        public String NrFakturyZewn { get; set; }
        [Display(Name = "Data faktury zew.")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? DataFakturyZewn { get; set; }
        [Display(Name = "Nr potwierdzenia")]
        public String Nr_Potw_Wyw { get; set; }
        [Display(Name = "Data potwierdzenia")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? Data_Potw_Wyw { get; set; }
        [Display(Name = "Nr ewidencji SADu")]
        public String Nr_Ewid_SADU { get; set; }
        [Display(Name = "Nr dodatkowy")]
        public String NumerDodatkowy1 { get; set; }
        [Display(Name = "Tabela kursów")]
        public String NR_TABELI_WALUT { get; set; }

        /// <summary>
        /// Export cases that belong to this order.
        /// </summary>
        public virtual IList<ExportCaseVM> PREAM_WYWOZOWA { get; set; }
    }
}
