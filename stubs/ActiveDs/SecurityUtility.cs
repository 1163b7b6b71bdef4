// Stand-in for the Active DS type library (ActiveDs) as the installer uses it: the security descriptors of
// files, folders and registry keys (ADsSecurityUtility), with their access control lists and entries.
// This machine keeps no Windows access control lists, so the descriptors set here are kept in an XML file
// (the ADS_SECURITY_STORE environment variable, else ~/.config/adsi/security.xml), by path; a path that
// has none yet has an empty list. A file or folder must exist, and a registry path ("MACHINE\...",
// "CURRENT_USER\...", "USERS\...", "CLASSES_ROOT\...") must name a key of the registry, else the call
// fails as ADSI does, with a COMException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Win32;

namespace ActiveDs
{
	public enum ADS_PATHTYPE_ENUM
	{
		ADS_PATH_FILE = 1,
		ADS_PATH_FILESHARE = 2,
		ADS_PATH_REGISTRY = 3
	}

	public enum ADS_SD_FORMAT_ENUM
	{
		ADS_SD_FORMAT_IID = 1,
		ADS_SD_FORMAT_RAW = 2,
		ADS_SD_FORMAT_HEXSTRING = 3
	}

	public enum ADS_ACETYPE_ENUM
	{
		ADS_ACETYPE_ACCESS_ALLOWED = 0,
		ADS_ACETYPE_ACCESS_DENIED = 1,
		ADS_ACETYPE_SYSTEM_AUDIT = 2
	}

	[Flags]
	public enum ADS_ACEFLAG_ENUM
	{
		ADS_ACEFLAG_UNKNOWN = 0x1,
		ADS_ACEFLAG_INHERIT_ACE = 0x2,
		ADS_ACEFLAG_NO_PROPAGATE_INHERIT_ACE = 0x4,
		ADS_ACEFLAG_INHERIT_ONLY_ACE = 0x8,
		ADS_ACEFLAG_INHERITED_ACE = 0x10
	}

	public interface IADsAccessControlEntry
	{
		string Trustee { get; set; }
		int AceType { get; set; }
		int AceFlags { get; set; }
		int AccessMask { get; set; }
	}

	public class AccessControlEntry : IADsAccessControlEntry
	{
		public string Trustee { get; set; }
		public int AceType { get; set; }
		public int AceFlags { get; set; }
		public int AccessMask { get; set; }
	}

	public interface IADsAccessControlList : IEnumerable
	{
		int AceCount { get; }
		void AddAce(object ace);
		void RemoveAce(object ace);
	}

	public class AccessControlList : IADsAccessControlList
	{
		private readonly List<IADsAccessControlEntry> aces = new List<IADsAccessControlEntry>();

		public int AceCount { get { return aces.Count; } }

		public void AddAce(object ace)
		{
			aces.Add((IADsAccessControlEntry)ace);
		}

		public void RemoveAce(object ace)
		{
			if (!aces.Remove((IADsAccessControlEntry)ace))
				throw new COMException("Element not found. (0x80070490)", unchecked((int)0x80070490));
		}

		public IEnumerator GetEnumerator()
		{
			return aces.ToArray().GetEnumerator();
		}
	}

	public interface IADsSecurityDescriptor
	{
		object DiscretionaryAcl { get; set; }
	}

	/// <summary>
	/// Only the discretionary ACL is kept in this stub, whereas the ADSI security descriptor also
	/// carries owner, group, system ACL and control values.
	/// </summary>
	public class SecurityDescriptor : IADsSecurityDescriptor
	{
		public object DiscretionaryAcl { get; set; }
	}

	public interface IADsSecurityUtility
	{
		object GetSecurityDescriptor(object varPath, int lPathFormat, int lFormat);
		void SetSecurityDescriptor(object varPath, int lPathFormat, object varData, int lDataFormat);
	}

	public class ADsSecurityUtility : IADsSecurityUtility
	{
		private static string StoreFile
		{
			get
			{
				string file = Environment.GetEnvironmentVariable("ADS_SECURITY_STORE");
				if (string.IsNullOrEmpty(file))
					file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "adsi/security.xml");
				return file;
			}
		}

