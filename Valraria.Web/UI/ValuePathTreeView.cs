using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
	/// <summary>
	/// A TreeView whose node selection posts back the argument that ASP.NET's TreeView posts: "s" and the node's
	/// value path, which pages read from __EVENTARGUMENT (the mandatory fields page). Mono's TreeView posts
	/// "sel|" and the node's index path instead; under Mono this control writes the one and reads it back as the other.
	/// </summary>
	public class ValuePathTreeView : TreeView
	{
		private static readonly bool onMono = Type.GetType("Mono.Runtime") != null;

		protected override void Render(HtmlTextWriter writer)
		{
			if (!onMono) { base.Render(writer); return; }
			StringWriter sw = new StringWriter();
			base.Render(new HtmlTextWriter(sw));
			string html = sw.ToString();
			ForEachNode(Nodes, "", delegate (TreeNode node, string indexPath)
			{
				// the value path goes into a quoted script string: its backslashes and quotes escaped (a node's text may be markup)
				html = html.Replace("sel|" + indexPath + "&#39;", "s" + HttpUtility.HtmlAttributeEncode(node.ValuePath.Replace("\\", "\\\\").Replace("'", "\\'")) + "&#39;");
			});
			writer.Write(html);
		}

		protected override void RaisePostBackEvent(string eventArgument)
		{
			if (onMono && eventArgument != null && eventArgument.StartsWith("s") && !eventArgument.StartsWith("sel|"))
			{
				string valuePath = eventArgument.Substring(1).Replace("\\\\", "\\");
				string found = null;
				ForEachNode(Nodes, "", delegate (TreeNode node, string indexPath) { if (found == null && node.ValuePath == valuePath) found = indexPath; });
				if (found == null) return;
				eventArgument = "sel|" + found;
			}
			raiseSelection = true;
			base.RaisePostBackEvent(eventArgument);
			raiseSelection = false;
		}

		private bool raiseSelection;

		// Mono raises SelectedNodeChanged also when the code sets a node's Selected; the event is raised
		// once, for the node that the user selected, as ASP.NET does.
		protected override void OnSelectedNodeChanged(EventArgs e)
		{
			if (onMono && !raiseSelection) return;
			raiseSelection = false;
			base.OnSelectedNodeChanged(e);
		}

		private delegate void NodeVisitor(TreeNode node, string indexPath);

		private static void ForEachNode(TreeNodeCollection nodes, string prefix, NodeVisitor visit)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				string indexPath = prefix + i;
				visit(nodes[i], indexPath);
				ForEachNode(nodes[i].ChildNodes, indexPath + "_", visit);
			}
		}
	}
}
