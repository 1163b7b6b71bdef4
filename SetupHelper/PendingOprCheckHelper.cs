/*
 * Reads, removes and restores the Session Manager value PendingFileRenameOperations, which lists
 * file moves and deletes that Windows carries out at the next boot.
 * CheckPendingFileRenameOperations sorts its entries into deletes and replaces.
 * RemovePendingFileRenameRegistry returns the old value so that SetPendingFileRenameRegistry can
 * write it back later, as ExecSetup does around a setup run.
 */
using System;
using Microsoft.Win32;

namespace SetupHelper
{
    public class PendingOprCheckHelper
    {
        /// <summary>
        /// Check if there are pending file rename operations.
        /// </summary>
        /// <returns>0: No pending operation; 1: Delete only; 2: Replace only; 3: Both delete and replace.</returns>
        public static int CheckPendingFileRenameOperations()
        {
            Log.LogEntry("CheckPendingFileRenameOperations()");

            RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Session Manager", false);
            object pendingFileRenameOperation = regKey.GetValue("PendingFileRenameOperations");

            if (pendingFileRenameOperation == null)
            {
                return 0;
            }

            bool isDelete = false;
            bool isReplace = false;
            // The multi-string is read in pairs: a source path, then a target path, and an empty
            // target marks a delete. For example, {"a", "", "b", "c"} holds one delete and one
            // replace, so the method returns 3. With an odd length, the Length / 2 bound skips the
            // last unpaired entry.
            string[] tmpStrs = (string[])pendingFileRenameOperation;

            for (int i = 0; i < tmpStrs.Length / 2; i++)
            {
                if (String.IsNullOrEmpty(tmpStrs[i * 2 + 1]))
                {
                    isDelete = true;
                }
                else
                {
                    isReplace = true;
                }
            }

            if (isDelete)
            {
                if (isReplace)
                {
                    return 3;
                }
            }
            else
            {
                if (isReplace)
                {
                    return 2;
                }
                return 0;
            }

            // Reached when only deletes were seen.
            return 1;
        }

        /// <summary>
        /// Remove pending file rename /PendingFileRenameOperations registry.
        /// </summary>
        /// <returns>Old value of /PendingFileRenameOperations</returns>
        public static object RemovePendingFileRenameRegistry()
        {
            // Any failure returns null, including a missing value (DeleteValue throws) or no write
            // access. Callers read null as nothing to restore.
            try
            {
                RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Session Manager", true);
                object pendingFileRenameOperation = regKey.GetValue("PendingFileRenameOperations");

                regKey.DeleteValue("PendingFileRenameOperations");

                return pendingFileRenameOperation;
            }
            catch
            {
                return null;
            }
        }

        public static void SetPendingFileRenameRegistry(object objVal)
        {
            try
            {
                // Null means nothing was saved, so nothing is written. A saved value is always
                // written back as MultiString, and errors are ignored.
                if (objVal != null)
                {
                    RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Session Manager", true);
                    regKey.SetValue("PendingFileRenameOperations", objVal, RegistryValueKind.MultiString);
                }
            }
            catch
            {
            }
        }
    }
}
