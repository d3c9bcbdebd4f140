#pragma warning disable 1591

namespace AspNetCore
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Net.Http;
    using global::System.Security.Claims;
    using global::System.Text.Encodings.Web;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Builder;
    using global::Microsoft.AspNetCore.Hosting;
    using global::Microsoft.AspNetCore.Html;
    using global::Microsoft.AspNetCore.Http;
    using global::Microsoft.AspNetCore.Http.Features;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Filters;
    using global::Microsoft.AspNetCore.Mvc.ModelBinding;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.AspNetCore.Routing;
    using global::Microsoft.AspNetCore.Razor;
    using global::Microsoft.AspNetCore.Razor.TagHelpers;
    using global::velveLix;
    using global::velveLix.Areas.Configuration;
    using global::velveLix;
    using global::velveLix.Areas.Configuration.ViewModels;
    using global::velveLix.Domain;
    using global::velveLix.Domain.Dictionaries;
    using global::velveLix.Models;
    using global::velveLix.ViewModels;
    #line 1 "/home/dev/src/velveLix/Areas/Configuration/Views/_ViewImports.cshtml"
using velveLix.Models;

#line default
#line hidden
    using global::Microsoft.AspNetCore.Mvc.Localization;
    
    #line 4 "/home/dev/src/velveLix/Areas/Configuration/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
    using global::Microsoft.AspNetCore.Identity;
    
    #line 2 "/home/dev/src/velveLix/Areas/Configuration/Views/DatabaseConnection/Card.cshtml"
using velveLix.Domain;

#line default
#line hidden
    /// <summary>
    /// Each attribute pairs a SHA1 hash with a view file. Runtime compilation compares these hashes
    /// with the files on disk to decide whether the page is out of date, so a hash stays valid only
    /// while its file is unchanged. The page's Model is a DatabaseConnectionVM.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"be6a66e876c5fa50e8142ca7ed3b82a1d92d686b", @"/Areas/Configuration/Views/DatabaseConnection/Card.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"347215a6979a3a9f294e4105e331117c9172b240", @"/Areas/Configuration/Views/_ViewImports.cshtml")]
    public partial class Areas_Configuration_Views_DatabaseConnection_Card : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.Configuration.ViewModels.DatabaseConnectionVM>
    {
    }
}
#pragma warning restore 1591
