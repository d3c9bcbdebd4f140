/*
 * Renders one table header cell from the HeaderCell model: a th whose class is align-middle plus
 * the model's CssClass, with the model's Title inside a non-wrapping row and column. Only the
 * model is read, so each render yields exactly one cell.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"04de79d61cede9d2730c6cbcf1c90c347f52630e", @"/Views/Shared/Table/_HeaderColumn.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"9f0b1859100a36c2933a1f02041bbd2898ae8b6a", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_Table__HeaderColumn : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Classess.HeaderCell>
    {
        #line hidden
        #line hidden
        #line hidden
        #line hidden
        #line hidden
        #line hidden
        /// <summary>
        /// Writes the markup to the page output in a single pass. There is no await, so the task
        /// completes synchronously.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("<th scope=\"col\"");
            // The class attribute is built in two parts. The fixed align-middle class always
            // appears, and CssClass follows after a space. That part is passed as non-literal, so
            // it is HTML-encoded.
            BeginWriteAttribute("class", " class=\"", 58, "\"", 94, 2);
            WriteAttributeValue("", 66, "align-middle", 66, 12, true);
            WriteAttributeValue(" ", 78, Model.CssClass, 79, 15, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n");
            string Name = Model.Name;
            WriteLiteral("    <div class=\"row\">\r\n        <div class=\"col-auto text-nowrap\">     \r\n            <span >\r\n                ");
            // Write HTML-encodes the title unless it is already HTML content, so markup characters
            // in a title show as text.
            Write(Model.Title);
            WriteLiteral("\r\n            </span>\r\n        </div>\r\n    </div>\r\n</th>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInjectAttribute marks these for property injection; the private setters leave
        /// assignment to the framework.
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
        public IHtmlHelper<velveLix.Classess.HeaderCell> Html { get; private set; }
    }
}
#pragma warning restore 1591
