/*
 * Renders the administrator's user-defined-field tree and item list as ASP.NET TreeView nodes.
 * PopulateUdfTreeBranch walks a flat setup list recursively by parent folder key. It gives each
 * node a value made of a type prefix from GetFieldTypePrefix, "@" and the key, and HTML text built
 * by MakeUdfTableNode from icon, type and requester cells. LoadUDFItemList reads one table or
 * yes/no field for the client named in session, keeps its root node list in session and fills
 * UdfItemTreeView with the field's items. The current selection path and the logged-in user's
 * rights decide which of the two mirrored button rows are enabled.
 */
using System;
using System.Web.UI;
using Valraria;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Valraria.Web.UI;
using System.Collections;
using System.Data;

public partial class Content_UDFs : MaxAdminContentPage
{
    /// <summary>
    /// Sets every UDF toolbar button and its "2" twin to one shared state, so both button rows
    /// always agree.
    /// </summary>
    private void MakeSureButtonsAreDisabled()
    {
        // Enabled only when a path is selected and it is not a two-character prefix plus "@" with
        // no key after it; e.g. "FO@" gives false, "TA@42" gives true, and an empty path gives
        // false.
        bool buttonState = (CurrentSelectedTreeNodeValuePath.Value.Length > 0)
                            && (CurrentSelectedTreeNodeValuePath.Value.Length != 3 || !CurrentSelectedTreeNodeValuePath.Value.EndsWith("@"));

        SaveAsButton.Enabled = buttonState;
        DeleteUdfButton.Enabled = buttonState;
        MoveToButton.Enabled = buttonState;
        MoveUpButton.Enabled = buttonState;
        MoveDownButton.Enabled = buttonState;
        AddTableButton.Enabled = buttonState;
        AddYesNoButton.Enabled = buttonState;
        AddDateButton.Enabled = buttonState;
        AddAlphanumericButton.Enabled = buttonState;
        AddFormulaButton.Enabled = buttonState;
        AddNumericButton.Enabled = buttonState;
        AddFolderButton.Enabled = buttonState;

        SaveAsButton2.Enabled = buttonState;
        DeleteUdfButton2.Enabled = buttonState;
        MoveToButton2.Enabled = buttonState;
        MoveUpButton2.Enabled = buttonState;
        MoveDownButton2.Enabled = buttonState;
        AddTableButton2.Enabled = buttonState;
        AddYesNoButton2.Enabled = buttonState;
        AddDateButton2.Enabled = buttonState;
        AddAlphanumericButton2.Enabled = buttonState;
        AddFormulaButton2.Enabled = buttonState;
        AddNumericButton2.Enabled = buttonState;
        AddFolderButton2.Enabled = buttonState;
    }

