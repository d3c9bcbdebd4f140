/*
 * Renders the "Akcje" header cell, centered and 70 pixels wide, when the view data shows that rows
 * will offer actions. That means either details viewing together with an enabled edit button, or a
 * supplied list of context-menu options.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"6f6068accefb35f1ff8c618bd88d991c8d551963", @"/Views/Shared/Table/_HeaderColumnOptions.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"9f0b1859100a36c2933a1f02041bbd2898ae8b6a", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_Table__HeaderColumnOptions : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #line hidden
        #line hidden
        #line hidden
        #line hidden
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Missing flags fall back to defaults: ViewDetailsRole to false and DisplayEditButton
            // to true. By default, the edit path therefore depends only on the role flag.
            bool vewDetailsRole = (bool)(ViewData["ViewDetailsRole"] ?? false);
            bool displayEditButton = (bool)(ViewData["DisplayEditButton"] ?? true);
            // A missing MoreOptions key yields null, which casts without error. A value of another
            // type makes the cast throw.
            List<velveLix.Classess.ContextMenu> moreOptions = (List<velveLix.Classess.ContextMenu>)ViewData["MoreOptions"];
            // && binds tighter than ||, so this reads as (role and edit button) or options
            // present. Only nullness is checked, so an empty list still writes the header.
            // Example: role true, edit false and options null renders nothing.
            if (vewDetailsRole && displayEditButton || moreOptions != null)
            {
                WriteLiteral("    <th scope=\"col\" class=\"align-middle text-center\" style=\"width:70px;\">Akcje</th>\r\n");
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
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
