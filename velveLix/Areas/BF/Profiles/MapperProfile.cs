/*
 * Registers the AutoMapper maps from the BF entities to their view models, renaming each entity
 * key to Id. The firm map also builds TinNip and a single address line.
 */
using AutoMapper;
using velveLix.Areas.BF.Extensions;
using velveLix.Areas.BF.Models;
using velveLix.Areas.BF.ViewModels;
using velveLix.Extensions;

namespace velveLix.Areas.BF.Profiles
{
    public class MapperProfile : Profile
    {

        public MapperProfile()
        {
            CreateMap<Authorization, AuthorizationVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.IdUpow));

            CreateMap<Firm, FirmVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_FIRMY))
                .ForMember(dest => dest.Authorizations, opt => opt.MapFrom(src => src.Authorizations))
                .ForMember(dest => dest.ProcedurePermissions, opt => opt.MapFrom(src => src.ProcedurePermissions))
                .ForMember(dest => dest.TinNip, opt => opt.MapFrom(src => string.IsNullOrEmpty(src.TIN) ? src.NIP : src.TIN))
                .ForMember(dest => dest.DaneTeleadresowe, opt => opt.MapFrom(src => ""
                    .JoinWithSeparator(src.KRAJ, ", ")
                    .JoinWithSeparator(
                        string.Empty
                            .JoinWithSeparator(src.KOD, string.Empty)
                            .JoinWithSeparator(src.MIEJSCOWOSC, " "), ", ")
                    .JoinWithSeparator(src.ULICA, ", ")

            ));

            CreateMap<ProcedurePermission, ProcedurePermissionVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID));

        }
    }
}
