using System;
using Valraria;
using Valraria.Data;
using Valraria.Portal.Shared;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;

namespace Valraria.Employee
{
    /// <summary>
    /// Helper method to parse the xml file that contains all possible icons in the icon bar and build a DataTable of section nodes (rows).
    /// Also read and apply session and persistent user settings for section order and hidden sections.
    /// The xml resource file defines all sections with id, image, tooltip and page..
    /// </summary>
    public class IconBarSections
    {
        /// <summary>
        /// Create a table of (possibly accessible) sections in proper order.
        /// Process: First read the xml resource file, extract all sections,
        /// eliminate the sections which the user has no rights on, reorder the remaining sections according to user's settings,
        /// set visibleInIconBar on those remaining sections that must be hidden in the icon bar per user's settings.
        /// </summary>
        /// <param name="p">the page instance used to locate the xml file</param>
        /// <param name="markLocalVisibility">for Configure Employee display: mark whether section is hidden</param>
        /// <returns>DataTable of a Datarows that represent the accessible sections</returns>
        public static DataTable GetIconBarSections(Page p, bool markLocalVisibility)
        {
            DataTable shortcuts;
            // create a toolbarbutton datatable with the columns similar to schema from xml data file
            shortcuts = new DataTable("shortcuts");

            // don't bother doing all the following steps if the data is already in the session
            bool retrieveCachedIconBarData = p.Session["IconBarData"] != null && markLocalVisibility != false;
            // The cache is only used when markLocalVisibility is true. A call with false always
            // rebuilds the table and leaves the cached copy as it is.
            if (retrieveCachedIconBarData)
            {
                // This returns the same instance held in the session, so a caller that edits the
                // table also changes what later calls return.
                shortcuts = (DataTable)p.Session["IconBarData"];
            }
            else
            {
                string strXMLFile = p.Request.PhysicalApplicationPath + "/config/sections.xml";
                DataSet dataSet;
                // The parsed xml is kept in the session for the whole session. Edits to
                // sections.xml are not picked up until a new session starts.
                if (p.Session["shortcuts_ds"] == null)
                {
                    dataSet = new DataSet("MenuStructureDataSet");
                    dataSet.ReadXml(strXMLFile);
                    p.Session.Add("shortcuts_ds", dataSet);
                }
                else // get the dataset from the session variable
                {
                    dataSet = (DataSet)p.Session["shortcuts_ds"];
                }

                // This assumes the xml yields a table named "shortcuts". If it does not, the
                // column loop below throws a NullReferenceException.
                DataTable menuDataTable = dataSet.Tables["shortcuts"];

                // set shortcuts columns to menuDataTable columns
                foreach (DataColumn dc in menuDataTable.Columns)
                {
                    // Columns are added by name only, so every value copied in is stored as a
                    // string. That is why visibleInIconBar is compared and set as the text "No".
                    shortcuts.Columns.Add(dc.ColumnName);
                }

                // First read the xml resource file, extract all sections

                string curCode2;
                DataRow newRow2;

                // read user's persistent settings for bar button order (first part of list is ordered list of shortcut button ID strings like 'cal', last part is hidden button ID strings)
                ArrayList barButtonOrder = new ArrayList();
                ArrayList barButtonHide = new ArrayList();
                {
                    // A missing "loggedInUser" session entry makes currentUser null, and the
                    // rights checks below then throw.
                    User currentUser = (User)p.Session["loggedInUser"];
                    GetIconBarUserSettings(p, currentUser, ref barButtonOrder, ref barButtonHide);

                    // iterate order list, and insert in shortcuts as we go
                    foreach (string sCode in barButtonOrder)
                    {
                        // Every xml row is scanned for each ordered id, which costs order count
                        // times section count. An id that appears twice in the order list adds its
                        // section twice. An id with no xml row adds nothing.
                        foreach (DataRow shortcutRow in menuDataTable.Rows)
                        {
                            curCode2 = shortcutRow["id"] as string;
                            if (string.Compare(curCode2, sCode) == 0)
                            {
                                if (!IsSectionToBeOmittedForRights(currentUser, curCode2))
                                {
                                    newRow2 = shortcuts.NewRow();
                                    newRow2.ItemArray = shortcutRow.ItemArray;
                                    // Hidden sections stay in the table and are only flagged.
                                    // Sections removed for lack of rights never appear, even when
                                    // they are listed in the hide setting.
                                    if (markLocalVisibility && barButtonHide.Contains(curCode2))
                                    {
                                        newRow2["visibleInIconBar"] = "No";
                                    }
                                    shortcuts.Rows.Add(newRow2);
                                }
                            }
                        }
                    }
                    // finally, add the rest of shortcut buttons, not specified in ordering, at the end
                    foreach (DataRow shortcutRow in menuDataTable.Rows)
                    {
                        // Sections not named in the order setting keep their xml order and go
                        // after the ordered ones. For example, with order "tsk,cal" and xml rows
                        // cal,tsk,not, the result is tsk,cal,not.
                        curCode2 = shortcutRow["id"] as string;
                        // The match is case-sensitive here and in the loop above, while the rights
                        // checks ignore case. So "Cal" in the order setting does not match an xml
                        // id "cal".
                        if (!barButtonOrder.Contains(curCode2))
                        {
                            if (!IsSectionToBeOmittedForRights(currentUser, curCode2))
                            {
                                newRow2 = shortcuts.NewRow();
                                newRow2.ItemArray = shortcutRow.ItemArray;
                                if (markLocalVisibility && barButtonHide.Contains(curCode2))
                                {
                                    newRow2["visibleInIconBar"] = "No";
                                }
                                shortcuts.Rows.Add(newRow2);
                            }
                        }
                    }
                    // Only a table built with hide marks is cached, since only such calls read it.
                    if (markLocalVisibility)
                        p.Session["IconBarData"] = shortcuts;
                }
            }
            return shortcuts;
        }

