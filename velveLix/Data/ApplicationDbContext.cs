/*
 * Entity Framework context of the main database, built on the Identity tables, with user groups
 * and their links to roles and to product database connections. The service container builds it
 * with ready options, or it is built directly from an encrypted connection string, in which case
 * OnConfiguring decrypts the string and selects SQL Server. OnModelCreating adds the composite
 * keys and relations for the join entities.
 */
using velveLix.Areas.Configuration.Models;
using velveLix.Extensions;
using velveLix.Models;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace velveLix.Data
{
    /// <summary>
    /// Główna baza programu: użytkownicy, grupy, role, bazy danych produktów, adresy e-mail,
    /// filtry zleceniodawców i kolejka wiadomości.
    /// </summary>
    public class ApplicationDbContext : IdentityDbContext<ApplicationUser, ApplicationRole, string>
    {
        /// <summary>
        /// Set only by the string constructor; it stays null when the options come from the
        /// container.
        /// </summary>
        private readonly string _connectionString;

        public DbSet<Group> Groups { get; set; }
        public DbSet<DatabaseConnection> DatabaseConnections { get; set; }
        public DbSet<MailAddress> MailAddresses { get; set; }
        public DbSet<CustomerFilter> CustomerFilters { get; set; }
        public DbSet<ApplicationUser> ApplicationUsers { get; set; }
        public DbSet<MailQueue> MailQueues { get; set; }
        public DbSet<DatabaseInfo> DatabaseInfo { get; set; }

        public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options) : base(options)
        { }

        /// <summary>
        /// Połączenie poza kontenerem usług; hasło w connectionString jest zaszyfrowane, tak jak
        /// w konfiguracji.
        /// </summary>
        public ApplicationDbContext(string connectionString)
        {
            _connectionString = connectionString;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // IsConfigured is true when options were supplied, so contexts built by the container
            // skip this. The string is decrypted only here, right before use.
            if (!optionsBuilder.IsConfigured && _connectionString != null)
            {
                optionsBuilder.UseSqlServer(_connectionString.DecryptConnectionString());
            }
        }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            // The base call must come first: it maps the Identity tables, and the lines below
            // build on its ApplicationUser and ApplicationRole entities.
            base.OnModelCreating(builder);

            // The composite key allows each group-role pair only once; a second row with the same
            // pair conflicts.
            builder.Entity<GroupRole>().HasKey(x => new { x.GroupId, x.ApplicationRoleId });
            builder.Entity<GroupRole>().HasOne(x => x.Group).WithMany(x => x.GroupRole).HasForeignKey(x => x.GroupId);
            builder.Entity<GroupRole>().HasOne(x => x.ApplicationRole).WithMany(x => x.GroupRoles).HasForeignKey(x => x.ApplicationRoleId);

            // The same rule applies to group and database connection pairs.
            builder.Entity<GroupDatabaseConnection>().HasKey(x => new { x.GroupId, x.DatabaseConnectionId });
            builder.Entity<GroupDatabaseConnection>().HasOne(x => x.Group).WithMany(x => x.GroupDatabaseConnection).HasForeignKey(x => x.GroupId);
            builder.Entity<GroupDatabaseConnection>().HasOne(x => x.DatabaseConnection).WithMany(x => x.GroupDatabaseConnection).HasForeignKey(x => x.DatabaseConnectionId);

            // A user and a customer filter each point to one group through GroupId.
            builder.Entity<ApplicationUser>().HasOne(x => x.Group).WithMany(x => x.User).HasForeignKey(x => x.GroupId);
            builder.Entity<CustomerFilter>().HasOne(x => x.Group).WithMany(x => x.Customer).HasForeignKey(x => x.GroupId);

            // The database fills Created when an insert leaves it at its CLR default, so queued
            // mails get the server's time.
            builder.Entity<MailQueue>().Property(x => x.Created).HasDefaultValueSql("CURRENT_TIMESTAMP");
        }
    }
}
