/*
 * Event arguments that carry one TreeNode, set at construction and exposed read-only through Node.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;

namespace Valraria.Administrator {
    public sealed class CheckedNodeEventArgs : EventArgs {
			private TreeNode _node;
			
			public CheckedNodeEventArgs(TreeNode node) {
					_node = node;
			}
			
			public TreeNode Node {
				get {
					return _node;
				}
			}
    }
}
