/*
 * Runs a modal dialog that resolves one customer-service case and returns to its opener through
 * client script. On every request OnInit loads localized labels and builds the notification check
 * lists. Page_Load then checks the session and login, loads the case named by the "key" query
 * value and fills the form. Most enable and disable decisions are sent to the browser as small
 * script blocks appended to the page, so they run in the order they were added. OkButton_Click
 * parses the billing fields, passes every choice to CSCaseAccess.Resolve, records the case key and
 * closes the dialog with '1'.
 */
namespace Valraria.Employee.Dialogs.CSCases
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Resources;
	using System.Globalization;
	using System.Text;
	using Valraria.Portal.Shared;
	using Valraria.Administrator;
	using Valraria.Data;
	using Valraria.Web.UI;
	using Valraria.MaxMsgPortal;

	/// <summary>
	/// Dialog page behind the resolve action; the case, the user and the article chosen for the
	/// solution are kept in fields for the length of one request.
	/// </summary>
	public class ResolveCase : System.Web.UI.Page
	{
		#region Variables
		/// <summary>
		/// Taken from the session in SetInterfaceStrings during OnInit; LoadSettings and the
		/// handlers use it for their messages, so it must be set before them.
		/// </summary>
		private StrResourceMgr		m_StrResMgr;
		/// <summary>
		/// The interfaceString fields are filled in SetInterfaceStrings and reach the markup
		/// through the DataBind call there.
		/// </summary>
		protected string			interfaceStringPageTitle = "";
		protected string			interfaceStringInfo = "";
		protected string			interfaceStringCaseNum = "";
		protected string			interfaceStringCoInd = "";
		protected string			interfaceStringResolutionInfo = "";
		protected string			interfaceStringAssignedTo = "";
		protected string			interfaceStringResolvedBy = "";
		protected string			interfaceStringResolutionDate = "";
		protected string			interfaceStringStatus = "";
		protected string			interfaceStringBillingType = "";
		protected string			interfaceStringBillableTime = "";
		protected string			interfaceStringBillingRate = "";
		protected string			interfaceStringCaseFee = "";
		protected string			interfaceStringHowResolved = "";
		protected string			interfaceStringSolutionNote = "";
		protected string			interfaceStringMonitorNotification = "";
		protected string			interfaceStringABookEntryNotification = "";
		/// <summary>
		/// Hidden input checked by OkButton_Click; while it is empty, an article number with no
		/// matching article stops the resolve and asks the user to confirm.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden UserConfirmedToUseThisArticle;
		protected System.Web.UI.WebControls.Label caseNumber;
		protected System.Web.UI.WebControls.Label clientName;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Label assignedTo;
		protected System.Web.UI.WebControls.Label resolvedBy;
		protected System.Web.UI.WebControls.Label resolutionDate;
		protected System.Web.UI.WebControls.DropDownList statusList;
		protected System.Web.UI.WebControls.DropDownList billingType;
		protected System.Web.UI.WebControls.TextBox billableTime;
		protected System.Web.UI.WebControls.TextBox billingRate;
		protected System.Web.UI.WebControls.TextBox caseFee;
		protected System.Web.UI.WebControls.TextBox resolutionDetails;
		protected System.Web.UI.WebControls.CheckBox createDraftArticle;
		protected System.Web.UI.WebControls.CheckBox useArticle;
		protected System.Web.UI.WebControls.Label lblArticleNumer;
		protected System.Web.UI.WebControls.TextBox articleNumber;
		protected System.Web.UI.WebControls.Label lblArticleTitle;
		protected System.Web.UI.WebControls.TextBox articleTitle;
		protected System.Web.UI.WebControls.Button BrowseButton;
		protected System.Web.UI.WebControls.Button DetailsButton;
		protected System.Web.UI.HtmlControls.HtmlGenericControl KBRelatedFunctions;
		protected System.Web.UI.WebControls.CheckBoxList caseUsersNotification;
		protected System.Web.UI.WebControls.CheckBoxList abEntryNotification;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private string				LoginString;
		/// <summary>
		/// Case key from the query string, set in LoadSettings and used by LoadCase.
		/// </summary>
		private string				key;
		private AddressBookMaster	abMaster;
		private CSCase				currentCase;
		private UserAccess			uAccess;
		private ArticleAccess		artAccess;
		/// <summary>
		/// Starts true and is set back to true when useArticle changes; SetArticleTitle ticks
		/// useArticle by itself only while this is false.
		/// </summary>
		private bool				doNotReverse			= true;
		/// <summary>
		/// Set in OnInit from the edition check; when false the knowledge-base area and the
		/// "include article" notification items are hidden.
		/// </summary>
		private bool				bKBAvailable			= true;
		/// <summary>
		/// Article matched by SetArticleTitle or BrowseButton_Click; EnableArticleButtons enables
		/// the Details button only when one is set.
		/// </summary>
		private Article				CurrentArticle;
		private User				CurrentUser;
		
		/// <summary>
		/// Typed accessors over the current context's profile and application instance.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile 
		{
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile;}
		}
		
		protected ASP.global_asax ApplicationInstance 
		{
			get {return (ASP.global_asax) this.Context.ApplicationInstance;}
		}
		#endregion

		#region SetInterfaceStrings
		private void SetInterfaceStrings()
		{
			// SetListItems and later calls rely on this manager, which is why OnInit runs this
			// method first.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_CS_RESOLVE_PAGE_TITLE");
			interfaceStringInfo = m_StrResMgr.GetString(-1, "GEN_CS_INFO");
			interfaceStringCaseNum = m_StrResMgr.GetString(-1, "FLD_CS_NUM");
			interfaceStringCoInd = m_StrResMgr.GetString(-1, "GEN_CS_CO_INDIVIDUAL");
			interfaceStringResolutionInfo = m_StrResMgr.GetString(-1, "GEN_CS_RESOLVE_RESOLUTION_INFO");
			interfaceStringAssignedTo = m_StrResMgr.GetString(-1, "FLD_CS_RESOLVE_ASSIGNED_TO");
			interfaceStringResolvedBy = m_StrResMgr.GetString(-1, "FLD_CS_RESOLVED_BY");
			interfaceStringResolutionDate = m_StrResMgr.GetString(-1, "FLD_CS_RESOLUTION_DATE");
			interfaceStringStatus = m_StrResMgr.GetString(-1, "GEN_CS_STATUS");
			interfaceStringBillingType = m_StrResMgr.GetString(-1, "FLD_CS_BILLING_TYPE");
			interfaceStringBillableTime = m_StrResMgr.GetString(-1, "FLD_CS_BILABLE_TIME");
			interfaceStringBillingRate = m_StrResMgr.GetString(-1, "GEN_CS_BILLING_RATE");
			interfaceStringCaseFee = m_StrResMgr.GetString(-1, "FLD_CS_CASE_FEE");
			interfaceStringHowResolved = m_StrResMgr.GetString(-1, "GEN_CS_HOW_RESOLVED");
			interfaceStringSolutionNote = m_StrResMgr.GetString(-1, "FLD_CS_SOLUTION_NOTE");
			lblArticleNumer.Text = m_StrResMgr.GetString(-1, "FLD_CS_ARTICLE_NUM");
			lblArticleTitle.Text = m_StrResMgr.GetString(-1, "FLD_CS_TITLE");
			interfaceStringMonitorNotification = m_StrResMgr.GetString(-1, "GEN_CS_MONITOR_NOTIFICATION");
			interfaceStringABookEntryNotification = m_StrResMgr.GetString(-1, "GEN_CS_ABOOK_ENTRY_NOTIFICATION");
			createDraftArticle.Text				= m_StrResMgr.GetString(-1, "GEN_CS_CREATE_KB");
			useArticle.Text						= m_StrResMgr.GetString(-1, "GEN_CS_SOLUTION_EXISTED");
			BrowseButton.Text					= m_StrResMgr.GetString(-1, "GEN_CS_BROWSE");
			DetailsButton.Text					= m_StrResMgr.GetString(-1, "GEN_CS_DETAIL");
			OkButton.Text						= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text					= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			// Binds the page so the markup expressions pick up the interfaceString values set
			// above.
			DataBind();
		}
		#endregion

		#region Page_Load
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A missing address book in the session means it has expired; the dialog sets
			// returnValue to 'sessionexpired' and closes before any data access.
			if ( Session["maxAb"] == null )
			{
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
				return;
			}

			// LoadSettings returns false only when the login check throws; a missing key makes it
			// throw instead.
			if (LoadSettings())
			{
				LoadCase();
				PopulateForm();
			}
			else
				return;
			if (IsPostBack)
			{
				// On a postback the checkbox states are worked out again around EnableArticleData,
				// because the article state decides whether the attachment items may be enabled.
				EnableActionCheckboxes(true);
				EnableArticleData();
				EnableActionCheckboxes(true);
			}

			if (bKBAvailable == false)
			{
				//remove all KB stuff
				KBRelatedFunctions.Visible = false;
				// With the knowledge-base controls hidden, the solution note box takes their
				// space.
				resolutionDetails.Rows = 14;
			}
		}
		#endregion

		#region SetListItems
		/// <summary>
		/// Item values are positions: caseUsersNotification 0 = assigned user, 1 = owner, 2 =
		/// include article; abEntryNotification 0 = entry email, 1 = include article. Other methods
		/// index the lists by these positions.
		/// </summary>
		private void SetListItems()
		{
			// caseUserNotifications
			caseUsersNotification.Items.AddRange(new ListItem[] {
			                                    	new ListItem(m_StrResMgr.GetString(-1, "GEN_RESOLVE_NOTIFY_USER_EMAIL"), "0"),
			                                    	new ListItem(m_StrResMgr.GetString(-1, "GEN_RESOLVE_NOTIFY_OWNER_EMAIL"), "1"),
			                                    	new ListItem(m_StrResMgr.GetString(-1, "GEN_RESOLVE_INCLUDE_ART") ,"2")});

			// abEntryNotifications
			abEntryNotification.Items.AddRange(new ListItem[] {
															new ListItem(m_StrResMgr.GetString(-1, "GEN_RESOLVE_NOFITY_AB_EMAIL"), "0"),
															new ListItem(m_StrResMgr.GetString(-1, "GEN_RESOLVE_INCLUDE_ART"), "1")});
			
			// The article items stay in the list even when hidden, so indexes 2 and 1 remain valid
			// when OkButton_Click reads them.
			if(!bKBAvailable)
			{
				// Hide item.
				caseUsersNotification.Items[2].Attributes.Add("style", "DISPLAY: none;");
				abEntryNotification.Items[1].Attributes.Add("style", "display: none;");
			}
		}
		#endregion

		#region LoadSettings
		private bool LoadSettings()
		{
			try
			{
				// A failed login check is treated like an expired session: the dialog closes and
				// the page does no more work.
				LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
				abMaster = (AddressBookMaster)Session["maxAb"];
			}
			catch
			{
				this.Page.RegisterClientScriptBlock("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
				return false;
			}

			// Set up data source and user access
			uAccess = abMaster.CreateUserAccess(LoginString);
			artAccess = abMaster.CreateArticleAccess(LoginString);
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			// Check Access
			CurrentUser		= (User)Session["loggedInUser"];
			// Without the modify right the page asks the browser to alert and close, but server
			// processing still goes on.
			if (!CurrentUser.Rights.CustomerServiceModify.Value)
				 SessionVars.AlertAndClose(this, (m_StrResMgr.GetString(-1, "MSG_EXP_CS_MODIFY_RIGHT")));

			// Get the current case
			key = Request.QueryString["key"];
			// A missing key throws rather than returning false, so the error is not handled here.
			if (key == null)
				throw new Exception(m_StrResMgr.GetString(-1, "GEN_CS_KEY_MISSING"));

			return true;
		}
		#endregion

		#region LoadCase
		/// <summary>
		/// Reads the case with the portal culture; only the first match is used, and no match
		/// throws with the key in the message.
		/// </summary>
		private void LoadCase()
		{
			CSCaseAccess csAccess = abMaster.CreateCSCaseAccess(LoginString);
			csAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
			CSCaseList list = csAccess.ReadList(Search.KEY(key));
			if (list.Count > 0)
			{
				currentCase = list[0];
			}
			else
				throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_CS_CANNOT_FIND_CASE"), key));
		}
		#endregion

		#region PopulateForm
		private void PopulateForm()
		{
			// Cancel closes the window on the client and returns false, so it never posts back.
			CancelButton.Attributes.Add("onclick", "window_close();return false;");
			// Browse returns true after the modal browser closes, so the click posts back and
			// BrowseButton_Click picks up the chosen article.
			BrowseButton.Attributes.Add("onclick", @"
					openModalWindow_Gen(""../KBase/CaseArticleBrowse.aspx"", 
										window, 
										""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:682px;dialogHeight:450px; "");return true;
					");
		
			caseNumber.Text = currentCase.CaseNumber.Value;
			clientName.Text = Server.HtmlEncode(currentCase.ParentName.Value);
			// Any failure to find the assigned user is treated as no user, which leaves the label
			// empty and later disables the assigned-user email item.
			User user = null;
			try
			{
				user = MaxData.GetUserByKey(uAccess, currentCase.AssignedTo.Value);
			}
			catch (Exception)
			{
				user = null;
			}

			if (user == null)
				assignedTo.Text	 = "";
			else
				assignedTo.Text = Server.HtmlEncode(user.DisplayName);

			// An unresolved case shows the current user as the resolver; otherwise the stored
			// resolver key is turned into a display name.
			if (currentCase.ResolvedBy.Value.CompareTo("") == 0)
			{
				resolvedBy.Text = Server.HtmlEncode(CurrentUser.DisplayName);
			}
			else
			{
				resolvedBy.Text = Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this, uAccess, currentCase.ResolvedBy.Value));
			}

			// Resolution Date
			try
			{
				// The stored date is parsed with the invariant culture and shown in the current
				// culture; if it is missing or does not parse, today's date and the current time
				// are shown.
				resolutionDate.Text = DateTime.Parse(currentCase.ResolvedDate.Value, System.Globalization.CultureInfo.InvariantCulture).ToShortDateString()
									+ " " 
									+ DateTime.Parse(currentCase.ResolvedDate.Value, System.Globalization.CultureInfo.InvariantCulture).ToShortTimeString();
			}
			catch ( Exception )
			{
				resolutionDate.Text = DateTime.Today.ToShortDateString() 
									+ " " 
									+ DateTime.Now.ToShortTimeString();
			}

			// Only load these lists the first time.
			if (IsPostBack == false)
			{
				// fee type list
				Valraria.Data.OptionList optList = abMaster.CreateOptionAccess(LoginString).ReadList((MxField)currentCase.FeeType);
				billingType.DataSource		= optList;
				billingType.DataTextField	= "DisplayValue";
				billingType.DataValueField	= "FieldValue";
				billingType.DataBind();
				// If the case's fee type is not in the option list, setting the selection throws
				// and "0" is selected instead.
				try
				{
					billingType.SelectedValue =  currentCase.FeeType.Value.ToString();
				}
				catch ( Exception )
				{
					billingType.SelectedValue = "0";
				}

				// other boring fee items...
				caseFee.Text				= currentCase.Fee.Value.ToString("###,###,###,##0.00");
				billableTime.Text 			= currentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
				billingRate.Text 			= currentCase.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this));
			
				// update status...
				CSCaseAccess csCaseAccess	= abMaster.CreateCSCaseAccess(LoginString);
				csCaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

				OptionList	statusOptionList = csCaseAccess.ReadStatusOptionListForResolve();
				statusList.DataSource		= statusOptionList;
				statusList.DataTextField	= "DisplayValue";
				statusList.DataValueField	= "FieldValue";
				statusList.DataBind();
				resolutionDetails.Text		= csCaseAccess.GetSolutionNote(currentCase);
				// If the case already has one of the resolve statuses offered, the dialog alerts
				// and closes without finishing the setup below.
				foreach(Option opt in statusOptionList)
				{
					if (opt.FieldValue == currentCase.Status.Value.ToString())
					{
						SessionVars.AlertAndClose(this, (m_StrResMgr.GetString(-1, "MSG_CS_RESOLVE_UNAVAILABLE") ) );
						return;
					}
				}
				// Preselects the option with value 57993 when the list has it, otherwise the first
				// option.
				ListItem itemIndex = statusList.Items.FindByValue("57993");
				if ( itemIndex != null)
				{
					statusList.Items.FindByValue("57993").Selected  = true;
				} 
				else
					statusList.SelectedIndex = 0;
			}
			
			// Entry Box attributes
			clientName.Attributes.Add("style", "overflow:hidden;nowrap");

			//Javascript attributes
			MaxData.RestrictInputForDouble(billableTime);
			MaxData.RestrictInputForDouble(billingRate);
			MaxData.RestrictInputForDouble(caseFee);

			// When billable time or rate loses focus, calculateCaseFee gets the three boxes and
			// the current culture's group and decimal separators, so the script can read numbers
			// written in the same culture that double.Parse uses on OK.
			string jscript = "calculateCaseFee(document.getElementById('{0}'), document.getElementById('{1}'), document.getElementById('{2}'), '{3}', '{4}')";
			string jsDo = String.Format(jscript, billableTime.ClientID, billingRate.ClientID, caseFee.ClientID,
				CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator,
				CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			billableTime.Attributes.Add("onblur", jsDo);
			billingRate.Attributes.Add("onblur", jsDo);

			// Set up check lists
			// ONLY DO THIS ON THE FIRST PASS.
			if ( IsPostBack == false )
			{
				EnableArticleData(     );
				EnableActionCheckboxes (true);
			}

			// The assigned-user email item can only be used when the assigned user exists and has
			// an email address; otherwise it is unticked and disabled.
			if ( user != null )
			{
				string caseOwner = uAccess.GetUserEmailAddress(user.Key);
				if (MaxData.IsEmpty(caseOwner))
				{
					caseUsersNotification.Items[0].Selected = false;
					EnableChkListItem(caseUsersNotification, 0, false);
				}
				else
					EnableChkListItem(caseUsersNotification, 0, true);
			}
			else
			{
				caseUsersNotification.Items[0].Selected = false;
				EnableChkListItem(caseUsersNotification, 0, false);
			}
		}
		#endregion

		#region EnableArticleButtons
		/// <summary>
		/// Both buttons start disabled, and each check below can only turn one back on.
		/// </summary>
		private void EnableArticleButtons()
		{
			BrowseButton.Enabled = false;
			DetailsButton.Enabled = false;

			// Item 2, the article attachment, is offered only when an existing article is used or
			// a draft will be created.
			if (useArticle.Checked || createDraftArticle.Checked)
			{
				EnableChkListItem(caseUsersNotification, 2, true);
			}
			else
			{		
				EnableChkListItem(caseUsersNotification, 2, false);
			}

			//if the user has the read article right then enable the browse button
			if (CurrentUser.Rights.KnowledgeBaseRead.Value == false)
				return;
			// Browse is only available while useArticle is ticked, and Details needs an article to
			// have been found.
			BrowseButton.Enabled = useArticle.Checked;
			if ( CurrentArticle == null)
				return;

			const int Editing	= 0;
			const int Approved	= 2;
			bool art_status_is_editing_or_approved
								= (CurrentArticle.Status.Value == Editing || CurrentArticle.Status.Value == Approved);

			// In statuses 0 and 2 only an approver, the article's creator or its owner gets
			// Details; any other status enables it for every reader.
			if (art_status_is_editing_or_approved)
			{
				// if approver or owner of KB or creator, then edit
				if (CurrentUser.Rights.KnowledgeBaseApprover.Value == true
					|| CurrentUser.Key == CurrentArticle.Creator.Value
					|| CurrentUser.Key == CurrentArticle.Owner.Value)
					DetailsButton.Enabled  = true;
				else 
					DetailsButton.Enabled = false;
			}
			else
			{
				DetailsButton.Enabled = true;
			}
		}
		#endregion

		#region EnableActionCheckboxes
		/// <summary>
		/// Sets the enabled state and, on the first request, the default ticks of the notification
		/// items. Owner lookup failures count as no owner, and no owner or an owner with no email
		/// sets doNotEmail.
		/// </summary>
		private void EnableActionCheckboxes(bool bEnable)
		{
			User owner = null;
			try
			{
				owner = MaxData.GetUserByKey(uAccess, currentCase.CaseOwner.Value);
			}
			catch (Exception )
			{
				owner = null;
			}
			bool doNotEmail = false;

			if (owner != null)
			{
				// Get email address of the owner.
				string email = uAccess.GetUserEmailAddress(owner.Key);
				// Turn off "email owner" and make it unchecked if the target user does not have an email address
				if (MaxData.IsEmpty(email))
					doNotEmail = true;
			}
			else
				doNotEmail = true;
			
			// Enable Notification checkbox
			if (bEnable)
			{
				// These scripts use fixed element ids and label positions: label 3 goes with
				// caseUsersNotification item 1 and label 5 with abEntryNotification item 0, the
				// same offsets EnableChkListItem uses.
				string evalString			= "";
				if (currentCase.CaseOwner.Value == "" || doNotEmail == true || currentCase.AssignedTo.Value == currentCase.CaseOwner.Value)
					evalString				= "document.getElementById('caseUsersNotification_1').disabled = true;document.getElementsByTagName('label')[3].disabled = true;";
				else if (doNotEmail == false)
					evalString				= "document.getElementById('caseUsersNotification_1').disabled = false;document.getElementsByTagName('label')[3].disabled = false;";

				AddScript(evalString);
				evalString						= "document.getElementById('abEntryNotification_0').disabled = false;document.getElementsByTagName('label')[5].disabled = false;";
				AddScript(evalString);
			}
			else
			{
				EnableChkListItem(caseUsersNotification, 1, false);
				caseUsersNotification.Items[1].Selected = false;
			}

			// Set default state, with appropriate options on/off.
			if (doNotEmail)
				EnableChkListItem(caseUsersNotification, 1, false);

			// The assigned user is notified by default unless the current user is the one the case
			// is assigned to.
			if (!IsPostBack)
				caseUsersNotification.Items[0].Selected = (currentCase.AssignedTo.Value != CurrentUser.Key);

			// This script is added after the ones above, so it decides item 1's final state in the
			// browser: enabled only when the owner has an email address and is not also the
			// assigned user.
			EnableChkListItem(caseUsersNotification, 1, !doNotEmail && currentCase.AssignedTo.Value != currentCase.CaseOwner.Value);
			// When item 1 cannot be used it is unticked on every request, not only the first.
			if (doNotEmail == false && currentCase.AssignedTo.Value != currentCase.CaseOwner.Value)
			{
				if (!IsPostBack)
					caseUsersNotification.Items[1].Selected = (currentCase.CaseOwner.Value != CurrentUser.Key);		//"alert this case's case owner"
			}
			else
				caseUsersNotification.Items[1].Selected = false;

			// Open-A/B-Entry Notification
			bool bHasEmail = AbEntryHasEmail(currentCase.ContactKey.Value, currentCase.ParentKey);

			CSCaseAccess csCaseAccess	= abMaster.CreateCSCaseAccess(LoginString);
			bool bUserHasEmailTemplate = csCaseAccess.IsCustomerNotificationTemplateDefinedForCSCaseResolve();
			
			// Entry email needs an address on the case's entries and a resolve notification
			// template.
			EnableChkListItem(abEntryNotification, 0, (bHasEmail && bUserHasEmailTemplate));
			// On the first request item 0 is still unticked at this point, because the default
			// tick comes after, so the attachment item starts disabled.
			EnableChkListItem(abEntryNotification, 1, IsOkToEnableAbEntryNotificationAttachment(bHasEmail));
			
			if ( ! IsPostBack )
				if (bHasEmail)
					if (bUserHasEmailTemplate)
						abEntryNotification.Items[0].Selected = true;
		}
		#endregion

		/// <summary>
		/// Identify if an A/B entry has an email address.  It checks two different
		/// entries, the parent and the contact in the case.
		/// </summary>
		/// <param name="contactKey">Key of contact in the case</param>
		/// <param name="parentKey">Key of parent in the case</param>
		/// <returns>Returns true if there is an email address</returns>
		private bool AbEntryHasEmail(string contactKey, string parentKey)
		{
			// Lookup failures for either entry are swallowed and count as "no email".
			AbEntryAccess abentryAccess = abMaster.CreateAbEntryAccess(LoginString);
			UdfAccess udfAccess = abMaster.CreateUdfAccess(LoginString);
			bool bEmail = false;
			bool bContactEmail = false;

			try
			{
				// The parent entry is checked first; the contact is checked only when the case has
				// a contact key.
				if (udfAccess.GetBestEmailAddress(MaxData.getEntryByKey(abentryAccess, parentKey).Key, true, false).Length > 0)
					bEmail = true;
			}
			catch 
			{}

			try
			{
				if (contactKey != "")
					if (udfAccess.GetBestEmailAddress(MaxData.getEntryByKey(abentryAccess, contactKey).Key, true, false).Length > 0)
						bContactEmail = true;
			}
			catch
			{}

			// a merge asks first for the parent, and then maybe for the contact
			if(!bEmail)
				return bContactEmail;
			return true;
		}
		/// <summary>
		/// True iff email notification is selected, the entry has an email address
		/// and there is an article to attach.
		/// </summary>
		/// <param name="bEmailAddressIsOk"></param>
		/// <returns>True iff okay to have abentry notification attachment.</returns>
		private bool IsOkToEnableAbEntryNotificationAttachment(bool bEmailAddressIsOk)
		{
			bool bOkay = true;
			
			// bOkay starts true, so the result is just this condition: entry email ticked, an
			// address present, and either a draft to be created or an article whose details are
			// available.
			bool bEnableAttachmentArticle = abEntryNotification.Items[0].Selected
				&& bEmailAddressIsOk
				&& (createDraftArticle.Checked || DetailsButton.Enabled);
			
			bOkay = bOkay && bEnableAttachmentArticle;
			return bOkay;
		}

		/// <summary>
		/// Works only through client script; the article buttons come back only for users with the
		/// knowledge-base read right.
		/// </summary>
		private void EnableArticleNumber(bool bEnable)
		{
			if (bEnable)
			{
				AddScript("enableArticleNumber();");
				if (CurrentUser.Rights.KnowledgeBaseRead.Value == true)
					AddScript("articleButtonsDisable(false);");
			}
			else
			{
				AddScript("disableArticleNumber();articleButtonsDisable(true);");
			}
		}

		private void EnableResolutionDetails(bool bEnable)
		{
			if (bEnable)
			{
				resolutionDetails.Enabled = true;
				resolutionDetails.CssClass = "toolbar_entry_white";
			}
			else
			{
				resolutionDetails.Enabled = false;
				resolutionDetails.CssClass = "toolbar_entry";
			}
		}

		private void EnableCreateArticleCheck(bool bEnable)
		{
			createDraftArticle.Enabled = bEnable;
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Lists are built on every request during init, before postback data is applied, so the
		/// fixed item indexes exist when selections are restored and read.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			bKBAvailable = Valraria.Portal.Shared.Editions.isKnowledgeBaseAvailable(Session);

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			SetListItems();
			// Handlers are attached after the lists and labels exist; base.OnInit runs last.
			InitializeComponent();

			OkButton.Click += new System.EventHandler(OkButton_Click);
			useArticle.CheckedChanged += new System.EventHandler(useArticle_CheckedChanged);
			createDraftArticle.CheckedChanged += new System.EventHandler(createDraftArticle_CheckedChanged);
			abEntryNotification.SelectedIndexChanged += new System.EventHandler(actionsList_SelectedIndexChanged);
			
			BrowseButton.Click += new System.EventHandler(BrowseButton_Click);
			DetailsButton.Click += new System.EventHandler(DetailsButton_Click);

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

		#region OkButton_Click
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// The session is checked again because it can expire between loading the dialog and
			// clicking OK.
			if (Session["maxAb"] == null)
			{
				this.Page.RegisterClientScriptBlock("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window_close('sessionexpired');"));
				return;
			}

			string fieldName = "unknown";
			// An article number with no matching article stops the resolve and sends a confirm
			// prompt unless the hidden field already holds a confirmation.
			if  (SetArticleTitle() == string.Empty && articleNumber.Text.Trim() != string.Empty && this.UserConfirmedToUseThisArticle.Value == string.Empty)
			{
				string alertMsg = string.Format(m_StrResMgr.GetString(-1, "MSG_CS_RESOLVE_ARTICLE_NUM_NOT_FOUND"), articleNumber.Text);
				// The message is escaped with JsStringEncode because it contains the typed article
				// number and is placed inside a double-quoted script string.
				this.Page.RegisterStartupScript("confirmArticle", SessionVars.ScriptEnclose(string.Format("confirmArticle(\"{0}\")", JsStringEncode(alertMsg))));
				return;
			}

			double fee;
			double billRate;
			double billTime;

			// fieldName is updated before each parse so the error names the field that failed, for
			// example a fee of "abc" reports the fee label; parsing uses the current culture.
			try
			{
				fieldName = m_StrResMgr.GetString(-1, "GEN_CS_RESOLVE_FEE");
				fee			= double.Parse(caseFee.Text);
				fieldName	= m_StrResMgr.GetString(-1, "GEN_CS_RESOLVE_BILLING_RATE");
				billRate	= double.Parse(billingRate.Text);
				fieldName	= m_StrResMgr.GetString(-1, "GEN_CS_RESOLVE_BILLING_TIME");
				billTime	= double.Parse(billableTime.Text);
			}
			catch (Exception)
			{
				SessionVars.Alert(this, string.Format(m_StrResMgr.GetString(-1, "MSG_CS_RESOLVE_INVALID_VAL_ENTERED"), fieldName));
				return;
			}
			
			try
			{
				// Resolve the case!
				CSCaseAccess csCaseAccess	= abMaster.CreateCSCaseAccess(LoginString);
				csCaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
				// Without useArticle ticked no article number is sent, even if one is typed.
				if (useArticle.Checked == false)
					articleNumber.Text = "";

				// The list items are passed by position, so their order must match SetListItems.
				csCaseAccess.Resolve(currentCase, 
					int.Parse(statusList.SelectedValue),
					CurrentUser.Key,
					int.Parse(billingType.SelectedItem.Value),
					fee, billRate, billTime,
					articleNumber.Text,
					resolutionDetails.Text,
					createDraftArticle.Checked,
					caseUsersNotification.Items[0].Selected,	// alert this case is assigned to you.
					caseUsersNotification.Items[1].Selected,	// alert this owner is assigned over the assigned to user.
					abEntryNotification.Items[0].Selected,		// CS_NOTIFY_AB_ENTRY
					caseUsersNotification.Items[2].Selected,	// Include Related KB: Generate email with attachment
					abEntryNotification.Items[1].Selected);		// Include Related KB: Send A/B entry email with attachment


				// get keys...
				MaxPageKeyManager keyManager = new MaxPageKeyManager(this);
				// Records the resolved case key for the opener before the dialog closes with '1'.
				keyManager.Update(2, currentCase.Key);

				// Do the modal return
				this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "closeWndOk", "window_close('1');", true);
			}
			catch (MxException mxe)
			{
				// The library exception adds its message and detail to the failure text; other
				// exceptions add their plain message.
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_CS_RESOLVE_CANNOT_RESOLVE") + mxe.ErrorMessage + mxe.ErrorDetail);
			}
			catch (Exception exresolve)
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_CS_RESOLVE_CANNOT_RESOLVE") + exresolve.Message);
			}
		}
		#endregion

		#region AddScript
		private void AddScript(string script)
		{
			// Each script goes at the end of the page's controls, so scripts run in the order they
			// were added and later ones override earlier ones.
			Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
		}

		private static string JsStringEncode(string value)
		{
			if (value == null)
				return string.Empty;
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (char.IsLetterOrDigit(c) || c == ' ')
					sb.Append(c);
				else
					sb.AppendFormat("\\u{0:x4}", (int)c);
			}
			return sb.ToString();
		}
		#endregion

		#region useArticle_CheckedChanged
		/// <summary>
		/// useArticle and createDraftArticle exclude each other: ticking one unticks and disables
		/// the other.
		/// </summary>
		private void useArticle_CheckedChanged(object sender, System.EventArgs e)
		{
			doNotReverse = true;
			EnableArticleNumber(useArticle.Checked);
			createDraftArticle.Enabled = !useArticle.Checked;
			if (createDraftArticle.Enabled == false)
			{
				createDraftArticle.Checked = false;
			}
			EnableIncludeRelatedArticle(useArticle.Checked);

		}
		#endregion
		#region createDraftArticle_CheckedChanged
		private void createDraftArticle_CheckedChanged(object sender, System.EventArgs e)
		{
			useArticle.Enabled = !createDraftArticle.Checked;
			if (useArticle.Enabled == false)
			{
				useArticle.Checked = false;
			}
			EnableIncludeRelatedArticle(createDraftArticle.Checked);
			EnableArticleNumber(useArticle.Checked);
		}
		#endregion
		#region EnableIncludeRelatedArticle
		/// <summary>
		/// The include-article item is forced off when there is no assigned user, and its tick
		/// follows its enabled state.
		/// </summary>
		private void EnableIncludeRelatedArticle(bool bEnable)
		{
			if (bEnable == true && assignedTo.Text == string.Empty)
				bEnable = false;
			EnableChkListItem(caseUsersNotification, 2, bEnable);
			caseUsersNotification.Items[2].Selected = bEnable;
		}
		#endregion
		#region EnableChkListItem
		/// <summary>
		/// Targets the client id plus "_" plus the index, and also disables a label at index+2 for
		/// caseUsersNotification or index+5 for abEntryNotification, so item 1 of
		/// caseUsersNotification pairs with label 3. These offsets depend on the order of labels in
		/// the markup.
		/// </summary>
		private void EnableChkListItem(CheckBoxList chkList, int index, bool doEnable)
		{
			string evalString = String.Format(@"document.getElementById('{0}_{1}').disabled = {2};", 
						chkList.ClientID, index, (!doEnable).ToString().ToLower());
				
			if(chkList.ClientID.Contains("caseUsersNotification"))
			{
				evalString += String.Format(@"document.getElementsByTagName('label')[{0}].disabled = {1};", index + 2,
					(!doEnable).ToString().ToLower());
			}
			else if(chkList.ClientID.Contains("abEntryNotification"))
			{
				evalString += String.Format(@"document.getElementsByTagName('label')[{0}].disabled = {1};", index + 5,
					(!doEnable).ToString().ToLower());
			}
			AddScript(evalString);

			if (chkList.Items[index].Enabled == false && chkList.Items[index].Selected == true)
			{
				chkList.Items[index].Selected = false;
			}
		}
		#endregion

		#region EnableArticleData
		/// <summary>
		/// Looks the article up again from the typed number and then sets the buttons and text
		/// boxes from the two article checkboxes.
		/// </summary>
		private void EnableArticleData()
		{
			SetArticleTitle();
			useArticle.Enabled			= !createDraftArticle.Checked;
			EnableArticleButtons();
			// Enable the correct textbox boxes.
			articleNumber.Enabled		= useArticle.Checked;
			articleNumber.CssClass		= (useArticle.Checked)
										? "toolbar_entry_white"
										: "toolbar_entry_white_disabled";
			articleTitle.Enabled		= useArticle.Checked;
		}
		#endregion

		#region Attachments
			private void EnableAttachments()
		{
			// The attachment item for the entry is usable only while entry email is ticked.
			EnableChkListItem(abEntryNotification, 1, abEntryNotification.Items[0].Selected);
		}
		#endregion

		#region actionsList_SelectedIndexChanged
		private void actionsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableAttachments();
		}
		#endregion

		#region BrowseButton_Click
		private void BrowseButton_Click(object sender, System.EventArgs e)
		{
			// The chosen article key is read from the session once and removed, so a later
			// postback without a new choice falls back to the typed number.
			if (Session["__foundKB"] != null)
			{
				string foundObj			= Session["__foundKB"] as string;
				Session.Remove("__foundKB");
				ArticleList foundList	= null;
				
				CurrentArticle			= null;

				// A failed lookup is ignored and leaves CurrentArticle null.
				try
				{
					foundList			= artAccess.ReadList(Search.KEY(foundObj), 1);
				}
				catch
				{
					;
				}
					
				if (foundList != null && foundList.Count > 0)
				{
					Article foundART	= foundList[0];
					CurrentArticle		= foundART;
					
					articleNumber.Text	= foundART.ArticleNumber.Value;
					articleTitle.Text	= Server.HtmlEncode(foundART.Name.Value);
				}

				// Repeats EnableArticleData without SetArticleTitle, which would look the article
				// up again by number and replace the one found by key.
				useArticle.Enabled	= !createDraftArticle.Checked;
				EnableArticleButtons();
				// Enable the correct textbox boxes.
				articleNumber.Enabled	= useArticle.Checked;
				articleNumber.CssClass	= (useArticle.Checked)
										? "toolbar_entry_white"
										: "toolbar_entry_white_disabled";
				articleTitle.Enabled	= useArticle.Checked;
			}
			else
			{
				SetArticleTitle();
			}
		}
		#endregion

		#region DetailsButton_Click
		private void DetailsButton_Click(object sender, System.EventArgs e)
		{
			// This local key hides the case key field; it holds the article key returned by
			// SetArticleTitle.
			string key = "";
			if ((key = SetArticleTitle())!="")
			{
				// Opens the article in edit mode, passing the key URL-encoded, only when the typed
				// number matched an article.
				Controls.Add(new LiteralControl(
					@"<script>
					openModalWindow_Gen(""../KBase/contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode(key) + @""", window, ""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:700px;dialogHeight:570px; "");
					</script>"));
			}
			EnableArticleData();
		}
		#endregion

		#region SetArticleTitle
		/// <summary>
		/// Returns the key of the first article whose number equals the trimmed text, or an empty
		/// string with the title cleared; it also sets CurrentArticle, which the button logic
		/// reads.
		/// </summary>
		private string SetArticleTitle()
		{
			CurrentArticle = null;
			// On the first request the number box is filled from the case's stored article number.
			if (!IsPostBack && currentCase.ArticleNumber.Value != "")
				articleNumber.Text = currentCase.ArticleNumber.Value;
			ArticleList list = null;
			// Search failures are ignored and handled like no match.
			try
			{
				list = artAccess.ReadList(Search.EQ("ArticleNumber", articleNumber.Text.Trim()), 1);
			}
			catch
			{
				;
			}

			if ((list != null) && (list.Count > 0))
			{
				Article subject = list[0];
				CurrentArticle = subject;
				articleTitle.Text = Server.HtmlEncode(subject.Name.Value);
				if (useArticle.Checked == false && doNotReverse == false)
				{
					useArticle.Checked = true;
					createDraftArticle.Checked = false;
					createDraftArticle.Enabled = false;
					EnableArticleNumber(true);
				}
				return subject.Key;
			}
			else
			{
				articleTitle.Text = "";
				return "";
			}
		}
		#endregion
		protected void caseUsersNotification_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
	}
}
