/*
 * Answers a polling request with a single status code: -1 when setup or the alarm read fails, 0
 * when there is nothing to show, 1 when alarms were found and 2 when notifications were found.
 * Initialize loads the login, the data object and two deadlines kept in session across requests.
 * Page_Load compares these deadlines with the current time. It reads notifications once their
 * deadline has passed and reads alarms only after the snooze deadline has passed. It then writes
 * new deadlines and the tables it read back into session.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Valraria.Data;

namespace Valraria.Employee.Dialogs
{
    public partial class CheckAlarms : System.Web.UI.Page
    {
        private AddressBookMaster m_AbMaster;
        private string m_LoginString;
        private DateTime m_SnoozeUntil;
        private DateTime m_CheckNotificationUntil;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // Cleared first so the alarm table is in session only when this request actually read
            // alarms.
            Session.Remove("CurrentAlarms");

            if (!Initialize())
            {
                Response.Write("-1");
                return;
            }

            User user = (User)Session["loggedInUser"];

            if (user.Calendar.IgnoreAllAlarmsAndNotifications.Value == true)
            {
                // The stored deadline is kept, so alarms are checked again once the setting is
                // turned off.
                Session["SnoozeToDateTime"] = m_SnoozeUntil;
                Response.Write("0");
                return;
            }

            // The first request finds this deadline set to the current time, so notifications are
            // checked immediately.
            if (m_CheckNotificationUntil.CompareTo(DateTime.Now) <= 0)
            {
                Valraria.Data.UserAccess ua = m_AbMaster.CreateUserAccess(m_LoginString);
                DataTable notifications = ua.ReadNotifications(user.Key);
                Session.Add("CurrentNotifications", notifications);

                string notificationCheckPeriodStr = System.Configuration.ConfigurationManager.AppSettings["NotificationCheckPeriod_Seconds"];
                // Used only when the conversion throws.
                int notificationCheckPeriod = 300;
                try
                {
                    notificationCheckPeriod = Convert.ToInt32(notificationCheckPeriodStr);
                }
                catch (Exception)
                {

                }

                DateTime now = DateTime.Now;
                // Schedules the next check one period from now, unless that would come before the
                // current deadline, in which case the deadline is moved 10 seconds past itself.
                if (now.AddSeconds(notificationCheckPeriod) < m_CheckNotificationUntil)
                {
                    Session["CheckNotificationToDateTime"] = m_CheckNotificationUntil.AddSeconds(10);
                }
                else
                {
                    Session["CheckNotificationToDateTime"] = DateTime.Now.AddSeconds(notificationCheckPeriod);
                }

                // Notifications take precedence: returning 2 skips the alarm check and leaves the
                // snooze deadline untouched.
                if (notifications != null && notifications.Rows.Count > 0)
                {
                    Response.Write("2");
                    return;
                }
            }


            // While snoozed, 0 is reported without touching the data layer.
            if (m_SnoozeUntil.CompareTo(DateTime.Now) > 0)
            {
                Response.Write("0");
                return;
            }

            string checkPeriodStr = System.Configuration.ConfigurationManager.AppSettings["AlarmCheckPeriod_Seconds"];
            int checkPeriod;
            try
            {
                checkPeriod = Convert.ToInt32(checkPeriodStr);
            }
            catch (Exception)
            {
                checkPeriod = 60;   // Default to every 60 seconds
            }

            // Set before the read, so a failed read (-1) still waits a full period; with 60
            // seconds the next read comes no sooner than 60 seconds later.
            Session["SnoozeToDateTime"] = DateTime.Now.AddSeconds(checkPeriod);

            try
            {
                Valraria.Data.UserAccess ua = m_AbMaster.CreateUserAccess(m_LoginString);
                DataTable alarms = ua.ReadAlarms(user.Key);
                Session["CurrentAlarms"] = alarms;

                if (alarms == null || alarms.Rows.Count == 0)
                {
                    Response.Write("0");
                }
                else
                {
                    Response.Write("1");
                }
            }
            catch (Exception)
            {
                // Any failure in creating the access object or reading alarms lands here, after
                // the snooze deadline was already advanced.
                Response.Write("-1");
            }
        }

        /// <summary>
        /// Returns false on any exception, such as a failed login check or an invalid session cast,
        /// which makes Page_Load answer -1. On the first call it sets the snooze deadline to the
        /// current time plus the initial delay (120 seconds unless the setting converts) and stores
        /// it so later calls reuse it.
        /// </summary>
        private bool Initialize()
        {
            try
            {
                m_LoginString = UserAccess.CheckLogin(this);
                m_AbMaster = (AddressBookMaster)Session["maxAb"];

                if (Session["SnoozeToDateTime"] == null)
                {
                    // First snooze period. This is from after login to the first alarm check
                    string initSnoozePeriodStr = System.Configuration.ConfigurationManager.AppSettings["AlarmIntialDelay_Seconds"];
                    int initSnoozePeriod = 120;
                    try
                    {
                        initSnoozePeriod = Convert.ToInt32(initSnoozePeriodStr);
                    }
                    catch (Exception)
                    { }

                    m_SnoozeUntil = DateTime.Now.AddSeconds(initSnoozePeriod);
                    Session.Add("SnoozeToDateTime", m_SnoozeUntil);
                }
                else
                {
                    m_SnoozeUntil = (DateTime)Session["SnoozeToDateTime"];
                }

                if (Session["CheckNotificationToDateTime"] == null)
                {
                    m_CheckNotificationUntil = DateTime.Now;
                }
                else
                {
                    m_CheckNotificationUntil = (DateTime)Session["CheckNotificationToDateTime"];
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
