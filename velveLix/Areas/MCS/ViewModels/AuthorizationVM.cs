/*
 * View models for the customs shipment screens: ShipmentVM carries a shipment's totals, parties
 * and dates, and holds lists of AuthorizationVM, StatementVM and IncreaseDecreaseVM entries plus
 * two FirmVM parties. AuthorizationVM turns its raw kind and date range into a time status, and
 * its text and colour properties are both computed from that status on every read. The *Txt
 * properties of ShipmentVM hold no state of their own; each delegates to an extension method over
 * the same instance. Display and DisplayFormat attributes supply the Polish labels and the date or
 * number formats used by the views.
 */
namespace velveLix.Areas.MCS.ViewModels
{
    using velveLix.Areas.MCS.Classess;
    using velveLix.Areas.MCS.Extensions;
    using velveLix.Extensions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using velveLix.ViewModels;

    /// <summary>
    /// Customs authorization attached to a shipment, with a computed validity status for display.
    /// </summary>
    public class AuthorizationVM : ItemVM
    {
        public int IdUpow { get; set; }

        [Display(Name = "Numer")]
        public string NumerUpow { get; set; }

        /// <summary>
        /// Cast straight to MCSConsts.AuthorizationType by the AuthorizationType property; a stored
        /// value with no matching enum member still casts without error.
        /// </summary>
        public short? TypUpow { get; set; }

        /// <summary>
        /// Matched against the AuthorizationKind values in AuthorizationTimeStatus; null or any
        /// unmatched value ends up as Inactive.
        /// </summary>
        public short? RodzUpow { get; set; }

        /// <summary>
        /// Start of the validity range, read only for Temporary authorizations; both bounds are
        /// inclusive.
        /// </summary>
        [Display(Name = "Ważne od")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? OdKiedy { get; set; }

        /// <summary>
        /// End of the validity range; a range whose end is before its start can never be Active.
        /// </summary>
        [Display(Name = "Ważne do")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? DoKiedy { get; set; }

        [Display(Name = "Numer przesyłki")]
        public string NrPrzesylki { get; set; }

        public string GuidFirmy { get; set; }

        /// <summary>
        /// Recomputed on every read: OneTime gives Active and Permament gives Unlimited whatever
        /// the dates hold, while Temporary is Active only when both dates are set and today falls
        /// between them. For example, a Temporary authorization valid from yesterday to today is
        /// Active, but one with DoKiedy null is Inactive even if OdKiedy is in the past.
        /// </summary>
        [Display(Name = "Rodzaj")]
        public MCSConsts.AuthorizationTimeStatus AuthorizationTimeStatus
        {
            get
            {
                if (this.RodzUpow.HasValue)
                {
                    switch (this.RodzUpow.Value)
                    {
                        case (int)MCSConsts.AuthorizationKind.OneTime:
                            return MCSConsts.AuthorizationTimeStatus.Active;

                        case (int)MCSConsts.AuthorizationKind.Permament:
                            return MCSConsts.AuthorizationTimeStatus.Unlimited;

                        case (int)MCSConsts.AuthorizationKind.Temporary:
                        {
                            // A missing bound on either side skips the range check and falls
                            // through to Inactive below.
                            if (this.OdKiedy.HasValue)
                            {
                                if (this.DoKiedy.HasValue)
                                {
                                    // Only the date part is compared, so the time of day on either
                                    // bound never matters; today comes from the server's local
                                    // clock.
                                    if ((this.OdKiedy.Value.Date <= DateTime.Now.Date) && (this.DoKiedy.Value.Date >= DateTime.Now.Date))
                                    {
                                        return MCSConsts.AuthorizationTimeStatus.Active;
                                    }
                                }
                            }

                            return MCSConsts.AuthorizationTimeStatus.Inactive;
                        }
                    }
                }

                // Reached when RodzUpow is null or matches none of the three kinds.
                return MCSConsts.AuthorizationTimeStatus.Inactive;
            }
        }

        [Display(Name = "Typ")]
        public MCSConsts.AuthorizationType AuthorizationType
        {
            get
            {
                if (this.TypUpow.HasValue)
                {
                    return (MCSConsts.AuthorizationType)this.TypUpow.Value;
                }

                // A missing type is shown as Indirect.
                return MCSConsts.AuthorizationType.Indirect;
            }
        }

        public string OpisTxt
        {
            get
            {
                // Builds text like "Active (Indirect, Limited) nr: X". It reads RodzUpow.Value, so
                // it throws when the kind is null. Each join is done through JoinWithSeparator.
                return $"{this.AuthorizationTimeStatus.GetDisplayName()} ({this.AuthorizationType.GetDisplayName().JoinWithSeparator(((MCSConsts.AuthorizationKind)this.RodzUpow.Value).GetDisplayName(), ", ")}{")".JoinWithSeparator(NumerUpow, " nr: ")}";
            }
        }

        /// <summary>
        /// Reads the same AuthorizationTimeStatus that OpisTxt shows first.
        /// </summary>
        public string Kolor
        {
            get
            {
                // Every status other than Inactive, Unlimited included, is shown in green.
                return this.AuthorizationTimeStatus == MCSConsts.AuthorizationTimeStatus.Inactive ? "red" : "green";
            }
        }
    }

