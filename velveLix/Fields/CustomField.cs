using velveLix.ViewModels;
using System.Collections.Generic;

namespace velveLix.Fields
{
    /// <summary>
    /// Dodatkowe pole wyszukiwania lub sortowania listy, odczytywane z żądania pod nazwą Name.
    /// </summary>
    public class CustomField
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string DefaultValue { get; set; }
        public string Value { get; set; }
        public CustomFieldTypes CustomFieldType { get; set; }
        public CustomFieldCategories CustomFieldCategory { get; set; }
        public int SearchMinLength { get; set; }
        public int SearchMaxLength { get; set; }

        /// <summary>
        /// Lista wartości do wyboru; bez niej pole jest zwykłym polem tekstowym.
        /// </summary>
        public List<ComboBoxVM<string, string>> AllItems { get; set; }

        public bool HasValue => !string.IsNullOrEmpty(Value);

        public int? ValueAsInt => int.TryParse(Value, out var value) ? value : (int?)null;

        /// <summary>
        /// "1" daje true, "0" false, każda inna wartość null.
        /// </summary>
        public bool? ValueAsBool => Value == "1" ? true : Value == "0" ? false : (bool?)null;
    }
}
