using AutoMapper;
using velveLix.Areas.SAD.Classess;
using velveLix.Areas.SAD.Models;
using velveLix.Areas.SAD.ViewModels;

namespace velveLix.Areas.SAD.Profiles
{
    /// <summary>
    /// Each entity key goes to the shared Id of its view model. The P1Kontekst map fills Dekl1-3
    /// and the Nie* flags from the parsed declaration.
    /// </summary>
    public class MapperProfile : Profile
    {
        public MapperProfile()
        {
            CreateMap<SADDocument, SADDocumentVM>()
                .ForMember(dest => dest.Id, opt => { opt.MapFrom(src => src.IDSADUE); })
            ;

            CreateMap<SADSet, SADSetVM>()
                .ForMember(dest => dest.Id, opt => { opt.MapFrom(src => src.IDZESTAWU); })
            ;

            // Name matching ignores case, so UCZgloszenia would overwrite the UCZGLOSZENIA column.
            CreateMap<P1Kontekst, SADDocumentVM>()
                .ForMember(dest => dest.UCZGLOSZENIA, opt => opt.Ignore())
            ;
        }
    }
}
