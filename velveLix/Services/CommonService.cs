/*
 * Gives services access to the signed-in user's id and to lookups scoped to that user's group. One
 * lookup returns the database connections the group may use for a given program type. The other
 * returns distinct three-letter prefixes of the group's customer filter names. Both queries find
 * the user through LoggerUserId, which reads the current HTTP context, so they need a request with
 * a signed-in principal.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Models;
using velveLix.Controllers;
using velveLix.Data;
using velveLix.Models;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static velveLix.Classess.Consts;
using Microsoft.AspNetCore.Http;

namespace velveLix.Services
{
    public class CommonService : ICommonService
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly UserManager<ApplicationUser> _userManager;
        private readonly IMapper _mapper;

        public ApplicationDbContext PrimaryContext { get; }

        public CommonService(ApplicationDbContext context, IHttpContextAccessor httpContextAccessor,
                             UserManager<ApplicationUser> userManager, IMapper mapper)
        {
            PrimaryContext = context;
            _httpContextAccessor   = httpContextAccessor;
            _userManager           = userManager;
            _mapper                = mapper;
        }

        /// <summary>
        /// This is read again on each access from the current request's user principal, with no
        /// caching.
        /// </summary>
        public string LoggerUserId => _userManager.GetUserId(_httpContextAccessor.HttpContext.User);

        public async Task<IList<DatabaseConnection>> DatabaseConnectionsAsync(ProgramType programType)
        {
            // The default program type gives null, not an empty list. A user with no matching row
            // also falls through to null.
            if (programType != default(ProgramType))
            {
                // This projects the user's group connections into one list. AsNoTracking leaves
                // the returned entities untracked by the context.
                IList<DatabaseConnection> dbConn = await PrimaryContext.Users
                                          .AsNoTracking()
                                          .Where(x => x.Id == LoggerUserId)
                                          .Include(x => x.Group)
                                             .ThenInclude(x => x.GroupDatabaseConnection)
                                                  .ThenInclude(x => x.DatabaseConnection)
                                          .Select(x => x.Group.GroupDatabaseConnection.Select(y => y.DatabaseConnection).ToList())
                                                .FirstOrDefaultAsync();

                if (dbConn != null)
                {
                    // Each listed program type keeps only connections whose matching UseFor flag
                    // is set. Any other value falls to the Id == -1 filter, so only a connection
                    // with that id would be kept.
                    if (programType == ProgramType.WinUCZ)
                        dbConn = dbConn.Where(x => x.UseForWinUCZ).ToList();
                    else if (programType == ProgramType.WinSKLAD)
                        dbConn = dbConn.Where(x => x.UseForWinSKLAD).ToList();
                    else if (programType == ProgramType.BF)
                        dbConn = dbConn.Where(x => x.UseForBF).ToList();
                    else if (programType == ProgramType.MCS)
                        dbConn = dbConn.Where(x => x.UseForMCS).ToList();
                    else if (programType == ProgramType.SEC)
                        dbConn = dbConn.Where(x => x.UseForSEC).ToList();
                    else if (programType == ProgramType.SD)
                        dbConn = dbConn.Where(x => x.UseForSD).ToList();
                    else if (programType == ProgramType.SAD)
                        dbConn = dbConn.Where(x => x.UseForSAD).ToList();
                    else
                        dbConn = dbConn.Where(x => x.Id == -1).ToList();

                    return dbConn;
                }

            }

            return null;
        }

        public async Task<IList<string>> CustomerFiltersAsync()
        {
            var triString = new List<string>();
            // These are the names of filters whose group contains the current user, ordered by
            // full name in the database.
            var result    = await PrimaryContext.CustomerFilters
                                                .AsNoTracking()
                                                .Where(x => x.Group.User.Any(u => u.Id == LoggerUserId))
                                                .OrderBy(x => x.Name)
                                                .Select(x => x.Name)
                                                .ToListAsync();

            foreach (var item in result)
            {
                if (String.IsNullOrEmpty(item))
                    continue;

                // Names shorter than three characters are dropped. For example, "abcd", "ABX" and
                // "Abc1" give "ABC" and "ABX", because the upper-cased "ABC" from "Abc1" is
                // already present.
                if (item.Length >= 3)
                {
                    var value = item.Substring(0, 3).ToUpperInvariant();
                    if(!triString.Any(x => x == value))
                        triString.Add(value);
                }
            }

            // Sorting again orders the prefixes themselves, since the database ordered full names
            // before upper-casing.
            triString = triString.OrderBy(x => x).ToList();

            return triString;
        }
    }
}
