using System.ComponentModel.DataAnnotations;

namespace velveLix.ViewModels
{
    /// <summary>
    /// Klasa definiuje podstawowy model widoku
    /// </summary>
    public class ItemVM : DefaultVM, IItemVM
    {
        /// <summary>
        /// Identyfikator
        /// </summary>        
        public string Id { get; set; }

        /// <summary>
        /// Identyfikator elementu wybranej bazy danych, np. user id w bazie w innej lokalizacji
        /// </summary>        
        [Display(Name = "Baza")]
        public string DatabaseIdentifier { get; set; }

        /// <summary>
        /// Właściwość informuje o tym czy to nowy element czy nie
        /// </summary>
        public bool IsNew => string.IsNullOrEmpty(this.Id);
    }
}
