/*
 * Admin page that lists the current portal's sections with their on/off visibility and opens an
 * editor dialog for each. Each load reads objects from session, applies any visibility toggle
 * posted in the hidden command field, and registers client script functions that open the editor
 * dialogs. It then reads this portal's Sections configuration settings, inserts missing defaults,
 * migrates or deletes legacy entries, and binds a sorted table to the grid. The grid's item-bound
 * handler localizes titles, attaches the editor functions and arms each checkbox button to write
 * the opposite command into the hidden field, so the next postback flips that section.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Enums;
using Valraria.Utilities;
using Valraria.Web.UI;

namespace Valraria.External.Admin
{
	public class ConfigMgr : MaxPageExternal, IRequiresSessionState
	{
		/// <summary>
		/// Carries a toggle request from the browser: the grid's image buttons write "T" or "F"
		/// followed by a section key here, and Page_Load applies and then clears it on the next
		/// postback.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden vCommand;
		protected System.Web.UI.WebControls.Label tcHeader;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		/// <summary>
		/// Taken from session on every load; every localized caption on the page comes from it, so
		/// a missing session entry makes the first GetString call throw.
		/// </summary>
		private StrResourceMgr m_StrMgr;
		/// <summary>
		/// Set at the end of Page_Load from the portal context; stays empty for portals other than
		/// MA_PARTNER and MA_CUSTOMER.
		/// </summary>
		public string LogoImage = "";
		/// <summary>
		/// Filled with the portal name on every load.
		/// </summary>
		public string PageCaption = "";
		protected System.Web.UI.WebControls.Table Table1;

		/// <summary>
		/// Narrows Context.Profile to the default profile type; the cast throws if the context
		/// holds a different profile type.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		/// <summary>
		/// Narrows the running application instance to the global_asax type through a cast.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.m_StrMgr = ((StrResourceMgr)(this.Session["StringResourceManager"]));
			Valraria.External.ExternalSessionManagement.CheckAdminLogin(this, "default.aspx");
			this.tcHeader.Text = this.m_StrMgr.GetString(StrType.RES, "GEN_TITLE_CONFMGR");
			this.DataGrid1.Columns[0].HeaderText = this.m_StrMgr.GetString(StrType.RES, "GEN_COLHEADER_SECTION");
			this.DataGrid1.Columns[6].HeaderText = this.m_StrMgr.GetString(StrType.RES, "GEN_COL_HEADER_VISIBLE");
			this.PageCaption = Valraria.External.ExternalSessionManagement.GetPortalName(this);

			// Only values longer than two characters count as commands; the first character picks
			// the state and the rest is the section key, so "TNews" turns News on and "FLinks"
			// turns Links off, and any first character other than T means off.
			if (2 < this.vCommand.Value.Length)
			{
				bool bShow = (this.vCommand.Value.StartsWith("T"));
				string sSection = this.vCommand.Value.Substring(1, this.vCommand.Value.Length - 1);
				this.SetSectionVisibility(sSection, bShow);
			}
			// Clearing the field means the page renders it empty, so a later postback not started
			// by an image button carries no stale command.
			this.vCommand.Value = "";
			this.Session["adminCurrentOppUdfTypeIds"] = null;
			this.Session["adminCurrentCsCaseUdfTypeIds"] = null;
				
			//pop-up editors
			this.RegisterEditorPage("showLinksEditor", "LinksDialog.aspx", 650, 475);
			// These function names must match the onclick strings set in DataGrid1_ItemDataBound;
			// the Links and QuickInfo dialogs use 650 by 475 pixels, the rest take the default
			// size.
			this.RegisterEditorPage("showQInfoEditor", "QInfoDialog.aspx", 650, 475);
			this.RegisterEditorPage("showEventsEditor", "EventsAdmin.aspx");
			this.RegisterEditorPage("showLeadsEditor", "LeadsAdmin.aspx");
			this.RegisterEditorPage("showNewsEditor", "NewsAdmin.aspx");
			this.RegisterEditorPage("showOpportunitiesEditor", "OppsAdmin.aspx");
			this.RegisterEditorPage("showCustomerServiceEditor", "CSCasesAdmin.aspx");
			this.RegisterEditorPage("showKnowledgeBaseEditor", "KBaseAdmin.aspx");
			this.RegisterEditorPage("showForgottenCredentialsEditor", "FCredentialsAdmin.aspx");
			this.RegisterEditorPage("showHelpEditor", "HelpAdmin.aspx");
			this.RegisterEditorPage("showPersonalizationEditor", "PersonalizationAdmin.aspx");
			this.RegisterEditorPage("showPortalGenEditor", "PortalGenAdmin.aspx");

			// Runs after the toggle above, so the grid shows the visibility just saved.
			this.ReadSettings();
			this.LogoImage = this.GetLogoImage();
		}

		/// <summary>
		/// Default dialog size is 650 by 585 pixels.
		/// </summary>
		private void RegisterEditorPage(string sFunctionName, string sTargetPage)
		{
			this.RegisterEditorPage(sFunctionName, sTargetPage, 650, 585);
		}

		/// <summary>
		/// Builds a script block defining a parameterless JavaScript function that opens the dialog
		/// with showModalDialog, which blocks until the dialog closes, then submits the first form
		/// so the page reloads with any changes. The function name doubles as the script block key,
		/// so registering the same name twice keeps only the first block.
		/// </summary>
		private void RegisterEditorPage(string sFunctionName, string sTargetPage, int iDialogWidth, int iDialogHeight)
		{
			string strScript = "<script language=JavaScript>function " + sFunctionName + "(){";
			strScript += "window.showModalDialog(\"" + Valraria.External.ExternalSessionManagement.GetFullPageUrl(this, "/Dialogs/" + sTargetPage)+ "\",window,";
			strScript += "\"edge: Raised;help:no;resizable:no; status:yes; scroll:auto; caption:'WooHoo'; dialogWidth:" + iDialogWidth + "px; dialogHeight:" + iDialogHeight + "px; \" );";
			strScript += "document.forms[0].submit();}</script>";
			this.RegisterClientScriptBlock( sFunctionName, strScript );
		}

		/// <summary>
		/// This field is assigned on every load, from the session of the request.
		/// </summary>
		private ConfigSettingAccess oAcc = null;
		private void ReadSettings()
		{
			// Stored in the field so the access object lives for the rest of this request.
			oAcc = ((AddressBookMaster) this.Session["maxAb"] ).CreateConfigSettingAccess(this.Session["loginString"].ToString());
			// Selects settings whose ApplicationCode is the portal's extended context and whose
			// TaskCode is Sections.
			string sFilter = "AND(EQ(ApplicationCode,\"" + Valraria.External.ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,\"Sections\"))";
			ConfigSettingList oList = oAcc.ReadList( sFilter, 0 );
			InitializeSettings(oAcc, oList);

			// InitializeSettings inserts missing sections into the store without touching oList,
			// so the list is read again to pick them up.
			oList = oAcc.ReadList( sFilter, 0 );
			string sOptions = this.m_StrMgr.GetString( StrType.RES, "GEN_TXT_OPTIONS" );
			DataTable dt = new DataTable("Options");
			// Row cells are filled by position: 0 friendly section name, 1 localized options text,
			// 2 key code, 3 On or Off, 4 an empty URL.
			DataColumn[] dtColumns = new DataColumn[] {new DataColumn("Module"),
														  new DataColumn("Options"),
														  new DataColumn("ID"),
														  new DataColumn("ItemValue"),
														  new DataColumn("URL")}; 

			dt.Columns.AddRange(dtColumns);
			
			//Order the ConfigSettingList by portal section.
			SortedList sortedList = new SortedList();
			// The SortedList orders settings by SubKeyCode, the friendly name; its Add throws
			// ArgumentException if two settings share the same friendly name.
			foreach( ConfigSetting oSetting in oList)
			{
				sortedList.Add( oSetting.SubKeyCode.Value, oSetting );
			}
			oList.Clear();
			
			foreach( ConfigSetting oItem in sortedList.Values)
			{
				oList.Add( oItem );
			}

			// Only partner portals show the Leads and Opportunities sections.
			bool bPartner = (0 == Valraria.External.ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER"));
			bool bForgottenCredentialsDefined = this.IsForgottenCredentialsDefined(oAcc);
			foreach( ConfigSetting oListSetting in oList )
			{
				ConfigSetting oSetting = oListSetting;
				// Profile settings are deleted from the store whenever they are read here and
				// never reach the grid.
				if(oSetting.KeyCode.Value.CompareTo("Profile") == 0)
				{
					//We don't care about it and it shows up in the list.
					oAcc.Delete(oSetting);
					continue;
				}
				// A Leads setting whose friendly name still equals its key is deleted and
				// reinserted with SubKeyCode "Address Book"; the new object replaces oSetting so
				// the rest of the loop uses it. This runs on every portal, before the partner
				// check below.
				if(oSetting.KeyCode.Value.CompareTo("Leads") == 0 && oSetting.SubKeyCode.Value.CompareTo("Leads") == 0)
				{
					//old dbs.
					string appCode = oSetting.ApplicationCode.Value;
					string taskCode = oSetting.TaskCode.Value;
					string keyCode = oSetting.KeyCode.Value;
					string subKeyCode = this.GetSectionFriendly(oSetting.KeyCode.Value);
					string stringValue = oSetting.StringValue.Value;

					oAcc.Delete(oSetting);
					
					oSetting = new ConfigSetting();
					oSetting.ApplicationCode.Value = appCode;
					oSetting.TaskCode.Value = taskCode;
					oSetting.KeyCode.Value = keyCode;
					oSetting.SubKeyCode.Value = subKeyCode;
					oSetting.StringValue.Value = stringValue;

					oAcc.Insert(oSetting);
				}
				
				if(!bPartner 
					&& (oSetting.KeyCode.Value.CompareTo("Leads") == 0
                    || oSetting.KeyCode.Value.CompareTo("Opportunities") == 0))
				{
					//We don't care about it and it shows up in the list.
					continue;
				}

				DataRow nrow = dt.NewRow();

				nrow = dt.NewRow();
				nrow[0] = oSetting.SubKeyCode.Value;
				nrow[1] = sOptions;
				nrow[2] = oSetting.KeyCode.Value;

				// For ForgottenCredentials the shown state comes from whether its three email
				// settings all have text, not from the stored StringValue.
				if( oSetting.KeyCode.Value.CompareTo("ForgottenCredentials") == 0 )
				{
					nrow[3] = (true == bForgottenCredentialsDefined) ? "On" : "Off";
				}
				else
				{
					nrow[3] = oSetting.StringValue.Value;
				}
				nrow[4] = "";

				dt.Rows.Add(nrow);
			}
			// Binding raises DataGrid1_ItemDataBound once for each row.
			this.DataGrid1.DataSource = dt;
			this.DataGrid1.DataBind();
		}

		private string GetLogoImage()
		{
			string sReturn = "";
			string sPortalContext = Valraria.External.ExternalSessionManagement.GetPortalContext(this);
			
			if(0 == sPortalContext.CompareTo("MA_PARTNER"))
				sReturn = "Images/loginadmin_logodefault_partner.gif";
			else if(0 == sPortalContext.CompareTo("MA_CUSTOMER"))
				sReturn = "Images/loginadmin_logodefault_customer.gif";
			
			return sReturn;
		}
		
		/// <summary>
		/// Matching ignores case through ToUpper, so "news" matches "News"; an empty list gives
		/// false.
		/// </summary>
		private bool IsKeyCodeInList(ConfigSettingList oList, string sKeyCode)
		{
			bool bReturn = false;
			foreach( ConfigSetting oSetting in oList)
			{
				if( 0 == oSetting.KeyCode.Value.ToUpper().CompareTo(sKeyCode.ToUpper()))
				{
					bReturn = true;
					break;
				}
			}
			return bReturn;
		}
		
		/// <summary>
		/// Inserts into the store only and leaves oList unchanged, which is why the caller reads
		/// the list again afterwards.
		/// </summary>
		private void AddSectionSettingIfMissing(ConfigSettingAccess oAcc, ConfigSettingList oList, string sKeyCode, bool bDefault)
		{
			string sSection = this.GetSectionFriendly(sKeyCode);

			if( false == this.IsKeyCodeInList(oList, sKeyCode))
			{
				ConfigSetting oSetting = new ConfigSetting();
				oSetting.ApplicationCode.Value = Valraria.External.ExternalSessionManagement.GetPortalExtendedContext(this);
				oSetting.TaskCode.Value = "Sections";
				oSetting.KeyCode.Value = sKeyCode;
				oSetting.SubKeyCode.Value = sSection;
				oSetting.StringValue.Value = (true == bDefault) ? "On" : "Off";

				oAcc.Insert(oSetting);
			}
		}

		/// <summary>
		/// Gives true only when EmailFrom, EmailSubject and EmailText all have non-empty values; a
		/// missing setting counts as unset, and if a key appears more than once the last one read
		/// decides.
		/// </summary>
		private bool IsForgottenCredentialsDefined(ConfigSettingAccess oAcc)
		{
			bool bEmailFromSet = false;
			bool bEmailSubjectSet = false;
			bool bEmailTextSet = false;
			ConfigSettingList oList = oAcc.ReadList("AND(EQ(ApplicationCode,\"" + Valraria.External.ExternalSessionManagement.GetPortalExtendedContext(this) + "\"), EQ(TaskCode,ForgottenCredentials))", 0);
			foreach( ConfigSetting oSetting in oList)
			{
				if( 0 == oSetting.KeyCode.Value.CompareTo("EmailFrom"))
				{
					bEmailFromSet = (0 < oSetting.StringValue.Value.Length);
				}
				if( 0 == oSetting.KeyCode.Value.CompareTo("EmailSubject"))
				{
					bEmailSubjectSet = (0 < oSetting.StringValue.Value.Length);
				}
				if( 0 == oSetting.KeyCode.Value.CompareTo("EmailText"))
				{
					bEmailTextSet = (0 < oSetting.StringValue.Value.Length);
				}
			}
			// The nested conditional is a logical AND of the three flags.
			return (false == bEmailFromSet) ? false : (false == bEmailSubjectSet) ? false : bEmailTextSet;
		}

		/// <summary>
		/// Every section defaults to On; Opportunities and Leads are added only for partner
		/// portals.
		/// </summary>
		private void InitializeSettings(ConfigSettingAccess oAcc, ConfigSettingList oList)
		{
			this.AddSectionSettingIfMissing(oAcc, oList, "News", true);
			this.AddSectionSettingIfMissing(oAcc, oList, "CustomerService", true);
			this.AddSectionSettingIfMissing(oAcc, oList, "QuickInfo", true);
			this.AddSectionSettingIfMissing(oAcc, oList, "Events", true);
			this.AddSectionSettingIfMissing(oAcc, oList, "Links", true);
			this.AddSectionSettingIfMissing(oAcc, oList, "KnowledgeBase", true);
			this.AddSectionSettingIfMissing(oAcc, oList, "Help", true);
			this.AddSectionSettingIfMissing(oAcc, oList, "Personalization", true);
			this.AddSectionSettingIfMissing(oAcc, oList, "ForgottenCredentials", true);
			this.AddSectionSettingIfMissing(oAcc, oList, "GeneralSettings", true);
			if( 0 == Valraria.External.ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_PARTNER"))
			{
				this.AddSectionSettingIfMissing(oAcc, oList, "Opportunities", true);
				this.AddSectionSettingIfMissing(oAcc, oList, "Leads", true);
			}
		}
		
		/// <summary>
		/// Unmapped keys come back unchanged, so "News" gives "News" while "Leads" gives "Address
		/// Book"; the tests are independent but at most one can match a given key.
		/// </summary>
		private string GetSectionFriendly(string sSection)
		{
			string sFriendly = sSection;
				
			if(sSection.CompareTo("CustomerService") == 0)
				sFriendly = "Customer Service";
			
			if(sSection.CompareTo("QuickInfo") == 0)
				sFriendly = "Quick Info";

			if(sSection.CompareTo("Events") == 0)
				sFriendly = "Calendar of Events";

			if(sSection.CompareTo("KnowledgeBase") == 0)
				sFriendly = "Knowledge Base";

			if(sSection.CompareTo("ForgottenCredentials") == 0)
				sFriendly = "Forgotten Credentials Recovery";

			if(sSection.CompareTo("GeneralSettings") == 0)
				sFriendly = "General Settings";
			
			if(sSection.CompareTo("Leads") == 0)
				sFriendly = "Address Book";

			return sFriendly;
		}

		/// <summary>
		/// Reads every setting for the portal's application code and filters by TaskCode inside the
		/// loop, then updates the matching Sections setting or inserts one if none exists.
		/// </summary>
		private void SetSectionVisibility(string sSection, bool bOn)
		{
			string sFriendly = GetSectionFriendly(sSection);
			// GetSectionFriendly returns its input when unmapped, so this returns early only for
			// an empty key.
			if( 0 == sFriendly.Length)
				return;
			// Any exception from the store is caught and discarded, so a failed toggle leaves the
			// page showing the stored state with no message.
			try
			{
				bool bCreateSection = true;
				ConfigSettingAccess oAcc = ((AddressBookMaster) this.Session["maxAb"] ).CreateConfigSettingAccess(this.Session["loginString"].ToString());
				ConfigSettingList oList = oAcc.ReadList("EQ(ApplicationCode,\"" + Valraria.External.ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
				foreach( ConfigSetting oSetting in oList)
				{
					if( 0 == oSetting.TaskCode.Value.CompareTo("Sections") && 0 == (oSetting.KeyCode.Value.CompareTo(sSection)))
					{
						// Writes only when the stored state differs: stored "Off" with bOn true
						// gives (true == false), which is false, so it is updated to "On"; any
						// stored value other than "On" counts as off. Every matching setting is
						// checked, so duplicates are each updated.
						if( false == ((bOn == (0 == oSetting.StringValue.Value.CompareTo("On")))))
						{
							oSetting.StringValue.Value = (bOn == true) ? "On" : "Off";
							oAcc.Update(oSetting);
						}
						bCreateSection = false;
					}
				}
				// No Sections setting with this key was found, so one is created with the friendly
				// name and the requested state.
				if(bCreateSection)
				{
					ConfigSetting oSetting = new ConfigSetting();
					oSetting.ApplicationCode.Value = Valraria.External.ExternalSessionManagement.GetPortalExtendedContext(this);
					oSetting.TaskCode.Value = "Sections";
					oSetting.KeyCode.Value = sSection;
					oSetting.SubKeyCode.Value = sFriendly;
					oSetting.StringValue.Value = (bOn == true) ? "On" : "Off";

					oAcc.Insert(oSetting);
				}

			}
			catch(Exception )
			{
			}
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			switch(e.Item.ItemType)
			{
				// Header, footer and separator rows carry no data and are left as rendered.
				case ListItemType.Header:
				case ListItemType.Footer:
				case ListItemType.Separator:
				{
					return;
				}
			}
			// This cell's text serves as the section key in every comparison below and in the
			// toggle command written to vCommand.
			string sDataGridKey = ((TableCell)(e.Item.Controls[4])).Text;
			if(sDataGridKey == "7")
			{
				((TableCell)(e.Item.Controls[6])).Style.Add("display", "none");
			}
			int iPageIndex = DataGrid1.CurrentPageIndex;
			// Row ids count across pages: with PageSize 10, page index 2 and item index 3 the row
			// gets ID DocRow23.
			int iRowCount = (iPageIndex * DataGrid1.PageSize) + e.Item.ItemIndex;
			TableRow tr = e.Item;
			tr.Attributes.Add("ID","DocRow" + iRowCount);
			tr.Attributes.Add("bgcolor", "white");
			Trace.Write("Rowkey(" + iRowCount + ") = " + sDataGridKey);
			// Each recognized key gets a localized title in cell 0 and an onclick on cell 2 that
			// calls a function registered in Page_Load; KnowledgeBase instead has its cell 2 text
			// emptied and gets no handler.
			if( sDataGridKey.CompareTo("Links") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_LINKS_INNER_TITLE");
				tr.Cells[2].Attributes.Add("onclick", "showLinksEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else if( sDataGridKey.CompareTo("QuickInfo") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_QUICKINFO_INNER_TITLE");
				tr.Cells[2].Attributes.Add("onclick", "showQInfoEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else if( sDataGridKey.CompareTo("Events") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_EVENT_INNER_TITLE");
				tr.Cells[2].Attributes.Add("onclick", "showEventsEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else if( sDataGridKey.CompareTo("Leads") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_AB_INNER_TEXT");
				tr.Cells[2].Attributes.Add("onclick", "showLeadsEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else if( sDataGridKey.CompareTo("News") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_NEWS_INNER_TITLE");
				tr.Cells[2].Attributes.Add("onclick", "showNewsEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else if( sDataGridKey.CompareTo("Opportunities") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_OPP_INNER_TITLE");
				tr.Cells[2].Attributes.Add("onclick", "showOpportunitiesEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else if( sDataGridKey.CompareTo("CustomerService") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_CS_DIALOG_INNER_TITLE");
				tr.Cells[2].Attributes.Add("onclick", "showCustomerServiceEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else if( sDataGridKey.CompareTo("KnowledgeBase") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_KB_INNER_TITLE");
				tr.Cells[2].Text = "";
			}
			else if( sDataGridKey.CompareTo("ForgottenCredentials") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_FORGET_INNER_TITLE");
				tr.Cells[2].Attributes.Add("onclick", "showForgottenCredentialsEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else if( sDataGridKey.CompareTo("Help") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_HELP_INNER_TITLE");
				tr.Cells[2].Attributes.Add("onclick", "showHelpEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else if( sDataGridKey.CompareTo("Personalization") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_PERSONALIZE_DIALOG_TITLE");
				tr.Cells[2].Attributes.Add("onclick", "showPersonalizationEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else if( sDataGridKey.CompareTo("GeneralSettings") == 0)
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "GEN_ADMIN_GEN_SETTING_INNER_TITLE");
				tr.Cells[2].Attributes.Add("onclick", "showPortalGenEditor();");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			else
			{
				tr.Cells[0].Text = this.m_StrMgr.GetString(StrType.RES, "");
				// Unrecognized keys get a tooltip on cell 2 and no click handler.
				tr.Cells[2].ToolTip = this.m_StrMgr.GetString(StrType.RES, "MSG_NotImplementedForBetaToolTip");
				tr.Cells[2].Style.Add("cursor","pointer");
			}
			ImageButton ibSetOnOrOff = (ImageButton)e.Item.FindControl("imgVisible");
			// "On" shows the checked image and arms the button to send "F" plus the key, turning
			// the section off on postback; otherwise the unchecked image sends "T".
			// ForgottenCredentials and GeneralSettings lose the button in both states, so their
			// visibility can't be changed here.
			if(((TableCell)(e.Item.Controls[5])).Text.CompareTo("On") == 0)
			{
				ibSetOnOrOff.ImageUrl = "Images/checkOn.gif";
				if( 0 == sDataGridKey.CompareTo("ForgottenCredentials"))
				{
					ibSetOnOrOff.Visible = false;
				}
				else if( 0 == sDataGridKey.CompareTo("GeneralSettings"))
				{
					ibSetOnOrOff.Visible = false;
				}
				else
					ibSetOnOrOff.Attributes.Add( "onclick", "document.getElementById('vCommand').value='F" + sDataGridKey + "';");
			}
			else
			{
				ibSetOnOrOff.ImageUrl = "Images/checkOff.gif";
				if( 0 == sDataGridKey.CompareTo("ForgottenCredentials"))
				{
					ibSetOnOrOff.Visible = false;
				}
				else if( 0 == sDataGridKey.CompareTo("GeneralSettings"))
				{
					ibSetOnOrOff.Visible = false;
				}
				else 
					ibSetOnOrOff.Attributes.Add( "onclick", "document.getElementById('vCommand').value = 'T" + sDataGridKey +"';");
			}
		}

		private void btnBack1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The one-argument Redirect ends the current response after sending the browser to
			// AdminMain.aspx.
			this.Response.Redirect("AdminMain.aspx");
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			this.InitializeComponent();
			base.OnInit(e);
			// Wires the grid's row handler and the page's Load handler; attaching Load after
			// base.OnInit still precedes the Load event.
			this.DataGrid1.ItemDataBound +=  new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Load += new System.EventHandler (this.Page_Load);
		}

		private void InitializeComponent()
		{		

		}
		#endregion
	}
}
