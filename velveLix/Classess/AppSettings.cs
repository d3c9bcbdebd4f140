/*
 * Holds typed settings bound from configuration: database and session timeouts, password rules,
 * outgoing mail, NetGuard values and a server proxy. The SMTP password stays encrypted in
 * configuration and is decrypted only when PasswordDecrypted is read.
 */
using velveLix.Tools;
using System.Collections.Generic;

namespace velveLix.Classess
{
    /// <summary>
    /// Ustawienia aplikacji wczytywane z głównej sekcji konfiguracji (appsettings.json).
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// The units are in the names: seconds for the two database timeouts and minutes for the
        /// session.
        /// </summary>
        public int DBCommandTimeoutSeconds { get; set; }

        public int DBMigrationTimeoutSeconds { get; set; }

        public int SessionTimeoutMinutes { get; set; }

        public PasswordPolicySettings PasswordPolicy { get; set; }

        /// <summary>
        /// Opis reguł hasła pokazywany użytkownikowi przy jego zmianie.
        /// </summary>
        public List<string> PasswordPolicyDescription { get; set; }

        public SmtpServerSettings SmtpServer { get; set; }

        public NetGuardSettings NetGuard { get; set; }

        public ServerProxySettings ServerProxy { get; set; }
    }

    /// <summary>
    /// Password requirements. RequiredLength and RequiredUniqueChars are character counts; the
    /// other properties each switch a single rule on.
    /// </summary>
    public class PasswordPolicySettings
    {
        public bool RequireDigit { get; set; }
        public int RequiredLength { get; set; }
        public int RequiredUniqueChars { get; set; }
        public bool RequireLowercase { get; set; }
        public bool RequireNonAlphanumeric { get; set; }
        public bool RequireUppercase { get; set; }
    }

    public class SmtpServerSettings
    {
        public string Server { get; set; }
        public int Port { get; set; }
        public string FromEMail { get; set; }
        public string FromDisplay { get; set; }
        public string UserName { get; set; }

        /// <summary>
        /// Hasło zaszyfrowane (velveLix ENCRYPT).
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Decrypt runs on every read. A null or empty password is returned as is, without calling
        /// it.
        /// </summary>
        public string PasswordDecrypted => string.IsNullOrEmpty(Password) ? Password : Password.Decrypt();

        public bool UseSSL { get; set; }
    }

    public class NetGuardSettings
    {
        public string LicenseNo { get; set; }
        /// <summary>
        /// A value in seconds, like the database timeouts.
        /// </summary>
        public int TimeoutSeconds { get; set; }
    }

    public class ServerProxySettings
    {
        public string Ip { get; set; }
        /// <summary>
        /// Port is nullable, so a value missing from configuration stays null instead of becoming
        /// 0.
        /// </summary>
        public int? Port { get; set; }
    }
}
