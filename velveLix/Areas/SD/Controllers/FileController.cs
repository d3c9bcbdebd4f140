/*
 * Streams one stored file to the browser as an attachment, using bytes and a name fetched through
 * IFileService, for users in SDDocumentsViewRole.
 */
using velveLix.Areas.SD.Services;
using velveLix.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using Microsoft.Net.Http.Headers;
using System.Threading.Tasks;

namespace velveLix.Areas.SD.Controllers
{
    [Authorize(Roles = "SDDocumentsViewRole")]
    [Area("SD")]
    public class FileController : ProductController<IFileService>
    {
        protected override string ViewRole { get { return "SDDocumentsViewRole"; } }


        protected override string ViewDetailsRole { get { return ViewRole; } }

        protected override string ModifyRole { get { return "Unknown"; } }

        public FileController(IFileService service) : base(service) { }




        public async Task<ActionResult> Download(int id)
        {
            var download = await Service.DownloadAsync(id);
            // A null result from the service becomes a 404 before any header is written.
            if (download == null) return NotFound();

            // FileNameStar writes the RFC 5987 filename* form, so names with non-ASCII characters
            // such as Polish letters reach the browser intact.
            ContentDispositionHeaderValue contentDisposition = new ContentDispositionHeaderValue("attachment")
            {
                FileNameStar = download.Name

            };
            this.Response.Headers.Add(HeaderNames.ContentDisposition, contentDisposition.ToString());
            // File is called without a download name, so the disposition header set above is the
            // only source of the file name.
            return File(download.Data, "application/octet-stream");
        }
    }
}
