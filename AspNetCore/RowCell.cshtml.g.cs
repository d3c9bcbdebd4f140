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
    using velveLix.Extensions;
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"33e53b4182593a16c95fc7656157923d0918c240", @"/Views/Shared/Table/_RowCell.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"9f0b1859100a36c2933a1f02041bbd2898ae8b6a", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_Table__RowCell : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Classess.RowCell>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
#line 1 "D:\Desktop\velveLix24\velveLix.Views\Views\Shared\Table\_RowCell.cshtml"
  
    var align = Model.Align;    
    var data = Model.Value;
    var cssClass = Model.CssClass;    
    var tooltip = data.ToHtmlString();

#line default
#line hidden
            WriteLiteral("\r\n<td scope=\"row\"");
            BeginWriteAttribute("class", " class=\"", 95, "\"", 168, 6);
            WriteAttributeValue("", 103, "align-middle", 103, 12, true);
            WriteAttributeValue(" ", 115, "py-0", 116, 5, true);
            WriteAttributeValue(" ", 120, "autohide-text-300", 121, 18, true);
#line 8 "D:\Desktop\velveLix24\velveLix.Views\Views\Shared\Table\_RowCell.cshtml"
WriteAttributeValue(" ", 138, align, 139, 12, false);

#line default
#line hidden
            WriteAttributeValue(" ", 151, cssClass, 152, 15, false);
            WriteAttributeValue(" ", 167, "", 168, 1, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n    <span data-original-title=\"");
#line 9 "D:\Desktop\velveLix24\velveLix.Views\Views\Shared\Table\_RowCell.cshtml"
                          Write(tooltip);

#line default
#line hidden
            WriteLiteral("\" data-html=\"true\" data-toggle=\"tooltip\">\r\n        ");
#line 10 "D:\Desktop\velveLix24\velveLix.Views\Views\Shared\Table\_RowCell.cshtml"
   Write(data);

#line default
#line hidden
            WriteLiteral("\r\n    </span>\r\n</td>");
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
        public IHtmlHelper<velveLix.Classess.RowCell> Html { get; private set; }
    }
}
#pragma warning restore 1591
