namespace velveLix.ViewModels
{
    /// <summary>
    /// Klasa definiuje podstawowy model widoku
    /// </summary>
    public class DefaultVM : IDefaultVM
    {
        /// <summary>
        /// Właściwość przekazuje dane do strony odnośnie statusu operacji, komunikatu i błędu
        /// </summary>
        public readonly ResultVM ResultVM = new ResultVM();
    }
}
