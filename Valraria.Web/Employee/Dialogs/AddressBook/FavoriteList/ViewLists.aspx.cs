/*
 * Shows, in a dialog, the favorite lists that hold a given record, or that don't yet hold it, and
 * lets the user add the record to one list or remove it from one. Strings are loaded in OnInit.
 * The first request shows a loading placeholder, and a client script then posts back with the
 * argument "Loading". That postback fills the list box, filtered by ownership, and sets up the
 * buttons for the requested mode. Later postbacks show details for the selected list, or run the
 * add or remove and close the dialog.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
namespace Valraria.Employee.Dialogs.AddressBook.FavoriteList
{
	public class ViewLists : Valraria.Employee.MaxData, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Typed view of the request's profile, cast from Context.Profile.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}
		/// <summary>
		/// Typed view of the running application object, cast from Context.ApplicationInstance.
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// Record-kind codes taken from the "usgctx" query value: no value or an unknown one gives
		/// 0, "1" gives 1 and "2" gives 2.
		/// </summary>
		private const int DATATYPE_ABENTRY = 0x0;
		private const int DATATYPE_CSCASE = 0x1;
		private const int DATATYPE_OPP = 0x2;

		// Interface translation strings...
		protected string interfaceStringFavListAssignedTo = "";
		protected string interfaceStringFavListDetails = "";
		protected string interfaceStringNumVisibleEntries = "";
		protected string interfaceStringDescription = "";
		protected string interfaceStringOK = "";
		protected string interfaceStringRemove = "";
		protected string interfaceStringClose = "";

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label listTitle;
		protected System.Web.UI.WebControls.ListBox FavoriteListBox;

		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtEntries;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Table Table8;
		protected System.Web.UI.WebControls.Table Table7;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnRemove;
		protected System.Web.UI.WebControls.Button CloseButton;

		protected System.Web.UI.WebControls.Table Table2;




		protected System.Web.UI.WebControls.Table Table999;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Comes from session in SetInterfaceStrings during OnInit, so Page_Load and the handlers
		/// can rely on it being set.
		/// </summary>
		Valraria.Administrator.StrResourceMgr m_StrResMgr;

		Valraria.Data.FavoriteListAccess oFavoriteListAccess;

		/// <summary>
		/// Picks which visible-entry count SetDetailsForSelectedFavoriteList asks for; it is worked
		/// out again on every request.
		/// </summary>
		int m_iDataType;
		
		/// <summary>
		/// Key of the record being added or removed, read from the request on every load; the click
		/// handlers use it after Page_Load has run.
		/// </summary>
		string CurrentEntryKey;
		string CurrentMode;


		#region Webform Events and Stuff

		/// <summary>
		/// Needs Session["StringResourceManager"] to be present; if it is missing, the cast gives
		/// null and the first GetString call throws. DataBind at the end pushes these fields into
		/// the page's binding expressions.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)this.Session["StringResourceManager"];

			interfaceStringFavListAssignedTo = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_ASSIGNED_TO");
			interfaceStringFavListDetails = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_DETAILS");
			interfaceStringNumVisibleEntries = m_StrResMgr.GetString(-1, "FLD_FAV_LIST_NUMBER");
			interfaceStringDescription = m_StrResMgr.GetString(-1, "FLD_FAV_LIST_DESCRIPTION");
			interfaceStringOK =  m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			interfaceStringRemove = m_StrResMgr.GetString(-1, "GEN_DIALOG_REMOVE");
			interfaceStringClose = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");

			DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A failed login check ends the load here with nothing rendered, and the fields
				// below stay unset.
				OpenDB();	// Will throw exception if the Login Session is invalid.
			}
			catch
			{
				return;
			}


			m_iDataType = DATATYPE_ABENTRY;	// Default Data Type unless usgctx is specified.
			// A missing "usgctx" makes the indexer return null, so ToString throws and the catch
			// falls back to the address-book kind; for example, no parameter gives 0 and "2" gives
			// 2.
			try
			{
				if (Request.QueryString["usgctx"].ToString().CompareTo("1") == 0)
				{
					m_iDataType = DATATYPE_CSCASE;
				}
				else if (Request.QueryString["usgctx"].ToString().CompareTo("2") == 0)
				{
					m_iDataType = DATATYPE_OPP;
				}
				else
				{
					m_iDataType = DATATYPE_ABENTRY;
				}
			}
			catch (Exception)
			{
				m_iDataType = DATATYPE_ABENTRY;
			}

			CurrentEntryKey = Request["key"];
			// Request reads the query string, form, cookies and server variables in turn. A null
			// mode becomes "view", and lowercasing makes "Remove" behave like "remove".
			CurrentMode = Request["mode"];	// Either view, add or remove
			if (CurrentMode == null)
				CurrentMode = "view";
			CurrentMode = CurrentMode.ToLower();




			// If we are coming back from a post, it is because we are loading the page contents, asynchronously.
			if (IsPostBack && Request["__EVENTARGUMENT"] == "Loading")
			{
				// The data layer is set up only on the "Loading" postback, because this is the
				// only path that reads lists in bulk.
				oFavoriteListAccess = Master.CreateFavoriteListAccess(LoginString);
				Master.CreateAbEntryAccess(LoginString);

				string sCmpKey;
				if (m_iDataType == DATATYPE_ABENTRY)
				{
					sCmpKey = new Valraria.Data.AbEntry().Key;
				}
				else if (DATATYPE_CSCASE == m_iDataType)
				{
					sCmpKey = new Valraria.Data.CSCase().Key;
				}
				else if (DATATYPE_OPP == m_iDataType)
				{
					sCmpKey = new Valraria.Data.Opportunity().Key;
				}

				// Determine which keys are associated with the current user.
				ArrayList sKeyList = new ArrayList();
				// Builds the set of owner keys the user may see, made of the user's own key plus
				// each group key; it needs session values "maxAb" and "loginString".
				sKeyList.Add(CurrentUser.Key);	// Add the current user's key.
					var userAccess = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateUserAccess(Session["loginString"].ToString());
					var groupList = userAccess.ReadGroupList(CurrentUser);
					foreach (Valraria.Data.Group group in groupList)
						sKeyList.Add(group.Key);	// Add the keys of all Groups that I belong to.

				FavoriteListBox.Items.Clear();

				// "view" and "remove" show the lists that already contain the record. Any other
				// mode, such as "add", shows the lists that don't contain it.
				if (CurrentMode == "view" || CurrentMode == "remove")
				{
					listTitle.Text = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_ASSIGNED_TO");
					btnAdd.Visible = false;
					btnRemove.Visible = (CurrentMode == "remove");

					if (btnRemove.Visible)
					{
						this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_REMOVE");
						CloseButton.Text = "Cancel";
					}
					else
						this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_VIEW");

					Valraria.Data.FavoriteListList allFavLists = oFavoriteListAccess.ReadList(Valraria.Employee.Search.EQ("MemberKey", CurrentEntryKey));
					allFavLists = SortFavoriteListList(allFavLists);
					foreach (Valraria.Data.FavoriteList aFavList in allFavLists)
					{
						// A list is shown if the user may modify other users' private entries, if
						// its owner is the user or one of the user's groups, or if its owner is
						// empty.
						if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value || sKeyList.Contains(aFavList.Owner.Value) || "" == aFavList.Owner.Value)	// If we can modify other's entries, then it doesn't matter, otherwise we display only ones assigned to this user, everyone, or a group we belong to.
						{
							FavoriteListBox.Items.Add(new ListItem(aFavList.Name.Value, aFavList.Key));
						}
					}

					// If the Remove button is available, then disable since there are no Lists to remove from.
					btnRemove.Enabled = (!btnRemove.Visible || (0 != FavoriteListBox.Items.Count));
				}
				else
				{
					listTitle.Text = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_AVAILABLE");
					btnAdd.Visible = true;
					btnRemove.Visible = false;
					CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
					this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_ADD");

					// NEQ on MemberKey returns the lists the record isn't in, so only lists it
					// could still join are offered.
					Valraria.Data.FavoriteListList allFavLists = oFavoriteListAccess.ReadList(Valraria.Employee.Search.NEQ("MemberKey", CurrentEntryKey));
					allFavLists = SortFavoriteListList(allFavLists);
					foreach (Valraria.Data.FavoriteList aFavList in allFavLists)
					{
						if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value || sKeyList.Contains(aFavList.Owner.Value) || "" == aFavList.Owner.Value)	// If we can modify other's entries, then it doesn't matter, otherwise we display only ones assigned to this user, everyone, or a group we belong to.
						{
							FavoriteListBox.Items.Add(new ListItem(aFavList.Name.Value, aFavList.Key));
						}
					}

					// If we had no entries, disable the Add button.
					btnAdd.Enabled = !(0 == FavoriteListBox.Items.Count);
				}
			}
			else if (!IsPostBack)
			{
				listTitle.Text = m_StrResMgr.GetString(-1, "GEN_STATUS_LOADING");
				this.pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_STATUS_LOADING");
				FavoriteListBox.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_FEEDBACK_WAIT"), ""));
				// Posting back after 500 ms with the argument "Loading" runs the slow list loading
				// above after the placeholder has been shown.
				RegisterClientScriptBlock("", "<script>setTimeout(\"" + GetPostBackEventReference(this, "Loading") + "\", 500);</script>");
			}
		}

		/// <summary>
		/// Copies the lists into an ArrayList, sorts that copy with FavoriteListComparer, and
		/// rebuilds a new FavoriteListList in the sorted order; the list passed in is not
		/// reordered.
		/// </summary>
		Valraria.Data.FavoriteListList SortFavoriteListList(Valraria.Data.FavoriteListList fList)
		{
			ArrayList aList = new ArrayList(fList);
			aList.Sort(new Valraria.Employee.Comparers.FavoriteListComparer());

			Valraria.Data.FavoriteListList sortedList = new Valraria.Data.FavoriteListList();
			for( int i = 0 ; i < aList.Count ; ++i)
			{
				sortedList.Add((Valraria.Data.FavoriteList)aList[i]);
			}

			return sortedList;
		}

		private void FavoriteListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetDetailsForSelectedFavoriteList();
		}

		/// <summary>
		/// With no selection, the count shows the "unknown" text and the description is blank.
		/// </summary>
		void SetDetailsForSelectedFavoriteList()
		{
			string sNumVisibleEntries = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_DETAILS_UNKNOWN");
			string sDescription = "";
			if (FavoriteListBox.SelectedIndex > -1)
			{
				string favoriteListKey = FavoriteListBox.SelectedValue.ToString();
				oFavoriteListAccess = Master.CreateFavoriteListAccess(LoginString);

				try
				{
					// The count query matches the record kind. If it fails, the "unknown" text
					// stays, and the description is still tried separately.
					if (m_iDataType == DATATYPE_ABENTRY)
					{
						int iNumVisibleEntries = oFavoriteListAccess.GetNumberOfVisibleAbEntries(favoriteListKey);
						sNumVisibleEntries = iNumVisibleEntries.ToString();
					}
					else if (m_iDataType == DATATYPE_CSCASE)
					{
						int iNumVisibleEntries = oFavoriteListAccess.GetNumberOfVisibleCSCases(favoriteListKey);
						sNumVisibleEntries = iNumVisibleEntries.ToString();
					}
					else if (m_iDataType == DATATYPE_OPP)
					{
						int iNumVisibleEntries = oFavoriteListAccess.GetNumberOfVisibleOpportunities(favoriteListKey);
						sNumVisibleEntries = iNumVisibleEntries.ToString();
					}
				}
				catch (Exception)
				{
				}

				try
				{
					sDescription = oFavoriteListAccess.GetDescription(favoriteListKey);
				}
				catch (Exception)
				{
				}
			}

			txtEntries.Text = sNumVisibleEntries;
			txtDescription.Text = sDescription;
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Strings are set before the handlers are wired, so m_StrResMgr is ready before Page_Load
		/// runs.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.FavoriteListBox.SelectedIndexChanged += new System.EventHandler(this.FavoriteListBox_SelectedIndexChanged);
			this.btnAdd.Click += new EventHandler(btnAdd_Click);
			this.btnRemove.Click += new EventHandler(btnRemove_Click);
		}
		#endregion

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Valraria.Employee.Dialogs.TabbedDialogs.jscript.closeDialog(this);
		}

		/// <summary>
		/// Wraps the single record key in a list for the bulk add call. If nothing is selected,
		/// nothing happens.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (FavoriteListBox.SelectedIndex > -1)
			{
				string favoriteListKey = FavoriteListBox.SelectedValue.ToString();
				oFavoriteListAccess = Master.CreateFavoriteListAccess(LoginString);
				ArrayList keys = new ArrayList();
				keys.Add(CurrentEntryKey);

				try
				{
					oFavoriteListAccess.AddEntriesToFavoriteList(favoriteListKey, keys);
				}
				catch (Exception ee)
				{
					// On failure the dialog stays open and shows the message with the exception
					// text. Only a successful add reaches closeDialog.
					Valraria.Employee.Dialogs.TabbedDialogs.jscript.alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_FAV_LIST_UNABLE_TO_ADD") + ee.ToString());
					return;
				}

				Valraria.Employee.Dialogs.TabbedDialogs.jscript.closeDialog(this);
			}
		}

		/// <summary>
		/// Mirrors btnAdd_Click. It removes the record from the selected list and closes the dialog
		/// only if the call succeeds.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (FavoriteListBox.SelectedIndex > -1)
			{
				string favoriteListKey = FavoriteListBox.SelectedValue.ToString();
				oFavoriteListAccess = Master.CreateFavoriteListAccess(LoginString);
				ArrayList keys = new ArrayList();
				keys.Add(CurrentEntryKey);

				try
				{
					oFavoriteListAccess.RemoveEntriesFromFavoriteList(favoriteListKey, keys);
				}
				catch (Exception ee)
				{
					Valraria.Employee.Dialogs.TabbedDialogs.jscript.alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_FAV_LIST_UNABLE_TO_ADD") + ee.ToString());
					return;
				}

				Valraria.Employee.Dialogs.TabbedDialogs.jscript.closeDialog(this);
			}
		}

		#endregion

		public ViewLists()
		{
		}
	}
}
