/*
 * Describes one switch for the SQL Server setup command line as a name, an optional value and a
 * flag that says whether the value is written. Static factories build ordered lists for each kind
 * of run. SQLExprHelper fills in their blank values, and ToString renders each one as
 * /NAME="value" or /NAME.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SQLExprInstHelper
{
    public class SQLParameter
    {
        public const string Para_INSTANCEID = "INSTANCEID";
        public const string Para_INSTANCENAME = "INSTANCENAME";
        public const string Para_ACTION = "ACTION";
        public const string Para_FEATURES = "FEATURES";
        public const string Para_INSTANCEDIR = "INSTANCEDIR";
        public const string Para_INSTALLSHAREDDIR = "INSTALLSHAREDDIR";
        public const string Para_SQLSVCSTARTUPTYPE = "SQLSVCSTARTUPTYPE";
        public const string Para_SQLSVCACCOUNT = "SQLSVCACCOUNT";

        public const string Para_SECURITYMODE = "SECURITYMODE";
        public const string Para_SQLSYSADMINACCOUNTS = "SQLSYSADMINACCOUNTS";
        public const string Para_SAPWD = "SAPWD";

        public const string Para_TCPENABLED = "TCPENABLED";
        public const string Para_BROWSERSVCSTARTUPTYPE = "BROWSERSVCSTARTUPTYPE";

        /// <summary>
        /// These two are written without a value, as /qs and /q. The upgrade list uses /q and every
        /// install list uses /qs.
        /// </summary>
        public const string Para_QUIET = "qs";
        public const string Para_QUIET_ONLY = "q";
        public const string Para_ISSVCACCOUNT = "ISSVCACCOUNT";
        public const string Para_FILESTREAMLEVEL = "FILESTREAMLEVEL";

        /// <summary>
        /// Instance name and instance ID used by every list. SQLExprHelper also uses it to find the
        /// service and the registry key.
        /// </summary>
        public const string DefaultInstanceName = "VALRARIA";
        public const string DefaultSAPassword = "<SA_PASSWORD>";

        private string m_Name;
        private string m_Value;
        /// <summary>
        /// When false, ToString writes only /NAME, and any value is dropped.
        /// </summary>
        private bool m_NeedValue;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public bool NeedValue
        {
            get { return m_NeedValue; }
            set { m_NeedValue = value; }
        }

        /// <summary>
        /// Leaves the value null, which ToString renders as an empty quoted value, /NAME="", unless
        /// a caller sets Value first.
        /// </summary>
        public SQLParameter(string name)
        {
            m_Name = name;
            m_Value = null;
            m_NeedValue = true;
        }

        public SQLParameter(string name, string value) : this(name)
        {
            m_Value = value;
            m_NeedValue = true;
        }

        public SQLParameter(string name, bool needValue)
            : this(name)
        {
            m_NeedValue = needValue;
        }

        /// <summary>
        /// Upgrade switches. They carry no FEATURES entry, and ISSVCACCOUNT is left blank for the
        /// caller to fill.
        /// </summary>
        public static List<SQLParameter> GetUpgradeParameters()
        {
            List<SQLParameter> rtn = new List<SQLParameter>();
            rtn.Add(new SQLParameter(Para_ACTION, "Upgrade"));
            rtn.Add(new SQLParameter(Para_INSTANCEID, DefaultInstanceName));
            rtn.Add(new SQLParameter(Para_INSTANCENAME, DefaultInstanceName));
            rtn.Add(new SQLParameter(Para_ISSVCACCOUNT));
            rtn.Add(new SQLParameter(Para_QUIET_ONLY, false));

            return rtn;
        }

        public static List<SQLParameter> GetInstallSSMSParameters()
        {
            List<SQLParameter> rtn = new List<SQLParameter>();
            rtn.Add(new SQLParameter(Para_ACTION, "Install"));
            rtn.Add(new SQLParameter(Para_FEATURES, "SSMS"));
            rtn.Add(new SQLParameter(Para_TCPENABLED, "1"));
            rtn.Add(new SQLParameter(Para_SQLSVCSTARTUPTYPE, "Automatic"));
            rtn.Add(new SQLParameter(Para_BROWSERSVCSTARTUPTYPE, "Automatic"));
            rtn.Add(new SQLParameter(Para_QUIET, false));

            return rtn;
        }

        /// <summary>
        /// Engine-only install. INSTANCEDIR, SQLSYSADMINACCOUNTS, ISSVCACCOUNT and SQLSVCACCOUNT
        /// are left blank for SQLExprHelper to fill, and SECURITYMODE "SQL" goes together with the
        /// SAPWD entry.
        /// </summary>
        public static List<SQLParameter> GetInstallEngineParameters()
        {
            List<SQLParameter> rtn = new List<SQLParameter>();
            rtn.Add(new SQLParameter(Para_ACTION, "Install"));
            rtn.Add(new SQLParameter(Para_FEATURES, "SQLENGINE"));
            rtn.Add(new SQLParameter(Para_INSTANCEID, DefaultInstanceName));
            rtn.Add(new SQLParameter(Para_INSTANCENAME, DefaultInstanceName));

            rtn.Add(new SQLParameter(Para_FILESTREAMLEVEL, "1"));
            rtn.Add(new SQLParameter(Para_INSTANCEDIR));
            rtn.Add(new SQLParameter(Para_SQLSYSADMINACCOUNTS));
            rtn.Add(new SQLParameter(Para_ISSVCACCOUNT));
            rtn.Add(new SQLParameter(Para_SQLSVCACCOUNT));
            rtn.Add(new SQLParameter(Para_SQLSVCSTARTUPTYPE, "Automatic"));
            rtn.Add(new SQLParameter(Para_SECURITYMODE, "SQL"));
            rtn.Add(new SQLParameter(Para_SAPWD, DefaultSAPassword));
            rtn.Add(new SQLParameter(Para_TCPENABLED, "1"));
            rtn.Add(new SQLParameter(Para_BROWSERSVCSTARTUPTYPE, "Automatic"));
            rtn.Add(new SQLParameter(Para_QUIET, false));

            return rtn;
        }

        /// <summary>
        /// Holds the same entries as the engine list but asks for both features in one run. Only
        /// the order differs, and since switches are written in list order, only the order of the
        /// command line changes.
        /// </summary>
        public static List<SQLParameter> GetInstallBothParameters()
        {
            List<SQLParameter> rtn = new List<SQLParameter>();
            rtn.Add(new SQLParameter(Para_ACTION, "Install"));
            rtn.Add(new SQLParameter(Para_FEATURES, "SQLENGINE,SSMS"));
            rtn.Add(new SQLParameter(Para_INSTANCEID, DefaultInstanceName));
            rtn.Add(new SQLParameter(Para_INSTANCENAME, DefaultInstanceName));

            rtn.Add(new SQLParameter(Para_FILESTREAMLEVEL, "1"));
            rtn.Add(new SQLParameter(Para_SQLSYSADMINACCOUNTS));
            rtn.Add(new SQLParameter(Para_ISSVCACCOUNT));
            rtn.Add(new SQLParameter(Para_INSTANCEDIR));
            rtn.Add(new SQLParameter(Para_SQLSVCSTARTUPTYPE, "Automatic"));
            rtn.Add(new SQLParameter(Para_SQLSVCACCOUNT));
            rtn.Add(new SQLParameter(Para_SECURITYMODE, "SQL"));
            rtn.Add(new SQLParameter(Para_SAPWD, DefaultSAPassword));
            rtn.Add(new SQLParameter(Para_TCPENABLED, "1"));
            rtn.Add(new SQLParameter(Para_BROWSERSVCSTARTUPTYPE, "Automatic"));
            rtn.Add(new SQLParameter(Para_QUIET, false));

            return rtn;
        }

        /// <summary>
        /// Writes the value inside double quotes, using the usual Windows argument escaping so that
        /// the value comes through whole.
        /// </summary>
        public override string ToString()
        {
            if (m_NeedValue)
            {
                string value = m_Value;
                if (value != null)
                {
                    // Each quote becomes \" and any backslashes just before it are doubled. For
                    // example a"b becomes a\"b and x\" becomes x\\\".
                    value = Regex.Replace(value, "(\\\\*)\"", "$1$1\\\"");
                    // Trailing backslashes are doubled so that the closing quote is not escaped.
                    // For example C:\dir\ becomes C:\dir\\ and the result is
                    // /INSTANCEDIR="C:\dir\\".
                    value = Regex.Replace(value, "(\\\\+)$", "$1$1");
                }
                return string.Format("/{0}=\"{1}\"", m_Name, value);
            }
            else
            {
                return string.Format("/{0}", m_Name);
            }
        }
    }
}
