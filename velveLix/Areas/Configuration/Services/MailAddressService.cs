/*
 * Serves the configuration screens that list, show, save, delete and export stored e-mail
 * addresses, each with two yes/no notification flags. SetFields registers a text search and two
 * advanced filters on the shared Fields state. WriteFields fills those filters' combo boxes with
 * an empty, a "0" and a "1" option. GetListAsync reads the same Fields state to filter and page
 * the query, and CSVAsync reuses it in export mode, so the file matches the current filters.
 * SaveAsync and DeleteManyAsync report success or failure through a ResultVM instead of throwing.
 */
using AutoMapper;
using velveLix.Areas.Configuration.Models;
using velveLix.Areas.Configuration.ViewModels;
using velveLix.Data;
using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Primitives;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
namespace velveLix.Areas.Configuration.Services
{
    public class MailAddressService : DefaultService, IMailAddressService
    {
        /// <summary>
        /// Keys under which the two advanced filters are registered in SetFields and looked up
        /// again in WriteFields and GetListAsync, so all three places must use the same strings.
        /// </summary>
        private const string searchExceptionsNotify = "searchExceptionsNotify";
        private const string searchNetGuardNotify = "searchNetGuardNotify";
        private readonly IMapper _mapper;
        public MailAddressService(
            ApplicationDbContext context,
            IMapper mapper
        ) : base(context)
        {
            _mapper = mapper;
        }
        public override void SetFields()
        {
            base.SetFields();
            Fields.SearchTitle = "E-Mail";
            Fields.ShowAdvancedSearch = true;
            // Both filters are declared as Int fields. WriteFields later turns them into combo
            // boxes, whose empty option leaves the filter unset.
            Fields.AddAdvancedSearch(searchExceptionsNotify, "Powiadamiaj o błędach", CustomFieldTypes.Int, 0, 50);
            Fields.AddAdvancedSearch(searchNetGuardNotify, "Powiadamiaj o NetGuard", CustomFieldTypes.Int, 0, 50);
        }
        public override void WriteFields(Microsoft.AspNetCore.Http.HttpResponse response)
        {
            base.WriteFields(response);
            var exceptionsNotify = Fields.GetCustomField(searchExceptionsNotify);
            // The empty first item lets the user clear the filter, while "0" and "1" are the
            // values GetListAsync reads back through ValueAsBool.
            exceptionsNotify.AllItems = new System.Collections.Generic.List<ComboBoxVM<string, string>> { new ComboBoxVM<string, string>("", string.Empty), new ComboBoxVM<string, string>("0", "Nie"), new ComboBoxVM<string, string>("1", "Tak") };
            var netGuard = Fields.GetCustomField(searchNetGuardNotify);
            netGuard.AllItems = new System.Collections.Generic.List<ComboBoxVM<string, string>> { new ComboBoxVM<string, string>("", string.Empty), new ComboBoxVM<string, string>("0", "Nie"), new ComboBoxVM<string, string>("1", "Tak") };
        }

        public async Task<MailAddressListVM> GetListAsync(bool isExport)
        {
            var items = Context.MailAddresses
                .AsNoTracking();
            if (!string.IsNullOrEmpty(Fields.Search))
            {
                // Upper-casing both sides makes the match case-insensitive, so a search of "abc"
                // and one of "ABC" select the same entries.
                items = items.Where(x => x.EMail.ToUpper().Contains(Fields.Search.ToUpper()));
            }
            var exceptionsNotify = Fields.GetCustomField(searchExceptionsNotify);
            // A filter without a value adds no condition, so leaving both combo boxes empty
            // returns every entry that passes the text search.
            if (exceptionsNotify.HasValue)
            {
                items = items.Where(x => x.ExceptionsNotify == exceptionsNotify.ValueAsBool);
            }
            var netGuardNotify = Fields.GetCustomField(searchNetGuardNotify);
            if (netGuardNotify.HasValue)
            {
                items = items.Where(x => x.NetGuardNotify == netGuardNotify.ValueAsBool);
            }
            // Paging and sorting settings come from Fields, and isExport is passed on to
            // PagedItemsAsync; CSVAsync is the caller that sets it to true.
            var pagedItems = await items.PagedItemsAsync(Fields, isExport);
            var vm = new MailAddressListVM();
            _mapper.MapListVM(pagedItems, vm, null);
            return vm;
        }
        public async Task<MailAddressVM> GetAsync(int? id)
        {
            var vm = new MailAddressVM();
            // A null id yields an empty view model for a new entry. An id with no matching row
            // yields a NotFound result rather than null.
            if (id.HasValue)
            {
                var PK = id.Value;
                var item = await Context.MailAddresses
                    .AsNoTracking()
                    .Where(m => m.Id == PK)
                    .FirstOrDefaultAsync();

                if (item == null)
                {
                    vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {PK} nie istnieje.");
                }
                else
                {
                    _mapper.Map(item, vm);
                }
            }
            return vm;
        }

