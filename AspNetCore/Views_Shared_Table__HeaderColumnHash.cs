/*
 * Renders a fixed header cell for a numbering column: a centered th, 40 pixels wide, whose text is
 * "#".
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"bbe7b66c17616587ead97221e17dee4bfb872466", @"/Views/Shared/Table/_HeaderColumnHash.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"9f0b1859100a36c2933a1f02041bbd2898ae8b6a", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_Table__HeaderColumnHash : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #line hidden
        #line hidden
        #line hidden
        #line hidden
        /// <summary>
        /// Neither the model nor ViewData is read here, so the output is identical on every render
        /// and never conditional.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The inline style requests a 40px width for the cell. Together, align-middle and
            // text-center centre the mark vertically and horizontally.
            WriteLiteral("<th scope=\"col\" class=\"align-middle text-center\" style=\"width:40px;\">#</th>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The framework fills these through RazorInjectAttribute before rendering; this page's
        /// output does not depend on any of them.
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
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
