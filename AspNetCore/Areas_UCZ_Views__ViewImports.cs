/*
 * Holds the shared using directives that Razor applies to the views under Areas/UCZ/Views. The
 * page body is empty, so rendering it writes nothing. The Card view repeats this file's checksum,
 * recording which version of these imports it depends on.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Html;
    using Newtonsoft.Json;
    using velveLix;
    using velveLix.Models;
    using velveLix.Models.CustomModels.Structures;
    using velveLix.Models.CustomModels.Identity;
    using velveLix.Models.Management.Custom;
    using velveLix.Areas.Main.Controllers;
    using velveLix.Areas.UCZ;
    using velveLix.Areas.UCZ.Controllers;
    using velveLix.Areas.UCZ.ViewModels;
    using velveLix.Areas.UCZ.Controllers.Models.Data;
    using velveLix.Areas.UCZ.Controllers.Models.tempEntities;
    using velveLix.Areas.UCZ.Controllers.Models.Custom;
    using velveLix.Areas.UCZ.Controllers.Models.Entities;
    using velveLix.Areas.UCZ.Controllers.Models.Management.Custom;
    using global::UCZCelnaDbService;
    /// <summary>
    /// Records the SHA1 of the imports source. It carries the same value as the second checksum
    /// attribute on the Card view.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"88046faf8599b0ba3abca7d6c1196ab9d7f0f131", @"/Areas/UCZ/Views/_ViewImports.cshtml")]
    public class Areas_UCZ_Views__ViewImports : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The body is empty, so the imports page writes no output.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
