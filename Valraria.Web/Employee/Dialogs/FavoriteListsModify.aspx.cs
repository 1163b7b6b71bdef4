/*
 * A dialog page that lets the signed-in user pick one favorite list to add entries to or remove
 * entries from, for address book entries, cases or opportunities. On init it loads localized
 * strings from the session's resource manager. Page_Load sets up the data-access objects, reads
 * the query string for the entity type, the add/remove mode and the selection flag, and fills the
 * list box and radio options on the first request only. Picking a list refreshes its entry count
 * and description. OK stores the chosen list key and radio mode in the session, then closes the
 * window with the key as its result.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

using Valraria.Employee.StaticClasses;
using Valraria.Administrator;
using Valraria.Employee.Comparers;
using Valraria.Data;

namespace Valraria.Employee.Dialogs
{
	public class FavoriteListsModify : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region Private Constants
		/// <summary>
		/// Values for m_iDataType; Page_Load maps the "usgctx" query value "1" to cases, "2" to
		/// opportunities and anything else, including a missing value, to address book entries.
		/// </summary>
		private const int DATATYPE_ABENTRY = 0;
		private const int DATATYPE_CSCASE = 1;
		private const int DATATYPE_OPP = 2;
		#endregion

		#region "Controls"
		protected HtmlGenericControl PageCaption;
		protected Label lbTopCaption;
		protected RadioButtonList rdClientList;
		protected Table Table1;
		protected Table Table5;
		protected Label Label1;
		protected ListBox FavoriteListBox;
		protected Table Table4;
		protected Table Table3;
		protected Table Table6;
		protected Label Label2;
		protected Label Label3;
		protected TextBox txtEntries;
		protected Label Label4;
		protected TextBox txtDescription;
		protected Table Table8;
		protected Table Table7;
		protected Table Table9;
		protected Button OkButton;
		protected Button CancelButton;
		protected Table Table2;
		protected HtmlForm FavListsForm;
		#endregion

		#region "Private Variables"
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringAvailableFavList = "";
		protected string interfaceStringFavListDetails = "";
		protected string interfaceStringNumVisibleEntries = "";
		protected string interfaceStringDescription = "";

		StrResourceMgr m_StrResMgr;
		AddressBookMaster addressBookMaster;
		FavoriteListAccess oFavoriteListAccess;
		AbEntryAccess oAbEntryAccess;
		User CurrentUser;
		/// <summary>
		/// True unless the "mode" query value is exactly "REM"; it picks the add or remove caption.
		/// </summary>
		private bool m_bIsAdd;
		private bool m_bIsOkToShowSelectedOption;
		private int m_iDataType;
		#endregion

		#region "Private Methods"
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return ((System.Web.Profile.DefaultProfile)this.Context.Profile);
			}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}

		/// <summary>
		/// Needs Session["StringResourceManager"] to be set, because OnInit calls this before
		/// Page_Load; DataBind then evaluates the page's binding expressions so they pick up the
		/// interface strings set here.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)(Session["StringResourceManager"]);
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_MODIFY_DIALOG_TITLE");
			interfaceStringAvailableFavList = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_MODIFY_DIALOG_TITLE");
			interfaceStringFavListDetails = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_DETAILS");
			interfaceStringNumVisibleEntries = m_StrResMgr.GetString(-1, "FLD_FAV_LIST_NUMBER");
			interfaceStringDescription = m_StrResMgr.GetString(-1, "FLD_FAV_LIST_DESCRIPTION");

			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			
			DataBind();
		}

		/// <summary>
		/// Returns false after closing the window, with "sessionexpired" for an
		/// UnauthorizedAccessException and "exception" for any other failure such as a missing
		/// session value. Page_Load then skips all setup.
		/// </summary>
		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				String sLoginString = Session["loginString"].ToString();
				addressBookMaster = (AddressBookMaster)Session["maxAb"];
				oFavoriteListAccess = addressBookMaster.CreateFavoriteListAccess(sLoginString);
				oAbEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
				CurrentUser = (User)Session["loggedInUser"];

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			}
			catch (UnauthorizedAccessException)
			{
				JavaScript.CloseWindow(this, "sessionexpired");
				return false;
			}
			catch ( Exception )
			{
				JavaScript.CloseWindow(this, "exception");
				return false;
			}
			return true;
		}

		private void PopulateList()
		{
			// On postback the list box keeps its items from view state, so an early return leaves
			// the user's selection in place.
			if(IsPostBack)
			{
				//We don't want to get the fav lists again if this is a post back.
				return;
			}
			//Retrieve the unique keys needed for returning fav lists related
			//to the current entry and/or the fav list selected.
			String sKeyForEntry = "";
			// The grid name selects the session key of that grid's selection manager, for example
			// "__SelKeyManagercsGrid" for cases.
			String sGridName = "abGrid";
			if(DATATYPE_ABENTRY == m_iDataType)
			{
				sKeyForEntry = (new AbEntry()).Key;
			}
			else if ( DATATYPE_CSCASE == m_iDataType )
			{
				sKeyForEntry = (new CSCase()).Key;
				sGridName = "csGrid";
			}
			else if ( DATATYPE_OPP == m_iDataType )
			{
				sKeyForEntry = (new Opportunity()).Key;
				sGridName = "oppGrid";
			}

			String sSelKeyManager = "__SelKeyManager" + sGridName;
			// A non-empty selection in the grid turns the "selected entries" option back on, even
			// if the "emp" query value turned it off.
			if(null != Session[sSelKeyManager] && 0 < ((System.Collections.ArrayList)Session[sSelKeyManager]).Count)
			{
				m_bIsOkToShowSelectedOption = true;
			}
			// The keys of the user and of each of the user's groups; a list owned by any of them
			// counts as the user's own.
			ArrayList alUsers = new ArrayList();
			alUsers.Add(CurrentUser.Key);
			Valraria.Data.UserAccess usrAccess = ((AddressBookMaster)Session["maxAb"]).CreateUserAccess(Session["loginString"].ToString());
			Group currentGroup;
			GroupList groupList;
			groupList = usrAccess.ReadGroupList(CurrentUser);
			System.Collections.IEnumerator groupEnum = groupList.GetEnumerator();
			while (groupEnum.MoveNext())
			{				
				currentGroup = (Group)groupEnum.Current;				
				alUsers.Add(currentGroup.Key);			
			}

			// Reads the favorite lists for the key of a newly constructed entity of the chosen
			// type, in the order given by FavoriteListComparer.
			FavoriteListList oList = SortFavoriteListList(
				oFavoriteListAccess.ReadList(Search.KEY(sKeyForEntry)));

			FavoriteListBox.Items.Clear();

			String sFavKey;
			ListItem oListItem;

			foreach(FavoriteList fList in oList)
			{
				sFavKey = fList.Key;

				// A list is shown when the user may modify other users' private entries, when the
				// user or one of the user's groups owns it, or when it has no owner.
				if ( CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ||
					(alUsers.Contains(fList.Owner.Value)) ||
					(fList.Owner.Value == ""))
				{
					oListItem = new ListItem(fList.DisplayName, sFavKey);
					FavoriteListBox.Items.Add(oListItem);
				}
			}
			OkButton.Enabled = (0 != FavoriteListBox.Items.Count);

			// Clears every selection, then keeps the text that compares greatest among those
			// comparing after this string. If one is found that item is selected; otherwise the
			// first item is. For example, with "Alpha" and "Beta" neither exceeds the string, so
			// "Alpha" is selected.
			String sMaxString = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
			foreach ( ListItem itm in FavoriteListBox.Items )
			{
				itm.Selected = false;
				if ( 0 < itm.Text.CompareTo(sMaxString) )
				{
					sMaxString = itm.Text;
				}
			}
			if(0 != sMaxString.CompareTo(@"ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ"))
			{
				FavoriteListBox.Items.FindByText(sMaxString).Selected = true;
			}
			else
			{
				if ( 0 < FavoriteListBox.Items.Count )
				{
					FavoriteListBox.Items[0].Selected = true;
				}
			}
		}
		#endregion

		#region "Event Handlers"
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if( DoGeneralSettingsOnLoad() )
			{
				m_bIsAdd = true;  //This variable determines whether the user is adding or deleting records from the fav list

				m_bIsOkToShowSelectedOption = true;  //This variable determines whether user entered this dialog after pushing the
							//the add/remove favorites button after selecting entries.

				m_iDataType = DATATYPE_ABENTRY;  //This variable determines what type of entries we are dealing with.
				try
				{
					// A missing parameter makes ToString throw, and the catch falls back to
					// address book entries.
					if(0 == Request.QueryString["usgctx"].ToString().CompareTo("1"))
					{
						m_iDataType = DATATYPE_CSCASE;
					}
					else if ( 0 == Request.QueryString["usgctx"].ToString().CompareTo("2") )
					{
						m_iDataType = DATATYPE_OPP;
					}
					else
					{
						m_iDataType = DATATYPE_ABENTRY;
					}
				}
				catch ( Exception )
				{
					m_iDataType = DATATYPE_ABENTRY;
				}

				try
				{
					// If "mode" is missing the exception is swallowed and the default of add
					// stays.
					m_bIsAdd = (0 != Request.QueryString["mode"].ToString().CompareTo("REM"));
				}
				catch (Exception)
				{
				}

				try
				{
					// "emp" equal to "1" hides the "selected entries" option; if it is missing the
					// default of showing it stays.
					m_bIsOkToShowSelectedOption = (0 != Request.QueryString["emp"].ToString().CompareTo("1"));
				}
				catch(Exception)
				{
				}

				if (m_bIsAdd)
				{
					lbTopCaption.Text = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_ADD");
					PageCaption.InnerText = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_ADD");
				}
				else
				{
					lbTopCaption.Text = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_REMOVE");
					PageCaption.InnerText = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_REMOVE");
				}
			
				PopulateList();

				// The radio items persist in view state, so they are only added and defaulted on
				// the first request.
				if(0 == rdClientList.Items.Count)
				{
					rdClientList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_FAV_LIST_SELECTED_ENTRIES"), "SELECTED"));
					rdClientList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_FAV_LIST_CURR_ENTRY"), "CURRENT"));
					rdClientList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "MNU_FAV_LIST_ALL_ENTRIES"), "ALL"));

					if(m_bIsOkToShowSelectedOption)
					{
						rdClientList.SelectedValue = "SELECTED";
					}
					else
					{
						rdClientList.SelectedValue = "CURRENT";
						// Without a selection, "current entry" becomes the default and the
						// "selected entries" item is disabled so it cannot be picked.
						rdClientList.Items[0].Enabled = false;
					}
				}

				SetDetailsForSelectedFavoriteList();
				EnableAndDisableButtons();
			}

			// The Cancel button is wired even when setup failed; it closes the window with "0" and
			// skips the postback.
			CancelButton.Attributes.Add("onclick", "window_close('0');return false;");
			Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);
		}

		private void EnableAndDisableButtons()
		{
			Boolean bIsOkDisabled = (0 == FavoriteListBox.Items.Count);
			OkButton.Enabled = !bIsOkDisabled;
		}

		protected override void OnInit(EventArgs e)
		{
			// Strings are loaded before base.OnInit; the handlers are attached here so they are in
			// place for postback events.
			SetInterfaceStrings();
			InitializeComponent();
			OkButton.Click += new EventHandler(OkButton_Click);
			FavoriteListBox.SelectedIndexChanged += new EventHandler(FavoriteListBox_SelectedIndexChanged);
			base.OnInit(e);
		}

		private void InitializeComponent()
		{

		}

		private void OkButton_Click(Object sender, EventArgs e)
		{
			// Does nothing when no list is selected. The session values are for whatever code runs
			// after the window closes.
			if(-1 < FavoriteListBox.SelectedIndex)
			{
				String sFavoriteListKey = FavoriteListBox.SelectedValue.ToString();
				String sRdKeyMode = rdClientList.SelectedValue.ToString();
				Session["favoriteListModifyListKey"] = sFavoriteListKey;
				Session["favoriteListModifyKeyMode"] = sRdKeyMode;

				JavaScript.CloseWindow(this, FavoriteListBox.SelectedValue);
			}
		}

		/// <summary>
		/// Sorts a copy held in an ArrayList and returns a new list built from it, so the order of
		/// the input list is not changed.
		/// </summary>
		private FavoriteListList SortFavoriteListList(FavoriteListList fList)
		{
			System.Collections.ArrayList arList = new System.Collections.ArrayList(fList);
			arList.Sort(new FavoriteListComparer());
			FavoriteListList sorted = new FavoriteListList();
			for (int i=0; i < arList.Count; i++)
			{
				sorted.Add((FavoriteList)arList[i]);
			}
			return sorted;
		}

		private void FavoriteListBox_SelectedIndexChanged(Object sender, EventArgs e)
		{
			SetDetailsForSelectedFavoriteList();
		}

		private void SetDetailsForSelectedFavoriteList()
		{
			// The count stays "unknown" if no list is selected or the count lookup throws, since
			// that error is ignored. A failure reading the description instead shows an alert with
			// the message and the full exception text.
			String sNumOfEntriesInList = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_UNKNOWN");
			String sDescriptionOfSelectedList = "";
			if( -1 < FavoriteListBox.SelectedIndex )
			{
				String sSelectedKey = FavoriteListBox.SelectedValue.ToString();
				try
				{
					if(m_iDataType == DATATYPE_ABENTRY)
					{
						int iNumOfEntriesInList = oFavoriteListAccess.GetNumberOfVisibleAbEntries(sSelectedKey);
						sNumOfEntriesInList = iNumOfEntriesInList.ToString();
					}
					else if ( DATATYPE_CSCASE == m_iDataType )
					{
						int iNumOfEntriesInList = oFavoriteListAccess.GetNumberOfVisibleCSCases(sSelectedKey);
						sNumOfEntriesInList = iNumOfEntriesInList.ToString();
					}
					else if ( DATATYPE_OPP == m_iDataType )
					{
						Int32 iNumOfEntriesInList = oFavoriteListAccess.GetNumberOfVisibleOpportunities(sSelectedKey);
						sNumOfEntriesInList = iNumOfEntriesInList.ToString();
					}
				}
				catch (Exception)
				{
				}
				try
				{
					sDescriptionOfSelectedList = oFavoriteListAccess.GetDescription(sSelectedKey);
				}
				catch(Exception exZero)
				{
					SessionVars.Alert(this, exZero.Message + exZero.ToString());
				}
			}
			txtEntries.Text = sNumOfEntriesInList;
			txtDescription.Text = sDescriptionOfSelectedList;	
		}
		#endregion
	}
}
