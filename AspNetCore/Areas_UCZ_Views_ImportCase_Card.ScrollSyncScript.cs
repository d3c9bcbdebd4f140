/*
 * Part of the Card page for an ImportCaseVM: it writes a client-side script that keeps two
 * horizontally scrolling regions, #scroll1 and #scroll2, at the same horizontal offset. The script
 * first widens #scroll1's inner div to match the table inside #scroll2, then copies scrollLeft
 * between them in both directions.
 */
namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "/Areas/UCZ/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#line 2 "/Areas/UCZ/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Razor.TagHelpers;

#line default
#line hidden
#line 3 "/Areas/UCZ/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#line 4 "/Areas/UCZ/Views/_ViewImports.cshtml"
using velveLix.Views;

#line default
#line hidden
#line 5 "/Areas/UCZ/Views/_ViewImports.cshtml"
using velveLix.Areas.UCZ;

#line default
#line hidden
#line 6 "/Areas/UCZ/Views/_ViewImports.cshtml"
using velveLix.Models;

#line default
#line hidden
#line 7 "/Areas/UCZ/Views/_ViewImports.cshtml"
using velveLix.Models.BMModels;

#line default
#line hidden
#line 8 "/Areas/UCZ/Views/_ViewImports.cshtml"
using velveLix.Models.DMModels;

#line default
#line hidden
#line 9 "/Areas/UCZ/Views/_ViewImports.cshtml"
using velveLix.Areas.UCZ.ViewModels;

#line default
#line hidden
#line 10 "/Areas/UCZ/Views/_ViewImports.cshtml"
using DataTables.AspNet.Core;

#line default
#line hidden
#line 12 "/Areas/UCZ/Views/ImportCase/Card.cshtml"
using velveLix.Models.BMModels.TempModels;

#line default
#line hidden
#line 13 "/Areas/UCZ/Views/ImportCase/Card.cshtml"

#line default
#line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"0fad81590d1b2a78cf93b79c43667a889e095608", @"/Areas/UCZ/Views/ImportCase/Card.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"88046faf8599b0ba3abca7d6c1196ab9d7f0f131", @"/Areas/UCZ/Views/_ViewImports.cshtml")]
    public partial class Areas_UCZ_Views_ImportCase_Card : Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.UCZ.ViewModels.ImportCaseVM>
    {
        /// <summary>
        /// Writes only fixed markup and reads no model data, so every render emits the same script.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderScrollSyncScriptAsync() {
            // The div's width is copied from the table so that #scroll1 has the same scroll range
            // as #scroll2; otherwise equal scrollLeft values would not line up. The width is
            // measured once, on document ready, so later changes to the table's width are not
            // picked up. For example, scrolling #scroll1 to 150 sets #scroll2 to 150, and the
            // reverse also holds. The script uses $, so jQuery must already be loaded on the page
            // when it runs.
            WriteLiteral("\r\n    <script>\r\n        $(document).ready(function () {\r\n            $(\"#scroll1 div\").width($(\"#scroll2 table\").width());\r\n            $(\"#scroll1\").on(\"scroll\", function () {\r\n                $(\"#scroll2\").scrollLeft($(this).scrollLeft());\r\n            });\r\n            $(\"#scroll2\").on(\"scroll\", function () {\r\n                $(\"#scroll1\").scrollLeft($(this).scrollLeft());\r\n            });\r\n        });\r\n    </script>\r\n");
        }
    }
}
