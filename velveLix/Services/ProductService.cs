/*
 * Base service for product pages that read from one of several configured product databases.
 * ReadFields picks the current database connection from the request fields and builds a product
 * context for it, chosen by program type. IsError then checks that context before a page uses it.
 * AllProductContexts yields one context per configured connection for pages that span every
 * database. Reflection helpers read Display and DisplayFormat attributes, following dotted
 * property paths, to produce headers, CSV headings and date formats.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.Configuration.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.Data;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace velveLix.Services
{
    public class ProductService : BaseService<ProductFields>, IProductService
    {
        #region Properties

        #region Protected

        protected readonly ICommonService _commonService;

        private INetGuardService _netGuardService { get; }

        /// <summary>
        /// Set only by ReadFields, and only when database selection or all-results mode is on.
        /// Otherwise it stays null, which IsError&lt;T&gt; reports as an unconfigured database.
        /// </summary>
        protected ProductDBContext ProductDBContext { get; private set; }

        #endregion Protected

        #endregion Properties

        #region Constructors

        public ProductService(ICommonService commonService, INetGuardService netGuardService) : base(commonService.PrimaryContext)
        {
            _commonService = commonService;
            _netGuardService = netGuardService;
        }

        #endregion Constructors

        #region Methods

        #region Public

        /// <summary>
        /// Always true for this class.
        /// </summary>
        public bool IsAuthorized => true;

        /// <summary>
        /// Returns null when the current product context exists, is supported and can connect;
        /// otherwise it returns a new view model of type T that carries the error. A failed
        /// connection is thrown and caught below, so the message names Fields.CurrentDBC and
        /// includes the exception.
        /// </summary>
        protected T IsError<T>() where T : DefaultVM, new()
        {
            try
            {
                #region Bazy danych produktów

                if (ProductDBContext == null)
                {
                    T vm = new T();
                    vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Baza danych nie została skonfigurowana!");
                    return vm;
                }

                if (!ProductDBContext.IsSupported)
                {
                    T vm = new T();
                    vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Typ bazy danych nie jest obsługiwany!");
                    return vm;
                }

                if (!ProductDBContext.CanConnect)
                {
                    throw new Exception("Błąd połączenia!");
                }

                #endregion Bazy danych produktów

                return null;
            }
            catch (Exception ex)
            {
                T vm = new T();
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Błąd podczas łączenia z bazą danych " + Fields.CurrentDBC + "!", ex);
                return vm;
            }
        }

        /// <summary>
        /// Per-database check for pages that span several databases. It appends an HTML error line
        /// naming the context's identifier to the shared view model and returns true, keeping
        /// messages already added for other databases.
        /// </summary>
        protected bool IsError(ProductDBContext context, DefaultVM vm)
        {
            string identifier = "<b>" + context.Identifier + "</b>";

            if (!context.IsSupported)
            {
                vm.ResultVM.MessageItems.Add($"<span class=\"text-danger\">Baza {identifier} nie jest obsługiwana!</span>");
                return true;
            }

            if (!context.CanConnect)
            {
                vm.ResultVM.MessageItems.Add($"<span class=\"text-danger\">Brak połączenia z bazą {identifier}!</span>");
                return true;
            }

            return false;
        }

        /// <summary>
        /// An empty value passes only when allowEmpty is set, whatever minLength is. A non-empty
        /// value needs a length from minLength to maxLength inclusive; for example, with 3 and 10,
        /// "ab" fails, "abc" passes and an 11-character value fails.
        /// </summary>
        protected bool CheckSearchField(string value, int minLength, int maxLength, bool allowEmpty = false)
        {
            if (string.IsNullOrEmpty(value) && !allowEmpty)
            {
                return false;
            }
            else if (string.IsNullOrEmpty(value) && allowEmpty)
            {
                return true;
            }

            if (string.IsNullOrEmpty(value) && minLength > 0)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(value) && value.Length < minLength)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(value) && value.Length > maxLength)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The base class must read the fields first, because the selection flags, program type and
        /// current identifier used below come from them.
        /// </summary>
        public override void ReadFields(HttpRequest request)
        {
            base.ReadFields(request);

            if (Fields.ShowDBCSelection || Fields.ShowAllResults)
            {
                // This list has to be filled before CurrentDatabaseConnectionFixedAsync runs,
                // because that getter falls back to its first entry.
                Fields.DatabaseConnections = PrepareDatabaseConnections();

                // Blocks on the lookup. A null result keeps the first listed identifier as current
                // and leaves ProductDBContext null.
                DatabaseConnection dc = CurrentDatabaseConnectionFixedAsync.Result;
                Fields.CurrentDBC = dc?.Identifier ?? Fields.DatabaseConnections[0].Identifier;

                ProductDBContext = CreateContext(dc);
            }
        }

        /// <summary>
        /// Lazy iterator: connections are fetched only when enumeration starts, and enumerating
        /// twice builds new contexts.
        /// </summary>
        protected IEnumerable<ProductDBContext> AllProductContexts()
        {
            var databaseConnections = _commonService.DatabaseConnectionsAsync(Fields.ProgramType).Result;

            foreach (DatabaseConnection dc in databaseConnections)
            {
                yield return CreateContext(dc);
            }
        }

        /// <summary>
        /// Maps the program type to its area's context class and decrypts the stored connection
        /// string for it. A null connection gives a null context, and an unlisted program type
        /// throws NotSupportedException.
        /// </summary>
        private ProductDBContext CreateContext(DatabaseConnection dc)
        {
            if (dc == null)
            {
                return null;
            }

            switch (Fields.ProgramType)
            {
                #region SAD

                case ProgramType.SAD:
                    return new Areas.SAD.Data.ProductContext(dc.Identifier, dc.DatabaseProvider, dc.ConnectionString.DecryptConnectionString(), dc.CommandTimeOut);

                #endregion SAD

                #region SD

                case ProgramType.SD:
                    return new Areas.SD.Data.ProductContext(dc.Identifier, dc.DatabaseProvider, dc.ConnectionString.DecryptConnectionString(), dc.CommandTimeOut);

                #endregion SD

                #region BF

                case ProgramType.BF:
                    return new Areas.BF.Data.ProductContext(dc.Identifier, dc.DatabaseProvider, dc.ConnectionString.DecryptConnectionString(), dc.CommandTimeOut);

                #endregion BF

                #region MCS

                case ProgramType.MCS:
                    return new Areas.MCS.Data.ProductContext(dc.Identifier, dc.DatabaseProvider, dc.ConnectionString.DecryptConnectionString(), dc.CommandTimeOut);

                #endregion MCS

                #region UCZ

                case ProgramType.WinUCZ:
                    return new Areas.UCZ.Data.ProductContext(dc.Identifier, dc.DatabaseProvider, dc.ConnectionString.DecryptConnectionString(), dc.CommandTimeOut);

                #endregion UCZ

                #region SKLAD

                case ProgramType.WinSKLAD:
                    return new Areas.SKLAD.Data.ProductContext(dc.Identifier, dc.DatabaseProvider, dc.ConnectionString.DecryptConnectionString(), dc.CommandTimeOut);

                #endregion SKLAD

                case ProgramType.SEC:
                    return new Areas.SEC.Data.ProductContext(dc.Identifier, dc.DatabaseProvider, dc.ConnectionString.DecryptConnectionString(), dc.CommandTimeOut);

                default:
                    throw new NotSupportedException($"{Fields.ProgramType} is not supported!");
            }
        }

        #endregion Public

        #region Private

        private async Task<DatabaseConnection> GetDatabaseConnectionAsync(string identifier)
        {
            // Returns the first connection whose identifier matches exactly, or null.
            return await Context.DatabaseConnections.Where(x => x.Identifier == identifier).FirstOrDefaultAsync();
        }

        private IList<DatabaseConnectionVM> PrepareDatabaseConnections()
        {
            List<DatabaseConnectionVM> result = new List<DatabaseConnectionVM>();
            IList<DatabaseConnection> list = _commonService.DatabaseConnectionsAsync(Fields.ProgramType).Result;

            foreach (var dc in list.OrderBy(x => x.Identifier))
            {
                result.Add(new DatabaseConnectionVM() { Identifier = dc.Identifier });
            }

            // Keeps the list non-empty so that index 0 is valid for the fallbacks in ReadFields
            // and CurrentDatabaseConnectionFixedAsync; the placeholder identifier is then looked
            // up like any other.
            if (result.Count == 0)
            {
                result.Add(new DatabaseConnectionVM() { Identifier = "Brak" });
            }

            return result;
        }

        #endregion Private

        #region Protected

        /// <summary>
        /// Resolves Fields.CurrentDBC against the listed connections and falls back to the first
        /// one when the value is empty or not listed. For example, with list [A, B], "B" loads B,
        /// while "C" or "" loads A.
        /// </summary>
        private Task<DatabaseConnection> CurrentDatabaseConnectionFixedAsync
        {
            get
            {
                if (string.IsNullOrEmpty(Fields.CurrentDBC))
                {
                    return GetDatabaseConnectionAsync(Fields.DatabaseConnections[0].Identifier);
                }

                var cc = Fields.DatabaseConnections.Where(x => x.Identifier == Fields.CurrentDBC).FirstOrDefault();
                if (cc == null)
                {
                    cc = Fields.DatabaseConnections[0];
                }

                return GetDatabaseConnectionAsync(cc.Identifier);
            }
        }

        /// <summary>
        /// Follows a dotted path to its last property and returns that property's DisplayFormat
        /// string. It defaults to a year-month-day date format when the property or the attribute
        /// is missing.
        /// </summary>
        protected string GetDataFormatString(Type typ, string nazwaPola)
        {
            GetLastProperty(ref typ, ref nazwaPola);

            PropertyInfo pi = typ.GetProperty(nazwaPola);
            if (pi == null)
            {
                return "{0:yyyy-MM-dd}";
            }

            DisplayFormatAttribute atrybut = (DisplayFormatAttribute)pi.GetCustomAttributes(typeof(DisplayFormatAttribute), true)
               .FirstOrDefault();

            if (atrybut != null)
            {
                return atrybut.DataFormatString;
            }
            else
            {
                return "{0:yyyy-MM-dd}";
            }
        }

        /// <summary>
        /// Header text for a property path: the Display name when present, otherwise the bare last
        /// segment, and "?" when the property cannot be found.
        /// </summary>
        protected string GetPropertyDisplayName(Type typ, string nazwaPola)
        {
            GetLastProperty(ref typ, ref nazwaPola);

            PropertyInfo pi = typ.GetProperty(nazwaPola);
            if (pi == null)
            {
                return "?";
            }

            DisplayAttribute atrybut = (DisplayAttribute)pi.GetCustomAttributes(typeof(DisplayAttribute), true)
               .FirstOrDefault();

            if (atrybut != null)
            {
                return atrybut.Name;
            }
            else
            {
                return nazwaPola;
            }
        }

        /// <summary>
        /// Walks every segment but the last, moving typ to each segment's property type, so both
        /// ref arguments end at the final segment. For Order and "Customer.Address.City", typ ends
        /// as the Address property's type and nazwaPola as "City". Every segment before the last
        /// must name a property of the type reached so far.
        /// </summary>
        protected void GetLastProperty(ref Type typ, ref string nazwaPola)
        {
            if (!nazwaPola.Contains("."))
            {
                return;
            }

            var pola = nazwaPola.Split(".");
            for (int i = 0; i < pola.Length - 1; i++)
            {
                var pi = typ.GetProperty(pola[i]);
                typ = pi.PropertyType;
                nazwaPola = pola[i + 1];
            }
        }

        /// <summary>
        /// Each header is followed by a semicolon, including the last one: ["Name", "Date"] with no
        /// Display attributes yields "Name;Date;".
        /// </summary>
        protected string GetHeadListForCSV(Type typ, List<string> lista)
        {
            StringBuilder result = new StringBuilder();
            foreach (var item in lista)
            {
                result.Append(GetPropertyDisplayName(typ, item) + ";");
            }
            return result.ToString();
        }

        #endregion Protected

        #endregion Methods
    }
}
