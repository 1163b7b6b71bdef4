/*
 * Serves a calendar client through plain requests: each request names an operation in query key c
 * and passes its arguments in p as a pipe-delimited list. Page_Load loads the address-book master,
 * login string and user from session, splits the arguments and dispatches to a handler. The
 * handler writes XML or a short token such as Yes, No or SESSIONEXPIRED. State that must outlive a
 * request is kept in session: view mode, viewed date, selected appointment, viewed user,
 * permission and member lists, and translated keys. LoadLists rebuilds the per-request lookup
 * tables before appointments are filtered, read and rendered.
 */
namespace Valraria.Employee.Content.CalendarContent
{
    using System;
    using System.Data;
    using System.Collections;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Xml;
    using Valraria.Data;
    using System.Web.SessionState;
    using Valraria.Employee;
    using Valraria.Employee.Comparers;
    using Valraria.Administrator;

    public class CalendarDataAccess : Page, System.Web.SessionState.IRequiresSessionState
    {

        #region private fields

        /// <summary>
        /// Session keys for the legend member that was last selected through a calendar user
        /// change, and for that member's LegendCheck state before the change. LegendCheck uses them
        /// to restore the member on the next change.
        /// </summary>
        private const string SESS_PREV_CHECK_STATE = "previousLegendCheckState";
        private const string SESS_PREV_CHECK_MEMBER_ID = "previousLegendCheckMemberId";
        private const string TYPE_APPOINTMENT = "APPOINTMENT";
        private const string TYPE_HOTLISTTASK = "TASK";
        private const string TYPE_HOLIDAY = "HOLIDAY";
        private const string TYPE_USER = "USER";
        private const string CurrentViewModeSessionID = "CDA_CurrentViewMode"; // daily, weekly, monthly, or agenda
        private const string CurrentDateSessionID = "CDA_CurrentDate"; // This is date of calendar view.
        private const string CurrentAppointmentKeySessionID = "CDA_CurrentAppointmentKey";
        private const string CurrentCalendarUserIDSessionID = "CDA_CurrentCalendarUser";
        /// <summary>
        /// Written by ShowError, and returned by several XML getters when input is missing or a
        /// lookup fails.
        /// </summary>
        private const string ErrorXml = "<Error/>";
        /// <summary>
        /// Arguments from query key p. The field starts as an empty array, so handlers see length
        /// zero until Page_Load fills it.
        /// </summary>
        private string[] Params = new string[0];
        /// <summary>
        /// Master, LoginString and CurrentUser are loaded from session in Page_Load. Every lazy
        /// accessor below depends on them, so none of them may be used earlier.
        /// </summary>
        private AddressBookMaster Master;
        private string LoginString;
        private User CurrentUser;
        private AbEntryAccess m_abAccess;
        private CSCaseAccess m_cscaseAccess;
        private CampaignAccess m_camAccess;
        private OpportunityAccess m_oppAccess;
        private Valraria.Data.UserAccess m_uAccess;
        private AppointmentAccess m_appAccess;
        private TaskAccess m_taskAccess;
        private OptionAccess m_optAccess;
        private string ParamArrayString; // in string delimited by |
        /// <summary>
        /// Filled by reference through DateRange.CreateRange. Each handler recomputes them, so
        /// their values hold only within the current request.
        /// </summary>
        private System.DateTime StartDate;
        private System.DateTime EndDate;
        private Valraria.Data.UserList listUsers;
        private Valraria.Data.UserAccess userAccess;
        /// <summary>
        /// Each table wraps a single sorted AppMember list under the key Locations or Resources.
        /// SetLocationResourceHashes shares both tables through session.
        /// </summary>
        private System.Collections.Hashtable hashLocations;
        private System.Collections.Hashtable hashResources;
        private StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Options naming the users whose calendars the logged-in user may modify or see. Page_Load
        /// caches the modify list in session under allowModifyUsers; MaxData supplies the see list.
        /// </summary>
        private OptionList usersWhoAllowModifyTheirCalendars;
        private OptionList usersWhoAllowSeeTheirCalendars;

        #endregion // private fields

        #region Protected Properties

        /// <summary>
        /// Typed views of the context's profile and application instance, hiding the base members
        /// of the same name.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each accessor is created on first use from Master and LoginString and then reused for
        /// the rest of the request.
        /// </summary>
        private AbEntryAccess abAccess
        {
            get
            {
                if (m_abAccess == null)
                {
                    m_abAccess = Master.CreateAbEntryAccess(LoginString);
                }
                return m_abAccess;
            }
        }

        private CSCaseAccess cscaseAccess
        {
            get
            {
                if (m_cscaseAccess == null)
                {
                    m_cscaseAccess = Master.CreateCSCaseAccess(LoginString);
                }
                return m_cscaseAccess;
            }
        }

        private CampaignAccess camAccess
        {
            get
            {
                if (m_camAccess == null)
                {
                    m_camAccess = Master.CreateCampaignAccess(LoginString);
                }
                return m_camAccess;
            }
        }

        private OpportunityAccess oppAccess
        {
            get
            {
                if (m_oppAccess == null)
                {
                    m_oppAccess = Master.CreateOpportunityAccess(LoginString);
                }
                return m_oppAccess;
            }
        }

        private Valraria.Data.UserAccess uAccess
        {
            get
            {
                if (m_uAccess == null)
                {
                    m_uAccess = Master.CreateUserAccess(LoginString);
                }
                return m_uAccess;
            }
        }

        private AppointmentAccess appAccess
        {
            get
            {
                if (m_appAccess == null)
                {
                    m_appAccess = Master.CreateAppointmentAccess(LoginString);
                }
                return m_appAccess;
            }
        }

        private TaskAccess taskAccess
        {
            get
            {
                if (m_taskAccess == null)
                {
                    m_taskAccess = Master.CreateTaskAccess(LoginString);
                }
                return m_taskAccess;
            }
        }

        private OptionAccess optAccess
        {
            get
            {
                if (m_optAccess == null)
                {
                    m_optAccess = Master.CreateOptionAccess(LoginString);
                    // The new accessor reuses the session's sorted user cache, and the possibly
                    // rebuilt cache is written back, so later accessors and requests share it.
                    m_optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                    Session["__optionAccessUserCache"] = m_optAccess.GetSortedUserList();
                }
                return m_optAccess;
            }
        }

        /// <summary>
        /// On first read it falls back to the default view from GetUserDefaultCalendarView.
        /// Session.Add overwrites an existing entry, so the setter also replaces the old value.
        /// </summary>
        private string CurrentViewMode
        {
            get
            {
                if (null == Session[CurrentViewModeSessionID])
                {
                    Session.Add(CurrentViewModeSessionID, GetUserDefaultCalendarView()); // default view mode or user chosen default view
                }

                return (String)Session[CurrentViewModeSessionID];
            }
            set
            {
                Session.Add(CurrentViewModeSessionID, value); // daily, etc.
            }
        }

        /// <summary>
        /// Text form of the viewed date and time. On first use it is set from
        /// MaxData.Date2StringNextHour for the user's interval minutes. Reads return the
        /// zero-padded text from ParsedDateTime. Writes go through DateTime.Parse, so the value
        /// must parse in the current culture.
        /// </summary>
        private string CurrentDate
        {
            get
            {
                if (Session[CurrentDateSessionID] == null)
                {
                    Session[CurrentDateSessionID] = System.DateTime.Parse(MaxData.Date2StringNextHour(CurrentUser.Calendar.IntervalMinutes.Value));
                }
                System.DateTime dt = (System.DateTime)Session[CurrentDateSessionID];
                return ParsedDateTime(dt);
            }
            set
            {
                System.DateTime dt = System.DateTime.Parse(value);
                Session[CurrentDateSessionID] = dt;
            }
        }

        /// <summary>
        /// Reads the same session value as CurrentDate, but as a DateTime; it initializes through
        /// the CurrentDate setter so both views stay in sync.
        /// </summary>
        private System.DateTime CurrentDateTime
        {
            get
            {
                if (Session[CurrentDateSessionID] == null)
                {
                    CurrentDate = MaxData.Date2StringNextHour(CurrentUser.Calendar.IntervalMinutes.Value);
                }
                return (System.DateTime)Session[CurrentDateSessionID];
            }
            set
            {
                Session[CurrentDateSessionID] = value;
            }
        }

        /// <summary>
        /// Empty until a client sets it through CALENDARCONFIGSET. The getters for the current
        /// appointment treat empty as no appointment selected.
        /// </summary>
        private string CurrentAppointmentKey
        {
            get
            {
                if (Session[CurrentAppointmentKeySessionID] == null)
                {
                    CurrentAppointmentKey = "";
                }
                return Session[CurrentAppointmentKeySessionID] as string;
            }
            set
            {
                Session[CurrentAppointmentKeySessionID] = value;
            }
        }

        /// <summary>
        /// Resolved through MaxData on every read; nothing is cached here.
        /// </summary>
        private string CurrentCalendarUserKey
        {
            get
            {
                return MaxData.GetUserKeyByID(this, uAccess, CurrentCalendarUserID);
            }
        }

        /// <summary>
        /// Defaults to the logged-in user's ID, so the calendar shows that user's appointments
        /// until CALENDARUSERCHANGE switches it.
        /// </summary>
        private string CurrentCalendarUserID
        {
            get
            {
                if (Session[CurrentCalendarUserIDSessionID] == null)
                {
                    Session.Add(CurrentCalendarUserIDSessionID, CurrentUser.UserId.Value);
                }
                return Session[CurrentCalendarUserIDSessionID] as string;
            }
            set
            {
                Session.Add(CurrentCalendarUserIDSessionID, value);
            }
        }

        #endregion // Properties

        #region helper functions
        private XmlElement xmlElem(XmlDocument doc, string name, string sValue)
        {
            XmlElement elem = doc.CreateElement(name);
            elem.InnerText = sValue;
            return elem;
        }

        /// <summary>
        /// Every field is zero-padded regardless of culture; for example hour 9, minute 4, second 0
        /// gives 09:04:00 in the time part.
        /// </summary>
        private string ParsedDateTime(System.DateTime dt)
        {
            return String.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
        }

        private string ParsedDate(System.DateTime dt)
        {
            return String.Format("{0:0000}-{1:00}-{2:00}", dt.Year, dt.Month, dt.Day);
        }

        private void ShowError()
        {
            OutputXml(ErrorXml);
        }

        /// <summary>
        /// ClearContent drops everything buffered since the last flush, so each call replaces
        /// earlier unflushed output. Flush then sends the text at once.
        /// </summary>
        private void Output(string sOutput)
        {
            Response.ClearContent();
            Response.Write(sOutput);
            Response.Flush();
        }

        private void OutputXml(string sOutput)
        {
            Output(sOutput);
        }

        #endregion // helper functions

        #region Load

        /// <summary>
        /// The resource manager is read before Page_Load so that handlers can look up strings.
        /// InitializeComponent attaches Page_Load to the Load event.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);

        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            TracePoint("Beginning", false);
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // Without an address-book master in session the client receives SESSIONEXPIRED and no
            // handler runs.
            if (Session["maxAb"] == null)
            {
                Output("SESSIONEXPIRED");
                return;
            }
            Master = (AddressBookMaster)Session["maxAb"];
            LoginString = Session["loginString"] as string;
            CurrentUser = (User)Session["loggedInUser"];
            userAccess = Master.CreateUserAccess(LoginString);
            string sFunction = Request.QueryString["c"];
            ParamArrayString = Request.QueryString["p"];
            // For example p=DATE|NOW splits into DATE and NOW. An empty p gives one empty element,
            // so Params.Length is at least 1 after the split.
            Params = ParamArrayString.Split('|');

            // The modify-permission option list is read once per session and then reused. The
            // see-permission list is resolved through MaxData on every request.
            if (Session["allowModifyUsers"] == null)
            {
                usersWhoAllowModifyTheirCalendars = optAccess.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(true);
                Session["allowModifyUsers"] = usersWhoAllowModifyTheirCalendars;
            }
            else
            {
                usersWhoAllowModifyTheirCalendars = (OptionList)Session["allowModifyUsers"];
            }

            usersWhoAllowSeeTheirCalendars = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, false, optAccess);

