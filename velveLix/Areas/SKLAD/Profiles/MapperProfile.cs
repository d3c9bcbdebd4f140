/*
 * AutoMapper profile that registers the SKLAD entity-to-view-model maps. Each map renames the
 * entity's key column to Id, and nested entities are converted through the maps for their own
 * types, so those maps must stay registered in the same configuration. Some maps build values the
 * entities do not hold directly: a joined commodity name, a sender object assembled from flat
 * columns, and a sorted goods list. Members marked Ignore are left for other code to fill.
 */
using AutoMapper;
using System.Linq;
using velveLix.Areas.SKLAD.Models;
using velveLix.Areas.SKLAD.ViewModels;
using velveLix.Extensions;

namespace velveLix.Areas.SKLAD.Profiles
{
    public class MapperProfile : Profile
    {
        /// <summary>
        /// Order of the CreateMap calls does not matter; AutoMapper finds the nested maps when the
        /// configuration is built.
        /// </summary>
        public MapperProfile() 
        {
            // PREAM_PRZYWOZOWA, POZWOLENIE and SPRAWY go through their own maps to ImportCaseVM,
            // PermissionVM and GuarranteCaseVM.
            CreateMap<velveLix.Areas.SKLAD.Models.Commodity, velveLix.Areas.SKLAD.ViewModels.CommodityVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_TOWARU))
                .ForMember(dest => dest.PREAM_PRZYWOZOWA, opt => opt.MapFrom(src => src.PREAM_PRZYWOZOWA))
                .ForMember(dest => dest.POZWOLENIE, opt => opt.MapFrom(src => src.POZWOLENIE))
                .ForMember(dest => dest.SPRAWY, opt => opt.MapFrom(src => src.SPRAWY))
                .ForMember(dest => dest.NAZWA_TOWARU, opt => opt.MapFrom(src => src.NAZWA_TOWARU_1.JoinWithSeparator(src.NAZWA_TOWARU_2, ", ")))
                ;

