/*
 * Renders a read-only HTML card for one CommodityVM, with each model property shown as a label and
 * value pair in a table row. ExecuteAsync first sets the page title in ViewData and picks a card
 * layout, then writes the body in one pass as three Bootstrap grid columns, each holding a
 * striped, bordered table. Every row takes its header text from the property's metadata through
 * DisplayNameFor and its cell text from the model value through DisplayFor. The injected helper
 * properties, above all Html, must be set before ExecuteAsync runs, because the body calls Html
 * for every row.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;

    /// <summary>
    /// Each attribute pairs a SHA1 hash with a view source path: one for the card view and one for
    /// the area's _ViewImports. The hosting layer uses them to match this class to those sources.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"1e2179a8db692a38726232fdb9505f8e2c0a8fcf", @"/Areas/UCZ/Views/Commodity/Card.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"88046faf8599b0ba3abca7d6c1196ab9d7f0f131", @"/Areas/UCZ/Views/_ViewImports.cshtml")]
    public class Areas_UCZ_Views_Commodity_Card : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.UCZ.ViewModels.CommodityVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The async keyword comes with no await, so warning 1998 is turned off around the method.
        /// All writes go straight to the page's output buffer, and the returned task is already
        /// complete when the method ends.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The title goes into ViewData rather than the output so the layout can read it. Razor
            // runs the layout after this body finishes, so the value is in place no matter where
            // in the method it is set.
            ViewData["Title"] = "Towar";
            // The tilde path resolves from the application root. Everything this method writes
            // becomes the body that the layout inserts, so this page emits no html, head or body
            // tags of its own.
            Layout = "~/Views/Shared/_Layout_Card.cshtml";
            // WriteLiteral emits markup without encoding. The outer row holds columns of width 6,
            // 3 and 3, which sum to the 12-unit Bootstrap grid. On small screens each column takes
            // col-12, the full width, and the three tables stack.
            WriteLiteral(@"
<div class=""row"">
    <div class=""col-12 col-md-6"">
        <table class=""table table-sm table-striped table-bordered table-hover"">
            <tbody>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            // DisplayNameFor reads the expression's metadata, such as a display name attribute, or
            // else the property name. It does not evaluate the model, so the label renders even
            // when the value is empty. The string goes through Write, which HTML-encodes it.
            Write(Html.DisplayNameFor(model => model.NAZWA_TOWARU));
            // Each literal of this shape closes the header cell and opens the value cell of the
            // same row. A label and its value therefore always sit side by side.
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            // DisplayFor evaluates the expression against Model and renders it through the display
            // template for the property's type. The result is HTML content, which Write emits
            // without encoding it again.
            Write(Html.DisplayFor(model => model.NAZWA_TOWARU));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.NREWIDZGLOSZENIAUCSP));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.NREWIDZGLOSZENIAUCSP));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.SYMBOL));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.SYMBOL));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            // For a chained expression the label comes from the metadata of the last member,
            // NR_POZWOLENIA, not from POZWOLENIE.
            Write(Html.DisplayNameFor(model => model.POZWOLENIE.NR_POZWOLENIA));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.POZWOLENIE.NR_POZWOLENIA));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            // This three-level chain takes its label from SKROT's metadata, and DisplayFor walks
            // PREAM_PRZYWOZOWA and WLASCICIEL to reach the value.
            Write(Html.DisplayNameFor(model => model.PREAM_PRZYWOZOWA.WLASCICIEL.SKROT));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.PREAM_PRZYWOZOWA.WLASCICIEL.SKROT));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.KODPCN));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.KODPCN));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.KOD_KRAJU_POCHODZENIA));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.KOD_KRAJU_POCHODZENIA));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.PARTIA));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.PARTIA));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.LICZBA_OPAKOWAN));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.LICZBA_OPAKOWAN));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.LICZBA_JEDN_NA_OPAK));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.LICZBA_JEDN_NA_OPAK));
            WriteLiteral(@"</td>
                </tr>
            </tbody>
        </table>
    </div>
    <div class=""col-12 col-md-3"">
        <table class=""table table-sm table-striped table-bordered table-hover"">
            <tbody>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.JEDNOSTKA_MIARY));
            // In this column most value cells add text-right, so the values line up on their right
            // edge.
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.JEDNOSTKA_MIARY));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.ILOSC_POCZATKOWA));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.ILOSC_POCZATKOWA));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.AKTUALNY_STAN));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.AKTUALNY_STAN));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.DOPRZYWIEZIENIA));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.DOPRZYWIEZIENIA));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.WOLNE));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.WOLNE));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.OCLONE));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.OCLONE));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.UBYTKI));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.UBYTKI));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.ILOSC_UZUPELNIAJACA));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.ILOSC_UZUPELNIAJACA));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.JEDNOSTKA_UZUPELNIAJACA));
            // This value cell has no text-right, so JEDNOSTKA_UZUPELNIAJACA stays left-aligned,
            // unlike the cells around it.
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.JEDNOSTKA_UZUPELNIAJACA));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.WARTOSCJEDNOSTKOWA));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.WARTOSCJEDNOSTKOWA));
            WriteLiteral(@"</td>
                </tr>
            </tbody>
        </table>
    </div>
    <div class=""col-12 col-md-3"">
        <table class=""table table-sm table-striped table-bordered table-hover"">
            <tbody>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.WARUNKIDOSTAWYSP));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.WARUNKIDOSTAWYSP));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.TERMINWYWOZU));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.TERMINWYWOZU));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.NR_POZ_NA_FAKTURZE));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.NR_POZ_NA_FAKTURZE));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.PREFERENCJE_CELNE));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.PREFERENCJE_CELNE));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            // MASA_NETTO and MASA_BRUTTO get text-right like the numeric cells of the second
            // column.
            Write(Html.DisplayNameFor(model => model.MASA_NETTO));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.MASA_NETTO));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.MASA_BRUTTO));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0 text-right\">");
            Write(Html.DisplayFor(model => model.MASA_BRUTTO));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.POZYCJA_NA_SADZIE));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.POZYCJA_NA_SADZIE));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.PODPOZYCJA_NA_SADZIE));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.PODPOZYCJA_NA_SADZIE));
            WriteLiteral(@"</td>
                </tr>
                <tr>
                    <th scope=""row"" class=""width-20p"">");
            Write(Html.DisplayNameFor(model => model.NR_FAKTURY_PRZYJECIA));
            WriteLiteral("</th>\r\n                    <td class=\"autohide-text-0\">");
            Write(Html.DisplayFor(model => model.NR_FAKTURY_PRZYJECIA));
            // The last literal closes the final row, the tbody, the table, the third column div
            // and the outer row div opened in the first literal. Tags are split across separate
            // WriteLiteral calls, so any row added or removed must keep the opening and closing
            // pieces balanced.
            WriteLiteral("</td>\r\n                </tr>\r\n            </tbody>\r\n        </table>\r\n    </div>\r\n</div>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The page activator fills each property marked RazorInject after constructing the page
        /// and before ExecuteAsync. The private setters keep view code from replacing them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// Url is set by the same injection step and is available for building links. This body
        /// does not call it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        /// <summary>
        /// Component is injected the same way for invoking view components, and this page invokes
        /// none.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Json is injected for serializing values into the page, and nothing here writes JSON.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to CommodityVM, so each lambda above is checked against that model at
        /// compile time. The activator binds it to the current ViewContext before rendering, which
        /// gives DisplayFor access to Model and ViewData.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<velveLix.Areas.UCZ.ViewModels.CommodityVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
