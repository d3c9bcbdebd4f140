/*
 * Adds a read-only IsAuthorized flag to IBaseService<ProductFields>.
 */
using velveLix.Fields;

namespace velveLix.Services
{
    public interface IProductService: IBaseService<ProductFields>
    {
        bool IsAuthorized { get; }
    }
}
