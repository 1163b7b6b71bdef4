/*
 * Builds an ASP.NET TreeView of an entry's user-defined fields and applies global edits to UDF
 * values. The constructor reads the current user and string resource manager from session;
 * DisplayUdf then walks a UdfDefTree depth-first through AddUdfTreeNodes, AddUdfTreeFolder and
 * AddUdfTreeItem. Each leaf is rendered by SetUdfDefTreeNode as an HTML table whose onclick
 * handlers open value dialogs, with links removed according to the user's rights. The static
 * methods turn add, replace or remove requests into UdfAccess calls: UpdateUDFList matches value
 * UDFs to current ones by type ID and picks the action, and UpdateUDFItem picks insert, update or
 * delete. The BindDropDownList overloads fill three kinds of list control from option lists.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Employee
{
    /// <summary>
    /// Summary description for GlobalEditHelper
    /// </summary>
    public class GlobalEditHelper
    {
        #region constants.

        /// <summary>
        /// Used both as the TreeView indent and as the per-level amount subtracted from the name
        /// column width, so the name columns stay aligned at every depth.
        /// </summary>
        public const int UdfTreeView_NodeIndent = 20;
        /// <summary>
        /// Base width of the name column before indentation is taken off. For example, a folder at
        /// Level 1 gets 260 - 20 * (1 + 1) = 220.
        /// </summary>
        public const int UdfTreeView_ColName_Width = 260;
        /// <summary>
        /// Value of the removal entry that the DropDownList and MaxComboBox overloads of
        /// BindDropDownList insert. The MaxCombo2 overload inserts only the display text.
        /// </summary>
        public const string ItemRemoveKey = "___RemoveItem___";

        // constants for update options values.
        public const string UpdateOption_SelectedEntries = "SelectedOnly";
        public const string UpdateOption_AllEntries = "All";

        // action string
        public const string Action_Add = "Add";
        /// <summary>
        /// GetOprAction matches these strings without regard to case.
        /// </summary>
        public const string Action_Replace = "Replace";
        public const string Action_Remove = "Remove";

        #endregion

        #region Members and constructor.

        /// <summary>
        /// Used only to HTML-encode labels and URL-encode keys when node markup is built.
        /// </summary>
        private HttpServerUtility m_Server;
        /// <summary>
        /// Its rights decide whether the edit and remove links are rendered in SetUdfDefTreeNode.
        /// </summary>
        private User m_CurrentUser;
		/// <summary>
		/// Supplies the localized GEN_UDF_FIELD_FOR label for the top folder of the UDF tree.
		/// </summary>
		private StrResourceMgr m_StrResMgr;
        public GlobalEditHelper(HttpServerUtility server, Page page)
        {
			m_Server = server;
			// If the session entry is missing, the cast yields null, and SetUdfDefTreeNode
			// dereferences the field later.
			m_CurrentUser = (User)page.Session["loggedInUser"];
			m_StrResMgr = (StrResourceMgr) page.Session["StringResourceManager"];

			// Runs in the constructor, before any Images path is read while the tree is built.
			Images.SetPortalFolderName(page);
        }

        #endregion
       
        #region UDF related methods.

        /// <summary>
        /// Initialize udf tree view.
        /// </summary>
        public void DisplayUdf(TreeView tvwUdfs, UdfDefinitionList udfDefList, bool showHiddenField,
                                string currentEntryKey)
        {
			// Set before any nodes are added. The same constant feeds the width arithmetic, so
			// changing one without the other misaligns the columns.
			tvwUdfs.NodeIndent = UdfTreeView_NodeIndent;
            tvwUdfs.Nodes.Clear();
            tvwUdfs.ParentNodeStyle.CssClass = "udfTreeNodeBold";
            tvwUdfs.ParentNodeStyle.ForeColor = System.Drawing.Color.Black;
            tvwUdfs.RootNodeStyle.CssClass = "udfTreeNodeBold";

            // Only {0} is filled in. The fixed 280px cell keeps the root label the same width as
            // the item name columns.
            string sLblTextTemplate = "<table cellPadding=0 cellspacing=0 width='100%' class='udfTreeNode'>" +
                "<tr><td align='left' width='280px'>{0}</td><td><div style='height:1px'></div></td></tr></table>";

            // The root label is not HTML-encoded, unlike folder and item labels.
            TreeNode rootNode = new TreeNode(string.Format(sLblTextTemplate, MaxData.TrimLongString("User-Defined Fields")));
            rootNode.ImageUrl = Images.UDF.Folder;
            rootNode.Expanded = true;
            tvwUdfs.Nodes.Add(rootNode);

            // Build the tree by defintions.
			UdfDefTree udfDefTree = new UdfDefTree();
            // The entry key decides which object-specific label and folder class are given to the
            // first node of the definition tree.
            MxKey curKey = new MxKey(currentEntryKey);
			// If the key matches none of these object types, Load is not called before
			// AddUdfTreeNodes reads udfDefTree.Nodes.
			if (curKey.IsForObject("CSCase"))
			{
				udfDefTree.Load(udfDefList, m_StrResMgr.GetString(-1, "GEN_UDF_FIELD_FOR") + " case");
				// The boxed int Tag is read back by AddUdfTreeFolder to pick the folder icon.
				// ABEntry and Campaign have no case in that switch, so those folders get no icon
				// there.
				udfDefTree.Nodes[0].Tag = (int)UdfDefFolderClass.CSCase;
			}
			else if (curKey.IsForObject("AbEntry") || curKey.IsForObject("Company") || curKey.IsForObject("Individual") || curKey.IsForObject("Contact"))
			{
				udfDefTree.Load(udfDefList, m_StrResMgr.GetString(-1, "GEN_UDF_FIELD_FOR"));
				udfDefTree.Nodes[0].Tag = (int)UdfDefFolderClass.ABEntry;
			}
			else if (curKey.IsForObject("Opportunity"))
			{
				udfDefTree.Load(udfDefList, m_StrResMgr.GetString(-1, "GEN_UDF_FIELD_FOR") + " opportunity");
				udfDefTree.Nodes[0].Tag = (int)UdfDefFolderClass.Opportunity;
			}
			else if (curKey.IsForObject("Campaign") || curKey.IsForObject("AutomatedCampaign"))
			{
				udfDefTree.Load(udfDefList, m_StrResMgr.GetString(-1, "GEN_UDF_FIELD_FOR") + " campaign");
				udfDefTree.Nodes[0].Tag = (int)UdfDefFolderClass.Campaign;
			}

            // Builds the whole subtree below the root. Every folder is created collapsed, and only
            // the root's direct children are expanded afterwards.
            AddUdfTreeNodes(rootNode, udfDefTree.Nodes, showHiddenField, currentEntryKey);
            // Only the first level is expanded. Deeper folders keep the Expanded = false set in
            // AddUdfTreeFolder.
            foreach (TreeNode node in rootNode.ChildNodes)
            {
                node.Expanded = true;
            }
        }

        /// <summary>
        /// Walks the definition nodes depth-first and keeps their order. A hidden folder is skipped
        /// together with its whole subtree unless showHiddenField is true.
        /// </summary>
        private void AddUdfTreeNodes(TreeNode parentNode, System.Collections.ObjectModel.ReadOnlyCollection<UdfDefNode> udfDefNodes,
            bool showHiddenField, string currentEntryKey)
        {
            for (int i = 0; i < udfDefNodes.Count; i++)
            {
                UdfDefNode node = udfDefNodes[i];

                // showHiddenField overrides IsHidden for both folders and items.
                if (showHiddenField || !node.IsHidden)
                {
                    if (node.IsFolder)
                    {
                        UdfDefFolder folder = (UdfDefFolder)node;
                        TreeNode folderNode = AddUdfTreeFolder(parentNode, folder);

                        // Recurses with the new TreeNode as parent, so the nesting of definition
                        // folders is mirrored in the view.
                        AddUdfTreeNodes(folderNode, folder.Nodes, showHiddenField, currentEntryKey);
                    }
                    else
                    {
                        UdfDefItem item = (UdfDefItem)node;
                        AddUdfTreeItem(parentNode, item, showHiddenField, currentEntryKey);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a collapsed folder node whose icon comes from the folder's Tag and whose label
        /// width shrinks with depth.
        /// </summary>
        private TreeNode AddUdfTreeFolder(TreeNode parentNode, UdfDefFolder udfDefFolder)
        {
            TreeNode node = new TreeNode();
            node.SelectAction = TreeNodeSelectAction.Expand;
            // A null Tag gets the generic UDF folder icon. A non-null Tag that matches no case
            // gets no ImageUrl at all.
            if (udfDefFolder.Tag != null)
            {
                // Unboxing requires Tag to hold a boxed int; any other boxed type throws
                // InvalidCastException.
                switch ((int)udfDefFolder.Tag)
                {
                    case (int)UdfDefFolderClass.Company:
                        node.ImageUrl = Images.ABGrid.Company;
                        break;
                    case (int)UdfDefFolderClass.Individual:
                        node.ImageUrl = Images.ABGrid.Individual;
                        break;
                    case (int)UdfDefFolderClass.Contact:
                        node.ImageUrl = Images.ABGrid.Contact;
                        break;
                    case (int)UdfDefFolderClass.CSCase:
                        node.ImageUrl = Images.CSCaseGrid.CSCase;
                        break;
                    case (int)UdfDefFolderClass.Opportunity:
                        node.ImageUrl = Images.OppGrid.Opportunity;
                        break;
                    case (int)UdfDefFolderClass.Unknown:
                        node.ImageUrl = Images.ABGrid.Unknown;
                        break;
                }
            }
            else
            {
                node.ImageUrl = Images.UDF.Folder;
            }

            string sLblTextTemplate = "<table cellPadding=0 cellspacing=0 width='100%' class='udfTreeNode'>" +
                "<tr><td align='left' width='{1}'>{0}</td><td><div style='height:1px'></div></td></tr></table>";
            // The name width shrinks by one indent per level plus one. For example, Level 0 gives
            // 260 - 20 = 240 and Level 2 gives 200.
            int nWidth = UdfTreeView_ColName_Width - UdfTreeView_NodeIndent * (udfDefFolder.Level + 1);
            // The label is trimmed to 40 characters before encoding, so the cut never splits an
            // HTML entity.
            node.Text = string.Format(sLblTextTemplate, m_Server.HtmlEncode(MaxData.TrimLongString(udfDefFolder.Text, 40)), nWidth);

            // Folders carry an empty Value. Their SelectAction of Expand means clicking one only
            // toggles it.
            node.Value = "";
            parentNode.ChildNodes.Add(node);
            node.Expanded = false;

            return node;
        }

		/// <summary>
		/// Returns the new node, or null for the four filtered type IDs. AddUdfTreeNodes ignores
		/// the return value.
		/// </summary>
		private TreeNode AddUdfTreeItem(TreeNode parentNode, UdfDefItem udfDefItem, bool showHiddenField, string currentEntryKey)
		{
			UdfDefinition udfDef = udfDefItem.UdfDef;

			// filter some UDFs: hierarchy, subscription, country code(domestic), country code(international)
			// filter the user-defined country code UDFs because this UDF can't be edited in employee UI now.
			if (udfDef.TypeId == 58850
				|| udfDef.TypeId == 58851
				|| udfDef.TypeId == 58852
				|| udfDef.TypeId == 58853)
			{
				// Nothing is added for these types. UpdateUDFList skips the same four IDs when
				// applying edits.
				return null;
			}

			TreeNode node = new TreeNode();
			// Clicking the node does nothing on the server; editing goes through the onclick
			// handlers built in SetUdfDefTreeNode.
			node.SelectAction = TreeNodeSelectAction.None;
			node.ImageUrl = UdfHelper.GetUdfTypeImage(udfDef);

			// Fills node.Text and node.Value; the node is attached only after that.
			SetUdfDefTreeNode(node, udfDefItem, currentEntryKey);

			parentNode.ChildNodes.Add(node);

			return node;
		}

		/// <summary>
		/// Builds the node's HTML row: name, an empty link cell, a label cell with id "ed-" + key
		/// and a value cell with id "rm-" + key. The edit handler sits on the first three cells and
		/// the remove handler on the last.
		/// </summary>
		private void SetUdfDefTreeNode(TreeNode node, UdfDefItem udfDefItem, string currentEntryKey)
		{
			UdfDefinition udfDef = udfDefItem.UdfDef;

			string sNodeLabel, sLabel, sValue;
			// When the UDF has no field value, both value cells keep just a spacer image.
			sLabel = sValue = Images.Tag(Images.Common.SpacerImage);

			sNodeLabel = m_Server.HtmlEncode(MaxData.TrimLongString(udfDef.FieldName, 40));

			// The two flags are always complements: a multi-select Table is multi-valued, and
			// every other UDF is single-valued.
			bool isSingleValue = ((udfDef.DataType != MxUdfDataType.Table) || (udfDef.SingleSelect));
			bool isMultiValue = ((udfDef.DataType == MxUdfDataType.Table) && (!udfDef.SingleSelect));

			// Appended after encoding, so the marker text itself is not encoded.
			if (udfDef.Mandatory) { sNodeLabel += "(*)"; }

			if (udfDef.Field != null)
			{
				if (!isMultiValue)
				{
					// A value marked for removal, or a UDF whose Tag converts to true, is shown in
					// the remove-column cell and the edit cell is blanked. Otherwise the value
					// goes in the edit cell.
					if (MxRemove.IsMxRemoveField(udfDef.Field) || Convert.ToBoolean(udfDef.Tag))
					{
						sLabel = "";
						// The visible text is cut to 16 characters, while the full encoded text
						// stays in the title attribute as a tooltip.
						sValue = m_Server.HtmlEncode(MaxData.TrimLongString(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString()), (16)));
						sValue = String.Format("<a title=\"{0}\">{1}</a>", m_Server.HtmlEncode(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString())), sValue);
					}
					else
					{
						sLabel = m_Server.HtmlEncode(MaxData.TrimLongString(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString()), (16)));
						sLabel = String.Format("<a title=\"{0}\">{1}</a>", m_Server.HtmlEncode(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString())), sLabel);
						sValue = "";
					}
				}
				else
				{
					// A multi-valued table shows its value in both the edit cell and the
					// remove-column cell.
					sValue = m_Server.HtmlEncode(MaxData.TrimLongString(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString()), (16)));
					sValue = String.Format("<a title=\"{0}\">{1}</a>", m_Server.HtmlEncode(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString())), sValue);
					sLabel = m_Server.HtmlEncode(MaxData.TrimLongString(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString()), (16)));
					sLabel = String.Format("<a title=\"{0}\">{1}</a>", m_Server.HtmlEncode(udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString())), sLabel);
				}
			}

			// The key parts are URL-encoded before being concatenated. For example, entry key E
			// and UDF key U give the node Value EU and the cell ids "ed-EU" and "rm-EU".
			string sUdfKeyText = m_Server.UrlEncode(udfDef.Key);
			string sCurEntryKeyText = m_Server.UrlEncode(currentEntryKey);
			string sUdfKey = sCurEntryKeyText + sUdfKeyText;
			string sUdfValueCellId = "ed-" + sUdfKey;
			string sUdfRemoveColCellId = "rm-" + sUdfKey;

			// Edit link
			string sEditLinkOnClick, sRemoveLinkOnClick;
			// Single-valued UDFs use the simple dialog and tables use the table dialog. The final
			// boolean tells the dialog whether the remove link opened it. A single-select Table
			// opens its remove dialog in "edit" mode, while other single-valued types use
			// "remove".
			if (isSingleValue)
			{
				sEditLinkOnClick = String.Format("onclick='{0}(\"{1}\", \"{2}\",\"{3}\",\"{4}\",\"{5}\",false);'",
					"OpenSimpleUDFValueDlg", sCurEntryKeyText, sUdfKeyText, "edit", sUdfValueCellId, sUdfRemoveColCellId);
				sRemoveLinkOnClick = String.Format("onclick='{0}(\"{1}\", \"{2}\",\"{3}\",\"{4}\",\"{5}\",true);'",
					"OpenSimpleUDFValueDlg", sCurEntryKeyText, sUdfKeyText, (udfDef.DataType == MxUdfDataType.Table) ? "edit" : "remove",
					sUdfValueCellId, sUdfRemoveColCellId);
			}
			else
			{
				sEditLinkOnClick = String.Format("onclick='{0}(\"{1}\", \"{2}\",\"{3}\",\"{4}\",\"{5}\", false);'",
					"OpenTableUDFValueDlg", sCurEntryKeyText, sUdfKeyText, "edit", sUdfValueCellId, sUdfRemoveColCellId);
				sRemoveLinkOnClick = String.Format("onclick='{0}(\"{1}\", \"{2}\",\"{3}\",\"{4}\",\"{5}\", true);'",
					"OpenTableUDFValueDlg", sCurEntryKeyText, sUdfKeyText, "edit", sUdfValueCellId, sUdfRemoveColCellId);
			}

			// check if current user can do all 3 actions to reset action link.
			if (!m_CurrentUser.Rights.UdfDelete.Value && isMultiValue == false ||
				(isSingleValue && udfDef.Mandatory || udfDef.YesNoStyle))
			{
				// Because && binds tighter than ||, the remove link is cleared when a
				// single-valued UDF lacks delete rights, when a single-valued UDF is mandatory, or
				// for any YesNoStyle UDF. A multi-valued table without delete rights keeps its
				// remove link.
				sRemoveLinkOnClick = "";
			}
			if (!m_CurrentUser.Rights.UdfInsert.Value && !m_CurrentUser.Rights.UdfModify.Value)
			{
				// The edit link survives if the user has either insert or modify rights.
				sEditLinkOnClick = "";
			}
			// Formula udfs can not be editted
			if (udfDef.FormulaStyle)
			{
				// Applied last, so formula UDFs lose both links whatever the user's rights.
				sRemoveLinkOnClick = "";
				sEditLinkOnClick = "";
			}

			// Indent UDF name and field value
			string sRemoveLink = "";

			// Add table tag
			int nWidth = UdfTreeView_ColName_Width - (UdfTreeView_NodeIndent * udfDefItem.Level + 1);

			// Placeholders: {0} name width (260 - (20 * Level + 1), for example 219 at Level 2),
			// {1} edit onclick on the first three cells, {2} name, {3} always-empty link, {4}
			// label, {5} "ed-" id, {6} value, {7} "rm-" id, {8} remove onclick.
			string sNodeTemplate = "<table cellPadding=0 cellspacing=0 width='100%' class='udfTreeNode' onmouseover='selectUdfTreeNode(this)' onmouseout='deselectUdfTreeNode(this)'>" +
			"<tr><td align='left' width='{0}px' {1}>{2}</td>" +
			"<td align='center' width='10px' {1}>{3}</td>" +
			"<td {1} id='{5}' width='150px' >{4}</td>" + 
			"<td {8} id='{7}' >{6}</td></tr></table>";

			
			if (UdfHelper.IsPredefined(udfDef))
			{
				// Bolding is applied after the name has been encoded and marked with "(*)", so the
				// tags added here are not escaped.
				sNodeLabel = UdfHelper.MakeBoldHTML(sNodeLabel);
			}
			node.Text = String.Format(sNodeTemplate, nWidth, sEditLinkOnClick, sNodeLabel, sRemoveLink,
								sLabel, sUdfValueCellId, sValue, sUdfRemoveColCellId, sRemoveLinkOnClick);
			// The Value holds the URL-encoded entry key joined with the UDF key, the same suffix
			// used in both cell ids.
			node.Value = sUdfKey;
			
		}

        #endregion
   
        #region Global editing public static methods.

		/// <summary>
		/// Convert a string to its corresponding value in OprAction enum.
		/// </summary>
		public static OprAction GetOprAction(string actStr)
		{
			// The comparison ignores case. Null or unrecognized strings fall through to Add.
			if (String.Compare(actStr, GlobalEditHelper.Action_Add, true) == 0)
				return OprAction.Add;
			else if (String.Compare(actStr, GlobalEditHelper.Action_Replace, true) == 0)
				return OprAction.Replace;
			else if (String.Compare(actStr, GlobalEditHelper.Action_Remove, true) == 0)
				return OprAction.Remove;
			return OprAction.Add;
		}

        /// <summary>
        /// Update the entry's UDF item based on update action and update option.
        /// </summary>
        public static void UpdateUDFItem(UdfDefinition currentUdf, UdfDefinition valueUdf, string key,
                                    OprAction action, UdfAccess udfAccess, bool canInsert,
                                    bool canModify, bool canDelete)
        {
            // The three rights flags gate the calls below. A disallowed operation silently does
            // nothing.
            switch (action)
            {
                case OprAction.Remove:
                    if (currentUdf.Field != null)
                    {
                        // When the UDF is not mandatory and deletion is allowed, a removal marker
                        // in the value deletes the whole current field; otherwise only the
                        // supplied value is deleted. A mandatory UDF, or a user without delete
                        // rights, falls to the option-removal branch below.
                        if (currentUdf.Mandatory == false && canDelete)
                        {
                            if (MxRemove.IsMxRemoveField(valueUdf.Field))
                            {
                                udfAccess.Delete(currentUdf.Field, key);
                            }
                            else
                            {
                                udfAccess.Delete(valueUdf.Field, key, false);
                            }
                        }
                        else // Remove option
                        {
                            /// remove specified items contained within selected udfs from
                            /// the current udf definition, then update the udf. When current
                            /// udf definition only contains one Option and its value is empty,
                            /// removal of this option will be ignored by Valraria.dll, so it is
                            /// safe to update the udf.
                            if (currentUdf.DataType == MxUdfDataType.Table && currentUdf.SingleSelect == false
                                && currentUdf.TypeId != 59900)
                            {
                                // Both fields must be MxTable here, otherwise the cast throws.
                                MxTable curTable = (MxTable)currentUdf.Field, valueTable = (MxTable)valueUdf.Field;
                                // A table holding a single item is left unchanged.
                                if (curTable.Items.Count > 1)
                                {
                                    // Stays true only when every current option value also appears
                                    // in the value table. For example, current {A,B} with value
                                    // {A,B,C} leaves the UDF untouched.
                                    bool isUpdateAll = true;
                                    /// If the selected udf's options contains all options of current udf,
                                    /// normally current udf's value becomes empty for replace and remove
                                    /// udf actions. Therefore, we have to treat this condition as a special
                                    /// case and leave the udf unchanged.
                                    if (curTable.Items.Count <= valueTable.Items.Count)
                                    {
                                        foreach (Option curTableItem in curTable.Items)
                                        {
                                            bool containsCurItem = false;
                                            foreach (Option currOption in valueTable.Items)
                                            {
                                                if (currOption.FieldValue == curTableItem.FieldValue)
                                                {
                                                    containsCurItem = true;
                                                    break;
                                                }
                                            }
                                            if (containsCurItem == false)
                                            {
                                                isUpdateAll = false;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When the value table has fewer items than the current
                                        // one, it cannot cover them all, so removal goes ahead.
                                        isUpdateAll = false;
                                    }

                                    if (!isUpdateAll)
                                    {
                                        // Removes the first match for each value option and stops
                                        // once one item is left. For example, current {A,B,C} with
                                        // value {A,B} removes A and then B, leaving {C}.
                                        foreach (Option curOption in valueTable.Items)
                                        {
                                            for (int i = 0; i < curTable.Items.Count; i++)
                                            {
                                                Option currOption = curTable.Items[i];
                                                if (curOption.FieldValue == currOption.FieldValue)
                                                {
                                                    // Removal is by index, so the inner loop breaks
                                                    // right away to avoid using shifted indexes.
                                                    curTable.Items.Remove(i);
                                                    break;
                                                }
                                            }
                                            if (curTable.Items.Count == 1)
                                            {
                                                break;
                                            }
                                        }
                                        // Runs even if nothing matched, writing the table back
                                        // unchanged.
                                        udfAccess.Update(curTable, key);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case OprAction.Add:
                    // Insert happens only when no value exists yet. An existing value goes to the
                    // modify branch instead.
                    if (currentUdf.Field == null && canInsert)
                    {
						udfAccess.Insert(valueUdf.Field, key);
                    }
                    else if (currentUdf.Field != null && canModify)
                    {
                        /// For multiple value table udf, combine their values.
                        /// For single value table udf and other udf types,
                        /// just replace the value of current udf. 
                        if (typeof(MxTable) == currentUdf.Field.GetType())
                        {
                            // Multi-select tables append the new options to the existing ones.
                            // Options already present are not checked for.
                            if (currentUdf.SingleSelect == false)
                            {
                                /// Combine tables' options
                                MxTable table = (MxTable)currentUdf.Field;
                                foreach (Option curOption in ((MxTable)valueUdf.Field).Items)
                                {
                                    table.Items.Add(curOption);
                                }
                                udfAccess.Update(table, key);
                            }
                            else if (((MxTable)valueUdf.Field).Items.Count != 0 || valueUdf.YesNoStyle == false)
                            {
                                // A single-select table is updated unless the new value has no
                                // items and the UDF is YesNoStyle.
                                udfAccess.Update(valueUdf.Field, key);
                            }
                        }
                        else
                        {
                            udfAccess.Update(valueUdf.Field, key);
                        }
                    }
                    break;
                case OprAction.Replace:
		                // A null current value becomes an insert, but only if a new value is
		                // given. Any existing value becomes an update.
		                if(currentUdf.Field == null)
		                {
		                    if(valueUdf.Field != null)                                      // replacing blank value with any value is insert
		                    {
		                        if(canInsert == true)
		                        {
                                    udfAccess.Insert(valueUdf.Field, key);
		                        }
		                    }
		                }
		                else
		                    if (canModify == true)                                          // replacing any value with any value is modify
		                    {
                                udfAccess.Update(valueUdf.Field, key);
		                    }

					// valueUdf.Field may be null and so replacing a value with a null value.
                    break;
            }
        }

        /// <summary>
        /// Update Goldmine UDF is the same as updating the system UDF except whether
        /// inserting, modifying and deleting actions are allowed or not.
        /// </summary>
        public static void UpdateSystemUDFItem(UdfDefinition currentUdf, UdfDefinition valueUdf, string key,
                                    OprAction action, UdfAccess udfAccess)
        {
            // Every operation is allowed, so only the current and new values decide what
            // UpdateUDFItem does.
            UpdateUDFItem(currentUdf, valueUdf, key, action, udfAccess, true, true, true);
        }

		/// <summary>
		/// For the two listed type IDs, the rights come from the object type in the key. If the key
		/// is for none of the three object types handled, nothing is updated.
		/// </summary>
		public static void UpdateUDFItem(UdfDefinition currentUdf, UdfDefinition valueUdf, string key,
									OprAction action, UdfAccess udfAccess, User currentUser)
		{
			// Goldmine additional user-defined fields, get rights from object's access rights.
			// For all other picklist and user defined fields,
			// Get access rights based on UDF insert/modify/delete rights.
			if (valueUdf.TypeId == 60028 ||
				valueUdf.TypeId == 60025
				)
			{
				MxKey curKey = new MxKey(key);
				if (curKey.IsForObject("CSCase"))
				{
					UpdateUDFItem(currentUdf, valueUdf, key, action, udfAccess,
						currentUser.Rights.CustomerServiceInsert.Value, currentUser.Rights.CustomerServiceModify.Value,
						currentUser.Rights.CustomerServiceDelete.Value);
				}
				else if (curKey.IsForObject("Opportunity"))
				{
					UpdateUDFItem(currentUdf, valueUdf, key, action, udfAccess,
						currentUser.Rights.OpportunityInsert.Value, currentUser.Rights.OpportunityModify.Value,
						currentUser.Rights.OpportunityDelete.Value);
				}
				else if (curKey.IsForObject("Campaign") || curKey.IsForObject("AutomatedCampaign"))
				{
					UpdateUDFItem(currentUdf, valueUdf, key, action, udfAccess,
						currentUser.Rights.CampaignInsert.Value, currentUser.Rights.CampaignModify.Value,
						currentUser.Rights.CampaignDelete.Value);
				}
			}
			else
			{
				UpdateUDFItem(currentUdf, valueUdf, key, action, udfAccess,
					currentUser.Rights.UdfInsert.Value, currentUser.Rights.UdfModify.Value,
					currentUser.Rights.UdfDelete.Value);
			}
		}

        /// <summary>
        /// For each value UDF, the first current UDF with the same TypeId is found. Entries with no
        /// match, a null Tag or one of the four filtered IDs are skipped.
        /// </summary>
        public static void UpdateUDFList(UdfDefinitionList curList, UdfDefinitionList valUdfList, string key,
                                        bool isUdfAdd, UdfAccess udfAccess, User currentUser)
        {
            foreach (UdfDefinition valUdf in valUdfList)
            {
                UdfDefinition curUdf = null;
                foreach (UdfDefinition item in curList)
                {
                    if (item.TypeId == valUdf.TypeId)
                    {
                        curUdf = item;
                        break;
                    }
                }

                if (curUdf != null && valUdf.Tag != null && valUdf.TypeId != 58850 &&
                    valUdf.TypeId != 58851 && 
                    valUdf.TypeId != 58852 && 
                    valUdf.TypeId != 58853)
                {
                    OprAction action = OprAction.Add;

                    // The Tag must convert to a boolean: true means remove, false means add or
                    // replace depending on isUdfAdd.
                    if (Convert.ToBoolean(valUdf.Tag))
                    {
                        action = OprAction.Remove;
                    }
                    else
                    {
                        action = isUdfAdd ? OprAction.Add : OprAction.Replace;
                    }

                    UpdateUDFItem(curUdf, valUdf, key, action, udfAccess, currentUser);
                }
            }
        }

        /// <summary>
        /// Bind Drop-down list.
        /// </summary>
        public static void BindDropDownList(DropDownList ddl, MxField field, bool isMandatory,
                                        bool addEmptyItem, bool addRemoveItem,
                                        OptionAccess optAccess, string itemRemoveStr)
        {
            // Options are loaded only when the field's type name contains "MxString". Otherwise
            // the list holds just the optional remove and empty entries.
            ddl.Items.Clear();
			ddl.CssClass = "toolbar_entry";

			if (field != null && field.GetType().Name.IndexOf("MxString") > -1)
			{
                ddl.Items.Clear();

                ddl.DataSource = optAccess.ReadList(field, true);
                ddl.DataTextField = "DisplayValue";
                ddl.DataValueField = "FieldValue";
                ddl.DataBind();
			}
            
			if (addRemoveItem)
            {
                // Both extras go in at index 0, so the empty entry ends up first and the remove
                // entry second.
                ddl.Items.Insert(0, new ListItem(itemRemoveStr, ItemRemoveKey));
            }

			if (addEmptyItem)
            {
                ddl.Items.Insert(0, new ListItem("", ""));
            }

			if (field != null && field.GetType().Name.IndexOf("MxString") > -1)
			{
				// Selects the item whose value equals the field's string. If none matches, nothing
				// is selected.
				if (ddl.Items.FindByValue(((MxString)field).Value) != null)
					ddl.Items.FindByValue(((MxString)field).Value).Selected = true;
			}
        }

		/// <summary>
		/// Bind Drop-down list.
		/// </summary>
		public static void BindDropDownList(Valraria.Web.UI.MaxComboBox ddl, MxField field, bool isMandatory,
										bool addEmptyItem, bool addRemoveItem,
										OptionAccess optAccess, string itemRemoveStr)
		{
			ddl.Items.Clear();
			
			// STYLE - Set the style on the ddl
			ddl.CssClass = "toolbar_entry";
			if (isMandatory)
			{
				// Mandatory fields get the required style in place of the default one.
				ddl.CssClass = "toolbar_entry_required";
			}

			if (field != null)
			{
				if (field.GetType().Name.IndexOf("MxString") > -1)
				{
					ddl.Items.Clear();
					try
					{
						ddl.DataSource = optAccess.ReadList(field, true);
						ddl.DataTextField = "DisplayValue";
						ddl.DataValueField = "FieldValue";
						ddl.DataBind();
					}
					catch (Exception)
					{
						// Don't care if it has an exception, set the value anyway.  
						// This is so it can restore UDFs that have been orphaned in the database.
					}
					// Set even when reading the options failed, so a value missing from the list
					// is still shown.
					ddl.Value = ((MxString) field).Value;

				}

				// CONTROL - Set the max length on the ctrl
				if (field.GetType()==typeof(MxString))
				{
					// The exact type is checked here, unlike the name test above, so a type whose
					// name merely contains "MxString" gets no length limit.
					ddl.MaxLength = ((MxString) field).MaximumCharacters;
				}
			}

			if (addRemoveItem)
			{
				ddl.Items.Insert(0, new ListItem(itemRemoveStr, ItemRemoveKey));
			}

			if (addEmptyItem)
			{
				ddl.Items.Insert(0, new ListItem("", ""));
			}
		}

		/// <summary>
		/// Bind Drop-down list.
		/// </summary>
		public static void BindDropDownList(Valraria.Web.UI.MaxCombo2 ddl, MxField field, bool isMandatory,
			bool addEmptyItem, bool addRemoveItem,
			OptionAccess optAccess, string itemRemoveStr)
		{
			ddl.Items.Clear();
			
			// STYLE - Set the style on the ddl
			ddl.CssClass = "toolbar_entry";
			if (isMandatory)
			{
				ddl.CssClass = "toolbar_entry_required";
			}

			if (field != null)
			{
				if (field.GetType().Name.IndexOf("MxString") > -1)
				{
					ddl.Items.Clear();
					try
					{
						OptionList optList = optAccess.ReadList(field, true);

						foreach (Option opt in optList) 
						{
							// Items are plain display strings, with no separate option values.
							ddl.Items.Add(opt.DisplayValue);
						}

					}
					catch (Exception)
					{
						// Don't care if it has an exception, set the value anyway.  
						// This is so it can restore UDFs that have been orphaned in the database.
					}
					// The field's stored value is put into the text box as it is, not looked up
					// among the display values.
					ddl.Text = ((MxString) field).Value;

				}

				// CONTROL - Set the max length on the ctrl
				if (field.GetType()==typeof(MxString))
				{
					ddl.MaxLength = ((MxString) field).MaximumCharacters;
				}
			}

			if (addRemoveItem)
			{
				// Only the remove text is inserted here, without ItemRemoveKey as a value.
				ddl.Items.Insert(0, itemRemoveStr);
			}

			if (addEmptyItem)
			{
				ddl.Items.Insert(0, "");
			}
		}

		/// <summary>
		/// Bind Drop-down list.
		/// </summary>
		public static void BindDropDownList(DropDownList ddl, int udfTypeId, bool isMandatory,
										bool addEmptyItem, bool addRemoveItem,
										UdfDefinitionList udfDefList, string itemRemoveStr)
		{
			ddl.Items.Clear();

			// Looks the definition up by type ID in the supplied list. If it is null, only the
			// optional extra entries are added.
			UdfDefinition udfDef = UdfManager.GetMyUdfByID(udfDefList, udfTypeId).definition;
			if (udfDef != null)
			{
				// Options are added in the order MaxData.SortUdfTableItems returns them, each with
				// its display text and field value.
				OptionList optList = MaxData.SortUdfTableItems(udfDef);
				foreach (Option opt in optList)
				{
					ListItem li = new ListItem(opt.DisplayValue, opt.FieldValue);
					ddl.Items.Add(li);
				}
			}
            
			if (addRemoveItem)
			{
				ddl.Items.Insert(0, new ListItem(itemRemoveStr, ItemRemoveKey));
			}

			if (addEmptyItem)
			{
				ddl.Items.Insert(0, new ListItem("", ""));
			}
		}

		#endregion
	}
}
