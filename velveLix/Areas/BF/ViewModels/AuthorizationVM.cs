/*
 * Holds one customs authorisation as it is bound to views, and derives two display values from the
 * stored short codes. The time status comes from RodzUpow and, for the Temporary kind, from the
 * validity dates. The type comes from TypUpow. The Display and DisplayFormat attributes give the
 * field labels and a yyyy-MM-dd date format that also applies in edit mode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using velveLix.Areas.BF.Classess;
using velveLix.ViewModels;

namespace velveLix.Areas.BF.ViewModels
{
    /// <summary>
    /// A firm's customs authorisation, with its time status and type worked out for display.
    /// </summary>
    public class AuthorizationVM : ItemVM
    {
        public int IdUpow { get; set; }
        [Display(Name = "Numer")]
        public string NumerUpow { get; set; }
        public short? TypUpow { get; set; }
        public short? RodzUpow { get; set; }
        [Display(Name = "Ważne od")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? OdKiedy { get; set; }
        [Display(Name = "Ważne do")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? DoKiedy { get; set; }
        public string NrPrzesylki { get; set; }
        public string Uwagi { get; set; }
        public string GuidFirmy { get; set; }
        public short? Odwolane { get; set; }
        public string GuidUpow { get; set; }
        public string PoprzednieNumery { get; set; }
        public short? Ais_Import { get; set; }
        public short? Ais_Ics { get; set; }
        public short? Aes { get; set; }
        public short? Ncts2 { get; set; }
        public short? Ais_IntrastatPrzywoz { get; set; }
        public short? Ais_IntrastatWywoz { get; set; }
        public short? Zefir2 { get; set; }
        public short? ZweryfZeSzprot { get; set; }
        [Display(Name = "Zarejestrowano w PUESC")]
        public short? ZarWPUESC { get; set; }
        [Display(Name = "Nr UPO wniosku o rej.")]
        public string NrUpoWnioskORejestr { get; set; }

        [Display(Name = "Rodzaj")]
        public BFConsts.AuthorizationTimeStatus AuthorizationTimeStatus
        {
            get
            {
                // A missing kind code cannot be classified, so it counts as inactive.
                if (!RodzUpow.HasValue) { return BFConsts.AuthorizationTimeStatus.Inactive; }
                switch (RodzUpow.Value)
                {
                    // A OneTime authorisation is always active; its dates are never checked.
                    case (int)BFConsts.AuthorizationKind.OneTime:
                        return BFConsts.AuthorizationTimeStatus.Active;
                    case (int)BFConsts.AuthorizationKind.Permament:
                        return BFConsts.AuthorizationTimeStatus.Unlimited;
                    case (int)BFConsts.AuthorizationKind.Temporary:
                        // Temporary is active only when both dates are set and today lies between
                        // them, with both ends inclusive. Only the date parts are compared against
                        // the server's local clock. For example, a range from yesterday to today
                        // is Active, but one that ended yesterday is Inactive.
                        if (OdKiedy.HasValue && DoKiedy.HasValue)
                        {
                            if (OdKiedy.Value.Date <= DateTime.Now.Date && DoKiedy.Value.Date >= DateTime.Now.Date)
                            {
                                return BFConsts.AuthorizationTimeStatus.Active;
                            }
                        }
                        return BFConsts.AuthorizationTimeStatus.Inactive;
                }
                // Any kind code that matches none of the three cases ends here.
                return BFConsts.AuthorizationTimeStatus.Inactive;
            }
        }
        [Display(Name = "Typ")]
        public BFConsts.AuthorizationType AuthorizationType
        {
            get
            {
                if (TypUpow.HasValue)
                {
                    // The cast does not check that the code is a defined enum member, so an
                    // unknown code comes through as an undefined enum value.
                    return (BFConsts.AuthorizationType)TypUpow;
                }
                // A missing type code defaults to Indirect.
                return BFConsts.AuthorizationType.Indirect;
            }
        }
    }
}
