using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Configuration;
using System.Web.Mail;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using System.Text.RegularExpressions;

using Valraria.Data;
using Valraria.Administrator;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.Integration.EmployeePortal.Content;

namespace Valraria.Employee
{
	public class Common
    {
        /// <summary>
        /// 3584 MB is 3.5 GB and 3891.2 MB is 3.8 GB, assuming the sizes are in megabytes.
        /// </summary>
        public const double DBSize_WarningLevel_1 = 3584.0;
        public const double DBSize_WarningLevel_2 = 3891.2;

        public Common() {}

        /// <summary>
        /// Key priority: the session value, then the grid's current setup, then the setup named
        /// defaultView (case-insensitive), then the first setup. A key not in colsList is thrown
        /// away.
        /// </summary>
        public string GetColumnSetupKey(Valraria.Web.UI.MaxGridBase grid, Valraria.Data.ColumnSetupList colsList, string defaultView,
            string colSetupSelectionFromSession)
        {
            string key = grid.CurrentColumnSetup;

            if (colSetupSelectionFromSession != null && colSetupSelectionFromSession != "")
            {
                key = colSetupSelectionFromSession;
            }

            //If the grid has a current column setup, then use it to get the value of the drop down list.
            if ((key != "") && (colsList != null))
            {
                //Make sure the the currrent column setup belongs to this colsettypelist
                foreach (Valraria.Data.ColumnSetup cs in colsList)
                {
                    if (cs.Key.CompareTo(key) == 0)
                    {
                        return key;
                    }
                }
                key = "";
            }

            //Make sure the user's CSKey is a valid one in this ColumnSetupList; otherwise default it to "Default"
            if (key == "" && colsList != null)
            {
                //From here, get the ones with column setup key
                foreach (Valraria.Data.ColumnSetup cs in colsList)
                {
                    if (cs.Name.Value.ToUpper().CompareTo(defaultView.ToUpper()) == 0)
                    {
                        key = cs.Key;
                        break;
                    }
                }

                if ((key == "") && (colsList != null) && (colsList.Count > 0))
                {
                    key = colsList[0].Key;  // to handle the case where the "Default" column is renamed.
                }
            }

            return key;
        }

        public void SaveShowHidden(Valraria.Data.AddressBookMaster MasterBook, string LoginString, string PageID, Preferences prefs,
            bool showHidden)
        {
            string sSettingName = "DisplayInactiveUDFs_" + PageID.ToUpper();
            prefs.SetSetting(sSettingName, showHidden ? "1" : "0");
            prefs.Save(MasterBook, LoginString);
        }
        
        /// <summary>
        /// Any error in reading the setting gives false, which hides inactive fields.
        /// </summary>
        public bool SetShowHidden(string PageID, Preferences prefs)
        {
            string sSettingName = "DisplayInactiveUDFs_" + PageID.ToUpper();
            bool showHidden = false;
            try
            {
                ConfigSetting setting = prefs.GetSetting(sSettingName);
                if (setting != null)
                {
                    showHidden = (setting.StringValue.Value == "1");
                }
            }
            catch 
            {
            }
            return showHidden;
        }
        
        public void SaveGridSize(Web.UI.MaxPage maxPage, Preferences prefs, int GridSize)
        {
            string PageID = maxPage.PageID;
            Valraria.Data.AddressBookMaster MasterBook = maxPage.Master;
            string LoginString = maxPage.LoginString;

            //PageID.ToUpper() is needed. The grid_size is configed in database, the "PGM_ID" is capital.
            //while in client side, the ID value is not capital, for example, the "dashboard.aspx" is not capital.
            //To void the case sensitive issues, make them all capital.
            string sSettingName = "DefaultRecordsPerPage_" + PageID.ToUpper();
            prefs.SetSetting(sSettingName, GridSize.ToString());
            prefs.Save(MasterBook, LoginString);
        }