            // TOWAR is converted with the Commodity to CommodityVM map above.
            CreateMap<velveLix.Areas.SKLAD.Models.ExportCaseCommodity, velveLix.Areas.SKLAD.ViewModels.ExportCaseCommodityVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_WYW_TOWARY))
                .ForMember(dest => dest.TOWAR, opt => opt.MapFrom(src => src.TOWAR))
                ;

            // With AutoMapper's default settings, a null TOWARY source becomes an empty list on
            // the view model rather than null.
            CreateMap<velveLix.Areas.SKLAD.Models.ExportCase, velveLix.Areas.SKLAD.ViewModels.ExportCaseVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_WYWOZOWEJ))
                .ForMember(dest => dest.TOWARY, opt => opt.MapFrom(src => src.TOWARY))
                ;

            CreateMap<velveLix.Areas.SKLAD.Models.Firm, velveLix.Areas.SKLAD.ViewModels.FirmVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_FIRMY))
                ;

            CreateMap<velveLix.Areas.SKLAD.Models.ImportCase, velveLix.Areas.SKLAD.ViewModels.ImportCaseVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_PRZYWOZOWEJ))
                .ForMember(dest => dest.WLASCICIEL, opt => opt.MapFrom(src => src.WLASCICIEL))
                .ForMember(dest => dest.TOWARY, opt => opt.MapFrom(src => src.TOWARY))
                .AfterMap((src, dst) =>
                {
                    // AfterMap runs after the member mapping, so whatever was mapped into NADAWCA
                    // is replaced by a new FirmVM built from the flat NADAW_* columns; members of
                    // FirmVM not set here, Id included, keep their defaults.
                    dst.NADAWCA = new FirmVM();
                    dst.NADAWCA.SKROT = src.NADAW_SKROT;
                    dst.NADAWCA.NAZWA = src.NADAW_NAZWA;
                    dst.NADAWCA.OPIS1 = src.NADAW_OPIS1;
                    dst.NADAWCA.OPIS2 = src.NADAW_OPIS2;
                    dst.NADAWCA.REGON = src.NADAW_REGON;
                    dst.NADAWCA.NIP = src.NADAW_NIP;
                    dst.NADAWCA.TIN = src.NADAW_TIN;
                    dst.NADAWCA.KRAJ = src.NADAW_KRAJ;
                    dst.NADAWCA.KOD = src.NADAW_KOD;
                    dst.NADAWCA.MIEJSCOWOSC = src.NADAW_MIEJSCOWOSC;
                    dst.NADAWCA.ULICA = src.NADAW_ULICA;
                });

            // PREAM_WYWOZOWA is converted with the ExportCase to ExportCaseVM map.
            CreateMap<velveLix.Areas.SKLAD.Models.Order, velveLix.Areas.SKLAD.ViewModels.OrderVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_ZLECENIA))
                .ForMember(dest => dest.PREAM_WYWOZOWA, opt => opt.MapFrom(src => src.PREAM_WYWOZOWA))
                ;

            CreateMap<velveLix.Areas.SKLAD.Models.Permission, velveLix.Areas.SKLAD.ViewModels.PermissionVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_POZWOLENIA))
                ;

            // Each ZABEZP_TOWARY element goes through the GuarranteCommodity map below, which
            // reads its key from ID.
            CreateMap<velveLix.Areas.SKLAD.Models.GuarranteCase, velveLix.Areas.SKLAD.ViewModels.GuarranteCaseVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_SPRAWY))
                .ForMember(dest => dest.ZABEZP_TOWARY, opt => opt.MapFrom(src => src.ZABEZP_TOWARY))
                ;

            CreateMap<velveLix.Areas.SKLAD.Models.GuarranteCommodity, velveLix.Areas.SKLAD.ViewModels.GuarranteCommodityVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID))
                ;

            // Only the key is named here; other members are copied by matching names, and that
            // includes RodzajGrupowania if the view model has it, even though the entity never
            // loads it from the database.
            CreateMap<velveLix.Areas.SKLAD.Models.DataOfDay, velveLix.Areas.SKLAD.ViewModels.DataOfDayVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_TOWARU))
                ;

            // Header of the by-SAD and by-goods screens; their positions and releases are filled in
            // by ImportCaseService.
            CreateMap<velveLix.Areas.SKLAD.Models.ImportCase, velveLix.Areas.SKLAD.ViewModels.ImportCaseBySadVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_PRZYWOZOWEJ))
                .ForMember(dest => dest.Pozycje, opt => opt.Ignore())
                ;

            // Goods sort by SAD position, with ties broken by key: (position 2, id 7), (1, 9) and
            // (1, 4) come out as ids 4, 9, 7. Each one is then mapped by the Commodity to position
            // map below.
            CreateMap<velveLix.Areas.SKLAD.Models.ImportCase, velveLix.Areas.SKLAD.ViewModels.ImportCaseByCommodityVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_PRZYWOZOWEJ))
                .ForMember(dest => dest.Towary, opt => opt.MapFrom(src => src.TOWARY.OrderBy(x => x.POZYCJA_NA_SADZIE).ThenBy(x => x.ID_TOWARU)))
                ;

            // Wydania is ignored, so it is left empty here for other code to fill, and
            // AutoMapper's configuration check does not report it as unmapped.
            CreateMap<velveLix.Areas.SKLAD.Models.Commodity, velveLix.Areas.SKLAD.ViewModels.ImportCaseByCommodityPositionVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_TOWARU))
                .ForMember(dest => dest.Masa_netto_poczatkowa, opt => opt.MapFrom(src => src.MASA_NETTO))
                .ForMember(dest => dest.NAZWA_TOWARU, opt => opt.MapFrom(src => src.NAZWA_TOWARU_1.JoinWithSeparator(src.NAZWA_TOWARU_2, ", ")))
                .ForMember(dest => dest.Wydania, opt => opt.Ignore())
                ;
        }
    }
}
