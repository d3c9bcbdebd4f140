using System.Threading.Tasks;
using velveLix.Areas.Configuration.ViewModels;

namespace velveLix.Services
{
    /// <summary>
    /// Puts a mail into the queue and returns an int result.
    /// </summary>
    public interface IMailQueueService
    {
        /// <summary>
        /// Returns the id of the queued row, or -1 when it could not be saved.
        /// </summary>
        Task<int> QueueMailAsync(MailQueueVM vm);
    }
}
