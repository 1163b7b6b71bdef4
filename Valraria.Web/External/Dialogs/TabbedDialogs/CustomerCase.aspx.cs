/*
 * Drives a tabbed dialog that shows, creates and steps through customer-service cases. OnInit
 * takes the string resource manager from the session, builds the toolbar buttons and loads the
 * "cs" tabs using the logged-in user's rights. If the base initialisation reports an expired
 * session, OnInit shows only the expired-session panel, and Page_Load then returns at once.
 * Page_Load chooses New or Modify mode from the "key" query value, loads CurrentEntry and sets the
 * previous/next and knowledge buttons. Several handlers emit scripts that open a modal dialog and
 * then post back with the argument "refresh", which Page_Load answers by rereading the entry.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using Valraria.Web;
using Valraria.Web.ProxyService;
using Valraria.External;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Web.UI;
using Valraria.Web.UI.WindowTabs;
using Valraria.Portal.Shared;

namespace Valraria.External.Dialogs.TabbedDialogs
{
/// <summary>
/// IRequiresSessionState gives this handler read and write access to session state, which OnInit
/// and Page_Load rely on for the resource manager, the logged-in user and other session values.
/// </summary>
public class CustomerCase : Valraria.Web.UI.MaxTabbedCaseDialog, System.Web.SessionState.IRequiresSessionState
{
	protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
	protected System.Web.UI.WebControls.Panel panelExpiredSession;
	protected System.Web.UI.HtmlControls.HtmlForm Form1;

	/// <summary>
	/// Taken from the session in OnInit and used for every caption, tooltip and confirmation text
	/// on the page.
	/// </summary>
	private StrResourceMgr m_StrResMgr;

	protected MaxToolbarButton btnUp;
	protected MaxToolbarButton btnDn;
	protected MaxToolbarButton btnMonitor;
	private MaxToolbarButton btnKnowledge;
	private MaxToolbarButton btnProps;

	private Valraria.Web.UI.WindowTabs.MaxWindowTab mainTab;

	#region properties
	/// <summary>
	/// Casts the context profile to the typed DefaultProfile; if the profile has another type, the
	/// cast throws InvalidCastException.
	/// </summary>
	protected new DefaultProfile Profile
	{
		get { return (DefaultProfile)Context.Profile; }
	}

	protected new ASP.global_asax ApplicationInstance
	{
		get
		{
			return (ASP.global_asax)Context.ApplicationInstance;
		}
	}
	#endregion

	/// <summary>
	/// Reads each footer caption by resource id, passing -1 as the first argument throughout. The
	/// Add caption gets "..." appended. Runs on every load that is not stopped by an expired
	/// session.
	/// </summary>
	private void SetInterfaceStrings()
    {
        pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_CC_DIALOG_TITLE");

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
		// OnInit makes this panel visible only when the base initialisation throws
		// SessionExpireException. Toolbar and tabs are then never built, so nothing below can run.
		if (panelExpiredSession.Visible)
		{
			return;
		}
		this.SetInterfaceStrings();
		// Reset on each load. The child-dialog handlers set it to true, and a Close action passes
		// that state on to closeDialog.
		this.Dirty = false;

		// "refresh" is the postback argument sent by the scripts built with
		// GetPostBackEventReference(Content, "refresh"). Rereading the entry makes changes made in
		// those child dialogs visible.
		if ( "refresh" == Request["__EVENTARGUMENT"])
		{
			CurrentEntry = ReadEntry(CurrentEntryKey);
			this.Content.RefreshContent();
		}

		if (!IsPostBack)
		{
			// A non-empty "key" opens an existing case for editing. A missing or empty key
			// prepares a new case.
			if ((null != Request["key"]) && ("" != Request["key"]))
			{
				this.Mode = MaxTabbedDialogMode.Modify;
				CurrentEntryKey = Request["key"];
				CurrentEntry = ReadEntry(CurrentEntryKey);
				CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.None;
			}
			else
			{
				this.Mode = MaxTabbedDialogMode.New;
				this.ActionsFooter.DisableCancelButton();
				this.DisableControls();

				// if contextual new
				if ((null != Request["masterKey"]) && ("" != Request["masterKey"]))
				{
					string masterKey = Request["masterKey"];
					// The object type is derived from the master key. Type 2 uses the ParentKey of
					// the master entry as PreviousEntryKey, and types 10, 11, 12 and 1 use the
					// master key itself. Any other type leaves PreviousEntryKey unchanged.
					int masterType = ObjectType.GetObjectType(masterKey);

					// establish PreviousEntryKey
					if (masterType == 2)
					{
						string compKey = this.ReadEntry(masterKey).ParentKey;
						PreviousEntryKey = compKey;
					}
					else if (masterType == 10 || masterType == 11 || masterType == 12 || masterType == 1)
					{
						PreviousEntryKey = masterKey;
					}
				 
					//new CSCase to update defaults needs to be done even though CurrentEntryKey was not set in footer
					//get default values
					DefaultCSCaseEntry entryDefaults = cscaseAccess.ReadDefaultCSCaseEntry( CurrentUser.Key ); 
					// The new case is built from PreviousEntryKey and the user's default entry.
					// Its own Key then becomes CurrentEntryKey, so later reads and navigation use
					// it.
					CurrentEntry = new CSCase(PreviousEntryKey, entryDefaults );
					this.CurrentEntry.SetFieldLabels( Session["CurrentAddressBookKey"].ToString());
					CurrentEntryKey = CurrentEntry.Key;
					CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.ContactOcase;
				}
				else
				{
					// Without a master key, the user's default entry itself becomes the current
					// entry.
					DefaultCSCaseEntry entryDefaults = cscaseAccess.ReadDefaultCSCaseEntry( CurrentUser.Key ); 
					CurrentEntry = entryDefaults;
					CurrentEntryKey = CurrentEntry.Key;
					CurrentNewEntryMode = MaxTabbedCaseDialogNewEntryMode.ABPage;	
				}
			}
		}

		// A null entry disables Cancel here, and the properties button is then left without its
		// click script further down.
		if (null != CurrentEntry)
		{
			Valraria.External.MaxData.Date2StringNextHour();
		}
		else
		{
			ActionsFooter.DisableCancelButton();
		}

		// Runs on every load, so the up and down buttons match the current key after any postback.
		// It also calls EnableToolbarButtons.
		this.EnablePrevNextButtons();

		if (null != CurrentEntry)
		{
			// The script opens CSProperties on the client and returns false, so clicking the
			// button causes no postback. The key is URL-encoded into the query.
			this.btnProps.OnClickMethod = 
				String.Format(
				"openDialog('CSProperties.aspx?key={0}', 270,310);return false;", 
				Server.UrlEncode(CurrentEntry.Key));
		}


		// The knowledge button is hidden and disabled when the session flag "knowledgeBaseVisible"
		// reads false.
		if (!ExternalSessionManagement.GetSessionVariableBool(
			this, "knowledgeBaseVisible", true))
		{
			btnKnowledge.Visible = false;
			btnKnowledge.Disabled = true;
		}
	
		// This edition check hides the button whatever the session flag says.
		if (!Editions.isKnowledgeBaseAvailable(Session))
		{
			btnKnowledge.Visible = false;
		}
	}

	/// <summary>
	/// Enables the knowledge button only when the case has an article number and GetArticleKey
	/// finds a matching article. Any exception during that lookup disables the button. With a null
	/// CurrentEntry, the button keeps the state the base call left.
	/// </summary>
	public override void EnableToolbarButtons()
	{
		base.EnableToolbarButtons();
		if (CurrentEntry != null)
		{
			if (0 < CurrentEntry.ArticleNumber.Value.Length)
			{
				try
				{
					this.btnKnowledge.Disabled = (0 == GetArticleKey().Length); 
				}
				catch (Exception)
				{
					this.btnKnowledge.Disabled = true; 
				}
			} 
			else
			{
				this.btnKnowledge.Disabled = true; 
			}
				
		}
	}

	/// <summary>
	/// Resources are read before base.OnInit so the session-expired texts exist even if that call
	/// throws. The toolbar and tabs are built only after base.OnInit succeeds.
	/// </summary>
	protected override void OnInit(EventArgs e)
	{
		this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

		if (null != m_StrResMgr)
		{
			// Without a resource manager in the session, these fields keep their empty defaults.
			this.interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_SESSION_TIME_OUT");
			this.interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED");
			this.interfaceStringExpireReason   = m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED_REASON");
		}

		InitializeComponent();

		try
		{
			base.OnInit(e);
		}
		catch (SessionExpireException)
		{
			panelExpiredSession.Visible = true;
			return;
		}

		string tabsDir = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
		string imgDir = Request.ApplicationPath + "/images/";

		// create toolbar
		Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));
		MaxToolbarButton btnPrint = new MaxToolbarButton(imgDir + "TabbedDialogs/btn_toolbar_print.gif");
		btnPrint.Click += new EventHandler(this.btnPrint_Click);
		btnPrint.Tooltip = m_StrResMgr.GetString(-1, "GEN_CS_PRINT_DETAIL_REPORT_TOOLTIP");
		Toolbar.Controls.Add(btnPrint);
		
		// No Click handler is attached here. Page_Load gives this button its client script when an
		// entry exists.
		btnProps = new MaxToolbarButton(imgDir+"TabbedDialogs/btn_toolbar_property.gif");
		btnProps.Tooltip = m_StrResMgr.GetString(-1,"GEN_CS_PROP_DIALOG_TITLE");
		Toolbar.Controls.Add(btnProps);

		btnKnowledge = new MaxToolbarButton(imgDir + "TabbedDialogs/btn_toolbar_knowledge.gif");
		btnKnowledge.Click += new EventHandler(this.btnKnowledge_Click);
		btnKnowledge.Tooltip = m_StrResMgr.GetString(-1,"GEN_CS_VIEW_KB");
		Toolbar.Controls.Add(btnKnowledge);

		Toolbar.Controls.Add(new LiteralControl("</div>"));

		Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_right_part>"));
		// Up and down have separate disabled images, because EnablePrevNextButtons switches them
		// on and off as the current key moves.
		btnUp = new MaxToolbarButton();
		btnUp.ImageUrl = imgDir + "TabbedDialogs/btn_toolbar_up.gif";
		btnUp.DisabledImageUrl = imgDir + "TabbedDialogs/btn_toolbar_up_disabled.gif";
		btnUp.Tooltip = m_StrResMgr.GetString(-1,"GEN_CS_PREV_ENTRY");
		btnUp.Click += new EventHandler(this.btnUp_Click);
		btnDn = new MaxToolbarButton();
		btnDn.ImageUrl = imgDir + "TabbedDialogs/btn_toolbar_down.gif";
		btnDn.DisabledImageUrl = imgDir + "TabbedDialogs/btn_toolbar_down_disabled.gif";
		btnDn.Tooltip = m_StrResMgr.GetString(-1,"GEN_CS_NEXT_ENTRY");
		btnDn.Click += new EventHandler(this.btnDn_Click);

		Toolbar.Controls.Add(btnUp);
		Toolbar.Controls.Add(btnDn);

		Toolbar.Controls.Add(new LiteralControl("</div>"));

		// create WindowTabs
		User curUser = (User)Session["loggedInUser"];
		MaxWindowTabAccessRight[] tabRights;
		// The "opp" and "cs" tabs are allowed by the user's read rights for opportunities and for
		// customer service.
		tabRights = new MaxWindowTabAccessRight[]{new MaxWindowTabAccessRight("opp", curUser.Rights.OpportunityRead.Value), new MaxWindowTabAccessRight("cs", curUser.Rights.CustomerServiceRead.Value)};
		mainTab = WindowTabs.LoadFromXML("cs", this.Request.PhysicalApplicationPath + "/config/DialogTabs.xml", tabsDir, tabRights);
		foreach (MaxWindowTab tab in WindowTabs.Controls)
		{
			// Tab captions come from resource keys built from the tab ID. For example, a tab with
			// ID "notes" reads "GEN_DLG_TAB_CS_NOTES".
			tab.Text = m_StrResMgr.GetString(-1, "GEN_DLG_TAB_CS_" + tab.ID.ToUpper());
		}
	}

	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
	}

	#endregion

	/// <summary>
	/// Set in OnInit from resource strings; empty when no resource manager is in the session.
	/// </summary>
	protected string interfaceStringSessionTimeout = "";
	protected string interfaceStringSessionExpired = "";
	protected string interfaceStringExpireReason   = "";

	#region Event handlers

	/// <summary>
	/// New mode is kept, so a case that has not been saved is not treated as an existing one.
	/// </summary>
	protected override void OnWindowTabClick()
	{
		// A tab's own modes (the documents' list, a note or document being added or opened) end with the tab: the next
		// tab finds the case as it was opened.
		if (this.Mode != MaxTabbedDialogMode.New)
		{
			this.Mode = MaxTabbedDialogMode.Modify;
		}
		base.OnWindowTabClick();
	}

	/// <summary>
	/// Close first writes a close script, with an extra "1" argument when Dirty. The base then
	/// handles the action. A failed save disables the controls and returns false without
	/// refreshing. A successful save or an Add rereads the entry before content refresh and the
	/// footer mode switch.
	/// </summary>
	protected override bool OnActionClick(Valraria.Web.UI.ActionsFooter.MaxActionEventArgs args)
	{
		// close dialog if user click on close or ok button
		if (Valraria.Web.UI.ActionsFooter.MaxActionEnum.Close == args.ActionButton)
		{    
			if(!Dirty)
			{
				jscript.closeDialog(Page);
			}
			else
			{
				jscript.closeDialog(Page,"1");
			}
		}
        
        bool isOk = base.OnActionClick( args);
		if (Valraria.Web.UI.ActionsFooter.MaxActionEnum.Save == args.ActionButton)
		{
			if (!isOk)
			{
				this.DisableControls();
				return false;
			}
			else
			{
				CurrentEntry = ReadEntry(CurrentEntryKey);                
			}
		}
		else if (Valraria.Web.UI.ActionsFooter.MaxActionEnum.Add == args.ActionButton)
		{
			CurrentEntry = ReadEntry(CurrentEntryKey);
			
		}
		Content.RefreshContent();
		ActionsFooter.SwitchMode();
		return isOk;
	}

    private void btnPrint_Click(object sender, System.EventArgs e)
    {
        // Opens the print view as a modal window with the URL-encoded case key, registered as a
        // startup script under an empty key.
        this.Page.RegisterStartupScript("","<script>window.showModalDialog(\"CSPrintView.aspx?key=" + Server.UrlEncode(CurrentEntry.Key) + "\",window,\"dialogWidth:740px;dialogHeight:540px;\");</script>");
		this.Content.RefreshContent();
    }

	private void btnAssign_Click(object sender, System.EventArgs e)
	{
		// The script opens AssignCase and then runs the "refresh" postback reference, so Page_Load
		// rereads the case once the modal call returns.
		Controls.Add(new LiteralControl(String.Format(@"<script>
					openModalWindow_Gen(""../CSCases/AssignCase.aspx?key={0}"", 
										window, 
										""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:420px;dialogHeight:480px; "");
					{1};
					</script>",
					
			Server.UrlEncode(this.CurrentEntryKey),Page.GetPostBackEventReference(Content, "refresh"))));

		// refresh dialog (to avoid clicking multiple)
		Dirty = true;
		CurrentEntry = ReadEntry(CurrentEntryKey);
		Content.RefreshContent();
	}

	/// <summary>
	/// Same pattern for EscalateCase, except that content is refreshed before the script and the
	/// entry is not reread here.
	/// </summary>
	private void btnEscalate_Click(object sender, System.EventArgs e)
	{
		this.Content.RefreshContent();
		Controls.Add(new LiteralControl(String.Format(@"<script>
					openModalWindow_Gen(""../CSCases/EscalateCase.aspx?key={0}"", 
										window, 
										""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:420px;dialogHeight:460px; "");
					{1};
					</script>",
					
			Server.UrlEncode(this.CurrentEntryKey),Page.GetPostBackEventReference(Content, "refresh"))));

		// refresh dialog (to avoid clicking multiple)
		Dirty = true;
	}

	/// <summary>
	/// Same pattern for monitorCase, with a 420x430 dialog.
	/// </summary>
	private void btnMonitor_Click(object sender, System.EventArgs e)
	{
		this.Content.RefreshContent();
		Controls.Add(new LiteralControl(String.Format(@"<script>
					openModalWindow_Gen(""../CSCases/monitorCase.aspx?key={0}"", 
										window, 
										""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:420px;dialogHeight:430px; "");
					{1};
					</script>",
					
			Server.UrlEncode(this.CurrentEntryKey),Page.GetPostBackEventReference(Content, "refresh"))));

		// refresh dialog (to avoid clicking multiple)
		Dirty = true;
	}
	
	/// <summary>
	/// GetArticleKey is called twice, and each call queries the article store again. An empty
	/// result opens nothing.
	/// </summary>
	private void btnKnowledge_Click(object sender, System.EventArgs e)
	{
		this.Content.RefreshContent();
		if ("" != GetArticleKey())
		{
			jscript.openDialog(this.Page,
				"../KBase/contentArticleInfo.aspx?mode=edit"
				+ "&_key=" + Server.UrlEncode(GetArticleKey()),
				700,560);
		}
	}

	/// <summary>
	/// Queries articles whose ArticleNumber equals the case's number, passing 1 as the second
	/// argument, and inspects only the first result. Its key is returned only when its Status is 1.
	/// Every other case, including a null entry or an empty list, returns "".
	/// </summary>
	private string GetArticleKey()
	{
		if (null != CurrentEntry)
		{
			ArticleAccess article = Master.CreateArticleAccess(LoginString);
			ArticleList resultList = article.ReadList(
				Search.EQ("ArticleNumber", CurrentEntry.ArticleNumber.Value), 1);
			if ((null != resultList) && (resultList.Count > 0))
			{
				Article art = resultList[0];
				if (1 == art.Status.Value)
				{
					return art.Key;
				}
			}
		}
		return "";
	}

	/// <summary>
	/// Finds the "cases" grid data provider and returns its AllKeys. Without a provider it returns
	/// an empty list, so callers' loops simply do nothing.
	/// </summary>
	private ArrayList GetKeys()
	{
		CSGridDataProvider provider = (CSGridDataProvider)Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.FindDataProvider(this, "cases");
		if (provider != null)
		{
			return provider.AllKeys;
		}
		return new ArrayList();
	}

	/// <summary>
	/// Walks the keys while remembering the previous one. With keys [A, B, C]: current C moves to
	/// B, and current A stays A because nothing precedes it. A key not in the list is left
	/// unchanged, and the entry is reread either way.
	/// </summary>
	private void btnUp_Click(object sender, System.EventArgs e)
	{
		ArrayList keys = GetKeys();
		string foundKey = "";
		int index = 0;
		foreach (string key in keys)
		{
			if (key == this.CurrentEntryKey)
			{
				if (foundKey != "")
					this.CurrentEntryKey = foundKey; // only found if foundKey not empty
				break;
			}
			foundKey = key;
			index++;
		}
		this.CurrentEntry = ReadEntry(CurrentEntryKey);
		EnablePrevNextButtons();
		Content.RefreshContent();
	}

	/// <summary>
	/// With keys [A, B, C]: current A moves to B, and current C stays because no later key exists.
	/// A key not in the list is left unchanged.
	/// </summary>
	private void btnDn_Click(object sender, System.EventArgs e)
	{
		ArrayList keys = GetKeys();
		int index = 0;
		foreach (string key in keys)
		{
			if (key == this.CurrentEntryKey)
			{
				if ((index + 1) >= keys.Count)
					break; // not found
				this.CurrentEntryKey = keys[index+1] as string; // get next key
				break;
			}
			index++;
		}
		this.CurrentEntry = ReadEntry(CurrentEntryKey);
		EnablePrevNextButtons();
		Content.RefreshContent();
	}

	/// <summary>
	/// Both buttons start disabled and stay so in New mode or when the current key is not in the
	/// list. With [A, B, C] and current A, up is disabled and down enabled. A single key disables
	/// both.
	/// </summary>
	private void EnablePrevNextButtons()
	{
		ArrayList keys = GetKeys();
		this.btnUp.Disabled = this.btnDn.Disabled = true;
		if (keys == null)
			return;
		if ((keys.Count > 0) && (this.Mode != MaxTabbedDialogMode.New))
		{
			foreach (string key in keys)
			{
				if (key == this.CurrentEntryKey)
				{
					this.btnUp.Disabled = (this.CurrentEntryKey == keys[0] as string);
					this.btnDn.Disabled = (this.CurrentEntryKey == keys[keys.Count-1] as string);
					break;
				}
			}
		}
		this.EnableToolbarButtons();
	}

	/// <summary>
	/// Opens the same properties dialog, at the same 270x310 size as the client script set in
	/// Page_Load, but from the server side.
	/// </summary>
	private void btnProps_Click(object sender, System.EventArgs e)
	{
		jscript.openDialog(this.Page,"CSProperties.aspx?key="+Server.UrlEncode(CurrentEntry.Key),270,310);
		Content.RefreshContent();
	}

	/// <summary>
	/// Same modal-then-refresh pattern for ResolveCase, with a larger 690x580 dialog, followed by a
	/// reread of the entry.
	/// </summary>
	private void btnResolve_Click(object sender, System.EventArgs e)
	{

		Controls.Add(new LiteralControl(String.Format(@"<script>
					openModalWindow_Gen(""../CSCases/ResolveCase.aspx?key={0}"", 
										window, 
										""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:690px;dialogHeight:580px; "");
					{1};
					</script>",
					
			Server.UrlEncode(this.CurrentEntryKey),Page.GetPostBackEventReference(Content, "refresh"))));

		// refresh dialog (to avoid clicking multiple)
		Dirty = true;
		CurrentEntry = ReadEntry(CurrentEntryKey);
		Content.RefreshContent();
	}

	/// <summary>
	/// In New mode, returns a script that asks for confirmation with MSG_CONFIRM_SAVE_CASE. It runs
	/// the save button's postback only on confirmation and otherwise returns false. Other modes get
	/// "".
	/// </summary>
	private string ConfirmAndSaveMethod()
	{
		if (Mode == MaxTabbedDialogMode.New)
		{
			string script = @"if(confirm(""" + m_StrResMgr.GetString(-1,"MSG_CONFIRM_SAVE_CASE") +@""")){0};else return false;";

			return String.Format(script, this.ActionsFooter.GetSaveButtonPostbackReference() );
		}
		return "";
	}

    /// <summary>
    /// The task and appointment handlers only refresh the tab content.
    /// </summary>
    private void ddCreateTask_Click(object sender, System.EventArgs e)
    {
		this.Content.RefreshContent();
    }

    private void ddCreateAppt_Click(object sender, System.EventArgs e)
    {
		this.Content.RefreshContent();
    }

	#endregion
}
}
