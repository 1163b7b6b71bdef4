using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Valraria.Administrator;
using Valraria.Data;

/// <summary>
/// Provides the logic for creating a page view of system preferences once a preference content has been loaded into a page by the
/// Preferences.aspx.cs code-behind class. Provides handling methods for processing additions and modifications to address book
/// categories such as types, sources, ratings, and industry.
/// </summary>
public partial class Content_Preferences : MaxAdminContentPage
{
    #region EventHandling

    /// <summary>
    /// Handles custom processing required for page initialization and loading for the Preferences page. Primarily handles
    /// the loading of particular preferences page views at runtime when invoked by the administrator.
    /// </summary>
    /// <param name="sender">Reference to the Preferences.aspx webform that has called the Page_Load methods. This is the
    ///                      parent of the user control</param>
    /// <param name="e">Argument variables to the Page_Load process</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        //**** Initiate session wrapper
        m_StrResMgr = (StrResourceMgr)(Session["StringResourceManager"]);

        //**** Register client script
        ClientScript.RegisterClientScriptBlock(GetType(), "registerCurrentSelectedTreeNodeValuePath",
            "var CurrentSelectedTreeNodeValuePath=\"" + CurrentSelectedTreeNodeValuePath.ClientID + "\";",
            true);

        //**** Instantiate objects
        CurrentKeyFieldList = new HiddenField();

        //**** Page logic for GET events
        if (!IsPostBack)
            {
                //**** Establish interface strings
                SetInterfaceStrings();

                //**** Load preferences based on collection ID parameter
                switch (ContentID.ToUpperInvariant())
                    {
                        // ContentID picks the section view; the match ignores case. Views are
                        // built only on the first GET, and postbacks rely on view state to keep
                        // them.
                        case "AB":
                            LoadABCategories();
                            break;
                        case "OPPS":
                            LoadOpportunityPreferences();
                            break;
                        case "CAMPS":
                            LoadCampaignPreferences();
                            break;
                        case "CASES":
                            LoadCSPreferences();
                            break;
                        case "KEYFIELDS":
                            LoadKeyFields();
                            break;
                        case "SYSTEMFIELDS":
                            LoadSystemFields();
                            break;
                        case "LOCRES":
                            LoadLocationsAndResources();
                            break;
                        case "EMAIL":
                            LoadEmailServerSettings();
                            break;
                        case "USERGROUPOPTIONS":
                            LoadUserAndSecurityGroupOptions();
                            break;
                        case "MANFIELDS":
                            // Response.Redirect with no second argument ends the response, so the
                            // break and the title code below do not run for this case.
                            Response.Redirect("Pref_ManFields.aspx");
                            break;
                        default:
                            // An unknown ID falls through to the navigation list, so the page
                            // never shows an empty view.
                            LoadPreferencesNavigation();
                            break;
                    }
            }		// Otherwise, Page Post-Backs require no processing by the preferences webform..