        /// <summary>
        /// The default is 20 rows. A missing setting is set to 20 but not saved here, and a value
        /// that is not a number also leaves 20.
        /// </summary>
        public void SetGridSize(string PageID, Valraria.Web.UI.MaxGridBase grid, Preferences prefs)
        {
            int GridSize = 20;
            bool bPageSize = true;

            if (PageID == null)
                return;

            //PageID.ToUpper() is needed. The grid_size is configed in database, the "PGM_ID" is capital.
            //while in client side, the ID value is not capital, for example, the "dashboard.aspx" is not capital.
            //To void the case sensitive issues, make them all capital.
            string sSettingName = "DefaultRecordsPerPage_" + PageID.ToUpper();
            try
            {
                if (prefs.GetSetting(sSettingName) != null)
                {
                    GridSize = int.Parse(prefs.GetSetting(sSettingName).StringValue.Value);
                }
                else
                {
                    prefs.SetSetting(sSettingName, GridSize.ToString());
                }
            }
            catch 
            {
            }

            // bPageSize is always true, so only the per-page override of the grid (anything but
            // -1) can replace the saved size.
            if (bPageSize)
            {
                grid.PageSize = grid.PageRecPerPage == -1 ? GridSize : grid.PageRecPerPage;
            }
            else
            {
                grid.PageSize = grid.AppRecPerPage == -1 ? GridSize : grid.AppRecPerPage;
            }
        }

        /// <summary>
        /// Adds the end string only to a non-empty start; for example ("Name", ": ") gives "Name: "
        /// and ("", ": ") gives "".
        /// </summary>
        public string StringWithEnd(string start, string end)
        {
            if (start != "")
                return start + end;
            else
                return "";
        }

        public string RecordsFoundStatusLine(int iRecordCount, Valraria.Administrator.StrResourceMgr strResMgr)
        {
            if (iRecordCount == 0)
                return strResMgr.GetString(-1, "MSG_COMM_NO_RECORD_FOUND");
            if (iRecordCount == 1)
                return strResMgr.GetString(-1, "MSG_COMM_ONE_RECORD_FOUND");
            return string.Format(strResMgr.GetString(-1, "MSG_COMM_MULTI_RECORD_FOUND"), iRecordCount);
        }

        public void AddFocusAttributes(Button TheButton)
        {
            //Make the buttons IsCancelFocused while the button is focused, so that the buttons can be also clicked by keyboard.
            TheButton.Attributes["onfocus"] = "IsCancelFocused=true;";
            TheButton.Attributes["onblur"] = "IsCancelFocused=false;";
        }
        
        /// <summary>
        /// Cleand HTML from MSWord
        /// It is referenced by a few htm pages, but it is avaibale only in Common.cs
        /// </summary>
        /// <param name="html">HMTL string</param>
        /// <returns>clean HTML string</returns>
        public static string CleanWordHtml(string html)
        {
            // The patterns run one at a time in this order on the result of the one before.
            // Comments and title blocks go first so that the tags inside them are removed whole.
            StringCollection tagsAndAttrs = new StringCollection();
            tagsAndAttrs.Add("<!--(\\w|\\W)+?-->");
            tagsAndAttrs.Add("<title>(\\w|\\W)+?</title>");
            tagsAndAttrs.Add("\\s?class=\\w+");
            tagsAndAttrs.Add("\\s+style='[^']+'");
            tagsAndAttrs.Add("<(meta|link|/?o:|/?style|/?div|/?st\\d|/?head|/?html|body|/?body|/?span|!\\[)[^>]*?>");
            // Removes tags whose only content is &nbsp;; for example "<p><b>&nbsp;</b></p>"
            // becomes empty.
            tagsAndAttrs.Add("(<[^>]+>)+&nbsp;(</\\w+>)+");
            tagsAndAttrs.Add("\\s+v:\\w+=\"[^\"]+\"");
            // This matches repeated "\n\r" pairs, not "\r\n", so Windows line endings are left as
            // they are.
            tagsAndAttrs.Add("(\\n\\r){2,}");

            foreach (string pat in tagsAndAttrs)
            {
                html = Regex.Replace(html, pat, "", RegexOptions.IgnoreCase);
            }
            return html;
        }


