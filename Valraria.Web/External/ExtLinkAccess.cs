/*
 * Stores a links DataSet as XML in configuration setting rows. The rows are selected by the fixed
 * KeyCode ExternalLinks and the portal's application code. Save replaces all matching rows with
 * the XML, split into 2000-character chunks numbered through SubKeyCode. Reading first inserts a
 * default empty links document when no rows exist, then reads the rows again and joins their text
 * in chunk order. The constructor needs the session entries maxAb and loginString.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Valraria.Data;
using System.Data;
using System.Text;
using System.IO;
using System.Xml;
using System.Web.UI;

namespace Valraria.External
{
	public class ExtLinkAccess
	{
		private const string KEY_CODE = "ExternalLinks";
		string APP_CODE = "";
		string EXT_LINKS_SEARCH_STRING = "";

		private AddressBookMaster ab;
		private ConfigSettingAccess oCfgAcc;
		private DataSet ds;
		private HttpSessionState Session;
		private string LoginString;

		public ExtLinkAccess(DataSet linksDS, HttpSessionState UserSession, Page p)
		{
			ds = linksDS;
			Session = UserSession;
			ab = (AddressBookMaster)Session["maxAb"];
			LoginString = Session["loginString"].ToString();
			oCfgAcc = ab.CreateConfigSettingAccess(LoginString);
			APP_CODE = ExternalSessionManagement.GetPortalExtendedContext(p);
			// Every read and delete uses this filter, so rows written under another application
			// code are never touched.
			EXT_LINKS_SEARCH_STRING = "AND(EQ(KeyCode,\"ExternalLinks\"),EQ(ApplicationCode,\"" + APP_CODE + "\"))";
		}

		#region Methods
		public void Save()
		{
			SaveLinkSettings();
		}

		public string ReadLinksToXml()
		{
			return ReadExtLinksFromDB(Session);
		}
		#endregion

		private void SaveLinkSettings()
		{
			//get xml from dataset
			string s = "";
			StringBuilder buffer = new StringBuilder(s);
			StringWriter sw = new StringWriter(buffer);
			XmlTextWriter w = new XmlTextWriter(sw);
			ds.WriteXml(w, XmlWriteMode.IgnoreSchema);
			string linkString = buffer.ToString();

			// clean out existing configuration settings
			foreach (ConfigSetting cs in oCfgAcc.ReadList(EXT_LINKS_SEARCH_STRING))
			{
				try
				{
					oCfgAcc.Delete(cs);
				}
				catch
				{
				}
			}

			// save new configuration settings
			ConfigSetting oCfg = new ConfigSetting();
			oCfg.ApplicationCode.Value = APP_CODE;
			oCfg.KeyCode.Value = KEY_CODE;
			int numOfChunks = 1; // default one chunk
			int numOfChunksExceedsLimit = 0;
			int sizeOfLastChunk = Convert.ToInt32(linkString.Length); // default same as string length

			// A string of exactly 2000 characters or less is saved as the single chunk 0.
			if (Convert.ToInt32(linkString.Length) > 2000)
			{
				// Example: 4500 characters give quotient 2 and remainder 500, so three chunks:
				// 0..1999, 2000..3999 and 4000..4499. With exactly 4000 characters, the third
				// chunk is an empty string.
				int quotient = Convert.ToInt32(linkString.Length / 2000);
				int remainder = Convert.ToInt32(linkString.Length % 2000);

				// number of chunks is 1 + the quotient
				numOfChunks = quotient + 1;

				// last chunk is size of remainder
				sizeOfLastChunk = remainder;

				//break up string into chunks and save to config table
				for (int i = 0; i < numOfChunks; i++)
				{
					int substringLength = 0;
					if (i == numOfChunks - 1) { substringLength = sizeOfLastChunk; }
					else { substringLength = 2000; }
					string textSubstr = linkString.Substring((i) * 2000, substringLength);
					// The same ConfigSetting object is reused, and only SubKeyCode and StringValue
					// change before each insert.
					oCfg.SubKeyCode.Value = i.ToString();
					oCfg.StringValue.Value = textSubstr;
					oCfgAcc.Insert(oCfg);
					numOfChunksExceedsLimit++;
				}
			}
			else
			{
				oCfg.SubKeyCode.Value = "0";
				oCfg.StringValue.Value = linkString;
				oCfgAcc.Insert(oCfg);
			}
		}

		private string ReadExtLinksFromDB(HttpSessionState Session)
		{
			//get stored data as ConfigSettingsList
			ConfigSettingList oCfgs = oCfgAcc.ReadList(EXT_LINKS_SEARCH_STRING);

			//instantiate config setting object
			Valraria.Data.ConfigSetting oCfg = new Valraria.Data.ConfigSetting();

			//create config setting of this keycode if none exists
			CreateConfigEntries(Session, oCfgAcc, oCfgs, oCfg);

			//reselect rows for this keycode
			oCfgs = oCfgAcc.ReadList(EXT_LINKS_SEARCH_STRING);

			//build string from all rows
			return BuildDataSet(oCfgs);
		}

		private void CreateConfigEntries(HttpSessionState Session, ConfigSettingAccess oCfgAcc, ConfigSettingList oCfgs, Valraria.Data.ConfigSetting oCfg)
		{
			// Runs only when no rows match. The inserted default has empty Groups and Links
			// elements, and insert failures are ignored.
			if (oCfgs.Count == 0) //this keycode has not yet been set
			{
				try
				{
					oCfg.ApplicationCode.Value = APP_CODE;
					oCfg.KeyCode.Value = KEY_CODE;
					oCfg.SubKeyCode.Value = "0";
					string s = "<?xml version=\"1.0\" standalone=\"yes\"?>" + "<ExtLinksDS>" + "<Groups>" + "</Groups>" + "<Links>" + "</Links>" + "</ExtLinksDS>";
					oCfg.StringValue.Value = s;
					oCfgAcc.Insert(oCfg);
				}
				catch
				{
				}
			}
		}

		private static string BuildDataSet(ConfigSettingList oCfgs)
		{
			string str = "";
			System.Collections.SortedList sl = new System.Collections.SortedList();
			foreach (Valraria.Data.ConfigSetting obj in oCfgs)
			{
				// Rows with SubKeyCode -1 are left out. Padding to 10 digits makes the text sort
				// match number order, so 0000000002 comes before 0000000010. SortedList.Add throws
				// on a repeated SubKeyCode.
				if (obj.SubKeyCode.Value.CompareTo("-1") != 0)
					sl.Add(obj.SubKeyCode.Value.PadLeft(10, '0'), obj);
			}

			//use sortedListValues and concatenate
			foreach (Valraria.Data.ConfigSetting oCfg in sl.Values)
			{
				str += oCfg.StringValue.Value;
			}

			return str;
		}
	}
}
