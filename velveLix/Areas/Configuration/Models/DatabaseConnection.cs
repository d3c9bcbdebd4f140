/*
 * Stores the settings for one external database and builds a provider-specific connection string
 * from them on read. ConnectionString trims the server, name, credential and extra-property
 * values, then writes SQL Server or Firebird key=value pairs; for any other provider it returns an
 * empty string. The UseFor flags and the link rows to groups are stored alongside these settings,
 * but ConnectionString does not read them.
 */
using static velveLix.Classess.Consts;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace velveLix.Areas.Configuration.Models
{
    [Table("EHS_DatabaseConnections")]
    public class DatabaseConnection
    {
        [Key]
        public int Id { get; set; }

        public string Description { get; set; }

        [Required]
        public string Identifier { get; set; }

        [Required]
        public string Server { get; set; }

        [Required]
        public string Name { get; set; }

        /// <summary>
        /// Nullable; ConnectionString treats null as false.
        /// </summary>
        public bool? WindowsAuth { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string ExtraProperties { get; set; }

        [Required]
        public int CommandTimeOut { get; set; }

        [Required]
        public DatabaseProvider DatabaseProvider { get; set; }
        
        public bool UseForWinUCZ { get; set; }
        
        public bool UseForWinSKLAD { get; set; }

        public bool UseForBF { get; set; }

        public bool UseForMCS { get; set; }

        public bool UseForSEC { get; set; }

        public bool UseForSD { get; set; }

        public bool UseForSAD { get; set; }

        public virtual IList<GroupDatabaseConnection> GroupDatabaseConnection { get; set; }

        /// <summary>
        /// Example: SQLServer with Server " srv ", Name "db" and WindowsAuth true gives
        /// Server=srv;Database=db;Integrated Security=SSPI; with the values trimmed.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                StringBuilder connectionString = new StringBuilder();
                // A null Server or Name becomes empty text, so the Server= and Database= pairs are
                // still written, with empty values.
                string server = Server != null ? Server.Trim() : "";
                string name = Name != null ? Name.Trim() : "";
                bool windowsAuth = WindowsAuth.GetValueOrDefault();
                // Credentials and extra properties stay null when unset, and the IsNullOrEmpty
                // checks below then leave out their pairs.
                string username = Username != null ? Username.Trim() : null;
                string password = Password != null ? Password.Trim() : null;
                string extraProperties = ExtraProperties != null ? ExtraProperties.Trim() : null;

                if (DatabaseProvider == DatabaseProvider.SQLServer)
                {
                    connectionString.Append("Server=" + server + ";");
                    connectionString.Append("Database=" + name + ";");
                    // When Windows authentication is on, Username and Password are ignored even if
                    // they are filled.
                    if (windowsAuth)
                        connectionString.Append("Integrated Security=SSPI;");
                    else
                    {
                        if (!string.IsNullOrEmpty(username))
                            connectionString.Append("User Id=" + username + ";");
                        if (!string.IsNullOrEmpty(password))
                            connectionString.Append("Password=" + password + ";");
                    }
                    // Extra properties go last and are appended exactly as stored, with no
                    // separator added after them, so they must already be in key=value; form.
                    if (!string.IsNullOrEmpty(extraProperties))
                        connectionString.Append(extraProperties);
                }
                else if (DatabaseProvider == DatabaseProvider.Firebird)
                {
                    // Firebird uses the DataSource and User keys and has no integrated-security
                    // branch, so WindowsAuth has no effect here.
                    connectionString.Append("DataSource=" + server + ";");
                    connectionString.Append("Database=" + name + ";");
                    if (!string.IsNullOrEmpty(username))
                        connectionString.Append("User=" + username + ";");
                    if (!string.IsNullOrEmpty(password))
                        connectionString.Append("Password=" + password + ";");
                    if (!string.IsNullOrEmpty(extraProperties))
                        connectionString.Append(extraProperties);
                }
                // The result is empty when DatabaseProvider is neither SQLServer nor Firebird.
                return connectionString.ToString();
            }
        }
    }
}