        public async Task<MailAddressVM> SaveAsync(MailAddressVM vm)
        {
            try
            {
                //czyścimy status
                vm.ResultVM.ClearResult();

                // A missing or non-numeric Id leaves PK at 0, so the entry is inserted as new
                // rather than updated.
                int.TryParse(vm.Id, out var PK);
                if (PK == 0)
                {
                    //dodajemy
                    var item = _mapper.Map<MailAddress>(vm);
                    await Context.MailAddresses.AddAsync(item);
                }
                else
                {
                    //pobieramy
                    var item = Context.MailAddresses.Find(PK);
                    // Find returns a tracked entity, so the four assignments below are written by
                    // the single SaveChangesAsync that follows. Columns other than e-mail,
                    // description and the two flags keep their stored values.
                    if (item == null)
                    {
                        vm.ResultVM.SetResult(ResultVM.StatusEnum.NotFound, $"Wpis o identyfikatorze {PK} nie istnieje.");
                        return vm;
                    }
                    //zmieniamy
                    item.EMail = vm.EMail;
                    item.Description = vm.Description;
                    item.ExceptionsNotify = vm.ExceptionsNotify;
                    item.NetGuardNotify = vm.NetGuardNotify;
                }
                //zapisujemy
                var result = await Context.SaveChangesAsync();
                // Any exception from mapping, Find or saving skips this line and lands in the
                // catch, so the caller gets vm back with a status instead of an exception.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.OK, "Zmiany zostały zapisane.");
            }
            catch (System.Exception ex)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Wystąpił błąd podczas zapisywania zmian.", ex);
            }
            return vm;
        }

        public async Task<DefaultVM> DeleteManyAsync(string[] ids)
        {
            var vm = new DefaultVM();
            try
            {
                // An id that does not parse throws before SaveChangesAsync runs, so none of the
                // batch is deleted. Ids with no matching row are skipped.
                foreach (var id in ids)
                {
                    var item = Context.MailAddresses.Find(int.Parse(id));
                    if (item != null)
                        Context.MailAddresses.Remove(item);
                }
                await Context.SaveChangesAsync();
                // The singular or plural message depends on how many ids were sent, not on how
                // many rows were found.
                vm.ResultVM.SetResult(ResultVM.StatusEnum.OK, ids.Count() == 1 ? "Wpis został usunięty pomyślnie." : "Wpisy zostały usunięte pomyślnie.");

            }
            catch (System.Exception ex)
            {
                vm.ResultVM.SetResult(ResultVM.StatusEnum.Error, "Wystąpił błąd podczas usuwania.", ex);
            }
            return vm;
        }
        public async Task<byte[]> CSVAsync()
        {
            // Calls the list query in export mode, so the file holds the rows the current Fields
            // filters select.
            var vm = await GetListAsync(true);
            var csvText = new StringBuilder();
            csvText.AppendLine("ID;E-Mail;Opis;Powiadamiaj o błędach;Powiadamiaj o NetGuard;");
            foreach (var item in vm.Items)
            {
                // Values are separated by semicolons and each row ends with one, matching the
                // header's trailing semicolon.
                csvText.AppendLine($"{item.Id};{item.EMail};{item.Description};{item.ExceptionsNotify.ToYesNoText()};{item.NetGuardNotify.ToYesNoText()};");
            }
            // Encoding.GetBytes writes no byte-order mark, so the bytes start directly with the
            // header text.
            return new UTF8Encoding().GetBytes(csvText.ToString());

        }
    }
}
