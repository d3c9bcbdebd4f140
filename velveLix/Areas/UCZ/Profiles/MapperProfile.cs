/*
 * Registers the AutoMapper maps that turn the UCZ entity classes into their view models. Almost
 * every map renames the entity's own key column to the view model's Id. Members not named in a map
 * are matched by AutoMapper's same-name convention. A nested member such as TOWARY, SPRAWY or
 * Przywoz is converted through the map registered for its element type, so each nested type needs
 * its own map in this profile. Members marked Ignore are left at their defaults for the calling
 * code to fill after mapping.
 */
using AutoMapper;
using velveLix.Areas.UCZ.Models;
using velveLix.Areas.UCZ.ViewModels;
using velveLix.Extensions;

namespace velveLix.Areas.UCZ.Profiles
{
    public class MapperProfile : Profile
    {
        /// <summary>
        /// All maps are declared here when the profile is built; the order of CreateMap calls does
        /// not matter, because AutoMapper looks up nested maps at mapping time.
        /// </summary>
        public MapperProfile()
        {
            // The view model carries one name made by joining the good's two name parts with ", "
            // through JoinWithSeparator. What happens when one part is empty depends on that
            // extension.
            CreateMap<Commodity, CommodityVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_TOWARU))
                .ForMember(dest => dest.PREAM_PRZYWOZOWA, opt => opt.MapFrom(src => src.PREAM_PRZYWOZOWA))
                .ForMember(dest => dest.POZWOLENIE, opt => opt.MapFrom(src => src.POZWOLENIE))
                .ForMember(dest => dest.SPRAWY, opt => opt.MapFrom(src => src.SPRAWY))
                .ForMember(dest => dest.NAZWA_TOWARU, opt => opt.MapFrom(src => src.NAZWA_TOWARU_1.JoinWithSeparator(src.NAZWA_TOWARU_2, ", ")))
                ;

