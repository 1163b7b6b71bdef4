/*
 * Shows, in a grid, the opportunities that belong to the current entry of an address book tabbed
 * dialog, and wires the dialog's Add, Edit and Delete toolbar buttons to client-side script.
 * OnInit first loads the string resource manager from session. Page_Load then registers localized
 * client messages, creates an opportunity access object, reads the sort field and refreshes only
 * on a first load. RefreshContent runs GlobalSetup once per instance, which finds the dialog,
 * settles its mode and panels, and applies the user's rights to the buttons. It then binds a data
 * provider keyed by the current entry. The dialog drives the tab afterwards through DoAction and
 * the grid event handlers.
 */
using System;
using System.Collections;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI.MaxGrid;
using Valraria.Web.UI.ActionsFooter;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    /// <summary>
    /// This class is a custom tab for an Address Book.
    /// </summary>
    public class ABOpportunities : Valraria.Web.UI.MaxContentControl 
    {
        const Valraria.Web.UI.MaxTabbedDialogMode MyViewMode = Valraria.Web.UI.MaxTabbedDialogMode.View;
        /// <summary>
        /// Name of the posted form field that Page_Load reads to restore the grid's sort
        /// expression.
        /// </summary>
        const string HiddenFieldForSorting = "oppSortExpr";

        protected MaxGrid2 oppsDialogGrid;
        protected System.Web.UI.WebControls.Panel panelView;
        protected System.Web.UI.WebControls.Panel panelEdit;

        /// <summary>
        /// Loaded from session in OnInit, so it is set before Page_Load and DisplayInViewMode use
        /// it.
        /// </summary>
        Administrator.StrResourceMgr m_StrMgr;
        User CurrentUser;
        MxObject CurrentEntry;
        string SortExpression;
        /// <summary>
        /// Guards GlobalSetup so that RefreshContent, DoAction and the grid handlers can all call
        /// it while its work runs only once per control instance.
        /// </summary>
        bool GlobalSetupIsDone;
        /// <summary>
        /// Created in Page_Load and used only by DeleteOpp.
        /// </summary>
        OpportunityAccess oppAccess;

        /// <summary>
        /// keeps the intance of Default profile
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        /// <summary>
        /// Keeps the Global.asax instance
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Each row pairs a client-side name with a string resource key, and the builder turns
            // the table into a script block using m_StrMgr.
            string[,] arrStrings = {
                                       {"JSS_MsgConfirmDelOpp", "MSG_CONFIRM_DEL_OPP"},
                                       {"JSS_MsgConfirmDelOpps", "MSG_CONFIRM_DEL_OPPS"},
                                       {"JSS_MsgSelOppToDel", "MSG_SEL_OPP_TO_DEL"}
                                   };

            JSStringBuilder stringBuilder = new JSStringBuilder(arrStrings);
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", stringBuilder.GetGeneratedString(m_StrMgr, true));

            oppAccess = TabDialog.Master.CreateOpportunityAccess(TabDialog.LoginString);

            // An absent field yields null, and null is not equal to "", so SortExpression then
            // holds null rather than the empty string.
            if (Page.Request[HiddenFieldForSorting] != "")
            {
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            }
            else
            {
                SortExpression = "";
            }
            // Postbacks skip this refresh and rely on DoAction or the grid event handlers to
            // rebuild the content.
            if (!this.IsPostBack)
            {
                this.RefreshContent();
            }
        }
        private void GlobalSetup()
        {

            if (GlobalSetupIsDone)
                return;

            GlobalSetupIsDone = true;

            // The dialog must sit exactly three parent levels above this control. Any other
            // nesting makes this cast fail.
            this.TabDialog = (Valraria.Web.UI.MaxTabbedDialog)this.Parent.Parent.Parent;

            this.TabDialog.HideDownloadButton();
            // The tab has no inline add form, so Add mode is shown as View, and adding goes
            // through the client-side addNewOpportunity call instead.
            if (this.TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.Add)
                this.TabDialog.Mode = Valraria.Web.UI.MaxTabbedDialogMode.View;

            // Throws an invalid cast unless the dialog is an address book dialog, which supplies
            // the entry whose opportunities are listed.
            CurrentEntry = ((Valraria.Web.UI.MaxTabbedAbDialog)this.TabDialog).CurrentEntry;
            CurrentUser = this.TabDialog.CurrentUser;

            // View and Edit each show one panel, and any other mode hides both panels.
            panelView.Visible = (TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.View);
            panelEdit.Visible = (TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.Edit);

            SecurityAccess();
            //Set Toolbar button behaviour
            TabDialog.SetDeleteButtonOnClick("deleteCurrentRows(); return false;");
            TabDialog.ClearAddButtonOnClick();
            // The entry key is URL-encoded before it goes into the quoted script argument.
            TabDialog.SetAddButtonOnClick(string.Format("return addNewOpportunity('{0}');", Server.UrlEncode(TabDialog.CurrentEntryKey)));
            TabDialog.ClearEditButtonOnClick();
            // If openOpportunity is not defined on the client, the handler returns true and the
            // button's normal postback goes ahead.
            TabDialog.SetEditButtonOnClick("if (typeof openOpportunity === \"function\") {return openOpportunity(oppsDlgMaxGrid.getCurrentKey());} else {return true;}");
        }

        /// <summary>
        /// All three buttons are enabled first, so the user's rights alone decide their final
        /// state. A missing right both locks and disables its button.
        /// </summary>
        private void SecurityAccess()
        {
            // buttons are enabled by default
            TabDialog.EnableAddButton();
            TabDialog.EnableEditButton();
            TabDialog.EnableDeleteButton();

            if (!TabDialog.CurrentUser.Rights.OpportunityInsert.Value)
            {
                TabDialog.LockButton("ADD");
                TabDialog.DisableAddButton();
            }
            if (!TabDialog.CurrentUser.Rights.OpportunityModify.Value)
            {
                TabDialog.LockButton("EDIT");
                TabDialog.DisableEditButton();
            }
            if (!TabDialog.CurrentUser.Rights.OpportunityDelete.Value)
            {
                TabDialog.LockButton("DELETE");
                TabDialog.DisableDeleteButton();
            }

            // Restyles the buttons so that their CSS class matches the enabled states just set.
            SetStylesForDisabledButtons();
        }

        /// <summary>
        /// This method finds tab parent form (Form of Control kind)
        /// Inside that form searches for Button Controls with ClientID 'like %AFBTN%'
        /// (which very probably occurs only in Add,Edit,Delete buttons ClientIDs)
        /// and if it finds sets its CssClass to "disabledButton" when Enabled=false,
        /// or sets its CssClass to "button" when Enabled=true.
        /// </summary>
        private void SetStylesForDisabledButtons()
        {
            // Searches only the page's top-level controls whose ClientID contains "Form", then
            // their children and grandchildren. A button nested deeper is never restyled.
            System.Collections.IEnumerator pageControlEnumerator = this.Page.Controls.GetEnumerator();
            try
            {
                while (pageControlEnumerator.MoveNext())
                {
                    Control pageControl = (Control)pageControlEnumerator.Current;
                    if (-1 < pageControl.ClientID.IndexOf("Form"))
                    {
                        System.Collections.IEnumerator controlEnumerator = pageControl.Controls.GetEnumerator();
                        try
                        {
                            // looping through child controls
                            while (controlEnumerator.MoveNext())
                            {
                                Control childControl = (Control)controlEnumerator.Current;
                                // looping through buttons
                                foreach (Control childControlButton in childControl.Controls)
                                {
                                    // A matching control that is not a Button fails the cast, and
                                    // the catch below skips it.
                                    if (-1 < childControlButton.ClientID.IndexOf("AFBTN"))
                                    {
                                        try
                                        {
                                            System.Web.UI.WebControls.Button button = (System.Web.UI.WebControls.Button)childControlButton;
                                            button.CssClass = button.Enabled
                                                ? "button"
                                                : "disabledButton";
                                        }
                                        catch (Exception)
                                        {
                                            // exception thrown when childControl is not Button, nothing to worry about
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // Disposes the enumerator in finally, in the same way a foreach loop
                            // does.
                            System.IDisposable disposable = controlEnumerator as System.IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }
                    }
                }
            }
            finally
            {
                System.IDisposable disposable = pageControlEnumerator as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Each refresh rebinds the grid and then restyles the buttons again. This runs after
        /// GlobalSetup, which has already applied the rights once.
        /// </summary>
        public override void RefreshContent()
        {
            GlobalSetup();

            // First hide & then disable download button for Account Opportunities tab
            this.TabDialog.HideDownloadButton();
            // Hiding and disabling the button keeps it both unseen and inactive for this tab.
            this.TabDialog.DisableDownloadButton();

            this.DisplayInViewMode();
            SetStylesForDisabledButtons();
        }

        /// <summary>
        /// Displays all Opportunities for specific Account in View Mode
        /// </summary>
        private void DisplayInViewMode()
        {
            // Reuses a provider already registered for this grid's ClientID and creates one only
            // when none is found. Either way, ParentKey is reset to the current entry.
            OppGridDataProvider oppGridDataProv = (OppGridDataProvider)MaxGrid2DataServer.FindDataProvider(Page, oppsDialogGrid.ClientID);
            if (oppGridDataProv == null)
            {
                oppGridDataProv = new OppGridDataProvider(TabDialog.Master, TabDialog.LoginString, TabDialog.CurrentUser, m_StrMgr);
            }

            oppGridDataProv.ParentKey = CurrentEntry.Key;

            // Selects the newly added entry. The session value is not removed here, so the same
            // row is selected again on every refresh while it remains in session.
            if (Session["newlyAddedEntryKey"] != null)
            {
                string newlyAddedKey = Session["newlyAddedEntryKey"] as string;
                oppsDialogGrid.CurrentKey = newlyAddedKey;
            }

            oppsDialogGrid.DataProvider = oppGridDataProv;
            oppsDialogGrid.AllowSorting = true;
        }

        #region General.
        /// <summary>
        /// Runs before Page_Load, which needs m_StrMgr. If the session holds no manager, the field
        /// stays null.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.m_StrMgr = (Administrator.StrResourceMgr)Session["StringResourceManager"];
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
        #endregion

        #region EventHandler.
        private void oppsGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // Combines the clicked column with the previous expression to get the new sort
            // expression. The content update is then signalled and the tab is refreshed.
            SortExpression = new Valraria.External.SortExpressionManager(e, SortExpression).SortExpression;
            this.OnContentUpdate();
            this.RefreshContent();
        }

        private void oppsGrid_ColumnSetupChange(object sender, System.EventArgs e)
        {
            this.OnContentUpdate();
            this.RefreshContent();
        }

        private void oppsGrid_RowClick(object sender, EventArgs e)
        {
            // Finds the dialog again, three parents up, before recording the selected row key on
            // the base control and refreshing.
            TabDialog = (Valraria.Web.UI.MaxTabbedDialog)this.Parent.Parent.Parent;
            base.SelectedKey = oppsDialogGrid.CurrentKey;
            OnContentUpdate();
            RefreshContent();
        }
        #endregion

        #region Public_Methods.
        /// <summary>
        /// Every branch returns true. Delete returns at once without running GlobalSetup, and
        /// Update only refreshes the tab through DeleteOpps. Insert, Refresh, Add and Edit all
        /// leave the dialog in View mode.
        /// </summary>
        public override bool DoAction(MaxActionEnum Action)
        {
            if (Action != MaxActionEnum.Delete)
                this.GlobalSetup();

            switch (Action)
            {
                case MaxActionEnum.Delete:
                    return true;
                case MaxActionEnum.Insert:
                    {
                        this.InsertOpportunity();
                        TabDialog.Mode = Valraria.Web.UI.MaxTabbedDialogMode.View;
                        panelView.Visible = true;
                    }
                    break;
                case MaxActionEnum.Refresh:
                    {
                        TabDialog.Mode = Valraria.Web.UI.MaxTabbedDialogMode.View;
                    }
                    break;
                case MaxActionEnum.Add:
                    {
                        TabDialog.Mode = Valraria.Web.UI.MaxTabbedDialogMode.View;
                    }
                    break;
                case MaxActionEnum.Update:
                    {
                        this.DeleteOpps();
                    }
                    break; 
                case MaxActionEnum.Edit:
                    {
                        TabDialog.Mode = Valraria.Web.UI.MaxTabbedDialogMode.View;
                        panelView.Visible = true;
                    }
                    break;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Displays Opportunity Modal Dialog
        /// </summary>
        private void DisplayOpportunity()
        {
            string strajaxpb = TabDialog.SaveButtonPostbackReference();
            // A null or empty key opens nothing. Otherwise the opportunity dialog opens at 680 by
            // 570, and the save postback reference is passed along as the script that follows.
            if (this.oppsDialogGrid.CurrentKey != null && this.oppsDialogGrid.CurrentKey != "")
                jscript.openDialogAndThen(Page, "TabDialogFrame.aspx?TabDialog=Opportunity&key=" + Server.UrlEncode(this.oppsDialogGrid.CurrentKey), 680, 570, strajaxpb);
        }

        /// <summary>
        /// Runs the save button postback script to refresh records
        /// </summary>
        private void InsertOpportunity()
        {
            string strajaxpb = TabDialog.SaveButtonPostbackReference();
            // Emits the save button's postback script, so the dialog posts back and the list is
            // reloaded.
            jscript.Script(Page, strajaxpb);
        }

        /// <summary>
        /// Refreshes the content of this tab
        /// </summary>
        private void DeleteOpps()
        {
            // No deletion happens here. The method only reloads the grid, so rows removed
            // elsewhere disappear from the list.
            this.RefreshContent();
        }

        private void DeleteOpp(string sOppKey)
        {
            try
            {
                // An empty key is skipped, a null key is passed on to Delete, and any exception
                // from Delete is caught here, so the caller gets no sign of failure.
                if (sOppKey != "")
                    this.oppAccess.Delete(sOppKey);
            }
            catch (Exception) { }
        }
    }
}
