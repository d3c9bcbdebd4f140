namespace velveLix.ViewModels
{
    /// <summary>
    /// Lista elementów modelu widoku.
    /// </summary>
    public interface IListVM : IDefaultVM
    {
    }
}
