namespace Valraria.Employee.Dialogs.Campaign
{
	using System;
	using System.Data;
	using Valraria.Data;
	using Valraria.Employee.StaticClasses;
	using Valraria.Administrator;

	public class MessageLibrary : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)base.Context.ApplicationInstance; }
		}		

		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currentKey;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSource;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidNoRetrieveKeys;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidNoModifyKeys;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidEditorDocLoaded;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidOverwriteWarning;
		protected System.Web.UI.WebControls.DataGrid MessageGrid;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Button RetrieveButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.WebControls.Button PropertiesButton;
		protected System.Web.UI.WebControls.Button ModifyButton;
		protected System.Web.UI.WebControls.Button SaveAsButton;
		protected System.Web.UI.WebControls.Button ImportButton;
		protected System.Web.UI.WebControls.Button ExportButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Table Table999;
		protected System.Web.UI.HtmlControls.HtmlForm MsgLibForm;
		protected string interfaceStringDialogTitle = "";
		
		private StrResourceMgr m_StrResMgr;
		private AddressBookMaster addressBookMaster;
		private UserAccess pUserAccess;
		private CampaignAccess pCampaignAccess;
		private User CurrentUser;
		private System.Collections.ArrayList arrList;
		private int r_id;

		/// <summary>
		/// Set all controls in this dialog to display the correct string resource
		/// </summary>
		// Make sure to call SetInterfaceStrings() before databinding the table
		private void SetInterfaceStrings()
		{
			// The resource manager comes from session; if it is missing, this line throws before
			// any button text is set.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];			
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1,"GEN_MESSAGE_LIBRARY_DIALOG_TITLE");
			CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_MESSAGE_LIBRARY_BTN_CANCEL");
			RetrieveButton.Text	= m_StrResMgr.GetString(-1, "GEN_MESSAGE_LIBRARY_BTN_RETRIEVE");
			PropertiesButton.Text = m_StrResMgr.GetString(-1, "GEN_MESSAGE_LIBRARY_BTN_PROPERTIES");
			ModifyButton.Text = m_StrResMgr.GetString(-1, "GEN_MESSAGE_LIBRARY_BTN_MODIFY");
			SaveAsButton.Text = m_StrResMgr.GetString(-1, "GEN_MESSAGE_LIBRARY_BTN_SAVEAS");
			ImportButton.Text = m_StrResMgr.GetString(-1, "GEN_MESSAGE_LIBRARY_BTN_IMPORT");
			ExportButton.Text = m_StrResMgr.GetString(-1, "GEN_MESSAGE_LIBRARY_BTN_EXPORT");
			DeleteButton.Text = m_StrResMgr.GetString(-1, "GEN_MESSAGE_LIBRARY_BTN_DELETE");
			// Binding here evaluates page-level data-binding expressions such as the dialog title,
			// so the title has to be set first.
			this.DataBind();
		}

		// Does necessary settings for various member variables to connect to the data source
		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				// A missing session entry throws here, and the general catch below closes the
				// window with "exception".
				string loginString = Session["loginString"].ToString();
				this.addressBookMaster = (AddressBookMaster)Session["maxAb"];
				this.pCampaignAccess = this.addressBookMaster.CreateCampaignAccess(loginString);
				this.pUserAccess = this.addressBookMaster.CreateUserAccess(loginString);
				this.CurrentUser = (User)Session["loggedInUser"];
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				// Tell all of our data objects what index they should be working with
				this.arrList = new System.Collections.ArrayList();
				// The list holds the user's own key first, followed by the key of every group the
				// user belongs to.
				this.arrList.Add(this.CurrentUser.Key);
				Valraria.Data.GroupList groupList = this.pUserAccess.ReadGroupList(this.CurrentUser);
				foreach (Valraria.Data.Group myGroup in groupList)
				{
					this.arrList.Add(myGroup.Key);
				}
			}
			catch (System.UnauthorizedAccessException)
			{
				// The reason string given to CloseWindow tells the opener why the dialog closed.
				JavaScript.CloseWindow(this, "sessionexpired");
				return false;
			}
			catch (Exception)
			{
				JavaScript.CloseWindow(this, "exception");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Refreshes the email templates datagrid.
		/// </summary>
		/// <param name="bRefresh">True to rebind the data to the grid, False otherwise.</param>
		private void PopulateList(bool bRefresh)
		{
			// Get the list of message templates
			MessageBodyTemplateList templateList = this.pCampaignAccess.ReadMessageBodyTemplateList();

			// Prepare a data table for binding to the email templates datagrid.
			DataTable table = new DataTable("MessageTemplates");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Column2", typeof(string));
			table.Columns.Add("HiddenKey", typeof(string));

			LoadTable(table, templateList);

			LoadGrid(table);
		}

		/// <summary>
		/// The event handler for the Load event
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				string src = "";
				try
				{
					// A missing "src" parameter throws on ToString, so the dialog falls back to
					// grid mode.
					src = Request["src"].ToString();
				}
				catch (Exception)
				{
					src = "grid";
				}

				//Determine if warning about clear document and save document later is shown.
				bool bMessageCleared = false;
				try
				{
					string strMessageCleared = Request["saved"].ToString();
					// Only the exact value "false" turns on the overwrite warning; any other
					// value, or no parameter at all, leaves it off.
					if(strMessageCleared == "false")
					{
						bMessageCleared = true;
					}
				}catch(Exception)
				{
					bMessageCleared = false;
				}
				hidOverwriteWarning.Value = bMessageCleared == true ? "true" : "false"; 

				if (src == "grid")
				{
					this.hidSource.Value = "grid";
				
					// Determine whether the message content has been assigned
					bool bLoadDoc = false;
					try
					{
						// The editor-loaded flag is checked only when the dialog is opened from
						// the grid.
						if (Session["campaignMessageEditorDocLoaded"] != null && "yes" == Session["campaignMessageEditorDocLoaded"].ToString())
						{
							bLoadDoc = true;
						}
					}
					catch (Exception)
					{
						bLoadDoc = false;
					}
					hidEditorDocLoaded.Value = bLoadDoc == true ? "true" : "false";
				}
				else if (src == "activity")
				{
					this.hidSource.Value = "activity";
				}
			}
			// If setup fails the window has already been told to close, so the list and buttons
			// are skipped.
			if (this.DoGeneralSettingsOnLoad())
			{
				this.PopulateList(false);
				this.EnableAndDisableButtons();
			}

			// m_StrResMgr was set in OnInit, so it is usable here even when the setup above fails.
			JSStringBuilder jsStrBuilder = new JSStringBuilder(new string[,] {	{"JSS_MsgDelConfirm","MSG_CONFIRM_DEL_EMAIL_TEMPLATE"}});
			this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsStrBuilder.GetGeneratedString(this.m_StrResMgr,true));

			JavaScript.SetDefaultButton(this, RetrieveButton.ID);
			this.DeleteButton.Attributes["onclick"]		= "return OnDeleteButtonClick()";
			this.SaveAsButton.Attributes["onclick"]		= "return OnSaveButtonClick()";
			this.PropertiesButton.Attributes["onclick"]	= "return OnPropButtonClick()";
			// hidSource is set only on the first request and then read back from posted form data;
			// in grid mode Modify is always disabled, overriding EnableAndDisableButtons.
			if (this.hidSource.Value.CompareTo("grid") == 0)
			{
				this.ModifyButton.Enabled = false;
			}
			else
			{
				this.ModifyButton.Attributes["onclick"]	= "return OnEditButtonClick()";
			}
		}

		/// <summary>
		/// Modifies the state of the buttons depending on existing conditions
		/// </summary>
		private void EnableAndDisableButtons()
		{
			// If no items in the MessageGrid, or no item is selected, disable everything except the
			// close button, save as button, and import button.
			bool bDisable = (0 == MessageGrid.Items.Count);
			// An empty current key disables the selection buttons even when the grid has rows.
			if (this.currentKey.Value.Length == 0)
			{
				bDisable = true;
			}

			this.RetrieveButton.Enabled		= !bDisable;
			this.PropertiesButton.Enabled	= !bDisable;
			this.ModifyButton.Enabled		= !bDisable;
			// Save As follows the same rule as the other selection buttons, despite the comment
			// above.
			this.SaveAsButton.Enabled		= !bDisable;

			// Import and export are not available, so disable both buttons
			this.ImportButton.Enabled		= false;
			this.ExportButton.Enabled		= false;

			this.DeleteButton.Enabled		= !bDisable;
		}

		/// <summary>
		/// Collects the keys of the ETF and DOC templates into a delimited string and places it in
		/// the hidNoModifyKeys and hidNoRetrieveKeys hidden controls, then binds the grid. </summary>
		/// <param name="table">The table to load the grid from</param>
		private void LoadGrid(DataTable table)
		{
			string strFileKey = "";

			foreach (DataRow aRow in table.Rows)
			{
				// Append stuff to strFileKey
				if ( (aRow[1].ToString().CompareTo("ETF") == 0) || (aRow[1].ToString().CompareTo("DOC") == 0))
				{
					strFileKey += "|";
					strFileKey += aRow[2].ToString();
				}
			}
			// The trailing bar closes the list, so every key sits between two bars; two keys give
			// "|k1|k2|", and an empty grid gives "|".
			strFileKey += "|";


			// Add table to the hidden controls for no modification/deletion, which only go live if HTML/TXT
			if(this.hidSource.Value == "grid") 
			{
				// Opened from the grid, ETF and DOC templates may be neither retrieved nor
				// modified.
				this.hidNoRetrieveKeys.Value = strFileKey;
				this.hidNoModifyKeys.Value = strFileKey;
			}
			// Add table to just deletion hidden control since retrieval and modification are okay for activity
			if(this.hidSource.Value == "activity")
			{
				// Opened from an activity, retrieval is allowed for every type, and only
				// modification stays blocked for ETF and DOC.
				this.hidNoRetrieveKeys.Value = "";
				this.hidNoModifyKeys.Value = strFileKey;
			}
			

			// DataBind the data grid with our newly constructed table.
			DataView table2 = new DataView(table);
			this.MessageGrid.DataSource			= table2;
			this.MessageGrid.AllowPaging		= false;

			// The sort goes on the view, so rows display by name while the DataTable keeps the
			// list order.
			table2.Sort							= "Name";
			MessageGrid.Columns[0].HeaderText	= m_StrResMgr.GetString(-1,"GEN_CAM_MESSAGETEMPLATE_COL_NAME");
			MessageGrid.Columns[1].HeaderText	= m_StrResMgr.GetString(-1,"GEN_CAM_MESSAGETEMPLATE_COL_TYPE");
			MessageGrid.Columns[2].HeaderText	= "HiddenKey";
			this.MessageGrid.DataBind();
		}

		/// <summary>
		/// Converst the MessageBodyTemplateList into a DataTable 
		/// </summary>
		/// <param name="table">The table that we will dump information into</param>
		/// <param name="templateList">The MessageBodyTemplateList that contains information about
		/// existing message templates</param>
		private void LoadTable(DataTable table, MessageBodyTemplateList templateList)
		{
			// Walk across each MessageBodyTemplate in the MessageBodyTemplateList, adding its name, file extension
			// and key into the table.
			foreach (MessageBodyTemplate aTemplate in templateList)
			{
				string formattedFileName = this.RemoveExtension(aTemplate.Name.Value);
				// Names longer than 25 characters are cut to 25, trailing spaces trimmed, then
				// "..." added; a 30-character name shows as 25 characters plus "...".
				if (25 < formattedFileName.Length)
				{
					formattedFileName = formattedFileName.Substring(0,25).Trim() + "...";
				}

				// Name and type are HTML-encoded before binding; the key is stored as is and later
				// written into the row's onclick script.
				table.Rows.Add(new object[]{Server.HtmlEncode(formattedFileName),
											Server.HtmlEncode(aTemplate.Extension.Value.Replace(".","").ToUpper()),
											aTemplate.Key});
			}
		}

		/// <summary>
		/// Takes a file and removes it's extension if it has one
		/// </summary>
		/// <param name="s">The file we want to remove the extension from</param>
		/// <returns>The same filename, minus the extension</returns>
		private string RemoveExtension(string s)
		{
			string nameWithoutExtension	= s;
			string inUpperCase			= nameWithoutExtension.ToUpperInvariant();
			if (inUpperCase.EndsWith(".HTML")
				|| inUpperCase.EndsWith(".TXT") 
				|| inUpperCase.EndsWith(".ETF")
				|| inUpperCase.EndsWith(".DOC"))
			{
				// Only the last extension is dropped, and only for HTML, TXT, ETF or DOC in any
				// case; "a.b.txt" becomes "a.b", while "a.pdf" is returned unchanged.
				nameWithoutExtension = nameWithoutExtension.Substring(0, inUpperCase.LastIndexOf("."));
			}
			return nameWithoutExtension;
		}
	
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//Interface strings can only occur in OnInit, even before InitializeComponent
			SetInterfaceStrings();
			
			InitializeComponent();

			RetrieveButton.Click += new System.EventHandler(this.RetrieveButton_Click);
			CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			SaveAsButton.Click += new System.EventHandler(this.SaveAsButton_Click);
			PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
			DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.MessageGrid.SelectedIndexChanged += new System.EventHandler(this.MessageGrid_SelectedIndexChanged);
			this.MessageGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.MessageGrid_ItemDataBound);
			base.OnInit(e);
		}

		/// <summary>
		/// Add the OnClick event the item
		/// </summary>
		private void MessageGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) 
		{
			// Cell index 2 is the HiddenKey column; the label lblHiddenKey inside it carries the
			// template key that the client-side selectEntry call receives.
			const int INDEX = 2;
			System.Web.UI.WebControls.TableCell cell = (System.Web.UI.WebControls.TableCell)e.Item.Controls[INDEX];
			if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				string cgtKey	= ((System.Web.UI.WebControls.Label)e.Item.Controls[INDEX].FindControl("lblHiddenKey")).Text;
				string rowId	= "row"+this.r_id;
				string funcStr	= String.Format("selectEntry('{0}', {1})", cgtKey, this.r_id);
				System.Web.UI.WebControls.TableRow r = (System.Web.UI.WebControls.TableRow)cell.Parent;
				r.ID = rowId;
				r.Attributes.Add("onclick", funcStr);
				r.Style.Add("cursor", "hand");

				// On first display nothing is selected yet, so the first bound data row becomes
				// the current key and is highlighted as the default selection.
				if (this.currentKey.Value.Length == 0)
				{
					this.currentKey.Value = cgtKey;
				}
				
				//Set the default selection
				if (this.currentKey.Value.CompareTo(cgtKey) == 0)
				{
					r.Style.Add("background-color", "#dce1ff");
					// Tells the client script which row index is highlighted, so a later click can
					// clear that row's colour.
					Controls.Add(new System.Web.UI.LiteralControl("<script>prevSelectedRow = "+ r_id.ToString()+ ";</script>" ));					
				} 
				// r_id only advances for data rows, so the "rowN" IDs and the indexes passed to
				// selectEntry count from 0 over items alone, skipping the header and footer.
				this.r_id++;
			}
		}

		private void RetrieveButton_Click(object sender, System.EventArgs e)
		{
			// Pass across the key for this item
			JavaScript.CloseWindow(this, this.currentKey.Value);
		}
		private void InitializeComponent()
		{
		}
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			JavaScript.CloseWindow(this, "canceled");
		}
		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			this.PopulateList(true);
			this.EnableAndDisableButtons();
		}
		private void SaveAsButton_Click(object sender, System.EventArgs e)
		{
			this.PopulateList(true);
			this.EnableAndDisableButtons();
		}
		private void PropertiesButton_Click(object sender, System.EventArgs e)
		{
			this.PopulateList(true);
			this.EnableAndDisableButtons();
		}
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			string cgtKey = this.currentKey.Value;
			// The key is cleared before rebinding so ItemDataBound selects the first remaining row
			// instead of the deleted one.
			this.currentKey.Value = "";

			// An empty key skips both the delete call and the refresh.
			if (0 < cgtKey.Length)
			{
				this.pCampaignAccess.DeleteMessageBodyTemplate(cgtKey);
				this.PopulateList(true);
				this.EnableAndDisableButtons();
			}
		}
		private void MessageGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.PopulateList(true);
		}
		#endregion
	}
}
