/*
 * Anonymous page model for the forgot-password form; its only handler, a POST, returns 400 Bad
 * Request, so no reset code is created or mailed.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.UI.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.WebUtilities;
using velveLix.Models;

namespace velveLix.Areas.Identity.Pages.Account
{
    [AllowAnonymous]
    public class ForgotPasswordModel : PageModel
    {
        public IActionResult OnPostAsync()
        {
            return BadRequest();
        }
    }
}
