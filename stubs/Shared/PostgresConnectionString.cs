// Part of the stand-ins for SQL Server and Firebird (stubs/SqlServer, stubs/Firebird): neither server
// can run here, so their connection strings are translated into PostgreSQL (Npgsql) connection strings.
using Npgsql;
using System;
using System.Data.Common;

namespace StandIn.Postgres
{
    internal static class PostgresConnectionString
    {
        /// <summary>
        /// Keeps the keys PostgreSQL understands under their Npgsql names and drops every key that
        /// only SQL Server or Firebird knows (Integrated Security, MultipleActiveResultSets, Packet
        /// Size, Charset, Dialect, ...). "host,port" and "host/port" give Host and Port.
        /// </summary>
        public static string Translate(string connectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            var target = new NpgsqlConnectionStringBuilder();

            foreach (string key in source.Keys)
            {
                string value = Convert.ToString(source[key]);
                switch (key.Replace(" ", string.Empty).ToUpperInvariant())
                {
                    case "SERVER":
                    case "DATASOURCE":
                    case "HOST":
                    case "ADDRESS":
                        int separator = value.IndexOfAny(new[] { ',', '/' });
                        if (separator > 0)
                        {
                            target.Port = int.Parse(value.Substring(separator + 1).Trim());
                            value = value.Substring(0, separator);
                        }
                        target.Host = value.Trim();
                        break;
                    case "PORT":
                        target.Port = int.Parse(value);
                        break;
                    case "DATABASE":
                    case "INITIALCATALOG":
                        target.Database = value;
                        break;
                    case "USERID":
                    case "USER":
                    case "UID":
                    case "USERNAME":
                        target.Username = value;
                        break;
                    case "PASSWORD":
                    case "PWD":
                        target.Password = value;
                        break;
                    case "CONNECTTIMEOUT":
                    case "CONNECTIONTIMEOUT":
                    case "TIMEOUT":
                        target.Timeout = int.Parse(value);
                        break;
                }
            }

            return target.ConnectionString;
        }
    }
}
