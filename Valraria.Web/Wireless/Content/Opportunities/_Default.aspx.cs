namespace Valraria.Wireless.Content.Opportunities
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ASP;
	using System.Web.Profile;
	using System.Web.UI.MobileControls;
	using Valraria.Wireless;
	using Valraria.Data;
	using Valraria.Administrator;

	public class _Default : MobilePage, IRequiresSessionState {

		protected DefaultProfile Profile {
			get {
				return ((DefaultProfile) (this.Context.Profile));
			}
		}

		protected global_asax ApplicationInstance {
			get {
				return ((global_asax) (this.Context.ApplicationInstance));
			}
		}

		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;

		/*#####################################################################
		# Private Members
		#####################################################################*/
		private void SetInterfaceStrings() { 
			m_StrMgr = (StrResourceMgr)(Session["StringResourceManager"]); 
			interfaceStringSearchOpp = m_StrMgr.GetString(-1, "GEN_OPP_SEARCH_OPP"); 
			interfaceStringSearchColumn = m_StrMgr.GetString(-1, "GEN_CSCASES_STATUS"); 
			interfaceStringCompany = m_StrMgr.GetString(-1, "GEN_OPP_COMPANY"); 
			interfaceStringSearch = m_StrMgr.GetString(-1, "GEN_TXT_SEARCH");
			interfaceStringFavoriteList = m_StrMgr.GetString(-1, "GEN_TXT_FAVORITE_LIST");
			
			this.DataBind();
		} 

		protected System.Web.UI.MobileControls.Panel SearchPanel;
		protected System.Web.UI.MobileControls.Form SearchForm;
		protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
		protected string interfaceStringSearchOpp = "";
		protected string interfaceStringSearchColumn = "";
		protected string interfaceStringCompany = "";
		protected string interfaceStringSearch = "";
		protected string interfaceStringFavoriteList = "";

		private Encodable			CurrentKey;
		private AddressBookMaster   abMaster; 
		private User                CurrentUser;
		private UserAccess		    pUserAccess;
		private FavoriteListAccess	oFavoriteListAccess;
		private StrResourceMgr m_StrMgr;

		protected void Page_Load(Object sender, EventArgs e) {

			SessionManagement.CheckAccess(this);
			SetInterfaceStrings();

			BackLinkManagement.Set(this, SearchPanel, "blOppDefaultPage");
			BackLinkManagement.Clear(this, "blOppSearchResultsPage");

			if(!SessionManagement.CurrentUser(this).Rights.OpportunityRead.Value) {
				UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_OPP_VIEW"));
				return;
			}
			
			String loginString = SessionManagement.LoginString(this);
			
			this.abMaster = SessionManagement.ABMaster(this);
			CurrentUser = SessionManagement.CurrentUser(this);
			
			this.pUserAccess = abMaster.CreateUserAccess(loginString);
			this.oFavoriteListAccess = abMaster.CreateFavoriteListAccess(loginString);
			
			CurrentKey=null;
			if (Request.QueryString["key"] != null) {
				CurrentKey = new Encodable(this, "key");
			}
	
			if (IsPostBack) { 
				DoOppSearch();
			} else {
				PreparePage();
				PopulateFavoriteList();
			}
		}
		
		private void PreparePage() {
			MobileListItem list = new MobileListItem(m_StrMgr.GetString(-1, "GEN_OPP_IN_PROGRESS"), "s2");
			list.Selected = true;

			((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Clear();
			((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_OPP_ALL"), "sALL"));
			((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_OPP_NEW"), "s0"));
			((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Add(list);
			((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_OPP_WON"), "s3"));
			((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_OPP_LOST"), "s4"));
			((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_OPP_ABANDONED"), "s5"));
			((SelectionList)SearchPanel.Content.FindControl("searchBy")).Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_OPP_SUSPENDED"), "s6"));

			((PlaceHolder)SearchPanel.Content.FindControl("phCompanyHeader")).Visible=(CurrentKey==null);
			((System.Web.UI.MobileControls.TextBox)SearchPanel.Content.FindControl("searchCompany")).Visible=(CurrentKey==null);
			((PlaceHolder)SearchPanel.Content.FindControl("phHR")).Visible=(CurrentKey==null);
			((PlaceHolder)SearchPanel.Content.FindControl("phFavoriteListHeader")).Visible=(CurrentKey==null);
			((SelectionList)SearchPanel.Content.FindControl("favoriteList")).Visible=(CurrentKey==null);
			
			
			if (0 < SessionManagement.GetSessionString(this, "__opp_parentname").Length && CurrentKey != null)
			{
				((System.Web.UI.MobileControls.Label)SearchPanel.Content.FindControl("Label1")).Text = m_StrMgr.GetString(-1, "GEN_OPP_FILTER_FOR") + SessionManagement.GetSessionString(this, "__opp_parentname");
			}
			else
			{
				((System.Web.UI.MobileControls.Label)SearchPanel.Content.FindControl("Label1")).Text = m_StrMgr.GetString(-1, "GEN_OPP_SEARCH_OPP");
				Session.Remove("__opp_parentname");
			}
			if (Convert.ToBoolean(Session["__IsSymbian__"])
				|| Convert.ToBoolean(Session["__IsAndroid__"]))
			{
				((Command)SearchPanel.Content.FindControl("enterLink")).Alignment = Alignment.Left;
			}

		}
		
		private void PopulateFavoriteList() {
			// Get User's Group List
			System.Collections.ArrayList orsList = new System.Collections.ArrayList();
			orsList.Add(CurrentUser.Key);
			Valraria.Data.GroupList oGroupList = pUserAccess.ReadGroupList(CurrentUser);
			foreach (Valraria.Data.Group oGroup in oGroupList)
				orsList.Add(oGroup.Key);

			// Use Search KEY to retrieve FNs
			Valraria.Data.FavoriteListList oFavoriteListList = oFavoriteListAccess.ReadList(Search.KEY(new Valraria.Data.Opportunity().Key));
			
			Valraria.Data.FavoriteListList fList = SortFavoriteListList(oFavoriteListList);

			SelectionList fLSL = (SelectionList)this.SearchPanel.Content.FindControl("favoriteList");
			fLSL.Items.Clear();
			fLSL.Items.Add("");
			fLSL.SelectedIndex = 0;

			bool ok1, ok2;
			foreach (Valraria.Data.FavoriteList oFavoriteList in fList)
			{
				ok1 = CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ||
					orsList.Contains(oFavoriteList.Owner.Value) || (oFavoriteList.Owner.Value == "");
				ok2 = orsList.Contains(oFavoriteList.ReadAccess.Value) || oFavoriteList.ReadAccess.Value == "";
				if (ok1 || ok2)
				{
					fLSL.Items.Add(new MobileListItem(oFavoriteList.DisplayName, oFavoriteList.Key));
				}
			}
			if (fLSL.Items.Count == 1)
			{
				((PlaceHolder)this.SearchPanel.Content.FindControl("phHR")).Visible = false;
				((PlaceHolder)this.SearchPanel.Content.FindControl("phFavoriteListHeader")).Visible = false;
				fLSL.Visible = false;
			}
		}
		
		private Valraria.Data.FavoriteListList SortFavoriteListList(Valraria.Data.FavoriteListList fList)
		{
			System.Collections.ArrayList sList = new System.Collections.ArrayList(fList);
			sList.Sort(new Valraria.Wireless.Comparers.FavoriteListComparer());
			Valraria.Data.FavoriteListList resultList = new Valraria.Data.FavoriteListList();
			for (int i = 0; i < sList.Count; i++)
				resultList.Add((Valraria.Data.FavoriteList)(sList[i]));
			return resultList;
		}

		private void DoOppSearch() {
			string searchStatus = ((SelectionList) SearchPanel.Content.FindControl("searchBy")).Selection.Value;
			string searchCompany = ((System.Web.UI.MobileControls.TextBox) SearchPanel.Content.FindControl("searchCompany")).Text;

			string srchstr = ConstructSearchString(searchStatus, searchCompany);
			if (((SelectionList)SearchPanel.Content.FindControl("favoriteList")).Selection.Value != "")
				srchstr = string.Format("FLIST({0})", ((SelectionList)SearchPanel.Content.FindControl("favoriteList")).Selection.Value);
			if (srchstr.CompareTo(string.Empty) != 0) {
				Session.Add("__opp_srchstr", srchstr);
				RedirectToMobilePage("SearchResults.aspx");
			}
		} 

		private string ConstructSearchString(string SearchStatus, string SearchCompany) {
			string srchstr1 = "";
			string srchstr2 = "";
			
			// Status
			if ((SearchStatus.CompareTo(string.Empty) == 0) || 
				(SearchStatus.CompareTo("sALL") == 0)) {
				srchstr1 = Search.NEQ("Status", "9997");
			} else {
				int status = Int32.Parse(SearchStatus.Replace("s", ""));
				srchstr1 = Search.EQ("Status", status.ToString());
			}

			// Company
			if (CurrentKey==null) {

				if (SearchCompany.CompareTo(string.Empty) == 0){
					// All
					srchstr2 = Search.NEQ("Status", "9998");
				}
				else {
					/*********************** START WILDCARD RESOLUTION **********************************/
					string CompanyName = SearchCompany; 
					CompanyName = CompanyName.Trim();

					// if the search string begins with a "*" and it's really just not the only character entered
					// (which would represent "all") replace the leading "*" with "%"
					if (CompanyName.StartsWith("*") && 1 < CompanyName.Length)
					{
						CompanyName = "%" + CompanyName.Substring(1, CompanyName.Length - 1);
					}

					// if the search string ends with a "*" and it's really just not the only character entered
					// (which would represent "all") replace the trailing "*" with "%"
					if (CompanyName.EndsWith("*") && 1 < CompanyName.Length)
					{
						CompanyName = CompanyName.Substring(0, CompanyName.Length - 1) + "%";
					}

					// Make sure that an asterisk, or "*", gets translated to "%" for consistency
					if (0 == CompanyName.CompareTo("*"))
					{
						CompanyName = "%";
					}

					// if the string is not empty and it does not already contain a "%"
					if ((0 < CompanyName.Length) && (0 > CompanyName.IndexOf("%")))
					{
						// interpret the string as a prefix
						CompanyName = CompanyName + "%";
					}

					CompanyName = CompanyName.Replace("%%", "%");

					srchstr2 = Search.LIKE("ParentName", CompanyName);
					/************************ END WILDCARD RESOLUTION **********************************/
				}
			} else {
				srchstr2 = Search.KEY(CurrentKey.Value);
			}

			return Search.AND(srchstr1, srchstr2);
		} 
 
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
		}
		#endregion
	}
}
