using velveLix.Fields;

namespace velveLix.Services
{
    /// <summary>
    /// Domyślny serwis określajacy wymaganą funkcjonalność serwisu działającego na poprawnej instancji kontekstu.
    /// </summary>
    public interface IDefaultService : IBaseService<DefaultFields>
    {

    }
}
