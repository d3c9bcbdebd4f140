/*
 * Derives the display flags of a firm card from a FirmVM. GetCechy picks the current authorization
 * and turns its type, kind, time status and PUESC flag into short codes, colours and label text,
 * then adds the PDR flag and the contractor kind. GetRodzajWeryfikacjiTxt gives the verification
 * label. Stored numbers and characters are matched against the BFConsts enums by value.
 */
using System.Linq;
using velveLix.Areas.BF.Classess;
using velveLix.Areas.BF.Models;
using velveLix.Areas.BF.ViewModels;
using velveLix.Extensions;

namespace velveLix.Areas.BF.Extensions
{
    public static class FirmVMExtension
    {
        public static CechyVM GetCechy(this FirmVM firm)
        {
            var result = new CechyVM();

            // With no authorizations the colour and the current authorization stay unset, so the
            // text block further down is skipped.
            if (firm.Authorizations.Count > 0)
            {
                result.UpowaznienieKolor = "red";

                foreach (AuthorizationVM authorization in firm.Authorizations)
                {
                    // Authorizations are scanned in list order, and each one overwrites the
                    // current choice until one is not Inactive. For Inactive, Active, Inactive the
                    // second is kept and the colour turns green; an all-Inactive list keeps the
                    // last one and red.
                    result.AktualneUpowaznienie = authorization;

                    // A null or unmatched type leaves whatever letter an earlier authorization
                    // set.
                    if (authorization.TypUpow != null)
                    {
                        switch ((int) authorization.TypUpow)
                        {
                            case (int)BFConsts.AuthorizationType.Direct:
                                result.UpowaznienieTyp = "B";
                                break;
                            case (int)BFConsts.AuthorizationType.Indirect:
                                result.UpowaznienieTyp = "P";
                                break;
                            case (int)BFConsts.AuthorizationType.SENT:
                                result.UpowaznienieTyp = "S";
                                break;
                            default:
                                break;
                        }
                    }

                    if (authorization.RodzUpow != null)
                    {
                        switch ((int) authorization.RodzUpow)
                        {
                            case (int)BFConsts.AuthorizationKind.Permament:
                                result.UpowaznienieRodzaj = "sta";
                                break;
                            case (int)BFConsts.AuthorizationKind.Temporary:
                                result.UpowaznienieRodzaj = "cza";
                                break;
                            case (int)BFConsts.AuthorizationKind.OneTime:
                                result.UpowaznienieRodzaj = "jed";
                                break;
                            default:
                                break;
                        }
                    }

                    if (authorization.AuthorizationTimeStatus != BFConsts.AuthorizationTimeStatus.Inactive)
                    {
                        result.UpowaznienieKolor = "green";
                        break;
                    }
                }
            }

            // The text is the time status label, followed in parentheses by the type label and,
            // when present, the kind label.
            if (result.AktualneUpowaznienie != null)
            {
                // A null kind adds no kind text.
                result.UpowaznienieTxt = string.Format("{0} ({1})",
                    result.AktualneUpowaznienie.AuthorizationTimeStatus.GetDisplayName(),
                    result.AktualneUpowaznienie.AuthorizationType.GetDisplayName().JoinWithSeparator(
                        ((BFConsts.AuthorizationKind?) result.AktualneUpowaznienie.RodzUpow)?.GetDisplayName(), ", "));

                if (result.AktualneUpowaznienie.ZarWPUESC != null)
                {
                    result.ZarWPUESCTxt = "PUESC";
                    // 0 means red and any other value green; a null flag sets neither text nor
                    // colour.
                    result.ZarWPUESCKolor = result.AktualneUpowaznienie.ZarWPUESC == 0 ? "red" : "green";
                }
            }

            // 1 gives T/Tak, any other non-null value gives N/Nie, and null leaves both unset.
            if (firm.REPREZPDR != null)
                if (firm.REPREZPDR == 1)
                {
                    result.PDR = "T";
                    result.PDRTxt = "Tak";
                }
                else
                {
                    result.PDR = "N";
                    result.PDRTxt = "Nie";
                }

            result.RodzajKontrahenta = firm.RODZKON;
            // Only the first character counts, cast through its char code; e.g. "V" gives the
            // DomesticCompany label.
            if (firm.RODZKON != null && firm.RODZKON != "")
                result.RodzajKontrahentaTxt =
                    ((BFConsts.KontrahentKind) firm.RODZKON.ToCharArray().First()).GetDisplayName();

            return result;
        }

        /// <summary>
        /// Null gives an empty string; otherwise the number is cast to FirmVerificationType, e.g. 1
        /// gives the Positive label.
        /// </summary>
        public static string GetRodzajWeryfikacjiTxt(this FirmVM firm)
        {
            if (firm.RODZAJWERYFIKACJI != null)
                return ((BFConsts.FirmVerificationType) firm.RODZAJWERYFIKACJI).GetDisplayName();
            else
                return "";
        }
    }
}
