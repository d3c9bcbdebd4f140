/*
 * AutoMapper profile that turns each SD entity into its view model. Each entity's own key, such as
 * Iddok or Idlok, is mapped onto the view model's Id. Every other member is left to AutoMapper's
 * same-name convention. Atrybut has no explicit rule and maps by convention alone.
 */
using AutoMapper;
using velveLix.Areas.SD.Models;
using velveLix.Areas.SD.ViewModels;

namespace velveLix.Areas.SD.Profiles
{
    public class MapperProfile : Profile
    {
        public MapperProfile()
        {
            // Without these ForMember rules Id would keep its default, because no source member is
            // named Id.
            CreateMap<DocumentFile, DocumentFileVM>()
                .ForMember(dest => dest.Id, opt => { opt.MapFrom(src => src.IddokPlik); })               
            ;

            CreateMap<DocumentLink, DocumentLinkVM>()
                .ForMember(dest => dest.Id, opt => { opt.MapFrom(src => src.IddokLink); })
            ;

            CreateMap<Document, DocumentVM>()
                .ForMember(dest => dest.Id, opt => { opt.MapFrom(src => src.Iddok); })
            ;

            CreateMap<DocumentType, DocumentTypeVM>()
                .ForMember(dest => dest.Id, opt => { opt.MapFrom(src => src.Idtdok); })
            ;

            CreateMap<File, FileVM>()
                .ForMember(dest => dest.Id, opt => { opt.MapFrom(src => src.Idpliku); })
            ;

            CreateMap<Link, LinkVM>()
                .ForMember(dest => dest.Id, opt => { opt.MapFrom(src => src.Idlinku); })
            ;

            // LocationService maps both single rows and pages through this rule, and the CSV
            // export prints the Id set here.
            CreateMap<Location, LocationVM>()
                .ForMember(dest => dest.Id, opt => { opt.MapFrom(src => src.Idlok); })
            ;

            CreateMap<LocationType, LocationTypeVM>()
                .ForMember(dest => dest.Id, opt => { opt.MapFrom(src => src.Idtlok); })
            ;

            // No key rule is needed because NazwaPola and WartoscPola map by name.
            CreateMap<Classess.Atrybut, AtrybutVM>();
        }
    }
}
