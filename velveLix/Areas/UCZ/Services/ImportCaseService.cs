/*
 * Serves import cases from the product context for a filtered list, a detail view, a CSV export
 * and two views of the goods with their exports. SetFields registers the search box and the custom
 * filters, WriteFields fills three of them with enum options, and GetListAsync reads them back to
 * build one no-tracking query that is paged and mapped to view models. CSVAsync reuses
 * GetListAsync in export mode. Every read is narrowed by the customer filter from the common
 * service, and the public reads first return any error IsError reports.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Diagnostics;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using NetCore.AutoRegisterDi;
using Newtonsoft.Json;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.UCZ.Classess;
using velveLix.Areas.UCZ.Data;
using velveLix.Areas.UCZ.Models;
using velveLix.Areas.UCZ.ViewModels;
using static velveLix.Classess.Consts;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static velveLix.Areas.UCZ.Classess.UCZConsts;

namespace velveLix.Areas.UCZ.Services
{
    /// <summary>
    /// Builds on ProductService, whose Fields, ProductDBContext, _commonService, IsError and
    /// GetDataFormatString this class uses.
    /// </summary>
    public class ImportCaseService: ProductService, IImportCaseService
	{
		private readonly IMapper _mapper;

		/// <summary>
		/// The same key registers the filter in SetFields and reads it in GetListAsync, so both
		/// uses must stay in step.
		/// </summary>
		const string searchNR_SPEC_PRZYWOZOWEJ = "searchNR_SPEC_PRZYWOZOWEJ";

		public ImportCaseService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper) : base(commonService, netGuardService)
		{
			_mapper = mapper;
		}

		/// <summary>
		/// Must run before WriteFields and GetListAsync, which look up custom fields by the keys
		/// registered here; base.SetFields goes first so these assignments come after whatever the
		/// base sets.
		/// </summary>
		public override void SetFields()
		{
			base.SetFields();
            Fields.SearchTitle = "Nr ewid. zgł./Nr SADu uzup.";
            Fields.SearchMaxLength = 30;
            Fields.ShowAdvancedSearch = true;
            Fields.ShowDBCSelection = true;
            Fields.ProgramType = velveLix.Classess.Consts.ProgramType.WinUCZ;


            Fields.AddAdvancedSearch(searchNR_SPEC_PRZYWOZOWEJ, "Nr specyfikacji przywozowej", CustomFieldTypes.String, 0, 50);

            Fields.AddCustomSearch("SearchNadaw_Skrot", "Nadawca", CustomFieldTypes.String, 0, 20);
            Fields.AddCustomSearch("SearchWlasc_Skrot", "Właściciel", CustomFieldTypes.String, 0, 20);

            // The date filters are plain strings; GetListAsync turns them into dates with
            // DateTime.Parse, so the accepted text follows the current culture.
            Fields.AddCustomSearch("SearchImpDataEwidZglOd", "Data ewidencji zgłoszenia od", CustomFieldTypes.String, 10, 10);
            Fields.AddCustomSearch("SearchImpDataEwidZglDo", "Data ewidencji zgłoszenia do", CustomFieldTypes.String, 10, 10);

            // These three filters get their options in WriteFields, and GetListAsync converts the
            // chosen value back into the matching enum.
            Fields.AddCustomSearch("SearchOproznione", "Opróżnione", CustomFieldTypes.Int, 0, 50);
            Fields.AddCustomSearch("SearchOtwarte", "Otwarte", CustomFieldTypes.Int, 0, 50);
            Fields.AddCustomSearch("SearchImpStatus", "Status", CustomFieldTypes.Int, 0, 50);
        }

        /// <summary>
        /// The as cast gives null when the base context is of another type.
        /// </summary>
        ProductContext PContext
        {
            get
            {
               return ProductDBContext as ProductContext;
            }
        }

        /// <summary>
        /// Each of the three lists starts with an item whose value is an empty string, followed by
        /// one item per enum member, valued by its integer as text and labelled by its display
        /// name; a member worth 2 becomes ("2", its display name).
        /// </summary>
        public override void WriteFields(HttpResponse response)
        {
            base.WriteFields(response);

            var filter = Fields.GetCustomField("SearchImpStatus");
            filter.AllItems = new List<velveLix.ViewModels.ComboBoxVM<string, string>> { new velveLix.ViewModels.ComboBoxVM<string, string>("", string.Empty) };
            foreach (var item in Enum.GetValues(typeof(ImportCaseStateFilter)))
                filter.AllItems.Add(new velveLix.ViewModels.ComboBoxVM<string, string>(Convert.ToInt32(item).ToString(), ((Enum)item).GetDisplayName()));

            filter = Fields.GetCustomField("SearchOproznione");
            filter.AllItems = new List<velveLix.ViewModels.ComboBoxVM<string, string>> { new velveLix.ViewModels.ComboBoxVM<string, string>("", string.Empty) };
            foreach (var item in Enum.GetValues(typeof(EmptyState)))
                filter.AllItems.Add(new velveLix.ViewModels.ComboBoxVM<string, string>(Convert.ToInt32(item).ToString(), ((Enum)item).GetDisplayName()));

            filter = Fields.GetCustomField("SearchOtwarte");
            filter.AllItems = new List<velveLix.ViewModels.ComboBoxVM<string, string>> { new velveLix.ViewModels.ComboBoxVM<string, string>("", string.Empty) };
            foreach (var item in Enum.GetValues(typeof(OpenState)))
                filter.AllItems.Add(new velveLix.ViewModels.ComboBoxVM<string, string>(Convert.ToInt32(item).ToString(), ((Enum)item).GetDisplayName()));
        }

        /// <summary>
        /// Each filter adds a Where, so all set filters must match together; a bad date or an
        /// unmatched enum value returns vm with only NotFoundMessage set.
        /// </summary>
        public async Task<ImportCaseListVM> GetListAsync(bool isExport)
		{
			ImportCaseListVM vm = new ImportCaseListVM();
			ImportCaseListVM error = IsError<ImportCaseListVM>();
			if (error != null)
				return error;

            CustomField searchDataEwidZglOdField = Fields.GetCustomField("SearchImpDataEwidZglOd");
            CustomField searchDataEwidZglDoField = Fields.GetCustomField("SearchImpDataEwidZglDo");
            CustomField searchNR_SPEC_PRZYWOZOWEJField = Fields.GetCustomField(searchNR_SPEC_PRZYWOZOWEJ);
            CustomField searchNadaw_SkrotField = Fields.GetCustomField("SearchNadaw_Skrot");
            CustomField searchWlasc_SkrotField = Fields.GetCustomField("SearchWlasc_Skrot");
            CustomField searchStatusField = Fields.GetCustomField("SearchImpStatus");
            CustomField searchOtwarteField = Fields.GetCustomField("SearchOtwarte");
            CustomField searchOproznioneField = Fields.GetCustomField("SearchOproznione");

            // An empty customer list means no restriction; otherwise only the listed owners are
            // shown.
            var customerFilter = await _commonService.CustomerFiltersAsync();

            IQueryable<ImportCase> query = PContext.ImportCases
                .Include (x => x.WLASCICIEL)
                .Include (x => x.TOWARY).ThenInclude (y => y.POZWOLENIE)
				.AsNoTracking();

			// Both sides are upper-cased, so the search is a case-insensitive substring match on
			// either number.
			if (!string.IsNullOrEmpty(Fields.Search))
			{
				string search = Fields.Search.ToUpper();
				query = query.Where(x => x.NR_EWID_ZGLOSZENIA_UC.ToUpper().Contains(search) || x.NR_EWID_SADU.ToUpper().Contains(search));
			}

			if (searchNR_SPEC_PRZYWOZOWEJField.HasValue)
			{
				query = query.Where(x => x.NR_SPEC_PRZYWOZOWEJ.ToUpper().Contains(searchNR_SPEC_PRZYWOZOWEJField.Value.ToUpper()));
			}

			if (searchNadaw_SkrotField.HasValue)
			{
				query = query.Where(x => x.NADAW_SKROT.ToUpper().Contains(searchNadaw_SkrotField.Value.ToUpper()));
			}

			if (searchWlasc_SkrotField.HasValue)
			{
				query = query.Where(x => x.WLASC_SKROT.ToUpper().Contains(searchWlasc_SkrotField.Value.ToUpper()));
			}

			if (searchDataEwidZglOdField.HasValue || searchDataEwidZglDoField.HasValue)
			{
				// Today's date is only a default; each branch below uses just the bounds that were
				// set, so this value never reaches the query.
				DateTime dataOd = DateTime.Now.Date;
				DateTime dataDo = DateTime.Now.Date;

				if (searchDataEwidZglOdField.HasValue)
				{
					try
					{
						dataOd = DateTime.Parse(searchDataEwidZglOdField.Value.ToUpper());
					}
					catch (FormatException)
					{
						vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + searchDataEwidZglOdField.Title;
						return vm;
					}
				}

				if (searchDataEwidZglDoField.HasValue)
				{
					try
					{
						dataDo = DateTime.Parse(searchDataEwidZglDoField.Value.ToUpper());
					}
					catch (FormatException)
					{
						vm.NotFoundMessage = "Proszę podać poprawną wartość daty w polu: " + searchDataEwidZglDoField.Title;
						return vm;
					}
				}


				if (searchDataEwidZglOdField.HasValue && searchDataEwidZglDoField.HasValue)
				{
					// The upper bound takes the whole day, so cases registered later on that day
					// are included.
					query = query.Where(x => x.DATA_EWID_ZGLOSZENIA_UC >= dataOd.Date && x.DATA_EWID_ZGLOSZENIA_UC < dataDo.Date.AddDays(1));
				} 
				else if (searchDataEwidZglOdField.HasValue && !searchDataEwidZglDoField.HasValue)
				{
					// The lower bound compares with midnight, so the whole starting day is
					// included.
					query = query.Where(x => x.DATA_EWID_ZGLOSZENIA_UC >= dataOd.Date);
				} 
				else
				{
					// With only the upper bound set, it takes the whole day as well.
					query = query.Where(x => x.DATA_EWID_ZGLOSZENIA_UC < dataDo.Date.AddDays(1));
				}
			}

			// A number that matches none of the cases below reaches default and returns the
			// message with no items.
			if (searchStatusField.HasValue)
			{
				Int16 filter = Convert.ToInt16(searchStatusField.Value.ToUpper());
				switch ((ImportCaseStateFilter)filter)
				{
					case ImportCaseStateFilter.Unsettled:
						// The status ranges overlap: Unsettled (below 4) also takes
						// ForSettlement's 2 and 3, and Unconfirmed (below 6) also takes Settled's
						// 4 and 5.
						query = query.Where(x => x.STATUS < 4);
						break;
					case ImportCaseStateFilter.ForSettlement:
						query = query.Where(x => x.STATUS == 2 || x.STATUS == 3);
						break;
					case ImportCaseStateFilter.Unconfirmed:
						query = query.Where(x => x.STATUS < 6);
						break;
					case ImportCaseStateFilter.Settled:
						query = query.Where(x => x.STATUS == 4 || x.STATUS == 5);
						break;
					case ImportCaseStateFilter.Confirmed:
						query = query.Where(x => x.STATUS == 6 || x.STATUS == 7);
						break;
					default:
						vm.NotFoundMessage = "Nieznana wartośc pola " + (searchStatusField.Title);
						return vm;
				}
			}

			if (searchOproznioneField .HasValue)
			{
				Int16 filter = Convert.ToInt16(searchOproznioneField.Value.ToUpper());
				switch ((EmptyState)filter)
				{
					case EmptyState.Full:
						// Zero counts as Full, so only negative values count as Empty.
						query = query.Where(x => x.DOREALIZACJI >= 0);
						break;
					case EmptyState.Empty:
						query = query.Where(x => x.DOREALIZACJI < 0);
						break;
					default:
						vm.NotFoundMessage = "Nieznana wartośc pola " + (searchOproznioneField.Title);
						return vm;
				}
			}

			if (searchOtwarteField .HasValue)
			{
				Int16 filter = Convert.ToInt16(searchOtwarteField.Value.ToUpper());
				switch ((OpenState)filter)
				{
					case OpenState.Closed:
						query = query.Where(x => x.ZAMKNIETY == 1);
						break;
					case OpenState.Open:
						// Only 1 counts as closed, while 0 and null count as open; any other value
						// matches neither choice.
						query = query.Where(x => x.ZAMKNIETY == 0 || x.ZAMKNIETY == null);
						break;
					default:
						vm.NotFoundMessage = "Nieznana wartośc pola " + (searchOtwarteField.Title);
						return vm;
				}
			}

            if (customerFilter.Count > 0)
            {
                // The customer list is matched against the owner shortcut WLASC_SKROT.
                query = query.Where(x => customerFilter.Contains(x.WLASC_SKROT));
            }

            // isExport is passed to PagedItemsAsync; CSVAsync calls with true.
            PagedVM<ImportCase> paged = await query.PagedItemsAsync(Fields, isExport);
			_mapper.MapListVM<ImportCase, ImportCaseVM>(paged, vm);
			return vm;
		}

		/// <summary>
		/// A null id becomes 0 through GetValueOrDefault, so key 0 is looked up, while the NotFound
		/// message shows id as given, which is empty for null.
		/// </summary>
		public async Task<ImportCaseVM> GetAsync(int? id)
		{
			ImportCaseVM error = IsError<ImportCaseVM>();
			if (error != null)
			{
				return error;
			}

			ImportCaseVM vm = new ImportCaseVM();
			var PK = id.GetValueOrDefault();
            var customerFilter = await _commonService.CustomerFiltersAsync();
            var query = PContext.ImportCases
                .Include(x => x.WLASCICIEL)
                .Include(x => x.TOWARY).ThenInclude(y => y.POZWOLENIE)
				.Where(x => x.ID_PREAM_PRZYWOZOWEJ == PK);

			if(customerFilter.Count > 0)
            {
				query = query.Where(x => customerFilter.Contains(x.WLASC_SKROT));
            }

			// The customer filter also applies here, so a case outside it yields NotFound just
			// like a missing key.
			ImportCase found = await query.AsNoTracking().FirstOrDefaultAsync();
			if (found == null)
			{
				vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
			}
			else
			{
				_mapper.Map(found, vm);

			}
			// Both the found and the not-found results pass through PrepareVM.
			return PrepareVM(vm);
		}

		/// <summary>
		/// Builds the file from the export-mode list, one line per item under a header of twelve
		/// columns, each line ending with ";".
		/// </summary>
		public async Task<byte[]> CSVAsync()
		{
			ImportCaseListVM vm = await GetListAsync(true);
			StringBuilder csv = new StringBuilder();

			csv.AppendLine("ID;Nr;Nr ewidencji zgłoszenia;Właściciel;Do realizacji;Waluta;" +
				"Kurs;Wartość początkowa;Masa netto początkowa;Kraj wysyłki;Warunki dostawy;" +
				"Data zgłoszenia;");

			// The date format is taken once from the first item's type and reused for all rows;
			// with no items it is never needed.
			string csvDateFormat = "";
			foreach (var item in vm.Items)
			{
				if (string.IsNullOrEmpty(csvDateFormat)) csvDateFormat = GetDataFormatString(item.GetType(), nameof(ImportCaseVM.DATA_EWID_ZGLOSZENIA_UC));


				// Text fields are quoted where they hold ";", a quote or a line break, so the
				// columns keep their places. WLASCICIEL must be loaded, which the Include in
				// GetListAsync provides.
				csv.AppendLine($"{item.ID_PREAM_PRZYWOZOWEJ};" +
					$"{item.NR_SPEC_PRZYWOZOWEJ.ToCsvField()};" +
					$"{item.NR_EWID_ZGLOSZENIA_UC.ToCsvField()};" +
					$"{item.WLASCICIEL.SKROT.ToCsvField()};" +
					$"{item.DoRealizacjiTxt};" +
					$"{item.WALUTA};" +

					$"{item.KURS};" +
					$"{item.WartoscPoczatkowa};" +
					$"{item.MasaNettoPoczatkowa};" +
					$"{item.KRAJ_WYSYLKI_EKSPORTU};" +
					$"{item.WARUNKI_DOSTAWY.ToCsvField()};" +

					$"{string.Format(csvDateFormat, item.DATA_EWID_ZGLOSZENIA_UC)};");
			}
			// Numbers and unquoted values are written by string interpolation, so they follow the
			// current culture.
			return new UTF8Encoding().GetBytes(csv.ToString());
		}

		/// <summary>
		/// Returns vm unchanged; GetAsync routes its result through here.
		/// </summary>
		public ImportCaseVM PrepareVM(ImportCaseVM vm)
		{
			return vm;
		}

		/// <summary>
		/// The import case with its goods, under the same customer restriction as GetAsync; null
		/// when it does not exist or is hidden.
		/// </summary>
		private async Task<ImportCase> FindWithCommoditiesAsync(int? id)
		{
			// Only TOWARY is included, so cases loaded here lack WLASCICIEL and the POZWOLENIE of
			// each good, unlike in GetAsync.
			var PK = id.GetValueOrDefault();
			var customerFilter = await _commonService.CustomerFiltersAsync();
			var query = PContext.ImportCases.Include(x => x.TOWARY).Where(x => x.ID_PREAM_PRZYWOZOWEJ == PK);
			if (customerFilter.Count > 0)
			{
				query = query.Where(x => customerFilter.Contains(x.WLASC_SKROT));
			}
			return await query.AsNoTracking().FirstOrDefaultAsync();
		}

		/// <summary>
		/// The export lines (PREAM_WYW_TOWARY) that took goods of the case, with their export case.
		/// </summary>
		private async Task<List<ExportCaseCommodity>> ExportsOfAsync(ImportCase importCase)
		{
			// The ids of every good on the case select the export lines; a case with no goods
			// gives an empty list, and the ordering by line id sets the order of every Wydania
			// list built from the result.
			var ids = importCase.TOWARY.Select(x => x.ID_TOWARU).ToList();
			return await PContext.ExportCasesCommodities.Include(x => x.PREAM_WYWOZOWA)
				.Where(x => ids.Contains(x.ID_TOWARU.Value))
				.OrderBy(x => x.ID_PREAM_WYW_TOWARY)
				.AsNoTracking().ToListAsync();
		}

		/// <summary>
		/// The goods of the import case id grouped by their position on the SAD, each with the
		/// exports taken from it.
		/// </summary>
		public async Task<ImportCaseBySadVM> GetImportCaseBySADAsync(int? id)
		{
			ImportCaseBySadVM error = IsError<ImportCaseBySadVM>();
			if (error != null)
				return error;

			ImportCaseBySadVM vm = new ImportCaseBySadVM();
			ImportCase found = await FindWithCommoditiesAsync(id);
			if (found == null)
			{
				vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
				return vm;
			}

			_mapper.Map(found, vm);
			var exports = await ExportsOfAsync(found);
			// Goods are grouped by SAD position in ascending order; quantities, mass and value are
			// summed over the group, Preferencje_celne is taken from the group's first good, and
			// Wydania collects the export lines whose good belongs to the group. For example, a
			// position with goods 10 and 11 lists the exports of both, in export-line order.
			vm.Pozycje = found.TOWARY.GroupBy(x => x.POZYCJA_NA_SADZIE).OrderBy(x => x.Key)
				.Select(g => new ImportCaseBySadPositionVM
				{
					Id = g.Key.ToString(),
					POZYCJA_NA_SADZIE = g.Key,
					Preferencje_celne = g.First().PREFERENCJE_CELNE,
					AKTUALNY_STAN = g.Sum(x => x.AKTUALNY_STAN),
					Ilosc_poczatkowa = g.Sum(x => x.ILOSC_POCZATKOWA),
					Masa_netto_poczatkowa = g.Sum(x => x.MASA_NETTO),
					Wartosc_ogolna_waluta = g.Sum(x => x.WARTOSC_OGOLNA_WALUTA),
					Wydania = _mapper.Map<List<ExportCaseVM>>(exports.Where(e => g.Any(x => x.ID_TOWARU == e.ID_TOWARU))),
				}).ToList();
			return vm;
		}

		/// <summary>
		/// The goods of the import case id one by one, each with the exports taken from it.
		/// </summary>
		public async Task<ImportCaseByCommodityVM> GetImportCaseByCommodityAsync(int? id)
		{
			ImportCaseByCommodityVM error = IsError<ImportCaseByCommodityVM>();
			if (error != null)
				return error;

			ImportCaseByCommodityVM vm = new ImportCaseByCommodityVM();
			ImportCase found = await FindWithCommoditiesAsync(id);
			if (found == null)
			{
				vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {id} nie istnieje.");
				return vm;
			}

			_mapper.Map(found, vm);
			var exports = await ExportsOfAsync(found);
			// Goods are ordered by SAD position and then by id, each mapped on its own with only
			// the export lines of that one good.
			vm.Towary = found.TOWARY.OrderBy(x => x.POZYCJA_NA_SADZIE).ThenBy(x => x.ID_TOWARU)
				.Select(t =>
				{
					var position = _mapper.Map<ImportCaseByCommodityPositionVM>(t);
					position.Wydania = _mapper.Map<List<ExportCaseVM>>(exports.Where(e => e.ID_TOWARU == t.ID_TOWARU));
					return position;
				}).ToList();
			return vm;
		}

    }
}
