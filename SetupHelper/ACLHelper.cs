/*
 * Grants a user access to a file, folder or registry key by editing its discretionary ACL through
 * the ADSI security utility. Each public method first turns well-known account names into local
 * names and reads the descriptor. It then drops the first access-allowed entry for that user, adds
 * one new entry whose mask is built from keyword text, and writes the descriptor back. Callers get
 * 0 on success, -1 when no descriptor came back, and -9999 when anything threw, including a null
 * argument.
 */
using System;
using ActiveDs;

namespace SetupHelper
{
    public class ACLHelper
    {
        /// <summary>
        /// Maps three built-in account names, compared case-insensitively, to the names this system
        /// uses, so the trustee matches existing entries. Any other name passes through unchanged:
        /// "everyone" goes to Helper.GetEveryoneAccountName, while "BUILTIN\Users" stays as given.
        /// </summary>
        private static string GetLocalizedAccountName(string accountName)
        {
            if (String.Compare(accountName, "Everyone", true) == 0)
            {
                return Helper.GetEveryoneAccountName();
            }
            if(String.Compare(accountName, @"NT AUTHORITY\SYSTEM", true) == 0)
            {
                return Helper.GetSystemAccountName();
            }
            if (String.Compare(accountName, @"NT AUTHORITY\NETWORK SERVICE", true) == 0)
            {
                return Helper.GetNetworkServiceAccountName();
            }
            return accountName;
        }

        /// <summary>
        /// Builds a mask by OR-ing one high bit for each keyword found anywhere in the text, using
        /// case-sensitive substring tests. For example, "READ,WRITE" gives 0x80000000 | 0x40000000
        /// = 0xC0000000, which is -1073741824 as an int. Text with no keyword, or with lower-case
        /// keywords, gives 0.
        /// </summary>
        private static int GetAccessMask(string accessMaskStr)
        {
            int iMask = 0;
            if (accessMaskStr.Contains("ALL"))
            {
                iMask |= 0x10000000;
            }
            if (accessMaskStr.Contains("READ"))
            {
                // unchecked is needed because 0x80000000 is above int.MaxValue; the cast keeps the
                // bit pattern and yields int.MinValue.
                iMask |= unchecked((int)0x80000000);
            }
            if (accessMaskStr.Contains("WRITE"))
            {
                iMask |= 0x40000000;
            }
            if (accessMaskStr.Contains("EXEC"))
            {
                iMask |= 0x20000000;
            }
            return iMask;
        }

        public static int SetFileSecurityDescriptor(string filePath, string userName, string accessMaskStr)
        {
            try
            {
                IADsSecurityUtility securityUtility = new ADsSecurityUtility();
                userName = GetLocalizedAccountName(userName);
                // The as cast yields null when the returned object is not a descriptor, and that
                // case leads to the -1 result.
                IADsSecurityDescriptor sd = securityUtility.GetSecurityDescriptor(filePath, (int)ADS_PATHTYPE_ENUM.ADS_PATH_FILE, (int)ADS_SD_FORMAT_ENUM.ADS_SD_FORMAT_IID) as IADsSecurityDescriptor;
                if (sd != null)
                {
                    IADsAccessControlList dacl = (IADsAccessControlList)sd.DiscretionaryAcl;
                    // Only an access-allowed entry is replaced. The trustee test is a
                    // case-sensitive substring match, so a name contained in a longer trustee
                    // string also counts.
                    foreach (IADsAccessControlEntry ace in dacl)
                    {
                        if (ace.Trustee.IndexOf(userName) != -1 && ace.AceType == (int)ADS_ACETYPE_ENUM.ADS_ACETYPE_ACCESS_ALLOWED)
                        {
                            dacl.RemoveAce(ace);
                            // Stopping after the first removal means at most one old entry is
                            // dropped per call, and the loop does not keep walking a list it has
                            // just changed.
                            break;
                        }
                    }
                    IADsAccessControlEntry accessEntry = new AccessControlEntry();
                    accessEntry.Trustee = userName;
                    // Zero flags leave the new entry with no inheritance flags.
                    accessEntry.AceFlags = 0;
                    accessEntry.AccessMask = GetAccessMask(accessMaskStr);
                    dacl.AddAce(accessEntry);
                    // The edited list is assigned back before the write so that the descriptor
                    // being saved carries the change.
                    sd.DiscretionaryAcl = dacl;
                    securityUtility.SetSecurityDescriptor(filePath, (int)ADS_PATHTYPE_ENUM.ADS_PATH_FILE, sd, (int)ADS_SD_FORMAT_ENUM.ADS_SD_FORMAT_IID);
                    return 0;
                }
                return -1;
            }
            catch
            {
                return -9999;
            }
        }

