using System;
using Valraria.Data;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.IO;
using System.Xml;

namespace Valraria.External
{
	/// <summary>
	/// Summary description for QInfoAccess.
	/// </summary>
	public class QInfoAccess
	{

		// Class level variables
		private const string sKeyName = "QInfoList";
        
		private AddressBookMaster ab;
		private ConfigSettingAccess oCfgAcc;
		private ConfigSettingList oCfgs;
		private ConfigSetting oCfgSetting;
		private DataSet ds;
		private HttpSessionState Session;
		private System.Web.UI.Page Page  ;
		private string LoginString;


		// Class constructor
		public QInfoAccess(DataSet qinfoDS, System.Web.UI.Page p)
		{
			Page = p;
			ds = qinfoDS;
			Session = p.Session;
			ab = (AddressBookMaster)p.Session["maxAb"];
			// The constructor needs "maxAb" and "loginString" already in the session; if either is
			// missing it throws NullReferenceException.
			LoginString = Session["loginString"].ToString();
			oCfgAcc = ab.CreateConfigSettingAccess(LoginString);
		}


		// "Public" methods

		public void Save()
		{
			SaveQInfoSettings();
		}

		public string ReadQInfoToXml()
		{
			return ReadQInfoFromDB(Session);
		}


		// Private methods

		/// <summary>
		/// Do processing to dataset prior to saving to database is 
		/// dependent on its schema.  Therefore this function should
		/// take the modifed dataset as a parameter.
		/// </summary>
		private void SaveQInfoSettings() 
		{
			// Convert the dataset to xml
			string sXML = "";
			StringBuilder strBuilder = new StringBuilder(sXML);
			StringWriter strWriter = new StringWriter(strBuilder);
			XmlTextWriter writer = new XmlTextWriter(strWriter);
			// IgnoreSchema writes only the data, so reading back relies on the dataset already
			// having its schema.
			ds.WriteXml(writer, XmlWriteMode.IgnoreSchema);
			string sNewSaveQInfo = strBuilder.ToString();

			// delete existing records from the database
			oCfgs = oCfgAcc.ReadList("AND(EQ(KeyCode,\"QInfoList\"),EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(Page) + "\"))", 0);
			
			oCfgSetting = new ConfigSetting();

			// All existing chunks are deleted before new ones are inserted, so the stored value is
			// never a mix of old and new chunks.
			for (int i=oCfgs.Count-1; i>=0; i--)
			{
				try
				{
					oCfgAcc.Delete(oCfgs[i]);
				}
				catch
				{
					//ignore any error.  When deleted, we'll recreate the entry.
				}
			}

			oCfgSetting.KeyCode.Value = sKeyName;
            oCfgSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(Page);

			// Calculate how many string settings are required, and
			// save all entries to the database
			int intStringsCount = 1;
			// Settings are saved in 2000-character chunks numbered by SubKeyCode from 0; 4500
			// characters give chunks of 2000, 2000 and 500.
			int sExistingStrLen = Convert.ToInt32(sNewSaveQInfo.Length);
			int intLastStringLen = 0, intSavedBytes = 0;
			if (sExistingStrLen > 2000)
			{
				int intIndex = Convert.ToInt32(sExistingStrLen/2000);
				intLastStringLen = Convert.ToInt32(sExistingStrLen%2000);
				intStringsCount = intIndex + 1;
				for (int i=0; i<intStringsCount; i++) 
				{
					string s;
					// The last string, part may not be complete.
					if ( i == intStringsCount - 1) 
					{
						// When the length is an exact multiple of 2000 this last chunk is empty:
						// 4000 characters give "0", "1" and an empty "2".
						s = sNewSaveQInfo.Substring(i*2000, intLastStringLen);
					}
					else 
					{
						s = sNewSaveQInfo.Substring(i*2000, 2000);
					}
					// One ConfigSetting object is reused for every insert, with only SubKeyCode
					// and StringValue changed between calls.
					oCfgSetting.SubKeyCode.Value = i.ToString();
					oCfgSetting.StringValue.Value = s;
					oCfgAcc.Insert(oCfgSetting);

					intSavedBytes += 1;
				}
			}
			else 
			{
				oCfgSetting.SubKeyCode.Value = "0";
				oCfgSetting.StringValue.Value = sNewSaveQInfo;
				oCfgAcc.Insert(oCfgSetting);
			}
		}

		private string ReadQInfoFromDB(HttpSessionState Session)
		{
			ConfigSettingList oCfgs = oCfgAcc.ReadList("AND(EQ(KeyCode,\"QInfoList\"),EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(Page) + "\"))", 0);

			ConfigSetting oCfgSetting = new ConfigSetting();

			// Ensures at least one row exists, then the list is read again so the new default row
			// is included.
			CreateConfigEntries(oCfgs, oCfgSetting);			
			
			oCfgs = oCfgAcc.ReadList("AND(EQ(KeyCode,\"QInfoList\"),EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(Page) + "\"))", 0);
			string sConfigDataAsXml = BuildDataSet(oCfgs);

			return sConfigDataAsXml;
		}



		private void CreateConfigEntries(ConfigSettingList oCfgs, ConfigSetting oCfg)
		{
			// See if there are any entries, if none, create a blank one
			if(oCfgs.Count == 0)
			{
				try
				{
					// You cannot edit the records using this shared object.  You must create a new object
					// for each new record.
					oCfg.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(Page);
					oCfg.KeyCode.Value = sKeyName;
					oCfg.SubKeyCode.Value = "0";
					// An empty root element keeps the combined text valid XML for a dataset with
					// no rows.
					string DefaultXmlData = "<QInfoDS></QInfoDS>";
					oCfg.StringValue.Value = DefaultXmlData;
					oCfgAcc.Insert(oCfg);
				}
				catch
				{
					// Don't report any errors as this record already exists
				}
			}
		}
		
		
		// This function combines all of the Config DataStore values
		// for this configuration into a single xml string.
		private static string BuildDataSet(ConfigSettingList oCfgs)
		{
			string sConfigOracleXmlDataSetSchema = "";
			foreach (ConfigSetting curCfg in oCfgs)
			{
				// Chunks with SubKeyCode "-1" are left out of the combined text.
				if (curCfg.SubKeyCode.Value.CompareTo("-1") != 0)
				{
					// Chunks are joined in the order ReadList returns them, so that order must
					// follow SubKeyCode for the XML to rebuild correctly.
					sConfigOracleXmlDataSetSchema += curCfg.StringValue.Value;
				}
			}

			return sConfigOracleXmlDataSetSchema;
		}



	}
}
