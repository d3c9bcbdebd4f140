namespace velveLix.Fields
{
    /// <summary>
    /// Nowa wartość parametru adresu, zastępująca bieżącą wartość pola o nazwie Name.
    /// </summary>
    public class NewValue
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public NewValue()
        { }

        public NewValue(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }
    }
}
