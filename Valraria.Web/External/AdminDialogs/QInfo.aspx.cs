namespace Valraria.External.AdminDialogs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;

	using System.IO;
	using Valraria.Data;
	using Valraria.Administrator;

	// Quick info
	public class QInfo : System.Web.UI.Page, IRequiresSessionState
	{
		// Action varias
		const string actionNone = "None";
		const string actionAddGroup = "addGroup";
		const string actionDelGroup = "delGroup";
		const string actionEditGroup = "editGroup";
		const string actionAddLink = "addLink";
		const string actionDelLink = "delLink";
		const string actionEditLink = "editLink";


		// Left Menu controls
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden selKey;
		protected System.Web.UI.HtmlControls.HtmlInputHidden linkID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden groupID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden groupName;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currAction;
		protected System.Web.UI.HtmlControls.HtmlInputHidden selTopMenu;
		protected System.Web.UI.HtmlControls.HtmlInputHidden editAction;
		protected System.Web.UI.HtmlControls.HtmlInputHidden leadPos;
		protected System.Web.UI.HtmlControls.HtmlInputHidden curMode;
		protected System.Web.UI.HtmlControls.HtmlInputHidden linkIDlist;

		// Menu controls
		protected System.Web.UI.WebControls.TableCell TopLeftCell;
		protected System.Web.UI.WebControls.TableCell TopMenuCell;
		protected System.Web.UI.WebControls.TableRow TopRow;
		protected System.Web.UI.WebControls.TableCell MenuTableLeftCell;
		protected System.Web.UI.WebControls.Image btnAddLink;
		protected System.Web.UI.WebControls.Image btnDelLink;
		protected System.Web.UI.WebControls.TableCell CornerMenuCell;
		protected System.Web.UI.WebControls.TableRow MenuRow;
		protected System.Web.UI.WebControls.TableCell  GridHeader;
		protected System.Web.UI.WebControls.TableCell LeftMenuCell;
		protected System.Web.UI.WebControls.TableCell Content;
		protected System.Web.UI.WebControls.TableRow MainRow;
		protected System.Web.UI.WebControls.TableCell BottomLeft;
		protected System.Web.UI.WebControls.TableCell BottomRightCell;
		protected System.Web.UI.WebControls.TableRow BottomRow;
		protected System.Web.UI.WebControls.Table MainTable;
		protected System.Data.DataView dataView1;
		protected System.Web.UI.WebControls.DataGrid dgGroups = new DataGrid();

		// Controls for view panel
		protected System.Web.UI.WebControls.Panel panelView;
		protected System.Web.UI.WebControls.ImageButton btnClose;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label chkLabel;
		protected System.Web.UI.WebControls.Label txtLabel;
		protected System.Web.UI.WebControls.Label txtUDFLabel;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.DropDownList cbUDF;
		protected System.Web.UI.WebControls.Image btnSave;
		protected System.Web.UI.WebControls.Image btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel panelEdit;

		// Portal root name
		String PortalRootName;

		// Data view for binding the datagrid with
		private DataView dvView;

		private ConfigSettingAccess oCfgAcc;
		private AddressBookMaster m_Ab;
		private string LoginString;

		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		// The quick info being edited and its access are kept in the administrator's session, where
		// the quick info list (QInfoList) reads them too.
		public static DataSet ds { get { return (DataSet)(HttpContext.Current.Session["_qinfoAdminDS"] ?? (HttpContext.Current.Session["_qinfoAdminDS"] = new DataSet())); } }
		public static QInfoAccess oQInfoAcc { get { return (QInfoAccess)HttpContext.Current.Session["_qinfoAcc"]; } set { HttpContext.Current.Session["_qinfoAcc"] = value; } }
        // Define some members
        private string _groupID="";
        private string _groupName="";
		private Valraria.Data.OptionList oUdfs = null;
		private Valraria.Administrator.StrResourceMgr m_StrMgr;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			//get the ref of session stringResource manager
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			
			pageTitle.InnerText =Server.HtmlDecode( m_StrMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_DIALOG_TITLE"));
			Label1.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_ADD_MODIFY");

			ExternalSessionManagement.CheckAdminLogin(this,"../../PopupTimeOut.aspx");

			ExternalSessionManagement.SetupDialogKeypressEvents(this,"");

			PortalRootName = ExternalSessionManagement.GetFullPageUrl(this,"");

			btnAddLink.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','" + GroupNameArg() + "','addLink','Add')");
			btnAddLink.Style.Add("cursor", "pointer");

			btnDelLink.Attributes.Add("onclick","deleteLinks();");
			btnDelLink.Style.Add("cursor", "pointer");

			btnSave.Style.Add("cursor", "pointer");
			btnCancel.Style.Add("cursor", "pointer");

			LoginString = Session["loginString"].ToString();
			m_Ab = (Valraria.Data.AddressBookMaster)Session["maxAb"];
			oCfgAcc = m_Ab.CreateConfigSettingAccess(LoginString);
	
        
			if(!IsPostBack)
			{
				//Get the UDF names from valraria database
				if(oUdfs == null)
				{
					Valraria.Data.OptionAccess oOptAcc = m_Ab.CreateOptionAccess(LoginString);
					oUdfs = oOptAcc.ReadUdfNames();

					cbUDF.Items.Clear();
					foreach(Option o in oUdfs)
					{
						ListItem mylist = new ListItem(o.DisplayValue,o.FieldValue);
						cbUDF.Items.Add(mylist);
					}
				}

				if (oQInfoAcc == null)
				{
					oQInfoAcc = new QInfoAccess(ds, this);
				}
				LoadLinks();
			}
			DisplayLeftPane();
			DisplayContent();

			// Are there any links in this group?
			// turn of the options for  deleting links and adding new links as appropriate
			foreach (string style_key in btnDelLink.Style.Keys)
			{
				if(style_key.CompareTo("display") ==0)
				{
					btnDelLink.Style.Remove("display");
					break;
				}
			}
			foreach (string style_key in btnAddLink.Style.Keys)
			{
				if(style_key.CompareTo("display") ==0)
				{
					btnAddLink.Style.Remove("display");
					break;
				}
			}

			// Is there a group selected?
			if(groupID.Value.ToString().Length == 0)
			{
				btnDelLink.Style.Add("display", "none");
				btnAddLink.Style.Add("display", "none");
			}
      
			if(0<groupName.Value.ToString().Length)
			{
				GridHeader.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_INNER_TITLE") + " " + m_StrMgr.GetString(-1, "GEN_TXT_FOR") + " " + Server.HtmlEncode(ExternalSessionManagement.DecodeJS(this,groupName.Value.ToString()));
			}
			else
			{
				GridHeader.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_QUICKINFO_INNER_TITLE");
			}
		}



		private void DisplayLeftPane()
		{
			// Create a new table
			System.Web.UI.WebControls.Table newTable;

			// Find the menu table
			TableCell LeftMenuTable = (System.Web.UI.WebControls.TableCell)MainTable.FindControl("LeftMenuCell");

			// Seed the table from the database
			newTable = new Table();
			TableRow row;

			int total_rows = ds.Tables[0].Rows.Count;
			for(int i=0; i<total_rows; i++)
			{ 	
				if(i==0)
				{
					if(!IsPostBack || groupID.Value.ToString().Length == 0)
					{
						_groupID = ds.Tables[0].Rows[i].ItemArray[0].ToString();
						_groupName = ds.Tables[0].Rows[i].ItemArray[1].ToString();
						groupID.Value = _groupID;
						groupName.Value = ExternalSessionManagement.EncodeJS(this,_groupName);
					}
					else
					{
						_groupID = groupID.Value.ToString();
						_groupName = ExternalSessionManagement.DecodeJS(this,groupName.Value.ToString());
					}
				}
				newTable.Rows.Add(getGroupItemRow(ds.Tables[0].Rows[i].ItemArray[0].ToString(), ds.Tables[0].Rows[i].ItemArray[1].ToString()));
			}

			// Add a line to make the display space into 90%
			row = new TableRow(); // header "Group"
			TableCell cell = new TableCell(); 
			row.Cells.Add(cell);
			row.Cells[0].VerticalAlign = VerticalAlign.Top;
			System.Web.UI.WebControls.Image tt = new Image();
			tt.ImageUrl = "../Images/AdminDialogs/groupTitle.gif";
			tt.BorderStyle = BorderStyle.None;
			row.Cells[0].Controls.Add(tt);
			row.Cells[0].Height = Unit.Pixel(12);
			row.Height = Unit.Pixel(10);
			row.Width = Unit.Percentage(100);

			TableRow row0 = new TableRow();
			row0.Height = Unit.Percentage(90);
			cell = new TableCell();
			row0.Cells.Add(cell);
			row0.Cells[0].HorizontalAlign = HorizontalAlign.Right;
			row0.Cells[0].VerticalAlign = VerticalAlign.Top;
			row0.Cells[0].Controls.Add(newTable);

			// Add options panes at bottom and align the items to the right hand side
			TableRow row1 = new TableRow();
			cell = new TableCell();
			row1.Cells.Add(cell);
			row1.Cells[0].HorizontalAlign = HorizontalAlign.Right;
			row1.Cells[0].VerticalAlign = VerticalAlign.Bottom;

			// Are we adding a group? if so we won't show the options for adding / editing/ deleting a group
			if(curMode.Value == null ||  !curMode.Value.StartsWith("Add"))
			{
				System.Web.UI.WebControls.Image ib =  new System.Web.UI.WebControls.Image()  ;
				ib.ImageUrl = "../Images/AdminDialogs/btnAddGroup.gif";
				ib.Attributes.Add("onclick","switchLeftMenu('"+Server.UrlEncode(_groupID.ToString())+"','"+ExternalSessionManagement.EncodeJS(this,_groupName.ToString())+"','addGroup','Add')");
				ib.Style.Add("cursor", "pointer");
				row1.Cells[0].Controls.Add(ib);
				row1.Cells[0].Controls.Add(new LiteralControl("<br><br>"));

				System.Web.UI.WebControls.Image ib2 =  new System.Web.UI.WebControls.Image()  ;
				ib2.ImageUrl = "../Images/AdminDialogs/btnEditGroup.gif";
				ib2.Attributes.Add("onclick","switchLeftMenu('"+Server.UrlEncode(_groupID)+"','"+ExternalSessionManagement.EncodeJS(this,_groupName)+"','editGroup','Edit')");
				ib2.Style.Add("cursor", "pointer");
				row1.Cells[0].Controls.Add(ib2);
				row1.Cells[0].Controls.Add(new LiteralControl("<br><br>"));

				System.Web.UI.WebControls.Image ib3 =  new System.Web.UI.WebControls.Image()  ;
				ib3.ImageUrl = "../Images/AdminDialogs/btnDeleteGroup.gif";
				ib3.Attributes.Add("onclick","switchLeftMenu('"+Server.UrlEncode(_groupID)+"','"+ExternalSessionManagement.EncodeJS(this,_groupName)+"','delGroup','Del')");
				ib3.Style.Add("cursor", "pointer");
				row1.Cells[0].Controls.Add(ib3);
			}

			// Assemble the display space
			Table table = new SlimTable();
			table.Rows.Add(row);
			table.Rows.Add(row0);
			table.Rows.Add(row1);
			LeftMenuTable.Controls.Add(table);

			// Add script for left pane
			RegisterLeftMenuScript();      
		}  

		/// <summary>
		/// Local sub to insert the required HTML and call the sub to load the data
		/// </summary>
		public void DisplayContent()
		{   
			// Table with IFrame

			// Create the appropriate URL based on the parameters passed in
			string frame = "<IFRAME id=fmQInfo name=fmQInfo src=\"" + ExternalSessionManagement.GetFullPageUrl(this,"Dialogs/QInfoList.aspx")   + "?groupid=" + Server.UrlEncode(groupID.Value.ToString()) + "&action=" + Server.UrlEncode(editAction.Value.ToString()) + "&mode=" + Server.UrlEncode(curMode.Value.ToString()) + "\" frameBorder=0 width=\"100%\" height=\"100%\" scrolling=auto></IFRAME>";                     

			// Find the menu table
			TableCell bottomRow = ((TableCell)MainTable.FindControl("BottomRightCell"));
			TableCell centerCell = ((TableCell)MainTable.FindControl("Content"));
			centerCell.Controls.Add(new LiteralControl(frame));

			// Do an additional check to the current action value, as this overrides the normal running
			// execute commands based on the action value 
			switch(editAction.Value.ToString())
			{
				case actionAddGroup:
					AddGroup();
					break;
				case actionDelGroup:
					DeleteGroup();
					break;
				case actionEditGroup:
					EditGroup();
					break;
				case actionAddLink:
					AddLink();
					break;
				case actionDelLink:
					DeleteLink();
					break;
				case actionEditLink:
					EditLink();
					break;
				default:
					DisplayViewPanel(true);
					break;
			}
            
			// Bottom part

			// Add closing button submit controls
			bottomRow.Controls.Add(new LiteralControl(Images.SubmitButton("../Images/AdminDialogs/btnClose.gif","window.close()","","QInfo") + "&nbsp;&nbsp;"));
      
		}          

		private void LoadLinks()
		{		
			ds.Reset();
			ds.ReadXmlSchema(Request.PhysicalApplicationPath + "/Config/QInfoSchema.xml");

			string xml = "";
			xml = oQInfoAcc.ReadQInfoToXml();

			StringReader oStrReader = new StringReader(xml);
			ds.ReadXml(oStrReader);
		}

		#region Adding-Editing-Deleting Sections
		private void AddGroup()
		{
			btnSave.Style.Add("cursor", "pointer");
			btnCancel.Style.Add("cursor", "pointer");
    	
			switch (curMode.Value.ToString())
			{
				case "Add":
					// Add a new group&nbsp;
					// Adding a new group default view
					DisplayViewPanel(false);
					Label1.Text =  m_StrMgr.GetString(-1, "FLD_QUICKINFO_ADD_GROUP");
					txtLabel.Text = m_StrMgr.GetString(-1, "FLD_QUICKINFO_GROUP_NAME") + ": ";
					txtLabel.Visible = true;
					txtName.Visible = true;
					txtName.Text = "";
					cbUDF.Visible = false;
					txtUDFLabel.Visible = false;
					btnSave.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','" + GroupNameArg() + "','addGroup','View')");
					btnCancel.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','" + GroupNameArg() + "','None','View')");
					break;
				case "View":
					// View mode starts saving the data and completing the performance,
					// Now checking the data is right and if so let's proceed
					if(LinkNameValid())
					{
						object[] newGroup = new object[2]; // New row values
						newGroup[1] = txtName.Text.ToString(); 
						ds.Tables[0].Rows.Add(newGroup); 
						ds.Tables[0].AcceptChanges(); 
						SaveLinkSettings();
						DisplayViewPanel(true);
					}
					else
					{
						String error_msg = "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminSaveGroupNameMandatory") + "');</script>";
						this.Page.RegisterStartupScript("errormsg",error_msg);
						return;
					}
					editAction.Value = actionNone;
					String sSubmit = "<script language=javascript>QInfo.submit();</script>";
					this.Page.RegisterStartupScript("refreshme",sSubmit);
					break;
				default:
					break;
			}
		}

		private void EditGroup()
		{
			// If there is not groupid text, not sure how this was ever selected?
			if(groupID.Value.ToString().Length == 0)
			{
				return;
			}
            
			// Get the group title The actual groupid is required in the call.
			System.Data.DataRow[] foundRows;
			foundRows = ds.Tables[0].Select("GroupID=" + groupID.Value.ToString());

			btnSave.Style.Add("cursor", "pointer");
			btnCancel.Style.Add("cursor", "pointer");
			//make sure that the group name is not empty.
			switch (curMode.Value.ToString())
			{
				case "Edit":
					// Edit an existing group&nbsp;
					// Editing default html view
					DisplayViewPanel(false);
					Label1.Text = m_StrMgr.GetString(-1, "FLD_QUICKINFO_EDIT_GROUP");
					txtLabel.Text = m_StrMgr.GetString(-1, "FLD_QUICKINFO_GROUP_NAME") + ": ";
					txtName.Visible = true;
					//Add the group name
					try
					{
						txtName.Text = foundRows[0].ItemArray[1].ToString();
					}
					catch(Exception excp)
					{
						SessionVars.Alert(this,"Error reading group name: " + excp.Message.ToString());
					}
					cbUDF.Visible = false;
					txtUDFLabel.Visible = false;
					btnSave.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','" + GroupNameArg() + "','editGroup','View')");
					btnCancel.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','" + GroupNameArg() + "','None','View')");
					break;
				case "View":
					// Ok, we're editing and saving so have to
					// save to the appropriate table

					// First make sure that we have entered a proper heading
					if(LinkNameValid())
					{
						// First we must get the rows from our dataset corresponding to our groupname
						foundRows[0].BeginEdit();
						foundRows[0][1] = txtName.Text.ToString();
						ds.AcceptChanges();
						SaveLinkSettings();
						groupName.Value = ExternalSessionManagement.EncodeJS(this,txtName.Text.ToString());
						DisplayViewPanel(true);
					}
					else
					{
						String error_msg = "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminSaveGroupNameMandatory") + "');</script>";
						this.Page.RegisterStartupScript("errormsg",error_msg);
						return;
					}
					editAction.Value = actionNone;
					PrepareLinksDataGrid();
					String sSubmit = "<script language=javascript>QInfo.submit();</script>";
					this.Page.RegisterStartupScript("refreshme",sSubmit); 
					break;
				default:					
					break;					
			}
		}

		private void DeleteGroup()
		{         
			if(groupID.Value.ToString().Length ==0)
				return;
			//Iterate through the data grid looking for the corresponding linkid
			string groupTitle = "" ;
			for(int i=0; i<= ds.Tables[0].Rows.Count - 1;i++)
			{
				if(ds.Tables[0].Rows[i].ItemArray[0].ToString() == groupID.Value.ToString())
				{
					groupTitle = ds.Tables[0].Rows[i][1].ToString();	
				}
			}

			switch (curMode.Value.ToString())
			{
				case "Del":
					// Delete a new group&nbsp;
					// Deleting default html view w/ checking
					DisplayViewPanel(false);
					String message = m_StrMgr.GetString(-1, "MSG_AdminDeleteGroupConfirm");
					message = message.Replace("<groupname>", groupTitle);
					Label1.Text = message;
					txtLabel.Visible = false;
					txtName.Visible = false;
					cbUDF.Visible = false;
					txtUDFLabel.Visible = false;
					btnSave.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','" + GroupNameArg() + "','delGroup','View')");
					btnCancel.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','" + GroupNameArg() + "','None','View')");
					break;

				//Perform the actual action of deleting the appropriate links
				case "View":
					//Revert back to the summary panel, enable and show the group buttons
					DisplayViewPanel(true);

					string groupid = groupID.Value.ToString();                 

					// Delete the group and any associated links
					try
					{
						// Delete the group
						for(int i=0; i<= ds.Tables[0].Rows.Count - 1;i++)
						{
							if(ds.Tables[0].Rows[i].ItemArray[0].ToString() == groupid)
							{
								ds.Tables[0].Rows[i].Delete();
							}
						}
                 
						// Delete the subsequent links
						for(int i=0; i<= ds.Tables[1].Rows.Count - 1;i++)
						{
							if(ds.Tables[1].Rows[i].ItemArray[0].ToString() == groupid)
							{
								ds.Tables[1].Rows[i].Delete();
							}
						}
                 
						groupID.Value = "";
						groupName.Value = "";

						ds.AcceptChanges();
						SaveLinkSettings();
						editAction.Value = actionNone;
						DisplayLeftPane();
						PrepareLinksDataGrid();
						BindGrid();
					}
					catch(Exception excp)
					{
							ds.RejectChanges();
							SessionVars.Alert(this,"Failed to delete selected group. Provider message:" + excp.Message);
					}
					String sSubmit = "<script language=javascript>QInfo.submit();</script>";
					this.Page.RegisterStartupScript("refreshme",sSubmit);
					break;
				default:
					break;
			}    
		}

		//*******************************************************************************
		// Adding a new link to the table. 
		//
		// Entry and exit from this sub is from the external dialog.
		// There are two screens, 1, list of entries, 2 edit and add, the action of the 
		// buttons perform a resubmit (call a refresh) to the form with the action to be 
		// performed.

		private void AddLink()
		{
			// If there is no group selected to add a new link to, state it
			if(groupID.Value.ToString().Length == 0 )
			{
				curMode.Value = "";
				editAction.Value = "";
				String nothing = "<script language=javascript>QInfo.submit();</script>";
				this.Page.RegisterStartupScript("refreshme",nothing);
			}

			btnSave.Style.Add("cursor", "pointer");
			btnCancel.Style.Add("cursor", "pointer");
    
			switch (curMode.Value.ToString())
			{
				case "Add":
					// Add a new link&nbsp;
					// Adding default html view
					Label1.Text =  m_StrMgr.GetString(-1, "FLD_QUICKINFO_ADD_ITEM");
					txtLabel.Text = m_StrMgr.GetString(-1, "GEN_KB_COL_TITLE") + ": ";
					txtLabel.Visible = true;
					txtUDFLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_UDF") + ": ";
					txtUDFLabel.Visible = true;
					cbUDF.SelectedIndex = 0;
					cbUDF.Visible = true;
					txtName.Visible = true;
					txtName.Text = "";
					DisplayViewPanel(false);
						btnSave.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','"+GroupNameArg()+"','addLink','View')");
					btnCancel.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','" + GroupNameArg() + "','None','View')");
					break;
				case "View":
					// Basically we just check if the passed values are not 0, lenghth,
					// in which case we display an error, if ok we proceed on
					// First, make sure that we have entered a correct heading
					if(LinkNameValid())
					{
						// Ok, now add a new link to our  local dataset
						object[] newLink = new object[4];
						newLink[0]=groupID.Value.ToString(); 
						newLink[2]=txtName.Text.ToString();
						newLink[3]=cbUDF.SelectedValue.ToString();
						
						ds.Tables[1].Rows.Add(newLink); 
						ds.Tables[1].AcceptChanges(); 
						SaveLinkSettings();
						DisplayViewPanel(true);
					}
					else
					{
						String error_msg = "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminSaveQInfoNameMandatory") + "');</script>";
						this.Page.RegisterStartupScript("errormsg",error_msg);
						return;
					}
					editAction.Value = actionNone;
					PrepareLinksDataGrid();
					BindGrid();
					break;
				default:					
					break;						
			}
		}

		private void EditLink()
		{
			if(linkID.Value.ToString().Length == 0)
			{
				// Exit if no link selected
				return;
			}

			//Look up the rows with the corresponding linkid
			System.Data.DataRow[] foundRows;
			foundRows = ds.Tables[1].Select("LinkID=" + linkID.Value.ToString());

			switch (curMode.Value.ToString())
			{
				case "Edit":
					// Edit an existing link&nbsp;
					// Editing default html view
					DisplayViewPanel(false);
					Label1.Text = m_StrMgr.GetString(-1, "FLD_QUICKINFO_EDIT_ITEM");
					txtLabel.Visible=true;
					txtLabel.Text = m_StrMgr.GetString(-1, "GEN_KB_COL_TITLE") + ": ";
					txtUDFLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_UDF") + ": ";
					txtName.Visible=true;
					cbUDF.Visible = true;
					txtUDFLabel.Visible = true;

					try
					{
						txtName.Text = foundRows[0].ItemArray[2].ToString();
						cbUDF.SelectedValue = foundRows[0].ItemArray[3].ToString();
					}
					catch(Exception excp)
					{
						SessionVars.Alert(this,"Failed to read selected external link: " + excp.Message.ToString());
					}
					btnSave.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','" + GroupNameArg() + "','editLink','View','" + Server.UrlEncode(linkID.Value.ToString()) + "')");
					btnCancel.Attributes.Add("onclick","switchLeftMenu('"+GroupIDArg()+"','" + GroupNameArg() + "','None','View')");
					break;

				//Perform the actual saving of the link
				case "View":

					// Now checking the data is right and if so let's proceed
					// Firsty, make sure that we have entered a correct text
					if(LinkNameValid())
					{
                        try
                        {
                            foundRows[0].BeginEdit();
                            foundRows[0][2] = txtName.Text.ToString();
                            foundRows[0][3] = cbUDF.SelectedValue.ToString();

                            foundRows[0].EndEdit();

                            foundRows[0].AcceptChanges();
                        }
                        catch (Exception excp)
                        {
                            SessionVars.Alert(this, "Error while updating external link: " + excp.Message.ToString());
                        }
						ds.Tables[1].AcceptChanges();
						ds.AcceptChanges();
						SaveLinkSettings();
						DisplayViewPanel(true);
					}
					else
					{
						String error_msg = "<script language=javascript>alert('" + m_StrMgr.GetString(-1, "MSG_AdminSaveQInfoNameMandatory") + "');</script>";
						this.Page.RegisterStartupScript("errormsg",error_msg);
						return;
					}
					editAction.Value = actionNone;
					PrepareLinksDataGrid();
					BindGrid();
					break;

				default:					
					break;						
			}
		}

		private void DeleteLink()
		{
			if(linkID.Value.ToString().Length == 0)
				return;
			switch (curMode.Value.ToString())
			{
				case "Del":
					break;

				//Perform the actual action of deleting the appropriate links
				case "View":
					//Revert back to the summary panel, enable and show the group buttons
					DisplayViewPanel(true);
					editAction.Value = actionNone;
					break;

				default:					
					break;						
			}
		}
		#endregion

		private void DisplayViewPanel(bool blDo)
		{
			panelView.Visible = blDo;
			panelEdit.Visible = !blDo;
		}

		private TableRow getGroupItemRow(string iGroupID, string sGroupName)
		{
			//Create the initial row
			TableRow row = createGroupRow("", sGroupName);
        
			//Check to see if this value has the current focus and if so hilite it else add
			//the ability to select
			if(iGroupID == groupID.Value.ToString())
			{
				row.Attributes.Clear();
				row.Style.Add("font-weight", "bold");
			}
			else
			{
				row.CssClass = "contact_list_item";                
				row.Attributes.Add("onclick","switchLeftMenu('"+Server.UrlEncode(iGroupID)+"','" + ExternalSessionManagement.EncodeJS(this,sGroupName) + "','None','View')");
			}
			return row;
		}

		private TableRow createGroupRow(string imageTag, string label)
		{
			// Label cell
			TableRow row = new TableRow();
			row.Cells.Add(new TableCell());
			row.Cells.Add(new TableCell());
			row.Cells[0].Text = "&nbsp;" + imageTag;

			if(label.Length > 12)
			{
				label = label.Substring(0,12) + "...";
			}

			row.Cells[1].Text = label;
			row.Cells[0].Width = Unit.Percentage(1); 
        
			row.Attributes.Add("onMouseOver", "prevColor=this.style.backgroundColor;this.style.backgroundColor='" + Valraria.External.Images.HighLightColor + "'");
			row.Attributes.Add("onMouseOut", "this.style.backgroundColor=prevColor");
        
			row.Style.Add("cursor", "pointer");

			return row;
		}

		/// <summary>
		/// This sub loads the DataView (dvView) to load the DataGrid with
		/// </summary>
		private void PrepareLinksDataGrid()
		{
			// Create the DataTable
			DataTable dtTable = new DataTable("Links");

			try
			{
				DataColumn[] dctArray =
					{
						new DataColumn("DisplayText"),
						new DataColumn("TypeID"),
						new DataColumn("GroupID"),
						new DataColumn("LinkID"),
						new DataColumn("Img")
					};
				dtTable.Columns.AddRange(dctArray);

				for(int i=0; i<= ds.Tables[1].Rows.Count - 1;i++)
				{
					if(groupID.Value.ToString() == ds.Tables[1].Rows[i].ItemArray[0].ToString())
					{
						string htmlText;
                        
						// Display shortened version of html text
						if(40<ds.Tables[1].Rows[i].ItemArray[3].ToString().Length)
						{
							htmlText = ds.Tables[1].Rows[i].ItemArray[3].ToString().Substring(0,40) + "...";
						}
						else
						{
							htmlText = ds.Tables[1].Rows[i].ItemArray[3].ToString();
						}

						object[] objArray = 
						{
							ds.Tables[1].Rows[i].ItemArray[2].ToString(),
							htmlText,
							ds.Tables[1].Rows[i].ItemArray[0].ToString(),
							ds.Tables[1].Rows[i].ItemArray[1].ToString(),
							"<img src=\"../../Images/Popup/AdminDialogs/btnEdit_small.gif\" onclick=switchLeftMenu('" + GroupIDArg() + "','" + GroupNameArg() + "','editLink','Edit'," + ds.Tables[1].Rows[i].ItemArray[1].ToString() + ")>"
						};
						dtTable.Rows.Add(objArray);
					}
				}
				if(dvView==null)
				{
					dvView = new DataView(dtTable);
				}
			}
			catch (Exception ex)
			{
				 SessionVars.Alert(this,ex.ToString());
			}
		}

		private void BindGrid()
		{
		}

		private void SaveLinkSettings()
		{
			oQInfoAcc.Save();
		}

		private Boolean LinkNameValid()
		{ 
			Boolean returnValue = false;
			// If the link name was left empty
			if(txtName.Text.Trim().Length >0 )
				returnValue = true;

			return returnValue;
		}

		private string GroupIDArg()
		{
			return Server.UrlEncode(groupID.Value.ToString());
		}

		private string GroupNameArg()
		{
			return ExternalSessionManagement.EncodeJS(this, ExternalSessionManagement.DecodeJS(this, groupName.Value.ToString()));
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
            this.Load += new System.EventHandler(this.Page_Load);
		}
        private void RegisterLeftMenuScript()
        {
            string scriptStr;

            scriptStr = "<script language=javascript>function switchLeftMenu(s,sName,action,view,linkid)";
            scriptStr = scriptStr + "\t{";
            scriptStr = scriptStr + "if(!(s==''))";
            scriptStr = scriptStr + "{document.getElementById(\"groupID\").value = s;}";
            scriptStr = scriptStr + "{document.getElementById(\"groupName\").value = sName;}";
            scriptStr = scriptStr + "document.getElementById(\"editAction\").value = action;";
            scriptStr = scriptStr + "document.getElementById(\"curMode\").value=view;";
            scriptStr = scriptStr + "if(!(linkid==''))";
            scriptStr = scriptStr + "{document.getElementById(\"linkID\").value=linkid;}";
            scriptStr = scriptStr + "\t\t\tparent.QInfo.action='" + ExternalSessionManagement.GetFullPageUrl(this,"Dialogs/QInfo.aspx")  + "';";
            scriptStr = scriptStr + "parent.QInfo.submit();";
            scriptStr = scriptStr + "\t\t}";
            scriptStr = scriptStr + "\t</script>";

            RegisterClientScriptBlock("switchLeftMenu", scriptStr);
        }
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnClose.Click += new System.Web.UI.ImageClickEventHandler(this.btnClose_Click);
		}

		private void DataGrid1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}   
   
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			switch(e.Item.ItemType)
			{
				case ListItemType.Header: break  ;
				case ListItemType.Separator: break;
				case ListItemType.Footer: break;
				default:
					String str = ((TableCell)e.Item.Controls[4]).Text;
					Label lb = (Label)e.Item.FindControl("chkLabel");
					lb.Text = str;
					break;
			}          
		}

		private void DataGrid1_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{            
		}

		private void DataGrid1_PageIndexChanged(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			BindGrid();
		}   
		private void btnClose_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}
	}
}
