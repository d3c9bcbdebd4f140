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
        /// Returns the int produced by queueing. Its meaning is not given here.
        /// </summary>
        Task<int> QueueMailAsync(MailQueueVM vm);
    }
}
