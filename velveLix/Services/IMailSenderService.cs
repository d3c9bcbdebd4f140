/*
 * One parameterless async operation whose Task carries no result value.
 */
using System.Threading.Tasks;

namespace velveLix.Services
{
    public interface IMailSenderService
    {
        Task SendMailsAsync();
    }
}
