/*
 * Configures AutoMapper conversions between the configuration entities and their view models, most
 * of them in both directions through ReverseMap. Matching member names does most of the work.
 * Explicit rules map navigations whose names differ, and AfterMap steps fill fields that name
 * matching cannot. For groups, the role and database-connection lists are rebuilt from the link
 * rows, so those links and the entities they point to must be loaded before mapping.
 */
using AutoMapper;
using System.Collections.Generic;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.ViewModels;
using static velveLix.Classess.Consts;

namespace velveLix.Areas.Configuration.Profiles
{
    public class MapperProfile : Profile
    {
        public MapperProfile()
        {
            // GroupVM is filled from the Group navigation, and ReverseMap also maps GroupVM back
            // onto Group when a view model is mapped to an entity.
            CreateMap<CustomerFilter, CustomerFilterVM>()
                .ForMember(dest => dest.GroupVM,
                opt => opt.MapFrom(src => src.Group)).ReverseMap();
            // Only for SelteroAPI connections is the screen Url filled from Name. Other providers
            // keep whatever Url the plain member mapping gives.
            CreateMap<DatabaseConnection, DatabaseConnectionVM>()
                .AfterMap((src, dst) =>
                {
                    if (src.DatabaseProvider == DatabaseProvider.SelteroAPI)
                        dst.Url = src.Name;
                }).ReverseMap();
            CreateMap<GroupDatabaseConnection, GroupDatabaseConnectionVM>().ReverseMap();
            CreateMap<ApplicationUser, UserVM>()
                .ForMember(dest => dest.Group,
                opt => opt.MapFrom(src => src.Group)).ReverseMap();
            // One-way only: with no ReverseMap, this profile gives no mapping from UserPasswordVM
            // back to ApplicationUser.
            CreateMap<ApplicationUser, UserPasswordVM>();
            // Collections with different names are mapped explicitly: Customer to CustomersFilter
            // and User to Users.
            CreateMap<Group, GroupVM>()
                .ForMember(dest => dest.CustomersFilter,
                  opt => opt.MapFrom(src => src.Customer))
                .ForMember(dest => dest.Users,
                  opt => opt.MapFrom(src => src.User))
                .AfterMap((src, dst) =>
                {
                    // Replaces whatever GroupRoles the member mapping produced, and a null
                    // GroupRole yields an empty list, not null. Every entry is marked Checked
                    // because each one comes from a role the group holds. Each link's
                    // ApplicationRole must be loaded, or reading item.ApplicationRole.Id throws.
                    dst.GroupRoles = new List<GroupRoleVM>();
                    if (src.GroupRole != null)
                        foreach (var item in src.GroupRole)
                            dst.GroupRoles.Add(new GroupRoleVM
                            {
                                Id = item.ApplicationRole.Id,
                                Name = item.ApplicationRole.Name,
                                Description = item.ApplicationRole.Description,
                                Section = item.ApplicationRole.Section,
                                OrderNo = item.ApplicationRole.OrderNo,
                                Checked = true
                            });
                })
                .AfterMap((src, dst) =>
                {
                    // Follows the same pattern for database connections: a fresh list, Checked set
                    // on every entry, and each link's DatabaseConnection must be loaded. Only Id,
                    // Identifier, Server and Name are copied.
                    dst.GroupDatabaseConnections = new List<GroupDatabaseConnectionVM>();
                    if (src.GroupDatabaseConnection != null)
                        foreach (var item in src.GroupDatabaseConnection)
                            dst.GroupDatabaseConnections.Add(new GroupDatabaseConnectionVM
                            {
                                Id = item.DatabaseConnection.Id,
                                Identifier = item.DatabaseConnection.Identifier,
                                Server = item.DatabaseConnection.Server,
                                Name = item.DatabaseConnection.Name,
                                Checked = true
                            });
                })
                 .ReverseMap();
            // Plain member-name mapping in both directions, without the list rebuilding that the
            // Group map applies.
            CreateMap<GroupRole, GroupRoleVM>().ReverseMap();
            CreateMap<MailAddress, MailAddressVM>().ReverseMap();
        }
    }
}
