/*
 * Generic contract over a BaseFields type T: a Fields getter, SetFields, and methods taking an
 * HttpRequest and an HttpResponse. The new() constraint allows new T().
 */
using velveLix.Fields;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Microsoft.Extensions.Configuration;

namespace velveLix.Services
{
    public interface IBaseService<T> where T : BaseFields, new()
    {
        T Fields { get; }

        void SetFields();
        void ReadFields(Microsoft.AspNetCore.Http.HttpRequest request);
        void WriteFields(Microsoft.AspNetCore.Http.HttpResponse response);
    }
}
