/*
 * Searches firm records in every product database by name, tax or EORI text, country,
 * authorisation number and procedure permission number, and merges the matches into one list view
 * model. It also loads a single firm with its sorted authorisations and permissions, and exports
 * the list as semicolon-separated CSV. The search reads custom fields that SetFields registers on
 * the shared Fields object. Each database is queried in turn and its rows are mapped into the same
 * view model; the merged list is then sorted and set up as a single page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using velveLix.Data;
using velveLix.Extensions;
using velveLix.ViewModels;
using velveLix.Services;
using velveLix.Areas.BF.ViewModels;
using velveLix.Areas.Configuration.Services;
using velveLix.Areas.BF.Data;
using velveLix.Areas.BF.Models;
using velveLix.Areas.BF.Extensions;
using velveLix.Areas.BF.Classess;
using velveLix.Fields;

namespace velveLix.Areas.BF.Services
{
	public class FirmService : ProductService, IFirmService
	{
		/// <summary>
		/// Key that SetFields uses to register the country filter and that GetListAsync uses to
		/// read it back.
		/// </summary>
		const string searchKRAJ = "searchKRAJ";

		private readonly IMapper _mapper;

		public FirmService(ICommonService commonService, INetGuardService netGuardService, IMapper mapper)
			: base(commonService, netGuardService)
		{
			_mapper = mapper;
		}

		public override void SetFields()
		{
			// The base defaults are applied first so that the settings below replace them.
			base.SetFields();
			Fields.SearchTitle = "Nazwa, NIP, TIN, EORI";
			Fields.SearchMinLength = BFConsts.SearchMinLength;
			Fields.ShowAdvancedSearch = true;
			Fields.ShowDBCSelection = false;
			Fields.ShowAllResults = true;
			// Per-database limit; GetListAsync warns when a database reaches it, and PrepareListVM
			// later overwrites this value.
			Fields.PageSize = 100;
			Fields.ProgramType = velveLix.Classess.Consts.ProgramType.BF;
			Fields.AddAdvancedSearch(searchKRAJ, "Kraj", CustomFieldTypes.String, 0, 50);
			Fields.AddCustomSearch("SearchAuthorizationNo", "Nr upoważnienia", CustomFieldTypes.String, 0, BFConsts.SearchMaxLength);
			Fields.AddCustomSearch("SearchProcedurePermissionNo", "Nr pozwolenia", CustomFieldTypes.String, 0, BFConsts.SearchMaxLength);
			// Sort keys "A" and "PP" order the authorisations and permissions that GetAsync loads.
			Fields.AddCustomSortOrder("A", "NumerUpow");
			Fields.AddCustomSortOrder("PP", "NumerPozw");
		}

		/// <summary>
		/// Through "as", this is null when the base context is not a ProductContext.
		/// </summary>
		ProductContext PContext { get { return ProductDBContext as ProductContext; } }

		public async Task<FirmListVM> GetListAsync(bool isExport)
		{
			FirmListVM vm = new FirmListVM();
			CustomField searchAuthorizationNo = Fields.GetCustomField("SearchAuthorizationNo");
			CustomField searchProcedurePermissionNo = Fields.GetCustomField("SearchProcedurePermissionNo");
			// The search runs if any one of the three texts passes, so an empty main search with a
			// valid authorisation number still proceeds; a country value on its own is not enough.
			bool searchIsOk = CheckSearchField(Fields.Search, Fields.SearchMinLength, Fields.SearchMaxLength, false) || CheckSearchField(searchAuthorizationNo.Value, BFConsts.SearchMinLength, BFConsts.SearchMaxLength, false) || CheckSearchField(searchProcedurePermissionNo.Value, BFConsts.SearchMinLength, BFConsts.SearchMaxLength, false);
			if (!searchIsOk)
			{
				vm.NotFoundMessage = "Proszę poprawnie określić kryteria wyszukiwania i wcisnąć przycisk \"Szukaj\"";
				return vm;
			}
			foreach (var databaseDBC in AllProductContexts())
			{
				// IsError receives vm, and a failing database is skipped while the others are
				// still searched.
				ProductContext context = (ProductContext)databaseDBC;
				if (IsError(context, vm))
					continue;
				string dbName = "<b>" + context.Identifier + "</b>";
				IQueryable<Firm> records = context.Firms.Include(x => x.Authorizations).AsNoTracking();
				if (!string.IsNullOrEmpty(Fields.Search))
				{
					// Both sides are uppercased, so the substring match on any of the four columns
					// ignores case.
					records = records.Where(x => x.NAZWA.ToUpper().Contains(Fields.Search.ToUpper()) || x.NIP.ToUpper().Contains(Fields.Search.ToUpper()) || x.TIN.ToUpper().Contains(Fields.Search.ToUpper()) || x.EORI.ToUpper().Contains(Fields.Search.ToUpper()));
				}
				CustomField searchCountry = Fields.GetCustomField(searchKRAJ);
				if (searchCountry.HasValue)
				{
					string country = searchCountry.Value.ToUpper();
					records = records.Where(x => x.KRAJ.ToUpper().Contains(country));
				}
				if(searchAuthorizationNo.HasValue)
				{
					string authorizationNo = searchAuthorizationNo.Value.ToUpper();
					// This stays an IQueryable, so EF composes it into the firm query as a
					// subquery instead of running it separately.
					var values = context.Authorizations.Where(y => y.NumerUpow.ToUpper().Contains(authorizationNo)).Select(x => x.Firma.ID_FIRMY);
					// Every firm holding an authorisation whose number contains the text passes.
					records = records.Where(x => values.Contains(x.ID_FIRMY));
				}
				if (searchProcedurePermissionNo.HasValue)
				{
					string permissionNo = searchProcedurePermissionNo.Value.ToUpper();
					var values = context.ProcedurePermissions.Where(y => y.NUMERPOZW.ToUpper().Contains(permissionNo)).Select(x => x.Firma.ID_FIRMY);
					// When both number filters are set they combine, and a firm must match both.
					records = records.Where(x => values.Contains(x.ID_FIRMY));
				}

				// Rows are taken newest ID first, and reaching PageSize counts as hitting the
				// per-database limit.
				var pagedVM = await records.OrderByDescending(x => x.ID_FIRMY).AllItemsAsync(Fields, Fields.PageSize);
				if (pagedVM.Results.Count >= Fields.PageSize)
					vm.ResultVM.MessageItems.Add($"Pobrano maksymalną {Fields.PageSize} liczbę wierszy dla bazy {dbName}. Zawęź kryteria wyszukiwania!");

				_mapper.MapListVM(pagedVM, vm, context.Identifier);
			}
			// Sorting after the loop orders the items from all databases together; it is ascending
			// only when SortOrder is "a".
			vm.Items = vm.Items.OrderBy(Fields.SortField, Fields.SortOrder == "a").ToList();

			PrepareListVM(vm);
			// Any collected message, such as a row-limit warning, downgrades the result to
			// Warning.
			if (vm.ResultVM.MessageItems.Count > 0)
				vm.ResultVM.SetResult(ResultVM.StatusEnum.Warning);
			return vm;
		}

		public async Task<FirmVM> GetAsync(int? id)
		{
			// A non-null result signals an error state and is returned unchanged.
			var vm = IsError<FirmVM>();
			if (vm != null)
				return vm;

			vm = new FirmVM();

			// An unsupported context is not queried.
			if (PContext.IsSupported == false)
			{
				vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, string.Format("Wpis o identyfikatorze {0} nie istnieje.", id));
				return PrepareVM(vm);
			}

			// A null id becomes 0.
			int PK = id.GetValueOrDefault();
			var model = await PContext.Firms.Include(x => x.Authorizations).Include(x => x.ProcedurePermissions).Where(x => x.ID_FIRMY == PK).AsNoTracking().FirstOrDefaultAsync();
			if (model == null)
			{
				vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, string.Format("Wpis o identyfikatorze {0} nie istnieje.", id));
			}
			else
			{
				// The included collections are replaced by queries matched on the firm GUID and
				// sorted by the user's "A" and "PP" settings.
				model.Authorizations = await PContext.Authorizations.Where(x => x.GuidFirmy == model.GuidFirmy).SortRecords(Fields.GetCustomSort("A"), Fields.GetCustomOrder("A")).ToListAsync();
				model.ProcedurePermissions = await PContext.ProcedurePermissions.Where(x => x.GUIDFIRMY == model.GuidFirmy).SortRecords(Fields.GetCustomSort("PP"), Fields.GetCustomOrder("PP")).ToListAsync();
				_mapper.Map(model, vm);
			}

			return PrepareVM(vm);
		}

		public async Task<byte[]> CSVAsync()
		{
			// This reuses the current search fields, so an invalid search yields only the header
			// line.
			var vm = await GetListAsync(true);
			var sb = new StringBuilder();
			sb.AppendLine("Baza;Nazwa;Upoważnienie(typ/rodzaj);PDR;Rodzaj kontrahenta;Tin/Nip;Adres;EORI");
			foreach (var item in vm.Items)
			{
				// The feature texts are written without ToCsvField quoting.
				var cechy = item.GetCechy();
				// Every row ends with a separator, so it has one more field than the header; free-text
				// fields are quoted where they hold a separator, a quote or a line break.
				sb.AppendLine(item.DatabaseIdentifier.ToCsvField() + ";" + item.Nazwa.ToCsvField() + ";" + cechy.UpowaznienieTxt + ";" + cechy.PDRTxt + ";" + cechy.RodzajKontrahentaTxt + ";" + item.TinNip.ToCsvField() + ";" + item.DaneTeleadresowe.ToCsvField() + ";" + item.EORI.ToCsvField() + ";");
			}
			// GetBytes writes no byte-order mark.
			return new UTF8Encoding().GetBytes(sb.ToString());
		}

		FirmVM PrepareVM(FirmVM vm)
		{
			return vm;
		}

		void PrepareListVM(FirmListVM vm)
		{
			// The merged list is shown as one page, so 230 items from three databases give
			// PageSize and RowCount of 230.
			Fields.PageCount = 1;
			Fields.PageSize = vm.Items.Count;
			Fields.RowCount = Fields.PageSize;
		}
	}
}
