/*
 * A TreeView subclass that adds only a CheckboxClick event, typed with CheckedNodeEventArgs.
 */
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Valraria.Administrator
{
  public class PBCBTreeView : TreeView
  {
    public delegate void CheckboxClickHandler(object sender, CheckedNodeEventArgs e);
    public event CheckboxClickHandler CheckboxClick;
  }
}
