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
