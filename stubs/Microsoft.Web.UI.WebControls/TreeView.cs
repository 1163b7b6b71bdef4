// Stand-in for the Internet Explorer Web Controls' tree view (Microsoft.Web.UI.WebControls): the members that
// the portals call. It renders its nodes as nested lists; a node's text is markup, shown as it is, with its
// image before it; a folder's children are shown when it is expanded, and a click on its image shows or hides them.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
	/// <summary>CSS properties of a tree state, written into the nodes' style attribute.</summary>
	public class CssCollection
	{
		private readonly Hashtable values = new Hashtable();

		public void Add(string name, string value) { values[name] = value; }

		public string CssText
		{
			get
			{
				string s = "";
				foreach (DictionaryEntry e in values) s += e.Key + ":" + e.Value + ";";
				return s;
			}
		}
	}

	public class TreeNode
	{
		private readonly TreeNodeCollection nodes = new TreeNodeCollection();

		public string Text = "";
		public string ImageUrl = "";
		public bool Expanded;
		public string ID = "";
		public string NodeData = "";

		public TreeNodeCollection Nodes { get { return nodes; } }
	}

	public class TreeNodeCollection : CollectionBase
	{
		public TreeNode this[int index] { get { return (TreeNode)List[index]; } }

		public int Add(TreeNode node) { return List.Add(node); }
	}

	public class TreeView : WebControl
	{
		private readonly TreeNodeCollection nodes = new TreeNodeCollection();

		public TreeView() : base(HtmlTextWriterTag.Div) { }

		public CssCollection DefaultStyle = new CssCollection();
		public CssCollection HoverStyle = new CssCollection();
		public CssCollection SelectedStyle = new CssCollection();

		public TreeNodeCollection Nodes { get { return nodes; } }

		protected override void RenderContents(HtmlTextWriter writer)
		{
			RenderNodes(writer, nodes, true);
		}

		private void RenderNodes(HtmlTextWriter writer, TreeNodeCollection list, bool shown)
		{
			writer.Write("<ul style=\"list-style:none;padding-left:16px;margin:0;" + (shown ? "" : "display:none;") + "\">");
			foreach (TreeNode node in list)
			{
				writer.Write("<li id=\"" + System.Web.HttpUtility.HtmlAttributeEncode(node.ID) + "\" style=\"" + DefaultStyle.CssText + "\">");
				writer.Write("<table cellpadding=0 cellspacing=0 width='100%'><tr><td width=18 valign=top>");
				if (node.ImageUrl.Length > 0)
					writer.Write("<img src=\"" + ResolveClientUrl(node.ImageUrl) + "\"" + (node.Nodes.Count > 0
						? " onclick=\"var u=this.parentNode.parentNode.parentNode.parentNode.nextSibling;u.style.display=u.style.display=='none'?'':'none';\"" : "") + ">");
				writer.Write("</td><td>" + node.Text + "</td></tr></table>");
				if (node.Nodes.Count > 0) RenderNodes(writer, node.Nodes, node.Expanded);
				writer.Write("</li>");
			}
			writer.Write("</ul>");
		}
	}
}
