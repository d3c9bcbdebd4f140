/*
 * Manages stored database connection records: it lists them with a text search and advanced
 * filters, loads, creates, edits and deletes them, exports them as CSV, and builds and tests
 * connection strings. The search keys registered in SetFields are the same ones WriteFields and
 * GetListAsync look up. GetAsync and SaveAsync both finish through PrepareVM, which fills the
 * provider list for the edit form. SaveAsync writes passwords encrypted, and GetConnectionString
 * decrypts one when only the encrypted value is given. TestDatabaseConnectionExt builds a string
 * that way and hands it to TestDatabaseConnection.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.Data;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.Tools;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace velveLix.Areas.Configuration.Services
{
    public class DatabaseConnectionService : DefaultService, IDatabaseConnectionService
    {
        /// <summary>
        /// These keys tie each advanced search field registered in SetFields to its lookups in
        /// WriteFields and GetListAsync.
        /// </summary>
        private const string searchServer = "searchServer";
        private const string searchName = "searchName";
        private const string searchDatabaseProvider = "searchDatabaseProvider";

        private readonly IMapper _mapper;

        public DatabaseConnectionService(ApplicationDbContext context, IMapper mapper) : base(context)
        {
            _mapper = mapper;
        }

        public override void SetFields()
        {
            base.SetFields();

            Fields.SearchTitle = "Opis";
            Fields.ShowAdvancedSearch = true;
            Fields.AddAdvancedSearch(searchServer, "Serwer", CustomFieldTypes.String, 0, 50);
            Fields.AddAdvancedSearch(searchName, "Nazwa bazy", CustomFieldTypes.String, 0, 50);
            // The provider filter is an Int field. Its choices come from the combo filled in
            // WriteFields, whose values are the enum's integers as text.
            Fields.AddAdvancedSearch(searchDatabaseProvider, "Typ bazy danych", CustomFieldTypes.Int, 0, 50);
        }

        public override void WriteFields(HttpResponse response)
        {
            base.WriteFields(response);

            CustomField fDatabaseProvider = Fields.GetCustomField(searchDatabaseProvider);
            // The leading empty item lets the user clear the provider filter. Every other value is
            // the enum's integer as text, which GetListAsync reads back through ValueAsInt. Labels
            // use display names, unlike the ToString names in PrepareVM.
            fDatabaseProvider.AllItems = new List<ComboBoxVM<string, string>> {
                new ComboBoxVM<String, String>("", String.Empty),
                new ComboBoxVM<String, String>(((int)DatabaseProvider.Firebird).ToString(), DatabaseProvider.Firebird.GetDisplayName()),
                new ComboBoxVM<String, String>(((int)DatabaseProvider.SQLServer).ToString(), DatabaseProvider.SQLServer.GetDisplayName()),
                new ComboBoxVM<String, String>(((int)DatabaseProvider.SelteroAPI).ToString(), DatabaseProvider.SelteroAPI.GetDisplayName()),
            };
        }

        public async Task<DatabaseConnectionListVM> GetListAsync(bool isExport)
        {
            // Rows here are only read and mapped to the list model, so they are not tracked.
            var db = Context.DatabaseConnections.AsNoTracking();

            // All filters combine with AND. Each one upper-cases both sides, so a search for "srv"
            // matches a server named "SRV01".
            if (!String.IsNullOrEmpty(Fields.Search))
            {
                db = db.Where(x => x.Description.ToUpper().Contains(Fields.Search.ToUpper()));
            }

            CustomField fServer = Fields.GetCustomField(searchServer);
            if (fServer.HasValue)
            {
                db = db.Where(x => x.Server.ToUpper().Contains(fServer.Value.ToUpper()));
            }

            CustomField fName = Fields.GetCustomField(searchName);
            if (fName.HasValue)
            {
                db = db.Where(x => x.Name.ToUpper().Contains(fName.Value.ToUpper()));
            }

            CustomField fDatabaseProvider = Fields.GetCustomField(searchDatabaseProvider);
            if (fDatabaseProvider.HasValue)
            {
                // Compares the enum's integer with the integer chosen in the provider combo.
                db = db.Where(x => (int)x.DatabaseProvider == fDatabaseProvider.ValueAsInt);
            }

            // Paging takes its settings from Fields, and isExport is passed through; CSVAsync
            // passes true.
            var dbPaged = await db.PagedItemsAsync(Fields, isExport);
            var vm = new DatabaseConnectionListVM();
            _mapper.MapListVM(dbPaged, vm);

            return vm;
        }

        public async Task<DatabaseConnectionVM> GetAsync(int? id)
        {
            var vm = new DatabaseConnectionVM();

            // A null id yields a blank model for a new entry.
            if (id != null)
            {
                var PK = id.Value;

                var dbRow = await Context.DatabaseConnections.AsNoTracking()
                    .Where(m => m.Id == PK)
                    .FirstOrDefaultAsync();

                if (dbRow == null)
                {
                    // A missing row still returns a model, carrying the NotFound status, and
                    // PrepareVM still runs on it.
                    vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {PK} nie istnieje.");
                }
                else
                {
                    _mapper.Map(dbRow, vm);
                }
            }

            return PrepareVM(vm);
        }

        public async Task<DatabaseConnectionVM> SaveAsync(DatabaseConnectionVM vm)
        {
            try
            {
                // Clears any earlier status, so the result set below reflects only this save.
                vm.ResultVM.ClearResult();

                int ID = 0;
                // A missing or non-numeric Id parses to 0, so an Id of "" or "abc" creates a new
                // row instead of editing one.
                int.TryParse(vm.Id, out ID);
                if (ID == 0)
                {
                    var dbRow = _mapper.Map<DatabaseConnection>(vm);
                    // Stored encrypted, as on edit; every reader decrypts it.
                    dbRow.Password = Encryption.Encrypt(vm.Password);
                    // Windows authentication is used only by the SQL Server branch of
                    // GetConnectionString, so it is cleared for other providers.
                    if(dbRow.DatabaseProvider != DatabaseProvider.SQLServer)
                    {
                        dbRow.WindowsAuth = null;
                    }
                    // For the web API provider the URL is stored in Name, as on edit.
                    if (vm.DatabaseProvider == DatabaseProvider.SelteroAPI)
                    {
                        // This block runs after the password is encrypted above, so for this
                        // provider the password ends up null.
                        dbRow.Name = vm.Url;
                        dbRow.Username = null;
                        dbRow.Password = null;
                        dbRow.Server = "";
                        dbRow.ExtraProperties = null;
                    }
                    await Context.DatabaseConnections.AddAsync(dbRow);
                }
                else
                {
                    // Find returns a tracked entity, so the assignments below are written by the
                    // SaveChangesAsync call further down.
                    var dbRow = Context.DatabaseConnections.Find(ID);
                    if (dbRow == null)
                    {
                        vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {ID} nie istnieje.");
                        return vm;
                    }

                    dbRow.Identifier = vm.Identifier;
                    dbRow.Description = vm.Description;
                    dbRow.Name = vm.Name;
                    dbRow.Server = vm.Server;
                    dbRow.WindowsAuth = vm.WindowsAuth;
                    if (vm.DatabaseProvider != DatabaseProvider.SQLServer)
                    {
                        dbRow.WindowsAuth = null;
                    }
                    dbRow.Username = vm.Username;
                    // The password is encrypted again from the form value on every edit.
                    dbRow.Password = Encryption.Encrypt(vm.Password);
                    dbRow.ExtraProperties = vm.ExtraProperties;
                    dbRow.DatabaseProvider = vm.DatabaseProvider;
                    dbRow.CommandTimeOut = vm.CommandTimeOut;
                    dbRow.UseForWinUCZ = vm.UseForWinUCZ;
                    dbRow.UseForWinSKLAD = vm.UseForWinSKLAD;
                    dbRow.UseForBF = vm.UseForBF;
                    dbRow.UseForMCS = vm.UseForMCS;
                    dbRow.UseForSEC = vm.UseForSEC;
                    dbRow.UseForSD = vm.UseForSD;
                    dbRow.UseForSAD = vm.UseForSAD;
                    // This block runs last so it overrides the name, username, password, server
                    // and extra properties assigned above.
                    if (vm.DatabaseProvider == DatabaseProvider.SelteroAPI)
                    {
                        dbRow.Name = vm.Url;
                        dbRow.Username = null;
                        dbRow.Password = null;
                        dbRow.Server = "";
                        dbRow.ExtraProperties = null;
                    }
                }

                // One save serves both branches. An exception thrown here goes to the catch block.
                var count = await Context.SaveChangesAsync();

                vm.ResultVM.SetResult(ResultVM.StatusEnum.OK, $"Zmiany zostały zapisane.");
            }
            catch (Exception ex)
            {
                // The exception is attached to the result, and PrepareVM still runs below, so the
                // form gets its provider list back.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Wystąpił błąd podczas zapisywania zmian.", ex);
            }

            return PrepareVM(vm);
        }

        public async Task<DefaultVM> DeleteManyAsync(string[] ids)
        {
            var vm = new DefaultVM();

            try
            {
                // Ids that match no row are skipped. int.Parse throws on a non-numeric id, which
                // jumps to the catch before SaveChangesAsync, so none of the removals are saved.
                foreach (var id in ids)
                {
                    var dbRow = Context.DatabaseConnections.Find(int.Parse(id));
                    if (dbRow != null)
                    {
                        Context.DatabaseConnections.Remove(dbRow);
                    }
                }

                var count = await Context.SaveChangesAsync();

                // The wording depends on how many ids were sent, not on how many rows were
                // removed. An empty array saves nothing and gets the plural message.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.OK, ids.Count() == 1 ? "Wpis został usunięty pomyślnie." : "Wpisy zostały usunięte pomyślnie.");
            }
            catch (Exception ex)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Wystąpił błąd podczas usuwania.", ex);
            }

            return vm;
        }

        public async Task<byte[]> CSVAsync()
        {
            // Uses the same filters as the list view, with the export flag set.
            var vm = await GetListAsync(true);

            var csv = new StringBuilder();
            // Semicolon-separated with a trailing separator on every line; a text value holding a
            // separator, quote or line break is quoted.
            csv.AppendLine("ID;Opis;Serwer;Nazwa bazy;Typ bazy;Baza WinUCZ;Baza WinSkład;");

            foreach (var row in vm.Items)
            {
                // The provider is written by its enum name, and the two flags as yes/no text.
                csv.AppendLine($"{row.Id};{row.Description.ToCsvField()};{row.Server.ToCsvField()};{row.Name.ToCsvField()};{row.DatabaseProvider.ToString()};{row.UseForWinUCZ.ToYesNoText()};{row.UseForWinSKLAD.ToYesNoText()};");
            }

            // The text is encoded as UTF-8; GetBytes adds no byte order mark.
            return new UTF8Encoding().GetBytes(csv.ToString());
        }

        //INNE
        public DatabaseConnectionVM PrepareVM(DatabaseConnectionVM vm)
        {
            //ŹRODŁO DANYCH W TYPIE WYLICZENIOWYM
            if (vm.DatabaseProviderList == null)
            {
                // The list is filled only when it is null, so a list already on the model is kept.
                // Labels are the enum names from ToString, not the display names used in the
                // search combo.
                vm.DatabaseProviderList = new List<ComboBoxVM<int, string>> {
                    new ComboBoxVM<int, string>((int) DatabaseProvider.Firebird, DatabaseProvider.Firebird.ToString()),
                    new ComboBoxVM<int, string>((int) DatabaseProvider.SQLServer, DatabaseProvider.SQLServer.ToString()),
                    new ComboBoxVM<int, string>((int) DatabaseProvider.SelteroAPI, DatabaseProvider.SelteroAPI.ToString())
                    
                };
            }

            return vm;
        }

        public Tuple<bool, string> TestDatabaseConnection(string connectionString, DatabaseProvider databaseProvider, int timeOut)
        {
            try
            {
                using ProductDBContext _productDbContext = new ProductDBContext("", databaseProvider, connectionString, timeOut.InRange(1, int.MaxValue, DBTimeOutDefaultSeconds));

                // Opening and then closing the connection is the whole test. Success returns true
                // with an empty message. Any failure, including building the context, returns
                // false with the exception message.
                _productDbContext.Database.OpenConnection();
                _productDbContext.Database.CloseConnection();

                return new Tuple<bool, string>(true, "");
            }
            catch (Exception ex)
            {
                return new Tuple<bool, string>(false, ex.Message);
            }
        }

        public Tuple<bool, string> TestDatabaseConnectionExt(string server, string name, bool windowsAuth, string username, string password, string encpassword, string extraProperties, DatabaseProvider databaseProvider, int timeOut)
        {
            try
            {
                // Errors raised while building the string, such as by decryption, are caught here
                // and returned in the same form.
                var connectionString = GetConnectionString(server, name, windowsAuth, username, password, encpassword, extraProperties, databaseProvider);

                return TestDatabaseConnection(connectionString, databaseProvider, timeOut);
            }
            catch (Exception ex)
            {
                return new Tuple<bool, string>(false, ex.Message);
            }
        }

        public String GetConnectionString(String server, String name, Boolean windowsAuth, String username, String password, String encpassword, String extraProperties, DatabaseProvider databaseProvider)
        {
            // A provider that none of the branches handles gets an empty string.
            String connectionString = "";

            server = server == null ? "" : server.Trim();
            name = name == null ? "" : name.Trim();
            username = username == null ? "" : username.Trim();
            password = password == null ? "" : password.Trim();
            encpassword = encpassword == null ? "" : encpassword.Trim();
            // The plain password takes priority. The encrypted one is decrypted only when the
            // plain password trims to empty; for example, password "" with a non-empty encpassword
            // uses the decrypted value.
            if(password == "" && encpassword != "")
            {
                password = Encryption.Decrypt(encpassword);
            }
            extraProperties = extraProperties == null ? "" : extraProperties.Trim();

            // For example, server " srv ", name "db", Windows authentication off, username "u",
            // both passwords empty and extra properties "Encrypt=false" give
            // "Server=srv;Database=db;User Id=u;Encrypt=false;".
            if (databaseProvider == DatabaseProvider.SQLServer)
            {
                connectionString += "Server=" + server.Trim() + ";";
                connectionString += "Database=" + name.Trim() + ";";
                // With Windows authentication on, the username and password are left out.
                if (windowsAuth == true)
                    connectionString += "Integrated Security=SSPI;";
                else
                {
                    if (username.Length > 0)
                        connectionString += "User Id=" + username.Trim() + ";";
                    if (password.Length > 0)
                        connectionString += "password=" + password.Trim() + ";";
                }
                // Extra properties are appended exactly as given, followed by a separator.
                if (extraProperties.Length > 0)
                    connectionString += extraProperties + ";";
            }
            else if (databaseProvider == DatabaseProvider.Firebird)
            {
                // Firebird uses the DataSource and User keys and has no Windows authentication
                // branch.
                connectionString += "DataSource=" + server.Trim() + ";";
                connectionString += "Database=" + name.Trim() + ";";
                if (username.Length > 0)
                    connectionString += "User=" + username.Trim() + ";";
                if (password.Length > 0)
                    connectionString += "password=" + password.Trim() + ";";
                if (extraProperties.Length > 0)
                    connectionString += extraProperties + ";";
            }
            else if (databaseProvider == DatabaseProvider.SelteroAPI)
            {
                // For the web API provider, the name holds the URL (see SaveAsync), so the result
                // is that URL followed by ";".
                connectionString += name.Trim() + ";";
            }

            return connectionString;
        }
    }
}
