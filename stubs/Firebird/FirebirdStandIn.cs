// Stand-in for the Firebird provider of Entity Framework Core (UseFirebird and its CommandTimeout).
// No such provider is served and no Firebird server runs here: the connection string is translated
// for PostgreSQL and the work goes to Npgsql, with its legacy timestamp behaviour.
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;
using StandIn.Postgres;
using System;

namespace Microsoft.EntityFrameworkCore
{
    public class FirebirdDbContextOptionsBuilder
    {
        private readonly NpgsqlDbContextOptionsBuilder _npgsql;

        internal FirebirdDbContextOptionsBuilder(NpgsqlDbContextOptionsBuilder npgsql)
        {
            _npgsql = npgsql;
        }

        public FirebirdDbContextOptionsBuilder CommandTimeout(int? commandTimeout)
        {
            _npgsql.CommandTimeout(commandTimeout);
            return this;
        }
    }

    public static class FirebirdDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseFirebird(this DbContextOptionsBuilder optionsBuilder, string connectionString,
            Action<FirebirdDbContextOptionsBuilder> firebirdOptionsAction = null)
        {
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            return optionsBuilder.UseNpgsql(PostgresConnectionString.Translate(connectionString),
                npgsql => firebirdOptionsAction?.Invoke(new FirebirdDbContextOptionsBuilder(npgsql)));
        }
    }
}