    /// <summary>
    /// Builds the HTML used as a tree node's Text: a fixed-layout one-row table holding the icon
    /// and name, then the type and requester cells, greyed when the field is inactive. The table id
    /// and click handler both embed treeNode.Value, so the node's Value must be set before this is
    /// called.
    /// </summary>
    private static string MakeUdfTableNode(
                Valraria.Data.UserAccess ua,
                Valraria.Data.UdfSetup setup, 
                TreeNode treeNode, 
                int level, 
                bool clickable,
                string requestedBy,
                string encodedName)
    {
        // The name column narrows by 25px per nesting level so deeper rows stay aligned; level 2
        // gives 240 - 50 = 190px.
        int maxWidth = 240;                                                                     // 20 chars at max 12px each
        int incPerLevel = 25;
        if (level * incPerLevel < maxWidth)
        {
            maxWidth -= (level * incPerLevel);
        }
        else
        {
            // From level 10 on (10 * 25 = 250, not below 240) the width drops to this floor
            // instead of going negative; level 9 still gets 240 - 225 = 15px.
            maxWidth = 5;                                                                       // 1 char
        }

        string tableHtml = "";
        string color = (setup.Inactive.Value) ? ("#808080") : ("black");
        string extraAttr = "";

        // Clickable rows send clicks on the type and requester spans to the enclosing anchor's
        // href through extraAttr; non-clickable rows leave extraAttr empty, so only the
        // table-level handler reacts.
        if (clickable == true)
        {
            extraAttr = String.Format(" onclick='eval($(this).closest(\"a\").attr(\"href\"));return false;'");

            // Placeholders: {0} name column width, {1} icon tag, {2} encoded name, {3} type cell,
            // {4} requester cell, {5} text colour.
            tableHtml = "<table width='55%' height='100%' id='" + treeNode.Value +
                "' style='table-layout:fixed;cursor:arrow;vertical-align:text-bottom;color:{5}' onclick='if (selectTreeViewTableNode) selectTreeViewTableNode(this,\"" + treeNode.Value + "\"); return false;'>" +
                "<tr>" +
                    "<td style='width:{0}px;overflow:hidden;cursor:pointer;'><span onclick=" + 
                        "\'eval($(this).closest(\"a\").attr(\"href\"));return false;\'>{1}&nbsp;" + 
                        "<span style=\"text-decoration:underline;white-space:nowrap;\">{2}</span>" + 
                        "</span></td>{3}{4}" +
                "</tr>" +
                "</table>";

            tableHtml = String.Format(tableHtml,
                    maxWidth.ToString(),
                    GetImageTag(setup),
                    encodedName,
                    GetTypeCell(setup, extraAttr),
                    GetRequestedByCell(requestedBy, extraAttr),
                    color);
        }
        else
        {
            // Same layout without the 55% width, the underline on the name, or the return false on
            // the table handler.
            tableHtml = "<table id='" + treeNode.Value +
                "' style='table-layout:fixed;cursor:arrow;vertical-align:text-bottom;color:{5}' onclick='if (selectTreeViewTableNode) selectTreeViewTableNode(this,\"" + treeNode.Value + "\");'>" +
                "<tr>" +
                    "<td style='width:{0}px;overflow:hidden;cursor:pointer;'><span style='white-space:nowrap;'>{1}&nbsp;<span>{2}</span></span></td>{3}{4}" +
                "</tr>" +
                "</table>";

            tableHtml = String.Format(tableHtml,
                    maxWidth.ToString(),
                    GetImageTag(setup),
                    encodedName,
                    GetTypeCell(setup, extraAttr),
                    GetRequestedByCell(requestedBy, extraAttr),
                    color);
        }
        return tableHtml;
    }

