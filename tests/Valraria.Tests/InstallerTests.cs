/*
 * Runs the installer helper programs under Mono as child processes and loads their wizard forms
 * into this process, with every Windows store they touch kept in one temporary folder. The static
 * constructor points the registry, event log, IIS metabase and security store at that folder
 * through environment variables that child processes inherit. Each test creates the folder, and
 * the Display fixture starts Xvfb for the forms and deletes the folder once the class's tests are
 * done. Run returns a program's exit code and output, and FillPage drives one wizard page and
 * returns the .ini file it wrote.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>
	/// The installers as programs (SetupHelper under Xvfb) and their forms, on the stand-ins' registry,
	/// event log, IIS metabase and security store in a folder of their own.
	/// </summary>
	[Collection("installers")]
	public class InstallerTests : IDisposable, IClassFixture<InstallerTests.Display>
	{
		private static readonly string bin = Path.GetDirectoryName(typeof(InstallerTests).Assembly.Location);
		/// <summary>
		/// This is the name of the folder above the test assembly's folder. The other programs'
		/// outputs are looked up under a folder of the same name, with net48 below it.
		/// </summary>
		private static readonly string config = Path.GetFileName(Path.GetDirectoryName(bin));
		private static readonly string root = Path.GetFullPath(Path.Combine(bin, "../../../../.."));
		private static readonly string setupDir = Path.Combine(root, "SetupHelper/bin", config, "net48");
		private static readonly string sqlSetup = Path.Combine(root, "stubs/SQLServerExpressSetup/bin", config, "net48/SQLEXPR_x64_ENU.exe");
		/// <summary>
		/// One fresh folder per test run, named by a GUID without dashes, so runs never share
		/// registry or metabase files.
		/// </summary>
		private static readonly string dir = Path.Combine(Path.GetTempPath(), "installers-" + Guid.NewGuid().ToString("N"));

		/// <summary>An X display (Xvfb) for the forms shown in this process, stopped (and the stand-ins' folder removed) after the class's tests.</summary>
		public class Display : IDisposable
		{
			private readonly Process xvfb;

			public Display()
			{
				// The display number is taken from the process id and falls between 90 and 189, so
				// parallel test processes seldom pick the same one.
				int display = 90 + Process.GetCurrentProcess().Id % 100;
				xvfb = Process.Start(new ProcessStartInfo("Xvfb", ":" + display + " -nolisten tcp") { UseShellExecute = false });
				while (!File.Exists("/tmp/.X11-unix/X" + display)) Thread.Sleep(100);
				// DISPLAY is set only after Xvfb has created the display's socket file, so forms
				// shown from here on connect to a display that is ready.
				Environment.SetEnvironmentVariable("DISPLAY", ":" + display);
			}

			public void Dispose()
			{
				xvfb.Kill();
				xvfb.WaitForExit();
				// The folder is removed here, after all of the class's tests. The per-test Dispose
				// only deletes .ini files.
				Directory.Delete(dir, true);
			}
		}

		static InstallerTests()
		{
			// These are set in the static constructor so they are in place before any test starts
			// a child process, which inherits them.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(dir, "registry"));
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(dir, "eventlog"));
			Environment.SetEnvironmentVariable("IIS_METABASE", Path.Combine(dir, "MetaBase.xml"));
			Environment.SetEnvironmentVariable("ADS_SECURITY_STORE", Path.Combine(dir, "security.xml"));
		}

		public InstallerTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			// Removes the .ini output left in the helper's folder, so FillPage and the Results.ini
			// check never read a file from an earlier test.
			foreach (string ini in Directory.GetFiles(setupDir, "*.ini")) File.Delete(ini);
		}

		private static int Run(string exe, out string output, params string[] args)
		{
			// Every argument is wrapped in double quotes, so an argument with spaces such as
			// "sqlengine, SSMS" reaches the program as one argument.
			string line = "\"" + exe + "\" \"" + string.Join("\" \"", args) + "\"";
			bool forms = exe.EndsWith("SetupHelper.exe");
			// SetupHelper.exe can show forms, so it runs under xvfb-run -a with a display of its
			// own. Other programs run straight under mono.
			ProcessStartInfo psi = new ProcessStartInfo(forms ? "xvfb-run" : "mono", forms ? "-a mono " + line : line) { UseShellExecute = false, RedirectStandardOutput = true };
			// Standard output is read to the end before WaitForExit, so a child that fills the
			// pipe cannot block while this waits for it to exit.
			using (Process p = Process.Start(psi)) { output = p.StandardOutput.ReadToEnd(); p.WaitForExit(); return p.ExitCode; }
		}

		private static int SetupHelper(params string[] args)
		{
			string output;
			return Run(Path.Combine(setupDir, "SetupHelper.exe"), out output, args);
		}

		private static string EventLog()
		{
			string text = "";
			foreach (string file in Directory.GetFiles(Path.Combine(dir, "eventlog"), "*.log", SearchOption.AllDirectories)) text += File.ReadAllText(file);
			return text;
		}

		private static T Control<T>(Form form, string name) where T : class
		{
			// Walks up the base types because GetField with NonPublic finds only fields declared
			// on the type itself, not private fields of a base form. Returns null when no type
			// declares the field.
			for (Type t = form.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
				if (f != null) return (T)f.GetValue(form);
			}
			return null;
		}

		/// <summary>Shows a wizard page of SetupHelper on Xvfb, fills it in once it is ready and presses Next.</summary>
		private static string FillPage(string type, string page, List<string> args, Action<Form> fill)
		{
			Exception error = null;
			// Windows Forms needs an STA thread running its own message loop, so the form runs on
			// a new thread, and any exception is carried back in error.
			Thread ui = new Thread(delegate()
			{
				try
				{
					Form form = (Form)Activator.CreateInstance(Assembly.LoadFrom(Path.Combine(setupDir, "SetupHelper.exe")).GetType(type));
					form.GetType().GetMethod("ReadArguments").Invoke(form, new object[] { args });
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
					// The timer polls every 200 ms until the form is visible and its bottom panel
					// is enabled. It then stops itself, so the page is filled and Next is clicked
					// only once.
					timer.Tick += delegate
					{
						if (!form.Visible || !Control<Panel>(form, "panBottom").Enabled) return;
						timer.Stop();
						fill(form);
						Control<Button>(form, "btnNext").PerformClick();
					};
					timer.Start();
					Application.Run(form);
				}
				catch (Exception e) { error = e; }
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			// Fails when the UI thread has not finished within 60 seconds, then when anything on
			// it threw.
			Assert.True(ui.Join(60000));
			Assert.Null(error);
			return File.ReadAllText(Path.Combine(setupDir, page + ".ini"));
		}

		[Fact]
		public void WebsitePageStoresANewWebsite()
		{
			// The exit code of CreateWebsite is the new site's id, as the later test uses it: 1
			// for the first site in a fresh metabase.
			Assert.Equal(1, SetupHelper("ExecCommand", "CreateWebsite", "Shop", dir, ":8081:"));
			string ini = FillPage("SetupHelper.Forms.FrmWebsiteInfo", "MaxSelectWebsite", new List<string>(), delegate(Form form)
			{
				Assert.Equal("Shop", Control<ComboBox>(form, "cbWebsite").Text);
				Control<RadioButton>(form, "rbCreateNew").Checked = true;
				Control<TextBox>(form, "txtDesc").Text = "Portals";
				Control<TextBox>(form, "txtPort").Text = "8090";
			});
			Assert.Contains("Action=CreateNew", ini);
			Assert.Contains("WebsiteDesc=Portals", ini);
			Assert.Contains("WebsitePort=8090", ini);
			Assert.Contains("WebsiteId=0", ini);
			Assert.Contains("Action=1", ini);
			Assert.Contains("New website (1:Shop) has been created.", EventLog());
		}

		[Fact]
		public void VirtualAppPageStoresTheNamesOfTheGroupEdition()
		{
			string ini = FillPage("SetupHelper.Forms.FrmVirtualAppInfo", "MaxConfigureVirtualApps", new List<string> { "/e", "2" }, delegate(Form form)
			{
				Control<TextBox>(form, "txtEmployeeName").Text = " Valraria ";
				Control<TextBox>(form, "txtAdminName").Text = "ValrariaAdmin";
				Control<CheckBox>(form, "ckAdmin").Checked = true;
			});
			Assert.Contains("WebAccessName=Valraria\r\n", ini);
			Assert.Contains("AdminEnabled=True", ini);
			Assert.Contains("CustomerName=ValrariaCustomer", ini);
			Assert.DoesNotContain("ReporterName", ini);
		}

		[Fact]
		public void VirtualDirectoryCommandsAndMissingArguments()
		{
			// Process exit codes keep only the low 8 bits, so a negative result is compared after
			// masking: -9999 becomes 241 and -99 becomes 157.
			Assert.Equal(-9999 & 0xff, SetupHelper("ExecCommand", "CreateVDirectory", "Shop"));
			Assert.Equal(-99 & 0xff, SetupHelper("ExecCommand", "CreateVDirectory", "NoSuchSite", "Employee", dir));
		}

		[Fact]
		public void WebsiteWithAnIdAbove32767IsDeleted()
		{
			// The id comes back through the exit code, which cannot carry 40000. So the test
			// renames the site's node in the metabase file to give it that id.
			int id = SetupHelper("ExecCommand", "CreateWebsite", "Big", dir, ":8095:");
			// the server gives the site a large id, as IIS does
			string metabase = Path.Combine(dir, "MetaBase.xml");
			File.WriteAllText(metabase, File.ReadAllText(metabase).Replace("<Node Name=\"" + id + "\" Class=\"IIsWebServer\"", "<Node Name=\"40000\" Class=\"IIsWebServer\""));
			Assert.Contains("<Node Name=\"40000\"", File.ReadAllText(metabase));
			Assert.Equal(0, SetupHelper("ExecCommand", "DeleteWebsite", "40000"));
			Assert.DoesNotContain("<Node Name=\"40000\"", File.ReadAllText(metabase));
		}

		[Fact]
		public void PendingFileRenameOperations()
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"System\CurrentControlSet\Control\Session Manager"))
			{
				// Each value is flushed to the registry files before SetupHelper, a separate
				// process, reads them.
				key.SetValue("PendingFileRenameOperations", new string[0], RegistryValueKind.MultiString);
				key.Flush();
				Assert.Equal(0, SetupHelper("ExecCommand", "CheckPendingFileOpr"));
				key.SetValue("PendingFileRenameOperations", new[] { @"\??\C:\a.tmp", "", @"\??\C:\b.new", @"!\??\C:\b.dll" }, RegistryValueKind.MultiString);
				key.Flush();
				Assert.Equal(3, SetupHelper("ExecCommand", "CheckPendingFileOpr"));
				key.SetValue("PendingFileRenameOperations", new[] { @"\??\C:\a.tmp", "" }, RegistryValueKind.MultiString);
				key.Flush();
				Assert.Equal(1, SetupHelper("ExecCommand", "CheckPendingFileOpr"));
			}
		}

		private static void AddService(string name, ServiceState state, params string[] dependsOn)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\" + name))
			{
				key.SetValue("DisplayName", name + " service");
				key.SetValue("CurrentState", (int)state, RegistryValueKind.DWord);
				key.SetValue("DependOnService", dependsOn, RegistryValueKind.MultiString);
			}
		}

		private enum ServiceState { Stopped = 1, Running = 4 }

		[Fact]
		public void ServicesStopDependentsFirstAndResumeInReverse()
		{
			// ValMail depends on ValSync, which depends on ValStore. ValIdle also depends on
			// ValStore but is stopped, and it never appears in the stop list.
			AddService("ValStore", ServiceState.Running);
			AddService("ValSync", ServiceState.Running, "ValStore");
			AddService("ValMail", ServiceState.Running, "ValSync");
			AddService("ValIdle", ServiceState.Stopped, "ValStore");
			string setupIni = Path.Combine(dir, "setup.ini");
			File.WriteAllText(setupIni, "[RunningDetection]\r\nWinSvses=ValStore\r\n");
			SetupHelper("ExecCommand", "StartStopWinServices", "stop", setupIni);
			// Mono's registry keeps key names in lower case.
			Assert.Contains("WinSvses=valmail,valsync,valstore,", File.ReadAllText(Path.Combine(setupDir, "Results.ini")));
			// Start is given the WinSvses key name, and the event log must show the services
			// started in the reverse of the stop order.
			SetupHelper("ExecCommand", "StartStopWinServices", "start", "WinSvses");
			Assert.Contains("StartServices: valstore,valsync,valmail,", EventLog());
		}

		[Fact]
		public void FolderAccessIsReplacedForTheSameAccount()
		{
			Type acl = Assembly.LoadFrom(Path.Combine(setupDir, "SetupHelper.exe")).GetType("SetupHelper.ACLHelper");
			MethodInfo set = acl.GetMethod("SetFolderSecurityDescriptor");
			Assert.Equal(0, set.Invoke(null, new object[] { dir, "Everyone", "READ,EXEC", true }));
			// The second call sets other access for the same account, and the store must then hold
			// a single Everyone entry, not two.
			Assert.Equal(0, set.Invoke(null, new object[] { dir, "Everyone", "ALL", false }));
			Assert.Equal(-9999, set.Invoke(null, new object[] { Path.Combine(dir, "missing"), "Everyone", "ALL", false }));
			string store = File.ReadAllText(Path.Combine(dir, "security.xml"));
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(store, "Trustee=\"Everyone\""));
			Assert.Contains("AccessMask=\"268435456\"", store);
		}

		[Fact]
		public void SqlExpressInstallerCommandLineAndResult()
		{
			string exe = Path.Combine(root, "SQLExprInstHelper/bin", config, "net48/SQLExprInstHelper.exe");
			string output;
			Assert.Equal(255, Run(exe, out output, sqlSetup, dir));
			Assert.StartsWith("Usage", output);
			// The feature list "sqlengine, SSMS" must reach the setup command line upper-cased
			// with the space removed, and the SA password must appear masked in the output.
			Assert.Equal(0, Run(exe, out output, sqlSetup, dir, "sqlengine, SSMS", "True"));
			Assert.Contains("/ACTION=\"Install\" /FEATURES=\"SQLENGINE,SSMS\" /INSTANCEID=\"VALRARIA\"", output);
			Assert.Contains("/INSTANCEDIR=\"" + dir + "\"", output);
			Assert.Contains("/SAPWD=\"****\"", output);
			Assert.Equal(0, Run(exe, out output, sqlSetup, dir, "SQLENGINE"));
			Assert.Contains("SQL Server 10.0.1600.22: Install SQLENGINE done.", output);
			Assert.Equal(0, Run(exe, out output, sqlSetup, dir, "SQLENGINE", "True"));
			Assert.Equal("", output);
		}
	}
}
