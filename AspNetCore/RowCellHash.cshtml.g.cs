#pragma warning disable 1591

namespace AspNetCore
{
    using System.Dynamic;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"6bba39c694f85bd4b084f31b2a2a405b9a79271f", @"/Views/Shared/Table/_RowCellHash.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"9f0b1859100a36c2933a1f02041bbd2898ae8b6a", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_Table__RowCellHash : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<int>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("<td scope=\"row\" class=\"text-center align-middle py-0\">");
#line 1 "D:\Desktop\velveLix24\velveLix.Views\Views\Shared\Table\_RowCellHash.cshtml"
                                                                           Write(Model);

#line default
#line hidden
            WriteLiteral("</td>");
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
        public IHtmlHelper<int> Html { get; private set; }
    }
}
#pragma warning restore 1591
