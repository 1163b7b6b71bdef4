/*
 * Stops a configured set of Windows services together with the services that depend on them, and
 * later restarts the ones it stopped. StopWindowsServices reads a comma list from a setup ini,
 * expands it through ServiceLevel into all dependents ordered by level, and passes the list to
 * StopServices. StopServices records each running service it stops under [StoppedServices] in
 * Program.RunningINIFile. ResumeWindowsServices reads that record back in reverse order for
 * StartServices. Either worker can run on a thread-pool thread behind a modal progress form, with
 * form updates sent through the captured SynchronizationContext.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

namespace SetupHelper
{
    class ServiceHelper
    {
        #region Progress bar

        /// <summary>
        /// Runs through SynchronizationContext.Send, so the form is updated on the context captured
        /// when ServicesUpdatingInfo was built.
        /// </summary>
        public static void UpdateProgress(object stateInfo)
        {
            ProgressInfo pInf = stateInfo as ProgressInfo;
            pInf.Form.UpdateProgress(pInf.Value, pInf.Message);
        }

        public static void CloseProgressForm(object stateInfo)
        {
            ProgressInfo pInf = stateInfo as ProgressInfo;
            pInf.Form.CloseForm();
        }

        #endregion

        #region Stop services

        /// <summary>
        /// New names are added to whatever is already stored under the key, so repeated stop runs
        /// accumulate. For example, a stored "A," plus stopping B becomes "A,B,".
        /// </summary>
        public static void StopServices(Object stateInfo)
        {
            ServicesUpdatingInfo svcInfo = stateInfo as ServicesUpdatingInfo;
            string tmpSvcIni = INIHelper.GetProfileString("StoppedServices", svcInfo.svsKeyName, Program.RunningINIFile);
            StringBuilder stoppedSvcs = new StringBuilder(tmpSvcIni);

            for (int i = 0; i < svcInfo.scList.Count; i++)
            {
                ServiceController svs = svcInfo.scList[i];

                try
                {
                    if (svcInfo.progressForm != null)
                    {
                        ProgressInfo pInf = new ProgressInfo(i, svs.DisplayName, svcInfo.progressForm);
                        svcInfo.synContext.Send(new SendOrPostCallback(UpdateProgress), pInf);
                    }

                    // Only running services are stopped and recorded. Services that are already
                    // stopped stay off the list, so a later resume does not start them.
                    if (svs.Status == ServiceControllerStatus.Running)
                    {
                        // Recorded before stopping, so a service that is slow to stop or fails to
                        // stop is still restarted later.
                        stoppedSvcs.Append(svs.ServiceName + ",");

                        svs.Stop();
                        // Waits up to 30 seconds. A timeout is logged as a warning and the loop
                        // moves on to the next service.
                        svs.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
                    }
                }
                catch (System.ServiceProcess.TimeoutException ex)
                {
                    Log.LogEntry(String.Format("StopServices: {0}", ex.Message), System.Diagnostics.EventLogEntryType.Warning);
                }
                catch (Exception ex)
                {
                    Log.LogEntry(String.Format("StopServices: {0}", ex.Message), System.Diagnostics.EventLogEntryType.Error);
                }
            }

            INIHelper.WriteProfileString("StoppedServices", svcInfo.svsKeyName, stoppedSvcs.ToString(), Program.RunningINIFile);
            Log.LogEntry(String.Format("StoppedServices: {0}", stoppedSvcs.ToString()), System.Diagnostics.EventLogEntryType.Information);

            if (svcInfo.progressForm != null)
            {
                // The last update sets the bar to Count, its maximum. CloseForm is then called on
                // the form the caller is showing modally.
                ProgressInfo pInf = new ProgressInfo(svcInfo.scList.Count, "Done", svcInfo.progressForm);
                svcInfo.synContext.Send(new SendOrPostCallback(UpdateProgress), pInf);
                svcInfo.synContext.Send(new SendOrPostCallback(CloseProgressForm), pInf);
            }
        }

        #endregion

        #region Start services

        public static void StartServices(Object stateInfo)
        {
            ServicesUpdatingInfo svcInfo = stateInfo as ServicesUpdatingInfo;
            StringBuilder startedSvcs = new StringBuilder();

            for (int i = 0; i < svcInfo.scList.Count; i++)
            {
                ServiceController svs = svcInfo.scList[i];

                try
                {
                    if (svcInfo.progressForm != null)
                    {
                        ProgressInfo pInf = new ProgressInfo(i, svs.DisplayName, svcInfo.progressForm);
                        svcInfo.synContext.Send(new SendOrPostCallback(UpdateProgress), pInf);
                    }

                    // A service that is already running still counts as started. Any failure is
                    // dropped without logging, and that name is left out of the summary line.
                    if (svs.Status != ServiceControllerStatus.Running)
                    {
                        svs.Start();
                        svs.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
                    }

                    startedSvcs.Append(svs.ServiceName + ",");
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                }
                catch (Exception)
                {
                }
            }

            Log.LogEntry(String.Format("StartServices: {0}", startedSvcs.ToString()), System.Diagnostics.EventLogEntryType.Information);

            if (svcInfo.progressForm != null)
            {
                ProgressInfo pInf = new ProgressInfo(svcInfo.scList.Count, "Done", svcInfo.progressForm);
                svcInfo.synContext.Send(new SendOrPostCallback(UpdateProgress), pInf);
                svcInfo.synContext.Send(new SendOrPostCallback(CloseProgressForm), pInf);
            }
        }

        #endregion

        /// <summary>
        /// A relative ini path is resolved against the folder of the executing assembly. A rooted
        /// path is used as it is.
        /// </summary>
        public static void StopWindowsServices(string setupIniFile, string svsSectName, string svsKeyName, bool showProgress)
        {
            Log.LogEntry(String.Format("StopWindowsServices(\"{0}\", \"{1}\", \"{2}\", {3})", 
                setupIniFile, svsSectName, svsKeyName, showProgress));

            string setupIniFileNameWithDir = null;
            if (!Path.IsPathRooted(setupIniFile))
            {
                setupIniFileNameWithDir = String.Format("{0}\\{1}",
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                setupIniFile);
            }
            else
            {
                setupIniFileNameWithDir = setupIniFile;
            }

            string svsStr    = INIHelper.GetProfileString(svsSectName, svsKeyName, setupIniFileNameWithDir);
            // Empty entries are dropped, and each name is trimmed when compared. Names that match
            // no installed service are ignored. For example, "SvcA, SvcB,," yields SvcA and SvcB.
            string[] svsArr = svsStr.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);

            List<ServiceController> serviceControllerList = new List<ServiceController>();

            ServiceController[] tmpScArr = ServiceController.GetServices();
            // Installed services form the outer loop. The list therefore follows GetServices order
            // and holds each service once, even if the ini names it twice.
            foreach (ServiceController sc in tmpScArr)
            {
                foreach (string svsName in svsArr)
                {
                    if (String.Compare(sc.ServiceName, svsName.Trim(), true) == 0)
                    {
                        serviceControllerList.Add(sc);
                        break;
                    }
                }
            }

            List<ServiceLevel> rootSvcLevelList = new List<ServiceLevel>();

            foreach (ServiceController svcController in serviceControllerList)
            {
                rootSvcLevelList.Add(new ServiceLevel(svcController));
            }

            // Keying by service name merges a dependent shared by several roots into one entry,
            // keeping the first one visited.
            Dictionary<string, ServiceLevel> allSvcLevelDict = new Dictionary<string, ServiceLevel>();

            foreach (ServiceLevel svcLevel in rootSvcLevelList)
            {
                ServiceLevel.PopulateServiceLevelDictionary(allSvcLevelDict, svcLevel);
            }

            List<ServiceLevel> allSvcLevelList = new List<ServiceLevel>();
            allSvcLevelList.AddRange(allSvcLevelDict.Values);

            // Sorting by ascending level puts services with no dependents first. Dependents are
            // therefore stopped before the services they rely on. List.Sort is not stable, so
            // services with equal levels have no fixed order.
            allSvcLevelList.Sort(ServiceLevel.Compare);

            List<ServiceController> serviceList = new List<ServiceController>();
            foreach (ServiceLevel svcLevel in allSvcLevelList)
            {
                serviceList.Add(svcLevel.ServiceController);
            }

            // The constructor captures SynchronizationContext.Current on this thread and always
            // creates a progress form. The form is discarded below when no progress is shown.
            ServicesUpdatingInfo serviceUpdatingInfo = new ServicesUpdatingInfo(serviceList, "Status",
                "Stopping services", "");
            serviceUpdatingInfo.svsKeyName = svsKeyName;

            if (showProgress)
            {
                // The worker is queued before ShowDialog starts pumping messages. Its Send calls
                // are processed while the dialog is open, and ShowDialog blocks this thread until
                // the form is closed.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ServiceHelper.StopServices), serviceUpdatingInfo);
                serviceUpdatingInfo.progressForm.ShowDialog();
            }
            else
            {
                serviceUpdatingInfo.progressForm = null;
                ServiceHelper.StopServices(serviceUpdatingInfo);
            }
        }

        public static void ResumeWindowsServices(string svsKeyName, bool showProgress)
        {
            Log.LogEntry(String.Format("StoppedServices(\"{0}\", {1})", svsKeyName,showProgress));

            string stoppedSvcsStr = INIHelper.GetProfileString("StoppedServices", svsKeyName, Program.RunningINIFile);
            List<ServiceController> serviceControllerList = new List<ServiceController>();

            // GetProfileString returns "" rather than null for a missing key. The result is then
            // an empty list, and the run only fills and closes the progress form.
            if (stoppedSvcsStr != null)
            {
                string[] tmpArr = stoppedSvcsStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Walks the recorded names from last to first, reversing the stop order, so a
                // service starts before the services that depend on it. For example, a stored
                // "Dep,Base," starts Base, then Dep.
                for (int i = tmpArr.Length - 1; i >= 0; i--)
                {
                    string svsName = tmpArr[i];

                    // The installed services are fetched again for each name and matched ignoring
                    // case.
                    ServiceController[] tmpScArr = ServiceController.GetServices();
                    foreach (ServiceController sc in tmpScArr)
                    {
                        if (String.Compare(svsName, sc.ServiceName, true) == 0)
                        {
                            serviceControllerList.Add(sc);
                        }
                    }
                }
            }

            ServicesUpdatingInfo serviceUpdatingInfo = new ServicesUpdatingInfo(serviceControllerList, 
                "Status", 
                "Starting services", "");

            if (showProgress)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(ServiceHelper.StartServices), serviceUpdatingInfo);
                serviceUpdatingInfo.progressForm.ShowDialog();
            }
            else
            {
                serviceUpdatingInfo.progressForm = null;
                ServiceHelper.StartServices(serviceUpdatingInfo);
            }
        }

    }
}