    /// <summary>
    /// Picks the icon file from the setup's exact runtime type, since GetType().Equals does not
    /// match subclasses, and all three formula types share one icon. A mandatory numeric field
    /// yields ICO_UDF_numeric_mandatory_16.gif.
    /// </summary>
    private static string GetImageTag(Valraria.Data.UdfSetup setup)
    {
        string img = "";
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumeric))) { img = "alphanumeric"; }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumeric))) { img = "numeric"; }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDate))) { img = "date"; }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupTable))) { img = "table"; }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupYesNoTable))) { img = "yesno"; }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder))) { img = "folder"; }
        else if ( setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumericFormula))
               || setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumericFormula))
               || setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDateFormula))) { img = "formula"; }

        // Folders never receive the mandatory suffix, whatever their Mandatory flag holds.
        if (setup.Mandatory.Value && !setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)))
        {
            img += "_mandatory";
        }

        return "<img border=0 src=\"../images/Content/UDFs/ICO_UDF_" + img + "_16.gif\" />";
    }

    /// <summary>
    /// Inserts requestedBy into the markup as given; PopulateUdfTreeBranch HTML-encodes the
    /// friendly name before passing it here.
    /// </summary>
    private static string GetRequestedByCell(string requestedBy, string clickAttribute)
    {
        return "<td style='width:200px;overflow:hidden;cursor:pointer;'>" +
                    "<span style='text-decoration:underline;white-space:nowrap;'" + clickAttribute + ">" + 
                    requestedBy +
                    "</span>" +
                "</td>";
    }

    /// <summary>
    /// Maps the exact setup type to a display label in the same order as GetImageTag. An
    /// alphanumeric field shows "Alpha-Encrypted" when its Encrypted flag is set.
    /// </summary>
    private static string GetTypeCell(Valraria.Data.UdfSetup setup, string clickAttribute)
    {
        string text = "";
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumeric)))
        {
            text = (((Valraria.Data.UdfSetupAlphanumeric)setup).Encrypted.Value) ? ("Alpha-Encrypted") : ("Alphanumeric");
        }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumeric))) { text = "Numeric"; }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDate))) { text = "Date"; }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupTable))) { text = "Table"; }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupYesNoTable))) { text = "Yes/No"; }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder))) { text = "Folder"; }
        else if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumericFormula))
                || setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumericFormula))
                || setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDateFormula))) { text = "Formula"; }

        return "<td style='width:200px;overflow:hidden;cursor:pointer;'>" +
                    "<span style='text-decoration:underline;white-space:nowrap;'" + clickAttribute + ">" +
                    text +
                    "</span>" +
                "</td>";
    }

    /// <summary>
    /// Loads the item list with no item pre-checked.
    /// </summary>
    private void LoadUDFItemList(string udfKey)
    {
        LoadUDFItemList(udfKey, "");
    }

    /// <summary>
    /// Switches to the item view for one table or yes/no field and rebuilds UdfItemTreeView as a
    /// single root whose children are the sorted items. Items whose keys appear in selectedKeyList
    /// are checked.
    /// </summary>
    private void LoadUDFItemList(string udfKey, string selectedKeyList)
    {
        UDFsMultiView.SetActiveView(UDFView);

        Valraria.Data.UdfAccess ma = CreateUdfAccess();
        // Session["loginString"] must be present; this user's rights set the delete and insert
        // controls below.
        Valraria.Data.User loggedInUser = ma.GetLoggedInUser(Session["loginString"].ToString());

        DeleteUdfItemButton.Enabled = loggedInUser.Rights.SetupUdfDelete.Value;
        DeleteUdfItemButton2.Enabled = loggedInUser.Rights.SetupUdfDelete.Value;

        UdfItemTreeView.RootNodeStyle.CssClass = "rootnode";
        UdfItemTreeView.NodeStyle.CssClass = "itemnode";

        Valraria.Data.UdfSetupList udfSetupList = null;
        // Session["UdfClient"] picks which record type's UDF setup to read; every branch reads by
        // the key converted with MakeKEY.
        switch (Session["UdfClient"].ToString())
        {
            case "AB":
                udfSetupList = ma.ReadAbEntryUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfKey), true);
                break;
            case "OPP":
                udfSetupList = ma.ReadOpportunityUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfKey), true);
                break;
            case "CS":
                udfSetupList = ma.ReadCSCaseUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfKey), true);
                break;
            case "CAM":
                udfSetupList = ma.ReadCampaignUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfKey), true);
                break;
            case "USER":
                udfSetupList = ma.ReadUserUdfSetupList(Valraria.Data.MxSearchString.MakeKEY(udfKey), true);
                break;
        }

        bool isYesNoTable = false;
        Valraria.Data.UdfSetupTableItemList itemList = null;
        // The first entry of the list is taken as the field itself; anything that is not a yes/no
        // table is cast to UdfSetupTable.
        if (udfSetupList[0].GetType().Equals(typeof(Valraria.Data.UdfSetupYesNoTable)))
        {
            Valraria.Data.UdfSetupYesNoTable yesNoTable = (Valraria.Data.UdfSetupYesNoTable)udfSetupList[0];
            PutCurrentUdfSetupInSession(yesNoTable);
            itemList = SortUdfSetupItemList(yesNoTable.Items);
            isYesNoTable = true;

            // Yes/no items are never deletable, whatever delete right was applied above.
            DeleteUdfItemButton.Enabled = false;
            DeleteUdfItemButton2.Enabled = false;
        }
        else
        {
            Valraria.Data.UdfSetupTable udfSetupTable = (Valraria.Data.UdfSetupTable)udfSetupList[0];
            PutCurrentUdfSetupInSession(udfSetupTable);
            itemList = SortUdfSetupItemList(udfSetupTable.Items);
        }

        // Without full access, reordering and deleting items are turned off in both button rows,
        // overriding the right-based settings made earlier.
        if (!CheckFullAccess())
        {
            MoveUpUdfItemButton.Enabled = false;
            MoveDownUdfItemButton.Enabled = false;
            DeleteUdfItemButton.Enabled = false;

            MoveUpUdfItemButton2.Enabled = false;
            MoveDownUdfItemButton2.Enabled = false;
            DeleteUdfItemButton2.Enabled = false;
        }

        UdfItemTreeView.Nodes.Clear();
        ArrayList rootNodes = new ArrayList(1);

        // The list goes into session before the root is added, and that same object is filled
        // afterwards, so session holds the finished root.
        Session[UdfItemSessionVarID] = rootNodes;

        Content_UDFs.RootNode rootNode = null;

        // The root caption depends on the type of the setup held in Session["UdfSetupEdit"].
        if (Session["UdfSetupEdit"].GetType().Equals(typeof(Valraria.Data.UdfSetupYesNoTable)))
            rootNode = new Content_UDFs.RootNode(m_StrResMgr.GetString(-1, "GEN_UDF_YESNO_ITEMS"), "", itemList);
        else
            rootNode = new Content_UDFs.RootNode(m_StrResMgr.GetString(-1, "GEN_UDF_TABLE_ITEMS"), "", itemList);

        rootNodes.Add(rootNode);

        // add the node to add a new value if this is not a yes/no table
        if (!isYesNoTable && loggedInUser.Rights.SetupUdfInsert.Value && CheckFullAccess())
        {
            // The "add new value" entry carries the reserved value "ITEM@INSERT" and no checkbox,
            // and it is added before the items so it sits first.
            TreeNode newValueNode = new TreeNode();
            newValueNode.Text = "<span class=NewItemLink>&lt;&lt; " + m_StrResMgr.GetString(-1, "GEN_TXT_ADD_NEW_VALUE") + "... &gt;&gt;</span>";
            newValueNode.ShowCheckBox = false;
            newValueNode.Value = "ITEM@INSERT";
            newValueNode.ToolTip = m_StrResMgr.GetString(-1, "GEN_TXT_ADD") + " " + m_StrResMgr.GetString(-1, "GEN_UDF_NEW_VALUE");
            newValueNode.SelectAction = TreeNodeSelectAction.Select;
            ((RootNode)rootNodes[0]).Node.ChildNodes.Add(newValueNode);
        }

        foreach (RootNode node in rootNodes)
        {
            // Each item node gets "ITEM@" plus its key and a checkbox; the name is HTML-encoded
            // once and then used as both text and tooltip.
            foreach (Valraria.Data.UdfSetupTableItem item in itemList)
            {
                TreeNode newValueNode = new TreeNode();
                String itemName = item.Name.Value;

                // In case we are displaying UdfSetupYesNoTable, also display the default.
                if (isYesNoTable && (1 == item.Default.Value))
                {
                    itemName += " (" + m_StrResMgr.GetString(-1, "GEN_UDFITEM_DEFAULT_INDICATOR") + ")";
                }

                itemName = Server.HtmlEncode(itemName);

                newValueNode.Text = itemName;
                newValueNode.ShowCheckBox = true;
                newValueNode.Value = "ITEM@" + item.Key;
                newValueNode.ToolTip = itemName;
                newValueNode.SelectAction = TreeNodeSelectAction.Select;
                // Replaces the Text set above, wrapping inactive items in grey.
                newValueNode.Text = item.IsInactive.Value ? string.Format("<font color='#808080'>{0}</font>", itemName) : itemName;

                // A node is checked when its key occurs anywhere in selectedKeyList, tested with
                // string Contains; an empty list checks nothing.
                if (selectedKeyList.Length > 0 && selectedKeyList.Contains(item.Key))
                {
                    newValueNode.Checked = true;
                }

                node.Node.ChildNodes.Add(newValueNode);
            }
            node.Node.Expanded = true;
            UdfItemTreeView.Nodes.Add(node.Node);
        }
        
        // The breadcrumb sub-title is written only after the tree has been rebuilt.
        WriteSubTitleBreadCrumb();
    }

    /// <summary>
    /// Returns the two-letter code placed before "@" in tree node values: AL, NU, DA, TA, YN, CA
    /// for any formula type, and FO for folders. An unmatched type gives "", so the value becomes
    /// "@" plus the key. The tests are separate ifs, but exact type matching lets at most one of
    /// them hit.
    /// </summary>
    private string GetFieldTypePrefix(Valraria.Data.UdfSetup setup)
    {
        string prefix = "";
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumeric))) { prefix = "AL"; }
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumeric))) { prefix = "NU"; }
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDate))) { prefix = "DA"; }
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupTable))) { prefix = "TA"; }
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupYesNoTable))) { prefix = "YN"; }
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupAlphanumericFormula)) || 
            setup.GetType().Equals(typeof(Valraria.Data.UdfSetupNumericFormula)) ||
            setup.GetType().Equals(typeof(Valraria.Data.UdfSetupDateFormula))) { prefix = "CA"; }
        if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder))) { prefix = "FO"; }
        return prefix;
    }

    /// <summary>
    /// Adds to node every setup whose ParentFolder equals folderKey and recurses into folders with
    /// level + 1, which turns the flat list into a nested tree. Each call scans the whole list, so
    /// children come out in list order.
    /// </summary>
    private void PopulateUdfTreeBranch(
        Valraria.Data.UserAccess ua, 
        Valraria.Data.UdfSetupList setupList,
        string folderKey,           // this is the Key of the Root/Folder in question
        TreeNode node,                    // this is the target node to populate
        int level,
        bool clickable)
    {
        string requestedBy = "";
        TreeNode branchNode;
        foreach (Valraria.Data.UdfSetup setup in setupList)
        {
            // Setups under other folders are skipped here and picked up by the recursive call made
            // for their own folder.
            if (folderKey.CompareTo(setup.ParentFolder.Value) == 0)
            {
                // The requester key is turned into a friendly name and encoded here, because
                // GetRequestedByCell emits it as given.
                requestedBy = Server.HtmlEncode(ua.GetUsersFriendlyNameByKey(setup.RequestedBy.ToString()));
                branchNode = new TreeNode();
                // Value must be set before MakeUdfTableNode, which embeds it in the table id and
                // click handler.
                branchNode.Value = GetFieldTypePrefix(setup) + "@" + setup.Key;
                branchNode.Text = MakeUdfTableNode(ua, setup, branchNode, level, clickable, requestedBy, Server.HtmlEncode(setup.Name.Value));
                branchNode.ShowCheckBox = false;
                branchNode.ToolTip = setup.Name.Value;
                branchNode.SelectAction = TreeNodeSelectAction.Select;

                // When this node matches the stored selected path, its parent node is expanded so
                // the selection stays visible after a rebuild.
                if (CurrentSelectedTreeNodeValuePath.Value == branchNode.Value)
                {
                    node.Expand();
                    ExpandParentFolders(branchNode);
                }

                // The node is attached before recursing, so its descendants are added under a node
                // that is already in the tree.
                node.ChildNodes.Add(branchNode);
                if (setup.GetType().Equals(typeof(Valraria.Data.UdfSetupFolder)))
                {
                    int newLevel = level + 1;
                    PopulateUdfTreeBranch(ua, setupList, setup.Key, branchNode, newLevel, clickable);
                }

                // Select the node if is a newly created node.
                if (Session["NewlyInsertedUDFKey"] != null)
                {
                    // A newly inserted key matches exactly or as a substring of the session value.
                    // On the first match the node value is recorded in NewlyCreatedNodeValue and
                    // the session entry is set to "", so later nodes compare against an empty
                    // string.
                    if (setup.Key == Session["NewlyInsertedUDFKey"].ToString() ||
                        Session["NewlyInsertedUDFKey"].ToString().IndexOf(setup.Key) >= 0)
                    {
                        ExpandParentFolders(branchNode);
                        NewlyCreatedNodeValue.Value = branchNode.Value;
                        Session["NewlyInsertedUDFKey"] = "";
                    }
                }
            }
        }
    }
}
