/*
 * Controller for the Start area that anonymous users can reach. It serves the home page, the
 * cookies page, status-code pages and the error page. Error gathers request, response, user and
 * failure details into a dictionary. That dictionary becomes the view model, and it is also queued
 * as an Exception-type mail with one "key = value" line per entry. Only a synchronous failure of
 * the queue call is caught; it is written to the console, and the error page is still returned.
 */
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Models;
using velveLix.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace velveLix.Controllers
{
    [Area(velveLix.Classess.Consts.AreaStart)]
    [AllowAnonymous]
    public class HomeController : Controller
    {
        private readonly IMailQueueService _mailQueueService;

        public HomeController(IMailQueueService mailQueueService)
        {
            _mailQueueService = mailQueueService;
        }

        public IActionResult Index()
        {
            return View();
        }

        [AllowAnonymous]
        public IActionResult Cookies()
        {
            return View();
        }

        [AllowAnonymous]
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult StatusCodePage(int code)
        {
            return View(code);
        }

        [AllowAnonymous]
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            // RequestId prefers the current Activity id and falls back to the request's trace
            // identifier.
            ErrorViewModel ErrorModel = new ErrorViewModel
            {
                RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier ?? "Unkown",
                Messages = new Dictionary<string, string>()
            };

            Dictionary<string, string> d = ErrorModel.Messages;
            d["Request.Host"] = HttpContext.Request.Host.ToString();
            d["StatusCode"] = HttpContext.Response.StatusCode.ToString();
            d["User-Agent"] = HttpContext.Request.Headers["User-Agent"].ToString();
            // RemoteIpAddress can be null, for example on in-process test hosts; the entry is then
            // left empty.
            d["RemoteIpAddress"] = HttpContext.Connection.RemoteIpAddress?.ToString();

            string uid = "Unknown";
            // For a signed-in user, the NameIdentifier claim is recorded as the uid; everyone else
            // is recorded as "Unknown".
            if (User.Identity.IsAuthenticated == true)
                uid = User.FindFirst(System.Security.Claims.ClaimTypes.NameIdentifier).Value;
            d["uid"] = uid;

            // This feature is present only when status-code-page middleware re-executed the
            // request. Otherwise, the three Original* entries are stored as null.
            var statusCodeReExecuteFeature = HttpContext.Features.Get<IStatusCodeReExecuteFeature>();
            d["OriginalPath"] = statusCodeReExecuteFeature?.OriginalPath;
            d["OriginalPathBase"] = statusCodeReExecuteFeature?.OriginalPathBase;
            d["OriginalQueryString"] = statusCodeReExecuteFeature?.OriginalQueryString;

            var exceptionHandlerFeature = HttpContext.Features.Get<IExceptionHandlerFeature>();
            // The exception text is added only when the exception-handler middleware routed the
            // request here.
            if (exceptionHandlerFeature != null)
                d["Error.Exception"] = exceptionHandlerFeature.Error.ToString();

            try
            {
                List<string> contentLines = new List<string>();
                foreach (var item in d)
                    contentLines.Add(item.Key + " = " + item.Value);
                _mailQueueService.QueueMailAsync(new MailQueueVM(velveLix.Classess.Consts.MailType.Exception, contentLines));
            }
            catch (Exception ex)
            {
                // The error is written to the console and not rethrown, so a mail queue failure
                // never replaces the error page.
                Console.WriteLine(ex.ToString());
            }
            return View(ErrorModel);
        }
    }
}
