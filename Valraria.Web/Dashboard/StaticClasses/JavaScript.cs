using System;
using System.Web;
using System.Web.UI;

namespace Valraria.Dashboard.StaticClasses
{
    public class JavaScript
    {
        // Closes the window. It first tries to call a JavaScript function called 'window_close' and then
        // if this function exists, it executes the one and only, official Dashboard way to close a window.
        // Otherwise it simply executes the window.close function of the browser.
        public static void CloseWindow(Page page)
        {
            // Uses the fixed key "closeWindow", so only the first close script registered per page
            // type is emitted.
            page.ClientScript.RegisterClientScriptBlock(
                        page.GetType(),
                        "closeWindow",
                        "if (typeof ( window_close) == 'function' )  { window_close(); } else { window.close(); }",
                         true);
        }

        // Returns a value, after closing the modal dialog via window_close. (See CloseWindow for more details)
        public static void CloseWindow(Page page, string retValue)
        {
            if (retValue != null)
            {
                page.ClientScript.RegisterClientScriptBlock(
                            page.GetType(),
                            "closeWindow",
                            string.Format("if (typeof ( window_close) == 'function' )  {{ window_close(\"{0}\"); }} else {{window.returnValue=\"{0}\"; window.close(); }}", 
                            retValue.Replace("\\", "\\\\").Replace("\"", "\\\"")),
                            true); 
            }
            else
            {
                CloseWindow(page);
            }
        }


        // Set the Focus on "setFocusOn"
        public static void SetFocusOn(Page page, string setFocusOn)
        {
            // Only an empty string is skipped; null passes the check. The id is inserted without
            // escaping, so it must not contain quotes.
            if (setFocusOn != string.Empty)
            {
                page.Controls.Add(new LiteralControl(SessionManagement.ScriptEnclose(String.Format("setFocus(\"{0}\");", setFocusOn))));
            }
        }

        /// <summary>
        /// Selects the content.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="sTextBoxClientID">The s text box client ID.</param>
        public static void SelectContent(Page page, string sTextBoxClientID)
        {
            if (sTextBoxClientID != string.Empty)
            {
                page.Controls.Add(new LiteralControl(SessionManagement.ScriptEnclose(string.Format(
                                "try {{ document.getElementById (\"{0}\").select();}} catch(e){{}}",
                                sTextBoxClientID))));
            }
        }

        /// <summary>
        /// Print Caption of a dialog box (modal or not)
        /// </summary>
        /// <param name="page">System.Web.UI.Pageof the page</param>
        /// <param name="Caption">Value to print</param>
        public static void DialogCaption(Page page, string Caption)
        {
            page.Response.Write(String.Format("<title>{0}</title>", HttpUtility.HtmlEncode(Caption)));
        }

        /// <summary>
        /// Define the default button used when keyboard Enter is pressed modal or not)
        /// </summary>
        /// <param name="page">page</param>
        /// <param name="ControlID">Control ID</param>
        public static void SetDefaultButton(Page page, string ControlID)
        {
            // One script block per control id. The last registered id wins, because each block
            // assigns the same global submitButton.
            page.ClientScript.RegisterClientScriptBlock(
            page.GetType(),
            string.Format("setDefaultButton_{0}", ControlID),
            string.Format("submitButton = document.getElementById (\"{0}\" );", ControlID),
            true);        
        }
    }
}
