/*
 * Exercises user-defined field set-ups for address book entries and cases through UdfAccess, and
 * drives the Administrator fields page and the move dialog by reflection. The constructor inserts
 * the company Acme, and every value read and write here uses its key. Definition finds one
 * set-up's definition and value for Acme by key, and Lists checks a set-up list for a key.
 * FieldsPage builds the fields page with fresh controls, a request and the base class fields it
 * reads, so tests can set the selected tree node and call a button handler directly. Several tests
 * delete a set-up after the page has selected it, to see how the page reacts to a field that is
 * gone.
 */
using System;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class UdfPagesTests : SalesAddressBook
	{
		/// <summary>
		/// Each test instance gets one company: the initializer creates it and the constructor
		/// names and inserts it.
		/// </summary>
		private readonly Company acme = new Company();

		public UdfPagesTests()
		{
			acme.CompanyName.Value = "Acme";
			master.CreateAbEntryAccess(login).Insert(acme);
		}

		private UdfDefinition Definition(UdfAccess udfs, string key)
		{
			// Reads the definitions for Acme with true and returns null when none has the key.
			// Tests use the returned Field to see Acme's stored value.
			foreach (UdfDefinition d in udfs.ReadUdfDefinitionAndUdfList(acme.Key, true)) if (d.Key == key) return d;
			return null;
		}

		private static bool Lists(UdfSetupList list, string key)
		{
			foreach (UdfSetup s in list) if (s.Key == key) return true;
			return false;
		}

		[Fact]
		public void ATableFieldDefinedForEntriesIsSetAndChangedByItsItems()
		{
			// As the field pages do: a set-up made for the address book's entries, its items, then the value's items.
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupTable region = new UdfSetupTable(UdfSetupFor.AbEntry);
			region.Name.Value = "Region";
			// Company is set so that the set-up is read for the company Acme.
			region.Company.Value = true;
			udfs.UdfSetupInsert(region);
			foreach (string name in new[] { "North", "South" })
			{
				UdfSetupTableItem item = new UdfSetupTableItem();
				item.Name.Value = name;
				udfs.UdfSetupTableItemInsert(region.Key, ref item);
			}
			UdfDefinition d = Definition(udfs, region.Key);
			Assert.Equal(2, d.Items.Count);
			// A new empty table value. The first Update stores North, and the second, after
			// clearing, stores South.
			MxTable value = (MxTable)d.NewEmptyField(true);
			value.Items.Add(d.Items[0]);
			udfs.Update(value, acme.Key);
			value.Items.Clear();
			value.Items.Add(d.Items[1]);
			udfs.Update(value, acme.Key);
			MxTable stored = (MxTable)Definition(udfs, region.Key).Field;
			// The second Update replaced the first item instead of adding to it, leaving one item,
			// South.
			Assert.Equal("South", stored.Text);
			Assert.Single(stored.Items);
		}

		[Fact]
		public void TheMoveDialogOfAFieldInAFolderOpensOnThatFolder()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupFolder billing = new UdfSetupFolder(UdfSetupFor.AbEntry);
			billing.Name.Value = "Billing";
			udfs.UdfSetupInsert(billing);
			UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			code.Name.Value = "Code";
			code.Company.Value = true;
			// The field sits in the Billing folder, which the move dialog's folder list should
			// select.
			code.ParentFolder.Value = billing.Key;
			udfs.UdfSetupInsert(code);

			EmployeeRequest.None();
			Dialogs_TabbedDialogs_Tabs_SetupUDFs_UDFMoveTo page = new Dialogs_TabbedDialogs_Tabs_SetupUDFs_UDFMoveTo();
			// DeclaredOnly limits this to the page's own control fields, so base class fields are
			// left untouched.
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			// The field's key goes into the query, URL-encoded.
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Tabs/SetupUDFs/UDFMoveTo.aspx", master, login, true, "key=" + HttpUtility.UrlEncode(code.Key));
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			// OnInit runs before Page_Load, the order the page lifecycle uses.
			page.GetType().GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
			page.GetType().GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			DropDownList folders = (DropDownList)Field(page, "FolderList");
			Assert.Equal(billing.Key, folders.SelectedValue);
		}

		/// <summary>The Administrator portal's page of the entries' fields, as MASTER's request finds it.</summary>
		private Content_UDFs FieldsPage()
		{
			EmployeeRequest.None();
			Content_UDFs page = new Content_UDFs();
			foreach (FieldInfo f in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			EmployeeRequest.Open(page, "Content/UDFs.aspx", master, login, true, "CID=udfab")["UdfClient"] = "AB";
			typeof(Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
			// These fields are declared on MaxAdminContentPage. Reflection on the page's own type
			// does not return a base class's private fields, so they are looked up on the base
			// type.
			typeof(MaxAdminContentPage).GetField("ABMaster", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, master);
			typeof(MaxAdminContentPage).GetField("LoginString", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, login);
			// The page gets a string resource manager built for the Administrator module from the
			// shared and Administrator resources and the current context.
			page.GetType().GetField("m_StrResMgr", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.AMGRAdmin, Resources.PortalShared.ResourceManager, Resources.ValrariaAdministrator.ResourceManager, HttpContext.Current));
			typeof(MaxAdminContentPage).GetField("CurrentUser", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, HttpContext.Current.Session["loggedInUser"]);
			return page;
		}

		[Fact]
		public void AddingAFolderWhileTheSelectedFieldWasRemovedElsewhereOpensNoForm()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			code.Name.Value = "Code";
			code.Company.Value = true;
			udfs.UdfSetupInsert(code);

			// the Administrator portal's fields page with the field selected, which another administrator then deletes
			Content_UDFs page = FieldsPage();
			((System.Web.UI.HtmlControls.HtmlInputHidden)Field(page, "CurrentSelectedTreeNodeValuePath")).Value = "AL@" + code.Key;
			Panel folderForm = (Panel)Field(page, "UdfFolderPanel");
			folderForm.Visible = false;
			// Deleting the field after it was selected leaves the page pointing at a field that no
			// longer exists.
			udfs.UdfSetupDelete(code.Key);

			page.GetType().GetMethod("AddFolderButton_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// The folder form stays hidden.
			Assert.False(folderForm.Visible);
		}

		[Fact]
		public void TwoAdjacentItemsCheckedOnTheFieldsPageMoveDownTogether()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupTable region = new UdfSetupTable(UdfSetupFor.AbEntry);
			region.Name.Value = "Region";
			region.Company.Value = true;
			udfs.UdfSetupInsert(region);
			string[] keys = new string[3];
			for (int i = 0; i < 3; i++)
			{
				UdfSetupTableItem item = new UdfSetupTableItem();
				item.Name.Value = new[] { "East", "North", "West" }[i];
				// UdfSetupTableItemInsert sets the item's key through the ref argument. The key is
				// kept for the order check below.
				udfs.UdfSetupTableItemInsert(region.Key, ref item);
				keys[i] = item.Key;
			}

			// the Administrator portal's fields page showing the field's items, East and North checked
			Content_UDFs page = FieldsPage();
			((MultiView)Field(page, "UDFsMultiView")).Views.Add((View)Field(page, "UDFView"));
			// The checked keys are passed comma-joined with a trailing comma: East and North.
			page.GetType().GetMethod("LoadUDFItemList", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string), typeof(string) }, null).Invoke(page, new object[] { region.Key, keys[0] + "," + keys[1] + "," });

			page.GetType().GetMethod("MoveDownUdfItemButton_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			string order = "";
			foreach (TreeNode node in ((TreeView)Field(page, "UdfItemTreeView")).Nodes[0].ChildNodes)
				if (node.Value != "ITEM@INSERT") order += node.Value + " ";
			// Starting from East, North, West with the first two checked, moving down gives West,
			// East, North. The checked pair moves past West together.
			Assert.Equal("ITEM@" + keys[2] + " ITEM@" + keys[0] + " ITEM@" + keys[1] + " ", order);
		}

		[Fact]
		public void DeletingAFolderAfterASystemFieldOffersYes()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupFolder billing = new UdfSetupFolder(UdfSetupFor.AbEntry);
			billing.Name.Value = "Billing";
			udfs.UdfSetupInsert(billing);

			Content_UDFs page = FieldsPage();
			foreach (string n in new[] { "", "2" })
				foreach (string view in new[] { "UdfButtonView", "DeleteUdfConfirmView" })
					((MultiView)Field(page, "UdfButtonsMultiView" + n)).Views.Add((View)Field(page, view + n));
			System.Web.UI.HtmlControls.HtmlInputHidden selected = (System.Web.UI.HtmlControls.HtmlInputHidden)Field(page, "CurrentSelectedTreeNodeValuePath");
			// Delete on the Category field, which cannot be deleted, then No; then Delete on the folder
			selected.Value = "TA@UdfSetupTable-SYS60030";
			page.GetType().GetMethod("DeleteUdfButton_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// This set-up cannot be deleted, so the confirmation shows no Yes button.
			Assert.False(((Control)Field(page, "DeleteUdfYesButton")).Visible);
			page.GetType().GetMethod("DeleteUdfNoButton_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			selected.Value = "FO@" + billing.Key;
			page.GetType().GetMethod("DeleteUdfButton_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// After No and a new Delete on the folder, Yes shows again; hiding it earlier does not
			// carry over.
			Assert.True(((Control)Field(page, "DeleteUdfYesButton")).Visible);
		}

		[Fact]
		public void DeletingAFieldThatWasRemovedElsewhereAsksNothing()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupAlphanumeric code = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			code.Name.Value = "Code";
			code.Company.Value = true;
			udfs.UdfSetupInsert(code);

			Content_UDFs page = FieldsPage();
			((System.Web.UI.HtmlControls.HtmlInputHidden)Field(page, "CurrentSelectedTreeNodeValuePath")).Value = "AL@" + code.Key;
			udfs.UdfSetupDelete(code.Key);
			page.GetType().GetMethod("DeleteUdfButton_OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { null, EventArgs.Empty });
			// -1 is MultiView's index for no active view, so no confirmation is shown.
			Assert.Equal(-1, ((MultiView)Field(page, "UdfButtonsMultiView")).ActiveViewIndex);
		}

		/// <summary>
		/// Reads a private instance field declared on the page's own type.
		/// </summary>
		private static object Field(Page page, string name) { return page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page); }

		[Fact]
		public void ATableValueOfTwoItemsIsHandedBackAsOneLine()
		{
			// the table editor's answer to its opener is the value's string, written into a script string
			MxTable value = new MxTable();
			value.Text = "North\nSouth";
			// The lines of the table text come back joined by a comma and a space.
			Assert.Equal("North, South", value.ToString());
		}

		[Fact]
		public void ASimpleFieldValueIsDeletedAsTheWirelessDeletePageDoes()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupAlphanumeric note = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			note.Name.Value = "Note";
			note.Company.Value = true;
			udfs.UdfSetupInsert(note);
			udfs.SetFieldValue(note.Key, acme.Key, "call back", null);
			UdfDefinition d = Definition(udfs, note.Key);
			Assert.Equal("call back", d.Field.Text);
			// Deleting the value leaves the definition without a Field.
			udfs.Delete(d.Field, acme.Key);
			Assert.Null(Definition(udfs, note.Key).Field);
		}

		[Fact]
		public void RollingBackAFieldFilledInDuringTheEditRemovesItsValue()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupAlphanumeric note = new UdfSetupAlphanumeric(UdfSetupFor.AbEntry);
			note.Name.Value = "Note";
			note.Company.Value = true;
			udfs.UdfSetupInsert(note);
			// the field's state before the edit: no value, as read for the entry
			System.Web.SessionState.HttpSessionState session = EmployeeRequest.Open(new Page(), "Dialogs/editsimpleudf.aspx", master, login);
			// Store keeps in the session the field as read before any value was set.
			Valraria.Employee.UdfRollback.Store(session, udfs.ReadUdf(udfs.ReadUdfDefinitionList(acme.Key, note.Key)[0], acme.Key));
			udfs.SetFieldValue(note.Key, acme.Key, "call back", null);
			// Rollback puts that stored state back, which here removes the value set in between.
			Valraria.Employee.UdfRollback.Rollback(session, udfs, acme.Key);
			Assert.Null(Definition(udfs, note.Key).Field);
		}

		[Fact]
		public void AFormulaThatCannotBeWorkedOutIsRefused()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupNumericFormula total = new UdfSetupNumericFormula(UdfSetupFor.AbEntry);
			total.Name.Value = "Total";
			total.Formula.Value = "1 +";
			// A formula that ends in an operator fails verification, while 1 + 2 passes without
			// throwing.
			Assert.Throws<MxValidationException>(() => udfs.VerifyFormula(total, new AbEntry()));
			total.Formula.Value = "1 + 2";
			udfs.VerifyFormula(total, new AbEntry());
		}

		[Fact]
		public void ASetupMadeForCasesIsListedWithTheCasesFields()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupDate due = new UdfSetupDate(UdfSetupFor.CSCase);
			due.Name.Value = "Due";
			udfs.UdfSetupInsert(due);
			// A set-up made for cases is listed with the cases' set-ups and not with the entries'
			// set-ups.
			Assert.True(Lists(udfs.ReadCSCaseUdfSetupList(), due.Key));
			Assert.False(Lists(udfs.ReadAbEntryUdfSetupList(), due.Key));
			// The cases' product set-up is named Products.
			Assert.Equal("Products", udfs.ReadCSCaseProductUdfSetup().Name.Value);
		}

		[Fact]
		public void ABuiltInFieldRequestedByNoUserNamesNoDeletedUser()
		{
			// the field tree's "requested by" column of the predefined fields, which no user asked for
			UdfSetup category = null;
			// Picks out the predefined set-up by its key from the entries' list.
			foreach (UdfSetup s in master.CreateUdfAccess(login).ReadAbEntryUdfSetupList()) if (s.Key == "UdfSetupTable-SYS60030") category = s;
			// An empty RequestedBy gives an empty friendly name, not the deleted-user text.
			Assert.Equal("", master.CreateUserAccess(login).GetUsersFriendlyNameByKey(category.RequestedBy.Value));
			// A key that belongs to no existing user gives a name ending in (Deleted).
			Assert.EndsWith("(Deleted)", master.CreateUserAccess(login).GetUsersFriendlyNameByKey("User-GONE"));
		}
	}
}
