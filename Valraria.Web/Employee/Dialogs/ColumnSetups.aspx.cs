/*
 * Runs a modal dialog that lists the saved column setups for one of five grids, chosen by the
 * numeric "windowmode" query value, and lets the user add, save as, edit, delete or apply one. On
 * every request, DoGeneralSettingsOnLoad checks the mode and rebuilds per-request state from the
 * session: data access, current user and the per-grid selection store. It also registers the
 * client scripts that open the properties dialog and confirm deletion. PopulateList then fills the
 * list box on the first load, or again when a button handler asks for a refresh. Each list item
 * value carries a four-character access prefix (FULL, READ or NOAC) worked out from rights,
 * ownership and group membership, and every handler that needs the real key strips it first.
 * Results go back to the opener through JavaScript.CloseWindow; applying a setup also stores its
 * key in the selection store and sets session flags.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs
{
	public class ColumnSetups : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Accepted window modes. Each maps to one ColumnSetupSelection.Grid and one list reader in
		/// the switches below, so a new mode must be added to every switch; any other value closes
		/// the dialog with "exception".
		/// </summary>
		private const int WINDOWMODE_ABENTRY = 1;
		private const int WINDOWMODE_OPPORTUNITY = 2;
		private const int WINDOWMODE_CSCASE = 3;
		private const int WINDOWMODE_CAMPAIGN = 4;
		private const int WINDOWMODE_TASK = 5;

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ListBox cbColumnSetups;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button PropertiesButton;
		protected System.Web.UI.WebControls.Button SaveButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Button RetrieveButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.HtmlControls.HtmlForm FavListsForm;
		/// <summary>
		/// Filled in SetInterfaceStrings during OnInit; a null here is how DoGeneralSettingsOnLoad
		/// detects an expired session.
		/// </summary>
		StrResourceMgr m_StrResMgr;
		private AddressBookMaster addressBookMaster;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Table Table999;

		/// <summary>
		/// Created anew on each request in DoGeneralSettingsOnLoad, which Page_Load calls before
		/// postback click handlers run.
		/// </summary>
		ColumnSetupAccess oColumnSetupAccess;

		/// <summary>
		/// Typed view of the request profile, cast from Context.Profile on every read.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)(this.Context.Profile);
			}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}


		/// <summary>
		/// These fields are not kept between requests; they are rebuilt from the query string and
		/// session on each load.
		/// </summary>
		int iWindowMode;
		User CurrentUser;
		private string LoginString;

		ColumnSetupSelection colSetupSel;

		/// <summary>
		/// Loads the localized texts for the title, label and buttons; with no resource manager in
		/// session it leaves them unset and returns.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			if ( null == m_StrResMgr )
			{
				return;
			}
			pageTitle.InnerText = m_StrResMgr.GetString( -1, "GEN_COL_SETUP_DIALOG_TITLE" );
			Label1.Text = m_StrResMgr.GetString( -1, "GEN_COL_SETUP_AVAIABLE_VIEWS" );
			AddButton.Text = m_StrResMgr.GetString( -1, "GEN_COL_SETUP_ADD" );
			PropertiesButton.Text = m_StrResMgr.GetString( -1, "GEN_COL_SETUP_PROPERTIES" );
			SaveButton.Text = m_StrResMgr.GetString( -1, "GEN_COL_SETUP_SAVE_AS" );
			DeleteButton.Text = m_StrResMgr.GetString( -1, "GEN_COL_SETUP_DEL" );
			RetrieveButton.Text = m_StrResMgr.GetString( -1, "GEN_COL_SETUP_USE_NOW" );
			CloseButton.Text = m_StrResMgr.GetString( -1, "GEN_DIALOG_CLOSE" );
		}

		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				// The manager was read from session in OnInit, so an expired session is caught
				// here before any other session entry is touched.
				if ( null == m_StrResMgr )
				{
					JavaScript.CloseWindow( this, "sessionexpired" );
					return false;
				}
				// int.Parse throws on a missing or non-numeric value, and the fallback 0 is then
				// rejected by the check below; a value such as 7 parses but is rejected the same
				// way.
				iWindowMode = 0;
				try
				{
					iWindowMode = int.Parse( Request.QueryString["windowmode"] );
				}
				catch ( Exception )
				{
					iWindowMode = 0;
				}
				if ( WINDOWMODE_ABENTRY != iWindowMode
				  && WINDOWMODE_OPPORTUNITY != iWindowMode
				  && WINDOWMODE_CSCASE != iWindowMode
				  && WINDOWMODE_CAMPAIGN != iWindowMode
				  && WINDOWMODE_TASK != iWindowMode )
				{
					JavaScript.CloseWindow( this, "exception" );
					return false;
				}


				//Get the key of the current preview
				string previewKey = "";
				try
				{
					// Query-string decoding turns '+' into a space, so spaces are turned back into
					// '+', e.g. "ab c" becomes "ab+c"; a missing parameter throws on ToString and
					// leaves the key empty.
					previewKey = Request.QueryString["colsetpreviewkey"].ToString().Replace( " ", "+" );
				}
				catch ( Exception )
				{
					previewKey = "";
				}
				Session["columnSetupPreviewKey"] = previewKey;

				// Missing session entries here throw, and the outer catch closes the dialog with
				// "exception".
				LoginString = Session["loginString"].ToString();

				addressBookMaster = ( AddressBookMaster )Session["maxAb"];

				oColumnSetupAccess = addressBookMaster.CreateColumnSetupAccess( LoginString );
				oColumnSetupAccess.SetSortedUserList( Session["__optionAccessUserCache"] );
				CurrentUser = ( User )Session["loggedInUser"];

				Images.SetPortalFolderName( Session["PortalRootName"].ToString() );

				// Reads and writes the bare key currently applied to each grid.
				colSetupSel = new ColumnSetupSelection( Session, addressBookMaster, LoginString, CurrentUser );

				// allowPostback returns its argument; when it is false on browsers with
				// document.all, it also clears event.returnValue so the button's submit is
				// cancelled.
				string pageScript = "<script>\r\n\t\t\t\t\tfunction allowPostback(v) {\r\n\t\t\t\t\t\tif (!v && document.all)\r\n\t\t\t\t\t\t\tevent.returnValue = false;\r\n\t\t\t\t\t\treturn v;\r\n\t\t\t\t\t}\r\n\t\t\t\t\t</script>";
				RegisterStartupScript( "allowPostback", pageScript );

				// encodeKeyForUrl swaps each '+' for "&plus;" and then escapes the result; the
				// next search starts six characters on, which is the length of "&plus;". For
				// example, "a+b+c" becomes "a&plus;b&plus;c" before escaping.
				pageScript = "<script>\r\n\t\t\t\t\tfunction encodeKeyForUrl(key){\r\n\t\t\t\t\t\tvar temp = key;\r\n\t\t\t\t\t\tvar i = temp.indexOf('+');\r\n\t\t\t\t\t\twhile(i > -1)\r\n\t\t\t\t\t\t{\r\n\t\t\t\t\t\t\ttemp = temp.replace('+', '&plus;');\r\n\t\t\t\t\t\t\ti = temp.indexOf('+', i + 6);\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\treturn escape(temp);\r\n\t\t\t\t\t}\r\n\t\t\t\t\t</script>";
				RegisterStartupScript( "encodeKeyForUrl", pageScript );

				// Opens the properties dialog in ADD mode; any result other than 'canceled' or
				// undefined lets the postback go on, so AddButton_Click can refresh the list.
				pageScript = "<script>\r\n\t\t\t\t\tvar propDialogUrl = '../Dialogs/ColumnSetupsProperties.aspx';\r\n\t\t\t\t\tfunction showADDDialog() {\r\n\t\t\t\t\t\tresult = window.showModalDialog( propDialogUrl + '?mode=ADD&wm=" + Convert.ToString( iWindowMode ) + "', window, propDialogParams);\t\t\r\n\t\t\t\t\t\treturn allowPostback(result != 'canceled' && result != undefined);\r\n\t\t\t\t\t}</script>";
				// "Save as" also uses ADD mode, but passes the selected key with its
				// four-character access prefix removed.
				string pageScriptShowSaveDialog = "<script>\r\n\t\t\t\t\tfunction showSAVEDialog() {\r\n                        key = document.getElementById('cbColumnSetups').value;\r\n                        if ((key.indexOf('READ') == 0) || (key.indexOf('FULL') == 0) || (key.indexOf('NOAC') == 0))\r\n                            key = key.substring(4);\r\n\t\t\t\t\t\tresult = window.showModalDialog( propDialogUrl + '?mode=ADD&wm=" + Convert.ToString( iWindowMode ) + "&key=' + encodeKeyForUrl(key), window, propDialogParams);\t\t\r\n\t\t\t\t\t\treturn allowPostback(result != 'canceled' && result != undefined);\r\n\t\t\t\t\t}</script>";
				// The properties dialog receives the key with its access prefix still attached,
				// because the stripping lines are commented out.
				string pageScriptShowPropertiesDialog = "<script>\r\n\t\t\t\t\tfunction showPROPDialog() {\r\n\t\t\t\t\t\tkey = document.getElementById('cbColumnSetups').value;\r\n                        //if ((key.indexOf('READ') == 0) || (key.indexOf('FULL') == 0) || (key.indexOf('NOAC') == 0))\r\n                            //key = key.substring(4);\r\n\t\t\t\t\t\tresult = window.showModalDialog( propDialogUrl + '?mode=PROP&wm=" + Convert.ToString( iWindowMode ) + "&key=' + encodeKeyForUrl(key), window, propDialogParams);\t\t\r\n\t\t\t\t\t\treturn allowPostback(result != 'canceled' && result != undefined);\r\n\t\t\t\t\t}</script>";
				// checkForDelete strips the prefix and compares the key with the grid's in-use key
				// substituted below. If they match, it alerts and blocks the postback; otherwise
				// it asks for confirmation. The two message placeholders are filled from the
				// resource manager.
				string pageScriptCheckForDelete = "<script>\r\n\t\t\t\t\tfunction checkForDelete() {\r\n                        key = document.getElementById('cbColumnSetups').value;\r\n                        if ((key.indexOf('READ') == 0) || (key.indexOf('FULL') == 0) || (key.indexOf('NOAC') == 0))\r\n                            key = key.substring(4);\r\n                        if (key != '<ORIGINALKEY>')\r\n\t\t\t\t\t\t{\r\n\t\t\t\t\t\t\treturn allowPostback(confirm('<CONFIRMDELETE>'));\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\telse\r\n\t\t\t\t\t\t{\r\n\t\t\t\t\t\t\talert('<DELETEINUSE>');\r\n\t\t\t\t\t\t\treturn allowPostback(false);\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t}</script>";
				pageScriptCheckForDelete = pageScriptCheckForDelete.Replace( "<CONFIRMDELETE>", m_StrResMgr.GetString( -1, "MSG_ColumnSetupDialogConfirmDeleteColumnSetup" ) );
				pageScriptCheckForDelete = pageScriptCheckForDelete.Replace( "<DELETEINUSE>", m_StrResMgr.GetString( -1, "MSG_ColumnSetupDialogErrorDeleteInUse" ) );

				object inUseKey = null;
				ColumnSetupSelection.Grid grid = ColumnSetupSelection.Grid.None;

				// Same mode-to-grid mapping as in GetSelectedColumnSetupFromGrid and
				// RetrieveButton_Click; these must change together.
				switch ( iWindowMode )
				{
				case WINDOWMODE_ABENTRY:
					grid = ColumnSetupSelection.Grid.AddressBook;
					break;
				case WINDOWMODE_OPPORTUNITY:
					grid = ColumnSetupSelection.Grid.Opportunity;
					break;
				case WINDOWMODE_CSCASE:
					grid = ColumnSetupSelection.Grid.CSCase;
					break;
				case WINDOWMODE_CAMPAIGN:
					grid = ColumnSetupSelection.Grid.Campaign;
					break;
				case WINDOWMODE_TASK:
					grid = ColumnSetupSelection.Grid.Task;
					break;
				}

				if ( ColumnSetupSelection.Grid.None != grid )
				{
					inUseKey = colSetupSel.Get( grid );
				}
				// With no in-use key, the <ORIGINALKEY> placeholder stays as literal text, so the
				// confirmation prompt is shown for ordinary keys.
				if ( inUseKey != null )
				{
					pageScriptCheckForDelete = pageScriptCheckForDelete.Replace( "<ORIGINALKEY>", inUseKey as string );
				}


				// Registered only after every placeholder substitution is done, because the
				// registered text is what reaches the page.
				RegisterStartupScript( "showADDDialog", pageScript );
				RegisterStartupScript( "showSAVEDialog", pageScriptShowSaveDialog );
				RegisterStartupScript( "showPROPDialog", pageScriptShowPropertiesDialog );
				RegisterStartupScript( "checkForDelete", pageScriptCheckForDelete );

				string onClickShowSaveDialog = "javascript: return showSAVEDialog();";
				string onClickShowAddDialog = "javascript: return showADDDialog();";
				string onClickShowPropertiesDialog = "javascript: return showPROPDialog();";
				string onClickCheckForDelete = "javascript: return checkForDelete();";

				DeleteButton.Attributes.Add( "onclick", onClickCheckForDelete );
				SaveButton.Attributes.Add( "onclick", onClickShowSaveDialog );
				AddButton.Attributes.Add( "onclick", onClickShowAddDialog );
				PropertiesButton.Attributes.Add( "onclick", onClickShowPropertiesDialog );

				{
					// The list box calls controlReadAccess on change; the same call is also added
					// to the page through SessionVars.ScriptEnclose.
					string onChange = "controlReadAccess()";

					cbColumnSetups.Attributes.Add( "onchange", onChange );

					Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( onChange ) ) );
				}
			}
			catch ( System.UnauthorizedAccessException )
			{
				JavaScript.CloseWindow( this, "sessionexpired" );
				return false;
			}
			catch ( Exception )
			{
				JavaScript.CloseWindow( this, "exception" );
				return false;
			}
			return true;
		}

		/*
		 *	PopulateList()
		 *	
		 *	This method repopulates the column setup selection box with the most recent data.
		 *	It first sorts the data and then displays said sorted list in the box entitled
		 *	"cbColumnSetups".
		 */
		private void PopulateList( bool bRefresh )
		{
			// Session keys are case-insensitive, so "maxab" reads the same entry as "maxAb".
			if ( null == Session["maxab"] )
			{
				JavaScript.CloseWindow( this, "sessionexpired" );
				return;
			}

			string SelectedValue = "";

			// The value to select is chosen in this order: the session override first. On a
			// refresh it is then the list box's current value, which still carries its prefix.
			// Without a refresh it is the key currently applied to the grid.
			if ( bRefresh )
			{
				try
				{
					SelectedValue = Session["columnSetupSelectionOverride"].ToString();
				}
				catch ( Exception )
				{
					SelectedValue = "";
				}
				if ( 0 == SelectedValue.Length )
				{
					try
					{
						SelectedValue = cbColumnSetups.SelectedValue;
					}
					catch ( Exception )
					{
						SelectedValue = GetSelectedColumnSetupFromGrid();
					}
				}
			}
			else
			{
				try
				{
					SelectedValue = Session["columnSetupSelectionOverride"].ToString();
				}
				catch ( Exception )
				{
					SelectedValue = "";
				}
				if ( 0 == SelectedValue.Length )
				{
					SelectedValue = GetSelectedColumnSetupFromGrid();
				}
			}

			// On a plain postback the list box keeps its items from view state; only the first
			// load and explicit refreshes rebuild it.
			if ( IsPostBack
			  && !bRefresh )
			{
				return;
			}

			// Starts as an empty list, so an unexpected mode gives an empty list box instead of a
			// null.
			ColumnSetupList Ungrouped = new ColumnSetupList();
			switch ( iWindowMode )
			{
			case WINDOWMODE_ABENTRY:
				Ungrouped = oColumnSetupAccess.ReadAbEntryColumnSetupList();
				break;
			case WINDOWMODE_OPPORTUNITY:
				Ungrouped = oColumnSetupAccess.ReadOpportunityColumnSetupList();
				break;
			case WINDOWMODE_CSCASE:
				Ungrouped = oColumnSetupAccess.ReadCSCaseColumnSetupList();
				break;
			case WINDOWMODE_CAMPAIGN:
				Ungrouped = oColumnSetupAccess.ReadCampaignColumnSetupList();
				break;
			case WINDOWMODE_TASK:
				Ungrouped = oColumnSetupAccess.ReadTaskColumnSetupList();
				break;
			}

			// The user's own key plus every group key; ownership and read access are checked
			// against this list.
			ArrayList userilist = new ArrayList();
			userilist.Add( CurrentUser.Key );

			Valraria.Data.UserAccess uauseraccess = (( AddressBookMaster )Session["maxAb"]).CreateUserAccess( Session["loginString"].ToString() );
			GroupList glgrouplist = uauseraccess.ReadGroupList( CurrentUser );
			foreach ( Group gdas in glgrouplist )
			{
				userilist.Add( gdas.Key );
			}


			ColumnSetupList Grouped = MaxData.SortColumnSetupList( Ungrouped );

			cbColumnSetups.Items.Clear();


			// FULL when the user may modify others' private entries, or owns the setup directly or
			// through a group, or the owner is empty. READ when the read access names the user or
			// a group, or is empty. NOAC otherwise. For example, owner "U2" with empty read access
			// gives user "U1" without the right the value "READabc".
			foreach ( ColumnSetup thing in Grouped )
			{
				string key = thing.Key;
				if (   CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value
					 || userilist.Contains( thing.Owner.Value )
					 || thing.Owner.Value == "" )
				{
					// A bare selected key gets the same prefix as its item. A value taken from the
					// list box already has a prefix, so "FULLabc" matches the rebuilt item only if
					// the access level is unchanged.
					if ( key == SelectedValue )
					{
						SelectedValue = "FULL" + SelectedValue;
					}
					key = "FULL" + key;
				}
				else if (   userilist.Contains( thing.ReadAccess.Value )
						     || thing.ReadAccess.Value == "" )
				{
					if ( key == SelectedValue )
					{
						SelectedValue = "READ" + SelectedValue;
					}
					key = "READ" + key;
				}
				else
				{
					if ( key == SelectedValue )
					{
						SelectedValue = "NOAC" + SelectedValue;
					}
					key = "NOAC" + key;
				}

				System.Web.UI.WebControls.ListItem NewListItem = new System.Web.UI.WebControls.ListItem( thing.DisplayValue, key );
				cbColumnSetups.Items.Add( NewListItem );
			}


			// Setting a value that is not in the list throws; the catch then triggers the fallback
			// selection below.
			bool restoredSelectedValue = false;
			try
			{
				if ( 0 < SelectedValue.Length )
				{
					cbColumnSetups.SelectedValue = SelectedValue;
					restoredSelectedValue = true;
				}
			}
			catch ( Exception )
			{
				restoredSelectedValue = false;
			}
			if ( !restoredSelectedValue )
			{
				// The fallback takes the highest text that sorts after the run of Z's under
				// culture comparison. When no text does, the sentinel is unchanged and the first
				// item is selected; FindByText picks the first item with that text.
				string lastalphabeticallyvalue = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
				foreach ( System.Web.UI.WebControls.ListItem item in cbColumnSetups.Items )
				{
					item.Selected = false;
					if ( 0 < item.Text.CompareTo( lastalphabeticallyvalue ) )
					{
						lastalphabeticallyvalue = item.Text;
					}
				}
				if ( 0 != lastalphabeticallyvalue.CompareTo( "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ" ) )
				{
					cbColumnSetups.Items.FindByText( lastalphabeticallyvalue ).Selected = true;
				}
				else
				{
					if ( 0 < cbColumnSetups.Items.Count )
					{
						cbColumnSetups.Items[0].Selected = true;
					}
				}
			}
			else
			{
				// Only a restored selection is recorded, and it is stored with its access prefix.
				Session["CurrentColSetupKey"] = SelectedValue;
			}
		}

		/// <summary>
		/// Returns the bare key currently applied to the grid for this mode, or an empty string for
		/// an unknown mode or when the store throws.
		/// </summary>
		private string GetSelectedColumnSetupFromGrid()
		{
			string key = "";
			try
			{
				switch ( iWindowMode )
				{
				case WINDOWMODE_ABENTRY:
					key = colSetupSel.Get( ColumnSetupSelection.Grid.AddressBook );
					break;
				case WINDOWMODE_OPPORTUNITY:
					key = colSetupSel.Get( ColumnSetupSelection.Grid.Opportunity );
					break;
				case WINDOWMODE_CSCASE:
					key = colSetupSel.Get( ColumnSetupSelection.Grid.CSCase );
					break;
				case WINDOWMODE_CAMPAIGN:
					key = colSetupSel.Get( ColumnSetupSelection.Grid.Campaign );
					break;
				case WINDOWMODE_TASK:
					key = colSetupSel.Get( ColumnSetupSelection.Grid.Task );
					break;
				default:
					key = "";
					break;
				}
			}
			catch ( Exception )
			{
				key = "";
			}
			return key;
		}

		/// <summary>
		/// Looks up the built-in default setup by its exact name under culture comparison and
		/// returns the key of the first match, or an empty string when none matches.
		/// </summary>
		private string GetDefaultColumnSetupKey( int iWindow )
		{
			string key = "";
			string defaultName = "";
			ColumnSetupList Ungrouped = new ColumnSetupList();
			switch ( iWindow )
			{
			case WINDOWMODE_ABENTRY:
				defaultName = "*Default Address Book View";
				Ungrouped = oColumnSetupAccess.ReadAbEntryColumnSetupList();
				break;
			case WINDOWMODE_OPPORTUNITY:
				defaultName = "*Default Opportunity View";
				Ungrouped = oColumnSetupAccess.ReadOpportunityColumnSetupList();
				break;
			case WINDOWMODE_CSCASE:
				defaultName = "*Default Customer Service View";
				Ungrouped = oColumnSetupAccess.ReadCSCaseColumnSetupList();
				break;
			case WINDOWMODE_CAMPAIGN:
				defaultName = "*Default Campaigns View";
				Ungrouped = oColumnSetupAccess.ReadCampaignColumnSetupList();
				break;
			case WINDOWMODE_TASK:
				defaultName = "*Default Hotlist View";
				Ungrouped = oColumnSetupAccess.ReadTaskColumnSetupList();
				break;
			}
			foreach ( ColumnSetup thing in Ungrouped )
			{
				if ( 0 == defaultName.CompareTo( thing.Name.Value ) )
				{
					key = thing.Key;
					break;
				}
			}
			return key;
		}
		/*
		 *	event handler for Page_Load
		 */
		protected void Page_Load( object sender, System.EventArgs e )
		{
			// The list is filled only when setup succeeded; the default button is set either way.
			if ( DoGeneralSettingsOnLoad() )
			{
				PopulateList( false );
				EnableAndDisableButtons();
			}
			JavaScript.SetDefaultButton( this, PropertiesButton.ID );
		}

		private void EnableAndDisableButtons()
		{
			// These four buttons act on a selected setup, so they are disabled when the list is
			// empty; AddButton stays enabled so a first setup can still be created.
			bool enable = ( 0 != cbColumnSetups.Items.Count );

			SaveButton.Enabled = enable;
			RetrieveButton.Enabled = enable;
			PropertiesButton.Enabled = enable;
			DeleteButton.Enabled = enable;
		}

		/*
		 *	event handler for OnInit
		 */
		protected override void OnInit( EventArgs e )
		{
			// Button texts come from the session resource manager. When the session no longer
			// holds "StringResourceManager" during OnInit, the texts are left unset.
			SetInterfaceStrings();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Handlers are attached before base.OnInit, so they are in place when postback events
			// are raised after Page_Load.
			RetrieveButton.Click += new EventHandler( this.RetrieveButton_Click );
			CloseButton.Click += new EventHandler( this.CloseButton_Click );
			AddButton.Click += new EventHandler( this.AddButton_Click );
			SaveButton.Click += new EventHandler( this.SaveButton_Click );
			PropertiesButton.Click += new EventHandler( this.PropertiesButton_Click );
			DeleteButton.Click += new EventHandler( this.DeleteButton_Click );
			cbColumnSetups.SelectedIndexChanged += new EventHandler( this.cbColumnSetups_SelectedIndexChanged );
			base.OnInit( e );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Strips the access prefix ("FULLabc" becomes "abc"), stores the key for this grid and in
		/// "UseColumnSetup", flags both grids for a reread and closes the dialog with the key as
		/// the result.
		/// </summary>
		private void RetrieveButton_Click( object sender, System.EventArgs e )
		{
			if ( -1 < cbColumnSetups.SelectedIndex )
			{
				string key = cbColumnSetups.SelectedValue;
				if ( key.IndexOf( "READ" ) == 0
				  || key.IndexOf( "FULL" ) == 0
				  || key.IndexOf( "NOAC" ) == 0 )
				{
					key = key.Substring( 4 );
				}
				switch ( iWindowMode )
				{
				case WINDOWMODE_ABENTRY:
					colSetupSel.Put( ColumnSetupSelection.Grid.AddressBook, key );
					break;
				case WINDOWMODE_OPPORTUNITY:
					colSetupSel.Put( ColumnSetupSelection.Grid.Opportunity, key );
					break;
				case WINDOWMODE_CSCASE:
					colSetupSel.Put( ColumnSetupSelection.Grid.CSCase, key );
					break;
				case WINDOWMODE_CAMPAIGN:
					colSetupSel.Put( ColumnSetupSelection.Grid.Campaign, key );
					break;
				case WINDOWMODE_TASK:
					colSetupSel.Put( ColumnSetupSelection.Grid.Task, key );
					break;
				}
				Session["UseColumnSetup"] = key;
				Session["ForceABRead"] = true;
				Session["ForceCSRead"] = true;
				JavaScript.CloseWindow( this, key );
			}
		}
		private void CloseButton_Click( object sender, System.EventArgs e )
		{
			// A missing "ForceABRead" flag throws on the cast to bool and counts as false.
			bool forceabread = false;
			try
			{
				forceabread = (bool) Session["ForceABRead"];
			}
			catch ( Exception )
			{
				forceabread = false;
			}
			if ( forceabread
			  && -1 < cbColumnSetups.SelectedIndex )
			{
				// After a setup was applied in this session, closing returns an empty result
				// instead of "canceled".
				JavaScript.CloseWindow( this, "" );
			}
			else
			{
				JavaScript.CloseWindow( this, "canceled" );
			}
		}
		private void cbColumnSetups_SelectedIndexChanged( object sender, System.EventArgs e )
		{
		}
		/// <summary>
		/// Runs only after the client ADD dialog returned a result. The refresh reads the session
		/// override first, and the override is then removed so later loads fall back to the list
		/// box or the grid.
		/// </summary>
		private void AddButton_Click( object sender, System.EventArgs e )
		{
			PopulateList( true );
			EnableAndDisableButtons();
			try
			{
				Session.Remove( "columnSetupSelectionOverride" );
			}
			catch ( Exception )
			{
			}
		}
		/// <summary>
		/// Same refresh as Add, but the session override is kept.
		/// </summary>
		private void SaveButton_Click( object sender, System.EventArgs e )
		{
			PopulateList( true );
			EnableAndDisableButtons();
		}
		/// <summary>
		/// Refreshes only when an item is selected; the button states are not re-evaluated here.
		/// </summary>
		private void PropertiesButton_Click( object sender, System.EventArgs e )
		{
			if ( -1 < cbColumnSetups.SelectedIndex )
			{
				PopulateList( true );
			}
		}
		/// <summary>
		/// Strips the prefix, then tries to delete; a failed delete is swallowed and the list is
		/// rebuilt anyway.
		/// </summary>
		private void DeleteButton_Click( object sender, System.EventArgs e )
		{
			if ( -1 < cbColumnSetups.SelectedIndex )
			{
				string key = cbColumnSetups.SelectedValue;
				if ( key.IndexOf( "READ" ) == 0
				  || key.IndexOf( "FULL" ) == 0
				  || key.IndexOf( "NOAC" ) == 0 )
				{
					key = key.Substring( 4 );
				}
				try
				{
					oColumnSetupAccess.Delete( key );
				}
				catch
				{
					//do nothing
				}
				// Clearing the selection makes the refresh fall back to the session override or
				// the default pick instead of the deleted item.
				cbColumnSetups.SelectedValue = null;
				PopulateList( true );
				EnableAndDisableButtons();
				// Both grids are flagged for a reread only when the deleted key equals the
				// recorded current key.
				if ( key == Session["CurrentColSetupKey"] as string )
				{
					Session["ForceABRead"] = true;
					Session["ForceCSRead"] = true;
				}
			}
		}

	}
}
