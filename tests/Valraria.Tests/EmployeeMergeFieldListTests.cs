/*
 * Drives the Employee merge-field list page outside a web server and checks the tree it builds for
 * address-book entries. ListPage sets the controls the page would otherwise get from its markup,
 * binds the page to the current HttpContext, then runs OnInit and Page_Load in that order and
 * returns the tree's top nodes. Each test opens a request with ownertype=1 before calling Load, so
 * a context exists when the page is bound to it. Top node 0 holds the entry's own fields, and top
 * node 1 holds the user-defined folders.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The Employee portal's merge-field list (Dialogs/MergeFieldList.aspx), framed in the merge-field dialog of the column setups.</summary>
	[Collection("data folder")]
	public class EmployeeMergeFieldListTests : SalesAddressBook
	{
		private class ListPage : Valraria.Employee.Dialogs.MergeFieldList
		{
			/// <summary>
			/// The label and tree are assigned here because no markup is parsed, so Page_Load has
			/// controls to fill.
			/// </summary>
			public ListPage() { lblWait = new HtmlGenericControl(); TreeViewControl = new TreeView(); }
			public TreeNodeCollection Load()
			{
				// SetContext is non-public on Page, so it is reached by reflection to bind the
				// page to the request that EmployeeRequest.Open set up.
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
			// Each field node's link ends in a script call whose last argument is the quoted field
			// name.
			Assert.Contains(basic.Cast<TreeNode>(), n => n.NavigateUrl.EndsWith(",\"First Name\");"));
		}

		[Fact]
		public void FoldersOfOneNameUnderDifferentParentsKeepTheirOwnFields()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			// Both regions get a child folder with the same name "Sales", each holding its own
			// company field.
			foreach (string region in new string[] { "East", "West" })
			{
				UdfSetupFolder parent = new UdfSetupFolder(UdfSetupFor.AbEntry), sales = new UdfSetupFolder(UdfSetupFor.AbEntry);
				parent.Name.Value = region;
				udfs.UdfSetupInsert(parent);
				sales.Name.Value = "Sales";
				// The parent's Key is read only after UdfSetupInsert, so the insert has to come
				// first.
				sales.ParentFolder.Value = parent.Key;
				udfs.UdfSetupInsert(sales);
				UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
				code.Name.Value = region + " Code";
				code.Company.Value = true;
				code.ParentFolder.Value = sales.Key;
				udfs.UdfSetupInsert(code);
			}
			ListPage page = new ListPage();
			EmployeeRequest.Open(page, "Dialogs/MergeFieldList.aspx", master, login, false, "ownertype=1");
			TreeNodeCollection folders = page.Load()[1].ChildNodes;
			foreach (string region in new string[] { "East", "West" })
			{
				// Single requires each region node to have exactly one child folder holding
				// exactly one field, which fails if both Sales folders were merged into one.
				TreeNode sales = folders.Cast<TreeNode>().Single(n => n.Text == region).ChildNodes.Cast<TreeNode>().Single();
				Assert.Equal(region + " Code", sales.ChildNodes.Cast<TreeNode>().Single().Text);
			}
		}
	}
}
