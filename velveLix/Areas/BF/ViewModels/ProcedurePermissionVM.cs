/*
 * Holds one procedure permission of a firm for display and editing, with no derived values. Its
 * Display attributes supply the Polish labels, and the two dates use the yyyy-MM-dd format in both
 * display and edit mode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using velveLix.Areas.BF.Classess;
using velveLix.ViewModels;

namespace velveLix.Areas.BF.ViewModels
{
    public class ProcedurePermissionVM : ItemVM
    {
        public int ID { get; set; }
        [Display(Name = "Numer")]
        public string NUMERPOZW { get; set; }
        [Display(Name = "Typ")]
        public string TYPPOZW { get; set; }
        public string GUIDFIRMY { get; set; }
        [Display(Name = "Ważne od")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? WAZNEOD { get; set; }
        [Display(Name = "Ważne do")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? WAZNEDO { get; set; }
        /// <summary>
        /// This is a nullable short code rather than a bool. Views must read null and each stored
        /// value themselves.
        /// </summary>
        [Display(Name = "Zwolnione z PWD")]
        public short? ZWOLZPWD { get; set; }
        [Display(Name = "UC pozwolenia")]
        public string UCPOZWOLENIA { get; set; }
        [Display(Name = "Uwagi")]
        public string UWAGI { get; set; }
        [Display(Name = "UC nadzorujący")]
        public string UCNADZORUJACY { get; set; }
        /// <summary>
        /// This string identifier is distinct from the integer ID.
        /// </summary>
        public string GUIDPOZW { get; set; }
    }
}
