/*
 * Entity Framework Core context for the MCS area. It exposes sets for shipments, firms,
 * acceptances, issues, statements, authorizations, BF firms and the statement dictionary, and
 * passes the identifier, provider, connection string and timeout to ProductDBContext.
 * OnModelCreating states the two Shipment-to-Firm links explicitly.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using velveLix.Data;
using velveLix.Areas.MCS.Models;

namespace velveLix.Areas.MCS.Data
{
    public class ProductContext : ProductDBContext 
    {
        public ProductContext(
            string identifier,
            velveLix.Classess.Consts.DatabaseProvider databaseProvider, 
            string connectionString, 
            int timeOut
            ) : base ( 
                identifier,  
                databaseProvider, 
                connectionString, 
                timeOut)
        {
        }

        public virtual DbSet<Shipment> Shipments { get; set; }

        public virtual DbSet<Firm> Firms { get; set; }

        public virtual DbSet<Acceptance> Acceptances { get; set; }

        public virtual DbSet<Issue> Issues { get; set; }

        public virtual DbSet<Statement> Statements { get; set; }

        public virtual DbSet<Authorization> Authorizations { get; set; }

        public virtual DbSet<BFFirm> BFFirms { get; set; }

        public virtual DbSet<StatementDictionary> StatementDictionaries { get; set; }

        /// <summary>
        /// Base configuration runs first. Shipment and Firm have two navigations to each other, so
        /// each pairing is named: Nadawca goes with Nadawca through IdNadawca, and Odbiorca goes
        /// with Odbiorca through IdOdbiorca. Convention alone cannot tell which pairs belong
        /// together.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            modelBuilder.Entity<Shipment>()
                .HasOne(x => x.Nadawca)
                .WithOne(y => y.Nadawca)
                .HasForeignKey<Shipment>(x => x.IdNadawca);

            modelBuilder.Entity<Shipment>()
                .HasOne(x => x.Odbiorca)
                .WithOne(y => y.Odbiorca)
                .HasForeignKey<Shipment>(x => x.IdOdbiorca);
        }
    }
}