            // TOWAR is mapped with the Commodity to CommodityVM map above, so the line carries the
            // full good view, including its joined name.
            CreateMap<ExportCaseCommodity, ExportCaseCommodityVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_WYW_TOWARY))
                .ForMember(dest => dest.TOWAR, opt => opt.MapFrom(src => src.TOWAR))
                ;
            // Each line in TOWARY goes through the ExportCaseCommodity map above.
            CreateMap<ExportCase, ExportCaseVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_WYWOZOWEJ))
                .ForMember(dest => dest.TOWARY, opt => opt.MapFrom(src => src.TOWARY))
                ;
            CreateMap<Firm, FirmVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_FIRMY))
                ;
            // WLASCICIEL uses the Firm map, so the owner gets Id from ID_FIRMY. The sender has no
            // Firm entity and is built separately below.
            CreateMap<ImportCase, ImportCaseVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_PRZYWOZOWEJ))
                .ForMember(dest => dest.WLASCICIEL, opt => opt.MapFrom(src => src.WLASCICIEL))
                .ForMember(dest => dest.TOWARY, opt => opt.MapFrom(src => src.TOWARY))
                .AfterMap((src, dst) => {
                    // AfterMap runs after member mapping, so this new FirmVM replaces any NADAWCA
                    // the convention set. The sender's flat NADAW_* columns are copied field by
                    // field into it. Its Id is left at its default because the import case holds
                    // no sender key.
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
                })
                ;
            // PREAM_WYWOZOWA goes through the ExportCase map.
            CreateMap<Order, OrderVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_ZLECENIA))
                .ForMember(dest => dest.PREAM_WYWOZOWA, opt => opt.MapFrom(src => src.PREAM_WYWOZOWA))
                .ForMember(dest => dest.Procedura, opt => opt.MapFrom(src => src.Procedura))
                ;
            CreateMap<Permission, PermissionVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_POZWOLENIA))
                ;
            // ZABEZP_TOWARY goes through the GuarranteCommodity map below.
            CreateMap<GuarranteCase, GuarranteCaseVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_SPRAWY))
                .ForMember(dest => dest.ZABEZP_TOWARY, opt => opt.MapFrom(src => src.ZABEZP_TOWARY))
                ;
            CreateMap<GuarranteCommodity, GuarranteCommodityVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID))
                ;

            // The Id of a day's data is the good's key, not a key of its own.
            CreateMap<DataOfDay, DataOfDayVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_TOWARU))
                ;
            
            // Uses the same member setup as the CommodityVM map, so a good shown as an overdue
            // export gets the same Id, links and joined name.
            CreateMap<Commodity, ExceededDateExportVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_TOWARU))
                .ForMember(dest => dest.PREAM_PRZYWOZOWA, opt => opt.MapFrom(src => src.PREAM_PRZYWOZOWA))
                .ForMember(dest => dest.POZWOLENIE, opt => opt.MapFrom(src => src.POZWOLENIE))
                .ForMember(dest => dest.SPRAWY, opt => opt.MapFrom(src => src.SPRAWY))
                .ForMember(dest => dest.NAZWA_TOWARU, opt => opt.MapFrom(src => src.NAZWA_TOWARU_1.JoinWithSeparator(src.NAZWA_TOWARU_2, ", ")))
                ;
            
            
            // The goods of an import case for its by-SAD and by-commodity screens; the positions and
            // the exports of each good are filled by the service.
            CreateMap<ImportCase, ImportCaseBySadVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_PRZYWOZOWEJ))
                .ForMember(dest => dest.Pozycje, opt => opt.Ignore())
                ;
            // Towary is ignored and is filled later with positions built by the next map.
            CreateMap<ImportCase, ImportCaseByCommodityVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_PRZYWOZOWEJ))
                .ForMember(dest => dest.Towary, opt => opt.Ignore())
                ;
            // The good's MASA_NETTO becomes the starting net mass of the position, and Wydania is
            // left for the caller to add the exports taken from it.
            CreateMap<Commodity, ImportCaseByCommodityPositionVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_TOWARU))
                .ForMember(dest => dest.Masa_netto_poczatkowa, opt => opt.MapFrom(src => src.MASA_NETTO))
                .ForMember(dest => dest.NAZWA_TOWARU, opt => opt.MapFrom(src => src.NAZWA_TOWARU_1.JoinWithSeparator(src.NAZWA_TOWARU_2, ", ")))
                .ForMember(dest => dest.Wydania, opt => opt.Ignore())
                ;
            // Wydania is again left empty for the caller to fill.
            CreateMap<Commodity, CommodityByExportCaseVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_TOWARU))
                .ForMember(dest => dest.NAZWA_TOWARU, opt => opt.MapFrom(src => src.NAZWA_TOWARU_1.JoinWithSeparator(src.NAZWA_TOWARU_2, ", ")))
                .ForMember(dest => dest.Wydania, opt => opt.Ignore())
                ;
            // An export line shown as its export case, with the quantity and net mass this line
            // took from the good.
            CreateMap<ExportCaseCommodity, ExportCaseVM>()
                .IncludeMembers(src => src.PREAM_WYWOZOWA)
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.ID_PREAM_WYWOZOWEJ))
                .ForMember(dest => dest.MASA_NETTO, opt => opt.MapFrom(src => src.MasaNetto))
                .ForMember(dest => dest.TOWARY, opt => opt.Ignore())
                ;

            // Each entry in RozliczPrzywozy uses the SettlementImportCase map below.
            CreateMap<Settlement, SettlementVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.IDROZLICZ))
                .ForMember(dest => dest.RozliczPrzywozy, opt => opt.MapFrom(src => src.RozliczPrzywozy))
                ;
            // Przywoz uses the ImportCase map, so each settled import brings its owner, goods and
            // built sender.
            CreateMap<SettlementImportCase, SettlementImportCaseVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.IDROZLICZPRZYW))
                .ForMember(dest => dest.Przywoz, opt => opt.MapFrom(src => src.Przywoz))
                ;
        }
    }
}
