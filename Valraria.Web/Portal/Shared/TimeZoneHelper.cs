/*
 * Keeps a logged-in user's chosen time zone and daylight-saving preference, converts dates between
 * the server's local zone and that zone, and mirrors the choice in the ASP.NET session. At login,
 * InitializeTimeZoneHelper builds the helper from stored account data. When the account has no
 * zone, it guesses one from the browser's UTC offset. It then writes the zone id, daylight flag
 * and browser offset into session, and GetLoginUserTimeZoneHelper later rebuilds an equivalent
 * helper from those entries alone. UpdateTimeZoneInfo saves a new choice and refreshes both this
 * instance and the session. The session-backed members read HttpContext.Current, so they need a
 * request with session state enabled.
 */
using System;
using System.Collections.Generic;
using Valraria.Data;
using System.Web;
using System.Xml;

namespace Valraria.Portal.Shared
{
    public class TimeZoneHelper
    {
        #region Constants
        /// <summary>
        /// Session keys for the values this class keeps across requests; renaming one makes entries
        /// already stored in live sessions unreadable.
        /// </summary>
        private const string SN_CurrentUserTimeZoneID = "__CurrentUserTimeZoneID__";
        private const string SN_AutoAdjustDaylightSaving = "__AutoAdjustDaylightSaving__";
        private const string SN_ShowInitialTimeZoneDialog = "__ShowInitialTimeZoneDialog__";
        private const string SN_ClientTimeZoneOffset = "__ClientTimeZoneOffset__";
        private const string SN_HideTimeZoneReminderLine = "__HideTimeZoneReminderLine__";
        #endregion

        #region Member Variables
        /// <summary>
        /// User's zone, possibly a custom copy without daylight rules (see
        /// GetLoginUserTimeZoneHelper); both factories set it, and the conversion methods treat
        /// null as no user zone and return their input unchanged.
        /// </summary>
        private System.TimeZoneInfo m_tzInfo;
        private bool m_AutoAdjustDLS;
        /// <summary>
        /// Browser's UTC offset in minutes; it is compared with GetUtcOffset(...).TotalMinutes, so
        /// it must be positive east of UTC, e.g. 540 for UTC+9.
        /// </summary>
        private int m_CliTmOffset;
        private string m_UserKey;
        #endregion

        #region Properties
        public string LoginUserKey
        {
            get { return m_UserKey; }
        }
        
        public TimeZoneInfo TimeZoneInfo
        {
            get { return m_tzInfo; }
        }

        public bool AutoAdjustDaylightSavingTime
        {
            get { return m_AutoAdjustDLS; }
        }

