/*
 * EF Core context for the SD area's tables: documents and their types, locations and their types,
 * files, links, the two document join tables and stored file bytes. The identifier, database
 * provider, connection string and timeout are passed unchanged to ProductDBContext.
 */
using velveLix.Areas.SD.Models;
using static velveLix.Classess.Consts;
using velveLix.Data;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace velveLix.Areas.SD.Data
{
    public class ProductContext : ProductDBContext
    {
        public ProductContext(
            string identifier,
            DatabaseProvider databaseProvider,
            string connectionString,
            int timeOut)
            : base(identifier, databaseProvider, connectionString, timeOut)
        {
        }

        public virtual DbSet<Document> Documents { get; set; }
        public virtual DbSet<DocumentType> DocumentTypes { get; set; }
        public virtual DbSet<Location> Locations { get; set; }
        public virtual DbSet<LocationType> LocationTypes { get; set; }
        public virtual DbSet<File> Files { get; set; }
        public virtual DbSet<Link> Links { get; set; }
        public virtual DbSet<DocumentFile> DocumentFiles { get; set; }
        public virtual DbSet<DocumentLink> DocumentLinks { get; set; }
        /// <summary>
        /// These rows hold raw bytes keyed by location id, not by file id.
        /// </summary>
        public virtual DbSet<FileFromDB> FileFromDBs { get; set; }    
    }
}
