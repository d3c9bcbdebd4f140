/*
 * Pairs a goods item with its initial and issued quantities in decimal. From these and the linked
 * Towar it derives the current stock, the unit value and the current value.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;
using velveLix.ViewModels;

namespace velveLix.Areas.SKLAD.ViewModels
{
    public class DataOfDayVM : ItemVM
    {
        [Display(Name = "Id towaru")]
        public int ID_TOWARU { get; set; }

        [Display(Name = "Ilość początkowa")]
        public decimal ILOSC_POCZ { get; set; }

        [Display(Name = "Wydano")]
        public decimal WYDANO { get; set; }

        public CommodityVM Towar { get; set; }

        /// <summary>
        /// Stock left, e.g. 10 − 4 = 6; it goes negative if WYDANO exceeds ILOSC_POCZ.
        /// </summary>
        [Display(Name = "Aktualny stan")]
        public decimal AktualnyStan
        {
            get => ILOSC_POCZ - WYDANO;
        }

        /// <summary>
        /// Returns zero rather than failing when ILOSC_POCZ is zero or Towar is missing. The double
        /// total is converted to decimal, e.g. 120 / 10 = 12, and Convert.ToDecimal throws
        /// OverflowException for a double outside the decimal range.
        /// </summary>
        [Display(Name = "Wartość jednostkowa")]
        public decimal WartoscJenostkowa  //(Towar.WARTOSC_OGOLNA_WALUTA / ILOSC_POCZ)
        {
            get 
            {
                if (ILOSC_POCZ == 0 || Towar == null) return decimal.Zero;
                return Convert.ToDecimal(Towar.WARTOSC_OGOLNA_WALUTA.GetValueOrDefault()) / ILOSC_POCZ;
            }
        }
        /// <summary>
        /// For example, 6 in stock × 12 per unit = 72.
        /// </summary>
        [Display(Name = "Aktualna wartość")]
        public decimal AktualnaWartosc => AktualnyStan * WartoscJenostkowa;

        [Display(Name = "Rodzaj grupowania")]
        public int RodzajGrupowania { get; set; }
    }
}
