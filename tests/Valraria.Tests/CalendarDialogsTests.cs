extern alias webservice;
using System;
using System.Reflection;
using System.Web;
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
	public class CalendarDialogsTests : IDisposable
	{
		private readonly DataFolder folder = new DataFolder();
		private readonly AddressBookMaster master;
		private readonly string login;

		public CalendarDialogsTests()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			foreach (AddressBook ab in new GlobalAccess().ReadAddressBookList()) master = new AddressBookMaster(ab.Key);
			login = master.Login("MASTER", "SECRET");
		}

		public void Dispose()
		{
			HttpContext.Current = null;
			folder.Dispose();
		}

		private static void Set(object page, string field, object value)
		{
			page.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(page, value);
		}

		/// <summary>The location dialog on OK with the typed text, for the appointment the appointment dialog keeps in the session.</summary>
		private LocationsDlg TypeLocation(Appointment appointment, string text)
		{
			LocationsDlg dlg = new LocationsDlg();
			EmployeeRequest.Open(dlg, "Dialogs/Calendar/Locationsdlg.aspx", master, login)["CurrentAppointment"] = appointment;
			Set(dlg, "m_StrResMgr", dlg.Session["StringResourceManager"]);
			Set(dlg, "newLocation", new TextBox { Text = text });
			typeof(LocationsDlg).GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { null, EventArgs.Empty });
			return dlg;
		}

		[Fact]
		public void TheLocationDialogPutsTheTypedLocationInPlaceOfTheAppointmentsOne()
		{
			Appointment a = new Appointment();
			a.Locations.Add("Room 1");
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
			Assert.Throws<MxException>(() => list.GetItem("Room 9"));
		}

		[Fact]
		public void TheDataWebServiceReadsTheOpportunityStagesInTheirOrder()
		{
			OpportunityAccess opportunities = master.CreateOpportunityAccess(login);
			foreach (string[] s in new[] { new[] { "Closing", "2", "51", "100" }, new[] { "Prospect", "1", "0", "50" } })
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
			Assert.True(WebServiceTests.InRequest(() => new Service().OpportunityAccessReadOpportunityStageList(login, ref stages, out error)));
			Assert.Equal(new[] { "Prospect", "Closing" }, Array.ConvertAll(stages, st => st.Name.Value));
		}
	}
}
