// Stand-in for the SQL Server provider of Entity Framework Core (UseSqlServer and its CommandTimeout).
// SQL Server can't run here: the connection string is translated for PostgreSQL and the work goes to
// Npgsql, with its legacy timestamp behaviour, so DateTime columns are 'timestamp without time zone'.
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;
using StandIn.Postgres;
using System;

namespace Microsoft.EntityFrameworkCore
{
    public class SqlServerDbContextOptionsBuilder
    {
        private readonly NpgsqlDbContextOptionsBuilder _npgsql;

        internal SqlServerDbContextOptionsBuilder(NpgsqlDbContextOptionsBuilder npgsql)
        {
            _npgsql = npgsql;
        }

        public SqlServerDbContextOptionsBuilder CommandTimeout(int? commandTimeout)
        {
            _npgsql.CommandTimeout(commandTimeout);
            return this;
        }
    }

    public static class SqlServerDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString,
            Action<SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
        {
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            return optionsBuilder.UseNpgsql(PostgresConnectionString.Translate(connectionString),
                npgsql => sqlServerOptionsAction?.Invoke(new SqlServerDbContextOptionsBuilder(npgsql)));
        }
    }
}
