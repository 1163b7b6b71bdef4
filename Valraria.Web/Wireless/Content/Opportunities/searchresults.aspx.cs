/*
 * Renders a mobile page that lists opportunities matching a search string left in session by an
 * earlier page. Page_Load checks access and read rights, sets up the footer back links and calls
 * DisplaySearchResults. DisplaySearchResults caps the query and narrows it to the matched keys. It
 * then reads the user's configured column view, or builds a six-column fallback table, and writes
 * an HTML table into bPanel. Each row gets a status icon and a link to Details.aspx, and
 * DisplayColumnFields turns each remaining text line into a phone call control, an email link or
 * encoded text. m_StrMgr must be loaded from session in Page_Load before any display code runs,
 * because every message is looked up through it.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Mobile;
using System.Web.UI;
using System.Web.UI.MobileControls;

using Valraria.Data;

namespace Valraria.Wireless.Content.Opportunities
{
    /// <summary>
    /// Summary description for SearchResults.
    /// </summary>
    public class SearchResults : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        protected DeviceSpecific DeviceSpecific1;
        /// <summary>
        /// Container that receives the generated results table; nothing is added to it when the
        /// search returns no rows.
        /// </summary>
        protected Panel bPanel;
        /// <summary>
        /// The form's footer holds the "mainLink" and "backLink" images, and its Paginate flag is
        /// set per device in DisplaySearchResults.
        /// </summary>
        protected Form SearchResultForm;
        /// <summary>
        /// Loaded from session in Page_Load and used for every user-visible message, including the
        /// no-rights text and the result headers.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrMgr;

        /// <summary>
        /// Typed view of the request's profile, cast to DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the running application object, cast to the site's global_asax class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Runs on each request: it enforces login and the opportunity read right, then renders
        /// results only when a search string is waiting in session.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Put user code to initialize the page here
            SessionManagement.CheckAccess(this);         // If the wireless browser doesn't contain a SessionInstance (first visit to server), force the user to login
            // If the session has no "StringResourceManager" entry, this is null and the GetString
            // calls below fail with a NullReferenceException.
            m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

            if (!SessionManagement.CurrentUser(this).Rights.OpportunityRead.Value)
            {
                // Shows the no-rights screen using the GEN_OPP_VIEW text.
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_OPP_VIEW"));
                // Stops here so no search is run for a user without read rights.
                return;
            }

            // Get links
            Image masterImg = (Image)SearchResultForm.Footer.FindControl("mainLink");
            // Both footer images are handed to BackLinkManagement so the footer links can point
            // back along the navigation chain.
            Image backImg = (Image)SearchResultForm.Footer.FindControl("backLink");

            // Check the type of search sent from the previous page and dislpay
            if (Session["__opp_srchstr"] != null)
            {
                // Clear back page name for the Details screen
                BackLinkManagement.Clear(this, "blOppDetailsPage");
                // Registers this page as the back target under "blOppSearchResultsPage", after the
                // Details page entry has been cleared.
                BackLinkManagement.Set(this, SearchResultForm.Footer, backImg, masterImg, "blOppSearchResultsPage");

                // Without a stored search string the form renders with no results and no header
                // text set.
                DisplaySearchResults((string)Session["__opp_srchstr"]);
            }
        }

        /// <summary>
        /// Methods for Cell phones
        /// </summary>
        private void DisplaySearchResults(string SearchString)
        {
            // Get maximum record number in devices.
            int MaxRecPerPage = 5;
            int JavaMaxRecToRetrieve = 200;
            string ErrDet = "";
            // True when the device reports an ECMAScript major version below 1. Together with the
            // aggregator check below, this flag chooses both pagination and the record cap.
            bool JavaSupportsEcmaExt = (Device.EcmaScriptVersion.Major < 1);
            MobileCapabilities mc = (MobileCapabilities) Request.Browser;
            string AspAggregator = mc["AspAggregatorType"];
            // A browser whose "AspAggregatorType" capability contains "ReqwirelessWeb" is forced
            // onto the true branch whatever its script version.
            if (AspAggregator!=null && AspAggregator.IndexOf("ReqwirelessWeb")>-1 )
            {
                JavaSupportsEcmaExt = true;
            }

            // Pagination is on only when the flag is false, and that is the case that uses the
            // larger retrieve limit.
            SearchResultForm.Paginate = !JavaSupportsEcmaExt;

            // Longest first-line text shown in a result link; longer text goes through
            // Common.CutOff.
            int MaxCharInLastRecActivity = 30;
            int maxChar = MaxCharInLastRecActivity;

            AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            // Both data-access objects are created with the current login string, so results
            // reflect that user's session.
            OpportunityAccess srv = abMaster.CreateOpportunityAccess(SessionManagement.LoginString(this));
            ColumnSetupAccess col_DB = abMaster.CreateColumnSetupAccess(SessionManagement.LoginString(this));
            // Key of the user's opportunity column setup; it selects which column layout
            // ReadColumnList and ReadOpportunityView use.
            string UserOppViewId = SessionManagement.GetOpportunityColumnSetupKey(this);
            ColumnList container = new ColumnList();
            DataTable view = new DataTable();

            // The four variables below determine whether or not Phone and Email Address Hyper Links are to be displayed
            bool IsPhoneDefinedInFirstColumn = false;
            bool IsPhoneDefinedInSecondColumn = false;
            bool IsEmailDefinedInFirstColumn = false;
            bool IsEmailDefinedInSecondColumn = false;

            // EXTRACT MaxRecPerPage

            try
            {
                // Replaces the default of 5. A missing key makes int.Parse throw on null and a
                // non-numeric value throws a FormatException, so either way the default stays.
                MaxRecPerPage = int.Parse((ConfigurationManager.AppSettings["NonJavaMaxRecPerPage"]));
                ErrDet += "No exception on NonJavaAppKey. ";
            }
            catch (Exception ex)
            {
                ErrDet += string.Format("Exception on NonJavaAppKey! {0}. ", ex.Message);
            }

            try
            {
                // Replaces the default of 200, with the same fallback to the default on a missing
                // or non-numeric setting.
                JavaMaxRecToRetrieve =
                    int.Parse((ConfigurationManager.AppSettings["JavaMaxRecToRetrieve"]));

                ErrDet += "No exception on JavaAppKey. ";

            }
            catch (Exception ex)
            {
                ErrDet += string.Format("Exception on JavaAppKey! {0}. ", ex.Message);
            }
            try
            {
                Convert.ToBoolean(
                    ConfigurationManager.AppSettings["SkipOneRecordList"]);
            }
            catch
            {
            }

            // The header label is found through ActiveForm, so it must exist in the header
            // template of the active form.
            Label SearchResultLabel = (Label)ActiveForm.Header.FindControl("SearchResultLabel");

            // With pagination on (flag false) the cap is JavaMaxRecToRetrieve, for example 200;
            // otherwise it is the per-page count, for example 5.
            int maxOutput = !JavaSupportsEcmaExt ? JavaMaxRecToRetrieve : MaxRecPerPage;
            ErrDet += string.Format("MaxRecords set to {0}. ", maxOutput);

            // +1 to see if we hit the limit
            OpportunityList l_opp = srv.ReadList(SearchString, maxOutput + 1);


            // Asking for one more than the cap shows whether the cap was exceeded. With a cap of
            // 200, getting 201 records shows the over-limit message formatted with 200 and renders
            // no table.
            if (l_opp.Count == maxOutput + 1)
            {
                SearchResultLabel.Text = string.Format(
                    m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_OVERLIMIT"), maxOutput) + " " +
                    m_StrMgr.GetString(-1, "MSG_SEARCH_RESULT_OVERLIMIT_ADMIN");
                return;
            }

            // With zero matches the original search string is kept and passed on to the view read
            // below.
            if (l_opp.Count > 0)
            {
                SearchString = "";
                foreach (Opportunity opp in l_opp)
                {
                    // Builds one KEY(...) term per match. For keys 12 and 40 the loop yields
                    // ",KEY(12),KEY(40)".
                    SearchString += string.Format(",KEY({0})", opp.Key);
                }
                // Drops the leading comma and wraps the terms. The example above becomes
                // "OR(KEY(12),KEY(40))", which restricts the view read to exactly the matched
                // opportunities.
                SearchString = "OR(" + SearchString.Substring(1) + ")";
            }

            try
            {
                container = col_DB.ReadColumnList(UserOppViewId);
                // Reads the configured grid view for the matched keys, bounded by maxOutput, using
                // the portal culture and the users-and-groups hash for grid values.
                view = col_DB.ReadOpportunityView(UserOppViewId, SearchString, maxOutput,
                    MaxData.GetPortalCultureString(this), MaxData.GetUsersAndGroupsHashForGrids(this, col_DB));

                // Arguments 3 and 5 map to the first (index 0) and second (index 1) configured
                // column through (col - 3) / 2 in the helper methods.
                IsPhoneDefinedInFirstColumn = GetIsPhoneInColumn(container, 3);
                IsPhoneDefinedInSecondColumn = GetIsPhoneInColumn(container, 5);
                IsEmailDefinedInFirstColumn = GetIsEmailInColumn(container, 3);
                IsEmailDefinedInSecondColumn = GetIsEmailInColumn(container, 5);
            }
            catch
            {
                /* This means we're trying to read from a column setup that doesn't yet
                 * have an opportunity derived one yet.
                */

                OpportunityList l_c = srv.ReadList(SearchString, maxOutput);
                // Copies the list unchanged, so the fallback rows keep the order ReadList
                // returned; the DataView sort below sets the display order.
                l_c = SortEntries(l_c);

                // The fallback table follows the layout the rendering loop expects: key, type,
                // then display/sort pairs for two columns. Positions 0, 1, 2 and 4 are read later.
                DataColumn dataColumn;
                dataColumn = new DataColumn();
                dataColumn.ColumnName = "KEY";
                view.Columns.Add(dataColumn);
                dataColumn = new DataColumn();
                dataColumn.ColumnName = "TYPE";
                view.Columns.Add(dataColumn);
                dataColumn = new DataColumn();
                dataColumn.ColumnName = "DATA0001";
                view.Columns.Add(dataColumn);
                dataColumn = new DataColumn();
                dataColumn.ColumnName = "SORT0001";
                view.Columns.Add(dataColumn);
                dataColumn = new DataColumn();
                dataColumn.ColumnName = "DATA0002";
                view.Columns.Add(dataColumn);
                dataColumn = new DataColumn();
                dataColumn.ColumnName = "SORT0002";
                view.Columns.Add(dataColumn);

                foreach (Opportunity opp in l_c)
                {
                    // For an Opportunity whose status is "Won" this produces "Opportunity_Won",
                    // which oppImageUrl maps to an icon. Spaces are removed so a multi-word status
                    // is compared as one token.
                    string TypeAndImageOnTheScreen = opp.GetType().ToString().Replace("Valraria.Data.", "") + "_" +
                        opp.StatusName.ToString().Replace(" ", "");
                    DataRow newRow = view.NewRow();
                    newRow[0] = opp.Key;
                    newRow[1] = TypeAndImageOnTheScreen;
                    // Each display value is copied into its SORT column so the DataView sort
                    // orders by the same text that is shown.
                    newRow[2] = opp.StatusName.Value.ToString();
                    newRow[3] = opp.StatusName.Value.ToString();
                    newRow[4] = opp.ParentName.Value.ToString();
                    newRow[5] = opp.ParentName.Value.ToString();
                    view.Rows.Add(newRow);
                }

                // The fallback columns hold status and parent name, and only the second column is
                // treated as possibly holding phone or email data.
                IsPhoneDefinedInFirstColumn = false;
                IsPhoneDefinedInSecondColumn = true;
                IsEmailDefinedInFirstColumn = false;
                IsEmailDefinedInSecondColumn = true;
            }

            string headerText = "";

            // Handle the grammatically correct messages lengths
            if (view.Rows.Count == 0)
            {
                headerText = m_StrMgr.GetString(-1, "MSG_STR_OPP_FOUND_NOTHING");
            }
            else if (1 == view.Rows.Count)
            {
                headerText = m_StrMgr.GetString(-1, "MSG_STR_OPP_FOUND_ONE");
            }
            else
            {
                // The resource string gets the row count as argument 0, for example 7 for seven
                // rows.
                headerText = string.Format(m_StrMgr.GetString(-1, "MSG_STR_OPP_FOUND_RECS"),
                    view.Rows.Count);
            }
            if (view.Rows.Count > maxOutput && !Device.JavaScript)
            {
                SearchResultLabel.Text = headerText + string.Format(
                    m_StrMgr.GetString(-1, "MSG_STR_OPP_CANT_DISPLAY") +
                    m_StrMgr.GetString(-1, "MSG_STR_OPP_CANT_DISPLAY_HINT"), maxOutput);
            }
            SearchResultLabel.Text = headerText;


            // The table is built as literal HTML fragments with mobile controls placed between
            // them, so the order of Controls.Add calls sets the markup order.
            Panel cp = new Panel();
            cp.Controls.Add(MakeLiteralControl("<table width=100%>"));

            DataView dataView = view.DefaultView;
            // A view with fewer than six columns sorts on SORT0001 alone. The fallback table
            // always has six columns, so it sorts on both sort columns.
            if (view.Columns.Count < 6)
            {
                dataView.Sort = "SORT0001";
            }
            else
            {
                dataView.Sort = "SORT0001, SORT0002";
            }

            // With zero rows only the "found nothing" header shows, and no table is added to
            // bPanel.
            if (0 < view.Rows.Count)
            {
                foreach (DataRowView rowView in dataView)
                {
                    // More than three columns means positions 0 to 2 exist and are read as key,
                    // image type and first display text.
                    if (view.Columns.Count > 3)
                    {
                        // Write First Column

                        string key = rowView[0].ToString();
                        string imageName = rowView[1].ToString();
                        string firstColumn = rowView[2].ToString();
                        string navigateUrl = "Details.aspx?key=" + Server.UrlEncode(key);

                        string sFirstColumnSingleLine = "";
                        string sFirstColumnMultiLineRest = "";
                        // Splits the first cell at the first carriage return and skips two
                        // characters, treating the break as "\r\n". For example, "Acme
                        // deal\r\nPhone 555" gives "Acme deal" for the link and "Phone 555" as the
                        // rest.
                        int returnPos = firstColumn.IndexOf('\r');
                        if (returnPos > -1)
                        {
                            sFirstColumnSingleLine = firstColumn.Substring(0, returnPos);
                            sFirstColumnMultiLineRest = firstColumn.Substring(returnPos + 2, firstColumn.Length - returnPos - 2);
                        }
                        else
                        {
                            // No return found
                            sFirstColumnSingleLine = firstColumn;
                        }

                        // Only the single-line part is shortened, to at most maxChar (30)
                        // characters through Common.CutOff.
                        if (sFirstColumnSingleLine.Length > maxChar)
                            sFirstColumnSingleLine = Common.CutOff(sFirstColumnSingleLine, maxChar);

                        // An empty or all-blank first line gets a default caption so the row still
                        // has a clickable link.
                        if (sFirstColumnSingleLine.Trim().Length == 0)
                            sFirstColumnSingleLine = m_StrMgr.GetString(-1, "GEN_FIRST_COLUMN_DEFAULT");

                        Link TheFirstColumnLink = new Link();
                        TheFirstColumnLink.Text = sFirstColumnSingleLine;
                        TheFirstColumnLink.Wrapping = System.Web.UI.MobileControls.Wrapping.Wrap;
                        // The key is URL-encoded so any character in it survives the Details.aspx
                        // query string.
                        TheFirstColumnLink.NavigateUrl = navigateUrl;

                        Image img = new Image();
                        img.BreakAfter = false;
                        // The icon URL is set through a DeviceSpecificChoice with an ImageUrl
                        // content entry rather than directly on the image.
                        DeviceSpecificChoice ch = new DeviceSpecificChoice();
                        ch.Contents.Add("ImageUrl", oppImageUrl(imageName));
                        img.DeviceSpecific = new DeviceSpecific();
                        img.DeviceSpecific.Choices.Add(ch);

                        // Opens a left-aligned row holding the icon, a non-breaking space and the
                        // link. Any further lines of the first cell are written by
                        // DisplayColumnFields as their own rows.
                        cp.Controls.Add(MakeLiteralControl("<tr><td align=left>"));
                        cp.Controls.Add(img);
                        cp.Controls.Add(MakeLiteralControl("&nbsp;"));
                        cp.Controls.Add(TheFirstColumnLink);

                        // Column 1 makes the remaining lines left-aligned.
                        DisplayColumnFields(cp, IsPhoneDefinedInFirstColumn, IsEmailDefinedInFirstColumn,
                            sFirstColumnMultiLineRest, key, 1);
                    }

                    // More than five columns means position 4 exists. It is read as the second
                    // display column and rendered right-aligned through column 2.
                    if (view.Columns.Count > 5)
                    {
                        // Write second column

                        string key = rowView[0].ToString();
                        string stringOfFields = rowView[4].ToString();

                        DisplayColumnFields(cp, IsPhoneDefinedInSecondColumn, IsEmailDefinedInSecondColumn,
                            stringOfFields, key, 2);
                    }
                }

                // The table is closed only after all rows are written, and the finished panel is
                // then attached to bPanel.
                cp.Controls.Add(MakeLiteralControl("</table>"));

                bPanel.Controls.Add(cp);
            }
        }



        /// <summary>
        /// Method to evaluate proper image per status
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string oppImageUrl(string type)
        {
            // Maps a "Type_Status" string to an icon file. For example, "Opportunity_Won" gives
            // "images/ico_status_won.gif"; any unlisted value, such as "Opportunity_InProgress",
            // falls to "inprogress".
            string statusColor = "";

            // CompareTo returning 0 is used as an exact equality test on the whole string.
            if (type.CompareTo("Opportunity_New") == 0)
            {
                statusColor = "new";
            }
            else if (type.CompareTo("Opportunity_Won") == 0)
            {
                statusColor = "won";
            }
            else if (type.CompareTo("Opportunity_Lost") == 0)
            {
                statusColor = "lost";
            }
            else if (type.CompareTo("Opportunity_Abandoned") == 0)
            {
                statusColor = "abandoned";
            }
            else if (type.CompareTo("Opportunity_Suspended") == 0)
            {
                statusColor = "suspended";
            }
            else
            {
                statusColor = "inprogress";
            }

            return "images/ico_status_" + statusColor.ToLower() + ".gif";
        }



        private bool GetIsEmailInColumn(ColumnList colList, int col)
        {
            // Walks colList.Values while counting positions and tests only the entry at the
            // requested position. A list shorter than that position gives false.
            int i = 0;
            bool IsEmailDefinedInColumn = false;

            // Integer division maps 3 to position 0 and 5 to position 1; 4 would also map to
            // position 0.
            int columnNumber = (col - 3) / 2;

            foreach (Column col_view in colList.Values)
            {
                if (columnNumber == i)
                {
                    // The column counts as email-bearing when its text template contains any of
                    // these three field tokens.
                    if ((-1 < col_view.Text.Value.IndexOf("{U.58850}")) || // Emails
                        (-1 < col_view.Text.Value.IndexOf("{U.58852}")) || // Customers' emails
                        (-1 < col_view.Text.Value.IndexOf("{U.58853}")))   // Employees' emails
                    {
                        IsEmailDefinedInColumn = true;
                        break;
                    }
                }
                i++;
            }

            return IsEmailDefinedInColumn;
        }

        private bool GetIsPhoneInColumn(ColumnList colList, int col)
        {
            // Same position walk as GetIsEmailInColumn, testing the column template for any of the
            // four phone field tokens.
            int i = 0;
            bool IsPhoneDefinedInColumn = false;

            // 3 maps to the first configured column (position 0) and 5 to the second (position 1).
            int columnNumber = (col - 3) / 2;

            foreach (Column col_view in colList.Values)
            {
                if (columnNumber == i)
                {
                    if ((-1 < col_view.Text.Value.IndexOf("{C.Phone1}")) ||
                        (-1 < col_view.Text.Value.IndexOf("{C.Phone2}")) ||
                        (-1 < col_view.Text.Value.IndexOf("{C.Phone3}")) ||
                        (-1 < col_view.Text.Value.IndexOf("{C.Phone4}")))
                    {
                        IsPhoneDefinedInColumn = true;
                        break;
                    }
                }
                i++;
            }

            return IsPhoneDefinedInColumn;
        }


        #region DISPLAY_FILEDS

        // Check whether a field contains email data
        private string ExtractEmailAddressAndDescription(string field, ref string phoneDescriptionFront, ref string phoneDescriptionBehind)
        {
            // Finds the first '@' and grows outward until a space or line break, returning "" when
            // there is no '@'. In "Mail: ab@cd today" the '@' is at 8, the start becomes 6 and the
            // end 10, giving "ab@cd" with front "Mail: " and behind " today".
            string emailAddress = "";
            bool noStartingSpaceOrReturnFoundYet = false;
            bool noEndingSpaceOrReturnFoundYet = false;

            int startPos = 0;
            // Only the first '@' is considered; any other address later in the same line stays in
            // the behind text.
            int atPos = field.IndexOf('@');
            int curPos = atPos;
            int endPos = atPos;
            if (atPos > -1)
            {
                // The part of the field contains an email address,
                // reverse from the email sign to find the start of the email address
                // which is marked by a starting space or a return
                while (!noStartingSpaceOrReturnFoundYet)
                {
                    // Moving backward stops at the string start or when the previous character is
                    // a space or '\n'.
                    if ((curPos > 0) && (field[curPos - 1] != ' ') && (field[curPos - 1] != '\n'))
                    {
                        // Continue searching after the next character
                        curPos--;
                    }
                    else
                    {
                        // Start of the email address found
                        noStartingSpaceOrReturnFoundYet = true;
                        startPos = curPos;
                    }
                }
                curPos = endPos;
                while (!noEndingSpaceOrReturnFoundYet)
                {
                    // Moving forward stops at the last character or when the next character is a
                    // space or '\r'.
                    if ((curPos < field.Length - 1) && (field[curPos + 1] != ' ') && (field[curPos + 1] != '\r'))
                    {
                        // Continue searching the next character
                        curPos++;
                    }
                    else
                    {
                        // End of the email address found
                        noEndingSpaceOrReturnFoundYet = true;
                        endPos = curPos;
                    }
                }

                // Inclusive span: the length is endPos - startPos + 1.
                emailAddress = field.Substring(startPos, (endPos - startPos + 1));

                // The ref outputs are set only when there is text before or after the address;
                // otherwise they keep the caller's initial values.
                if (startPos > 0)
                {
                    // Add the front desc.
                    phoneDescriptionFront = field.Substring(0, startPos);
                }

                if (endPos < field.Length - 1)
                {
                    // Add the behind desc.
                    phoneDescriptionBehind = field.Substring(endPos + 1, field.Length - endPos - 1);
                }
            }

            return emailAddress;
        }

        // Check whether a field contains phone data
        private string ExtractPhoneNumberAndDescription(string field, ref string phoneDescriptionFront, ref string phoneDescriptionBehind)
        {
            // Returns the first phone-like run in the field, or "" when there is none or the run
            // is shorter than seven characters. The surrounding text goes to the ref parameters.
            string phoneNumber = "";
            bool noMorePhoneNumber = false;

            int startPos = -1;
            int endPos = -1;

            char[] digitArray = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

            // The start is the first '(' if present, else the first '+', else the first digit,
            // even when a digit appears earlier than the chosen '(' or '+'.
            if (field.IndexOf('(') > -1)
            {
                startPos = field.IndexOf('(');
            }
            else if (field.IndexOf('+') > -1)
            {
                startPos = field.IndexOf('+');
            }
            else
            {
                startPos = field.IndexOfAny(digitArray);
            }

            if (startPos > -1)
            {
                // The part of the field contains phone number
                endPos = startPos;
                // Extends endPos while the next character is a space, '-', '.', ')' or a numeric
                // character. The continue restarts the loop, and the flag is set once the end of
                // the string or a non-matching character is reached.
                while (!noMorePhoneNumber)
                {
                    if (endPos < field.Length - 1)
                    {
                        // A trailing space is accepted, so "555-1234 ext" yields "555-1234 " with
                        // the space included.
                        if ((false == noMorePhoneNumber) &&
                            (field[endPos + 1] == ' ') ||
                            (field[endPos + 1] == '-') ||
                            (field[endPos + 1] == '.') ||
                            (field[endPos + 1] == ')') ||
                            (char.IsNumber(field, endPos + 1)))
                        {
                            // Continue searching after the next character
                            endPos++;
                            continue; // loop back from beginning of while loop
                        }
                    }

                    // else no more basic phone number char is found
                    noMorePhoneNumber = true;
                }

                // Runs shorter than seven characters are not treated as numbers. For "Tel (555)
                // 123-4567" the run from index 4 to 17 is 14 characters, so it is accepted with
                // front text "Tel ".
                if ((endPos - startPos + 1) >= 7)
                {
                    // A phone number has been found
                    phoneNumber = field.Substring(startPos, (endPos - startPos + 1));

                    if (startPos > 0)
                    {
                        // Add the front desc.
                        phoneDescriptionFront = field.Substring(0, startPos);
                    }

                    if (endPos < field.Length - 1)
                    {
                        // Add the behind desc.
                        phoneDescriptionBehind = field.Substring(endPos + 1, field.Length - endPos - 1);
                    }
                }
            }

            return phoneNumber;
        }

        private LiteralControl MakeLiteralControl(string html)
        {
            return (new LiteralControl(html));
        }

        private Link MakeEmailControl(string sKey, string emailAddress)
        {
            // Wraps the record key with the "key" name for URL building before it goes to
            // UrlManagement.
            Encodable key = new Encodable(this, "key", true, sKey);

            Link litControl = new Link();
            litControl.Text = emailAddress;
            litControl.Wrapping = System.Web.UI.MobileControls.Wrapping.Wrap;
            litControl.BreakAfter = false;
            // The link opens the email-writing screen for this record and address rather than a
            // mailto URL.
            litControl.NavigateUrl = UrlManagement.AppointmentWriteEmail(key, emailAddress);

            return litControl;
        }

        /// <summary>
        /// Builds a dial control for the number, with no line break after it so the behind text
        /// stays on the same line.
        /// </summary>
        private PhoneCall MakePhoneCallControl(string phoneNumber)
        {
            System.Web.UI.MobileControls.PhoneCall phoneCallControl = new System.Web.UI.MobileControls.PhoneCall();
            phoneCallControl.BreakAfter = false;
            phoneCallControl.PhoneNumber = phoneNumber;
            phoneCallControl.ForeColor = System.Drawing.Color.Blue;

            return phoneCallControl;
        }

        /// <summary>
        /// Write Phone number
        /// </summary>
        /// <param name="controlPanel"></param>
        /// <param name="field"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private bool DisplayPhoneNumber(Panel controlPanel, string field, int column)
        {
            // Returns true only when a phone number was found and written. The caller uses this to
            // skip the email and plain-text paths for the same line.
            bool writePhoneNumber = false;

            string phoneNumber = "";
            string phoneDescriptionFront = "";
            string phoneDescriptionBehind = "";

            phoneNumber = ExtractPhoneNumberAndDescription(field, ref phoneDescriptionFront, ref phoneDescriptionBehind);

            if (phoneNumber != "")
            {
                // Phone number found, write the Phone Call control
                writePhoneNumber = true;
                PhoneCall phoneCallControl = MakePhoneCallControl(phoneNumber);
                // Column 1 cells are left-aligned and any other column right-aligned, matching the
                // first and second display columns.
                if (column == 1)
                {
                    controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=left>{0}",
                        Server.HtmlEncode(phoneDescriptionFront))));
                }
                else
                {
                    controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=right>{0}",
                        Server.HtmlEncode(phoneDescriptionFront))));
                }
                controlPanel.Controls.Add(phoneCallControl);
                // Description text around the number is HTML-encoded, while the number itself is
                // rendered by the PhoneCall control; the row is closed here.
                controlPanel.Controls.Add(MakeLiteralControl(string.Format("{0}</td></tr>", Server.HtmlEncode(phoneDescriptionBehind))));
            }

            return writePhoneNumber;
        }

        /// <summary>
        /// Write Email address
        /// </summary>
        /// <param name="controlPanel"></param>
        /// <param name="field"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private bool DisplayEmailAddress(Panel controlPanel, string field, string key, int column)
        {
            // Same row layout as DisplayPhoneNumber, but with an email link. It returns true only
            // when an '@' was found.
            bool writeEmailAddress = false;
            string emailAddress = "";
            string emailDescriptionFront = "";
            string emailDescriptionBehind = "";

            emailAddress = ExtractEmailAddressAndDescription(field, ref emailDescriptionFront, ref emailDescriptionBehind);

            if (emailAddress != "")
            {
                // Email found, create a Link to Email control
                writeEmailAddress = true;
                Link emailControl = MakeEmailControl(key, emailAddress);
                if (column == 1)
                {
                    controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=left>{0}",
                        Server.HtmlEncode(emailDescriptionFront))));
                }
                else
                {
                    controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=right>{0}",
                        Server.HtmlEncode(emailDescriptionFront))));
                }
                controlPanel.Controls.Add(emailControl);
                controlPanel.Controls.Add(MakeLiteralControl(string.Format("{0}</td></tr>", Server.HtmlEncode(emailDescriptionBehind))));
            }

            return writeEmailAddress;
        }

        /// <summary>
        /// Writes one HTML-encoded line as its own row. An empty line produces no row.
        /// </summary>
        private void DisplayText(Panel controlPanel, string field, int column)
        {
            if (field.Length > 0)
            {
                if (column == 1)
                {
                    controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=left>"))); ;
                }
                else
                {
                    controlPanel.Controls.Add(MakeLiteralControl(string.Format("<tr><td align=right>")));
                }
                controlPanel.Controls.Add(MakeLiteralControl(Server.HtmlEncode(field)));
                controlPanel.Controls.Add(MakeLiteralControl(string.Format("</td></tr>")));
            }
        }


        /// <summary>
        /// Display columns of data in the SearchResult screen
        /// </summary>
        /// <param name="controlPanel"></param>
        /// <param name="IsPhoneNumberDefinedInColumn"></param>
        /// <param name="IsEmailAddressDefinedInColumn"></param>
        /// <param name="stringOfFields"></param>
        /// <param name="key"></param>
        /// <param name="column"></param>
        private void DisplayColumnFields(Panel controlPanel,
            bool IsPhoneNumberDefinedInColumn, bool IsEmailAddressDefinedInColumn,
            string stringOfFields, string key, int column)
        {
            // Handles one line per call and recurses on the rest, so the recursion depth equals
            // the number of lines. An empty string ends the recursion.
            if (stringOfFields.Length > 0)
            {
                bool writePhoneNumber = false;
                bool writeEmailAddress = false;
                string thisFieldData = "";
                string nextFields = "";

                // Only the text before the first carriage return is handled in this call.
                int returnPos = stringOfFields.IndexOf('\r');
                if (returnPos > -1)
                {
                    thisFieldData = stringOfFields.Substring(0, returnPos);
                }
                else
                {
                    // No return found
                    thisFieldData = stringOfFields;
                }

                // Phone detection runs only for columns whose template holds a phone token.
                if (IsPhoneNumberDefinedInColumn)
                {
                    // Check to display the phone number
                    writePhoneNumber = DisplayPhoneNumber(controlPanel, thisFieldData, column);
                }

                // Email is tried only when no phone number was written, so each line yields at
                // most one special control.
                if (IsEmailAddressDefinedInColumn && (writePhoneNumber == false))
                {
                    // Check to display the email address
                    writeEmailAddress = DisplayEmailAddress(controlPanel, thisFieldData, key, column);
                }

                // Anything not shown as a phone or email is written as encoded plain text.
                if ((writePhoneNumber == false) && (writeEmailAddress == false))
                {
                    // Nothing is displayed, write normal string
                    DisplayText(controlPanel, thisFieldData, column);
                }

                if (returnPos > -1)
                {
                    // More lines
                    nextFields = stringOfFields.Substring(returnPos + 2, stringOfFields.Length - thisFieldData.Length - 2);
                    DisplayColumnFields(controlPanel, IsPhoneNumberDefinedInColumn, IsEmailAddressDefinedInColumn,
                        nextFields, key, column);
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns a new list holding the same entries in the same order.
        /// </summary>
        private OpportunityList SortEntries(OpportunityList orig)
        {
            OpportunityList sortedEntries = new OpportunityList();
            foreach (Opportunity opp in orig)
            {
                sortedEntries.Add(opp);
            }
            return sortedEntries;
        }


        #region Web Form Designer generated code
        /// <summary>
        /// Runs the empty designer initializer before the base MobilePage initialization.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
