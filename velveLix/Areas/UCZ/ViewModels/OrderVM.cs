/*
 * View model for one order, with no logic of its own. It holds flat order, customs and invoice
 * fields annotated with display labels and date or number formats. It also carries the
 * PREAM_WYWOZOWA list of linked export cases. Every value is whatever the code filling it
 * supplies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using velveLix.ViewModels;

namespace velveLix.Areas.UCZ.ViewModels
{
    // klasa wiodąca dla zlecenia
    public class OrderVM : ItemVM
    {
        [Display(Name = "Nr")]
        public int ID_ZLECENIA { get; set;}
        [Display(Name = "Nr ewidencji zgłoszenia")]
        public string NR_EWID_ZGLOSZENIA_UC { get; set;}
        [Display(Name = "Właściciel")]
        public string WLASCICIEL { get; set;}
        [Display(Name = "Odbiorca")]
        public string ODBIORCA { get; set;}
        [Display(Name = "Nr zlecenia")]
        public string NRZLECENIA { get; set;}
        [Display(Name = "Procedura")]
        public string PROCEDURA { get; set;}
        [Display(Name = "Data ewidencji zgłoszenia")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? DATA_EWID_ZGLOSZENIA_UC { get; set;}
        /// <summary>
        /// Closed and status codes are kept as raw nullable shorts; no text mapping is done here.
        /// </summary>
        [Display(Name = "Zamknięte")]
        public short? Zamkniety {get;set;}
        [Display(Name = "Status")]
        public short? Status {get;set;}
        [Display(Name = "Kod kraju wys.")]
        public string KodKrajuWys {get;set;}
        [Display(Name = "Waluta")]
        public string Waluta {get;set;}
        /// <summary>
        /// Four decimal places, e.g. a rate of 4.2 displays as 4.2000; like the dates in this
        /// class, the format is not used in edit templates.
        /// </summary>
        [Display(Name = "Kurs")]
        [DisplayFormat(DataFormatString = "{0:0.0000}")]
        public double? Kurs { get; set;}
        /// <summary>
        /// Separate from PROCEDURA above despite the same label, so the two can hold different
        /// values.
        /// </summary>
        [Display(Name = "Procedura")]
        public string Procedura {get; set;}
        [Display(Name = "Nr faktury zewn.")]
        public string NrFakturyZewn {get; set;}
        [Display(Name = "Data faktury zew.")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? DataFakturyZewn {get; set;}
        [Display(Name = "Nr potwierdzenia")]
        public string Nr_Potw_Wyw { get;set;}
        [Display(Name = "Data potwierdzenia")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? Data_Potw_Wyw { get;set;}
        [Display(Name = "Nr ewidencji SADu")]
        public string Nr_Ewid_SADU { get; set;}
        [Display(Name = "Nr dodatkowy")]
        public string NumerDodatkowy1 {get;set;}
        [Display(Name = "Tabela kursów")]
        public string NR_TABELI_WALUT { get; set;}
        public virtual IList<ExportCaseVM> PREAM_WYWOZOWA { get; set;}
    }
}
