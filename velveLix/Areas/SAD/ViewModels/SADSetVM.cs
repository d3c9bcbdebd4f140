/*
 * Holds one set within a customs declaration and turns its raw short status codes into enum
 * display names and icons.
 */
using velveLix.Areas.SAD.Classess;
using velveLix.Areas.SAD.Extensions;
using velveLix.Extensions;
using velveLix.ViewModels;
using System.ComponentModel.DataAnnotations;

namespace velveLix.Areas.SAD.ViewModels
{
    public class SADSetVM : ItemVM
    {
        public int? IDMSADUE { get; set; }

        [Display(Name = "Numer")]
        public string CELINANRSADU { get; set; }

        [Display(Name = "Czy zwolniony")]
        public short? CZYZWOLNIONY { get; set; }


        public string CELINAOGL { get; set; }
        public string MRNAIS { get; set; }
        public string MRNECS { get; set; }
        public short? STATUSECS { get; set; }
        public short? STATUSBLECS { get; set; }


        public string StatusECSIkona => this.GetStatusECSIkona();
        public string CzyZwolnionyIkona => this.GetCzyZwolnionyIkona();

        [Display(Name = "Identyfikator (MRN)")]
        public string IdentyfikatorMRN => CELINAOGL ?? MRNAIS ?? MRNECS;
        /// <summary>
        /// The pattern matches only a non-null code. A null status gives null text rather than a
        /// name.
        /// </summary>
        public string StatusECSTxt => STATUSECS is { } status ? ((SADConsts.StatusECS)status).GetDisplayName() : null;
        public string CzyZwolnionyTxt => CZYZWOLNIONY is { } status ? ((SADConsts.SADReleaseState)status).GetDisplayName() : null;
    }
}
