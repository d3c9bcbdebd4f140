/*
 * Extends the Identity role with a section label, a description and an optional sort number, and
 * holds the role names and section labels as string constants. GetRoles pairs each name with its
 * section label and description to build the role definitions. GroupRoles is the link through
 * which groups hold roles. Every role-name constant except UnknownRole has a value equal to its
 * own field name, so the string in code and the stored Name read the same.
 */
using Microsoft.AspNetCore.Identity;
using System.Collections.Generic;

namespace velveLix.Areas.Configuration.Models
{
    public class ApplicationRole : IdentityRole
    {
        /// <summary>
        /// Unlike the other role names, this value differs from its field name, so code comparing
        /// by value must use the string Unknown.
        /// </summary>
        public const string UnknownRole = "Unknown";

        /// <summary>
        /// The Section constants are display labels in Polish, not identifiers. GetRoles copies
        /// them into Section, so editing one changes the section text of every role built with it.
        /// </summary>
        public const string SectionConfiguration = "Konfiguracja";
        public const string UserViewRole = "UserViewRole";
        public const string UserModifyRole = "UserModifyRole";
        public const string GroupViewRole = "GroupViewRole";
        public const string GroupModifyRole = "GroupModifyRole";
        public const string CustomerFilterViewRole = "CustomerFilterViewRole";
        public const string CustomerFilterModifyRole = "CustomerFilterModifyRole";
        public const string DatabaseConnectionViewRole = "DatabaseConnectionViewRole";
        public const string DatabaseConnectionModifyRole = "DatabaseConnectionModifyRole";
        public const string MailAddressViewRole = "MailAddressViewRole";
        public const string MailAddressModifyRole = "MailAddressModifyRole";
        public const string NetGuardViewRole = "NetGuardViewRole";
        public const string NetGuardModifyRole = "NetGuardModifyRole";

        public const string SectionUCZ = "Uszlachetnianie";
        public const string UCZCommodityViewRole = "UCZCommodityViewRole";
        public const string UCZImportCaseViewRole = "UCZImportCaseViewRole";
        public const string UCZOrderViewRole = "UCZOrderViewRole";
        public const string UCZReportDataOfDayViewRole = "UCZReportDataOfDayViewRole";
        public const string UCZReportExceededDateExportViewRole = "UCZReportExceededDateExportViewRole";
        public const string UCZSettlementViewRole = "UCZSettlementViewRole";

        public const string SectionSKLAD = "Skład celny";
        public const string SKLADCommodityViewRole = "SKLADCommodityViewRole";
        public const string SKLADImportCaseViewRole = "SKLADImportCaseViewRole";
        public const string SKLADExportCaseViewRole = "SKLADExportCaseViewRole";
        public const string SKLADReportDataOfDayViewRole = "SKLADReportDataOfDayViewRole";

        public const string SectionBF = "Baza firm";
        public const string BFFirmsViewRole = "BFFirmsViewRole";
        public const string BFFirmsViewDetailsRole = "BFFirmsViewDetailsRole";

        public const string SectionMCS = "Czasowe składowanie";
        public const string MCSShipmentViewRole = "MCSShipmentViewRole";
        public const string MCSShipmentViewDetailsRole = "MCSShipmentViewDetailsRole";

        public const string SectionSEC = "Zabezpieczenia";
        public const string SECSecurityViewRole = "SECSecurityViewRole";

        public const string SectionSD = "Składnica dokumentów";
        public const string SDLocationViewRole = "SDLocationViewRole";
        public const string SDDocumentsViewRole = "SDDocumentsViewRole";

        public const string SectionSAD = "Dokument celny";
        public const string SADDocumentSADViewRole = "SADDocumentSADViewRole";
        public const string SADDocumentSADViewDetailsRole = "SADDocumentSADViewDetailsRole";

        /// <summary>
        /// The AKC and SENT role names exist only as constants here, so any code that needs those
        /// roles stored has to create them itself rather than take them from GetRoles.
        /// </summary>
        public const string SectionAKC = "Akcyza";
        public const string AKCeADViewRole = "AKCeADViewRole";
        public const string AKCeDDViewRole = "AKCeDDViewRole";
        public const string AKCSimpleViewRole = "AKCSimpleViewRole";

        public const string SectionSENT = "Sent";
        public const string SENTDocumentViewRole = "SENTDocumentViewRole";
        public const string SENTStatementViewRole = "SENTStatementViewRole";

