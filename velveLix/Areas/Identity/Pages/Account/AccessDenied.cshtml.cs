/*
 * Razor page model for the access-denied page; OnGet does no work.
 */
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace velveLix.Areas.Identity.Pages.Account
{
    public class AccessDeniedModel : PageModel
    {
        public void OnGet()
        {
        }
    }
}
