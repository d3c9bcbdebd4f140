/*
 * A product database context that adds firms, their authorisations and procedure permits to
 * ProductDBContext. The constructor passes identifier, provider, connection string and timeout
 * unchanged to the base, and model building links both child sets to Firm.
 */
using velveLix.Areas.BF.Models;
using static velveLix.Classess.Consts;
using velveLix.Data;
using Microsoft.EntityFrameworkCore;

namespace velveLix.Areas.BF.Data
{
    public class ProductContext : ProductDBContext
    {
        public ProductContext(string identifier, DatabaseProvider databaseProvider, string connectionString, int timeOut) : base(identifier, databaseProvider, connectionString, timeOut) { }

        public virtual DbSet<Firm> Firms { get; set; }
        public virtual DbSet<Authorization> Authorizations { get; set; }
        public virtual DbSet<ProcedurePermission> ProcedurePermissions { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The base model is built first, so the two relationships below are added on top of
            // whatever it configures.
            base.OnModelCreating(modelBuilder);

            // The relationship is keyed on GUID strings instead of integer ids, using
            // Firm.GuidFirmy as the principal key.
            modelBuilder.Entity<Authorization>().HasOne(f => f.Firma).WithMany(a => a.Authorizations).HasForeignKey(a => a.GuidFirmy).HasPrincipalKey(f => f.GuidFirmy);
            // The foreign key here is spelt GUIDFIRMY, unlike Authorization's GuidFirmy, but both
            // point at the same Firm.GuidFirmy key.
            modelBuilder.Entity<ProcedurePermission>().HasOne(f => f.Firma).WithMany(p => p.ProcedurePermissions).HasForeignKey(p => p.GUIDFIRMY).HasPrincipalKey(f => f.GuidFirmy);
        }
    }
}
