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
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"c0e0c2620885da08baf68bd731d166a734ed7594", @"/Views/Shared/Table/_RowCellDelete.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"9f0b1859100a36c2933a1f02041bbd2898ae8b6a", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_Table__RowCellDelete : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<string>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
#line 1 "D:\Desktop\velveLix24\velveLix.Views\Views\Shared\Table\_RowCellDelete.cshtml"
    var modifyRole = (bool?)ViewData["ModifyRole"] ?? false;

#line default
#line hidden
            if (modifyRole)
            {
                WriteLiteral("        <td scope=\"row\" class=\"text-center col-delete align-middle py-0\">\r\n            <input type=\"checkbox\" name=\"ids\"");
                BeginWriteAttribute("id", " id=\"", 235, "\"", 250, 2);
                WriteAttributeValue("", 240, "ids_", 240, 4, true);
                WriteAttributeValue("", 244, Model, 244, 6, false);
                EndWriteAttribute();
                BeginWriteAttribute("value", " value=\"", 251, "\"", 265, 1);
                WriteAttributeValue("", 259, Model, 259, 6, false);
                EndWriteAttribute();
                WriteLiteral(" class=\"custom-checkbox chkCheckBoxId\" />\r\n        </td>\r\n");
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
        public IHtmlHelper<string> Html { get; private set; }
    }
}
#pragma warning restore 1591
