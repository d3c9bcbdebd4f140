/*
 * Exposes two sets, SADDocuments and SADSets, through the shared ProductDBContext; the constructor
 * passes its identifier, provider, connection string and timeout on to the base context unchanged.
 */
using velveLix.Areas.SAD.Models;
using static velveLix.Classess.Consts;
using velveLix.Data;
using Microsoft.EntityFrameworkCore;

namespace velveLix.Areas.SAD.Data
{
    /// <summary>
    /// Tables of the SAD program: declarations and their sets.
    /// </summary>
    public class ProductContext : ProductDBContext
    {
        public ProductContext(string identifier, DatabaseProvider databaseProvider, string connectionString, int timeOut) : base(identifier, databaseProvider, connectionString, timeOut) { }

        public virtual DbSet<SADDocument> SADDocuments { get; set; }
        public virtual DbSet<SADSet> SADSets { get; set; }
    }
}
