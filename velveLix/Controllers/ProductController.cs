/*
 * Base for product controllers that use ProductFields. It changes the edit-button defaults: top
 * buttons shown, bottom buttons hidden. Before every action, it checks the service's IsAuthorized.
 */
using velveLix.Classess;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace velveLix.Controllers
{
    /// <summary>
    /// Bazowy kontroler produktu Seltero.
    /// </summary>
    /// <typeparam name="T">Typ serwisu.</typeparam>
    public abstract class ProductController<T> : BaseController<T, ProductFields> where T : IProductService
    {
        public ProductController(T service) : base(service)
        {
            DisplayTopButtonsInEdit = true;
            DisplayBottomButtonsInEdit = false;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // Setting context.Result ends the request with a redirect to the NetGuard status page.
            // The base step is skipped, so role flags are not set and request fields are not read.
            if (!Service.IsAuthorized)
                context.Result = new RedirectResult("/Configuration/NetGuard/Status");
            else
                base.OnActionExecuting(context);
        }
    }
}
