/*
 * View model for a storage location with its type, priority, read-only and blocked flags, file
 * count, and capacity and usage figures formatted through BytesToString.
 */
using velveLix.Extensions;
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SD.ViewModels
{
    public class LocationVM : ItemVM
    {
        [Display(Name = "Nazwa")]
        public string Nazwa { get; set; }
        [Display(Name = "Typ")]
        public LocationTypeVM LocationType { get; set; }
        [Display(Name = "Priorytet")]
        public short? Priorytet { get; set; }
        [Display(Name = "Do odczytu")]
        public bool? TylkoOdczyt { get; set; }
        [Display(Name = "Zablokowana")]
        public bool? Zablokowana { get; set; }
        /// <summary>
        /// Capacity and usage are kept as raw numbers, and the matching ToScreen getters format
        /// them for display, showing a missing value the same as 0.
        /// </summary>
        public double? Pojemnosc { get; set; }
        [Display(Name = "Pojemność")]
        public string PojemnoscToScreen
        {
            get
            {
                if (Pojemnosc.HasValue)
                    return this.Pojemnosc.Value.BytesToString();
                else
                    return 0d.BytesToString();
            }
        }
		/// <summary>
		/// Raw usage figure, formatted by ZajetoscToScreen below.
		/// </summary>
		public double? Zajetosc { get; set; }
        [Display(Name = "Zajętość")]
        public string ZajetoscToScreen
        {
            get
            {
                if (Zajetosc.HasValue)
                    return this.Zajetosc.Value.BytesToString();
                else
                    return 0d.BytesToString();
            }
        }
        [Display(Name = "Liczba plików")]
        public int? LiczbaPlikow { get; set; }
    }
}
