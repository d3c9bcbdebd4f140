/*
 * Keeps a group's links to roles and database connections, and its members' Identity roles, in
 * step with one another. The two Set…Group methods rebuild the group's join collections in memory
 * and do not save them. SetUserRolesAsync reads the group's GroupRole entries and adds or removes
 * the user's roles through UserManager to match. SetAllUsersRolesAsync does this for every user
 * whose GroupId matches the group. The bool methods either return true or throw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using velveLix.Areas.Configuration.Models;
using velveLix.Data;
using velveLix.Extensions;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;

namespace velveLix.Areas.Configuration.Services
{
    public class UserGroupService : IUserGroupService
    {
        private readonly ApplicationDbContext _context;
        private readonly UserManager<ApplicationUser> _userManager;
        private readonly RoleManager<ApplicationRole> _roleManager;

        public UserGroupService(ApplicationDbContext context, UserManager<ApplicationUser> userManager, RoleManager<ApplicationRole> roleManager)
        {            
            _context = context;
            _userManager = userManager;
            _roleManager = roleManager;
        }

        public async Task<bool> SetGroupRolesAsync(Group group, IList<string> roles)
        {
            // Filtering allRoles rather than the input drops unknown names and collapses
            // duplicates: ["Admin","Admin","X"] with only Admin defined yields one GroupRole.
            var allRoles = await _roleManager.Roles.ToListAsync();
            var selectedRoles = allRoles
                .Where(m => roles.Any(n => n == m.Name))
                .ToList();
            
            // Clearing first makes the call a full replacement, so roles left out of the list are
            // unlinked.
            group.GroupRole.Clear();

            foreach (var selectedRole in selectedRoles)
            {                               
                group.GroupRole.Add(new GroupRole()
                {                    
                    Group = group,
                    ApplicationRole = selectedRole
                });
            }            
            return true;
        }

        public async Task<bool> SetGroupDatabaseConnectionsAsync(Group group, IList<int> selectedGroupDatabaseConnections)
        {
            // The clear runs before the null check, so a null list means no connections and
            // empties the group.
            group.GroupDatabaseConnection.Clear();

            if(selectedGroupDatabaseConnections == null)
            {
                return true;
            }

            var allDatabaseConnections = await _context.DatabaseConnections.ToListAsync();
            var selectedDatabaseConnections = allDatabaseConnections
                .Where(m => selectedGroupDatabaseConnections.Any(n => n == m.Id))
                .ToList();

            foreach (var selectedDatabaseConnection in selectedDatabaseConnections)
            {
                group.GroupDatabaseConnection.Add(new GroupDatabaseConnection()
                {
                    Group = group,
                    DatabaseConnection = selectedDatabaseConnection
                });
            }
            return true;
        }

        public async Task<bool> SetAllUsersRolesAsync(Group group)
        {
            var users = await _context.Users.Include(m => m.Group).Where(m => m.GroupId == group.Id).ToListAsync();
            foreach (var user in users)
            {
                await SetUserRolesAsync(user, group);
            }            
            return true;
        }

        public async Task<bool> SetUserRolesAsync(ApplicationUser user, Group group)
        {
            var allRoles = await _roleManager.Roles.ToListAsync();

            // Each GroupRole must have ApplicationRole loaded, or reading its Name fails.
            var groupRoles = group.GroupRole.Select(m => m.ApplicationRole.Name).ToList();

            IList<string> userRoles = await _userManager.GetRolesAsync(user);

            // With user roles {A,B} and group roles {B,C}, A is removed here and C added below.
            // Only names of existing roles are considered.
            var deleteRoles = allRoles.Where(m => userRoles.Contains(m.Name) && !groupRoles.Contains(m.Name)).Select(m => m.Name).ToList();
            if (deleteRoles.Count > 0)
            {
                IdentityResult result = await _userManager.RemoveFromRolesAsync(user, deleteRoles);
                if (!result.Succeeded)
                {
                    // A failed removal throws before any roles are added.
                    throw result.Errors.GetException();
                }                   
            }

            var addRoles = allRoles.Where(m => groupRoles.Contains(m.Name) && !userRoles.Contains(m.Name)).Select(m => m.Name).ToList();
            if (addRoles.Count > 0)
            {
                IdentityResult result = await _userManager.AddToRolesAsync(user, addRoles);
                if (!result.Succeeded)
                {
                    throw result.Errors.GetException();
                }                    
            }
            return true;
        }

        public async Task<IList<ApplicationRole>> GetAllRolesAsync(bool asNoTracking)
        {
            var query = _roleManager.Roles.AsQueryable();
            if (asNoTracking)
            {
                // With no tracking, the context does not track the returned roles, so later edits
                // to them are not saved through it.
                query = query.AsNoTracking();
            }            
            return await query.ToListAsync();
        }
    }
}
