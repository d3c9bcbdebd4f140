using velveLix.Data;
using velveLix.Fields;
using Microsoft.AspNetCore.Http;

namespace velveLix.Services
{
    public abstract class BaseService<T> : IBaseService<T> where T : BaseFields, new()
    {
        protected ApplicationDbContext Context;

        public T Fields { get; }

        public BaseService(ApplicationDbContext context)
        {
            this.Context = context;
            // Fields is created before SetFields runs, so overrides can fill it.
            this.Fields = new T();

            // Virtual call from the base constructor: an override runs before the derived
            // constructor body, so the derived class's own fields are still unset.
            SetFields();
        }        

        public virtual void SetFields()
        { }

        /// <summary>
        /// Metoda ustawiająca pola obsługiwanego obiektu na podstawie zawartości żądania HTTP
        /// </summary>
        /// <param name="request">Pola z żądania HTTP</param>
        public virtual void ReadFields(HttpRequest request)
        {
            this.Fields.ReadFields(request);
        }

        /// <summary>
        /// Metoda ustawiająca odpowiedź HTTP na podstawie zawartości określonego obiektu
        /// </summary>
        /// <param name="response">Pola z odpowiedzi HTTP</param>
        public virtual void WriteFields(HttpResponse response)
        {
            this.Fields.WriteFields(response);
        }
    }
}
