/*
 * Turns on the portal web applications chosen on a wizard page. EnableWebApps reads one "Enabled"
 * flag per portal from the [Page] section of the page's ini file. For each flag equal to "True" it
 * calls EnableWebApplication on that portal's web.config under the install folder, and that method
 * sets the appSettings entry "Enabled" to "true". Of the Para_ constants, only the *Enabled keys
 * are read here.
 */
using System;
using System.IO;
using System.Configuration;

namespace SetupHelper
{
    class MiraLioHelper
    {
        public const string Para_WebAccessName = "WebAccessName";
        public const string Para_WebAccessEnabled = "WebAccessEnabled";

        public const string Para_AdminName = "AdminName";
        public const string Para_AdminEnabled = "AdminEnabled";


        public const string Para_CustomerName = "CustomerName";
        public const string Para_CustomerEnabled = "CustomerEnabled";

        public const string Para_PartnerName = "PartnerName";
        public const string Para_PartnerEnabled = "PartnerEnabled";

        public const string Para_WirelessName = "WirelessName";
        public const string Para_WirelessEnabled = "WirelessEnabled";

        public const string Para_ReporterName = "ReporterName";

        public const string Para_Action = "Action";

        public const string Para_WebsiteId = "WebsiteId";
        public const string Para_WebsiteDesc = "WebsiteDesc";
        public const string Para_WebsiteType = "WebsiteType";
        public const string Para_WebsiteIP = "WebsiteIP";
        public const string Para_WebsitePort = "WebsitePort";
        public const string Para_WebsiteHostHeader = "WebsiteHostHeader";        
        
        public const string Protocol_Http  = "http";
        public const string Protocol_Https = "https";

        #region Enable web apps

        public static void EnableWebApps(string maxInstallDir, string webAppIniFile)
        {
            Log.LogEntry(String.Format("EnableWebApps(\"{0}\", \"{1}\")", maxInstallDir, webAppIniFile));

            // If the ini file is missing, no portal changes and no error is raised. A missing key
            // reads as "", so it also counts as not enabled.
            if (File.Exists(webAppIniFile))
            {
                string webAccessEnabled = INIHelper.GetPageParameter(Para_WebAccessEnabled, webAppIniFile);
                // The comparison ignores case, so "true" and "TRUE" enable the portal while "1" or
                // "yes" do not.
                if (String.Compare(webAccessEnabled, "True", true) == 0)
                {
                    EnableWebApplication(maxInstallDir + @"\Portals\Employee\web.config");
                }

                string adminEnabled = INIHelper.GetPageParameter(Para_AdminEnabled, webAppIniFile);
                if (String.Compare(adminEnabled, "True", true) == 0)
                {
                    // The admin portal's flag key is AdminName/AdminEnabled, while its folder is
                    // ValrariaAdmin.
                    EnableWebApplication(maxInstallDir + @"\Portals\ValrariaAdmin\web.config");
                }

                string customerEnabled = INIHelper.GetPageParameter(Para_CustomerEnabled, webAppIniFile);
                if (String.Compare(customerEnabled, "True", true) == 0)
                {
                    EnableWebApplication(maxInstallDir + @"\Portals\Customer\web.config");
                }

                string partnerEnabled = INIHelper.GetPageParameter(Para_PartnerEnabled, webAppIniFile);
                if (String.Compare(partnerEnabled, "True", true) == 0)
                {
                    EnableWebApplication(maxInstallDir + @"\Portals\Partner\web.config");
                }

                string wirelessEnabled = INIHelper.GetPageParameter(Para_WirelessEnabled, webAppIniFile);
                if (String.Compare(wirelessEnabled, "True", true) == 0)
                {
                    EnableWebApplication(maxInstallDir + @"\Portals\Wireless\web.config");
                }
            }            
        }

        /// <summary>
        /// Mapping the path into an ExeConfigurationFileMap lets ConfigurationManager open and edit
        /// a config file outside the running application. The file is saved only when an "Enabled"
        /// key already exists, so no key is ever added. Errors from opening or saving are not
        /// caught here and pass to the caller.
        /// </summary>
        public static void EnableWebApplication(string webConfigFile)
        {
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            fileMap.ExeConfigFilename = webConfigFile;

            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            if (config.AppSettings.Settings["Enabled"] != null)
            {
                config.AppSettings.Settings["Enabled"].Value = "true";
                config.Save();
            }
        }

        #endregion
    }
}
