/*
 * Drives the employee portal's case dialogs, the case data access and the case web service call
 * inside a simulated request. Each page test calls EmployeeRequest.None before it constructs the
 * page and then opens the request with EmployeeRequest.Open. It then uses reflection to fill in
 * the controls, resource manager and context that markup, OnInit and ProcessRequest would have
 * set, and only then invokes the private handler under test. Data tests go straight to the access
 * objects made from master and login, and read the stored rows back by key or list.
 */
extern alias webservice;
using System;
using System.Linq;
using Valraria.Data;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebNote = webservice::Note;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CaseDialogsTests : SalesAddressBook
	{
		/// <summary>
		/// Inserts a case that has only a subject set, because Insert refuses a case without one.
		/// It returns the same object so that callers can use its key.
		/// </summary>
		private CSCase NewCase(CSCaseAccess access)
		{
			CSCase c = new CSCase();
			c.Subject.Value = "Scanner offline";
			access.Insert(c);
			return c;
		}

		/// <summary>A basic tab that stores the new case on its Save and reads it back, as the Employee portal's tab does.</summary>
		private class StoringCaseTab : Valraria.Web.UI.MaxCaseContentControl
		{
			/// <summary>
			/// Runs in place of the basic tab's Save. It inserts the dialog's current case and then
			/// replaces CurrentEntry with a fresh read by key, so the entry carries the values set
			/// while storing. The case number "1" that the test expects comes from that read.
			/// </summary>
			public override bool DoAction(Valraria.ActionsFooter.MaxActionEnum action)
			{
				CSCase c = TabDialog.CurrentEntry;
				TabDialog.cscaseAccess.Insert(c, "", "");
				TabDialog.CurrentEntry = TabDialog.ReadEntry(c.Key);
				TabDialog.Dirty = true;
				return true;
			}
		}

		[Fact]
		public void SaveOnANewCaseShowsTheTabAgainWithTheStoredCaseAndTellsTheGrid()
		{
			// This call comes before the page is constructed. CaseGlobalEditDialog keeps the same
			// order through a field initializer.
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.TabbedDialogs.CustomerCase page = new Valraria.Employee.Dialogs.TabbedDialogs.CustomerCase();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/CustomerCase.aspx", master, login);
			// the request, and a new control in each control field, as the page's ProcessRequest, markup and OnInit give them
			typeof(System.Web.UI.Page).GetField("_request", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(page, System.Web.HttpContext.Current.Request);
			// Only fields declared on the page's own type and on MaxTabbedDialog are walked
			// (DeclaredOnly), so fields of any class between the two stay unfilled. A field gets a
			// control only if its type is a concrete control with a parameterless constructor,
			// which Activator.CreateInstance needs, and only while the field is still null, so
			// controls the constructor already made are kept.
			foreach (Type t in new[] { page.GetType(), typeof(Valraria.Web.UI.MaxTabbedDialog) })
				foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
					if (typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType.GetConstructor(Type.EmptyTypes) != null && f.GetValue(page) == null)
					{
						f.SetValue(page, Activator.CreateInstance(f.FieldType));
						// Adding each new control to the page makes the page its parent, so the
						// control sits in the page's control tree.
						page.Controls.Add((System.Web.UI.Control)f.GetValue(page));
					}
			// The page's private string resource manager is taken from the session's
			// "StringResourceManager" entry.
			page.GetType().GetField("m_StrResMgr", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(page, page.Session["StringResourceManager"]);
			// Reads a MaxTabbedDialog field by name, public or not, cast to Control. The lines
			// below use it for WindowTabs and Content.
			Func<string, System.Web.UI.Control> member = name => (System.Web.UI.Control)typeof(Valraria.Web.UI.MaxTabbedDialog).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(page);
			// A single tab with ID "cs", pointing at the basic info control, gives the dialog a
			// tab to show again after the Save.
			member("WindowTabs").Controls.Add(new Valraria.Web.UI.WindowTabs.MaxWindowTab { ID = "cs", Text = "Basic", Url = "Tabs/CaseBasicInfo.ascx" });
			StoringCaseTab tab = new StoringCaseTab();
			// The storing tab is placed in Content. The assertion below, that it is gone, shows
			// that the Save rebuilt the content.
			member("Content").Controls.Add(tab);
			Company acme = new Company();
			acme.CompanyName.Value = "Acme";
			// The company is stored first so the new case has a stored parent key.
			master.CreateAbEntryAccess(login).Insert(acme);
			// The case is built from the company's key and the master user's default case entry,
			// so it starts with that entry's values. Nothing is stored until the tab's DoAction
			// inserts it.
			page.CurrentEntry = new CSCase(acme.Key, page.cscaseAccess.ReadDefaultCSCaseEntry(AddressBookMaster.MasterUserId), page.cscaseAccess);
			page.CurrentEntry.Subject.Value = "Printer broken";
			page.Mode = Valraria.Web.UI.MaxTabbedDialogMode.Modify;
			// the basic tab's Save
			typeof(Valraria.Web.UI.MaxTabbedDialog).GetMethod("DoAction", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { new Valraria.Web.UI.ActionsFooter.MaxActionEventArgs(Valraria.Web.UI.ActionsFooter.MaxActionEnum.Save) });
			// the tab is shown afresh for the stored case (its number), whose key the Actions menu takes, and the grid that opened the dialog is told
			Assert.Equal("1", page.CurrentEntry.CaseNumber.Value);
			// The StoringCaseTab instance is no longer among Content's controls, so the tab was
			// loaded afresh rather than kept.
			Assert.DoesNotContain(tab, member("Content").Controls.Cast<System.Web.UI.Control>());
			// The Create opportunity command's script call must carry CurrentEntryKey,
			// URL-encoded, which exists only once the case has been stored and read back.
			Assert.Contains("createOpp('" + System.Web.HttpUtility.UrlEncode(page.CurrentEntryKey) + "'", ((Valraria.Web.UI.MaxToolbarDropdownCommand)page.GetType().GetField("ddCreateOpportunity", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(page)).OnClickMethod);
			Assert.True(page.ClientScript.IsStartupScriptRegistered(page.GetType(), "dialogDone"));
		}

		[Fact]
		public void AssignDialogOpensAndTakesOkForACaseKeyThatNamesNoCase()
		{
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.CSCases.AssignCase page = new Valraria.Employee.Dialogs.CSCases.AssignCase();
			System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			// Every private control field whose type has a parameterless constructor gets a new
			// instance, so Page_Load and the OK handler meet no null controls. Unlike in the first
			// test, these controls are not added to the page.
			foreach (System.Reflection.FieldInfo f in page.GetType().GetFields(own))
				if (typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(page, Activator.CreateInstance(f.FieldType));
			// a case that another user has since deleted
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase gone = NewCase(access);
			// Inserting and then deleting the case leaves a well-formed key that names no stored
			// case.
			access.Delete(gone.Key);
			// The deleted key goes into the query string URL-encoded. The session that Open
			// returns is given the portal root name.
			EmployeeRequest.Open(page, "Dialogs/CSCases/assigncase.aspx", master, login, false, "key=" + System.Web.HttpUtility.UrlEncode(gone.Key))["PortalRootName"] = "/Employee";
			// SetContext binds the page to the current HttpContext, so the page's Request and
			// Session resolve.
			typeof(System.Web.UI.Page).GetMethod("SetContext", own).Invoke(page, new object[] { System.Web.HttpContext.Current });
			page.GetType().GetMethod("SetInterfaceStrings", own).Invoke(page, null);
			// Interface strings are set first and Page_Load runs second; both are private, so both
			// are called through reflection.
			page.GetType().GetMethod("Page_Load", own).Invoke(page, new object[] { null, EventArgs.Empty });
			// When no case is found, the case number label stays empty instead of the load
			// failing.
			Assert.Equal("", ((System.Web.UI.WebControls.Label)page.GetType().GetField("caseNumberValueLabel", own).GetValue(page)).Text);
			// The OK click must finish without throwing. An exception would come out of Invoke as
			// a TargetInvocationException and fail the test.
			page.GetType().GetMethod("OkButton_Click", own).Invoke(page, new object[] { null, EventArgs.Empty });
		}

		[Fact]
		public void MonitoringDialogOfAnOpportunityShowsTheOpportunitiesDefaultListAfterACasesOne()
		{
			UserAccess users = master.CreateUserAccess(login);
			User ann = new User();
			ann.UserId.Value = "ANN";
			ann.Details.LastName.Value = "Lee";
			// Ann is stored with a password and then made the only user in the stored case
			// monitoring list.
			users.Insert(ann, "pw");
			UserList chosen = new UserList();
			chosen.Add(ann);
			users.UpdateCaseMonitoringUserList(chosen);
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.CSCases.MonitorCase page = new Valraria.Employee.Dialogs.CSCases.MonitorCase();
			System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			EmployeeRequest.Open(page, "Dialogs/CSCases/monitorcase.aspx", master, login, false);
			typeof(System.Web.UI.Page).GetMethod("SetContext", own).Invoke(page, new object[] { System.Web.HttpContext.Current });
			// The page's private uAccess is replaced with the test's UserAccess, so the defaults
			// are read through it.
			page.GetType().GetField("uAccess", own).SetValue(page, users);
			// Module is a private property, so it is set through reflection.
			// GetDefaultMonitoringSelectedUsers is invoked after each setting.
			System.Reflection.PropertyInfo module = page.GetType().GetProperty("Module", own);
			System.Reflection.MethodInfo defaults = page.GetType().GetMethod("GetDefaultMonitoringSelectedUsers", own);
			// the dialog for a case, then in the same session for an opportunity
			module.SetValue(page, 2);
			// Module 2 gives Ann alone, the one user in the stored list.
			Assert.Equal(1, ((UserList)defaults.Invoke(page, null)).Count);
			module.SetValue(page, 3);
			// Module 3, on the same page and in the same session, gives no one, so the list read
			// for module 2 is not carried over.
			Assert.Equal(0, ((UserList)defaults.Invoke(page, null)).Count);
		}

		[Fact]
		public void NewCaseKeyNamesItsKindAndInsertGivesItItsOwn()
		{
			// the dashboard's activities metrics read the cases' fields by a new case's key
			bool products = false;
			// Searches the definitions read by an unstored case's key for one with type id 60028.
			// The flag is OR-ed, so a single match sets it.
			foreach (UdfDefinition d in master.CreateUdfAccess(login).ReadUdfDefinitionList(new CSCase().Key)) products |= d.TypeId == 60028;
			Assert.True(products);
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			// Two inserted cases get distinct keys and the unfiltered list holds both. The count
			// of 2 relies on no other case being stored when the test starts.
			CSCase first = NewCase(access), second = NewCase(access);
			Assert.NotEqual(first.Key, second.Key);
			Assert.Equal(2, access.ReadList("", 0).Count);
		}

		[Fact]
		public void CustomerPortalResolveKeepsOneSolutionNote()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase c = NewCase(access);
			// Resolve is given "Restarted it" as the solution, and SetSolutionNote then writes a
			// longer text. The asserts show that the second text is read back and that only one
			// note exists, so setting the note replaces it rather than adding another.
			access.Resolve(c, 3, c.CaseOwner.Value, 0, 0, 0, 0, "", "Restarted it", false, false, false, false);
			access.SetSolutionNote(c, "Restarted it and updated the driver");
			Assert.Equal("Restarted it and updated the driver", access.GetSolutionNote(c));
			Assert.Single(access.ReadNoteList(c.Key));
		}

		[Fact]
		public void ServiceReadsTheCaseNotesAndRefusesAnUnknownCase()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			CSCase c = NewCase(access);
			access.SetSolutionNote(c, "Cable replaced");
			WebNote[] notes = null;
			ErrorMessage error = null;
			// InRequest runs the service call inside a request, and the assert checks its result.
			// notes is passed by ref and filled with the case's notes.
			Assert.True(WebServiceTests.InRequest(() => new Service().CSCaseAccessReadNoteList(login, c.Key, ref notes, out error)));
			Assert.Equal("Cable replaced", notes[0].Text.Value);
			// "CSCase-NONE" names no case, so the call returns false and sets error.
			Assert.False(WebServiceTests.InRequest(() => new Service().CSCaseAccessReadNoteList(login, "CSCase-NONE", ref notes, out error)));
			Assert.NotNull(error);
		}

		[Fact]
		public void ANewCaseTakesTheFieldValuesOfTheUsersDefaultCase()
		{
			// the default case's values are stored under its key (as its dialog stores them); a new case's fields start with them
			CSCaseAccess cases = master.CreateCSCaseAccess(login);
			string user = master.CreateUserAccess(login).ReadLoggedInUser().Key;
			// The user's default entry is stored once before its key is used for field values
			// below.
			cases.SetDefaultCSCaseEntry(cases.ReadDefaultCSCaseEntry(user), user);
			UdfAccess udfs = master.CreateUdfAccess(login);
			// "Billing" is stored for that definition under the default entry's key.
			udfs.SetFieldValue("UdfSetupTable-SYS60025", cases.ReadDefaultCSCaseEntry(user).Key, "Billing", "");
			UdfDefinitionList list = udfs.ReadUdfDefinitionAndUdfList(NewCase(cases).Key, true);
			// A newly inserted case's definitions are read with their fields, and
			// LoadCurrentUserDefaultCSCaseEntryValues then fills them from the default entry. So
			// the definition keyed "UdfSetupTable-SYS60025" must show "Billing".
			udfs.LoadCurrentUserDefaultCSCaseEntryValues(ref list);
			Assert.Equal("Billing", list.Cast<UdfDefinition>().Single(d => d.Key == "UdfSetupTable-SYS60025").Field.Text);
		}

		[Fact]
		public void CasesDefaultEntryOpensTheDefaultCaseInTheBasicTabWhoseSaveANewCaseStartsWith()
		{
			// Cases > Default entry opens the dialog on the user's default case (UseDefaultEntry), the mode in which the basic tab edits it
			Assert.Contains("openDlg('TabbedDialogs/CustomerCase.aspx?entryType=defaultEntry')", System.IO.File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Content/CSCases.aspx")));
			// The two mode names must compare equal, so LeaveCaseMainDialog selects the same mode
			// as UseDefaultEntry.
			Assert.Equal(Valraria.Web.UI.MaxTabbedCaseDialogNewEntryMode.LeaveCaseMainDialog, Valraria.Web.UI.MaxTabbedCaseDialogNewEntryMode.UseDefaultEntry);
			CSCaseAccess cases = master.CreateCSCaseAccess(login);
			string user = master.CreateUserAccess(login).ReadLoggedInUser().Key;
			DefaultCSCaseEntry d = cases.ReadDefaultCSCaseEntry(user);
			// the tab's Save reads each list's choice as a number: the status left at its empty choice, a priority chosen
			d.Status.Value = Convert.ToInt32(d.Status.ToFriendlyString(null));
			d.Priority.Value = 3;
			cases.SetDefaultCSCaseEntry(d, user);
			// A case built for parent key "Company-1" from the stored default entry takes priority
			// 3, so the saved priority reaches new cases.
			Assert.Equal(3, new CSCase("Company-1", cases.ReadDefaultCSCaseEntry(user), cases).Priority.Value);
		}

		[Fact]
		public void NewCaseDefaultEntryHasNoSolutionNote()
		{
			CSCaseAccess cases = master.CreateCSCaseAccess(login);
			// GetSolutionNote on the default entry read for "MASTER" gives an empty string. The
			// overload that takes a key string throws MxRecordNotFoundException when the key names
			// no case.
			Assert.Equal("", cases.GetSolutionNote(cases.ReadDefaultCSCaseEntry("MASTER")));
			Assert.Throws<MxRecordNotFoundException>(() => cases.GetSolutionNote("no such case"));
		}

		[Fact]
		public void ShownCompanyIsTheAddressBookKeyANewCaseTakes()
		{
			Company c = new Company();
			c.CompanyName.Value = "Widgets";
			master.CreateAbEntryAccess(login).Insert(c);
			System.Web.UI.Page page = new System.Web.UI.Page();
			EmployeeRequest.Open(page, "Dialogs/TabbedDialogs/Dialog.aspx", master, login);
			// The key is updated through one manager and read through a second one made for the
			// same page. GetKey(1) returning it shows the key is kept with the page or its
			// request, not in the manager object.
			new Valraria.Web.UI.MaxPageKeyManager(page).Update(c.Key);
			Assert.Equal(c.Key, new Valraria.Web.UI.MaxPageKeyManager(page).GetKey(1));
		}

		[Fact]
		public void ReadCaseHasItsAgeAndItsElapsedTimeToItsResolution()
		{
			CSCaseAccess access = master.CreateCSCaseAccess(login);
			// Both cases are dated two days back, which is 2 × 24 × 60 = 2880 minutes.
			DateTime created = DateTime.Now.AddDays(-2);
			CSCase open = new CSCase(), resolved = new CSCase();
			foreach (CSCase c in new[] { open, resolved })
			{
				c.Subject.Value = "Scanner offline";
				c.CreationDate.Value = created.ToString("yyyy-MM-dd HH:mm:ss");
				access.Insert(c);
			}
			// The resolved case gets a resolution date 90 minutes after its creation, and the
			// update stores it.
			resolved.ResolvedDate.Value = created.AddMinutes(90).ToString("yyyy-MM-dd HH:mm:ss");
			access.Update(resolved);
			// read by its key, as the case dialog and the Wireless details read a case
			CSCase o = access.ReadList(MxSearchString.MakeKEY(open.Key))[0], r = access.ReadList(MxSearchString.MakeKEY(resolved.Key))[0];
			// For the resolved case the age is 2880 minutes, while the elapsed time runs from
			// creation to resolution: 90 minutes, shown as "01:30:00".
			Assert.Equal(new object[] { 2880, "01:30:00", 90 }, new object[] { r.CaseAgeMinutes.Value, r.ElapsedTime.Value, r.ElapsedMinutes.Value });
			// The open case has no resolution, so its elapsed time runs to now: 48 hours, with the
			// seconds left unchecked because time passes while the test runs. Its elapsed minutes
			// equal its age, 2880.
			Assert.StartsWith("48:00:", o.ElapsedTime.Value);
			Assert.Equal(2880, o.ElapsedMinutes.Value);
		}

		[Fact]
		public void CaseSelectorPreselectsTheFirstCaseShownOnALaterPage()
		{
			EmployeeRequest.None();
			Valraria.Employee.Dialogs.CaseSelector page = new Valraria.Employee.Dialogs.CaseSelector();
			EmployeeRequest.Open(page, "Dialogs/caseselector.aspx", master, login);
			System.Web.UI.WebControls.DataGrid grid = new System.Web.UI.WebControls.DataGrid();
			grid.ID = "contactGrid";
			grid.PageSize = 2;
			// The grid shows two rows per page and is on its second page (index 1).
			grid.CurrentPageIndex = 1;
			// The selector reads its grid from the private contactGrid field, so the grid is set
			// there.
			page.GetType().GetField("contactGrid", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(page, grid);
			// the selector's columns: six shown, then the case key and the sort value
			System.Data.DataTable table = new System.Data.DataTable("Contacts");
			foreach (string column in new[] { "Number", "Parent", "Contact", "Subject", "Status", "Assigned", "HiddenKey", "SortVal" })
				table.Columns.Add(column);
			// With three rows and two per page, page index 1 holds only CSCase-C. That makes it
			// the first row shown there, at row 0 of the page, as the assert expects.
			table.Rows.Add("1", "", "", "Scanner offline", "", "", "CSCase-A", "1");
			table.Rows.Add("2", "", "", "Printer jam", "", "", "CSCase-B", "2");
			table.Rows.Add("3", "", "", "No toner", "", "", "CSCase-C", "3");
			page.GetType().GetMethod("LoadGrid", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, new object[] { table });

			System.IO.StringWriter scripts = new System.IO.StringWriter();
			// WriteStartupScriptBlocks is ClientScriptManager's private writer of registered
			// startup scripts. Invoking it renders them into the StringWriter for the assert.
			typeof(System.Web.UI.ClientScriptManager).GetMethod("WriteStartupScriptBlocks", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page.ClientScript, new object[] { new System.Web.UI.HtmlTextWriter(scripts) });
			Assert.Contains("selectEntry('CSCase-C', 0)", scripts.ToString());
		}
	}
}
