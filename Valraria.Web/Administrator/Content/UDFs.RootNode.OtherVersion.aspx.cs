using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using MaxBusObj;
using MaxMetaObj;
using metabase;
using BusObjConst;
using Valraria.Common;

public partial class Content_UDFs : Valraria.Web.MaxAdminContentPage
{
	//-------------------------
	// Private class for a node for a root tree
	//-------------------------
	private class RootNode
	{
		public TreeNode Node;
		public CollectionBase MemberList;
		public string ItemName;

		// Constructor for a root node that creates a new root node
		public RootNode(String NodeText, String NodeValue, CollectionBase Members, String ItemDisplayName)
		{
			this.Node = new TreeNode(NodeText, NodeValue);
			// Clicking the root only expands or collapses it and raises no selection postback.
			this.Node.SelectAction = TreeNodeSelectAction.Expand;
			this.MemberList = Members;
			this.ItemName = ItemDisplayName;
		}

		// Constructor for a root node that won't be expanded
		public RootNode(TreeNode ExistingNode, CollectionBase Members)
		{
			// ItemName stays null here; this overload keeps the given node's own SelectAction.
			this.Node = ExistingNode;
			this.MemberList = Members;
		}

		/// <summary>
		/// Node and MemberList stay null until assigned; callers must set them before use.
		/// </summary>
		public RootNode()
		{
			this.Node = null;
			this.MemberList = null;
		}
	}
}
