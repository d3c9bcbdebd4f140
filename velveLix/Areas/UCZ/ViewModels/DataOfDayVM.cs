/*
 * Holds one commodity row in decimal: current stock is ILOSC_POCZ minus WYDANO, and it goes
 * negative if more was issued than the initial quantity. The unit value divides the linked Towar
 * total value by ILOSC_POCZ. Current value multiplies stock by that unit value.
 */
using velveLix.ViewModels;
using System;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.UCZ.ViewModels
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

        [Display(Name = "Aktualny stan")]
        public decimal AktualnyStan { get { return ILOSC_POCZ - WYDANO; } }

        [Display(Name = "Wartość jednostkowa")]
        public decimal WartoscJenostkowa
        {
            get
            {
                // Returns zero instead of throwing DivideByZeroException when the quantity is zero
                // or no Towar is linked.
                if (ILOSC_POCZ == decimal.Zero || Towar == null)
                {
                    return decimal.Zero;
                }
                // The double total converts to decimal, and a null total counts as 0.
                return Convert.ToDecimal(Towar.WARTOSC_OGOLNA_WALUTA??0) / ILOSC_POCZ;
            }
        }

        [Display(Name = "Aktualna wartość")]
        public decimal AktualnaWartosc { get { return AktualnyStan * WartoscJenostkowa; } }

        [Display(Name = "Rodzaj grupowania")]
        public int RodzajGrupowania { get; set; }
    }
}
