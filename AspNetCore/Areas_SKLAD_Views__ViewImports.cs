using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "C:\Users\user1\AppData\Local\Temp\VSGDFB57CB\Areas/SKLAD/Views/_ViewImports.cshtml"
using velveLix.Areas.SKLAD;

#line default
#line hidden
#nullable disable
namespace AspNetCore
{
    #line hidden
    /// <summary>
    /// The SHA1 matches the _ViewImports entry on the Card page, which ties that page to this
    /// imports file.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"3db599d032255def2f263f9f93b0c6df59421af3", @"/Areas/SKLAD/Views/_ViewImports.cshtml")]
    public partial class Areas_SKLAD_Views__ViewImports
    {
    }
}
#pragma warning restore 1591
