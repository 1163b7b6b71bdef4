using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Management;
using System.Xml;
using Microsoft.Win32;
using System.Windows.Forms;

namespace SetupHelper
{
	/// <summary>
	/// Summary description for IISHelper.
	/// </summary>
	public class IISHelper
	{
		/// <summary>
		/// Shows a message box with the input followed by the boolean value.
		/// </summary>
		/// <param name="input">string to be shown</param>
		/// <param name="testBoolean">boolean to be appended</param>
		/// <returns>Always 0.</returns>
		public static int ShowMessage(string input, Boolean testBoolean)
		{
			// Appends " True" or " False" to the text, so ShowMessage("Flag", true) shows "Flag
			// True"; the result is always 0.
			if (testBoolean)
			{
				MessageBox.Show(input + " True");
			}
			else MessageBox.Show(input + " False");
			return 0;
		}

		#region Public Interface

		/// <summary>
		/// This function returns the list of existing IIS Websites.
		/// </summary>
		/// <param name="serverName">The machine for which to get the list of websites.
		/// If serverName == null, the local machine name is used.		
		/// </param>
		/// <returns></returns>
		public static List<WebSiteInfo> GetWebsiteInfoList(string serverName)
		{
			// Each site node found adds one WebSiteInfo to the list, so a server with no sites
			// returns an empty list, not null.
			WebSiteInfo siteInfo;
			var siteInfoList = new List<WebSiteInfo>();
			if (string.IsNullOrEmpty(serverName))
				serverName = "localhost";

			var entryTopNode = new DirectoryEntry(string.Format("IIS://{0}/W3SVC", serverName));
			foreach (DirectoryEntry entryWS in entryTopNode.Children)
			{
				if (string.Compare(entryWS.SchemaClassName, "IISWebServer", true) == 0)
				{
					siteInfo = new WebSiteInfo();
					siteInfo.Server = serverName;
					// Site nodes carry numeric names such as "1" or "3", which become SiteId. Any
					// non-numeric name would throw out of this method, since it has no handler.
					siteInfo.SiteId = Convert.ToInt32(entryWS.Name);
					// ServerComment holds the site's display name, which becomes Description.
					siteInfo.Description = entryWS.Invoke("Get", new object[] { "ServerComment" }).ToString();

					foreach (object value in entryWS.Properties["ServerBindings"])
					{
						var identityFields = value.ToString().Split(':');
						siteInfo.Identities.Add(new WebsiteIdentity(identityFields[0], Convert.ToInt32(identityFields[1]), identityFields[2]));
					}

					foreach (object value in entryWS.Properties["SecureBindings"])
					{
						// Secure bindings are read the same way, but only the IP and port fields
						// are used.
						var identityFields = value.ToString().Split(':');
						siteInfo.SSLIdentities.Add(new WebsiteSSLIdentity(identityFields[0], Convert.ToInt32(identityFields[1])));
					}

					siteInfoList.Add(siteInfo);
				}
			}

			return siteInfoList;
		}

		/// <summary>
		/// Passes a null server, which GetWebsiteInfoList turns into "localhost".
		/// </summary>
		public static void WriteWebInfoFile(string infoXmlFile)
		{
			WriteWebInfoFile(null, infoXmlFile);
		}

		/// <summary>
		/// This function dumps the info of IIS into an XML file.
		/// </summary>
		/// <param name="serverName">The machine for which the info is dumped.
		/// If serverName == null, the local machine name is used.		
		/// </param>
		/// <param name="infoXmlFile">The xml file to which the info is dumped.</param>
		public static void WriteWebInfoFile(string serverName, string infoXmlFile)
		{
			// Builds one WebsiteCol root element holding one Website element per site, with
			// attributes SiteId, Description and Server. Each Website element gets an Identity
			// child (IP, Port, HostHeader) per binding and an SSLIdentity child (IP, Port) per
			// secure binding.
			var doc = new XmlDocument();
			XmlDeclaration declarationNode = doc.CreateXmlDeclaration("1.0", "UTF-8", "");
			doc.AppendChild(declarationNode);
			XmlElement elemRoot = doc.CreateElement("WebsiteCol");
			doc.AppendChild(elemRoot);

			foreach (WebSiteInfo siteInfo in GetWebsiteInfoList(serverName))
			{
				XmlElement elemSite = doc.CreateElement("Website");
				elemRoot.AppendChild(elemSite);
				elemSite.SetAttribute("SiteId", siteInfo.SiteId.ToString());
				elemSite.SetAttribute("Description", siteInfo.Description);
				elemSite.SetAttribute("Server", siteInfo.Server);

				foreach (WebsiteIdentity ident in siteInfo.Identities)
				{
					var elemIdentity = doc.CreateElement("Identity");
					elemSite.AppendChild(elemIdentity);
					elemIdentity.SetAttribute("IP", ident.IP);
					elemIdentity.SetAttribute("Port", ident.Port.ToString());
					elemIdentity.SetAttribute("HostHeader", ident.HostHeader);
				}

				foreach (WebsiteSSLIdentity ident in siteInfo.SSLIdentities)
				{
					var elemIdentity = doc.CreateElement("SSLIdentity");
					elemSite.AppendChild(elemIdentity);
					elemIdentity.SetAttribute("IP", ident.IP);
					elemIdentity.SetAttribute("Port", ident.Port.ToString());
				}
			}

			// The whole document is built in memory first and written in one Save call, which
			// replaces any existing file at that path.
			doc.Save(infoXmlFile);
		}

		public static bool IsValidIP(string addr)
		{
			//Create the Regular Expression with the valid IP address range. 

			string ValidIpAddressRegex = "^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";

			var re = new System.Text.RegularExpressions.Regex(ValidIpAddressRegex);
			bool isValid = false;
			// An empty string returns false without running the regex. A null address reaches
			// IsMatch, which throws ArgumentNullException.
			if (addr == "")
			{
				isValid = false;
			}
			else
			{
				//Check IPaddress with the Valid IPAddress RegEx
				isValid = re.IsMatch(addr, 0);
			}
			return isValid;

		}

		public static int GetIISMajorVersion()
		{
			// Returns -1 only when the W3SVC Parameters key is absent. If the key exists but has
			// no MajorVersion value, Convert.ToInt16(null) gives 0.
			RegistryKey parametersKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\W3SVC\Parameters");
			if (null != parametersKey)
			{
				int iisMajorVersion = Convert.ToInt16(parametersKey.GetValue("MajorVersion"));
				return iisMajorVersion;
			}
			return -1;
		}

		public static int CaCreateWebsite(int siteId, string siteName, string physicalPath, string ipAddr, int port, string hostName, string regKeyStr4Install)
		{
			string strLog = "CaCreateWebsite({0}, \"{1}\", \"{2}\", \"{3}\", {4}, \"{5}\", \"{6}\")";
			Log.LogEntry(string.Format(strLog, siteId, siteName, physicalPath, ipAddr, port, hostName, regKeyStr4Install));

			// The port is formatted into the binding as given, so ("", 8080, "") produces
			// ":8080:".
			var serverBindingStr = string.Format("{0}:{1}:{2}", ipAddr, port, hostName);

			RegistryKey regKey = null;
			// A key that cannot be created is ignored, which leaves regKey null so nothing is
			// recorded at the end.
			try
			{
				if (!(string.IsNullOrEmpty(regKeyStr4Install)))
					regKey = Registry.LocalMachine.CreateSubKey(regKeyStr4Install);
			}
			catch (Exception)
			{ }

			bool created = false;

			if (string.IsNullOrEmpty(siteName))
			{
				siteName = "Default Web Site";
			}

			// The binding lookup runs only when siteId is 0, because of short-circuit evaluation.
			// If the binding is found, ServerBindingsAlreadyExists replaces siteId and siteName
			// with the existing site's values and no site is created. A non-zero siteId passes
			// through untouched with created still false.
			if (siteId == 0 && !ServerBindingsAlreadyExists("", serverBindingStr, ref siteId, ref siteName))
			{
				// This is the overload taking an int site id. Passing 0 makes GetNewWebSiteId pick
				// the lowest free id, and a failure there returns -1, which becomes siteId.
				siteId = CreateWebsite("", siteId, siteName, physicalPath, serverBindingStr);
				created = true;
			}

			if (regKey != null)
			{
				// Both values are stored as strings. DeleteWebsite(string, int, string) later
				// treats only NewWebsite "1" as a site this setup created.
				regKey.SetValue("WebsiteID", siteId.ToString(), RegistryValueKind.String);
				regKey.SetValue("NewWebsite", created ? "1" : "0", RegistryValueKind.String);
			}

			return siteId;
		}

