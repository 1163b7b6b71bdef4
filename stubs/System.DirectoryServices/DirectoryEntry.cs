// Stand-in for System.DirectoryServices (the Active Directory Service Interfaces) as far as the programs use
// it: the IIS metabase, "IIS://<server>/<path>", for the local machine ("localhost", "127.0.0.1" or its
// name). IIS is not the web server here, so the metabase is an XML file of its own (the IIS_METABASE
// environment variable, else ~/.config/iis/MetaBase.xml), made with an empty web service (W3SVC) on first
// use (written on the first change), when it also registers the web service as IIS 6 does (HKLM\SYSTEM\CurrentControlSet\Services\W3SVC,
// Parameters\MajorVersion 6). Nodes have a name and a schema class and hold properties (lists of values);
// CommitChanges writes the file, and so do the methods (CreateNewSite, Delete, Start, Stop, AppCreate3).
// The MIME map "IIS://LocalHost/MimeMap", while none is stored, is this machine's MIME table,
// /etc/mime.types (the one Apache serves files with; a later line wins for an extension, as there).
// Another scheme or server fails as ADSI does on a path it cannot bind, with a COMException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using IISOle;
using Microsoft.Win32;

namespace System.DirectoryServices
{
	public class DirectoryEntry : IDisposable
	{
		private const string MimeTypesFile = "/etc/mime.types";
		private static XmlDocument metabase;

		private readonly string path;
		private XmlElement node;

		public DirectoryEntry(string path)
		{
			this.path = path;
		}

		private DirectoryEntry(string path, XmlElement node)
		{
			this.path = path;
			this.node = node;
		}

		public string Path { get { return path; } }

		public string Name { get { return Node.GetAttribute("Name"); } }

		public string SchemaClassName { get { return Node.GetAttribute("Class"); } }

		public DirectoryEntries Children { get { return new DirectoryEntries(this); } }

		/// <summary>
		/// Each read or write of a property goes straight into the one metabase document that every
		/// entry in the process shares. Another DirectoryEntry on the same path therefore sees a
		/// change before CommitChanges. The .NET class instead keeps changes in the entry's own
		/// property cache until CommitChanges.
		/// </summary>
		public PropertyCollection Properties { get { return new PropertyCollection(this); } }

		internal XmlElement Node
		{
			get
			{
				if (node == null)
					node = Bind(path);
				return node;
			}
		}

		private static string MetabaseFile
		{
			get
			{
				string file = Environment.GetEnvironmentVariable("IIS_METABASE");
				if (string.IsNullOrEmpty(file))
					file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "iis/MetaBase.xml");
				return file;
			}
		}

