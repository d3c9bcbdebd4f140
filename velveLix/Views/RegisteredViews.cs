using Microsoft.AspNetCore.Razor.Hosting;

// Views compiled from AspNetCore/, registered at the paths of their .cshtml.
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared_Table__HeaderColumn), "mvc.1.0.view", "/Views/Shared/Table/_HeaderColumn.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared_Table__HeaderColumnDelete), "mvc.1.0.view", "/Views/Shared/Table/_HeaderColumnDelete.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared_Table__HeaderColumnHash), "mvc.1.0.view", "/Views/Shared/Table/_HeaderColumnHash.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared_Table__HeaderColumnOptions), "mvc.1.0.view", "/Views/Shared/Table/_HeaderColumnOptions.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared_Table__RowCell), "mvc.1.0.view", "/Views/Shared/Table/_RowCell.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared_Table__RowCellDelete), "mvc.1.0.view", "/Views/Shared/Table/_RowCellDelete.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Views_Shared_Table__RowCellHash), "mvc.1.0.view", "/Views/Shared/Table/_RowCellHash.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Areas_UCZ_Views_Commodity_Card), "mvc.1.0.view", "/Areas/UCZ/Views/Commodity/Card.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Areas_Start_Views_Home_Index), "mvc.1.0.view", "/Areas/Start/Views/Home/Index.cshtml")]
