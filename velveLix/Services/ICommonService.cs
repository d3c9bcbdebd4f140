/*
 * Shared contract that exposes the ApplicationDbContext and a user id string. It also lists
 * DatabaseConnection entries for a Consts.ProgramType and plain string filters, both
 * asynchronously.
 */
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Classess;
using velveLix.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace velveLix.Services
{
    public interface ICommonService
    {
        ApplicationDbContext PrimaryContext { get; }
        string LoggerUserId { get; }
        Task<IList<DatabaseConnection>> DatabaseConnectionsAsync(Consts.ProgramType programType);
        Task<IList<string>> CustomerFiltersAsync();
    }
}
