using velveLix.Fields;
using velveLix.Services;

namespace velveLix.Controllers
{
    /// <summary>
    /// Bazowy kontroler.
    /// </summary>
    /// <typeparam name="T">Typ serwisu.</typeparam>
    public abstract class DefaultController<T> : BaseController<T, DefaultFields> where T : IDefaultService
    {
        /// <summary>
        /// Konstruktor kontrolera bazowego.
        /// </summary>
        /// <param name="service">Instancja serwisu.</param>
        public DefaultController(T service) : base(service) { }
    }
}
