/*
 * Checks how the appointment dialog closes. ApptDialog, a subclass of the dialog, opens a request
 * for the page, gives it a toolbar and tabbed content holding the basic-info tab, and exposes
 * DoAction and the page's startup scripts. Each test acts on the dialog and then reads either the
 * script text it would write or the appointments stored for MASTER.
 */
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI;
using Valraria.Web.UI.ActionsFooter;
using Xunit;

namespace Valraria.Tests
{
	[Collection("data folder")]
	public class AppointmentCloseTests : SalesAddressBook
	{
		/// <summary>The appointment dialog of a session showing its basic tab (206), as the page's markup gives them.</summary>
		private class ApptDialog : Valraria.Employee.Dialogs.TabbedDialogs.AppointmentDialog
		{
			public ApptDialog(AddressBookMaster master, string login)
			{
				EmployeeRequest.Open(this, "Dialogs/TabbedDialogs/Appointment.aspx", master, login);
				Toolbar = new Panel();
				Controls.Add(Content = new MaxTabbedDialogContent());
				Content.Controls.Add(new Dialogs_TabbedDialogs_Tabs_AppointmentBasicInfo());
			}

			public void Press(MaxActionEnum action) { DoAction(new MaxActionEventArgs(action)); }

			public string StartupScripts()
			{
				StringWriter scripts = new StringWriter();
				// WriteStartupScriptBlocks is non-public on ClientScriptManager, so it is invoked
				// by reflection to read the registered scripts as text.
				typeof(ClientScriptManager).GetMethod("WriteStartupScriptBlocks", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ClientScript, new object[] { new HtmlTextWriter(scripts) });
				return scripts.ToString();
			}
		}

		[Fact]
		public void TheBasicTabsCancelClosesTheWindowAndStoresNothing()
		{
			ApptDialog dialog = new ApptDialog(master, login);
			dialog.CurrentEntry = new Appointment();
			dialog.CurrentEntry.Text.Value = "Not kept";
			dialog.Press(MaxActionEnum.Close); // the tab's Cancel: doAction(ACTION.Close)

			Assert.Contains("top.close();", dialog.StartupScripts());
			// The read covers MASTER's appointments over a wide span of dates, so any stored
			// appointment would be counted.
			Assert.Equal(0, master.CreateAppointmentAccess(login).ReadListSpecial("", "User-MASTER", "", "2000-01-01", "2100-01-01", false, 0).Count);
		}

		[Fact]
		public void AStoredAppointmentsClosingShowsItInTheActivitiesTabThatOpenedIt()
		{
			ApptDialog dialog = new ApptDialog(master, login);
			dialog.ReturnValue = "1"; // as the basic tab's OK leaves it
			dialog.Close();

			// Closing hands the return value to the opener's dialogDone. The Activities tab's
			// markup points dialogDone at refreshActivities when an appointment is added, so that
			// tab refreshes.
			Assert.Contains("top.opener.dialogDone(top.returnValue)", dialog.StartupScripts());
			Assert.Contains("function addAppt() { window.dialogDone = refreshActivities;", File.ReadAllText(OpportunityPagesTests.SiteFile("Employee/Dialogs/TabbedDialogs/Tabs/Activities.aspx")));
		}

		[Fact]
		public void AnAppointmentStoredAfterTheClashQuestionIsShownByThePageThatOpenedIt()
		{
			ApptDialog dialog = new ApptDialog(master, login);
			dialog.Dirty = true; // as the question's last answer leaves it, storing the appointment
			dialog.Close();

			// A dirty dialog sets returnValue to '1' when it closes, which tells the opener that
			// something was stored.
			Assert.Contains("top.returnValue='1';", dialog.StartupScripts());
		}

		[Fact]
		public void TheDialogOpenedAfterTheSessionExpiredShowsTheExpiredSessionPanel()
		{
			ApptDialog dialog = new ApptDialog(master, login);
			System.Type page = typeof(Valraria.Employee.Dialogs.TabbedDialogs.AppointmentDialog);
			// the session ended: the new one holds no login
			dialog.Session.Remove("maxAb");
			dialog.Session.Remove("loginString");
			dialog.Session.Remove("loggedInUser");
			// the page's controls, as its markup gives them
			foreach (string name in new[] { "pageTitle", "panelExpiredSession", "ActionsFooter" })
			{
				// Each control field is looked up on AppointmentDialog first and, if it is not
				// there, on MaxTabbedDialog.
				FieldInfo field = page.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) ?? typeof(MaxTabbedDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
				Control c = (Control)System.Activator.CreateInstance(field.FieldType);
				c.ID = name;
				// The expired-session panel starts hidden, so seeing it visible after Page_Load
				// shows that the load switched it on.
				c.Visible = name != "panelExpiredSession";
				field.SetValue(dialog, c);
				dialog.Controls.Add(c);
			}
			page.GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { System.EventArgs.Empty });
			page.GetMethod("Page_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, System.EventArgs.Empty });

			Assert.True(((Panel)page.GetField("panelExpiredSession", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Visible);
		}
	}
}
