/*
 * Sets the page title, writes it into the Header section, and renders a ten-column table of import
 * and export positions for one commodity. The columns are grouped into a four-column lead block,
 * three UVOZ columns and three IZVOZ columns. Header labels come from display names on
 * ImportCaseByCommodityVM, and each cell goes through the Table/_HeaderColumn or
 * Table/_RowCellHash partials. Besides the model, the page reads ViewData CommodityId, to decide
 * which order numbers become links, and ViewData commodity, an ImportCaseVM for the totals row. It
 * writes the position rows, then a totals row when any positions exist, then one row for each
 * entry in Model.ExportCase.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using velveLix.Areas.SKLAD.ViewModels;
    using velveLix.Resources.SKLAD;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"bb291560eef319785662cbdc578386a89353bbdd", @"/Areas/SKLAD/Views/ImportCase/ImportCaseByCommodity.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"3db599d032255def2f263f9f93b0c6df59421af3", @"/Areas/SKLAD/Views/_ViewImports.cshtml")]
    public class Areas_SKLAD_Views_ImportCase_ImportCaseByCommodity : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<ImportCaseByCommodityVM>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "Table/_HeaderColumn", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "Table/_RowCell", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "Table/_HeaderColumnHash", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_3 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "Table/_RowCellHash", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page in document order, awaiting each PartialAsync call before the next
        /// literal so the cells come out in column order.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    // Header repeats the resource title so the section below can print it. The section writes it
    // with Html.Raw, so any markup in the resource string reaches the page unencoded.
    ViewData["Title"] = @CommonResource.StatisticsRouting;
    ViewData["Header"] = @ViewData["Title"];
    // CommodityId is optional, and the variable stays null when the key is absent. When the key is
    // present it must hold a boxed int, since unboxing any other type, such as a long or a string,
    // to int? throws InvalidCastException.
    var commodityId = ViewData["CommodityId"] != null ? (int?)ViewData["CommodityId"] : null;

            WriteLiteral("\r\n");


            // DefineSection only registers this callback. The layout runs it where it renders the
            // Header section, so this markup is not written at this point in the body.
            DefineSection("Header", async() => {
                WriteLiteral("\r\n    <h3>\r\n        ");
   Write(Html.Raw(@ViewData["Header"]));

                WriteLiteral("\r\n    </h3>\r\n");
            }
            );
            // The first header row only groups columns: 4 lead columns, then 3 under UVOZ and 3
            // under IZVOZ. These must add up to the ten cells emitted in the second header row and
            // in every body row.
            WriteLiteral(@"
<div class=""row"">
    <div class=""table-responsive"">
        <table class=""table table-hover table-striped"">
            <thead class=""thead-light"">
                <tr>
                    <th colspan=""4""></th>
                    <th colspan=""3"" class=""text-center"">UVOZ</th>
                    <th colspan=""3"" class=""text-center"">IZVOZ</th>
                </tr>
                <tr>
");
            WriteLiteral("                    ");
               Write(await Html.PartialAsync("Table/_HeaderColumn", @Html.DisplayNameFor(model => model.OrderNo)));

                WriteLiteral("\r\n");
                WriteLiteral("                    ");
               Write(await Html.PartialAsync("Table/_HeaderColumn", @Html.DisplayNameFor(model => model.CommodityCode)));

                WriteLiteral("\r\n");
                WriteLiteral("                    ");
               Write(await Html.PartialAsync("Table/_HeaderColumn", @Html.DisplayNameFor(model => model.CommodityName)));

                WriteLiteral("\r\n");
                WriteLiteral("                    ");
               Write(await Html.PartialAsync("Table/_HeaderColumn", @Html.DisplayNameFor(model => model.Description)));

                WriteLiteral("\r\n\r\n");
                WriteLiteral("                    ");
               Write(await Html.PartialAsync("Table/_HeaderColumn", @Html.DisplayNameFor(model => model.ArrivalDateStr)));

                WriteLiteral("\r\n");
                WriteLiteral("                    ");
               // The arrival and dispatch groups share one combined label built from two display
               // names. For example, names Mass and Qty give "%Mass \ %Qty", where the escaped
               // "\\" prints a single backslash.
               Write(await Html.PartialAsync("Table/_HeaderColumn", "%" + @Html.DisplayNameFor(model => model.MassNet) + " \\ %" + @Html.DisplayNameFor(model => model.Quantity)));

                WriteLiteral("\r\n");
                WriteLiteral("                    ");
               Write(await Html.PartialAsync("Table/_HeaderColumn", @Html.DisplayNameFor(model => model.RemainingQuantity)));

                WriteLiteral("\r\n\r\n");
                WriteLiteral("                    ");
               Write(await Html.PartialAsync("Table/_HeaderColumn", @Html.DisplayNameFor(model => model.DispatchDateStr)));

                WriteLiteral("\r\n");
                WriteLiteral("                    ");
               Write(await Html.PartialAsync("Table/_HeaderColumn", "%" + @Html.DisplayNameFor(model => model.MassNet) + " \\ %" + @Html.DisplayNameFor(model => model.Quantity)));

                WriteLiteral("\r\n");
                WriteLiteral("                    ");
               Write(await Html.PartialAsync("Table/_HeaderColumn", @Html.DisplayNameFor(model => model.TotalQuantity)));

                WriteLiteral("\r\n");
                WriteLiteral("                \r\n");
                WriteLiteral("                </tr>\r\n\r\n            </thead>\r\n");
                WriteLiteral("            <tbody>\r\n");
                WriteLiteral("                ");
                 // Count() here is LINQ's extension. On an empty sequence the shared _NoItemsFound
                 // partial replaces both the position rows and the totals row.
                 if((@Model.ImportExportPositions.Count()) <=0)
                {
                    

                WriteLiteral("                    ");
                Write(await Html.PartialAsync("~/Areas/SKLAD/Views/Shared/_NoItemsFound.cshtml"));

                WriteLiteral("\r\n");
                    
                    
                }
                else
                {
                    
                    // The sequence is walked by hand with its enumerator. orderNo is declared once
                    // outside the loop and set only in the branch that prints a plain number.
                    var itemEnumerator = @Model.ImportExportPositions.GetEnumerator();
                    int orderNo;

                    WriteLiteral("                    ");
                      
                        while(itemEnumerator.MoveNext())
                        {
                            var item = itemEnumerator.Current;
                        

                    WriteLiteral("                        <tr>\r\n");
                    WriteLiteral("                            ");
                                            // A row whose CommodityId differs from the one in
                                            // ViewData gets its order number as a small outlined
                                            // button linking to this same action for that row's
                                            // commodity. Rows of the current commodity show the
                                            // number as plain text.
                                            if(item.CommodityId != commodityId){
                                            
                                    // The anchor is built as a string and passed through Html.Raw,
                                    // so neither the URL nor OrderNo is HTML-encoded. Url.Action
                                    // resolves ImportCaseByCommodity on the ImportCase controller
                                    // with the row's CommodityId as the id route value.
                                    var LinkValue="<a href=\""+@Url.Action("ImportCaseByCommodity","ImportCase",new {id=item.CommodityId })+"\" class=\"btn btn-outline-danger btn-sm\">"+item.OrderNo+"</a>";

                                    

                    Write(await Html.PartialAsync("Table/_RowCellHash", Html.Raw(LinkValue)));

                    WriteLiteral("\r\n");
                        }
                        else{
                         orderNo = item.OrderNo;
                        

                    WriteLiteral("                            ");
                       Write(await Html.PartialAsync("Table/_RowCellHash", Html.Raw(orderNo)));

                    WriteLiteral("\r\n");
                       }
                    

                    WriteLiteral("                            ");
                       Write(await Html.PartialAsync("Table/_RowCellHash", item.CommodityCode));

                    WriteLiteral("\r\n");
                    WriteLiteral("                            ");
                       Write(await Html.PartialAsync("Table/_RowCellHash", item.CommodityName));

                    WriteLiteral("\r\n");
                    WriteLiteral("                            ");
                       // Description and the dates go through DisplayFor, so their display
                       // templates and format attributes apply. Code and name reach the partial as
                       // plain values.
                       Write(await Html.PartialAsync("Table/_RowCellHash", Html.DisplayFor(modelItem => item.Description)));

                    WriteLiteral("\r\n\r\n");
                    WriteLiteral("                            ");
                       Write(await Html.PartialAsync("Table/_RowCellHash", Html.DisplayFor(modelItem => item.ArrivalDateStr)));

                    WriteLiteral("\r\n");
                    WriteLiteral("                                ");
                           // The arrival cell puts a percent sign before net mass and before
                           // quantity. For example, MassNetWare 12 and ArrivalQuantityWare 40 give
                           // "%12 \ %40". A null operand concatenates as empty text, giving "% \
                           // %40".
                           Write(await Html.PartialAsync("Table/_RowCellHash", "%" + item.MassNetWare + " \\ %" + item.ArrivalQuantityWare));

                    WriteLiteral("\r\n");
                    WriteLiteral("                                ");
                           // The remaining cell shows RemainingQuantity minus
                           // RemainingMassNetWare, so 100 and 30 print 70. If these are nullable
                           // and either is null, the lifted subtraction yields null.
                           Write(await Html.PartialAsync("Table/_RowCellHash", item.RemainingQuantity - item.RemainingMassNetWare));

                    WriteLiteral("\r\n\r\n");
                    WriteLiteral("                                ");
                           Write(await Html.PartialAsync("Table/_RowCellHash", Html.DisplayFor(modelItem => item.DispatchDateStr)));

                    WriteLiteral("\r\n");
                    WriteLiteral("                                ");
                           // The dispatch cell uses the same "%mass \ %quantity" layout as the
                           // arrival cell, taken from the Remove fields.
                           Write(await Html.PartialAsync("Table/_RowCellHash", "%" + item.MassNetWareRemove + " \\ %" + item.ArrivalQuantityWareRemove));

                    WriteLiteral("\r\n");
                    WriteLiteral("                                ");
                           Write(await Html.PartialAsync("Table/_RowCellHash", item.TotalQuantity));

                    WriteLiteral("\r\n");
                    WriteLiteral("                            \r\n                        </tr>\r\n");

                    }

                    WriteLiteral("                    ");
                      
                    // The totals row needs an ImportCaseVM under ViewData commodity. The as-cast
                    // gives null for a missing or differently typed entry, and the first member
                    // access below would then throw NullReferenceException.
                    var ic =@ViewData["commodity"] as velveLix.Areas.SKLAD.ViewModels.ImportCaseVM;
                    var emptyQuantity = "";

                    // The label cell spans five columns, covering the lead block and arrival date.
                    // The next five cells line up with arrival mass and quantity, remaining, a
                    // blank dispatch date, dispatch mass and quantity, and total.
                    WriteLiteral("                    <tr>\r\n                    <td colspan=\"5\" align=\"right\">");
                                              Write(ic.TotalQuantity);

                    WriteLiteral(" PRIJAVLJENOG ARTIKLA</td>\r\n                        <td>");
                       // Each optional total falls back to emptyQuantity when null, so only the
                       // backslash separator remains in that cell.
                       Write(ic.MassNetWare!=null?ic.MassNetWare.ToString():emptyQuantity);

                    WriteLiteral(" \\ ");
                                               Write(ic.ArrivalQuantityWare != null ? ic.ArrivalQuantityWare.ToString() : emptyQuantity);

                    WriteLiteral("</td>\r\n                        \r\n                        <td> ");
                        // Applies the same remaining difference as the position rows, taken over
                        // the commodity totals.
                        Write(ic.RemainingQuantity-ic.RemainingMassNetWare);

                    WriteLiteral(@" </td>
                        <td></td>
                        <td>
    ");
                    WriteLiteral("                        ");
                    Write(ic.MassNetWareRemove != null ? ic.MassNetWareRemove.ToString() : emptyQuantity);

                    WriteLiteral(" \\ ");
                                                        Write(ic.ArrivalQuantityWareRemove != null ? ic.ArrivalQuantityWareRemove.ToString() : emptyQuantity);

                    WriteLiteral("\r\n");
                    WriteLiteral("                        </td>\r\n                        <td>");
                       Write(ic.TotalQuantity!=null?ic.TotalQuantity.ToString():emptyQuantity);

                    WriteLiteral("</td>\r\n                        \r\n                    </tr>\r\n\r\n");
                 
                }

         
            // Export rows are written after the if/else, so they appear whether or not any
            // positions were found. Each row starts with a six-column blank cell and fills the
            // last four columns.
            var exportCase = @Model.ExportCase.GetEnumerator();



            while(exportCase.MoveNext()){
            var ec = exportCase.Current;   
        

        WriteLiteral("            <tr>\r\n                <td colspan=\"6\"></td>\r\n                \r\n                    ");
               // These cells print mass and quantity without percent signs, so 12 and 40 give "12
               // \ 40". The next cell gets a null model, and the third repeats the same mass and
               // quantity text.
               Write(await Html.PartialAsync("Table/_RowCellHash", @ec.MassNetWare + " \\ " + @ec.ArrivalQuantityWare));

                WriteLiteral("\r\n                    ");
               Write(await Html.PartialAsync("Table/_RowCellHash", (object)null));

                WriteLiteral("\r\n                    ");
               Write(await Html.PartialAsync("Table/_RowCellHash", @ec.MassNetWare + " \\ " + @ec.ArrivalQuantityWare));

                WriteLiteral("\r\n                    ");
               Write(await Html.PartialAsync("Table/_RowCellHash", @ec.CustomsDate));

                WriteLiteral("\r\n");
                // This script is emitted inside the loop, once for each export row. On document
                // ready it makes each .ajax_modal link fetch its href with a jQuery GET, put the
                // response into #modalDiv and toggle it with the modal plugin. Returning false
                // cancels the link's normal navigation.
                WriteLiteral(@"            </tr>
            
            <script type=""text/javascript"">

                $(function () {
                    $('.ajax_modal').click(function (event) {
                        $.get(this.href, function (data) {
                            $('#modalDiv').html(data);
                            $('#modalDiv').modal('toggle');
                        });
                        return false;
                    });
                });
            </script>
        ");
    }
            // Closes the tbody, table and wrapper divs after both the position rows and the export
            // rows.
            WriteLiteral("            </tbody>\r\n        </table>\r\n    </div>\r\n</div>\r\n");

        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are injected at activation. Html is typed to ImportCaseByCommodityVM,
        /// so the DisplayNameFor lambdas in the header bind to the model's properties. Url builds
        /// the links to other commodities.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<ImportCaseByCommodityVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
