/*
 * Runs a modal dialog that lists the stored email templates of one type, taken from the
 * templateType query value, and lets the user add, edit properties of, save, delete or retrieve
 * them. OnInit loads interface strings from the session resource manager and wires the button
 * events. Page_Load then builds the data-access objects from the session, registers the client
 * scripts and, on first load only, fills the list box, the description and the button states. On
 * postbacks the list comes back from view state until a button handler rebuilds it with
 * PopulateList(true). Save writes the content copied from the opener's hidContent into the
 * selected template, and Retrieve closes the dialog, handing the template text back to the opener.
 */
namespace Valraria.Employee.Dialogs.Email
{
	using System;
	using System.Collections;
	using Valraria.Data;
	using Valraria.Employee.Comparers;
	using Valraria.Employee.StaticClasses;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	
	public class EmailTemplates : Page, IRequiresSessionState
	{
		/// <summary>
		/// Passed as the second argument of ReadTemplateDocumentList in GetEmailTemplateByKey;
		/// PopulateList passes the same literal 0, so both reads request the list the same way.
		/// </summary>
		private const int maxRecords = 0;
		/// <summary>
		/// Assigned in SetInterfaceStrings during OnInit and read again in DoGeneralSettingsOnLoad,
		/// so OnInit must run before Page_Load for the dialog titles and client messages to
		/// resolve.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;

		#region Data Members

		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		/// <summary>
		/// Set to 'true' or 'false' by the Retrieve button's client confirm; RetrieveButton_Click
		/// acts only on 'true'.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidRetrieveTemplate;
		/// <summary>
		/// Filled at startup from the opener window's hidContent, and SaveButton_Click stores its
		/// value as the template text.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidContent;

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ListBox EmailTemplateBox;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.CheckBox ckRetrieve;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Table Table8;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button SaveButton;
		protected System.Web.UI.WebControls.Button RetrieveButton;
		protected System.Web.UI.WebControls.Button PropertiesButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Table Table999;
		
		protected string interfaceStringDialogTitle="";
		protected string interfaceStringAvailableEmailTemplates="";
		protected string interfaceStringDescription="";
		protected string interfaceStringWait="";

		protected System.Web.UI.HtmlControls.HtmlForm FavListsForm;
		
		private AddressBookMaster	addressBookMaster; // manages data access, load and store
		private AbEntryAccess		abAccess;
		private DocumentAccess		oDocumentAccess;
		private EmailAccess			emailAccess;
		private ConfigSettingAccess	oCfgAcc;
		private UserAccess			pUserAccess;
		private User				CurrentUser;
		private ArrayList			arrList;
		/// <summary>
		/// Set only by SaveButton_Click on this request's page instance; PopulateList falls back to
		/// it when the previous selection cannot be restored.
		/// </summary>
		private string				NewKey;
		/// <summary>
		/// Comes from the query string on every request and selects which template list is read,
		/// which title is shown and which default template is stored.
		/// </summary>
		private string				templateType;

		#endregion