    /// <summary>
    /// Party data shown for a shipment's sender and recipient; it carries no logic, only labelled
    /// fields.
    /// </summary>
    public class FirmVM : ItemVM
    {
        public int IDFIRMYNOTES { get; set; }

        [Display(Name = "Skrót")]
        public string Skrot { get; set; }

        [Display(Name = "Nazwa")]
        public string Nazwa { get; set; }

        [Display(Name = "Opis")]
        public string Opis { get; set; }

        [Display(Name = "Kraj")]
        public string Kraj { get; set; }

        [Display(Name = "Adres")]
        public string Adres { get; set; }

        [Display(Name = "NIP")]
        public string NIP { get; set; }
    }

    /// <summary>
    /// One intake or release operation on a shipment, with separate timestamps for MO and MC.
    /// </summary>
    public class IncreaseDecreaseVM : ItemVM
    {
        [System.ComponentModel.DisplayName("Typ operacji")]
        public MCSConsts.IncDecType TypOperacji { get; set; }

        /// <summary>
        /// Both timestamps are formatted to the second, unlike the date-only authorization bounds,
        /// and either may be null independently of the other.
        /// </summary>
        [System.ComponentModel.DisplayName("Operacja na MO")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public DateTime? OperacjaNaMO { get; set; }

        [System.ComponentModel.DisplayName("Operacja na MC")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public DateTime? OperacjaNaMC { get; set; }

        [System.ComponentModel.DisplayName("Nr dokumentu")]
        public string NrDokumentu { get; set; }

        [System.ComponentModel.DisplayName("Ilość")]
        public int? Ilosc { get; set; }

        [System.ComponentModel.DisplayName("Waga")]
        public double? Waga { get; set; }
    }

    /// <summary>
    /// Adds no members; everything comes from ListVM&lt;ShipmentVM&gt;.
    /// </summary>
    public class ShipmentListVM : ListVM<ShipmentVM>
    {
    }

    /// <summary>
    /// Customs warehouse shipment with totals, parties, authorizations, messages and intake/release
    /// operations; the text properties come from extension methods.
    /// </summary>
    public class ShipmentVM : ItemVM
    {
        public int IdtowaruMc { get; set; }

        [Display(Name = "Numer przesyłki")]
        public string NumerPrzesylki { get; set; }

        [Display(Name = "Numer dodatkowy")]
        public string NumerDodatkowy { get; set; }

        [Display(Name = "Liczba paczek")]
        public int? IloscPaczek { get; set; }

        /// <summary>
        /// Sum of MO intakes, labelled as packages received. It is compared against IloscPaczek for
        /// display.
        /// </summary>
        [Display(Name = "Przyjęto paczek")]
        public int? SumaPrzyjecMO { get; set; }

        /// <summary>
        /// Has no Display attribute, so views that ask for its label get the property name itself.
        /// </summary>
        public int? SumaWydanMO { get; set; }

        [Display(Name = "Waga brutto")]
        public double? WagaBrutto { get; set; }

        /// <summary>
        /// Actual gross total, kept separate from the declared WagaBrutto.
        /// </summary>
        [Display(Name = "Razem brutto")]
        public double? SumaWagaFakt { get; set; }

        /// <summary>
        /// Shown with two decimal places; the currency is kept separately in Waluta and the EUR
        /// amount in WartoscEUR.
        /// </summary>
        [Display(Name = "Wartość")]
        [DisplayFormat(DataFormatString = "{0:0.00}", ApplyFormatInEditMode = true)]
        public double? Wartosc { get; set; }

        [Display(Name = "Waluta")]
        public string Waluta { get; set; }

        /// <summary>
        /// The id and the Nadawca object are separate properties and nothing in this class keeps
        /// them in agreement; the same holds for IdOdbiorca and Odbiorca.
        /// </summary>
        public int? IdNadawca { get; set; }

        [Display(Name = "Nadawca")]
        public FirmVM Nadawca { get; set; }

        public int? IdOdbiorca { get; set; }

        [Display(Name = "Odbiorca")]
        public FirmVM Odbiorca { get; set; }

        [Display(Name = "Kod magazynu")]
        public string KodMagazynu { get; set; }

        [Display(Name = "Kod miejsca uznanego")]
        public string KodMiejscaUznanego { get; set; }

        [Display(Name = "Lokalizacja towaru")]
        public string LokalizacjaTowaru { get; set; }

        [Display(Name = "Przyjęto wszystko")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public DateTime? PrzyjetoWszystko { get; set; }

        [Display(Name = "Wydano wszystko")]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public DateTime? WydanoWszystko { get; set; }

        [Display(Name = "Przeznaczenie")]
        public short? Przeznaczenie { get; set; }

        /// <summary>
        /// Shares its label with Przeznaczenie; the text is produced by PrzeznaczenieToTxt on each
        /// read rather than stored.
        /// </summary>
        [Display(Name = "Przeznaczenie")]
        public string PrzeznaczenieTxt
        {
            get
            {
                return this.PrzeznaczenieToTxt();
            }
        }

        [Display(Name = "Wartość EUR")]
        public double? WartoscEUR { get; set; }

        /// <summary>
        /// Same label as Wartosc; the text comes from WartoscToTxt each time it is read.
        /// </summary>
        [Display(Name = "Wartość")]
        public string WartoscTxt
        {
            get
            {
                return this.WartoscToTxt();
            }
        }

        [Display(Name = "Data kursu")]
        public DateTime? DATAKURSU { get; set; }

        public int? ILENAMCS { get; set; }

        [Display(Name = "Odprawiona")]
        public short? ODPRAWIONA { get; set; }

        [Display(Name = "Moment dostarczenia")]
        public DateTime? MOMENTDOSTARCZENIA { get; set; }

        [Display(Name = "Niska wartość")]
        public bool? NiskaWartosc { get; set; }

        [Display(Name = "Login agenta")]
        public string LOGINAGENTA { get; set; }

        [Display(Name = "Opis")]
        public string OpisTowaru { get; set; }

        [Display(Name = "Zleceniodawca")]
        public string ZleceniodawcaSkrot { get; set; }

        [Display(Name = "Etap")]
        public MCSConsts.EtapPrzesylki Etap { get; set; }

        /// <summary>
        /// Text of the latest message as built by KomunikatToTxt; it is computed on each read and
        /// cannot be set.
        /// </summary>
        [Display(Name = "Ost. komunikat")]
        public string KomunikatTxt
        {
            get
            {
                return this.KomunikatToTxt();
            }
        }

        /// <summary>
        /// Plain settable strings; unlike the *Txt properties nothing here computes them, so they
        /// stay null until the code that fills the view model sets them.
        /// </summary>
        public string StatusSADIkona { get; set; }

        public string StatusDSKIkona { get; set; }

        /// <summary>
        /// No initializer, so each of these three lists is null until it is assigned.
        /// </summary>
        public IList<AuthorizationVM> Authorizations { get; set; }

        public IList<StatementVM> Statements { get; set; }

        public IList<IncreaseDecreaseVM> IncreaseDecreases { get; set; }
    }

    /// <summary>
    /// Customs message for a shipment; the type text comes from the enum display name.
    /// </summary>
    public class StatementVM : ItemVM
    {
        public int IDKomunikatu { get; set; }

        /// <summary>
        /// Shares the "Rodzaj" label with RodzajKomunikatuTxt, which turns this enum into its
        /// display name.
        /// </summary>
        [Display(Name = "Rodzaj")]
        public MCSConsts.StatementType RodzajKomunikatu { get; set; }

        public int? IDTowaru { get; set; }

        [Display(Name = "Kod")]
        public string Kod { get; set; }

        [Display(Name = "Opis")]
        public string Opis { get; set; }

        [Display(Name = "Data")]
        public DateTime? Data { get; set; }

        [Display(Name = "Login")]
        public string Login { get; set; }

        [Display(Name = "Rodzaj")]
        public string RodzajKomunikatuTxt
        {
            get
            {
                return this.RodzajKomunikatu.GetDisplayName();
            }
        }
    }
}
