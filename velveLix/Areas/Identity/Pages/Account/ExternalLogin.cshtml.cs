/*
 * Anonymous page model for external sign-in in which every handler (GET, POST, callback and
 * confirmation) ignores its parameters and returns 400 Bad Request, so no external provider flow
 * runs through this page.
 */
using System.Security.Claims;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.UI.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Logging;
using velveLix.Models;

namespace velveLix.Areas.Identity.Pages.Account
{
    [AllowAnonymous]
    public class ExternalLoginModel : PageModel
    {
        public IActionResult OnGetAsync()
        {
            return BadRequest();
        }

        public IActionResult OnPost(string provider, string returnUrl = null)
        {
            return BadRequest();
        }

        /// <summary>
        /// By Razor Pages convention this handler answers GET requests with handler=Callback,
        /// because the Async suffix is dropped when handler names are matched.
        /// </summary>
        public IActionResult OnGetCallbackAsync(string returnUrl = null, string remoteError = null)
        {
            return BadRequest();
        }

        public IActionResult OnPostConfirmationAsync(string returnUrl = null)
        {
            return BadRequest();
        }
    }
}
