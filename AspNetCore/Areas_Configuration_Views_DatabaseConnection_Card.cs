/*
 * Renders the database connection card for a DatabaseConnectionVM: it writes a self-closing
 * partial tag helper and then a client script that drives the form. On page load the script runs
 * DatabaseTypeChanged(true), which shows only the field groups of the selected provider and keeps
 * the stored extra properties. TestDatabaseConnection reads the form fields and posts them, with
 * the antiforgery token, to one of two test actions under /Configuration/DatabaseConnection. It
 * then shows the outcome in a modal. The script relies on elements with the ids it reads, such as
 * DatabaseProvider, Server, Name, Password, CommandTimeOut, modalResponseResult and myModal.
 */
#pragma checksum "be6a66e876c5fa50e8142ca7ed3b82a1d92d686b" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "/Areas/Configuration/Views/DatabaseConnection/Card.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Identity;
using Newtonsoft.Json;
using velveLix.Helpers;
using velveLix.SessionData;
using Microsoft.AspNetCore.Razor;
using velveLix;
using velveLix.Data;
using Microsoft.AspNetCore.Razor.TagHelpers;
using velveLix.Areas.Configuration.ViewModels;
using Microsoft.AspNetCore.Mvc;
using System.Data.SqlClient;
using eXpressCore;
using System.Data.Sql;
using Smx=eXpressCore.Microsoft.Data.SqlClient;
using eXpressCore.Microsoft.Data.SqlClient.Server;
using eXpressCore.Microsoft.Data.Common;
using eXpressCore.Microsoft.Data;
using FirebirdSql.Data.FirebirdClient.Replication;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Extensions.Primitives;
using huzar.ApiClient;

