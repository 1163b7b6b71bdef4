/*
 * Command-line entry point of the setup helper: the first argument picks a mode, ShowDialog or
 * ExecCommand, and the second picks a wizard page or a command. Both are matched, ignoring case,
 * against fixed mode strings and the member names of the two nested enums. ShowDialog builds the
 * matching wizard form, hands it the remaining arguments and runs it; ExecCommand reads positional
 * arguments for the chosen command and passes them to a helper class. Main's return value is the
 * process exit code, carrying helper results or a negative value when too few arguments were
 * given, while fewer than two arguments, an unknown mode or an unknown name all end with 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SetupHelper.Forms;
using System.IO;

namespace SetupHelper
{
    static class Program
    {
        // Command Id
        public enum CommandId
        {
            /// <summary>
            /// The member names are the literal command strings accepted in args[1], compared
            /// ignoring case, so renaming a member changes the accepted command line.
            /// </summary>
            CreateWizINIFile,
            EnableWebApps,
            StartStopWinServices,
            CreateWebsite,
            DeleteWebsite,
            CreateVDirectory,
            DeleteVDirectory, 
            InstSQLEngine, 
            InstSQLSSMS,
            CheckPendingFileOpr,
            ConvertPortalLocFile,
            SetMimeType
        }

        // Wizard Page Id
        public enum WizardPageId
        {
            /// <summary>
            /// As with CommandId, these names are the page ids accepted in args[1] for ShowDialog,
            /// e.g. "maxselectwebsite" also matches.
            /// </summary>
            MaxSelectWebsite,
            MaxConfigureVirtualApps,
            MaxSelectDbOption
        }

        private const string CMD_ShowDialog = "ShowDialog";
        private const string CMD_ExecCommand = "ExecCommand";

        /// <summary>
        /// Built from the executing assembly's folder on every read, e.g. an assembly at
        /// C:\Tools\SetupHelper.exe gives C:\Tools\Results.ini.
        /// </summary>
        public static string RunningINIFile
        {
            get { return string.Format("{0}\\{1}", Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Results.ini"); }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            string sys = WMIHelper.GetFileSystem("d");
            Log.CreateEventSource();

            // These two calls must come before any form is created, since
            // SetCompatibleTextRenderingDefault throws once a window exists, so they stay ahead of
            // the dialog branch.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            int exitVal = 0;
            
            // Both modes need args[0] and args[1]; with fewer arguments nothing runs and the exit
            // code is 0.
            if (args.Length > 1)
            {
                if (string.Compare(args[0], CMD_ShowDialog, true) == 0)
                {
                    List<string> dlgArgs = new List<string>();

                    // Dialog arguments start at index 2, e.g. ShowDialog MaxSelectDbOption x y
                    // passes [x, y] to FrmDbServerOption.
                    for (int i = 2; i < args.Length; ++i)
                    {
                        dlgArgs.Add(args[i]);
                    }

                    SetupWizardBase dlg = null;

                    string wizId = args[1];

                    if (string.Compare(wizId, WizardPageId.MaxSelectWebsite.ToString(), true) == 0)
                    {
                        dlg = new FrmWebsiteInfo();
                    }
                    else if (string.Compare(wizId, WizardPageId.MaxConfigureVirtualApps.ToString(), true) == 0)
                    {
                        dlg = new FrmVirtualAppInfo();
                    }
                    else if (string.Compare(wizId, WizardPageId.MaxSelectDbOption.ToString(), true) == 0)
                    {
                        dlg = new FrmDbServerOption();
                    }

                    // An unknown page id leaves dlg null, so no window opens and the exit code
                    // stays 0.
                    if (dlg != null)
                    {
                        // Arguments are read before Application.Run so the form is configured
                        // before it shows; Run blocks until the form closes, and the exit code is
                        // 0 whatever the user chose.
                        dlg.ReadArguments(dlgArgs);
                        Application.Run(dlg);
                    }
                }
                else if (string.Compare(args[0], CMD_ExecCommand, true) == 0)
                {
                    string cmd = args[1];

                    // Each command checks its own argument count; on too few, most set -9999, but
                    // this one uses -1 and SetMimeType uses -9, so callers must interpret codes
                    // per command.
                    if (string.Compare(cmd, CommandId.ConvertPortalLocFile.ToString(), true) == 0)
                    {
                        if (args.Length >= 4)
                        {
                            // Arguments past args[3] are ignored and the converter's result
                            // becomes the exit code.
                            exitVal = PortalLocFileHelper.Convert(args[2], args[3]);
                        }
                        else
                        {
                            exitVal = -1;
                        }
                    }
                    else if (string.Compare(cmd, CommandId.EnableWebApps.ToString(), true) == 0)
                    {
                        if (args.Length > 2)
                        {
                            string testDescr = args[2];
                            // A quoted path ending in a backslash, such as "C:\Web\", arrives as
                            // C:\Web" because the runtime reads \" as an escaped quote; dropping
                            // the trailing quote restores C:\Web.
                            if (testDescr.EndsWith("\""))
                            {
                                testDescr = testDescr.Substring(0, testDescr.Length - 1);
                            }

                            // The option file is the one tied to the virtual-apps wizard page; if
                            // it is absent the command does nothing and still exits 0.
                            string optFile = INIHelper.GetIniFile(WizardPageId.MaxConfigureVirtualApps);

                            if (File.Exists(optFile))
                            {
                                MiraLioHelper.EnableWebApps(testDescr, optFile);
                            }
                        }
                    }
                    else if (string.Compare(cmd, CommandId.StartStopWinServices.ToString(), true) == 0)
                    {
                        // args[2] must be stop or start in any case and args[3] is the service
                        // name; any other verb does nothing. Example: ExecCommand
                        // StartStopWinServices stop Svc keeps category RunningDetection, section
                        // WinSvses and changeAccount true.
                        if (args.Length > 3)
                        {
                            if (string.Compare(args[2], "stop", true) == 0)
                            {
                                string svrName = args[3];
                                string stopCategory = "RunningDetection";
                                string winSvsIniSection = "WinSvses";
                                bool changeAccount = true;

                                if (args.Length > 4)
                                {
                                    stopCategory = args[4];
                                }

                                if (args.Length > 5)
                                {
                                    winSvsIniSection = args[5];
                                }

                                if (args.Length > 6)
                                {
                                    // Once given, only the text true (any case) sets the flag;
                                    // false, yes or 1 all clear it.
                                    changeAccount = (string.Compare(args[6], "true", true) == 0);
                                }

                                // Neither the stop nor the start branch sets exitVal, so this
                                // command exits with 0.
                                ServiceHelper.StopWindowsServices(svrName, stopCategory, winSvsIniSection, changeAccount);
                            }
                            else if (string.Compare(args[2], "start", true) == 0)
                            {
                                bool startAll = true;
                                string svrName = args[3];

                                if (args.Length > 4)
                                {
                                    // Same rule as changeAccount: an explicit argument other than
                                    // true turns off startAll.
                                    startAll = (string.Compare(args[4], "true", true) == 0);
                                }

                                ServiceHelper.ResumeWindowsServices(svrName, startAll);
                            }
                        }
                    }
                    else if (string.Compare(cmd, CommandId.CreateWebsite.ToString(), true) == 0)
                    {
                        // Needs args[2] server, args[3] site name and args[4] home directory, so
                        // at least five arguments.
                        if (args.Length > 4)
                        {
                            string serverName    = args[2];
                            string websiteName   = args[3];
                            string homeDirectory = args[4];
                            // Same trailing-quote removal as in EnableWebApps.
                            if (homeDirectory.EndsWith("\""))
                            {
                                homeDirectory = homeDirectory.Substring(0, homeDirectory.Length - 1);
                            }

                            exitVal = IISHelper.CreateWebsite(null, serverName, websiteName, homeDirectory, "");
                        }
                        else
                        {
                            exitVal = -9999;
                        }
                    }
                    else if (string.Compare(cmd, CommandId.DeleteWebsite.ToString(), true) == 0)
                    {
                        if (args.Length > 2)
                        {
                            // ToInt32 throws on a non-numeric id or one out of range, and the
                            // exception is not caught here.
                            int website_id = Convert.ToInt32(args[2]);
                            exitVal = IISHelper.DeleteWebsite(null, website_id, "");
                        }
                        else
                        {
                            exitVal = -9999;
                        }
                    }
                    else if (string.Compare(cmd, CommandId.CreateVDirectory.ToString(), true) == 0)
                    {
                        // args[2] is the website path, args[3] the virtual directory name and
                        // args[4] its home directory.
                        if (args.Length > 4)
                        {
                            string websiteadsi   = args[2];
                            string virtual_dir   = args[3];
                            string homeDirectory = args[4];
                            if (homeDirectory.EndsWith("\""))
                            {
                                homeDirectory = homeDirectory.Substring(0, homeDirectory.Length - 1);
                            }
                           
                            exitVal = IISHelper.CreateVirtualDirectory3(null, websiteadsi, virtual_dir, homeDirectory, "");
                        }
                        else
                        {
                            exitVal = -9999;
                        }
                    }
                    else if (string.Compare(cmd, CommandId.DeleteVDirectory.ToString(), true) == 0)
                    {
                        // Only the website path and virtual directory name are needed here, so
                        // four arguments suffice.
                        if (args.Length > 3)
                        {
                            string websiteadsi    = args[2];
                            string virtual_dir    = args[3];

                            exitVal = IISHelper.DeleteVirtualDirectory2(null, websiteadsi, virtual_dir, "");
                        }
                        else
                        {
                            exitVal = -9999;
                        }
                    }
                    else if (string.Compare(cmd, CommandId.InstSQLEngine.ToString(), true) == 0)
                    {
                        if (args.Length > 2)
                        {
                            // Only the instance name is required; the installation path stays null
                            // and the reboot check stays on unless later arguments are given.
                            string inst_name        = args[2];
                            string installationPath = null;
                            bool skipRebootCheck    = false;

                            if (args.Length > 3)
                            {
                                installationPath = args[3];
                            }

                            try
                            {
                                // Convert.ToBoolean accepts only True or False in any case; other
                                // text such as yes or 1 throws FormatException, which the empty
                                // catch swallows so the flag stays false.
                                if (args.Length > 4)
                                {
                                    skipRebootCheck    = Convert.ToBoolean(args[4]);
                                }
                            }
                            catch
                            {
                                // Nothing to do
                            }

                            exitVal = SQLExprHelper.InstallEngine(inst_name, installationPath, skipRebootCheck);
                        }
                        else
                        {
                            exitVal = -9999;
                        }
                    }
                    else if (string.Compare(cmd, CommandId.InstSQLSSMS.ToString(), true) == 0)
                    {
                        if (args.Length > 2)
                        {
                            // Here args[2] is the installation path and args[3] the optional
                            // reboot flag, parsed the same way as for the engine.
                            string installationPath = args[2];
                            bool skipRebootCheck    = false;

                            try
                            {
                                if (args.Length > 3)
                                {
                                    skipRebootCheck   = Convert.ToBoolean(args[3]);
                                }
                            }
                            catch
                            {
                                // Nothing to do
                            }

                            exitVal = SQLExprHelper.InstallSSMS(installationPath, skipRebootCheck);
                        }
                        else
                        {
                            exitVal = -9999;
                        }
                    }
                    else if (string.Compare(cmd, CommandId.CheckPendingFileOpr.ToString(), true) == 0)
                    {
                        // Takes no further arguments; extra ones are ignored and the helper's
                        // result is the exit code.
                        exitVal = PendingOprCheckHelper.CheckPendingFileRenameOperations();
                    }
                    else if (string.Compare(cmd, CommandId.SetMimeType.ToString(), true) == 0)
                    {
                        // Requires exactly six arguments; args[3] goes through Convert.ToInt32
                        // just as the DeleteWebsite id does.
                        if (args.Length == 6)
                        {
                            exitVal = IISHelper.SetMimeTypeProperty(args[2], Convert.ToInt32(args[3]), args[4], args[5]);
                        }
                        else
                        {
                            exitVal = -9;
                        }
                    }
                }
            }

            // Helper results pass straight through, so their own codes share the exit code with
            // -1, -9 and -9999 from the argument checks.
            return exitVal;
        }
    }
}
