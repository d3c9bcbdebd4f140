/*
 * Brings the database to the state the program expects: roles that match the program's role list,
 * an administrators group holding every role, an administrator account in that group, and one
 * stored database GUID. The first three methods must run in order, because SeedGroupsAsync reads
 * the roles SeedRolesAsync leaves and SeedUsersAsync needs the group SeedGroupsAsync creates. Each
 * method first looks for existing rows, so repeat runs update or skip them instead of adding
 * duplicates.
 */
using velveLix.Areas.Configuration.Models;
using velveLix.Data;
using velveLix.Models;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using NetCore.AutoRegisterDi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace velveLix.Areas.Configuration.Services
{
    [RegisterAsTransient]
    public class SeedService : ISeedService
    {
        private readonly ApplicationDbContext _context;
        private readonly UserManager<ApplicationUser> _userManager;
        private readonly RoleManager<ApplicationRole> _roleManager;
        private readonly IUserGroupService _userGroupService;
        public SeedService(
            ApplicationDbContext context,
            UserManager<ApplicationUser> userManager,
            RoleManager<ApplicationRole> roleManager,
            IUserGroupService userGroupService)
        {
            _context = context;
            _userManager = userManager;
            _roleManager = roleManager;
            _userGroupService = userGroupService;
        }
        public async Task SeedRolesAsync()
        {
            // The program's role list is the reference: stored roles missing from it are deleted,
            // and its order sets each role's OrderNo.
            var programRoles = ApplicationRole.GetRoles();
            var currentRoles = await _roleManager.Roles.ToListAsync();
            //usuwamy nieistniejące
            foreach (var role in currentRoles)
            {
                // A stored role is kept if its Name matches a program role; a changed Section is
                // updated below, so the role keeps its user and group assignments.
                if (programRoles.Where(x => x.Name == role.Name).FirstOrDefault() == null)
                {
                    await _roleManager.DeleteAsync(role);
                }
            }
            //dodajemy i aktualizujemy istniejące
            for (var i = 0; i < programRoles.Count(); i++)
            {
                // The loop index becomes OrderNo, so the third role in the list gets OrderNo 2.
                var role = programRoles[i];
                var isRoleExists = await _roleManager.RoleExistsAsync(role.Name);
                if (!isRoleExists)
                {
                    // RoleManager saves the new role at once. The comparisons below only change
                    // tracked properties, which the SaveChangesAsync at the end writes.
                    await _roleManager.CreateAsync(new ApplicationRole { Name = role.Name, Section = role.Section, Description = role.Description, OrderNo = i });
                }
                else
                {
                    var existingRole = await _roleManager.Roles.Where(x => x.Name == role.Name).FirstOrDefaultAsync();
                    if (existingRole.Description != role.Description)
                    {
                        existingRole.Description = role.Description;
                    }
                    if (existingRole.Section != role.Section)
                    {
                        existingRole.Section = role.Section;
                    }
                    if (existingRole.OrderNo != i)
                    {
                        existingRole.OrderNo = i;
                    }
                }
            }
            // Persists the Description, Section and OrderNo changes, since created and deleted
            // roles were already saved by RoleManager.
            await _context.SaveChangesAsync();
        }
        public async Task SeedGroupsAsync()
        {
            // Reads the role names as SeedRolesAsync left them, so the group is given every role
            // that currently exists.
            var roles = await _roleManager.Roles.Select(x => x.Name).ToListAsync();
            var group = await _context.Groups
                .Include(m => m.GroupRole)
                .Where(m => m.Name == "Administratorzy")
                .FirstOrDefaultAsync();
            if (group == null)
            {
                // The new group is only added to the context here. It is saved together with the
                // role assignments by the SaveChangesAsync at the end.
                group = new Group
                {
                    Name = "Administratorzy",
                    GroupRole = new List<GroupRole>()
                };
                _context.Groups.Add(group);
            }
            await _userGroupService.SetGroupRolesAsync(group, roles);
            await _userGroupService.SetAllUsersRolesAsync(group);
            await _context.SaveChangesAsync();
        }
        public async Task SeedUsersAsync()
        {
            var user = await _context.ApplicationUsers.Where(x => x.UserName == "Administrator").FirstOrDefaultAsync();
            // Expects SeedGroupsAsync to have created the group already. If it has not, group is
            // null and reading group.Id below throws.
            var group = await _context.Groups.Include(m => m.GroupRole).Where(m => m.Name == "Administratorzy").FirstOrDefaultAsync();

            if (user == null)
            {
                user = new ApplicationUser
                {
                    UserName = "Administrator",
                    Email = "admin@admin.com",
                    GroupId = group.Id
                };
                // UserManager saves the new user right away, so the user exists before
                // SetUserRolesAsync runs. An existing user's GroupId is not changed here.
                await _userManager.CreateAsync(user, "Admin12#");
            }

            // Runs for existing users as well, so the user and group go to SetUserRolesAsync on
            // every seed, not only when the account is created.
            await _userGroupService.SetUserRolesAsync(user, group);

            await _context.SaveChangesAsync();
        }
        public async Task SeedDatabaseInfoAsync()
        {
            // Any existing row ends the method, so the GUID is generated once and then stays
            // fixed. NetGuardService reads it as the DatabaseGuid.
            var databaseGuid = await _context.DatabaseInfo.AsNoTracking().Take(1).FirstOrDefaultAsync();
            if (databaseGuid != null)
                return;
            await _context.DatabaseInfo.AddAsync(new DatabaseInfo { Guid = System.Guid.NewGuid().ToString() });
            await _context.SaveChangesAsync();
        }
    }
}
