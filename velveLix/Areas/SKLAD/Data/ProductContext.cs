/*
 * EF Core context for the SKLAD warehouse tables. It passes its four constructor arguments
 * straight to ProductDBContext and exposes one DbSet per mapped entity. After the base model is
 * built, OnModelCreating adds two relationships that join on non-primary columns and marks one
 * entity as keyless.
 */
using velveLix.Areas.SKLAD.Models;
using static velveLix.Classess.Consts;
using velveLix.Data;
using Microsoft.EntityFrameworkCore;

namespace velveLix.Areas.SKLAD.Data
{
    public class ProductContext : ProductDBContext
    {

        public ProductContext(string identifier, DatabaseProvider databaseProvider, string connectionString, int timeOut) 
            : base(identifier, databaseProvider, connectionString, timeOut)
        { }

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

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Commodity.NR_PREAM_PRZYWOZOWEJ points at the principal's NR_SPEC_PRZYW instead of
            // its primary key, so EF Core treats NR_SPEC_PRZYW as an alternate key that must be
            // unique.
            modelBuilder.Entity<Commodity>()
                .HasOne(c => c.SPRAWY)
                .WithMany(s => s.Commodities)
                .HasForeignKey(s => s.NR_PREAM_PRZYWOZOWEJ)
                .HasPrincipalKey(c => c.NR_SPEC_PRZYW);

            // A case joins its guarantee row on the NR_ZABEZPIECZENIA text rather than on
            // GuarranteCommodity.ID, so many cases can share one number.
            modelBuilder.Entity<GuarranteCase>()
                .HasOne(s => s.ZABEZP_TOWARY)
                .WithMany(z => z.GuarranteCases)
                .HasForeignKey(z => z.NR_ZABEZPIECZENIA)
                .HasPrincipalKey(s => s.NR_ZABEZPIECZENIA);

            // DataOfDay has no key, so EF Core can query it but does not track its rows or save
            // changes to them.
            modelBuilder.Entity<DataOfDay>().HasNoKey();
        }

    }
}
