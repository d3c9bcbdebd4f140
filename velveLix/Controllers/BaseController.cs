using velveLix.Extensions;
using velveLix.Fields;
using velveLix.Services;
using velveLix.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace velveLix.Controllers
{
    /// <summary>
    /// Base for list and edit controllers. On every action it publishes role flags, loads field
    /// state such as paging and sorting from the request, and afterwards writes it back to the
    /// response and ViewData.
    /// </summary>
    public abstract class BaseController<T, K> : Controller where T : IBaseService<K> where K : BaseFields, new()
    {
        /// <summary>
        /// Servis kontrolera.
        /// </summary>
        protected T Service;

        /// <summary>
        /// Uprawnienia odczytu.
        /// </summary>

        protected abstract string ViewRole { get; }

        /// <summary>
        /// Uprawnienia odczytu szczegółów.
        /// </summary>
        protected abstract string ViewDetailsRole { get; }

        /// <summary>
        /// Uprawnienia modyfikacji.
        /// </summary>
        protected abstract string ModifyRole { get; }

        /// <summary>
        /// Właczenie/Wyłączenie przycisku Utwórz.
        /// </summary>
        protected bool DisplayCreateButton { get; set; } = true;

        /// <summary>
        /// Właczenie/Wyłączenie przycisku Eksport Excel.
        /// </summary>
        protected bool DisplayExportButton { get; set; } = true;

        /// <summary>
        /// Właczenie/Wyłączenie przycisku Usuń.
        /// </summary>
        protected bool DisplayDeleteButton { get; set; } = true;

        /// <summary>
        /// Właczenie/Wyłączenie przycisku Edytuj.
        /// </summary>
        protected bool DisplayEditButton { get; set; } = true;

        /// <summary>
        /// Właczenie/Wyłączenie przycisku Anuluj w górnej części edycji rekordu.
        /// </summary>
        protected bool DisplayTopButtonsInEdit { get; set; }

        /// <summary>
        /// Właczenie/Wyłączenie przycisków Anuluj/Zapisz w dolnej części edycji rekordu.
        /// </summary>
        protected bool DisplayBottomButtonsInEdit { get; set; } = true;

        /// <summary>
        /// Konstruktor BaseController.
        /// </summary>
        /// <param name="service">Instancja serwisu.</param>
        public BaseController(T service)
        {
            this.Service = service;
        }

        /// <summary>
        /// Role flags and field reading happen before the action runs, so the action sees the
        /// parsed fields. The ViewData keys are the Consts names, not the overridden role values.
        /// </summary>
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            base.OnActionExecuting(context);

            ViewData[velveLix.Classess.Consts.ViewRole] = (this.User.IsInRole(ViewRole));
            ViewData[velveLix.Classess.Consts.ViewDetailsRole] = (this.User.IsInRole(ViewDetailsRole));
            ViewData[velveLix.Classess.Consts.ModifyRole] = (this.User.IsInRole(ModifyRole));

            Service.ReadFields(Request);
        }

        /// <summary>
        /// The button flags are copied after the action, so an action can change them during its
        /// own run.
        /// </summary>
        public override void OnActionExecuted(ActionExecutedContext context)
        {
            base.OnActionExecuted(context);

            Service.WriteFields(Response);

            ViewData[velveLix.Classess.Consts.FieldsName] = Service.Fields;

            ViewData[velveLix.Classess.Consts.DisplayCreateButton] = DisplayCreateButton;
            ViewData[velveLix.Classess.Consts.DisplayExportButton] = DisplayExportButton;
            ViewData[velveLix.Classess.Consts.DisplayDeleteButton] = DisplayDeleteButton;
            ViewData[velveLix.Classess.Consts.DisplayEditButton] = DisplayEditButton;
            ViewData[velveLix.Classess.Consts.DisplayTopButtonsInEdit] = DisplayTopButtonsInEdit;
            ViewData[velveLix.Classess.Consts.DisplayBottomButtonsInEdit] = DisplayBottomButtonsInEdit;
        }


        /// <summary>
        /// Ustawia wynik operacji akcji kontrolera.
        /// </summary>
        /// <param name="vm">Klasa widoku.</param>
        public void SetResult(DefaultVM vm)
        {
            if (vm.ResultVM.Status == ResultVM.StatusEnum.ModelError)
            {
                foreach (var item in vm.ResultVM.MessageItems)
                    this.ModelState.AddModelError(string.Empty, item);
            }
            // A result with no status (a list shown after a redirect) keeps the message the
            // redirect carries.
            else if (vm.ResultVM.Status != ResultVM.StatusEnum.OK && vm.ResultVM.Status != ResultVM.StatusEnum.None)
                TempData.Put("result", vm.ResultVM);
        }

    }
}
