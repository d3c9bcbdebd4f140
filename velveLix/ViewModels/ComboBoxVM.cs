namespace velveLix.ViewModels
{
    /// <summary>
    /// ComboBoxVM to klasa służąca przekazywaniu danych to ComboBox w widokach 
    /// </summary>
    public class ComboBoxVM<T, K>
    {
        /// <summary>
        /// Parametr przechowuje Id elementu (odnosi się do klucza wartości w elemencie SelectListItem)
        /// </summary>
        public T Id { get; set; }

        /// <summary>
        /// Parametr przechowuje zawartość (odnosi się do wartości w elemencie SelectListItem)
        /// </summary>
        public K Value { get; set; }

        /// <summary>
        /// Konstruktor ustawiający pola Id oraz Value
        /// </summary>
        /// <param name="id">Id elementu</param>
        /// <param name="value">Zawartość elementu</param>
        public ComboBoxVM(T id, K value)
        {
            // Both values are stored as given without conversion. Null is accepted for reference
            // types, and the view decides how to render them.
            this.Id = id;
            this.Value = value;
        }
    }
}
