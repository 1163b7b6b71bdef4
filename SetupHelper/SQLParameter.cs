/*
 * Models one command-line switch for SQL Server setup and builds preset switch lists for an
 * upgrade, a management-tools install and a database-engine install. Each object holds a name, an
 * optional value and a flag saying whether a value is emitted; ToString renders it as
 * /NAME="value" or a bare /NAME. Each list builder has a no-argument form that passes false, and
 * appends a SKIPRULES entry last when the reboot check is to be skipped. Entries given no value
 * here are still emitted with empty quotes unless a caller sets Value first.
 */
using System.Collections.Generic;

namespace SetupHelper
{
    public class SQLParameter
    {
        /// <summary>
        /// Switch names written after the leading slash by ToString.
        /// </summary>
        public const string Para_INSTANCEID        = "INSTANCEID";
        public const string Para_INSTANCENAME      = "INSTANCENAME";
        public const string Para_ACTION            = "ACTION";
        public const string Para_FEATURES          = "FEATURES";
        public const string Para_INSTANCEDIR       = "INSTANCEDIR";
        public const string Para_INSTALLSHAREDDIR  = "INSTALLSHAREDDIR";
        public const string Para_SQLSVCSTARTUPTYPE = "SQLSVCSTARTUPTYPE";
        public const string Para_SQLSVCACCOUNT     = "SQLSVCACCOUNT";

        public const string Para_SECURITYMODE           = "SECURITYMODE";
        public const string Para_SQLSYSADMINACCOUNTS    = "SQLSYSADMINACCOUNTS";
        public const string Para_SAPWD                  = "SAPWD";
        public const string Para_TCPENABLED             = "TCPENABLED";
        public const string Para_BROWSERSVCSTARTUPTYPE  = "BROWSERSVCSTARTUPTYPE";

        public const string Para_INDICATEPROGRESS   = "INDICATEPROGRESS";
        public const string Para_HIDECONSOLE        = "HIDECONSOLE";
        /// <summary>
        /// The two quiet switches are built with needValue false in the lists below, so they render
        /// as /qs and /q.
        /// </summary>
        public const string Para_QUIET_WITH_UI      = "qs";
        public const string Para_QUIET              = "q";

        public const string Para_ISSVCACCOUNT       = "ISSVCACCOUNT";       // We force to set this default key
        public const string Para_FILESTREAMLEVEL    = "FILESTREAMLEVEL";
        public const string Para_SKIPRULES          = "SKIPRULES";

        /// <summary>
        /// Used for both INSTANCEID and INSTANCENAME in the upgrade and engine-install lists.
        /// </summary>
        public const string DefaultInstanceName = "VALRARIA";
        public const string DefaultSAPassword   = "<SA_PASSWORD>";

        private string m_Name;
        private string m_Value;
        /// <summary>
        /// When true, ToString emits the value in quotes even if Value is null.
        /// </summary>
        private bool   m_NeedValue;

        public string Name
        {
            set { m_Name  = value; }
            get { return m_Name; }
        }

        public string Value
        {
            set { m_Value = value; }
            get { return m_Value; }
        }

        public bool NeedValue
        {
            set { m_NeedValue = value; }
            get { return m_NeedValue; }
        }

        // Value assignment not required
        public SQLParameter(string name)
        {
            // With a name only, the switch still emits a value: new SQLParameter("ISSVCACCOUNT")
            // renders /ISSVCACCOUNT="" because string.Format writes null as empty.
            m_Name      = name;
            m_Value     = null;
            m_NeedValue = true;
        }

        public SQLParameter(string name, string value) : this(name)
        {
            m_Value     = value;
            m_NeedValue = true;
        }

        /// <summary>
        /// A literal bool picks this overload over the string one, so new SQLParameter(Para_QUIET,
        /// false) yields the bare switch /q.
        /// </summary>
        public SQLParameter(string name, bool needValue) : this(name)
        {
            m_NeedValue = needValue;
        }

        public static List<SQLParameter> GetUpgradeParameters()
        {
            return GetUpgradeParameters(false);
        }

