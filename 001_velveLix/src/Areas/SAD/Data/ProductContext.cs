using static velveLix.Classess.Consts;
using velveLix.Data;

namespace velveLix.Areas.SAD.Data
{
    public class ProductContext : ProductDBContext
    {
        public ProductContext(string identifier, DatabaseProvider databaseProvider, string connectionString, int timeOut) : base(identifier, databaseProvider, connectionString, timeOut) { }
    }
}
