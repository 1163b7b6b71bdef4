/*
 * Runs a dialog that resolves one customer-service case. Page_Load reads the login, address book
 * and user from the session, then loads the case named by the "key" query string and fills the
 * form. The OK handler checks the numbers, calls Resolve and then SetSolutionNote, and closes the
 * window with return value "1". The two article checkboxes exclude each other through their
 * CheckedChanged handlers. Much of the client-side enabling is done by appending script blocks
 * through AddScript, so it has to be emitted again on every request that needs it.
 */
namespace Valraria.External.Dialogs.CSCases
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.External.StaticClasses;
	using Valraria.Data;

	public class ResolveCase : System.Web.UI.Page
	{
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
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox articleNumber;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox articleTitle;
		protected System.Web.UI.WebControls.Button BrowseButton;
		protected System.Web.UI.WebControls.Button DetailsButton;
		protected System.Web.UI.WebControls.CheckBoxList actionsList;
		protected System.Web.UI.WebControls.CheckBoxList attachmentsList;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// Session State -----------------------------------------------------------
		private string LoginString = null;
		/// <summary>
		/// Case key from the query string. LoadSettings throws if it is absent, so LoadCase can
		/// rely on it.
		/// </summary>
		string key;
		private AddressBookMaster abMaster;
		/// <summary>
		/// First case matching the key. It stays null when LoadSettings returns false, which the
		/// postback check in Page_Load guards against.
		/// </summary>
		private CSCase currentCase;
		private Valraria.Data.UserAccess uAccess;
		private ArticleAccess artAccess;
		private User CurrentUser;

		//--------------------------------------------------------------------------

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The case is loaded and the form filled only when the session read succeeds.
			// Otherwise a startup script closes the dialog with returnValue 'sessionexpired'.
			if (LoadSettings())
			{
				LoadCase();
				PopulateForm();
			}

			// Script added through AddScript is a dynamic literal control that is not kept across
			// postbacks, so the checkbox enabling is emitted again on each postback.
			if (IsPostBack && currentCase != null)
				EnableActionCheckboxes(true);

			JavaScript.SetDefaultButton(this, OkButton.ID);
		}

		//--------------------------------------------------------------------------
		private bool LoadSettings()
		{
			// Only CheckLogin and the session cast are inside the try. Any later failure, such as
			// a missing "PortalRootName", propagates instead of closing the dialog.
			try
			{
				LoginString = Valraria.External.UserAccess.CheckLogin(this);
				abMaster = (AddressBookMaster)Session["maxAb"];
			}
			catch
			{
				Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose( "window.returnValue='sessionexpired'; window.close();"));
				return false;
			}

			uAccess = abMaster.CreateUserAccess(LoginString);
			artAccess = abMaster.CreateArticleAccess(LoginString);
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			CurrentUser = (User)Session["loggedInUser"];
			// Without the modify right, a close script is registered but the method still returns
			// true. OkButton_Click repeats the rights check on the server.
			if (!CurrentUser.Rights.CustomerServiceModify.Value)
			{
				SessionVars.AlertAndClose( this, "You do not have rights to modify cases. Please contact administrator. The dialog will be closed now.");
			}

			// get key- and mode-info from querystring
			key = Request.QueryString["key"];
			// A missing key throws rather than returning false, so no sessionexpired script is
			// sent for this case.
			if (key == null)
			{
				throw new Exception("CS Case key is missing");
			}
			return true;
		}

		//--------------------------------------------------------------------------
		private void LoadCase()
		{
			CSCaseAccess caseAccess = abMaster.CreateCSCaseAccess(LoginString);
			caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

			// Only the first case in the result list is used; an empty list throws.
			CSCaseList cases = caseAccess.ReadList( Search.KEY(key) );
			if (cases.Count > 0)
			{
				currentCase = cases[0];
			}
			else
			{
				throw new Exception(string.Format("Can't find a case by the given key: {0}", key));
			}
		}

		//--------------------------------------------------------------------------
		private void PopulateForm()
		{
			CancelButton.Attributes.Add("onclick", "window.close();");

			// setup JS handler for browsing articles
			BrowseButton.Attributes.Add("onclick", @"
					openModalWindow_Gen(""../KBase/CaseArticleBrowse.aspx"", 
										window, 
										""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:632px;dialogHeight:560px; "");return true;
					");

			BrowseButton.Enabled = CurrentUser.Rights.KnowledgeBaseRead.Value || CurrentUser.Rights.KnowledgeBaseApprover.Value;
			DetailsButton.Enabled = CurrentUser.Rights.KnowledgeBaseRead.Value || CurrentUser.Rights.KnowledgeBaseApprover.Value;

			caseNumber.Text = currentCase.CaseNumber.Value;
			clientName.Text = currentCase.ParentName.Value;
			assignedTo.Text = MaxData.GetUserDisplayNameByKey(this, uAccess, currentCase.AssignedTo.Value);
			// An empty ResolvedBy means the case has no resolver yet, so the current user is
			// shown. Otherwise the stored value is looked up by ID, whereas assignedTo is looked
			// up by key.
			if (currentCase.ResolvedBy.Value.CompareTo(string.Empty) == 0)
			{
				resolvedBy.Text = CurrentUser.DisplayName;
			}
			else
			{
				resolvedBy.Text = MaxData.GetUserDisplayNameByID(this, uAccess, currentCase.ResolvedBy.Value);
			}

			// An unparsable or empty ResolvedDate falls back to the current date and time.
			try
			{
				resolutionDate.Text = DateTime.Parse(currentCase.ResolvedDate.Value).ToShortDateString() + " " + DateTime.Parse(currentCase.ResolvedDate.Value).ToShortTimeString();
			}
			catch (Exception)
			{
				resolutionDate.Text = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			}

			// need to populate the billing type dropdown and select current value
			if (!IsPostBack)
			{
				OptionList list = abMaster.CreateOptionAccess(LoginString).ReadList(currentCase.FeeType);
				billingType.DataSource = list;
				billingType.DataTextField = "DisplayValue";
				billingType.DataValueField = "FieldValue";
				billingType.DataBind();

				// The "###,###,##0.00" format always gives two decimals and group separators. For
				// example, 1234.5 becomes "1,234.50" and 0 becomes "0.00".
				caseFee.Text = currentCase.Fee.Value.ToString("###,###,##0.00");
				billableTime.Text = currentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
				billingRate.Text = currentCase.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this));

				OptionList statusOptions = abMaster.CreateCSCaseAccess(LoginString).ReadStatusOptionListForResolve();
				statusList.DataSource = statusOptions;
				statusList.DataTextField = "DisplayValue";
				statusList.DataValueField = "FieldValue";
				statusList.DataBind();
				// If the case's current status is not among the resolve options, the first option
				// is selected instead.
				ListItem li = statusList.Items.FindByValue(currentCase.Status.ToString());
				if (li != null)
				{
					statusList.Items.FindByValue(currentCase.Status.ToString()).Selected = true;
				}
				else
				{
					statusList.SelectedIndex = 0;
				}
			}

			// set the max width of the clientName label
			clientName.Attributes.Add("style", "overflow:hidden;nowrap");

			// restrict keystrokes to numerics only
			MaxData.RestrictInputForDouble(billableTime);
			MaxData.RestrictInputForDouble(billingRate);
			MaxData.RestrictInputForDouble(caseFee);

			// setting up case fee calculation
			string funcCall = string.Format("calculateCaseFee(GBI('{0}'), GBI('{1}'), GBI('{2}'))", billableTime.ClientID, billingRate.ClientID, caseFee.ClientID);
			billableTime.Attributes.Add("onblur", funcCall);
			billingRate.Attributes.Add("onblur", funcCall);

			if (!IsPostBack)
			{
				// initial setup of article data
				EnableArticleData();
			
				// initial setup for actions
				EnableActionCheckboxes(true);
			}
		}

		/// <summary>
		/// With true, checkbox 1 is enabled only when the case has an owner, and checkbox 2 is
		/// always enabled; both are found by fixed element ids. With false, items 1 and 2 are
		/// disabled and unchecked. On first load, item 0 is checked when the case is assigned to
		/// someone other than the current user, and item 1 when the owner is someone else.
		/// OkButton_Click passes items 0 and 1 to Resolve.
		/// </summary>
		private void EnableActionCheckboxes(bool bEnable)
		{
			// if not enabled, we want to disable all and unselect all
			if (bEnable)
			{
				string s;
				// first value always assigned to
				if (currentCase.CaseOwner.Value == "")
					s = "chk = document.getElementById('actionsList_1'); chk.disabled = true;";
				else
					s = "chk = document.getElementById('actionsList_1'); chk.disabled = false;";

				AddScript(s);

				// second value is always case-owner
				s = "chk = document.getElementById('actionsList_2'); chk.disabled = false;";
				AddScript(s);
			}
			else
			{
				EnableChkListItem(actionsList, 1, false);
				EnableChkListItem(actionsList, 2, false);

				actionsList.Items[1].Selected = false;
				actionsList.Items[2].Selected = false;
			}

			// first actions checked ("Reset Assigned To...") depends on $case.AssignedTo <> maxAppMember.GetKey
			// second actions checked ("Send E-Mail...") depends on $case.CaseOwner <> maxAppMember.GetKey
			if (!this.IsPostBack)
			{
				actionsList.Items[0].Selected = (currentCase.AssignedTo.Value != CurrentUser.Key);
				actionsList.Items[1].Selected = (currentCase.CaseOwner.Value != CurrentUser.Key);
			}
		}

		/// <summary>
		/// Calls the client-side functions by name. The article buttons are re-enabled only for
		/// users with the knowledge-base read or approver right.
		/// </summary>
		private void EnableArticleNumber(bool bEnable)
		{
			if (bEnable)
			{
				string s = "enableArticleNumber();";
				AddScript(s);
				if (CurrentUser.Rights.KnowledgeBaseRead.Value || CurrentUser.Rights.KnowledgeBaseApprover.Value)
				{
					s = "articleButtonsDisable(false);";
					AddScript(s);
				}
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
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The handlers are attached before base.OnInit, so they are in place when postback
			// events are raised.
			OkButton.Click += new System.EventHandler(OkButton_Click);
			useArticle.CheckedChanged += new System.EventHandler(useArticle_CheckedChanged);
			createDraftArticle.CheckedChanged += new System.EventHandler(createDraftArticle_CheckedChanged);
			actionsList.SelectedIndexChanged += new System.EventHandler(actionsList_SelectedIndexChanged);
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

		/// <summary>
		/// fieldName is updated before each parse, so the alert names the first field that fails.
		/// For example, a fee of "12x" reports "Fee" and stops before the rate is read.
		/// double.Parse uses the request thread's culture.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// first of, make sure numerics are sane
			double fee = 0d;
			double rate = 0d;
			double time = 0d;
			string fieldName = "unknown";

			try
			{
				fieldName = "Fee";
				fee = double.Parse(caseFee.Text);
				fieldName = "Billing rate";
				rate = double.Parse(billingRate.Text);
				fieldName = "Billable time";
				time = double.Parse(billableTime.Text);
			}
			catch (Exception)
			{
				SessionVars.Alert(this, string.Format("Cannot recognize entered {0} value. Please enter a valid value.", fieldName));
				return;
			}

			try 
			{
				// The rights check runs again here because LoadSettings only schedules a close
				// script and does not stop the request.
				if (!CurrentUser.Rights.CustomerServiceModify.Value)
				{
					SessionVars.Alert(this, "You do not have rights to modify cases. Please contact administrator.");
					return;
				}

				// Both dropdown values must be integer strings; a parse failure falls into the
				// catch below and is shown as a resolve error.
				int statusValue = int.Parse(statusList.SelectedValue);
				int feeType = int.Parse(billingType.SelectedItem.Value);

				CSCaseAccess access = abMaster.CreateCSCaseAccess(LoginString);
				access.SetObjectCulture(MaxData.GetPortalCultureString(this));

				access.Resolve(currentCase, statusValue, CurrentUser.Key, feeType, fee, rate, time,
							   articleNumber.Text, resolutionDetails.Text, createDraftArticle.Checked, actionsList.Items[0].Selected, actionsList.Items[1].Selected, false);

				// need to save the resolution details to a Note...
				access.SetSolutionNote(currentCase, resolutionDetails.Text);

				// The opener gets "1" only after both calls succeed. Any exception shows its
				// message and leaves the dialog open.
				AddScript("window.returnValue=\"1\"; window.close(); ");
			}
			catch (Exception ex)
			{
				SessionVars.Alert(this, "Cannot resolve/abandon the case: " + ex.Message);
			}
		}

		/// <summary>
		/// The literal script is appended to the page's controls, after the form, so the elements
		/// it references have already been rendered when it runs.
		/// </summary>
		private void AddScript(string script)
		{
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
		}

		/// <summary>
		/// Checking "use article" disables and clears "create draft article";
		/// createDraftArticle_CheckedChanged does the reverse.
		/// </summary>
		private void useArticle_CheckedChanged(object sender, EventArgs e)
		{
			EnableArticleNumber(useArticle.Checked);
			createDraftArticle.Enabled = !useArticle.Checked;
			if (!createDraftArticle.Enabled)
				createDraftArticle.Checked = false;
		}

		private void createDraftArticle_CheckedChanged(object sender, EventArgs e)
		{
			useArticle.Enabled = !createDraftArticle.Checked;
			if (!useArticle.Enabled)
				useArticle.Checked = false;
			
			EnableArticleNumber(useArticle.Checked);
		}

		/// <summary>
		/// Builds the element id from the list's ClientID and the index; for example, actionsList
		/// with index 1 gives "actionsList_1". doEnable false writes "disabled = true".
		/// </summary>
		private void EnableChkListItem(CheckBoxList chkList, int index, bool doEnable)
		{
			string script = string.Format("document.getElementById('{0}_{1}').disabled = {2};",
				chkList.ClientID, index.ToString(), (!doEnable).ToString().ToLower());

			AddScript(script);
		}

		/// <summary>
		/// SetArticleTitle runs first because it may tick useArticle, and the lines below read that
		/// box. The Details button is enabled for an approver even without an article number.
		/// </summary>
		private void EnableArticleData()
		{
			SetArticleTitle();

			useArticle.Enabled = !createDraftArticle.Checked;

			BrowseButton.Enabled = useArticle.Checked && 
				(CurrentUser.Rights.KnowledgeBaseRead.Value || CurrentUser.Rights.KnowledgeBaseApprover.Value);

			DetailsButton.Enabled = ((articleNumber.Text.Trim() != "" && CurrentUser.Rights.KnowledgeBaseRead.Value) ||
				CurrentUser.Rights.KnowledgeBaseApprover.Value);

			articleNumber.Enabled = useArticle.Checked;

			// Gives "toolbar_entry_white_disabled" when no article is used, and
			// "toolbar_entry_white" otherwise.
			articleNumber.CssClass = "toolbar_entry_white" + 
									 (!useArticle.Checked ? "_disabled" : "");

			articleTitle.Enabled = useArticle.Checked;
		}

		/// <summary>
		/// Indexes attachmentsList by the same positions as actionsList, so attachmentsList needs
		/// at least as many items. Each unselected action disables and unchecks its matching
		/// attachment.
		/// </summary>
		private void EnableAttachments()
		{
			for (int idx = 0; idx < actionsList.Items.Count; idx++)
			{
				EnableChkListItem(attachmentsList, idx, actionsList.Items[idx].Selected);
				if (!actionsList.Items[idx].Selected)
					attachmentsList.Items[idx].Selected = false;
			}
		}

		private void actionsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableAttachments();
		}

		/// <summary>
		/// The selected key is read from the session once and then removed. Lookup errors are
		/// swallowed and leave the article fields unchanged.
		/// </summary>
		private void BrowseButton_Click(object sender, System.EventArgs e)
		{
			// reload the article number/title
			if (Session["__foundKB"] != null)
			{
				string findID = Session["__foundKB"] as string;
				Session.Remove("__foundKB");

				ArticleList found = null;
				try
				{
					found = artAccess.ReadList( Search.KEY(findID), 1 );
				}
				catch {}

				if (found != null && found.Count > 0)
				{
					Article art = found[0];

					articleNumber.Text = art.ArticleNumber.Value;
					articleTitle.Text = Server.HtmlEncode(art.Name.Value);
				}
			}

			EnableArticleData();
		}

		/// <summary>
		/// An empty key from SetArticleTitle means no article matched, so no details window is
		/// opened.
		/// </summary>
		private void DetailsButton_Click(object sender, System.EventArgs e)
		{
			string key_found = "";
			if ((key_found = SetArticleTitle()) != "")
			{
				string urlString = string.Format("\"../KBase/contentArticleInfo.aspx?mode=edit&_key={0}\", window, \"edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:700px;dialogHeight:570px; \"",
					Server.UrlEncode(key_found));

				Controls.Add(new LiteralControl(string.Format(@"<script>
					openModalWindow_Gen({0});
					</script>", urlString)));
			}

			EnableArticleData();
		}

		/// <summary>
		/// On first load the number comes from the case. The number is matched exactly after
		/// trimming. A match fills the HTML-encoded title, ticks "use article" if it was clear, and
		/// returns the article key. No match clears the title and returns "".
		/// </summary>
		private string SetArticleTitle()
		{
			if (!IsPostBack)
				articleNumber.Text = currentCase.ArticleNumber.Value;

			ArticleList found = null;
			try
			{
				found = artAccess.ReadList( Search.EQ( "ArticleNumber", articleNumber.Text.Trim()), 1 );
			}
			catch {}

			if (found != null && found.Count > 0)
			{
				Article art = found[0];
				articleTitle.Text = Server.HtmlEncode( art.Name.Value );

				// bonus functionality: if articleTitle is available then automatically select
				// the radio button for the article
				if (!useArticle.Checked)
				{
					useArticle.Checked = true;
					createDraftArticle.Checked = false;
					createDraftArticle.Enabled = false;
					EnableArticleNumber(true);
				}

				// also: give back a value to indicate that article was found
				return art.Key;
			}

			// clear the title if not found
			articleTitle.Text = "";
			return "";
		}
	}
}
