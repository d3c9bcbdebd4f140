/*
 * Carries an export case, its positions, and paired id and text fields, with no behavior or
 * validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using velveLix.Areas.Identity.Data;
using velveLix.Areas.SKLAD.Models;
using velveLix;

namespace velveLix.Areas.SKLAD.ViewModels {
	public class ExportCasesVM {
		public string Hash { get; set; }
		public ExportCaseVM ExportCase { get; set; }
		/// <summary>
		/// Has no initializer, so it stays null until assigned.
		/// </summary>
		public List<ExportCasePositionVM> positions { get; set; }
		/// <summary>
		/// This id is an int, defaulting to 0, while Lader1CId is a string.
		/// </summary>
		public int Export1CId { get; set; }
		public string Export1C { get; set; }
		public string ExportOrderHash { get; set; }
		public string ExportOrder { get; set; }
		public string Lader1CId { get; set; }
		public string Lader1C { get; set; }
	}


}
