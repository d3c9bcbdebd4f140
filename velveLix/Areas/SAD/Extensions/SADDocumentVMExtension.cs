using velveLix.Areas.SAD.ViewModels;
using System.Linq;

namespace velveLix.Areas.SAD.Extensions
{
    /// <summary>
    /// Texts of a customs document built from the parsed declaration data.
    /// </summary>
    public static class SADDocumentVMExtension
    {
        /// <summary>
        /// Declarant person from block 54: name, position and phone joined with ", "; null without
        /// the data.
        /// </summary>
        public static string OsobaTxt(this SADDocumentVM vm)
        {
            var p54 = vm.SadDane?.TSADUE?.P54MiejsceData;
            if (p54 == null)
            {
                return null;
            }

            return string.Join(", ", new[] { p54.NazwiskoImie, p54.Stanowisko, p54.Telefon }.Where(x => !string.IsNullOrEmpty(x)));
        }

        /// <summary>
        /// Delivery terms from block 20 (code, place, place code); the WARDOSTAWY column when the
        /// parsed data has none.
        /// </summary>
        public static string WarunkiDostawyTxt(this SADDocumentVM vm)
        {
            var p20 = vm.SadDane?.TSADUE?.P20WarDostawy;
            if (p20 == null)
            {
                return vm.WARDOSTAWY;
            }

            return string.Join(" ", new[] { p20.Kod, p20.Miejsce, p20.KodMiejsca }.Where(x => !string.IsNullOrEmpty(x)));
        }
    }
}
