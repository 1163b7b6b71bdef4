/*
 * Shows address book search results on a mobile page, with a label holding the count or a limit
 * message. Page_Load checks access and read rights, then picks the search string from session: the
 * contact search string when the query has "contacts" or the contact-search flag is set, otherwise
 * the usual search string. It sets the footer back link and calls DisplaySearchResults. That
 * method caps the result count by device type and rewrites the search into a list of matching
 * keys. It reads a view through the column setup, or builds a fallback table from SortEntries.
 * DisplayColumnFields then renders multi-line cells, turning phone numbers and email addresses
 * into call and mail links.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Wireless;
using System.Data;

namespace Valraria.Wireless.Content.ABook
{
	/// <summary>
	/// Mobile form page. Rows are built at run time into bPanel, and the result label lives in the
	/// active form's header.
	/// </summary>
	public class SearchResults : System.Web.UI.MobileControls.MobilePage
	{
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		/// <summary>
		/// Container that receives the dynamically built results table at the end of
		/// DisplaySearchResults.
		/// </summary>
		protected System.Web.UI.MobileControls.Panel bPanel;
		protected System.Web.UI.MobileControls.Form SearchResultForm;
		
		/// <summary>
		/// Localised string source, taken from session at the start of each Page_Load and used for
		/// every label and message on the page.
		/// </summary>
		private StrResourceMgr m_StrMgr;

       /// <summary>
       /// Contains the profile for this page's namespace
       /// </summary>
       protected DefaultProfile Profile
       {
            // Casts the request context's profile to the site's profile type. The cast throws if
            // the configured profile is of another type.
            get { return (DefaultProfile)Context.Profile; }
       }

       /// <summary>
       /// Contains the global_asax application for this page's namespace
       /// </summary>
       protected ASP.global_asax ApplicationInstance
       {
            // Casts the running application object to the site's global application type.
            get { return (ASP.global_asax)Context.ApplicationInstance; }
       }

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		/// <summary>
		/// Chooses one of three branches in order. They are: an explicit "contacts" query, a
		/// pending contact-search flag, or the usual search. Only the first branch that matches
		/// runs, and a request matching none renders no results.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Loaded before the rights check because the no-rights message below needs it.
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

			SessionManagement.CheckAccess(this);

            // check for read entry rights
            if (!SessionManagement.CurrentUser(this).Rights.AbEntryRead.Value)
            {
                // Returns right after sending the no-rights response, so no search runs for a user
                // without read rights.
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_ABOOK_VIEW_ENTRIES"));
                return;
            }
			
			
			// The footer images are passed to BackLinkManagement.Set in every branch, so both
			// controls must exist in the form footer.
			System.Web.UI.MobileControls.Image menuLink = (System.Web.UI.MobileControls.Image)SearchResultForm.Footer.FindControl("mainLink");
			System.Web.UI.MobileControls.Image backLink = (System.Web.UI.MobileControls.Image)SearchResultForm.Footer.FindControl("backLink");
			
            // do contact search
            if (Request.QueryString["contacts"] != null)
            {
                // delete the back-link
                BackLinkManagement.Clear(this, "blContactsSearchPage");
                
                // set up back link
                BackLinkManagement.Set(this, SearchResultForm.Footer, backLink, menuLink, "blContactsSearchPage");

                // go display search results
                DisplaySearchResults((string)Session["__ab_cntctssrchstr"]);
                // Storing the flag lets a later load without the "contacts" query reach the next
                // branch and show the same contact search again.
                Session["__ab_contactsearch"] = "true";   // this must be done AFTER the DisplaySearchResults
                return;
            }

            
           
            // Both keys are needed. The flag alone does not decide the branch if the contact
            // search string has been cleared.
            if (Session["__ab_contactsearch"] != null && Session["__ab_cntctssrchstr"] != null)
            {
                // set up back link
                BackLinkManagement.Set(this, SearchResultForm.Footer, backLink, menuLink, "blContactsSearchPage");

                // display search result
                DisplaySearchResults((string)Session["__ab_cntctssrchstr"]);
                // Removing the flag makes this replay happen once. The next load without the query
                // falls through to the usual search.
                Session.Remove("__ab_contactsearch");
                return;
            }
            
            // just a usual search
            if (Session["__ab_srchstr"] != null)
            {
                // delete the back-link
                BackLinkManagement.Clear(this, "blABDetailsPage");
             
                // set up back link
                BackLinkManagement.Set(this, SearchResultForm.Footer, backLink, menuLink, "blABSearchResultsPage");
                
                // go display search results
                DisplaySearchResults((string)Session["__ab_srchstr"]);
            }
		}

        /// <summary>
        /// Runs the search and fills the result label and bPanel. It returns early, leaving only a
        /// label, when the match count reaches the limit. It may also redirect straight to the
        /// details page for a single match.
        /// </summary>
        private void DisplaySearchResults(string SearchString)
        {   
            // Defaults used when the app settings below are missing or not whole numbers.
            int javaMaxRecordsPerPage = 5;
            int jameMaxRecordsToRetrieve = 200;
            string OutputDebugString = "";
            // A device with no ECMAScript support is treated as WML.
            bool IsWML = (!(Device.EcmaScriptVersion.Major >= 1));
            System.Web.Mobile.MobileCapabilities capabilities = (System.Web.Mobile.MobileCapabilities)Request.Browser;
            string device = capabilities["device"];
            // Forces WML mode for a device whose capability string contains one named browser,
            // whatever its script support.
            if(device!=null && device.IndexOf("ReqwirelessWeb")>-1)
                IsWML = true;
            bool SkipOneRecordList = false;

            // Pagination is turned on only for non-WML devices. WML devices instead get a smaller
            // record cap.
            SearchResultForm.Paginate = !IsWML;
            // Length above which the first line of a row is shortened. Company rows use the same
            // value.
            int ContactSecondColMaxLen = 30;
            int CompanySecondColMaxLen = ContactSecondColMaxLen;

            AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            AbEntryAccess entryAccess = abMaster.CreateAbEntryAccess(SessionManagement.LoginString(this));
            ColumnSetupAccess columnSetupAccess = abMaster.CreateColumnSetupAccess(SessionManagement.LoginString(this));
            string abEntryColumnSetupKey = SessionManagement.GetAbEntryColumnSetupKey(this);
            Trace.Write("Column setup list been read");

            ColumnList columnNames = new ColumnList();
            DataTable abEntryView = new DataTable();
            bool isPhoneInColumn = false;
            bool isPhoneInColumn2 = false;
            bool isEmailInColumn = false;
            bool isEmailInColumn2 = false;

            // Get the page size.
            try
            {
               // Int32.Parse throws on a missing or non-numeric setting, so the default of 5 stays
               // and the error text goes into the debug string.
               javaMaxRecordsPerPage = Int32.Parse(System.Configuration.ConfigurationSettings.AppSettings["NonJavaMaxRecPerPage"]);
               OutputDebugString = OutputDebugString + "No exception on NonJavaAppKey. ";
            }
            catch(Exception e)
            {
                OutputDebugString = OutputDebugString + string.Format("Exception on NonJavaAppKey! {0}. ",e.Message);
            }

           
                // Get the record limit when in the Java app.
                try
                {
                    // Same pattern as above, keeping 200 when the setting is absent or invalid.
                    jameMaxRecordsToRetrieve = Int32.Parse(System.Configuration.ConfigurationSettings.AppSettings["JavaMaxRecToRetrieve"]);
                    OutputDebugString = OutputDebugString + "No exception on JavaAppKey. ";
                }
                catch (Exception e)
                {
                    OutputDebugString = OutputDebugString + string.Format("Exception on JavaAppKey! {0}. ",e.Message);
                }

            try
            {
                // Convert.ToBoolean returns false for a missing setting. A value other than true
                // or false throws, is swallowed, and leaves the flag false.
                SkipOneRecordList = Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["SkipOneRecordList"]);
            }
            catch { }


            // Looked up in the active form's header. Every branch below writes its outcome into
            // this label.
            System.Web.UI.MobileControls.Label SearchResultLabel = (System.Web.UI.MobileControls.Label)ActiveForm.Header.FindControl("SearchResultLabel");
            // Example: a WML device with the default settings gets a cap of 5, and any other
            // device gets 200.
            int MaxRequestRecords = IsWML ? javaMaxRecordsPerPage : jameMaxRecordsToRetrieve;
            OutputDebugString = OutputDebugString + string.Format("MaxRecords set to {0}. ",MaxRequestRecords);

            // check to see if the result will cotain more than the max number records allow to be searched
            AbEntryList dummyAbEntryList = entryAccess.ReadList(SearchString, MaxRequestRecords + 1);
            // The list was read with one extra slot, so a full list means more matches than the
            // cap. With a cap of 5, six entries come back and only the over-limit message is
            // shown.
            if (dummyAbEntryList.Count == MaxRequestRecords + 1)
            {
                SearchResultLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_OVERLIMIT"), MaxRequestRecords) + " " + m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_OVERLIMIT_ADMIN");
                return;
            }

            // modify the search string
            if (dummyAbEntryList.Count > 0)
            {
                // From here the search matches the found keys exactly. With no matches the
                // original string is kept, and the read below also finds nothing.
                SearchString = "";
                if (dummyAbEntryList.Count < 40)
                {
                    foreach (AbEntry entry in dummyAbEntryList)
                    {
                        // Each key gets a leading comma, and Substring(1) drops the first one.
                        // Keys A1 and B2 give ",KEY(A1),KEY(B2)" and then "OR(KEY(A1),KEY(B2))".
                        SearchString = SearchString + "," + string.Format("KEY({0})", entry.Key);
                    }
                    // The OR form is used for fewer than 40 keys. From 40 keys up, the bare comma
                    // list inside LIST(...) is used.
                    SearchString = "OR(" + SearchString.Substring(1) + ")";
                }
                else
                {
                    foreach (AbEntry entry in dummyAbEntryList)
                    {
                        SearchString = SearchString + "," + entry.Key;
                    }
                    // Example: keys A1 and B2 would give "LIST(A1,B2)".
                    SearchString = "LIST(" + SearchString.Substring(1) + ")";
                }
            }
            

            try
            {
                // Any exception in this block switches to the fallback table built in the catch
                // block below.
                columnNames = columnSetupAccess.ReadColumnList(abEntryColumnSetupKey);
                Trace.Write("Column setup read.");
                // Read with the same cap as the pre-check, culture string and users-and-groups
                // map, using the rewritten key search.
                abEntryView = columnSetupAccess.ReadAbEntryView(abEntryColumnSetupKey, SearchString, MaxRequestRecords, MaxData.GetPortalCultureString(this),MaxData.GetUsersAndGroupsHashForGrids(this,columnSetupAccess));
                Trace.Write("Entries read.");
                // Arguments 3 and 5 select the first and second entries of the column list, since
                // (3-3)/2 is 0 and (5-3)/2 is 1.
                isPhoneInColumn = GetIsPhoneInColumn(columnNames, 3);
                isPhoneInColumn2 = GetIsPhoneInColumn(columnNames, 5);
                isEmailInColumn = GetIsEmailInColumn(columnNames, 3);
                isEmailInColumn2 = GetIsEmailInColumn(columnNames, 5);

            }
            catch
            {
                // use default
                AbEntryList orig = entryAccess.ReadList(SearchString, MaxRequestRecords);
                // Fallback rows come from SortEntries, which may drop entries of types other than
                // company, contact and individual.
                AbEntryList abEntryList = SortEntries(orig);

                
                // hard-coded setup
                DataColumn dumb = new DataColumn();
                // Six columns mirror the view's layout of key, type, then display and sort pairs.
                // This keeps the Columns.Count checks below true, at 6, for the fallback table.
                dumb.ColumnName = "KEY";
                abEntryView.Columns.Add(dumb);
                dumb = new DataColumn();
                dumb.ColumnName = "TYPE";
                abEntryView.Columns.Add(dumb);
                dumb = new DataColumn();
                dumb.ColumnName = "DATA0001";
                abEntryView.Columns.Add(dumb);
                dumb = new DataColumn();
                dumb.ColumnName = "SORT0001";
                abEntryView.Columns.Add(dumb);
                dumb = new DataColumn();
                dumb.ColumnName = "DATA0002";
                abEntryView.Columns.Add(dumb);
                dumb = new DataColumn();
                dumb.ColumnName = "SORT0002";
                abEntryView.Columns.Add(dumb);

                foreach (AbEntry ab in abEntryList)
                {
                    // Strips the namespace prefix from the runtime type name. Leads get "_Lead"
                    // appended, for example "Company_Lead", and entryImageUrl later turns that
                    // into an icon name.
                    string typeString = ab.GetType().ToString().Replace("Valraria.Data.", "");
                    if (ab.LeadStatus.Value == 1)
                    {
                        typeString = typeString + "_Lead";
                    }

                    DataRow dumbRow = abEntryView.NewRow();
                    dumbRow[0] = ab.Key;
                    dumbRow[1] = typeString;
                    dumbRow[2] = ab.FullName.Value.ToString();
                    dumbRow[3] = ab.FullName.Value.ToString();
                    // The second column holds phone and email as two lines joined by "\r\n", which
                    // DisplayColumnFields splits again.
                    dumbRow[4] = ab.Phone1.Value.ToString() + "\r\n" + ab.EmailAddress1.Value.ToString();
                    dumbRow[5] = ab.Phone1.Value.ToString() + "\r\n" + ab.EmailAddress1.Value.ToString();
                    abEntryView.Rows.Add(dumbRow);
                }
                // These flags match the fallback layout: the second column holds both the phone
                // and the email line, and the first holds only the name.
                isPhoneInColumn = false;
                isPhoneInColumn2 = true;
                isEmailInColumn = false;
                isEmailInColumn2 = true;
            }

            // The count is appended with a localised format string, so the logged text follows the
            // user's language.
            OutputDebugString = OutputDebugString + string.Format(m_StrMgr.GetString(-1, "MSG_SEARCH_NUM_OF_RECORD"), abEntryView.Rows.Count);

            // OK, write to the debug log if anything to write
            if (System.Configuration.ConfigurationSettings.AppSettings["DoDebug"] != null && Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["DoDebug"]))
            {
                const string eventSourceName = "ValrariaWireless";
                // Creates the event source when it is absent, then writes the collected
                // setting-parse messages and the record count as one information entry.
                if (!System.Diagnostics.EventLog.SourceExists(eventSourceName))
                {
                    System.Diagnostics.EventLog.CreateEventSource(eventSourceName, eventSourceName);
                }
                System.Diagnostics.EventLog log = new System.Diagnostics.EventLog();
                log.Source = eventSourceName;
                log.WriteEntry(OutputDebugString, System.Diagnostics.EventLogEntryType.Information);
            }

            // no more extra-records allow on this page anymore
            if (abEntryView.Rows.Count > MaxRequestRecords)
            {
                if (IsWML)
                {
                    SearchResultLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT"), abEntryView.Rows.Count) + string.Format(m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_OVERLIMIT"), MaxRequestRecords) + " " + m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_OVERLIMIT_ADMIN");
                    return;
                }
            }


            // A result set above zero builds the table. Zero shows only the no-result message.
            if (abEntryView.Rows.Count > 0)
            {
                // there is one search result
                if (abEntryView.Rows.Count == 1)
                {
                    // did the config said we should remove result screen?
                    if (SkipOneRecordList)
                    {
                        // Yes, redirect to the Details page
                        string redirectResult = "Details.aspx?key=" + this.Server.UrlEncode(abEntryView.Rows[0][0].ToString());
                        // Only happens when exactly one row came back and SkipOneRecordList is
                        // true. Otherwise the single row is listed like any other.
                        RedirectToMobilePage(redirectResult);
                    }
                }

                // The count shown here is the number of rows in the view, after the cap applied
                // when it was read.
                SearchResultLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT"), abEntryView.Rows.Count);


                bool showCompanyWhoWorkForInContacts = false;
                if (SessionManagement.GetSessionItem(this, "__ab_srchshph") != null)
                {
                    // Inverts the stored session value. When the item is absent the flag stays
                    // false, which leads to the tighter cut-off below.
                    showCompanyWhoWorkForInContacts = !(bool)SessionManagement.GetSessionItem(this, "__ab_srchshph");
                }

                System.Web.UI.MobileControls.Panel dynPanel = new System.Web.UI.MobileControls.Panel();
                // Opened as raw markup around the rows and closed after the loop, so every row
                // control goes inside one table.
                dynPanel.Controls.Add(new System.Web.UI.LiteralControl("<table width=100%>"));

                foreach (DataRow row in abEntryView.Rows)
                {
                    // Only a view with more than three columns has the key, type and first display
                    // column this block reads.
                    if (abEntryView.Columns.Count > 3)
                    {
                        // Get all the data off the row.
                        string sKey = row[0].ToString();
                        // The type text, such as "Contact" or "Company_Lead", only picks the row
                        // icon.
                        string sImageKey = row[1].ToString();
                        string stringOfFirstColFields = row[2].ToString(); // two lines, delimited by \r\n
                        
                        // Generate link to the details page of the entry.
                        string uri = "Details.aspx?key=" + this.Server.UrlEncode(sKey);

                        string firstFieldString;
                        string secondFieldString;
                        int firstLineBreak = stringOfFirstColFields.IndexOf('\r');
                        if (firstLineBreak > -1)
                        {
                            firstFieldString = stringOfFirstColFields.Substring(0, firstLineBreak);
                            // Skips two characters after '\r' for the "\r\n" pair. "Ann\r\nAcme"
                            // gives "Ann" and "Acme", and text without '\r' leaves the second
                            // field empty.
                            secondFieldString = stringOfFirstColFields.Substring(firstLineBreak + 2, stringOfFirstColFields.Length - firstLineBreak - 2);
                        }
                        else
                        {
                            firstFieldString = stringOfFirstColFields;
                            secondFieldString = "";
                        }

                        bool doCutOff = true;
                        try
                        {
                            // Cut-off is turned off only when the setting equals TRUE in any
                            // letter case. A missing setting throws on ToString, is caught, and
                            // keeps cut-off on.
                            string show = System.Configuration.ConfigurationSettings.AppSettings["ShowCompanyNameWithContactResults"].ToString().ToUpper();
                            if (show.CompareTo("TRUE") == 0)
                                doCutOff = false;
                        }
                        catch (Exception ){}


                        // name is too long, we need to cut it off
                        if (doCutOff && firstFieldString.Length > ContactSecondColMaxLen)
                        {
                            // do not worry about Company
                            firstFieldString = Common.CutOff(firstFieldString, ContactSecondColMaxLen - (showCompanyWhoWorkForInContacts ? 0 : 14));
                        }

                        // A blank or whitespace-only first line is replaced with a localised
                        // default, so the details link still has text.
                        if (firstFieldString.Trim().Length == 0)
                        {
                            firstFieldString = m_StrMgr.GetString(-1, "GEN_FIRST_COLUMN_DEFAULT");
                        }
                        System.Web.UI.MobileControls.Link DetailsPageLinkFirstCol = new System.Web.UI.MobileControls.Link();
                        DetailsPageLinkFirstCol.Text = firstFieldString;
                        DetailsPageLinkFirstCol.Wrapping = System.Web.UI.MobileControls.Wrapping.Wrap;
                        DetailsPageLinkFirstCol.NavigateUrl = uri;

                        System.Web.UI.MobileControls.Image startImage = new System.Web.UI.MobileControls.Image();
                        startImage.BreakAfter = false;
                        // The icon URL is supplied through a device-specific choice and not set on
                        // the image directly.
                        System.Web.UI.MobileControls.DeviceSpecificChoice startImageChoice = new System.Web.UI.MobileControls.DeviceSpecificChoice();
                        startImageChoice.Contents.Add("ImageUrl", entryImageUrl(sImageKey));
                        startImage.DeviceSpecific = new System.Web.UI.MobileControls.DeviceSpecific();
                        startImage.DeviceSpecific.Choices.Add(startImageChoice);

                        // The icon and the details link share one left-aligned cell. Later fields
                        // of the row follow as further table rows from DisplayColumnFields.
                        dynPanel.Controls.Add(MakeLiteralControl("<tr><td align=left>"));
                        dynPanel.Controls.Add(startImage);
                        dynPanel.Controls.Add(MakeLiteralControl("&nbsp;"));
                        dynPanel.Controls.Add(DetailsPageLinkFirstCol);
                        // Renders the lines after the name from the first display column, as
                        // column 1 with left alignment.
                        DisplayColumnFields(dynPanel, isPhoneInColumn, isEmailInColumn, secondFieldString, sKey, 1);
                    }
                    // A view with more than five columns also has a second display column at index
                    // 4. Its lines are rendered right-aligned as column 2.
                    if (abEntryView.Columns.Count > 5)
                    {
                        // Get all the data off the row.
                        string sKey = row[0].ToString();
                        string stringOfFirstColFields = row[4].ToString(); // two lines, delimited by \r\n

                        DisplayColumnFields(dynPanel, isPhoneInColumn2, isEmailInColumn2, stringOfFirstColFields, sKey, 2);
                    }
                }

                // Closes the table opened before the loop. Only then is the whole dynamic panel
                // added to bPanel.
                dynPanel.Controls.Add(MakeLiteralControl("</table>"));
                bPanel.Controls.Add(dynPanel);
            }
            else
            {
                SearchResultLabel.Text = m_StrMgr.GetString(-1, "MSG_SEARCH_NO_RESULT");
            }
        }
		
		/// <summary>
		/// Builds the icon path from a type string. "Company_Lead" gives "images/lead_company.gif"
		/// and "Contact" gives "images/ico_contact.gif".
		/// </summary>
		private static string entryImageUrl(string typeString)
		{
            string type = "";
			bool isLead = false;
			int leadKey = typeString.IndexOf("_");
			// An underscore at position 0 does not count, so such a string is used whole with the
			// "ico_" prefix.
			if(leadKey>0)
			{	
				isLead = true;
				type = typeString.Substring(0,leadKey);
			}
			else
			{
				isLead = false;
				type = typeString;
			}
			return "images/"+((isLead)?"lead_":"ico_")+type.ToLower()+".gif";
		}

        /// <summary>
        /// Tests only the column-list entry at position (col-3)/2 for any of three placeholder
        /// tokens. It returns false when the list has fewer entries than that.
        /// </summary>
        private bool GetIsEmailInColumn(ColumnList colList, int col)
        {
            int i=0;
            bool isEmailAddressInColumn=false;
            // Integer division maps 3 and 4 to entry 0, and 5 and 6 to entry 1.
            int normalizedCol = (col-3)/2;
            foreach (Column column in colList.Values)
            {
                if (normalizedCol == i)
                {
                    // Only the entry at the wanted position is inspected. The loop keeps counting
                    // past it without effect.
                    if (column.Text.Value.IndexOf("{U.58850}") > -1 ||  // email address
                        column.Text.Value.IndexOf("{U.58852}") > -1 ||
                        column.Text.Value.IndexOf("{U.58853}") > -1)
                    {
                        isEmailAddressInColumn = true;
                        break;
                    }
                }
                i++;
            }

            return isEmailAddressInColumn;
        }

        /// <summary>
        /// Same positional test as GetIsEmailInColumn, looking for any of the four phone field
        /// tokens.
        /// </summary>
        private bool GetIsPhoneInColumn(ColumnList colList, int col)
        {
            int i=0;
            bool isPhoneNumberInColumn=false;
            int normalizedCol = (col-3)/2;

            foreach (Column column in colList.Values)
            {
                if (normalizedCol == i)
                {
                    if (column.Text.Value.IndexOf("{C.Phone1}") > -1 ||    // Phone
                        column.Text.Value.IndexOf("{C.Phone2}") > -1 ||
                        column.Text.Value.IndexOf("{C.Phone3}") > -1 ||
                        column.Text.Value.IndexOf("{C.Phone4}") > -1)
                    {
                        isPhoneNumberInColumn = true;
                        break;
                    }
                }
                i++;
            }
            return isPhoneNumberInColumn;
        }

        private string ExtractEmailAddressAndDescription(string field, ref string phoneDescriptionFront, ref string phoneDescriptionBehind)
        {
            string EmailAddress = "";

            bool finished = false;
            bool finishedBehind = false;
            int atSign = field.IndexOf('@');
            int currPos = atSign;
            int currPosBehind = atSign;

            if (atSign > -1)
            {
                // extract the email address
                while (!finished)
                {
                    // Walks left until the start of the text, a space, or a '\n', so the address
                    // never includes the previous line's end.
                    if (currPos > 0 && field[currPos - 1] != ' ' && field[currPos - 1] != '\n')
                    {
                        currPos--;
                    }
                    else
                    {
                        finished = true;
                    }
                }
                while (!finishedBehind)
                {
                    // Walks right until the end of the text, a space, or a '\r'.
                    if (currPosBehind < field.Length - 1 && field[currPosBehind + 1] != ' ' && field[currPosBehind + 1] != '\r')
                    {
                        currPosBehind++;
                    }
                    else
                    {
                        finishedBehind = true;
                    }
                }

                EmailAddress = field.Substring(currPos, currPosBehind - currPos + 1);

                // extra description in front?
                if (currPos > 0)
                {
                    // The front and behind pieces are set only when non-empty. Otherwise the
                    // callers' "" values stay as they were.
                    phoneDescriptionFront = field.Substring(0, currPos);
                }

                // extra description behind?
                if (currPosBehind < field.Length - 1)
                {
                    phoneDescriptionBehind = field.Substring(currPosBehind + 1, field.Length - currPosBehind - 1);
                }
            }

            return EmailAddress;
        }
        /// <summary>
        /// Finds a phone-like run and returns it, or "" when the run is shorter than 7 characters.
        /// The start is the first '(' if any, else the first '+', else the first ASCII digit.
        /// </summary>
        private string ExtractPhoneNumberAndDescription(string field, ref string phoneDescriptionFront, ref string phoneDescriptionBehind)
        {
            string phoneNumber = "";

            bool finished = false;
            int firstD = -1;
            int currPos = -1;
            char[] nums = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};

            // extract the phone
            if (field.IndexOf('(') > -1)
            {
                firstD = field.IndexOf('(');
            }
            else if (field.IndexOf('+') > -1)
            {
                firstD = field.IndexOf('+');
            }
            else
            {
                // Only reached when the text has neither '(' nor '+'. A '(' anywhere, even after
                // the digits, wins as the start point.
                firstD = field.IndexOfAny(nums);
            }
            if (firstD > -1)
            {
                #region extract the phone number
                currPos = firstD;
                while (!finished)
                {
                    // do we get another phone digit?
                    if (currPos< field.Length - 1)
                    {
                        // The run may also contain spaces, dashes, dots and closing parentheses,
                        // so trailing spaces before the next word are included in the number.
                        if (field[currPos + 1] == ' ' ||
                            field[currPos + 1] == '-' ||
                            field[currPos + 1] == '.' ||
                            field[currPos + 1] == ')' ||
                            char.IsNumber(field, currPos + 1)) // for digit glyphs
                        {
                            currPos++;
                        }
                        else
                        {
                            finished = true;
                        }
                    }
                    else
                    {
                        finished = true;
                    }
                }

                // validate phone number
                // Please note we do not care about the behind the phone number
                if (currPos - firstD + 1 >= 7)
                {
                    // A short run such as "12 A" is rejected whole, and the description arguments
                    // stay unset.
                    phoneNumber = field.Substring(firstD, currPos - firstD + 1);

                    // extra description in front?
                    if (firstD > 0)
                    {
                        phoneDescriptionFront = field.Substring(0, firstD);
                    }

                    // extra description behind?
                    if (currPos < field.Length - 1)
                    {
                        phoneDescriptionBehind = field.Substring(currPos + 1, field.Length - currPos - 1);
                    }
                }
                #endregion
            }

            return phoneNumber;
        }
        private System.Web.UI.LiteralControl MakeLiteralControl(string html)
        {
            return new System.Web.UI.LiteralControl(html);
        }
        private System.Web.UI.MobileControls.Link MakeEmailControl(string sKey, string emailAddress)
        {
            // Carries the entry key into the mail URL built by UrlManagement, along with the
            // address.
            Encodable encodableId = new Encodable(this, "key", true, sKey);
            System.Web.UI.MobileControls.Link EmailLink = new System.Web.UI.MobileControls.Link();
            EmailLink.Text = emailAddress;
            EmailLink.Wrapping = System.Web.UI.MobileControls.Wrapping.Wrap;
            EmailLink.BreakAfter = false;
            EmailLink.NavigateUrl = UrlManagement.AppointmentWriteEmail(encodableId, emailAddress);
            return EmailLink;
        }
        /// <summary>
        /// The control shows and dials the number exactly as extracted, separators and trailing
        /// spaces included.
        /// </summary>
        private System.Web.UI.MobileControls.PhoneCall MakePhoneCallControl(string phoneNumber)
        {
            System.Web.UI.MobileControls.PhoneCall PhoneCallLink = new System.Web.UI.MobileControls.PhoneCall();
            PhoneCallLink.BreakAfter = false;
            PhoneCallLink.PhoneNumber = phoneNumber;
            PhoneCallLink.ForeColor = System.Drawing.Color.Blue;
            return PhoneCallLink;
        }
        
        // return true if the phone number displayed
        private bool DisplayPhoneNumber(System.Web.UI.MobileControls.Panel controlPanel, string field, int column)
        {
            bool isPhoneNumberDisplayed = false;
            string phoneNumber = "";
            string phoneDescriptionFront = "";
            string phoneDescriptionBehind = "";

            #region phone number
            // Returns false, adding nothing, when no run of 7 or more characters is found, so the
            // caller can try email or plain text.
            phoneNumber = ExtractPhoneNumberAndDescription(field, ref phoneDescriptionFront, ref phoneDescriptionBehind);

            // found phone number
            if (phoneNumber != "")
            {
                isPhoneNumberDisplayed  = true;
                System.Web.UI.MobileControls.PhoneCall PhoneCallLink = MakePhoneCallControl(phoneNumber);

                // Column 1 cells are left-aligned and column 2 cells right-aligned. Descriptions
                // are HTML-encoded, while the call control renders the number itself.
                if (column == 1)
                {
                    controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=left>{0}", Server.HtmlEncode(phoneDescriptionFront))));
                }
                else
                {
                    controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=right>{0}", Server.HtmlEncode(phoneDescriptionFront))));
                }
                controlPanel.Controls.Add(PhoneCallLink);
                controlPanel.Controls.Add(MakeLiteralControl(string.Format("{0}</td></tr>", Server.HtmlEncode(phoneDescriptionBehind))));
            }
            #endregion

            return isPhoneNumberDisplayed;
        }
        private bool DisplayEmailAddress(System.Web.UI.MobileControls.Panel controlPanel, string field, string key, int column)
        {
            bool isEmailAddressDisplayed = false;
            string EmailAddress = "";
            string emailAddressDescriptionFront = "";
            string emailAddressDescriptionBehind = "";

            #region email address
            // The descriptions start as "" so any part missing from the field renders as nothing.
            EmailAddress = ExtractEmailAddressAndDescription(field, ref emailAddressDescriptionFront, ref emailAddressDescriptionBehind);

            // found email address
            if (EmailAddress != "")
            {
                isEmailAddressDisplayed = true;
                System.Web.UI.MobileControls.Link EmailLink = MakeEmailControl(key , EmailAddress);

                // Builds the same three-part row as DisplayPhoneNumber, with a mail link in place
                // of the call control.
                if (column == 1)
                {
                    controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=left>{0}", Server.HtmlEncode(emailAddressDescriptionFront))));
                }
                else
                {
                    controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=right>{0}", Server.HtmlEncode(emailAddressDescriptionFront))));
                }
                controlPanel.Controls.Add(EmailLink);
                controlPanel.Controls.Add(MakeLiteralControl(string.Format("{0}</td></tr>", Server.HtmlEncode(emailAddressDescriptionBehind))));
            }
            #endregion

            return isEmailAddressDisplayed;
        }

        /// <summary>
        /// Last resort for a line that is neither a phone number nor an address. Empty lines add no
        /// row at all.
        /// </summary>
        private void DisplayText(System.Web.UI.MobileControls.Panel controlPanel, string field, int column)
        {
            // if we can't display it in any format reconized, just display it
            if (field.Length > 0)
            {
                if (column == 1)
                {
                    controlPanel.Controls.Add(MakeLiteralControl("<tr><td align=left>"));
                }
                else
                {
                    controlPanel.Controls.Add(MakeLiteralControl("<tr><td align=right>"));
                }
                controlPanel.Controls.Add(MakeLiteralControl(Server.HtmlEncode(field)));
                controlPanel.Controls.Add(MakeLiteralControl("</td></tr>"));
            }
        }
        
        /// <summary>
        /// Processes one line per call and recurses on the rest, so a cell of n lines makes up to n
        /// table rows. Each line tries phone, then email, then plain text.
        /// </summary>
        private void DisplayColumnFields(System.Web.UI.MobileControls.Panel controlPanel, bool IsPhoneNumberDefinedInColumn, bool IsEmailAddressDefinedInColumn, string stringOfFields, string key, int column)
        {
            if (stringOfFields.Length > 0)
            {
                bool isPhoneNumberDisplayed = false;
                bool isEmailAddressDisplayed = false;
                string currField = "";
                string otherField = "";

                // extract the first field
                int firstLineBreak = stringOfFields.IndexOf('\r');    // if that other fields exist
                if (firstLineBreak > -1)
                {
                    currField = stringOfFields.Substring(0, firstLineBreak);
                }
                else
                {
                    currField = stringOfFields;
                }


                #region Display Phone Number
                if (IsPhoneNumberDefinedInColumn)
                {
                    isPhoneNumberDisplayed = DisplayPhoneNumber(controlPanel, currField, column);
                }
                #endregion
               
                #region Display Email Address
                // A line already shown as a phone number is not also tested for an email address.
                if (IsEmailAddressDefinedInColumn && !isPhoneNumberDisplayed)
                {
                    isEmailAddressDisplayed = DisplayEmailAddress(controlPanel, currField, key, column);
                }
                #endregion

                #region just display it!!!
                if (!isPhoneNumberDisplayed && !isEmailAddressDisplayed)
                {
                    DisplayText(controlPanel, currField, column);
                }
                #endregion


                if (firstLineBreak > -1)
                {
                    // extract the rest
                    otherField = stringOfFields.Substring(firstLineBreak + 2, stringOfFields.Length - currField.Length - 2);

                    // recursion
                   DisplayColumnFields(controlPanel, IsPhoneNumberDefinedInColumn, IsEmailAddressDefinedInColumn, otherField, key, column);
                }
            }
        }

        /// <summary>
        /// Reorders the fallback list so each company is followed by its contacts in the list, then
        /// individuals and orphan contacts in original order. Entries of other types are left out.
        /// </summary>
        private AbEntryList SortEntries(AbEntryList orig)
        {
            AbEntryList retEntries = new AbEntryList();
            foreach (AbEntry abEntry in orig)
            {
                if (MaxData.GetEntryTypeString(abEntry) == "Company")
                {
                    retEntries.Add(abEntry);
                    // Scans the whole list again for each company, so the cost grows with the
                    // square of the list size.
                    foreach (AbEntry abEntry2 in orig)
                    {
                        if (MaxData.GetEntryTypeString(abEntry2) == "Contact")
                        {
                            Contact ct = (Contact)abEntry2;
                            if (ct.ParentKey.Value == abEntry.Key)
                            {
                                retEntries.Add(abEntry2);
                            }
                        }
                    }
                }
                else if (MaxData.GetEntryTypeString(abEntry) == "Individual")
                {
                    retEntries.Add(abEntry);
                }
                else if (MaxData.GetEntryTypeString(abEntry) == "Contact")  // this is root
                {
                    // True means no company in the list owns this contact. Such a contact is added
                    // on its own, because no company entry will pull it in.
                    bool foundCompany = true;
                    Contact ct = (Contact)abEntry;
                    foreach (AbEntry abEntry2 in orig)
                    {
                        if (MaxData.GetEntryTypeString(abEntry2) == "Company")
                        {
                            if (ct.ParentKey.Value == abEntry2.Key)
                            {
                                // add nothing, since it will be added when "Company" been examined
                                foundCompany = false;
                                // Example: for [contact C of P, company P, individual I, contact D
                                // of Q], C is skipped here and the result is P, C, I, D.
                                break;
                            }
                        }
                    }

                    // there IS no company, add it
                    if (foundCompany)
                    {
                        retEntries.Add(abEntry);
                    }
                }
            }
            
            return retEntries;
        }
   }
}
