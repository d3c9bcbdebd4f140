/*
 * Renders the header cell for a row-selection column, a th holding a select-all checkbox. The cell
 * is written only when the view data sets the ModifyRole flag.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"4988fbf481e95d27460ba4305c45818ea4221b7f", @"/Views/Shared/Table/_HeaderColumnDelete.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"9f0b1859100a36c2933a1f02041bbd2898ae8b6a", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_Table__HeaderColumnDelete : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #line hidden
        #line hidden
        #line hidden
        #line hidden
        /// <summary>
        /// Writes either the whole cell or nothing, so the column header appears only when
        /// ModifyRole is true. The dynamic model is not read.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // A missing key gives null, and the null-coalescing falls back to false. A non-bool
            // value stored under the key makes the cast throw InvalidCastException. Example:
            // ViewData["ModifyRole"] = true renders the cell, while an absent key or false renders
            // nothing.
            bool writeRole = (bool)(ViewData["ModifyRole"] ?? false);
            if (writeRole)
            {
                // The checkbox id checkBoxAll is a fixed string, so it is the same on every
                // render.
                WriteLiteral("        <th scope=\"col\" class=\"text-center col-delete\"><input type=\"checkbox\" id=\"checkBoxAll\" class=\"custom-checkbox\" /></th>\r\n");
            }
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