#line default
#line hidden
namespace AspNetCore
{
[global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"be6a66e876c5fa50e8142ca7ed3b82a1d92d686b", @"/Areas/Configuration/Views/DatabaseConnection/Card.cshtml")]
[global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"347215a6979a3a9f294e4105e331117c9172b240", @"/Areas/Configuration/Views/_ViewImports.cshtml")]
public partial class Areas_Configuration_Views_DatabaseConnection_Card : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<velveLix.Areas.Configuration.ViewModels.DatabaseConnectionVM>
{
        #pragma warning disable 1998
        /// <summary>
        /// Writes the markup in order: a leading literal, the partial tag helper's output, then the
        /// script literals, which are written as consecutive chunks that form one script block.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n    ");
            // Opens a tag helper scope for a self-closing partial element with an empty body; the
            // scope must be closed by End before any later output, or the next tag helper would
            // nest inside it.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "be6a66e876c5fa50e8142ca7ed3b82a1d92d686b94070", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            // The partial's name comes from the page's attribute field 8, and the same attribute
            // is also registered on the context, so the rendered output and the tag helper agree
            // on it.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_8.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_8);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When the partial tag helper leaves the content untouched, the element's own (empty)
            // child content is rendered instead, so Output always has content before it is
            // written.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Ends the scope and restores the outer execution context.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            // DefaultExtraProperties writes the same pooling and packet settings for provider 1
            // and provider 2, and leaves the field unchanged for any other provider. The hide and
            // show helpers toggle Bootstrap's collapse class, so hidden groups stay in the form
            // and are still posted.
            WriteLiteral("\r\n\r\n\r\n    <script>\r\n        $(document).ready(function () {\r\n            DatabaseTypeChanged(true);\r\n        });\r\n\r\n        function DefaultExtraProperties() {\r\n            var databaseProvider = document.getElementById(\"DatabaseProvider\").value;\r\n            if (databaseProvider == 1) {        //sqlserver\r\n                $(\"#ExtraProperties\").val(\"MultipleActiveResultSets=true;Packet Size=8192;Persist Security Info=false;Pooling=true;Max Pool Size=20;Min Pool Size=0;\");\r\n            } else if (databaseProvider == 2) { //firebird\r\n                $(\"#ExtraProperties\").val(\"MultipleActiveResultSets=true;Packet Size=8192;Persist Security Info=false;Pooling=true;Max Pool Size=20;Min Pool Size=0;\");\r\n            }\r\n        }\r\n        function hideElement(name) {\r\n            $(name).addClass(\"collapse\");\r\n        }\r\n        function showElement(name) {\r\n            $(name).removeClass(\"collapse\");\r\n        }\r\n        function DatabaseTypeChanged(keepExtraProperties) {\r\n            var databaseProvider = document.getElementById(\"Databa");
            // Every group is cleared and hidden first, then only the chosen provider's fields are
            // shown, so nothing from the previous choice stays visible. ExtraProperties is emptied
            // on each change; on load it is kept, so a stored value rendered into it is saved
            // again. A provider other than 1, 2 or 3 leaves every group hidden.
            WriteLiteral("seProvider\").value;\r\n            if (!keepExtraProperties) $(\"#ExtraProperties\").val(\"\");\r\n            hideElement(\"#NameTip\");\r\n            hideElement(\"#ExtraPropertiesTipFirebird\");\r\n            hideElement(\"#ExtraPropertiesTipSQLServer\");\r\n            hideElement(\"#idWindowsAuthDiv\");\r\n            hideElement(\"#idUsernameDiv\");\r\n            hideElement(\"#idPasswordDiv\");\r\n            hideElement(\"#idExtraPropertiesDiv\");\r\n            hideElement(\"#idServerDiv\");\r\n            hideElement(\"#idUrlDiv\");\r\n            hideElement(\"#idNameDiv\");\r\n            if (databaseProvider == 1) {        //sqlserver\r\n                showElement(\"#ExtraPropertiesTipSQLServer\");\r\n                showElement(\"#idWindowsAuthDiv\");\r\n                showElement(\"#idUsernameDiv\");\r\n                showElement(\"#idPasswordDiv\");\r\n                showElement(\"#idExtraPropertiesDiv\");\r\n                showElement(\"#idServerDiv\");\r\n                showElement(\"#idNameDiv\");\r\n            } else if (databaseProvider == 2) { //firebird\r\n                showElem");
            // TestDatabaseConnection takes the stored encrypted password as encpassword; the typed
            // password still wins whenever it is not empty.
            WriteLiteral(@"ent(""#NameTip"");
                showElement(""#ExtraPropertiesTipFirebird"");
                showElement(""#idUsernameDiv"");
                showElement(""#idPasswordDiv"");
                showElement(""#idExtraPropertiesDiv"");
                showElement(""#idServerDiv"");
                showElement(""#idNameDiv"");
            } else if (databaseProvider == 3) { //huzarapi
                showElement(""#idUrlDiv"");
            }
        }

        function TestDatabaseConnection(encpassword) {
            var server = document.getElementById(""Server"").value;
            var name = document.getElementById(""Name"").value;
            var windowsAuth = document.getElementById(""WindowsAuth"").checked;
            var username = document.getElementById(""Username"").value;
            var password = document.getElementById(""Password"").value;
            var extraProperties = document.getElementById(""ExtraProperties"").value;
            var databaseProvider = document.getElementById(""DatabaseProvider"").va");
            // The base path is the part of the current path before
            // "/Configuration/DatabaseConnection". For example,
            // "/app/Configuration/DatabaseConnection/Edit/5" gives "/app", so the test actions
            // resolve under the same application root; if the segment is absent, indexOf returns
            // -1 and substring yields "", giving a root-relative URL. The Ext action is chosen
            // only when the password box is empty and a non-empty encpassword exists, and then it
            // sends each field separately so the server can use the stored password.
            WriteLiteral("lue;\r\n            if (databaseProvider == null) \r\n              databaseProvider=\"0\";\r\n            var timeOut = document.getElementById(\"CommandTimeOut\").value;\r\n            var urlTestConnection = location.pathname.substring(0, location.pathname.indexOf(\"/Configuration/DatabaseConnection\"));\r\n\r\n            var DataParam;  \r\n            if (((password == null) || (password == \"\")) && (encpassword != undefined) && (encpassword != \"\"))\r\n            {\r\n              urlTestConnection = urlTestConnection + \"/Configuration/DatabaseConnection/TestDatabaseConnectionExt\";\r\n              DataParam = {\r\n                    \"server\": server,\r\n                    \"name\": name,\r\n                    \"windowsAuth\": windowsAuth,\r\n                    \"username\": username,\r\n                    \"password\": password,\r\n                    \"encpassword\": encpassword,\r\n                    \"extraProperties\": extraProperties,\r\n                    \"databaseProvider\": databaseProvider,\r\n                    \"timeOut\": timeOut\r\n        ");
            // Otherwise the script builds the connection string itself from the visible fields
            // through GetConnectionString and sends it with the provider and time-out. In both
            // branches the antiforgery token from the page's hidden input is added to the posted
            // data, because the POST would be rejected without it. The response is read as a pair:
            // item1 signals success and item2 carries the error text.
            WriteLiteral("        };\r\n            }else\r\n            { \r\n              urlTestConnection = urlTestConnection + \"/Configuration/DatabaseConnection/TestDatabaseConnection\";\r\n              DataParam = {\r\n                \"connectionString\": connectionString = GetConnectionString(server, name, windowsAuth, username, password, extraProperties, databaseProvider),\r\n                \"databaseProvider\": databaseProvider,\r\n                \"timeOut\": timeOut\r\n              };\r\n            }\r\n            DataParam.__RequestVerificationToken = $(\"input[name='__RequestVerificationToken']\").val();\r\n            $.ajax({\r\n                url: urlTestConnection,\r\n                type: \"POST\",\r\n                data: DataParam,\r\n                async: true,\r\n                success: function (response) {\r\n                    var res = \"\";\r\n                    if (response.item1)\r\n                        res = \"Połączenie zostało nawiązane poprawnie\";\r\n                    else {\r\n                        res = \"Wystąpił błąd podczas łączenia z bazą danych.\";\r\n                        var msg = response.item2;\r\n                        if (msg)\r\n   ");
            // The error text is escaped by setting it as the text of a detached div and reading
            // back its HTML, so markup in the message is shown as plain text rather than inserted
            // into the modal. A failed request only raises an alert with the xhr object, and the
            // modal is not opened.
            WriteLiteral(@"                         res += ""<br />"" + $(""<div>"").text(msg).html();
                    }
                    document.getElementById(""modalResponseResult"").innerHTML = res;
                    $(""#myModal"").modal();
                },
                error: function (xhr) {
                    alert(xhr);
                }
            });
        }
    </script>

");
        }
        #pragma warning restore 1998
}
}
