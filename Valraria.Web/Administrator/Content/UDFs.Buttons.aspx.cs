/*
 * Handles the button clicks of the administrator page that manages user-defined fields (UDFs) and
 * their list items, plus the alphanumeric submit and formula return-type handlers. Most handlers
 * first call CheckSession, then read the selected tree node's value path from
 * CurrentSelectedTreeNodeValuePath, split it at '@' into a type code and a setup key, and act
 * through a UdfAccess object from CreateUdfAccess. Deletes take two clicks: the first swaps both
 * button MultiViews to a confirmation view and disables the tree, and the Yes or No handler
 * restores the button views and re-enables the tree, with Yes also deleting and reloading the
 * list. Item deletion carries the checked item values between those two postbacks in view state,
 * while the UDF being edited is held in session.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Data;
using Valraria.Web.UI;




public partial class Content_UDFs : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{

    #region Buttons onclick handlers
    /// <summary>
    /// Shows the delete confirmation for the selected tree node without deleting anything; the
    /// actual delete happens in DeleteUdfYesButton_OnClick, which reads the same value path again.
    /// The label text is built in layers, each able to replace the last: the standard message, then
    /// the in-use-by-formulas message, then the system-field message, which also hides Yes.
    /// </summary>
    protected void DeleteUdfButton_OnClick(object sender, EventArgs e)
    {
        // Throws SessionExpiredException before any Session value is read below.
        CheckSession();
        string[] parts;
        string UdfFor, ClientTypeString, DBEntryTableKey, CurrentTreeNodeKey;

        string CurrentTreeNodes = CurrentSelectedTreeNodeValuePath.Value;

        // An empty path means nothing is selected, so the else branch shows a notice with Cancel
        // only and leaves the tree enabled.
        if (0 < CurrentTreeNodes.Length)
        {
            parts = CurrentTreeNodes.Split('@');
            // The first part is the two-letter type code; for "AL@42" it is "AL" and the key is
            // "42".
            UdfFor = parts[0];


            ClientTypeString = "";
            DBEntryTableKey = "";

            // The session's client code picks both the display text for the messages and the
            // entry-table key for the formula-use check; "USER" sets only the text and leaves
            // DBEntryTableKey empty, and an unknown code leaves both empty.
            if (this.Session["UdfClient"].ToString().CompareTo("AB") == 0)
            {
                ClientTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_AB");
                DBEntryTableKey = new AbEntry().Key;
            }
            else if (this.Session["UdfClient"].ToString().CompareTo("OPP") == 0)
            {
                ClientTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_OPP");
                DBEntryTableKey = new Opportunity().Key;
            }
            else if (this.Session["UdfClient"].ToString().CompareTo("CS") == 0)
            {
                ClientTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_CS_CASE");
                DBEntryTableKey = new CSCase().Key;
            }
            else if (this.Session["UdfClient"].ToString().CompareTo("CAM") == 0)
            {
                ClientTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_CAMP");
                DBEntryTableKey = new AutomatedCampaign().Key;
            }
            else if (this.Session["UdfClient"].ToString().CompareTo("USER") == 0)
            {
                ClientTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_USER");
            }

            // Ensure that the "Yes" and "No" buttons are, by default, visible and, respectively, the "Yes" and "No".
            // Only when the UDF in focus is a system field should the "Yes" button be hidden and the "No" button be titled
            // "Cancel". See below.
            DeleteUdfYesButton.Visible = true;
            // Every setting is made on both the first and the "2" copy of each control so the two
            // button rows always match.
            DeleteUdfYesButton2.Visible = true;
            DeleteUdfNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
            DeleteUdfNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_NO");
            DeleteUdfNoButton.ImageUrl = "~/images/Buttons/btnNo.gif";
            DeleteUdfNoButton2.ImageUrl = "~/images/Buttons/btnNo.gif";

            // A folder ("FO") gets the delete-all message and skips the setup lookup, so parts[1]
            // is never read for folders.
            if (UdfFor.CompareTo("FO") == 0)
            {
                DeleteUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_DEL_ALL_CONFIRMATION"), ClientTypeString);
            }
            else
            {
                // The resource text holds an HTML-encoded break, which is turned into a real <br
                // /> before the client type is formatted in.
                DeleteUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_DEL_CONFIRMATION").Replace("&lt;br/&gt;","<br />"), ClientTypeString);
                // CurrentSelectedTreeNodeValuePath is of the form <UdfFor>@<UdfEntryTableKey>

                string UdfSetupKey;

                UdfSetupKey = parts[1];

                try
                {
                    // A field that no longer exists (ReadUdfSetup gives null) or a formula check that
                    // throws ArgumentOutOfRangeException returns before switching to the confirmation
                    // view, so the page stays as it was.
                    UdfSetup TheUdfSetup = ReadUdfSetup(UdfSetupKey);
                    if (TheUdfSetup == null)
                        return;
                    UdfAccess mxUdf = CreateUdfAccess();

                    // Check to see if this field is currently in use by any formulas.
                    // Add that information to the standard warning about deleting a field.
                    if (mxUdf.IsFieldInUseByFormulas(TheUdfSetup.Key, DBEntryTableKey))
                    {

                        DeleteUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_IN_FORMULA_DEL_CONFIRMATION").Replace("&lt;br/&gt;", "<br />"), ClientTypeString);
                    }

                    // The node is searched by its full value path, the same string stored in the
                    // hidden field.
                    TreeNode CurrentTreeNode = FindNodeByValue(UdfTreeView.Nodes, CurrentTreeNodes);

                    if (CurrentTreeNode != null)
                    {
                        // Expanding the parent keeps the selected field visible in the tree while
                        // the confirmation is shown.
                        CurrentTreeNode.Parent.Expand();
                    }

                    if (!TheUdfSetup.Deletable)  // isSystemUdf
                    {
                        DeleteUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_DEL_SYSTEM_FIELD").Replace("&lt;br/&gt;", "<br />"), ClientTypeString);
                        DeleteUdfYesButton.Visible = false;
                        DeleteUdfYesButton2.Visible = false;
                        DeleteUdfNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
                        DeleteUdfNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
                        DeleteUdfNoButton.ImageUrl = "~/images/Buttons/btnCancel.gif";
                        DeleteUdfNoButton2.ImageUrl = "~/images/Buttons/btnCancel.gif";
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                    return;
                }

            }
            
            // Reached for folders and for deletable or system fields alike; the second label
            // copies whatever text the branches above chose.
            DeleteUdfConfirmLabel2.Text = DeleteUdfConfirmLabel.Text;
            UdfButtonsMultiView.SetActiveView(DeleteUdfConfirmView);
            UdfButtonsMultiView2.SetActiveView(DeleteUdfConfirmView2);
            // The tree is locked so the selection cannot change between this click and the Yes or
            // No click.
            EnableUdfTreeView(false);
        }
        else
        {
            // No-selection case: only a Cancel button is offered, and the tree is not disabled
            // because no confirmation is pending.
            DeleteUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_UDF_DEL_NO_FIELD_SELECTED"));
            DeleteUdfConfirmLabel2.Text = DeleteUdfConfirmLabel.Text;
            DeleteUdfYesButton.Visible = false;
            DeleteUdfYesButton2.Visible = false;
            DeleteUdfNoButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            DeleteUdfNoButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            DeleteUdfNoButton.ImageUrl = "~/images/Buttons/btnCancel.gif";
            DeleteUdfNoButton2.ImageUrl = "~/images/Buttons/btnCancel.gif";
            UdfButtonsMultiView.SetActiveView(DeleteUdfConfirmView);
            UdfButtonsMultiView2.SetActiveView(DeleteUdfConfirmView2);
        }
    }

    /// <summary>
    /// Depth-first search that returns the first node, in pre-order, whose Value equals the given
    /// path, or null when no node in the whole subtree matches.
    /// </summary>
    private TreeNode FindNodeByValue(TreeNodeCollection Nodes, string value)
    {
        foreach (TreeNode nd in Nodes)
        {
            if (nd.Value == value)
            {
                return nd;
            }
            else
            {
                if (nd.ChildNodes.Count > 0)
                {
                    // A match found in a child subtree ends the search; a null result lets the
                    // loop go on to the next sibling.
                    TreeNode RecurTreeNode = FindNodeByValue(nd.ChildNodes, value);

                    if (RecurTreeNode != null)
                    {
                        return RecurTreeNode;
                    }
                }
            }

        }

        return null;
    }

    /// <summary>
    /// Sets the server control and mirrors the state in the UdfTreeViewEnabledFlag field as "1" or
    /// "0", so the state travels with the page.
    /// </summary>
    private void EnableUdfTreeView(bool bEnable)
    {
        UdfTreeView.Enabled = bEnable;
        UdfTreeViewEnabledFlag.Value = (bEnable ? "1" : "0");
    }

    /// <summary>
    /// Runs only after DeleteUdfButton_OnClick has shown the confirmation; it deletes by the key in
    /// the second part of the same value path.
    /// </summary>
    protected void DeleteUdfYesButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        UdfAccess mxUdf = CreateUdfAccess();

        string CurrentTreeNodes = CurrentSelectedTreeNodeValuePath.Value;

        if (0 < CurrentTreeNodes.Length)
        {
            string[] parts;
            string UdfSetupKey;

            parts = CurrentTreeNodes.Split('@');

            UdfSetupKey = parts[1];

            mxUdf.UdfSetupDelete(UdfSetupKey);
            // Clearing the path means later button clicks see no selection rather than the deleted
            // field.
            CurrentSelectedTreeNodeValuePath.Value = "";
        }

        UdfButtonsMultiView.SetActiveView(UdfButtonView);
        UdfButtonsMultiView2.SetActiveView(UdfButtonView2);
        EnableUdfTreeView(true);
        // The list is reloaded with "UDF" plus the session client code, for example "UDFAB" for
        // the "AB" client.
        LoadUDFList("UDF" + this.Session["UdfClient"].ToString());
    }

    /// <summary>
    /// Cancels the pending field delete: only the button views and the tree state are restored, and
    /// the selection is kept.
    /// </summary>
    protected void DeleteUdfNoButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        UdfButtonsMultiView.SetActiveView(UdfButtonView);
        UdfButtonsMultiView2.SetActiveView(UdfButtonView2);
        EnableUdfTreeView(true);
    }
	
	// Store the nodes in a string
    private ArrayList CheckedNodes
    {
        get
        {
            string nodeIds = this.ViewState["!_CheckedNodes"] as string;
            
            if (nodeIds == null || nodeIds == string.Empty)
            {
                return new ArrayList();
            }

            ArrayList nodeArray = new ArrayList();
            string[] nodes = nodeIds.Split('|');

            foreach (string s in nodes)
            {
                nodeArray.Add(s);
            }

            return nodeArray;
        }

        set
        {
            string nodeIds = string.Empty;

            foreach (string node in value)
            {
                if (nodeIds.Length > 0)
                {
                    nodeIds += '|' + node;
                }
                else
                {
                    nodeIds = node;
                }
            }

            this.ViewState["!_CheckedNodes"] = nodeIds;
        }
    }

    /// <summary>
    /// Copies the Value of every checked node into the CheckedNodes property; when nothing is
    /// checked, the previously stored value is left unchanged.
    /// </summary>
    private void StoreCheckedNodes(TreeView treeView)
    {
        ArrayList storedNodes = new ArrayList();
        storedNodes.Clear();

        if (treeView.CheckedNodes.Count > 0)
        {
            foreach (TreeNode nd in treeView.CheckedNodes)
            {
                storedNodes.Add(nd.Value);
            }

            CheckedNodes = storedNodes;
        }
    }

    /// <summary>
    /// First step of item deletion: the checked item values are saved to view state here because
    /// the tree is then disabled, and the Yes handler works from the saved list rather than from
    /// the tree.
    /// </summary>
    protected void DeleteUdfItemButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();

        // With nothing checked the click has no effect and no message is shown.
        if (UdfItemTreeView.CheckedNodes.Count > 0)
        {
            StoreCheckedNodes(UdfItemTreeView);

            //
            // Since the 'UdfItemUdfFor' session-scope variable isn't set (instead is the 'UdfClient' variable used), make some slight
            // adjustments to get the correct test message.
            //
            string ClientTypeString;

            ClientTypeString = "";
            if (this.Session["UdfClient"].ToString().CompareTo("AB") == 0)
            {
                ClientTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_AB");
            }
            else if (this.Session["UdfClient"].ToString().CompareTo("OPP") == 0)
            {
                ClientTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_OPP");
            }
            else if (this.Session["UdfClient"].ToString().CompareTo("CS") == 0)
            {
                ClientTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_CS_CASE");
            }
            else if (this.Session["UdfClient"].ToString().CompareTo("CAM") == 0)
            {
                ClientTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_CAMP");
            }
            else if (this.Session["UdfClient"].ToString().CompareTo("USER") == 0)
            {
                ClientTypeString = m_StrResMgr.GetString(-1, "GEN_TXT_USER");
            }

            // The message is built from the session's client code, the same mapping
            // DeleteUdfButton_OnClick uses.
            DeleteUdfItemConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_UDF_ITEM_DEL_CONFIRMATION"), ClientTypeString);

            DeleteUdfItemConfirmLabel2.Text = DeleteUdfItemConfirmLabel.Text;
            UdfItemButtonsMultiView.SetActiveView(DeleteUdfItemConfirmView);
            UdfItemButtonsMultiView2.SetActiveView(DeleteUdfItemConfirmView2);
            UdfItemTreeView.Enabled = false;
        }
    }

    /// <summary>
    /// A missing "maxAb" session entry is taken as an expired session; the exception stops the
    /// calling handler before it touches any other session value.
    /// </summary>
    private void CheckSession()
    {
        if (this.Session["maxAb"] == null)
        {
            throw new Valraria.Administrator.SessionExpiredException();
        }
    }

    /// <summary>
    /// Leaves the item panel: hides every panel, shows the main UDF panel again, resets the field
    /// buttons and rewrites the breadcrumb.
    /// </summary>
    protected void CancelUdfItemButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        ClearValidators();
        HideAllPanels();
        MainUdfPanel.Visible = true;
        UdfButtonsMultiView.SetActiveView(UdfButtonView);
        UdfButtonsMultiView2.SetActiveView(UdfButtonView2);
        WriteSubTitleBreadCrumb();
    }

    /// <summary>
    /// Second step of item deletion: each saved value has the form "&lt;type&gt;@&lt;itemKey&gt;",
    /// and only the item key is passed to the delete call.
    /// </summary>
    protected void DeleteUdfItemYesButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        UdfAccess mxUdf = CreateUdfAccess();

        ArrayList nodeArray = CheckedNodes;

        foreach (string nd in nodeArray)
        {
            string[] parts = nd.Split('@');
            string UdfItemKey = parts[1];   // UdfItemKey

            try
            {
                // A failure on one item is swallowed, so the remaining items are still attempted
                // and the page still returns to the item buttons.
                mxUdf.UdfSetupTableItemDelete(UdfItemKey);
            }
            catch
            {
            }
        }

        CheckedNodes.Clear();

        UdfItemButtonsMultiView.SetActiveView(UdfItemButtonView);
        UdfItemButtonsMultiView2.SetActiveView(UdfItemButtonView2);
        UdfItemTreeView.Enabled = true;
        // Reloads the items of the UDF held in session, the one whose items panel is open.
        LoadUDFItemList(GetCurrentUdfSetupFromSession().Key);
    }

    /// <summary>
    /// Cancels the pending item delete and re-enables the item tree; the stored checked values are
    /// not touched here.
    /// </summary>
    protected void DeleteUdfItemNoButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        UdfItemButtonsMultiView.SetActiveView(UdfItemButtonView);
        UdfItemButtonsMultiView2.SetActiveView(UdfItemButtonView2);
        UdfItemTreeView.Enabled = true;
    }
    /// <summary>
    /// The three move handlers require at least four characters in the path, so an empty path, or a
    /// short one such as "AL@", shows the no-field-selected notice instead.
    /// </summary>
    protected void MoveToButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        string CurrentTreeNodes = CurrentSelectedTreeNodeValuePath.Value;

        if (3 < CurrentTreeNodes.Length)
        {
            string[] parts;
            string UdfFor, UdfSetupKey;

            parts = CurrentTreeNodes.Split('@');
            UdfFor = parts[0];
            UdfSetupKey = parts[1];

            // Opens the editor in move mode ("MO") for the selected setup key instead of moving it
            // directly.
            StartEdit("MO", UdfSetupKey, false);  // "Move Options
        }
        else
        {
            ManipulateUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_UDF_MOVE_NO_FIELD_SELECTED"));
            ManipulateUdfConfirmLabel2.Text = ManipulateUdfConfirmLabel.Text;
            ManipulateUdfCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            ManipulateUdfCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            UdfButtonsMultiView.SetActiveView(ManipulateUdfConfirmView);
            UdfButtonsMultiView2.SetActiveView(ManipulateUdfConfirmView2);
        }
    }

    protected void MoveUpButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        string CurrentTreeNodes = CurrentSelectedTreeNodeValuePath.Value;

        if (3 < CurrentTreeNodes.Length)
        {
            string[] parts;
            string UdfSetupKey;

            parts = CurrentTreeNodes.Split('@');

            UdfSetupKey = parts[1];

            UdfAccess mxUdf = CreateUdfAccess();

            try
            {
                // An ArgumentOutOfRangeException from the move ends the handler without reloading,
                // so the list stays as it was.
                mxUdf.UdfSetupMoveUp(UdfSetupKey);
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }

            // Reloads using the page's content id, upper-cased, rather than the session client
            // code used after a delete.
            LoadUDFList(ContentID.ToUpper());
        }
        else
        {
            ManipulateUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_UDF_MOVE_NO_FIELD_SELECTED"));
            ManipulateUdfConfirmLabel2.Text = ManipulateUdfConfirmLabel.Text;
            ManipulateUdfCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            ManipulateUdfCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            UdfButtonsMultiView.SetActiveView(ManipulateUdfConfirmView);
            UdfButtonsMultiView2.SetActiveView(ManipulateUdfConfirmView2);
        }
    }

    protected void MoveDownButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        string CurrentTreeNodes = CurrentSelectedTreeNodeValuePath.Value;

        if (3 < CurrentTreeNodes.Length)
        {
            string[] parts;
            string UdfSetupKey;

            parts = CurrentTreeNodes.Split('@');

            UdfSetupKey = parts[1];

            UdfAccess mxUdf = CreateUdfAccess();

            try
            {
                mxUdf.UdfSetupMoveDown(UdfSetupKey);
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }

            LoadUDFList(ContentID.ToUpper());
        }
        else
        {
            ManipulateUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_UDF_MOVE_NO_FIELD_SELECTED"));
            ManipulateUdfConfirmLabel2.Text = ManipulateUdfConfirmLabel.Text;
            ManipulateUdfCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            ManipulateUdfCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            UdfButtonsMultiView.SetActiveView(ManipulateUdfConfirmView);
            UdfButtonsMultiView2.SetActiveView(ManipulateUdfConfirmView2);
        }
    }

    /// <summary>
    /// Closes the move or items notice and returns to the normal field buttons.
    /// </summary>
    protected void ManipulateUdfCancelButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        UdfButtonsMultiView.SetActiveView(UdfButtonView);
        UdfButtonsMultiView2.SetActiveView(UdfButtonView2);
        EnableUdfTreeView(true);
    }

    /// <summary>
    /// Moves each checked item up one place, in the order of CheckedNodes, and collects the moved
    /// keys as a comma list with a trailing comma, for example "7,9," for keys 7 and 9; the list is
    /// passed with the setup key when the items are reloaded.
    /// </summary>
    protected void MoveUpUdfItemButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        UdfAccess mxUdf = CreateUdfAccess();
        string keys = "";
        foreach (TreeNode t in UdfItemTreeView.CheckedNodes)
        {
            string[] parts = t.Value.Split('@');
            string key = parts[1];
            mxUdf.UdfSetupTableItemMoveUp(key);
            keys += key + ",";
        }
        LoadUDFItemList(GetCurrentUdfSetupFromSession().Key, keys);
    }

    protected void MoveDownUdfItemButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        UdfAccess mxUdf = CreateUdfAccess();
        string keys = "";
        // Walks the checked nodes from last to first, the reverse of the move-up handler, so the
        // keys string also comes out reversed, for example "9,7,".
        for (int i = UdfItemTreeView.CheckedNodes.Count - 1; i >= 0; i--)
        {
            TreeNode t = UdfItemTreeView.CheckedNodes[i];
            string[] parts = t.Value.Split('@');
            string key = parts[1];
            mxUdf.UdfSetupTableItemMoveDown(key);
            keys += key + ",";
        }
        LoadUDFItemList(GetCurrentUdfSetupFromSession().Key, keys);
    }

    /// <summary>
    /// The add handlers differ only in the type code passed to StartEdit: "FO", "AL", "CA", "NU",
    /// "DA", "TA" or "YN".
    /// </summary>
    protected void AddFolderButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        EnableDisableControlsForUserRights(true);
        StartEdit("FO", "INSERT", false);  // the parameter "Insert" is sent but is ignored
    }

    protected void AddAlphanumericButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        EnableDisableControlsForUserRights(true);
        StartEdit("AL", "INSERT", false);  // the parameter "Insert" is sent but is ignored
    }

    protected void AddFormulaButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        EnableDisableControlsForUserRights(true);
        StartEdit("CA", "INSERT", false);  // the parameter "Insert" is sent but is ignored
    }

    protected void AddNumericButton_OnClick(object sender, EventArgs e)
    {
        EnableDisableControlsForUserRights(true);
        StartEdit("NU", "INSERT", false);  // the parameter "Insert" is sent but is ignored
    }

    protected void AddDateButton_OnClick(object sender, EventArgs e)
    {
        EnableDisableControlsForUserRights(true);
        StartEdit("DA", "INSERT", false);  // the parameter "Insert" is sent but is ignored
    }

    protected void AddTableButton_OnClick(object sender, EventArgs e)
    {
        EnableDisableControlsForUserRights(true);
        StartEdit("TA", "INSERT", false);  // the parameter "Insert" is sent but is ignored
    }

    protected void AddYesNoButton_OnClick(object sender, EventArgs e)
    {
        EnableDisableControlsForUserRights(true);
        StartEdit("YN", "INSERT", false);  // the parameter "Insert" is sent but is ignored
    }

    /// <summary>
    /// Opens the item panel for the selected field.
    /// </summary>
    protected void ItemsButton_OnClick(object sender, EventArgs e)
    {
        CheckSession();
        string CurrentTreeNodes = CurrentSelectedTreeNodeValuePath.Value;

        if (0 < CurrentTreeNodes.Length)
        {
            string[] parts;
            string UdfFor, UdfSetupKey;

            parts = CurrentTreeNodes.Split('@');
            UdfFor = parts[0];
            UdfSetupKey = parts[1];

            // Only table ("TA") and yes/no ("YN") fields have items; for any other selected type
            // the click does nothing and shows no message.
            if ((parts[0].CompareTo("TA") == 0) || (parts[0].CompareTo("YN") == 0))
            {
                HideAllPanels();
                UdfItemPanel.Visible = true;
                LoadUDFItemList(UdfSetupKey);

                WriteSubTitleBreadCrumb();
            }
        }
        else
        {
            ManipulateUdfConfirmLabel.Text = string.Format(m_StrResMgr.GetString(-1, "GEN_UDF_ITEM_NO_FIELD_SELECTED"));
            ManipulateUdfConfirmLabel2.Text = ManipulateUdfConfirmLabel.Text;
            ManipulateUdfCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            ManipulateUdfCancelButton2.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
            UdfButtonsMultiView.SetActiveView(ManipulateUdfConfirmView);
            UdfButtonsMultiView2.SetActiveView(ManipulateUdfConfirmView2);
        }
    }

    /// <summary>
    /// Decides on the server what the add-field menu does on the client: a user with the
    /// SetupUdfInsert right gets a script that opens the drop-down menu, and any other user gets a
    /// script that only returns false.
    /// </summary>
    protected void AddFieldDDMenu_OnClick(object sender, System.EventArgs e)
    {
        CheckSession();

        string addMenuFieldScript = "";
        UdfAccess mxUdf = CreateUdfAccess();
        User loggedInUser = mxUdf.GetLoggedInUser(this.Session["loginString"].ToString());
        if (loggedInUser.Rights.SetupUdfInsert.Value)
        {
            addMenuFieldScript = "openddmenu(this, 'addFieldMenu');return false;";
        }
        else
        {
            addMenuFieldScript = "return false;";
        }
            // The script is registered under the key "openDDMenu", so registering it a second time
            // in the same request keeps only one copy.
            RegisterStartupScript("openDDMenu",
            Valraria.Employee.SessionVars.ScriptEnclose(addMenuFieldScript));
    }

    protected void AddFieldDDMenu2_OnClick(object sender, System.EventArgs e)
    {
    }

    #endregion

    #region Alphanumeric UDF

    /// <summary>
    /// Validates the alphanumeric form in a fixed order and stops at the first failure, moving
    /// focus to the offending control; the checks signal failure by returning true, except
    /// CheckForSelectedClientType, which returns true when a client type is chosen.
    /// </summary>
    protected void UdfAlphanumericSubmitButton_Click(object sender, EventArgs e)
    {
        UdfSetupAlphanumeric TheUdfSetup = (UdfSetupAlphanumeric)(this.GetCurrentUdfSetupFromSession());

        string ParentFolderKey = GetParentFolderKeyOfSelection();

        if (ValidateName(UdfAlphanumericName.Text, UdfAlphanumericDuplicateNameWarning))
        {
            UdfAlphanumericName.Focus();
            return;
        }

        if (CheckForDuplicateUdfNameInFolder(ParentFolderKey, UdfAlphanumericName.Text, TheUdfSetup.Key, UdfAlphanumericDuplicateNameWarning))
        {
            UdfAlphanumericName.Focus();
            return;
        }

        if (CheckForValueInRange(UdfAlphanumericMaximumCharacters.Text,
            TheUdfSetup.MaximumCharacters.MinimumValue, TheUdfSetup.MaximumCharacters.MaximumValue, UdfAlphanumericMaxCharsValidator))
        {
            UdfAlphanumericMaximumCharacters.Focus();
            return;
        }
        // The description is limited to 1024 characters.
        if (CheckForBelowMaxValue(UdfAlphanumericDescription.Text, 1024, UdfAlphanumericDescriptionLengthError))
        {
            UdfAlphanumericDescription.Focus();
            return;
        }
        // Only address-book fields need at least one of company, individual or contact checked.
        if (TheUdfSetup.ForAbEntry) // only test if AB type
        {
            if (!CheckForSelectedClientType(UdfAlphanumericAddedToCompany, UdfAlphanumericAddedToIndividual, UdfAlphanumericAddedToContact, UdfAlphanumericMustSelectClientType))
            {
                UdfAlphanumericAddedToCompany.Focus();
                return;
            }
        }

        TheUdfSetup.Name.Value = UdfAlphanumericName.Text;
        TheUdfSetup.RequestedBy.Value = UdfAlphanumericRequestedBy.Text;
        TheUdfSetup.Owner.Value = UdfAlphanumericOwner.Text;
        TheUdfSetup.ReadAccess.Value = UdfAlphanumericReadAccess.Text;
        TheUdfSetup.Mandatory.Value = UdfAlphanumericMandatory.Checked;
        // These restrictions are tested in the UdfSetup.Inactive property set's accessor, but it doesn't hurt to test again.
        TheUdfSetup.Inactive.Value = (UdfAlphanumericInactive.Checked && (UdfAlphanumericMandatory.Checked == false) ? true : false);  // Mandatory fields can't be Inactive
        TheUdfSetup.Encrypted.Value = UdfAlphanumericEncrypted.Checked;
        // Runs only after the range check on the same text above has passed.
        TheUdfSetup.MaximumCharacters.Value = int.Parse(UdfAlphanumericMaximumCharacters.Text);

        TheUdfSetup.ParentFolder.Value = ParentFolderKey;

        if (TheUdfSetup.ForAbEntry) // only set if AB type
        {
            TheUdfSetup.ToCompany = UdfAlphanumericAddedToCompany.Checked;
            TheUdfSetup.ToIndividual = UdfAlphanumericAddedToIndividual.Checked;
            TheUdfSetup.ToContact = UdfAlphanumericAddedToContact.Checked;
        }

        // The description is passed separately to WriteToDatabase rather than set on the setup
        // object.
        WriteToDatabase(TheUdfSetup, true, UdfAlphanumericDescription.Text);

        HideAllPanels();
        MainUdfPanel.Visible = true;
        ReloadUdfListFromAnActivePanel(false);


    }
    #endregion

    #region Formula UDF

    /// <summary>
    /// Changing the return type replaces the session's setup with a new formula object of that
    /// type, so the hidden edit attributes are shown or hidden to match.
    /// </summary>
    protected void UdfFormulaReturnType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The entity falls back to address book when none of the campaign, case, opportunity or
        // user flags is set on the previous setup.
        UdfSetupFor TheUdfSetupFor = UdfSetupFor.AbEntry;
        UdfSetup prevUdfSetup = GetCurrentUdfSetupFromSession();

        // I have to work out what the current formula type is from scratch without checking prevUdfSetup.IsFormula or .a property like it
        // since the previous formula type may have been changed. Not much of a problem since a formula object doesn't store any hidden
        // sizeable amount of attributes.
        if (prevUdfSetup.ForCampaign)
            TheUdfSetupFor = UdfSetupFor.Campaign;
        else if (prevUdfSetup.ForCSCase)
            TheUdfSetupFor = UdfSetupFor.CSCase;
        else if (prevUdfSetup.ForOpportunity)
            TheUdfSetupFor = UdfSetupFor.Opportunity;
        else if (prevUdfSetup.ForUser)
            TheUdfSetupFor = UdfSetupFor.User;

        // Only "A", "N" and "D" are handled; any other value leaves the previous setup in session,
        // and the attributes below are then shown for that setup.
        if (UdfFormulaReturnType.SelectedValue.CompareTo("A") == 0)
        {
            UdfSetupAlphanumericFormula TheUdfSetup = new UdfSetupAlphanumericFormula(TheUdfSetupFor);
            this.PutCurrentUdfSetupInSession(TheUdfSetup);
        }
        else if (UdfFormulaReturnType.SelectedValue.CompareTo("N") == 0)
        {
            UdfSetupNumericFormula TheUdfSetup = new UdfSetupNumericFormula(TheUdfSetupFor);
            this.PutCurrentUdfSetupInSession(TheUdfSetup);
        }
        else if (UdfFormulaReturnType.SelectedValue.CompareTo("D") == 0)
        {
            UdfSetupDateFormula TheUdfSetup = new UdfSetupDateFormula(TheUdfSetupFor);
            this.PutCurrentUdfSetupInSession(TheUdfSetup);
        }

        // Reads the setup back from session so the attribute rows follow the object just stored.
        EnableFormulaAttributes(this.GetCurrentUdfSetupFromSession());
    }

    /// <summary>
    /// Shows or hides the formula attribute rows by the setup's exact runtime type;
    /// GetType().Equals does not match subclasses, so a type derived from one of these formula
    /// classes shows neither the alphanumeric nor the numeric rows.
    /// </summary>
    private void EnableFormulaAttributes(UdfSetup setup)
    {
        bool bIsAlphanumericFormula = setup.GetType().Equals(typeof(UdfSetupAlphanumericFormula));
        bool bIsNumericFormula = setup.GetType().Equals(typeof(UdfSetupNumericFormula));

        FormulaAttrEncryptedRow.Visible = bIsAlphanumericFormula;
        // Inactive applies to every formula type; encryption and the second inactive row apply
        // only to alphanumeric formulas, and decimal places only to numeric ones.
        FormulaAttrInactiveRow.Visible = true; // This is always visible
        FormulaAttrInactive2Row.Visible = bIsAlphanumericFormula;
        // Hide altogether since not supported for formulas.
        FormulaAttrMaxCharsRow.Visible = false;
        FormulaAttrMaxChars2Row.Visible = false;

        FormulaAttrDecPlacesRow.Visible = bIsNumericFormula;
        FormulaAttrDecPlaces2Row.Visible = bIsNumericFormula;
        FormulaAttrInHotlistRow.Visible = false; // Hide for now (9.5).
        FormulaAttrAnnuallyRecurringEvent.Visible = false;
        FormulaAttrRetainYear.Visible = false;

        // An empty box, as on a new formula, gets "0" so the decimal places field never posts back
        // blank.
        if (UdfFormulaDecimalPlaces.Text.Length == 0)  // No edit text loaded
        {
            UdfFormulaDecimalPlaces.Text = "0";
        }

        SetupRetainYearEvents(UdfFormulaAnnuallyRecurringEvent, UdfFormulaRetainYear);
    }
    #endregion
}
