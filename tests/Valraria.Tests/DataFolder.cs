using System;
using System.IO;
using System.Web;
using Valraria.Data;

namespace Valraria.Tests
{
	/// <summary>Points the engine at a new, empty data folder for one test class.</summary>
	public class DataFolder : IDisposable
	{
		public readonly string Path;

		public DataFolder()
		{
			Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "valraria-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path);
			Environment.SetEnvironmentVariable("VALRARIA_DATA", Path);
			EmployeeRequest.KeepTestSettings();
		}

		public void Dispose()
		{
			try { Directory.Delete(Path, true); } catch (IOException) { }
		}
	}

	/// <summary>A new data folder holding the address book Sales (sales.db), and MASTER's login to it (password SECRET).</summary>
	public abstract class SalesAddressBook : IDisposable
	{
		protected readonly DataFolder folder = new DataFolder();
		protected readonly AddressBookMaster master;
		protected readonly string login;

		protected SalesAddressBook()
		{
			AddressBookMaster.InitializeAddressBook("sales.db", "Sales", "sales.db", null, AddressBookMaster.MasterUserId, "SECRET", false);
			master = new AddressBookMaster(new GlobalAccess().ReadAddressBookList()[0].Key);
			login = master.Login("MASTER", "SECRET");
		}

		public virtual void Dispose()
		{
			HttpContext.Current = null;
			folder.Dispose();
		}

		protected static int Port(string name, int port) { int p; return int.TryParse(Environment.GetEnvironmentVariable(name), out p) ? p : port; }

		/// <summary>The address book's mail set-up, as the Employee portal's login reads it: the local mail server that CI starts (MAIL_SMTP_PORT, 10025), MASTER's address master@example.com.</summary>
		protected void SetUpMailServer()
		{
			UserAccess users = master.CreateUserAccess(login);
			User user = users.ReadLoggedInUser();
			user.Details.EmailAddress.Value = "master@example.com";
			users.Update(user);
			ConfigSettingAccess settings = master.CreateConfigSettingAccess(login);
			foreach (object[] s in new object[][] { new object[] { "SmtpServer", "127.0.0.1" }, new object[] { "SmtpServerPort", Port("MAIL_SMTP_PORT", 10025) } })
			{
				ConfigSetting setting = new ConfigSetting();
				setting.ApplicationCode.Value = "MA_EMPLOYEE";
				setting.TaskCode.Value = "";
				setting.KeyCode.Value = (string)s[0];
				if (s[1] is int) setting.IntegerValue.Value = (int)s[1]; else setting.StringValue.Value = (string)s[1];
				settings.Insert(setting);
			}
		}

		/// <summary>A new column setup of the name for that kind of records, with one column of that header and text.</summary>
		protected ColumnSetup ColumnSetupWith(string name, string type, string header, string text)
		{
			ColumnSetupAccess setups = master.CreateColumnSetupAccess(login);
			ColumnSetup setup = new ColumnSetup();
			setup.Name.Value = name;
			setup.ColumnSetupType.Value = type;
			setups.Insert(setup);
			Column column = new Column();
			column.Header.Value = header;
			column.Text.Value = text;
			column.Width.Value = 20;
			setups.UpdateColumnList(setup.Key, new ColumnList { column });
			return setup;
		}
	}
}
