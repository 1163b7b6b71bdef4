/*
 * Installs or upgrades a SQL Server engine instance and the management tools by running their
 * setup programs with built command lines. InstallEngine and InstallSSMS first check what is
 * present: the instance's Windows service and registry version, or the tools' registry version.
 * They build arguments from SQLParameter lists with GetInstallArgs and hand them to ExecSetup.
 * ExecSetup runs the setup while a background thread calls Helper.ActivateSecurityWarningDialog.
 * It can also take the pending-rename registry value out for the run and put it back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Management;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace SetupHelper
{
    public class SQLExprHelper
    {
        /// <summary>
        /// An installed engine whose version ranks below this value is upgraded instead of being
        /// left as it is.
        /// </summary>
        public const string SQLExprVersion_2008 = "10.0.0.0";

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        #region Install params

        /// <summary>
        /// Names are matched ignoring case, and the first match is returned. Null means the list
        /// has no such parameter.
        /// </summary>
        private static SQLParameter FindParameter(List<SQLParameter> paraList, string paraName)
        {
            foreach (SQLParameter para in paraList)
            {
                if (String.Compare(para.Name, paraName, true) == 0)
                {
                    return para;
                }
            }

            return null;
        }

        /// <summary>
        /// Account parameters get values from Helper, and INSTANCEDIR gets targetDir. Parameters
        /// missing from the list are skipped. The list is changed in place: values are overwritten,
        /// and INSTANCEDIR is removed when targetDir is null or empty.
        /// </summary>
        private static string GetInstallArgs(List<SQLParameter> paraList, string targetDir)
        {
            SQLParameter para1 = FindParameter(paraList, "ISSVCACCOUNT");
            if (para1 != null)
            {
                para1.Value = SetupHelper.Helper.GetNetworkServiceAccountName();
            }
            
            SQLParameter para2 = FindParameter(paraList, "SQLSVCACCOUNT");
            if (para2 != null)
            {
                para2.Value = SetupHelper.Helper.GetSystemAccountName();
            }

            SQLParameter para3 = FindParameter(paraList, "SQLSYSADMINACCOUNTS");
            if (para3 != null)
            {
                para3.Value = SetupHelper.Helper.GetCurrentUserAccountName();
            }
            
            SQLParameter para4 = FindParameter(paraList, "INSTANCEDIR");
            if (para4 != null)
            {
                if (!String.IsNullOrEmpty(targetDir))
                {
                    para4.Value = targetDir;
                }
                else
                {
                    paraList.Remove(para4);
                }
            }

            // Every parameter's ToString is followed by one space. For example, parameters that
            // render as "/A" and "/B" give "/A /B ".
            StringBuilder sb = new StringBuilder();

            foreach (SQLParameter tmpPara in paraList)
            {
                sb.Append(tmpPara.ToString() + " ");
            }

            return sb.ToString();
        }

        #endregion

        #region Service

        private static ServiceController GetSqlValrariaService()
        {
            // Uses the MSSQL$<instance> naming of named SQL Server instance services and compares
            // names ignoring case.
            string serviceName = String.Format("MSSQL${0}", SQLParameter.DefaultInstanceName);

            ServiceController[] svcs = ServiceController.GetServices();
            foreach (ServiceController sc in svcs)
            {
                if (String.Compare(sc.ServiceName, serviceName, true) == 0)
                {
                    return sc;
                }
            }

            return null;
        }

        #endregion

        #region Version

        internal static string GetSqlEngineVersion()
        {
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(
                String.Format(@"SOFTWARE\Microsoft\Microsoft SQL Server\{0}\MSSQLServer\CurrentVersion", SQLParameter.DefaultInstanceName));

            if (regKey != null)
            {
                object objVer = regKey.GetValue("CurrentVersion");
                if (objVer != null)
                {
                    return objVer.ToString();
                }
            }

            return "0.0.0.0";
        }

        /// <summary>
        /// Counts the instance as installed only when its Windows service exists. The registry
        /// version is not consulted here.
        /// </summary>
        internal static bool IsSqlValrariaInstalled()
        {
            if (SQLExprHelper.GetSqlValrariaService() != null)
            {
                return true;
            }

            return false;
        }

        internal static bool IsSqlSSMSInstalled()
        {
            if (SQLExprHelper.GetSqlSSMSVersion() == "0.0.0.0")
            {
                return false;
            }

            return true;
        }

        internal static string GetSqlSSMSVersion()
        {
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(
                @"SOFTWARE\Microsoft\Microsoft SQL Server\100\Tools\Setup\SQL_SSMS_Adv");

            if (regKey != null)
            {
                object objVer = regKey.GetValue("Version");
                if (objVer != null)
                {
                    return objVer.ToString();
                }
            }

            return "0.0.0.0";
        }
        #endregion

        /// <summary>
        /// Every 500 ms it asks Helper.ActivateSecurityWarningDialog about the four setup window
        /// titles, until that call returns true or the thread is aborted. It runs on the thread
        /// that ExecSetup starts.
        /// </summary>
        public static void MonitorSecurityDialog()
        {
            List<string> titles = new List<string>();
            titles.Add("SQLEXPR32_x86_ENU.exe");
            titles.Add("SQLEXPR_x64_ENU.exe");
            titles.Add("SQLManagementStudio_x64_ENU.exe");
            titles.Add("SQLManagementStudio_x86_ENU.exe");
            while (!Helper.ActivateSecurityWarningDialog(titles))
                Thread.Sleep(500);
        }

        /// <summary>
        /// With skipRestartCheck, the PendingFileRenameOperations value is removed before the run.
        /// It is written back after the run on both the normal and the exception path, unless no
        /// value existed. The process exit code is returned.
        /// </summary>
        public static int ExecSetup(string setupFile, string args, bool skipRestartCheck)
        {
            object oldPendingFileRename = null;

            if (skipRestartCheck)
            {
                oldPendingFileRename = PendingOprCheckHelper.RemovePendingFileRenameRegistry();
            }

            Process process = new Process();
            process.StartInfo.FileName = setupFile;
            process.StartInfo.CreateNoWindow = false;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            process.StartInfo.Arguments = args;

            Thread thread = null;
            try
            {
                thread = new Thread(new ThreadStart(MonitorSecurityDialog));
                thread.Start();

                process.Start();
                
                thread.Abort();
                process.WaitForExit();
                thread.Join();

                if (skipRestartCheck && oldPendingFileRename != null)
                {
                    PendingOprCheckHelper.SetPendingFileRenameRegistry(oldPendingFileRename);
                }
                
                // ExitCode is read after WaitForExit, so it is the final code of the setup
                // process.
                return process.ExitCode;
            }
            catch (Exception ex)
            {
                if (thread != null)
                {
                    thread.Abort();
                }

                if (skipRestartCheck && oldPendingFileRename != null)
                {
                    PendingOprCheckHelper.SetPendingFileRenameRegistry(oldPendingFileRename);
                }

                Log.LogEntry(ex);
                // When starting or waiting on the process throws, the exception is logged and
                // -1111 is returned in place of an exit code.
                return -1111;
            }
        }

        /// <summary>
        /// Returns 1 when the engine is already installed at or above SQLExprVersion_2008.
        /// Otherwise it returns the exit code of the upgrade or install run. Any targetDir is
        /// applied through INSTANCEDIR.
        /// </summary>
        public static int InstallEngine(string sqlExprSetupFile, string targetDir, bool skipRebootCheck)
        {
            Log.LogEntry(
                String.Format("InstallEngine(\"{0}\", \"{1}\", {2})", sqlExprSetupFile, targetDir, skipRebootCheck),
                EventLogEntryType.Information);

            int result = 0;
            if (IsSqlValrariaInstalled())
            {
                // An installed version that Helper.VerCompare ranks below SQLExprVersion_2008 gets
                // the upgrade parameter set. Any other installed version returns 1 without running
                // setup.
                if (Helper.VerCompare(GetSqlEngineVersion(), SQLExprVersion_2008) < 0)
                {
                    List<SQLParameter> upgradeParams = SQLParameter.GetUpgradeParameters(skipRebootCheck);
                    string upgradeArgs = GetInstallArgs(upgradeParams, targetDir);

                    Log.LogEntry(String.Format("InstallEngine Command Line (Upgrade): \"{0}\" {1}", sqlExprSetupFile, upgradeArgs),
                        EventLogEntryType.Information);

                    result = SQLExprHelper.ExecSetup(sqlExprSetupFile, upgradeArgs, skipRebootCheck);

                    Log.LogEntry(
                        String.Format("InstallEngine Result (Upgrade - {2}): \"{0}\" {1}", sqlExprSetupFile, upgradeArgs, result),
                        EventLogEntryType.Information);

                    return result;
                }
                else
                {
                    Log.LogEntry(
                        String.Format("InstallEngine Result (1): Valraria Engine already installed."),
                        EventLogEntryType.Information);

                    return 1;
                }
            }
            else
            {
                List<SQLParameter> installParams = SQLParameter.GetInstallEngineParameters(skipRebootCheck);
                string installArgs = GetInstallArgs(installParams, targetDir);

                Log.LogEntry(String.Format("InstallEngine Command Line (Install): \"{0}\" {1}", sqlExprSetupFile, installArgs),
                    EventLogEntryType.Information);

                int tmpResult = SQLExprHelper.ExecSetup(sqlExprSetupFile, installArgs, skipRebootCheck);

                Log.LogEntry(
                    String.Format("InstallEngine Result (Install - {2}): \"{0}\" {1}", sqlExprSetupFile, installArgs, tmpResult),
                    EventLogEntryType.Information);

                // After a fresh install, it waits 5 seconds and checks for the service again. Only
                // on OS version 6.1 does a missing service trigger one retry with the same
                // arguments, and the retry's exit code replaces the first.
                Thread.Sleep(5000);
                if (!IsSqlValrariaInstalled() &&
                    Environment.OSVersion.Version.Major == 6 &&
                    Environment.OSVersion.Version.Minor == 1)
                {
                    tmpResult = SQLExprHelper.ExecSetup(sqlExprSetupFile, installArgs, skipRebootCheck);

                    Log.LogEntry(
                        String.Format("InstallEngine Result (Install - {2}): \"{0}\" {1}", sqlExprSetupFile, installArgs, tmpResult),
                        EventLogEntryType.Information);
                }

                return tmpResult;
            }
        }

        /// <summary>
        /// Returns 1 without running setup when the tools version is present. Otherwise it returns
        /// the setup exit code. The null target folder makes GetInstallArgs drop any INSTANCEDIR
        /// parameter.
        /// </summary>
        public static int InstallSSMS(string ssmsSetupFile, bool skipRebootCheck)
        {
            Log.LogEntry(String.Format("InstallSSMS(\"{0}\", {1})", ssmsSetupFile, skipRebootCheck), EventLogEntryType.Information);

            if (!IsSqlSSMSInstalled())
            {
                List<SQLParameter> installParams = SQLParameter.GetInstallSSMSParameters(skipRebootCheck);
                string installArgs = GetInstallArgs(installParams, null);

                Log.LogEntry(String.Format("InstallSSMS Command Line: \"{0}\" {1}", ssmsSetupFile, installArgs), EventLogEntryType.Information);

                int result = SQLExprHelper.ExecSetup(ssmsSetupFile, installArgs, skipRebootCheck);

                Log.LogEntry(String.Format("InstallSSMS Result ({2}): \"{0}\" {1}", ssmsSetupFile, installArgs, result),
                    EventLogEntryType.Information);

                return result;
            }
            else
            {
                Log.LogEntry(String.Format("InstallSSMS Result (1): SSMS already installed."), EventLogEntryType.Information);

                return 1;
            }
        }
    }
}
