/*
 * Extends the list state with a current database connection key, read from the query string or
 * form and carried into links. It also holds a program type, a selection flag and a connection
 * list, none of which this class sets itself.
 */
using velveLix.Areas.Configuration.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;

namespace velveLix.Fields
{
    public class ProductFields : BaseFields
    {
        public ProgramType ProgramType;

        public string _currentDBC { get; set; }
        public string CurrentDBC {
            get
            {
                return _currentDBC;
            }
                set
            {
                _currentDBC = value;
            }
                            }
        public bool ShowDBCSelection { get; set; }
        public IList<DatabaseConnectionVM> DatabaseConnections { get; set; }

        /// <summary>
        /// The base fields are read first. CurrentDBC has no cookie fallback, so it carries over
        /// between pages only through the links that UrlGetParams builds.
        /// </summary>
        public override void ReadFields(HttpRequest request)
        {
            base.ReadFields(request);

            CurrentDBC = FromGetPostString(request, "CurrentDBC");
        }

        public override IDictionary<string, string> UrlGetParams(params NewValue[] newValues)
        {
            IDictionary<string, string> d = base.UrlGetParams(newValues);
            PrepareParameter("CurrentDBC", CurrentDBC, d, newValues);

            return d;
        }
    }
}
