/*
 * Renders a read-only, printable view of one support case, chosen by the "key" request value.
 * OnInit loads the localized interface strings from the session's string resource manager and
 * binds them. On the first request Page_Load checks the login, and LoadForm creates the data
 * access objects, reads the case and its user and system UDF definitions, and then runs
 * BasicInfo_View and ResBil_View. Those two fill the labels with HTML-encoded values and with HTML
 * tables built in code. Picking another key field list stores the choice in session and reruns
 * LoadForm, and any exception inside Page_Load's try swaps the print panel for the expired-session
 * panel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.Adapters;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Web;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;
using Valraria.Web.UI;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	/// <summary>
	/// Class that controls the print preview of the Case Details dialog.
	/// </summary>
	public class CSPrintView : Valraria.Employee.MaxData, IRequiresSessionState
	{
		/// <summary>
		/// Made visible only by Page_Load's catch block, at the same moment printViewPanel is
		/// hidden.
		/// </summary>
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected System.Web.UI.WebControls.Label labelCompany;
		protected System.Web.UI.WebControls.Label fieldCompany;
		protected System.Web.UI.WebControls.Label labelContact;
		protected System.Web.UI.WebControls.Label fieldContact;
		protected System.Web.UI.WebControls.Label labelNumber;
		protected System.Web.UI.WebControls.Label fieldNumber;
		protected System.Web.UI.WebControls.Label labelElapsedTime;
		protected System.Web.UI.WebControls.Label fieldElapsedTime;
		protected System.Web.UI.WebControls.Label labelProduct;
		protected System.Web.UI.WebControls.Label fieldProduct;
		protected System.Web.UI.WebControls.Label labelCategory;
		protected System.Web.UI.WebControls.Label fieldCategory;
		protected System.Web.UI.WebControls.Label labelSubject;
		protected System.Web.UI.WebControls.Label fieldSubject;
		protected System.Web.UI.WebControls.Label labelDescription;
		protected System.Web.UI.WebControls.Label fieldDescription;
		protected System.Web.UI.WebControls.Label lblKeyFieldsLabel;
		/// <summary>
		/// Its SelectedValue picks the key field list that KeyFields_View renders, and its change
		/// handler saves that value in session under "LastSelectedKeyFieldList" so later loads can
		/// restore it.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddKeyFields;
		protected System.Web.UI.WebControls.Label labelKeyFields;
		protected System.Web.UI.WebControls.Label labelCaseDetails;
		protected System.Web.UI.WebControls.Label labelCloseDate;
		protected System.Web.UI.WebControls.Label fieldCloseDate;
		protected System.Web.UI.WebControls.Label labelClosedBy;
		protected System.Web.UI.WebControls.Label fieldClosedBy;
		protected System.Web.UI.WebControls.Label labelNotes;
		protected System.Web.UI.WebControls.Label labelArticleNumber;
		protected System.Web.UI.WebControls.Label fieldArticleNumber;
		protected System.Web.UI.WebControls.Label labelArticleTitle;
		protected System.Web.UI.WebControls.Label fieldArticleTitle;
		protected System.Web.UI.WebControls.Label labelBillingType;
		protected System.Web.UI.WebControls.Label fieldBillingType;
		protected System.Web.UI.WebControls.Label labelBillableTime;
		protected System.Web.UI.WebControls.Label fieldBillableTime;
		protected System.Web.UI.WebControls.Label labelBillingRate;
		protected System.Web.UI.WebControls.Label fieldBillingRate;
		protected System.Web.UI.WebControls.Label labelCaseFee;
		protected System.Web.UI.WebControls.Label fieldCaseFee;
		protected System.Web.UI.WebControls.Panel panelViewBasicInfo;
		protected System.Web.UI.WebControls.Panel printViewPanel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#region StringResourceManagement
		/// <summary>
		/// Taken from session in SetInterfaceStrings during OnInit; BasicInfo_View,
		/// FillKeyFieldDropdown and ResBil_View all read it later, so it must be set before
		/// LoadForm runs.
		/// </summary>
		private StrResourceMgr m_StrResMgr = null;
		/// <summary>
		/// Protected so that binding expressions in the page markup can read these strings once
		/// SetInterfaceStrings has filled them and called DataBind.
		/// </summary>
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";
		protected string interfaceStringPrint = "";
		protected string interfaceStringCaseDescription = "";
		protected System.Web.UI.WebControls.Label lblKeyFields;
		protected string interfaceStringKeyFldFor = "";
		protected string interfaceStringCaseDetails = "";
		protected string interfaceStringCaseClosureInfo = "";
		protected string interfaceStringSolutionNotes = "";
		protected string interfaceStringRelatedKBArt = "";
		protected string interfaceStringBilling = "";
		#endregion
		
		/// <summary>
		/// Both lists are read for the current case in LoadForm; GetUDFValueFromSession searches
		/// udfDefList first and then sysUdfDefList.
		/// </summary>
		private UdfDefinitionList udfDefList;
		private UdfDefinitionList sysUdfDefList;
		private UdfAccess eUdfAccess;
		/// <summary>
		/// Used to turn stored user keys into display names for the owner, assignee and resolver.
		/// </summary>
		private Valraria.Data.UserAccess userAccess;
		private GroupAccess groupAccess;
		private OptionAccess optAccess;
		private CSCaseAccess cscaseAccess;
		/// <summary>
		/// The first record returned by the key search in LoadForm; every view method reads from
		/// it.
		/// </summary>
		private CSCase CurrentCase;
		/// <summary>
		/// Counter appended to each key field cell id and incremented per row, so ids stay distinct
		/// even when two rows share a field name.
		/// </summary>
		private int randomX;

        /// <summary>
        /// Hides the inherited Profile member and returns the context profile typed as
        /// DefaultProfile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Hides the inherited member and returns the context's application instance typed as the
        /// site's global_asax class.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }


		#region StringResourceManagement
		/// <summary>
		/// Initializes interface strings.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Needs the session to hold a StrResourceMgr under this name; every GetString call
			// below goes through it.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			this.interfaceStringDialogTitle = this.m_StrResMgr.GetString(-1, "GEN_CS_PRINT_VIEW_DIALOG_TITLE");
			this.interfaceStringSessionTimeout = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			this.interfaceStringSessionExpired = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			this.interfaceStringExpireReason = this.m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
			this.interfaceStringPrint = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_VIEW_PRINT");
			this.interfaceStringCaseDescription = this.m_StrResMgr.GetString(-1, "GEN_CS_CASE_DESCRIPTION");
			this.interfaceStringKeyFldFor = m_StrResMgr.GetString(-1, "FLD_CS_KEY_FLD_FOR");
			this.interfaceStringCaseDetails = this.m_StrResMgr.GetString(-1, "GEN_CS_CASE_DETAILS");
			this.interfaceStringCaseClosureInfo = this.m_StrResMgr.GetString(-1, "GEN_CS_CASE_CLOSURE_INFO");
			this.interfaceStringSolutionNotes = this.m_StrResMgr.GetString(-1, "GEN_CS_SOLUTION_NOTES");
			this.interfaceStringRelatedKBArt = this.m_StrResMgr.GetString(-1, "GEN_CS_RELATED_KB_ART");
			this.interfaceStringBilling = this.m_StrResMgr.GetString(-1, "GEN_CS_BILLING");
			// Binds the whole page so markup expressions pick up the strings just loaded; no case
			// data exists yet at this point.
			DataBind();
		}
		#endregion

		#region Page Loading and Initialisation
		/// <summary>
		/// Verifies user is logged in, sets interface strings and load's form
		/// </summary>
		/// <param name="sender">System will automatically pass this to the method</param>
		/// <param name="e">System will automatically pass this to the method</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Covers the login check and the whole form load, so a failed read of the case shows
			// the expired-session panel rather than an error page.
			try
			{
				// Check login
				Valraria.Employee.UserAccess.CheckLogin(this);
				// Without a key the page returns early and renders with empty fields.
				if (Request["key"] == null)
					return;
				// Postbacks skip this branch and keep view state; the dropdown's change handler
				// runs after Page_Load and calls LoadForm itself.
				if (!IsPostBack)
				{
					LoadForm();
				}
			}
			catch
			{
				panelExpiredSession.Visible = true;
				printViewPanel.Visible = false;
			}
		}

		/// <summary>
		/// Method called by the Page_Load method that is responsible for
		/// getting the basic information about the Case that the page is loading
		/// about.
		/// </summary>
		private void LoadForm()
		{
			// The connection is opened first, and the access objects below are then created from
			// Master with LoginString.
			OpenDB();

			eUdfAccess = Master.CreateUdfAccess(LoginString);
			eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

			optAccess = Master.CreateOptionAccess(LoginString);
			// Passes in the cached sorted user list (null on the first request) and stores back
			// whatever the access object now holds, so later requests in this session reuse it.
			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

			userAccess = Master.CreateUserAccess(LoginString);
			groupAccess = Master.CreateGroupAccess(LoginString);
			cscaseAccess = Master.CreateCSCaseAccess(LoginString);
			cscaseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

			// Takes the first match of the key search; if nothing matches, the indexer throws and
			// Page_Load's catch handles it.
			CurrentCase = cscaseAccess.ReadList(Search.KEY(Request["key"]))[0];

			DBRead cscaseDB = new DBRead(this, Master, LoginString, "CaseUDFs");
			udfDefList = cscaseDB.GetUdfDefList(CurrentCase.Key, true, true);
			sysUdfDefList = cscaseDB.GetSysUdfDefList(CurrentCase.Key, true, true);

			BasicInfo_View();
			ResBil_View();
		}
		#endregion

		#region Basic Info Tab (Tab5)
		/// <summary>
		/// Feeds the databinding information to basic info data
		/// </summary>
		private void BasicInfo_View()
		{
			labelCompany.Text = CurrentCase.ParentName.FieldLabel + ":";
			fieldCompany.Text = Server.HtmlEncode(CurrentCase.ParentName.Value);
			labelContact.Text = CurrentCase.ContactName.FieldLabel + ":";
			// An empty contact name shows the localized "unassigned" text instead of a blank cell.
			if (CurrentCase.ContactName.Value != "")
				fieldContact.Text = Server.HtmlEncode(CurrentCase.ContactName.Value);
			else
				fieldContact.Text = m_StrResMgr.GetString(-1, "FLD_CS_UNASSIGNED");
			labelNumber.Text = CurrentCase.CaseNumber.FieldLabel + ": ";
			fieldNumber.Text = Server.HtmlEncode(CurrentCase.CaseNumber.Value);
			labelElapsedTime.Text = CurrentCase.ElapsedTime.FieldLabel + ": ";
			fieldElapsedTime.Text = CurrentCase.ElapsedTime.ToFriendlyString(MaxData.GetPortalCultureString(this));

			// Product and category values come from the system UDF list looked up by fixed IDs;
			// only their labels come from CurrentCase.
			MyUdf myProduct = UdfManager.GetMyUdfByID(sysUdfDefList, 60028);

			labelProduct.Text = CurrentCase.Product.FieldLabel + ":";
			fieldProduct.Text = Server.HtmlEncode(myProduct.DisplayValue);

			MyUdf myCategory = UdfManager.GetMyUdfByID(sysUdfDefList, 60025);

			labelCategory.Text = CurrentCase.Category.FieldLabel + ":";
			fieldCategory.Text = Server.HtmlEncode(myCategory.DisplayValue);
			
			labelSubject.Text = CurrentCase.Subject.FieldLabel + ": ";
			fieldSubject.Text = Server.HtmlEncode(CurrentCase.Subject.Value);
			labelDescription.Text = CurrentCase.Description.FieldLabel + ":";
			// Encoding comes before the line break swap, so user text is escaped while the
			// inserted <br> tags survive; reversing the order would show "&lt;br&gt;" literally.
			fieldDescription.Text = Server.HtmlEncode(CurrentCase.Description.Value).Replace("\r\n", "<br>");

			// Must run before KeyFields_View, which reads the Visible flag and SelectedValue that
			// FillKeyFieldDropdown leaves on ddKeyFields.
			FillKeyFieldDropdown();
			KeyFields_View();

			// Each row is "label: value" in two cells, with both parts HTML-encoded before
			// formatting; the finished table is assigned to labelCaseDetails as raw markup.
			string toBuild = "<table width=\"100%\">";
			string template = "<tr><td>{0}:</td><td>{1}</td></tr>";
			toBuild += string.Format(template, Server.HtmlEncode(CurrentCase.Queue.FieldLabel), Server.HtmlEncode(CurrentCase.QueueName.Value));
			toBuild += string.Format(template, Server.HtmlEncode(CurrentCase.Type.FieldLabel), Server.HtmlEncode(CurrentCase.TypeName.Value));
			toBuild += string.Format(template, Server.HtmlEncode(CurrentCase.Reason.FieldLabel), Server.HtmlEncode(CurrentCase.ReasonName.Value));
			toBuild += string.Format(template, Server.HtmlEncode(CurrentCase.Origin.FieldLabel), Server.HtmlEncode(CurrentCase.OriginName.Value));
			toBuild += string.Format(template, Server.HtmlEncode(CurrentCase.DeadlineDate.FieldLabel), Server.HtmlEncode(MaxData.ParseMxDateToLongDate(CurrentCase.DeadlineDate)));
			toBuild += string.Format(template, Server.HtmlEncode(CurrentCase.Status.FieldLabel), Server.HtmlEncode(CurrentCase.StatusName.ToFriendlyString(MaxData.GetPortalCultureString(this))));
			// The owner field's friendly string is treated as a user key and turned into a display
			// name through userAccess; the assignee row does the same.
			toBuild += string.Format(template, Server.HtmlEncode(CurrentCase.CaseOwner.FieldLabel), Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this.Page, userAccess, CurrentCase.CaseOwner.ToFriendlyString(MaxData.GetPortalCultureString(this)))));
			toBuild += string.Format(template, Server.HtmlEncode(CurrentCase.AssignedTo.FieldLabel), Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this.Page, userAccess, CurrentCase.AssignedTo.ToFriendlyString(MaxData.GetPortalCultureString(this)))));
			toBuild += string.Format(template, Server.HtmlEncode(CurrentCase.Priority.FieldLabel), Server.HtmlEncode(CurrentCase.PriorityName.ToFriendlyString(MaxData.GetPortalCultureString(this))));
			toBuild += string.Format(template, Server.HtmlEncode(CurrentCase.Severity.FieldLabel), Server.HtmlEncode(CurrentCase.SeverityName.ToFriendlyString(MaxData.GetPortalCultureString(this))));
			toBuild += "</table>";

			labelCaseDetails.Text = toBuild;
		}
		
		/// <summary>
		/// Fills the dropdown by looking up the set of keyfields associated with
		/// the current set of cases
		/// </summary>
		private void FillKeyFieldDropdown()
		{
			MaxData.BindOptionList(ddKeyFields, cscaseAccess.ReadKeyFieldListList(CurrentCase));
			// Restores the list chosen on an earlier request; if that value is no longer among the
			// bound options, setting SelectedValue throws and the empty catch keeps the default
			// selection.
			if(Session["LastSelectedKeyFieldList"] != null)
			{
				try
				{
					ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as string;
				}
				catch{}
			}
            //Hiding the control if the user logged in but doesn't have a udf read right
            User user = (User)Session["loggedInUser"];
            // The final argument is true when the logged-in user lacks UDF read rights;
            // KeyFields_View later checks ddKeyFields.Visible to decide whether to render
            // anything.
            MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1, "FLD_CS_KEY_FLD_FOR"),lblKeyFieldsLabel,ddKeyFields,!user.Rights.UdfRead.Value);
        }

		/// <summary>
		/// Loads in the key fields for a given key field list and puts all of the values into
		/// the labelKeyFields object for databinding.
		/// </summary>
		private void KeyFields_View()
		{
			// When the dropdown is hidden the key field area is cleared and no list is read.
			if(!ddKeyFields.Visible)
			{
				this.labelKeyFields.Text = "";
				return;
			}

			string toDisplay = "";
			UdfDefinitionList tempList = null;
			UdfAccess udfAccess = Master.CreateUdfAccess(LoginString);
			udfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));

			// Any failure while reading or building leaves labelKeyFields as it was, because the
			// empty catch skips the assignment.
			try
			{
				tempList = udfAccess.ReadKeyFieldList(ddKeyFields.SelectedValue);
				// An empty list produces an empty string, not an empty table.
				if(tempList.Count > 0)
				{
					toDisplay = "<table width=\"100%\">";
					foreach(UdfDefinition keyFieldDef in tempList)
					{
						// The value is encoded here because KeyFieldLine inserts valueToDisplay
						// without encoding it again.
						toDisplay +=  KeyFieldLine(keyFieldDef, Server.HtmlEncode(GetUDFValueFromSession(keyFieldDef)));
					}
					toDisplay += "</table>";
				}
				labelKeyFields.Text = toDisplay;
			}
			catch{}
		}

		/// <summary>
		/// Generates the String that goes inside a key field
		/// </summary>
		/// <param name="def">UdfDefinition object for the keyfield being modified.</param>
		/// <param name="valueToDisplay">String that will go in the value</param>
		/// <returns>HTML that represents the key field</returns>
		private string KeyFieldLine(UdfDefinition def, string valueToDisplay)
		{
			string toReturn = "";
			string columnName = "";

			// A null definition contributes no row.
			if(def == null)
			{
				return "";
			}
			
			columnName = Server.HtmlEncode(def.FieldName) + ":";
			MxField myField = def.Field;
			// For example, field "Serial No" with randomX at 0 gives "kudfviewFldSerial No0", and
			// the counter moves to 1 for the next row.
			string elementID = "kudfviewFld" + def.FieldName + randomX++;
			// Spaces become underscores before encoding, so the example id becomes
			// "kudfviewFldSerial_No0".
			elementID = Server.HtmlEncode(elementID.Replace(" ", "_"));

			toReturn = "<tr><td class=fieldLabel>" + columnName + "</td><td class=fieldValue id=\"" + elementID + "\">" + valueToDisplay + "</td></tr>";
			return toReturn;
		}

		/// <summary>
		/// Gets the value of a key field as it loaded from the session
		/// variables.
		/// </summary>
		/// <param name="udfDef">UdfDefinition object for the desired key field</param>
		/// <returns>Key Field value as a string</returns>
		private string GetUDFValueFromSession(UdfDefinition udfDef)
		{
			// Values come from the definitions loaded for this case, matched by key, with user
			// UDFs searched before system ones; the first match wins, and a match without a field
			// gives an empty string.
			foreach(UdfDefinition uDef in udfDefList)
			{
				if(uDef.Key == udfDef.Key)
				{
					return uDef.Field == null ? "" : uDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
				}
			}
			foreach(UdfDefinition uDef in sysUdfDefList)
			{
				if(uDef.Key == udfDef.Key)
				{
					return uDef.Field == null ? "" : uDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
				}
			}
			// A key found in neither list shows as an empty value.
			return "";
		}
		#endregion

		#region Resolution and Billing Tab (Tab6)
		/// <summary>
		/// Feeds the databinding information to resolution and billing data
		/// </summary>
		private void ResBil_View()
		{
			labelCloseDate.Text = CurrentCase.ResolvedDate.FieldLabel + ":";
			fieldCloseDate.Text = MaxData.ParseMxDateToLongDate(CurrentCase.ResolvedDate);
			labelClosedBy.Text = CurrentCase.ResolvedBy.FieldLabel + ":";
			// ResolvedBy holds a user key, which is turned into a display name before encoding.
			fieldClosedBy.Text = Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this, userAccess, CurrentCase.ResolvedBy.Value));
			// Same order as the description: encode the note, then turn CRLF pairs into <br>.
			labelNotes.Text = Server.HtmlEncode(cscaseAccess.GetSolutionNote(CurrentCase)).Replace("\r\n", "<br>");
			labelArticleNumber.Text = CurrentCase.ArticleNumber.FieldLabel + ":";
			// SetArticleTitle reads this text back as its search term, so this assignment must
			// come before that call.
			fieldArticleNumber.Text = CurrentCase.ArticleNumber.ToFriendlyString(MaxData.GetPortalCultureString(this));
			labelArticleTitle.Text = m_StrResMgr.GetString(-1, "GEN_CS_TITLE");
			string artTempKey = SetArticleTitle();
			labelBillingType.Text = CurrentCase.FeeType.FieldLabel + ":";
			fieldBillingType.Text = CurrentCase.FeeTypeName.ToFriendlyString(MaxData.GetPortalCultureString(this));
			labelBillableTime.Text = CurrentCase.BillableTime.FieldLabel + ":";
			fieldBillableTime.Text = CurrentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
			labelBillingRate.Text = CurrentCase.BillingRate.FieldLabel + ":";
			fieldBillingRate.Text = CurrentCase.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this));
			labelCaseFee.Text = CurrentCase.Fee.FieldLabel + ":";
			fieldCaseFee.Text = CurrentCase.Fee.ToFriendlyString(MaxData.GetPortalCultureString(this));
		}

		/// <summary>
		/// Sets the title of an article given its key:value pair
		/// </summary>
		/// <returns>The key of the article</returns>
		private string SetArticleTitle()
		{
			Valraria.Data.ArticleAccess artAccess = Master.CreateArticleAccess(LoginString);
			ArticleList Articles = null;

			try
			{
				//Load the article
				Articles = artAccess.ReadList(Search.EQ("ArticleNumber", fieldArticleNumber.Text.Trim()), 1);
			}
			catch (MxMaAccessReadException) {}  // no action required

			// With no article, the text already shown is only encoded and the title stays blank;
			// the returned key is an empty string.
			if ((Articles == null) || (Articles.Count == 0))
			{
				fieldArticleNumber.Text = Server.HtmlEncode(fieldArticleNumber.Text);
				fieldArticleTitle.Text = "";
				return "";
			}
			
			Valraria.Data.Article artTemp = (Valraria.Data.Article)Articles[0];
			// Replaces the displayed number with the stored article's own number, encoded.
			fieldArticleNumber.Text = Server.HtmlEncode(((Valraria.Data.Article)Articles[0]).ArticleNumber.Value);
			fieldArticleTitle.Text = Server.HtmlEncode(artTemp.Name.Value);
			return artTemp.Key;
		}
		#endregion

		#region Web Form Designer generated code

		/// <summary>
		/// Strings are loaded and bound first, then the dropdown event is wired, then base OnInit
		/// runs.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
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
			this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);
		}
		#endregion

		/// <summary>
		/// Saves the selection first so that FillKeyFieldDropdown, reached through LoadForm,
		/// restores it. LoadForm then rereads the case and rebuilds every section, and here it runs
		/// outside Page_Load's try/catch.
		/// </summary>
		private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;
			LoadForm();
		}
	}
}
