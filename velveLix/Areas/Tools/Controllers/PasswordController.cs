/*
 * Shows a password form on GET and, on a valid POST, passes the entered password to
 * Encryption.Encrypt and renders the result.
 */
using Microsoft.AspNetCore.Mvc;
using velveLix.Areas.Tools.ViewModels;

namespace velveLix.Areas.Tools.Controllers
{
    /// <summary>
    /// This controller has no Authorize attribute, so access depends on global configuration.
    /// </summary>
    [Area("Tools")]
    public class PasswordController : Controller
    {
        public PasswordController()
        {
        }

        [HttpGet]
        public IActionResult Encrypt()
        {
            return View();
        }
        [HttpPost]
        public IActionResult Encrypt(PasswordVM vm)
        {
            // Invalid input redisplays the same form with the entered model so validation messages
            // appear.
            if (!ModelState.IsValid)
            {
                return View(vm);
            }
            var vmEncrypted = new PasswordEncryptedVM
            {
                PasswordEncrypted = velveLix.Tools.Encryption.Encrypt(vm.Password)
            };
            // The result goes to the separate "Encrypted" view, not back to the form.
            return View("Encrypted", vmEncrypted);
        }
    }
}