        public static List<SQLParameter> GetUpgradeParameters(bool skipRebootCheck)
        {
            List<SQLParameter> paraList = new List<SQLParameter>();

            // The upgrade list names the instance but sets no features, accounts or password.
            paraList.Add(new SQLParameter(Para_ACTION, "Upgrade"));
            paraList.Add(new SQLParameter(Para_INSTANCEID, DefaultInstanceName));
            paraList.Add(new SQLParameter(Para_INSTANCENAME, DefaultInstanceName));

            paraList.Add(new SQLParameter(Para_ISSVCACCOUNT));
            paraList.Add(new SQLParameter(Para_INDICATEPROGRESS, false));
            paraList.Add(new SQLParameter(Para_QUIET, false));

            // Appended after every other switch, so SKIPRULES is always last in the list.
            if (skipRebootCheck)
            {
                paraList.Add(new SQLParameter(Para_SKIPRULES, "RebootRequiredCheck"));
            }

            return paraList;
        }

        public static List<SQLParameter> GetInstallSSMSParameters()
        {
            return GetInstallSSMSParameters(false);
        }

        public static List<SQLParameter> GetInstallSSMSParameters(bool skipRebootCheck)
        {
            List<SQLParameter> paraList = new List<SQLParameter>();

            paraList.Add(new SQLParameter(Para_ACTION, "Install"));
            paraList.Add(new SQLParameter(Para_FEATURES, "SSMS"));

            paraList.Add(new SQLParameter(Para_TCPENABLED, "1"));
            paraList.Add(new SQLParameter(Para_QUIET_WITH_UI, false));

            if (skipRebootCheck)
            {
                paraList.Add(new SQLParameter(Para_SKIPRULES, "RebootRequiredCheck"));
            }

            return paraList;
        }

        public static List<SQLParameter> GetInstallEngineParameters()
        {
            return GetInstallEngineParameters(false);
        }

        public static List<SQLParameter> GetInstallEngineParameters(bool skipRebootCheck)
        {
            List<SQLParameter> paraList = new List<SQLParameter>();

            paraList.Add(new SQLParameter(Para_ACTION, "Install"));
            paraList.Add(new SQLParameter(Para_FEATURES, "SQLENGINE"));

            paraList.Add(new SQLParameter(Para_INSTANCEID, DefaultInstanceName));
            paraList.Add(new SQLParameter(Para_INSTANCENAME, DefaultInstanceName));
            paraList.Add(new SQLParameter(Para_FILESTREAMLEVEL, "1"));
            // INSTANCEDIR, SQLSYSADMINACCOUNTS and SQLSVCACCOUNT are left null; rendered unchanged
            // they give /INSTANCEDIR="" and the like.
            paraList.Add(new SQLParameter(Para_INSTANCEDIR));
            paraList.Add(new SQLParameter(Para_SQLSYSADMINACCOUNTS));
            paraList.Add(new SQLParameter(Para_ISSVCACCOUNT));             // We force to set this default key
            paraList.Add(new SQLParameter(Para_SQLSVCACCOUNT));
            paraList.Add(new SQLParameter(Para_SQLSVCSTARTUPTYPE, "Automatic"));
            paraList.Add(new SQLParameter(Para_SECURITYMODE, "SQL"));
            paraList.Add(new SQLParameter(Para_SAPWD, DefaultSAPassword));
            paraList.Add(new SQLParameter(Para_TCPENABLED, "1"));
            paraList.Add(new SQLParameter(Para_BROWSERSVCSTARTUPTYPE, "Automatic"));
            paraList.Add(new SQLParameter(Para_QUIET_WITH_UI, false));

            if (skipRebootCheck)
            {
                paraList.Add(new SQLParameter(Para_SKIPRULES, "RebootRequiredCheck"));
            }

            return paraList;
        }

        public override string ToString()
        {
            if (m_NeedValue)
            {
                // Example: name FEATURES with value SSMS gives /FEATURES="SSMS"; the value is
                // inserted as is, without escaping.
                return string.Format("/{0}=\"{1}\"", m_Name, m_Value);
            }
            else
            {
                return string.Format("/{0}", m_Name);
            }
        }
    }
}
