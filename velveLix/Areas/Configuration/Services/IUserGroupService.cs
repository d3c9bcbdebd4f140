/*
 * Assigns roles and database connections to a group and sets user roles from a group, for one user
 * or for all, with each setter returning a success flag. GetAllRolesAsync lists roles, optionally
 * without tracking.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using velveLix.Areas.Configuration.Models;

namespace velveLix.Areas.Configuration.Services
{
    public interface IUserGroupService
    {
        Task<bool> SetGroupRolesAsync(Group group, IList<string> roles);
        Task<bool> SetGroupDatabaseConnectionsAsync(Group group, IList<int> selectedGroupDatabaseConnections);
        Task<bool> SetAllUsersRolesAsync(Group group);
        Task<bool> SetUserRolesAsync(ApplicationUser user, Group group);
        Task<IList<ApplicationRole>> GetAllRolesAsync(bool asNoTracking);
    }
}
