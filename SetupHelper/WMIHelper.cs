/*
 * Looks up a logical disk's file system name through WMI. A null or empty drive id falls back to
 * "c:", and any failure is logged and yields an empty string instead of throwing.
 */
using System;

using System.Management;

namespace SetupHelper
{
    class WMIHelper
    {
        public static string GetFileSystem(string driveID)
        {
            try
            {
                if (string.IsNullOrEmpty(driveID) == true)
                {
                    driveID = "c:";
                }

                string path = "Win32_LogicalDisk.DeviceID=\"" + driveID + "\"";
                ManagementObject dObject = new ManagementObject(path);
                dObject.Get();
                return dObject["FileSystem"].ToString();

            }
            catch (Exception ex)
            {
                Log.LogEntry(ex);
                return "";
            }
        }
    }
}