        /// <summary>
        /// Cleand HTML from MSWord
        /// This code is derived from CleanWordHtml.
        /// Note: The original CleanWordHtml does not clean some task content from MSWord for NA sites.
        /// The content generated from MSWord in NA has some specical html tags which are not covered by CleanWordHtml.
        /// </summary>
        /// <param name="s">content</param>
        /// <returns>clean content</returns>
        public static string RemoveMsWordSpecialHtmlTagsAndContent(string s)
        {
            string varyTrash = s;
            string[] arrTrashTags = { 
                                      "<style>", 
                                      "<w:WordDocument>", 
                                      "<w:View>", 
                                      "<w:Zoom>", 
                                      "<w:SaveIfXMLInvalid>", 
                                      "<w:IgnoreMixedContent>", 
                                      "<w:AlwaysShowPlaceholderText>",
                                      "<w:BrowserLevel>"
                                    };

            foreach (string openTrashTag in arrTrashTags)
            {
                int iBeginTrashContent = varyTrash.IndexOf(openTrashTag);
                while (-1 < iBeginTrashContent)
                {
                    int iEndTrashContent = varyTrash.IndexOf(openTrashTag.Replace("<", "</"), iBeginTrashContent);
                    // An opening tag with no closing tag stops the search for that tag, and the
                    // rest of the text is kept.
                    if (-1 == iEndTrashContent) break; //Incorrectly typed tag.
                    varyTrash = varyTrash.Substring(0, iBeginTrashContent) +
                                varyTrash.Substring(iEndTrashContent + openTrashTag.Replace("<", "</").Length);
                    iBeginTrashContent = varyTrash.IndexOf(openTrashTag);
                }
            }
            return varyTrash;
        }

        public static void MakeSelectedListCurrent(System.Web.UI.Page page, string gridId, string SearchStringSessionID, 
            Panel ScriptHolder, string SelectAllCommandID)
        {
            ContentModule oContent = new ContentModule(page, gridId);
            ArrayList selectedKeyList = oContent.GetSelectedKeysList();
            if (selectedKeyList.Count > 0)
            {
                // Builds, for example, "List(a,b,c)" from the keys a, b and c. If nothing is
                // selected, the session value stays as it was.
                string keyStr = "List(";
                foreach (string key in selectedKeyList)
                {
                    keyStr = keyStr + key + ",";
                }
                keyStr = keyStr.Substring(0, keyStr.Length - 1) + ")";
                page.Session[SearchStringSessionID] = keyStr;
            }

            //Injecting Sceript for calling SelectAll.
            //Note that we cannot call the Client side SelectAll function from here.
            //We can only inject script or call server side code.
            ScriptHolder.Controls.Add(new LiteralControl("<script defer=\"defer\" type=\"text/javascript\">ddmenucmd('" + SelectAllCommandID + "');</script>"));
        }

        /// <summary>
        /// Gets Locale of current user (Globalization.Culture)
        /// This is to display text in proper language
        /// </summary>
        /// <returns>culture</returns>
        public static string GetGlobalizationCulture()
        {
            try
            {
                /// First check if a <globalization> section exists in web.config
                System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(System.Web.HttpContext.Current.Request.ApplicationPath + "/web.config");
                System.Web.Configuration.GlobalizationSection section = (System.Web.Configuration.GlobalizationSection)config.GetSection("system.web/globalization");
                if (section != null && !String.IsNullOrEmpty(section.Culture))
                {
                    /// exists in web.config
                    return section.Culture;
                }
                else
                {
                    /// should be set in machine.config
                    config = System.Web.Configuration.WebConfigurationManager.OpenMachineConfiguration();
                    section = (System.Web.Configuration.GlobalizationSection)config.GetSection("system.web/globalization");
                    if (section != null && !String.IsNullOrEmpty(section.Culture))
                    {
                        /// exists in machine.config
                        return section.Culture;
                    }
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
    }
}
