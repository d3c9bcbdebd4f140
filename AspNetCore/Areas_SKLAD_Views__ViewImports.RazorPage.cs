/*
 * Serves as the page type for the SKLAD area's shared view imports. Its namespace block brings the
 * area's view models, resources, controllers, view components and tag helpers into scope for the
 * area's views. It also declares the helper properties that the Razor runtime fills in before
 * rendering. It writes no markup of its own, so it adds nothing to a response.
 */
#pragma warning disable 1591

namespace AspNetCore {
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using velveLix.Areas.SKLAD.ViewModels;
    using velveLix.Resources.SKLAD;
    using velveLix.Areas.SKLAD.WorkModels;
    using velveLix.Areas.SKLAD.Controllers;
    using velveLix.Areas.SKLAD.ViewComponents;
    using velveLix.Areas.SKLAD.TagHelpers;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"3db599d032255def2f263f9f93b0c6df59421af3", @"/Areas/SKLAD/Views/_ViewImports.cshtml")]
    public partial class Areas_SKLAD_Views__ViewImports : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each RazorInject property is assigned from the request's services when the page is
        /// activated, so it is null before activation. The private setters keep views from
        /// replacing them.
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
