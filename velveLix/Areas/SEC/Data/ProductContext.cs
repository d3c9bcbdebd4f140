/*
 * Entity Framework context for the SEC area. It adds the guarantee, guarantee-operation and
 * free-amount tables to the shared ProductDBContext. The constructor only forwards the identifier,
 * provider, connection string and timeout to the base.
 */
using Microsoft.EntityFrameworkCore;
using velveLix.Data;
using static velveLix.Classess.Consts;
using velveLix.Areas.SEC.Models;

namespace velveLix.Areas.SEC.Data
{
    public class ProductContext : ProductDBContext
    {
        public ProductContext(string identifier, DatabaseProvider databaseProvider, string connectionString, int timeOut)
            : base(identifier, databaseProvider, connectionString, timeOut)
        { }

        public virtual DbSet<Security> Securities { get; set; }

        public virtual DbSet<SecurityOperation> SecurityOperations { get; set; }

        public virtual DbSet<SecurityAmountLeft> SecurityAmountLefts { get; set; }
    }
}