        public int ClientTimeZoneOffset
        {
            get { return m_CliTmOffset; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The store is updated before the id is resolved; FindSystemTimeZoneById throws
        /// TimeZoneNotFoundException for an id the server does not know, and then the instance and
        /// session keep the old zone. On success the reminder header is hidden for the rest of the
        /// session.
        /// </summary>
        public void UpdateTimeZoneInfo(UserAccess ua, string timezoneId, bool autoAdjustDaylight)
        {
            ua.UpdateUserTimeZoneInfo(m_UserKey, timezoneId, autoAdjustDaylight);
            m_tzInfo = TimeZoneInfo.FindSystemTimeZoneById(timezoneId);
            m_AutoAdjustDLS = autoAdjustDaylight;
            UpdateSession(timezoneId, autoAdjustDaylight);
            HideTimeZoneReminderHeader = true;
        }

        /// <summary>
        /// Input is read as server-local wall time. Example: with the server at UTC+1 and the user
        /// zone at UTC+9, neither in daylight saving, 10:00 becomes 18:00.
        /// </summary>
        public DateTime ConvertServerTimeToUserTime(DateTime dateTime)
        {
            if (m_tzInfo != null)
                return TimeZoneInfo.ConvertTime(dateTime, TimeZoneInfo.Local, m_tzInfo);

            return dateTime;
        }

        /// <summary>
        /// Inverse of ConvertServerTimeToUserTime; a wall time that falls in the user zone's
        /// skipped daylight-saving hour makes ConvertTime throw ArgumentException.
        /// </summary>
        public DateTime ConvertUserTimeToServerTime(DateTime dateTime)
        {
            // Applied whenever a user zone is set, so differing daylight-saving rules are
            // honoured even when the base offsets are equal.
            if (m_tzInfo != null)
                return TimeZoneInfo.ConvertTime(dateTime, m_tzInfo, TimeZoneInfo.Local);

            return dateTime;
        }

        /// <summary>
        /// Compares the stored zone's offset at the current instant, rounded to whole minutes, with
        /// the browser offset captured at login; a UTC+9 zone gives 540, so a browser offset of 540
        /// returns false. Needs m_tzInfo to be set.
        /// </summary>
        public bool IsUserInDifferentTimeZone()
        {
            if (Convert.ToInt32(m_tzInfo.GetUtcOffset(DateTime.Now).TotalMinutes) == m_CliTmOffset)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Gives the server-local instant at which the user's current day began: now moves into the
        /// user zone, is cut to midnight there, then moves back. With the server at UTC-5 and the
        /// user at UTC+9, server 20:00 on day D is 10:00 on D+1 for the user, and that user's
        /// midnight on D+1 is 10:00 on D on the server.
        /// </summary>
        public DateTime GetServerDateTimeForTodayOfLoginUser()
        {
            DateTime now = ConvertServerTimeToUserTime(DateTime.Now);
            DateTime dtToday = new DateTime(now.Year, now.Month, now.Day);
            return ConvertUserTimeToServerTime(dtToday);
        }

        /// <summary>
        /// Returns midnight of the user's current calendar day without shifting back to server
        /// time; the ticks are rewrapped with Kind Unspecified so ConvertTime reads them in the
        /// Local source zone.
        /// </summary>
        public DateTime GetUserLocalToday()
        {
            DateTime tmNow = new DateTime(DateTime.Now.Ticks, DateTimeKind.Unspecified);
            DateTime dt = ConvertServerTimeToUserTime(tmNow);
            return new DateTime(dt.Year, dt.Month, dt.Day);
        }
        #endregion

        #region Static Public Methods
        /// <summary>
        /// Returns null unless the session holds both the user object under userSessionKey and a
        /// zone id, as before InitializeTimeZoneHelper has run. A missing daylight flag reads as
        /// false and a missing client offset as 0, because Convert returns those for null.
        /// </summary>
        public static TimeZoneHelper GetLoginUserTimeZoneHelper(string userSessionKey)
        {
            if (HttpContext.Current.Session[userSessionKey] != null &&
                HttpContext.Current.Session[SN_CurrentUserTimeZoneID] != null)
            {
                TimeZoneHelper tmzHelper = new TimeZoneHelper(((MxObject)(User)HttpContext.Current.Session[userSessionKey]).Key);
                string savedTzId = HttpContext.Current.Session[SN_CurrentUserTimeZoneID].ToString();
                bool autoAdjustDayLight = Convert.ToBoolean(HttpContext.Current.Session[SN_AutoAdjustDaylightSaving]);
                TimeZoneInfo systemTmZInfo = TimeZoneInfo.FindSystemTimeZoneById(savedTzId);
                // When the zone's daylight support matches the user's flag, the system zone is
                // used as is. Otherwise a custom zone is built with the same id, base offset and
                // names but no adjustment rules, so no daylight shift applies. Example: a zone
                // that observes DST, with the flag false, converts at its base offset all year.
                if (systemTmZInfo.SupportsDaylightSavingTime == autoAdjustDayLight)
                    tmzHelper.m_tzInfo = systemTmZInfo;
                else
                {
                    tmzHelper.m_tzInfo = TimeZoneInfo.CreateCustomTimeZone(systemTmZInfo.Id, 
                        systemTmZInfo.BaseUtcOffset, systemTmZInfo.DisplayName,
                        systemTmZInfo.StandardName);
                }
                tmzHelper.m_AutoAdjustDLS = autoAdjustDayLight;
                tmzHelper.m_CliTmOffset = Convert.ToInt32(HttpContext.Current.Session[SN_ClientTimeZoneOffset]);
                return tmzHelper;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The zone is loaded into the ref arguments; autoAdjustDayLight starts true and keeps that
        /// value unless GetUserTimeZoneInfo overwrites it.
        /// </summary>
        public static TimeZoneHelper InitializeTimeZoneHelper(string userKey, UserAccess userAccess,
            int clientBrowserTimeZoneOffset)
        {
            TimeZoneHelper timezoneHelper = new TimeZoneHelper(userKey);
            TimeZoneInfo tmzInfo = null;
            bool autoAdjustDayLight = true;

            userAccess.GetUserTimeZoneInfo(userKey, ref tmzInfo, ref autoAdjustDayLight);
            if (tmzInfo == null)    // accounts migrated from earlier version may not have time zone info
            {
                // With no stored zone, one is guessed from the browser offset and saved with
                // daylight adjustment on, and the first-time dialog is flagged for this session.
                tmzInfo = LookupTimeZoneByClientTimeOffset(clientBrowserTimeZoneOffset);
                autoAdjustDayLight = true;
                userAccess.UpdateUserTimeZoneInfo(userKey, tmzInfo.Id, autoAdjustDayLight);
                TimeZoneHelper.ShowInitialTimezoneDialog = true;
            }
            timezoneHelper.m_tzInfo = tmzInfo;
            timezoneHelper.m_AutoAdjustDLS = autoAdjustDayLight;
            timezoneHelper.m_CliTmOffset = clientBrowserTimeZoneOffset;
            // GetLoginUserTimeZoneHelper reads these session entries on later requests, so the
            // helper can be rebuilt without another store lookup.
            UpdateSession(timezoneHelper.TimeZoneInfo.Id, timezoneHelper.AutoAdjustDaylightSavingTime);
            HttpContext.Current.Session[SN_ClientTimeZoneOffset] = timezoneHelper.ClientTimeZoneOffset;
            return timezoneHelper;
        }

        /// <summary>
        /// Collects each system zone whose current offset in whole minutes equals the browser
        /// offset; 60, for example, can match several UTC+1 zones, and FindBestMatchTimeZoneInfo
        /// breaks the tie. If no zone matches, the server's local zone is used.
        /// </summary>
        public static TimeZoneInfo LookupTimeZoneByClientTimeOffset(int clientTmOffset)
        {
            TimeZoneInfo matchedTmz = null;
            List<TimeZoneInfo> matchedTMZs = new List<TimeZoneInfo>();
            foreach (TimeZoneInfo tmzInfo in TimeZoneInfo.GetSystemTimeZones())
            {
                if (Convert.ToInt32(tmzInfo.GetUtcOffset(DateTime.Now).TotalMinutes) == clientTmOffset)
                    matchedTMZs.Add(tmzInfo);
            }
            if (matchedTMZs.Count == 0) // IE on Vista/Win7 bugus; can overflow into year 2011 (GMT+2-GMT+3)
                matchedTmz = TimeZoneInfo.Local;
            else
                matchedTmz = FindBestMatchTimeZoneInfo(matchedTMZs);
            return matchedTmz;
        }
        #endregion

        #region Session-related methods
        /// <summary>
        /// Writes the two entries GetLoginUserTimeZoneHelper needs to rebuild the zone;
        /// InitializeTimeZoneHelper writes the client offset entry separately.
        /// </summary>
        public static void UpdateSession(string timezoneId, bool autoAdjustDaylight)
        {
            HttpContext.Current.Session[SN_CurrentUserTimeZoneID] = timezoneId;
            HttpContext.Current.Session[SN_AutoAdjustDaylightSaving] = autoAdjustDaylight;
        }

        /// <summary>
        /// Session-backed flag, false when never set; InitializeTimeZoneHelper sets it when it had
        /// to guess the user's zone.
        /// </summary>
        public static bool ShowInitialTimezoneDialog
        {
            get
            {
                if (HttpContext.Current.Session[SN_ShowInitialTimeZoneDialog] != null)
                    return Convert.ToBoolean(HttpContext.Current.Session[SN_ShowInitialTimeZoneDialog]);
                else
                    return false;
            }
            set
            {
                HttpContext.Current.Session[SN_ShowInitialTimeZoneDialog] = value;
            }
        }

        /// <summary>
        /// Session-backed flag, false when never set; UpdateTimeZoneInfo sets it once the user has
        /// saved a zone.
        /// </summary>
        public static bool HideTimeZoneReminderHeader
        {
            get
            {
                if (HttpContext.Current.Session[SN_HideTimeZoneReminderLine] != null)
                    return Convert.ToBoolean(HttpContext.Current.Session[SN_HideTimeZoneReminderLine]);
                else
                    return false;
            }
            set
            {
                HttpContext.Current.Session[SN_HideTimeZoneReminderLine] = value;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Private, so instances come only from the two static factories, which fill the other
        /// fields after this.
        /// </summary>
        private TimeZoneHelper(string loginUserKey)
        {
            m_UserKey = loginUserKey;
        }
        #endregion

        /// <summary>
        /// matchedTMZs must be non-empty, because any path without a listed match returns
        /// matchedTMZs[0]. The path check makes a root application path '/' give
        /// '/Config/TimeZones.xml' without a doubled slash. Priority follows the order of
        /// matchedTMZs, not the order of the Zone entries: the first candidate whose Id is listed
        /// anywhere wins.
        /// </summary>
        public static TimeZoneInfo FindBestMatchTimeZoneInfo(List<TimeZoneInfo> matchedTMZs)
        {
            string relativeFilePath = HttpContext.Current.Request.ApplicationPath;
            if (relativeFilePath.EndsWith("/"))
                relativeFilePath += "Config/TimeZones.xml";
            else
                relativeFilePath += "/Config/TimeZones.xml";
            string timeZonesFilePath = HttpContext.Current.Server.MapPath(relativeFilePath);
            if (System.IO.File.Exists(timeZonesFilePath))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, DTDs or external entities referenced by the file are not
                // fetched while loading.
                doc.XmlResolver = null;
                doc.Load(timeZonesFilePath);
                List<string> top10Zones = new List<string>();
                foreach (XmlElement elm in doc.SelectNodes("/TimeZoneInfos/MostPopularZones/Zone"))
                    { top10Zones.Add(elm.InnerText); }
                foreach (TimeZoneInfo info in matchedTMZs)
                {
                    if (top10Zones.IndexOf(info.Id) >= 0)
                        return info;
                }
                return matchedTMZs[0];
            }
            else
            {
                return matchedTMZs[0];
            }
        }

        /// <summary>
        /// Emits a startup script that sets a page-level JavaScript variable to the zone's base UTC
        /// offset in minutes, which ignores daylight saving; the fixed key per page type means
        /// repeat calls on one page register it once.
        /// </summary>
        public void RegisterTimezoneScriptVariableForLoginUser(System.Web.UI.Page page)
        {
            string tmOffsetVarDeclaration = string.Format("tmOffsetForLoginUser={0};", 
                m_tzInfo.BaseUtcOffset.TotalMinutes);
            page.ClientScript.RegisterStartupScript(page.GetType(),
                "__RegLoginUserTmOffset__", 
                "<script language=\"javascript\">" + tmOffsetVarDeclaration + "</script>");
        }
        /// <summary>
        /// Same base-offset number the script variable receives.
        /// </summary>
        public double GetTimezoneScriptVariableForLoginUser()
        {
            return (double)m_tzInfo.BaseUtcOffset.TotalMinutes;
        }
    }
}
