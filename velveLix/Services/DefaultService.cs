/*
 * Binds the generic base service to DefaultFields, passing the database context to it.
 */
using velveLix.Data;
using velveLix.Fields;

namespace velveLix.Services
{
    public class DefaultService : BaseService<DefaultFields>, IDefaultService, IBaseService<DefaultFields>
    {

        public DefaultService(ApplicationDbContext context) : base(context)
        {

        }
    }
}
