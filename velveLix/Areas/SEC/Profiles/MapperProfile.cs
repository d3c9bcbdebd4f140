/*
 * Registers AutoMapper maps from the three SEC entities to their view models. Members with
 * matching names map by convention, and each explicit Id rule restates that. Because the amount
 * and operation maps exist, mapping a Security also fills the nested KwotaWolna and
 * SecurityOperations view models from whatever the query loaded.
 */
using AutoMapper;
using velveLix.Areas.SEC.Models;
using velveLix.Areas.SEC.ViewModels;
using PC = velveLix.Areas.SEC.Models;
using VM = velveLix.Areas.SEC.ViewModels;

namespace velveLix.Areas.SEC.Profiles
{
    public class MapperProfile : Profile
    {
        public MapperProfile()
        {
            CreateMap<PC.Security, VM.SecurityVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id));
            CreateMap<PC.SecurityAmountLeft, VM.SecurityAmountLeftVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id));
            CreateMap<PC.SecurityOperation, VM.SecurityOperationVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id));
        }
    }
}