        /// <summary>
        /// Read icon bar configuration for user:
        /// Icon OrderConfigSetting: barButtonOrder, KeyCode ='IconBarButtonOrder' value=  comma-delimited list of shortcut button ID strings;
        /// Icon Hide Config Setting: barButtonHide, KeyCode='IconBarButtonHide', value= "cal,tsk,ema,not,opp,con,com,qua,cal,cam,kb,cs,ab,rep,dsh" comma-delimited;
        /// </summary>
        /// <param name="p">the HTML/aspx page containing Session and Request variables</param>
        /// <param name="currentUser">current user taken from the Session variable "loggedInUser" </param>
        public static void GetIconBarUserSettings(Page p, User currentUser, ref ArrayList orderSetting, ref ArrayList hideSetting)
        {
            // at beginning of iconbar generation, read the user settings fresh from database

            // clear the output arrays
            orderSetting.Clear();
            // The lists are emptied before filling, so they end up holding only the stored values.
            // When no records exist, both lists are empty.
            hideSetting.Clear();

            ConfigSettingAccess configAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
            string searchString = MxSearchString.MakeAND(MxSearchString.MakeEQ("TaskCode", currentUser.UserId.ToString()),
                                    MxSearchString.MakeOR(
                                        MxSearchString.MakeEQ("KeyCode","IconBarButtonOrder"),
                                        MxSearchString.MakeEQ("KeyCode","IconBarButtonHide")));
            // Any record that is not IconBarButtonOrder is treated as the hide list. This relies
            // on the search returning only these two KeyCodes.
            ConfigSettingList settingsList = configAccess.ReadList(searchString, 0);
            foreach (ConfigSetting entry in settingsList)
            {
                // split the string value into bits separated by ","
                if (string.Compare(entry.KeyCode.Value, "IconBarButtonOrder", true) == 0)
                {
                    // Empty pieces are skipped. For example, "cal,,tsk," gives cal and tsk.
                    // Whitespace is not trimmed, so " tsk" stays a separate id.
                    string[] orderStrings = entry.StringValue.Value.Split(",".ToCharArray());
                    foreach (string s in orderStrings)
                    {
                        if (0 < s.Length)
                            orderSetting.Add(s);
                    }
                }
                else
                {
                    string[] hideStrings = entry.StringValue.Value.Split(",".ToCharArray());
                    foreach (string s in hideStrings)
                    {
                        if (0 < s.Length)
                            hideSetting.Add(s);
                    }
                }
            }
        }


