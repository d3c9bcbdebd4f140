/*
 * Contract for managing database connection entries: listing, detail lookup, saving, bulk
 * deletion, CSV export and view-model preparation, plus two connection tests.
 */
using System;
using System.Threading.Tasks;
using velveLix.Areas.Configuration.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.Services;
using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.Services
{
    public interface IDatabaseConnectionService : IDefaultService
    {
        Task<DatabaseConnectionListVM> GetListAsync(bool isExport);
        Task<DatabaseConnectionVM> GetAsync(int? id);
        Task<DatabaseConnectionVM> SaveAsync(DatabaseConnectionVM vm);
        Task<DefaultVM> DeleteManyAsync(string[] ids);
        Task<byte[]> CSVAsync();
        DatabaseConnectionVM PrepareVM(DatabaseConnectionVM vm);

        /// <summary>
        /// Each test returns a success flag with a message and takes a provider and a timeout.
        /// </summary>
        Tuple<bool, string> TestDatabaseConnection(string connectionString, DatabaseProvider databaseProvider,
            int timeOut);

        /// <summary>
        /// Takes the connection parts separately instead of a full connection string, with both
        /// password and encpassword parameters.
        /// </summary>
        Tuple<bool, string> TestDatabaseConnectionExt(string server, string name, bool windowsAuth, string username,
            string password, string encpassword, string extraProperties, DatabaseProvider databaseProvider,
            int timeOut);
    }
}