		private static string Key(object varPath, int lPathFormat)
		{
			string path = (string)varPath;
			if (lPathFormat == (int)ADS_PATHTYPE_ENUM.ADS_PATH_REGISTRY)
			{
				int cut = path.IndexOf('\\');
				string hive = cut < 0 ? path : path.Substring(0, cut);
				RegistryKey root = hive == "MACHINE" ? Registry.LocalMachine : hive == "CURRENT_USER" ? Registry.CurrentUser
					: hive == "USERS" ? Registry.Users : hive == "CLASSES_ROOT" ? Registry.ClassesRoot : null;
				RegistryKey key = root == null ? null : cut < 0 ? root : root.OpenSubKey(path.Substring(cut + 1));
				if (key == null)
					throw new COMException("The system cannot find the file specified. (0x80070002)", unchecked((int)0x80070002));
				return "REGISTRY:" + path.ToUpperInvariant();
			}
			if (!File.Exists(path) && !Directory.Exists(path))
				throw new COMException("The system cannot find the file specified. (0x80070002)", unchecked((int)0x80070002));
			return "FILE:" + Path.GetFullPath(path).TrimEnd('/');
		}

		private static XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			if (File.Exists(StoreFile))
				doc.Load(StoreFile);
			else
				doc.LoadXml("<Descriptors/>");
			return doc;
		}

		private static XmlElement Find(XmlDocument doc, string key)
		{
			foreach (XmlElement sd in doc.DocumentElement.ChildNodes)
				if (sd.GetAttribute("Path") == key)
					return sd;
			return null;
		}

		/// <summary>
		/// lFormat is ignored in this stub and a SecurityDescriptor object is always returned,
		/// while ADSI returns a byte array for ADS_SD_FORMAT_RAW and a hex string for
		/// ADS_SD_FORMAT_HEXSTRING.
		/// </summary>
		public object GetSecurityDescriptor(object varPath, int lPathFormat, int lFormat)
		{
			XmlElement stored = Find(Load(), Key(varPath, lPathFormat));
			AccessControlList dacl = new AccessControlList();
			if (stored != null)
				foreach (XmlElement ace in stored.ChildNodes)
				{
					AccessControlEntry entry = new AccessControlEntry();
					entry.Trustee = ace.GetAttribute("Trustee");
					entry.AceType = int.Parse(ace.GetAttribute("AceType"));
					entry.AceFlags = int.Parse(ace.GetAttribute("AceFlags"));
					entry.AccessMask = int.Parse(ace.GetAttribute("AccessMask"));
					dacl.AddAce(entry);
				}
			SecurityDescriptor sd = new SecurityDescriptor();
			sd.DiscretionaryAcl = dacl;
			return sd;
		}

		/// <summary>
		/// lDataFormat is ignored and varData must be an IADsSecurityDescriptor here, while ADSI
		/// also accepts raw bytes or a hex string as that format says.
		/// </summary>
		public void SetSecurityDescriptor(object varPath, int lPathFormat, object varData, int lDataFormat)
		{
			string key = Key(varPath, lPathFormat);
			XmlDocument doc = Load();
			XmlElement stored = Find(doc, key);
			if (stored == null)
			{
				stored = doc.CreateElement("Descriptor");
				doc.DocumentElement.AppendChild(stored);
			}
			stored.RemoveAll();
			stored.SetAttribute("Path", key);
			foreach (IADsAccessControlEntry ace in (IADsAccessControlList)((IADsSecurityDescriptor)varData).DiscretionaryAcl)
			{
				XmlElement element = doc.CreateElement("Ace");
				element.SetAttribute("Trustee", ace.Trustee);
				element.SetAttribute("AceType", ace.AceType.ToString());
				element.SetAttribute("AceFlags", ace.AceFlags.ToString());
				element.SetAttribute("AccessMask", ace.AccessMask.ToString());
				stored.AppendChild(element);
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(StoreFile)));
			doc.Save(StoreFile);
		}
	}
}
