/*
 * View model for one guarantee, filled by AutoMapper from the Security entity, with Polish labels
 * and yyyy-MM-dd dates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using velveLix.Extensions;
using velveLix.ViewModels;
using PC = velveLix.Areas.SEC.Models;

namespace velveLix.Areas.SEC.ViewModels
{
    public class SecurityVM : ItemVM
    {
        [Display(Name = "Numer")]
        public string Numer { get; set; }

        [Display(Name = "Opis")]
        public string Opis { get; set; }

        [Display(Name = "Data od"), DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime DataOd { get; set; }

        [Display(Name = "Data do"), DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? DataDo { get; set; }

        /// <summary>
        /// Both GetListAsync and GetAsync include KwotaWolna, so this is mapped from the loaded
        /// free-amount row when one exists.
        /// </summary>
        [Display(Name = "Kwota wolna")]
        public SecurityAmountLeftVM KwotaWolna { get; set; }

        [Display(Name = "Waluta")]
        public string Waluta { get; set; }

        /// <summary>
        /// Only GetAsync loads operations; the list query does not include them, so list rows never
        /// carry real operation data.
        /// </summary>
        public IList<SecurityOperationVM> SecurityOperations { get; set; }

    }
}
