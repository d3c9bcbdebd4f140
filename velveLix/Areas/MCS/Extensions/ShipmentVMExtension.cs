/*
 * Builds display pieces for a ShipmentVM: AggregateCellVM cells that pair each bare value with a
 * labelled copy, plus text and CSS-class helpers for the list and card. Each cell method appends
 * two items for every non-null field, so a cell holds zero, two or four items. The order is the
 * first value, its labelled form, the second value, its labelled form.
 */
using velveLix.Areas.MCS.ViewModels;
using velveLix.Extensions;
using System.Linq;

namespace velveLix.Areas.MCS.Extensions
{
    public static class ShipmentVMExtension
    {
        /// <summary>
        /// With IloscPaczek 12 and SumaPrzyjecMO null, the cell holds "12" and "Ilość awizowana:
        /// 12" and nothing more.
        /// </summary>
        public static AggregateCellVM GetIloscPaczekVM(this ShipmentVM shipment)
        {
            AggregateCellVM vm = new AggregateCellVM();
            if (shipment.IloscPaczek != null)
            {
                vm.Items.Add(shipment.IloscPaczek.ToString());
                vm.Items.Add("Ilość awizowana: " + shipment.IloscPaczek.ToString());
            }

            if (shipment.SumaPrzyjecMO != null)
            {
                vm.Items.Add(shipment.SumaPrzyjecMO.ToString());
                vm.Items.Add("Ilość przyjęta: " + shipment.SumaPrzyjecMO.ToString());
            }

            return vm;
        }  

        public static AggregateCellVM GetWagaBruttoVM(this ShipmentVM shipment)
        {
            AggregateCellVM vm = new AggregateCellVM();
            if (shipment.WagaBrutto != null)
            {
                // The {0:0.0} format rounds to one decimal in the current culture, so 12.34
                // becomes "12.3" and 5 becomes "5.0" where the separator is a dot.
                vm.Items.Add(string.Format("{0:0.0}", shipment.WagaBrutto));
                vm.Items.Add("Waga brutto: " + string.Format("{0:0.0}", shipment.WagaBrutto));
            }

            if (shipment.SumaWagaFakt != null)
            {
                vm.Items.Add(string.Format("{0:0.0}", shipment.SumaWagaFakt));
                vm.Items.Add("Waga przeważona: " + string.Format("{0:0.0}", shipment.SumaWagaFakt));
            }

            return vm;
        }

        public static AggregateCellVM GetKodMagazynuVM(this ShipmentVM shipment)
        {
            AggregateCellVM vm = new AggregateCellVM();
            if (shipment.KodMagazynu != null)
            {
                vm.Items.Add(shipment.KodMagazynu);
                vm.Items.Add("Magazyn: " + shipment.KodMagazynu);
            }

            if (shipment.KodMiejscaUznanego != null)
            {
                vm.Items.Add(shipment.KodMiejscaUznanego);
                vm.Items.Add("Miejsce uznane: " + shipment.KodMiejscaUznanego);
            }

            return vm;
        }

        public static AggregateCellVM GetNumerPrzesylkiVM(this ShipmentVM shipment)
        {
            AggregateCellVM vm = new AggregateCellVM();
            if (shipment.NumerPrzesylki != null)
            {
                vm.Items.Add(shipment.NumerPrzesylki);
                vm.Items.Add("Numer przesyłki: " + shipment.NumerPrzesylki);
            }

            if (shipment.NumerDodatkowy != null)
            {
                vm.Items.Add(shipment.NumerDodatkowy);
                vm.Items.Add("Numer dodatkowy: " + shipment.NumerDodatkowy);
            }

            return vm;
        }

        /// <summary>
        /// Only a Przeznaczenie of 2 gives Wywóz. A null or any other value falls back to Przywóz.
        /// </summary>
        public static string PrzeznaczenieToTxt(this ShipmentVM shipment)
        {
            string retVal = "Przywóz";
            if (shipment.Przeznaczenie.HasValue)
            {
                if (shipment.Przeznaczenie.Value == 2)
                {
                    retVal = "Wywóz";
                }
            }

            return retVal;
        }

        /// <summary>
        /// The #,0.00 format groups thousands and keeps two decimals, so 1234.5 becomes 1,234.50
        /// under a culture with comma grouping. A null Wartosc formats as an empty string. Waluta
        /// is then joined on with a space separator.
        /// </summary>
        public static string WartoscToTxt(this ShipmentVM shipment)
        {
            return ""
                .JoinWithSeparator(string.Format(@"{0:#,0.00}", shipment.Wartosc), "")
                .JoinWithSeparator(shipment.Waluta, " ");
        }

        public static string WartoscFontStyle(this ShipmentVM shipment)
        {
            string retVal = "";
            // Bold only when NiskaWartosc is explicitly false. Both null and true give an empty
            // class.
            if (shipment.NiskaWartosc != null && shipment.NiskaWartosc != true)
            {
                retVal = "font-weight-bold";
            }

            return retVal;
        }

        /// <summary>
        /// Empty string when there are no statements; otherwise the code of the statement with the
        /// highest IDKomunikatu.
        /// </summary>
        public static string KomunikatToTxt(this ShipmentVM shipment)
        {
            string retVal = "";
            if (shipment.Statements != null && shipment.Statements.Count > 0)
            {
                // The count check above guarantees that First finds an element. Ordering by
                // IDKomunikatu descending picks the highest key, not the latest Data.
                var last = shipment.Statements.OrderByDescending(x => x.IDKomunikatu).First();
                if (last != null)
                {
                    retVal = last.Kod;
                }
            }

            return retVal;
        }
    }
}
