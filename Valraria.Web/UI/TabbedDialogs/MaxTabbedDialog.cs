using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Karamasoft.WebControls.UltimateSpell;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.WindowTabs;

namespace Valraria.Web
{
	/// <summary>The session of a dialog's post-back has ended (no login in it).</summary>
	public class SessionExpireException : Exception
	{
		public SessionExpireException() : base("The session has expired.") { }
	}
}

namespace Valraria.Web.UI
{
	public enum MaxTabbedDialogMode
	{
		View,
		Edit,
		New,
		GlobalEdit,
		Add,
		Undefined,
		MyDocuments,
		MyDocumentEdit,
		MyAttachments,
		ReadWrite,
		// the names of the customer portal's older dialogs: its entries' modes and its documents' own ones
		view = View,
		edit = Edit,
		add = Add,
		ReadOnlyMode = View,
		NewEntryMode = New,
		ViewEntry = View,
		UpdateEntry = Edit,
		NewEntry = New,
		// the names of the campaign dialogs: Display views the entry, ADD (the dialog's edit request) and ViewUpdate edit it
		Display = View,
		DISPLAY = View,
		ADD = Edit,
		ViewUpdate = Edit,
		// the names of the case dialogs: Modify edits the case, Insert is a new one's first showing
		Modify = Edit,
		Insert = Add,
		addNew = Add,
		// the name of the opportunity dialog: Preview views a stored opportunity
		Preview = View,
		// the names of the customer portal's older opportunity dialog: Normal views a stored one, AddEntry edits a new one
		Normal = View,
		AddEntry = Edit
	}

	/// <summary>The entry a dialog was asked for is not there (deleted, or not readable by the user).</summary>
	public class UnavailableEntryException : Exception
	{
		public UnavailableEntryException() : base("The entry is not available.") { }
	}

	/// <summary>
	/// The pane under a dialog's window tabs: the selected tab's page (a user control under the tabs path),
	/// when that page is there.
	/// </summary>
	public partial class MaxTabbedDialogContent : PlaceHolder
	{
		/// <summary>The tab page shown, when it is a tab page of the dialogs.</summary>
		public MaxContentControl TabControl
		{
			get { return Controls.Count == 0 ? null : Controls[0] as MaxContentControl; }
		}

		/// <summary>Shows the selected tab's page afresh.</summary>
		public void RefreshContent()
		{
			// a tab page shown again after a tab click, an action or another entry sets itself up afresh
			bool again = Controls.Count > 0;
			if (again) ((MaxTabbedDialog)Page).IsWindowSwitch = true;
			Controls.Clear();
			MaxWindowTab tab = ((MaxTabbedDialog)Page).CurrentTab;
			if (tab == null || !File.Exists(Page.Server.MapPath(tab.Url))) return;
			ViewState["tab"] = tab.ID;
			if (tab.Url.EndsWith(".aspx", StringComparison.OrdinalIgnoreCase))
			{
				Controls.Add(new MaxTabFrame(tab.Url));
				return;
			}
			Control page = Page.LoadControl(tab.Url);
			page.ID = "tab_" + tab.ID;
			Controls.Add(page);
			// in a post-back its own load keeps what it showed before: it reads the dialog's entry in the dialog's mode
			if (again && Page.IsPostBack && TabControl != null) TabControl.RefreshContent();
		}

		/// <summary>In a post-back the tab page is there once the tabs' state is read, so the posted values fill it before its own load sets it.</summary>
		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			RefreshContent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (Controls.Count == 0) RefreshContent();
		}

