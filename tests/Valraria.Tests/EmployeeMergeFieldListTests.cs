using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The Employee portal's merge-field list (Dialogs/MergeFieldList.aspx), framed in the merge-field dialog of the column setups.</summary>
	[Collection("data folder")]
	public class EmployeeMergeFieldListTests : SalesAddressBook
	{
		private class ListPage : Valraria.Employee.Dialogs.MergeFieldList
		{
			public ListPage() { lblWait = new HtmlGenericControl(); TreeViewControl = new TreeView(); }
			public TreeNodeCollection Load()
			{
				typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, new object[] { HttpContext.Current });
				OnInit(EventArgs.Empty); Page_Load(this, EventArgs.Empty); return TreeViewControl.Nodes;
			}
		}

		[Fact]
		public void TheBasicFolderOffersTheEntrysOwnFields()
		{
			ListPage page = new ListPage();
			EmployeeRequest.Open(page, "Dialogs/MergeFieldList.aspx", master, login, false, "ownertype=1");
			TreeNodeCollection basic = page.Load()[0].ChildNodes;
			Assert.Contains(basic.Cast<TreeNode>(), n => n.NavigateUrl.EndsWith(",\"First Name\");"));
		}
	}
}
