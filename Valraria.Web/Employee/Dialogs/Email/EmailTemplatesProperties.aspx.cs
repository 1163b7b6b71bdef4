/*
 * Runs the dialog for adding or editing an email template's name, description and owner. Page_Load
 * calls DoGeneralSettingsOnLoad on every request: it builds data access objects from session
 * state, registers client scripts that validate the form and copy hidden values from the opener
 * window, and reads the mode and key from the query string. PopulateForm is called only on the
 * first request. OkButton_Click first checks that the name is unique among templates of the same
 * type, then inserts or updates the template and closes the window with its key.
 * SetInterfaceStrings runs earlier, in OnInit, and needs the string resource manager already held
 * in session.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Valraria.Data;
using Valraria.Employee.StaticClasses;
namespace Valraria.Employee.Dialogs.Email
{
	/// <summary>
	/// Summary description for EmailTemplatesProperties.
	/// </summary>
	public partial class EmailTemplatesProperties : System.Web.UI.Page, IRequiresSessionState
	{
		private const int maxRecords = 0;
		private const int OPTIONLIST_OWNER_SPECIAL = 82066;
		#region Page Controls

		/// <summary>
		/// Set by the client function copySelectedValues from the opener's element with the same
		/// id, just before the form posts back.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		/// <summary>
		/// Filled at startup from the opener's hidContent element; on add, its value becomes the
		/// template text.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidContent;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList ddlOwner;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label labelFullAccess;
		protected System.Web.UI.WebControls.DropDownList fieldFullAccess;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.Label labelReadAccess;
		protected System.Web.UI.WebControls.DropDownList fieldReadAccess;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Table Table9;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table Table2;
		#endregion

		#region Data Members
		
		
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringWait = "";
		protected string interfaceStringFavListDetails = "";
		protected string interfaceStringName = "";
		protected string interfaceStringDescription = "";
		protected string interfaceStringOwner = "";
		protected string interfaceStringFullAccess = "";
		protected string interfaceStringReadAccess = "";
		private AddressBookMaster addressBookMaster;
		private DocumentAccess oDocumentAccess;
		private OptionAccess oOptionAccess;
		private Valraria.Data.UserAccess userAccess;
		private GroupAccess groupAccess;
		private string m_sMode;
		private string m_sKey = "";
		/// <summary>
		/// Set to 1 when the key carries the READ prefix; the same branch disables the editable
		/// controls.
		/// </summary>
		private int readOnlyMode;
		private OptionList optList;
		private OptionList optReadList;
		/// <summary>
		/// Comes from the query string; it filters which template list is read, and on add "TEXT"
		/// in any case gives ".txt" and any other value ".html".
		/// </summary>
		private string templateType;
		#endregion

		new protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		new protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		private void SetInterfaceStrings()
		{
			// This runs from OnInit outside any try, so a missing session entry throws instead of
			// closing the dialog.
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "");
			interfaceStringWait = m_StrResMgr.GetString(-1, "");
			interfaceStringFavListDetails = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_DETAILS");
			interfaceStringName = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_NAME");
			interfaceStringDescription = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_DESCRIPTION");
			interfaceStringOwner = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_OWNER");
			interfaceStringFullAccess = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_FULL_ACCESS");
			interfaceStringReadAccess = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_READ_ACCESS");

			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// DataBind evaluates the page's binding expressions, so the interfaceString fields
			// must be assigned before this call.
			this.DataBind();
			return;
		}

		#region Event Handling
		//This method handles any general setup which only has to be done once
		//on Page_Load. Subsequent loads should default out.
		private bool DoGeneralSettingsOnLoad()
		{
			// A setup failure lands in the outer catches: UnauthorizedAccessException closes the
			// dialog with "sessionexpired", any other exception with "exception", and returning
			// false keeps Page_Load from populating the form.
			try
			{
				string loginString = Session["loginString"].ToString();
				addressBookMaster = (AddressBookMaster) Session["maxAb"];

				oDocumentAccess = addressBookMaster.CreateDocumentAccess(loginString);
				oOptionAccess = addressBookMaster.CreateOptionAccess(loginString);
				// Seeds the option access with the cached user list and stores the list back, so
				// later requests in the session reuse it.
				oOptionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
				Session["__optionAccessUserCache"]=oOptionAccess.GetSortedUserList();
				userAccess = addressBookMaster.CreateUserAccess(loginString);
				groupAccess = addressBookMaster.CreateGroupAccess(loginString);

				//Set up images path and setup interface strings
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				//This is needed for the Ok button to be able to submit the form.
				string sScript = "<script language=\"JavaScript\">\r\n\t\t\t\t\t" +
					"function allowPostback(v) {\r\n\t\t\t\t\t\t" +
					"if (!v && document.all)\r\n\t\t\t\t\t\t\tevent.returnValue = false;\r\n\t\t\t\t\t\t" +
					"return v;\r\n\t\t\t\t\t}\r\n\t\t\t\t\t" +
					"</script>";
				// Startup scripts are emitted only for the request that registers them, so they
				// are registered again on every load, including postbacks.
				RegisterStartupScript("allowPostback",sScript);

				//This is needed for the selected values to call back and get populated.
				sScript = "<script language=\"JavaScript\">\r\n\t\t\t\t\t" +
					"function copySelectedValues() {\r\n\t\t\t\t\t\t" +
					"var callee = dialogArguments;\r\n\t\t\t\t\t\t" +
					"var myhidden = callee.document.getElementById('hidSelectedValues').value;\r\n\t\t\t\t\t\t" +
					"document.getElementById('hidSelectedValues').value = myhidden;\r\n\t\t\t\t\t}\r\n\t\t\t\t\t" +
					"</script>";
				RegisterStartupScript("selectedValues", sScript);

				RegisterStartupScript("checkForMandatoryName","<script language=\"JavaScript\">" +
					"function checkForMandatoryName()" +
					"{" +
						"bOk = false; " +
						"if ('' == document.getElementById('txtName').value)" +
							"{alert('The Name field is mandatory for an Email Template.');} " +
						"else " +
							"{bOk = true;} " +
						"return bOk;" +
					"}" +
					"</script>");

				RegisterStartupScript("checkForDescriptionCharacterCount","<script language=\"JavaScript\">" +
					"function checkForDescriptionCharacterCount()" +
					"{" +
						"bOk = false; " +
						"if (2047 < document.getElementById('txtDescription').value.length)" +
							"{alert('The Description field cannot have a length greater than 2047 characters.');} " +
						"else " +
							"{bOk = true;} " +
						"return bOk;" +
					"}" +
					"</script>");

				// Shows the wait message, copies the selected values, then runs both checks; if
				// either fails the message is hidden and allowPostback(false) cancels the submit
				// through event.returnValue where document.all exists.
				RegisterStartupScript("onOkButton","<script language=\"JavaScript\">" +
					"function onOkButton()" +
					"{" +
						"showWaitMessage('Please wait...'); " +
						"bOk = false; " +
						"copySelectedValues(); " +
						"if (checkForMandatoryName() && checkForDescriptionCharacterCount())" +
							"{bOk = true;} " +
						"else " +
							"{unShowWaitMessage();} " +
						"return allowPostback(bOk);" +
					"}" +
					"</script>");

				string sOKClientClick = "onOkButton();";
				string sCancelClientClick = "window.close(); return false;";

				OkButton.Attributes.Add("onclick", sOKClientClick);
				CancelButton.Attributes.Add("onclick", sCancelClientClick);

				//Mode
				m_sMode = "";
				m_sKey = "";
				try
				{
					// If mode is absent, ToString throws, the catch leaves m_sMode empty and the
					// LoadContent script is not registered; an empty mode later sends
					// OkButton_Click down the update branch.
					m_sMode = Request.QueryString["mode"].ToString();
					templateType = Request.QueryString["templateType"];
					string sLoadContent = "var callee = window.parent.dialogArguments; " +
						"document.getElementById('hidContent').value = callee.document.getElementById('hidContent').value;";
					RegisterStartupScript("LoadContent", SessionVars.ScriptEnclose(sLoadContent));	
				}
				catch(Exception)
				{ 
					//Just let it go.
				}
				//Read only?
				//Key
				try
				{
					// "&plus;" is turned back into "+". For example, "READ123" makes the dialog
					// read-only with key "123", "FULL123" and "NOAC123" give "123" alone, and any
					// other key is kept whole; a missing key throws and leaves m_sKey empty.
					m_sKey = Server.UrlDecode(Request.QueryString["key"].ToString()).Replace("&plus;", "+");

					if (m_sKey.IndexOf("READ") == 0)
					{
						readOnlyMode = 1;
						txtName.Enabled = false;
						txtDescription.Enabled = false;
						fieldFullAccess.Enabled = false;
						fieldReadAccess.Enabled = false;
						m_sKey = m_sKey.Substring(4, (m_sKey.Length - 4));
					}
					else if ((m_sKey.IndexOf("FULL") == 0) || (m_sKey.IndexOf("NOAC") == 0))
					{
						m_sKey = m_sKey.Substring(4, (m_sKey.Length - 4));
					}
				}
				catch(Exception)
				{ 
					//Just let it go.
				}
			}
			catch(UnauthorizedAccessException)
			{
				JavaScript.CloseWindow((System.Web.UI.Page) this, "sessionexpired");
				return false;
			}		
			catch(Exception)
			{
				JavaScript.CloseWindow((System.Web.UI.Page) this, "exception");
				return false;
			}
			return true;
		}

		protected override void OnInit(EventArgs e)
		{
			// The interface strings and button texts are set before InitializeComponent and before
			// the base class runs its Init.
			SetInterfaceStrings();
			InitializeComponent();
			OkButton.Click += new EventHandler(OkButton_Click);
			CancelButton.Click += new EventHandler(CancelButton_Click);
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
		}
		#endregion

		#region Page Load and Render Methods

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Setup is repeated on every request because the access objects and parsed query
			// values are instance fields that do not survive a postback.
			if (DoGeneralSettingsOnLoad())
			{
				if(!IsPostBack)
				{
					PopulateForm();
				}
			}
		}
		#endregion

		/// <summary>
		/// An empty name fails without an alert. Otherwise the trimmed name is compared, with
		/// culture- and case-sensitive CompareTo, against each trimmed template description; only a
		/// match under a different key fails. For example, an existing "Welcome " with key "A"
		/// passes while key "A" is being edited, but fails on add, where m_sKey is empty.
		/// </summary>
		private bool CheckName()
		{
			if (txtName.Text.Length < 1)
				return false;
			TemplateDocumentList tdList = oDocumentAccess.ReadTemplateDocumentList(templateType, 0);

			foreach (TemplateDocument td in tdList)
				if(((txtName.Text.Trim()).CompareTo(td.Description.Value.Trim()) == 0) && (td.Key != m_sKey))
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_EXP_EMAIL_TEMPLATE_NAME_EXISTS"));
					return false;
				}
			return true;
		}
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if (CheckName())
			{
				// Only the exact mode "ADD" inserts; any other mode, including empty, updates the
				// template whose key equals m_sKey.
				if (m_sMode.CompareTo("ADD") == 0)
				{
					Valraria.Data.TemplateDocument td = new Valraria.Data.TemplateDocument();
					// Field labels are taken from the address book key held in session.
					td.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

					//Name, Description, owners and content
					td.Description.Value = txtName.Text;
					td.LongDescription.Value = txtDescription.Text;
					td.TemplateText.Value = hidContent.Value;
					if (templateType.ToUpper() == "TEXT")
						td.TemplateType.Value = ".txt";
					else
						td.TemplateType.Value = ".html";
					td.Owner.Value = ddlOwner.SelectedValue.ToString();

					string physicalPath = Request.PhysicalApplicationPath;
					oDocumentAccess.InsertTemplateDocument(td, physicalPath);
					//Add it to the Session so that it can be selected in the template view later.
					Session["NewlyAddedEmailTemplateKey"] = td.Key;

					JavaScript.CloseWindow((System.Web.UI.Page) this, td.Key);
				}
				else
				{
					// The list is read again to find the stored template by key; if no key
					// matches, nothing is saved and the window stays open. Template text is not
					// changed on this path.
					TemplateDocumentList tdList = oDocumentAccess.ReadTemplateDocumentList(templateType, 0);
					foreach (TemplateDocument td in tdList)
					{
						if (td.Key.CompareTo(m_sKey) == 0)
						{
							//Name, Description, owners
							if (0 < txtName.Text.Length)
								td.Description.Value = txtName.Text;
							td.LongDescription.Value = txtDescription.Text;
							td.Owner.Value = ddlOwner.SelectedValue.ToString();

							string physicalPath = Request.PhysicalApplicationPath;
							oDocumentAccess.UpdateTemplateDocument(td, physicalPath);

							JavaScript.CloseWindow((System.Web.UI.Page) this, td.Key);

							break;
						}
					}
				}
			}
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Uses the field's label when a field is given and always appends a colon, so a null field
		/// leaves the label's current text plus ":".
		/// </summary>
		private static void DecorateLabel(Label label, MxField field)
		{
			if (null != label)
			{
				if (null != field)
				{
					label.Text = field.FieldLabel;
				}
				label.Text += ":";
				label.CssClass = "toolbar_text";
			}
		}

		/// <summary>
		/// Binds the options, then selects the item whose text equals textValue. A non-blank value
		/// that is not in the list is added as a new last item and selected; for example, "Smith"
		/// missing from the list is appended and selected. A blank value leaves the default
		/// selection.
		/// </summary>
		private void FillCombo(OptionList optList, DropDownList dropDownList, string textValue)
		{
			MaxData.BindOptionList(dropDownList, optList);

			ListItem li = dropDownList.Items.FindByText(textValue);

			if (null != li)
			{
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(li);
			}
			else if (textValue.Trim() != "")
			{
				dropDownList.Items.Add(textValue);
				li = dropDownList.Items.FindByText(textValue);
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(li);
			}
		}
	}
}
