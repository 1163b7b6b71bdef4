/*
 * Recognizes IEMobile clients and fills in their capability dictionary. WinceProcessBrowsers is
 * the entry point: unless told to skip, it calls IemobileProcess. That method goes on only if its
 * input matches the IEMobile version pattern. It then writes the base capabilities, registers the
 * IEMobile browser and runs four refinement methods, each of which tests one header or capability
 * and adds or overwrites entries. All methods write into the same browserCaps.Capabilities
 * dictionary, so later steps replace earlier values, and the two Populate overrides register the
 * extra header keys and the two browser names with their parent links.
 */
namespace ASP
{
    using System.Collections;
    using System.Collections.Specialized;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.UI;
    
    
    public class ApplicationBrowserCapabilitiesFactory : System.Web.Configuration.BrowserCapabilitiesFactory
    {

        /// <summary>
        /// The empty override adds no custom step, so capabilities stay exactly as the process
        /// methods left them.
        /// </summary>
        public override void ConfigureCustomCapabilities(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps)
        {
        }

        /// <summary>
        /// When ignoreApplicationBrowsers is true, browserCaps is left untouched. The bool from
        /// IemobileProcess is discarded, so a client that doesn't match simply keeps its existing
        /// capabilities.
        /// </summary>
        protected virtual void WinceProcessBrowsers(bool ignoreApplicationBrowsers, System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps)
        {
            if (ignoreApplicationBrowsers) {
                return;
            }
            IemobileProcess(headers, browserCaps);
        }

        private bool IemobileProcess(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps)
        {
            System.Collections.IDictionary resultDictionary0 = browserCaps.Capabilities;
            string input1 = browserCaps[string.Empty];
            bool matchResult0;
            // Each method uses its own RegexWorker. Named groups captured by a successful
            // ProcessRegex are later substituted through the worker's indexer, as in "${version}".
            System.Web.Configuration.RegexWorker regexWorker0 = new System.Web.Configuration.RegexWorker(browserCaps);
            matchResult0 = regexWorker0.ProcessRegex(input1, "IEMobile (?\'version\'\\d+\\.\\d+)");
            // A failed match returns before anything is written, so non-matching input adds no
            // capabilities. The return value only reports whether this branch applied.
            if ((matchResult0 == false)) {
                return false;
            }
            // The results of these two matches are ignored, so the capabilities written below are
            // set even if one of them fails. For example, UA-PIXELS "240x320" yields screenWidth
            // 240 and screenHeight 320, which are copied into both the default and the current
            // screen-pixel capabilities.
            regexWorker0.ProcessRegex(browserCaps[string.Empty], "MSIE (?\'msieMajorVersion\'\\d+)");
            regexWorker0.ProcessRegex(headers["UA-PIXELS"], "(?\'screenWidth\'\\d+)x(?\'screenHeight\'\\d+)");
            resultDictionary0["breaksOnInlineElements"] = "false";
            resultDictionary0["browser"] = "IEMobile";
            resultDictionary0["cdf"] = "true";
            resultDictionary0["defaultScreenPixelsHeight"] = regexWorker0["${screenHeight}"];
            resultDictionary0["defaultScreenPixelsWidth"] = regexWorker0["${screenWidth}"];
            resultDictionary0["ecmascriptversion"] = "1.2";
            resultDictionary0["javaapplets"] = "true";
            resultDictionary0["jscriptversion"] = "5.6";
            resultDictionary0["maximumRenderedPageSize"] = "800000";
            resultDictionary0["msdomversion"] = "3.0";
            resultDictionary0["numberOfSoftkeys"] = "2";
            resultDictionary0["requiresAbsolutePostbackUrl"] = "false";
            resultDictionary0["requiresCommentInStyleElement"] = "false";
            resultDictionary0["requiresHiddenFieldValues"] = "false";
            resultDictionary0["requiresOnEnterForwardForCheckboxLists"] = "false";
            resultDictionary0["requiresXhtmlCssSuppression"] = "false";
            resultDictionary0["preferredImageMime"] = "image/jpg";
            resultDictionary0["preferredRenderingMime"] = "application/xhtml+xml";
            resultDictionary0["preferredRenderingType"] = "xhtml-basic";
            resultDictionary0["screenPixelsHeight"] = regexWorker0["${screenHeight}"];
            resultDictionary0["screenPixelsWidth"] = regexWorker0["${screenWidth}"];
            resultDictionary0["supportsBodyClassAttribute"] = "true";
            resultDictionary0["supportsCallback"] = "true";
            resultDictionary0["supportsDivNoWrap"] = "false";
            resultDictionary0["supportsNoWrapStyle"] = "false";
            resultDictionary0["supportsSelectFollowingTable"] = "true";
            resultDictionary0["supportsStyleElement"] = "true";
            resultDictionary0["supportsTitleElement"] = "false";
            resultDictionary0["supportsUrlAttributeEncoding"] = "true";
            resultDictionary0["supportsXmlHttp"] = "true";
            resultDictionary0["tagwriter"] = "System.Web.UI.HtmlTextWriter";
            // The type is built by substituting the captured group into a template; a captured 7
            // gives "MSIE 7".
            resultDictionary0["type"] = regexWorker0["MSIE ${msieMajorVersion}"];
            resultDictionary0["vbscript"] = "true";
            resultDictionary0["version"] = regexWorker0["${version}"];
            resultDictionary0["w3cdomversion"] = "1.0";
            resultDictionary0["win32"] = "true";
            resultDictionary0["xml"] = "true";
            // The browser is registered only after every base value is set and before the
            // refinements run.
            browserCaps.AddBrowser("IEMobile");
            // The refinements must run after the base values, because they overwrite them. The
            // last one reads the "version" written above, so calling it before that assignment
            // would test a stale or absent value.
            IemobilecolorscreenbitdepthProcess(headers, browserCaps);
            IemobileppcProcess(headers, browserCaps);
            IemobileuploadsupportProcess(headers, browserCaps);
            IemobilenotaspnetajaxcapableProcess(headers, browserCaps);
            return true;
        }

