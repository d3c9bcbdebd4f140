#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"19f2d21bec44a3c32f6f07f1aeac3ce75bee46f3", @"/Areas/UCZ/Views/Commodity/Index.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"88046faf8599b0ba3abca7d6c1196ab9d7f0f131", @"/Areas/UCZ/Views/_ViewImports.cshtml")]
    public class Areas_UCZ_Views_Commodity_Index : Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.UCZ.ViewModels.CommodityListVM>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<velveLix.Areas.UCZ.ViewModels.CommodityListVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
