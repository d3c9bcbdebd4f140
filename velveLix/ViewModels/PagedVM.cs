using System.Collections.Generic;

namespace velveLix.ViewModels
{
    /// <summary>
    /// Klasa definiuje model widoku dla list z wywoływaniem stronami
    /// </summary>
    /// <typeparam name="T">Obiekt w liście</typeparam>
    public class PagedVM<T> where T : class
    {
        /// <summary>
        /// Lista wyników
        /// </summary>
        public IList<T> Results { get; set; }
        
        /// <summary>
        /// Results starts as an empty list, so it is not null unless reassigned.
        /// </summary>
        public PagedVM()
        {
            Results = new List<T>();
        }
    }
}
