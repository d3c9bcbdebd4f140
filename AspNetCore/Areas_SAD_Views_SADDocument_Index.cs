/*
 * Renders the document search page for a SADDocumentListVM: a Scripts section of browser helpers,
 * a heading with a save-tab button, a Tab1 section holding the search fields, and a Tab2 section
 * with warning banners, a results table and paging links. ExecuteAsync writes the page body in
 * order, but the three sections are only registered through DefineSection, and the layout decides
 * where each one appears. The field ids in Tab1 and the banner ids in Tab2 are looked up by the
 * functions in the Scripts section, so renaming an id on one side breaks the other. The field
 * names, not the ids, are what gets posted back. Each result row links to the Documents action of
 * SADDocument, keyed by that row's mrn.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using velveLix;
    using velveLix.Areas.SAD.ViewModels;
    using velveLix.Areas;
    #line 1 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix;

#line default
#line hidden
    #line 3 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
    #line 4 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix.Views;

#line default
#line hidden
    #line 5 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix.Framework;

#line default
#line hidden
    #line 6 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix.Services;

#line default
#line hidden
    #line 7 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix.Validations;

#line default
#line hidden
    #line 9 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using Newtonsoft.Json;

#line default
#line hidden
    #line 10 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using AspNetCore;

#line default
#line hidden
    #line 11 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix.Data;

#line default
#line hidden
    #line 12 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix.Areas;

#line default
#line hidden
    #line 13 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix.Areas.SAD;

#line default
#line hidden
    #line 14 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix.Areas.SAD.Models;

#line default
#line hidden
    #line 15 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix.Areas.SAD.ViewModels;

#line default
#line hidden
    #line 16 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using velveLix.Areas.SAD.Controllers;

#line default
#line hidden
    #line 17 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using System;

#line default
#line hidden
    #line 18 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"

#line default
#line hidden
    #line 19 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"

#line default
#line hidden
    #line 20 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using System.Text.Encodings.Web;

#line default
#line hidden
    #line 21 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
    #line 22 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
    #line 23 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"

#line default
#line hidden
    #line 24 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using System.Linq.Expressions;

#line default
#line hidden
    #line 25 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
    #line 26 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using System.Dynamic;

#line default
#line hidden
    #line 27 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using System.Security.Claims;

#line default
#line hidden
    #line 28 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
    #line 29 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
    #line 30 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
    #line 31 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#line 3 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
using velveLix.Areas.SAD.Models;

#line default
#line hidden
    /// <summary>
    /// Records a SHA1 checksum for each of the two templates this page is built from, so a changed
    /// template can be told apart from the one the page matches.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"134b6c2380ee06aaf935611cf423833486e9704c", @"/Areas/SAD/Views/SADDocument/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"9327e459ff350dd69f25b73d19029fcd999791b2", @"/Areas/SAD/Views/_ViewImports.cshtml")]
    public class Areas_SAD_Views_SADDocument_Index : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.SAD.ViewModels.SADDocumentListVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The async lambdas passed to DefineSection contain no await, which is why warning 1998 is
        /// switched off around this method.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The section body is only stored here and runs when the layout renders "Scripts".
            DefineSection("Scripts", async() => {
                // nzClick marks Tab2 as current in two hidden inputs, copies the date range and
                // declaration type into the search fields, then submits the form named by formId.
                // reset() sets each select back to options[0], the empty-valued ALL entry, clears
                // the text fields and hides the three banners defined in Tab2.
                // multipleSearchNumbers splits the MRN text on commas and blocks the submit above
                // 16 pieces: sixteen numbers plus a trailing comma give 17 pieces, the last one
                // empty, and are refused. Under the limit it returns undefined, which does not
                // cancel the submit. The map, infoWindow and oms globals start undefined.
                WriteLiteral(@"
<script>

	var map;
	var infoWindow;
	var oms;

		function nzClick(tabId, formId, dateFrom, dateTo, declarationtype) {
			document.getElementById(tabId).value = 'Tab2';
			document.getElementById('currentTab').value = 'Tab2';
			document.getElementById('dateFrom').value = dateFrom;
			document.getElementById('dateTo').value = dateTo;
			document.getElementById('declarationtype').value = declarationtype;

			document.getElementById(formId).submit();
		}

		function reset() {
			document.getElementById('dateFrom').value = null;
			document.getElementById('dateTo').value = null;
			document.getElementById('documentstatus').options[0].selected = true;
			document.getElementById('declarationtype').options[0].selected = true;
			document.getElementById('filingparty').options[0].selected = true;
			document.getElementById('filter').value = '';
			document.getElementById('mrn').value = '';
			document.getElementById('assessmentresult').options[0].selected = true;
			document.getElementById('documenttype').options[0].selected = true;
			document.getElementById('primaryCriteriaError').style.display = 'none';
			document.getElementById('missingSearchTermError').style.display = 'none';
			document.getElementById('dateInconsistencyErrorDiv').style.display = 'none';
		}
</script>
<script type=""text/javascript"">

		function multipleSearchNumbers() {
		var multipleSearchNumberList = document.getElementById('mrn').value;
					var numberSplit = multipleSearchNumberList.split(',');
					if (numberSplit.length > 16)
		{
				alert('Maximum 16 comma separated numbers can be entered');
				event.preventDefault();
			return false;
		}
	}
	
</script>
<link rel=""stylesheet"" href=""https://unpkg.com/purecss@2.0.5/build/pure-min.css"" integrity=""sha384-LTIDeidl25h2dPxrB2Ekgc9c7sEC3CWGM6HeFmuDNUjX76Ert4Z4IY714dhZHPLd"" crossorigin=""anonymous"">
");
            }
            );
            WriteLiteral("\r\n");
            // Static heading and help text. The pure-g and pure-u-* classes come from the
            // stylesheet linked in the Scripts section.
            WriteLiteral(@"<a name=""3""></a>
<div class=""pure-g"">
	<div class=""pure-u-1-1""><h2>5.3 Global search</h2></div>
</div>
<div class=""pure-g"">

	<div class=""pure-u-1"">
		<p>Document search enables the selection of one or multiple documents, and their analysis. Start by entering the search criteria below to select a set of documents.</p>
	</div>
</div>
<div class=""pure-g"">

	<div class=""pure-u-1-4"">
		");
            // Write HTML-encodes a plain string but emits IHtmlContent as it is, so the helper's
            // return type decides whether its output arrives as markup or as text.
            Write(
#line 74 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
         Html.SaveTabButton("Index", true)

#line default
#line hidden
            );
            // These whitespace-only writes change only the spacing of the output.
            WriteLiteral("\r\n\r\n");
            WriteLiteral("\r\n\r\n");
            WriteLiteral("\r\n\r\n");
            WriteLiteral("\r\n\r\n");
            WriteLiteral("\r\n\r\n");
            WriteLiteral("\r\n\r\n");
            WriteLiteral("\r\n");
            // Tab1 holds the search fields. Each name attribute is the key the value is posted
            // under: SADDocumentStatus.DocumentStatusCode, declarationtype, agencycode,
            // assessmentresult, filter, mrn and singleDegreeRevision. The ids are the handles used
            // by the script.
            DefineSection("Tab1", async() => {
                WriteLiteral(@"
		<div class=""card"" style=""margin: 10px 10px 10px 10px; padding: 10px 10px 10px 10px;width:400px"">
			<div class=""box-header with-border"">
				<h3 class=""box-title"">SS - SAD / Document Search Details</h3>
			</div>
			<div class=""box-body"">
				<div class=""form-group"">
					<label for=""dateFrom"">Date from</label>
					<div class='input-group date col-"">
						<input type=""date"" class=""form-control"" id=""dateFrom"" name=""dateFrom"" max=9999-12-31 min=1000-01-01 value=""");
                #line 96 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
																																																														  // A null value writes nothing, leaving the input
																																																														  // empty. A date input accepts only yyyy-MM-dd text,
																																																														  // so a value written in any other form also shows as
																																																														  // empty, and the max and min attributes limit a pick
																																																														  // to four-digit years.
																																																														  Write(Model.dateFrom != null ? Model.dateFrom : null);

                #line default
                #line hidden
                WriteLiteral(@""">
					</div>
				</div>
				<div class=""form-group"">
					<label for=""dateTo"">Date to</label>
					<div class='input-group date col-"">
						<input type=""date"" class=""form-control"" id=""dateTo"" name=""dateTo"" max=9999-12-31 min=1000-01-01 value=""");
                #line 102 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
																																																														// Echoes the previous upper bound in the same way as
																																																														// dateFrom. Nothing on the page checks that dateTo
																																																														// falls after dateFrom.
																																																														Write(Model.dateTo != null ? Model.dateTo : null);

                #line default
                #line hidden
                WriteLiteral(@""">
					</div>
				</div>
				<div class=""form-group"">
					<label for=""documentType"">Document status</label>
					<select id=""documentstatus"" name=""SADDocumentStatus.DocumentStatusCode"" class=""form-control"">
						<option value="""">ALL</option>
						");
                #line 108 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   // The partial's options follow the hard-coded ALL option with an empty value,
                   // which stays at index 0, the entry reset() reselects. Posting ALL sends an
                   // empty string for the status code.
                   Write(Html.Partial("_DocumentStatusSelectListOptions", Model.sadDocumentStatus));

                #line default
                #line hidden
                WriteLiteral(@"
					</select>
				</div>
				<div class=""form-group"">
					<label for=""documentType"">Declaration type</label>
					<select id=""declarationtype"" name=""declarationtype"" class=""form-control"">
						<option value="""">ALL</option>
						");
                #line 114 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   // Uses the same pattern as the status list: an empty ALL entry first, then the
                   // options from the model's declarationtype list.
                   Write(Html.Partial("_DeclarationTypeSelectListOptions", Model.declarationtype));

                #line default
                #line hidden
                WriteLiteral(@"
					</select>
				</div>
				<div class=""form-group"">
					<label for=""documentType"">Filing party</label>
					<select id=""filingparty"" name=""agencycode"" class=""form-control"">
						<option value="""">ALL</option>
						");
                #line 120 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   // The select's id is filingparty, but its value is posted as agencycode.
                   Write(Html.Partial("_AgencySelectListOptions", Model.agencycode));

                #line default
                #line hidden
                WriteLiteral(@"
					</select>
				</div>
				<div class=""form-group"">
					<label for=""documentType"">Assessment Result</label>
					<select id=""assessmentresult"" name=""assessmentresult"" class=""form-control"">
						<option value="""">ALL</option>
						");
                #line 126 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   // Renders the assessment result options after the empty ALL entry, in the same
                   // way as the lists above.
                   Write(Html.Partial("_AssessmentResultSelectListOptions", Model.assessmentresult));

                #line default
                #line hidden
                WriteLiteral(@"
					</select>
				</div>
				<div class=""form-group"">
					<label for=""documentType"">Filter</label>
					<textarea class=""form-control"" id=""filter"" name=""filter"" rows=""4"" placeholder=""<period>[,<office>][,~<contents>]"">");
                #line 129 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                                                                                                                                  // Write encodes the filter text, so angle brackets
                                                                                                                                  // typed by the user come back as literal characters
                                                                                                                                  // inside the textarea. The placeholder shows the
                                                                                                                                  // expected shape: a period, then an optional office,
                                                                                                                                  // then optional contents marked with a tilde.
                                                                                                                                  Write(Model.filter);

                #line default
                #line hidden
                WriteLiteral(@"</textarea>
				</div>
				<div class=""form-group"">
					<label for=""mrn"">MRNs</label>
					<textarea class=""form-control"" id=""mrn"" name=""mrn"" rows=""4"" placeholder=""<mrn1>,<mrn2>,<mrn3>,...(max. 16)"">");
                #line 132 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                                                                                                                                                          // Refills the MRN box from Model.multisearch, while
                                                                                                                                                          // the browser posts it under the name mrn. Both
                                                                                                                                                          // names refer to the same comma-separated list that
                                                                                                                                                          // multipleSearchNumbers counts.
                                                                                                                                                          Write(Model.multisearch);

                #line default
                #line hidden
                WriteLiteral(@"</textarea>
				</div>
				<div class=""form-group"">
					<label for=""documentType"">Document Type</label>
					<select id=""documenttype"" name=""singleDegreeRevision"" class=""form-control"">
						<option value="""">ALL</option>
						");
                #line 137 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   // Unlike the other lists, these options come from the static
                   // singleDegreeRevision member rather than from the model, so every request gets
                   // the same choices. With no value or text field named, each item serves as
                   // both.
                   Write(Html.Partial("_DocumentTypeSelectListOptions", new SelectList(velveLix.Areas.SAD.Controllers.SADDocumentListController.singleDegreeRevision)));

                #line default
                #line hidden
                // The Search button's onclick returns the result of multipleSearchNumbers, so only
                // its explicit false stops the submit. The Reset button calls reset() to clear the
                // fields in the browser.
                WriteLiteral(@"
					</select>
				</div>
				<div class=""panel-group"">
					<button class=""btn btn-primary"" onclick=""return multipleSearchNumbers();"" type=""submit"">Search</button>
					&nbsp;
					<button class=""btn btn-primary"" onclick=""reset()"" value=""Reset"">Reset</button>
				</div>
			</div>
		</div>
");
            }
            );
            WriteLiteral("\r\n");
            // Tab2 contains the results area, bracketed by the START and END AREA-3 markers.
            DefineSection("Tab2", async() => {
                WriteLiteral("\r\n    ");
                WriteLiteral("<!--START-AREA-3-->\r\n");
                WriteLiteral("\r\n");
                WriteLiteral("<div class=\"pure-g\">\r\n    <div class=\"pure-u-1\">\r\n        ");
                // Writes whatever the helper returns for the key globalsearch_tab2exception, above
                // the three banners.
                Write(
#line 151 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   Html.FromSession("globalsearch_tab2exception")

#line default
#line hidden
                );
                // All three banners start hidden with display:none, and reset() hides them again
                // by id. The header and footer rows list the same eight columns, plus a leading
                // row-number cell.
                WriteLiteral(@"
    </div>
</div>
<div class=""pure-g"">
    <div class=""pure-u-1"">
        <div class=""alert alert-warning alert-dismissible"" style=""display:none"" id=""primaryCriteriaError"">
            <h4></h4>
            Please enter at least one of the following criteria : Date From, Date To, Document Status, Declaration Type, Filing Party, Assessment Result, Filter, MRNs
        </div>
    </div>
</div>
<div class=""pure-g"">
    <div class=""pure-u-1"">
        <div class=""alert alert-warning alert-dismissible"" style=""display:none"" id=""missingSearchTermError"">
            <h4></h4>
            Please enter valid search term
        </div>
    </div>
</div>
<div class=""pure-g"">
    <div class=""pure-u-1"">
        <div class=""alert alert-warning alert-dismissible"" style=""display:none"" id=""dateInconsistencyErrorDiv"">
            <h4></h4>
            Search range cannot exceed 30 days.  Change search criteria.
        </div>
    </div>
</div>
<table class=""pure-table pure-table-horizontal pure-u-1"">
    <thead>
        <tr>
            <th></th>
            <th>Select</th>
            <th>MRN <a href=""javascript:;"" data-toggle=""tooltip"" title=""Movement Reference Number""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Customs office <a href=""javascript:;"" data-toggle=""tooltip"" title=""Code of customs office""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Document date <a href=""javascript:;"" data-toggle=""tooltip"" title=""Document date""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Declaration type <a href=""javascript:;"" data-toggle=""tooltip"" title=""Type of the declaration""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Filing Party <a href=""javascript:;"" data-toggle=""tooltip"" title=""Filing Party""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Assessment Result <a href=""javascript:;"" data-toggle=""tooltip"" title=""Result of the customs decision for the declaration""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Document Status</th>

        </tr>
    </thead>
    <tfoot>
        <tr>
            <th></th>
            <th>Select</th>
            <th>MRN <a href=""javascript:;"" data-toggle=""tooltip"" title=""Movement Reference Number""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Customs office <a href=""javascript:;"" data-toggle=""tooltip"" title=""Code of customs office""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Document date <a href=""javascript:;"" data-toggle=""tooltip"" title=""Document date""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Declaration type <a href=""javascript:;"" data-toggle=""tooltip"" title=""Type of the declaration""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Filing Party <a href=""javascript:;"" data-toggle=""tooltip"" title=""Filing Party""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Assessment Result  <a href=""javascript:;"" data-toggle=""tooltip"" title=""Result of the customs decision for the declaration""><i class=""zmdi zmdi-help zmdi-hc-fw""></i></a></th>
            <th>Document Status</th>
        </tr>
    </tfoot>
    <tbody>
");
                #line 195 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
         // When no list is present, the tbody stays empty and only the header, footer and paging
         // remain.
         if (Model.paginatedList != null)
        {
            

#line default
#line hidden
                #line 197 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
             // The loop bound comes from Count, but items are fetched from dataSection, so
             // dataSection must hold at least Count entries or ElementAt throws.
             for (int i = 0; i < Model.paginatedList.Count; i++)
            {
                var item = Model.paginatedList.dataSection.ElementAt(i);
                // Builds a script string that sends the browser to the row's Documents URL. It
                // repeats the same Url.Action call that the anchor's href uses below.
                var onClick = "window.document.location.href='" + Url.Action("Documents", "SADDocument", new { mrn = item.mrn }) + "'";

#line default
#line hidden
                // Every row gets the pure-table-odd class, whatever its position.
                WriteLiteral("                <tr class=\"pure-table-odd\">\r\n                    <td>");
                #line 201 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   // Row numbers continue across pages, with pageNumber counted from zero. With
                   // pageSize 10 on pageNumber 2, the first row shows 0 + 1 + 20 = 21; on
                   // pageNumber 0 it shows 1.
                   Write(i + 1 + (Model.paginatedList.pageNumber * Model.paginatedList.pageSize));

#line default
#line hidden
                WriteLiteral("</td>\r\n                    <td><input type=\"checkbox\"");
                // The checkbox carries the row's mrn as its value and passes the checkbox element
                // itself to multifunctionAction when clicked.
                BeginWriteAttribute("value", " value=\"", 8480, "\"", 8507, 1);
                #line 202 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
// The mrn is attribute-encoded before it is written, so quotes in it cannot end the value early.
WriteAttributeValue("", 8488, item.mrn, 8488, 19, false);

#line default
#line hidden
                EndWriteAttribute();
                WriteLiteral(" onclick=\"multifunctionAction(this)\"></td>\r\n                    <td><a");
                BeginWriteAttribute("href", " href=\"", 8570, "\"", 8599, 1);
#line 203 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
// The href and the onclick both lead to the same Documents URL, with the mrn added as a route or
// query value by Url.Action.
WriteAttributeValue("", 8577, Url.Action("Documents", "SADDocument", new { mrn = item.mrn }), 8577, 22, false);

#line default
#line hidden
                EndWriteAttribute();
                BeginWriteAttribute("onclick", " onclick=\"", 8600, "\"", 8618, 1);
#line 203 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
// onClick holds single quotes around the URL. Attribute encoding keeps them from clashing with the
// double quotes that wrap the onclick value.
WriteAttributeValue("", 8610, onClick, 8610, 8, false);
EndWriteAttribute();
                WriteLiteral("> ");
                #line 203 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                                                                                                                       // The link text is the plain mrn, HTML-encoded.
                                                                                                                       Write(item.mrn);

#line default
#line hidden
                WriteLiteral("</a></td>\r\n                    <td>");
                #line 204 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   // The cells follow the header order, so CD002C fills Customs office, date fills
                   // Document date, CD001 fills Declaration type, CD003 fills Filing Party and
                   // CD005 fills Assessment Result.
                   Write(item.CD002C);

#line default
#line hidden
                WriteLiteral("</td>\r\n                    <td>");
                #line 205 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   Write(item.date);

#line default
#line hidden
                WriteLiteral("</td>\r\n                    <td>");
                #line 206 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   Write(item.CD001);

#line default
#line hidden
                WriteLiteral("</td>\r\n                    <td>");
                #line 207 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   Write(item.CD003);

#line default
#line hidden
                WriteLiteral("</td>\r\n                    <td>");
                #line 208 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   Write(item.CD005);

#line default
#line hidden
                WriteLiteral("</td>\r\n                    <td>");
                #line 209 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
                   // The status cell ends each row, matching the Document Status column of the
                   // header.
                   Write(item.status);

#line default
#line hidden
                WriteLiteral("</td>\r\n                </tr>\r\n");
                #line 211 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"

            }

#line default
#line hidden
                #line 213 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
             
        }

#line default
#line hidden
                // Closes the table, then opens the container that holds the paging links.
                WriteLiteral("    </tbody>\r\n</table>\r\n\r\n<div>\r\n");
                #line 218 "/OE2015/VSE_SAD/SAD-v3/SAD/Areas/SAD/Views/SADDocument/Index.cshtml"
       // Receives the same paginatedList that the table uses, including when it is null and the
       // table body is empty, with SADDocumentList and SADDocument as the action and controller to
       // link to.
       Write(Html.BootstrapPaging("SADDocumentList", "SADDocument", Model.paginatedList));

#line default
#line hidden
                WriteLiteral("\r\n</div>\r\n\r\n");
                // This closing marker pairs with START-AREA-3 written at the top of the Tab2
                // section.
                WriteLiteral("<!--END-AREA-3-->\r\n");
            }
            );
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
