/*
 * Defines the Razor page for the BF area's Firm Card view, typed on FirmVM, whose ExecuteAsync has
 * an empty body, so rendering it adds no markup of its own. The velveLix and velveLix.Extensions
 * namespaces come from the area's _ViewImports.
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
    /// The two SHA1 checksums cover both source documents behind this class: the Card view and the
    /// _ViewImports it draws its usings from.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"e5b2eb0967b3970c5184cb9f4fb4633998273448", @"/Areas/BF/Views/Firm/Card.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"c853d205e8e4b2179787ec6988a4f2b6a57b3819", @"/Areas/BF/Views/_ViewImports.cshtml")]
    public class Areas_BF_Views_Firm_Card : Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.BF.ViewModels.FirmVM>
    {
        /// <summary>
        /// No directive tokens are emitted into this helper, so it just returns a completed task.
        /// </summary>
        private static System.Threading.Tasks.Task __RazorDirectiveTokenHelpers__() {
            return System.Threading.Tasks.Task.CompletedTask;
        }
        #pragma warning disable 1998
        /// <summary>
        /// The empty body never reads Model, so any FirmVM, including null, renders the same empty
        /// output; warning 1998 is disabled because the method is async without awaiting.
        /// </summary>
        public async override System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
