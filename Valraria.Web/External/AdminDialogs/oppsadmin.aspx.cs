/*
 * Loads and saves the Opportunities configuration settings for the current portal context in an
 * admin popup. On the first request, Page_Load reads four single-value settings (note category,
 * document category, default team leader, default team), fills four drop-downs from option lists
 * and preselects the stored values. The three Setup methods then fill checkbox lists from
 * comma-separated settings and hide their table rows when a list is empty. OnInit fills the
 * captions first. OK updates or inserts the four single settings, then deletes and re-inserts the
 * three list settings and closes the window. Every data access object here is created from the
 * "maxAb" session entry with the "loginString" session value, so both must be present.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;

using Valraria.Data;

namespace Valraria.External.AdminDialogs
{
	/// <summary>
	/// Code-behind page for the dialog; ASP.NET binds the protected control fields below to the
	/// markup controls with the same ids.
	/// </summary>
	public class OppsAdmin : System.Web.UI.Page
	{
		/// <summary>
		/// Typed view of the request profile; the cast throws if the context profile is not a
		/// DefaultProfile.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{ get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
		protected ASP.global_asax ApplicationInstance
		{ get { return (ASP.global_asax)Context.ApplicationInstance; } }


		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.DropDownList cbNoteCategory;
		protected System.Web.UI.WebControls.DropDownList cbDocCategory;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.DropDownList cbDefaultTeam;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.DropDownList cbDefaultTeamLeader;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.TableRow rowKeyFieldHeader;
		protected System.Web.UI.WebControls.CheckBoxList cklistKeyFieldLists;
		protected System.Web.UI.WebControls.TableRow rowKeyFieldBody;
		protected System.Web.UI.WebControls.TableRow rowStrategyHeader;
		protected System.Web.UI.WebControls.CheckBoxList cklistStrategies;
		protected System.Web.UI.WebControls.TableRow rowStrategyBody;
		protected System.Web.UI.WebControls.TableRow rowSalesTeamHeader;
		protected System.Web.UI.WebControls.CheckBoxList cklistSalesTeams;
		protected System.Web.UI.WebControls.TableRow rowSalesTeamBody;
		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Set on every request in Page_Load from the portal name and read by the markup.
		/// </summary>
		public string PageCaption;
		public string ErrorLine;

		/// <summary>
		/// These captions start empty, so the markup shows empty text when SetInterfaceStrings
		/// returns early.
		/// </summary>
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringInstruction = "";
		protected string interfaceStringSalesTeam = "";
		protected string interfaceStringSalesLeader = "";
		protected string interfaceStringKeyFldListSupport = "";
		protected string interfaceStringStgySupport = "";
		protected string interfaceStringSalesTeamSupport = "";
		protected string interfaceStringNoteCategory = "";
		protected string interfaceStringDocCategory = "";

		/// <summary>
		/// Only SetInterfaceStrings assigns this, taking it from session on each request.
		/// </summary>
		private StrResourceMgr	m_StrResMgr = null;
      
		/// <summary>
		/// Looks up every caption by resource key; when the session holds no string manager it
		/// returns early and leaves all defaults untouched.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];     
			if (m_StrResMgr == null)
				return;
			// The title is HTML-decoded first because InnerText encodes its value on output, so an
			// already-encoded resource would otherwise be encoded twice.
			pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_OPP_DIALOG_TITLE"));
			interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_ADMIN_OPP_INNER_TITLE");
			// The stored instruction carries encoded break tags; only those are turned back into
			// real line breaks, and the rest of the text stays encoded.
			interfaceStringInstruction = m_StrResMgr.GetString(-1, "MSG_ADMIN_OPP_INSTRUCTION").Replace("&lt;br&gt;","<br />");
			interfaceStringSalesTeam = m_StrResMgr.GetString(-1, "GEN_ADMIN_DEFAULT_SALES_TEAM");
			interfaceStringSalesLeader = m_StrResMgr.GetString(-1, "GEN_ADMIN_DEFAULT_SALES_LEADER");
			interfaceStringKeyFldListSupport = m_StrResMgr.GetString(-1, "GEN_ADMIN_KEY_FLD_LIST_SUPPORT");
			interfaceStringStgySupport = m_StrResMgr.GetString(-1, "GEN_ADMIN_STGY_SUPPORT");
			interfaceStringSalesTeamSupport = m_StrResMgr.GetString(-1, "GEN_ADMIN_SALES_TEAM_SUPPORT");
			interfaceStringNoteCategory = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_NOTE_CATEGORY");
			interfaceStringDocCategory = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_PORTAL_DOC_CATEGORY");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
		}

		/// <summary>
		/// Runs the login check on every request, but fills the controls only on the first one; on
		/// postback the items and the user's choices come back from view state for btnOK_Click.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{

			ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
			PageCaption = ExternalSessionManagement.GetPortalName(this);
			
			// Refilling on postback would add every item a second time and reset the user's
			// selections to the stored values before the click handler reads them.
			if (!IsPostBack)
			{

				// Empty defaults mean that a missing setting leads to the empty-value item being
				// chosen below.
				string noteCategory = "";
				string docCategory = "";
				string defaultTeamLeader = "";
				string defaultTeam = "";


				// Reads all settings for the portal context in one call; filtering by task and key
				// happens in the loop, and if a key appears more than once the last row in list
				// order wins.
				ConfigSettingAccess ca = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				ConfigSettingList cl = ca.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this.Page) + "\")", 0);

				foreach(ConfigSetting c in cl)
				{
					if(c.TaskCode.Value.CompareTo("Opportunities")==0)
					{
						if(c.KeyCode.Value.CompareTo("NoteCategory")==0)
						{
							// If reading the value throws, the variable keeps its earlier value,
							// empty unless a previous row with the same key set it.
							try
							{
								noteCategory = c.StringValue.Value;
							}
							catch(Exception)
							{}
						}
						else if(c.KeyCode.Value.CompareTo("DocumentCategory")==0)
						{
							try
							{
								
								docCategory = c.StringValue.Value;
							}
							catch(Exception)
							{}
						}
						else if(c.KeyCode.Value.CompareTo("DefaultTeamLeader")==0)
						{
							try
							{
								defaultTeamLeader = c.StringValue.Value;
							}
							catch(Exception)
							{}
						}
						else if(c.KeyCode.Value.CompareTo("DefaultTeam")==0)
						{
							try
							{
								defaultTeam = c.StringValue.Value;
							}
							catch(Exception)
							{}
						}

					}
				}

				
				OptionAccess oa = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());

				// A new Opportunity supplies a key so that Note and Document objects can be built
				// just for their Category field, which is passed to ReadList to fetch the category
				// options.
				Opportunity opp = new Opportunity();
				Note n = new Note(opp.Key);

				OptionList ol = oa.ReadList(n.Category);

				//Fill Note Category list
				ExternalSessionManagement.SortOptionList(ref ol);

				foreach (Option o in ol) 
				{ 
					// Each item shows DisplayValue and submits FieldValue, the form that
					// btnOK_Click stores as NoteCategory.
					cbNoteCategory.Items.Add(new ListItem(o.DisplayValue,o.FieldValue)); 
				} 

				// Setting SelectedValue to a value not in the list throws. The catch then selects
				// the item with an empty value, or clears the selection when there is none.
				try 
				{ 
					cbNoteCategory.SelectedValue = noteCategory;
				} 
				catch 
				{ 
					if (cbNoteCategory.Items.FindByValue("") != null) cbNoteCategory.SelectedValue = ""; 
					else cbNoteCategory.ClearSelection();
				}


				// Same steps as for notes, using the document Category field and the
				// DocumentCategory setting.
				Document doc = new Document(opp.Key);
				ol = oa.ReadList(doc.Category);

				ExternalSessionManagement.SortOptionList(ref ol);

				foreach (Option o in ol) 
				{ 
					cbDocCategory.Items.Add(new ListItem(o.DisplayValue,o.FieldValue)); 
				} 

				try
				{
					cbDocCategory.SelectedValue = docCategory;
				}
				catch
				{
					if (cbDocCategory.Items.FindByValue("") != null) cbDocCategory.SelectedValue = ""; 
					else cbDocCategory.ClearSelection();
				}

				OpportunityAccess opa = ((AddressBookMaster)Session["maxAb"]).CreateOpportunityAccess(Session["loginString"].ToString());
				ol = opa.ReadUserList("");
				// The added entry has an empty field value, so it can stand for an empty stored
				// setting; it is sorted together with the real users.
				ol.Add(new Option(-1, "*First Alphabetical", ""));
				ExternalSessionManagement.SortOptionList(ref ol);

				foreach( Option o in ol ) 
				{	cbDefaultTeamLeader.Items.Add(new ListItem(o.DisplayValue, oa.SalesTeamLeaderKeyToString(o.FieldValue))); }

				try
				{
					cbDefaultTeamLeader.SelectedValue = defaultTeamLeader;
				}
				catch
				{
					cbDefaultTeamLeader.SelectedValue = "";
				}

				ol = opa.ReadSalesTeamList();
				// Item values are the team keys converted by SalesTeamKeyToInt and written as
				// text, the form saved as DefaultTeam; a stored value that matches no item falls
				// back to "0".
				ol.Add(new Option(-1, "*Single User", ""));
				ExternalSessionManagement.SortOptionList(ref ol);

				foreach( Option o in ol ) 
				{ cbDefaultTeam.Items.Add(new ListItem(o.DisplayValue, oa.SalesTeamKeyToInt(o.FieldValue).ToString())); }

				try
				{
					cbDefaultTeam.SelectedValue = defaultTeam;
				}
				catch
				{
					cbDefaultTeam.SelectedValue = "0";
				}

				// Each of these reads its own setting with a separate query and fills one checkbox
				// section.
				SetupKeyFieldListList();
				SetupStrategyList();
				SetupSalesTeamList();

			}
		}

		/// <summary>
		/// Fills the key field list checkboxes and checks those whose ids appear in the
		/// KeyFieldListSettings value.
		/// </summary>
		private void SetupKeyFieldListList()
		{

			string selectedList = "";

			ConfigSettingAccess ca = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			ConfigSettingList cl = ca.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this.Page) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,KeyFieldListSettings))");
			{
				if(cl.Count>0)
				{
					// Only the first matching row is used.
					selectedList = cl[0].StringValue.ToString();
					// Example: stored " 3, 7 ,12," loses its spaces to "3,7,12,", is trimmed to
					// "3,7,12" and wrapped as ",3,7,12,". The lookup for ",7," then matches, while
					// ",1," does not match inside ",12,".
					selectedList = ("," + selectedList.Replace(" ","").Trim(", ".ToCharArray()) + ",");
				}
				else
				{
					// With an empty string every IndexOf below returns -1, so no box is checked.
					selectedList = "";
				}
			}


			cklistKeyFieldLists.Items.Clear();

			OptionAccess oa = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());

			OpportunityAccess opa = ((AddressBookMaster)Session["maxAb"]).CreateOpportunityAccess(Session["loginString"].ToString());
			OptionList ol = opa.ReadKeyFieldListList(new Opportunity());
			ExternalSessionManagement.SortOptionList(ref ol);

			foreach( Option o in ol ) 
			{ 
				try
				{
					// If the key conversion throws, the catch drops only this option and the loop
					// goes on.
					int l = oa.KeyFieldListKeyToInt(o.FieldValue);
					// Only positive ids are shown; options that convert to zero or less are
					// dropped.
					if(0 < l)
					{
						ListItem li = new ListItem(o.DisplayValue, l.ToString());

						li.Selected = (0 <= selectedList.IndexOf(("," + l.ToString() + ",")));

						cklistKeyFieldLists.Items.Add(li);
					}
				}
				catch(Exception)
				{}
			}


			//check if list empty
			if(cklistKeyFieldLists.Items.Count == 0)
			{
				// Hides both the header and the body row, so an empty section does not appear at
				// all.
				rowKeyFieldHeader.Visible = false;
				rowKeyFieldBody.Visible = false;
			}
			else
			{
				rowKeyFieldHeader.Visible = true;
				rowKeyFieldBody.Visible = true;
			}

		}


		/// <summary>
		/// Same pattern as SetupKeyFieldListList, using strategy options and the StrategySettings
		/// value.
		/// </summary>
		private void SetupStrategyList()
		{


			string selectedList = "";

			ConfigSettingAccess ca = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			ConfigSettingList cl = ca.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this.Page) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,StrategySettings))");
			{
				if(cl.Count>0)
				{
					selectedList = cl[0].StringValue.ToString();
					selectedList = ("," + selectedList.Replace(" ","").Trim(", ".ToCharArray()) + ",");
				}
				else
				{
					selectedList = "";
				}
			}


			cklistStrategies.Items.Clear();

			OpportunityAccess opa = ((AddressBookMaster)Session["maxAb"]).CreateOpportunityAccess(Session["loginString"].ToString());

			OptionAccess oa = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());

			OptionList ol = opa.ReadLibraryOpportunityStrategyList(false, true);
			ExternalSessionManagement.SortOptionList(ref ol);

			foreach( Option o in ol ) 
			{ 
				try
				{
					int l = oa.OpportunityStrategyKeyToInt(o.FieldValue);
					if(0 < l)
					{
						ListItem li = new ListItem(o.DisplayValue, l.ToString());

						li.Selected = (0 <= selectedList.IndexOf(("," + l.ToString() + ",")));

						cklistStrategies.Items.Add(li);
					}
				}
				catch(Exception)
				{}
			}


			//check if list empty
			if(cklistStrategies.Items.Count == 0)
			{
				rowStrategyHeader.Visible = false;
				rowStrategyBody.Visible = false;
			}
			else
			{
				rowStrategyHeader.Visible = true;
				rowStrategyBody.Visible = true;
			}
		}

		/// <summary>
		/// Same pattern again, using the sales team list and the SalesTeamSettings value, with ids
		/// from SalesTeamKeyToInt.
		/// </summary>
		private void SetupSalesTeamList()
		{
			string selectedList = "";

			ConfigSettingAccess ca = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			ConfigSettingList cl = ca.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this.Page) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,SalesTeamSettings))");
			{
				if(cl.Count>0)
				{
					selectedList = cl[0].StringValue.ToString();
					selectedList = ("," + selectedList.Replace(" ","").Trim(", ".ToCharArray()) + ",");
				}
				else
				{
					selectedList = "";
				}
			}


			cklistSalesTeams.Items.Clear();

			OpportunityAccess opa = ((AddressBookMaster)Session["maxAb"]).CreateOpportunityAccess(Session["loginString"].ToString());

			OptionAccess oa = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());

			OptionList ol = opa.ReadSalesTeamList();
			ExternalSessionManagement.SortOptionList(ref ol);

			foreach( Option o in ol ) 
			{ 
				try
				{
					int l = oa.SalesTeamKeyToInt(o.FieldValue);
					if(0 < l)
					{
						ListItem li = new ListItem(o.DisplayValue, l.ToString());

						li.Selected = (0 <= selectedList.IndexOf(("," + l.ToString() + ",")));

						cklistSalesTeams.Items.Add(li);
					}
				}
				catch(Exception)
				{}
			}


			//check if list empty
			if(cklistSalesTeams.Items.Count == 0)
			{
				rowSalesTeamHeader.Visible = false;
				rowSalesTeamBody.Visible = false;
			}
			else
			{
				rowSalesTeamHeader.Visible = true;
				rowSalesTeamBody.Visible = true;
			}
		}

		/// <summary>
		/// Returns a two-element row of field name and type id as strings; def and both properties
		/// must be non-null, or the ToString calls throw.
		/// </summary>
		private object[] GetRow(UdfDefinition def) 
		{ 
			object[] objs = new object[2]; 
			objs[0] = def.FieldName.ToString(); 
			objs[1] = def.TypeId.ToString();      
			return (objs); 
		} 

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// This must run before base.OnInit and the load phase, because it fills the captions
			// and button texts. It reads the string manager from session; when that is missing the
			// texts stay unset and Page_Load's login check sends the visitor to the timeout page.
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

		}
		#endregion

		/// <summary>
		/// Closes the popup on the client without saving; the script runs when the response reaches
		/// the browser.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Page.RegisterStartupScript("","<script language=javascript>window.close();</script>");
		}

		/// <summary>
		/// Saves the four single settings by updating existing rows or inserting missing ones, then
		/// rewrites the three list settings and closes the window.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Each flag stays true when no stored row has that key, so the loop can finish and
				// the missing rows are inserted afterwards.
				bool noTeamLeader = true;
				bool noNoteCategory = true;
				bool noDocCategory = true;
				bool noDefaultTeam = true;

				ConfigSettingAccess ca = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				// Settings are read again here because a new page instance handles each request
				// and keeps nothing from Page_Load.
				ConfigSettingList cl = ca.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this.Page) + "\")", 0);

				foreach(ConfigSetting c in cl)
				{
					if(c.TaskCode.Value.CompareTo("Opportunities")==0)
					{
						if(c.KeyCode.Value.CompareTo("NoteCategory")==0)
						{
							// Writes only when the chosen value differs, but the flag is cleared
							// either way, so an unchanged setting is neither updated nor inserted
							// again.
							if(cbNoteCategory.SelectedValue.CompareTo(c.StringValue.Value)!=0)
							{
								c.StringValue.Value = cbNoteCategory.SelectedValue;
								ca.Update(c);
							}
							noNoteCategory = false;
						}
						// A separate if rather than else-if; since a row has one KeyCode, at most
						// one branch runs for it.
						if(c.KeyCode.Value.CompareTo("DocumentCategory")==0)
						{
							if(cbDocCategory.SelectedValue.CompareTo(c.StringValue.Value)!=0)
							{
								c.StringValue.Value = cbDocCategory.SelectedValue;
								ca.Update(c);
							}
							noDocCategory = false;
						}
						if(c.KeyCode.Value.CompareTo("DefaultTeamLeader")==0)
						{
							if(cbDefaultTeamLeader.SelectedValue.CompareTo(c.StringValue.Value)!=0)
							{
								c.StringValue.Value = cbDefaultTeamLeader.SelectedValue;
								ca.Update(c);
							}
							noTeamLeader = false;
						}
						if(c.KeyCode.Value.CompareTo("DefaultTeam")==0)
						{
							if(cbDefaultTeam.SelectedValue.CompareTo(c.StringValue.Value)!=0)
							{
								c.StringValue.Value = cbDefaultTeam.SelectedValue;
								ca.Update(c);
							}
							noDefaultTeam = false;
						}

					}
				}

				if(noNoteCategory)
				{
					// A new row has the same application, task and key shape that Page_Load looks
					// for, with an empty SubKeyCode.
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this.Page);
					cs.TaskCode.Value = "Opportunities";
					cs.KeyCode.Value = "NoteCategory";
					cs.SubKeyCode.Value = "";
					cs.StringValue.Value = cbNoteCategory.SelectedValue;
					ca.Insert(cs);
				}
				if(noDocCategory)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this.Page);
					cs.TaskCode.Value = "Opportunities";
					cs.KeyCode.Value = "DocumentCategory";
					cs.SubKeyCode.Value = "";
					cs.StringValue.Value = cbDocCategory.SelectedValue;
					ca.Insert(cs);
				}
				if(noDefaultTeam)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this.Page);
					cs.TaskCode.Value = "Opportunities";
					cs.KeyCode.Value = "DefaultTeam";
					cs.SubKeyCode.Value = "";
					cs.StringValue.Value = cbDefaultTeam.SelectedValue;
					ca.Insert(cs);
				}
				if(noTeamLeader)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this.Page);
					cs.TaskCode.Value = "Opportunities";
					cs.KeyCode.Value = "DefaultTeamLeader";
					cs.SubKeyCode.Value = "";
					cs.StringValue.Value = cbDefaultTeamLeader.SelectedValue;
					ca.Insert(cs);
				}

			
			}
			catch(Exception)
			{}

			// These run even if the block above failed part way, because its exceptions are
			// swallowed; each method opens its own access object.
			SaveKeyFieldListSetting();
			SaveStrategySetting();
			SaveSalesTeamSetting();

			// Reached only if none of the three Save methods threw, since their exceptions are not
			// caught here.
			Page.RegisterStartupScript("","<script language=javascript>window.close();</script>");
		}

		/// <summary>
		/// Replaces the KeyFieldListSettings row: it deletes the first stored row, then inserts a
		/// new one holding the checked ids.
		/// </summary>
		private void SaveKeyFieldListSetting()
		{

			ConfigSettingAccess ca = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			ConfigSettingList cl = ca.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this.Page) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,KeyFieldListSettings))");
			{
				if(cl.Count>0)
				{
					ca.Delete(cl[0]);
				}
			}

			//build value list
			string lists = "";
			// Ids are joined in checkbox order, which is the sorted display order from
			// SetupKeyFieldListList.
			foreach(ListItem l in this.cklistKeyFieldLists.Items)
			{
				if(l.Selected)
				{
					lists = lists + "," + l.Value.ToString();
				}
			}
			// Example: checked ids 3 and 12 build ",3,12", which is trimmed to "3,12"; with no
			// boxes checked an empty value is still inserted.
			lists = lists.TrimStart(",".ToCharArray());


			//create config setting
			{
				ConfigSetting cs = new ConfigSetting();
				cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this.Page);
				cs.TaskCode.Value = "Opportunities";
				cs.KeyCode.Value = "KeyFieldListSettings";
				cs.SubKeyCode.Value = "";
				cs.StringValue.Value = lists;
				ca.Insert(cs);
			}

		}

		/// <summary>
		/// Same delete-then-insert steps for StrategySettings, taking the checked strategy ids.
		/// </summary>
		private void SaveStrategySetting()
		{

			ConfigSettingAccess ca = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			ConfigSettingList cl = ca.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this.Page) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,StrategySettings))");
			{
				if(cl.Count>0)
				{
					ca.Delete(cl[0]);
				}
			}

			//build value list
			string strategies = "";
			foreach(ListItem l in this.cklistStrategies.Items)
			{
				if(l.Selected)
				{
					strategies = strategies + "," + l.Value.ToString();
				}
			}
			strategies = strategies.TrimStart(",".ToCharArray());


			//create config setting
			{
				ConfigSetting cs = new ConfigSetting();
				cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this.Page);
				cs.TaskCode.Value = "Opportunities";
				cs.KeyCode.Value = "StrategySettings";
				cs.SubKeyCode.Value = "";
				cs.StringValue.Value = strategies;
				ca.Insert(cs);
			}

		}

		/// <summary>
		/// Same delete-then-insert steps for SalesTeamSettings, taking the checked team ids.
		/// </summary>
		private void SaveSalesTeamSetting()
		{

			ConfigSettingAccess ca = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			ConfigSettingList cl = ca.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this.Page) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,SalesTeamSettings))");
			{
				if(cl.Count>0)
				{
					ca.Delete(cl[0]);
				}
			}

			//build value list
			string teams = "";
			foreach(ListItem l in this.cklistSalesTeams.Items)
			{
				if(l.Selected)
				{
					teams = teams + "," + l.Value.ToString();
				}
			}
			teams = teams.TrimStart(",".ToCharArray());


			//create config setting
			{
				ConfigSetting cs = new ConfigSetting();
				cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this.Page);
				cs.TaskCode.Value = "Opportunities";
				cs.KeyCode.Value = "SalesTeamSettings";
				cs.SubKeyCode.Value = "";
				cs.StringValue.Value = teams;
				ca.Insert(cs);
			}

		}
	}
}
