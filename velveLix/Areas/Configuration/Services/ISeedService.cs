/*
 * Asynchronous seeding of roles, groups, users and database information.
 */
using System.Threading.Tasks;

namespace velveLix.Areas.Configuration.Services
{
    public interface ISeedService
    {
        Task SeedRolesAsync();

        Task SeedGroupsAsync();

        Task SeedUsersAsync();

        Task SeedDatabaseInfoAsync();

    }
}
