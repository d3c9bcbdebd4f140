/*
 * Razor page for an ImportCaseVM card. Its one method writes an inline jQuery script that links
 * the horizontal scroll of the #scroll1 strip to the #scroll2 table, so a user can scroll the wide
 * table sideways from either element.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "C:\Users\user1\AppData\Local\Temp\VSGDFB57CB\Areas/SKLAD/Views/ImportCase/Card.cshtml"
using velveLix.Areas.SKLAD.ViewModels;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "C:\Users\user1\AppData\Local\Temp\VSGDFB57CB\Areas/SKLAD/Views/ImportCase/Card.cshtml"
using velveLix.Areas.SKLAD.RESOURCE;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "C:\Users\user1\AppData\Local\Temp\VSGDFB57CB\Areas/SKLAD/Views/ImportCase/Card.cshtml"
using SelteroEngine;

#line default
#line hidden
#nullable disable
namespace AspNetCore
{
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"a243da58a06a0027d84fc2fbc73012d86e1e2c20", @"/Areas/SKLAD/Views/ImportCase/Card.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"3db599d032255def2f263f9f93b0c6df59421af3", @"/Areas/SKLAD/Views/_ViewImports.cshtml")]
    public partial class Areas_SKLAD_Views_ImportCase_Card : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.SKLAD.ViewModels.ImportCaseVM>
    {
        /// <summary>
        /// Writes the script as one fixed literal and awaits nothing. The page's markup has to
        /// contain elements with ids scroll1 and scroll2, or the jQuery selectors match nothing and
        /// the script does nothing.
        /// </summary>
        private async System.Threading.Tasks.Task RenderScrollSyncScriptAsync()
        {
            // The div inside #scroll1 is sized to the table's width, so #scroll1 gets the same
            // sideways scroll range as #scroll2. Each scroll handler then copies its own
            // scrollLeft to the other element.
            WriteLiteral("\r\n    <script>\r\n        $(document).ready(function () {\r\n            $(\"#scroll1 div\").width($(\"#scroll2 table\").width());\r\n            $(\"#scroll1\").on(\"scroll\", function () {\r\n                $(\"#scroll2\").scrollLeft($(this).scrollLeft());\r\n            });\r\n            $(\"#scroll2\").on(\"scroll\", function () {\r\n                $(\"#scroll1\").scrollLeft($(this).scrollLeft());\r\n            });\r\n        });\r\n    </script>\r\n");
        }
    }
}
#pragma warning restore 1591
