/*
 * Handles the sign-in page. A GET only records where to return after signing in. A POST validates
 * the form and asks the user service for the account's status and whether it is a domain account.
 * A domain account's password is checked by DomainSignIn, and the user is then signed in directly.
 * Any other account goes through Identity's password sign-in. Every failure re-renders the page
 * with one model-level error, and success redirects only to a local address.
 */
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.Services;
using velveLix.Stubs;
using static velveLix.Classess.Consts;

namespace velveLix.Areas.Identity.Pages.Account
{
    /// <summary>
    /// Logowanie identyfikatorem użytkownika i hasłem. Zalogować się może tylko aktywny użytkownik;
    /// hasło konta domenowego sprawdza domena.
    /// </summary>
    [AllowAnonymous]
    public class LoginModel : PageModel
    {
        private readonly SignInManager<ApplicationUser> _signInManager;
        private readonly IUserService _userService;

        public LoginModel(SignInManager<ApplicationUser> signInManager, IUserService userService)
        {
            _signInManager = signInManager;
            _userService = userService;
        }

        [BindProperty]
        public InputModel Input { get; set; }

        public string ReturnUrl { get; set; }

        public class InputModel
        {
            [Required(ErrorMessage = "Pole {0} jest wymagane.")]
            [Display(Name = "Identyfikator")]
            public string UserName { get; set; }

            [Required(ErrorMessage = "Pole {0} jest wymagane.")]
            [DataType(DataType.Password)]
            [Display(Name = "Hasło")]
            public string Password { get; set; }

            [Display(Name = "Zapamiętaj mnie")]
            public bool RememberMe { get; set; }
        }

        public void OnGet(string returnUrl = null)
        {
            // With no return address given, the user lands on the application root.
            ReturnUrl = returnUrl ?? Url.Content("~/");
        }

        public async Task<IActionResult> OnPostAsync(string returnUrl = null)
        {
            // Set again on POST because each request builds a new page model, and a re-rendered
            // page still needs the address.
            ReturnUrl = returnUrl ?? Url.Content("~/");
            // Missing identifier or password stops here, before any account lookup.
            if (!ModelState.IsValid)
            {
                return Page();
            }

            // Only the identifier is used here, so a blocked or missing account is reported before
            // any password is checked.
            var signIn = await _userService.UserNameSignIn(Input.UserName);
            if (signIn.Status == UserStatus.Blocked)
            {
                ModelState.AddModelError(string.Empty, "Konto użytkownika jest zablokowane.");
                return Page();
            }
            // Every status other than Active that is not Blocked falls here and gets the same
            // message.
            if (signIn.Status != UserStatus.Active)
            {
                ModelState.AddModelError(string.Empty, "Konto użytkownika nie istnieje lub zostało usunięte.");
                return Page();
            }

            if (signIn.ActiveDirectoryLogin)
            {
                if (!DomainSignIn.CheckPassword(Input.UserName, Input.Password))
                {
                    ModelState.AddModelError(string.Empty, "Domena nie potwierdziła identyfikatora i hasła.");
                    return Page();
                }
                // Signs in the user found by the key the service returned, with no Identity
                // password check; RememberMe decides whether the cookie is persistent.
                await _signInManager.SignInAsync(await _signInManager.UserManager.FindByIdAsync(signIn.Id), Input.RememberMe);
                // LocalRedirect throws for an address that is not local, so an outside ReturnUrl
                // is never followed.
                return LocalRedirect(ReturnUrl);
            }

            // With lockoutOnFailure false, failed attempts are not counted toward a lockout.
            var result = await _signInManager.PasswordSignInAsync(Input.UserName, Input.Password, Input.RememberMe, lockoutOnFailure: false);
            if (result.Succeeded)
            {
                return LocalRedirect(ReturnUrl);
            }

            // Any unsuccessful result, whether a wrong name or a wrong password, ends with this
            // same message.
            ModelState.AddModelError(string.Empty, "Nieprawidłowy identyfikator lub hasło.");
            return Page();
        }
    }
}