		public static int CaCreateVirtualApplication(string siteName, string siteBindingStr, string sitePhysicalPath, string vAppName, string vAppPhysicalPath)
		{
			string strLog = "CaCreateVirtualApplication(\"{0}\", \"{1}\", \"{2}\", \"{3}\", \"{4}\")";
			Log.LogEntry(string.Format(strLog, siteName, siteBindingStr, sitePhysicalPath, vAppName, vAppPhysicalPath));

			// siteId starts at 0 and stays 0 unless the binding lookup finds a site or
			// CreateWebsite assigns one.
			int siteId = 0;
			if (string.IsNullOrEmpty(siteName))
			{
				siteName = "Default Web Site";
			}
			if (string.IsNullOrEmpty(siteBindingStr))
			{
				// With no binding given, ":80:" is used, which matches a site bound to port 80
				// with no IP and no host header.
				siteBindingStr = ":80:";
			}
			if (!ServerBindingsAlreadyExists("", siteBindingStr, ref siteId, ref siteName))
			{
				siteId = CreateWebsite("", siteId, siteName, sitePhysicalPath, siteBindingStr);
			}

			// The boolean result is not checked, so script maps are requested even if the
			// application could not be created.
			CreateWebApplication("", siteId, vAppName, "", vAppPhysicalPath);
			// "2.0" selects the first ASP.NET registry subkey whose name starts with "2.0" in
			// GetAspNetIISRegToolPath.
			InstallScriptMaps("2.0", siteId, vAppName);

			return siteId;
		}

		public static int CaCreateVirtualApplication1(int siteId, string sitePhysicalPath, string vAppName, string vAppPhysicalPath)
		{
			string strLog = "CaCreateVirtualApplication1({0}, \"{1}\", \"{2}\", \"{3}\")";
			Log.LogEntry(string.Format(strLog, siteId, sitePhysicalPath, vAppName, vAppPhysicalPath));

			// Uses the caller's siteId directly with no check that the site exists; a missing site
			// makes CreateWebApplication log and return false.
			CreateWebApplication("", siteId, vAppName, "", vAppPhysicalPath);
			InstallScriptMaps("2.0", siteId, vAppName);

			return siteId;
		}

		public static int CaRemoveVirtualApplication(string siteBindingStr, string vAppName)
		{
			Log.LogEntry(string.Format("CaRemoveVirtualApplication(\"{0}\", \"{1}\")", siteBindingStr, vAppName));

			int siteId = 0;
			string siteName = "";
			if (string.IsNullOrEmpty(siteBindingStr))
			{
				siteBindingStr = ":80:";
			}
			// siteName is "" here, so the name tie-break in ServerBindingsAlreadyExists only
			// prefers a site with an empty ServerComment. When no site carries the binding,
			// nothing is deleted and 0 is returned.
			if (ServerBindingsAlreadyExists("", siteBindingStr, ref siteId, ref siteName))
			{
				DeleteWebApplication("", siteId, vAppName);
				return siteId;
			}
			return 0;
		}

		public static int CaRemoveVirtualApplication1(int siteId, string vAppName)
		{
			Log.LogEntry(string.Format("CaRemoveVirtualApplication1({0}, \"{1}\")", siteId, vAppName));

			// No existence check is made; DeleteWebApplication logs any failure itself and the
			// given siteId is returned either way.
			DeleteWebApplication("", siteId, vAppName);
			return siteId;
		}

		/// <summary>
		/// Reads the [WebSite] section (SiteName, Path, SiteId, IPAddress, Port, HostName,
		/// RegistryKey, VirApps) and one section per application named in VirApps, each with Name,
		/// Path, DefaultDoc and Install keys. It also reads the [MIME] section, which has an
		/// Extensions key and one key per extension.
		/// </summary>
		public static int CaCreateVirtualApplications(string caIisIniFile)
		{
			Log.LogEntry(string.Format("CaCreateVirtualApplications(\"{0}\")", caIisIniFile));
			int siteId = 0;
			if (File.Exists(caIisIniFile))
			{
				string siteName = INIHelper.GetProfileString("WebSite", "SiteName", caIisIniFile);
				string sitePhysicalPath = INIHelper.GetProfileString("WebSite", "Path", caIisIniFile);
				try
				{
					// A missing or non-numeric SiteId throws inside the try and is ignored. siteId
					// then stays 0, which sends it to the binding lookup and site creation below.
					siteId = int.Parse(INIHelper.GetProfileString("WebSite", "SiteId", caIisIniFile));
				}
				catch (Exception)
				{ }
				string ipAddr = INIHelper.GetProfileString("WebSite", "IPAddress", caIisIniFile);
				string port = INIHelper.GetProfileString("WebSite", "Port", caIisIniFile);
				string hostName = INIHelper.GetProfileString("WebSite", "HostName", caIisIniFile);
				INIHelper.GetProfileString("WebSite", "Type", caIisIniFile);
				// Port is taken as INI text, so IPAddress empty, Port "80" and HostName empty give
				// ":80:".
				string serverBindingStr = string.Format("{0}:{1}:{2}", ipAddr, port, hostName);
				string regKeyStr4Install = INIHelper.GetProfileString("WebSite", "RegistryKey", caIisIniFile);

				RegistryKey regKey = null;
				try
				{
					if (!(string.IsNullOrEmpty(regKeyStr4Install)))
						regKey = Registry.LocalMachine.CreateSubKey(regKeyStr4Install);
				}
				catch (Exception)
				{ }

				bool created = false;

				if (string.IsNullOrEmpty(siteName))
				{
					siteName = "Default Web Site";
				}

				// Same decision as in CaCreateWebsite. An explicit non-zero SiteId is used as is,
				// and only siteId 0 leads to a lookup or a new site.
				if (siteId == 0 && !ServerBindingsAlreadyExists("", serverBindingStr, ref siteId, ref siteName))
				{
					siteId = CreateWebsite("", siteId, siteName, sitePhysicalPath, serverBindingStr);
					created = true;
				}

				if (regKey != null)
				{
					regKey.SetValue("WebsiteID", siteId.ToString(), RegistryValueKind.String);
					regKey.SetValue("NewWebsite", created ? "1" : "0", RegistryValueKind.String);
				}

				string virApps = INIHelper.GetProfileString("WebSite", "VirApps", caIisIniFile);
				// VirApps is a comma list such as "App1,App2", naming sections [App1] and [App2].
				// Empty entries are dropped, but spaces are not trimmed, so "App1, App2" looks up
				// a section named " App2".
				string[] arrVirApps = virApps.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string virApp in arrVirApps)
				{
					string name = INIHelper.GetProfileString(virApp, "Name", caIisIniFile);
					string path = INIHelper.GetProfileString(virApp, "Path", caIisIniFile);
					string defaultDoc = INIHelper.GetProfileString(virApp, "DefaultDoc", caIisIniFile);
					// Only an Install value of exactly "1" creates the application; any other
					// value, including empty, skips it.
					if (INIHelper.GetProfileString(virApp, "Install", caIisIniFile) == "1")
					{
						// Both branches use the same permission flags (no browsing; script, read
						// and execute on; write off; default document on). The only difference is
						// whether the default-document list comes from the INI or from
						// CreateWebApplication's built-in list.
						if (string.IsNullOrEmpty(defaultDoc))
						{
							CreateWebApplication("", siteId, name, "", path);
						}
						else
						{
							CreateWebApplicationEx("", siteId, name, "", path, false, true, true, true, false, true, defaultDoc);
						}
					}
				}
				// Script maps run as a separate pass after every application has been created.
				// Because InstallScriptMaps only starts the tool and does not wait, the launches
				// can still be running when this method returns.
				foreach (string virApp in arrVirApps)
				{
					if (INIHelper.GetProfileString(virApp, "Install", caIisIniFile) == "1")
					{
						string name = INIHelper.GetProfileString(virApp, "Name", caIisIniFile);
						InstallScriptMaps("2.0", siteId, name);
					}
				}

				string mimeExts = INIHelper.GetProfileString("MIME", "Extensions", caIisIniFile);
				// Splitting an empty Extensions value yields no entries, so nothing is set.
				if (mimeExts != null)
				{
					foreach (string ext in mimeExts.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						// With Extensions=".json" and .json=application/json, this sets that
						// mapping on the site's Root node through SetMimeTypeProperty.
						string mimeType = INIHelper.GetProfileString("MIME", ext, caIisIniFile);
						SetMimeTypeProperty("", siteId, ext, mimeType);
					}
				}
			}
			else
			{
				Log.LogEntry(string.Format("CaCreateVirtualApplications: {0} does not exist.", caIisIniFile));
				// -1 marks a missing INI file; the other paths return the resolved site id.
				siteId = -1;
			}
			return siteId;
		}

