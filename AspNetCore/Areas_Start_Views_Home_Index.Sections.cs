/*
 * Gives the Start area's Home/Index view its content purely as named sections, each holding one
 * fixed line of Polish text for the layout to place. ExecuteAsync stores one delegate per section
 * name, and nothing is written until the layout asks for a section by name, when that delegate
 * writes its literal into the section's output. The page body writes no markup, so everything
 * visible comes from whichever sections the layout renders. Warning 1591, raised for public
 * members without XML documentation, is switched off for the whole file.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
    #line 1 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    using velveLix;

    #line default
    #line hidden
    #line 2 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 3 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 4 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 5 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Identity;
    #line default
    #line hidden
    #line 6 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    using velveLix.Extensions;
    #line default
    #line hidden
    #line 7 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 8 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 9 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 10 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 11 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 12 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 13 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 14 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 15 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 16 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 17 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 2 "C:\Projekty\VS\velveLix\src\velveLix.Views\Areas\Start\Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 18 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 19 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 20 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 21 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 22 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 23 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 25 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    #line 26 "C:\Projekty\VS\velveLix\src\velveLix.Views\_ViewImports.cshtml"
    #line default
    #line hidden
    /// <summary>
    /// Each checksum attribute pairs a SHA1 hash with the view path it covers, so the hosting layer
    /// can compare these hashes with the files on disk and tell whether this class still matches
    /// them.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"d0e8ec97f97c871be0b3e3708b8dd8bd895667dc", @"/Areas/Start/Views/Home/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"f60b0d372e82ed1db670a40541b8ae4c3472b936", @"/Areas/Start/Views/_ViewImports.cshtml")]
    public class Areas_Start_Views_Home_Index : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Only registers sections and returns, so it finishes at once. No lambda awaits anything,
        /// which is why warning 1998 is suppressed around it. DefineSection throws if the same name
        /// is registered twice in one page, so every name below must stay unique. The layout must
        /// also render or explicitly ignore each name defined here, or rendering fails with an
        /// error that lists the unrendered sections.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The lambda is stored, not run here. WriteLiteral executes only when the layout
            // renders this section, and it writes the text without HTML encoding.
            DefineSection("sidebar", async() => {
                WriteLiteral("Dokumenty");
            }
            );
            // Defines a second, smaller sidebar slot with its own label. Because the text is
            // constant, rendering the section more than once gives the same output each time.
            DefineSection("sidebar_small", async() => {
                WriteLiteral("Komunikaty");
            }
            );
            // Header and footer carry short fixed labels. A layout that renders neither must still
            // ignore them to avoid the unrendered-section error.
            DefineSection("header", async() => {
                WriteLiteral("e-AD");
            }
            );
            DefineSection("footer", async() => {
                WriteLiteral("e-DD");
            }
            );
            // The config section holds a single word. Any layout logic that tests whether this
            // section is defined sees it as present on this page.
            DefineSection("config", async() => {
                WriteLiteral("Uproszczone");
            }
            );
            // The page_subtitle section and the page_title section below carry identical text.
            // Editing one leaves the other unchanged, so both must be updated together if they
            // should keep matching.
            DefineSection("page_subtitle", async() => {
                WriteLiteral("Lista dokumentów");
            }
            );
            DefineSection("page_title", async() => {
                WriteLiteral("Lista dokumentów");
            }
            );
            // The page_customer_* sections give labels for the customer configuration and
            // authorisation pages.
            DefineSection("page_customer_config", async() => {
                WriteLiteral("Lista lokalizacji");
            }
            );
            DefineSection("page_customer_auth", async() => {
                WriteLiteral("Lista zabezpieczeń");
            }
            );
            DefineSection("page_customers", async() => {
                WriteLiteral("Kontrahenci");
            }
            );
            // The declaration sections form a pair, one for opening a procedure and one for
            // closing it.
            DefineSection("page_declaration", async() => {
                WriteLiteral("Objęcie procedury");
            }
            );
            DefineSection("page_declaration_end", async() => {
                WriteLiteral("Zamknięcie procedury");
            }
            );
            // The page_goods section has the same text as page_goods_declaration, and
            // page_goods_today has the same text as page_goods_today_declaration. The sections
            // stay separate names, so a layout can place each one independently.
            DefineSection("page_goods", async() => {
                WriteLiteral("Lista towarów");
            }
            );
            DefineSection("page_goods_today", async() => {
                WriteLiteral("Raport stan na dzień");
            }
            );
            DefineSection("page_goods_end_date", async() => {
                WriteLiteral("Raport przekroczony termin wywozu");
            }
            );
            DefineSection("page_goods_settlement", async() => {
                WriteLiteral("Rozliczenie objęć procedurą");
            }
            );
            // The import and export sections are parallel labels that differ only in direction.
            DefineSection("page_goods_import", async() => {
                WriteLiteral("Sprawy przywozowe");
            }
            );
            DefineSection("page_goods_export", async() => {
                WriteLiteral("Sprawy wywozowe");
            }
            );
            DefineSection("page_goods_declaration", async() => {
                WriteLiteral("Lista towarów");
            }
            );
            DefineSection("page_goods_today_declaration", async() => {
                WriteLiteral("Raport stan na dzień");
            }
            );
            DefineSection("page_shipping", async() => {
                WriteLiteral("Lista przesyłek");
            }
            );
            // The user, group and principal list labels follow the same pattern as the sections
            // above, one literal per name.
            DefineSection("page_user", async() => {
                WriteLiteral("Lista użytkowników");
            }
            );
            DefineSection("page_user_group", async() => {
                WriteLiteral("Lista grup");
            }
            );
            DefineSection("page_user_customer", async() => {
                WriteLiteral("Lista zleceniodawców");
            }
            );
            // The notification sections name the database list and the e-mail address list.
            DefineSection("page_notification_databases", async() => {
                WriteLiteral("Lista baz danych");
            }
            );
            DefineSection("page_notification_email", async() => {
                WriteLiteral("Lista adresów e-mail");
            }
            );
            // This is the last section registered. After it, ExecuteAsync completes with no body
            // output, leaving the layout to pull in the sections it needs.
            DefineSection("page_settings_netguard_status", async() => {
                WriteLiteral("Status NetGuard");
            }
            );
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
