#pragma warning disable 1591

namespace AspNetCore
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#line hidden
    /// <summary>
    /// Each attribute pairs a view source path with a SHA1 hash of that file's content, one for the
    /// page and one for the shared imports, so a changed source file no longer matches its recorded
    /// hash.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"d0e8ec97f97c871be0b3e3708b8dd8bd895667dc", @"/Areas/Start/Views/Home/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"f60b0d372e82ed1db670a40541b8ae4c3472b936", @"/Areas/Start/Views/_ViewImports.cshtml")]
    public class Areas_Start_Views_Home_Index : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in one pass and contains no await, so the returned task has
        /// already finished when the method returns. The order of the writes is the order of the
        /// output, and moving one of them would split CSS rules, tags or script blocks in the wrong
        /// places.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 1
 // Only null is checked here. Any non-null value enters the block, including one of another type.
 if(ViewData["BootstrapModel"] != null) { 
            // BeginContext takes the span's position and length and whether it is literal text.
            // Each call must stay paired with the EndContext that follows it. For example, 299 +
            // 97 = 396, which is where the next span starts.
            BeginContext(23, 1, true);
            WriteLiteral("\n");
            EndContext();
#line 3
     // The value must really be a BootstrapModel. With any other type, the as cast yields null and
     // the later read of Text throws. This local is scoped to the if block and feeds both the text
     // near the top and the message area further down.
     BootstrapModel bootstrap = ViewData["BootstrapModel"] as BootstrapModel;

#line default
#line hidden
            BeginContext(129, 1, true);
            WriteLiteral("\n");
            EndContext();
            BeginContext(200, 1, true);
            WriteLiteral("\n");
            EndContext();
            // The false flag marks a code expression rather than literal text. The length 14 is
            // the character count of "bootstrap.Text".
            BeginContext(274, 14, false);
#line 7
// Write HTML-encodes a plain string value, so markup characters in Text appear as visible text
// rather than tags.
Write(bootstrap.Text);

#line default
#line hidden
            EndContext();
            BeginContext(288, 10, true);
            // The style element opened here stays open across all the following literals and is
            // closed only by the literal written after position 12838.
            WriteLiteral("\n\n<style>");
            EndContext();
            BeginContext(299, 97, true);
            WriteLiteral(@"
    .count {
        min-height: 49px; 
        text-align: left !important;
        Color: rgb(");
            EndContext();
            BeginContext(396, 34, false);
#line 13
// The value lands between "rgb(" and ");", so it must supply the colour components itself. For
// example, "255,0,0" produces "Color: rgb(255,0,0);". Digits and commas pass through HTML encoding
// unchanged.
Write(UserInterface.ColorVariables.count);

#line default
#line hidden
            EndContext();
            BeginContext(430, 1349, true);
            // The leading ");" closes the rgb( call left open by the literal before the color
            // value, so these three writes must stay in this order.
            WriteLiteral(@");     
    }
    .input {
        padding-right: 15px !important;
        text-align: left !important;
    }

    .select {
        width: 100% !important;
    }


    .collapsing {
        height: 293px !important;
        background-color: #cce5ff;
        color: #004085;
        border-color: #b8daff;
    }

    .btn-brand {
        color: #fff;
        background-color: #35acdb !important;
        border-color: #35acdb !important;
    }
    .panel-title > .small, .panel-title > .small > a, .panel-title > a, .panel-title > small, .panel-title > small > a {
        color: black !important ;
    }

    .btn-secondary:focus, .btn-secondary.focus {
        box-shadow: 0 0 0 0.2rem rgba(130,138,145,.5) !important;
    }

    /* Change the bottom margins */
    input, textarea, select, .form-control {
        margin-bottom: 2px !important;
    }

     
 button .btn .btn-sm .btn-block .btn-primary #ExecuteMethod {
     margin-bottom: 15px!important;
 }

   
        /*............. START LOADING ANIMATION*/
");
            EndContext();
            BeginContext(1779, 560, true);
            // The spinner rule defined here uses the spin animation, whose @keyframes block is
            // written by the next literal. The rule only works once both have been written.
            WriteLiteral(@"        .container-loading{
            position: fixed;
            background: rgba(255,255,255,.7);
            top: 50%;
            left: 50%;
            transform: translate(-50%,-50%);
            height: 100%;
            width: 100%;
            border-radius: 5px;
            z-index: 1;
        }

        .signup {
            text-align: center;
            padding-top: 8px;
        }

        .spinner {
            width: 50px;
            height: 50px;
            display: inline-block;
            border-width: 2px;
            border-color: rgba(255, 255, 255, 0.05);
            border-top-color: #fff;
            animation: spin 1s infinite linear;
            border-radius: 100%;
            border-style: solid;
        }");
            EndContext();
            BeginContext(2366, 401, true);
            WriteLiteral(@"
        @keyframes spin {100% {transform: rotate(360deg);transition: all 0.5s ease;}}
        .center {
            display: flex;
            justify-content: center;
            align-items: center;
            height: 256px;
            flex-grow: 2;
            width: 100%;
        }
  
 
 
    /* Card with Header */

    .card {
        margin-bottom: 0 !important;
    }

    .accordion .card-title {
        margin-bottom: 0 !important;
    }

");
            EndContext();
            // One context pair covers three WriteLiteral calls that together make up a single
            // span. 2767 + 9545 = 12312, and the next recorded span starts at 12838.
            BeginContext(2767, 9545, true);
            WriteLiteral(@"
    .chat-list {
        padding: 0;
        font-size: .8rem;
    }

        .chat-list li {
            margin-bottom: 10px;
            overflow: auto;
            color: #ffffff;
        }

    .odd{
        background-color: #4B6FAC;
    }

    .container-chat {
        border:none;
        overflow: auto;
    }
    .sender {
        padding: 10px 10px;
        border-radius: 2px;
        border-radius: 14px;
        border-radius: 10px 10px 10px 0px;
        background-color: #4B6FAC;
        border: 1px solid #242a3f;
        display: none;
        display: inline-block;
        width: 20rem;
        float: left;
        color: white;
    }

    .receiver-me {
        padding: 10px 10px;
        border-radius: 2px;
        border-radius: 14px;
        border-radius: 10px 10px 0px 10px;
        background-color: #212C4E;
        border: 1px solid #242a3f;
        display: none;
        display: inline-block;
        width: 20rem;
        float: right;
        color: white;

    }

    .small {
        opacity: 0.7;
        font-size: .8rem;
    }

    /* Chat containers */
    .container-chat {
        border: 2px solid #dedede;
        padding: 10px;
        margin: 10px 0;
    }

        /* Darker chat container */
        .container-chat.darker {
            border-color: #ccc;
            background-color: #ddd;
        }

        /* Clear floats */
        .container-chat::after {
            content: """";
            clear: both;
            display: table;
        }

        /* Style images */

    .right {
        width: 90%;
        float: right;
        text-align: right;
    }

    img {

        margin-right: 20px;
        width:40px;
        height:40px;
        border-radius: 50%;
    }

    /* Style the right image */
    .container-chat img.right {
        float: right;
        margin-left: 10px;
        width: 40px;
        height: 40px;
        border-radius: 50%;
    }
");
            // Continues the same span without a new BeginContext, because the EndContext for
            // position 2767 comes only after the third literal.
            WriteLiteral(@"
    .custom-switch .custom-control-label span {
        margin-left: 1rem;
        display: block;
    }.custom-switch .custom-control-label span:hover {
        background-color: #ebd2ecbf;
        border-radius: 0.25rem;
        box-shadow: 0 1px 5px 0 rgba(41,23,44,0.5);
    }

    .input-percent-number {
        width: 50px;
        height: 35px;
        background: #b4abab;
        border-radius: 10px;
        background-color: #b4abab;
        background-clip: border-box;
        border-bottom-color: currentcolor;
        border-left-color: currentcolor;
        border-right-color: currentcolor;
        border-top-color: currentcolor;
        border-width: 5px;
        border-style: none;
        border-color: currentcolor;
        border-image: none;
        text-align: center;
    }

    .input-percent-number2 {
        width: 50px;
        height: 35px;
        background: #1ee3a1;
        border-radius: 10px;
        background-color: #1ee3a1;
        background-clip: border-box;
        border-bottom-color: currentcolor;
        border-left-color: currentcolor;
        border-right-color: currentcolor;
        border-top-color: currentcolor;
        border-width: 5px;
        border-style: none;
        border-color: currentcolor;
        border-image: none;
        text-align: center;
    }


    .input-percent-number3 {
        width: 50pt;
        font-size: 10px;
        background: #273151;
        border-radius: 10px;
        background-color: #273151;
        background-clip: border-box;
        border-bottom-color: currentcolor;
        border-left-color: currentcolor;
        border-right-color: currentcolor;
        border-top-color: currentcolor;
        border-width: 5px;
        border-style: none;
        border-color: currentcolor;
        border-image: none;
        text-align: center;
        color: white;
    }

    .input-percent-number4 {
        width: 83pt;
        font-size: 10px;
        background: #df4b4b;
        border-radius: 10px;
        background-color: #df4b4b;
        background-clip: border-box;
        border-bottom-color: currentcolor;
        border-left-color: currentcolor;
        border-right-color: currentcolor;
        border-top-color: curre");
            // The previous literal ends mid-word with "curre" and this one starts with "ntcolor".
            // Because the writes are appended in order, the output reads "currentcolor".
            WriteLiteral(@"ntcolor;
        border-width: 5px;
        border-style: none;
        border-color: currentcolor;
        border-image: none;
        text-align: center;
        color: white;
    }


    .input-percent-number5 {
        width: 50px;
        height: 35px;
        background: #47b023;
        border-radius: 10px;
        background-color: #47b023;
        background-clip: border-box;
        border-bottom-color: currentcolor;
        border-left-color: currentcolor;
        border-right-color: currentcolor;
        border-top-color: currentcolor;
        border-width: 5px;
        border-style: none;
        border-color: currentcolor;
        border-image: none;
        text-align: center;
        color: white;
    }

    .center-loading {
        display: flex;
        align-items: center;
        height: 3vh;
        justify-content: center;
    }

    .loader, .loader:before, .loader:after {
        background: #ffffff;
        animation: load1 1s infinite ease-in-out;
        width: 1em;
        height: 4em;
    }

    .loader {
        color: #ffffff;
        text-indent: -9999em;
        margin: 88px auto;
        position: relative;
        font-size: 11px;
        transform: translateZ(0);
        animation-delay: -0.16s;
    }

        .loader:before, .loader:after {
            position: absolute;
            top: 0;
            content: '';
        }

        .loader:before {
            left: -1.5em;
            animation-delay: -0.32s;
        }

        .loader:after {
            left: 1.5em;
        }

    @keyframes load1 {
        0%,
        80%,
        100% {
            box-shadow: 0 0;
            height: 4em;
        }

        40% {
            box-shadow: 0 -2em;
            height: 5em;
        }
    }

    .footer {
        position: fixed;
        bottom: 0;
        width: 100%;
        height: 42px;
        background-color: #f5f5f5;
    }

    .horizontal-scrolling-js {
        overflow: auto;
        white-space: nowrap;
        padding-bottom: 5px;
        background: #173F5F;
        border-top-left-radius: 5px;
        border-top-right-radius: 5px;
    }
        /* Let's get this party started */
        .horizontal-scrolling-js::-webkit-scrollbar {
            height: 12px;
        }
        /* Track */
        .horizontal-scrolling-js::-webkit-scrollbar-track {
            -webkit-box-shadow: inset 0 0 5px grey;
            border-radius: 10px;
        }

        /* Handle */
        .horizontal-scrolling-js::-webkit-scrollbar-thumb {
            background: #e1e1e1;
            border-radius: 5px;
        }

            /* Handle on hover */
            .horizontal-scrolling-js::-webkit-scrollbar-thumb:hover {
                background: #7cb3e9;
            }

");
            EndContext();
            BeginContext(12838, 314, true);
            // Closes the style element and opens the outer chat container with a minimum height of
            // 82vh. That container stays open until the literal written at position 14109.
            WriteLiteral(@"    .caja {
        border-radius: 40px;
        height: auto;
        padding: 20px;
        border: 2px solid #6f7386;
    }
</style>

<div class=""card-header"" style=""margin-top: 4px; Padding:0px!important;"">
    <div id=""mailbox"">
        <h3 style=""margin-left: 2px;color:white"">velveLix Chat Applications</h3>
    </div>
</div>
<h1>&nbsp;</h1>

    <div style=""min-height: 82vh;"" class=""container-chat"">

");
            EndContext();
            BeginContext(14003, 97, true);
            // The inner div with id container-messages is the element the model's output is
            // written into.
            WriteLiteral("        <div style=\"width:100%;height:100%\" id=\"container-messages\" class=\"container-chat\">\n            ");
            EndContext();
            BeginContext(14101, 8, false);
#line 219
       // If the model implements IHtmlContent, Write emits its markup as-is. Otherwise its string
       // form is HTML-encoded, so any tags in it show as text.
       Write(bootstrap);

#line default
#line hidden
            EndContext();
            BeginContext(14109, 40, true);
            // Closes the inner and outer chat divs and opens the script element that the remaining
            // literals fill.
            WriteLiteral("\n        </div>\n\n    </div>\n\n\n\n<script>\n");
            EndContext();
            BeginContext(14151, 18, false);
#line 229
// Written into the script element ahead of the ready handler, so its text is parsed as JavaScript
// before anything below it runs.
Write(Utilities.Scripts);

#line default
#line hidden
            EndContext();
            BeginContext(14169, 69, true);
            // The document-ready function opened here is closed only by the "});" in the literal
            // at position 15382. The literals in between must all stay inside it.
            WriteLiteral("\n\n    $(document).ready(function () {\n        // Add smooth scrolling\n");
            EndContext();
            BeginContext(14255, 379, true);
            // The whole href is decoded and split on '#'. Each section after the address itself that
            // contains '?' sets "route" to its text before the '?', and later sections overwrite
            // earlier ones. For example, "/p#.intro?x=1" gives route ".intro", and "/p?x=1" gives
            // no route. The route is used as a jQuery selector, so it
            // must match an element for offset() to return a position. The scroll target is that
            // element's top minus the #menu-bottom height minus 5. A top of 900 and a menu of 60
            // give 835, reached over 2000 ms.
            WriteLiteral(@"
        function getQueryString() {
            var queryString = {};
            var url = decodeURIComponent(window.location.href);
            var sections = url.split('#');
            if (sections.length > 0) {
                for (var i = 1; i < sections.length; i++) {
                    var subSections = sections[i].split('?');
                    if (subSections.length > 1) {
                        queryString[""route""] = subSections[0];
                    }
                }
            }
            return queryString;
        }
        var queryData = getQueryString();
        if (queryData) {
            var lastQueryData = """";
            if (queryData[""route""]) {
                lastQueryData = queryData[""route""];
                $(""#containerScrollTo"").animate({
                    scrollTop: $(document).find(lastQueryData).offset().top - $('#menu-bottom').outerHeight() - 5
                }, 2000);
            }
        }

");
            EndContext();
            BeginContext(14842, 437, true);
            // The handler is delegated from document, so .scrollTo links added after load are
            // handled too. The href is used as a jQuery selector and must match an element. At a
            // window width of 768 or more it scrolls #containerScrollTo, offset by #menu-bottom.
            // Below 768 it scrolls #containerScrollToSm, offset by #menu-bottom-sm. Returning
            // false stops the default navigation and keeps the click from bubbling further.
            WriteLiteral(@"        $(document).on('click', "".scrollTo"", function () {
            var ref = $(this).attr('href');
            if ($(window).width() >= 768) {
                $('#containerScrollTo').animate({
                    scrollTop: $(ref).offset().top - $('#menu-bottom').outerHeight() - 5
                }, 500);
            }
            else {
                $('#containerScrollToSm').animate({
                    scrollTop: $(ref).offset().top - $('#menu-bottom-sm').outerHeight() - 5
                }, 500);
            }
            return false;
        });


        var scrollingDiv = $(""#containerScrollTo"");

");
            EndContext();
            BeginContext(15382, 398, true);
            // The threshold is strictly greater than 300. A scrollTop of 301 fades .scrollTop in,
            // and 300 or less fades it out. The window width chooses which container's scroll
            // position is read, using the same 768 breakpoint as the click handler.
            WriteLiteral(@"        $(document).on(""scroll"", function () {
            if ($(window).width() >= 768) {
                if ($('#containerScrollTo').scrollTop() > 300) {
                    $('.scrollTop').fadeIn('slow');
                } else {
                    $('.scrollTop').fadeOut('slow');
                }
            } else {
                if ($('#containerScrollToSm').scrollTop() > 300) {
                    $('.scrollTop').fadeIn('slow');
                } else {
                    $('.scrollTop').fadeOut('slow');
                }
            }
        });
    });
</script>
");
            EndContext();
 }

#line default
#line hidden
            // This code is outside the model check, so it runs on every request, whether or not
            // ViewData held the model.
            BeginContext(15811, 4, true);
            WriteLiteral("\n\n\n");
            EndContext();
            BeginContext(15816, 98, true);
            // Returning false from oncontextmenu suppresses the browser's right-click menu across
            // the whole document. This is the only script the page writes when the model is
            // missing.
            WriteLiteral("\n\n<script language=\"javascript\"> \n    document.oncontextmenu = function(){return false}\n    </script>\n");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