		private static XmlElement Bind(string path)
		{
			if (path == null || !path.StartsWith("IIS://", StringComparison.OrdinalIgnoreCase))
				throw new COMException("Unknown error (0x80005000)", unchecked((int)0x80005000));
			string[] parts = path.Substring(6).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0 || !(string.Equals(parts[0], "localhost", StringComparison.OrdinalIgnoreCase) || parts[0] == "127.0.0.1"
				|| string.Equals(parts[0], Environment.MachineName, StringComparison.OrdinalIgnoreCase)))
				throw new COMException("The RPC server is unavailable. (0x800706BA)", unchecked((int)0x800706BA));
			XmlElement current = Metabase.DocumentElement;
			for (int i = 1; i < parts.Length; i++)
			{
				current = FindChild(current, parts[i]);
				if (current == null)
					throw new COMException("The system cannot find the path specified. (0x80070003)", unchecked((int)0x80070003));
			}
			return current;
		}

		private static XmlDocument Metabase
		{
			get
			{
				// The file is read once per process and kept in a static field, while ADSI reads
				// the live IIS metabase on each bind. Changes that another process makes to the
				// file afterwards are not seen here, and this process's next save writes over
				// them.
				if (metabase == null)
				{
					XmlDocument doc = new XmlDocument();
					if (File.Exists(MetabaseFile))
						doc.Load(MetabaseFile);
					else
					{
						doc.LoadXml("<Node Name=\"LM\" Class=\"IIsComputer\"><Node Name=\"W3SVC\" Class=\"IIsWebService\"/><Node Name=\"MimeMap\" Class=\"IIsMimeMap\"/></Node>");
						Register();
					}
					metabase = doc;
				}
				return metabase;
			}
		}

		// A program that only reads (the portals' MIME map) may not write the registry: the web service is
		// then left unregistered.
		private static void Register()
		{
			try
			{
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\W3SVC"))
					key.SetValue("DisplayName", "World Wide Web Publishing Service");
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\W3SVC\Parameters"))
					key.SetValue("MajorVersion", 6, RegistryValueKind.DWord);
			}
			catch (System.Security.SecurityException)
			{
			}
			catch (System.UnauthorizedAccessException)
			{
			}
		}

		private static void Save(XmlDocument doc)
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(MetabaseFile)));
			doc.Save(MetabaseFile);
		}

		internal static XmlElement FindChild(XmlElement parent, string name)
		{
			foreach (XmlNode child in parent.ChildNodes)
				if (child is XmlElement && child.Name == "Node" && string.Equals(((XmlElement)child).GetAttribute("Name"), name, StringComparison.OrdinalIgnoreCase))
					return (XmlElement)child;
			return null;
		}

		internal XmlElement AddChild(string name, string schemaClassName)
		{
			XmlElement child = Node.OwnerDocument.CreateElement("Node");
			child.SetAttribute("Name", name);
			child.SetAttribute("Class", schemaClassName);
			Node.AppendChild(child);
			return child;
		}

		internal string ChildPath(string name)
		{
			return path.TrimEnd('/') + "/" + name;
		}

		public object Invoke(string methodName, params object[] args)
		{
			object result = null;
			switch (methodName.ToUpperInvariant())
			{
				case "GET":
					return InvokeGet((string)args[0]);
				// The Save below writes PUT to the file at once. In ADSI, a Put only fills the
				// property cache until SetInfo or CommitChanges.
				case "PUT":
					InvokeSet((string)args[0], args[1]);
					break;
				case "CREATENEWSITE":
					string id = Convert.ToString(args[3], CultureInfo.InvariantCulture);
					if (FindChild(Node, id) != null)
						throw new COMException("Cannot create a file when that file already exists. (0x800700B7)", unchecked((int)0x800700B7));
					DirectoryEntry site = new DirectoryEntry(ChildPath(id), AddChild(id, SchemaClassName.Replace("Service", "Server")));
					site.Properties["ServerComment"].Value = args[0];
					site.Properties["ServerBindings"].Value = args[1];
					site.Properties["ServerState"].Value = 4;
					DirectoryEntry root = new DirectoryEntry(site.ChildPath("Root"), site.AddChild("Root", "IIsWebVirtualDir"));
					root.Properties["Path"].Value = args[2];
					result = Convert.ToInt32(args[3]);
					break;
				case "DELETE":
					XmlElement child = FindChild(Node, Convert.ToString(args[1], CultureInfo.InvariantCulture));
					if (child == null)
						throw new COMException("The system cannot find the path specified. (0x80070003)", unchecked((int)0x80070003));
					Node.RemoveChild(child);
					break;
				case "START":
					Properties["ServerState"].Value = 2;
					break;
				case "STOP":
					Properties["ServerState"].Value = 4;
					break;
				case "APPCREATE3":
					Properties["AppIsolated"].Value = Convert.ToInt32(args[0]);
					Properties["AppPoolId"].Value = args[1];
					Properties["AppRoot"].Value = "/LM" + path.Substring(path.IndexOf('/', "IIS://".Length));
					break;
				default:
					throw new COMException("Unknown name. (0x80020006)", unchecked((int)0x80020006));
			}
			Save(Node.OwnerDocument);
			return result;
		}

		public object InvokeGet(string propertyName)
		{
			PropertyValueCollection values = Properties[propertyName];
			if (values.Count == 0)
				throw new COMException("The directory property cannot be found in the cache. (0x8000500D)", unchecked((int)0x8000500D));
			return values.Value;
		}

		public void InvokeSet(string propertyName, params object[] args)
		{
			Properties[propertyName].Value = args.Length == 1 ? args[0] : args;
		}

		public void CommitChanges()
		{
			Save(Node.OwnerDocument);
		}

		/// <summary>
		/// Close and Dispose do nothing here, unlike the .NET class, where they release the bound
		/// ADSI object.
		/// </summary>
		public void Close()
		{
		}

		public void Dispose()
		{
		}

		internal static ICollection ReadMimeMap()
		{
			Dictionary<string, string> types = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(MimeTypesFile))
			{
				string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length < 2 || words[0].StartsWith("#"))
					continue;
				for (int i = 1; i < words.Length; i++)
					types["." + words[i]] = words[0];
			}
			ArrayList map = new ArrayList();
			foreach (KeyValuePair<string, string> type in types)
			{
				IISMimeType entry = new MimeMapClass();
				entry.Extension = type.Key;
				entry.MimeType = type.Value;
				map.Add(entry);
			}
			return map;
		}
	}

	public class DirectoryEntries : IEnumerable
	{
		private readonly DirectoryEntry parent;

		internal DirectoryEntries(DirectoryEntry parent)
		{
			this.parent = parent;
		}

		public DirectoryEntry Add(string name, string schemaClassName)
		{
			if (DirectoryEntry.FindChild(parent.Node, name) != null)
				throw new COMException("Cannot create a file when that file already exists. (0x800700B7)", unchecked((int)0x800700B7));
			parent.AddChild(name, schemaClassName);
			return new DirectoryEntry(parent.ChildPath(name));
		}

		public IEnumerator GetEnumerator()
		{
			List<DirectoryEntry> children = new List<DirectoryEntry>();
			foreach (XmlNode child in parent.Node.ChildNodes)
				if (child is XmlElement && child.Name == "Node")
					children.Add(new DirectoryEntry(parent.ChildPath(((XmlElement)child).GetAttribute("Name"))));
			return children.GetEnumerator();
		}
	}

	public class PropertyCollection
	{
		private readonly DirectoryEntry entry;

		internal PropertyCollection(DirectoryEntry entry)
		{
			this.entry = entry;
		}

		public PropertyValueCollection this[string propertyName]
		{
			get { return new PropertyValueCollection(entry.Node, propertyName); }
		}
	}

	// The values of one property, kept in the node as <Property Name="..."><Value Type="...">...</Value></Property>.
	public class PropertyValueCollection : CollectionBase
	{
		private readonly XmlElement node;
		private readonly string name;
		private bool loading;

		internal PropertyValueCollection(XmlElement node, string name)
		{
			this.node = node;
			this.name = name;
			loading = true;
			XmlElement property = Find();
			if (property != null)
				foreach (XmlElement value in property.ChildNodes)
					InnerList.Add(Read(value));
			else if (string.Equals(name, "MimeMap", StringComparison.OrdinalIgnoreCase) && node.GetAttribute("Class") == "IIsMimeMap")
				InnerList.AddRange(DirectoryEntry.ReadMimeMap());
			loading = false;
		}

		public object this[int index]
		{
			get { return InnerList[index]; }
			set
			{
				if (index == InnerList.Count)
					List.Add(value);
				else
					List[index] = value;
			}
		}

		public object Value
		{
			get { return Count == 0 ? null : Count == 1 ? InnerList[0] : InnerList.ToArray(); }
			set
			{
				InnerList.Clear();
				if (value is Array && !(value is byte[]))
					InnerList.AddRange((Array)value);
				else if (value != null)
					InnerList.Add(value);
				Write();
			}
		}

		public int Add(object value)
		{
			return List.Add(value);
		}

		public void Insert(int index, object value)
		{
			List.Insert(index, value);
		}

		public void Remove(object value)
		{
			List.Remove(value);
		}

		protected override void OnClearComplete() { Write(); }
		protected override void OnInsertComplete(int index, object value) { Write(); }
		protected override void OnRemoveComplete(int index, object value) { Write(); }
		protected override void OnSetComplete(int index, object oldValue, object newValue) { Write(); }

		private XmlElement Find()
		{
			foreach (XmlNode child in node.ChildNodes)
				if (child is XmlElement && child.Name == "Property" && string.Equals(((XmlElement)child).GetAttribute("Name"), name, StringComparison.OrdinalIgnoreCase))
					return (XmlElement)child;
			return null;
		}

		private void Write()
		{
			if (loading)
				return;
			XmlElement property = Find();
			if (property == null)
			{
				property = node.OwnerDocument.CreateElement("Property");
				property.SetAttribute("Name", name);
				node.AppendChild(property);
			}
			property.RemoveAll();
			property.SetAttribute("Name", name);
			foreach (object value in InnerList)
			{
				XmlElement element = node.OwnerDocument.CreateElement("Value");
				IISMimeType mime = value as IISMimeType;
				element.SetAttribute("Type", mime != null ? "MimeMap" : value.GetType().FullName);
				element.InnerText = mime != null ? mime.Extension + "," + mime.MimeType : Convert.ToString(value, CultureInfo.InvariantCulture);
				property.AppendChild(element);
			}
		}

		private static object Read(XmlElement value)
		{
			string type = value.GetAttribute("Type");
			if (type == "MimeMap")
			{
				IISMimeType mime = new MimeMapClass();
				mime.Extension = value.InnerText.Substring(0, value.InnerText.IndexOf(','));
				mime.MimeType = value.InnerText.Substring(mime.Extension.Length + 1);
				return mime;
			}
			return Convert.ChangeType(value.InnerText, Type.GetType(type) ?? typeof(string), CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// A search of the Active Directory by an LDAP filter. No directory server serves this machine (the
	/// domain that ADSI would bind to does not exist here), so the search fails as ADSI does when it
	/// cannot reach a domain controller, with a COMException.
	/// </summary>
	public class DirectorySearcher
	{
		/// <summary>
		/// Filter is a read-only field that only the constructor sets, unlike the .NET class, where
		/// Filter is a settable property.
		/// </summary>
		public readonly string Filter;
		public DirectorySearcher(string filter) { Filter = filter; }
		public SearchResultCollection FindAll() { throw new COMException("The server is not operational.", unchecked((int)0x8007203A)); }
	}

	public class SearchResultCollection : ReadOnlyCollectionBase { }

	public class SearchResult
	{
		private readonly DirectoryEntry entry;
		internal SearchResult(DirectoryEntry entry) { this.entry = entry; }
		public DirectoryEntry GetDirectoryEntry() { return entry; }
	}
}

namespace System.DirectoryServices.ActiveDirectory
{
	// The namespace that the Employee portal's search helpers import; they use none of its types.
	internal class Namespace
	{
	}
}
