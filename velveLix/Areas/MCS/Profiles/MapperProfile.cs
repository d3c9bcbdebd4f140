/*
 * Registers AutoMapper maps from the MCS entities to their view models; every map sets Id from the
 * entity key and leaves other same-named members to AutoMapper's name matching. The Shipment map
 * computes three members at map time through the private helpers: Etap tests the shipment's fields
 * in a fixed order, and the two icon helpers take the newest issue or acceptance carrying a GUID
 * and look up its icon from type and status. Those helpers read shipment.Issues and
 * shipment.Acceptances, so both must be non-null when a Shipment is mapped.
 */
using System.Linq;
using AutoMapper;
using velveLix.Areas.MCS.Classess;
using velveLix.Areas.MCS.Models;
using velveLix.Areas.MCS.ViewModels;

namespace velveLix.Areas.MCS.Profiles
{
    /// <summary>
    /// Profil do mapowania obiektów 
    /// </summary>
    public class MapperProfile : Profile
    {
        public MapperProfile()
        {
            // Only Id is set explicitly; the remaining FirmVM members come from same-named Firm
            // members.
            CreateMap<Firm, FirmVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.IDFIRMYNOTES));

            // Etap and the two icon strings are computed per shipment by the helpers below each
            // time the map runs.
            CreateMap<Shipment, ShipmentVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.IdtowaruMc))
                .ForMember(dest => dest.Nadawca, opt => opt.MapFrom(src => src.Nadawca))
                .ForMember(dest => dest.Odbiorca, opt => opt.MapFrom(src => src.Odbiorca))
                .ForMember(dest => dest.Etap, opt => opt.MapFrom(src => Etap(src)))
                .ForMember(dest => dest.StatusSADIkona, opt => opt.MapFrom(src => StatusSADIkona(src)))
                .ForMember(dest => dest.StatusDSKIkona, opt => opt.MapFrom(src => StatusDSKIkona(src)));
            #region DSK

            #endregion
            #region Komunikaty
            // RodzajKomunikatu is fixed to Message for every statement, whatever the source holds.
            CreateMap<Statement, StatementVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.IDKomunikatu))
                .ForMember(dest => dest.RodzajKomunikatu, opt => opt.MapFrom(src => MCSConsts.StatementType.Message));
            #endregion

            #region Upowaznienia
            CreateMap<Authorization, AuthorizationVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.IdUpow));
            #endregion

            #region Zwiekszenie/Zmniejszenie
            // Intake columns fill the shared IncreaseDecreaseVM members with TypOperacji fixed to
            // Increase; the Issue map below fills the same members from release columns with
            // Decrease.
            CreateMap<Acceptance, IncreaseDecreaseVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.IDPRZYJECIAMC))
                .ForMember(dest => dest.OperacjaNaMO, opt => opt.MapFrom(src => src.MOMENTPRZYJECIAMO))
                .ForMember(dest => dest.OperacjaNaMC, opt => opt.MapFrom(src => src.DATAPRZYJECIANAMC))
                .ForMember(dest => dest.NrDokumentu, opt => opt.MapFrom(src => src.NRDOKWPROW))
                .ForMember(dest => dest.Ilosc, opt => opt.MapFrom(src => src.ILOSCPACZEKFAKT))
                .ForMember(dest => dest.Waga, opt => opt.MapFrom(src => src.WAGABRUTTOFAKT))
                .ForMember(dest => dest.TypOperacji, opt => opt.MapFrom(src => MCSConsts.IncDecType.Increase));

            CreateMap<Issue, IncreaseDecreaseVM>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.IDWYDANIEMC))
                .ForMember(dest => dest.OperacjaNaMO, opt => opt.MapFrom(src => src.MOMENTWYDANIAMO))
                .ForMember(dest => dest.OperacjaNaMC, opt => opt.MapFrom(src => src.DATAWYDANIAZMC))
                .ForMember(dest => dest.NrDokumentu, opt => opt.MapFrom(src => src.NRDOKWYPROW))
                .ForMember(dest => dest.Ilosc, opt => opt.MapFrom(src => src.ILOSCPACZEKWYDANA))
                .ForMember(dest => dest.Waga, opt => opt.MapFrom(src => src.WAGABRUTTOWYDANA))
                .ForMember(dest => dest.TypOperacji, opt => opt.MapFrom(src => MCSConsts.IncDecType.Decrease));
            #endregion
        }

        /// <summary>
        /// Etap przesyłki
        /// </summary>
        private MCSConsts.EtapPrzesylki Etap(Shipment shipment)
        {
            // The tests run in this order and the first match wins, so a shipment with
            // PrzyjetoWszystko null is Awizowane whatever its other fields hold.
            if (shipment.PrzyjetoWszystko == null)
                return MCSConsts.EtapPrzesylki.Awizowane;

            // A null ILENAMCS counts as 0; for example ILENAMCS 3 gives NaMagazynie even when
            // ODPRAWIONA is 1.
            if ((shipment.ILENAMCS ?? 0) > 0)
                return MCSConsts.EtapPrzesylki.NaMagazynie;

            // Example: SumaPrzyjecMO 5 and SumaWydanMO 2 give TylkoNaMO, while a null SumaWydanMO
            // makes the comparison false and the tests go on.
            if ((shipment.ILENAMCS ?? 0) <= 0
                && shipment.SumaPrzyjecMO > shipment.SumaWydanMO)
                return MCSConsts.EtapPrzesylki.TylkoNaMO;

            if (shipment.ODPRAWIONA == 1)
                return MCSConsts.EtapPrzesylki.Odprawione;

            // Reached only when ILENAMCS is at most 0 and the TylkoNaMO test failed.
            if ((shipment.SumaWydanMO ?? 0) > 0)
                return MCSConsts.EtapPrzesylki.Wydane;

            if (shipment.MOMENTDOSTARCZENIA != null)
                return MCSConsts.EtapPrzesylki.Dostarczone;

            // Needs at least one issue with MOMENTZATWDOWYD set and MOMENTWYDANIAMO still null.
            if (shipment.Issues.Count > 0
                && shipment.Issues.Where(x => x.MOMENTWYDANIAMO == null && x.MOMENTZATWDOWYD != null).Any())
                return MCSConsts.EtapPrzesylki.DoWydania;

            // Example: PrzyjetoWszystko set, ILENAMCS 0, both MO sums 0, ODPRAWIONA not 1, no
            // MOMENTDOSTARCZENIA and no such issue.
            return MCSConsts.EtapPrzesylki.Nieokreslony;
        }

        /// <summary>
        /// Returns the ObrazekStatZglosz icon for the chosen issue, or an empty string when no
        /// issue has a GUID_SAD or a needed value is null.
        /// </summary>
        private string StatusSADIkona(Shipment shipment)
        {
            string ikona = "";

            // Problemy ze zgłoszeniem
            if (shipment.Issues.Count > 0)
            {
                // Only issues carrying a SAD (GUID_SAD neither null nor empty) pass. The newest
                // release date wins, and the higher id breaks ties.
                var iss = shipment.Issues.Where(x => !string.IsNullOrEmpty(x.GUID_SAD))
                                        .OrderByDescending(x => x.DATAWYDANIAZMC)
                                        .ThenByDescending(x => x.IDWYDANIEMC).FirstOrDefault();
                // Only the top issue decides: if it lacks either value the result stays empty even
                // when an older qualifying issue has both.
                if (iss != null)
                    if (iss.TypStatZglosz != null)
                        if (iss.StatusZglosz != null)
                            return MCSConsts.ObrazekStatZglosz((short)iss.TypStatZglosz, (short)iss.StatusZglosz);
            }
            return ikona;

        }

        /// <summary>
        /// Mirrors StatusSADIkona over acceptances, passing TypDSK as the type; an acceptance with
        /// a null DATAPRZYJECIANAMC sorts after every dated one.
        /// </summary>
        private string StatusDSKIkona(Shipment shipment)
        {
            string ikona = "";

            // Problemy ze zgłoszeniem
            if (shipment.Acceptances.Count > 0)
            {
                // An acceptance is kept when either GUID is neither null nor empty. The newest
                // intake date wins, and the higher id breaks ties.
                var acceptance = shipment.Acceptances.Where(x => !string.IsNullOrEmpty(x.GUID_DSK) || !string.IsNullOrEmpty(x.GUID_PWD))
                                        .OrderByDescending(x => x.DATAPRZYJECIANAMC)                        
                                        .ThenByDescending(x => x.IDPRZYJECIAMC).FirstOrDefault();
                if (acceptance != null)
                    if (acceptance.TypDSK != null)
                        if (acceptance.StatusZglosz != null)
                            return MCSConsts.ObrazekStatZglosz((short)acceptance.TypDSK, (short)acceptance.StatusZglosz);
            }
            return ikona;
        }
    }
}
