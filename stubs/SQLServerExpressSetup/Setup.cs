// Stand-in for the SQL Server 2008 Express setup program (SQLEXPR_x64_ENU.exe), which the installers start
// with a command line of /NAME="value" switches. No SQL Server can be installed here: the stand-in checks
// the command line as setup does and records what it installs where setup does, in the registry (Mono's
// here): the instance's service MSSQL$<INSTANCENAME> (running, under HKLM\SYSTEM\CurrentControlSet\Services)
// and its version (SOFTWARE\Microsoft\Microsoft SQL Server\<instance>\MSSQLServer\CurrentVersion), and the
// management tools' version (...\100\Tools\Setup\SQL_SSMS_Adv) for the SSMS feature. It prints the
// switches it was given (SAPWD hidden) and exits with 0, or with setup's error code for a command line
// that setup refuses (no /ACTION, an unknown action or feature, an engine without /INSTANCENAME).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Win32;

class Setup
{
	const string Version = "10.0.1600.22";
	const int InvalidArguments = unchecked((int)0x84B40000);

	static int Main(string[] args)
	{
		Dictionary<string, string> switches = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		foreach (string arg in args)
		{
			Match m = Regex.Match(arg, "^/([A-Za-z]+)(?:=(.*))?$");
			if (!m.Success)
				return Refuse("The command line parameter " + arg + " is not valid.");
			switches[m.Groups[1].Value] = m.Groups[2].Value;
			Console.WriteLine("/{0}{1}", m.Groups[1].Value, !m.Groups[2].Success ? "" : "=" + (string.Compare(m.Groups[1].Value, "SAPWD", true) == 0 ? "****" : m.Groups[2].Value));
		}
		string action, instance, features;
		switches.TryGetValue("INSTANCENAME", out instance);
		switches.TryGetValue("FEATURES", out features);
		if (!switches.TryGetValue("ACTION", out action))
			return Refuse("The setting 'ACTION' is required.");
		if (string.Compare(action, "Install", true) != 0 && string.Compare(action, "Upgrade", true) != 0)
			return Refuse("The setting 'ACTION' has the value '" + action + "', which is not valid.");
		if (string.Compare(action, "Upgrade", true) == 0)
			features = "SQLENGINE";
		foreach (string feature in (features ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			if (string.Compare(feature, "SQLENGINE", true) == 0)
			{
				if (string.IsNullOrEmpty(instance))
					return Refuse("The setting 'INSTANCENAME' is required for the SQL Server engine.");
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\MSSQL$" + instance))
				{
					key.SetValue("DisplayName", "SQL Server (" + instance + ")");
					key.SetValue("CurrentState", 4, RegistryValueKind.DWord);
				}
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\" + instance + @"\MSSQLServer\CurrentVersion"))
					key.SetValue("CurrentVersion", Version);
			}
			else if (string.Compare(feature, "SSMS", true) == 0)
			{
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\100\Tools\Setup\SQL_SSMS_Adv"))
					key.SetValue("Version", Version);
			}
			else
				return Refuse("The value of the setting 'FEATURES' is not valid: " + feature + ".");
		}
		Console.WriteLine("SQL Server {0}: {1} {2} done.", Version, action, features);
		return 0;
	}

	static int Refuse(string message)
	{
		Console.WriteLine(message);
		return InvalidArguments;
	}
}
