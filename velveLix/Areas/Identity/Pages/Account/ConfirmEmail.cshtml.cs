/*
 * Anonymous page model whose GET handler ignores the user id and code it receives and always
 * answers 400 Bad Request, confirming nothing.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.WebUtilities;

namespace velveLix.Areas.Identity.Pages.Account
{
    [AllowAnonymous]
    public class ConfirmEmailModel : PageModel
    {
        public IActionResult OnGetAsync(string userId, string code)
        {
            return BadRequest();
        }
    }
}
