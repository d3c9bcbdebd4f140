/*
 * Holds the state of a list page (sort, paging, free-text search and named custom fields) and
 * moves it between HTTP requests and links. ReadFields fills the state from the query string, then
 * the form, and for the page size also a cookie. Custom fields must be registered through the Add
 * methods first, because only registered fields are read back. After that, PagedItems clamps the
 * paging values, the pager properties derive from them, UrlGetParams turns the state into link
 * parameters and WriteFields stores the page-size cookie.
 */
using velveLix.Classess;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace velveLix.Fields
{
    public class BaseFields
    {
        /// <summary>
        /// Holds comma-separated property paths, which SortRecords resolves against the element
        /// type and matches case-insensitively.
        /// </summary>
        public string SortField { get; set; }
        /// <summary>
        /// "d" sorts descending; anything else, including null, sorts ascending.
        /// </summary>
        public string SortOrder { get; set; }
        /// <summary>
        /// 1-based; PagedItems clamps it to between 1 and PageCount, or to 1 when there are no
        /// rows.
        /// </summary>
        public int CurrentPage { get; set; }
        /// <summary>
        /// PagedItems clamps it to the range 5 to 100 before paging.
        /// </summary>
        public int PageSize { get; set; }
        public int PageCount { get; set; }
        public int RowCount { get; set; }
        //This part is a helpers not data
        public int FirstPage => 1;
        /// <summary>
        /// Never goes below 1, so on page 1 it points back to page 1.
        /// </summary>
        public int PreviousPage => Math.Max(CurrentPage - 1, 1);
        /// <summary>
        /// Capped at PageCount: page 3 of 3 gives 3, and while PageCount is still 0 it gives 0.
        /// </summary>
        public int NextPage => Math.Min(CurrentPage + 1, PageCount);
        public int LastPage => PageCount;
        /// <summary>
        /// The 1-based index of the page's first row: page 3 at size 10 gives 21.
        /// </summary>
        public int FirstRowOnPage => (CurrentPage - 1) * PageSize + 1;
        public int PreviousRowOnPage => Math.Min(FirstRowOnPage, CurrentPage - 1);
        public int NextRowOnPage => Math.Max(CurrentPage + 1, LastRowOnPage);
        /// <summary>
        /// Capped by RowCount: page 3 at size 10 with 23 rows gives 23, not 30.
        /// </summary>
        public int LastRowOnPage => Math.Min(CurrentPage * PageSize, RowCount);

        /// <summary>
        /// Free-text search, read trimmed from the query string or form; it is null when absent or
        /// empty.
        /// </summary>
        public string Search { get; set; }
        public string SearchTitle { get; set; }
        public int SearchMinLength { get; set; }
        public int SearchMaxLength { get; set; } = Consts.DefSearchMaxLength;

        //Custom fileds
        private readonly object customFieldsLocker = new object();
        /// <summary>
        /// Keyed by field name, which is also the name of the request and link parameter. Every
        /// access goes through customFieldsLocker, and adding the same name twice throws from
        /// Dictionary.Add.
        /// </summary>
        private readonly Dictionary<string, CustomField> customFields = new Dictionary<string, CustomField>();


        private bool _showAllResults { get; set; }
        /// <summary>
        /// Setting it to true forces CurrentPage to 1. While it is true, ReadFields leaves PageSize
        /// alone and WriteFields writes no cookie, so set it before ReadFields.
        /// </summary>
        public bool ShowAllResults
        {
            get { return _showAllResults; }
            set
            {
                _showAllResults = value;
                if (_showAllResults) CurrentPage = 1;
            }
        }

        public bool ShowAdvancedSearch { get; set; }

        /// <summary>
        /// True as soon as one advanced-search custom field reports HasValue; custom search and
        /// sort fields are not considered.
        /// </summary>
        public bool DisplayValuesAdvancedSearch
        {
            get
            {
                lock (customFieldsLocker)
                {
                    foreach (var c in customFields)
                        if (c.Value.CustomFieldCategory == CustomFieldCategories.AdvancedSearch && c.Value.HasValue)
                            return true;
                    return false;
                }
            }
        }

        /// <summary>
        /// Read only from the query string; when its value is 1, ReadFields skips reading the
        /// custom fields.
        /// </summary>
        public bool ClearAdvancedSearch { get; set; }

        /// <summary>
        /// Both methods register a field with an empty default under the given name, which becomes
        /// a request parameter and must be unique.
        /// </summary>
        public void AddCustomSearch(string name, string title, CustomFieldTypes type, int minLength = 0, int maxLength = Consts.DefSearchMaxLength) => AddCustomField(name, title, type, CustomFieldCategories.CustomSearch, string.Empty, minLength, maxLength);
        public void AddAdvancedSearch(string name, string title, CustomFieldTypes type, int minLength = 0, int maxLength = Consts.DefSearchMaxLength) => AddCustomField(name, title, type, CustomFieldCategories.AdvancedSearch, string.Empty, minLength, maxLength);
        private void AddCustomField(string name, string title, CustomFieldTypes type, CustomFieldCategories customFieldCategory, string defaultValue, int minLength = 0, int maxLength = Consts.DefSearchMaxLength)
        {
            lock (customFieldsLocker)
                customFields.Add(name, new CustomField { Name = name, Title = title, CustomFieldType = type, CustomFieldCategory = customFieldCategory, DefaultValue = defaultValue, SearchMinLength = minLength, SearchMaxLength = maxLength });
        }
        /// <summary>
        /// Registers a pair of string fields named after the prefix: "Lines" gives LinesCSortField
        /// with the given default and LinesCSortOrder with a default of "a". The pair travels
        /// through requests and links like any other custom field, which gives a second sort
        /// independent of SortField.
        /// </summary>
        public void AddCustomSortOrder(string prefix, string defaultValue)
        {
            AddCustomField(prefix + "CSortField", string.Empty, CustomFieldTypes.String, CustomFieldCategories.SortOrder, defaultValue, 0, Consts.DefSearchMaxLength);
            AddCustomField(prefix + "CSortOrder", string.Empty, CustomFieldTypes.String, CustomFieldCategories.SortOrder, "a", 0, Consts.DefSearchMaxLength);
        }
        /// <summary>
        /// An unregistered prefix throws KeyNotFoundException inside GetCustomField before the null
        /// check is reached.
        /// </summary>
        public string GetCustomSort(string prefix)
        {
            var cf = GetCustomField(prefix + "CSortField");
            return cf?.Value;
        }
        public string GetCustomOrder(string prefix)
        {
            var cf = GetCustomField(prefix + "CSortOrder");
            return cf?.Value;
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for a name that was never registered.
        /// </summary>
        public CustomField GetCustomField(string name)
        {
            lock (customFieldsLocker)
                return customFields[name];
        }
        /// <summary>
        /// Returns a copy of the keys, so callers can loop over them and call GetCustomField
        /// without holding the lock.
        /// </summary>
        public List<string> CustomFieldsKeys { 
            get
            {
                lock (customFieldsLocker)
                    return customFields.Keys.ToList();
            }
        }
        public int CustomFieldCount
        {
            get
            {
                lock (customFieldsLocker)
                    return customFields.Count;
            }
        }

        /// <summary>
        /// String fields take the GET value, then the POST value, and otherwise their default. Int
        /// fields parse their default text first (empty gives null) and then take a numeric request
        /// value. If neither yields a number, Value is left as it was, so "?Qty=abc" with an empty
        /// default changes nothing. Field types other than String and Int are not read.
        /// </summary>
        private void RetrieveCustomFields(HttpRequest request)
        {
            lock (customFieldsLocker)
            {
                foreach (var cfKey in customFields.Keys)
                {
                    var cf = customFields[cfKey];
                    switch (cf.CustomFieldType)
                    {
                        case CustomFieldTypes.String: cf.Value = FromGetPostStringOrDefault(request, cfKey, cf.DefaultValue); break;
                        case CustomFieldTypes.Int:
                            int? defaultValue = null;
                            if (int.TryParse(cf.DefaultValue, out var tempDefaultValue))
                                defaultValue = tempDefaultValue;
                            int? value = FromGetPostIntOrDefault(request, cfKey, defaultValue);
                            if (value != null)
                                cf.Value = value.Value.ToString();
                            break;
                    }
                }
            }
        }


        //PAGER and SORT helpers

        protected void PrepareParameter(string name, int value, IDictionary<string, string> items, NewValue[] newValues)
        {
            // Overrides are matched by name, ignoring case. Without an override the value is added
            // only when it is positive. With one, it is added only when it parses to a positive
            // int, so an override of "" or "0" removes the parameter. Add throws if the name is
            // already present.
            var fnv = newValues?.Where(x => x.Name.ToUpper().Equals(name.ToUpper())).FirstOrDefault();
            if (fnv == null)
            {
                if (value > 0)
                    items.Add(name, value.ToString());
            }
            else
            {
                if (!string.IsNullOrEmpty(fnv.Value) && int.TryParse(fnv.Value, out var newValue))
                    if (newValue > 0)
                        items.Add(name, newValue.ToString());
            }
        }
        /// <summary>
        /// An override replaces the value even when it is empty, and an empty result is left out: a
        /// NewValue for Search with "" drops Search from the link.
        /// </summary>
        protected void PrepareParameter(string name, string value, IDictionary<string, string> items, NewValue[] newValues)
        {
            var fnv = newValues?.Where(x => x.Name.ToUpper().Equals(name.ToUpper())).FirstOrDefault();
            string newValue = fnv == null ? value : fnv.Value;
            if (!string.IsNullOrEmpty(newValue))
                items.Add(name, newValue);
        }

        public IDictionary<string, string> UrlGetParameters { get { return UrlGetParams(null); } }
        /// <summary>
        /// The built-in parameters go in first, then each custom field in key order. Pass NewValue
        /// entries to change single parameters, such as CurrentPage "2" for a pager link. A custom
        /// field that shares a built-in name makes Add throw.
        /// </summary>
        public virtual IDictionary<string, string> UrlGetParams(params NewValue[] newValues)
        {
            IDictionary<string, string> d = new Dictionary<string, string>();

            PrepareParameter("SortField", SortField, d, newValues);
            PrepareParameter("SortOrder", SortOrder, d, newValues);
            PrepareParameter("CurrentPage", CurrentPage, d, newValues);
            PrepareParameter("PageSize", PageSize, d, newValues);
            PrepareParameter("Search", Search, d, newValues);
            foreach (var cfKey in CustomFieldsKeys)
            {
                var cf = GetCustomField(cfKey);
                PrepareParameter(cf.Name, cf.Value, d, newValues);
            }
            return d;
        }
        /// <summary>
        /// Replaces every built-in field with the request's values. CurrentPage falls back to
        /// Consts.CurrentPageDefaultValue, and PageSize also checks the cookie that WriteFields
        /// writes.
        /// </summary>
        public virtual void ReadFields(HttpRequest request)
        {
            SortField = FromGetPostString(request, "SortField");
            SortOrder = FromGetPostString(request, "SortOrder");
            CurrentPage = FromGetPostIntOrDefault(request, "CurrentPage", Consts.CurrentPageDefaultValue).Value;
            if (!ShowAllResults) PageSize = FromGetPostCookieIntOrDefault(request, "PageSize", Consts.PageSizeDefaultValue).Value;

            Search = FromGetPostString(request, "Search");
            //AdvancedSearch
            ClearAdvancedSearch = FromGetIntOrDefault(request, "ClearAdvancedSearch", 0).Value == 1;
            // When reading is skipped, every custom field keeps whatever Value it already holds.
            if (!ClearAdvancedSearch)
                RetrieveCustomFields(request);
        }
        /// <summary>
        /// Stores PageSize in a cookie for later requests that do not send it; calling this after
        /// PagedItems stores the clamped size.
        /// </summary>
        public virtual void WriteFields(HttpResponse response)
        {
            if (!ShowAllResults) response.Cookies.Append("PageSize", PageSize.ToString());
        }

        #region GET POST COOKIE
        //If there is one in GET or in POST or in Cookie
        protected string FromGetPostCookieString(HttpRequest request, string name)
        {
            return FromGetPostCookieStringOrDefault(request, name, null);
        }
        /// <summary>
        /// Precedence depends on whether the key is present, not on its value. "?PageSize=" with a
        /// PageSize cookie of 50 returns the default, because the empty GET value wins and the
        /// cookie is never read.
        /// </summary>
        protected string FromGetPostCookieStringOrDefault(HttpRequest request, string name, string defaultValue)
        {
            if (InGet(request, name)) return FromGetStringOrDefault(request, name, defaultValue);
            if (InPost(request, name)) return FromPostStringOrDefault(request, name, defaultValue);
            if (InCookie(request, name)) return FromCookieStringOrDefault(request, name, defaultValue);
            return defaultValue;
        }

        protected int? FromGetPostCookieInt(HttpRequest request, string name)
        {
            return FromGetPostCookieIntOrDefault(request, name, null);
        }
        /// <summary>
        /// Same precedence; a value that is present but not numeric also gives the default instead
        /// of falling through.
        /// </summary>
        protected int? FromGetPostCookieIntOrDefault(HttpRequest request, string name, int? defaultValue)
        {
            if (InGet(request, name)) return FromGetIntOrDefault(request, name, defaultValue);
            if (InPost(request, name)) return FromPostIntOrDefault(request, name, defaultValue);
            if (InCookie(request, name)) return FromCookieIntOrDefault(request, name, defaultValue);
            return defaultValue;
        }
        #endregion

        #region GET POST
        protected string FromGetPostString(HttpRequest request, string name)
        {
            return FromGetPostStringOrDefault(request, name, null);
        }
        protected string FromGetPostStringOrDefault(HttpRequest request, string name, string defaultValue)
        {
            if (InGet(request, name)) return FromGetStringOrDefault(request, name, defaultValue);
            if (InPost(request, name)) return FromPostStringOrDefault(request, name, defaultValue);
            return defaultValue;
        }
        protected int? FromGetPostInt(HttpRequest request, string name)
        {
            return FromGetPostIntOrDefault(request, name, null);
        }
        protected int? FromGetPostIntOrDefault(HttpRequest request, string name, int? defaultValue)
        {
            if (InGet(request, name)) return FromGetIntOrDefault(request, name, defaultValue);
            if (InPost(request, name)) return FromPostIntOrDefault(request, name, defaultValue);
            return defaultValue;
        }
        #endregion

        #region GET
        protected bool InGet(HttpRequest request, string name)
        {
            return request.QueryString.HasValue && request.Query.ContainsKey(name);
        }
        protected string FromGetString(HttpRequest request, string name)
        {
            return FromGetStringOrDefault(request, name, null);
        }
        protected int? FromGetInt(HttpRequest request, string name)
        {
            return FromGetIntOrDefault(request, name, null);
        }
        /// <summary>
        /// Query[name] joins repeated keys with commas, so ?x=1&amp;x=2 gives "1,2", which then
        /// fails int parsing and yields the default.
        /// </summary>
        protected string FromGetStringOrDefault(HttpRequest request, string name, string defaultValue)
        {
            string value = request.Query[name];
            return string.IsNullOrEmpty(value) ? defaultValue : value.Trim();
        }
        protected int? FromGetIntOrDefault(HttpRequest request, string name, int? defaultValue)
        {
            string val = FromGetString(request, name);
            return int.TryParse(val, out var value) ? value : defaultValue;
        }
        #endregion

        #region POST
        /// <summary>
        /// Form is only read when the content type is a form, since reading Form on any other body
        /// throws InvalidOperationException.
        /// </summary>
        protected bool InPost(HttpRequest request, string name)
        {
            return request.HasFormContentType && request.Form.ContainsKey(name);
        }
        protected string FromPostString(HttpRequest request, string name)
        {
            return FromPostStringOrDefault(request, name, null);
        }
        protected int? FromPostInt(HttpRequest request, string name)
        {
            return FromPostIntOrDefault(request, name, null);
        }
        protected string FromPostStringOrDefault(HttpRequest request, string name, string defaultValue)
        {
            string value = request.Form[name];
            return string.IsNullOrEmpty(value) ? defaultValue : value.Trim();
        }
        protected int? FromPostIntOrDefault(HttpRequest request, string name, int? defaultValue)
        {
            string val = FromPostString(request, name);
            return int.TryParse(val, out var value) ? value : defaultValue;
        }
        #endregion

        #region COOKIE
        protected bool InCookie(HttpRequest request, string name)
        {
            return request.Cookies != null && request.Cookies.ContainsKey(name);
        }
        protected string FromCookieString(HttpRequest request, string name)
        {
            return FromCookieStringOrDefault(request, name, null);
        }
        protected int? FromCookieInt(HttpRequest request, string name)
        {
            return FromCookieIntOrDefault(request, name, null);
        }
        /// <summary>
        /// Cookies[name] yields null for a missing cookie, which becomes the default.
        /// </summary>
        protected string FromCookieStringOrDefault(HttpRequest request, string name, string defaultValue)
        {
            var value = request.Cookies[name];
            return string.IsNullOrEmpty(value) ? defaultValue : value.Trim();
        }
        protected int? FromCookieIntOrDefault(HttpRequest request, string name, int? defaultValue)
        {
            string val = FromCookieString(request, name);
            return int.TryParse(val, out var value) ? value : defaultValue;
        }
        #endregion
    }
}