        //**** Set section title from resource base
        if (ContentID.ToUpperInvariant() == "PREF")
            {
                ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_PREF_TITLE"));
            }
        else
            {
                ((LeftPanelMenu)Master).SetTitle(m_StrResMgr.GetString(-1, "GEN_PREF_" + ContentID.ToUpperInvariant()));
            }
    }

    /// <summary>
    /// Handles custom processing needed for resolving URLS USED for the Preferences page.
    /// </summary>
    /// <param name="e">Argument variables to the OnPreRender process.</param>
    /// <remarks>Resolves URL for section image.</remarks>
    protected override void OnPreRender(EventArgs e)
    {
        // This skips both null and empty, so ResolveUrl only ever gets a real path.
        if (((LeftPanelMenu)Master).ContentImageUrl != string.Empty && ((LeftPanelMenu)Master).ContentImageUrl != null)
            {
                SectionImage.ImageUrl = ResolveUrl(((LeftPanelMenu)Master).ContentImageUrl);
            }
        // The base call comes after the image URL is set, so the change is applied before
        // rendering.
        base.OnPreRender(e);
    }

    #endregion EventHandling

    /// <summary>
    /// Provides custom logic to autogenerate the navigation controls for the sections
    /// allowed on the preferences screen.
    /// </summary>
    private void LoadPreferencesNavigation()
    {
        // Each child of "subsections" becomes one table row with an image link and a text link to
        // the same URL.
        XmlNode content = General.GetContentNode(this, "PREF");
        XmlNodeList sections = content["subsections"].ChildNodes;

        foreach (XmlNode section in sections)
            {
                //**** Get node attributes
                string GoTo = section.Attributes["id"].Value;
                // The resource key is built from the section id in upper case. For example, id
                // "ab" gives "GEN_SHORTCUT_AB".
                string linkText = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_" + (section.Attributes["id"].Value.ToUpperInvariant()));
                string imageUrl = string.Empty;
                // A section with no image element keeps an empty image URL.
                if (section["image"] != null)
                    {
                        imageUrl = section["image"].InnerText;
                    }
                string navigateUrl = General.FormCIDUrl(content, GoTo);

                //**** WebControl instantiation and assignment
                TableRow row = new TableRow();
                TableCell cell1 = new TableCell();
                HyperLink imageLink = new HyperLink();
                imageLink.ImageUrl = ResolveUrl(imageUrl);
                imageLink.CssClass = "homePageLinkImage";
                imageLink.NavigateUrl = navigateUrl;
                cell1.Controls.Add(imageLink);
                row.Cells.Add(cell1);
                TableCell cell2 = new TableCell();
                HyperLink textLink = new HyperLink();
                textLink.Text = linkText;
                textLink.NavigateUrl = navigateUrl;
                textLink.CssClass = "homePageLinkText";
                cell2.Controls.Add(textLink);
                row.Cells.Add(cell2);
                HomePageTable.Rows.Add(row);
            }
    }

    #region AB Category Preferences Methods

    /// <summary>
    /// Handles the gathering and loading of data responsible to the management of address book categories
    /// administration.
    /// </summary>
    private void LoadABCategories()
    {
        //**** Set the active view for the web page.
        PreferencesMultiView.SetActiveView(AddressBookView);

        //**** Set font and text styles
        SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_AB");

        // Root and parent nodes share the same CSS class, so a parent looks like a root.
        ABCategoriesTreeView.RootNodeStyle.CssClass = "rootnode";
        ABCategoriesTreeView.ParentNodeStyle.CssClass = "rootnode";
        ABCategoriesTreeView.NodeStyle.CssClass = "itemnode";

        //PopulateAbPreferencesTree will reset the tree before populating it
        PopulateAbPreferencesTree();
    }

    /// <summary>Updates the AB preferences tree control</summary>
    private void PopulateAbPreferencesTree()
    {
        //**** Create access object
        UdfAccess oUdfAccess = CreateUdfAccess();

        //**** Read address book categories
        UdfSetupTable oAbCategories = (UdfSetupTable)oUdfAccess.ReadAbEntryCategoryUdfSetup();

        //**** Store in browser session
        ArrayList RootNodesList = new ArrayList();
        // The list is put into session before it is filled. Session keeps the same ArrayList
        // reference, so the root added below is visible to later postbacks without storing it
        // again.
        Session[ABCategoriesSessionVarID] = RootNodesList;
        RootNodesList.Clear();

        //**** Create a single root node for all categories
        RootNode oSupportedValuesList = new RootNode(oAbCategories);
        // There is one root node for all categories. Its Value is the code that starts every child
        // value path.
        oSupportedValuesList.Node.Text = m_StrResMgr.GetString(-1, "GEN_PREF_VAL_FOR_CATEGORY");
        RootNodesList.Add(oSupportedValuesList);

        //**** Initialize tree control
        ABCategoriesTreeView.Nodes.Clear();

        //**** Populate tree branch
        foreach (RootNode oRootNode in RootNodesList)
            {
                // The node is attached to the tree before its branch is filled. The branch adds
                // children to the same TreeNode object.
                ABCategoriesTreeView.Nodes.Add(oRootNode.Node);
                PopulateABCategoriesTreeBranch(oRootNode);

                oRootNode.Node.Expanded = true;
            }

    }

    /// <summary>
    /// Separates a list of AB categories into a system list and a user list to be put into
    /// RootNode's for tree generation. 
    /// </summary>
    /// <param name="oAbCategories">The source AbCategories</param>
    /// <param name="oRootNodes">The RootNodes generated</param>
    private static void SeparateAbCategories(UdfSetupTable oAbCategories, ArrayList oRootNodes)
    {
        //**** Slice on specified character
        UdfSetupTable oSysCategories = new UdfSetupTable();
        // The System/User split goes by IsSystemField. Each input item ends up in exactly one of
        // the two lists.
        oSysCategories.Name.Value = "System";
        UdfSetupTable oUserCategories = new UdfSetupTable();
        oUserCategories.Name.Value = "User";

        foreach (UdfSetupTableItem oItem in oAbCategories.Items)
            {
                if (oItem.IsSystemField.Value == true)
                    {
                        oSysCategories.Items.Add(oItem);
                    }
                else
                    {
                        oUserCategories.Items.Add(oItem);
                    }
            }

        // Both result roots are built from the full table, then given their own member list.
        RootNode oSysCatResults = new RootNode(oAbCategories);
        oSysCatResults.MemberList = oSysCategories.Items;
        oRootNodes.Add(oSysCatResults);
        oSysCatResults.Node.Text = "System";

        RootNode oUserCatResults = new RootNode(oAbCategories);
        oUserCatResults.MemberList = oUserCategories.Items;
        oRootNodes.Add(oUserCatResults);
        oUserCatResults.Node.Text = "User";

    }

    /// <summary>Retrieves a list of UdfDefinition objects according to the SysFieldTypeIDs specified</summary>
    private UdfDefinitionList ReadSystemFields(int[] SysFieldTypeIDs)
    {
        UdfDefinitionList results = new UdfDefinitionList();
        DetailFieldAccess accessDetailFields = CreateDetailFieldAccess();

        //**** Read full UDF system field list
        UdfDefinitionList fullUdfList = ReadFullUdfList(accessDetailFields);
        // The results follow the order of SysFieldTypeIDs, one entry per ID, and duplicate IDs
        // give duplicate entries. The full UDF list is read once and shared by every lookup.
        foreach (int sysFieldTypeID in SysFieldTypeIDs)
            {
                results.Add(ReadSystemField(sysFieldTypeID, fullUdfList));
            }

        return results;
    }

    /// <summary>
    /// Handles the population of an ABCategories branch, within the treeview control
    /// </summary>
    private void PopulateABCategoriesTreeBranch(RootNode node)
    {
        // The first child is always the "add new" link. Its value is the bare root code with no
        // key, which the selection handler reads as add mode.
        TreeNode oTreeNode = new TreeNode(ADD_NEW_VALUE_LINK, node.Node.Value);
        node.Node.ChildNodes.Add(oTreeNode);

        //**** Sort member list
        UdfSetupTableItemList sortedMemberList = SortUdfSetupTableItemList((UdfSetupTableItemList)node.MemberList);

        //**** Append original list items
        foreach (UdfSetupTableItem oMember in sortedMemberList)
            {
                TreeNode oCurrentNode = new TreeNode();

                // The node text is raw HTML; MakeAbCategoryTableNode encodes the name in it.
                oCurrentNode.Text = MakeAbCategoryTableNode(oMember);
                // Only user values get a checkbox, so system values can never be checked for
                // deletion.
                oCurrentNode.ShowCheckBox = !oMember.IsSystemField.Value;
                // The value path is "rootCode,key". The selection handler splits it on the first
                // comma.
                oCurrentNode.Value = node.Node.Value + ',' + oMember.Key;
                oCurrentNode.ToolTip = oMember.Name.Value;
                oCurrentNode.SelectAction = TreeNodeSelectAction.Select;
                node.Node.ChildNodes.Add(oCurrentNode);
            }
    }

    /// <summary>
    /// Constructs the HTML-encoded string to be used as node text for an address book category member
    /// </summary>
    /// <param name="oMember">An AbCategory attribute (list entry)</param>
    /// <returns>A formatted HTML string; for system values the click asks for confirmation before
    /// selecting the node.</returns>
    private static string MakeAbCategoryTableNode(UdfSetupTableItem oMember)
    {
        if (oMember.IsSystemField.Value)
            {
                // For a system value, a click on the span first asks for confirmation. Only an OK
                // forwards the click to the parent element, which selects the node. Cancel returns
                // false and stops it.
                return "<span style='padding-left:23px;text-decoration:underline;' onclick='" +
                       (oMember.IsSystemField.Value
                            ? "if(confirm(\"" +
                              "Valraria uses this system value for various functions including reporting and searching. " +
                              "Modifying the system value is allowed, however, for your reference purposes, the value should remain consistent with the original meaning." +
                              "\")) "
                            : ""
                       ) +
                       "parentNode.click(); else return false;'>" +
                       System.Web.HttpUtility.HtmlEncode(oMember.Name.Value)
                       + "</span>";
            }
        // A user value selects on a plain click with no prompt.
        return "<span style='text-decoration:underline;'>" + System.Web.HttpUtility.HtmlEncode(oMember.Name.Value) + "</span>";
    }

    /// <summary>
    /// Handles the detection event of ABCategoriesTreeView SelectedNode changed event that occurs when the user
    /// navigates to the AbCategories preferences.
    /// </summary>
    /// <param name="sender">Reference to the Preferences.aspx webform that has called the ABCategoriesTree_SelectedNodeChanged method</param>
    /// <param name="e">Argument variables to the ABCategoriesTree_SelectedNodeChanged process</param>
    public void ABCategoriesTreeView_SelectedNodeChanged(object sender, EventArgs e)
    {
        // The category list lives only in session. If the session has expired, the code and key
        // cannot be resolved, so this throws.
        if (Session[ABCategoriesSessionVarID] == null)
            {
                throw new SessionExpiredException();
            }

        String ValuePath = ABCategoriesTreeView.SelectedNode.Value;
        char[] sep = { ',' };
        string[] NodeInfo;
        string NodeCode, NodeKey;

        // Splitting "code,key" gives the code at index 0. The "add new" node has no comma, so the
        // key stays empty, which means add mode.
        NodeInfo = ValuePath.Split(sep);
        NodeCode = NodeInfo[0];
        NodeKey = string.Empty;
        if (NodeInfo.Length > 1)
            {
                NodeKey = NodeInfo[1];
            }

        // show edit panel
        ABCategoryPanel.DefaultButton = "ABCategorySubmitButton";
        MainAddressBookPanel.Visible = false;
        // The selection is cleared so that clicking the same node again still raises
        // SelectedNodeChanged.
        ABCategoriesTreeView.SelectedNode.Selected = false;
        ABCategoryPanel.Visible = true;

        // store the current code and key in viewstate
        this.ViewState["CurrentCode"] = NodeCode;
        // Code and key go into view state so the submit handler can find the same item on the next
        // postback. An empty key marks an add.
        this.ViewState["CurrentKey"] = NodeKey;

        // bind the Creator and RequestedBy controls
        BindCreatorAndRequestor(ABCategoryCreator, ABCategoryRequestedBy);
        // The creator can be shown but not edited.
        ABCategoryCreator.Enabled = false;

        // Retrieve the node data
        RootNode oResultRootNode;
        UdfSetupTableItem oResultTableItem;
        // Both outputs stay null when nothing matches. For an add, only the root is found and the
        // item stays null.
        FindABPreference(NodeCode, NodeKey, out oResultRootNode, out oResultTableItem);

        //**** Initialize header text
        this.ABCategoryFormLabel.Text = CreateFormHeaderText(NodeKey, oResultRootNode);

        //**** Set initial entries
        ABCategoryValue.Text = "";
        ABCategoryHidden.Checked = false;

        //**** Update section header
        if (NodeKey == String.Empty)
            {
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_AB_ADD_CATEGORY");
            }
        else
            {
                SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_AB_MODIFY_CATEGORY");
            }

        //**** Initialize member, if found..
        if (oResultTableItem != null)
            {
                //**** Populate inputs
                ABCategoryValue.Text = oResultTableItem.Name.Value;

                // If the stored creator or requestor is missing from the bound list, it is added
                // as an extra item so the saved value still shows. It is not selected, though.
                bool creatorFoundInList = SelectDropDownItem(oResultTableItem.Creator.Value, ABCategoryCreator);
                if (!creatorFoundInList)
                    {
                        ABCategoryCreator.Items.Add(new ListItem(oResultTableItem.Creator.Value));
                    }

                bool requestorFoundInList = SelectDropDownItem(oResultTableItem.RequestedBy.Value, ABCategoryRequestedBy);
                if (!requestorFoundInList)
                    {
                        ABCategoryRequestedBy.Items.Add(new ListItem(oResultTableItem.RequestedBy.Value));
                    }

                ABCategoryHidden.Checked = oResultTableItem.IsInactive.Value;
            }
        // Focus goes to the value box whether adding or editing.
        ScrManager.SetFocus(ABCategoryValue);
    }

    /// <summary>
    /// Performs search for requested Dropdown list item and sets selection
    /// state,
    /// </summary>
    /// <param name="sKey">The item's key</param>
    /// <param name="oDropdown">The DropDownList control</param>
    /// <returns>Boolean value of whether key existed or not in dropdown</returns>
    private static bool SelectDropDownItem(string sKey, DropDownList oDropdown)
    {
        ListItem oFoundItem = oDropdown.Items.FindByValue(sKey);
        if (oFoundItem != null)
            {
                // Any earlier selection is cleared first, because a DropDownList with two selected
                // items throws at render.
                oDropdown.SelectedIndex = -1;
                oFoundItem.Selected = true;
                return true;
            }
        return false;
    }

    /// <summary>
    /// Helper method for creating the header text for the mode window edit form. This method
    /// calls an overload version of it with an empty item name.
    /// </summary>
    /// <param name="NodeKey"></param>
    /// <returns></returns>
    private string CreateFormHeaderText(string NodeKey, RootNode oResultRootNode)
    {
        // An empty item name picks the generic add/modify resource strings.
        return CreateFormHeaderText(NodeKey, oResultRootNode, String.Empty);
    }

    /// <summary>
    /// Helper method for constructing header text within the mode window edit form
    /// </summary>
    /// <param name="NodeKey"></param>
    /// <param name="oResultRootNode"></param>
    /// <returns></returns>
    private string CreateFormHeaderText(string NodeKey, RootNode oResultRootNode, string ItemName)
    {
        //**** Create the label text..
        if (ItemName == String.Empty)
            {
                if (NodeKey == String.Empty)
                    {
                        return m_StrResMgr.GetString(-1, "GEN_PREF_ADD_ITEM");
                    }
                else
                    {
                        return m_StrResMgr.GetString(-1, "GEN_PREF_MODFIY_ITEM");
                    }
            }
        else
            {
                // A named item gives the verb then the name. For example, an empty key and
                // "Source" give "<GEN_TXT_ADD text> Source".
                return String.Format("{0} {1}", (NodeKey == String.Empty) ? m_StrResMgr.GetString(-1, "GEN_TXT_ADD") : m_StrResMgr.GetString(-1, "GEN_TXT_MODIFY"), ItemName);
            }
    }

    /// <summary>
    /// Searches the store of address book category member entries.
    /// </summary>
    /// <param name="NodeCode">The type of entry category being searched.</param>
    /// <param name="NodeKey">The category of entry being searched.</param>
    /// <param name="oResultRootNode">The included result based on the search attribute NodeCode. Determines whether an entry type exists
    ///                               or not.</param>
    /// <param name="oResultTableItem">The member entry matching NodeKey, if any.</param>
    private void FindABPreference(string NodeCode, string NodeKey, out RootNode oResultRootNode, out UdfSetupTableItem oResultTableItem)
    {
        oResultRootNode = null;
        oResultTableItem = null;
        ArrayList aRootNodesList = (ArrayList)Session[ABCategoriesSessionVarID];
        foreach (RootNode oRootNode in aRootNodesList)
            {
                // Every root whose code matches is checked, and the last match wins. Inside a
                // root, the first item with the key is taken.
                if (oRootNode.Node.Value == NodeCode)
                    {
                        oResultRootNode = oRootNode;
                        if (NodeKey != String.Empty)
                            {
                                foreach (UdfSetupTableItem oItem in oRootNode.MemberList)
                                    if (oItem.Key == NodeKey)
                                        {
                                            oResultTableItem = oItem;
                                            break;
                                        }
                            }
                    }
            }
    }

    /// <summary>
    /// Hides the no item selected messages on the page.
    /// </summary>
    /// <param name="location">The location to hide the messages.  If both, whole page is affected</param>
    private void ClearAbNoItemSelectedMessage(ButtonLocation location)
    {
        // Top hides the first message, Bottom hides the second, and Both hides the two.
        if (location == ButtonLocation.Both || location == ButtonLocation.Top)
            {
                this.DeleteAbNoItemSelected.Visible = false;
            }

        if (location == ButtonLocation.Both || location == ButtonLocation.Bottom)
            {
                this.DeleteAbNoItemSelected2.Visible = false;
            }
    }

    /// <summary>
    /// Event that is fired when user deletes an address book category.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void DeleteAbCategoryButton_OnClick(object sender, EventArgs e)
    {
        // The top message is shown by default and cleared below once at least one node is checked.
        // So with nothing checked, only the top message remains.
        DeleteAbNoItemSelected.Visible = true;

        ClearAbNoItemSelectedMessage(ButtonLocation.Bottom);

        if (this.ABCategoriesTreeView.CheckedNodes.Count > 0)
            {
                ClearAbNoItemSelectedMessage(ButtonLocation.Both);

                // Show the confirmation panel
                StoreCheckedNodes(ABCategoriesTreeView);
                this.DeleteABCategoryMultiView.SetActiveView(DeleteAbCategoryConfirmView);
                // The resource text holds an encoded line break, which is turned back into a real
                // <br /> tag here.
                this.DeleteAbCategoryConfirmLabel.Text = m_StrResMgr.GetString(-1, "MSG_UDF_DEL_CONFIRM").Replace("&lt;br/&gt;", "<br />");

                // Disable controls while confirmation is displayed
                this.ABCategoriesTreeView.Enabled = false;
                // The other delete button is disabled so a second confirmation cannot open while
                // this one is showing.
                this.DeleteAbCategoryButton2.Enabled = false;
            }
    }

    /// <summary>
    /// Event that is fired when user deletes an address book category.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void DeleteAbCategoryButton2_OnClick(object sender, EventArgs e)
    {
        DeleteAbNoItemSelected2.Visible = true;
        ClearAbNoItemSelectedMessage(ButtonLocation.Top);

        if (this.ABCategoriesTreeView.CheckedNodes.Count > 0)
            {
                ClearAbNoItemSelectedMessage(ButtonLocation.Both);

                // Show the confirmation panel
                StoreCheckedNodes(ABCategoriesTreeView);
                this.DeleteABCategoryMultiView2.SetActiveView(DeleteAbCategoryConfirmView2);
                this.DeleteAbCategoryConfirmLabel2.Text = m_StrResMgr.GetString(-1, "MSG_UDF_DEL_CONFIRM").Replace("&lt;br/&gt;", "<br />");

                // Disable controls while confirmation is displayed
                this.ABCategoriesTreeView.Enabled = false;
                this.DeleteAbCategoryButton.Enabled = false;
            }
    }

    /// <summary>
    /// Event that is fired when user chooses to delete an address book category member. After deletion,
    /// the user is shown the default AB Category page.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void DeleteAbCategoryYesButton_OnClick(object sender, EventArgs e)
    {
        ArrayList oSessionObjectList = (ArrayList)Session[ABCategoriesSessionVarID];

        // delete the items
        DeleteTreeItems(oSessionObjectList, ABCategoriesTreeView, new PopulateTreeBranchMethod(PopulateABCategoriesTreeBranch));

        // Reset Panel View
        PopulateAbPreferencesTree();
        this.DeleteABCategoryMultiView.SetActiveView(DeleteAbCategoryView);
        this.DeleteABCategoryMultiView2.SetActiveView(DeleteAbCategoryView2);

        // Enable controls while confirmation is over
        this.ABCategoriesTreeView.Enabled = true;
        this.DeleteAbCategoryButton.Enabled = true;
        this.DeleteAbCategoryButton2.Enabled = true;
    }

    /// <summary>
    /// Event that is fired when user selects NO from the confirmation box and is returned to the AB 
    /// category preferences screen after omitting the deletion of the selected item member.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void DeleteAbCategoryNoButton_OnClick(object sender, EventArgs e)
    {
        // Reset Panel View
        this.DeleteABCategoryMultiView.SetActiveView(DeleteAbCategoryView);
        this.DeleteABCategoryMultiView2.SetActiveView(DeleteAbCategoryView2);

        // Enable controls while confirmation is over
        this.ABCategoriesTreeView.Enabled = true;
        this.DeleteAbCategoryButton.Enabled = true;
        this.DeleteAbCategoryButton2.Enabled = true;
    }

    /// <summary>
    /// Event that is fired when user is adding or modifying an address book category item
    /// and selects OK to save the changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ABCategorySubmitButton_Click(object sender, EventArgs e)
    {
        // retrieve viewstate
        string NodeKey = this.ViewState["CurrentKey"] as string;
        // With no key in view state, no node was ever opened for editing, so there is nothing to
        // save.
        if (NodeKey == null)
            {
                return;
            }
        string NodeCode = this.ViewState["CurrentCode"] as string;

        // get the NodeKey
        RootNode oResultRootNode;
        UdfSetupTableItem oResultTableItem;
        FindABPreference(NodeCode, NodeKey, out oResultRootNode, out oResultTableItem);

        // A value of only whitespace is rejected with an exception, not a message on the form.
        if (ABCategoryValue.Text.Trim() == string.Empty)
            {
                throw new Exception(m_StrResMgr.GetString(-1, "MSG_PREF_EMPTY_VAL"));
            }
        if (NodeKey == String.Empty)
            {
                // if they're adding new check and make sure it's not a duplicate string
                if (!AbCatDupeWarningLabel.Visible && CheckAbCatDupe(NodeCode, ABCategoryValue.Text))
                    {
                        ShowAbCatDupeWarning();
                        return;
                    }

                // add new
                oResultTableItem = new UdfSetupTableItem();
                oResultTableItem.Name.Value = ABCategoryValue.Text;
                oResultTableItem.RequestedBy.Value = ABCategoryRequestedBy.SelectedValue;
                oResultTableItem.IsInactive.Value = ABCategoryHidden.Checked;
                // update
                UdfAccess oAccess = CreateUdfAccess();
                // The item is passed by ref, so the insert can fill in values on it, such as its
                // key.
                oAccess.UdfSetupTableItemInsert(NodeCode, ref oResultTableItem);

                // reset the Member list so that the list is read again from the DB next time its needed
                oResultRootNode.MemberList.Clear();
            }
        else
            {
                // Edit mode has no duplicate check. Only the name, requestor and hidden flag are
                // changed, and the creator is left as it was.
                oResultTableItem.Name.Value = ABCategoryValue.Text;
                oResultTableItem.RequestedBy.Value = ABCategoryRequestedBy.SelectedValue;
                oResultTableItem.IsInactive.Value = ABCategoryHidden.Checked;

                // update
                UdfAccess oAccess = CreateUdfAccess();
                oAccess.UdfSetupTableItemUpdate(NodeCode, ref oResultTableItem);
            }

        // repopulate the tree view from the DB
        PopulateAbPreferencesTree();

        // After saving, the view goes back to the tree and the edit panel is hidden.
        MainAddressBookPanel.Visible = true;
        ABCategoryPanel.Visible = false;

        // clear the dupe warnings
        ClearAbCatDupeWarning();

        ClearAbNoItemSelectedMessage(ButtonLocation.Both);
    }

    /// <summary>
    /// Event that is fired when user is adding or modifying an address book category item
    /// and selects Cancel to omit the changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ABCategoryCancelButton_Click(object sender, EventArgs e)
    {
        // if dupe warning is not visible then go back to the ab category tree view
        if (!AbCatDupeWarningLabel.Visible)
            {
                // When no warning is shown, Cancel closes the form. When a warning is shown, it
                // only dismisses the warning and the form stays open.
                MainAddressBookPanel.Visible = true;
                ABCategoryPanel.Visible = false;
            }
        else
            {
                // if dupe warning is visible, we need to set visible to false
                // but also need to replace the buttons in the form back to previous state
                AbCatDupeWarningLabel.Visible = false;
            }

        // The button text and images are restored in both cases, because ShowAbCatDupeWarning
        // changed them.
        ABCategorySubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        ABCategorySubmitButton.Visible = true;
        ABCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        ABCategoryCancelButton.Visible = true;
        ABCategorySubmitButton.ImageUrl = "~/images/buttons/btnSave.gif";
        ABCategoryCancelButton.ImageUrl = "~/images/buttons/btnCancel.gif";

        ScrManager.SetFocus(ABCategorySubmitButton);

        ClearAbNoItemSelectedMessage(ButtonLocation.Both);
    }

    /// <summary>
    /// Checks for duplicate strings within the AB Category admin module.
    /// </summary>
    /// <param name="CurrentKey"></param>
    /// <param name="TextToCheck"></param>
    /// <returns></returns>
    private bool CheckAbCatDupe(string CurrentKey, string TextToCheck)
    {
        //**** Confirm whether the string exists in the ab category member list
        ArrayList aRootNodesList = (ArrayList)Session[ABCategoriesSessionVarID];
        foreach (RootNode oRootNode in aRootNodesList)
            {
                foreach (UdfSetupTableItem oMember in oRootNode.MemberList)
                    {
                        // The comparison is exact and case-sensitive, across every root. An item
                        // whose Key equals CurrentKey is skipped.
                        if (oMember.Key != CurrentKey && oMember.Name.Value == TextToCheck)
                            {
                                return true; // Indicates that a dupe was found!
                            }
                    }
            }
        return false;
    }

    /// <summary>
    /// Displays the warning of a duplicate string instance detected by
    /// the AB Category preferences administration module.
    /// </summary>
    private void ShowAbCatDupeWarning()
    {
        // The warning swaps Cancel to an OK/No button and hides Save. Validation is turned off on
        // Save so a hidden button cannot trigger it.
        AbCatDupeWarningLabel.Text = PrepareDupeWarningMessage(ABCategoryValue.Text);
        AbCatDupeWarningLabel.Visible = true;
        ABCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_OK");
        ABCategorySubmitButton.Visible = false;
        ABCategorySubmitButton.CausesValidation = false;
        ABCategoryCancelButton.ImageUrl = "~/images/buttons/btnNo.gif";

        ScrManager.SetFocus(ABCategoryCancelButton);
    }

    /// <summary>
    /// Clears the AB Category Dupe warning panel
    /// </summary>
    private void ClearAbCatDupeWarning()
    {
        AbCatDupeWarningLabel.Text = "";
        AbCatDupeWarningLabel.Visible = false;
        ABCategorySubmitButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_SAVE");
        ABCategoryCancelButton.Text = m_StrResMgr.GetString(-1, "GEN_BTN_CANCEL");
        ABCategorySubmitButton.ImageUrl = "~/images/buttons/btnSave.gif";
        // Validation is turned back on here, undoing ShowAbCatDupeWarning.
        ABCategorySubmitButton.CausesValidation = true;
        ABCategoryCancelButton.ImageUrl = "~/images/buttons/btnCancel.gif";

        ScrManager.SetFocus(ABCategorySubmitButton);
    }

    #endregion AB Category Preferences Methods

    #region Campaign Preferences Methods

    /// <summary>
    /// Supports the generation of the preferences problem-reason pairs that are available by
    /// default with Campaign Admin
    /// </summary>
    private void LoadCampaignPreferences()
    {
        //**** Set the active view for the web page.
        this.PreferencesMultiView.SetActiveView(CampaignView);

        //**** Set title and font characteristics
        this.SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_CAMP");

        CampCategoriesTreeView.RootNodeStyle.CssClass = "rootnode";
        CampCategoriesTreeView.NodeStyle.CssClass = "itemnode";

        //**** Record membership data..
        OptionList oResultStatusList = new OptionList();
        // The FieldValue strings are later converted to int and cast to CampaignReasonType, so
        // each one must be a valid numeric value of that type.
        oResultStatusList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_COMPLETE"), "17"));
        oResultStatusList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_ABADON"), "18"));
        oResultStatusList.Add(new Option(0, m_StrResMgr.GetString(-1, "GEN_PREF_SUSPEND"), "19"));

        foreach (Option Element in oResultStatusList)
            {
                // The status drop-down is filled from the same options as the tree.
                this.CampCategoryStatusList.Items.Add(new ListItem(Element.DisplayValue, Element.FieldValue));
            }

        RootNode[] SupportedValuesList = {
                                             new RootNode(m_StrResMgr.GetString(-1, "GEN_PREF_COMPLETE_REASON"), "Reasons",  oResultStatusList)
                                         };

        // The session list holds the top roots first, followed by one root per status option added
        // below.
        ArrayList RootNodesList = new ArrayList();
        RootNodesList.AddRange(SupportedValuesList);

        //**** Create treeview object for display
        foreach (RootNode oRootNode in SupportedValuesList)
            {
                oRootNode.Node.Expanded = true;
                CampCategoriesTreeView.Nodes.Add(oRootNode.Node);

                // The root value is matched without regard to case.
                if (string.Compare(oRootNode.Node.Value, "Reasons", true) == 0)
                    {
                        RootNodesList.AddRange(PopulateCampaignCompletionReasonsTreeBranch(oRootNode));
                    }
            }

        //**** Store in browser session
        Session[CampPreferencesSessionVarID] = RootNodesList;
    }

    /// <summary>
    /// Handles the population of a campaign member node, within the treeview control
    /// </summary>
    private void PopulateCampaignTreeBranch(RootNode node)
    {
        TreeNode oTreeNode = new TreeNode(ADD_NEW_VALUE_LINK, node.Node.Value);
        node.Node.ChildNodes.Add(oTreeNode);
    }

    /// <summary>
    /// Handles the population of a campaign's completion problem-reason pairs, within the treeview control
    /// </summary>
    private RootNode[] PopulateCampaignCompletionReasonsTreeBranch(RootNode node)
    {
        OptionList oResultList = (OptionList)node.MemberList;

        // The array holds exactly one slot per option, filled in order.
        RootNode[] results = new RootNode[oResultList.Count];
        int ResultCount = 0;

        foreach (Option CategoryItem in oResultList)
            {
                //**** Access the datastore to count the number of matching completion reasons
                CampaignAccess oAccess = CreateCampaignAccess();
                // Each status is read separately, so there is one database call per option.
                CampaignReasonList oCompleteReasonList = oAccess.ReadCampaignReasonList((CampaignReasonType)Convert.ToInt32(CategoryItem.FieldValue));

                // The label shows the total count. For example, three reasons give "Complete (3)".
                // This count includes reasons with empty names, which are not listed below.
                TreeNode oTreeNode = new TreeNode(CategoryItem.DisplayValue + String.Format(" ({0})", oCompleteReasonList.Count), CategoryItem.FieldValue);
                oTreeNode.Expanded = false;
                // Selecting a status node only expands it. It opens no edit form.
                oTreeNode.SelectAction = TreeNodeSelectAction.Expand;

                //**** Create a new RootNode to store this initial campaign reason search result
                results[ResultCount++] = new RootNode(CategoryItem.DisplayValue, CategoryItem.FieldValue, oCompleteReasonList, CategoryItem.DisplayValue);

                //**** Create the add new tree node
                TreeNode currentNode = new TreeNode(ADD_NEW_VALUE_LINK, CategoryItem.FieldValue);
                // The "add new" link comes first, and its value is the bare status code with no
                // key.
                oTreeNode.ChildNodes.Add(currentNode);

                //**** Format membership data
                foreach (CampaignReason oReason in oCompleteReasonList)
                    {
                        // Reasons with empty names get no tree node.
                        if (oReason.Name.Value != String.Empty)
                            {
                                // Reason value paths use the same "code,key" form as the AB
                                // category nodes.
                                currentNode = new TreeNode(oReason.Name.Value, oTreeNode.Value + "," + oReason.Key);
                                // The name is encoded before being wrapped in markup, because node
                                // text is rendered as HTML.
                                currentNode.Text = "<u>" + Server.HtmlEncode(currentNode.Text) + "</u>";
                                currentNode.ShowCheckBox = true;
                                oTreeNode.ChildNodes.Add(currentNode);
                            }
                    }

                //**** Associate the tree node with the product type category
                node.Node.ChildNodes.Add(oTreeNode);
            }
        return results;
    }

    #endregion Campaign Preferences Methods
}