        private bool IemobilenotaspnetajaxcapableProcess(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps)
        {
            System.Collections.IDictionary resultDictionary0 = browserCaps.Capabilities;
            string input0 = ((string)(resultDictionary0["version"]));
            bool matchResult0;
            System.Web.Configuration.RegexWorker regexWorker0 = new System.Web.Configuration.RegexWorker(browserCaps);
            // The pattern is unanchored, with an escaped dot. A version of "6.8" matches, and so
            // does any version string that contains that text.
            matchResult0 = regexWorker0.ProcessRegex(input0, "6\\.8");
            if ((matchResult0 == false)) {
                return false;
            }
            // These values replace the callback support and DOM version that IemobileProcess set,
            // and the narrower browser is registered only when the version test passes.
            resultDictionary0["supportsCallback"] = "false";
            resultDictionary0["w3cdomversion"] = "0.0";
            browserCaps.AddBrowser("IEMobileNotAspNetAjaxCapable");
            return true;
        }

        private bool IemobilecolorscreenbitdepthProcess(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps)
        {
            System.Collections.IDictionary resultDictionary0 = browserCaps.Capabilities;
            string input0 = headers["UA-COLOR"];
            bool matchResult0;
            System.Web.Configuration.RegexWorker regexWorker0 = new System.Web.Configuration.RegexWorker(browserCaps);
            // For example, UA-COLOR "color16" sets screenBitDepth to "16" and marks the screen as
            // color.
            matchResult0 = regexWorker0.ProcessRegex(input0, "color(?\'bitDepth\'\\d+)");
            if ((matchResult0 == false)) {
                return false;
            }
            // This is called only after the header matched, and before writing values that were
            // taken from that header.
            browserCaps.DisableOptimizedCacheKey();
            resultDictionary0["screenBitDepth"] = regexWorker0["${bitDepth}"];
            resultDictionary0["isColor"] = "true";
            return true;
        }

        private bool IemobileppcProcess(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps)
        {
            System.Collections.IDictionary resultDictionary0 = browserCaps.Capabilities;
            string input0 = headers["UA-OS"];
            bool matchResult0;
            System.Web.Configuration.RegexWorker regexWorker0 = new System.Web.Configuration.RegexWorker(browserCaps);
            matchResult0 = regexWorker0.ProcessRegex(input0, "Pocket PC");
            if ((matchResult0 == false)) {
                return false;
            }
            browserCaps.DisableOptimizedCacheKey();
            // Only clients whose UA-OS contains "Pocket PC" get the virtual keyboard input type;
            // other clients keep whatever inputType they already had.
            resultDictionary0["inputType"] = "virtualKeyboard";
            return true;
        }

        private bool IemobileuploadsupportProcess(System.Collections.Specialized.NameValueCollection headers, System.Web.HttpBrowserCapabilities browserCaps)
        {
            System.Collections.IDictionary resultDictionary0 = browserCaps.Capabilities;
            string input1 = headers["UA-OS"];
            bool matchResult;
            System.Web.Configuration.RegexWorker regexWorker0 = new System.Web.Configuration.RegexWorker(browserCaps);
            // Both tests must pass: UA-OS must contain "Pocket PC" and the existing
            // canInitiateVoiceCall capability must match "true". input1 and the match flag are
            // reused for the second test.
            matchResult = regexWorker0.ProcessRegex(input1, "Pocket PC");
            if ((matchResult == false)) {
                return false;
            }
            input1 = ((string)(resultDictionary0["canInitiateVoiceCall"]));
            matchResult = regexWorker0.ProcessRegex(input1, "true");
            if ((matchResult == false)) {
                return false;
            }
            browserCaps.DisableOptimizedCacheKey();
            resultDictionary0["supportsFileUpload"] = "true";
            return true;
        }

        protected override void PopulateMatchedHeaders(System.Collections.IDictionary dictionary)
        {
            // The base call runs first so its entries are kept. The keys added here, each with a
            // null value, include the headers read by the refinement methods.
            base.PopulateMatchedHeaders(dictionary);
            dictionary["ยท"] = null;
            dictionary["UA-PIXELS"] = null;
            dictionary["UA-COLOR"] = null;
            dictionary["UA-OS"] = null;
        }

        protected override void PopulateBrowserElements(System.Collections.IDictionary dictionary)
        {
            base.PopulateBrowserElements(dictionary);
            // The first item links IEMobile to the Wince parent and IEMobileNotAspNetAjaxCapable
            // to Iemobile, with a depth one greater. This matches the call chain
            // WinceProcessBrowsers, then IemobileProcess, then
            // IemobilenotaspnetajaxcapableProcess.
            dictionary["IEMobile"] = new Triplet("Wince",string.Empty,3);
            dictionary["IEMobileNotAspNetAjaxCapable"] = new Triplet("Iemobile",string.Empty,4);
        }
    }
}
