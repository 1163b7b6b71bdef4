/*
 * Stores and loads a DataSet of external links as XML in the config settings of the user found in
 * session, under one application and key code with an empty task code. Save writes the DataSet as
 * XML, deletes every matching setting and inserts the text again in chunks of up to 2000
 * characters, numbered by SubKeyCode. ReadLinksToXml first seeds an empty links document if no
 * setting exists, then joins the chunks back in SubKeyCode order and returns the XML string.
 */
using System;
using System.Collections;
using Valraria.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Web.SessionState;
using System.Data;

namespace Valraria.Employee
{
    public class ExtLinkAccess
    {
        private const string KEY_CODE = "ExternalLinks";

        private AddressBookMaster ab;
        private ConfigSettingAccess oCfgAcc;
        private DataSet ds;

        private HttpSessionState Session;
        private string LoginString;
        private string APP_CODE = "";
        private string EXT_LINKS_SEARCH_STRING = "";


        public ExtLinkAccess(DataSet linksDS, HttpSessionState UserSession)
        {
            ds = linksDS;
            Session = UserSession;

            // The session must already hold "maxAb" and "loginString"; both are read here to build
            // the settings access used by Save and ReadLinksToXml.
            ab = (AddressBookMaster)Session["maxAb"];
            LoginString = Session["loginString"].ToString();
            oCfgAcc = ab.CreateConfigSettingAccess(LoginString);

            APP_CODE = "MA_EMPLOYEE";
            EXT_LINKS_SEARCH_STRING = "AND(EQ(KeyCode,\"" + KEY_CODE + "\"),EQ(ApplicationCode,\"" + APP_CODE + "\"),EQ(TaskCode,\"\"))";
        }


        public void Save()
        {
            SaveLinkSettings();
        }


        public string ReadLinksToXml()
        {
            return ReadExtLinksFromDB(Session);
        }


        private void SaveLinkSettings()
        {
            string tempString = "";
            StringBuilder sb = new StringBuilder(tempString);
            StringWriter sw = new StringWriter(sb);
            XmlTextWriter xWriter = new XmlTextWriter(sw);
            // The schema is left out, so the stored text holds only the data rows.
            ds.WriteXml(xWriter, XmlWriteMode.IgnoreSchema);
            string s = sb.ToString();

            ConfigSettingList oCfgs = oCfgAcc.ReadList(EXT_LINKS_SEARCH_STRING);

            // Each delete is tried on its own; a failure is ignored and the remaining deletes
            // still run.
            foreach(ConfigSetting oCfg in oCfgs)
            {
                try
                {
                    oCfgAcc.Delete(oCfg);
                }
                catch{}
            }

            ConfigSetting newCfg = new ConfigSetting();
            newCfg.ApplicationCode.Value = APP_CODE;
            newCfg.KeyCode.Value = KEY_CODE;

            int n = 1;
            int l = Convert.ToInt32(s.Length);
            int r = 0;
            int c = 0;
            // Worked case: 4500 characters give q = 2, r = 500, n = 3, and chunks 0, 1, 2 cover
            // characters 0-1999, 2000-3999 and 4000-4499.
            if(l > 2000)
            {
                int q = Convert.ToInt32(l / 2000);
                r = Convert.ToInt32(l % 2000);
                n = q + 1;

                for(int i = 0; i < n; i++)
                {
                    int strLength;
                    if(i == (n - 1))
                        strLength = r;
                    else
                        strLength = 2000;

                    string tempStr = s.Substring(i * 2000, strLength);
                    // SubKeyCode holds the chunk index as text, which BuildDataSet uses to put the
                    // chunks back in order.
                    newCfg.SubKeyCode.Value = i.ToString();
                    newCfg.StringValue.Value = tempStr;
                    oCfgAcc.Insert(newCfg);

                    c++;
                }
            }
            else
            {
                newCfg.SubKeyCode.Value = "0";
                newCfg.StringValue.Value = s;
                oCfgAcc.Insert(newCfg);
            }
        }



        private string ReadExtLinksFromDB(HttpSessionState Session)
        {
            ConfigSettingList oCfgs = oCfgAcc.ReadList(EXT_LINKS_SEARCH_STRING);
            ConfigSetting newCfg = new ConfigSetting();

            // Re-reading after the possible seed lets a first-time user get the empty document
            // instead of nothing.
            CreateConfigEntries(Session, oCfgAcc, oCfgs, newCfg);

            oCfgs = oCfgAcc.ReadList(EXT_LINKS_SEARCH_STRING);
            return BuildDataSet(oCfgs);
        }

        // If we can't find any Configuration data, then
        // let's create some for them.
        private void CreateConfigEntries(HttpSessionState Session, ConfigSettingAccess oCfgAcc, ConfigSettingList oCfgs, ConfigSetting oCfg)
        {
            // If empty, create some new config entries
            if(oCfgs.Count == 0)
            {
                try
                {
                    oCfg.ApplicationCode.Value = APP_CODE;
                    oCfg.KeyCode.Value = KEY_CODE;
                    oCfg.SubKeyCode.Value = "0";

                    // Seed document with empty Groups and Links sections; if Insert fails the
                    // error is dropped and the reread finds no rows, giving an empty string.
                    String strInitXml = "<?xml version=\"1.0\" standalone=\"yes\"?><ExtLinksDS><Groups></Groups><Links></Links></ExtLinksDS>";
                    oCfg.StringValue.Value = strInitXml;
                    oCfgAcc.Insert(oCfg);

                }
                catch
                {
                }
            }
        }


        private static string BuildDataSet(ConfigSettingList oCfgs)
        {
            string settingsString = "";

            // Sort the keys, needed for multi records
            SortedList sortedSettings = new SortedList();
            foreach(ConfigSetting oCfg in oCfgs)
            {
                // Rows with SubKeyCode -1 are left out; the others are padded to ten digits so
                // that "10" sorts after "2". SortedList.Add throws on a repeated SubKeyCode.
                if(oCfg.SubKeyCode.Value.CompareTo("-1") != 0)
                    sortedSettings.Add(oCfg.SubKeyCode.Value.PadLeft(10, '0'), oCfg);
            }

            foreach(ConfigSetting oCfg in sortedSettings.Values)
            {
                settingsString += oCfg.StringValue.Value;
            }

            return settingsString;
        }
    }
}
