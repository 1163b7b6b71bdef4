/*
 * Shows a dialog that steps through a session-held table of appointment notifications one row at a
 * time and lets the user record a response for each. On every request, Page_Load calls Initialize
 * to pull the login string, address-book master, string resources and notification table out of
 * session. On the first request it also fills the captions and shows the row at the current index.
 * That index lives in view state, so each OK, Open or Cancel post-back advances it and shows the
 * next row through DisplayApptInfo, or registers a window-closing script once the table is
 * exhausted. OK also writes the chosen response and an alarm flag back to the appointment before
 * advancing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Employee.StaticClasses;
 
namespace Valraria.Employee.Dialogs
{
    public partial class Dialogs_Notification : System.Web.UI.Page, IRequiresSessionState
    {
private const String CurrentNotification_RowIndex_Name = "__CurrentNotification_RowIndex_Name__";
 
        #region Controls
 
        //hidden fields
        protected HtmlInputHidden hdfApptKey;
        protected HtmlInputHidden Parameter2;
        protected HtmlInputHidden hdfCommand;
        protected HtmlInputHidden hdfCurrentUserKey;
        protected HtmlInputHidden hdfApptRecurringId;
        /// <summary>
        /// Reset to "0" each time a row is shown; btnOK_Click updates every occurrence of a
        /// recurring appointment only when the posted-back value is "1".
        /// </summary>
        protected HtmlInputHidden hdfUpdateAllRecurringAppts;
 
        //Response
        protected Label lblResponseTitle;
        protected Label lblResponseText;
        protected Label lblSelectResp;
        protected RadioButton rdoRespNone;
        protected RadioButton rdoRespDecline;
        protected RadioButton rdoRespAccept;
        protected RadioButton rdoRespTentative;
                
        //Details
        protected Label lblDetailsTitle;
        protected Label lblSubject;
        protected TextBox txtSubject;
        protected Label lblScheduledFromTitle;
        protected Label lblScheduledOnTitle;
        protected TextBox lblScheduledFromText;
        protected TextBox lblScheduledOnText;
        protected Label lblApptWithTitle;
        protected TextBox lblConcerningText;
        protected Label lblApptForTitle;
        protected TextBox lblApptForText;
        protected TextBox lblApptForText2;
        protected TextBox lblApptForText3;
 
        //Buttons
        protected Button btnOK;
        protected Button btnOpen;
        protected Button btnCancel;

        protected HtmlForm formMain;

        #endregion Controls
 
        #region State

        private AddressBookMaster m_AbMaster;
        private string m_LoginString;
        private StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Rows are read by column name (Key, RecurringId, Text, ScheduledTime, FinishTime,
        /// Response, WithAbEntryKeys, ForEntryKey, Creator) at position m_CurrentRowIndex.
        /// </summary>
        private DataTable m_NotificationTbl;
        /// <summary>
        /// Set by Page_Load from Initialize's result and checked first by each click handler; this
        /// works because Page_Load runs before post-back control events in the ASP.NET page life
        /// cycle.
        /// </summary>
        private Boolean m_SessionExpired;

        /// <summary>
        /// Hides the base Profile property with a typed cast of the current context's profile.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get{return (DefaultProfile)this.Context.Profile;}
        }

        protected new ASP.global_asax ApplicationInstance
        {
          get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Zero-based row position in m_NotificationTbl, kept in view state so it survives
        /// post-backs; the getter stores 0 when the key is absent, so a new dialog starts at the
        /// first row.
        /// </summary>
        private Int32 m_CurrentRowIndex
        {
            get
            {
                if (ViewState["CurrentRowIndex"] == null)
                {
                    ViewState["CurrentRowIndex"] = 0;
                }
                return Convert.ToInt32(ViewState["CurrentRowIndex"]);
            }
            set
            {
                ViewState["CurrentRowIndex"] = value;
            }
        }
 
        #endregion State

        protected override void OnInitComplete(EventArgs e)
        {
            base.OnInitComplete(e);
        }
 
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            // Runs on first load and on every post-back, because the session objects live only in
            // instance fields that are rebuilt for each request.
            m_SessionExpired = !this.Initialize();
            if (m_SessionExpired) return;
 
            if (!IsPostBack)
            {
                LoadGuiStrings();
 
                User currentUser = (User)this.Session["loggedInUser"];
                // Exposes the logged-in user's key to the page through a hidden field; the cast
                // assumes the session entry holds a User.
                hdfCurrentUserKey.Value = currentUser.Key;
 
                DisplayApptInfo();
            }
        }

        #region Initialization & GUI Strings

        /// <summary>
        /// Returns false when the dialog cannot continue. If CheckLogin throws
        /// UnauthorizedAccessException, the window is closed with the value "2". Any other
        /// exception, such as a failed cast of a session value, registers a script that alerts the
        /// session-expired message, sets window.returnValue to '0' and closes the window.
        /// </summary>
        private Boolean Initialize()
        {
            try
            {
                m_LoginString = UserAccess.CheckLogin(this);
                m_AbMaster = (AddressBookMaster)Session["maxAb"];
                m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
                m_NotificationTbl = (DataTable)Session["CurrentNotifications"];
            }
            catch (UnauthorizedAccessException)
            {
                JavaScript.CloseWindow(this, "2");
                return false;
            }
            catch (Exception)
            {
                String sessionGone = this.m_StrResMgr.GetString(-1, "MSG_SESSION_EXPIRED");
                String exceptionScript = @"alert('Exception: " + sessionGone + @"');window.returnValue = '0';window_close('0');";

                ClientScript.RegisterClientScriptBlock(this.GetType(), "", SessionVars.ScriptEnclose(exceptionScript));
                return false;
            }

            // otherwise we're good
            return true;
        }
 
        /// <summary>
        /// Called only on the first request; every caption comes from the string resource manager
        /// using the -1 first argument.
        /// </summary>
        private void LoadGuiStrings()
        {
            lblResponseTitle.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_Response");
            lblSelectResp.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_SelResponse");
            rdoRespNone.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_None");
            rdoRespDecline.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_Decline");
            rdoRespAccept.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_Accept");
            rdoRespTentative.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_Tentative");
 
            lblDetailsTitle.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_Details");
            lblSubject.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_Subject");
            lblScheduledFromTitle.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ScheduledFrom");
            lblScheduledOnTitle.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ScheduledOn");
            lblApptWithTitle.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptWith");
            lblApptForTitle.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptFor");
 
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_Cancel");
            btnOK.Text = m_StrResMgr.GetString(-1, "GEN_OK");
            btnOpen.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_OpenAppt");
 
            this.Title = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_Title");
        }
 
        #endregion Initialization & GUI Strings
 
        #region Display

        /// <summary>
        /// Fills the hidden fields, subject, time, date, current response, "concerning" names, the
        /// "for" object description and the response prompt from the row at m_CurrentRowIndex. A
        /// single name cache is shared by all address-book lookups made during this call.
        /// </summary>
        private void DisplayApptInfo()
        {
            ResourceAccess resourceAccess = m_AbMaster.CreateResourceAccess(m_LoginString);

            hdfApptKey.Value = m_NotificationTbl.Rows[m_CurrentRowIndex]["Key"].ToString();
            hdfApptRecurringId.Value = m_NotificationTbl.Rows[m_CurrentRowIndex]["RecurringId"].ToString();
            // Each newly displayed row starts with the single-occurrence update choice.
            hdfUpdateAllRecurringAppts.Value = "0";
 
            this.txtSubject.Text = m_NotificationTbl.Rows[m_CurrentRowIndex]["Text"].ToString();
            // The time text covers start to finish, or the timeless message when the start is
            // exactly midnight (see GetTimeString).
            lblScheduledFromText.Text = GetTimeString(m_NotificationTbl.Rows[m_CurrentRowIndex]["ScheduledTime"].ToString(),
                                                    m_NotificationTbl.Rows[m_CurrentRowIndex]["FinishTime"].ToString());
            lblScheduledOnText.Text = GetDateString(m_NotificationTbl.Rows[m_CurrentRowIndex]["ScheduledTime"].ToString());
 
            // Stored response codes are 0 none, 1 accept, 2 decline and 3 tentative, the same
            // codes btnOK_Click writes back; any other value leaves every radio button as it was.
            int noteResp = Convert.ToInt32(m_NotificationTbl.Rows[m_CurrentRowIndex]["Response"]);
            switch (noteResp)
            {
                case 0:
                    rdoRespNone.Checked = true;
                    break;
                case 1:
                    rdoRespAccept.Checked = true;
                    break;
                case 2:
                    rdoRespDecline.Checked = true;
                    break;
                case 3:
                    rdoRespTentative.Checked = true;
                    break;
                default:
                    break;
            }

            String concerningAbEntries = m_NotificationTbl.Rows[m_CurrentRowIndex]["WithAbEntryKeys"].ToString();
            AbEntryAccess abEntryAccess = m_AbMaster.CreateAbEntryAccess(m_LoginString);
            // Keyed by address-book key; lets GetConcerningStr and the action-plan client lookup
            // reuse a name already read during this display.
            Hashtable abEntryHash = new Hashtable();
            // An empty key list is shown as the personal-appointment text, without any lookup.
            if (!String.IsNullOrEmpty(concerningAbEntries))
            {
                lblConcerningText.Text = GetConcerningStr(concerningAbEntries, abEntryAccess, abEntryHash);
            }
            else
            {
                lblConcerningText.Text = m_StrResMgr.GetString(-1, "GEN_APPT_PERSONAL");
            }
 
            String forEntryKey = m_NotificationTbl.Rows[m_CurrentRowIndex]["ForEntryKey"].ToString();
            // Cleared first so text from a previously displayed row never carries over.
            lblApptForText.Text = lblApptForText2.Text = lblApptForText3.Text = "";
            if (!String.IsNullOrEmpty(forEntryKey))
            {
                lblApptForTitle.Visible = true;
                // ObjectType.IsForObject decides which kind of record the for-key points at; only
                // the opportunity, action-plan and case kinds fill the for-text, and a key of any
                // other kind leaves the title visible with the cleared fields.
                if (ObjectType.IsForObject(forEntryKey, (int)ObjectType.Opportunity))
                {
                    try
                    {
                        lblApptForText.Visible = lblApptForText2.Visible = lblApptForText3.Visible = true;
                       
                        OpportunityAccess oppAccess = m_AbMaster.CreateOpportunityAccess(m_LoginString);
                        // The key is wrapped with MxSearchString.MakeKEY before the read; the
                        // first returned opportunity is the one displayed.
                        OpportunityList oppList = oppAccess.ReadList(MxSearchString.MakeKEY(forEntryKey));
                        if (oppList.Count > 0)
                        {
                            Opportunity tempOpportunity = oppList[0];
                            lblApptForText.Text = String.Format(m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptForOpp_1"), tempOpportunity.ParentName.Value);
                            lblApptForText2.Text = String.Format(m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptForOpp_2"), tempOpportunity.Objective.Value);
                            lblApptForText3.Visible = false;
                        }
                        else
                        {
                            // Thrown so that an empty result reaches the same catch as a read
                            // failure and shows the no-access text.
                            throw new Exception("No Access");
                        }
                    }
                    catch
                    {
                        // Any failure in this branch collapses the display to a single no-access
                        // line and hides the other two fields.
                        lblApptForText.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptFor_NoAccess");
                        lblApptForText2.Text = lblApptForText3.Text = "";
                        lblApptForText2.Visible = lblApptForText3.Visible = false;
                    }
                }
                else if (ObjectType.IsForObject(forEntryKey, (int)ObjectType.ActionPlan))
                {
                    try
                    {
                        lblApptForText.Visible = lblApptForText2.Visible = lblApptForText3.Visible = true;
                       
                        ActionPlanAccess actionAccess = m_AbMaster.CreateActionPlanAccess(m_LoginString);
                        // Unlike the opportunity and case reads, the for-key is passed to ReadList
                        // without MakeKEY wrapping.
                        ActionPlanList actionList = actionAccess.ReadList(forEntryKey);
                        if (actionList.Count > 0)
                        {
                            ActionPlan tempActionPlan = actionList[0];
                            String clientName = null;
                            // A failure to read the client only replaces the client name with the
                            // no-access text; the action-plan description is still shown.
                            try 
                            {
                              clientName = GetAbEntryName(tempActionPlan.ClientKey.Value, abEntryAccess, abEntryHash);
                            }
                            catch
                            {
                              clientName = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptFor_NoAccess");
                            }

                            // Reuses the opportunity format strings, with the client name in place
                            // of the parent name and the description in place of the objective.
                            lblApptForText.Text = String.Format(m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptForOpp_1"), clientName);
                            lblApptForText2.Text = String.Format(m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptForOpp_2"), tempActionPlan.Description.Value);
                            lblApptForText3.Visible = false;
                        }
                    }
                    catch
                    {
                        lblApptForText.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptFor_NoAccess");
                        lblApptForText2.Text = lblApptForText3.Text = "";
                        lblApptForText2.Visible = lblApptForText3.Visible = false;
                    }
                }
                else if (ObjectType.IsForObject(forEntryKey, (int)ObjectType.CsCase))
                {
                    try
                    {
                        lblApptForText.Visible = lblApptForText2.Visible = lblApptForText3.Visible = true;
                       
                        CSCaseAccess caseAccess = m_AbMaster.CreateCSCaseAccess(m_LoginString);
                        CSCaseList caseList = caseAccess.ReadList(MxSearchString.MakeKEY(forEntryKey));
                        if (caseList.Count > 0)
                        {
                            CSCase tempCase = caseList[0];
                            // Cases fill all three lines: case number and parent name, then
                            // subject, then deadline date.
                            lblApptForText.Text = String.Format(m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptForCS_1"), tempCase.CaseNumber.Value, tempCase.ParentName.Value);
                            lblApptForText2.Text = String.Format(m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptForCS_2"), tempCase.Subject.Value);
                            lblApptForText3.Text = String.Format(m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptForCS_3"), tempCase.DeadlineDate.Value);
                        }
                        else
                        {
                            throw new Exception("No Access");
                        }
                    }
                    catch
                    {
                        lblApptForText.Text = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptFor_NoAccess");
                        lblApptForText2.Text = lblApptForText3.Text = "";
                        lblApptForText2.Visible = lblApptForText3.Visible = false;
                    }
                }
            }
            else
            {
                lblApptForTitle.Visible = false;
                lblApptForText.Visible = lblApptForText2.Visible = lblApptForText3.Visible = false;
            }
 
            // For a non-recurring appointment (RecurringId 0), the prompt names the creator
            // through the resource access; for a recurring one, a fixed recurring-appointment
            // message is used.
            if (Convert.ToInt32(m_NotificationTbl.Rows[m_CurrentRowIndex]["RecurringId"]) == 0)
            {
                lblResponseText.Text = String.Format(m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_ResponseMessage"),
                                                        resourceAccess.GetUserDisplayName(m_NotificationTbl.Rows[m_CurrentRowIndex]["Creator"].ToString()));
            }
            else
            {
                lblResponseText.Text = m_StrResMgr.GetString(-1, "GEN_NOTIFICATION_ResponseMessageRecurring");
            }
        }

        /// <summary>
        /// Advances the view-state index before testing it, so after the last row the index is left
        /// one past the end and null is returned. For example, with 2 rows and index 1, it moves to
        /// 2 and returns null.
        /// </summary>
        private string GetNextNotificationKey()
        {
            m_CurrentRowIndex++;
            if (m_CurrentRowIndex < m_NotificationTbl.Rows.Count)
            {
                return m_NotificationTbl.Rows[m_CurrentRowIndex]["Key"].ToString();
            }

            return null;
        }

        /// <summary>
        /// Drops leading CRLF pairs, cuts text longer than length and appends "...", then keeps
        /// only the text before the first remaining CRLF, appending "..." when more followed.
        /// Example: "\r\n\r\nHello\r\nWorld" with length 20 becomes "Hello\r\nWorld", then
        /// "Hello...". The loop ends as soon as IndexOf returns anything but 0.
        /// </summary>
        private String TrimText(String text, Int32 length)
        {
            Int32 breakPoint = 0;
            while (breakPoint == 0)
            {
                if ((breakPoint = text.IndexOf("\r\n")) == 0)
                {
                    text = text.Remove(0, 2);
                }
                else
                {
                    continue;
                }
            }

            if (text.Length > length)
            {
                text = text.Substring(0, length) + "...";
            }

            if ((breakPoint = text.IndexOf("\r\n")) > 0)
            {
                Int32 oldLength = text.Length - 1;
                text = text.Substring(0, breakPoint);
                if (breakPoint < oldLength)
                {
                    text += "...";
                }
            }

            return text;
        }

        /// <summary>
        /// Parses with Convert.ToDateTime and formats with the current culture's long date pattern.
        /// </summary>
        private String GetDateString(String dateValue)
        {
            DateTime tempTime = Convert.ToDateTime(dateValue);

            return tempTime.ToLongDateString();
        }
        
        /// <summary>
        /// A start at exactly 00:00 is treated as timeless and returns that message whatever the
        /// end is. Otherwise it returns "start to end" in short time format, for example "9:00 AM
        /// to 10:30 AM" under en-US.
        /// </summary>
        private String GetTimeString(String startTimeValue, String endTimeValue)
        {          
            DateTime tempStartTime = Convert.ToDateTime(startTimeValue);
            if (tempStartTime.Hour == 0 && tempStartTime.Minute == 0)
            {
                return m_StrResMgr.GetString(-1, "MSG_ALARM_Timeless");
            }

            DateTime tempEndTime = System.DateTime.MaxValue;
            // An end string equal to the long-date text of DateTime.MaxValue means no finish time,
            // so only the start is returned.
            if (endTimeValue != System.DateTime.MaxValue.ToLongDateString())
            {
                tempEndTime = Convert.ToDateTime(endTimeValue);
                return tempStartTime.ToShortTimeString() + " to " + tempEndTime.ToShortTimeString();
            }
            else
            {
                return tempStartTime.ToShortTimeString();
            }
        }

        /// <summary>
        /// Single-value form of the same rule: midnight gives the timeless message, and any other
        /// time gives its short time text.
        /// </summary>
        private String GetTimeString(String timeValue)
        {
            DateTime tempTime = Convert.ToDateTime(timeValue);
            if (tempTime.Hour == 0 && tempTime.Minute == 0)
            {
              return m_StrResMgr.GetString(-1, "MSG_ALARM_Timeless");
            }

            return tempTime.ToShortTimeString();
        }

        /// <summary>
        /// Splits the keys on '|' and discards empty pieces, so "k1||k2" gives two keys. Readable
        /// names are joined with "; ". Each lookup failure only sets a flag, and the no-access text
        /// is then appended once at the end, or used alone when no name was read. A string of only
        /// separators yields the personal-appointment text.
        /// </summary>
        private String GetConcerningStr(String withAbEntryKeys, AbEntryAccess abAccess, Hashtable abNameHash)
        {
            String concerningStr = "";
            String[] abKeys = withAbEntryKeys.Split(new char[] { '|' }, 
                                    StringSplitOptions.RemoveEmptyEntries);
            if (abKeys.Length == 0)
            {
                concerningStr = m_StrResMgr.GetString(-1, "GEN_APPT_PERSONAL");
            }
            else
            {
                Boolean no_access = false;
                String abNameStr = "";
                foreach (String abKey in abKeys)
                {
                    String abName = null;
                    try
                    {
                      abName = GetAbEntryName(abKey, abAccess, abNameHash);
                      if (abNameStr == "")
                      {
                          abNameStr = abName;
                      }
                      else
                      {
                          abNameStr += "; " + abName;
                      }
                    }
                    catch
                    {
                      no_access = true;
                    }
                }
                if (no_access)
                {
                    if (abNameStr == "")
                    {
                        abNameStr = m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptFor_NoAccess");
                    }
                    else
                    {
                        abNameStr += "; " + m_StrResMgr.GetString(-1, "FLD_NOTIFICATION_ApptFor_NoAccess");
                    }
                }

                concerningStr = abNameStr;    
            }

            return concerningStr;
        }

        /// <summary>
        /// Returns the cached name when the key was already seen in this display. Otherwise it
        /// reads the entry by its MakeKEY-wrapped key and builds the name by exact runtime type:
        /// Company gives the company name, while Individual and Contact give "Last, First" plus " -
        /// Company" when a company is set. It throws MxReadRightException when nothing is returned,
        /// and callers catch this to show no-access text.
        /// </summary>
        private String GetAbEntryName(String abKey, AbEntryAccess abAccess, Hashtable abNameHash)
        {
            if (abNameHash.ContainsKey(abKey))
            {
                return (String)abNameHash[abKey];
            }

            ArrayList tempAryList = new ArrayList();
            AbEntryList abEntriesList = abAccess.ReadListFull(MxSearchString.MakeKEY(abKey), tempAryList, QueryReadOption.ENTRYTYPEONLY);
            if (abEntriesList != null && abEntriesList.Count > 0)
            {
                AbEntry abEntry = abEntriesList[0];

                String abName = null;
                if (abEntry.GetType() == typeof(Company))
                {
                    Company tempCompany = (Company)abEntry;
                    abName = tempCompany.CompanyName.Value;
                }
                else if (abEntry.GetType() == typeof(Individual))
                {
                    Individual tempIndividual = (Individual)abEntriesList[0];
                    if (String.IsNullOrEmpty(tempIndividual.CompanyName.Value))
                    {
                        abName = GetAbEntryName(tempIndividual.FirstName.Value, tempIndividual.LastName.Value);
                    }
                    else
                    {
                        abName = GetAbEntryName(tempIndividual.FirstName.Value, tempIndividual.LastName.Value) + " - " + tempIndividual.CompanyName.Value;
                    }
                }
                else if (abEntry.GetType() == typeof(Contact))
                {
                    Contact tempContact = (Contact)abEntriesList[0];
                    if (String.IsNullOrEmpty(tempContact.CompanyName.Value))
                    {
                        abName = GetAbEntryName(tempContact.FirstName.Value, tempContact.LastName.Value);
                    }
                    else
                    {
                        abName = GetAbEntryName(tempContact.FirstName.Value, tempContact.LastName.Value) + " - " + tempContact.CompanyName.Value;
                    }
                }

                // The result is cached even when it stays null because the entry is of none of the
                // three handled types.
                abNameHash[abKey] = abName;
                return abName;
            }
            else
            {
                throw new MxReadRightException();                
            }
        }

        /// <summary>
        /// Formats a person's name as last name first: ("Ann", "Lee") gives "Lee, Ann", while an
        /// empty or null first name gives just the last name.
        /// </summary>
        private String GetAbEntryName(String firstName, String lastName)
        {
            if (!String.IsNullOrEmpty(firstName))
            {
                return lastName + ", " + firstName;
            }
            else
            {
                return lastName;
            }
        }

        /// <summary>
        /// Registers a script block under the key "Close" that calls the page's window_close
        /// function; it returns an empty string, so the callers' Response.Write adds nothing and
        /// the registered block does the closing.
        /// </summary>
        private string GetWindowCloseScript()
        {
            System.Text.StringBuilder script = new System.Text.StringBuilder("");
            script.Append("<script type=\"text/javascript\">");
            script.Append("window_close()");
            script.Append("</script>");

            this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "Close", script.ToString());

            return "";
        }

        #endregion Display
 
        #region Control Events
 
        /// <summary>
        /// Moves to the next notification without saving anything for the current one, and closes
        /// the dialog when none remain.
        /// </summary>
        protected void btnOpen_Click(Object sender, EventArgs e)
        {
            if (m_SessionExpired) return;

            string nextNotificationKey = GetNextNotificationKey();
            if (!String.IsNullOrEmpty(nextNotificationKey))
            {
                DisplayApptInfo();
            }
            else
            {
                Response.Write(GetWindowCloseScript());
            }
        }

        /// <summary>
        /// Saves the selected response for the current row's appointment, then moves on or closes
        /// exactly as Open and Cancel do. If the appointment cannot be read, nothing is saved but
        /// the dialog still advances.
        /// </summary>
        protected void btnOK_Click(Object sender, EventArgs e)
        {
            if (m_SessionExpired) return;

            String apptKey = m_NotificationTbl.Rows[m_CurrentRowIndex]["Key"].ToString();

            AppointmentAccess apptAccess = m_AbMaster.CreateAppointmentAccess(m_LoginString);
            // Reads the appointment by key; the four empty strings and false are passed unchanged
            // to the data layer.
            AppointmentList apptList = apptAccess.ReadListSpecial(apptKey, "", "", "", "", false, QueryReadOption.ENTRYTYPEONLY);
            if (apptList != null && apptList.Count > 0)
            {
                Appointment tempAppt = apptList[0];
                // Sets the appointment's Alarm field to 1 before saving.
                tempAppt.Alarm.Value = 1;
                // Maps the radio buttons to the codes DisplayApptInfo reads; when none of the
                // first three is checked, the tentative code 3 is written.
                if (rdoRespNone.Checked)
                {
                    tempAppt.Rsvp.Value = 0;
                }
                else if (rdoRespAccept.Checked)
                {
                    tempAppt.Rsvp.Value = 1;
                }
                else if (rdoRespDecline.Checked)
                {
                    tempAppt.Rsvp.Value = 2;
                }
                else
                {
                    tempAppt.Rsvp.Value = 3;
                }

                // The third argument chooses whether the update covers every occurrence of a
                // recurring series, driven by the posted-back hidden field.
                apptAccess.Update(tempAppt, false, hdfUpdateAllRecurringAppts.Value == "1");
            }

            string nextNotificationKey = GetNextNotificationKey();
            if (!String.IsNullOrEmpty(nextNotificationKey))
            {
                DisplayApptInfo();
            }
            else
            {
                Response.Write(GetWindowCloseScript());
            }
        }

        /// <summary>
        /// Behaves the same as Open: it skips the current notification without saving and closes
        /// after the last one.
        /// </summary>
        protected void btnCancel_Click(Object sender, EventArgs e)
        {
            if (m_SessionExpired) return;

            string nextNotificationKey = GetNextNotificationKey();
            if (!String.IsNullOrEmpty(nextNotificationKey))
            {
                DisplayApptInfo();
            }
            else
            {
                Response.Write(GetWindowCloseScript());
            }
        }
 
        #endregion Control Events
    }
}
