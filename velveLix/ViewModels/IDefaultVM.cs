namespace velveLix.ViewModels
{
    /// <summary>
    /// Podstawowy model widoku.
    /// </summary>
    public interface IDefaultVM
    {
    }
}
