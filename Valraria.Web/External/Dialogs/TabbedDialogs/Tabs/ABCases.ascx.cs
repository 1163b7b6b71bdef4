/*
 * Lists the customer-service cases of the entry shown in the parent tabbed dialog and lets the
 * user open, add or refresh them. Page_Load reads the sort expression posted in a hidden field,
 * registers the status filter and, on the first load only, calls RefreshContent; on later
 * postbacks the grid event handlers and DoAction refresh the content themselves. GlobalSetup
 * resolves the dialog, current entry, user and case access once per request and applies the user's
 * rights to the dialog's buttons. DisplayInViewMode reads the case view for the entry, sorts and
 * binds it, and colours overdue rows red. Opening or adding a case shows a separate dialog whose
 * result of '1' posts back the dialog's save button.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Web;
using Valraria.Administrator;
using System.Drawing;
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs {
    public class ABCases : MaxContentControl {
        #region Constants
        private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.View;
        private const string CUSTOM_SEARCH_DD_ID = "CUSTOM_SEARCH_DD_ID";
        private const string MYCASES_FILTER_VALUE = "MYCASES";
        #endregion

        #region External Controls

        /// <summary>
        /// Its sort, column setup, row click, filter and paging events are wired in OnInit, and
        /// each handler ends by rebuilding the grid.
        /// </summary>
        protected MaxGridBase casesGrid;
        protected System.Web.UI.WebControls.Panel panelView;
        protected System.Web.UI.WebControls.Panel panelEdit;
        #endregion

        #region Protected and Local attributes
        /// <summary>
        /// Casts the context profile to the site's profile type; the cast throws if the profile is
        /// of another type.
        /// </summary>
        new protected DefaultProfile Profile {
            get { return (DefaultProfile)this.Context.Profile; }
        }
        new protected ASP.global_asax ApplicationInstance {
            get {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Carries the sort expression between requests: Page_Load reads it and DisplayInViewMode
        /// writes back the expression it actually used.
        /// </summary>
        private const string HiddenFieldForSorting = "cscSortExpr";

        private const string DateRangeFilterID = "DateRangeFilter";
        private const string CSQueueFilterID = "CSQueueFilter";

        private Valraria.Data.User CurrentUser;
        Valraria.Administrator.StrResourceMgr m_StrMgr;
        private Valraria.Data.MxObject CurrentEntry;
        /// <summary>
        /// An empty value makes DisplayInViewMode choose a default column.
        /// </summary>
        private string SortExpression;
        /// <summary>
        /// Built once per request by SetFilters; its Value is empty while no status is chosen.
        /// </summary>
        MaxGridFilter StatusFilter;
        /// <summary>
        /// Created in GlobalSetup with the portal culture and used to reread each displayed case.
        /// </summary>
        Valraria.Data.CSCaseAccess caseAccess;

        private const string StatusFilterID = "StatusFilter";
        private const string CSCustomRangeSessionID = "CSCustomRangeIsOn";
        #endregion
        #region Methods
        protected void Page_Load(object sender, EventArgs e) {
            //Register javascript strings
            string[,] jsStringResource =
               {
                  {"JSS_MsgConfirmDelCases", "MSG_CONFIRM_DEL_SEL_CASE"},
                  {"JSS_MsgSelCaseToDel", "MSG_SEL_CASE_TO_DEL"}
               };
            // Pairs client script variable names with string resource ids, so confirmation
            // messages come from the session's resource manager loaded in OnInit.
            JSStringBuilder jsString = new JSStringBuilder(jsStringResource);
            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsString.GetGeneratedString(m_StrMgr, true));
            //Get the current sort expression.
            if (this.Page.Request[HiddenFieldForSorting] != "") {
                SortExpression = Convert.ToString(this.Page.Request[HiddenFieldForSorting]);
            }
            else {
                SortExpression = "";
            }

            // The filter object is not kept between requests, so it is rebuilt and added to the
            // grid on every request before the grid's postback events run.
            SetFilters();
            if (!IsPostBack) {
                RefreshContent();
            }
        }

        #region Security access
        /// <summary>
        /// Enables all three buttons first and then disables each one the user lacks the right for,
        /// so a repeat call reflects the current rights rather than an earlier disabled state.
        /// </summary>
        private void SecurityAccess() {
            TabDialog.EnableAddButton();
            TabDialog.EnableEditButton();
            TabDialog.EnableDeleteButton();

            if (!TabDialog.CurrentUser.Rights.CustomerServiceInsert.Value) {
                TabDialog.DisableAddButton();
            }
            if (!TabDialog.CurrentUser.Rights.CustomerServiceModify.Value) {
                TabDialog.DisableEditButton();
            }
            if (!TabDialog.CurrentUser.Rights.CustomerServiceDelete.Value) {
                TabDialog.DisableDeleteButton();
            }
            this.SetStylesForDisabledButtons();
        }

        /// <summary>
        /// Reaches only three levels of the control tree: top-level controls whose client id
        /// contains "Form", their children, and the grandchildren whose client id contains "AFBTN".
        /// Each such Button gets a CSS class matching its Enabled state; a matching control that is
        /// not a Button is skipped by the empty catch.
        /// </summary>
        private void SetStylesForDisabledButtons() {
            System.Web.UI.WebControls.Button button;
            foreach (System.Web.UI.Control c in this.Page.Controls) {
                if (-1 < c.ClientID.IndexOf("Form")) {
                    foreach (System.Web.UI.Control c2 in c.Controls) {
                        foreach (System.Web.UI.Control c3 in c2.Controls) {
                            if (-1 < c3.ClientID.IndexOf("AFBTN")) {
                                try {
                                    button = (System.Web.UI.WebControls.Button)c3;
                                    button.CssClass = button.Enabled ? "button" : "disabledButton";
                                } catch (Exception) { }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// GlobalSetup does nothing after its first call in a request, so handlers can call this
        /// method freely.
        /// </summary>
        public override void RefreshContent() {
            GlobalSetup();
            TabDialog.HideDownloadButton();
            TabDialog.DisableDownloadButton();

            DisplayInViewMode();

            this.SetStylesForDisabledButtons();
        }

        private void DisplayInViewMode() {
            Valraria.External.Storage storage = new Valraria.External.Storage(base.Page);
            // Load the column setups.
            Data.ColumnSetupAccess columnSetupAccess = TabDialog.Master.CreateColumnSetupAccess(TabDialog.LoginString);
            Data.ColumnSetupList columnSetupList = columnSetupAccess.ReadCSCaseColumnSetupList();

            // An empty key leaves the view unread and the grid unbound, and edit and delete are
            // then disabled below.
            string columnSetupKey = Valraria.External.ExternalSessionManagement.GetCSCaseColumnSetupKey(Page);
            
            External.DateRange.page = Page;
            External.DateRange.fieldName = "DeadlineDate";
            External.DateRange.IsForTasks = false;
            External.DateRange.DateFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // Scopes the search to the current entry's key, giving a string such as KEY(abc).
            string customSearch = string.Format("KEY({0})", CurrentEntry.Key);
            // When a status is chosen, the filter adds its own equality condition to the key
            // scope. Otherwise the key scope is ANDed with two status exclusions, so those two
            // status values appear only when chosen explicitly.
            if(StatusFilter.Value != "") {
                customSearch = StatusFilter.FilterString(customSearch);
            } else if(customSearch == "") {
                customSearch = Search.AND(Search.NEQ(new CSCase().Status.FieldName, "57994"), Search.NEQ(new CSCase().Status.FieldName, "57993"));
            }
            else {
                customSearch = Search.AND(customSearch, Search.AND(Search.NEQ(new CSCase().Status.FieldName, "57994"), Search.NEQ(new CSCase().Status.FieldName, "57993")));
            }
            // Set when the view cannot be read; it turns off edit and delete below.
            bool doSetDefaultColumn = false;
            DataTable odbcTable = null;
            if(columnSetupKey != "") {
                try {

                    // Any failure here is swallowed, leaving odbcTable null.
                    odbcTable = columnSetupAccess.ReadCSCaseView(columnSetupKey, customSearch, 0, Valraria.External.MaxData.GetPortalCultureString(this.Page), Valraria.External.MaxData.GetUsersAndGroupsHashForGrids(this.Page, columnSetupAccess));
                    
                } catch(Exception) {
                    doSetDefaultColumn = true;
                }
            }
            if (columnSetupList != null) {
                casesGrid.ColumnSetupList = columnSetupList;
                try {
                    // Errors are ignored, which keeps whatever column list and setup the grid
                    // already had.
                    casesGrid.ColumnList = columnSetupAccess.ReadColumnList(columnSetupKey, true);
                    casesGrid.CurrentColumnSetup = columnSetupKey;
                } catch {
                }
            }
            casesGrid.ShowColumnSetupDropDown = false;
            //Display the cases
            if (odbcTable != null) {
                // Define a default sort order in case no sort order exists already.
                if (SortExpression == "") {
                    // Default sort: the third column when there are more than two, else the first.
                    // For example, with columns KEY, DATA_A and DATA_B the default is DATA_B.
                    if (odbcTable.Columns.Count > 2) {
                        SortExpression = odbcTable.Columns[2].ColumnName;
                    }
                    else if (odbcTable.Columns.Count > 0) {
                        SortExpression = odbcTable.Columns[0].ColumnName;
                    }
                }

                // Sort the cases.
                try {
                    // The view is sorted on the counterpart column whose name has DATA replaced by
                    // SORT, so an expression of DATA_NAME DESC sorts by SORT_NAME DESC.
                    odbcTable.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
                }
                catch {
                    // If the posted expression cannot be applied, the default column is used
                    // instead; this second assignment is not guarded, so a failure here
                    // propagates.
                    if (odbcTable.Columns.Count > 2) {
                        SortExpression = odbcTable.Columns[2].ColumnName;
                    }
                    else if (odbcTable.Columns.Count > 0) {
                        SortExpression = odbcTable.Columns[0].ColumnName;
                    }
                    odbcTable.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
                }
                // Lets the next postback's Page_Load read the sort that was really applied.
                Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);

                // Display the cases.
                casesGrid.DataSource = odbcTable.DefaultView;
                casesGrid.DataBind();
                // Each bound row's case is read again by the key in its first cell to get its
                // deadline, which costs one query per row.
                foreach (DataGridItem row in casesGrid.Items) {
                    CSCaseList caseList = caseAccess.ReadList(Search.KEY(row.Cells[0].Text));
                    if (caseList != null && caseList.Count > 0) {
                        CSCase thisCase = caseList[0];
                        if (thisCase != null && thisCase.DeadlineDate.Value != "") {
                            try {
                                // A row turns red when its deadline is before now and its status
                                // value is neither 5 nor 6; a deadline that does not parse under
                                // the current culture leaves the row unchanged.
                                DateTime thisCaseDeadline = DateTime.Parse(thisCase.DeadlineDate.Value);
                                if (thisCaseDeadline < DateTime.Now && thisCase.Status.Value != 5 && thisCase.Status.Value != 6) {
                                    MaxGridBase.ColorRow(row, System.Drawing.Color.Red);
                                }
                            } catch { }
                        }
                    }
                }
                casesGrid.ResetCurrentRow(SortExpression);
            } else {
                doSetDefaultColumn = true;
            }
            // With no view or no rows there is nothing to select, so edit and delete are turned
            // off.
            if (doSetDefaultColumn || odbcTable.Rows.Count == 0) {
                TabDialog.DisableEditButton();
                TabDialog.DisableDeleteButton();
            }

            this.SetStylesForDisabledButtons();
        }

        /// <summary>
        /// Opens the case dialog for the grid's current key at 680 by 560 pixels and does nothing
        /// when no row is current.
        /// </summary>
        private void DisplayCase() {
            String postbackaction = "if (dlgResult == '1') " + TabDialog.SaveButtonPostbackReference();
            if (casesGrid.CurrentKey != null && casesGrid.CurrentKey != "") {
                jscript.openDialogAndThen(this.Page, "TabDialogFrame.aspx?TabDialog=CustomerCase&key=" + Server.UrlEncode(casesGrid.CurrentKey), 680,560, postbackaction);
            }
        }

        /// <summary>
        /// Uses the same dialog but passes the current entry key as masterKey instead of a case
        /// key.
        /// </summary>
        private void InsertCase() {
            String postbackaction = "if (dlgResult == '1') " + TabDialog.SaveButtonPostbackReference();
            jscript.openDialogAndThen(this.Page, "TabDialogFrame.aspx?TabDialog=CustomerCase&masterKey=" + Server.UrlEncode(TabDialog.CurrentEntryKey), 680,560, postbackaction);
        }
        #endregion

        #region External methods and properties
        /// <summary>
        /// Every action returns true. ContentToggle skips GlobalSetup and returns at once; Edit and
        /// Add open the case dialog; SaveEdit rebuilds the grid; Cancel only resets the mode;
        /// SaveNew does nothing.
        /// </summary>
        public override bool DoAction(ActionsFooter.MaxActionEnum Action) {
            if (Action != ActionsFooter.MaxActionEnum.ContentToggle) {
                GlobalSetup();
            }
            switch (Action) {
                case ActionsFooter.MaxActionEnum.Edit:
                    DisplayCase();
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    panelView.Visible = true;
                    OnContentUpdate();
                    return true;
                case ActionsFooter.MaxActionEnum.SaveNew:
                    break;
                case ActionsFooter.MaxActionEnum.SaveEdit:
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    OnContentUpdate();
                    RefreshContent();
                    break;
                case ActionsFooter.MaxActionEnum.Cancel:
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    break;
                case ActionsFooter.MaxActionEnum.Add:
                    InsertCase();
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    OnContentUpdate();
                    break;
                case ActionsFooter.MaxActionEnum.ContentToggle:
                    return true;
            };
            return true;
        }
        #endregion

        #region Inherited functions

        protected override void OnInit(EventArgs e) {
            // Loaded here because Page_Load, which runs later, needs it to build the script
            // strings.
            m_StrMgr = (StrResourceMgr)this.Session["StringResourceManager"];
            InitializeComponent();

            casesGrid.SortCommand += new DataGridSortCommandEventHandler(casesGrid_SortCommand);
            casesGrid.ColumnSetupChange += new EventHandler(casesGrid_ColumnSetupChange);
            casesGrid.RowClick += new EventHandler(casesGrid_RowClick);
            casesGrid.FilterChange += new MaxGridBase.FilterChangeEventHandler(casesGrid_FilterChange);
            casesGrid.PageIndexChanged += new DataGridPageChangedEventHandler(casesGrid_PageIndexChanged);
            base.OnInit(e);
        }

        private void InitializeComponent() {
        }

        #region DataGrid
        /// <summary>
        /// Makes GlobalSetup run once per control instance, which is once per request.
        /// </summary>
        private bool GlobalSetupIsDone = false;
        private void GlobalSetup() {
            if (GlobalSetupIsDone) { return; } else { GlobalSetupIsDone = true; }
            // The dialog is expected three parents above this control; the cast throws if the
            // control sits anywhere else.
            TabDialog = ((MaxTabbedDialog)Parent.Parent.Parent);
            TabDialog.HideDownloadButton();
            // Add mode is turned into View mode so that the view panel is the one shown.
            if (TabDialog.Mode == MaxTabbedDialogMode.Add) {
                TabDialog.Mode = MaxTabbedDialogMode.View;
            }
            CurrentEntry = ((MaxTabbedAbDialog)TabDialog).CurrentEntry;
            CurrentUser = TabDialog.CurrentUser;
            // Exactly one panel is visible in View or Edit mode, and neither in any other mode.
            panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
            panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
            caseAccess = TabDialog.Master.CreateCSCaseAccess(TabDialog.LoginString);
            caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this.Page));
            SecurityAccess();
        }
        private void casesGrid_SortCommand(object source, DataGridSortCommandEventArgs e) {
            // The new expression is derived from the clicked column together with the current
            // expression.
            SortExpressionManager sortExpressionManager = new SortExpressionManager(e, SortExpression);
            SortExpression = sortExpressionManager.SortExpression;
            OnContentUpdate();
            RefreshContent();
        }

        private void casesGrid_ColumnSetupChange(object sender, EventArgs e) {
            // Stores the chosen column setup in the session before the grid is rebuilt.
            Session["filterSelectionCSCaseColumnSetup"] = casesGrid.CurrentColumnSetup;
            OnContentUpdate();
            RefreshContent();
        }

        private void casesGrid_RowClick(object sender, EventArgs e) {
            TabDialog = ((MaxTabbedDialog)Parent.Parent.Parent);
            // Records the clicked row's key before its case dialog is opened.
            SelectedKey = casesGrid.CurrentKey;
            DisplayCase();
            OnContentUpdate();
            RefreshContent();
        }

        private void SetFilters() {
            // Guard keeps the filter from being added to the grid twice within one request.
            if(StatusFilter == null) {
                TabDialog = ((MaxTabbedDialog)Parent.Parent.Parent);
                Data.OptionAccess optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
                // The status options for the filter's drop-down are read through the dialog's
                // option access.
                Data.OptionList returnList = optionAccess.ReadList(new CSCase().Status);

                StatusFilter = new MaxGridFilter(StatusFilterID, "Filter:", returnList, "");
                // A chosen option value replaces {0}, giving an equality condition on the status
                // field.
                StatusFilter.FilterFormatString = Search.EQ(new CSCase().Status.FieldName, "{0}");
                StatusFilter.AllOption = true;
                StatusFilter.AllOptionText = "All";
                casesGrid.AddFilter(StatusFilter);
            }
        }
    
        private void casesGrid_FilterChange(object sender, string filterID) {
            // Page_Load has already built the filter, so this call only confirms it exists before
            // the refresh.
            SetFilters();
            OnContentUpdate();
            RefreshContent();
        }

        private void casesGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e) {
            // The new page index is stored before the refresh so the rebuilt grid shows that page.
            casesGrid.CurrentPageIndex = e.NewPageIndex;
            OnContentUpdate();
            RefreshContent();
        }
    #endregion

        private string MyCasesFilterString(string originalSearchString) {
            CSCase cse = new CSCase();
            string myfilter = Search.AND(Search.OR(
                                            Search.EQ(cse.CaseOwner.FieldName, CurrentUser.Key),
                                            Search.EQ(cse.AssignedTo.FieldName, CurrentUser.Key)
                                ),Search.AND(Search.NEQ(cse.Status.FieldName, "57994"), Search.NEQ(cse.Status.FieldName, "57993"))
                         );

            if (originalSearchString == "") {
                return myfilter;
            }
            else {
                return Search.AND(myfilter, originalSearchString);
            }
        }
    #endregion
}
}