            TracePoint("Before switch done");
            Response.Clear();
            // Operation names are compared without regard to case; an unknown name is answered
            // with the error XML.
            switch (sFunction.ToUpperInvariant())
            {
                case "CALENDARCONFIG":
                    Config();
                    break;
                case "CALENDARDATA":
                    CalendarData();
                    break;
                case "CALENDARCONFIGGET":
                    ConfigGet();
                    break;
                case "CALENDARCONFIGSET":
                    ConfigSet();
                    break;
                case "CALENDARRESCHEDULE":
                    CalendarReschedule();
                    break;
                case "CALENDARUSERCHANGE":
                    CalendarUserChange();
                    break;
                case "CALENDARGOTO":
                    CalendarGoto();
                    break;
                case "CALENDARNEW":
                    CalendarNew();
                    break;
                case "CALENDARDELETE":
                    CalendarDelete();
                    break;
                case "CALENDAROPEN":
                    CalendarOpen();
                    break;
                case "CALENDARCOMPLETE":
                    CalendarComplete();
                    break;
                case "CALENDARLEGENDCHANGE":
                    CalendarLegendChange();
                    break;
                case "CALENDARFULLACCESS":
                    CalendarFullAccess();
                    break;
                default:
                    ShowError(); // unknown method, error
                    break;
            } // switch
        } // Page_Load

        #endregion // Load

        #region Config

        /// <summary>
        /// Answers one read-only query per request. Params[0] names the value, and the reply is
        /// bare text or an XML fragment.
        /// </summary>
        private void ConfigGet()
        {
            if (Params.Length < 1)
            {
                ShowError();
                return;
            }
            string sParameter = Params[0];
            switch (sParameter.ToUpperInvariant())
            {
                case "DATE":
                    Output(CurrentDate);
                    break;
                case "VIEWMODE":
                    Output(CurrentViewMode);
                    break;
                case "CURRENTUSERID":
                    Output(CurrentUser.UserId.Value);
                    break;
                case "CURRENTCALENDARUSERID":
                    Output(CurrentCalendarUserID);
                    break;
                case "CURRENTCALENDARUSERDISPLAYNAME":
                    Output(MaxData.GetUserDisplayNameByID(this, uAccess, CurrentCalendarUserID));
                    break;
                case "CURRENTAPPTKEY":
                    Output(CurrentAppointmentKey);
                    break;
                case "CURRENTAPPTDATA":
                    Output(GetCurrentAppointmentDataXML());
                    break;
                case "CANDELETECURRENTAPPOINTMENT":
                    Output(GetCanDeleteAppointmentXML());
                    break;
                case "CURRENTAPPTDELETEDATA":
                    Output(GetCurrentAppointmentDeleteDataXML());
                    break;
                // Both range cases recompute StartDate and EndDate from the view mode and the week
                // start, then print only one end as yyyy-MM-dd.
                case "DATERANGESTART":
                    DateRange _dateRange = new DateRange(CurrentViewMode, (CurrentUser.Calendar.StartOfWeekDay.Value + 1).ToString());
                    _dateRange.CreateRange(CurrentDate, ref StartDate, ref EndDate);
                    Output(ParsedDate(StartDate));
                    break;
                case "DATERANGEEND":
                    _dateRange = new DateRange(CurrentViewMode, (CurrentUser.Calendar.StartOfWeekDay.Value + 1).ToString());
                    _dateRange.CreateRange(CurrentDate, ref StartDate, ref EndDate);
                    Output(ParsedDate(EndDate));
                    break;
                // Agenda view always reports 2. Other views report StartOfWeekDay plus one, the
                // same value that Config sends as First_Day_Of_View.
                case "1STDAYOFVIEW":
                    {
                        if (CurrentViewMode != "agenda")
                        {
                            Output((CurrentUser.Calendar.StartOfWeekDay.Value + 1).ToString());
                        }
                        else
                        {
                            Output("2");
                        }
                    }
                    break;
                case "LOCALSTRINGS":
                    Output(GetLocalStringsXml());
                    break;
                default:
                    ShowError(); // unknown method, error
                    break;
            } // switch
        } // ConfigGet

        /// <summary>
        /// Params[0] names the setting and Params[1] holds its value. Unknown settings are ignored,
        /// and no reply is written in any case.
        /// </summary>
        private void ConfigSet()
        {
            if (Params.Length < 2)
            {
                ShowError();
                return;
            }
            string sParameter = Params[0];
            string sValue = Params[1];
            switch (sParameter.ToUpperInvariant())
            {
                case "DATE":
                    if (sValue == "NOW")
                    {
                        // Removing the entry makes the next CurrentDate read recompute it from the
                        // next-hour default.
                        Session.Remove(CurrentDateSessionID);
                    }
                    else
                    {
                        CurrentDate = sValue;
                    }
                    break;
                case "VIEWMODE":
                    CurrentViewMode = sValue;
                    break;
                case "CURRENTAPPTKEY":
                    CurrentAppointmentKey = sValue;
                    break;
                default:
                    break;
            } // switch
        } // ConfigSet

        /// <summary>
        /// Params[0] selects what to render. USER returns the legend members (users, locations,
        /// resources) together with the timing text; the other types hand off to their builders. An
        /// unknown type writes nothing.
        /// </summary>
        private void CalendarData()
        {
            if (Params.Length < 1)
            {
                ShowError();
                return;
            }
            string sType = Params[0];
            switch (sType.ToUpperInvariant())
            {
                case TYPE_USER:
                    {
                        XmlDocument doc = new XmlDocument();
                        XmlElement userInfo = doc.CreateElement("UserInfo");
                        // Must run before hashLocations and hashResources are read, because it
                        // fills them from session or the database.
                        SetLocationResourceHashes();
                        TracePoint("SetLocationResourceHashes done.");
                        // GetCalendarAppMemberReadList caches the member list in session, so only
                        // the first call reads the database.
                        userInfo.AppendChild(BuildULRElement(doc, GetCalendarAppMemberReadList(), "User"));
                        TracePoint("AppMemberList built.");
                        userInfo.AppendChild(BuildULRElement(doc, (AppMemberList)hashLocations["Locations"], "Location"));
                        TracePoint("LocationsList built.");
                        userInfo.AppendChild(BuildULRElement(doc, (AppMemberList)hashResources["Resources"], "Resource"));
                        TracePoint("ResourcesList built.");
                        XmlElement _traceinfo = doc.CreateElement("TraceInfo");
                        _traceinfo.AppendChild(MyXmlElement(doc, "Message", "\n" + TraceMessage + TraceTotalMessage));
                        userInfo.AppendChild(_traceinfo);
                        doc.AppendChild(userInfo);
                        OutputXml(doc.InnerXml);
                    }
                    break;
                case TYPE_HOLIDAY:
                    OutputHolidays();
                    break;
                case TYPE_APPOINTMENT:
                    PrepareAppts_XML();
                    break;
                case TYPE_HOTLISTTASK:
                    PrepareTasks_XML();
                    break;
                default:
                    break;
            } // switch
        } // CalendarData

        /// <summary>
        /// Builds the client settings from the current user's calendar preferences. Agenda view
        /// forces First_Day_Of_View to 2 and Show_Non_Work_Days to Yes, whatever the preferences
        /// say.
        /// </summary>
        private void Config()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement configElem = doc.CreateElement("CalendarConfig");
            configElem.AppendChild(xmlElem(doc, "Hotlist", "Yes"));
            configElem.AppendChild(xmlElem(doc, "Legend", "Yes"));
            configElem.AppendChild(xmlElem(doc, "Grid", "Yes"));

            XmlElement workElem = doc.CreateElement("Working_Hours");
            workElem.AppendChild(xmlElem(doc, "Start", GetHourMinuteString(CurrentUser.Calendar.WorkingHoursFrom.Value)));
            workElem.AppendChild(xmlElem(doc, "End", GetHourMinuteString(CurrentUser.Calendar.WorkingHoursTo.Value)));
            configElem.AppendChild(workElem);

            XmlElement tooltipElem = doc.CreateElement("Tooltip");
            tooltipElem.AppendChild(xmlElem(doc, "Delay", "2000"));
            configElem.AppendChild(tooltipElem);

            configElem.AppendChild(xmlElem(doc, "Time_Interval", CurrentUser.Calendar.IntervalMinutes.Value.ToString()));
            configElem.AppendChild(xmlElem(doc, "First_Day_Of_View", (CurrentViewMode == "agenda" ? "2" : (CurrentUser.Calendar.StartOfWeekDay.Value + 1).ToString())));
            configElem.AppendChild(xmlElem(doc, "Date_Format", CurrentUser.Calendar.UseShortDateFormat.Value ? "1" : "0"));

            XmlElement workDaysElem = doc.CreateElement("Work_Days");
            workDaysElem.AppendChild(xmlElem(doc, "Show_Non_Work_Days", (CurrentUser.Calendar.ShowNonWorkDays.Value || CurrentViewMode == "agenda" ? "Yes" : "No")));
            workDaysElem.AppendChild(xmlElem(doc, "Sunday", (CurrentUser.Calendar.WorkSunday.Value ? "Yes" : "No")));
            workDaysElem.AppendChild(xmlElem(doc, "Monday", (CurrentUser.Calendar.WorkMonday.Value ? "Yes" : "No")));
            workDaysElem.AppendChild(xmlElem(doc, "Tuesday", (CurrentUser.Calendar.WorkTuesday.Value ? "Yes" : "No")));
            workDaysElem.AppendChild(xmlElem(doc, "Wednesday", (CurrentUser.Calendar.WorkWednesday.Value ? "Yes" : "No")));
            workDaysElem.AppendChild(xmlElem(doc, "Thursday", (CurrentUser.Calendar.WorkThursday.Value ? "Yes" : "No")));
            workDaysElem.AppendChild(xmlElem(doc, "Friday", (CurrentUser.Calendar.WorkFriday.Value ? "Yes" : "No")));
            workDaysElem.AppendChild(xmlElem(doc, "Saturday", (CurrentUser.Calendar.WorkSaturday.Value ? "Yes" : "No")));
            // Counts the enabled weekdays; for example, Monday to Friday enabled gives Work_Days
            // 5.
            int iWorkDaysCount = 0;
            if (CurrentUser.Calendar.WorkSunday.Value)
            {
                iWorkDaysCount++;
            }
            if (CurrentUser.Calendar.WorkMonday.Value)
            {
                iWorkDaysCount++;
            }
            if (CurrentUser.Calendar.WorkTuesday.Value)
            {
                iWorkDaysCount++;
            }
            if (CurrentUser.Calendar.WorkWednesday.Value)
            {
                iWorkDaysCount++;
            }
            if (CurrentUser.Calendar.WorkThursday.Value)
            {
                iWorkDaysCount++;
            }
            if (CurrentUser.Calendar.WorkFriday.Value)
            {
                iWorkDaysCount++;
            }
            if (CurrentUser.Calendar.WorkSaturday.Value)
            {
                iWorkDaysCount++;
            }
            workDaysElem.AppendChild(xmlElem(doc, "Work_Days", iWorkDaysCount.ToString()));
            configElem.AppendChild(workDaysElem);

            // Holidays are shown only when IgnoreHolidays is exactly 0.
            configElem.AppendChild(xmlElem(doc, "Show_Holidays", (CurrentUser.Calendar.IgnoreHolidays.Value == 0 ? "Yes" : "No")));
            // ScrollBar sizes
            configElem.AppendChild(xmlElem(doc, "V_ScrollBar", "16"));
            configElem.AppendChild(xmlElem(doc, "H_ScrollBar", "16"));

            OutputXml(configElem.OuterXml);
        }

        /// <summary>
        /// Turns a half-hour slot index into a time. p=1 gives 00:30. p=17 gives 8:30, because 8.5
        /// differs from 8. p=18 gives 9:00. From p=2 onward the hour has no leading zero.
        /// </summary>
        private string GetHourMinuteString(int p)
        {
            if (p == 0)
            {
                return "00:00";
            }
            else if (p == 1)
            {
                return "00:30";
            }

            float f = p / 2F;
            int i = p / 2;
            if (f != i)
            {
                return (p / 2) + ":30";
            }

            return (p / 2) + ":00";
        }

        #endregion // Config

        #region Hot List

        /// <summary>
        /// Builds the plural container element (Users, Locations or Resources) for the legend. The
        /// first loop checks whether the logged-in user appears with an empty ColorRef. Only in
        /// that case is a synthetic current-user entry prepended, and the user's own member element
        /// still follows in the second loop. If the user is absent or has a color, no extra entry
        /// is added.
        /// </summary>
        private XmlElement BuildULRElement(XmlDocument doc, AppMemberList amList, string elemName)
        {
            XmlElement result = doc.CreateElement(elemName + "s");
            bool bLoggedInUserLegendCheckIsTrue = true;

            foreach (AppMember _appMem in amList)
            {
                if (_appMem.Id == CurrentUser.UserId.Value)
                {
                    bLoggedInUserLegendCheckIsTrue = true;
                    if (_appMem.ColorRef != "")
                    {
                        break;
                    }
                    else
                    {
                        bLoggedInUserLegendCheckIsTrue = false;
                        break;
                    }
                }
            }
            if (!bLoggedInUserLegendCheckIsTrue)
            {
                result.AppendChild(BuildCurrentUserLegendElement(doc, elemName));
            }
            foreach (AppMember _appMem in amList)
            {
                result.AppendChild(BuildLegendElement(doc, elemName, _appMem));
            }
            return result;
        }

        /// <summary>
        /// InnerText escapes markup by itself, so after this pre-replacement a &lt; in the value is
        /// serialized as &amp;amp;lt;. After XML parsing it reaches the client as the literal text
        /// &amp;lt;.
        /// </summary>
        private XmlElement MyXmlElement(XmlDocument document, string name, string valueStr)
        {
            XmlElement newElement = document.CreateElement(name);
            newElement.InnerText = valueStr.Replace("<", "&lt;").Replace(">", "&gt;");
            return newElement;
        }

        /// <summary>
        /// Used for free-form location or resource entries stored as strings; all of them share the
        /// fixed ID L@FREEFORM.
        /// </summary>
        private XmlElement BuildLegendElement(XmlDocument doc, string ElementName, string ElementValue)
        {
            XmlElement elem = doc.CreateElement(ElementName);
            elem.SetAttribute("ID", "L@FREEFORM");
            elem.AppendChild(MyXmlElement(doc, "Name", ElementValue));
            return elem;
        }

        /// <summary>
        /// Emits a member with ID, Name and Key. A member that has a color, or is the logged-in
        /// user or the viewed calendar user, also gets display and color data. Any other member
        /// gets only its check state, with Legend_Display No.
        /// </summary>
        private XmlElement BuildLegendElement(XmlDocument doc, string ElementName, AppMember appMember)
        {
            XmlElement elem = doc.CreateElement(ElementName);
            elem.SetAttribute("ID", appMember.Id.ToString());
            elem.AppendChild(MyXmlElement(doc, "Name", appMember.DisplayName.ToString()));
            elem.AppendChild(MyXmlElement(doc, "Key", appMember.Key.ToString()));
            if (appMember.ColorRef.ToString().CompareTo("") != 0 || CurrentUser.UserId.Value == appMember.Id.ToString() || CurrentCalendarUserID == appMember.Id.ToString())
            {
                string colorRef;
                // A viewed calendar user without a stored color is hidden and unchecked, but still
                // gets a fixed fallback color so its images can be generated.
                if (CurrentCalendarUserID == appMember.Id.ToString() && appMember.ColorRef.ToString().CompareTo("") == 0)
                {
                    elem.AppendChild(MyXmlElement(doc, "Legend_Display", "No"));
                    elem.AppendChild(MyXmlElement(doc, "Legend_Check", "No"));
                    colorRef = "FF0000";
                }
                else
                {
                    elem.AppendChild(MyXmlElement(doc, "Legend_Display", "Yes"));
                    colorRef = appMember.ColorRef;
                    // Short colors are left-padded to six hex digits; for example A1B2 becomes
                    // 00A1B2, and a logged-in user with an empty color becomes 000000.
                    colorRef = colorRef.PadLeft(6, '0');
                    elem.AppendChild(MyXmlElement(doc, "Legend_Check", (appMember.LegendCheck.ToString() == "1") ? "Yes" : "No"));
                }
                // BGR to RGB
                colorRef = colorRef.Substring(4, 2) + colorRef.Substring(2, 2) + colorRef.Substring(0, 2);
                // The swap above reverses the three digit pairs, so 00A1B2 becomes B2A100; the
                // result is sent with a leading #.
                elem.AppendChild(MyXmlElement(doc, "Legend_Color", "#" + colorRef));

                // Writes GIF files for this color into the application's Temp folder, named by a
                // prefix and the color, and regenerates them on every call. Because the checks
                // compare exact types, subclasses of AppMember other than User get no images.
                Valraria.Web.ImageConvertor ic = new Valraria.Web.ImageConvertor();
                if (appMember.GetType() == typeof(AppMember))
                {
                    ic.Convert(Request.PhysicalApplicationPath + @"Content\Calendar\html\images\resourceMask.gif", "FFFFFF", colorRef, Request.PhysicalApplicationPath + @"Temp\R" + colorRef + ".gif");
                    ic.Convert(Request.PhysicalApplicationPath + @"Content\Calendar\html\images\resourceMask2.gif", "000000", colorRef, Request.PhysicalApplicationPath + @"Temp\R" + colorRef + "_2.gif");

                    ic.Convert(Request.PhysicalApplicationPath + @"Content\Calendar\html\images\locationMask.gif", "FFFFFF", colorRef, Request.PhysicalApplicationPath + @"Temp\L" + colorRef + ".gif");
                    ic.Convert(Request.PhysicalApplicationPath + @"Content\Calendar\html\images\locationMask2.gif", "000000", colorRef, Request.PhysicalApplicationPath + @"Temp\L" + colorRef + "_2.gif");
                }
                else if (appMember.GetType() == typeof(User))
                {
                    ic.Convert(12, 13, colorRef, Request.PhysicalApplicationPath + @"Temp\U" + colorRef + ".gif");
                }
            }
            else
            {
                elem.AppendChild(MyXmlElement(doc, "Legend_Check", (appMember.LegendCheck.ToString() == "1") ? "Yes" : "No"));
                elem.AppendChild(MyXmlElement(doc, "Legend_Display", "No"));
            }
            return elem;
        }

        /// <summary>
        /// Synthetic entry for the logged-in user, always displayed and checked with a fixed color.
        /// It is used when the user's stored color is empty.
        /// </summary>
        private XmlElement BuildCurrentUserLegendElement(XmlDocument doc, string ElementName)
        {
            XmlElement elem = doc.CreateElement(ElementName);
            elem.SetAttribute("ID", CurrentUser.UserId.Value);
            elem.AppendChild(MyXmlElement(doc, "Name", CurrentUser.DisplayName));
            elem.AppendChild(MyXmlElement(doc, "Key", CurrentUser.Key));
            elem.AppendChild(MyXmlElement(doc, "Legend_Display", "Yes"));
            elem.AppendChild(MyXmlElement(doc, "Legend_Check", "Yes"));
            elem.AppendChild(MyXmlElement(doc, "Legend_Color", "#0000FF"));
            return elem;
        }

        /// <summary>
        /// Writes the stored holidays and the non-working days in the current view's date range,
        /// each as a Holiday element with a DATE attribute.
        /// </summary>
        private void OutputHolidays()
        {
            DateRange _dateRange = new DateRange(CurrentViewMode, (CurrentUser.Calendar.StartOfWeekDay.Value + 1).ToString());
            _dateRange.CreateRange(System.DateTime.Parse(CurrentDate), ref StartDate, ref EndDate);
            XmlDocument doc = new XmlDocument();
            XmlElement holidaysElem = doc.CreateElement("Holidays");
            // Stored holidays are skipped entirely when the user ignores holidays; the non-working
            // weekdays below are added either way.
            if (CurrentUser.Calendar.IgnoreHolidays.Value == 0)
            {
                Valraria.Data.OptionList holidays = appAccess.GetHolidays(
                    Valraria.Employee.MaxData.ParseDateTimeToMxDate(StartDate),
                    Valraria.Employee.MaxData.ParseDateTimeToMxDate(EndDate));
                int i = 0;
                foreach (Valraria.Data.Option _option in holidays)
                {
                    System.DateTime dt = System.DateTime.Parse(_option.FieldValue);
                    // A stored year of 9999 is replaced by the range's start year when that date
                    // falls inside the range, otherwise by the end year. A range that spans a year
                    // boundary therefore still catches the holiday.
                    if (dt.Year == 9999)
                    {
                        if (DateInRange(new System.DateTime(StartDate.Year, dt.Month, dt.Day), StartDate, EndDate))
                        {
                            dt = new System.DateTime(StartDate.Year, dt.Month, dt.Day);
                        }
                        else
                        {
                            dt = new System.DateTime(EndDate.Year, dt.Month, dt.Day);
                        }
                    }
                    if (DateInRange(dt, StartDate, EndDate))
                    {
                        XmlElement holiday = doc.CreateElement("Holiday");
                        holiday.SetAttribute("DATE", dt.ToString("yyyy-MM-dd"));
                        holiday.AppendChild(MyXmlElement(doc, "Text", _option.DisplayValue));
                        holidaysElem.AppendChild(holiday);
                    }
                    i++;
                }
                Trace.Write("holidays appended...");
            }
            // Counts days across at most one year boundary. For example, end day-of-year 5 and
            // start day-of-year 360 in a 365-day year give 5 + (365 - 360) = 10, then +2 = 12. The
            // loop from -1 to 12 then checks 14 dates, starting one day before StartDate.
            int days = 0;
            if (EndDate.Year == StartDate.Year)
            {
                days = EndDate.DayOfYear - StartDate.DayOfYear;
            }
            else
            {
                days = EndDate.DayOfYear + (new System.DateTime(StartDate.Year, 12, 31).DayOfYear - StartDate.DayOfYear);
            }
            days += 2;
            // Weekly non-working days come from the viewed calendar user's settings, not from the
            // logged-in user's.
            Valraria.Data.UserList ul = uAccess.ReadListLight(Valraria.Employee.Search.EQ("UserID", CurrentCalendarUserID));
            foreach (User u in ul)
            {
                for (int i = -1; i <= days; i++)
                {
                    System.DateTime curDate = StartDate.AddDays(i);
                    // Every date that falls on a day the user does not work is reported as a
                    // Holiday without text. A date can appear twice if it is also a stored
                    // holiday.
                    if ((!u.Calendar.WorkSunday.Value && curDate.DayOfWeek == DayOfWeek.Sunday)
                        || (!u.Calendar.WorkMonday.Value && curDate.DayOfWeek == DayOfWeek.Monday)
                        || (!u.Calendar.WorkTuesday.Value && curDate.DayOfWeek == DayOfWeek.Tuesday)
                        || (!u.Calendar.WorkWednesday.Value && curDate.DayOfWeek == DayOfWeek.Wednesday)
                        || (!u.Calendar.WorkThursday.Value && curDate.DayOfWeek == DayOfWeek.Thursday)
                        || (!u.Calendar.WorkFriday.Value && curDate.DayOfWeek == DayOfWeek.Friday)
                        || (!u.Calendar.WorkSaturday.Value && curDate.DayOfWeek == DayOfWeek.Saturday))
                    {
                        XmlElement holidayElem = doc.CreateElement("Holiday");
                        holidayElem.SetAttribute("DATE", curDate.ToString("yyyy-MM-dd"));
                        holidaysElem.AppendChild(holidayElem);
                    }
                }
            }
            OutputXml(holidaysElem.OuterXml);
        }

        /// <summary>
        /// Inclusive at both ends; it compares full DateTime values, time of day included.
        /// </summary>
        private bool DateInRange(System.DateTime dt, System.DateTime start, System.DateTime end)
        {
            if ((dt.CompareTo(start) >= 0) && (dt.CompareTo(end) <= 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the stored default view number: 3 gives agenda, 2 weekly, 0 monthly. Any other
        /// value, 1 included, and a null setting give daily.
        /// </summary>
        public string GetUserDefaultCalendarView()
        {
            if (CurrentUser.Calendar.DefaultCalendarView != null)
            {
                switch (CurrentUser.Calendar.DefaultCalendarView.Value)
                {
                    case 3:
                        return "agenda";
                    case 2:
                        return "weekly";
                    case 0:
                        return "monthly";
                    default:
                        return "daily";
                }
            }
            else
            {
                return "daily";
            }
        }

        #endregion // Hot List

        #region Calendar Data

        /// <summary>
        /// Per-request lookup state built by LoadLists. modListHash holds the user IDs the
        /// logged-in user may modify, readListHash the readable member IDs, and ownersHash maps
        /// member ID to key. oReadableUserList and legendHash hold the selected legend members by
        /// ID and by key.
        /// </summary>
        Valraria.Data.UserList modList;
        AppMemberList readList;
        Valraria.Data.AppMemberList calAppMemberList;
        ArrayList ulrList = new ArrayList();
        Hashtable modListHash = new Hashtable();
        Hashtable readListHash = new Hashtable();
        Hashtable ownersHash = new Hashtable();
        ArrayList oReadableUserList = new ArrayList();
        Hashtable legendHash = new Hashtable();

        /// <summary>
        /// Combines users, locations and resources into ulrList and rebuilds the legend selection
        /// on every call. The modify and read hashes are filled only while they are empty, so
        /// repeated calls within one request reuse them.
        /// </summary>
        private void LoadLists()
        {
            SetLocationResourceHashes();
            ulrList.Clear();
            calAppMemberList = GetCalendarAppMemberReadList();
            ulrList.AddRange(calAppMemberList);
            ulrList.AddRange((AppMemberList)hashLocations["Locations"]);
            ulrList.AddRange((AppMemberList)hashResources["Resources"]);

            if (modListHash.Count == 0)
            {
                modList = GetCalendarUserModifyList();

                foreach (User user in modList)
                {
                    // Hashtable.Add throws on a repeated key, so the modify list must not contain
                    // the same user ID twice.
                    modListHash.Add(user.UserId.Value, "true");
                }
            }

            // _Read
            if (readListHash.Count == 0)
            {
                readList = calAppMemberList;
                // The read hash reuses the member list that also feeds ulrList, so every listed
                // user counts as readable.
                foreach (AppMember user in readList)
                {
                    readListHash.Add(user.Id, "true");
                }
            }

            legendHash.Clear();
            oReadableUserList.Clear();
            // A member counts as selected when its legend is checked, or when it is the viewed
            // calendar user and has no color. Later members overwrite earlier ones with the same
            // ID in ownersHash. legendHash.Add throws if two members across users, locations and
            // resources share a key.
            foreach (AppMember amember in ulrList)
            {
                ownersHash[amember.Id] = amember.Key;
                if (amember.LegendCheck == 1
                    || (amember.ColorRef.CompareTo("") == 0
                    && amember.Id.CompareTo(CurrentCalendarUserID) == 0))
                {
                    oReadableUserList.Add(amember.Id);
                    legendHash.Add(amember.Key, amember.Key);
                }
            }
        }

        /// <summary>
        /// Each list is loaded once per session, sorted through MaxData and then reused from
        /// session. The instance fields make repeated calls within a request return at once.
        /// </summary>
        private void SetLocationResourceHashes()
        {
            string hashLocationKey = "HashLocations";
            if (hashLocations == null)
            {
                if (Session[hashLocationKey] == null)
                {
                    hashLocations = new Hashtable();
                    hashLocations.Add("Locations", MaxData.SortAppMemberList(appAccess.GetAllLocations()));
                    Session.Add(hashLocationKey, hashLocations);
                }
                else
                {
                    hashLocations = (System.Collections.Hashtable)Session[hashLocationKey];
                }
            }

            string hashResourceKey = "HashResources";
            if (hashResources == null)
            {
                if (Session[hashResourceKey] == null)
                {
                    hashResources = new Hashtable();
                    hashResources.Add("Resources", MaxData.SortAppMemberList(appAccess.GetAllResources()));
                    Session.Add(hashResourceKey, hashResources);
                }
                else
                {
                    hashResources = (System.Collections.Hashtable)Session[hashResourceKey];
                }
            }
        }

        /// <summary>
        /// Both lists are read once per session under fixed keys. Changes to sharing rights are not
        /// seen until those session entries are removed.
        /// </summary>
        private UserList GetCalendarUserModifyList()
        {
            if (Session["__CalendarUserModifyList"] == null)
            {
                Session["__CalendarUserModifyList"] = uAccess.ReadCalendarUserModifyList(CurrentUser.Key);
            }
            return (UserList)Session["__CalendarUserModifyList"];
        }

        private AppMemberList GetCalendarAppMemberReadList()
        {
            if (Session["__CalendarUserReadList"] == null)
            {
                AppMemberList ret = uAccess.ReadCalendarAppMemberReadList(CurrentUser.Key);
                Session["__CalendarUserReadList"] = ret;
            }
            return (AppMemberList)Session["__CalendarUserReadList"];
        }

        /// <summary>
        /// Renders the appointments for the current view, and the order of steps matters. LoadLists
        /// fills the hashes and selection that ConstructLegendFilter, ReadAppointments and the
        /// read, modify and show checks rely on. The parent list manager must be prepared with all
        /// appointments before any appointment's contact entries are built.
        /// </summary>
        private void PrepareAppts_XML()
        {
            LoadLists();
            TracePoint("*** Lists loaded");
            XmlDocument doc = new XmlDocument();
            XmlElement calendarInfo = doc.CreateElement("CalendarInfo");
            XmlElement apptsNode = doc.CreateElement("Appointments");
            DateRange _dateRange = new DateRange(CurrentViewMode, (CurrentUser.Calendar.StartOfWeekDay.Value + 1).ToString());
            string DateRangeString = _dateRange.CreateRange(CurrentDate, ref StartDate, ref EndDate);
            TracePoint("DateRangeString set", true);
            ArrayList usersToQuery;

            usersToQuery = ConstructLegendFilter();
            TracePoint("*** Legend constructed", true);
            ArrayList appts = ReadAppointments(usersToQuery, StartDate, EndDate);
            TracePoint("Appointments have been read", true);
            SortAppointments(appts);
            TracePoint("Appointments have been sorted", true);

            Valraria.Employee.Content.ParentListManager _plManager = new Valraria.Employee.Content.ParentListManager(Master, LoginString, CurrentUser);
            TracePoint("ParentListManager is set", true);

            _plManager.PrepareAppointments(appts);
            TracePoint("Parent hash has been built", true);

            IEnumerator _ie = appts.GetEnumerator();
            while (_ie.MoveNext())
            {
                Valraria.Data.Appointment appt = (Valraria.Data.Appointment)_ie.Current;
                XmlNode _node = BuildAppointmentXML(doc, appt, _plManager);
                if (_node != null)
                {
                    apptsNode.AppendChild(_node);
                }
            }
            TracePoint("XML formed", true);

            // The timing text collected by TracePoint is sent together with the data in a
            // TraceInfo element.
            XmlElement _traceinfo = doc.CreateElement("TraceInfo");
            _traceinfo.AppendChild(MyXmlElement(doc, "Message", "\n" + TraceMessage + TraceTotalMessage));
            calendarInfo.AppendChild(_traceinfo);
            calendarInfo.AppendChild(apptsNode);
            doc.AppendChild(calendarInfo);
            OutputXml(doc.InnerXml);
        }

        /// <summary>
        /// Timing state for TracePoint. t_s is the previous checkpoint, t_s_total the starting
        /// point, and TraceCount holds the accumulated ticks for each message with its spaces
        /// removed.
        /// </summary>
        int dbReadCount = 0;
        System.DateTime t_s;
        System.DateTime t_s_total;
        Hashtable TraceCount;
        string TraceMessage = "";
        string TraceTotalMessage = "";

        private void TracePoint(string Message)
        {
            TracePoint(Message, true);
        }

        /// <summary>
        /// DoNotInit false restarts both clocks and the read counter, as the first call in
        /// Page_Load does. The first time a message is seen, its elapsed time since the previous
        /// checkpoint is appended to TraceMessage; later calls only add ticks to TraceCount. Second
        /// and Millisecond are read from the interval taken as a DateTime, so 1.25 seconds prints
        /// as 1.250sec. The total line is rebuilt on each call.
        /// </summary>
        private void TracePoint(string Message, bool DoNotInit)
        {
            if (!DoNotInit)
            {
                t_s = System.DateTime.Now;
                t_s_total = t_s;
                dbReadCount = 0;
            }
            if (TraceCount == null)
            {
                TraceCount = new Hashtable();
            }
            System.DateTime t_now = System.DateTime.Now;
            if (!TraceCount.ContainsKey(Message.Replace(" ", "")))
            {
                TraceCount[Message.Replace(" ", "")] = t_now.AddTicks(-t_s.Ticks).Ticks;
                TraceMessage += Message + ": " + (t_now.AddTicks(-t_s.Ticks)).Second.ToString() + "."
                    + (t_now.AddTicks(-t_s.Ticks)).Millisecond.ToString()
                    + "sec. [" + (t_now.AddTicks(-t_s.Ticks)).Ticks + " tx].\n";
            }
            else
            {
                TraceCount[Message.Replace(" ", "")] = (t_now.AddTicks(-t_s.Ticks).Ticks + (long)TraceCount[Message.Replace(" ", "")]);
            }

            TraceTotalMessage = "\n\nTotal: " + (t_now.AddTicks(-t_s_total.Ticks)).Second.ToString()
                + "." + (t_now.AddTicks(-t_s_total.Ticks)).Millisecond.ToString() + " sec.\n";
            TraceTotalMessage += "DB Appointment Read Count: " + dbReadCount + " times.\n\n";
            t_s = t_now;
        }

        /// <summary>
        /// Switches the viewed calendar to Params[0]; an ID that MaxData cannot resolve is stored
        /// as given. LegendCheck then restores the member selected by the previous switch and
        /// checks this one.
        /// </summary>
        private void CalendarUserChange()
        {
            if (Params.Length > 0)
            {
                string userID = Params[0];
                Valraria.Data.User user = MaxData.GetUserByID(uAccess, userID);
                if (user != null)
                {
                    CurrentCalendarUserID = user.UserId.Value;
                }
                else
                {
                    CurrentCalendarUserID = userID;
                }
                LegendCheck(CurrentCalendarUserID, true, true);
                Output("Yes");
            }
            else
            {
                ShowError();
            }
        }

        /// <summary>
        /// Returns null when none of the selected legend members is an attendee, location or
        /// resource of the appointment. Attendees, icon and alarm are sent only when the viewer can
        /// read the appointment. StartDate and EndDate keep the stored date text and take hours and
        /// minutes from the parsed time.
        /// </summary>
        private XmlNode BuildAppointmentXML(XmlDocument doc, Valraria.Data.Appointment appt, Valraria.Employee.Content.ParentListManager plManager)
        {

            Appointment appts = appt;
            string date = appts.DateTime.DateValue.ToString();
            string enddate = appts.EndDateTime.DateValue.ToString();
            string time = appts.DateTime.TimeValue.ToString();
            string endtime = appts.EndDateTime.TimeValue.ToString();
            string finalstartdate = date + " " + time;
            string finalenddate = enddate + " " + endtime;
            // The joined date and time are parsed in the current culture, so the two stored parts
            // must parse together.
            System.DateTime mydate = System.DateTime.Parse(finalstartdate);
            System.DateTime myenddate = System.DateTime.Parse(finalenddate);

            if (CanShowThisAppointment(appts))
            {
                string modifyflag = (CanModify(appts)) ? "1" : "0";
                string readflag = (CanRead(appts)) ? "1" : "0";
                // get access explanation
                string access = "";
                string accessex = "";
                string ActivityMessage = appts.Text.Value;
                // GetAppointmentAccess returns the Access and AccessEx values together with the
                // display text, which it may replace.
                ActivityMessage = GetAppointmentAccess(appts, readflag, modifyflag, out access, out accessex, ActivityMessage);

                XmlElement appointmentNode = doc.CreateElement("Appointment");
                appointmentNode.SetAttribute("ID", appts.RecordId.Value.ToString());
                appointmentNode.SetAttribute("Key", appts.Key);
                appointmentNode.AppendChild(MyXmlElement(doc, "OwnerId", appts.OwnerId.Value.ToString()));
                appointmentNode.AppendChild(MyXmlElement(doc, "Access", access));
                appointmentNode.AppendChild(MyXmlElement(doc, "AccessEx", accessex));
                appointmentNode.AppendChild(MyXmlElement(doc, "StartDate", date + " " +
                    mydate.Hour.ToString("00") + ":" + mydate.Minute.ToString("00")));
                appointmentNode.AppendChild(MyXmlElement(doc, "EndDate", enddate + " " +
                    myenddate.Hour.ToString("00") + ":" + myenddate.Minute.ToString("00")));
                appointmentNode.AppendChild(MyXmlElement(doc, "Private", appts.Private.Value.ToString()));
                appointmentNode.AppendChild(MyXmlElement(doc, "Priority", appts.Priority.ToString()));
                appointmentNode.AppendChild(MyXmlElement(doc, "Activity", ActivityMessage));

                appointmentNode.AppendChild(BuildAbEntriesNode(doc, appts, plManager, readflag, "ABEntries"));

                appointmentNode.AppendChild(MyXmlElement(doc, "Completed", appts.Completed.Value.ToString()));
                if (readflag == "1")
                {
                    appointmentNode.AppendChild(MyXmlElement(doc, "Icon", appts.IconType.Value.ToString()));
                    appointmentNode.AppendChild(MyXmlElement(doc, "Alarm", appts.Alarm.Value.ToString()));
                }
                appointmentNode.AppendChild(WriteList(doc, appts.Locations, "Location"));
                appointmentNode.AppendChild(WriteList(doc, appts.Resources, "Resource"));
                if (readflag == "1")
                {
                    appointmentNode.AppendChild(WriteList(doc, appts.Users, "Attendee"));
                }
                else
                {
                    appointmentNode.AppendChild(MyXmlElement(doc, "Attendee", ""));
                }
                appointmentNode.AppendChild(MyXmlElement(doc, "IsGroup", appts.IsGroup.Value.ToString()));
                appointmentNode.AppendChild(MyXmlElement(doc, "IsRecurring", appts.IsRecurring.Value.ToString()));
                return appointmentNode;
            }
            return null;
        }

        /// <summary>
        /// Contact entries are listed only for readable appointments; otherwise the element stays
        /// empty. plManager must already have prepared this appointment.
        /// </summary>
        private XmlNode BuildAbEntriesNode(XmlDocument doc, Valraria.Data.Appointment appt,
            Valraria.Employee.Content.ParentListManager plManager, string sCanRead, string nodeName)
        {
            XmlNode _abEntriesNode = doc.CreateElement(nodeName);
            if (sCanRead == "1")
            {
                ArrayList _abEntries = plManager.GetAbEntries(appt);
                foreach (AbEntry abEntry in _abEntries)
                {
                    XmlNode _node = doc.CreateElement("ABEntry");
                    _node.AppendChild(MyXmlElement(doc, "Company", MaxData.getEntryNameDashCompany(Master, LoginString, abEntry)));
                    _node.AppendChild(MyXmlElement(doc, "Client", ""));
                    _node.AppendChild(MyXmlElement(doc, "Phone1Desc", abEntry.Phone1Description.Value));
                    _node.AppendChild(MyXmlElement(doc, "Phone1", abEntry.Phone1.Value));
                    _node.AppendChild(MyXmlElement(doc, "Phone1Ext", abEntry.Phone1Extension.Value));

                    _abEntriesNode.AppendChild(_node);
                }
            }
            return _abEntriesNode;
        }

        /// <summary>
        /// Variant with only ID, Key and StartDate, used for delete previews. It applies the same
        /// visibility filter as the full builder.
        /// </summary>
        private XmlNode BuildAppointmentBriefXML(XmlDocument doc, Valraria.Data.Appointment appt)
        {
            string date = appt.DateTime.DateValue.ToString();
            string time = appt.DateTime.TimeValue.ToString();
            string finalstartdate = date + " " + time;
            System.DateTime mydate = System.DateTime.Parse(finalstartdate);

            if (CanShowThisAppointment(appt))
            {
                XmlElement appointmentNode = doc.CreateElement("Appointment");
                appointmentNode.SetAttribute("ID", appt.RecordId.Value.ToString());
                appointmentNode.SetAttribute("Key", appt.Key);
                appointmentNode.AppendChild(MyXmlElement(doc, "StartDate", date + " " +
                    mydate.Hour.ToString("00") + ":" + mydate.Minute.ToString("00")));
                return appointmentNode;
            }
            return null;
        }

        private XmlElement WriteList(XmlDocument doc, AppMemberList appMemberList, string elemName)
        {
            XmlElement elem = doc.CreateElement(elemName + "s");
            IEnumerator _ie = appMemberList.GetEnumerator();
            while (_ie.MoveNext())
            {
                AppMember _appMem = (AppMember)_ie.Current;
                elem.AppendChild(BuildLegendElement(doc, elemName, _appMem));
            }
            return elem;
        }

        /// <summary>
        /// Entries of exactly type Valraria.Data.AppMember become full legend elements. Anything
        /// else is cast to string and becomes a free-form element, and that cast throws for any
        /// other type.
        /// </summary>
        private XmlElement WriteList(XmlDocument doc, LocationList locationList, string elemName)
        {
            XmlElement elem = doc.CreateElement(elemName + "s");
            IEnumerator _ie = locationList.GetEnumerator();
            while (_ie.MoveNext())
            {
                if (_ie.Current.GetType().ToString().CompareTo("Valraria.Data.AppMember") == 0)
                {
                    AppMember _appMem = (AppMember)_ie.Current;
                    elem.AppendChild(BuildLegendElement(doc, elemName, _appMem));
                }
                else
                {
                    string _appMem = (string)_ie.Current;
                    elem.AppendChild(BuildLegendElement(doc, elemName, _appMem));
                }
            }
            return elem;
        }

        /// <summary>
        /// The appointment is readable when any attendee's ID is in readListHash; locations and
        /// resources do not count.
        /// </summary>
        private bool CanRead(Valraria.Data.Appointment appt)
        {
            foreach (AppMember appMem in appt.Users)
            {
                if (readListHash.ContainsKey(appMem.Id))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The decision runs in this order. When someone else's calendar is viewed and that user
        /// attends, the result is whether that user is in the modify list. Otherwise attendance by
        /// the logged-in user grants modify. Next, selected legend attendees decide: one in the
        /// modify list grants it; if any are selected but none qualifies, it is denied. Only when
        /// no attendee is selected does any modifiable attendee grant it. Example: on the user's
        /// own calendar, attendees U3 (selected, not modifiable) and U4 (not selected, modifiable)
        /// give false.
        /// </summary>
        private bool CanModify(Valraria.Data.Appointment appt)
        {
            Valraria.Data.AppMemberList appmemlist = appt.Users;
            string sCurrentCalendarUserID = CurrentCalendarUserID;
            string sCurrentUserID = CurrentUser.UserId.Value;

            bool bModifyListContainsCalendarUser = modListHash.ContainsKey(sCurrentCalendarUserID);


            if (sCurrentCalendarUserID != sCurrentUserID)
            {
                foreach (AppMember am in appmemlist)
                {
                    if (am.Id == sCurrentCalendarUserID)
                    {
                        return bModifyListContainsCalendarUser;
                    }
                }
            }
            foreach (AppMember am in appmemlist)
            {
                if (am.Id == CurrentUser.UserId.Value)
                {
                    return true;
                }
            }

            bool bNoModifyAttendee = false;
            foreach (AppMember am in appmemlist)
            {
                if (legendHash.ContainsKey(am.Key))
                {
                    if (modListHash.ContainsKey(am.Id))
                    {
                        return true;
                    }
                    bNoModifyAttendee = true;
                }
            }
            // a user who is not entitled must not modify an appointment he or she does not attend
            if (bNoModifyAttendee)
                return false;

            foreach (AppMember am in appmemlist)
            {
                if (modListHash.ContainsKey(am.Id))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Maps the read and modify flags to access: modify gives 1, read-only gives 0, neither
        /// gives -1. A private appointment sets AccessEx 1, and if it is unreadable its text
        /// becomes the private text with access 0. If the logged-in user is not an attendee,
        /// private forces access -1, and -1 with any location or resource yields the
        /// booked-by-other text with AccessEx 2. Example: private, unreadable, not attended, one
        /// room gives access -1, AccessEx 2 and the booked-by-other text.
        /// </summary>
        private string GetAppointmentAccess(Valraria.Data.Appointment appt, string sCanRead, string sCanModify, out string sAccess, out string sAccessEx, string apptText)
        {
            string access = sCanRead;
            string accessex = "0";

            if (sCanModify == "0" && sCanRead == "1")
            {
                access = "0";
            }
            if (sCanModify == "1")
            {
                access = "1";
            }
            if (sCanModify == "0" && sCanRead == "0")
            {
                access = "-1";
            }

            if (appt.Private.Value == 1)
            {
                accessex = "1";
                if (sCanRead == "0")
                {
                    apptText = m_StrResMgr.GetString(-1, "GEN_CAL_PRIV_APPT");
                    access = "0";
                }
            }
            if (!ListContainsMember(appt.Users, CurrentUser))
            {
                if (appt.Private.Value == 1)
                {
                    apptText = m_StrResMgr.GetString(-1, "GEN_CAL_PRIV_APPT");
                    access = "-1";
                }

                if ((appt.Locations.Count > 0) || (appt.Resources.Count > 0))
                {
                    if (access == "-1")
                    {
                        apptText = m_StrResMgr.GetString(-1, "GEN_CAL_BOOKED_BY_OTHER");
                        accessex = "2";
                    }
                }
            }
            sAccess = access;
            sAccessEx = accessex;
            return apptText;
        }

        /// <summary>
        /// Marks every member ID as present; a repeated ID simply overwrites its entry.
        /// </summary>
        private void LoadAppMemberHash(ref Hashtable oHash, AppMemberList oList)
        {
            foreach (AppMember amMem in oList)
            {
                oHash[amMem.Id] = true;
            }
        }

        /// <summary>
        /// Location and resource lists can hold AppMember objects or plain strings. Strings are
        /// used directly as IDs, and nulls are skipped.
        /// </summary>
        private void LoadAppMemberHash(ref Hashtable oHash, LocationList oList)
        {
            foreach (object oMem in oList)
            {
                if (oMem != null)
                {
                    if (oMem.GetType().Name == "AppMember")
                    {
                        oHash[((AppMember)oMem).Id] = true;
                    }
                    else
                    {
                        oHash[(string)oMem] = true;
                    }
                }
            }
        }

        /// <summary>
        /// An appointment is shown when any of its attendees, locations or resources is in
        /// oReadableUserList, so LoadLists must have run first. A null appointment is never shown.
        /// </summary>
        private bool CanShowThisAppointment(Valraria.Data.Appointment appt)
        {
            if (null != appt)
            {
                Hashtable oReadableHash = new Hashtable();
                LoadAppMemberHash(ref oReadableHash, appt.Users);
                LoadAppMemberHash(ref oReadableHash, appt.Locations);
                LoadAppMemberHash(ref oReadableHash, appt.Resources);

                foreach (string str in oReadableUserList)
                {
                    if (oReadableHash.ContainsKey(str))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Matches by Key, not by ID.
        /// </summary>
        private bool ListContainsMember(Valraria.Data.AppMemberList list, Valraria.Data.AppMember member)
        {
            foreach (Valraria.Data.AppMember am in list)
            {
                if (am.Key == member.Key)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only AppMember entries are compared; string entries never match.
        /// </summary>
        private bool ListContainsMember(Valraria.Data.LocationList list, Valraria.Data.AppMember member)
        {
            IEnumerator _ie = list.GetEnumerator();
            while (_ie.MoveNext())
            {
                if (_ie.Current.GetType().ToString().CompareTo("Valraria.Data.AppMember") == 0)
                {

                    Valraria.Data.AppMember am = (Valraria.Data.AppMember)_ie.Current;
                    if (am.Key == member.Key)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Lists the member IDs whose appointments are read. First comes the viewed user, then the
        /// logged-in user if different. Next come checked, colored users who allow their calendar
        /// to be seen, matched by the option's FieldValue against the member Key. Last come
        /// checked, colored locations and resources. Example: viewing U2 as U1, with U3 checked,
        /// colored and allowed, gives U2, U1, U3. LoadLists must already have set calAppMemberList.
        /// </summary>
        private ArrayList ConstructLegendFilter()
        {
            ArrayList ownersList = new ArrayList();
            string StartQueryPilot = CurrentCalendarUserID;

            bool ThisIsMe = (CurrentCalendarUserID == null);
            string CalendarUserID = CurrentCalendarUserID;
            string CurrentUserID = CurrentUser.UserId.Value;
            if (!ThisIsMe)
            {
                ownersList.Add(CalendarUserID);
                if (CalendarUserID.CompareTo(CurrentUserID) != 0)
                {
                    ownersList.Add(CurrentUserID);
                }
            }
            else
            {
                ownersList.Add(StartQueryPilot);
            }

            Hashtable HashTableUsersWhoAllowedSeeTheirCalendars = new Hashtable();
            foreach (Option _option in usersWhoAllowSeeTheirCalendars)
            {
                HashTableUsersWhoAllowedSeeTheirCalendars[_option.FieldValue] = true;
            }

            foreach (Valraria.Data.AppMember _appMember in calAppMemberList)
            {
                if ((_appMember.ColorRef.CompareTo("") != 0)
                    && (_appMember.LegendCheck == 1)
                    && HashTableUsersWhoAllowedSeeTheirCalendars.ContainsKey(_appMember.Key))
                {
                    if (ThisIsMe)
                    {
                        if (_appMember.Id != StartQueryPilot)
                        {
                            ownersList.Add(_appMember.Id);
                        }
                    }
                    else
                    {
                        if (_appMember.Id != CalendarUserID && _appMember.Id != CurrentUserID)
                        {
                            ownersList.Add(_appMember.Id);
                        }
                    }
                }
            }

            // Locations and resources need only a color and a checked legend; no sharing
            // permission applies to them.
            foreach (Valraria.Data.AppMember _appMember in (AppMemberList)hashLocations["Locations"])
            {
                if ((_appMember.ColorRef.CompareTo("") != 0) && _appMember.LegendCheck == 1)
                {
                    ownersList.Add(_appMember.Id);
                }
            }
            foreach (Valraria.Data.AppMember _appMember in (AppMemberList)hashResources["Resources"])
            {
                if ((_appMember.ColorRef.CompareTo("") != 0) && _appMember.LegendCheck == 1)
                {
                    ownersList.Add(_appMember.Id);
                }
            }
            return ownersList;
        }

        /// <summary>
        /// Reads each owner's appointments in the date range and merges them into one list without
        /// duplicates.
        /// </summary>
        private ArrayList ReadAppointments(ArrayList OwnersList, System.DateTime startDate, System.DateTime endDate)
        {
            string StartQueryPilot = CurrentCalendarUserID;
            ArrayList apptsList = new ArrayList();
            int i = 0;

            // move the current user id to the first of the list
            // so that we could use its owned appt to sync with
            // other users' appts
            foreach (string _user in OwnersList)
            {
                // The viewed user is moved to the front so that its appointments are read first.
                // The break is required, because changing the list inside foreach would make the
                // next MoveNext throw.
                if (StartQueryPilot == _user)
                {
                    OwnersList.Remove(StartQueryPilot);
                    OwnersList.Insert(0, StartQueryPilot);
                    break;
                }
            }

            for (int _ownerIndex = 0; _ownerIndex < OwnersList.Count; _ownerIndex++)
            {
                string ownerKey = "";
                // An owner ID with no entry in ownersHash is skipped without a read and does not
                // advance i.
                if (ownersHash.ContainsKey(OwnersList[_ownerIndex]))
                {
                    ownerKey = ownersHash[OwnersList[_ownerIndex]] as string;
                    TracePoint("ReadListSpecial start", true);
                    Valraria.Data.AppointmentList appts = ReadOwnerAppointmentListWithinDateRange(startDate, endDate, ownerKey);
                    TracePoint("*** ReadListSpecial end", true);
                    // dbReadCount feeds the DB read line of the trace totals.
                    dbReadCount++;

                    foreach (Valraria.Data.Appointment appt in appts)
                    {
                        Valraria.Data.Appointment nappt = appt;

                        // When an appointment is owned by someone else but the viewed user attends
                        // it, the viewed user's own copy is looked up by translated key and used
                        // instead if found. The ID comparison ignores case.
                        if (nappt.Users.Count > 0 && nappt.OwnerId.Value != StartQueryPilot)
                        {
                            for (int i1 = 0; i1 < nappt.Users.Count; i1++)
                            {
                                if (nappt.Users[i1].Id.ToLower() == StartQueryPilot.ToLower())
                                {
                                    string newKey = "";
                                    if ((newKey = KeyTranslator(StartQueryPilot, nappt.Key)) != "")
                                    {
                                        AppointmentList al = ReadSingleAppointment(newKey);
                                        dbReadCount++;
                                        if (al.Count > 0)
                                        {
                                            nappt = al[0] as Valraria.Data.Appointment;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        bool exists = false;
                        // Duplicate checks start with the second owner read, so the first owner's
                        // appointments are all added without comparison. A later copy replaces an
                        // earlier one only when the earlier copy is not modifiable and the later
                        // one is.
                        if (i > 0)
                        {
                            foreach (Valraria.Data.Appointment _tempappt in apptsList)
                            {
                                if (Valraria.Data.AppointmentAccess.IsTheSameAppointment(_tempappt.Key, nappt.Key))
                                {
                                    if (!_tempappt.IsModifiable && nappt.IsModifiable)
                                    {
                                        apptsList.Remove(_tempappt);
                                        apptsList.Add(nappt);
                                    }
                                    exists = true;
                                    break;
                                }
                            }
                        }
                        if (exists == false)
                        {
                            apptsList.Add(nappt);
                        }
                    }
                    i++;
                }
            }
            return apptsList;
        }

        /// <summary>
        /// Reads the owner's appointments between the two dates, passed as yyyy-MM-dd strings,
        /// after handing the session user cache to the accessor.
        /// </summary>
        private AppointmentList ReadOwnerAppointmentListWithinDateRange(System.DateTime startDate, System.DateTime endDate, string sOwnerKey)
        {
            AppointmentList apptList;

            appAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            apptList = appAccess.ReadListSpecial("", sOwnerKey, "",
                startDate.ToString("yyyy-MM-dd"),
                endDate.ToString("yyyy-MM-dd"),
                false, 100);
            return apptList;
        }

        private AppointmentList ReadSingleAppointment(string newKey)
        {
            return appAccess.ReadListSpecial(newKey, "", "", "", "", false, 0);
        }

        Hashtable KeyTranslatorHash;
        /// <summary>
        /// Caches translated keys per session under the appointment key joined with the user ID;
        /// for example K1 and U7 give K1U7. The accessor is called only on a cache miss. Callers
        /// treat an empty translation as no translated key.
        /// </summary>
        private string KeyTranslator(string curCalendarUser, string apptKey)
        {
            if (KeyTranslatorHash == null)
            {
                if (Session["__KeyTranslatorHash"] == null)
                {
                    Session["__KeyTranslatorHash"] = new Hashtable();
                }
                KeyTranslatorHash = (Hashtable)Session["__KeyTranslatorHash"];
            }
            string key = apptKey + curCalendarUser;
            if (!KeyTranslatorHash.ContainsKey(key))
            {
                KeyTranslatorHash.Add(key, appAccess.TranslateKeyForUser(apptKey, curCalendarUser));
            }
            return KeyTranslatorHash[key] as string;
        }

        private void SortAppointments(ArrayList arrList)
        {
            arrList.Sort(new ApptComparer());
        }

        private void SortTasks(ArrayList arrList)
        {
            arrList.Sort(new TaskComparer());
        }

        /// <summary>
        /// Renders the viewed user's tasks for the single day of the current date, whatever the
        /// view mode.
        /// </summary>
        private void PrepareTasks_XML()
        {
            DateRange _dateRange = new DateRange("daily", (CurrentUser.Calendar.StartOfWeekDay.Value + 1).ToString());
            string DateRangeString = _dateRange.CreateRange(CurrentDate, ref StartDate, ref EndDate);
            XmlDocument doc = new XmlDocument();
            XmlElement taskInfo = doc.CreateElement("TaskInfo");

            // A missing ForwardUnfinished setting counts as 1. A HotlistCarryForward value in
            // session overrides the preference, and the result is set on the task accessor before
            // the read.
            int forwardUnfinished = CurrentUser.Calendar.ForwardUnfinished == null ? 1 : CurrentUser.Calendar.ForwardUnfinished.Value;
            bool doForwardUnfinished = forwardUnfinished == 1;

            if (Session["HotlistCarryForward"] != null)
            {
                doForwardUnfinished = Convert.ToBoolean(Session["HotlistCarryForward"]);
            }
            taskAccess.CarryForward = doForwardUnfinished;

            Valraria.Data.TaskList tasks = taskAccess.ReadList(
                Search.AND(
                    Search.EQ("Owner", this.CurrentCalendarUserKey),
                    DateRangeString),
                MaxData.GetLimitForAppsAndTasks());

            ArrayList ary = new ArrayList(tasks);
            SortTasks(ary);
            bool append = false;

            Trace.Write("TaskInsertionMethodCalled", doForwardUnfinished.ToString());
            // Completed tasks are included only when the viewed date is today; unfinished tasks
            // are always included.
            append = TodayIsTheDay();
            Trace.Write("Checking " + append.ToString());

            for (int i = 0; i < ary.Count; i++)
            {
                Valraria.Data.Task task = (Valraria.Data.Task)ary[i];
                if (task.Completed.Value == 0 || append)
                {
                    Trace.Write("insert", doForwardUnfinished + task.Text.Value.ToString());
                    taskInfo.AppendChild(BuildTaskXml(doc, task));
                }
            }

            doc.AppendChild(taskInfo);
            OutputXml(doc.InnerXml);
        }

        /// <summary>
        /// Compares only the year, month and day of the session date with today's date.
        /// </summary>
        private bool TodayIsTheDay()
        {
            System.DateTime _currDateTime = CurrentDateTime;
            System.DateTime _today = new System.DateTime(System.DateTime.Today.Ticks);
            return (_currDateTime.Day == _today.Day && _currDateTime.Month == _today.Month && _currDateTime.Year == _today.Year);
        }

        /// <summary>
        /// Owner is turned from a key into a user ID through MaxData. Private and AccessEx are
        /// always 0 for tasks.
        /// </summary>
        private XmlElement BuildTaskXml(XmlDocument doc, Valraria.Data.Task task)
        {
            XmlElement taskElem = doc.CreateElement("Task");
            taskElem.SetAttribute("ID", task.RecordId.Value.ToString());
            taskElem.SetAttribute("Key", task.Key);
            taskElem.AppendChild(MyXmlElement(doc, "Owner", MaxData.GetUserIDByKey(this, userAccess, task.Owner.Value)));
            taskElem.AppendChild(MyXmlElement(doc, "Access", task.IsModifiable ? "1" : "0"));
            taskElem.AppendChild(MyXmlElement(doc, "AccessEx", "0"));
            taskElem.AppendChild(MyXmlElement(doc, "Date", task.DateTime.DateValue.ToString()));
            System.DateTime tempTime = System.DateTime.Parse(task.DateTime.DateValue.ToString() + " " + task.DateTime.TimeValue.ToString());
            taskElem.AppendChild(MyXmlElement(doc, "Time",
                tempTime.Hour.ToString("00") + ":" +
                tempTime.Minute.ToString("00") + ":" +
                tempTime.Second.ToString("00")));
            taskElem.AppendChild(MyXmlElement(doc, "Priority", task.Priority.Value.ToString()));
            taskElem.AppendChild(MyXmlElement(doc, "Activity", task.Text.Value.ToString()));
            taskElem.AppendChild(MyXmlElement(doc, "Private", "0"));
            taskElem.AppendChild(MyXmlElement(doc, "Access", task.Text.Modifiable ? "Yes" : "No"));
            taskElem.AppendChild(MyXmlElement(doc, "Completed", task.Completed.Value.ToString()));
            taskElem.AppendChild(MyXmlElement(doc, "Icon", task.IconType.Value.ToString()));
            taskElem.AppendChild(MyXmlElement(doc, "Alarm", task.Alarm.Value.ToString()));
            return taskElem;
        }

        /// <summary>
        /// Reads by key with a limit of one. When nothing matches it throws an exception carrying
        /// the localized not-found text, which callers catch.
        /// </summary>
        private Valraria.Data.Task GetTask(string sKey)
        {
            Valraria.Data.TaskList tasks = taskAccess.ReadList(Search.KEY(sKey), 1); // return only 1 task
            if (tasks.Count == 0)
            {
                throw new Exception(m_StrResMgr.GetString(-1, "GEN_CAL_NO_TASK_FOUND"));
            }
            return tasks[0];
        }

        /// <summary>
        /// Returns the first appointment read for the key without group or recurrence expansion, or
        /// null when none is found.
        /// </summary>
        private Valraria.Data.Appointment GetAppointment(string sKey)
        {
            Valraria.Data.AppointmentList appts;
            appts = GetAppointments(sKey, false, false);

            if (appts.Count > 0)
            {
                return appts[0];
            }
            return null;
        }

        private Valraria.Data.AppointmentList GetAppointments(string sKey, bool AllGroup, bool AllRecurring)
        {
            return GetAppointments(GetAffectedAppointmentList(sKey, AllGroup, AllRecurring));
        }

        /// <summary>
        /// Translates the key to the viewed user's copy, keeping the given key when no translation
        /// exists. It expands the key to the group or recurrence keys when asked, then appends
        /// orphan keys left in session. The session table is replaced with an empty one, so those
        /// orphan keys are consumed by the first call that sees them.
        /// </summary>
        private ArrayList GetAffectedAppointmentList(string sKey, bool AllGroup, bool AllRecurring)
        {
            string newKey = "";
            if ((newKey = KeyTranslator(CurrentCalendarUserID, sKey)) == "")
            {
                newKey = sKey;
            }

            ArrayList arrKeyList;

            if (AllRecurring || AllGroup)
            {
                arrKeyList = appAccess.GetAppointmentKeysAffected(newKey, AllGroup, AllRecurring);
            }
            else
            {
                arrKeyList = new ArrayList();
                arrKeyList.Add(newKey);
            }
            // put in orphan keys that were moved recurring pattern to a new appointment
            if (Session["Appointment_!NewOrphanKeys"] != null)
            {
                Hashtable ht = (Hashtable)Session["Appointment_!NewOrphanKeys"];

                foreach (object key in ht.Keys)
                {
                    arrKeyList.Add(key as string);
                }
                Session["Appointment_!NewOrphanKeys"] = new Hashtable();
            }
            return arrKeyList;
        }

        /// <summary>
        /// Refreshes the appointments for the given keys, then drops any entry that repeats an
        /// earlier one's type and date-time.
        /// </summary>
        private Valraria.Data.AppointmentList GetAppointments(ArrayList arrKeyList)
        {
            // The session user cache is handed to the accessor before each read, as in
            // ReadOwnerAppointmentListWithinDateRange.
            appAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Valraria.Data.AppointmentList list = appAccess.ReadListRefresh(arrKeyList);
            if (list.Count > 0)
            {
                return RemovedDuplicateAppointments(list);
            }
            return list;
        }

        /// <summary>
        /// Moves an appointment. Params are owner key, appointment key, new start, new end, the
        /// all-users flag and the all-recurrences flag. The flags go through Convert.ToBoolean, so
        /// anything other than true or false, in any case, throws and the reply is No. The duration
        /// is end minus start in minutes; for example 09:00 to 10:30 gives 90.
        /// </summary>
        private void CalendarReschedule()
        {
            if (Params.Length < 6)
            {
                ShowError();
                return;
            }

            string ownerKey = Params[0];
            string apptKey = Params[1];
            string startDate = Params[2];
            string endDate = Params[3];
            string chkVal = Params[4];
            string allRec = Params[5];

            try
            {
                System.DateTime dtStartDate = System.DateTime.Parse(startDate);
                System.DateTime dtEndDate = System.DateTime.Parse(endDate);
                bool allUsers = Convert.ToBoolean(chkVal);
                bool allRecs = Convert.ToBoolean(allRec);

                Valraria.Data.Appointment appt = GetAppointment(apptKey);
                if (appt == null)
                {
                    ShowError();
                    return;
                }
                appt.DateTime.DateValue = dtStartDate.ToString("yyyy-MM-dd");
                // Seconds are dropped from the start time.
                appt.DateTime.TimeValue = dtStartDate.ToString("HH:mm:00");
                appt.DurationMinutes.Value = (int)dtEndDate.Subtract(dtStartDate).TotalMinutes;

                // The affected keys are collected before Update. Orphan keys produced by the
                // update are added afterward, so the reply covers every changed appointment.
                ArrayList apptKeys = GetAffectedAppointmentList(apptKey, false /*No Group*/, allRecs);
                appAccess.Update(appt,
                    allUsers,
                    allRecs);

                Hashtable orphans = appAccess.RetrieveNewOrphanKeys();
                if (orphans.Count > 0)
                {
                    foreach (object ikey in orphans.Keys)
                    {
                        apptKeys.Add(ikey as string);
                    }
                }

                XmlDocument doc = new XmlDocument();
                Valraria.Data.AppointmentList appts = GetAppointments(apptKeys);

                if (appts != null)
                {
                    doc.AppendChild(GetAppointmentXml(doc, appts));
                }
                else
                {
                    ShowError();
                    return;
                }
                Output(doc.OuterXml);
            }
            catch
            {
                Output("No");
            }
        }

        private void askAboutGroupAndReccurring(Valraria.Data.Appointment appt, ref bool allUsers, ref bool allRecs)
        {
            allUsers = (appt.Users.Count > 1);
            allRecs = (appt.IsRecurring.Value == 1);
        }

        /// <summary>
        /// Jumps to the date in session GOTODATE while keeping the current time of day; for
        /// example, current 14:30 and a target parsed at midnight gives the target at 14:30.
        /// Without GOTODATE nothing changes and no reply is written.
        /// </summary>
        private void CalendarGoto()
        {
            if (Session["GOTODATE"] != null)
            {
                System.DateTime current = System.DateTime.Parse(CurrentDate);
                System.DateTime gotodate = System.DateTime.Parse(Session["GOTODATE"] as string);
                gotodate = gotodate.AddHours((double)current.Hour);
                gotodate = gotodate.AddMinutes((double)current.Minute);
                CurrentDate = ParsedDateTime(gotodate);
            }
        }

        //12 - Appointments for new appointment
        private XmlElement GetAppointmentXml(XmlDocument doc, string sKey, bool AllGroup, bool AllRecurring)
        {
            Valraria.Data.AppointmentList appts = GetAppointments(sKey, AllGroup, AllRecurring);
            return GetAppointmentXml(doc, appts);
        }

        /// <summary>
        /// LoadLists runs first because the brief builder filters by the legend selection.
        /// </summary>
        private XmlElement GetAppointmentBriefXml(XmlDocument doc, Valraria.Data.AppointmentList appts)
        {
            LoadLists();
            XmlElement apptsNode = doc.CreateElement("AppointmentsBrief");
            foreach (Valraria.Data.Appointment appt in appts)
            {
                XmlNode _node = BuildAppointmentBriefXML(doc, appt);
                if (_node != null)
                {
                    apptsNode.AppendChild(_node);
                }
            }
            return apptsNode;
        }

        /// <summary>
        /// The parent list manager is prepared with the whole list before any node is built,
        /// because BuildAbEntriesNode reads from it.
        /// </summary>
        private System.Xml.XmlElement GetAppointmentXml(System.Xml.XmlDocument doc, Valraria.Data.AppointmentList appts)
        {
            LoadLists();

            Valraria.Employee.Content.ParentListManager _plManager = new Valraria.Employee.Content.ParentListManager(Master, LoginString, CurrentUser);
            _plManager.PrepareAppointments(appts);

            System.Xml.XmlElement apptsNode = doc.CreateElement("Appointments");
            foreach (Valraria.Data.Appointment appt in appts)
            {
                XmlNode _node = BuildAppointmentXML(doc, appt, _plManager);
                if (_node != null)
                {
                    apptsNode.AppendChild(_node);
                }
            }
            return apptsNode;
        }

        /// <summary>
        /// Any failure, a missing task included, yields the error XML.
        /// </summary>
        private string GetTaskXml(string sKey)
        {
            try
            {
                Valraria.Data.Task task = GetTask(sKey);
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.AppendChild(BuildTaskXml(doc, task));
                return doc.OuterXml;
            }
            catch
            {
            }
            return ErrorXml;
        }

        #region Calendar handlers

        /// <summary>
        /// Only appointments are handled. The key comes from NewlyAddedEntryManager, and nothing is
        /// written when it returns null. The reply includes all recurrences but not the group
        /// copies.
        /// </summary>
        private void CalendarNew()
        {
            if (Params.Length < 1)
            {
                ShowError();
                return;
            }
            string sType = Params[0];
            switch (sType.ToUpperInvariant())
            {
                case TYPE_APPOINTMENT:
                    {
                        string sKey = new NewlyAddedEntryManager(this).GrabKey(8);
                        if (sKey != null)
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.AppendChild(GetAppointmentXml(doc, sKey, false, true));
                            OutputXml(doc.OuterXml);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The key comes from session LastUpdatedAppointmentKey, not from Params. A pre-orphaning
        /// key list left in session is preferred and then removed, so it is used only once;
        /// otherwise all recurrences of the key are read.
        /// </summary>
        private void CalendarOpen()
        {
            if (Params.Length < 1)
            {
                ShowError();
                return;
            }
            string sType = Params[0];
            string sKey = Session["LastUpdatedAppointmentKey"] as string;
            try
            {
                switch (sType.ToUpperInvariant())
                {
                    case TYPE_APPOINTMENT:
                        {
                            XmlDocument doc = new XmlDocument();
                            ArrayList arrList;
                            if (Session["Appointment_!PreOrphaningData"] != null)
                            {
                                arrList = (ArrayList)Session["Appointment_!PreOrphaningData"];
                                Session.Remove("Appointment_!PreOrphaningData");
                            }
                            else
                            {
                                arrList = GetAffectedAppointmentList(sKey, false, true); // AllGroup is false, AllRecurring is true
                            }
                            doc.AppendChild(GetAppointmentXml(doc, GetAppointments(arrList)));
                            OutputXml(doc.OuterXml);
                        }
                        break;
                    case TYPE_HOTLISTTASK:
                        {
                            OutputXml(GetTaskXml(sKey));
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                Output("No");
            }
        }

        /// <summary>
        /// Params are the key, the all-users flag and the all-recurrences flag. For an appointment
        /// with fewer than two attendees the all-users flag is overridden: it becomes false when
        /// the whole series is deleted and there are no locations or resources, and true otherwise.
        /// </summary>
        private void CalendarDelete()
        {
            if (Params.Length < 3)
            {
                ShowError();
                return;
            }
            string sKey = Params[0];
            string chkVal = Params[1];
            string allRec = Params[2];

            try
            {
                bool allUsers = Convert.ToBoolean(chkVal);
                bool allRecs = Convert.ToBoolean(allRec);

                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Root");

                Valraria.Data.Appointment appt = GetAppointment(sKey);

                if (appt.Users.Count < 2)
                {
                    if (allRecs && appt.Locations.Count < 1 && appt.Resources.Count < 1)
                    {
                        allUsers = false; // Should not try to remove ourselves
                    }
                    else
                    {
                        allUsers = true;
                    }
                }

                // The brief list of what will be removed is built before Delete, while the
                // appointments still exist. A missing appointment throws above, and the reply is
                // No.
                ArrayList arrList = GetAffectedAppointmentList(sKey, allUsers, allRecs);
                Valraria.Data.AppointmentList oAppts = GetAppointments(arrList);
                root.AppendChild(GetAppointmentBriefXml(doc, oAppts));

                // The keys of all group copies in the series are also taken before Delete. After
                // the keys being deleted are subtracted, the remaining appointments are rendered
                // in full.
                ArrayList arrListAll = GetAffectedAppointmentList(sKey, true, allRecs);
                appAccess.Delete(sKey, allUsers, allRecs);

                // The note logged by the delete is kept in session, where HandleEmailNotifications
                // reads it.
                Session["MostRecentLoggedNoteForAppointment"] = appAccess.MostRecentLoggedNote;
                // remove duplicate keys that are in arrList, so that when arrListAll is checked
                // for orphan keys, there will be no user entered activity keys, since those keys are
                // already included in the arrList.
                arrListAll = RemoveDuplicateKeys(arrListAll, arrList);


                HandleEmailNotifications(appt);

                if (arrListAll.Count > 0)
                {
                    Valraria.Data.AppointmentList apptsInRecurringSeriesList = GetAppointments(arrListAll);
                    root.AppendChild(GetAppointmentXml(doc, apptsInRecurringSeriesList));

                }
                doc.AppendChild(root);
                OutputXml(doc.OuterXml);
            }
            catch
            {
                Output("No");
            }
        }

        /// <summary>
        /// Chooses the value that a startup script places in the opener's hidNotificationSetting
        /// field. The value is the user's notification setting only when a note was logged and the
        /// appointment has two or more attendees, any contact entry, or no attendance by the
        /// logged-in user; otherwise it is 0. A user without an email address always gets 444
        /// instead.
        /// </summary>
        private void HandleEmailNotifications(Valraria.Data.Appointment appt)
        {
            // With notifications turned off the logged note is cleared, which forces 0 below.
            if (CurrentUser.Calendar.EmailAppointmentNotification.Value == 0)
            {
                Session["MostRecentLoggedNoteForAppointment"] = "";
            }
            string emailAppointmentNotification = "0";
            bool appearsInTheCollectionOfUsers = false;
            foreach (Valraria.Data.AppMember appMem in appt.Users)
            {
                if (appMem.Key.CompareTo(CurrentUser.Key) == 0)
                {
                    appearsInTheCollectionOfUsers = true;
                    break;
                }
            }

            // Example: a single attendee who is the logged-in user, with no contacts, gives 0 even
            // when a note was logged.
            if (2 <= appt.Users.Count || 1 <= appt.AbEntryKeys.Count || !appearsInTheCollectionOfUsers)
            {
                if (0 < Session["MostRecentLoggedNoteForAppointment"].ToString().Length)
                {
                    emailAppointmentNotification = CurrentUser.Calendar.EmailAppointmentNotification.Value.ToString();
                }
            }

            if (CurrentUser.Details.EmailAddress.ToString().Trim().Length == 0)
            {
                this.Page.RegisterStartupScript("SendEmail", SessionVars.ScriptEnclose(@"if (null != window.dialogArguments.window.parent.top.document.getElementById('hidNotificationSetting')) {window.dialogArguments.window.parent.top.document.getElementById('hidNotificationSetting').value = 444;}"));
                return;
            }


            this.Page.RegisterStartupScript("SendEmail", SessionVars.ScriptEnclose(@"if (null != window.dialogArguments.window.parent.top.document.getElementById('hidNotificationSetting')) {window.dialogArguments.window.parent.top.document.getElementById('hidNotificationSetting').value = " + emailAppointmentNotification + ";}"));
        }

        /// <summary>
        /// Sets or clears completion for an appointment or a task; Params[2] equal to YES, in any
        /// case, means completed. Appointments also need Params[3] and Params[4], the all-users and
        /// all-recurrences flags. With only three parameters the index throws and the reply is No.
        /// </summary>
        private void CalendarComplete()
        {
            if (Params.Length < 3)
            {
                ShowError();
                return;
            }
            try
            {
                string sType = Params[0];
                string sKey = Params[1];
                bool bEnabled = Params[2].ToUpper() == "YES";
                switch (sType.ToUpper())
                {
                    case TYPE_APPOINTMENT:
                        {
                            string sCheckVal = Params[3];
                            string allRec = Params[4];

                            bool allUsers = Convert.ToBoolean(sCheckVal);
                            bool allRecs = Convert.ToBoolean(allRec);

                            Valraria.Data.Appointment appt = GetAppointment(sKey);
                            appt.Completed.Value = (bEnabled ? 1 : 0);
                            appAccess.Update(appt,
                                allUsers,
                                allRecs);

                            XmlDocument doc = new XmlDocument();
                            doc.AppendChild(GetAppointmentXml(doc, appt.Key, allUsers, allRecs));
                            OutputXml(doc.OuterXml);
                        }
                        break;
                    case TYPE_HOTLISTTASK:
                        {
                            Valraria.Data.Task task = GetTask(sKey);
                            task.Completed.Value = (bEnabled ? 1 : 0);
                            task.Alarm.Value = 0; // if a task been completed, no alarm should pop up
                            taskAccess.Update(task);
                            OutputXml(GetTaskXml(task.Key));
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                Output("No");
            }
        }

        #endregion // Calendar handlers

        #region Legend Handlers

        private void CalendarLegendChange()
        {
            if (Params.Length < 2)
            {
                ShowError();
                return;
            }
            string sID = Params[0];
            // Params[1] equal to 1 checks the member; any other value unchecks it.
            bool bChecked = Params[1] == "1";
            try
            {
                LegendCheck(sID, bChecked, false);
                Output("Yes");
            }
            catch
            {
                Output("No");
            }
        }

        /// <summary>
        /// Replies YES when the viewed calendar user is in the logged-in user's modify list,
        /// otherwise NO.
        /// </summary>
        private void CalendarFullAccess()
        {
            modList = GetCalendarUserModifyList();
            foreach (Valraria.Data.User auser in modList)
            {
                if (auser.UserId.Value.CompareTo(this.CurrentCalendarUserID) == 0)
                {
                    Output("YES");
                    return;
                }
            }
            Output("NO");
        }

        /// <summary>
        /// Sets LegendCheck for the member with the given ID, or for every member when the ID is
        /// empty, and saves the result through appAccess. On a user change it first restores the
        /// member recorded by the previous change to its saved state, unless that member has no
        /// color. It then records this member's current state before checking it. Example:
        /// switching from A to B gives A its earlier check state back, saves B's prior state and
        /// checks B.
        /// </summary>
        private void LegendCheck(string ID, bool IsChecked, bool IsThroughUserChange)
        {
            LoadLists();
            IEnumerator _ie = ulrList.GetEnumerator();

            if (IsThroughUserChange)
            {
                if (Session[SESS_PREV_CHECK_MEMBER_ID] != null
                    && Session[SESS_PREV_CHECK_STATE] != null)
                {
                    while (_ie.MoveNext())
                    {
                        AppMember _appMem = (AppMember)_ie.Current;
                        if (_appMem.Id == (Session[SESS_PREV_CHECK_MEMBER_ID] as string))
                        {
                            if (_appMem.ColorRef.ToString().CompareTo("") == 0)
                            {
                                break;
                            }
                            _appMem.LegendCheck = (Convert.ToBoolean(Session[SESS_PREV_CHECK_STATE]) ? 1 : 0);
                            appAccess.UpdateAppMember(_appMem);
                            break;
                        }
                    }
                }
                // Reset lets the second loop walk ulrList again from the start.
                _ie.Reset();
            }

            while (_ie.MoveNext())
            {
                AppMember _appMem = (AppMember)_ie.Current;
                if (ID == _appMem.Id || (ID.CompareTo("") == 0))
                {
                    if (IsThroughUserChange)
                    {
                        Session[SESS_PREV_CHECK_STATE] = _appMem.LegendCheck == 1 ? "true" : "false";
                        Session[SESS_PREV_CHECK_MEMBER_ID] = ID;
                    }
                    // A member checked directly while it has no color gets a fixed color so it can
                    // be drawn. A user change never assigns a color and never saves a colorless
                    // member.
                    if (_appMem.ColorRef.ToString().CompareTo("") == 0 && ID.CompareTo("") != 0 && !IsThroughUserChange)
                    {
                        _appMem.ColorRef = "FF0000";
                    }
                    _appMem.LegendCheck = (IsChecked ? 1 : 0);
                    if (!IsThroughUserChange || !((_appMem.ColorRef == string.Empty)))
                        appAccess.UpdateAppMember(_appMem);
                }
            }
        }

        /// <summary>
        /// Returns empty when no current appointment is set, and the error XML when it cannot be
        /// read. Otherwise it returns the key, the date-time, a quoted description with the long
        /// date, and the group and recurrence flags, where group means more than one attendee.
        /// </summary>
        private string GetCurrentAppointmentDataXML()
        {
            if (CurrentAppointmentKey == "")
            {
                return "";
            }

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("CurrentAppointmentData");
            Valraria.Data.Appointment appt = GetAppointment(CurrentAppointmentKey);
            if (appt == null)
            {
                return ErrorXml;
            }
            string isGroup = (appt.Users.Count > 1) ? "Yes" : "No";
            string isRecurring = (appt.IsRecurring.Value == 1) ? "Yes" : "No";
            root.AppendChild(MyXmlElement(doc, "Key", CurrentAppointmentKey));
            root.AppendChild(MyXmlElement(doc, "DateTime", MaxData.ParseDateTimeToMxDateTime(System.DateTime.Parse(appt.DateTime.ToString()))));
            root.AppendChild(MyXmlElement(doc, "Info", "\"" + appt.Text.Value + "\" on " + MaxData.ParseMxDateToLongDate(appt.DateTime)));
            root.AppendChild(MyXmlElement(doc, "IsGroup", isGroup));
            root.AppendChild(MyXmlElement(doc, "IsRecurring", isRecurring));
            doc.AppendChild(root);
            return doc.OuterXml;
        }

        /// <summary>
        /// CanDelete follows the appointment's IsModifiable flag.
        /// </summary>
        private string GetCanDeleteAppointmentXML()
        {
            if (CurrentAppointmentKey == "")
            {
                return "";
            }

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("CanDeleteAppointmentData");
            Valraria.Data.Appointment appt = GetAppointment(CurrentAppointmentKey);
            if (appt == null)
            {
                return ErrorXml;
            }
            string CanDeleteAppt = "No";
            if (appt.IsModifiable)
            {
                CanDeleteAppt = "Yes";
            }
            root.AppendChild(MyXmlElement(doc, "Key", CurrentAppointmentKey));
            root.AppendChild(MyXmlElement(doc, "CanDelete", CanDeleteAppt));
            doc.AppendChild(root);
            return doc.OuterXml;
        }

        /// <summary>
        /// Reads all recurrences of the current appointment and returns their brief form under
        /// Root.
        /// </summary>
        private string GetCurrentAppointmentDeleteDataXML()
        {
            if (CurrentAppointmentKey == "")
            {
                return "";
            }

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Root");
            Valraria.Data.AppointmentList appts;
            appts = GetAppointments(CurrentAppointmentKey, false, true);
            if (appts == null)
            {
                return ErrorXml;
            }
            root.AppendChild(GetAppointmentBriefXml(doc, appts));
            doc.AppendChild(root);
            return doc.OuterXml;
        }

        #endregion // Legend Handlers

        #region Duplicated Appointment Remover

        /// <summary>
        /// Keeps the first appointment for each pair of Type and DateTime values, in their original
        /// order. Two different appointments of the same type at the same moment therefore collapse
        /// into one.
        /// </summary>
        private Valraria.Data.AppointmentList RemovedDuplicateAppointments(Valraria.Data.AppointmentList apList)
        {
            Valraria.Data.AppointmentList apts = new Valraria.Data.AppointmentList();
            foreach (Valraria.Data.Appointment appt in apList)
            {
                bool exists = false;
                foreach (Valraria.Data.Appointment appt1 in apts)
                {
                    if ((appt.Type.Value == appt1.Type.Value) && (appt.DateTime.Value == appt1.DateTime.Value))
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    apts.Add(appt);
                }
            }
            return apts;
        }

        /// <summary>
        /// Returns the keys of list1 that are not in list2, keeping list1's order.
        /// </summary>
        private ArrayList RemoveDuplicateKeys(ArrayList list1, ArrayList list2)
        {
            ArrayList arrList = new ArrayList();
            foreach (string key in list1)
            {
                if (!list2.Contains(key))
                {
                    arrList.Add(key);
                }
            }
            return arrList;
        }

        #endregion // Duplicated Appointment Remover

        #region Local Strings

        /// <summary>
        /// Sends culture-specific names to the client; 24-hour mode is reported when the short time
        /// pattern contains H. Weekday IDs follow DayOfWeek, with 0 for Sunday. Month IDs are
        /// zero-based, so ID 0 holds the name GetAbbreviatedMonthName returns for month 1.
        /// </summary>
        private string GetLocalStringsXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement rootNode = doc.CreateElement("Root");
            doc.AppendChild(rootNode);

            XmlElement node = doc.CreateElement("Time");
            node.AppendChild(MyXmlElement(doc, "Show24Hours", (System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.IndexOf("H") > -1 ? "true" : "false")));
            node.AppendChild(MyXmlElement(doc, "AMDesignator", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.AMDesignator));
            node.AppendChild(MyXmlElement(doc, "PMDesignator", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.PMDesignator));
            rootNode.AppendChild(node);

            // Full Weekdays
            node = doc.CreateElement("WeekdayNamesFull");
            XmlElement node1;
            for (int n = 0; n < 7; n++)
            {
                node1 = MyXmlElement(doc, "WeekdayNameFull", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[n]);
                node1.SetAttribute("ID", n.ToString());
                node.AppendChild(node1);
            }
            rootNode.AppendChild(node);

            // Abbreviated Weekdays
            node = doc.CreateElement("WeekdayNamesShort");
            for (int n = 0; n < 7; n++)
            {
                node1 = MyXmlElement(doc, "WeekdayNameShort", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName((System.DayOfWeek)n));
                node1.SetAttribute("ID", n.ToString());
                node.AppendChild(node1);
            }
            rootNode.AppendChild(node);

            // 2-Chars long Weekdays
            node = doc.CreateElement("WeekdayNamesShortest");
            for (int n = 0; n < 7; n++)
            {
                node1 = MyXmlElement(doc, "WeekdayNameShortest", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetShortestDayName((System.DayOfWeek)n));
                node1.SetAttribute("ID", n.ToString());
                node.AppendChild(node1);
            }
            rootNode.AppendChild(node);

            // Full Months
            node = doc.CreateElement("MonthNamesFull");
            for (int n = 0; n < 12; n++)
            {
                node1 = MyXmlElement(doc, "MonthNameFull", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[n]);
                node1.SetAttribute("ID", n.ToString());
                node.AppendChild(node1);
            }
            rootNode.AppendChild(node);

            // Abbreviated Months
            node = doc.CreateElement("MonthNamesShort");
            for (int n = 0; n < 12; n++)
            {
                node1 = MyXmlElement(doc, "MonthNameShort", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(n + 1));
                node1.SetAttribute("ID", n.ToString());
                node.AppendChild(node1);
            }
            rootNode.AppendChild(node);

            return doc.OuterXml;
        }

        private XmlElement getLocalButtonsData(XmlDocument doc, string type, string caption, string tooltip)
        {
            XmlElement node = doc.CreateElement("Button");
            node.SetAttribute("Type", type);
            node.AppendChild(MyXmlElement(doc, "Caption", caption));
            node.AppendChild(MyXmlElement(doc, "Tooltip", tooltip));
            return node;
        }

        #endregion // Local Strings

        #endregion // Calendar Data

    }
}