        /// <summary>
        /// Free text on the entity; GetRoles fills it only from the Section constants above.
        /// </summary>
        public string Section { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable sort number. GetRoles sets it for no role, so every role it builds has OrderNo
        /// null, and any ordering on this value has to handle null.
        /// </summary>
        public int? OrderNo { get; set; }

        /// <summary>
        /// Link rows to groups: a role can reach many groups, and a group many roles, through
        /// GroupRole rows keyed by ApplicationRoleId.
        /// </summary>
        public virtual IList<GroupRole> GroupRoles { get; set; }

        /// <summary>
        /// Builds a new list of role definitions on each call. The base IdentityRole constructor
        /// gives each instance a new random Id, so match the result against stored roles by Name,
        /// never by Id. The Akcyza, Sent and UnknownRole names are not in this list.
        /// </summary>
        public static IList<ApplicationRole> GetRoles()
        {
            // Entries are added in a fixed order (BF, MCS, SAD, SKLAD, SD, UCZ, SEC, then
            // Configuration) that differs from the order in which the constants are declared.
            // Callers receive the roles in this order.
            var result = new List<ApplicationRole>();
            result.Add(new ApplicationRole { Name = BFFirmsViewRole, Section = SectionBF, Description = "Podgląd listy kontrahentów" });
            result.Add(new ApplicationRole { Name = BFFirmsViewDetailsRole, Section = SectionBF, Description = "Podgląd szczegółów kontrahenta" });
            result.Add(new ApplicationRole { Name = MCSShipmentViewRole, Section = SectionMCS, Description = "Podgląd listy przesyłek" });
            result.Add(new ApplicationRole { Name = MCSShipmentViewDetailsRole, Section = SectionMCS, Description = "Podgląd szczegółów przesyłki" });
            // The SD documents entry further down reuses this Description text, so Description
            // alone does not identify a role; use Name, or Section together with Description.
            result.Add(new ApplicationRole { Name = SADDocumentSADViewRole, Section = SectionSAD, Description = "Podgląd listy dokumentów" });
            result.Add(new ApplicationRole { Name = SADDocumentSADViewDetailsRole, Section = SectionSAD, Description = "Podgląd szczegółów dokumentu" });
            // The UCZCommodityViewRole entry repeats this Description text, and only Section tells
            // the two apart.
            result.Add(new ApplicationRole { Name = SKLADCommodityViewRole, Section = SectionSKLAD, Description = "Podgląd towarów" });
            result.Add(new ApplicationRole { Name = SKLADImportCaseViewRole, Section = SectionSKLAD, Description = "Podgląd spraw przywozowych" });
            result.Add(new ApplicationRole { Name = SKLADExportCaseViewRole, Section = SectionSKLAD, Description = "Podgląd spraw wywozowych" });
            result.Add(new ApplicationRole { Name = SKLADReportDataOfDayViewRole, Section = SectionSKLAD, Description = "Raport stan na dzień" });
            result.Add(new ApplicationRole { Name = SDDocumentsViewRole, Section = SectionSD, Description = "Podgląd listy dokumentów" });
            result.Add(new ApplicationRole { Name = SDLocationViewRole, Section = SectionSD, Description = "Podgląd listy lokalizacji" });
            result.Add(new ApplicationRole { Name = UCZCommodityViewRole, Section = SectionUCZ, Description = "Podgląd towarów" });
            result.Add(new ApplicationRole { Name = UCZImportCaseViewRole, Section = SectionUCZ, Description = "Podgląd objęć procedurą" });
            result.Add(new ApplicationRole { Name = UCZOrderViewRole, Section = SectionUCZ, Description = "Podgląd zamknięć procedurą" });
            result.Add(new ApplicationRole { Name = UCZReportDataOfDayViewRole, Section = SectionUCZ, Description = "Raport stan na dzień" });
            result.Add(new ApplicationRole { Name = UCZReportExceededDateExportViewRole, Section = SectionUCZ, Description = "Raport przekroczony termin wywozu" });
            result.Add(new ApplicationRole { Name = UCZSettlementViewRole, Section = SectionUCZ, Description = "Rozliczenia objęć procedurą" });
            result.Add(new ApplicationRole { Name = SECSecurityViewRole, Section = SectionSEC, Description = "Podgląd listy zabezpieczeń" });
            // The Configuration roles come as View and Modify pairs for each area. Every other
            // section in this list has only roles whose names contain View.
            result.Add(new ApplicationRole { Name = UserViewRole, Section = SectionConfiguration, Description = "Podgląd użytkowników" });
            result.Add(new ApplicationRole { Name = UserModifyRole, Section = SectionConfiguration, Description = "Modyfikacja użytkowników" });
            result.Add(new ApplicationRole { Name = GroupViewRole, Section = SectionConfiguration, Description = "Podgląd grup" });
            result.Add(new ApplicationRole { Name = GroupModifyRole, Section = SectionConfiguration, Description = "Modyfikacja grup" });
            result.Add(new ApplicationRole { Name = CustomerFilterViewRole, Section = SectionConfiguration, Description = "Podgląd zleceniodawców" });
            result.Add(new ApplicationRole { Name = CustomerFilterModifyRole, Section = SectionConfiguration, Description = "Modyfikacja zleceniodawców" });
            result.Add(new ApplicationRole { Name = DatabaseConnectionViewRole, Section = SectionConfiguration, Description = "Podgląd baz danych" });
            result.Add(new ApplicationRole { Name = DatabaseConnectionModifyRole, Section = SectionConfiguration, Description = "Modyfikacja baz danych" });
            result.Add(new ApplicationRole { Name = MailAddressViewRole, Section = SectionConfiguration, Description = "Podgląd adresów e-mail" });
            result.Add(new ApplicationRole { Name = MailAddressModifyRole, Section = SectionConfiguration, Description = "Modyfikacja adresów e-mail" });
            result.Add(new ApplicationRole { Name = NetGuardViewRole, Section = SectionConfiguration, Description = "Podgląd statusu licencji" });
            result.Add(new ApplicationRole { Name = NetGuardModifyRole, Section = SectionConfiguration, Description = "Rejestracja licencji" });
            // The list holds 31 entries, and every Name in it is distinct.
            return result;
        }
    }
}
