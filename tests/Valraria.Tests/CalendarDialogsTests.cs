/*
 * Runs the calendar dialogs and related pages outside a web server and checks what they store: the
 * hot-list task dialog, the location dialog, a task's date parts and the data web service's
 * opportunity stages. The pages are built by hand. WithControls fills their control fields, Set
 * and Call reach private members by reflection, and each test opens a request with
 * EmployeeRequest.Open before it calls a handler. TypeLocation shares the appointment through the
 * session key CurrentAppointment, where the dialog reads it and the test looks at it afterwards.
 * The web service comes through an extern alias and is called inside WebServiceTests.InRequest.
 */
extern alias webservice;
using System;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Employee.Dialogs.Calendar;
using Xunit;
using Service = webservice::ValrariaWebServiceData;
using ErrorMessage = webservice::ErrorMessage;
using WebStage = webservice::OpportunityStage;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class CalendarDialogsTests : SalesAddressBook
	{
		private static void Set(object page, string field, object value)
		{
			// Finds the field whether public or not; if the name is missing, GetField returns null
			// and the call throws.
			page.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(page, value);
		}

		/// <summary>The location dialog on OK with the typed text, for the appointment the appointment dialog keeps in the session.</summary>
		private LocationsDlg TypeLocation(Appointment appointment, string text)
		{
			LocationsDlg dlg = new LocationsDlg();
			HttpSessionState session = EmployeeRequest.Open(dlg, "Dialogs/Calendar/Locationsdlg.aspx", master, login);
			session["CurrentAppointment"] = appointment;
			session["StringResourceManager"] = new Valraria.Administrator.StrResourceMgr(Valraria.Administrator.CustomizationModuleType.CompanyManager, Resources.Employee.ResourceManager, null, HttpContext.Current);
			// The resource manager is read back from the session it was just stored in.
			Set(dlg, "m_StrResMgr", dlg.Session["StringResourceManager"]);
			// A new TextBox carries the typed text the dialog reads on OK.
			Set(dlg, "newLocation", new TextBox { Text = text });
			// The OK handler is invoked directly with a null sender.
			typeof(LocationsDlg).GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty });
			return dlg;
		}

		/// <summary>The page with a new control in each control field that the markup would fill.</summary>
		private static T WithControls<T>(T page) where T : Page
		{
			// Only null, non-abstract Control fields with a parameterless constructor are filled,
			// so controls already set and types that cannot be built are left alone.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
				if (typeof(Control).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.GetValue(page) == null && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(page, Activator.CreateInstance(f.FieldType));
			return page;
		}

		private static void Call(object page, string method, params object[] args)
		{
			// If there are overloads with this name, GetMethod throws AmbiguousMatchException.
			page.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(page, args);
		}

		[Fact]
		public void TheTaskDialogStoresTheTypedTask()
		{
			Company company = new Company();
			company.CompanyName.Value = "Harbour Freight";
			master.CreateAbEntryAccess(login).Insert(company);
			Valraria.Employee.Dialogs.Hotlist.HotlistForm dlg = WithControls(new Valraria.Employee.Dialogs.Hotlist.HotlistForm());
			// The query opens the dialog in new mode for the company's Key.
			HttpSessionState session = EmployeeRequest.Open(dlg, "Dialogs/Hotlist/HotlistTask.aspx", master, login, false, "mode=new&forActivities=1&key=" + HttpUtility.UrlEncode(company.Key));
			session["PortalRootName"] = "Employee";
			// The first address book from GlobalAccess becomes the current one in the session
			// before Page_Load runs.
			session["CurrentAddressBookKey"] = new GlobalAccess().ReadAddressBookList()[0].Key;
			Valraria.Portal.Shared.TimeZoneHelper.UpdateSession("UTC", false);
			Call(dlg, "Page_Load", null, EventArgs.Empty);
			// The activity box is swapped in after Page_Load, so SaveInput reads the typed text.
			Set(dlg, "ActivityTextbox", new TextBox { Text = "Call the harbour master" });
			((TextBox)typeof(Valraria.Employee.Dialogs.Hotlist.HotlistForm).GetField("DateTextBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).Text = "2026-12-14";
			((System.Web.UI.HtmlControls.HtmlInputHidden)typeof(Valraria.Employee.Dialogs.Hotlist.HotlistForm).GetField("currentIcon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).Value = "0";
			// SaveInput takes a single bool, false here, and the assert expects it to return true.
			object[] args = { false };
			Assert.True((bool)typeof(Valraria.Employee.Dialogs.Hotlist.HotlistForm).GetMethod("SaveInput", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, args));

			TaskList tasks = master.CreateTaskAccess(login).ReadList("");
			// Exactly one task is stored, holding the typed text.
			Assert.Single(tasks);
			Assert.Equal("Call the harbour master", tasks[0].Text.Value);
		}

		[Fact]
		public void TheLocationDialogPutsTheTypedLocationInPlaceOfTheAppointmentsOne()
		{
			Appointment a = new Appointment();
			a.Locations.Add("Room 1");
			// Room 2 replaces Room 1 instead of being added beside it.
			TypeLocation(a, "Room 2");
			Appointment kept = (Appointment)HttpContext.Current.Session["CurrentAppointment"];
			Assert.Single(kept.Locations);
			Assert.Equal("Room 2", (string)kept.Locations[0]);
		}

		[Fact]
		public void AnEmptyLocationIsRefusedWithThePagesMessage()
		{
			Appointment a = new Appointment();
			a.Locations.Add("Room 1");
			// Text of only spaces counts as empty, so the dialog shows its alert and leaves Room 1
			// in place.
			LocationsDlg dlg = TypeLocation(a, "   ");
			Assert.True(dlg.ClientScript.IsStartupScriptRegistered(dlg.GetType(), "alert_msg"));
			Assert.Equal("Room 1", (string)a.Locations[0]);
		}

		[Fact]
		public void AMissingLocationOfTheListIsAnError()
		{
			AppMemberList list = new AppMemberList();
			list.Add("Room 1");
			Assert.Equal("Room 1", list.GetItem("Room 1").Key);
			// GetItem matches by key, and for an unknown key it throws MxException instead of
			// returning null.
			Assert.Throws<MxException>(() => list.GetItem("Room 9"));
		}

		[Fact]
		public void TheDataWebServiceReadsTheOpportunityStagesInTheirOrder()
		{
			OpportunityAccess opportunities = master.CreateOpportunityAccess(login);
			// Closing (order 2) is inserted before Lead (order 1), so the expected sequence can
			// only come from sorting by Order.
			foreach (string[] s in new[] { new[] { "Closing", "2", "51", "100" }, new[] { "Lead", "1", "0", "50" } })
			{
				OpportunityStage stage = new OpportunityStage();
				stage.Name.Value = s[0];
				stage.Order.Value = int.Parse(s[1]);
				stage.From.Value = int.Parse(s[2]);
				stage.To.Value = int.Parse(s[3]);
				opportunities.InsertOpportunityStage(stage);
			}
			WebStage[] stages = null;
			ErrorMessage error = null;
			// stages is filled through the ref parameter and error through the out parameter.
			Assert.True(WebServiceTests.InRequest(() => new Service().OpportunityAccessReadOpportunityStageList(login, ref stages, out error)));
			// Other stages may already exist, so only Lead and Closing are kept before their order
			// is compared.
			Assert.Equal(new[] { "Lead", "Closing" }, Array.FindAll(Array.ConvertAll(stages, st => st.Name.Value), n => n == "Lead" || n == "Closing"));
		}

		[Fact]
		public void ATaskIsStoredWithTheDateAndTimeTheDialogSetInItsParts()
		{
			Task task = new Task();
			task.Text.Value = "Call the harbour master";
			// The date and the time are set separately. The date part of TimeValue is not kept, so
			// 10:30 on the 13th is stored as 10:30 on the 14th.
			task.DateTime.DateValue = "2026-12-14";
			task.DateTime.TimeValue = "2026-12-13 10:30:00.000";
			TaskAccess access = master.CreateTaskAccess(login);
			access.Insert(task);

			Task stored = access.ReadList("")[0];
			Assert.Equal("2026-12-14", stored.DateTime.DateValue);
			// TimeValue reads back as HH:mm:ss only.
			Assert.Equal("10:30:00", stored.DateTime.TimeValue);
		}
	}
}