		/// <summary>Carries out a footer action on the tab page shown; false when it refuses it.</summary>
		public bool DoAction(MaxActionEnum action)
		{
			return TabControl == null || TabControl.DoAction(action);
		}
	}

	/// <summary>
	/// The tabbed dialogs: a toolbar, window tabs, the content pane of the selected tab and the actions footer;
	/// the dialog views or edits its entry (Mode). The page holds the controls Toolbar, WindowTabs, Content and ActionsFooter.
	/// </summary>
	public partial class MaxTabbedDialog
	{
		public delegate void OnAfterEnableToolbarHandler(bool doEnable);
		public event OnAfterEnableToolbarHandler OnAfterEnableToolbar;

		public Panel Toolbar;
		protected MaxWindowTabs WindowTabs;
		protected MaxTabbedDialogContent Content;
		protected MaxActionsFooter ActionsFooter;
		public UltimateSpellButton spell;
		protected string pageID = "";

		/// <summary>Whether the last action changed the stored entry.</summary>
		public bool Dirty;

		public MaxTabbedDialogMode Mode
		{
			get { object o = ViewState["__dlgMode"]; return o == null ? MaxTabbedDialogMode.View : (MaxTabbedDialogMode)o; }
			set { ViewState["__dlgMode"] = value; }
		}

		/// <summary>The index of the sub-tab that the next tab page opens at.</summary>
		public int DesiredSubTabIndex
		{
			get { object o = Session["__desiredSubTabIndex"]; return o == null ? 0 : (int)o; }
			set { Session["__desiredSubTabIndex"] = value; }
		}

		/// <summary>The key of the dialog's record.</summary>
		public string CurrentEntryKey
		{
			get { return ViewState["__entryKey"] as string; }
			set { ViewState["__entryKey"] = value; }
		}

		public MaxWindowTab CurrentTab { get { return WindowTabs.SelectedTab; } }

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			if (Session["loggedInUser"] == null) throw new SessionExpireException();
			ActionsFooter.Action += delegate(object sender, MaxActionEventArgs args) { DoAction(args); };
			WindowTabs.TabClick += delegate { OnWindowTabClick(); };
		}

		protected virtual void DoAction(MaxActionEventArgs args)
		{
			// The tab page acts first (OK saves what it shows); when it refuses, the dialog stays as it is,
			// and when it stored the entry itself (Dirty), the dialog goes back to viewing it.
			MaxContentControl tab = Content == null ? null : Content.TabControl;
			if (tab != null)
			{
				bool save = args.ActionButton == MaxActionEnum.Update || args.ActionButton == MaxActionEnum.Insert;
				Dirty = false;
				if (!tab.DoAction(save ? MaxActionEnum.Save : args.ActionButton))
				{
					// unless it kept the entry aside for the dialog to answer (Dirty: the duplicates it found)
					if (save && Dirty) OnActionClick(args);
					return;
				}
				if (save && Dirty)
				{
					Mode = MaxTabbedDialogMode.View;
					ActionsFooter.SwitchMode();
					Content.RefreshContent();
					return;
				}
			}
			OnActionClick(args);
		}

		/// <summary>Carries out a footer button's action; true when the stored entry changed.</summary>
		protected virtual bool OnActionClick(MaxActionEventArgs args)
		{
			switch (args.ActionButton)
			{
				case MaxActionEnum.Edit:
					Mode = MaxTabbedDialogMode.Edit;
					EnableToolbar(false);
					break;
				case MaxActionEnum.Cancel:
					Mode = MaxTabbedDialogMode.View;
					EnableToolbar(true);
					break;
			}
			return false;
		}

		/// <summary>Keeps the values of the tab page left (a global edit's), then shows the tab page of the tab clicked, set up for the dialog's entry and mode.</summary>
		protected virtual void OnWindowTabClick()
		{
			SaveContentData();
			Content.RefreshContent();
		}

		/// <summary>Disables the toolbar's buttons (while a new entry is made, before it is stored).</summary>
		protected void DisableControls() { EnableToolbar(false); }

		protected void EnableToolbar(bool doEnable)
		{
			foreach (Control c in Toolbar.Controls)
			{
				MaxToolbarButton button = c as MaxToolbarButton;
				if (button != null) button.Disabled = !doEnable;
			}
			if (OnAfterEnableToolbar != null) OnAfterEnableToolbar(doEnable);
		}

		protected UltimateSpellButton InitSpellButton(string tooltip)
		{
			UltimateSpellButton button = new UltimateSpellButton();
			button.ID = "spellButton";
			button.ToolTip = tooltip;
			return button;
		}

		/// <summary>The print button does nothing until the page's print script is there.</summary>
		protected void DisablePrintButtonJSMethod(MaxToolbarButton button)
		{
			button.OnClickMethod = "if( typeof(doPrinting) == 'undefined') return false;" + button.OnClickMethod;
		}

		/// <summary>Adds the custom actions of config/customactions.xml for the page's id to the toolbar menu of that client id.</summary>
		protected void LoadCustomActions(string menuClientId)
		{
			MaxToolbarDropdown menu = null;
			foreach (Control c in Toolbar.Controls)
				if (c is MaxToolbarDropdown && (c.ID == menuClientId || menuClientId.EndsWith("_" + c.ID))) menu = (MaxToolbarDropdown)c;
			if (menu == null) return;
			XmlDocument doc = new XmlDocument();
			doc.Load(Request.PhysicalApplicationPath + "/config/customactions.xml");
			foreach (XmlElement action in doc.SelectNodes("/CustomActions/Page[@id='" + pageID + "']/Action"))
			{
				MaxToolbarDropdownCommand command = new MaxToolbarDropdownCommand();
				command.Text = action["Title"] == null ? "" : action["Title"].InnerText;
				string url = action["Url"] == null ? "" : action["Url"].InnerText;
				command.OnClickMethod = "window.open('" + url.Replace("'", "\\'") + "');return false;";
				menu.Controls.Add(command);
			}
		}

		/// <summary>Writes the error to the page's trace and shows its message.</summary>
		protected void LogError(string message, Exception exc)
		{
			Trace.Warn(message, exc.Message, exc);
			ClientScript.RegisterStartupScript(GetType(), "__dlgError", "alert(" + ScriptString(message + ": " + exc.Message) + ");", true);
		}

		protected static string ScriptString(string s)
		{
			return "'" + s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n").Replace("<", "\\x3c") + "'";
		}
	}
}