		/// <summary>
		/// Set UI elements using the resource mgr and defined Interface Terms
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			if (m_StrResMgr == null)
			{ // session gone, Page_Load closes the dialog
				return;
			}
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "");
			interfaceStringAvailableEmailTemplates = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_AVAILABLE");
			ckRetrieve.Text = m_StrResMgr.GetString(-1, "MSG_RETRIEVE_THIS_EMAIL_TEMPLATE");
			interfaceStringDescription = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_DESCRIPTION");
			interfaceStringWait = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_WAIT");
			AddButton.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_ADD_DOT");
			SaveButton.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_DIALOG_SAVE");
			RetrieveButton.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_DIALOG_RETRIEVE");
			PropertiesButton.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_DIALOG_PROPERTY");
			DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL");
			CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
			// Binds the page so that binding expressions pick up the interfaceString fields filled
			// above.
			DataBind();
		}


		/// <summary>
		/// Set up data access and client scripts, false if session invalidated
		/// </summary>
		private bool DoGeneralSettingsOnLoad()
		{


			try
			{
				// A missing session value makes ToString throw; that lands in the general catch
				// below, which closes the dialog with "exception".
				String loginString = Session["loginString"].ToString();

				addressBookMaster	= (AddressBookMaster)Session["maxAb"];
				abAccess			= addressBookMaster.CreateAbEntryAccess(loginString);
				oDocumentAccess		= addressBookMaster.CreateDocumentAccess(loginString);
				emailAccess			= addressBookMaster.CreateEmailAccess(loginString);
				oCfgAcc				= addressBookMaster.CreateConfigSettingAccess(loginString);
				pUserAccess			= addressBookMaster.CreateUserAccess(loginString);
				CurrentUser			= (User)Session["loggedInUser"];

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				templateType = Request.QueryString["templateType"];

				// Copies the opener's hidContent into this dialog's hidContent when the page
				// starts, which is how SaveButton_Click receives the content to store.
				string arg = "var callee = window.dialogArguments; document.getElementById('hidContent').value = callee.document.getElementById('hidContent').value;";
				RegisterStartupScript("LoadContent", SessionVars.ScriptEnclose(arg));

				// Any other value, including a missing query value, gets the HTML title.
				if (templateType == "TEXT")
				{
					JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "GEN_TEXT_EMAIL_TEMPLATE_DIALOG_TITLE"));
				}
				else
				{
					JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "GEN_HTML_EMAIL_TEMPLATE_DIALOG_TITLE"));
				}

				// Collects the current user's key followed by the key of each group that
				// ReadGroupList returns for that user.
				arrList = new ArrayList();
				arrList.Add(CurrentUser.Key);
				GroupList groupList = pUserAccess.ReadGroupList(CurrentUser);
				foreach (Group group in groupList) 
				{
					arrList.Add(group.Key);
				}
			
				// Returns its argument and, where document.all exists, also clears
				// event.returnValue when the argument is false, so a false result cancels the
				// button's postback.
				String PostbackScript = 
					@"<script language=""JavaScript"">
					function allowPostback(v) {
						if (!v && document.all)
							event.returnValue = false;
						return v;
					}
					</script>";
				RegisterStartupScript("allowPostback", PostbackScript);

				// Replaces each '+' with '&plus;' before escape(); the search restarts 6
				// characters on because the replacement is 6 characters long, so "a+b" becomes
				// "a&plus;b" and is then escaped.
				String EncodeKeyForUrl = 
					@"<script language=""JavaScript"">
					function encodeKeyForUrl(key){
						var temp = key;
						var i = temp.indexOf('+');
						while(i > -1)
						{
							temp = temp.replace('+', '&plus;');
							i = temp.indexOf('+', i + 6);
						}
						return escape(temp);
					}
					</script>";

				RegisterStartupScript("encodeKeyForUrl", EncodeKeyForUrl);


				// The Add dialog posts back, and so reaches AddButton_Click, only when it returns
				// something other than 'canceled' or undefined.
				String showAddScript =
					@"<script language=""JavaScript"">
					function showADDDialog() {
						//copySelectedValues();
						result = window.showModalDialog('../Email/EmailTemplatesProperties.aspx?&mode=ADD&templateType=" + HttpUtility.UrlEncode(templateType) + @"', window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:400px; dialogHeight:280px;');		
						return allowPostback(result != 'canceled' && result != undefined);
					}</script>";

				// Passes the list box's raw selected value as the key, encoded through
				// encodeKeyForUrl.
				String showPropertiesScript =
					@"<script language=""JavaScript"">
					function showPROPDialog() {
						key = document.getElementById('EmailTemplateBox').value;
                        //if ((key.indexOf('READ') == 0) || (key.indexOf('FULL') == 0) || (key.indexOf('NOAC') == 0))
                            //key = key.substring(4);
						result = window.showModalDialog('../Email/EmailTemplatesProperties.aspx?&mode=PROP&key=' + encodeKeyForUrl(key) + '&templateType=" + HttpUtility.UrlEncode(templateType) + @"', window, 'edge: Raised;help:no;resizable:0; status:yes; scroll:no; dialogWidth:400px; dialogHeight:280px;');		
						return allowPostback(result != 'canceled' && result != undefined);
					}</script>";

				RegisterStartupScript("showADDDialog", showAddScript);
				RegisterStartupScript("showPROPDialog", showPropertiesScript);



				// New code to handle the JSSTRING
				string[,] stringList = 
				{
					{"JSS_MsgDelConfirm", "MSG_CONFIRM_DEL_EMAIL_TEMPLATE"},
					{"JSS_MsgDelStatus", "GEN_STATUS_DEL_FAV_LIST" },
					{"JSS_MsgSaveConfirm", "MSG_CONFIRM_UPDATE_EMAIL_TEMPLATE"},
					{"JSS_MsgSaveStatus", "MSG_STATUS_SAVE_EMAIL_TEMPLATE"},
					{"JSS_MsgLoadStatus", "MSG_STATUS_LOAD_EMAIL_TEMPLATE"}
				};

				JSStringBuilder stbd = new JSStringBuilder(stringList);

				// Registers the client message strings built from the pairs above, each pairing a
				// client name with a resource key looked up through m_StrResMgr.
				Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__"
						, stbd.GetGeneratedString(m_StrResMgr, true));


				string delHandler	= "javascript: return OnDeleteButtonClick();";
				string saveHandler	= "return OnSaveButtonClick();";
				string addHandler	= "javascript: return showADDDialog();";
				string propHandler	= "javascript: return showPROPDialog();";
				// Only stores the user's answer in hidRetrieveTemplate; the postback happens
				// either way, and the server decides on that value.
				string retrieveHandler = "if (confirm('" + m_StrResMgr.GetString(-1, "MSG_RETRIEVE_EMAIL_TEMPLATE_WARNING") + "')) document.getElementById('hidRetrieveTemplate').value = 'true'; else document.getElementById('hidRetrieveTemplate').value = 'false'";
				string changeHandler = "javascript: return OnTemplateSelectChanged();";

				
				DeleteButton.Attributes.Add("onclick", delHandler);
				SaveButton.Attributes.Add("onclick", saveHandler);
				AddButton.Attributes.Add("onclick", addHandler);
				PropertiesButton.Attributes.Add("onclick", propHandler);
				RetrieveButton.Attributes.Add("onclick", retrieveHandler);
				// The list box click runs OnTemplateSelectChanged on the client.
				EmailTemplateBox.Attributes.Add("onclick", changeHandler);

			}
			catch(System.UnauthorizedAccessException)
			{
				// A failure anywhere above closes the dialog with a status text and returns false,
				// so Page_Load skips filling the list.
				JavaScript.CloseWindow(this, "sessionexpired");
				return false;
			}
			catch(System.Exception)
			{
				JavaScript.CloseWindow(this, "exception");
				return false;
			}

			return true;
		}


		/// <summary>
		/// Rebuilds the list box from storage when bRefresh is true, or on the first load; on other
		/// postbacks it keeps the view-state items untouched.
		/// </summary>
		private void PopulateList(bool bRefresh)
		{
			string prevKey = "";

			if(bRefresh)
			{
				try
				{
					// Remembers the current selection before Items.Clear() wipes it, so it can be
					// restored after the rebuild.
					prevKey = EmailTemplateBox.SelectedValue;
				}
				catch(Exception)
				{ // selectedIndex == -1, this means the last one retrieved was NewKey
					prevKey = NewKey; 
				}
			}

			// Page_Load calls this with false on every request, so a postback returns here and the
			// button handler that follows decides whether to refresh.
			if(IsPostBack && !bRefresh)
			{	// don't use the current favBox selected item
				return;
			}
			
			TemplateDocumentList templateDocList = oDocumentAccess.ReadTemplateDocumentList(templateType, 0);

			templateDocList = SortTemplateDocumentList(templateDocList);

			// don't use databinding to allow for 1.1 attribute tags
			EmailTemplateBox.DataSource = templateDocList;
			// Items are added one by one instead of calling DataBind, even though DataSource is
			// set.
			EmailTemplateBox.Items.Clear();
		
			foreach (TemplateDocument templateDoc in templateDocList)
			{
				string id = templateDoc.Key;
				ListItem item = new ListItem(templateDoc.Description.Value
					, id);

				EmailTemplateBox.Items.Add(item);
			}

			// Setting SelectedValue to a value no longer in the list throws, as after a delete;
			// the catch then tries NewKey instead.
			if(bRefresh && 0	< prevKey.Length)
			{
				try
				{
					EmailTemplateBox.SelectedValue = prevKey;
				}
				catch
				{ // here if refresh due to ADD and SAVE
					EmailTemplateBox.SelectedValue = NewKey; 
				}
			}
			else
			{	
				// With no previous selection, the loop keeps the greatest text that sorts after
				// this run of Z's; if none does, the sentinel stays unchanged and the first item
				// is selected. For example, items "Alpha" and "Beta" both compare lower, so
				// "Alpha" at index 0 is chosen.
				string sortString = 
					"ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
				for (int i=0; i<EmailTemplateBox.Items.Count; i++)
				{
					EmailTemplateBox.Items[i].Selected = false;
					if (0 < EmailTemplateBox.Items[i].Text.CompareTo(sortString))
					{
						sortString = EmailTemplateBox.Items[i].Text;
					}
				}
				if(sortString.CompareTo("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ") != 0)
				{
				    EmailTemplateBox.Items.FindByText(sortString).Selected = true;
				}
				else if(0 < EmailTemplateBox.Items.Count)
				{
					EmailTemplateBox.Items[0].Selected = true;
				}
			}

			// activate/specify CKRetrieve when lbox not empty
			TemplateDocument tempDoc = oCfgAcc.GetDefaultEmailTemplate(CurrentUser.Key, templateType);
			// The retrieve checkbox is enabled only while an item is selected, and checked only
			// when the user's stored default template key equals the raw selected value.
			ckRetrieve.Enabled = (EmailTemplateBox.SelectedIndex > -1);
			ckRetrieve.Checked = (ckRetrieve.Enabled && tempDoc != null && tempDoc.Key == EmailTemplateBox.SelectedValue);
		}

		#region Event Handlers
		/// <summary>
		/// Standard .aspx Page_Load
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The list, description and buttons are set only when the session setup succeeded; the
			// default button is set either way.
			if (DoGeneralSettingsOnLoad())
			{
				PopulateList(false);
				SetDetailsForSelectedEmailTemplate();
				EnableAndDisableButtons();
			}

			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, RetrieveButton.ID);
		}
		#endregion

		private void EnableAndDisableButtons()
		{
			// Add and Close stay enabled on an empty list, so a first template can still be
			// created.
			bool shouldDisable = (((System.Web.UI.WebControls.ListControl)(EmailTemplateBox)).Items.Count == 0);

			SaveButton.Enabled = !shouldDisable;
			RetrieveButton.Enabled = !shouldDisable;
			PropertiesButton.Enabled = !shouldDisable;
			DeleteButton.Enabled = !shouldDisable;
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// retrieve and display text for user interface
			SetInterfaceStrings();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			// Handlers are attached after SetInterfaceStrings and InitializeComponent, and before
			// base.OnInit.
			this.RetrieveButton.Click += new System.EventHandler(this.RetrieveButton_Click);
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			this.PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.EmailTemplateBox.SelectedIndexChanged += new System.EventHandler(this.EmailTemplateBox_SelectedIndexChanged);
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

		/// <summary>
		/// Retrieve button. 
		/// We must convert \r\n to H1a2c3k4I5t to prevent dropping of all new lines
		/// Harmless since \r\n is only whitespace after is converted back to \r\n in javascript
		/// </summary>
		private void RetrieveButton_Click(System.Object sender, System.EventArgs e)
		{
		
			// Nothing happens when the user declined the confirm or nothing is selected, and the
			// dialog stays open.
			if(hidRetrieveTemplate.Value == "true" && EmailTemplateBox.SelectedIndex > -1)
			{
				string content = "";
				// get the selected template
				string key= EmailTemplateBox.SelectedValue;
				// A key starting with READ, FULL or NOAC loses those four characters before the
				// lookup, so "READabc" is looked up as "abc".
				if(key.IndexOf("READ")==0 || key.IndexOf("FULL")==0 || key.IndexOf("NOAC")==0) key = key.Substring(4, key.Length - 4);
				TemplateDocument td = GetEmailTemplateByKey(key);
				if(td != null)
				{

					string tempPath = Request.ApplicationPath;
					// Graphics are downloaded into a folder for this session under the
					// application's Temp folder; the application path is passed alongside.
					string path = Request.PhysicalApplicationPath+"Temp\\"+Session.SessionID;
					content = emailAccess.DownloadEmailTemplateGraphics(td.TemplateText.Value, tempPath, path);
				}

                // The line-break marker is applied before HtmlEncode; when no template matched,
                // content is still empty and the dialog closes with an empty result.
                content = content.Replace("\r\n", "H1a2c3k4I5t");
				JavaScript.CloseWindow(this, Server.HtmlEncode(content));
			}
		}

		/// <summary>
		/// Close button 
		/// </summary>
		private void CloseButton_Click(System.Object sender, System.EventArgs e)
		{	
			JavaScript.CloseWindow(this, "canceled");
		}


		/// <summary>
		/// Converts to Array for sorting and reorders items in TemplateDocumentList
		/// </summary>
		private TemplateDocumentList SortTemplateDocumentList(TemplateDocumentList tdList)
		{
			//We have to cast the TemplateDocumentList to an Array in order for the Array.Sort() to work.
			ArrayList arrList = new ArrayList(tdList);
			// The order comes entirely from TemplateDocumentComparer; the sorted ArrayList is then
			// copied into a new TemplateDocumentList.
			arrList.Sort(new TemplateDocumentComparer());

			//Since TemplateDocumentList can only contain TemplateDocument objects, we can safely cast.
			TemplateDocumentList sortedTDList = new TemplateDocumentList();
			for(int i = 0; i < arrList.Count; i++)
			{
				sortedTDList.Add((TemplateDocument)arrList[i]);
			}

			return sortedTDList;

		}

		/// <summary>
		/// Shows the long description of the selected template, or clears the box when nothing is
		/// selected or the key is not found.
		/// </summary>
		private void SetDetailsForSelectedEmailTemplate()
		{
			string description ="";
			// update description
			if (0 <= EmailTemplateBox.SelectedIndex)
			{
				string selectedKey	= EmailTemplateBox.SelectedValue;
				if(selectedKey.IndexOf("READ")==0 || selectedKey.IndexOf("FULL")==0 || selectedKey.IndexOf("NOAC")==0) selectedKey = selectedKey.Substring(4, selectedKey.Length - 4);
				TemplateDocument templateDoc = GetEmailTemplateByKey(selectedKey);
				if (templateDoc != null)
				{ 
					description = templateDoc.LongDescription.Value;
				}
			}

			txtDescription.Text = description;
		}

		/// <summary>
		/// Rebuilds the list, selects the template the Add dialog created, and clears the retrieve
		/// checkbox because a new template is never the stored default.
		/// </summary>
		private void AddButton_Click(System.Object sender, System.EventArgs e)
		{
			PopulateList(true);
			SelectNewlyAddedEmailTemplate();
			SetDetailsForSelectedEmailTemplate();
			EnableAndDisableButtons();
            ckRetrieve.Checked = false;
		}

		private void SelectNewlyAddedEmailTemplate()
		{
			// Runs only when the session holds the new template's key; the key is removed
			// afterwards so a later refresh does not select it again.
			if(Session["NewlyAddedEmailTemplateKey"] != null)
			{
				EmailTemplateBox.SelectedIndex = -1;
				string id = "";
				int i = 0;
				int itemToSelect = -1;

				foreach(ListItem item in EmailTemplateBox.Items)
				{
					id = item.Value;
					// Prefixes are stripped before comparing with the session key, the same way as
					// in the other handlers.
					if(id.IndexOf("READ")==0 || id.IndexOf("FULL")==0 || id.IndexOf("NOAC")==0) id = id.Substring(4, id.Length - 4);

					if(id ==  (Session["NewlyAddedEmailTemplateKey"] as string))
					{
						itemToSelect = i;
					}
					i++;
				}

				if(itemToSelect > -1)
				{
					EmailTemplateBox.Items[itemToSelect].Selected = true;
				}
				else
				{
					// If the new key is not in the list, the first item is selected instead when
					// the list is not empty.
					if(EmailTemplateBox.Items.Count > 0) EmailTemplateBox.SelectedIndex = 0;
				}

				Session.Remove("NewlyAddedEmailTemplateKey");
			}
		}

		/// <summary>
		/// Save button handler
		/// </summary>
		private void SaveButton_Click(System.Object sender, System.EventArgs e)
		{ // do nothing on empty listbox

			// A template that cannot be found is left unchanged and the list is not refreshed.
			if ( 0 <= EmailTemplateBox.SelectedIndex)
			{ 
				String selectedKey = EmailTemplateBox.SelectedValue;
				if(selectedKey.IndexOf("READ")==0 || selectedKey.IndexOf("FULL")==0 || selectedKey.IndexOf("NOAC")==0) selectedKey = selectedKey.Substring(4, selectedKey.Length - 4);

				TemplateDocument invalTD = GetEmailTemplateByKey(selectedKey);
				if(invalTD != null)
				{
					
					//The full physical path of the application folder on the server is passed to the data layer to save the document to
					string docDirTo = Request.PhysicalApplicationPath;

					// The template text is replaced with the content the dialog copied from the
					// opener at startup.
					invalTD.TemplateText.Value = hidContent.Value;
					oDocumentAccess.UpdateTemplateDocument(invalTD, docDirTo);
					// Records the saved key so PopulateList can select it if the previous
					// selection cannot be restored.
					NewKey = invalTD.Key;
					PopulateList(true);
					SetDetailsForSelectedEmailTemplate();
				}

			}
		}

		private void PropertiesButton_Click(System.Object sender, System.EventArgs e)
		{	
			if ( 0 <= EmailTemplateBox.SelectedIndex)
			{	
				// Only refreshes the list, so changes made in the properties dialog show up with
				// the selection kept.
				PopulateList(true);
			}
		}

		/// <summary>
		/// Delete button
		/// </summary>
		private void DeleteButton_Click(System.Object sender, System.EventArgs e)
		{ 
			if ( 0 <= EmailTemplateBox.SelectedIndex)
			{
				String selectedKey = EmailTemplateBox.SelectedValue;
				if(selectedKey.IndexOf("READ")==0 || selectedKey.IndexOf("FULL")==0 || selectedKey.IndexOf("NOAC")==0) selectedKey = selectedKey.Substring(4, selectedKey.Length - 4);
				// The stripped key is deleted; clearing SelectedValue first means the refresh
				// cannot restore the deleted item.
				oDocumentAccess.DeleteTemplateDocument(selectedKey);
				EmailTemplateBox.SelectedValue = null;
				PopulateList(true);
				SetDetailsForSelectedEmailTemplate();
				EnableAndDisableButtons();
			}
		}

		private void EmailTemplateBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The rebuild keeps the selection but does not update the description or the retrieve
			// checkbox.
			PopulateList(true);
		}

		protected void ckRetrieve_CheckedChanged(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(EmailTemplateBox.SelectedValue))
			{
				// Stores the raw list value, including any prefix, as the default; unchecking
				// stores an empty key for this template type.
				if (ckRetrieve.Checked) oCfgAcc.SetDefaultEmailTemplate(CurrentUser.Key, EmailTemplateBox.SelectedValue, templateType);
				else oCfgAcc.SetDefaultEmailTemplate(CurrentUser.Key, "", templateType);
			}
		}


		/// <summary>
		/// Get the email template for selectedKey
		/// </summary>
		/// <returns>null if not found</returns>
		private TemplateDocument GetEmailTemplateByKey(string selectedKey)
		{
			TemplateDocument retVal = null;

			// Re-reads the whole list for templateType on every call and returns the first
			// document whose key matches exactly.
			TemplateDocumentList tdList = oDocumentAccess.ReadTemplateDocumentList(templateType, maxRecords);
			foreach (TemplateDocument templateDoc in tdList)
			{
				if(templateDoc.Key == selectedKey)
				{
					return templateDoc;
				}
			}
			// Reached only when no key matched, and retVal is still null.
			return retVal;
		}
	}
}
