/*
 * Runs the saved-search catalog dialog for one kind of record, chosen by the query value ot:
 * address book entries by default, or opportunities, campaigns or cases. Page_Load opens the
 * database, builds the access objects and confirm scripts, and on the first request stores the
 * incoming search flags and pages the grid to the default startup catalog. The chosen catalog
 * travels between postbacks in hidCurrentKey, which holds the URL-encoded key, and
 * hidCurrentEditable, which holds 1 or 0; CatList_SelectedItemChanged sets the buttons from those
 * two. Retrieve copies a catalog's settings into last-search storage, hands filters and column
 * setup through the session, and closes with 1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee.StaticClasses;
using Valraria.Web;

namespace Valraria.Employee.Dialogs.AdvSearch {
public class CatalogList : MaxData, System.Web.SessionState.IRequiresSessionState {

   protected HtmlHead        head;
   protected HtmlInputHidden LastEditedKey;
   protected HtmlInputHidden hidCurrentKey;
   protected HtmlInputHidden hidCurrentEditable;
   protected Label           CatalogListLabel;
   protected GridView        gdvCList;
   protected ListBox         CatalogListbox;
   protected Button          AddButton;
   protected Button          SaveButton;
   protected Button          RetrieveButton;
   protected Button          PropertiesButton;
   protected Button          DeleteButton;
   protected Button          CloseButton;
   protected CheckBox        RetrieveCheckBox;
   protected Label           lblDescription;
   protected Label           DescriptionTextbox;
   protected HtmlForm        Form1;

   private StrResourceMgr     m_StrResMgr;
   private AddressBookMaster  m_AbMaster;
   private AbEntryAccess      m_AbAccess;
   private SearchCatalogAccess m_ScAccess;
   private GroupAccess     m_GroupAccess;

   /// <summary>
   /// Key of a fresh instance of the owner type's record class. SetOwnerType sets it, and it is
   /// passed to Search.KEY when the catalog list is read.
   /// </summary>
   private string m_CurrentObjectKey;
   /// <summary>
   /// One of ABENTRY, OPPORTUNITY, CAMPAIGN or CSCASE. An absent value becomes ABENTRY, while any
   /// other value is kept as given and leaves m_CurrentObjectKey null.
   /// </summary>
   private string m_OwnerType;
   /// <summary>
   /// Reset to false on every load and set when the session has expired. Every handler checks it
   /// first, because postback events are still raised after Page_Load returns early.
   /// </summary>
   private bool m_PageExpired;
   private int  m_DefaultSearchCatalogIndex;
   protected string interfaceStringPageTitle = "";

   protected System.Web.Profile.DefaultProfile Profile { 
      get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
   }

   protected ASP.global_asax ApplicationInstance {
      get { return (ASP.global_asax)Context.ApplicationInstance;  }
   }

   // Initialize interface strings
   private void SetInterfaceStrings() {
      // The string manager is kept in m_StrResMgr for the confirm texts, headers and alerts built
      // later.
      m_StrResMgr = (StrResourceMgr)(this.Session["StringResourceManager"]);

      this.Title = m_StrResMgr.GetString(-1,"GEN_ADV_SEARCH_PAGE_TITLE");
      CatalogListLabel.Text = m_StrResMgr.GetString(-1,"GEN_ADV_SEARCH_SAVED");
      AddButton.Text        = m_StrResMgr.GetString(-1,"GEN_ADV_SEARCH_ADD");
      SaveButton.Text       = m_StrResMgr.GetString(-1,"GEN_ADV_SEARCH_SAVE");
      RetrieveButton.Text   = m_StrResMgr.GetString(-1,"GEN_ADV_SEARCH_RETRIEVE");
      PropertiesButton.Text = m_StrResMgr.GetString(-1,"GEN_ADV_SEARCH_PROPERTIES");
      DeleteButton.Text     = m_StrResMgr.GetString(-1,"GEN_ADV_SEARCH_DEL");
      CloseButton.Text      = m_StrResMgr.GetString(-1,"GEN_ADV_SEARCH_CLOSE");
      RetrieveCheckBox.Text = m_StrResMgr.GetString(-1,"MSG_RETRIEVE_THIS_CATALOG");
      lblDescription.Text   = m_StrResMgr.GetString(-1,"FLD_SEARCH_DESCRIPTION");
   }

   /// <summary>
   /// Each data cell posts back the grid's own select command with the row's index on the current
   /// page, e.g. Select$2 for the third row, so a click anywhere in the row raises
   /// SelectedIndexChanged.
   /// </summary>
   protected void gdvCList_RowDataBound(object sender, GridViewRowEventArgs e) {

      if (e.Row.RowType == DataControlRowType.DataRow) {
         //add rows in the GridView that can be clicked to select the row
         foreach (DataControlFieldCell cell in e.Row.Cells) 
         {
            cell.Attributes["onclick"] = ClientScript.GetPostBackEventReference(gdvCList, "Select$" + e.Row.RowIndex.ToString());
         }
      }
   }

   protected void gdvCList_SelectedIndexChanged(object sender, EventArgs e) {

      GridViewRow row = gdvCList.SelectedRow;

      if (row != null) {
         // The row's hidden fields hold the Key and Editable columns bound in BindCatalogListGrid,
         // so the key copied here is already URL-encoded.
         string key      = ((HiddenField)row.FindControl("hdfKey")).Value;
         string catName  = ((Label)row.FindControl("lblName")).Text;

         hidCurrentKey.Value      = key;
         hidCurrentEditable.Value = ((HiddenField)row.FindControl("hdfEditable")).Value;
      } else {
         // Without a selected row, no catalog is current and editing is off.
         hidCurrentKey.Value      = "";
         hidCurrentEditable.Value = "0";
      }

      CatList_SelectedItemChanged();
   }

   protected void gdvCList_PageIndexChanging(Object sender, GridViewPageEventArgs e) {

      // Rebinds at the requested page; the selection is kept only when the current catalog lies on
      // that page.
      BindCatalogListGrid(e.NewPageIndex);
   }

   /// <summary>
   /// Derives the button states from the two hidden fields alone. The description is read with the
   /// decoded key, while the default-catalog test encodes the stored default instead, because the
   /// hidden field holds the encoded form.
   /// </summary>
   protected void CatList_SelectedItemChanged() {

      if (!(String.IsNullOrEmpty(hidCurrentKey.Value))) {
         DescriptionTextbox.Text = m_ScAccess.GetDescription(Server.UrlDecode(hidCurrentKey.Value));
         PropertiesButton.Enabled = true;
         RetrieveButton.Enabled   = true;
         RetrieveCheckBox.Enabled = true;
         // Save and Delete follow the editable flag; Properties and Retrieve only need a
         // selection.
         if (hidCurrentEditable.Value == "1") {
            SaveButton.Enabled = DeleteButton.Enabled = true;
         } else {
            SaveButton.Enabled = DeleteButton.Enabled = false;
         }
         if (hidCurrentKey.Value == Server.UrlEncode(m_AbAccess.ReadDefaultStartupSearchCatalog())) {
            RetrieveCheckBox.Checked = true;
         } else {
            RetrieveCheckBox.Checked = false;
         }
      } else {
         SaveButton.Enabled = DeleteButton.Enabled = false;
         PropertiesButton.Enabled = false;
         RetrieveButton.Enabled   = false;
         RetrieveCheckBox.Enabled = false;
         RetrieveCheckBox.Checked = false;
      }
   }

   /// <summary>
   /// A catalog is editable when it has no owner, is owned by the current user, is owned by a group
   /// the user belongs to, or the user may change other users' private entries. The group lookup
   /// runs only when the first two tests fail.
   /// </summary>
   protected bool CheckCatalogEditable(SearchCatalog sc) {
      // Decide whether to allow editing of the search catalog
      if (sc.Owner.Value == "" || sc.Owner.Value == CurrentUser.Key || m_GroupAccess.IsMemberOf(sc.Owner.Value,CurrentUser.Key) || CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value ) {
        return true;
      } else {
         return false;
      }
   }

   /// <summary>
   /// Passing -1 means show the page holding the current catalog; any other value is an explicit
   /// page number from the pager. Keys are stored URL-encoded so they compare directly with
   /// hidCurrentKey. Key is the table's primary key, so two catalogs with the same key make
   /// Rows.Add throw.
   /// </summary>
   protected void BindCatalogListGrid(int newPageIndex) {
   /*
      Pull all available search catalogs
   */

      // Build the data table
      DataTable dt = new DataTable("CatList");
      dt.Columns.Add("Key", typeof(string));
      dt.Columns.Add("Name", typeof(string));
      dt.Columns.Add("ColSetupKey", typeof(string));
      dt.Columns.Add("ColSetupName", typeof(string));
      dt.Columns.Add("Editable", typeof(string));

      dt.PrimaryKey = new DataColumn[] { dt.Columns["Key"] };

      // Add data from catalogs
      int currentIdx = -1;

      SearchCatalogList sclist = this.m_ScAccess.ReadList(Search.KEY(m_CurrentObjectKey));
      
      for (int i=0;i< sclist.Count;i++) {

         SearchCatalog sc = sclist[i];
         
         // The comparison ignores case and yields the catalog's position in the whole list, not
         // within a page.
         if (String.Compare(sc.Key, Server.UrlDecode(hidCurrentKey.Value), true) == 0) {
            currentIdx = i;
         }
         DataRow row = dt.NewRow();
         row["Key"] = Server.UrlEncode(sc.Key);
         row["Name"] = sc.DisplayName;
         row["ColSetupKey"] = sc.AssociatedColumnSetup.Value;
         row["ColSetupName"] = sc.AssociatedColumnSetupName;
         row["Editable"] = CheckCatalogEditable(sc) ? "1":"0";
         dt.Rows.Add(row);
      }//end for each search catalog

      gdvCList.DataSource = dt;

      if (newPageIndex == -1) {
         if (currentIdx != -1) {
            // With PageSize 10 and currentIdx 23, the grid shows page 2 with row 3 selected.
            gdvCList.PageIndex = currentIdx / gdvCList.PageSize;
            gdvCList.SelectedIndex = currentIdx % gdvCList.PageSize;
         } else if (sclist.Count > 0) {
            // When the current key is not in the list, the first catalog becomes current and the
            // hidden fields are rewritten to match. With an empty list they are left unchanged.
            gdvCList.PageIndex = 0;
            gdvCList.SelectedIndex = 0;
            
            hidCurrentKey.Value = Server.UrlEncode(sclist[0].Key);
            hidCurrentEditable.Value = CheckCatalogEditable(sclist[0]) ? "1":"0";
         }
      } else {
         gdvCList.PageIndex=newPageIndex;
         // When no catalog matched, currentIdx is -1. Page 0 then compares equal, because -1 / 10
         // truncates to 0, yet -1 % 10 is -1, so no row is selected either way.
         if (newPageIndex == currentIdx / gdvCList.PageSize) {
            gdvCList.SelectedIndex = currentIdx % gdvCList.PageSize;
         } else {
            gdvCList.SelectedIndex = -1;
         }
      }

      gdvCList.DataBind();

      // Buttons are refreshed from the hidden fields after binding.
      CatList_SelectedItemChanged();
   }

   protected void Page_Load(object sender, EventArgs e) {

      // The dialog response is marked not cacheable, so each opening reads the catalogs afresh.
      Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

      m_PageExpired = false;

      // On an expired session the window is closed with the value sessionexpired, and none of the
      // access objects below are created.
      try {
         OpenDB();  // Initiates db and user
         SetInterfaceStrings();
      }
      catch (SessionExpireException ) {
         // We need to set a flag in this case so the submit actions don't attempt to update the db
         m_PageExpired = true;
         JavaScript.CloseWindow(this, "sessionexpired");
         return;
      }
      
      m_AbMaster = (AddressBookMaster)(this.Session["maxAb"]);
      // Changed LoginString to be parameter on constructor of Data access objects
      this.LoginString  = this.Session["loginString"].ToString();
      
      m_AbAccess = m_AbMaster.CreateAbEntryAccess(this.LoginString);
      m_ScAccess = this.Master.CreateSearchCatalogAccess(this.LoginString);  
      
      // this is the owner type of the _current_ advanced search dialog
      // HARDWIRE: Different search types are hardwired here.
      SetOwnerType();

      // Determine edit rights by current user and any groups he/she is in
      m_GroupAccess = this.Master.CreateGroupAccess(this.LoginString);

      m_DefaultSearchCatalogIndex = -1;

      // Attributes Setting
      AddButton.Attributes["onclick"]   = string.Format("return showProperties(true, \"{0}\");",HttpUtility.JavaScriptStringEncode(m_OwnerType));
      // Like the Add button above, Properties passes the owner type JavaScript-string-encoded
      // inside the double-quoted showProperties argument; the confirm texts that follow are
      // inserted the same way.
      PropertiesButton.Attributes["onclick"]
                                        = string.Format("return showProperties(false, \"{0}\");",HttpUtility.JavaScriptStringEncode(m_OwnerType));
      SaveButton.Attributes["onclick"]  = string.Format("return AreYouSureTo (\"{0}\");", m_StrResMgr.GetString(-1,"MSG_CONFIRM_UPDATE_SEL_SAVED_SEARCH"));
      DeleteButton.Attributes["onclick"]= string.Format("return AreYouSureTo (\"{0}\");", m_StrResMgr.GetString(-1,"MSG_CONFIRM_DEL_SEL_SAVED_SEARCH"));

      // Only the address book offers a default startup search catalog
      if (m_OwnerType == "ABENTRY") {
         RetrieveCheckBox.Visible = true;
      } else {
         RetrieveCheckBox.Visible = false;
      }

      // Now handle post back
      if (!IsPostBack) {
         //Set Column headers
         gdvCList.Columns[0].HeaderText = m_StrResMgr.GetString(-1, "FLD_CATALOG_COL_NAME");
         gdvCList.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "FLD_CATALOG_COL_COLSETUP");
         // ReadInputParameters stores the flags passed in the query. hidCurrentKey is then seeded
         // with the default startup catalog, so BindCatalogListGrid(-1) opens on its page, or on
         // the first catalog when it is absent.
         ReadInputParameters();
         hidCurrentKey.Value = Server.UrlEncode(m_AbAccess.ReadDefaultStartupSearchCatalog());
         BindCatalogListGrid(-1);
         
         if (m_DefaultSearchCatalogIndex > -1) {
            CatalogListbox.SelectedIndex = m_DefaultSearchCatalogIndex;
            // Check if we need to set the "Automatically retrieve this catalog" checkbox as well.
            string sDefaultStartUpSearchCatalog, sDefaultStartupViewSearchCatalog;

            sDefaultStartUpSearchCatalog    = m_AbAccess.ReadDefaultStartupSearchCatalog();
            sDefaultStartupViewSearchCatalog= m_AbAccess.ReadDefaultStartupViewSearchCatalog();
            if (sDefaultStartupViewSearchCatalog == sDefaultStartUpSearchCatalog) {
               RetrieveCheckBox.Checked = true;
            }
         }
      } else {
         // The returned string is discarded. The call makes the page emit its client postback
         // script, which the row click handlers invoke.
         Page.ClientScript.GetPostBackEventReference(this, "");
      }
   }

   private void ReadInputParameters () {
      const string LEADS = "leads";
      const string MCL = "mcl";
      const string MATCH_ALL = "matchall";
      const string FIND_MATCHES = "findmatch";

      // Convert.ToInt32 turns a missing matchall or mcl value into 0 and throws FormatException on
      // non-numeric text.
      string match_all = Request[MATCH_ALL];
      string mcl = Request[MCL];

      LastSearchStorage  sl = new LastSearchStorage(this, m_OwnerType);

      sl.MatchAllCondition = Convert.ToInt32(match_all);
      sl.MCLCondition = Convert.ToInt32(mcl);

      if (m_OwnerType != "CSCASE") {
         //there is no find match case in the CSCase Window
         string find_matches = Request[FIND_MATCHES];

         string matches = find_matches;
         int i = 0;
         // findmatch is a comma-separated list. Each item sets the flag at the same position and
         // is true only for 1, so 1,0,1 gives true, false, true.
         foreach (string flag in matches.Split(','))
         {
            ((object[])sl.FindMatching)[i++] = (flag == "1");
         }
      }

      // Only the address book takes a lead filter, coded 0 to 3 as mapped in
      // SaveLastSearchToCatalog.
      if (m_OwnerType == "ABENTRY") {
         string leads = Request[LEADS];
         sl.LeadCondition = Convert.ToInt32(leads);
      }

      // All four values are saved together, including those left unchanged for the current owner
      // type.
      sl.SaveSearchSettings(sl.MatchAllCondition, (object[])sl.FindMatching, sl.MCLCondition, sl.LeadCondition);
   }

   private void SetOwnerType() {
      const string OT = "ot";

      // Read from the query string only, not from posted form values.
      m_OwnerType = Request.QueryString[OT];

      if (Valraria.Employee.MaxData.IsNullOrIsEmpty(m_OwnerType)) { 
         m_OwnerType = "ABENTRY";
      }

      switch (m_OwnerType)
      {
         case "OPPORTUNITY":                       
               m_CurrentObjectKey = (new Opportunity()).Key;
               break;
               
         case "CAMPAIGN":                           
               m_CurrentObjectKey = (new AutomatedCampaign()).Key;
               break;

         case "ABENTRY":                             
               m_CurrentObjectKey = (new AbEntry()).Key;
               break;

         case "CSCASE":                             
               m_CurrentObjectKey = (new CSCase()).Key;
               break;

         // Any other owner type returns without setting m_CurrentObjectKey.
         default:
               return;
      }
   }

   private string GetCurrentSearchStringSessionTag() {
      switch (m_OwnerType)
      {
         case "ABENTRY": return "_ab_searchstring";              
         case "CSCASE": return "_cs_searchstring";                
         case "OPPORTUNITY": return "_opp_searchstring";           
         case "CAMPAIGN": return "_camp_searchstring";          
      }

      throw new Exception("GetCurrentSearchStringSessionTag(): Unknown Owner Type (\""+m_OwnerType+"\").");
   }

   //
   // Form handlers
   //
   protected void AddButton_Click(object sender, EventArgs e) {
      // After the rebind, the current search is saved into whichever catalog hidCurrentKey then
      // names. That is the first catalog when the old key is no longer listed.
      if (m_PageExpired) { return; }

      // If this is the first time we are adding anything, then there
      // will be no selected items, and we will never know the newly
      // created ID afterwards until we do this.
      BindCatalogListGrid(-1);

      if (!String.IsNullOrEmpty(hidCurrentKey.Value)) {
         string       SelectedKey = Server.UrlDecode(hidCurrentKey.Value);
         SaveLastSearchToCatalog(SelectedKey);
      }
   } 

   protected void PropertiesButton_Click(object sender, EventArgs e) {
      if (m_PageExpired) { return; }

      // Only rebinds the grid, keeping the current catalog selected and its page shown.
      BindCatalogListGrid(-1);
   }

   /// <summary>
   /// Needs a current catalog. The search string is parsed with user-defined and detail field
   /// access, and the column setup id stays 0 when there is no catalog or conversion throws.
   /// </summary>
   protected void RetrieveButton_Click(object sender, EventArgs e) {

      if (m_PageExpired || String.IsNullOrEmpty(hidCurrentKey.Value)) { return; }

      UdfAccess           udfa = this.Master.CreateUdfAccess(this.LoginString);
      DetailFieldAccess    da = this.Master.CreateDetailFieldAccess(this.LoginString);
      string  SelectedKey      = Server.UrlDecode(hidCurrentKey.Value);
      string  searchString     = m_ScAccess.ReadSearchString(SelectedKey);
      SearchStringParser sp    = new SearchStringParser(Container, m_OwnerType, searchString, udfa, da);
      int     originalWindowColSetupId = 0; //this is final catalog specified column setup 

      // Reads the single catalog for the key. Without it, only the filters are passed back and the
      // last-search settings stay as they were.
      SearchCatalogList  sclist= m_ScAccess.ReadList(Search.KEY(SelectedKey));
      if (null != sclist && sclist.Count > 0) {
         SearchCatalog              sc  = sclist[0];
         
         try { 
            originalWindowColSetupId = ColumnSetup.ConvertToId(sc.AssociatedColumnSetup.Value); 
         } catch(Exception) 
         { 
            originalWindowColSetupId = 0; 
         }

         /*
            Saved the search criteria
         */

         LastSearchStorage catalogSearchCriteria = new LastSearchStorage(this, m_OwnerType);

         // Each branch writes the catalog's flags back in the order SaveLastSearchToCatalog reads
         // them from FindMatching: six for opportunities, five for campaigns, three for the
         // address book and none for cases. The lead condition is extracted for every owner type.
         if (m_OwnerType == "OPPORTUNITY") {
            catalogSearchCriteria.SaveSearchSettings(sc.PropertyOpportunityOr.Value ? 1:0,
                                                     new object[] {
                                                        sc.PropertyOpportunityNew.Value,
                                                        sc.PropertyOpportunityInProgress.Value,
                                                        sc.PropertyOpportunityWon.Value,
                                                        sc.PropertyOpportunityLost.Value,
                                                        sc.PropertyOpportunityAbandoned.Value,
                                                        sc.PropertyOpportunitySuspended.Value },
                                                     sc.ModifyCurrentListOption.Value,
                                                     ExtractLeadCondition(sc));
            // Opportunity, address book and case retrievals are also recorded in their last-search
            // history; campaigns have no such call.
            m_ScAccess.SaveOppLastSearchHistory(SelectedKey);

         } else if (m_OwnerType == "CAMPAIGN") {
            catalogSearchCriteria.SaveSearchSettings(sc.PropertyCampaignOr.Value ? 1:0,
                                                     new object[] {
                                                        sc.PropertyCampaignNew.Value,
                                                        sc.PropertyCampaignInProgress.Value,
                                                        sc.PropertyCampaignCompleted.Value,
                                                        sc.PropertyCampaignAbandoned.Value,
                                                        sc.PropertyCampaignSuspended.Value },
                                                     sc.ModifyCurrentListOption.Value,
                                                     ExtractLeadCondition(sc));

         } else if (m_OwnerType == "ABENTRY") {
            catalogSearchCriteria.SaveSearchSettings(sc.PropertyAbEntryOr.Value ? 1:0,
                                                     new object[] {
                                                        sc.PropertyAbEntryCompany.Value,
                                                        sc.PropertyAbEntryIndividual.Value,
                                                        sc.PropertyAbEntryContact.Value },
                                                     sc.ModifyCurrentListOption.Value,
                                                     ExtractLeadCondition(sc));
            m_ScAccess.SaveABLastSearchHistory(SelectedKey);

         } else if (m_OwnerType == "CSCASE") {
            catalogSearchCriteria.SaveSearchSettings(sc.PropertyCSCaseOr.Value ? 1:0,
                                                     new object[0],
                                                     sc.ModifyCurrentListOption.Value,
                                                     ExtractLeadCondition(sc));
            m_ScAccess.SaveCaseLastSearchHistory(SelectedKey);
         }
      }

      /*
      Get filters
      */
      try {
         // A parse failure is accepted only for AND(), the string of an empty search. Any other
         // string is shown in an alert and the dialog stays open.
         sp.SetFilters();
      }
      catch (MxProcessSearchStringException ) {
         // If there are no criteria, then its ok
         if (searchString != "AND()") {
            // Notify the user that the search string could not be read or the server failed
            SessionVars.Alert(this, m_StrResMgr.GetString(-1,"MSG_ADV_SEARCH_UNABLE_PARSE")+searchString);
            return;
         }
      }

      //
      // Send the data back to advanced search
      //
      this.Session["__CatalogValueSetRows"]  = sp.ValueSetArray;
      this.Session["__CatalogValueColSetupId"] = originalWindowColSetupId;

      // Closes with 1 once the value set rows and the column setup id are in the session.
      JavaScript.CloseWindow(this, "1");
   }


   protected void SaveButton_Click(object sender, EventArgs e) {
      if (m_PageExpired || String.IsNullOrEmpty(hidCurrentKey.Value)) { return; }

      // Perform the save
      string              SelectedKey  = Server.UrlDecode(hidCurrentKey.Value);      
      // Editability is checked again from the stored catalog instead of relying on the posted
      // hidCurrentEditable value; Delete does the same.
      if (!IsCatalogEditable(SelectedKey)) { return; }
      SaveLastSearchToCatalog(SelectedKey);
   }

   protected void DeleteButton_Click(object sender, EventArgs e) {

      if (m_PageExpired || String.IsNullOrEmpty(hidCurrentKey.Value)) { return; }

      string  SelectedKey = Server.UrlDecode(hidCurrentKey.Value);      
      if (!IsCatalogEditable(SelectedKey)) { return; }
      m_ScAccess.Delete(SelectedKey);
      // After the delete nothing is current, so the rebind selects the first remaining catalog.
      hidCurrentKey.Value = hidCurrentEditable.Value = "";

      BindCatalogListGrid(-1);
   }

   /// <summary>
   /// Unchecking clears the default only when the selected catalog is the current default;
   /// unchecking any other catalog changes nothing. Checking makes the selected catalog both the
   /// startup view and the startup search catalog, and sets the view option to SEARCHCATALOG.
   /// </summary>
   protected void RetrieveCheckBox_CheckedChanged(object sender, EventArgs e) {
      if (m_PageExpired) { return; }
      string initialCatalog  = m_AbAccess.ReadDefaultStartupSearchCatalog();
      string selectedKey     = Server.UrlDecode(hidCurrentKey.Value);
      if (RetrieveCheckBox.Checked == false && initialCatalog.CompareTo(selectedKey) == 0) {
         m_AbAccess.ClearDefaultStartupSearchCatalog();      // Set key to empty.
         m_DefaultSearchCatalogIndex = -1;                   // Set index to default selection.
      } else if (RetrieveCheckBox.Checked == false) {
         return;
      } else {
         m_AbAccess.SetDefaultStartupViewOption("SEARCHCATALOG");
         m_AbAccess.SetDefaultStartupViewSearchCatalog(Server.UrlDecode(hidCurrentKey.Value));
         m_AbAccess.SetDefaultStartupSearchCatalog(Server.UrlDecode(hidCurrentKey.Value));
         RetrieveCheckBox.Checked = true;
      }
   }

   /// <summary>
   /// Save the current search criteria into the search catalog specified.
   /// </summary>
   /// <param name="SelectedKey">
   /// The key of selected search catalog.
   /// </param>
   /// <returns>
   /// None.
   /// </returns>

   protected void SaveLastSearchToCatalog(string SelectedKey) {
      LastSearchStorage   sl = new LastSearchStorage(this, m_OwnerType);
      AdvancedSearch   srch  = new AdvancedSearch(new MaxDataContainer(this, this.Master, this.LoginString, (User)null));

      // The search string is built from the last search values. Null and AND() both mean no
      // criteria and are stored as an empty string.
      string searchString = srch.ConstructFieldsSearchString(true, sl.GetSearchValues());
      if ((searchString == null) || (searchString == "AND()")) { searchString = string.Empty; }

      try {
         SearchCatalogList    sclist = m_ScAccess.ReadList(Search.KEY(SelectedKey));

         if (null != sclist && sclist.Count > 0) {
            SearchCatalog           sc  = sclist[0];
            // Catalog properties are updated only when the key is found, but the search string is
            // written for the key in either case.
            sc.ModifyCurrentListOption.Value = sl.MCLCondition;

            // Write out various search settings to the literal 
            if (m_OwnerType == "OPPORTUNITY") {
               sc.PropertyOpportunityOr.Value       = sl.MatchAllCondition==1;
               // FindMatching holds the flags by position, in the same order ReadInputParameters
               // fills them and RetrieveButton_Click saves them.
               sc.PropertyOpportunityNew.Value      = (bool)((object[])sl.FindMatching)[0];
               sc.PropertyOpportunityInProgress.Value = (bool)((object[])sl.FindMatching)[1];
               sc.PropertyOpportunityWon.Value      = (bool)((object[])sl.FindMatching)[2];
               sc.PropertyOpportunityLost.Value     = (bool)((object[])sl.FindMatching)[3];
               sc.PropertyOpportunityAbandoned.Value = (bool)((object[])sl.FindMatching)[4];
               sc.PropertyOpportunitySuspended.Value = (bool)((object[])sl.FindMatching)[5];

            } else if (m_OwnerType == "CAMPAIGN") {
               sc.PropertyCampaignOr.Value         = sl.MatchAllCondition==1;
               sc.PropertyCampaignNew.Value        = (bool)((object[])sl.FindMatching)[0];
               sc.PropertyCampaignInProgress.Value = (bool)((object[])sl.FindMatching)[1];
               sc.PropertyCampaignCompleted.Value  = (bool)((object[])sl.FindMatching)[2];
               sc.PropertyCampaignAbandoned.Value  = (bool)((object[])sl.FindMatching)[3];
               sc.PropertyCampaignSuspended.Value  = (bool)((object[])sl.FindMatching)[4];

            } else if (m_OwnerType == "ABENTRY") {
               sc.PropertyAbEntryOr.Value             = sl.MatchAllCondition==1;
               sc.PropertyAbEntryCompany.Value        = (bool)((object[])sl.FindMatching)[0];
               sc.PropertyAbEntryIndividual.Value     = (bool)((object[])sl.FindMatching)[1];
               sc.PropertyAbEntryContact.Value        = (bool)((object[])sl.FindMatching)[2];
               // Lead codes map to flags: 0 sets not-leads only, 1 sets both not-leads and leads,
               // 2 sets leads only, and 3 sets my-leads only. ExtractLeadCondition reverses this,
               // so 1 becomes both flags and turns back into 1.
               sc.PropertyAbEntryNotLeadsOnly.Value   = sl.LeadCondition==0 || sl.LeadCondition==1;
               sc.PropertyAbEntryLeadsOnly.Value      = sl.LeadCondition==2 || sl.LeadCondition==1;
               sc.PropertyAbEntryMyLeadsOnly.Value    = sl.LeadCondition==3;

            } else if (m_OwnerType == "CSCASE") {
               sc.PropertyCSCaseOr.Value           = sl.MatchAllCondition==1;
            }

            m_ScAccess.Update(sc);
         }        
         m_ScAccess.SetSearchString(SelectedKey, searchString);
      } catch (Exception ex) {
         // Any failure while reading or writing the catalog is reported with the exception
         // message, and the dialog stays open.
         SessionVars.Alert(this,m_StrResMgr.GetString(-1,"MSG_ADV_SEARCH_UNABLE_SET")+ex.Message);
      }
   }

   /// <summary>
   /// Returns false when the key no longer names a catalog, so Save and Delete then return without
   /// touching anything.
   /// </summary>
   private bool IsCatalogEditable(string key) {
      SearchCatalogList sclist = m_ScAccess.ReadList(Search.KEY(key));
      return null != sclist && sclist.Count > 0 && CheckCatalogEditable(sclist[0]);
   }

   /// <summary>
   /// The checks run in order, so both not-leads and leads give 1 before either single flag is
   /// tested. My-leads counts only when neither is set, and no flag at all gives -1.
   /// </summary>
   private int ExtractLeadCondition(SearchCatalog sc) {
      // Build settings from the search catalog
      if (sc.PropertyAbEntryNotLeadsOnly.Value && sc.PropertyAbEntryLeadsOnly.Value) {
         return 1;
      } else if (sc.PropertyAbEntryNotLeadsOnly.Value) {
          return 0;
      } else if (sc.PropertyAbEntryLeadsOnly.Value) {
         return 2;
      } else if (sc.PropertyAbEntryMyLeadsOnly.Value) {
         return 3;
      }
      return -1;
   }
}}
