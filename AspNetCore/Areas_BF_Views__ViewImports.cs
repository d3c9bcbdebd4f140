/*
 * Defines the Razor page for the BF area's _ViewImports, typed on dynamic. It only contributes the
 * velveLix and velveLix.Extensions usings, which the Card page repeats in its own class. Disabling
 * warning 1591 silences missing XML documentation warnings for the whole file.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Html;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.AspNetCore.Razor.TagHelpers;
#nullable restore
#line 1 "M:\projects\RenteDor\velveLix.Views\Areas\BF\Views\_ViewImports.cshtml"
using velveLix;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "M:\projects\RenteDor\velveLix.Views\Areas\BF\Views\_ViewImports.cshtml"
using velveLix.Extensions;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// This checksum matches the second attribute on the Card page, so both classes point to the
    /// same _ViewImports text.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"c853d205e8e4b2179787ec6988a4f2b6a57b3819", @"/Areas/BF/Views/_ViewImports.cshtml")]
    public class Areas_BF_Views__ViewImports : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// As in Card, no directive tokens are emitted here, so the helper just returns a completed
        /// task.
        /// </summary>
        private static System.Threading.Tasks.Task __RazorDirectiveTokenHelpers__() {
            return System.Threading.Tasks.Task.CompletedTask;
        }
        #pragma warning disable 1998
        /// <summary>
        /// Nothing renders here. This file only supplies the velveLix and velveLix.Extensions
        /// usings that Card also gets.
        /// </summary>
        public async override System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
