/*
 * Installs or upgrades a SQL Server Express instance and its management tools by running the given
 * setup program with command-line switches. Main turns the arguments into a feature set and a test
 * flag and passes them to SQLExprHelper, whose Install method reads the service list and the
 * registry to decide, for the engine and the tools separately, whether to install, upgrade or
 * skip. It then asks GetSQLExprInstallArguments for one or two switch strings and runs setup once
 * per string through ExecProc. In test mode ExecProc prints the command with the SA password
 * masked and returns without starting setup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Globalization;

namespace SQLExprInstHelper
{
    public enum ActionMode {Install, Upgrade, NotInstall};
    public enum InstallFeatures {SQLENGINE, SSMS, BOTH, NONE};
    public enum AccountID {SYSTEM, NETWORK_SERVICE};

    class Program
    {
        /// <summary>
        /// Needs at least three arguments, or it prints usage and returns -1. Whenever three or
        /// more are given it returns 0, even when no feature matched or setup failed, because
        /// ExecProc's exit codes are never passed back.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length >= 3)
            {
                string setFileName = args[0];
                string installDir = args[1];
                string features = args[2];
                // Feature names are split on commas, trimmed and matched case-insensitively, so "
                // sqlengine , SSMS" selects both. Unknown names are ignored.
                string[] sfeatures = features.Split(new char[] {','});
                bool bSQLENGINE = false;
                bool bSSMS = false;
                if (sfeatures != null)
                {
                    foreach (string ssfeature in sfeatures)
                    {
                        if (string.Compare(ssfeature.Trim(), "SQLENGINE", true) == 0)
                        {
                            bSQLENGINE = true;
                        }
                        else if (string.Compare(ssfeature.Trim(), "SSMS", true) ==0)
                        {
                            bSSMS = true;
                        }
                    }
                }
                bool bTestSetup = false;
                
                if (args.Length >= 4)
                {
                    // Only a fourth argument equal to "True", in any case, turns on test mode. Any
                    // other value leaves it off.
                    if (string.Compare(args[3], "True", true) == 0)
                    {
                        bTestSetup = true;
                    }                    
                }
                // inst stays null when neither feature name matched, and then nothing is run.
                SQLExprHelper inst = null;
                if (bSQLENGINE)
                {
                    if (bSSMS)
                    {
                        inst = new SQLExprHelper(setFileName, installDir, InstallFeatures.BOTH, bTestSetup);
                    }
                    else
                    {
                        inst = new SQLExprHelper(setFileName, installDir, InstallFeatures.SQLENGINE, bTestSetup);
                    }
                }
                else if (bSSMS)
                {
                    inst = new SQLExprHelper(setFileName, installDir, InstallFeatures.SSMS, bTestSetup);
                }
                if (inst != null)
                {
                    inst.Install();
                }
                return 0;
            }
            Console.WriteLine("Usage");
            Console.WriteLine("SQLExprInstHelper.exe [SqlExprSetupFilePath] [Install Directory] [Features] [True]");
            Console.WriteLine("[SqlExprSetupFilePath] - full path to the Sql Express Server setup file.");
            Console.WriteLine("[Install Directory] - indicates where to install the files.");
            Console.WriteLine("[Features] - indicates the features included (SQLENGINE,SSMS).");
            Console.WriteLine("[True] - indicates if this is a test setup.");
            return -1;
        }
    }


    public class SQLExprHelper
    {
        /// <summary>
        /// Target engine version. An installed instance whose version compares lower than this is
        /// upgraded rather than left alone.
        /// </summary>
        public const string SQLExprVersion_2008 = "10.0.0.0";

        private InstallFeatures m_InstallFeatures;
        private string m_SqlExprSetupFile;
        private string m_InstallDir;
        private bool m_TestSetup;

        /// <summary>
        /// Builds both localized names from the installed UI culture and then returns the one asked
        /// for. Only the exact culture names listed are matched, and every other culture gets the
        /// English names. An AccountID outside the two values yields null.
        /// </summary>
        private static string GetAccountNameByLanguage(AccountID accountId)
        {
            string strSystemAccount;
            string strNetworkServiceAccount;
            switch (CultureInfo.InstalledUICulture.Name)
            {
                case "fr": //French
                case "fr-BE": //French (Belgium)
                case "fr-CA": //French (Canada)
                case "fr-FR": //French (France)
                case "fr-LU": //French (Luxembourg)
                case "fr-MC": //French (Principality of Monaco)
                case "fr-CH": //French (Switzerland)
                    strSystemAccount = @"AUTORITE NT\SYSTEM";
                    strNetworkServiceAccount = @"AUTORITE NT\SERVICE RÉSEAU";
                    break;
                case "de": //German
                case "de-AT": //German (Austria)
                case "de-DE": //German (Germany)
                case "de-LI": //German (Liechtenstein)
                case "de-LU": //German (Luxembourg)
                case "de-CH": //German (Switzerland)
                    strSystemAccount = @"NT-AUTORITÄT\SYSTEM";
                    strNetworkServiceAccount = @"NT-AUTORITÄT\NETZWERKDIENST";
                    break;
                case "it": //Italian
                case "it-IT": //Italian (Italy)
                case "it-CH": //Italian (Switzerland)
                    strSystemAccount = @"NT AUTHORITY\SYSTEM";
                    strNetworkServiceAccount = @"NT AUTHORITY\SERVIZIO DI RETE";
                    break;
                case "es": //Spanish
                case "es-AR": //Spanish (Argentina)
                case "es-BO": //Spanish (Bolivia)
                case "es-CL": //Spanish (Chile)
                case "es-CO": //Spanish (Colombia)
                case "es-CR": //Spanish (Costa Rica)
                case "es-DO": //Spanish (Dominican Republic)
                case "es-EC": //Spanish (Ecuador)
                case "es-SV": //Spanish (El Salvador)
                case "es-GT": //Spanish (Guatemala)
                case "es-HN": //Spanish (Honduras)
                case "es-MX": //Spanish (Mexico)
                case "es-NI": //Spanish (Nicaragua)
                case "es-PA": //Spanish (Panama)
                case "es-PY": //Spanish (Paraguay)
                case "es-PE": //Spanish (Peru)
                case "es-PR": //Spanish (Puerto Rico)
                case "es-ES": //Spanish (Spain)
                case "es-UY": //Spanish (Uruguay)
                case "es-VE": //Spanish (Venezuela)
                    strSystemAccount = @"NT AUTHORITY\SYSTEM";
                    strNetworkServiceAccount = @"NT AUTHORITY\SERVICIO DE RED";
                    break;
                case "ru": //Russian
                case "ru-RU": //Russian (Russia)
                    strSystemAccount = @"NT AUTHORITY\SYSTEM";
                    strNetworkServiceAccount = @"NT AUTHORITY\NETWORK SERVICE";
                    break;
                default:
                    strSystemAccount = @"NT AUTHORITY\SYSTEM";
                    strNetworkServiceAccount = @"NT AUTHORITY\NETWORK SERVICE";
                    // Use English name.
                    break;
            }

            switch (accountId)
            {
                case AccountID.SYSTEM:
                    return strSystemAccount;
                case AccountID.NETWORK_SERVICE:
                    return strNetworkServiceAccount;
                default:
                    return null;

            }
        }

        public static string GetSystemAccountName()
        {
            return GetAccountNameByLanguage(AccountID.SYSTEM);
        }

        public static string GetNetworkServiceAccountName()
        {
            return GetAccountNameByLanguage(AccountID.NETWORK_SERVICE);
        }

        public static string GetCurrentUserAccountName()
        {
            return string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName);
        }

        public static int VerCompare(string verX, string verY)
        {
            int rtn = 0;

            string[] verXparts = verX.Split(new char[]{'.'});
            string[] verYparts = verY.Split(new char[] {'.'}); 

            int minLen = (verXparts.Length>verYparts.Length)?verYparts.Length:verXparts.Length;
            for (int idx=0; idx<minLen; idx++)
            {
                int verXpart = Convert.ToInt32(verXparts[idx]);
                int verYpart = Convert.ToInt32(verYparts[idx]);
                if (verXpart > verYpart)
                {
                    rtn = 1;
                    break;
                }
                if (verXpart < verYpart)
                {
                    rtn = -1;
                    break;
                }
            }
            if (rtn == 0)
            {
                if (verXparts.Length > minLen)
                {
                    rtn = 1;
                }
                else if (verYparts.Length > minLen)
                {
                    rtn = -1;
                }
            }
            return rtn;
        }

        public SQLExprHelper(string sqlExprSetupFile, string installDir, InstallFeatures features, bool testSetup)
        {
            m_SqlExprSetupFile = sqlExprSetupFile;
            m_InstallDir = installDir;
            m_InstallFeatures = features;
            m_TestSetup = testSetup;
        }

        /// <summary>
        /// Returns the first parameter whose name matches, ignoring case, or null when none does.
        /// </summary>
        private SQLParameter FindParameter(List<SQLParameter> paraList, string paraName)
        {
            foreach (SQLParameter para in paraList)
            {
                if (string.Compare(para.Name, paraName, true) == 0)
                {
                    return para;
                }
            }
            return null;
        }

        /// <summary>
        /// Picks a fresh parameter list for the action and features, fills in the values that
        /// depend on the machine, and joins the parameters as switches. A parameter absent from the
        /// chosen list is skipped, so each list decides which of these values appear. Each switch
        /// is followed by one space, and that includes the last.
        /// </summary>
        public string GetSQLExprInstallArguments(ActionMode actMode, InstallFeatures installFeatures)
        {
            List<SQLParameter> paraList;

            if (actMode == ActionMode.Install)
            {
                switch (installFeatures)
                {
                    case InstallFeatures.SQLENGINE:
                        paraList = SQLParameter.GetInstallEngineParameters();
                        break;
                    case InstallFeatures.SSMS:
                        paraList = SQLParameter.GetInstallSSMSParameters();
                        break;
                    case InstallFeatures.BOTH:
                        paraList = SQLParameter.GetInstallBothParameters();
                        break;
                    default:
                        // With NONE the list is empty and the result is an empty string.
                        paraList = new List<SQLParameter>();
                        break;
                }
            }
            else
            {
                // An upgrade ignores installFeatures and always uses the single upgrade list.
                paraList = SQLParameter.GetUpgradeParameters();
            }

            SQLParameter para;
            para = FindParameter(paraList, SQLParameter.Para_ISSVCACCOUNT);
            if (para != null)
            {
                // The tools service runs as Network Service, while the engine service below runs
                // as Local System. Both names come localized from GetAccountNameByLanguage.
                para.Value = GetNetworkServiceAccountName();
            }

            para = FindParameter(paraList, SQLParameter.Para_SQLSVCACCOUNT);
            if (para != null)
            {
                para.Value = GetSystemAccountName();
            }

            para = FindParameter(paraList, SQLParameter.Para_SQLSYSADMINACCOUNTS);
            if (para != null)
            {
                para.Value = GetCurrentUserAccountName();
            }

            para = FindParameter(paraList, SQLParameter.Para_INSTANCEDIR);
            if (para != null)
            {
                // INSTANCEDIR and INSTALLSHAREDDIR both get the directory given on the command
                // line.
                para.Value = m_InstallDir;
            }

            para = FindParameter(paraList, SQLParameter.Para_INSTALLSHAREDDIR);
            if (para != null)
            {
                para.Value = m_InstallDir;
            }

            StringBuilder sb = new StringBuilder();
            foreach (SQLParameter para1 in paraList)
            {
                // For the upgrade list on an English system this gives /ACTION="Upgrade"
                // /INSTANCEID="VALRARIA" /INSTANCENAME="VALRARIA" /ISSVCACCOUNT="NT
                // AUTHORITY\NETWORK SERVICE" /q followed by a space.
                sb.Append(para1.ToString() + " ");
            }
 
            return sb.ToString();
        }

        private ServiceController GetSqlValrariaService()
        {
            // A named instance runs as the service "MSSQL$<instance>", so this finds the VALRARIA
            // instance whatever its state.
            string sqlSvcName = string.Format("MSSQL${0}", SQLParameter.DefaultInstanceName);
            // Service names are compared case-insensitively. The first match is returned, and null
            // means no such service.
            foreach (ServiceController svr in System.ServiceProcess.ServiceController.GetServices())
            {
                if (string.Compare(svr.ServiceName, sqlSvcName, true) == 0)
                {
                    return svr;
                }
            }
            return null;
        }

        public string GetSqlEngineVersion()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\Microsoft\Microsoft SQL Server\{0}\MSSQLServer\CurrentVersion", SQLParameter.DefaultInstanceName));
            if (key != null)
            {
                object obj = key.GetValue("CurrentVersion");
                if (obj != null)
                {
                    return obj.ToString();
                }
            }
            return "0.0.0.0";
        }

        public bool IsSqlValrariaInstalled()
        {
            if (GetSqlValrariaService() != null)
            {
                return true;
            }
            return false;
        }

        public bool IsSqlSSMSInstalled()
        {
            if (GetSqlSSMSVersion() == "0.0.0.0")
            {
                return false;
            }
            return true;
        }

        public string GetSqlSSMSVersion()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\100\Tools\Setup\SQL_SSMS_Adv");
            if (key != null)
            {
                object obj = key.GetValue("Version");
                if (obj != null)
                {
                    return obj.ToString();
                }
            }
            return "0.0.0.0";
        }


        /// <summary>
        /// Runs setup and waits for it to finish, returning its exit code, or -1111 if the process
        /// could not be started.
        /// </summary>
        private int ExecProc(string args)
        {
            if (m_TestSetup)
            {
                // Masks the quoted SAPWD value, matched case-insensitively, so a test run prints
                // /SAPWD="****" instead of the real value.
                string shownArgs = args == null ? null : Regex.Replace(args, "/" + SQLParameter.Para_SAPWD + "=\"[^\"]*\"", "/" + SQLParameter.Para_SAPWD + "=\"****\"", RegexOptions.IgnoreCase);
                Console.WriteLine(string.Format("\"{0}\" {1}", m_SqlExprSetupFile, shownArgs));
                return 0;
            }

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = m_SqlExprSetupFile;
            process.StartInfo.CreateNoWindow = false;
            process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;            
            process.StartInfo.Arguments = args;
            try
            {
                process.Start();
                // Blocks until setup exits, so the next setup run in Install starts only after
                // this one has finished.
                process.WaitForExit();
                return process.ExitCode;
            }
            catch
            {
                return -1111;
            }
        }

        /// <summary>
        /// Works out an action for the engine and one for the tools from what was requested and
        /// what is already present, then runs setup one or more times.
        /// </summary>
        public void Install()
        {
            ActionMode dbActMode;
            if (m_InstallFeatures == InstallFeatures.BOTH || m_InstallFeatures == InstallFeatures.SQLENGINE)
            {
                if (IsSqlValrariaInstalled())
                {
                    string sqlEngineVersion = GetSqlEngineVersion();
                    if (SQLExprHelper.VerCompare(sqlEngineVersion, SQLExprVersion_2008) < 0) //should upgrade
                    {
                        dbActMode = ActionMode.Upgrade;
                    }
                    else
                    {
                        dbActMode = ActionMode.NotInstall;
                    }
                }
                else
                {
                    dbActMode = ActionMode.Install;
                }
            }
            else
            {
                dbActMode = ActionMode.NotInstall;
            }

            ActionMode smmsActMode;
            if (m_InstallFeatures == InstallFeatures.BOTH || m_InstallFeatures == InstallFeatures.SSMS)
            {
                // The tools are installed only when no SSMS version is found in the registry.
                // Tools that are already present are never upgraded.
                if (IsSqlSSMSInstalled() == false)
                {
                    smmsActMode = ActionMode.Install;
                }
                else
                {
                    smmsActMode = ActionMode.NotInstall;
                }
            }
            else
            {
                smmsActMode = ActionMode.NotInstall;
            }

            string args = null;
            // A fresh engine install and a tools install share a single setup run with both
            // features. For example, with BOTH requested and neither part present, setup runs once
            // with FEATURES="SQLENGINE,SSMS".
            if (dbActMode == ActionMode.Install)
            {
                if (smmsActMode == ActionMode.Install)
                {
                    args = GetSQLExprInstallArguments(ActionMode.Install, InstallFeatures.BOTH);
                }
                else
                {
                    args = GetSQLExprInstallArguments(ActionMode.Install, InstallFeatures.SQLENGINE);
                }
                ExecProc(args);
            }
            else if (dbActMode == ActionMode.Upgrade)
            {
                // An upgrade is its own setup run. Missing tools need a second run, which starts
                // only after the upgrade process has exited.
                args = GetSQLExprInstallArguments(ActionMode.Upgrade, InstallFeatures.SQLENGINE);
                ExecProc(args);
                if (smmsActMode == ActionMode.Install)
                {
                    args = GetSQLExprInstallArguments(ActionMode.Install, InstallFeatures.SSMS);
                    ExecProc(args);
                }
            }
            else
            {
                if (smmsActMode == ActionMode.Install)
                {
                    args = GetSQLExprInstallArguments(ActionMode.Install, InstallFeatures.SSMS);
                    ExecProc(args);
                }
            }
        }
    }
}
