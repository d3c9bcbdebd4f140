using System.Collections.Generic;

namespace velveLix.ViewModels
{
    /// <summary>
    /// Klasa definiuje listę elementów modelu widoku
    /// </summary>
    public class ListVM<T> : DefaultVM, IListVM where T : ItemVM, new()
    {
        /// <summary>
        /// Lista elementów do wyświetlenia na stronie
        /// </summary>
        public IList<T> Items { get; set; }

        /// <summary>
        /// Komunikat wyświetlany gdy mamy pustą listę elementów
        /// </summary>
        public string NotFoundMessage { get; set; } = "Brak danych";

        /// <summary>
        /// Items starts empty rather than null, so views can enumerate it at once and show
        /// NotFoundMessage.
        /// </summary>
        public ListVM() : base()
        {
            this.Items = new List<T>();
        }

        /// <summary>
        /// Metoda przypisuje identyfikator z otrzymanego w parametrze obiektu
        /// </summary>
        /// <param name="t">Obiekt źródłowy</param>
        public T GetItemVM(T t)
        {
            // Only Id and DatabaseIdentifier are copied; every other member keeps its default. A
            // null t throws.
            return new T()
            {
                Id = t.Id,
                DatabaseIdentifier = t.DatabaseIdentifier,
            };
        }
    }
}
