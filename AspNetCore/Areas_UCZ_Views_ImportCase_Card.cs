/*
 * Renders the import-case card for an ImportCaseVM in two parts: a pager block written straight
 * into the page body, then, only for a saved record in row-edit mode, the Header, Footer and
 * KURE_ZNAKI sections that a layout places. Which pager buttons appear depends on EditForRow,
 * ModelState validity, the HTTP method and EditMode. Every button hands its action to the client
 * functions executeMajorAction or executeMinorAction instead of submitting anything itself.
 * Section bodies are lambdas that run only when the layout renders them. They share the local
 * index and this page's single tag-helper execution-context field, so tag-helper scopes must open
 * and close in strict Begin/End pairs. KURE_ZNAKI chooses between a commodity table with a
 * five-page pager and a layout that shows only a partial, based on the document type and the
 * transport code.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Html;
    using Newtonsoft.Json;
    using velveLix;
    using velveLix.Models;
    using velveLix.Models.CustomModels.Structures;
    using velveLix.Models.CustomModels.Identity;
    using velveLix.Models.Management.Custom;
    using velveLix.Areas.Main.Controllers;
    using velveLix.Areas.UCZ;
    using velveLix.Areas.UCZ.Controllers;
    using velveLix.Areas.UCZ.ViewModels;
    using velveLix.Areas.UCZ.Controllers.Models.Data;
    using velveLix.Areas.UCZ.Controllers.Models.tempEntities;
    using velveLix.Areas.UCZ.Controllers.Models.Custom;
    using velveLix.Areas.UCZ.Controllers.Models.Entities;
    using velveLix.Areas.UCZ.Controllers.Models.Management.Custom;
    using global::UCZCelnaDbService;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"0fad81590d1b2a78cf93b79c43667a889e095608", @"/Areas/UCZ/Views/ImportCase/Card.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"88046faf8599b0ba3abca7d6c1196ab9d7f0f131", @"/Areas/UCZ/Views/_ViewImports.cshtml")]
    public partial class Areas_UCZ_Views_ImportCase_Card : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.UCZ.ViewModels.ImportCaseVM>
    {
        /// <summary>
        /// The four static name attributes for the self-closing partial tags. Each Value is cast to
        /// string and assigned to PartialTagHelper.Name, so it selects the partial view rendered.
        /// Indexes 0 and 1 serve the Header section (hash column, then column) and indexes 2 and 3
        /// serve the Footer (row-cell hash, then row cell). They are static readonly and shared by
        /// every render of the page.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "Table/_HeaderColumnHash", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "Table/_HeaderColumn", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "Table/_RowCellHash", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_3 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "Table/_RowCell", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        /// <summary>
        /// Context of the tag helper currently being run. Each scope-manager Begin replaces it and
        /// the matching End restores the enclosing one. This lets one field serve every partial tag
        /// in both sections, provided each Begin is followed by its End before the next tag starts.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Built lazily on first access and wired to the page's StartTagHelperWritingScope and
        /// EndTagHelperWritingScope, so the manager can redirect output while a tag helper's child
        /// content is captured. Only the partial tags inside the Header and Footer lambdas reach
        /// it, so a render in which those sections never run does not create it.
        /// </summary>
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
        /// <summary>
        /// A slot reused by all four partial tags. CreateTagHelper supplies a fresh instance for
        /// each tag, overwriting the previous one only after that one has been run and its output
        /// written.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Runs top to bottom once per request. It writes the pager markup immediately, then, if
        /// the record qualifies, registers the three section lambdas, and finally writes a trailing
        /// carriage return. The section bodies execute afterwards, when the layout asks for them,
        /// so everything they read from Model, Commodities and index is read at that later time.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
#line 3 "Areas/UCZ/Views/ImportCase/Card.cshtml"
  
    // Read only inside KURE_ZNAKI, when that section renders. If the table branch is taken, the
    // foreach there throws on a null list.
    List<velveLix.Areas.UCZ.ViewModels.CommodityVM> Commodities = Model.Commodities;

    // Captured by closure in every section lambda rather than copied, so a change in one section
    // is seen by the next. Header and Footer set it to 0 before their second partial, and each
    // commodity checkbox id ends with its current value.
    int index = 0;

#line default
#line hidden
#line 15 "Areas/UCZ/Views/ImportCase/Card.cshtml"
 // The entire pager block depends on there being a previous or a next page. When neither exists,
 // nothing is written before the lone carriage return that precedes the sections.
 if (Model.HasPreviousPage || Model.IsNextPage)
{

#line default
#line hidden
#line 17 "Areas/UCZ/Views/ImportCase/Card.cshtml"
     // Row-edit mode or failed validation shows only the Previous button on the left. Otherwise a
     // POST shows reject plus either approve or refresh, and any other method shows no left-side
     // buttons. The Next button is decided independently below, so it can accompany any of these
     // three cases.
     if (EditForRow || !this.ViewData.ModelState.IsValid)
    {

#line default
#line hidden
            WriteLiteral("        <div style=\"padding-left : 15px;\" class=\"text-right pager-action\">\r\n           <ul class=\"pagination pagination-sm no-margin\">\r\n");
#line 31 "Areas/UCZ/Views/ImportCase/Card.cshtml"
 // The Previous button calls executeMajorAction('previous', null), and both its title and its
 // visible text read PreviousPage.Title. PreviousPage must therefore be non-null whenever
 // HasPreviousPage is true, or this line throws.
 if (Model.HasPreviousPage)
           {

#line default
#line hidden
                // Each BeginContext/EndContext pair reports which span of the Card.cshtml template
                // produced the enclosed output, for diagnostic listeners. The arguments are the
                // position, the length and whether the span is literal. They do not alter the
                // HTML.
                BeginContext(801, 120, true);
                WriteLiteral("               <li>\r\n                   <button onclick=\"executeMajorAction(\'previous\', null)\" type=\"button\" class=\"green glowing-border btn btn-box-tool pagination-btn\"");
                EndContext();
                // BeginWriteAttribute opens the attribute with its prefix, suffix and a count of
                // one value. With a single value, a null Title makes Razor drop the whole title
                // attribute instead of writing title="". Every other single-value title attribute
                // in this page behaves the same way.
                BeginWriteAttribute("title", " title=\"", 921, "\"", 963, 1);
#line 33 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue("", 929, Model.PreviousPage.Title, 929, 34, false);

#line default
#line hidden
                EndWriteAttribute();
                WriteLiteral(">\r\n                       <i class=\"fa fa-angle-left\"></i>\r\n                       ");
#line 35 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                  // Write HTML-encodes the title, so any markup characters in it are shown as
                  // text, not interpreted.
                  Write(Model.PreviousPage.Title);

#line default
#line hidden
                BeginContext(1080, 43, true);
                WriteLiteral("\r\n                   </button>\r\n               </li>");
                EndContext();
#line 37 "Areas/UCZ/Views/ImportCase/Card.cshtml"
           }

#line default
#line hidden
                BeginContext(1137, 61, true);
                WriteLiteral("           </ul>\r\n       </div>\r\n       <div class=\"clearfix\"></div>\r\n");
                EndContext();
#line 41 "Areas/UCZ/Views/ImportCase/Card.cshtml"
    }
    else if (Context.Request.Method == "POST")
    {

#line default
#line hidden
                BeginContext(1255, 161, true);
                // The POST branch always offers reject, whatever EditMode is. Its onclick is
                // assembled from five pieces, as the comment further down describes.
                WriteLiteral("        <div class=\"text-right\" style=\"padding-left:15px\">\r\n            <ul class=\"pagination pagination-sm no-margin\">\r\n                <li>\r\n                    <button class=\"red glowing-border btn btn-box-tool pagination-btn\"");
                EndContext();
                BeginWriteAttribute("onclick", " onclick=\"", 1416, "\"", 1498, 5);
                WriteAttributeValue("", 1426, "executeMinorAction(\'reject\',", 1426, 29, true);
#line 46 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue(" ", 1455, "null,", 1456, 6, true);
                WriteAttributeValue(" ", 1461, "{", 1462, 2, true);
                WriteAttributeValue(" ", 1463, "ModelID:", 1464, 9, true);
#line 46 "Areas/UCZ/Views/ImportCase/Card.cshtml"
// The onclick is assembled with a space before each piece, giving executeMinorAction('reject',
// null, { ModelID: '<id>' } ). The approve and refresh buttons differ only in the action name.
// ModelID is quoted, so the script gets the GUID as a string.
WriteAttributeValue(" ", 1472, $"\'{Model.ModelID}\'", 1473, 14, false);

#line default
#line hidden
                WriteAttributeValue(" ", 1487, "}", 1488, 2, true);
                WriteAttributeValue(" ", 1489, ")", 1490, 2, true);
                EndWriteAttribute();
                BeginWriteAttribute("title", " title=\"", 1499, "\"", 1522, 1);
#line 46 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue("", 1507, Model.Title, 1507, 15, false);

#line default
#line hidden
                EndWriteAttribute();
                // The hover labels are static Polish text (reject row, confirm row, refresh row)
                // and are not localised through the model.
                WriteLiteral(">\r\n                        <i class=\"fa fa-fw fa-times\"></i>\r\n                        <div class=\"RowHoverAction\">Odrzuć wiersz.</div>\r\n                    </button>\r\n                </li>\r\n");
                EndContext();
#line 51 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                   // EditMode decides the second button: approve with a check icon while editing,
                   // refresh with an undo icon otherwise.
                   if (EditMode)
            {

#line default
#line hidden
                BeginContext(1753, 159, true);
                WriteLiteral("                <li>\r\n                    <button class=\"green glowing-border btn btn-box-tool pagination-btn\"");
                EndContext();
                BeginWriteAttribute("onclick", " onclick=\"", 1912, "\"", 1995, 5);
                WriteAttributeValue("", 1922, "executeMinorAction(\'approve\',", 1922, 30, true);
#line 53 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue(" ", 1952, "null,", 1953, 6, true);
                WriteAttributeValue(" ", 1958, "{", 1959, 2, true);
                WriteAttributeValue(" ", 1960, "ModelID:", 1961, 9, true);
#line 53 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue(" ", 1969, $"\'{Model.ModelID}\'", 1970, 14, false);

#line default
#line hidden
                WriteAttributeValue(" ", 1984, "}", 1985, 2, true);
                WriteAttributeValue(" ", 1986, ")", 1987, 2, true);
                EndWriteAttribute();
                BeginWriteAttribute("title", " title=\"", 1996, "\"", 2019, 1);
#line 53 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue("", 2004, Model.Title, 2004, 15, false);

#line default
#line hidden
                EndWriteAttribute();
                WriteLiteral(">\r\n                        <i class=\"fa fa-fw fa-check\"></i>\r\n                        <div class=\"RowHoverAction\">Potwierdź wiersz.</div>\r\n                    </button>\r\n                </li>\r\n");
                EndContext();
#line 58 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                  }
            else
            {

#line default
#line hidden
                BeginContext(2115, 161, true);
                WriteLiteral("                <li>\r\n                    <button class=\"green glowing-border btn btn-box-tool pagination-btn\"");
                EndContext();
                BeginWriteAttribute("onclick", " onclick=\"", 2276, "\"", 2358, 5);
                WriteAttributeValue("", 2286, "executeMinorAction(\'refresh\',", 2286, 30, true);
#line 60 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue(" ", 2316, "null,", 2317, 6, true);
                WriteAttributeValue(" ", 2322, "{", 2323, 2, true);
                WriteAttributeValue(" ", 2324, "ModelID:", 2325, 9, true);
#line 60 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue(" ", 2333, $"\'{Model.ModelID}\'", 2334, 14, false);

#line default
#line hidden
                WriteAttributeValue(" ", 2348, "}", 2349, 2, true);
                WriteAttributeValue(" ", 2350, ")", 2351, 2, true);
                EndWriteAttribute();
                BeginWriteAttribute("title", " title=\"", 2359, "\"", 2382, 1);
#line 60 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue("", 2367, Model.Title, 2367, 15, false);

#line default
#line hidden
                EndWriteAttribute();
                WriteLiteral(">\r\n                        <i class=\"fa fa-fw fa-undo\"></i>\r\n                        <div class=\"RowHoverAction\">Odśwież wiersz.</div>\r\n                    </button>\r\n                </li>\r\n");
                EndContext();
#line 65 "Areas/UCZ/Views/ImportCase/Card.cshtml"
            }

#line default
#line hidden
                BeginContext(2497, 116, true);
                WriteLiteral("        </ul>\r\n    </div>\r\n    <div class=\"clearfix\"></div>\r\n");
                EndContext();
#line 68 "Areas/UCZ/Views/ImportCase/Card.cshtml"
    }

#line default
#line hidden
#line 69 "Areas/UCZ/Views/ImportCase/Card.cshtml"
     // The Next button has its own wrapper and list, so it renders after whichever left-side block
     // was chosen. It carries no onclick of its own in this markup.
     if (Model.IsNextPage)
    {

#line default
#line hidden
                BeginContext(2640, 128, true);
                WriteLiteral("        <div class=\"text-right\" style=\"padding-left:15px;\">\r\n            <ul class=\"pagination pagination-sm no-margin\">\r\n                <li>\r\n                    <button class=\"green-focus btn btn-box-tool pagination-btn\"");
                EndContext();
                BeginWriteAttribute("title", " title=\"", 2769, "\"", 2793, 1);
#line 73 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue("", 2777, Model.Title, 2777, 16, false);

#line default
#line hidden
                EndWriteAttribute();
                // Bootstrap display classes switch the label by screen width: Model.Title shows
                // from the md breakpoint up, and a plus icon shows below it.
                WriteLiteral(">\r\n                       <span class=\"d-none d-md-inline d-block\">");
#line 74 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                                          Write(Model.Title);

#line default
#line hidden
                BeginContext(2878, 82, true);
                WriteLiteral("</span>\r\n                       <span class=\"d-md-none d-block\"><i class=\"fa fa-fw fa-plus\"></i></span>\r\n                   </button>\r\n                </li>\r\n            </ul>\r\n        </div>\r\n        <div class=\"clearfix\"></div>\r\n");
                EndContext();
#line 80 "Areas/UCZ/Views/ImportCase/Card.cshtml"
    }

#line default
#line hidden
#line 82 "Areas/UCZ/Views/ImportCase/Card.cshtml"
}

#line default
#line hidden
                // Written unconditionally between the pager block and any section output,
                // including when both are empty.
                BeginContext(2966, 1, true);
                WriteLiteral("\r");
                EndContext();
#line 83 "Areas/UCZ/Views/ImportCase/Card.cshtml"
 // Sections are defined only for a saved record, meaning ModelID is not Guid.Empty, while
 // EditForRow is set. In every other case this page adds nothing beyond the pager block and the
 // carriage return.
 if (EditForRow && Model.ModelID != Guid.Empty)
{

#line default
#line hidden
#line 85 "Areas/UCZ/Views/ImportCase/Card.cshtml"
     // DefineSection only stores this lambda. Its body runs when the layout renders "Header",
     // after the page body above has been fully written.
     DefineSection("Header", async() => {
            BeginContext(3068, 87, true);
            WriteLiteral("        <div class=\"card-header\" style=\"padding:5px 15px!important;\">\r\n            ");
            EndContext();
            BeginContext(3156, 42, false);
            // Begin opens a scope for a self-closing partial tag whose child-content delegate is
            // empty. The string argument is a unique identifier for this tag instance.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "7d1c04e9a2b34f6e8c5a90b1d2e3f4a5", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            // The cast Value names the partial Table/_HeaderColumnHash. Adding the same attribute
            // to the context registers it among the element's attributes as well as setting the
            // helper property.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            // The runner executes the partial tag helper, which fills the output with the rendered
            // partial. If the helper leaves the content unmodified, SetOutputContentAsync fills it
            // from the empty child content before Write emits the element.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // End closes this tag's scope and hands back the enclosing context, keeping the shared
            // field balanced before the next partial opens its own scope.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(3198, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 88 "Areas/UCZ/Views/ImportCase/Card.cshtml"
            // Reset between the hash-column partial and the column partial. The later Footer reset
            // and the checkbox ids in KURE_ZNAKI read the same captured variable.
            index = 0;

#line default
#line hidden
            BeginContext(3230, 12, true);
            WriteLiteral("            ");
            EndContext();
            BeginContext(3242, 38, false);
            // Same Begin, run, write and End sequence as above, but with attribute 1, so the
            // partial rendered is Table/_HeaderColumn.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "8e2d15fab3c4407f9d6ba1c2e3f4a5b6", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(3280, 22, true);
            WriteLiteral("\r\n        </div>\r\n    ");
            EndContext();
        }
        );
#line 94 "Areas/UCZ/Views/ImportCase/Card.cshtml"
     // Footer mirrors Header inside a card-footer div. It uses attribute 2 (Table/_RowCellHash)
     // and then attribute 3 (Table/_RowCell), with the same index reset between them.
     DefineSection("Footer", async() => {
            BeginContext(4003, 80, true);
            WriteLiteral("        <div class=\"card-footer\" style=\"padding:5px 15px!important;\">\r\n            ");
            EndContext();
            BeginContext(4084, 37, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "9f3e26ab04d5418a0e7cb2d3f4a5b6c7", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_2.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_2);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(4121, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 97 "Areas/UCZ/Views/ImportCase/Card.cshtml"
            // Same reset as in Header. Because sections run in whatever order the layout renders
            // them, this guarantees the value only when this section is the most recent one to
            // run.
            index = 0;

#line default
#line hidden
            BeginContext(4153, 12, true);
            WriteLiteral("            ");
            EndContext();
            BeginContext(4165, 33, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "a04f37bc15e6429b1f8dc3e4a5b6c7d8", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_3.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_3);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(4198, 22, true);
            WriteLiteral("\r\n        </div>\r\n    ");
            EndContext();
        }
        );
#line 103 "Areas/UCZ/Views/ImportCase/Card.cshtml"
     // KURE_ZNAKI holds the card body. It always starts with partial Card_0, then shows either the
     // commodity table with Card_1 and Card_2 or a column with only Card_1.
     DefineSection("KURE_ZNAKI", async() => {
            BeginContext(4894, 57, true);
            WriteLiteral("        <div class=\"row\">\r\n            ");
            EndContext();
            BeginContext(4952, 33, false);
#line 105 "Areas/UCZ/Views/ImportCase/Card.cshtml"
       // With no model argument, PartialAsync renders Card_0 with this page's model and ViewData.
       Write(await Html.PartialAsync("Card_0"));

#line default
#line hidden
            EndContext();
            BeginContext(4985, 52, true);
            WriteLiteral("\r\n        </div>\r\n        <div class=\"row\">\r\n");
            EndContext();
#line 108 "Areas/UCZ/Views/ImportCase/Card.cshtml"
               
                // True only for document type "IOD" with RODZAJ_TRANS other than 5 and 9. For
                // example, "IOD" with 6 gives true, "IOD" with 9 gives false, and any other
                // document type gives false.
                var VISIBLE_TOWARY = (Model.RODZAJ_DOK == "IOD" && Model.RODZAJ_TRANS != 5 && Model.RODZAJ_TRANS != 5 && Model.RODZAJ_TRANS != 9);
                // This flag also excludes 6. Inside the visible table it differs from
                // VISIBLE_TOWARY only when RODZAJ_TRANS is 6: there it is false and the Zaznacz
                // link stays visible. In every other visible case it is true and the link is
                // hidden.
                var TOWARY_DO_UZUPELNIENIA = Model.RODZAJ_DOK == "IOD" && Model.RODZAJ_TRANS != 9 && Model.RODZAJ_TRANS != 5 && Model.RODZAJ_TRANS != 6;

            

#line default
#line hidden
#line 112 "Areas/UCZ/Views/ImportCase/Card.cshtml"
         // Table branch. The else-if below is checked only when this is false.
         if (VISIBLE_TOWARY)
        {

#line default
#line hidden
            BeginContext(5382, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            // The header line reads "Towary do pozycji" followed by Model.ORD, the position number
            // the listed commodities belong to.
            BeginContext(5384, 529, true);
            WriteLiteral(@"            <div id=""code-cell-COMMODITIES"" class=""container-fluid"">
                <div class=""row-md-12"">
                    <div class=""text-left"" style=""margin-bottom: 15px;"">
                        <div class=""col-md-6"" style=""float:left;"">
                            <strong class="""" style=""font-size: 14px; text-transform: uppercase;"">Towary do pozycji ");
            EndContext();
            BeginContext(5914, 10, false);
#line 115 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                                                                                        Write(Model.ORD);

#line default
#line hidden
            EndContext();
            BeginContext(5924, 679, true);
            WriteLiteral(@"</strong>
                        </div>
                        <div class=""col-md-6 text-right"">
                        </div>
                    </div>
                    <div class=""row"">
                        <div class=""col-md-12 table-responsive"">
                            <table width=""100%"" class=""table table-bordered no-margin"">
                                <thead>
                                    <tr class=""accordion-toggle bg-purple-background"">                                   
                                        <th>FOŻ</th>
                                        <th>Towary z pozycji</th>
                                        <th>Waga <sup>(cała pozycja, kg)</sup></th>
                                        <th>Opłata <sup>(towar, gr)</sup></th>
                                        <th style=""width:150px;""></th>
                                    </tr>
");
            EndContext();
            BeginContext(6603, 104, true);
            WriteLiteral(@"                                </thead>
                                <tbody>
");
            EndContext();
            BeginContext(6707, 24, true);
            WriteLiteral("                                ");
            EndContext();
#line 136 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                 // One table row per commodity. An empty list yields headers with
                                 // an empty tbody. The pager below is driven by CommoditiesPages,
                                 // not by how many rows this list holds.
                                 foreach (velveLix.Areas.UCZ.ViewModels.CommodityVM towar in Commodities)
                                {
                                    // NR_OPT feeds three attributes of the row's checkbox: its id,
                                    // its value and its checked state.
                                    var opt_nr = towar.NR_OPT;

#line default
#line hidden
            BeginContext(6870, 299, true);
            WriteLiteral("                                    <tr class=\"panel-body\" style=\"padding: 0px;\">\r\n                                        <td style=\"width : 100px\">\r\n                                            <div class=\"row align-items-center\">\r\n                                                <span class=\"col-6\">");
            EndContext();
            BeginContext(7170, 8, false);
#line 140 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                                              Write(towar.FOZ);

#line default
#line hidden
            EndContext();
            BeginContext(7178, 152, true);
            WriteLiteral("</span>\r\n                                                <span class=\"col-6\">\r\n                                                    <input type=\"checkbox\"");
            EndContext();
            // The id is built as opt_nr_, then NR_OPT, then an underscore and index. For example,
            // NR_OPT 3 with index 0 gives opt_nr_3_0.
            BeginWriteAttribute("id", " id=\"", 7330, "\"", 7365, 3);
            WriteAttributeValue("", 7335, "opt_nr_", 7335, 7, true);
#line 142 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue("", 7342, opt_nr, 7342, 8, false);
            WriteAttributeValue("_", 7350, index, 7351, 2, false);
            EndWriteAttribute();
            // The value is the literal "true_" followed by NR_OPT, with no separator between the
            // pieces other than that underscore.
            BeginWriteAttribute("value", " value=\"", 7366, "\"", 7390, 3);
            WriteAttributeValue("", 7374, "true", 7374, 4, true);
            WriteAttributeValue("", 7378, "_", 7378, 1, true);
#line 142 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue("", 7379, opt_nr, 7379, 10, false);
            EndWriteAttribute();
            // checked has a single value. If NR_OPT is null or false, Razor omits the attribute
            // and the box renders unchecked. A true value writes checked="checked". Any other
            // value is written as text, and the box then shows as checked because the attribute is
            // present.
            BeginWriteAttribute("checked", " checked=\"", 7391, "\"", 7399, 1);
#line 142 "Areas/UCZ/Views/ImportCase/Card.cshtml"
WriteAttributeValue("", 7393, opt_nr, 7393, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" />\r\n                                                </span>\r\n                                            </div>\r\n                                        </td>\r\n                                        <td>");
            EndContext();
            BeginContext(7552, 18, false);
#line 145 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                       // The name, net weight and fee cells are HTML-encoded. The
                                       // header gives weight in kg for the whole position and the
                                       // fee per commodity in grosze.
                                       Write(towar.NAZWA_TOWARU);

#line default
#line hidden
            EndContext();
            BeginContext(7570, 22, true);
            WriteLiteral("</td>\r\n                                        <td>");
            EndContext();
            BeginContext(7593, 12, false);
#line 146 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                       Write(towar.WAGA_NETTO);

#line default
#line hidden
            EndContext();
            BeginContext(7605, 22, true);
            WriteLiteral("</td>\r\n                                        <td>");
            EndContext();
            BeginContext(7628, 11, false);
#line 147 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                       Write(towar.OPLATA);

#line default
#line hidden
            EndContext();
            BeginContext(7639, 203, true);
            // ORD is inserted unquoted between the braces, so the script receives whatever literal
            // its text forms. For example, ORD 12 yields {'TowarNR':12}.
            WriteLiteral("</td>\r\n                                        <td class=\"text-right\">\r\n                                            <a href=\"#\" data-toggle=\"tooltip\" data-original-title=\"Zaznacz pozycję\" onclick=\"executeMinorAction(\'find_in_tree\', null, {\'TowarNR\':");
            EndContext();
            BeginContext(7843, 10, false);
#line 149 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                                                                                                                                              Write(towar.ORD);

#line default
#line hidden
            EndContext();
            BeginContext(7853, 166, true);
            WriteLiteral("})\"");
            BeginWriteAttribute("style", " style=\"", 8019, "\"", 8073, 1);
#line 149 "Areas/UCZ/Views/ImportCase/Card.cshtml"
// Html.Raw writes the style text without encoding. The link gets display:none whenever
// TOWARY_DO_UZUPELNIENIA is true.
WriteAttributeValue("", 8027, Html.Raw(TOWARY_DO_UZUPELNIENIA?"display:none":""), 8027, 46, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" class=\"text-muted\">Zaznacz</a>\r\n\r\n                                        </td>\r\n                                    </tr>\r\n");
            EndContext();
#line 152 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                }

#line default
#line hidden
            BeginContext(8260, 152, true);
            WriteLiteral("                                </tbody>\r\n                            </table>\r\n                        </div>\r\n                    </div>\r\n");
            EndContext();
#line 156 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                     // The page list appears only when there are two or more commodity pages.
                     if (Model.CommoditiesPages > 1)
                    {

#line default
#line hidden
            BeginContext(8478, 185, true);
            WriteLiteral("                        <div id=\"code-cell-COMMODITIES-pagination\" class=\"text-right\" style=\"margin-top: 15px; overflow: scroll;\">\r\n                            <ul class=\"d-inline-flex pagination pagination-sm no-margin\">\r\n");
            EndContext();
#line 159 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                               
                                // Computes a window of page links around the zero-based
                                // CommoditiesPageIndex. It uses double arithmetic and writes the
                                // resulting numbers as 1-based labels.
                                double prevPages = Model.CommoditiesPageIndex;
                                double nextPages = Model.CommoditiesPageIndex + 5;

                                // Repeated subtraction leaves prevPages equal to the index modulo
                                // 5. For example, 7 becomes 2, and 10 becomes 0.
                                while (prevPages >= 5)
                                {
                                    prevPages -= 5;
                                }

                                // Rounds index + 5 up to the next multiple of 5. If the index is
                                // already a multiple of 5, nextPages stays at index + 5; for
                                // example, index 10 gives 15.
                                while (nextPages % 5 != 0)
                                {
                                    nextPages += 1;
                                }

                                // Start is the index minus its remainder, and end is capped at
                                // CommoditiesPages. Example: index 7 of 12 pages gives a start of
                                // 7 - 2 = 5 and an end of min(15, 12) = 12, so the links are 5 to
                                // 12 and 8 is active.
                                prevPages = Math.Max(Model.CommoditiesPageIndex - prevPages, 0);
                                nextPages = Math.Min(nextPages, Model.CommoditiesPages);


                                // A start of 0 becomes 1, because labels are 1-based. Example:
                                // index 2 of 20 pages gives start 0 and end 10, so the links are 1
                                // to 10 and 3 is active.
                                double pages = prevPages == 0 ? 1 : prevPages;

#line default
#line hidden
            BeginContext(8847, 32, true);
            WriteLiteral("                                ");
            EndContext();
#line 178 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                 // Writes one list item per number from the start to the end
                                 // inclusive, advancing by 1 each pass.
                                 while (pages <= nextPages)
                                {

#line default
#line hidden
            BeginContext(8933, 45, true);
            WriteLiteral("                                    <li");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 8978, "\"", 9040, 1);
#line 180 "Areas/UCZ/Views/ImportCase/Card.cshtml"
// The link is active where the zero-based index plus 1 equals the label. Html.Raw keeps the class
// text unencoded.
WriteAttributeValue("", 8986, Html.Raw(Model.CommoditiesPageIndex+1 == pages?"active":""), 8986, 54, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n                                        <a href=\"#\" data-attr=\"page_control\"");
            EndContext();
            BeginWriteAttribute("data-value", " data-value=\"", 9190, "\"", 9206, 1);
#line 181 "Areas/UCZ/Views/ImportCase/Card.cshtml"
// data-value repeats the 1-based label shown as the link text, and data-attr marks the link as a
// page control.
WriteAttributeValue("", 9203, pages, 9203, 3, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">");
#line 181 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                                                                                                                Write(pages);

#line default
#line hidden
            BeginContext(9216, 49, true);
            WriteLiteral("</a>\r\n                                    </li>\r\n");
            EndContext();
#line 183 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                                    pages += 1;
                                }

#line default
#line hidden
            BeginContext(9290, 150, true);
            // The inline style stops page labels from wrapping, and the container above scrolls
            // when the list is wide.
            WriteLiteral("                            </ul>\r\n                        </div>\r\n                        <style>\r\n                            .pagination > li > a {\r\n                                white-space: nowrap !important;\r\n                            }\r\n                        </style>\r\n");
            EndContext();
#line 191 "Areas/UCZ/Views/ImportCase/Card.cshtml"
                    }

#line default
#line hidden
            BeginContext(9471, 21, true);
            WriteLiteral("\r\n                    ");
            EndContext();
            BeginContext(9493, 32, false);
#line 193 "Areas/UCZ/Views/ImportCase/Card.cshtml"
               // Card_1 and then Card_2 follow the table, both inside the table container and both
               // using this page's model.
               Write(await Html.PartialAsync("Card_1"));

#line default
#line hidden
            EndContext();
            BeginContext(9525, 29, true);
            WriteLiteral("\r\n                    ");
            EndContext();
            BeginContext(9555, 32, false);
#line 194 "Areas/UCZ/Views/ImportCase/Card.cshtml"
               Write(await Html.PartialAsync("Card_2"));

#line default
#line hidden
            EndContext();
            BeginContext(9587, 30, true);
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n");
            EndContext();
#line 197 "Areas/UCZ/Views/ImportCase/Card.cshtml"
        }
        else if (Model.IOD_TYPES.Count > 0)
        {

#line default
#line hidden
            // The no-table branch renders Card_1 alone, and only when IOD_TYPES has entries.
            // IOD_TYPES must be non-null whenever this branch is reached, or Count throws. With no
            // entries, the row closes empty after Card_0.
            BeginContext(9645, 53, true);
            WriteLiteral("            <div class=\"col-md-12\">\r\n                ");
            EndContext();
            BeginContext(9699, 33, false);
#line 199 "Areas/UCZ/Views/ImportCase/Card.cshtml"
           Write(await Html.PartialAsync("Card_1"));

#line default
#line hidden
            EndContext();
            BeginContext(9732, 25, true);
            WriteLiteral("\r\n                </div>\r\n");
            EndContext();
#line 205 "Areas/UCZ/Views/ImportCase/Card.cshtml"
        }

#line default
#line hidden
            // Closes the row opened after Card_0 in both branches, and also when neither branch
            // rendered anything.
            BeginContext(9954, 28, true);
            WriteLiteral("    </div>    \r\n");
            EndContext();
        }
        );
#line 207 "Areas/UCZ/Views/ImportCase/Card.cshtml"
}

#line default
#line hidden
            BeginContext(9995, 1, true);
            WriteLiteral("\r");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The properties marked RazorInject are filled by the view activator before ExecuteAsync
        /// runs. Html is the helper that renders the Card_0, Card_1 and Card_2 partials.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<velveLix.Areas.UCZ.ViewModels.ImportCaseVM> Html { get; private set; }
        /// <summary>
        /// One runner per page instance executes every partial tag helper in both sections.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
    }
}
#pragma warning restore 1591
