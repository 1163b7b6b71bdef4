// Stand-in for System.Management (WMI) as the installer uses it: the Win32_LogicalDisk object of a drive,
// read by its path (Win32_LogicalDisk.DeviceID="c:"). This machine has no drive letters: C: is the system
// drive, the file system mounted at "/" (its type as /proc/mounts gives it); another drive is not found,
// as WMI reports an unknown key. Other classes are not found either.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class ManagementException : SystemException
	{
		public ManagementException(string message) : base(message)
		{
		}
	}

	public class ManagementObject
	{
		private readonly string path;
		private Dictionary<string, object> properties;

		public ManagementObject(string path)
		{
			this.path = path;
		}

		public void Get()
		{
			Match disk = Regex.Match(path, "^Win32_LogicalDisk\\.DeviceID=\"([A-Za-z]:)\"$", RegexOptions.IgnoreCase);
			if (!disk.Success || string.Compare(disk.Groups[1].Value, "C:", true) != 0)
				throw new ManagementException("Not found ");
			properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			properties["DeviceID"] = "C:";
			foreach (string line in File.ReadAllLines("/proc/mounts"))
			{
				string[] fields = line.Split(' ');
				if (fields.Length > 2 && fields[1] == "/")
					properties["FileSystem"] = fields[2];
			}
		}

		public object this[string propertyName]
		{
			get
			{
				if (properties == null)
					Get();
				object value;
				if (!properties.TryGetValue(propertyName, out value))
					throw new ManagementException("Not found ");
				return value;
			}
		}
	}
}
