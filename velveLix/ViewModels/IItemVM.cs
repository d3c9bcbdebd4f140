/*
 * Extends IDefaultVM with read-only string Id and DatabaseIdentifier.
 */
namespace velveLix.ViewModels
{
    public interface IItemVM : IDefaultVM
    {
        string Id { get; }
        string DatabaseIdentifier { get; }      
    }
}
