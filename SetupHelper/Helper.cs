/*
 * Static helpers used during setup. They give the names of built-in accounts as they read on this
 * Windows install and the current user's domain-qualified name. They also compare dotted version
 * strings numerically and search the top-level windows for a security warning dialog. ACLHelper
 * uses the account names in place of the English ones.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Globalization;

namespace SetupHelper
{
    class Helper
    {
        /// <summary>
        /// Win32 EnumWindows calls the callback once for each top-level window, passing the second
        /// argument through, until the callback returns false or there are no windows left.
        /// </summary>
        [DllImport("user32.Dll")]
        public static extern int EnumWindows(EnumWindowCallback x, int y);

        /// <summary>
        /// Picks names by the culture the operating system was installed with, not the current
        /// thread culture. For example, "de-AT" gives the German network service name, while any
        /// culture not listed, such as "ja-JP", gets the English pair. AccountID values other than
        /// the two handled return null.
        /// </summary>
        private static string GetAccountNameByLanguage(AccountID accountId)
        {
            string systemAccount;
            string networkServiceAccount;

            switch (CultureInfo.InstalledUICulture.Name)
            {
                //FR
                case "fr":
                case "fr-BE":
                case "fr-CA":
                case "fr-FR":
                case "fr-LU":
                case "fr-MC":
                case "fr-CH":
                    systemAccount = @"AUTORITE NT\SYSTEM";
                    networkServiceAccount = @"AUTORITE NT\SERVICE RÉSEAU";
                    break;
                //DE
                case "de":
                case "de-AT":
                case "de-DE":
                case "de-LI":
                case "de-LU":
                case "de-CH":
                    systemAccount = @"NT-AUTORITÄT\SYSTEM";
                    networkServiceAccount = @"NT-AUTORITÄT\NETZWERKDIENST";
                    break;
                //IT
                case "it":
                case "it-IT":
                case "it-CH":
                    systemAccount = @"NT AUTHORITY\SYSTEM";
                    networkServiceAccount = @"NT AUTHORITY\SERVIZIO DI RETE";
                    break;
                //ES
                case "es":
                case "es-AR":
                case "es-BO":
                case "es-CL":
                case "es-CO":
                case "es-CR":
                case "es-DO":
                case "es-EC":
                case "es-SV":
                case "es-GT":
                case "es-HN":
                case "es-MX":
                case "es-NI":
                case "es-PA":
                case "es-PY":
                case "es-PE":
                case "es-PR":
                case "es-ES":
                case "es-UY":
                case "es-VE":
                    systemAccount = @"NT AUTHORITY\SYSTEM";
                    networkServiceAccount = @"NT AUTHORITY\SERVICIO DE RED";
                    break;
                //RU
                case "ru":
                case "ru-RU":
                    systemAccount = @"NT AUTHORITY\SYSTEM";
                    networkServiceAccount = @"NT AUTHORITY\NETWORK SERVICE";
                    break;
                default:
                    systemAccount = @"NT AUTHORITY\SYSTEM";
                    networkServiceAccount = @"NT AUTHORITY\NETWORK SERVICE";
                    break;
            }
            
            switch (accountId)
            {
                case AccountID.SYSTEM:
                    return systemAccount;
                case AccountID.NETWORK_SERVICE:
                    return networkServiceAccount;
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

        public static string GetEveryoneAccountName()
        {
            try
            {
                // The world SID is translated to the local name of the Everyone group; if the
                // lookup fails for any reason, the English name is returned.
                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                return sid.Translate(typeof(NTAccount)).Value;
            }
            catch
            {
                return "Everyone";
            }
        }

        public static string GetCurrentUserAccountName()
        {
            return string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName);
        }

        /// <summary>
        /// Compares part by part as integers and returns 1, -1 or 0. "1.10" vs "1.9" gives 1, where
        /// a string comparison would not. When the shared parts are equal, the string with more
        /// parts is greater, so "1.2.0" vs "1.2" gives 1. A part that is not a number throws
        /// FormatException.
        /// </summary>
        public static int VerCompare(string verX, string verY)
        {
            string[] strX = verX.Split(new char[]{'.'});
            string[] strY = verY.Split(new char[] { '.' });
            int ret = 0;
            int ftrLen = strX.Length > strY.Length ? strY.Length : strX.Length;
            for (int i = 0; i < ftrLen; i++)
            {
                int iX = Convert.ToInt32(strX[i]);
                int iY = Convert.ToInt32(strY[i]);
                if(iX > iY)
                {
                    ret = 1;
                    break;
                }
                if(iX < iY)
                {
                    ret = -1;
                    break;
                }
            }
            if (ret == 0)
            {
                if (strX.Length > ftrLen)
                {
                    ret = 1;
                }
                else if (strY.Length > ftrLen)
                {
                    ret = -1;
                }
            }
            return ret;
        }

        public static bool ActivateSecurityWarningDialog(List<string> openFiles)
        {
            SecurityWarningDlgInst inst = new SecurityWarningDlgInst(openFiles);
            // EnumWindows returns only after the last callback, so Done already holds whatever the
            // callback recorded when it is read.
            EnumWindows(new EnumWindowCallback(inst.Callback), 0);
            return inst.Done;
        }

    }
}
