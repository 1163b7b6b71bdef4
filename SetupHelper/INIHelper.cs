using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;
using System.IO;
using Microsoft.Win32;
using System.Management;

namespace SetupHelper
{
    class INIHelper
    {
        #region Win32 functions

        /// <summary>
        /// This C# method calls the Win32 API function "WritePrivateProfileString" . 
        /// It writes a string to an ini-file.
        /// </summary>
        /// <param name="lpAppName">Name of the section.</param>
        /// <param name="lpKeyName">Key name of the key to write to.</param>
        /// <param name="lpString">String to write.</param>
        /// <param name="lpFileName">Name of the ini-file.</param>
        /// <returns>
        /// If the function successfully copies the string to the ini-file, the return value is true.
        /// If it fails, or if it flushes the cached version of the most recently accessed ini-file, 
        /// the return value is false.
        /// </returns>
        [DllImport("kernel32.dll")]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName); 

        /// <summary>
        /// This C# method calls the Win32 API function "GetPrivateProfileString" . 
        /// It retrieves a key value from an ini-file.
        /// </summary>
        /// <param name="lpAppName">Name of the section.</param>
        /// <param name="lpKeyName">Key name containing the string to return.</param>
        /// <param name="lpDefault">Default string to return if lpKeyName cannot be found.</param>
        /// <param name="lpReturnedString">Return value from ini-file.</param>
        /// <param name="nSize">The size of the buffer, in characters, for the return value.</param>
        /// <param name="lpFileName">Name of the ini-file.</param>
        /// <returns>
        /// The return value is the number of characters copied to the buffer, not including the terminating null character.
        /// If neither lpAppName nor lpKeyName is nullptr and the supplied destination buffer is too small to hold the requested string, the string is truncated
        /// and followed by a null character, and the return value is equal to nSize minus one.
        /// If either lpAppName or lpKeyName is nullptr and the supplied destination buffer is too small to hold all the strings, the last string is truncated
        /// and followed by two null characters. In this case, the return value is equal to nSize minus two.
        /// </returns>
        [DllImport("kernel32.dll")]
        private static extern UInt32 GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, UInt32 nSize, string lpFileName); 

        /// <summary>
        /// The return value is the number of characters copied to the destination buffer, 
        /// not including the terminating null character, or zero if the function fails or the section does not exist
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern UInt32 GetPrivateProfileSection(
             string lpAppName,
             IntPtr lpReturnedString,
             UInt32 nSize,
             string lpFileName);

        #endregion

        /// <summary>
        /// Thin wrapper over WritePrivateProfileString; a false return covers both write failure
        /// and a cache flush, so callers cannot treat false as a certain error.
        /// </summary>
        public static bool WriteProfileString(string sectionName, string keyName, string value, string iniFileName)
        {
            return WritePrivateProfileString(sectionName, keyName, value, iniFileName);
        }

        /// <summary>
        /// Reads one key with an empty default, so a missing key, missing section and missing file
        /// all come back as "". Values longer than 1023 characters are cut short without notice,
        /// because the buffer holds 1024 characters including the terminating null.
        /// </summary>
        public static string GetProfileString(string sectionName, string keyName, string iniFileName)
        {
            StringBuilder sb = new StringBuilder(1024);
            UInt32 default_size = 1024; 

            // The returned character count is ignored; the StringBuilder content is the result.
            GetPrivateProfileString(sectionName, keyName, "", sb, default_size, iniFileName); 

            return sb.ToString(); 
        }

        public static string GetPageParameter(string paraName, string iniFileName)
        {
            return GetProfileString("Page", paraName, iniFileName);
        }

        public static bool WritePageParameter(string paraName, string value, string iniFileName)
        {
            return WriteProfileString("Page", paraName, value, iniFileName);
        }


        public static string GetPageTitle(string iniFile)
        {
            return GetProfileString("Common", "PageTitle", iniFile);
        }

        public static string GetTitle(string iniFile)
        {
            return GetProfileString("Common", "Title", iniFile);
        }

        public static string GetSubTitle(string iniFile)
        {
            return GetProfileString("Common", "SubTitle", iniFile);
        }

        /// <summary>
        /// The action is stored as its integer value, so renumbering WizardPageAction changes the
        /// meaning of files that were already written.
        /// </summary>
        public static void WriteAction(string iniFile, WizardPageAction action)
        {
            WriteProfileString("Common", "Action", Convert.ToInt32(action).ToString(), iniFile);
        }

        /// <summary>
        /// The file name comes from the enum member name, so renaming a WizardPageId member changes
        /// which file is read.
        /// </summary>
        public static string GetIniFile(Program.WizardPageId pageId)
        {
            return GetIniFile(pageId.ToString());
        }


        /// <summary>
        /// Page files sit beside the executing assembly as "&lt;pageId&gt;.ini". The path is built
        /// by plain concatenation with a backslash.
        /// </summary>
        public static string GetIniFile(string pageId)
        {
            return (Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + pageId + ".ini");
        }
    }
}
