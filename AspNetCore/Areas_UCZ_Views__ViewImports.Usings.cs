namespace AspNetCore
{
    using velveLix.Areas.UCZ;
    using velveLix.Areas.UCZ.ViewModels;
    using velveLix.Models;
    using velveLix.Models.BMModels;
    using velveLix.Models.DMModels;
    using velveLix.Views;
    using global::DataTables.AspNet.Core;
    using global::Microsoft.AspNetCore.Identity;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.TagHelpers;
    using global::Microsoft.AspNetCore.Razor.TagHelpers;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
}
