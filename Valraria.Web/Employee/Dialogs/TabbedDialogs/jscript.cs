/*
 * Writes client-side JavaScript into an ASP.NET page by adding literal script controls to the
 * page's control tree. The public helpers build calls to client functions such as openDialog,
 * window_close and alert, and encode string arguments with JavaScriptStringEncode. Every helper
 * passes through OutputScript or OutputDeferredScript and then Output, which decides where the
 * block goes.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs {
    using System;
    using System.Web.UI;
    using Valraria.Web.UI;
    using Valraria.Web.UI.MaxGrid;
    using Valraria.Data;
    using Valraria.Employee;

    public class jscript {
        public static void openDialog(System.Web.UI.Page page, string Url, Int32 Width, Int32 Height) {
            OutputScript(page, string.Format("openDialog(\"{0}\", {1}, {2})", System.Web.HttpUtility.JavaScriptStringEncode(Url), Width, Height));
        }
        
        public static void openDialogAndThen(Page page, string Url, Int32 Width, Int32 Height, string ThenCode) {
            // ThenCode is inserted as is, and runs only when the dialog returns '1' or
            // 'sessionexpired'; the er counter records the last step reached, so the alert in the
            // catch block shows where the script failed.
            OutputDeferredScript (page, string.Format ("var er=0; try {{er=1;if (typeof(openDialog)==\"undefined\") {{er=2;alert(\"openDialog is undefined\");}} else{{ er=3;var dlgResult=openDialog(\"{0}\", {1}, {2}); er=4;if ( dlgResult=='1' || dlgResult=='sessionexpired') {{er=5;{3};}} }} er=6; }} catch (e) {{ alert (\"Exception (\" + er + \") while trying to open dialog window: \" + e.message); alert(openDialog);}}", System.Web.HttpUtility.JavaScriptStringEncode(Url), Width, Height, ThenCode));
        }

        public static void closeDialog(System.Web.UI.Page page) {
            OutputScript(page, "window_close();");
        }
        
        public static void alert(System.Web.UI.Page page, string message) {
            // Line breaks become spaces before encoding, so the alert text stays on one line.
            message = message.Replace ("\r\n", " ");
            message = message.Replace ("\n", " ");
            message = System.Web.HttpUtility.JavaScriptStringEncode(message);
            OutputScript(page, "alert(\"" + message + "\");");
        }
        
        public static void closeDialog(System.Web.UI.Page page, string result) {
            // The same encoded result is set as window.returnValue and also passed to
            // window_close.
            OutputScript(page, string.Format("window.returnValue=\"{0}\";window_close(\"{0}\");", System.Web.HttpUtility.JavaScriptStringEncode(result)));
        }

        private static void Output(Page page, string s) {
            // With at least two controls, the script goes just before the last two (five controls
            // gives index 3). With fewer controls it is appended.
            if ((page.Controls.Count - 2) > -1)
                page.Controls.AddAt(page.Controls.Count - 2, new LiteralControl(s));
            else
                page.Controls.Add(new LiteralControl(s));
        }

        private static void OutputScript(Page page, string s) {
            Output(page, "<script>" + s + "</script>");
        }

        private static void OutputDeferredScript(Page page, string s) {
            Output(page, "<script defer type=\"text/javascript\">" + s + "</script>");
        }

        public static void Script (Page page, string s) {
            OutputScript (page, s);
        }

    }
}
