using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.ViewModels
{
    /// <summary>
    /// Typed list model for database connections, adding nothing to ListVM&lt;DatabaseConnectionVM&gt;.
    /// </summary>
    public class DatabaseConnectionListVM : ListVM<DatabaseConnectionVM>
    {
    }
}
