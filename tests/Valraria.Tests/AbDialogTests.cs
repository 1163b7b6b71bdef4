/*
 * Drives the address-book tabbed dialog without a browser. Each test builds a dialog over the
 * master and login that the base class supplies, presses footer buttons through DoAction, and
 * checks what was stored by reading it back through fresh access objects. The constructor seeds
 * one company before every test, so a company count of one after an action means nothing new was
 * stored. Small nested tab pages play the portal's tab pages and decide what the Save step
 * answers. Other tests set private fields of the real page and tab classes by reflection, standing
 * in for what markup and OnInit would do. xUnit runs tests of one named collection one after
 * another, never in parallel.
 */
extern alias webservice;
using System;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Web.UI.WindowTabs;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class AbDialogTests : SalesAddressBook
	{
		private readonly Company acme;

		/// <summary>The address-book dialog of a session, with its footer, tabs and toolbar, as the page's markup gives them.</summary>
		private class AbDialog : MaxTabbedAbDialog
		{
			/// <summary>
			/// A field initializer runs before the constructor body, so EmployeeRequest.None is
			/// always called ahead of Open for every dialog built here.
			/// </summary>
			private readonly bool noRequest = EmployeeRequest.None();

			public AbDialog(AddressBookMaster master, string login)
			{
				EmployeeRequest.Open(this, "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
				ActionsFooter = new MaxActionsFooter();
				WindowTabs = new MaxWindowTabs();
				Toolbar = new Panel();
				// The access object is made for the same login, so the dialog reads and writes the
				// same store the tests later check.
				abEntryAccess = master.CreateAbEntryAccess(login);
			}

			/// <summary>
			/// Sends the button through DoAction as a footer click would, with no page life cycle
			/// involved.
			/// </summary>
			public void Press(MaxActionEnum button) { DoAction(new MaxActionEventArgs(button)); }

			/// <summary>Shows the tab page.</summary>
			public void Show(MaxContentControl tab)
			{
				// Each call puts a new content holder on the dialog, so the content holds just the
				// tab given.
				Controls.Add(Content = new MaxTabbedDialogContent());
				Content.Controls.Add(tab);
			}

			/// <summary>
			/// Null until a button reaches OnActionClick; it then holds the button the base dialog
			/// passed there, which can differ from the one pressed.
			/// </summary>
			public MaxActionEnum? Answered;

			protected override bool OnActionClick(MaxActionEventArgs args)
			{
				// This is recorded before the base call, so the button is kept whatever the base
				// does next.
				Answered = args.ActionButton;
				return base.OnActionClick(args);
			}

			public bool FooterShown { get { return ActionsFooter.Visible; } }
		}

		/// <summary>A basic-info tab page that finds duplicates of the new entry on OK: it keeps the entry aside (Dirty) and refuses, as the Employee portal's tab does.</summary>
		private class DuplicatesTab : MaxContentControl
		{
			public override bool DoAction(MaxActionEnum action)
			{
				// Only Save is refused: it sets Dirty and returns false, while every other action
				// passes with true.
				if (action != MaxActionEnum.Save) return true;
				((MaxTabbedDialog)Page).Dirty = true;
				return false;
			}
		}

		/// <summary>The frame of a tab page of its own (the field tab), as the dialog's content holds it.</summary>
		private class TabFrame : MaxTabFrame
		{
			public TabFrame() : base("Tabs/contentUDFsView.aspx") { }

			/// <summary>
			/// Calls OnPreRender directly, so the frame's pre-render step runs without a page
			/// request around it.
			/// </summary>
			public void Show() { OnPreRender(EventArgs.Empty); }
		}

		public AbDialogTests()
		{
			acme = new Company();
			acme.CompanyName.Value = "Acme";
			// The seeded company is stored through its own access object; the dialogs read it
			// again by key rather than sharing this instance.
			master.CreateAbEntryAccess(login).Insert(acme);
		}

		/// <summary>The dialog opened on Acme, Edit pressed and the company's name changed.</summary>
		private AbDialog AcmeRenamedInEdit()
		{
			AbDialog dialog = new AbDialog(master, login);
			// The entry is read back from the store, so the later rename changes only the dialog's
			// copy until Update.
			dialog.CurrentEntry = dialog.ReadEntry(acme.Key);
			dialog.Press(MaxActionEnum.Edit);
			((Company)dialog.CurrentEntry).CompanyName.Value = "Acme Ltd";
			return dialog;
		}

		[Fact]
		public void OkOnAnEditedCompanyStoresItsNewName()
		{
			AbDialog dialog = AcmeRenamedInEdit();
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal(MaxTabbedDialogMode.View, dialog.Mode);
			// A new dialog reads the entry, so this checks the stored value and not the first
			// dialog's copy in memory.
			Assert.Equal("Acme Ltd", ((Company)new AbDialog(master, login).ReadEntry(acme.Key)).CompanyName.Value);
		}

		[Fact]
		public void OkOnANewCompanyAddsIt()
		{
			AbDialog dialog = new AbDialog(master, login);
			dialog.PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode.AddCompany);
			((Company)dialog.CurrentEntry).CompanyName.Value = "Globex";
			dialog.Press(MaxActionEnum.Update);
			Company stored = (Company)dialog.ReadEntry(dialog.CurrentEntryKey);
			Assert.Equal("Globex", stored.CompanyName.Value);
			// Two is the seeded company plus the one just added.
			Assert.Equal(2, master.CreateAbEntryAccess(login).ReadCompanyOnlyList("", 0).Count);
		}

		/// <summary>A basic-info tab page that stores the new entry itself on OK, as the Employee portal's tab does.</summary>
		private class StoringTab : MaxContentControl
		{
			public override bool DoAction(MaxActionEnum action)
			{
				MaxTabbedAbDialog dialog = (MaxTabbedAbDialog)Page;
				AbEntry entry = dialog.CurrentEntry;
				dialog.abEntryAccess.Insert(entry);
				dialog.CurrentEntry = entry;
				dialog.Dirty = true;
				return true;
			}
		}

		[Fact]
		public void ANewCompanyTheTabStoredGivesItsKeyToTheEmployeeDialogsMenus()
		{
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.TabbedDialogs.Dialog page = new Valraria.Employee.Dialogs.TabbedDialogs.Dialog();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			// the request, and a new control in each control field, as the page's ProcessRequest, markup and OnInit give them
			typeof(Page).GetField("_request", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, System.Web.HttpContext.Current.Request);
			// Reflection does not return private fields that base classes declare when asked on a
			// derived type. Each name is therefore tried on MaxTabbedDialog, then
			// MaxTabbedAbDialog, then the page's own type, and the first match wins.
			Func<string, FieldInfo> member = name => typeof(MaxTabbedDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)
				?? typeof(MaxTabbedAbDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) ?? page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (string name in new[] { "ActionsFooter", "WindowTabs", "Content", "ContactList", "ScriptHolder", "hidDialogKey", "ddCreateOpp" })
			{
				// Creates an instance of the field's declared type with its parameterless
				// constructor, stores it in the field and adds it under the page, so it has a
				// parent as a control from markup would.
				Control c = (Control)Activator.CreateInstance(member(name).FieldType);
				member(name).SetValue(page, c);
				page.Controls.Add(c);
			}
			page.Toolbar = new Panel();
			page.spell = new Karamasoft.WebControls.UltimateSpell.UltimateSpellButton();
			// A chained assignment: the page and its contact list share one access object for this
			// login.
			page.abEntryAccess = ((Valraria.Web.UI.ContactList.MaxContactList)member("ContactList").GetValue(page)).abEntryAccess = master.CreateAbEntryAccess(login);
			((Control)member("WindowTabs").GetValue(page)).Controls.Add(new MaxWindowTab { ID = "ab", Text = "Basic" });
			((Control)member("Content").GetValue(page)).Controls.Add(new StoringTab());
			page.PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode.AddCompany);
			((Company)page.CurrentEntry).CompanyName.Value = "Globex";
			// DoAction is non-public on MaxTabbedDialog, so Update is invoked through reflection.
			typeof(MaxTabbedDialog).GetMethod("DoAction", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { new MaxActionEventArgs(MaxActionEnum.Update) });
			string key = ((System.Web.UI.HtmlControls.HtmlInputHidden)member("hidDialogKey").GetValue(page)).Value;
			// The hidden key field must carry the key that storing gave the new entry.
			Assert.Equal(page.CurrentEntryKey, key);
			Assert.Equal("Globex", ((Company)page.ReadEntry(key)).CompanyName.Value);
			// The create-opportunity menu command must carry the same key, URL-encoded, in its
			// click script.
			Assert.Contains("action_createOpportunity('" + System.Web.HttpUtility.UrlEncode(key) + "')", ((MaxToolbarDropdownCommand)member("ddCreateOpp").GetValue(page)).OnClickMethod);
		}

		[Fact]
		public void NewCompanyWithoutANameIsNotStoredAndStaysInEdit()
		{
			AbDialog dialog = new AbDialog(master, login);
			dialog.PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode.AddCompany);
			// No name is set, so Update must leave the dialog in Edit, and the only company must
			// still be the seeded one.
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal(MaxTabbedDialogMode.Edit, dialog.Mode);
			Assert.Single(master.CreateAbEntryAccess(login).ReadCompanyOnlyList("", 0));
		}

		[Fact]
		public void OkOnANewEntryWithDuplicatesLeavesTheDialogToShowThemAndStoresNothing()
		{
			AbDialog dialog = new AbDialog(master, login);
			dialog.PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode.AddCompany);
			((Company)dialog.CurrentEntry).CompanyName.Value = "Acme";
			dialog.Show(new DuplicatesTab());
			dialog.Press(MaxActionEnum.Update);
			// Update was pressed, but after the tab refused Save the dialog must report Insert to
			// OnActionClick, and no second company is stored.
			Assert.Equal(MaxActionEnum.Insert, dialog.Answered);
			Assert.Single(master.CreateAbEntryAccess(login).ReadCompanyOnlyList("", 0));
		}

		[Fact]
		public void NewContactHasTheDefaultEntrysPortalPinWithWhichItsCustomerRegisters()
		{
			// the data web service sets the user's default entry, its portal PIN too, and answers with its rights
			webservice::DefaultEntry defaults = new webservice::DefaultEntry();
			defaults.PortalPin.Value = "4711";
			webservice::EntityRights rights = new webservice::EntityRights();
			webservice::ErrorMessage error = null;
			// Sets the PIN on the user's default entry through the web service inside a request;
			// the call's result must be true.
			Assert.True(WebServiceTests.InRequest(() => new webservice::ValrariaWebServiceData().AbEntryAccessSetDefaultEntry(login, ref defaults, ref rights, User.GetUserKeyFromId("MASTER"), out error)));
			// The rights the service returned are serialized to a discarded writer; the test
			// passes only if this does not throw.
			new System.Xml.Serialization.XmlSerializer(typeof(webservice::EntityRights)).Serialize(new System.IO.StringWriter(), rights);

			// a contact of Acme added in the entry dialog
			AbDialog dialog = new AbDialog(master, login);
			dialog.CurrentEntry = dialog.ReadEntry(acme.Key);
			// The company read just above becomes the parent entry before the contact is prepared.
			dialog.SetParentEntry();
			dialog.PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode.AddContact);
			Contact bob = (Contact)dialog.CurrentEntry;
			bob.LastName.Value = "Stone";
			dialog.Press(MaxActionEnum.Update);
			// The new contact's stored PIN must equal the one set on the default entry.
			Assert.Equal("4711", dialog.ReadEntry(dialog.CurrentEntryKey).PortalPin.Value);
			// its e-mail address as the basic tab keeps it: in the predefined field E-mail Address 1
			UdfAccess udfs = master.CreateUdfAccess(login);
			MxString email = (MxString)Valraria.Employee.UdfManager.GetUdfDefByID(udfs.ReadUdfDefinitionAndUdfList(dialog.CurrentEntryKey, true), 58850).NewEmptyField(true);
			email.Value = "bob@example.com";
			udfs.Insert(email, dialog.CurrentEntryKey);

			// the customer's "Register now" with the contact's last name, e-mail address and PIN, then the login
			Assert.Throws<MxExternalLoginResolveAbEntryException>(() => master.ExternalLoginCreate("MA_CUSTOMER", "", "", "Stone", "bob@example.com", "1234", "BOB", "PW"));
			master.ExternalLoginCreate("MA_CUSTOMER", "", "", "Stone", "bob@example.com", "4711", "BOB", "PW");
			string visitor;
			master.ExternalLogin("MA_CUSTOMER", "", "", "BOB", "PW", out visitor);
			Assert.Equal(dialog.CurrentEntryKey, visitor);
		}

		[Fact]
		public void DefaultEntryOpensTheUsersOwnWhoseCityAndPhoneNewCompaniesAndIndividualsStartWith()
		{
			AbDialog dialog = new AbDialog(master, login);
			dialog.PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode.AddDefaultEntry);
			DefaultEntry defaults = (DefaultEntry)dialog.CurrentEntry;
			defaults.CurrentAddress.City.Value = "Hull";
			defaults.Phone1.Value = "01482 123456";
			// kept as the basic tab's Save keeps it: the user's, no name asked
			dialog.abEntryAccess.SetDefaultEntry(defaults, null, dialog.CurrentUser.Key);
			// Each mode gets a new dialog, so the values can come only from the stored default
			// entry and not from the dialog before.
			foreach (MaxTabbedAbDialogNewEntryMode mode in new[] { MaxTabbedAbDialogNewEntryMode.AddDefaultEntry, MaxTabbedAbDialogNewEntryMode.AddCompany, MaxTabbedAbDialogNewEntryMode.AddIndividual })
			{
				dialog = new AbDialog(master, login);
				dialog.PrepareNewAbEntry(mode);
				Assert.Equal("Hull", dialog.CurrentEntry.CurrentAddress.City.Value);
				Assert.Equal("01482 123456", dialog.CurrentEntry.Phone1.Value);
			}
		}

		[Fact]
		public void CancelLeavesTheStoredEntryAsItWas()
		{
			AbDialog dialog = AcmeRenamedInEdit();
			dialog.Press(MaxActionEnum.Cancel);
			Assert.Equal("Acme", ((Company)dialog.CurrentEntry).CompanyName.Value);
			Assert.Equal(MaxTabbedDialogMode.View, dialog.Mode);
		}
		[Fact]
		public void AValueGivenOnTheFieldTabInEditIsStoredOnOk()
		{
			UdfAccess udfs = master.CreateUdfAccess(login);
			UdfSetupAlphanumeric code = new UdfSetupAlphanumeric();
			code.Name.Value = "Account Code";
			code.ForAbEntry = true;
			code.Company.Value = true;
			udfs.UdfSetupInsert(code);
			AbDialog dialog = new AbDialog(master, login);
			dialog.CurrentEntry = dialog.ReadEntry(acme.Key);
			dialog.Press(MaxActionEnum.Edit);
			// The footer is hidden first. FooterShown being true after the frame's pre-render then
			// shows the frame turned it back on.
			dialog.HideActionsFooter();
			// the field tab's frame, then its editor's value kept in the session's definitions
			TabFrame frame = new TabFrame();
			dialog.Controls.Add(frame);
			frame.Show();
			Assert.True(dialog.FooterShown);
			UdfDefinitionList defs = udfs.ReadUdfDefinitionAndUdfList(acme.Key, true);
			foreach (UdfDefinition d in defs)
				if (d.Key == code.Key) { d.NewEmptyField(true).Text = "AC-101"; d.UserInt |= 1; }
			// Update reads the definitions from the session under this key; the loop after it
			// checks that the text was stored.
			dialog.Session["AbUDFs"] = defs;
			dialog.Press(MaxActionEnum.Update);
			foreach (UdfDefinition d in udfs.ReadUdfDefinitionAndUdfList(acme.Key, true))
				if (d.Key == code.Key) Assert.Equal("AC-101", d.Field.Text);
		}

		[Fact]
		public void DefaultEmailChosenComesFirstOnTheBasicTab()
		{
			Page page = new Page();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			Valraria.Employee.Dialogs.TabbedDialogs.Tabs.BasicInfo tab = new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.BasicInfo();
			page.Controls.Add(tab);
			Func<string, FieldInfo> member = name => tab.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			member("GlobalSetupIsDone").SetValue(tab, true);
			// Pairs of description then address for three slots, with the third slot empty. Slot i
			// takes typed[2i] and typed[2i+1], so slot 2 gets the second pair.
			string[] typed = { "Office", "office@acme.test", "Sales", "sales@acme.test", "", "" };
			for (int i = 0; i < 3; i++)
			{
				member("fieldEmail" + (i + 1) + "Description").SetValue(tab, new TextBox { Text = typed[2 * i] });
				member("fieldEmail" + (i + 1)).SetValue(tab, new TextBox { Text = typed[2 * i + 1] });
			}
			// the default e-mail dialog's choice (the second address), then the tab's e-mail button posted back
			page.Session["DefaultEmailIdx"] = "2";
			// The click handler is non-public on the tab, so it is invoked through reflection with
			// a null sender.
			tab.GetType().GetMethod("buttonEmails_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { null, EventArgs.Empty });
			Assert.Equal("sales@acme.test", ((TextBox)member("fieldEmail1").GetValue(tab)).Text);
			Assert.Equal("Sales", ((TextBox)member("fieldEmail1Description").GetValue(tab)).Text);
			Assert.Equal("office@acme.test", ((TextBox)member("fieldEmail2").GetValue(tab)).Text);
		}

		[Fact]
		public void TheAddressTheBasicTabKeptIsTheOneToWriteTo()
		{
			// the basic tab keeps an entry's e-mail in the predefined field E-mail Address 1; the dialog's Write e-mail reads it
			UdfAccess udfs = master.CreateUdfAccess(login);
			MxString email = (MxString)Valraria.Employee.UdfManager.GetUdfDefByID(udfs.ReadUdfDefinitionAndUdfList(acme.Key, true), 58850).NewEmptyField(true);
			email.Value = "info@acme.test";
			udfs.Insert(email, acme.Key);
			// The address stored in that field must be the one GetBestEmailAddress returns for the
			// company.
			Assert.Equal("info@acme.test", master.CreateEmailAccess(login).GetBestEmailAddress(acme.Key, true, false));
		}

		[Fact]
		public void AFieldStoredWhileLoggingIsGivenOnceToThePhoneNote()
		{
			// the basic tab logs its field changes for the phone call's note and reads them after storing
			UdfAccess udfs = master.CreateUdfAccess(login);
			MxString email = (MxString)Valraria.Employee.UdfManager.GetUdfDefByID(udfs.ReadUdfDefinitionAndUdfList(acme.Key, true), 58850).NewEmptyField(true);
			email.Value = "call@acme.test";
			udfs.EnableLogToNoteForAbEntry(true);
			udfs.Insert(email, acme.Key);
			// The first read returns the logged line; the second returns an empty string, so each
			// change is handed out only once.
			Assert.Equal("E-mail Address 1: call@acme.test\r\n", udfs.GetLogNoteForAbEntry());
			Assert.Equal("", udfs.GetLogNoteForAbEntry());
		}

		/// <summary>A note added on the Notes tab of a new entry, as the tab adds it: for the dialog's entry.</summary>
		private static void AddNoteOnTheNotesTab(AbDialog dialog, AddressBookMaster master, string login)
		{
			// The note is keyed by the dialog's entry key while the entry is still unstored.
			Note note = new Note(dialog.CurrentEntry.Key);
			note.Text.Value = "First call";
			master.CreateNoteAccess(login).Insert(note);
		}

		[Fact]
		public void ANoteOnANewCompanysNotesTabIsStoredWithTheCompanyOnOk()
		{
			AbDialog dialog = new AbDialog(master, login);
			dialog.PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode.AddCompany);
			// A prepared new company already has a key that reads as a company before anything is
			// stored.
			Assert.Equal(Valraria.Employee.ObjectType.Company, Valraria.Employee.ObjectType.GetObjectType(dialog.CurrentEntryKey));
			AddNoteOnTheNotesTab(dialog, master, login);
			((Company)dialog.CurrentEntry).CompanyName.Value = "Globex";
			dialog.Press(MaxActionEnum.Update);
			Assert.Equal(1, master.CreateNoteAccess(login).ReadNoteCount(dialog.CurrentEntryKey));
			// No note may sit under the key a fresh Company object carries.
			Assert.Equal(0, master.CreateNoteAccess(login).ReadNoteCount(new Company().Key));
		}

		[Fact]
		public void CancelOfANewContactStoresNeitherItNorItsNotes()
		{
			AbDialog dialog = new AbDialog(master, login);
			dialog.PrepareNewAbEntry(MaxTabbedAbDialogNewEntryMode.AddContact);
			AddNoteOnTheNotesTab(dialog, master, login);
			dialog.Press(MaxActionEnum.Cancel);
			// After Cancel, no note may sit under a fresh Contact's key, and the seeded company
			// has no contacts.
			Assert.Equal(0, master.CreateNoteAccess(login).ReadNoteCount(new Contact().Key));
			Assert.Empty(master.CreateAbEntryAccess(login).ReadContactList(acme.Key));
		}
			[Fact]
		public void ActionsMenusCommandClosesTheMenu()
		{
			MaxToolbarDropdown actions = new MaxToolbarDropdown();
			actions.ID = "dd_actions";
			MaxToolbarDropdownCommand createCase = new MaxToolbarDropdownCommand();
			createCase.OnClickMethod = "if ( !action_createCase('Company-1') ) return false;";
			actions.Controls.Add(createCase);
			Page page = new Page();
			page.Controls.Add(actions);
			System.IO.StringWriter html = new System.IO.StringWriter();
			// Only the command is rendered; the dropdown around it gives the ID that the click
			// script hides.
			createCase.RenderControl(new HtmlTextWriter(html));
			// The hiding of the dropdown by its ID must come before the command's own script, with
			// apostrophes encoded as &#39; in the attribute.
			Assert.Contains("onclick=\"document.getElementById(&#39;dd_actions&#39;).style.display=&#39;none&#39;;if ( !action_createCase(", html.ToString());
		}
	}
}
