/*
 * Builds the image links shown at the top of wireless pages and keeps, in Session, the URL each
 * page's back link points to. BLinkPage holds the page identifiers. The Set overloads of
 * BackLinkManagement find the back, home and module images by control ID and pass them to
 * setBackLinkUrl and setOtherLinksUrl. On a page's first request the back link comes from the
 * first of these that exists: a one-shot substitute saved by SetSubst, the URL already saved under
 * the page identifier, or the current referrer, which is then saved. ProcessURL may rewrite the
 * Key value using a key table also kept in Session.
 */
using System.Web.UI;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless
{
	/// <summary>
	/// Each value passed as whichPage to BackLinkManagement becomes the Session key that holds that
	/// page's saved back-link URL, and is also the value recorded as the last page. Two pages
	/// sharing one value would share one back link, so the values must stay distinct.
	/// </summary>
	public class BLinkPage 
    {
        // Root
        public const string DefaultPage                     = "blRootDefaultPage";

        // General
        public const string NavigationPage                  = "blNavigationPage";
        public const string NoRightsPage                    = "blNoRightsPage";
        public const string ErrorPage                       = "blErrorPage";

        // Address Book
        public const string ABDetailsPage                   = "blABDetailsPage";
        public const string ABDefaultPage                   = "blABDefaultPage";
        public const string ABSearchPage                    = "blABSearchResultsPage";
        public const string ABDeletePage                    = "blABDeletePage";
        public const string ABModifyCompanyPage             = "blABModifyCompanyPage";
        public const string ABModifyIndividualPage          = "blABModifyIndividualPage";
        public const string ABModifyContactPage             = "blABModifyContactPage";
        public const string ABContactsSearchPage            = "blContactsSearchPage";

        // Opportunities
        public const string OppDefaultPage                  = "blOppDefaultPage";
        public const string OppDetailsPage                  = "blOppDetailsPage";
        public const string OppSearchResultsPage            = "blOppSearchResultsPage";
        public const string OppEditContactPage              = "blOppEditContactPage";
        public const string OppEditEntryPage                = "blOppEditEntryPage";
        public const string OppEditSalesTeamPage            = "blOppEditSalesTeamPage";
        public const string OppEditStatusPage               = "blOppEditStatusPage";
        public const string OppModifyPage                   = "blOppModifyPage";
        public const string OppDeletePage                   = "blOppDeletePage";

        // CSCase
        public const string CSCaseDefaultPage               = "blCSCaseDefaultPage";
        public const string CSCaseDetailsPage               = "blCSCaseDetailsPage";
        public const string CSCaseSearchResultsPage         = "blCSCaseSearchResultsPage";
        public const string CSCaseEditContactPage           = "blCSCaseEditContactPage";
        public const string CSCaseAssignCasePage            = "blCSCaseAssignCasePage";
        public const string CSCaseEscalateCasePage          = "blCSCaseEscalateCasePage";
        public const string CSCaseResolveCasePage           = "blCSCaseResolveCasePage";
        public const string CSCaseModifyPage                = "blCSCaseModifyPage";
        public const string CSCaseDeletePage                = "blCSCaseDeletePage";
        public const string CSCaseSelectProductsPage        = "blCSCaseSelectProductsPage";
        public const string CSCaseEmailPage                 = "blCSCaseEmailPage";

        // Calendar
        public const string CalApptsAbEntry                 = "blCalApptsAbEntry";
        public const string CalTasksAbEntry                 = "blCalTasksAbEntry";
        public const string CalDatePicker                   = "blCalDatePicker";
        public const string CalDefault                      = "blCalDefault";
        public const string CalApptDetails                  = "blCalApptDetails";
        public const string CalTaskDetails                  = "blCalTaskDetails";
        public const string CalApptRecDetails               = "blCalApptRecDetails";
        public const string CalApptEditDetails              = "blCalApptEditDetails";
        public const string CalTaskEditDetails              = "blCalTaskEditDetails";

        // Company Library
        public const string CLibraryDefaultPage             = "blCLibraryDefaultPage";
        public const string CLibrarySearchPage              = "blCLibrarySearchPage";
        public const string CLibrarySearchResultsPage       = "blCLibrarySearchResultsPage";
        public const string CLibraryEmailPage               = "blCLibraryEmailPage";

        // Notes
        public const string NoteDetailsPage                 = "blNoteDetailsPage";
        public const string NoteDefaultPage                 = "blNotesDefaultPage";
        public const string NoteDeletePage                  = "blNoteDeletePage";
        public const string NoteEditPage                    = "blNoteEditPage";
        public const string NotesSearchPage                 = "blNotesSearchPage";

        // Documents
        public const string DocDetailsPage                  = "blDocDetailsPage";
        public const string DocDefaultPage                  = "blDocDefaultPage";
        public const string DocDeletePage                   = "blDocDeletePage";
        public const string DocSearchPage                   = "blDocSearchPage";
        public const string DocEmailPage                    = "blDocEmailPage";

        // UDFs
        public const string UDFsDefaultPage                 = "blUDFsDefaultPage";
        public const string UDFsDetailsPage                 = "blUDFsDetailsPage";
        public const string UDFsDeletePage                  = "blUDFsDeletePage";
        public const string UDFsModifyPage                  = "blUDFsModifyPage";

		// Watch List
		public const string ModifyFavoriteListPage          = "blModifyFavoriteListPage";

		// Map drawing
		public const string DrawMap							= "blDrawMap";

        // Options
        public const string MaxMobileSyncDefaultPage        = "blMaxMobileSyncDefaultPage";
        public const string MaxMobileSyncSettingsPage       = "blMaxMobileSyncSettingsPage";
        public const string MaxMobileSyncEditSettingsPage   = "blMaxMobileSyncEditSettingsPage";
        public const string MaxMobileSyncOptionsPage         = "blMaxMobileSyncOptionsPage";
        public const string MaxMobileSyncEditOptionsPage     = "blMaxMobileSyncEditOptionsPage";
		public const string ShortcutDownloadDefaultPage		= "blShortcutDownloadDefaultPage";
	}

    /// <summary>
    /// Summary description for BackLinkManagement.
    /// </summary>
    public partial class BackLinkManagement
    {
        // Different names used in the back link infrastracture
        private const string
        __BACK_LINK_CONTROL          = "backLink",
        __MAIN_LINK_CONTROL          = "mainLink",

        __AB_SPACE_LABEL             = "lblABSpace",
        __OPP_SPACE_LABEL            = "lblOppSpace",
        __CSCASES_SPACE_LABEL        = "lblCSCasesSpace",
        __CLIBRARY_SPACE_LABEL       = "lblCLibrarySpace",
        __DASHBOARDS_SPACE_LABEL     = "lblDashboardsSpace",

        __MAIN_AB_LINK_CONTROL       = "mainABLink",
        __MAIN_OPP_LINK_CONTROL      = "mainOppLink",
        __MAIN_CSCASES_LINK_CONTROL  = "mainCSCasesLink",
        __MAIN_CAL_LINK_CONTROL      = "mainCalendarLink",
        __MAIN_CLIBRARY_LINK_CONTROL = "mainCLibraryLink",
        __MAIN_DASHBOARDS_LINK_CONTROL = "mainDashboardsLink",

		__SUBSTITUTE_LINK			= "substLink",

        __LAST_PAGE_ID               = "bl_LastPage";
        //.............................................................................

        public static void Set(MobilePage mPage, Panel mPanel, string whichPage)
        {
            // 1.
            setBackLinkUrl(mPage,
                getBackLinkControl(mPanel.Content),
                getMainLinkControl(mPanel.Content),
                whichPage);

            // 2.
            setOtherLinksUrl(mPage, mPanel.Content);
        }
        //.............................................................................

        public static void Set(MobilePage mPage, string whichPage)
        {
            // 1.
            setBackLinkUrl(mPage,
                getBackLinkControl(mPage),
                getMainLinkControl(mPage),
                whichPage);

            // 2.
            setOtherLinksUrl(mPage, mPage);
        }
        //.............................................................................

        public static void Set(
			MobilePage mPage,
            Control Container,
            Image bLink, Image mLink,
            string whichPage)
        {
            // 1.
            setBackLinkUrl(mPage, bLink, mLink, whichPage);
            // Unlike the other overloads, the module links are searched in Container, which need
            // not be the control that holds bLink and mLink. Either image may be null, and a null
            // image is left untouched.
            setOtherLinksUrl(mPage, Container);
        }
        //.............................................................................

        /// <summary>
        /// Get saved URL
        /// </summary>
        public static string Get(MobilePage mPage, string whichPage)
        {
            // Returns the raw referrer path and query that setBackLinkUrl saved for whichPage,
            // before ProcessURL. Returns null when nothing is saved or the entry is not a string.
            return mPage.Session[whichPage] as string;
        }
        //.............................................................................

        public static string GetLastPage(MobilePage mPage)
        {
            // Returns the value last stored by SetLastPage, which setBackLinkUrl calls on each
            // first request that has a back-link image. Returns null if nothing has been stored in
            // this session.
            return mPage.Session[__LAST_PAGE_ID] as string;
        }
        public static void SetLastPage(MobilePage mPage, string Value)
        {
            // Session.Add overwrites an existing entry with the same name, so only the latest page
            // is kept.
            mPage.Session.Add(__LAST_PAGE_ID, Value);
        }
        //.............................................................................

		public static void SetSubst(MobilePage mPage)
		{
			// Only a first request with a known referrer records a substitute. Postbacks leave any
			// saved substitute as it is.
			if ((mPage.Request != null) && !mPage.IsPostBack && mPage.Request.UrlReferrer != null)
			{
				// The raw path and query is stored. setBackLinkUrl later uses it as the back link
				// without ProcessURL and removes it after one use.
				SessionManagement.SetSessionItem(mPage, __SUBSTITUTE_LINK,
					mPage.Request.UrlReferrer.PathAndQuery);
			}
		}
        //.............................................................................

		public static void ClearSubst(MobilePage mPage)
		{
			// Remove saved URL if exists
			if (mPage.Session[__SUBSTITUTE_LINK] != null)
			{
				mPage.Session.Remove(__SUBSTITUTE_LINK);
			}
		}
        //.............................................................................

		public static string GetSubst(MobilePage mPage)
		{
			// setBackLinkUrl treats an empty result from this helper as meaning that no substitute
			// is saved.
			return SessionManagement.GetSessionString(mPage, __SUBSTITUTE_LINK);
		}
        //.............................................................................

		public static void Clear(MobilePage mPage, string whichPage)
		{
			// Remove saved URL if exists
			if (mPage.Session[whichPage] != null)
			{
                // After the entry is removed, the next first request of whichPage saves its new
                // referrer instead of reusing the old URL.
                mPage.Session.Remove(whichPage);
			}
		}
        //.............................................................................

        /// <summary>
        /// Gets the BackLink image control
        /// </summary>
        private static Image getBackLinkControl(MobileControl mControl)
        {
            // A missing control gives null, which setBackLinkUrl skips. A control of another type
            // with this ID makes the cast throw InvalidCastException.
            return (Image)mControl.FindControl(__BACK_LINK_CONTROL);
        }
        private static Image getBackLinkControl(MobilePage mPage) 
        {
            return (Image)mPage.FindControl(__BACK_LINK_CONTROL);
        }
        //.............................................................................

        /// <summary>
        /// Gets the Home Page image control
        /// </summary>
        private static Image getMainLinkControl(MobileControl mControl)
        {
            return (Image)mControl.FindControl(__MAIN_LINK_CONTROL);
        }
        private static Image getMainLinkControl(MobilePage mPage) 
        {
            return (Image)mPage.FindControl(__MAIN_LINK_CONTROL);
        }
        //.............................................................................

        /// <summary>
        /// Gets the Home Page image control
        /// </summary>
        private static Image getWhateverLinkControl(Control mControl, string sControlID)
        {
            // Finds an Image with any ID inside mControl; setOtherLinksUrl uses it for every
            // module link. The result is null when the control is absent, and the cast throws when
            // a non-Image has that ID.
            return (Image)mControl.FindControl(sControlID);
        }
        //.............................................................................

        /// <summary>
        /// Gets the Label control
        /// </summary>
        private static Label getLabelControl(Control mControl, string sControlID)
        {
            // Callers set Visible on the result without a null check, so any module link image
            // that is present needs its spacer label as well.
            return (Label)mControl.FindControl(sControlID);
        }
        //.............................................................................

        /// <summary>
        /// Sets the Back Link manipulation logic
        /// </summary>
        private static void setBackLinkUrl(MobilePage mPage, Image bLink, Image mLink, string whichPage)
        {
            // Change image if browser is Safari
            bool isSafari			 = System.Convert.ToBoolean(mPage.Session["__IsSafari__"]);
            // Convert.ToBoolean turns a missing Session entry into false. Any one of the three
            // flags switches both images to their _ipho variants.
            bool isAndroid			 = System.Convert.ToBoolean(mPage.Session["__IsAndroid__"]);
            bool isBB9530            = System.Convert.ToBoolean(mPage.Session["__IsBB9530__"]);

            // The target URL is decided only on a first request; on postbacks NavigateUrl is not
            // reassigned here. Without a back-link image nothing is saved and no last page is
            // recorded.
            if (!mPage.IsPostBack && bLink != null)
            {
                string sURL = "";
                // This runs before any branch, so GetLastPage reports this page even when no
                // back-link URL can be found.
                SetLastPage(mPage, whichPage);
            
                // Check if back-link is recognized
                sURL = whichPage;

				// If a substitute back-link is saved, use it once
				if (SessionManagement.GetSessionString(mPage, __SUBSTITUTE_LINK) != string.Empty)
				{
					// A substitute wins over any saved URL and is used as stored, without
					// ProcessURL. It is removed at once, so only this one page uses it, and the
					// entry saved under whichPage is not touched.
					bLink.NavigateUrl = SessionManagement.GetSessionString(mPage, __SUBSTITUTE_LINK);
					mPage.Session.Remove(__SUBSTITUTE_LINK);
				}
	            else if (mPage.Session[sURL] == null)
	            {
		            // With nothing saved and no referrer, NavigateUrl keeps the value it already
		            // had and nothing is saved.
		            if ((mPage.Request != null) && (mPage.Request.UrlReferrer != null))
		            {
			            // The link gets the processed URL, but the raw referrer is what is saved,
			            // so ProcessURL runs again each time the saved URL is reused.
			            string sTemp = ProcessURL(mPage, mPage.Request.UrlReferrer.PathAndQuery);
			            // Once saved, this entry pins the back link: later first requests of this
			            // page take the else branch and ignore their own referrer until Clear
			            // removes the entry.
			            bLink.NavigateUrl = sTemp;

						// Add a Session entry for each new link
						// URL = Session(name) pair
						mPage.Session.Add(sURL, mPage.Request.UrlReferrer.PathAndQuery);
		            }
	            }
	            else
	            {
		            // Attach back link URL as is
					// (to avoid-re escaping of SURL which has been converted already)
					bLink.NavigateUrl = ProcessURL(mPage, (mPage.Session[sURL] as string));
	            }
            }

			// The image and alt text are applied on every request, postbacks included, whenever
			// the back-link image exists.
			if (bLink != null)
			{
				bLink.BreakAfter	 = false;
				if (isSafari || isAndroid || isBB9530)
				{
					bLink.ImageUrl		 = "../ABook/images/ico_arrow_ipho.gif";
				}
				else
				{
					bLink.ImageUrl		 = "../ABook/images/ico_arrow.gif";
				}
				// The alt-text entry must already be in Session, because it is read with ToString
				// and no null check.
				bLink.AlternateText  = mPage.Session["__customStringBackAltText"].ToString();
			}

			if (mLink != null)
			{
				// Unlike the back link, the home target is recomputed on every request and keeps
				// no saved state. Its alt-text Session entry must also be present.
				mLink.NavigateUrl    = UrlManagement.NavigationPageUrl(mPage);
				mLink.AlternateText  = mPage.Session["__customStringPortalHomeAltText"].ToString();
				mLink.BreakAfter	 = false;
				if (isSafari || isAndroid || isBB9530)
				{
					mLink.ImageUrl		 = "../ABook/images/ico_Home_ipho.gif";
				}
				else
				{
					mLink.ImageUrl		 = "../ABook/images/ico_Home.gif";
				}
			}
        }
        //.............................................................................

        /// <summary>
        /// Sets URLs for other modules
        /// </summary>
        private static void setOtherLinksUrl(MobilePage mPage, Control control)
        {
            // Get user object
            Valraria.Data.User currentUser     = SessionManagement.CurrentUser(mPage);

            // Change image if browser is Safari
            bool isSafari			 = System.Convert.ToBoolean(mPage.Session["__IsSafari__"]);
            // These are the same device flags that setBackLinkUrl reads. currentUser must be
            // non-null whenever an address book, opportunity, CS case or library image exists,
            // because the rights check then reads it.
            bool isAndroid			 = System.Convert.ToBoolean(mPage.Session["__IsAndroid__"]);
            bool isBB9530            = System.Convert.ToBoolean(mPage.Session["__IsBB9530__"]);

            // Address Book
            Label lblAB                         = getLabelControl(control, __AB_SPACE_LABEL);
            // Each module follows one pattern: the image is set up and its spacer label shown only
            // when the image exists and the user has the matching read right. Otherwise both keep
            // their current state.
            Image mainAB                        = getWhateverLinkControl(control, __MAIN_AB_LINK_CONTROL);
            if (mainAB != null && currentUser.Rights.AbEntryRead.Value)
            {
                // This method never hides a label or clears a link. It only switches labels on.
                lblAB.Visible                   = true;
                if (isSafari || isAndroid || isBB9530)
                {
                    mainAB.ImageUrl             = "../ABook/images/ico_AB_ipho.gif";
                }
                else
                {
                    mainAB.ImageUrl             = "../ABook/images/ico_AB.gif";
                }
                mainAB.AlternateText            = mPage.Page.Session["__customStringABookAltText"].ToString();
                mainAB.NavigateUrl              = "../ABook/Default.aspx";
                mainAB.BreakAfter                = false;
            }

            // Opportunity
            Label lblOpp                        = getLabelControl(control, __OPP_SPACE_LABEL);
            Image mainOpp                       = getWhateverLinkControl(control, __MAIN_OPP_LINK_CONTROL);
            if (mainOpp != null && currentUser.Rights.OpportunityRead.Value)
            {
                lblOpp.Visible                  = true;
                if (isSafari || isAndroid || isBB9530)
                {
                    mainOpp.ImageUrl            = "../ABook/images/ico_Opp_ipho.gif";
                }
                else
                {
                    mainOpp.ImageUrl            = "../ABook/images/ico_Opp.gif";
                }
                mainOpp.AlternateText           = mPage.Page.Session["__customOppAltText"].ToString();
                mainOpp.NavigateUrl             = "../Opportunities/Default.aspx";
                mainOpp.BreakAfter              = false;
            }

            // CS Cases
            Label lblCSCases                    = getLabelControl(control, __CSCASES_SPACE_LABEL);
            Image mainCSCases                   = getWhateverLinkControl(control, __MAIN_CSCASES_LINK_CONTROL);
            if (mainCSCases != null && currentUser.Rights.CustomerServiceRead.Value)
            {
                lblCSCases.Visible              = true;
                if (isSafari || isAndroid || isBB9530)
                {
                    mainCSCases.ImageUrl        = "../ABook/images/ico_Cscases_ipho.gif";
                }
                else
                {
                    mainCSCases.ImageUrl        = "../ABook/images/ico_Cscases.gif";
                }
                mainCSCases.AlternateText       = mPage.Page.Session["__customCSCasesAltText"].ToString();
                mainCSCases.NavigateUrl         = "../CSCases/Default.aspx";
                mainCSCases.BreakAfter             = false;
            }

            // Calendar
            Image mainCal					    = getWhateverLinkControl(control, __MAIN_CAL_LINK_CONTROL);
            // The calendar link has no rights check and no spacer label, so it is set up whenever
            // its image exists.
            if (mainCal != null)
            {
                if (isSafari || isAndroid || isBB9530)
                {
                    mainCal.ImageUrl            = "../ABook/images/ico_Calendar_ipho.gif";
                }
                else
                {
                    mainCal.ImageUrl            = "../ABook/images/ico_Calendar.gif";
                }
                mainCal.AlternateText           = mPage.Page.Session["__customStringCalAltText"].ToString();
				mainCal.NavigateUrl				= "../Calendar/Default.aspx";
                mainCal.BreakAfter              = false;
            }

            // Company Library
            Label lblCLibrary                   = getLabelControl(control, __CLIBRARY_SPACE_LABEL);
            Image mainCLibrary                  = getWhateverLinkControl(control, __MAIN_CLIBRARY_LINK_CONTROL);
            if (mainCLibrary != null && currentUser.Rights.CompanyLibraryRead.Value)
            {
                lblCLibrary.Visible             = true;
                if (isSafari || isAndroid || isBB9530)
                {
                    mainCLibrary.ImageUrl       = "../ABook/images/ico_CLibrary_ipho.gif";
                }
                else
                {
                    mainCLibrary.ImageUrl       = "../ABook/images/ico_CLibrary.gif";
                }
                mainCLibrary.AlternateText      = mPage.Page.Session["__customCLibraryAltText"].ToString();
                mainCLibrary.NavigateUrl        = "../CompanyLibrary/Default.aspx";
                mainCLibrary.BreakAfter         = false;
            }

            // Dashboards
            Label lblDashboards                 = getLabelControl(control, __DASHBOARDS_SPACE_LABEL);
            Image mainDashboards                = getWhateverLinkControl(control, __MAIN_DASHBOARDS_LINK_CONTROL);
            // The Session flag is the starting value. With no database name it alone decides
            // whether the dashboards link is shown.
            bool isMobileDashboardAvailable		= SessionManagement.IsDashboardsSectionAvailable(mPage);
            string databaseName                 = SessionManagement.ABMaster(mPage).GetCurrentSqlDatabaseName();

            if (databaseName != null)
            {
                // A false flag skips the query, so the database can only narrow the Session
                // setting, never widen it. For example, a true flag with a database whose
                // IsDashboardEnabled returns false hides the link.
                if (isMobileDashboardAvailable)
                {
                    Valraria.Data.GlobalAccess data    = new Valraria.Data.GlobalAccess();
                    isMobileDashboardAvailable          = data.IsDashboardEnabled(databaseName);
                }
            }
            // There is no user-rights check here; availability alone decides.
            if (mainDashboards != null && isMobileDashboardAvailable)
            {
                lblDashboards.Visible           = true;
                if (isSafari || isAndroid || isBB9530)
                {
                    mainDashboards.ImageUrl     = "../ABook/images/ico_Dashboards_ipho.gif";
                }
                else
                {
                    mainDashboards.ImageUrl     = "../ABook/images/ico_Dashboards.gif";
                }                
                mainDashboards.AlternateText           = mPage.Page.Session["__customDashboardsAltText"].ToString();
				mainDashboards.NavigateUrl		= "../Dashboards/Default.aspx";
				mainDashboards.BreakAfter		= false;
            }
        }        
        //.............................................................................

        private static string RetrieveKey(string sURL)
        {
            // Returns the text after the first KEY= (matched in any case, anywhere in the URL) up
            // to the next '&' or the end of the string. Returns an empty string when there is no
            // KEY=.
            string sKeyValue = "";

            try
            {
                if (sURL.ToUpper().Contains("KEY="))
                {
                    // Positions are found in an upper-cased copy and applied to the original
                    // string, so the key keeps its casing. For example, in
                    // "/ABook/Details.aspx?Key=A1B2&x=1", KEY= starts at 20, so the value starts
                    // at 24.
                    int iStartPos = sURL.ToUpper().IndexOf("KEY=") + 4;
                    int iEndPos;

                    // Any '&' found lies past iStartPos, so a result above zero means one exists.
                    // The end index is inclusive: an '&' at 28 gives iEndPos 27 and a length of 4,
                    // which yields "A1B2".
                    if (sURL.IndexOf('&', iStartPos) > 0)
                    {
                        iEndPos = sURL.IndexOf("&", iStartPos) - 1;
                    }
                    else
                    {
                        // Without an '&' the value runs to the end of the string; a URL that ends
                        // in KEY= gives a length of 0 and an empty key.
                        iEndPos = sURL.Length - 1;
                    }

                    sKeyValue = sURL.Substring(iStartPos, (iEndPos - iStartPos + 1));
                }

            }
            catch (System.Exception e)
            {
                System.Diagnostics.Debug.WriteLine("*** BackLinkManagement::RetrieveKey");
                System.Diagnostics.Debug.WriteLine(e.Message);
                // On any exception, such as a null URL, the input itself is returned in place of a
                // key.
                return sURL;
            }

            return sKeyValue;

        }
        //.............................................................................

        /// <summary>
        /// Transform a URL into a URL without Key argument.
        /// </summary>
        public static string ProcessURL(MobilePage mPage, string sURL)
        {
            // Only browsers whose capability Id contains PPC, or whose browser name contains IE or
            // WINCE (in any case), are rewritten. Every other browser gets sURL back unchanged.
            System.Web.Mobile.MobileCapabilities moCap = (System.Web.Mobile.MobileCapabilities)mPage.Request.Browser;
            if (!moCap.Id.ToUpper().Contains("PPC")
                && !moCap.Browser.ToUpper().Contains("IE")
                && !moCap.Browser.ToUpper().Contains("WINCE"))
            {
                return sURL;
            }

            // A URL without KEY= is returned as it is and leaves the key table untouched.
            if (!sURL.ToUpper().Contains("KEY="))
            {
                return sURL;
            }

            string sNewURL = sURL;

            // _htKeyList maps each upper-cased key to the key text as it was first seen. A key
            // that arrives later in another casing is rewritten back to that first form.
            if (mPage.Session["_htKeyList"] != null)
            {
                string sKeyValue = RetrieveKey(sURL);
                System.Collections.Hashtable htKeyVals = (System.Collections.Hashtable)mPage.Session["_htKeyList"];

                // For example, a first URL with KEY=ab12 stores AB12 -> ab12 and is returned
                // unchanged. A later URL with KEY=AB12 finds AB12 and becomes KEY=ab12.
                if (htKeyVals.Contains(sKeyValue.ToUpper()))
                {
                    // String.Replace changes every occurrence of the key text in the URL, not only
                    // the KEY= value.
                    sNewURL = sURL.Replace(sKeyValue, htKeyVals[sKeyValue.ToUpper()] as string);
                }
                else if (htKeyVals.Contains(mPage.Server.UrlDecode(sKeyValue).ToUpper()))
                {
                    // This branch matches a key stored in decoded form, so the stored value is
                    // URL-encoded before it is inserted. For example, with AB C -> ab c stored, an
                    // incoming AB%20C decodes to AB C and is replaced by ab+c, because UrlEncode
                    // writes a space as +.
                    sNewURL = sURL.Replace(sKeyValue, mPage.Server.UrlEncode(htKeyVals[mPage.Server.UrlDecode(sKeyValue).ToUpper()] as string));
                }
                else
                {
                    // An unseen key is recorded and the URL is returned unchanged. The first
                    // casing seen becomes the one used from then on.
                    htKeyVals.Add(sKeyValue.ToUpper(), sKeyValue);
                }
            }
            else
            {
                string sKeyValue = RetrieveKey(sURL);
                // The table is created by the first key seen in the session and seeded with that
                // key; this URL is also returned unchanged.
                mPage.Session["_htKeyList"] = new System.Collections.Hashtable();
                ((System.Collections.Hashtable)mPage.Session["_htKeyList"]).Add(sKeyValue.ToUpper(), sKeyValue);
            }

            return sNewURL;
        }
        //.............................................................................

    }
}