		public static int CaRemoveVirtualApplications(string caIisIniFile)
		{
			Log.LogEntry(string.Format("CaRemoveVirtualApplications(\"{0}\")", caIisIniFile));
			if (File.Exists(caIisIniFile))
			{
				// SiteId must be present and parse as an integer. Otherwise this throws to the
				// caller, because there is no handler.
				int siteId = int.Parse(INIHelper.GetProfileString("WebSite", "SiteId", caIisIniFile));
				string regKeyStr4Install = INIHelper.GetProfileString("WebSite", "RegistryKey", caIisIniFile);
				string virApps = INIHelper.GetProfileString("WebSite", "VirApps", caIisIniFile);
				// The same VirApps list drives removal, and only sections with Uninstall exactly
				// "1" are deleted. The site itself is never removed here.
				string[] arrVirApps = virApps.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string virApp in arrVirApps)
				{
					string name = INIHelper.GetProfileString(virApp, "Name", caIisIniFile);
					if (INIHelper.GetProfileString(virApp, "Uninstall", caIisIniFile) == "1")
					{
						DeleteWebApplication("", siteId, name);
					}
				}
				// Returns the SiteId read from the INI, whether or not any application was
				// deleted.
				return siteId;
			}
			Log.LogEntry(string.Format("CaRemoveVirtualApplications: {0} does not exist.", caIisIniFile));
			return -1;
		}

		public static void CaStartWebsite(string serverName, int siteId)
		{
			Log.LogEntry(string.Format("CaStartWebsite(\"{0}\", {1})", serverName, siteId));
			DirectoryEntry newRootEntry = null;
			try
			{
				if (string.IsNullOrEmpty(serverName))
					serverName = "localhost";

				newRootEntry = new DirectoryEntry(string.Format("IIS://{0}/W3SVC", serverName));

				DirectoryEntry existSiteEntry = null;

				foreach (DirectoryEntry entry in newRootEntry.Children)
				{
					// The exact, case-sensitive class comparison means only nodes reporting
					// "IIsWebServer" are considered. A siteId that matches no node leaves
					// existSiteEntry null, and nothing is started.
					if (entry.SchemaClassName == "IIsWebServer")
					{
						int tempSiteId = Convert.ToInt32(entry.Name);
						if (tempSiteId == siteId)
						{
							existSiteEntry = entry;
							break;
						}
					}
				}

				if (existSiteEntry != null)
				{
					existSiteEntry.Invoke("Start", new object[] { });
				}
			}
			catch (Exception ex)
			{
				// Any failure, such as an unreachable server or a refused Start, is logged and
				// swallowed, so callers never see an exception.
				Log.LogEntry(ex);
			}
		}

		public static void CaCleanUpWebsite(int siteId, string regKey4InstallInfo)
		{
			// A null or empty key name does nothing.
			if (!string.IsNullOrEmpty(regKey4InstallInfo))
			{
				RegistryKey regKey = Registry.LocalMachine.OpenSubKey(regKey4InstallInfo, true);
				if (regKey != null)
				{
					// RegistryKey.DeleteValue(string) throws ArgumentException when the value is
					// absent, and nothing here catches it. Both values must therefore exist, and
					// siteId plays no part.
					regKey.DeleteValue("WebsiteID");
					regKey.DeleteValue("NewWebsite");
				}
			}
		}

		/// <summary>
		/// This is for CA - CreateWebSite.
		/// </summary>
		/// <param name="serverName">The machine for which the service node is needed.
		/// If serverName == "", the local machine name is used.		
		/// </param>
		/// <param name="siteName">The name of to-be-created website.</param>
		/// <param name="physicalPath">The physical path of a site.</param>
		/// <param name="serverBindingStr">The bindings of the website in a string.</param>
		/// <param name="regKey4InstallInfo">The registry key to store install info, website ID, and new website created flag. If = null, no info is stored.</param>
		/// <returns>The siteID for the created or existing website.</returns>
		public static int CreateWebsite(string serverName, string siteName, string physicalPath, string serverBindingStr, string regKey4InstallInfo)
		{
			try
			{
				Log.LogEntry(string.Format("CreateWebsite(\"{0}\", \"{1}\", \"{2}\", \"{3}\", \"{4}\")", serverName, siteName, physicalPath, serverBindingStr, regKey4InstallInfo));
				// Parsing the binding string into a WebsiteIdentity, and everything after it, is
				// guarded, so any exception becomes the return code -30.
				var serverBinding = new WebsiteIdentity(serverBindingStr);
				return CreateWebsite(serverName, siteName, physicalPath, serverBinding, regKey4InstallInfo);
			}
			catch (Exception ex)
			{
				Log.LogEntry(ex.Message);
				return -30;
			}
		}

		/// <summary>
		/// Returns the id of any existing site whose binding equals the requested one,
		/// case-insensitively, and records NewWebsite "0" in that case. Otherwise it creates a site
		/// with CreateNewSite under the next id above the highest existing one, records NewWebsite
		/// "1" and tries to start it. For example, existing sites 1, 2 and 5 lead to new id 6.
		/// </summary>
		internal static int CreateWebsite(string serverName, string siteName, string physicalPath, WebsiteIdentity serverBinding, string regKey4InstallInfo)
		{
			string strLog = "CreateWebsite(\"{0}\", \"{1}\", \"{2}\", \"{3}\", \"{4}\")";

			string logStr = string.Format(strLog, serverName, siteName, physicalPath, serverBinding.ToString(), regKey4InstallInfo);
			Log.LogEntry(logStr);

			RegistryKey regKey = null;
			try
			{
				if (!(string.IsNullOrEmpty(regKey4InstallInfo)))
					regKey = Registry.LocalMachine.CreateSubKey(regKey4InstallInfo);
			}
			catch (Exception ex)
			{
				// A registry failure is only logged; the site is still created, just without a
				// record.
				Log.LogEntry(ex);
			}

			DirectoryEntry newRootEntry;
			try
			{
				if (string.IsNullOrEmpty(serverName))
					serverName = "localhost";
				newRootEntry = new DirectoryEntry(string.Format("IIS://{0}/W3SVC", serverName));
				DirectoryEntries services = newRootEntry.Children;
			}
			catch (Exception ex)
			{
				Log.LogEntry(ex);
				// -99 means the W3SVC root could not be reached; nothing has been created at that
				// point.
				return -99;
			}

			var serverCommentList = new List<string>();

			int newSiteId = 1;
			foreach (DirectoryEntry entry in newRootEntry.Children)
			{
				if (entry.SchemaClassName == "IIsWebServer")
				{
					int siteId = Convert.ToInt32(entry.Name);
					string serverComment = entry.Invoke("Get", new object[] { "ServerComment" }).ToString();
					foreach (object value in entry.Properties["ServerBindings"])
					{
						// The requested binding is compared through its string form, so an
						// existing binding must match that form exactly, apart from case.
						if (string.Compare(value.ToString(), serverBinding.ToString(), true) == 0)
						{
							if (regKey != null)
							{
								regKey.SetValue("WebsiteID", siteId.ToString(), RegistryValueKind.String);
								regKey.SetValue("NewWebsite", "0", RegistryValueKind.String);
							}
							Log.LogEntry(string.Format("Existing website ({0}:{1}) has been found.", siteId, serverComment));
							return siteId;
						}
					}

					// Tracks the maximum id plus one, unlike GetNewWebSiteId, which fills the
					// lowest gap.
					if (siteId >= newSiteId)
						newSiteId = siteId + 1;

					// Names are stored upper-cased so the uniqueness test below ignores case.
					serverCommentList.Add(serverComment.ToUpper());
				}
			}

			string uniqueSiteName = siteName.ToUpper();
			int k = 0;
			// Probes "NAME", "NAME 1", "NAME 2" and so on until one is free. Only the numeric
			// suffix is kept, so the caller's casing survives: "My Site" with "MY SITE" and "MY
			// SITE 1" taken becomes "My Site 2".
			while (serverCommentList.Contains(uniqueSiteName))
				uniqueSiteName = string.Format("{0} {1}", siteName.ToUpper(), ++k);
			if (k == 0) uniqueSiteName = siteName;
			else uniqueSiteName = string.Format("{0} {1}", siteName, k);

			// An empty physical path falls back to c:\Inetpub\wwwroot if that folder exists,
			// otherwise to c:\.
			if (string.IsNullOrEmpty(physicalPath))
			{
				if (Directory.Exists(@"c:\Inetpub\wwwroot"))
					physicalPath = @"c:\Inetpub\wwwroot";
				else
					physicalPath = @"c:\";
			}

			// CreateNewSite takes the display name, an array of binding strings, the root path and
			// the requested site id.
			object[] parameters = new object[] { uniqueSiteName, new[] { serverBinding.ToString() }, physicalPath, newSiteId };
			newRootEntry.Invoke("CreateNewSite", parameters);

			DirectoryEntry newSiteEntry = null;
			// Looks the new node up again by newSiteId so it can be started. If it is not found,
			// newSiteEntry stays null and the Start call below throws into the bare catch, which
			// only logs.
			foreach (DirectoryEntry entry in newRootEntry.Children)
			{
				if (entry.SchemaClassName == "IIsWebServer")
				{
					int siteId = Convert.ToInt32(entry.Name);
					if (siteId == newSiteId)
					{
						newSiteEntry = entry;
						break;
					}
				}
			}

			// The install record is written before the start attempt, so a site that fails to
			// start is still recorded as new, and newSiteId is still returned.
			if (regKey != null)
			{
				regKey.SetValue("WebsiteID", newSiteId.ToString(), RegistryValueKind.String);
				regKey.SetValue("NewWebsite", "1", RegistryValueKind.String);
			}

			Log.LogEntry(string.Format("New website ({0}:{1}) has been created.", newSiteId, uniqueSiteName));

			// Start the new site.
			try
			{
				newSiteEntry.Invoke("Start", new object[] { });
			}
			catch
			{
				Log.LogEntry("CreateWebsite: Cannot start the new site right after creation.");
			}

			return newSiteId;
		}

		/// <summary>
		/// This is for CA - DeleteWebSite.
		/// </summary>
		/// <param name="serverName">The machine for which the service node is needed.
		/// If serverName == "", the local machine name is used.
		/// </param>
		/// <param name="siteID">The site ID of to-be-created website. If siteID == -1, get siteID from regKey4InstallInfo.</param>
		/// <param name="regKey4InstallInfo">The registry key to read install info. If = null, no info is read. Will also remove the reg entries if non-null.</param>
		/// <returns>The siteID.</returns>
		public static int DeleteWebsite(string serverName, int siteID, string regKey4InstallInfo)
		{
			string strLog = string.Format("DeleteWebsite(\"{0}\", \"{1}\", \"{2}\")", serverName, siteID, regKey4InstallInfo);
			Log.LogEntry(strLog);

			RegistryKey regKey = null;
			try
			{
				if (!(string.IsNullOrEmpty(regKey4InstallInfo)))
					regKey = Registry.LocalMachine.OpenSubKey(regKey4InstallInfo, true);
			}
			catch (Exception ex)
			{
				Log.LogEntry(ex);
			}

			// With siteID -1 the id comes from the registry. A stored WebsiteID "3" gives 3, and a
			// missing value gives -1, which matches no site.
			if (siteID == -1 && regKey != null)
			{
				siteID = Convert.ToInt32(regKey.GetValue("WebsiteID", -1));
			}

			// Convert.ToString(null) yields "", so a missing NewWebsite also counts as "not
			// created by setup". In that case the site is left alone, the record is cleared and 0
			// is returned.
			if (regKey != null && (Convert.ToString(regKey.GetValue("NewWebsite")) != "1"))
			{
				Log.LogEntry(string.Format("DeleteWebsite: The website ({0}) is not created by the setup.", siteID));

				try
				{
					regKey.DeleteValue("WebsiteID");
					regKey.DeleteValue("NewWebsite");
				}
				catch { }
				return 0;
			}

			DirectoryEntry newRootEntry;
			try
			{
				// The site is deleted without any ownership check when regKey is null, whether
				// because no key name was given, the key does not exist or opening it failed.
				if (string.IsNullOrEmpty(serverName))
					serverName = "localhost";
				newRootEntry = new DirectoryEntry(string.Format("IIS://{0}/W3SVC", serverName));
				DirectoryEntries services = newRootEntry.Children;
			}
			catch (Exception ex)
			{
				Log.LogEntry(ex);
				return -99;
			}

			bool siteFound = false;
			int rt = 0;

			foreach (DirectoryEntry entry in newRootEntry.Children)
			{
				if (entry.SchemaClassName == "IIsWebServer")
				{
					int siteId = Convert.ToInt32(entry.Name);
					if (siteId == siteID)
					{
						siteFound = true;
						try
						{
							// Deletion goes through the service node with the server class and
							// numeric id. A failure sets rt to -9 but the loop keeps enumerating.
							newRootEntry.Invoke("Delete", new object[] { "IIsWebServer", siteID });

							Log.LogEntry(string.Format("Website ({0}) has been removed.", siteID));
						}
						catch (Exception ex)
						{
							Log.LogEntry(ex);
							rt = -9;
						}
					}
				}
			}

			if (!siteFound)
				Log.LogEntry(string.Format("The Website ({0}) to delete cannot be found.", siteID), EventLogEntryType.Warning);

			if (regKey != null)
			{
				// These DeleteValue calls have no handler, unlike the ones above, so a missing
				// WebsiteID value throws out of the method.
				regKey.DeleteValue("WebsiteID");
				regKey.DeleteValue("NewWebsite");
			}

			return rt;
		}

		/// <summary>
		/// This is for CA - InstallWebsite.
		/// </summary>
		/// <param name="serverName">The machine for which the service node is needed.
		/// If serverName == "", the local machine name is used.
		/// </param>
		/// <param name="siteName">The name of website to find the siteID. If siteName == "" , siteID is used.</param>
		/// <param name="virtualDirName">The name of to-be-created virtual dir.</param>
		/// <param name="physicalPath">The physical path of a site.</param>
		/// <param name="regKey4InstallInfo">The registry key to store install info, website ID, and new website created flag, etc. If = null, no info is stored.</param>
		/// <returns></returns>
		public static int CreateVirtualDirectory3(string serverName, string siteName, string virtualDirName, string physicalPath, string regKey4InstallInfo)
		{
			// siteId -1 tells GetIISAdminEntry to find the site by its ServerComment. Defaults:
			// default.htm/aspx/asp, browsing off, read and execute on, write off, scripts on,
			// script maps for framework 2.0.
			int siteId = -1;
			return CreateVirtualDirectoryEx(serverName, siteId, siteName, virtualDirName, physicalPath, regKey4InstallInfo,
				"default.htm,default.aspx,default.asp", false, true, true, false, true, "2.0");
		}

		public static int CreateVirtualDirectory2(string serverName, int siteId, string virtualDirName, string installDir, string subFolder, string regKey4InstallInfo)
		{
			installDir = installDir.Trim();
			subFolder = subFolder.Trim();
			// Trims one trailing backslash except from a drive root, then appends the subfolder.
			// "C:\App\" with "web" gives "C:\App\web", and "C:\" with "web" gives "C:\web". Trim
			// throws if installDir or subFolder is null.
			string physicalPath = installDir.EndsWith("\\") && !installDir.EndsWith(@":\") ? installDir.Substring(0, installDir.Length - 1) : installDir;
			if (!string.IsNullOrEmpty(subFolder))
			{
				if (physicalPath.EndsWith("\\"))
					physicalPath += subFolder;
				else
					physicalPath = string.Concat(physicalPath, @"\", subFolder);
			}

			return CreateVirtualDirectoryEx(serverName, siteId, "", virtualDirName, physicalPath, regKey4InstallInfo,
				"default.htm,default.aspx,default.asp", false, true, true, false, true, "2.0");
		}

		public static int CreateVirtualDirectory(string serverName, int siteId, string virtualDirName, string physicalPath, string regKey4InstallInfo)
		{
			return CreateVirtualDirectoryEx(serverName, siteId, "", virtualDirName, physicalPath, regKey4InstallInfo,
				"default.htm,default.aspx,default.asp", false, true, true, false, true, "2.0");
		}

		public static int CreateVirtualDirectoryEx(string serverName, int siteId, string siteName, string virtualDirName, string virtualDirPath, string regKey4InstallInfo, string defaultDocument, bool allowBrowse, bool allowRead, bool allowExec, bool allowWrite, bool allowRunScripts, string frameWorkVersion)
		{
			string strLog = "CreateVirtualDirectoryEx(\"{0}\", {1}, \"{2}\", \"{3}\", \"{4}\", \"{5}\", \"{6}\", {7}, {8}, {9}, {10}, {11})";
			Log.LogEntry(string.Format(strLog, serverName, siteId, siteName, virtualDirName, virtualDirPath, regKey4InstallInfo, defaultDocument, allowBrowse, allowRead, allowExec, allowWrite, allowRunScripts));

			try
			{
				Registry.LocalMachine.OpenSubKey(regKey4InstallInfo, true);
			}
			catch (Exception ex)
			{
				Log.LogEntry(ex);
			}

			// GetIISAdminEntry resolves siteId, by name when it is -1, and returns the site's Root
			// node, or null if no site matches. Only the null case yields -99.
			DirectoryEntry siteEntry = GetIISAdminEntry(serverName, ref siteId, siteName);

			if (siteEntry == null)
			{
				Log.LogEntry("CreateVirtualDirectoryEx: Website does not exist.");
				return -99;
			}

			// A child that already has the requested name is deleted first, whatever its class, so
			// the new virtual directory replaces it.
			foreach (DirectoryEntry entry in siteEntry.Children)
			{
				if (entry.Name == virtualDirName)
				{
					siteEntry.Invoke("Delete", new object[] { entry.SchemaClassName, virtualDirName });
					siteEntry.CommitChanges();
				}
			}

			DirectoryEntry vDirEntry;

			try
			{
				// Each property is committed separately right after it is set; the path is
				// inserted at index 0 of the new entry's property list.
				vDirEntry = siteEntry.Children.Add(virtualDirName, "IIsWebVirtualDir");
				vDirEntry.Properties["path"].Insert(0, virtualDirPath);
				vDirEntry.CommitChanges();

				vDirEntry.Properties["AppFriendlyName"][0] = virtualDirName;
				vDirEntry.CommitChanges();

				vDirEntry.Properties["EnableDirBrowsing"][0] = allowBrowse;
				vDirEntry.CommitChanges();

				vDirEntry.Properties["AccessRead"][0] = allowRead;
				vDirEntry.CommitChanges();

				vDirEntry.Properties["AccessExecute"][0] = allowExec;
				vDirEntry.CommitChanges();

				vDirEntry.Properties["AccessWrite"][0] = allowWrite;
				vDirEntry.CommitChanges();

				vDirEntry.Properties["AccessScript"][0] = allowRunScripts;
				vDirEntry.CommitChanges();

				vDirEntry.Properties["AuthNTLM"][0] = true;
				vDirEntry.CommitChanges();

				vDirEntry.Properties["EnableDefaultDoc"][0] = true;
				vDirEntry.CommitChanges();

				vDirEntry.Properties["DefaultDoc"][0] = string.IsNullOrEmpty(defaultDocument) ? "default.htm,default.aspx,default.asp" : defaultDocument;
				vDirEntry.CommitChanges();

				vDirEntry.Properties["AspEnableParentPaths"][0] = true;
				vDirEntry.CommitChanges();

				// Creates the application with mode 2 in DefaultAppPool and script maps enabled,
				// which differs from the mode 0 that CreateWebApplicationEx passes.
				vDirEntry.Invoke("AppCreate3", new object[] { 2, "DefaultAppPool", true });
				vDirEntry.CommitChanges();

				siteEntry.CommitChanges();
				vDirEntry.Close();
				siteEntry.Close();

				// After a one-second pause the site is read again through ExistVirtualDirectory.
				// Script maps are installed only when the new directory is found there.
				System.Threading.Thread.Sleep(1000);

				if (ExistVirtualDirectory("", siteId, virtualDirName))
				{
					Log.LogEntry(string.Format("Virtual application ({0}) has been created on website {1}.", virtualDirName, siteId));
					InstallScriptMaps(frameWorkVersion, siteId, virtualDirName);
				}
				else
				{
					Log.LogEntry(string.Format("Virtual application ({0}) cannot be created on website {1}.", virtualDirName, siteId));
				}
			}
			catch (Exception ex)
			{
				Log.LogEntry(ex);
			}
			// Always returns 0 here, even when creation threw or the directory was not found
			// afterwards; only a missing site yields -99.
			return 0;
		}

		public static int DeleteVirtualDirectory2(string serverName, string siteName, string virtualDirName, string regKey4InstallInfo)
		{
			int siteId = -1;
			// siteId -1 makes the site lookup match on siteName instead of on an id.
			return DeleteVirtualDirectoryEx(serverName, siteId, siteName, virtualDirName, regKey4InstallInfo);
		}

		public static int DeleteVirtualDirectory(string serverName, int siteId, string virtualDirName, string regKey4InstallInfo)
		{
			return DeleteVirtualDirectoryEx(serverName, siteId, "", virtualDirName, regKey4InstallInfo);
		}

		public static int DeleteVirtualDirectoryEx(string serverName, int siteId, string siteName, string virtualDirName, string regKey4InstallInfo)
		{
			string strLog = "DeleteVirtualDirectoryEx(\"{0}\", {1}, \"{2}\", \"{3}\", \"{4}\")";
			Log.LogEntry(string.Format(strLog, serverName, siteId, siteName, virtualDirName, regKey4InstallInfo));

			try
			{
				Registry.LocalMachine.OpenSubKey(regKey4InstallInfo, true);
			}
			catch (Exception ex)
			{
				Log.LogEntry(ex);
			}

			DirectoryEntry siteEntry = GetIISAdminEntry(serverName, ref siteId, siteName);

			if (siteEntry == null)
			{
				Log.LogEntry("DeleteVirtualDirectoryEx: Website does not exist.");
				return -99;
			}

			string tmpVirDirName = virtualDirName;
			// A leading slash is dropped, so "/MyApp" and "MyApp" name the same child of Root;
			// names are then compared case-sensitively.
			if (tmpVirDirName.StartsWith("/"))
			{
				tmpVirDirName = tmpVirDirName.Substring(1);
			}

			// Returns 0 after the first matching child is deleted, -10 if that delete throws, 1 if
			// no child has the name, and -99 if the site was not found.
			foreach (DirectoryEntry entry in siteEntry.Children)
			{
				if (entry.Name == tmpVirDirName)
				{
					try
					{
						siteEntry.Invoke("Delete", new object[] { entry.SchemaClassName, tmpVirDirName });
						siteEntry.CommitChanges();

						Log.LogEntry(string.Format("Virtual application ({0}) has been deleted from website {1}.", tmpVirDirName, siteId));
						return 0;
					}
					catch
					{
						return -10;
					}
				}
			}
			return 1;
		}

		public static Boolean ExistVirtualDirectory(string serverName, int siteId, string virtualDirName)
		{
			// Looks the site up by id only, since the site name passed on is empty.
			return ExistsVirtualDirectory(serverName, siteId, "", virtualDirName);
		}

		public static bool ExistsVirtualDirectory(string serverName, int siteId, string siteName, string virtualDirName)
		{
			DirectoryEntry siteEntry = GetIISAdminEntry(serverName, ref siteId, siteName);
			if (siteEntry == null)
				return false;

			string tmpVirDirName = virtualDirName;
			if (tmpVirDirName.StartsWith("/"))
			{
				tmpVirDirName = tmpVirDirName.Substring(1);
			}

			// Only direct children of the site's Root node are checked, so a nested path such as
			// "a/b" never matches.
			foreach (DirectoryEntry entry in siteEntry.Children)
			{
				if (entry.Name == tmpVirDirName)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// This will install ScriptMaps like Aspnet_isapi.dll, in the configuration of a Virutal application.
		/// </summary>
		/// <param name="version">Version, like 1.1, 2.0.</param>
		/// <param name="siteId">SiteID of the website.</param>
		/// <param name="virtualDirName">Name of the virtual application.</param>
		/// <returns></returns>
		public static int InstallScriptMaps(string version, int siteId, string virtualDirName)
		{
			string strLog = "InstallScriptMaps(\"{0}\", {1}, \"{2}\")";
			Log.LogEntry(string.Format(strLog, version, siteId, virtualDirName));

			// A null tool path means no ASP.NET registration for that version was found, and -1 is
			// returned without starting anything.
			string pathFile = GetAspNetIISRegToolPath(version);
			if (pathFile == null)
				return -1;

			// Site 1 and "MyApp" give -s "W3SVC/1/ROOT/MyApp"; aspnet_regiis's -s option installs
			// the script maps at that metabase path.
			string arguments = string.Format("-s \"W3SVC/{0}/ROOT/{1}\"", siteId, virtualDirName);
			try
			{
				var processInfo = new ProcessStartInfo();
				processInfo.FileName = pathFile;
				processInfo.Arguments = arguments;
				processInfo.CreateNoWindow = true;
				processInfo.WindowStyle = ProcessWindowStyle.Hidden;

				// The tool is started hidden and not waited on. 0 only means the process started,
				// not that registration succeeded; -99 means starting it threw.
				Process.Start(processInfo);
				return 0;
			}
			catch
			{
				return -99;
			}
		}

		#endregion

		#region Private Helper Methods

		private static DirectoryEntry GetIISAdminEntry(string serverName, ref int siteId, string siteName)
		{
			if (string.IsNullOrEmpty(serverName))
				serverName = "localhost";
			try
			{
				var root = new DirectoryEntry(string.Format("IIS://{0}/W3SVC", serverName));

				bool siteFound = false;
				foreach (DirectoryEntry entry in root.Children)
				{
					if (string.Compare(entry.SchemaClassName, "IISWebServer", true) == 0)
					{
						// Converted to an integer. A non-numeric site name throws and the method
						// returns null.
						var targetSiteId = Convert.ToInt32(entry.Name);
						string targetSiteName = entry.Invoke("Get", new object[] { "ServerComment" }).ToString();
						// In name mode the first matching site wins and the scan stops; siteId
						// stays -1 when none matches.
						if (siteId == -1)
						{
							if (string.Compare(targetSiteName, siteName, true) != 0)
								continue;
							siteId = targetSiteId;
							siteFound = true;
							break;
						}
						else
						{
							if (siteId == targetSiteId)
							{
								siteFound = true;
								break;
							}
						}
					}
				}

				if (siteFound)
				{
					return new DirectoryEntry(string.Format("IIS://{0}/W3SVC/{1}/Root", serverName, siteId));
				}

				return null;
			}
			catch
			{
				return null;
			}
		}

		public static string GetAspNetIISRegToolPath(string frameWorkVer)
		{
			// Returns null when HKLM\SOFTWARE\Microsoft\ASP.NET does not exist.
			RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\ASP.NET");
			if (regKey == null)
				return null;
			foreach (string tmpKeyStr in regKey.GetSubKeyNames())
			{
				// The prefix test means "2.0" matches a subkey such as "2.0.50727.0". Subkeys are
				// tried in the order GetSubKeyNames returns them, and the first whose tool file
				// exists wins.
				if (tmpKeyStr.StartsWith(frameWorkVer))
				{
					RegistryKey key = regKey.OpenSubKey(tmpKeyStr);
					// A matching subkey without a Path value makes ToString throw
					// NullReferenceException, which nothing here catches.
					string pathStr = key.GetValue("Path").ToString();
					if (pathStr.EndsWith("\\"))
					{
						pathStr = pathStr.Substring(0, pathStr.Length - 1);
					}
					// A trailing backslash is removed before joining, so "C:\Fw\" and "C:\Fw" both
					// give "C:\Fw\Aspnet_regiis.exe".
					string aspPath = string.Format(@"{0}\{1}", pathStr, "Aspnet_regiis.exe");

					if (File.Exists(aspPath))
					{
						return aspPath;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Create a Website by its sitename/siteId/bindings/physicalPath.
		/// </summary>
		/// <param name="serverName">The machine for which the service node is needed.
		/// If serverName == "", the local machine name is used.		
		/// </param>
		/// <param name="siteId">>The required site ID for the site creation. If siteId <= 0, a siteId is assigned. This value might change for an existing site.</param>
		/// <param name="siteName">The name of to-be-created website. If it is conflict, rename it by appendding a number. This value might change for an existing site.</param>
		/// <param name="physicalPath">The physical path of a site. </param>
		/// <param name="serverBindingStr">Bindings of the website. This value might change for an existing site.</param>
		/// <returns></returns>
		public static int CreateWebsite(string serverName, int siteId, string siteName, string physicalPath, string serverBindingStr)
		{
			string strLog = "CreateWebsite(\"{0}\", {1}, \"{2}\", \"{3}\", \"{4}\")";
			Log.LogEntry(string.Format(strLog, serverName, siteId, siteName, physicalPath, serverBindingStr));

			try
			{
				// check existance of bindings (change siteId and siteName if found one)
				if (ServerBindingsAlreadyExists(serverName, serverBindingStr, ref siteId, ref siteName))
				{
					return siteId;
				}

				// Renames siteName in place with a numeric suffix if the name is taken. This runs
				// after the binding check, so an existing site is returned under its own name.
				bool serNameUnique = IsSiteNameUnique(serverName, ref siteName);

				// Check existance of a site of the same SiteId, get new SiteId if necessary.
				siteId = GetNewWebSiteId(serverName, siteId);

				if (string.IsNullOrEmpty(serverName))
					serverName = "localhost";
				string newWebServerAdsPath = string.Format(@"IIS://{0}/W3SVC", serverName);
				var newRootEntry = new DirectoryEntry(newWebServerAdsPath);
				// A site can only be added under a node whose class ends in "Service". Replacing
				// "Service" with "Server" gives the child class, for example IIsWebService
				// becoming IIsWebServer.
				string schemaClassName = newRootEntry.SchemaClassName.ToString();
				if (schemaClassName.EndsWith("Service"))
				{
					DirectoryEntries services = newRootEntry.Children;
					DirectoryEntry newSiteEntry = services.Add(siteId.ToString(), schemaClassName.Replace("Service", "Server"));

					newSiteEntry.Properties["ServerComment"][0] = siteName;
					newSiteEntry.CommitChanges();

					// Each new site gets a Root virtual directory holding the physical path, with
					// script access on.
					DirectoryEntry newVDEntry = newSiteEntry.Children.Add("Root", "IIsWebVirtualDir");
					newVDEntry.Properties["Path"][0] = physicalPath;
					newVDEntry.Properties["AccessScript"][0] = true;
					newVDEntry.CommitChanges();

					string newSiteAdsPath = string.Format(@"IIS://{0}/W3SVC/{1}", serverName, siteId);
					// Bindings are set through a fresh entry bound to the committed site path,
					// after the site and its Root exist. This overload does not start the site.
					var newSiteEntry2 = new DirectoryEntry(newSiteAdsPath);
					newSiteEntry2.InvokeSet("ServerBindings", new object[] { serverBindingStr });
					newSiteEntry2.CommitChanges();

					Log.LogEntry(string.Format("CreateWebsite: A new site '{0}({1})' has been created.", siteName, siteId));
				}
				else
				{
					// 0 means the W3SVC node was not a service node, and -1 from the catch means
					// an exception; callers such as CaCreateWebsite store whatever comes back.
					siteId = 0;
					Log.LogEntry("CreateWebsite: Cannot create new website. A site can only be created in a service node.");
				}

				return siteId;
			}
			catch (Exception ex)
			{
				Log.LogEntry(string.Format("CreateWebsite: Cannot create new website with the following exception: \n{0}", ex.Message));
				return -1;
			}
		}

		/// <summary>
		/// This deletes the already created one.
		/// </summary>
		/// <param name="serverName">The machine for which the service node is needed.
		/// If serverName == "", the local machine name is used.		
		/// </param>
		/// <param name="siteId">The website to be deleted.</param>
		/// <param name="deleteOnlyOnEmptyVDirs">Specify whether deleting the website only when it has no VDirs.</param>
		/// <returns></returns>
		public static int DeleteWebsite(string serverName, int siteId, bool deleteOnlyOnEmptyVDirs)
		{
			if (string.IsNullOrEmpty(serverName))
				serverName = "localhost";
			string webServerAdsPath = string.Format(@"IIS://{0}/W3SVC", serverName);

			try
			{
				var rootEntry = new DirectoryEntry(webServerAdsPath);
				string schemaClassName = rootEntry.SchemaClassName.ToString();
				if (schemaClassName.EndsWith("Service"))
				{
					foreach (DirectoryEntry entry in rootEntry.Children)
					{
						if (entry.SchemaClassName == "IIsWebServer")
						{
							// int.Parse throws on a non-numeric site name, which the outer catch
							// turns into -1.
							int targetSiteId = int.Parse(entry.Name);
							if (targetSiteId == siteId)
							{
								// If there is no Vdir, delete the site.
								string siteAdsPath = webServerAdsPath + "/" + siteId + "/Root";
								var siteEntry = new DirectoryEntry(siteAdsPath);
								bool hasNoVDirs = true;
								// Only direct IIsWebVirtualDir children of Root count; other child
								// classes do not block deletion.
								foreach (DirectoryEntry dirEntry in siteEntry.Children)
								{
									if (dirEntry.SchemaClassName == "IIsWebVirtualDir")
									{
										hasNoVDirs = false;
										break;
									}
								}
								// With deleteOnlyOnEmptyVDirs false the site is always deleted.
								// Returns the site id after a delete, 0 when directories block it
								// or the site is missing, and -1 on any exception.
								if (!deleteOnlyOnEmptyVDirs || hasNoVDirs)
								{
									rootEntry.Invoke("Delete", new object[] { "IIsWebServer", siteId });
									Log.LogEntry(string.Format("DeleteWebsite: Website ({0}) has been removed.", siteId));
									return siteId;
								}
								Log.LogEntry(string.Format("DeleteWebsite: Website ({0}) has virtual directories.", siteId));
								return 0;
							}
						}
					}
				}
				Log.LogEntry(string.Format("DeleteWebsite: Website ({0}) does not exist.", siteId));
				return 0;
			}
			catch (Exception ex)
			{
				Log.LogEntry(string.Format("DeleteWebsite: Failed due to the exception: {0}", ex.Message), EventLogEntryType.Error);
				return -1;
			}
		}

		public static bool CreateWebApplication(string serverName, int siteId, string vDirName, string appPoolName, string physicalPath)
		{
			// Defaults: browsing off, script, read and execute on, write off, default document on
			// with default.htm, default.aspx and default.asp.
			return CreateWebApplicationEx(serverName, siteId, vDirName, appPoolName, physicalPath, false, true, true, true, false, true, "default.htm,default.aspx,default.asp");
		}

		/// <summary>
		/// "Create web application" for a specific website.
		/// </summary>
		/// <param name="serverName">The machine for which the service node is needed.
		/// If serverName == "", the local machine name is used.		
		/// </param>
		/// <param name="siteId">The website to create the web virtual directory.</param>
		/// <param name="vDirName">Virtual directory name for the application.</param>
		/// <param name="appPoolName">To be used in IIS 6.0 for isolated application. Always set to "" now.</param>
		/// <param name="physicalPath">Physical path of the web application.</param>
		/// <param name="enableDirBrowsing">Enable dir browsing? True/False</param>
		/// <param name="accessScript">Choose Scripts only</param>
		/// <param name="accessRead">Read access</param>
		/// <param name="accessExecute">Execute (such as ISAPI applications or CGI) access</param>
		/// <param name="accessWrite">Write access</param>
		/// <param name="enableDefaultDoc">Enable Default Document, True/False</param>
		/// <param name="defaultDoc">Add Default Document string - separated by "," </param>
		/// <returns></returns>		
		public static bool CreateWebApplicationEx(
			string serverName, int siteId, string vDirName, string appPoolName, string physicalPath,
			bool enableDirBrowsing, bool accessScript, bool accessRead, bool accessExecute, bool accessWrite,
			bool enableDefaultDoc, string defaultDoc
			)
		{
			string strLog = "CreateWebApplication(\"{0}\", {1}, \"{2}\", \"{3}\", \"{4}\")";
			Log.LogEntry(string.Format(strLog, serverName, siteId, vDirName, appPoolName, physicalPath));

			if (string.IsNullOrEmpty(serverName))
				serverName = "localhost";
			string siteAdsPath = string.Format(@"IIS://{0}/W3SVC/{1}/Root", serverName, siteId);
			try
			{
				var siteEntry = new DirectoryEntry(siteAdsPath);
				DirectoryEntries vDirs = siteEntry.Children;

				// If adding or committing the directory fails, for example when the name is
				// already in use, the catch logs it and the method returns false.
				DirectoryEntry newVD = vDirs.Add(vDirName, "IIsWebVirtualDir");
				newVD.Properties["Path"][0] = physicalPath;

				newVD.Properties["EnableDirBrowsing"][0] = enableDirBrowsing;
				newVD.Properties["AccessRead"][0] = accessRead;
				newVD.Properties["AccessExecute"][0] = accessExecute;
				newVD.Properties["AccessWrite"][0] = accessWrite;
				newVD.Properties["AccessScript"][0] = accessScript;

				newVD.Properties["AuthNTLM"][0] = true;
				newVD.Properties["EnableDefaultDoc"][0] = enableDefaultDoc;
				newVD.Properties["DefaultDoc"][0] = defaultDoc;
				newVD.Properties["AspEnableParentPaths"][0] = true;
				newVD.Properties["AppFriendlyName"][0] = vDirName;
				newVD.Properties["AppIsolated"][0] = "1";
				newVD.Properties["AppRoot"][0] = "/LM" + siteAdsPath.Substring(siteAdsPath.IndexOf("/", "IIS://".Length));
				newVD.CommitChanges();

				// AppCreate3: createInProcess, poolName, enableScriptMap
				string webAppAdsPath = string.Format("{0}/{1}", siteAdsPath, vDirName);
				// AppCreate3 runs on a separate entry bound to the directory's own path after the
				// first commit, because the directory must exist before it can become an
				// application.
				var webAppEntry = new DirectoryEntry(webAppAdsPath);
				if (string.IsNullOrEmpty(appPoolName))
				{
					// An empty pool name falls back to DefaultAppPool.
					appPoolName = "DefaultAppPool";
				}
				object[] parameters = new object[] { 0, appPoolName, true };
				webAppEntry.Invoke("AppCreate3", parameters);
				// AppIsolated is set to "2" after AppCreate3, replacing the "1" written before the
				// first commit; the friendly name is written again.
				webAppEntry.Properties["AppIsolated"][0] = "2";
				webAppEntry.Properties["AppFriendlyName"][0] = vDirName;
				webAppEntry.CommitChanges();

				Log.LogEntry(string.Format("CreateWebApplication: '{0}' has been created on site {1}", vDirName, siteId));
				return true;
			}
			catch (Exception ex)
			{
				Log.LogEntry(ex);
				return false;
			}
		}

		/// <summary>
		/// "Delete web application" for a specific website.
		/// </summary>
		/// <param name="serverName">The machine for which the service node is needed.
		/// If serverName == "", the local machine name is used.		
		/// </param>
		/// <param name="siteId">The website to delete the web virtual directory.</param>
		/// <param name="vDirName">Virtual directory name for the application to delete.</param>
		public static void DeleteWebApplication(string serverName, int siteId, string vDirName)
		{
			Log.LogEntry(string.Format("DeleteWebApplication(\"{0}\", {1}, \"{2}\")", serverName, siteId, vDirName));

			if (string.IsNullOrEmpty(serverName))
				serverName = "localhost";
			string siteAdsPath = string.Format(@"IIS://{0}/W3SVC/{1}/Root", serverName, siteId);

			try
			{
				var siteEntry = new DirectoryEntry(siteAdsPath);

				string schemaClassName = siteEntry.SchemaClassName.ToString();
				// Deletes only when the Root node's class ends in "VirtualDir". The child is
				// deleted using its own schema class, and any exception, such as a missing child,
				// is logged as an error rather than thrown.
				if (schemaClassName.EndsWith("VirtualDir"))
				{
					string vDirAdsPath = string.Format("{0}/{1}", siteAdsPath, vDirName);
					var vDirEntry = new DirectoryEntry(vDirAdsPath);

					siteEntry.Invoke("Delete", new object[] { vDirEntry.SchemaClassName, vDirName });
					siteEntry.CommitChanges();

					Log.LogEntry(string.Format("DeleteWebApplication: \"{0}\" has been delete from website {1}", vDirName, siteId));
				}
			}
			catch (Exception ex)
			{
				Log.LogEntry(string.Format("DeleteWebApplication: Failed due to the exception: {0}", ex.Message), EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Compares every binding of every site with the given string, ignoring case. On a match,
		/// siteId and siteName are overwritten with that site's id and ServerComment, and the
		/// result is true if any site carries the binding. With no match both ref values stay
		/// unchanged and it returns false.
		/// </summary>
		private static bool ServerBindingsAlreadyExists(string serverName, string serverBindingsStr, ref int siteId, ref string siteName)
		{
			if (string.IsNullOrEmpty(serverName))
				serverName = "localhost";
			string webServerAdsPath = string.Format(@"IIS://{0}/W3SVC", serverName);

			bool bindingFound = false;
			string tmpSiteName = siteName;

			var root = new DirectoryEntry(webServerAdsPath);
			foreach (DirectoryEntry entry in root.Children)
			{
				if (entry.SchemaClassName == "IIsWebServer")
				{
					foreach (object value in entry.Properties["ServerBindings"])
					{
						if (string.Compare(value.ToString(), serverBindingsStr, true) == 0)
						{
							int tmpSiteId = siteId;
							string tmpSiteName2 = siteName;
							siteId = int.Parse(entry.Name);
							siteName = entry.InvokeGet("ServerComment").ToString();
							// A site whose name equals the caller's original name is kept and
							// stops the scan of that site's bindings. Later sites are still
							// examined.
							if (string.Compare(tmpSiteName, siteName, true) == 0)
							{
								bindingFound = true;
								break;
							}
							if (bindingFound)
							{
								// Among other matches the lower id is kept. If site 1 ("Default")
								// is enumerated before site 3 ("Other") and both bind ":80:",
								// asking for "Other" ends at 3/"Other", while asking for "X" ends
								// at 1/"Default".
								if (siteId > tmpSiteId)
								{
									siteId = tmpSiteId;
									siteName = tmpSiteName2;
								}
							}
							else
								bindingFound = true;
						}
					}
				}
			}

			return bindingFound;
		}

		// return true, if site name is unique.
		private static bool IsSiteNameUnique(string serverName, ref string siteName)
		{
			bool serNameUnique = true;
			if (string.IsNullOrEmpty(serverName))
				serverName = "localhost";
			string webServerAdsPath = string.Format(@"IIS://{0}/W3SVC", serverName);
			var serverCommentList = new List<string>();
			var root = new DirectoryEntry(webServerAdsPath);
			foreach (DirectoryEntry entry in root.Children)
			{
				if (entry.SchemaClassName == "IIsWebServer")
				{
					string serverComment = entry.InvokeGet("ServerComment").ToString();
					serverCommentList.Add(serverComment.ToUpper());
				}
			}
			string newCommentStr = siteName;
			int k = 0;
			// Compares in upper case and appends " 1", " 2" and so on to the original name. "Shop"
			// with "SHOP" taken becomes "Shop 1" and the method returns false; an unused name
			// returns true unchanged.
			while (serverCommentList.Contains(newCommentStr.ToUpper()))
			{
				newCommentStr = string.Format("{0} {1}", siteName, ++k);
				serNameUnique = false;
			}
			siteName = newCommentStr;
			return serNameUnique;
		}

		// Get new www new site id.
		private static int GetNewWebSiteId(string serverName, int siteId)
		{
			if (string.IsNullOrEmpty(serverName))
				serverName = "localhost";
			string webServerAdsPath = string.Format(@"IIS://{0}/W3SVC", serverName);

			var root = new DirectoryEntry(webServerAdsPath);
			var siteIdList = new List<int>();
			foreach (DirectoryEntry entry in root.Children)
			{
				if (entry.SchemaClassName == "IIsWebServer")
				{
					siteIdList.Add(int.Parse(entry.Name));
				}
			}

			var newSiteId = 0;
			// Keeps a positive requested id that is free, otherwise takes the lowest free id from
			// 1. With sites {1, 2, 4}: a request for 7 gives 7, while a request for 2 or 0 gives
			// 3.
			if (siteId > 0 && !siteIdList.Contains(siteId))
			{
				newSiteId = siteId;
			}
			else
			{
				newSiteId = 1;
				while (siteIdList.Contains(newSiteId))
				{
					newSiteId++;
				}
			}

			return newSiteId;
		}

		/// <summary>
		/// This sets a MIME type for a specified web site with a properity MimeMap.
		/// </summary>
		/// <param name="serverName">Server name.</param>
		/// <param name="siteId">Site Id of the website.</param>
		/// <param name="newExtension">File extension such as ".jpg".</param>
		/// <param name="newMimeType">Content type such as "image/jpeg".</param>
		/// <returns></returns>
		public static int SetMimeTypeProperty(string serverName, int siteId, string newExtension, string newMimeType)
		{
			string strLog = "SetMimeTypeProperty(\"{0}\", {1}, \"{2}\", \"{3}\")";
			Log.LogEntry(string.Format(strLog, serverName, siteId, newExtension, newMimeType));

			if (string.IsNullOrEmpty(serverName))
				serverName = "localhost";
			string siteAdsPath = string.Format(@"IIS://{0}/W3SVC/{1}/Root", serverName, siteId);
			try
			{
				var siteEntry = new DirectoryEntry(siteAdsPath);

				// Works on the MimeMap property of the site's Root node, so the mapping applies to
				// that site only.
				var mimeMap = siteEntry.Properties["MimeMap"];
				object valueToRemove = null;
				foreach (object val in mimeMap)
				{
					var mt = (IISOle.IISMimeType)val;
					// Extensions are compared case-sensitively. If several entries match, only the
					// last one found is removed before the new mapping is added, so an existing
					// mapping for the extension is replaced rather than duplicated.
					if (newExtension == mt.Extension)
						valueToRemove = val;
				}
				if (valueToRemove != null)
					mimeMap.Remove(valueToRemove);

				var mimeType = new IISOle.MimeMapClass();
				mimeType.Extension = newExtension;
				mimeType.MimeType = newMimeType;
				mimeMap.Add(mimeType);

				// One commit writes both the removal and the addition.
				siteEntry.CommitChanges();

				Log.LogEntry(string.Format("SetMimeTypeProperty: {0}={1} Succeeded.", newExtension, newMimeType));
				return 0;
			}
			catch (Exception ex)
			{
				// This HRESULT message is logged as a missing MimeMap property at that path; any
				// other exception is logged as an error. Both cases return -1.
				if ("HRESULT 0x80005006" == ex.Message)
				{
					Log.LogEntry(string.Format("SetMimeTypeProperty: Property MimeMap does not exist at {0}", siteAdsPath));
				}
				else
				{
					Log.LogEntry(string.Format("Failed in SetMimeTypeProperty with the following exception: \n{0}", ex.Message), EventLogEntryType.Error);
				}
				return -1;
			}
		}
		#endregion
	}
}
