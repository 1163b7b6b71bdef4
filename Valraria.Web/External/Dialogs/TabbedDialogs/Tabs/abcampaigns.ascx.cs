/*
 * Shows the campaigns of the dialog's current entry in a sortable, column-configurable grid on one
 * tab of a tabbed dialog. RefreshContent runs on first load and after a row click. It calls
 * GlobalSetup once per request to read the dialog, entry and user from the control tree and to set
 * the add, edit and delete buttons from the user's campaign rights. In View mode the grid is
 * filled from the selected column setup and sorted by an expression that travels between requests
 * in a hidden form field. The grid's sort, column-setup and row-click events update that state and
 * call OnContentUpdate.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Web;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    public class ABCampaigns : Valraria.Web.UI.MaxContentControl
    {
        const Valraria.Web.UI.MaxTabbedDialogMode MyViewMode = Valraria.Web.UI.MaxTabbedDialogMode.View;
        protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
        protected global::ASP.global_asax ApplicationInstance { get { return (global::ASP.global_asax)Context.ApplicationInstance; } }

        protected Valraria.Web.UI.MaxGridBase campaignsGrid;
        protected System.Web.UI.WebControls.Panel panelView;
        protected System.Web.UI.WebControls.Panel panelEdit;

        private User CurrentUser;
        MxObject CurrentEntry;
        /// <summary>
        /// Column name the grid is sorted by; it is restored from the posted hidden field on every
        /// request and written back at render.
        /// </summary>
        string SortExpression;
        /// <summary>
        /// Guards GlobalSetup so that repeated RefreshContent calls within one request skip the
        /// control-tree lookups and rights setup.
        /// </summary>
        private bool GlobalSetupIsDone;

        /// <summary>
        /// Name of the hidden form field registered in DisplayInViewMode and read back in
        /// Page_Load.
        /// </summary>
        const string HiddenFieldForSorting = "campSortExpr";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Restores the sort column that the previous render posted back, so sorting survives
            // postbacks.
            if (Page.Request[HiddenFieldForSorting] != "")
            {
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            }
            else
            {
                SortExpression = "";
            }

            // On postback nothing is rebuilt here; the grid event handlers and OnContentUpdate
            // drive the refresh instead.
            if (!this.IsPostBack)
            {
                RefreshContent();
            }
        }

        private void GlobalSetup()
        {
            if (GlobalSetupIsDone)
            {
                return;
            }

            // Set before the rest runs, so a second call in the same request returns at once.
            GlobalSetupIsDone = true;

            // The tabbed dialog must sit exactly three Parent levels above this control, or the
            // cast throws.
            TabDialog = (Valraria.Web.UI.MaxTabbedDialog)Parent.Parent.Parent;
            TabDialog.HideDownloadButton();

            // Add mode has no meaning on this tab, so it falls back to View.
            if (TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.Add)
            {
                TabDialog.Mode = Valraria.Web.UI.MaxTabbedDialogMode.View;
            }

            CurrentEntry = ((Valraria.Web.UI.MaxTabbedAbDialog)TabDialog).CurrentEntry;
            CurrentUser = TabDialog.CurrentUser;

            // At most one panel is shown; a mode other than View or Edit hides both.
            panelView.Visible = TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.View;
            panelEdit.Visible = TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.Edit;

            SecurityAccess();
        }

        void SecurityAccess()
        {
            // Every button is enabled first and then disabled per missing right, so each call
            // starts from the same state.
            TabDialog.EnableAddButton();
            TabDialog.EnableEditButton();
            TabDialog.EnableDeleteButton();

            if (!TabDialog.CurrentUser.Rights.CampaignInsert.Value)
            {
                TabDialog.DisableAddButton();
            }

            if (!TabDialog.CurrentUser.Rights.CampaignModify.Value)
            {
                TabDialog.DisableEditButton();
            }

            if (!TabDialog.CurrentUser.Rights.CampaignDelete.Value)
            {
                TabDialog.DisableDeleteButton();
            }

            SetStylesForDisabledButtons();
        }

        void SetStylesForDisabledButtons()
        {
            // Only looks two levels below page-level controls whose ClientID contains "Form";
            // buttons nested deeper are not restyled.
            foreach (System.Web.UI.Control control in Page.Controls)
            {
                if (control.ClientID.IndexOf("Form") > -1)
                {
                    foreach (System.Web.UI.Control control1 in control.Controls)
                    {
                        foreach (System.Web.UI.Control control2 in control1.Controls)
                        {
                            if (control2.ClientID.IndexOf("AFBTN") > -1)
                            {
                                // A matching control that is not a Button throws
                                // InvalidCastException, which is swallowed so the control is
                                // skipped.
                                try
                                {
                                    Button b = (Button)control2;

                                    b.CssClass = (b.Enabled) ? "button" : "disabledButton";
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        public override void RefreshContent()
        {
            GlobalSetup();
            TabDialog.HideDownloadButton();
            TabDialog.DisableDownloadButton();

            if (TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.View)
            {
                DisplayInViewMode();
            }
            else
            {
                DisplayInEditMode();
            }

            // Restyles after either display path, since Edit mode does not call this itself.
            SetStylesForDisabledButtons();
        }

        void DisplayInViewMode()
        {
            string entryKey = Search.KEY(CurrentEntry.Key);
            if (entryKey == null)
            {
                entryKey = "";
            }

            ColumnSetupAccess columnSetupAccess = TabDialog.Master.CreateColumnSetupAccess(TabDialog.LoginString);
            ColumnSetupList columnSetupList = columnSetupAccess.ReadCampaignColumnSetupList();
            Common common = new Common();
            // Picks the grid's setup from the session choice or the named default; an empty key
            // means no data is read, so dt stays null and the tab counts as an error.
            string columnSetupKey = common.GetColumnSetupKey(campaignsGrid, columnSetupList, "*Default Campaings View", Session["filterSelectionCampaignColumnSetup"] as string);
            DataTable dt = null;
            bool isError = false;

            if (columnSetupKey != "")
            {
                // Any read failure leaves dt null and marks the error.
                try { dt = columnSetupAccess.ReadCampaignView(columnSetupKey, CurrentEntry.Key, 0, MaxData.GetPortalCultureString(Page), MaxData.GetUsersAndGroupsHashForGrids(Page, columnSetupAccess)); }
                catch (Exception) { isError = true; }
            }

            if (columnSetupList != null)
            {
                campaignsGrid.ColumnSetupList = columnSetupList;

                try
                {
                    campaignsGrid.ColumnList = columnSetupAccess.ReadColumnList(columnSetupKey, true);
                    campaignsGrid.CurrentColumnSetup = columnSetupKey;

                    // Maps campaign status values to icon paths relative to the dialog page.
                    System.Collections.Hashtable h = new System.Collections.Hashtable();
                    h.Add("Campaign_Abandoned", "../../images/CampaignGrid/status_abandoned.gif");
                    h.Add("Campaign_Completed", "../../images/CampaignGrid/status_complete.gif");
                    h.Add("Campaign_Fail", "../../images/CampaignGrid/status_fail.gif");
                    h.Add("Campaign_New", "../../images/CampaignGrid/status_new.gif");
                    h.Add("Campaign_InProgress", "../../images/CampaignGrid/status_progress.gif");
                    h.Add("Campaign_Suspended", "../../images/CampaignGrid/status_suspend.gif");
                    h.Add("Campaign_Updated", "../../images/CampaignGrid/status_updated.gif");

                    campaignsGrid.TypeIcons = h;
                }
                catch { isError = true; }
            }

            if (dt != null)
            {
                // Default sort is the third column when there are at least three, else the first;
                // with columns A, B, C, D it sorts by C.
                if (SortExpression == "")
                {
                    if (dt.Columns.Count > 2)
                    {
                        SortExpression = dt.Columns[2].ColumnName;
                    }
                    else if (dt.Columns.Count > 0)
                    {
                        SortExpression = dt.Columns[0].ColumnName;
                    }
                }
                try
                {
                    // Sorts on the companion column whose name has "DATA" replaced by "SORT" (e.g.
                    // "DATA_X" becomes "SORT_X"); if that column is missing, Sort throws and the
                    // catch falls back to the default column.
                    dt.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
                }
                catch
                {
                    if (dt.Columns.Count > 2)
                    {
                        SortExpression = dt.Columns[2].ColumnName;
                    }
                    else if (dt.Columns.Count > 0)
                    {
                        SortExpression = dt.Columns[0].ColumnName;
                    }

                    dt.DefaultView.Sort = SortExpression.Replace("DATA", "SORT");
                }

                // Writes the final sort column out so Page_Load can restore it on the next
                // postback.
                Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);

                campaignsGrid.DataSource = dt.DefaultView;
                campaignsGrid.DataBind();

                campaignsGrid.ResetCurrentRow(SortExpression);
            }
            else
            {
                isError = true;
            }

            // The || short-circuits, so Rows is read only when dt was loaded; edit and delete stay
            // disabled when there is nothing to act on.
            if (isError == true || dt.Rows.Count == 0)
            {
                TabDialog.DisableEditButton();
                TabDialog.DisableDeleteButton();
            }

            SetStylesForDisabledButtons();
        }

        /// <summary>
        /// Edit mode adds no content here; only panelEdit's visibility, set in GlobalSetup,
        /// changes.
        /// </summary>
        void DisplayInEditMode()
        {
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            // Handlers are attached before base.OnInit so they are in place before postback events
            // are raised.
            this.campaignsGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.campaignsGrid_SortCommand);
            this.campaignsGrid.ColumnSetupChange += new System.EventHandler(this.campaignsGrid_ColumnSetupChange);
            this.campaignsGrid.RowClick += new System.EventHandler(this.campaignsGrid_RowClick);
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        private void campaignsGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // SortExpressionManager combines the clicked column with the current expression to
            // produce the new one.
            SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
            OnContentUpdate();
        }

        void campaignsGrid_ColumnSetupChange(object sender, EventArgs e)
        {
            // Stored under the session key read in DisplayInViewMode, so the chosen setup persists
            // across requests.
            Session["filterSelectionCampaignColumnSetup"] = campaignsGrid.CurrentColumnSetup;
            OnContentUpdate();
        }

        void campaignsGrid_RowClick(object sender, EventArgs e)
        {
            // Re-reads the dialog because on postback GlobalSetup may not have run yet in this
            // request.
            this.TabDialog = (Valraria.Web.UI.MaxTabbedDialog)Parent.Parent.Parent;
            this.SelectedKey = campaignsGrid.CurrentKey;
            this.TabDialog.Mode = Valraria.Web.UI.MaxTabbedDialogMode.Edit;
            this.OnContentUpdate();

            // GlobalSetup runs here, now in Edit mode, so panelEdit is shown and DisplayInEditMode
            // is used.
            RefreshContent();
        }
    }
}
