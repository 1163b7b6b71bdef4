/*
 * Drives the customer portal's merge-field list page without a web server. A nested subclass binds
 * the page to the current test request, runs its load handler and renders only the placeholder the
 * page fills, so assertions can search plain HTML for headings and for the escaped labels handed
 * back to the caller. Each test first stores folder and field setups for address book entries
 * through the fixture's master, then opens the page with an owner type in the query string. One
 * test instead reads the definition list directly to check how an inactive folder marks the fields
 * nested below it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The customer portal's merge-field list (Dialogs/MergeFieldList.aspx), opened in the merge-field dialog of the column setups.</summary>
	[Collection("data folder")]
	public class CustomerMergeFieldListTests : SalesAddressBook
	{
		private class ListPage : Valraria.External.Dialogs.MergeFieldList
		{
			/// <summary>
			/// Supplies the placeholder the page draws its field tree into; Load renders only this
			/// control, so the result holds just the tree.
			/// </summary>
			public ListPage() { placeholder = new PlaceHolder(); }
			public string Load()
			{
				// SetContext is non-public on Page, so it is invoked by reflection to bind the
				// page to the request EmployeeRequest.Open prepared; it has to run before
				// Page_Load, which reads that request.
				typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, new object[] { HttpContext.Current });
				Page_Load(this, EventArgs.Empty);
				StringWriter html = new StringWriter();
				placeholder.RenderControl(new HtmlTextWriter(html));
				return html.ToString();
			}
		}

		[Fact]
		public void ListsTheEntryFieldsAndTheirUdfsEachHandingBackItsLabel()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupFolder billing = new UdfSetupFolder();
			billing.Name.Value = "Billing";
			billing.ForAbEntry = true;
			udfs.UdfSetupInsert(billing);
			UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			code.Name.Value = "Account Code";
			code.Company.Value = true;
			code.ParentFolder.Value = billing.Key;
			udfs.UdfSetupInsert(code);
			ListPage page = new ListPage();
			// The page reads the owner type from this query string; with 1 it lists the entry
			// fields, as the assertions below expect.
			EmployeeRequest.Open(page, "Dialogs/MergeFieldList.aspx", master, login, false, "ownertype=1");
			string html = page.Load();
			Assert.True(html.IndexOf("Basic Fields") < html.IndexOf("__updateCaller(this, &quot;Company Name&quot;"));
			// a field in a folder is drawn in a subfolder of its folder's name, and hands back its path
			Assert.True(html.IndexOf("User-Defined Fields") < html.IndexOf("&nbsp;Billing"));
			// The C# literal \\\\ puts two backslashes into the HTML, so the folder-and-name path
			// Billing\Account Code appears with its separator escaped inside the script string.
			Assert.True(html.IndexOf("&nbsp;Billing") < html.IndexOf("__updateCaller(this, &quot;Billing\\\\Account Code&quot;"));
			// the folder itself is no field to pick
			Assert.DoesNotContain("__updateCaller(this, &quot;Billing&quot;", html);
		}

		[Fact]
		public void AFolderIsDrawnUnderItsNameAsTyped()
		{
			UdfSetupFolder tools = new UdfSetupFolder(UdfSetupFor.AbEntry);
			// The angle brackets check that the heading is HTML-encoded, so < and > come out as
			// &lt; and &gt;.
			tools.Name.Value = "Tools <beta>";
			master.CreateUdfAccess(login).UdfSetupInsert(tools);
			UdfSetupAlphanumeric gauge = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			gauge.Name.Value = "Gauge";
			gauge.Company.Value = true;
			gauge.ParentFolder.Value = tools.Key;
			master.CreateUdfAccess(login).UdfSetupInsert(gauge);
			ListPage page = new ListPage();
			EmployeeRequest.Open(page, "Dialogs/MergeFieldList.aspx", master, login, false, "ownertype=1");
			Assert.Contains("&nbsp;Tools &lt;beta&gt;", page.Load());
			// the advanced search's field list draws its folders alike
			StringWriter html = new StringWriter();
			new Valraria.External.Dialogs.AdvSearch.TreeFolder("Tools <beta>", true).RenderControl(new HtmlTextWriter(html));
			Assert.Contains("&nbsp;Tools &lt;beta&gt;", html.ToString());
		}

		[Fact]
		public void AFieldInAnInactiveFolderOrUnderOneIsMarked()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupFolder billing = new UdfSetupFolder(UdfSetupFor.AbEntry), old = new UdfSetupFolder(UdfSetupFor.AbEntry);
			billing.Name.Value = "Billing";
			// Only Billing is inactive; Old sits under it and Account Code under Old, so the mark
			// has to pass down two levels, while Tax Number, in no folder, stays unmarked.
			billing.Inactive.Value = true;
			udfs.UdfSetupInsert(billing);
			old.Name.Value = "Old";
			old.ParentFolder.Value = billing.Key;
			udfs.UdfSetupInsert(old);
			UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry), tax = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			code.Name.Value = "Account Code";
			code.ParentFolder.Value = old.Key;
			udfs.UdfSetupInsert(code);
			tax.Name.Value = "Tax Number";
			udfs.UdfSetupInsert(tax);
			UdfDefinitionList list = udfs.ReadUdfDefinitionList(new AbEntry().Key);
			udfs.PropagateInactiveFolders(list);
			// Names are looked up in capitals; the folder Old is not found by this lookup at all.
			Assert.True(Valraria.Employee.UdfManager.GetUdfDefByName(list, "ACCOUNT CODE").InInactiveFolder);
			Assert.False(Valraria.Employee.UdfManager.GetUdfDefByName(list, "TAX NUMBER").InInactiveFolder);
			Assert.Null(Valraria.Employee.UdfManager.GetUdfDefByName(list, "OLD"));
		}

		[Fact]
		public void AnUnknownOwnerTypeDrawsNoTreeAndSaysSo()
		{
			ListPage page = new ListPage();
			EmployeeRequest.Open(page, "Dialogs/MergeFieldList.aspx", master, login, false, "ownertype=9");
			// Owner type 9 is not one the page knows: nothing is rendered, and an alert is queued
			// as a startup script under the key alert_msg.
			Assert.Equal("", page.Load());
			Assert.True(page.IsStartupScriptRegistered("alert_msg"));
		}
	}
}
