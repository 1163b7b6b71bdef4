/*
 * Collects the settings of one appointment dialog request into a read-only object. All parsing
 * happens in the constructor, which reads the page's request and server objects: it decodes the
 * entry key, sets presence flags, chooses the calendar user and maps the "src" code to a call
 * source. The properties only return what the constructor stored. SetCalendarUserID is the one way
 * to change a value afterwards.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Data;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    internal class DialogParameters
    {
        private string m_CurrentEntryKey;
        private string m_ParentKey;
        private string m_ActionType;
        private string m_VarParameter;
        private MaxTabbedAppointmentDialog.AppointmentDialogCallSource m_Source;
        private bool m_IsForActivities;
        private bool m_IsActivityTemplateAppointment;
        private string m_CurrentEmailId;
        private string m_CalendarUserID;


        #region Public Properties
        public string CurrentEntryKey
        {
            get { return m_CurrentEntryKey; }
        }

        public string ParentKey
        {
            get { return m_ParentKey; }
        }

        public string ActionType
        {
            get { return m_ActionType; }
        }

        public string VarParameter
        {
            get { return m_VarParameter; }
        }

        public MaxTabbedAppointmentDialog.AppointmentDialogCallSource Source
        {
            get { return m_Source; }
        }

        public bool IsForActivities
        {
            get { return m_IsForActivities; }
        }

        public bool IsActivityTemplateAppointment
        {
            get { return m_IsActivityTemplateAppointment; }
        }

        public string CurrentEmailId
        {
            get { return m_CurrentEmailId; }
        }

        public string CalendarUserID
        {
            get { return m_CalendarUserID; }
        }

        /// <summary>
        /// Overwrites whatever calendar user the constructor chose, with no check on the new value.
        /// </summary>
        public void SetCalendarUserID(string NewID)
        {
            m_CalendarUserID = NewID;
        }

        #endregion Public Properties

        /// <summary>
        /// A missing value gets the fallback, but a value that is present and empty stays "". For
        /// example, a request with no "s" parameter gives an ActionType of "".
        /// </summary>
        private string EqualTo(object s, string defaultValue)
        {
            if( s != null )
            {
                return s.ToString();
            }

            return defaultValue;
        }

        public DialogParameters(string CurrentUserID, Page page, Valraria.Data.UserAccess userAccess)
        {
            HttpRequest request = page.Request;
            HttpServerUtility server = page.Server;

            // Only the presence of these names is tested, so even an empty value sets the flag.
            // The request indexer also searches form fields, cookies and server variables, not
            // just the query string.
            m_IsForActivities = request["foractivities"] != null;
            m_IsActivityTemplateAppointment = request["aptemplate"] != null;

            // Unlike the values read below, this one goes through the request indexer, so it can
            // also come from a form post. When it is absent it becomes "".
            m_CurrentEmailId = (request["currentEmailId"] != null) ? request["currentEmailId"].ToString() : "";

            m_ActionType = EqualTo( request.QueryString["s"] , "");

            // UrlDecode turns '+' into a space, so spaces are turned back into '+' afterwards,
            // along with the literal text "&plus;". The replaces must stay after the decode or
            // they would be undone.
            m_CurrentEntryKey = server.UrlDecode(EqualTo( request.QueryString["Key"], "" )).Replace("&plus;", "+").Replace(" ", "+");

            // a key that points to an activity template marks the entry as a template appointment
            if (m_CurrentEntryKey != string.Empty && ObjectType.GetObjectType(m_CurrentEntryKey) == ObjectType.ActionPlanAppointment)
            {
                // This only ever sets the flag to true, so a flag already set by "aptemplate" is
                // never cleared here.
                m_IsActivityTemplateAppointment = true;
            }

            m_VarParameter = EqualTo( request.QueryString["sParam"], "" );

            // ParentKey starts as an empty string, not null, and stays empty unless "linkKey"
            // passes the check below.
            m_ParentKey = string.Empty;
            if (!MaxData.IsNullOrIsEmpty(request.QueryString["linkKey"]))
            {
                m_ParentKey = request.QueryString["linkKey"];
            }

            // The calendar user is chosen in order of precedence. An explicit "calendar_user" ID
            // is taken as given. Otherwise a "forUser" key is resolved to an ID through
            // MaxData.GetUserIDByKey. If neither is present, the ID of the current user is used.
            if (!MaxData.IsNullOrIsEmpty(request.QueryString["calendar_user"]))
            {
                m_CalendarUserID = request.QueryString["calendar_user"];
            }
            else if (!MaxData.IsNullOrIsEmpty(request.QueryString["forUser"]))
            {
                m_CalendarUserID = MaxData.GetUserIDByKey(page, userAccess, request.QueryString["forUser"]);
            }
            else
            {
                m_CalendarUserID = CurrentUserID;
            }

            string s = request.QueryString["src"];

            // The default is set before the switch, so a missing "src" or an unknown code leaves
            // the source as CALENDAR.
            m_Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.CALENDAR;

            if( s != null)
            {
                // Upper-casing makes the match ignore case, so "opp" gives OPPORTUNITY. Codes
                // ending in "D" select the matching _DETAIL source.
                switch(s.ToUpper())
                {
                    case "AB" :
                        m_Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.ADDRESSBOOK;
                        break;
                    case "" :
                    case "CAL" :
                        m_Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.CALENDAR;
                        break;
                    case "CSC" :
                        m_Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.CASE;
                        break;
                    case "OPP" :
                        m_Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.OPPORTUNITY;
                        break;
                     case "CAMP" :
                        m_Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.CAMPAIGN;
                        break;

                    case "ABD" :
                        m_Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.ADDRESSBOOK_DETAIL;
                        break;
                    case "CSCD" :
                        m_Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.CASE_DETAIL;
                        break;
                    case "OPPD" :
                        m_Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.OPPORTUNITY_DETAIL;
                        break;
                    case "CAMPD" :
                        m_Source = MaxTabbedAppointmentDialog.AppointmentDialogCallSource.CAMPAIGN_DETAIL;
                        break;
                }
            }

        }
    }
}
