/*
 * Defines a Razor page whose model is an ExceededDateExportListVM from the UCZ area, but its
 * render method writes nothing. The two checksum attributes tie the class by SHA1 hash to the view
 * file and its view-imports file, and warning 1591 about missing XML docs is switched off for the
 * whole file.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 2 "C:\Projekty\velveLix\velveLixNew\Areas\UCZ\Views\ExceededDateExport\Index.cshtml"
    using velveLix;

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"1b714c4aad6ce33993f380b7f63084fc3ea67a2e", @"/Areas/UCZ/Views/ExceededDateExport/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"88046faf8599b0ba3abca7d6c1196ab9d7f0f131", @"/Areas/UCZ/Views/_ViewImports.cshtml")]
    public partial class Areas_UCZ_Views_ExceededDateExport_Index : Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.UCZ.ViewModels.ExceededDateExportListVM>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Runs when the view renders. With an empty body it completes at once without writing to
        /// the response. Warning 1998 is switched off around it because this async method contains
        /// no await.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
