#pragma checksum "/Areas/SAD/Views/SADDocument/Card.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "61bb227e3196341032354858c658021e4a440db6"
namespace AspNetCore {
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using velveLix;
    
    #line default
    #line hidden
    #nullable restore
    #line 1 "/Areas/SAD/Views/_ViewImports.cshtml"
    using velveLix.Areas.SAD;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 2 "/Areas/SAD/Views/_ViewImports.cshtml"
    using velveLix.Areas.SAD.ViewModels;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 3 "/Areas/SAD/Views/_ViewImports.cshtml"
    using velveLix.Areas.SAD.Models;
    
    #line default
    #line hidden
    #nullable disable
    
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"61bb227e3196341032354858c658021e4a440db6", @"/Areas/SAD/Views/SADDocument/Card.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"9327e459ff350dd69f25b73d19029fcd999791b2", @"/Areas/SAD/Views/_ViewImports.cshtml")]
    public partial class Areas_SAD_Views_SADDocument_Card : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.SAD.ViewModels.SADDocumentVM>
    {
    }
}
