/*
 * Chooses a download for a handheld client from its browser data. Page_Load first loads the
 * session's string manager, which later supplies the localized messages. When the browser is
 * reported as unknown or BlackBerry, the user agent is scanned for a version token. That version
 * picks a redirect to one of two JAD descriptors, a redirect to the options page, or a too-old
 * message. Any other browser gets a localized message instead.
 */
using System;
using System.Web;
using System.Runtime.Remoting;
using Valraria.Administrator;
 
namespace Valraria.Wireless.MaxWebShortcutDownload
{
    public partial class MaxWebShortcuts_Download : System.Web.UI.Page
    {
        StrResourceMgr m_StrMgr;

        //set localized strings onto interface
        private void SetInterfaceStrings()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            this.DataBind();
        }


        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            SetInterfaceStrings();
            var mc = (System.Web.Mobile.MobileCapabilities)Request.Browser;
            // Both checks run on the uppercased browser name, so they ignore case.
            bool result = mc.Browser.ToUpper().Contains("UNKNOWN") || mc.Browser.ToUpper().Contains("BLACKBERRY");
            
            if (result)
            {
                var sentence = HttpContext.Current.Request.UserAgent.ToUpper();
                char[] delimiters = new char[] { ' ' };
                var words = sentence.Split(delimiters);
                string nokiaVersion = "";
                
                // Only the first token with a listed version mark is used.
                for (int i = 0; i < words.Length; i++)
                {
                    if ((words[i].Contains("/4.2") || words[i].Contains("/4.3") || words[i].Contains("/4.4") || words[i].Contains("/4.5") || words[i].Contains("/4.6") || words[i].Contains("/4.7") || words[i].Contains("/4.8") || words[i].Contains("/5.0")))
                    {
                        int index = words[i].IndexOf("/4.");

                        if (index < 0)
                        {
                            // A token matching only "/5.0" has no "/4.", so the search falls back
                            // to "/5.".
                            index = words[i].IndexOf("/5.");
                        }

                        // Keeps everything after the slash, e.g. "ABC/4.6.0" gives "4.6.0".
                        nokiaVersion = words[i].Substring(index + 1); ;
                        break;
                    }
                }

            
                //Symbian device, but version number doesn't exist
                if (nokiaVersion.Length == 0)
                {
                    Response.Redirect("./DownloadOptions.html");
                    return;
                }

 
                // These are string comparisons, not numeric ones: "4.2" sorts before "4.2.1" and
                // gets the too-old message, "4.6.0" goes to the 420 descriptor, and "5.0" goes to
                // the 470 one.
                if (nokiaVersion.CompareTo("4.2.1") < 0)
                {
                    Response.Write("<p>" + m_StrMgr.GetString(-1, "GEN_TXT_SHORTCUT_VERSION_TOO_OLD_MESSAGE") + "</p>");      
                }
                else if (nokiaVersion.CompareTo("4.7.0") < 0)
                {
                    Response.Redirect("./420/MaxWebShortcuts.jad");
                }
                else if(nokiaVersion.CompareTo("4.7.0") >= 0)
                {
                    Response.Redirect("./470/MaxWebShortcuts.jad"); 
                }
                else
                {
                    Response.Redirect("./DownloadOptions.html");
                    return;
                }

            }
            else
            {
                // The stored text holds a literal backslash-r backslash-n, which is replaced with
                // HTML line breaks.
                Response.Write("<p>" + m_StrMgr.GetString(-1, "GEN_TXT_SHORTCUT_CHANGE_EMULATION_MODE_MESSAGE").Replace("\\r\\n", "<BR>") + "</p>");
            }
        }
 
    }


}
