/*
 * Shows, in view mode, a grid of the campaigns that belong to the entry currently open in a tabbed
 * dialog, and turns the dialog's add, edit and delete buttons on or off. OnInit loads the string
 * resource manager and wires the grid events, then Page_Load restores the sort order from a posted
 * hidden field and, on first load only, calls RefreshContent. RefreshContent runs GlobalSetup
 * once, which finds the dialog three parents up and reads the entry and user, then reads the
 * chosen column setup and campaign table and binds them. Grid events store the new sort or column
 * setup, or switch the dialog into edit mode, then ask for a content update.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
        public class ABCampaigns : Valraria.Web.UI.MaxContentControl
        {
                /// <summary>
                /// RefreshContent compares the dialog mode against this value, and GlobalSetup
                /// changes an Add-mode dialog into this mode.
                /// </summary>
                private const  Valraria.Web.UI.MaxTabbedDialogMode  MyViewMode =  Valraria.Web.UI.MaxTabbedDialogMode.View;
                /// <summary>
                /// The same name is read from the request in Page_Load and written back by
                /// RegisterHiddenField in DisplayInViewMode, so the sort order carries from one
                /// post to the next.
                /// </summary>
                private const  string                                HiddenFieldForSorting = "campSortExpr";

                protected Valraria.Web.UI.MaxGridBase    campaignsGrid;
                protected System.Web.UI.WebControls.Panel panelView;
                protected System.Web.UI.WebControls.Panel panelEdit;
                protected string                          interfaceStringEditForm = "";

                /// <summary>
                /// Strongly typed views of the current context's profile and application instance,
                /// so callers need no cast of their own.
                /// </summary>
                protected new System.Web.Profile.DefaultProfile  Profile               { get { return (System.Web.Profile.DefaultProfile)Context.Profile; }}
                protected      ASP.global_asax                   ApplicationInstance    { get { return (ASP.global_asax) Context.ApplicationInstance; }}

                /// <summary>
                /// Set in OnInit from session, before Page_Load uses it to build the client-side
                /// message strings.
                /// </summary>
                Valraria.Administrator.StrResourceMgr            m_StrResMgr;
                Valraria.Data.User                               CurrentUser = null;
                Valraria.Data.MxObject                           CurrentEntry = null;

                string                                            SortExpression = null;

                /// <summary>
                /// Keeps GlobalSetup to one run per control instance, even when RefreshContent is
                /// called more than once in a request.
                /// </summary>
                bool  GlobalSetupIsDone = false;

                //-----Interface Strings---------------------------------------------------
                private void SetInterfaceStrings()
                {
                        // Expects the session to already hold the manager; every string this
                        // control shows comes from it.
                        m_StrResMgr          = (Valraria.Administrator.StrResourceMgr) Session ["StringResourceManager"];
                        interfaceStringEditForm = m_StrResMgr.GetString    (-1, "GEN_CAMP_EDIT_FORM");
                        DataBind();
                }

                protected void Page_Load (object sender, System.EventArgs e)
                  {

                    // Whatever the hidden field holds is kept as the sort expression; an empty
                    // value means DisplayInViewMode chooses a default column.
                    if (Page.Request [HiddenFieldForSorting] != "")
                      {
                            SortExpression = System.Convert.ToString (Page.Request [HiddenFieldForSorting]);
                      }
                    else
                      {
                            SortExpression = "";
                      }

                      // INTERFACE STRINGS
                      string [,] strings = {{"JSS_MsgConfirmDelCamp", "MSG_CONFIRM_DEL_SEL_CAMP"},
                                            {"JSS_MsgSelCampToDel", "MSG_SEL_CAMP_TO_DEL"}};
                      // Each pair maps a client-side script variable name to a resource key, so
                      // the delete-confirmation prompts in the browser come out in the user's
                      // language.
                      JSStringBuilder jsBuilder = new JSStringBuilder (strings);
                      Page.ClientScript.RegisterClientScriptBlock (this.GetType (), "__JSSTRING_SCRIPT__", jsBuilder.GetGeneratedString (m_StrResMgr, true));

                      // On postbacks the grid is rebuilt through the event handlers and
                      // OnContentUpdate rather than here.
                      if  (! IsPostBack)  RefreshContent ();

                  }
                 private void GlobalSetup ()
                  {
                        if  (GlobalSetupIsDone)  { return; }
                        GlobalSetupIsDone = true;

                        // The owning dialog is taken to be exactly three levels up the control
                        // tree; the cast throws if the layout changes.
                        TabDialog    = (Valraria.Web.UI.MaxTabbedDialog) Parent.Parent.Parent;
                        TabDialog.HideDownloadButton ();
                        // This tab has no add form, so a dialog opened in Add mode is shown as the
                        // campaign list instead.
                        if  (TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.Add)  { TabDialog.Mode = MyViewMode; }

                        CurrentEntry = ((Valraria.Web.UI.MaxTabbedAbDialog) TabDialog).CurrentEntry;
                        CurrentUser  = TabDialog.CurrentUser;
                        // Exactly one panel is visible, chosen by the mode after the Add-to-View
                        // change above.
                        panelView.Visible = ( TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.View);
                        panelEdit.Visible = ( TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.Edit);
                        SecurityAccess ();
                  }

                 private void SecurityAccess ()
                  {
                        // Add and edit end up disabled whatever the user's rights are; only delete
                        // depends on a right and stays enabled when CampaignDelete is true.
                        TabDialog.DisableAddButton    ();
                        TabDialog.DisableEditButton   ();
                        TabDialog.EnableDeleteButton ();

                        if  (! TabDialog.CurrentUser.Rights.CampaignInsert.Value)
                          {
                                TabDialog.DisableAddButton ();
                          }

                        if  (! TabDialog.CurrentUser.Rights.CampaignModify.Value)
                          {
                                TabDialog.DisableEditButton ();
                          }

                        if  (! TabDialog.CurrentUser.Rights.CampaignDelete.Value)
                          {
                                TabDialog.DisableDeleteButton ();
                          }
                  }

                //-----RefreshContent-----------------------------------------------




                public override void RefreshContent ()
                  {
                        GlobalSetup ();
                        // Download is hidden and disabled on every refresh, not only in the
                        // one-time setup.
                        TabDialog.HideDownloadButton ();
                        TabDialog.DisableDownloadButton ();

                        // Any mode other than View, such as Edit after a row click, goes to
                        // DisplayInEditMode, which draws nothing.
                        if  (TabDialog.Mode == MyViewMode)
                          {
                                DisplayInViewMode ();
                          }
                        else
                          {
                                DisplayInEditMode ();
                          }
                  }



                private void DisplayInViewMode ()
                  {

                        string keyForColumnSetup = Search.KEY (CurrentEntry.Key);

                        if (keyForColumnSetup == null) keyForColumnSetup = "";

                        Valraria.Data.ColumnSetupAccess  csa = TabDialog.Master.CreateColumnSetupAccess (TabDialog.LoginString);
                        // Passes the cached user list from session to the column setup access; the
                        // hash passed to ReadCampaignView below is built from the same access
                        // object.
                        csa.SetSortedUserList (Session ["__optionAccessUserCache"]);

                        Valraria.Data.ColumnSetupList  olist = csa.ReadCampaignColumnSetupList ();

                        // now read the campaigns for the currently displayed company

                        string       grcsView;
                        ColumnSetupSelection css = new ColumnSetupSelection (TabDialog);
                        // Returns the column setup saved for the campaign grid, or the given
                        // default name when none has been saved.
                        grcsView                 = css.Get (ColumnSetupSelection.Grid.CAMPAIGNS, "*Default Campaings View");
                        System.Data.DataTable   table = null;
                        bool  readerror = false;

                        // With no view name, no table is read; table stays null and readerror is
                        // set further down.
                        if  (grcsView != "")
                          {
                                try
                                  {
                                        // The view is filtered by the current entry's key and uses
                                        // the portal culture; any exception is swallowed and only
                                        // marks a read error.
                                        table = csa.ReadCampaignView (grcsView, CurrentEntry.Key, 0, MaxData.GetPortalCultureString(Page), MaxData.GetUsersAndGroupsHashForGrids(Page, csa));
                                  }
                                catch (System.Exception)
                                  {
                                        readerror = true;
                                  }
                          }

                        if  (olist != null)
                          {
                                campaignsGrid.ColumnSetupList = olist;
                                try{
                                // Column list, current setup and icons are set together; a failure
                                // in any of them leaves the grid partly set up and marks a read
                                // error.
                                campaignsGrid.ColumnList = csa.ReadColumnList (grcsView, true);
                                campaignsGrid.CurrentColumnSetup = grcsView;

                                System.Collections.Hashtable  typeMap = new System.Collections.Hashtable ();
                                // Maps each automated campaign status value to the icon the grid
                                // shows in its type column.
                                typeMap.Add ("AutomatedCampaign_Abandoned",     "../../images/CampaignGrid/status_abandoned.png");
                                typeMap.Add ("AutomatedCampaign_Completed",     "../../images/CampaignGrid/status_complete.png");
                                typeMap.Add ("AutomatedCampaign_Fail",          "../../images/CampaignGrid/status_fail.png");
                                typeMap.Add ("AutomatedCampaign_New",           "../../images/CampaignGrid/status_new.png");
                                typeMap.Add ("AutomatedCampaign_InProgress",    "../../images/CampaignGrid/status_progress.png");
                                typeMap.Add ("AutomatedCampaign_Suspended",     "../../images/CampaignGrid/status_suspend.png");
                                typeMap.Add ("AutomatedCampaign_Updated",       "../../images/CampaignGrid/status_updated.png");
                                campaignsGrid.TypeIcons = typeMap;
                                }catch{
                                readerror = true;
                                }
                          }

                        if  (table != null)
                          {
                                // The default sort is the third column when there are three or
                                // more, else the first column; with no columns the expression
                                // stays empty.
                                if (SortExpression == "")
                                {
                                        if (table.Columns.Count > 2)
                                        {
                                                SortExpression = table.Columns [2].ColumnName;
                                        }
                                        else
                                        {
                                                if (table.Columns.Count > 0)
                                                {
                                                        SortExpression = table.Columns [0].ColumnName;
                                                }
                                        }
                                }

                                try
                                  {
                                        // Sorting uses the matching SORT column in place of the
                                        // shown DATA column, so a stored expression such as "DATA3
                                        // DESC" sorts on "SORT3 DESC".
                                        table.DefaultView.Sort  = SortExpression.Replace ("DATA", "SORT");
                                  }
                                catch
                                  {
                                        // When the stored expression is rejected, such as after a
                                        // column setup change removed that column, the default
                                        // column is picked again; if this second sort also fails,
                                        // the exception is not caught.
                                        if (table.Columns.Count > 2)
                                          {
                                                SortExpression = table.Columns [2].ColumnName;
                                          }
                                        else
                                          {
                                                if (table.Columns.Count > 0)
                                                  {
                                                        SortExpression = table.Columns [0].ColumnName;
                                                  }
                                          }
                                        table.DefaultView.Sort  = SortExpression.Replace ("DATA", "SORT");
                                  }

                                // Writes the sort that was actually applied, so the next postback
                                // reads this value instead of the one that failed.
                                Page.RegisterHiddenField (HiddenFieldForSorting, SortExpression);
                                campaignsGrid.DataSource = table.DefaultView;
                                campaignsGrid.DataBind ();
                                // Moves the grid's current row to match the new sort order.
                                campaignsGrid.ResetCurrentRow (SortExpression);
                          }
                        else
                          {
                                readerror = true;
                          }

                        // When readerror is true, the Rows check is never reached, so a null table
                        // does not throw here; with no readable rows there is nothing to edit or
                        // delete.
                        if  ((readerror) || (table.Rows.Count == 0))
                          {
                                TabDialog.DisableEditButton   ();
                                TabDialog.DisableDeleteButton ();
                          }
                    }

                private void DisplayInEditMode ()
                  {
                        return;
                  }


                protected override void OnInit(System.EventArgs e)
                  {
                        // Runs before base.OnInit so the string manager and its DataBind are ready
                        // before Page_Load registers the script strings.
                        SetInterfaceStrings ();
                        InitializeComponent();
                        // These handlers fire on postback, after Page_Load, and each ends with
                        // OnContentUpdate so the grid is redrawn with the new state.
                        campaignsGrid.SortCommand       += new System.Web.UI.WebControls.DataGridSortCommandEventHandler (campaignsGrid_SortCommand);
                        campaignsGrid.ColumnSetupChange += new System.EventHandler                                      (campaignsGrid_ColumnSetupChange);
                        campaignsGrid.RowClick          += new System.EventHandler                                      (campaignsGrid_RowClick);

                        base.OnInit (e);
                  }


                private void InitializeComponent()
                  {
                  }





                #region campaign list events
                private void campaignsGrid_SortCommand (object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
                  {
                        // SortExpressionManager works out the new expression from the clicked
                        // column and the current expression.
                        SortExpression  = new SortExpressionManager (e, SortExpression).SortExpression;
                        OnContentUpdate ();
                  }


                private void campaignsGrid_ColumnSetupChange (object sender,  System.EventArgs e)
                  {
                        // The dialog is looked up again here because on a postback RefreshContent,
                        // and so GlobalSetup, may not have run yet.
                        TabDialog    = (Valraria.Web.UI.MaxTabbedDialog) Parent.Parent.Parent;
                        ColumnSetupSelection css = new ColumnSetupSelection (TabDialog);
                        // Saving the selection means the next ColumnSetupSelection.Get in
                        // DisplayInViewMode returns this setup, not the default.
                        css.Put (ColumnSetupSelection.Grid.CAMPAIGNS,  campaignsGrid.CurrentColumnSetup);
                        OnContentUpdate ();
                  }


                private void  campaignsGrid_RowClick (object sender, System.EventArgs e)
                  {
                        TabDialog    = (Valraria.Web.UI.MaxTabbedDialog) Parent.Parent.Parent;
                        // The clicked row's key becomes the selected key before the mode changes,
                        // so it can be read in edit mode.
                        SelectedKey  = campaignsGrid.CurrentKey;
                        TabDialog.Mode = Valraria.Web.UI.MaxTabbedDialogMode.Edit;
                        OnContentUpdate ();
                        // RefreshContent now takes the Edit branch; if GlobalSetup has not yet run
                        // in this request, it also makes the edit panel visible.
                        RefreshContent ();
                        return;
                  }
                #endregion


        }
}