        public static int SetFolderSecurityDescriptor(string folderPath, string userName, string accessMaskStr, bool includeSubFolder)
        {
            try
            {
                IADsSecurityUtility securityUtility = new ADsSecurityUtility();
                userName = GetLocalizedAccountName(userName);
                // Folders also use the file path type; only the inheritance flags differ from
                // SetFileSecurityDescriptor.
                IADsSecurityDescriptor sd = securityUtility.GetSecurityDescriptor(folderPath, (int)ADS_PATHTYPE_ENUM.ADS_PATH_FILE, (int)ADS_SD_FORMAT_ENUM.ADS_SD_FORMAT_IID) as IADsSecurityDescriptor;
                if (sd != null)
                {
                    IADsAccessControlList dacl = (IADsAccessControlList)sd.DiscretionaryAcl;
                    foreach (IADsAccessControlEntry ace in dacl)
                    {
                        if (ace.Trustee.IndexOf(userName) != -1 && ace.AceType == (int)ADS_ACETYPE_ENUM.ADS_ACETYPE_ACCESS_ALLOWED)
                        {
                            dacl.RemoveAce(ace);
                            break;
                        }
                    }
                    IADsAccessControlEntry accessEntry = new AccessControlEntry();
                    accessEntry.Trustee = userName;
                    accessEntry.AceFlags = 0;
                    accessEntry.AccessMask = GetAccessMask(accessMaskStr);
                    if (includeSubFolder)
                    {
                        // With subfolders included, the zero flags are replaced by the two inherit
                        // flags named here so that the entry reaches child objects.
                        accessEntry.AceFlags = (int)(ADS_ACEFLAG_ENUM.ADS_ACEFLAG_UNKNOWN | ADS_ACEFLAG_ENUM.ADS_ACEFLAG_INHERIT_ACE);
                    }
                    dacl.AddAce(accessEntry);
                    sd.DiscretionaryAcl = dacl;
                    securityUtility.SetSecurityDescriptor(folderPath, (int)ADS_PATHTYPE_ENUM.ADS_PATH_FILE, sd, (int)ADS_SD_FORMAT_ENUM.ADS_SD_FORMAT_IID);
                    return 0;
                }
                return -1;
            }
            catch
            {
                return -9999;
            }
        }

        public static int SetRegistrySecurityDescriptor(string regKeyPath, string userName, string accessMaskStr, bool includeSubKeys)
        {
            try
            {
                IADsSecurityUtility securityUtility = new ADsSecurityUtility();
                userName = GetLocalizedAccountName(userName);
                // Same steps as the folder method, except the path is read and written as a
                // registry key and includeSubKeys selects the same inherit flags.
                IADsSecurityDescriptor sd = securityUtility.GetSecurityDescriptor(regKeyPath, (int)ADS_PATHTYPE_ENUM.ADS_PATH_REGISTRY, (int)ADS_SD_FORMAT_ENUM.ADS_SD_FORMAT_IID) as IADsSecurityDescriptor;
                if (sd != null)
                {
                    IADsAccessControlList dacl = (IADsAccessControlList)sd.DiscretionaryAcl;
                    foreach (IADsAccessControlEntry ace in dacl)
                    {
                        if (ace.Trustee.IndexOf(userName) != -1 && ace.AceType == (int)ADS_ACETYPE_ENUM.ADS_ACETYPE_ACCESS_ALLOWED)
                        {
                            dacl.RemoveAce(ace);
                            break;
                        }
                    }
                    IADsAccessControlEntry accessEntry = new AccessControlEntry();
                    accessEntry.Trustee = userName;
                    accessEntry.AceFlags = 0;
                    accessEntry.AccessMask = GetAccessMask(accessMaskStr);
                    if (includeSubKeys)
                    {
                        accessEntry.AceFlags = (int)(ADS_ACEFLAG_ENUM.ADS_ACEFLAG_UNKNOWN | ADS_ACEFLAG_ENUM.ADS_ACEFLAG_INHERIT_ACE);
                    }
                    dacl.AddAce(accessEntry);
                    sd.DiscretionaryAcl = dacl;
                    securityUtility.SetSecurityDescriptor(regKeyPath, (int)ADS_PATHTYPE_ENUM.ADS_PATH_REGISTRY, sd, (int)ADS_SD_FORMAT_ENUM.ADS_SD_FORMAT_IID);
                    return 0;
                }
                return -1;
            }
            catch
            {
                return -9999;
            }
        }
    }
}