        /// <summary>
        /// Write icon bar configuration for user:
        /// Icon OrderConfigSetting: barButtonOrder, KeyCode ='IconBarButtonOrder' value=  comma-delimited list of shortcut button ID strings;
        /// Icon Hide Config Setting: barButtonHide, KeyCode='IconBarButtonHide', value= "cal,tsk,ema,not,opp,con,com,qua,cal,cam,kb,cs,ab,rep,dsh" comma-delimited;
        /// </summary>
        /// <param name="p">the HTML/aspx page containing Session and Request variables</param>
        /// <param name="currentUser">current user taken from the Session variable "loggedInUser" </param>
        public static void SetIconBarUserSettings(Page p, User currentUser, ArrayList orderSetting, ArrayList hideSetting)
        {
            // prepare to save: convert the two arrays OrderConfigSetting and  HideConfigSetting to comma-delimited string
            string orderValue = "";
            string hideValue = "";
            foreach (string s in orderSetting)
            {
                if (0 < s.Length)
                {
                    // A comma goes in only between non-empty ids. For example, ["cal","","tsk"]
                    // becomes "cal,tsk".
                    if (0 < orderValue.Length)
                        orderValue += ",";
                    orderValue += s;
                }
            }
            foreach (string s in hideSetting)
            {
                if (0 < s.Length)
                {
                    if (0 < hideValue.Length)
                        hideValue += ",";
                    hideValue += s;
                }
            }

            // read user's settings from the persisted DB entry via the session Master and create Access instances
            ConfigSettingAccess configAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
            string searchString = MxSearchString.MakeAND(MxSearchString.MakeEQ("TaskCode", currentUser.UserId.ToString()),
                                    MxSearchString.MakeOR(
                                        MxSearchString.MakeEQ("KeyCode","IconBarButtonOrder"),
                                        MxSearchString.MakeEQ("KeyCode","IconBarButtonHide")));
            ConfigSettingList settingsList = configAccess.ReadList(searchString, 0);

            // compare to existing setting in database. if changed, save down, otherwise continue
            bool changesOccurred = false;
            bool updatedOrder = false;
            bool updatedHide = false;
            foreach (ConfigSetting entry in settingsList)
            {
                if (string.Compare(entry.KeyCode.Value, "IconBarButtonOrder", true) == 0)
                {
                    // The comparison is culture-sensitive and ordinal order is not used. The
                    // record is written only when the text differs, which avoids needless updates.
                    if (entry.StringValue.Value.CompareTo(orderValue) != 0)
                    {
                        // need to update
                        entry.StringValue.Value = orderValue;
                        configAccess.Update(entry);
                        changesOccurred = true;
                    }
                    updatedOrder = true;
                }
                else
                {
                    if (entry.StringValue.Value.CompareTo(hideValue) != 0)
                    {
                        // need to update
                        entry.StringValue.Value = hideValue;
                        configAccess.Update(entry);
                        changesOccurred = true;
                    }
                    updatedHide = true;
                }
            }
            // Each key gets its own record the first time it is saved, even when the value is
            // empty. After that, later saves update the record instead of inserting another one.
            if (!updatedOrder)
            {
                // need to add new record
                ConfigSetting newSetting = new ConfigSetting();
                newSetting.TaskCode.Value = currentUser.UserId.ToString();
                newSetting.KeyCode.Value = "IconBarButtonOrder";
                newSetting.StringValue.Value = orderValue;
                configAccess.Insert(newSetting);
                changesOccurred = true;
            }
            if (!updatedHide)
            {
                // need to add new record
                ConfigSetting newSetting = new ConfigSetting();
                newSetting.TaskCode.Value = currentUser.UserId.ToString();
                newSetting.KeyCode.Value = "IconBarButtonHide";
                newSetting.StringValue.Value = hideValue;
                configAccess.Insert(newSetting);
                changesOccurred = true;
            }

            // if any key changed, unload the shortcuts data session object
            if (changesOccurred)
            {
                // Dropping the cached table makes the next GetIconBarSections call rebuild it from
                // the saved settings. Without this, the old order would still show for the rest of
                // the session.
                p.Session["IconBarData"] = null;
            }
        }

        // eliminate those sections from the collection where the user has no accessRights
        private static bool IsSectionToBeOmittedForRights(User currentUser, string sectionId)
        {
            // Ids not listed below are never left out. Sections without a rights check are always
            // shown.
            bool retVal = false;
            // check if module level rights are preventing the button from being shown
            if (string.Compare(sectionId, "qua", true) == 0)
            {
                // A quota section needs both the read right and the edition feature.
                if (!currentUser.Rights.QuotaRead.Value || !Editions.IsQuotaManagementAvailable())
                    retVal = true;
            }
            else if (string.Compare(sectionId, "opp", true) == 0)
            {
                if (!currentUser.Rights.OpportunityRead.Value)
                    retVal = true;
            }
            else if (string.Compare(sectionId, "cs", true) == 0)
            {
                if (!currentUser.Rights.CustomerServiceRead.Value)
                    retVal = true;
            }
            else if (string.Compare(sectionId, "kb", true) == 0)
            {
                if (!currentUser.Rights.KnowledgeBaseRead.Value)
                    retVal = true;
            }
            else if (string.Compare(sectionId, "ab", true) == 0)
            {
                if (!currentUser.Rights.AbEntryRead.Value)
                    retVal = true;
            }
            else if (string.Compare(sectionId, "lib", true) == 0)
            {
                if (!currentUser.Rights.CompanyLibraryRead.Value)
                    retVal = true;
            }
            else if (string.Compare(sectionId, "cam", true) == 0)
            {
                if (!currentUser.Rights.CampaignRead.Value)
                    retVal = true;
            }
            else if (string.Compare(sectionId, "rep", true) == 0)
            {
                // This section depends only on the edition and not on any user right.
                if (!Editions.IsReporterAvailable())
                    retVal = true;
            }
            else if (string.Compare(sectionId, "das", true) == 0)
            {
                if (!currentUser.Rights.DashboardRead.Value)
                    retVal = true;
            }
            return retVal;
        }
    }
}
