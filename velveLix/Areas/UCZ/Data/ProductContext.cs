/*
 * EF Core context for the UCZ area's data: it exposes one DbSet per entity and adjusts the model
 * built by the shared ProductDBContext base. The constructor passes its arguments unchanged to
 * that base. OnModelCreating adds two relationships joined on non-primary columns and maps the
 * day-state data as keyless.
 */
using velveLix.Areas.UCZ.Models;
using static velveLix.Classess.Consts;
using Microsoft.EntityFrameworkCore;

namespace velveLix.Areas.UCZ.Data
{
    public class ProductContext : velveLix.Data.ProductDBContext
    {
        public ProductContext(string identifier, DatabaseProvider databaseProvider, string connectionString, int timeOut) 
            : base(identifier, databaseProvider, connectionString, timeOut)
        {  }

        #region DbSets

        public virtual DbSet<Commodity> Commodities { get; set; }
        public virtual DbSet<Firm> Firms { get; set; }
        public virtual DbSet<ImportCase> ImportCases { get; set; }
        public virtual DbSet<Order> Orders { get; set; }
        public virtual DbSet<ExportCase> ExportCases { get; set; }
        public virtual DbSet<ExportCaseCommodity> ExportCasesCommodities { get; set; }
        public virtual DbSet<Permission> Permissions { get; set; }
        public virtual DbSet<GuarranteCase> GuarranteCases { get; set; }
        public virtual DbSet<GuarranteCommodity> GuarranteCommodities { get; set; }
        public virtual DbSet<DataOfDay> DataOfDays { get; set; }
        public virtual DbSet<Settlement> Settlements { get; set; }
        public virtual DbSet<SettlementImportCase> SettlementImportCases { get; set; }
        #endregion

        /// <summary>
        /// Możliwość skorygowania zdefiniowanych relacji między tabelami
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Runs first so the base class's mappings exist before the changes below are applied.
            base.OnModelCreating(modelBuilder);

            // Each Commodity joins its SPRAWY principal by matching NR_PREAM_PRZYWOZOWEJ to the
            // principal's NR_SPEC_PRZYW rather than its primary key, so EF treats NR_SPEC_PRZYW as
            // an alternate key.
            modelBuilder.Entity<Commodity>()
                .HasOne(c => c.SPRAWY)
                .WithMany(s => s.Commodities)
                .HasForeignKey(s => s.NR_PREAM_PRZYWOZOWEJ)
                .HasPrincipalKey(c => c.NR_SPEC_PRZYW);

            modelBuilder.Entity<GuarranteCase>()
                .HasOne(s => s.ZABEZP_TOWARY)
                .WithMany(z => z.GuarranteCases)
                .HasForeignKey(z => z.NR_ZABEZPIECZENIA)
                .HasPrincipalKey(s => s.NR_ZABEZPIECZENIA);

            // A keyless entity is never change-tracked, so DataOfDays can be read but not
            // inserted, updated or deleted through this context.
            modelBuilder.Entity<DataOfDay>().HasNoKey();
        }
    }
}
