/*
 * Drives a tabbed page that shows an existing address book entry or prepares a new one, with a
 * toolbar, a contact list and window tabs. OnInit builds the toolbar, contact list and tabs before
 * the entry is known. If the base class reports an expired session, OnInit shows
 * panelExpiredSession and stops, and Page_Load then returns at once. On the first request
 * Page_Load either reads the entry named by the "key" query value or prepares a new one, then
 * calls Bind. Bind pushes the current entry to the contact list and sets the previous and next
 * buttons from the grid's key list, which the toolbar handlers also walk. The session value
 * "trace_indent" is shared by these methods to indent trace output.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.WindowTabs;
using Valraria.Web.UI.MaxGrid;
using Valraria.Data;
using Valraria.Data.Views;
using Valraria.External;
using Valraria.Administrator;
using ASP;
using MaxActionsFooter = Valraria.Web.UI.ActionsFooter;

namespace Valraria.External.Dialogs.TabbedDialogs
{
	public partial class Dialog : MaxTabbedAbDialog
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		MaxWindowTab mainTab;

		/// <summary>
		/// Width and height, in the units jscript.openDialog takes, of the favourite list dialogs
		/// opened by the ddCmd handlers.
		/// </summary>
		const int favListWidth	= 385;
		const int favListHeihgt = 510;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
		}
	
		protected global_asax ApplicationInstance
		{
			get { return ((global_asax)(this.Context.ApplicationInstance)); }
		}

		protected Valraria.Web.UI.MaxToolbarButton btnUp;
		protected Valraria.Web.UI.MaxToolbarButton btnDn;
		protected Valraria.Web.UI.MaxToolbarButton btnProps;

		/// <summary>
		/// Filled in OnInit before base.OnInit runs, so these texts are set even when the session
		/// has expired and the expired-session panel is shown.
		/// </summary>
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";

		/// <summary>
		/// Taken from the session in OnInit; every lookup in this class passes -1 together with a
		/// string key.
		/// </summary>
		private StrResourceMgr m_StrResMgr;


		/// <summary>
		/// Labels the contact list and footer buttons; it needs m_StrResMgr, so it must run after
		/// OnInit.
		/// </summary>
		private void SetInterfaceStrings()
		{
			ContactList.SetAddContactBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_ADDCONTACT"));
			ActionsFooter.SetAddBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD") + "...");
			ActionsFooter.SetEditBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_EDIT"));
			ActionsFooter.SetDeleteBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"));
            ActionsFooter.SetCloseBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"));
		    ActionsFooter.SetDownloadBtnText(m_StrResMgr.GetString(-1, "GEN_KB_DOWNLOAD"));
			ActionsFooter.SetSaveBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE"));
			ActionsFooter.setOKBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_OK"));
			ActionsFooter.SetCancelBtnText(m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL"));
		}
 
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// OnInit makes this panel visible when base.OnInit throws SessionExpireException; the
			// toolbar, tabs and contact list were then never set up, so nothing below may run.
			if (panelExpiredSession.Visible)
			{
				return;
			}
			SetInterfaceStrings();

			// Trace depth: OnInit resets it to 0 and leaves 1, so here one space of indent is
			// written and the depth becomes 2; Bind then indents by two spaces.
			int trace_indent = Convert.ToInt32(Session["trace_indent"]);
			Session["trace_indent"] = trace_indent + 1;
			String indent_str = "".PadRight(trace_indent, ' ');
			Trace.Write(indent_str + "AddressBook::Page_Load");

			// The session must hold both visitor keys; a missing one gives a null and ToString
			// throws.
			PartnerKey = Session["visitorKey"].ToString();
			PartnerParentKey = Session["visitorParentKey"].ToString();

			Dirty = false;
			if (!IsPostBack)
			{
				// A non-empty key opens an existing entry read-only; if it cannot be read, the
				// error is logged and the page is not bound.
				if (Request["key"] != null && Request["key"] != "")
				{
					this.Mode = MaxTabbedDialogMode.ReadOnlyMode;
					string entryKey = Request["key"];
					try
					{
						this.CurrentEntry = this.ReadEntry(entryKey);
					}
					catch (Exception ex)
					{
						this.LogError("Unable to read AbEntry (key=" + entryKey + ")", ex);
						return;
					}
					
					// For keys of object type 11 the entry is cast to Contact and the key of its
					// parent is looked up.
					if (ObjectType.GetObjectType(this.CurrentEntry.Key) == 11)
					{
						this.ContactParentKey = MaxData.findParentKeyOfContact(this.abEntryAccess, (Contact)this.CurrentEntry);
					}
					this.abEntryAccess.AddToRecentEntryList(this.CurrentEntry.Key);
					// Flags that the recent entries list must be refreshed.
					Page.Session["recentAbEntriesRefresh"] = bool.TrueString;

					this.SetParentEntry();
				}
				else
				{
					// Without a key a new entry is prepared; its type comes from the "entryType"
					// query value and its parent from "masterkey".
					MaxTabbedAbDialogNewEntryMode mode = GetEntryTypeParameter();
					SetupNewEntry(mode, Request["masterkey"]);

					if (Request["isLead"] != null)
					{
						// Convert.ToInt32 throws on a non-numeric isLead value.
						this.CurrentEntry.LeadStatus.Value = Convert.ToInt32(Request["isLead"]);
					}
				}

				// Bind runs only on the first request; on postbacks the event handlers call it
				// where they need to.
				Bind();
			}
			if (CurrentEntry != null)
			{
				// The client-side handler opens the properties dialog with the URL-encoded key and
				// returns false, so clicking does not post back.
				btnProps.OnClickMethod = "openDialog('ABProperties.aspx?key=" + this.Server.UrlEncode(CurrentEntry.Key) + "', 270, 390);return false;" ;
			}
			 
			// Runs on every request, postbacks included, and goes by the original query string.
			DisableCancelButton();
		}

		/// <summary>
		/// Any other or missing entryType (a null string falls to default) gives ContactMode.
		/// </summary>
		private MaxTabbedAbDialogNewEntryMode GetEntryTypeParameter()
		{
			MaxTabbedAbDialogNewEntryMode mode;
			switch(Request["entryType"])
			{
				case ("Valraria.Data.Company"): 
					mode = MaxTabbedAbDialogNewEntryMode.CompanyMode;
					break;
				case ("Valraria.Data.Individual"): 
					mode = MaxTabbedAbDialogNewEntryMode.IndividualMode;
					break;
				case ("defaultEntry"): 
					mode = MaxTabbedAbDialogNewEntryMode.DefaultMode;
					break;
				default: 
					mode = MaxTabbedAbDialogNewEntryMode.ContactMode;
					break;
			}
			return mode;
		}
      
		private void  DisableCancelButton()
		{
			// Company, individual and default entries have no entry to return to, so their Cancel
			// button is disabled; contact mode keeps it.
			MaxTabbedAbDialogNewEntryMode entryMode = GetEntryTypeParameter();
			if (entryMode == MaxTabbedAbDialogNewEntryMode.CompanyMode || 
                entryMode == MaxTabbedAbDialogNewEntryMode.IndividualMode ||
			    entryMode == MaxTabbedAbDialogNewEntryMode.DefaultMode)
			{
				ActionsFooter.DisableCancelButton();
            }
		}

		/// <summary>
		/// This method prepares a new entry.
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="parentKey">
		/// Key of parent address book entry. 
		/// Specify null if the new entry does not have a parent.
		/// </param>
		private void SetupNewEntry(MaxTabbedAbDialogNewEntryMode mode, string parentKey)
		{
			// Read-only state is left and controls are disabled before the new entry is prepared.
			this.Mode = MaxTabbedDialogMode.NewEntryMode;
			DisableControls();
			if (mode != MaxTabbedAbDialogNewEntryMode.CompanyMode && 
				mode != MaxTabbedAbDialogNewEntryMode.IndividualMode &&
                mode != MaxTabbedAbDialogNewEntryMode.DefaultMode &&
				parentKey != null)
			{
				// For a contact with a parent, the parent is loaded first so that SetParentEntry
				// can derive ParentEntry. Its key goes to PreviousEntryKey, which OnActionClick
				// returns to on Cancel.
				this.CurrentEntry = this.ReadEntry(parentKey);
				this.SetParentEntry();
				this.PreviousEntryKey = this.ParentEntry.Key;
				this.ContactParentKey = parentKey;
			}
			this.PrepareNewAbEntry(mode);
		}

		protected override void OnInit(EventArgs e)
		{
			// Session.Add overwrites an existing item, so each request starts trace indenting at
			// depth 0.
			Session.Add("trace_indent", 0);

            // The resource manager must already be in the session; a null here fails on the next
            // line.
            m_StrResMgr   = (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED");
			interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED_REASON");

			int trace_indent = Convert.ToInt32(Session["trace_indent"]);
			Session["trace_indent"] = trace_indent + 1;
			String indent_str = "".PadRight(trace_indent, ' ');
			Trace.Write(indent_str + "AddressBook::OnInit");

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			try
			{
				// An expired session ends setup here; Page_Load sees the visible panel and skips
				// its work.
				base.OnInit(e);
			}
			catch (SessionExpireException)
			{
				panelExpiredSession.Visible = true;
				return;
			}
			String imageSiteRoot = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
			String imageNormalRoot = Request.ApplicationPath + "/images/";

			//
			// setup the Toolbar
			//
			Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));
			// Buttons up to the closing div sit in the toolbar's left part.
			MaxToolbarButton btnPrint = new MaxToolbarButton();
			btnPrint.ImageUrl = imageNormalRoot + "TabbedDialogs/btn_toolbar_print.gif";
            btnPrint.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_TOOLTIP");
			btnPrint.Click += new EventHandler(btn1_Click);
			Toolbar.Controls.Add(btnPrint);

			// Browser names are compared in upper case with "IE". The copy button is offered only
			// there, because btn2_Click's script uses createTextRange and execCommand.
			bool isIE = (0 == Page.Request.Browser.Browser.ToString().ToUpperInvariant().CompareTo("IE"));
			if (isIE)
			{
				MaxToolbarButton btnCopy = new MaxToolbarButton();
				btnCopy.ImageUrl = imageNormalRoot + "TabbedDialogs/btn_toolbar_copy.gif";
                btnCopy.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_COPY");
                btnCopy.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_COPY_NAME_ADDR");
				btnCopy.Click += new System.EventHandler(btn2_Click);
				Toolbar.Controls.Add(btnCopy);
			}

			Toolbar.Controls.Add(new MaxToolbarSeparator());

			// btnProps gets no server Click handler; Page_Load sets its client-side OnClickMethod
			// once CurrentEntry is known.
			btnProps = new MaxToolbarButton();
			btnProps.ImageUrl = imageNormalRoot + "TabbedDialogs/btn_toolbar_property.gif";
			btnProps.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_PROP_TOOLTIP");
			Toolbar.Controls.Add(btnProps);

			// A missing "oppsVisible" session value counts as true; the same flag decides below
			// whether the Opportunities tab stays.
			if (ExternalSessionManagement.GetSessionVariableBool(this, "oppsVisible", true))
			{
				Toolbar.Controls.Add(new MaxToolbarSeparator());

                //
                // Actions button.
                //
                MaxToolbarDropdown dd = new MaxToolbarDropdown();
                dd.ImageUrl = imageNormalRoot + "TabbedDialogs/btn_toolbar_action.gif";
                dd.Text = m_StrResMgr.GetString(-1, "MNU_ABOOK_ACTIONS");
                dd.ID = "dd_actions";
                dd.Width = 250;
				MaxToolbarDropdownCommand ddCmd1;

				ddCmd1 = new MaxToolbarDropdownCommand();
                ddCmd1.Text = m_StrResMgr.GetString(-1, "MNU_ABOOK_CREATE_OPPT") + "...";
				ddCmd1.Click += new EventHandler(ddCreateOpp_Click);
				// The create-opportunity command stays visible but is disabled unless the user has
				// the opportunity insert right.
				ddCmd1.Disabled = !CurrentUser.Rights.OpportunityInsert.Value;
				dd.Controls.Add(ddCmd1);

                dd.DownArrowImageUrl = imageNormalRoot + "ddm_downarrow.gif";
				Toolbar.Controls.Add(dd);
			}

			Toolbar.Controls.Add(new LiteralControl("</div>"));
			Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));

			// Previous and next buttons sit in the right part; Bind and EnablePrevNextButtons
			// decide whether they are enabled.
			btnUp = new MaxToolbarButton();
			btnUp.ImageUrl = imageNormalRoot + "TabbedDialogs/btn_toolbar_up.gif";
			btnUp.DisabledImageUrl = imageNormalRoot + "TabbedDialogs/btn_toolbar_up_disabled.gif";
            btnUp.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_PREV_ENTRY");
			btnUp.Click += new EventHandler(this.btnUp_Click);
			btnDn = new MaxToolbarButton();
			btnDn.ImageUrl = imageNormalRoot + "TabbedDialogs/btn_toolbar_down.gif";
			btnDn.DisabledImageUrl = imageNormalRoot + "TabbedDialogs/btn_toolbar_down_disabled.gif";
            btnDn.Tooltip = m_StrResMgr.GetString(-1, "GEN_ABOOK_NEXT_ENTRY");
			btnDn.Click += new EventHandler(this.btnDn_Click);
			Toolbar.Controls.Add(btnUp);
			Toolbar.Controls.Add(btnDn);

			Toolbar.Controls.Add(new LiteralControl("</div>"));

			//
			// Setup contact list
			//
			ContactList.abEntryAccess = this.abEntryAccess;
			ContactList.TabImageCompany = imageNormalRoot + "AbGrid/ico_company.gif";
            ContactList.TabTextCompany = m_StrResMgr.GetString(-1, "GEN_AB_COMPANY");
			ContactList.TabImageContact = imageNormalRoot + "AbGrid/ico_contact.gif";
            ContactList.TabTextContact = m_StrResMgr.GetString(-1, "GEN_AB_CONTACT");
			ContactList.TabImageIndividual = imageNormalRoot + "AbGrid/ico_individual.gif";
            ContactList.TabTextIndividual = m_StrResMgr.GetString(-1, "GEN_AB_INDIVIDUAL");
			ContactList.EntryImageCompany = imageNormalRoot + "AbGrid/ico_company.gif";
			ContactList.EntryImageContact = imageNormalRoot + "AbGrid/ico_contact.gif";
			ContactList.EntryImageIndividual = imageNormalRoot + "AbGrid/ico_individual.gif";
			ContactList.EntryImageCompanyLead = imageNormalRoot + "AbGrid/lead_company.gif";
			ContactList.EntryImageContactLead = imageNormalRoot + "AbGrid/lead_contact.gif";
			ContactList.EntryImageIndividualLead = imageNormalRoot + "AbGrid/lead_individual.gif";

			ContactList.NewEntry += new System.EventHandler(this.ContactList_NewEntry);
			ContactList.EntryChange += new Valraria.Web.UI.ContactList.MaxContactList.MaxContactListEventHandler(this.ContactList_EntryChange);

			//
			// Setup window tabs
			//
			WindowTabs.ClassString = "mwintbs_short";

			User loggedInUser = (User)(Session["loggedInUser"]);
			// Pairs each tab path fragment with the logged-in user's read right, for LoadFromXML
			// to apply.
			MaxWindowTabAccessRight[] rights = {
				new MaxWindowTabAccessRight("/opp/", loggedInUser.Rights.OpportunityRead.Value),
				new MaxWindowTabAccessRight("/cs/", loggedInUser.Rights.CustomerServiceRead.Value)};
				
			mainTab = WindowTabs.LoadFromXML(
				"ab",
				Request.PhysicalApplicationPath + "/config/DialogTabs.xml",
				imageSiteRoot,
				rights);

			// The tab is matched by its unlocalized text, so this must run before the loop below
			// renames tabs. The break is needed because removing from the collection ends the
			// enumeration.
			if (!ExternalSessionManagement.GetSessionVariableBool(this, "oppsVisible", true))
			{
				foreach (MaxWindowTab tab in WindowTabs.Controls)
				{
					if (tab.Text == "Opportunities")
					{
						WindowTabs.Controls.Remove(tab);
						break;
					}
				}
			}

            foreach (MaxWindowTab tab in WindowTabs.Controls)
            {
                // The localized tab text is looked up by the tab ID in upper case, for example ID
                // "ab" gives GEN_DLG_TAB_AB_AB; a tab the portal's strings do not name keeps its text.
                tab.Text = m_StrResMgr.GetString(-1, "GEN_DLG_TAB_AB_" + tab.ID.ToUpper()) ?? tab.Text; }

			WindowTabs.TabClick += new MaxWindowTabs.TabClickEventHandler(this.WindowTabs_TabClick);
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		/// <summary>
		/// Resynchronises the contact list and the navigation buttons with CurrentEntry, then
		/// switches the footer mode.
		/// </summary>
		private void Bind()
		{
			int trace_indent = Convert.ToInt32(Session["trace_indent"]);
			Session["trace_indent"] = trace_indent + 1;
			String indent_str = "".PadRight(trace_indent, ' ');
			Trace.Write(indent_str + "AddressBook::Bind");

			ContactList.CurrentEntry = CurrentEntry;
			SetParentEntry();
			ContactList.ParentEntry = this.ParentEntry;
			ContactList.PartnerKey = this.PartnerKey;
			ContactList.PartnerParentKey = this.PartnerParentKey;
			ContactList.LoadList();

			ArrayList keys = GetKeys();
			// Both buttons start disabled and are enabled only when the current key is in the list
			// and no new entry is being made. Keys [a,b,c] with current b enable both; current a
			// leaves only Up disabled; an unlisted key leaves both disabled.
			btnUp.Disabled = btnDn.Disabled = true;
			if (keys != null && keys.Count > 0 && Mode != MaxTabbedDialogMode.NewEntryMode)
			{
				foreach (string k in keys)
				{
					if (k == CurrentEntryKey)
					{
						btnUp.Disabled = (CurrentEntryKey == (string)keys[0]);
						btnDn.Disabled = (CurrentEntryKey == (string)keys[keys.Count-1]);
						break;
					}
				}
			}
			AssignEmailCommand();

			ActionsFooter.SwitchMode();
			// Restores the depth this call started with, so the indent does not grow with repeated
			// binds.
			Session["trace_indent"] = trace_indent;
		}

		private void AssignEmailCommand()
		{
		}

		private void ContactList_NewEntry(object sender, System.EventArgs e)
		{
		}

		private void stub_Click(object sender, System.EventArgs e)
		{
			Bind();
		}

		#region event handlers

		/// <summary>
		/// Close is done before the base handler, whose result decides success for every button.
		/// </summary>
		protected override bool OnActionClick(MaxActionsFooter.MaxActionEventArgs args)
		{
			int trace_indent = Convert.ToInt32(Session["trace_indent"]);
			Session["trace_indent"] = trace_indent + 1;
			String indent_str = "".PadRight(trace_indent, ' ');
			Trace.Write(indent_str + "AddressBook::OnActionClick");

			if (args.ActionButton == MaxActionsFooter.MaxActionEnum.Close)
			{
				Close();
			}

			bool success = base.OnActionClick(args);

			if (MaxActionsFooter.MaxActionEnum.OK == args.ActionButton)
			{
				// A failed OK keeps the dialog editing: a new entry is prepared again (with Cancel
				// disabled unless in AbEntryMode), an existing one is updated from the form. The
				// contact list is then reloaded without a full Bind, and false is returned.
				if (success == false)
				{
					DisableControls();
					if (this.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.NotNewMode)
					{
						PrepareNewAbEntry();
                        if (this.CurrentNewEntryMode != MaxTabbedAbDialogNewEntryMode.AbEntryMode)
						{
                            ActionsFooter.DisableCancelButton();
                        }
					}
					else
					{
						UpdateCurrentEntry();
					}
					ContactList.CurrentEntry = CurrentEntry;
					ContactList.ParentEntry = this.ParentEntry;
					ContactList.PartnerKey = this.PartnerKey;
					ContactList.PartnerParentKey = this.PartnerParentKey;
					ContactList.LoadList();
					ActionsFooter.SwitchMode();
					return false;
				}
				else
				{
					// After a successful OK the entry is read back by its key so the view shows
					// stored data.
					CurrentEntry = ReadEntry(this.CurrentEntryKey);
				}
			}
			else if (args.ActionButton == MaxActionsFooter.MaxActionEnum.Cancel)
			{
				// Cancelling a new contact or entry returns to PreviousEntryKey, the entry it was
				// started from.
				if (this.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.AbEntryMode ||
					this.CurrentNewEntryMode == MaxTabbedAbDialogNewEntryMode.ContactMode)
				{
					this.CurrentEntryKey = this.PreviousEntryKey;
					this.CurrentEntry = this.ReadEntry(this.CurrentEntryKey);
				}
			}
			
			Content.RefreshContent();
			// Delete and Edit skip Bind; every other action rebinds after refreshing the content.
			if (args.ActionButton != MaxActionsFooter.MaxActionEnum.Delete &&
				MaxActionsFooter.MaxActionEnum.Edit != args.ActionButton)
			{
				Bind();
			}
			return success;
		}

		protected override void OnWindowTabClick()
		{
			base.OnWindowTabClick();
		}

		private void ContactList_EntryChange(object sender, Valraria.Web.UI.ContactList.MaxContactListEventArgs args)
		{
			// Clearing the key for non-contacts keeps a previous contact's parent from carrying
			// over.
			if (ObjectType.GetObjectType(CurrentEntry.Key) == 11)
			{
				this.ContactParentKey = MaxData.findParentKeyOfContact(this.abEntryAccess, (Contact)CurrentEntry);
			}
			else
			{
				this.ContactParentKey = null;
			}

			this.abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
			AssignEmailCommand();
			Page.Session["recentAbEntriesRefresh"] = bool.TrueString;	
			
			ActionsFooter.SwitchMode();
		}
		
		#endregion

		#region ddcommand

		private void btn1_Click(object sender, System.EventArgs e)
		{
			// Opens the print view of the URL-encoded current key in a modal window, then rebinds
			// as the other toolbar handlers do.
			this.Page.RegisterStartupScript("", "<script>window.showModalDialog(\"ABPrintView.aspx?key=" + Server.UrlEncode(CurrentEntry.Key) + "\",window,\"help:no;dialogWidth:740px;dialogHeight:540px;\");</script>");
			Bind();
			Content.RefreshContent();
		}

		private void btn2_Click(object sender, System.EventArgs e)
		{
			// {0} receives NameAndAddress_View output, already escaped for a double-quoted
			// JavaScript string. The form must contain a copyArea field.
			string script = @"
				<script language=javascript>
				<!--
 					theForm = document.forms[0];
 					theForm.copyArea.value = ""{0}"";
 					r = theForm.copyArea.createTextRange();
 					r.select();
 					r.execCommand('copy');
				//-->
				</script>";

			Controls.Add(new LiteralControl(String.Format(script, this.NameAndAddress_View())));
			Bind();
			Content.RefreshContent();
		}

		/// <summary>
		/// Builds the copy text: name lines chosen by entry type, then the current address. The
		/// suffix @"\n" is a backslash and n, added after escaping, so the JavaScript literal turns
		/// it into a line break.
		/// </summary>
		private string NameAndAddress_View()
		{
			string output = "";

			if (MaxData.IsCompany(CurrentEntry))
			{
				Company company = (Company)CurrentEntry;
				output = new Common().StringWithEnd(JsEncode(company.FullName.Value), @"\n");
			}
			else if (MaxData.IsIndividual(CurrentEntry))
			{
				Individual indv = (Individual)CurrentEntry;
				output = new Common().StringWithEnd(JsEncode(indv.FullName.Value), @"\n");
				output += new Common().StringWithEnd(JsEncode(indv.Position.Value), @"\n");
				output += new Common().StringWithEnd(JsEncode(indv.CompanyName.Value), @"\n");
			}
			else if (MaxData.IsContact(CurrentEntry))
			{
				Contact contact = (Contact)CurrentEntry;
				output = new Common().StringWithEnd(JsEncode(contact.FullName.Value), @"\n");
				output += new Common().StringWithEnd(JsEncode(contact.Position.Value), @"\n");
				output += new Common().StringWithEnd(JsEncode(contact.Parent.Value), @"\n");
			}

			output += new Common().StringWithEnd(JsEncode(CurrentEntry.CurrentAddress.AddressLine1.Value), @"\n");
			output += new Common().StringWithEnd(JsEncode(CurrentEntry.CurrentAddress.AddressLine2.Value), @"\n");
			output += new Common().StringWithEnd(JsEncode(CurrentEntry.CurrentAddress.City.Value), " ");
			output += new Common().StringWithEnd(JsEncode(CurrentEntry.CurrentAddress.StateProvince.Value), " ");
			output += new Common().StringWithEnd(JsEncode(CurrentEntry.CurrentAddress.ZipCode.Value), @"\n");
			output += new Common().StringWithEnd(JsEncode(CurrentEntry.CurrentAddress.Country.Value), @"\n");

			return output;
		}

		private static string JsEncode(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\'': sb.Append("\\'"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					default:
						if (c < 0x20 || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
						{
							sb.AppendFormat("\\u{0:x4}", (int)c);
						}
						else
						{
							sb.Append(c);
						}
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Keys come in the order of the "abGrid" data provider; with no provider an empty list is
		/// returned, and then both navigation buttons stay disabled.
		/// </summary>
		private ArrayList GetKeys()
		{
			ABGridDataProvider abDataProvider = (ABGridDataProvider)MaxGrid2DataServer.FindDataProvider(this, "abGrid");
			if (abDataProvider != null)
			{
				return abDataProvider.AllKeys;
			}
			return new ArrayList();
		}

		/// <summary>
		/// Moves to the key before the current one. An empty _prev means the current key is first,
		/// so it is kept; an unlisted key is also kept. For [a,b,c] with current b, a is chosen.
		/// </summary>
		private void btnUp_Click(object sender, System.EventArgs e)
		{
			ArrayList keys = GetKeys();
			string _prev = "";
			int i = 0;
			foreach (string k in keys)
			{
				if (k == CurrentEntryKey)
				{
					if (_prev != "")
					{
						CurrentEntryKey = _prev;
					}
					break;
				}
				_prev = k;
				i++;
			}

			// The entry is read again even when the key did not change.
			CurrentEntry = ReadEntry(CurrentEntryKey);

			abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
			Page.Session["recentAbEntriesRefresh"] = bool.TrueString;

			this.SetParentEntry();
			Bind();

			EnablePrevNextButtons();

			Content.RefreshContent();
		}

		private void btnDn_Click(object sender, System.EventArgs e)
		{
			ArrayList keys = GetKeys();
			int i = 0;
			foreach (string k in keys)
			{
				if (k == CurrentEntryKey)
				{
					// The bound check keeps the last key current: for [a,b,c] with current c
					// nothing changes.
					if (i+1 < keys.Count)
					{
						CurrentEntryKey = keys[i+1] as string;
					}
					break;
				}
				i++;
			}

			CurrentEntry = ReadEntry(CurrentEntryKey);

			abEntryAccess.AddToRecentEntryList(CurrentEntry.Key);
			Page.Session["recentAbEntriesRefresh"] = bool.TrueString;

			this.SetParentEntry();
			Bind();

			EnablePrevNextButtons();

			Content.RefreshContent();
		}

		/// <summary>
		/// Repeats Bind's button rule on a fresh key list, then lets the base class update the
		/// other toolbar buttons.
		/// </summary>
		private void EnablePrevNextButtons()
		{
			ArrayList keys = GetKeys();
			btnUp.Disabled = btnDn.Disabled = true;
			if (keys == null)
			{
				return;
			}

			if (keys.Count > 0 && Mode != MaxTabbedDialogMode.NewEntryMode)
			{
				foreach (string k in keys)
				{
					if (k == CurrentEntryKey)
					{
						btnUp.Disabled = CurrentEntryKey == keys[0] as string;
						btnDn.Disabled = CurrentEntryKey == keys[keys.Count-1] as string;
						break;
					}
				}
			}
			EnableToolbarButtons();
		}
		
		private void btnProps_Click(object sender, System.EventArgs e)
		{
			// Opens the same properties dialog, at the same size, as btnProps' client-side
			// handler.
			jscript.openDialog(this, "ABProperties.aspx?key=" + this.Server.UrlEncode(CurrentEntry.Key), 270, 390);
			Bind();
			Content.RefreshContent();
		}

		private void WindowTabs_TabClick(object sender, string NewContentUrl)
		{
		}

		private void ddCmd1_Click(object sender, System.EventArgs e)
		{
			// The ddCmd handlers open the favourite lists page for the current key, differing only
			// in the mode query value, and rebind afterwards.
			jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?key=" + this.Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);
			Bind();
			Content.RefreshContent();
		}

		private void ddCmd2_Click(object sender, System.EventArgs e)
		{
			jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?mode=add&key=" + this.Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);
			Bind();
			Content.RefreshContent();
		}

		private void ddCmd3_Click(object sender, System.EventArgs e)
		{
			jscript.openDialog(this, "../AddressBook/FavoriteList/ViewLists.aspx?mode=remove&key=" + this.Server.UrlEncode(CurrentEntry.Key), favListWidth, favListHeihgt);
			Bind();
			Content.RefreshContent();
		}

		private void ddCreateOpp_Click(object sender, System.EventArgs e)
		{
			// Opens an opportunity dialog whose master key is the current entry; the dropdown's
			// create-opportunity command is wired to this handler.
			jscript.openDialog(this, "TabDialogFrame.aspx?TabDialog=Opportunity&masterKey=" + this.Server.UrlEncode(CurrentEntry.Key), 680, 570);
			Bind();
			Content.RefreshContent();
		}

		private void ddCreateCase_Click(object sender, System.EventArgs e)
		{
			// Same pattern for a customer case, 10 units shorter.
			jscript.openDialog(this, "TabDialogFrame.aspx?TabDialog=CustomerCase&masterKey=" + this.Server.UrlEncode(CurrentEntry.Key), 680, 560);
			Bind();
			Content.RefreshContent();
		}

		private void ddCreateTask_Click(object sender, System.EventArgs e)
		{
			// These handlers only rebind and refresh the content.
			Bind();
			Content.RefreshContent();
		}

		private void ddCreateAppt_Click(object sender, System.EventArgs e)
		{
			Bind();
			Content.RefreshContent();
		}

		private void ddWriteEmail_Click(object sender, System.EventArgs e)
		{
			Bind();
			Content.RefreshContent();
		}
		#endregion ddcommand
	}
}
