/*
 * Shows the details of one calendar task on a mobile page, chosen by the "key" value of the
 * request. Page_Load checks access, records this page for back links, reads the string resource
 * manager from session and builds the data access objects before anything is displayed.
 * DisplayDetailsTask then loads the task and counts its related items. It hands both to a
 * TaskDetailsOutput bound to the panel, and then either redirects for a requested action or writes
 * the task's rows. The access objects and m_StrMgr are shared fields, so they must be set before
 * GetCurrentTask, ManageActions, DisplayFields or GetParentName run.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput;
using Valraria.Administrator;

#endregion

namespace Valraria.Wireless.Content.Calendar
{
    /// <summary>
    /// :Class: DetailsTask
    /// </summary>
    public class DetailsTask : MobilePage
    {
        protected DeviceSpecific iPhone;
        protected DeviceSpecific devSpec;
        /// <summary>
        /// Panel that TaskDetailsOutput writes every row into; the other controls are declared for
        /// the markup and are not used by this class.
        /// </summary>
        protected global::System.Web.UI.MobileControls.Panel detailsTaskPanel;
        protected global::System.Web.UI.MobileControls.Image backLink;
        protected global::System.Web.UI.MobileControls.Image mainLink;
        protected global::System.Web.UI.MobileControls.Label lblABSpace;
        protected global::System.Web.UI.MobileControls.Image mainABLink;
        protected global::System.Web.UI.MobileControls.Label lblOppSpace;
        protected global::System.Web.UI.MobileControls.Image mainOppLink;
        protected global::System.Web.UI.MobileControls.Label lblCSCasesSpace;
        protected global::System.Web.UI.MobileControls.Image mainCSCasesLink;
        protected global::System.Web.UI.MobileControls.Image mainCalendarLink;
        protected global::System.Web.UI.MobileControls.Label lblCLibrarySpace;
        protected global::System.Web.UI.MobileControls.Image mainCLibraryLink;
        protected global::System.Web.UI.MobileControls.Label lblDashBoardsSpace;
        protected global::System.Web.UI.MobileControls.Image mainDashboardsLink;
        protected global::System.Web.UI.MobileControls.Form Form1;
        /// <summary>
        /// Typed view of the running application object, got by casting
        /// Context.ApplicationInstance; the cast throws if the application is of another type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Typed view of the current profile, cast from Context.Profile the same way.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(Context.Profile));
            }
        }

        #region private Constants

        /// <summary>
        /// Wrapper for the request's "key" value, set in GetCurrentTask and reused to build the
        /// edit URL for the MODIFY action.
        /// </summary>
        private Encodable CurrentKey;
        private string LoginString;
        /// <summary>
        /// Session object that every access field below is created from in PrepareMaxData, each
        /// with the same LoginString.
        /// </summary>
        private AddressBookMaster abMaster;
        private AbEntryAccess abAccess;
        private CSCaseAccess caseAccess;
        private OpportunityAccess oppAccess;
        private TaskAccess taskAccess;
        private OptionAccess optAccess;
        #endregion

        #region private variables

        /// <summary>
        /// First task whose key matches the request; when none matches it stays unset and
        /// DisplayDetailsTask stops before anything reads it.
        /// </summary>
        private Task CurrentTask;
        /// <summary>
        /// Renderer created only after a task is found; ManageActions reads the requested action
        /// from it, so it must exist before that call.
        /// </summary>
        private TaskDetailsOutput taskDet;
        /// <summary>
        /// Taken from session on each load; every caption in this class is looked up through it
        /// with -1 as the first argument.
        /// </summary>
        private StrResourceMgr m_StrMgr;
        #endregion

        #region Events

        /// <summary>
        /// The steps run in a fixed order: access check, back links, string manager, data objects,
        /// display; display needs everything set before it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            SessionManagement.CheckAccess(this);
            // Back Link Management
            if (BackLinkManagement.GetLastPage(this) != "blCalTaskDetails")
            {
                BackLinkManagement.Clear(this, "blCalTaskDetails");
            }
            BackLinkManagement.Set(this, "blCalTaskDetails");
            // Get required managers
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            // Get used MAX objects
            PrepareMaxData();

            DisplayDetailsTask();
        }
        #endregion

        #region Display Details Task

        /// <summary>
        /// Prepares Max Data objects
        /// </summary>
        private void PrepareMaxData()
        {
            // The login string is read first because each Create call below takes it.
            LoginString = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);

            abAccess = abMaster.CreateAbEntryAccess(LoginString);
            caseAccess = abMaster.CreateCSCaseAccess(LoginString);
            oppAccess = abMaster.CreateOpportunityAccess(LoginString);
            taskAccess = abMaster.CreateTaskAccess(LoginString);
            optAccess = abMaster.CreateOptionAccess(LoginString);
        }

        /// <summary>
        /// Returns false only for "-none-", so the caller goes on to render the page; any other
        /// action, known or not, returns true and the caller renders nothing more. The three known
        /// actions redirect.
        /// </summary>
        private bool ManageActions()
        {
            string action = taskDet.GetAction(this);
            switch (action)
            {
                case "-none-":
                    return false;
                case "ViewABENTRY":
                    // Stays empty when the parent type matches none of the cases below, so the
                    // redirect then carries an empty key.
                    string AbenKey = "";

                    // The parent's type decides where the address book entry is found.
                    int ptype = ObjectType.GetObjectType(CurrentTask.ParentKey.Value);
                    switch (ptype)
                    {
                        // For a case or an opportunity, the linked contact's entry is preferred;
                        // if looking it up throws, the parent entry's key is used instead, and an
                        // empty contact key goes straight to the parent entry.
                        case ObjectType.CsCase:
                            CSCase cas = MaxData.getCSCaseByKey(caseAccess, CurrentTask.ParentKey.Value);
                            if (!string.IsNullOrEmpty(cas.ContactKey.Value))
                            {
                                try
                                {
                                    AbenKey = MaxData.getEntryByKey(abAccess, cas.ContactKey.Value).Key;
                                }
                                catch
                                {
                                    AbenKey = MaxData.getEntryByKey(abAccess, cas.ParentKey).Key;
                                }
                                break;
                            }
                            AbenKey = MaxData.getEntryByKey(abAccess, cas.ParentKey).Key;
                            break;
                        case ObjectType.OppContact:
                            Opportunity oppent = MaxData.getOppEntryByKey(oppAccess, CurrentTask.ParentKey.Value);
                            if (!string.IsNullOrEmpty(oppent.ContactKey.Value))
                            {
                                try
                                {
                                    AbenKey = MaxData.getEntryByKey(abAccess, oppent.ContactKey.Value).Key;
                                }
                                catch
                                {
                                    AbenKey = MaxData.getEntryByKey(abAccess, oppent.ParentKey).Key;
                                }
                                break;
                            }
                            AbenKey = MaxData.getEntryByKey(abAccess, oppent.ParentKey).Key;
                            break;
                        // These types are address book entries themselves, so the task's parent
                        // key is looked up directly.
                        case ObjectType.AbEntry:
                        case ObjectType.AbIndividual:
                        case ObjectType.Contact:
                        case ObjectType.AbuEntry:
                            AbenKey = MaxData.getEntryByKey(abAccess, CurrentTask.ParentKey.Value).Key;
                            break;
                    }
                    // Clears the target page's back-link entry before leaving, so the entry page
                    // starts a new trail.
                    BackLinkManagement.Clear(this, "blABDetailsPage");
                    RedirectToMobilePage(UrlManagement.OppViewAbEntryUrl(new Encodable(this, "key", true, AbenKey)));
                    break;
                case "MODIFY":
                    BackLinkManagement.Clear(this, "blCalTaskEditDetails");
                    // Edits the current task by passing its key, while AddTASK below opens the
                    // same edit page with no key.
                    RedirectToMobilePage(UrlManagement.EditTaskUrl(CurrentKey));
                    break;
                case "AddTASK":
                    BackLinkManagement.Clear(this, "blCalTaskEditDetails");
                    RedirectToMobilePage(UrlManagement.EditTaskUrl());
                    break;
            }
            return true;
        }

        /// <summary>
        /// Renders nothing at all when no task matches the key.
        /// </summary>
        private void DisplayDetailsTask()
        {
            if (!GetCurrentTask())
                return;
            // Counts the items related to the task so the renderer can show them alongside the
            // actions.
            EntryStats stats = new EntryStats(SessionManagement.ABMaster(this),
                                              SessionManagement.LoginString(this),
                                              SessionManagement.CurrentUser(this));
            stats.Count(CurrentTask);
            taskDet = new TaskDetailsOutput(detailsTaskPanel, CurrentTask, stats.Counts, m_StrMgr);
            // A requested action takes precedence; the title, actions and fields are drawn only
            // when no action was given.
            if (ManageActions())
                return;
            taskDet.DoNotShowEmptyRows = true;
            taskDet.DisplayActions();
            taskDet.DisplayTitle(m_StrMgr.GetString(-1, "FLD_CAL_TASK_TITLE"));
            DisplayFields();
            taskDet.DisplayEnd();
        }

        /// <summary>
        /// Searches tasks by the request key and keeps the first result if several match; returns
        /// false when the list is empty.
        /// </summary>
        private bool GetCurrentTask()
        {
            CurrentKey = new Encodable(this, "key");
            TaskList tasks = taskAccess.ReadList(Search.KEY(CurrentKey.Value));
            if (tasks.Count > 0)
            {
                CurrentTask = tasks[0];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the rows in a fixed order: date and time, text, priority, completion, owner, then
        /// either the parent or a personal-task line.
        /// </summary>
        private void DisplayFields()
        {
            Label dateCol = new Label();
            Label timeCol = new Label();
            // BreakAfter false on both labels keeps the date and time on one row.
            dateCol.BreakAfter = false;
            dateCol.Text = Common.WriteDate(this, CurrentTask.DateTime.Value);
            dateCol.Wrapping = Wrapping.NoWrap;
            timeCol.BreakAfter = false;
            // A timeless task shows "-" as its time. Otherwise the time is written with the short
            // time pattern "t" of the current culture; for example, 14:30 gives "2:30 PM" under
            // en-US.
            if (!CurrentTask.Timeless.Value)
            {
                timeCol.Text = string.Format("{0}", MaxData.ParseMxDateToTimeOnly(CurrentTask.DateTime).ToString("t"));
            }
            else
            {
                timeCol.Text = "-";
            }
            // NoWrap1 is set only around the date and time row, so later rows wrap normally.
            taskDet.NoWrap1 = true;
            taskDet.DisplayRow(dateCol, timeCol);
            taskDet.NoWrap1 = false;
            taskDet.DisplayLongTextField(CurrentTask.Text.FieldLabel, CurrentTask.Text.Value);
            taskDet.DisplayField(CurrentTask.Priority);
            // Only a Completed value of exactly 1 counts as complete; every other value shows the
            // incomplete text.
            taskDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_COMP"),
                                 CurrentTask.Completed.Value == 1 ? m_StrMgr.GetString(-1, "GEN_TASK_COMP") : m_StrMgr.GetString(-1, "GEN_TASK_INCOMP"));
            taskDet.DisplayField(CurrentTask.Owner.FieldLabel, MaxData.GetOptionListDisplayValue(this, optAccess, CurrentTask.Owner));
            string parentName;
            // The parent row is shown when either the parent key or the parent contact key is
            // non-empty; otherwise the task is labelled as personal.
            if ((0 < CurrentTask.ParentKey.Value.Length) || (0 < CurrentTask.ParentContactKey.Value.Length))
            {
                parentName = GetParentName(CurrentTask.ParentKey.Value, CurrentTask.ParentContactKey.Value);
                taskDet.DisplayLongTextField(m_StrMgr.GetString(-1, "FLD_CAL_TASK_WITH"), parentName);
            }
            else
            {
                taskDet.DisplayField(m_StrMgr.GetString(-1, "FLD_CAL_TASK_TITLE_EMPTY"), m_StrMgr.GetString(-1, "GEN_TASK_PERSONAL"));
            }
        }

        /// <summary>
        /// Returns the name of the parent of the current task
        /// </summary>
        private string GetParentName(string parentKey)
        {
            // Passes null as the contact key, so case and opportunity parents have no second
            // contact to fall back on.
            return GetParentName(parentKey, null);
        }

        /// <summary>
        /// Builds an HTML fragment for the parent: values from entries go through HtmlEncode and
        /// lines are joined with "&lt;br&gt;". Any exception gives a "not found" message built from
        /// objCaption, which holds the caption of the type reached before the failure. A parent
        /// type that matches no case returns an empty string.
        /// </summary>
        private string GetParentName(string parentKey, string parentContactKey)
        {
            string objCaption = m_StrMgr.GetString(-1, "GEN_HOTLIST_PARENT");
            string result;
            try
            {
                string key = String.Empty;
                string objName = String.Empty;
                string contactParentName = String.Empty;
                int ctype = ObjectType.GetObjectType(parentKey);
                switch (ctype)
                {
                    case ObjectType.AbEntry:
                        objCaption = m_StrMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");
                        AbEntry ent = MaxData.getEntryByKey(abAccess, parentKey);
                        if (ent == null)  // then the AbEntry is private and not accessible
                        {
                            key = m_StrMgr.GetString(-1, "GEN_HOTLIST_PRIVATE_ENTRY");
                        }
                        else
                        {
                            key = Server.HtmlEncode(MaxData.getEntryName(ent));
                        }
                        break;
                    case ObjectType.AbIndividual:
                    case ObjectType.AbuEntry:
                        objCaption = m_StrMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");
                        // This entry is not checked for null; if the name lookup throws, the outer
                        // catch returns the not-found text.
                        key = MaxData.getEntryNameLastFirstDashCompany(abMaster, LoginString,
                                                                           MaxData.getEntryByKey(abAccess, parentKey));
                        key = Server.HtmlEncode(key);
                        break;
                    case ObjectType.Contact:
                        {
                            objCaption = m_StrMgr.GetString(-1, "GEN_HOTLIST_ABOOK_ENTRY");
                            // The unidentified-contact text stays when the entry is null; a cast
                            // failure on a non-Contact entry reaches the outer catch.
                            key = m_StrMgr.GetString(-1, "GEN_HOTLIST_UNIDENTIFIED_CONTACT");
                            Contact entry = (Contact)MaxData.getEntryByKey(abAccess, parentKey);
                            if (entry != null)
                            {
                                string name = MaxData.getEntryName(entry);
                                string comp = MaxData.findParentNameOfContact(abAccess, entry);
                                key = Server.HtmlEncode(String.Format("{0} - {1}", name, comp));
                            }
                            break;
                        }
                    case ObjectType.CsCase:
                        {
                            objCaption = m_StrMgr.GetString(-1, "GEN_HOTLIST_CS_CASE");
                            CSCase cs = MaxData.getCSCaseByKey(caseAccess, parentKey);
                            // The case's parent company name is found first, because it serves
                            // both as the last fallback name and as the "for" line.
                            string parentCompName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, cs.ParentKey));
                            if (cs.ContactKey.Value != string.Empty)
                            {
                                string contactName;
                                // The name is tried in turn from the case's contact, then from the
                                // task's parent contact key, and finally falls back to the company
                                // name.
                                try
                                {
                                    contactName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, cs.ContactKey.Value));
                                    contactParentName = MaxData.findParentNameOfContact(abAccess, (Contact)MaxData.getEntryByKey(abAccess, cs.ContactKey.Value));
                                    objName = contactName + " - " + contactParentName;
                                }
                                catch
                                {
                                    try
                                    {
                                        contactName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, parentContactKey));
                                        contactParentName = MaxData.findParentNameOfContact(abAccess, (Contact)MaxData.getEntryByKey(abAccess, parentContactKey));
                                        objName = contactName + " - " + contactParentName;
                                    }
                                    catch
                                    {
                                        objName = parentCompName;
                                    }
                                }
                            }
                            else
                            {
                                objName = parentCompName;
                            }
                            string subject = cs.Subject.Value;
                            // The lines are the name, the "for" caption, the company, the subject
                            // caption, the subject, and then the deadline caption with the
                            // deadline, each separated by "<br>".
                            key = Server.HtmlEncode(objName) + "<br>";
                            key = key + m_StrMgr.GetString(-1, "GEN_TXT_CASE_FOR") + "<br>" + Server.HtmlEncode(parentCompName) + "<br>";
                            key = key + m_StrMgr.GetString(-1, "GEN_TXT_CASE_SUBJECT") + "<br>" + Server.HtmlEncode(subject) + "<br>";
                            string deadline = "";
                            // The deadline is parsed with the current culture and rewritten in the
                            // general "g" pattern; a value that fails to parse leaves the line
                            // blank.
                            if (0 < cs.DeadlineDate.Value.Length)
                            {
                                try
                                {
                                    DateTime d = DateTime.Parse(cs.DeadlineDate.Value);
                                    deadline = d.ToString("g");
                                }
                                catch (Exception)
                                {
                                    deadline = "";
                                }
                            }
                            key = key + m_StrMgr.GetString(-1, "GEN_TXT_CASE_DEADLINE") + "<br>" + deadline;
                        }
                        break;
                    case ObjectType.OppContact:
                        {
                            objCaption = m_StrMgr.GetString(-1, "GEN_HOTLIST_OPPT");
                            Opportunity opp = MaxData.getOppEntryByKey(oppAccess, parentKey);
                            // The company name is the default name, so an empty contact key, or
                            // failure of both contact lookups, shows the company.
                            string parentOppName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, opp.ParentKey));
                            objName = parentOppName;
                            if (opp.ContactKey.Value != string.Empty)
                            {
                                try
                                {
                                    string contactName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, opp.ContactKey.Value));
                                    contactParentName = MaxData.findParentNameOfContact(abAccess, (Contact)MaxData.getEntryByKey(abAccess, opp.ContactKey.Value));
                                    objName = contactName + " - " + contactParentName;
                                }
                                catch
                                {
                                    try
                                    {
                                        string contactName = MaxData.getEntryName(MaxData.getEntryByKey(abAccess, parentContactKey));
                                        contactParentName = MaxData.findParentNameOfContact(abAccess, (Contact)MaxData.getEntryByKey(abAccess, parentContactKey));
                                        objName = contactName + " - " + contactParentName;
                                    }
                                    catch
                                    {
                                        objName = parentOppName;
                                    }
                                }
                            }
                            string objective = opp.Objective.Value;
                            key = Server.HtmlEncode(objName) + "<br>";
                            key = key + m_StrMgr.GetString(-1, "GEN_TXT_OPP_FOR") + "<br>" + Server.HtmlEncode(parentOppName) + "<br>";
                            // The objective lines are added only when the objective is non-empty;
                            // the fragment then ends without a trailing "<br>".
                            if (objective != string.Empty)
                            {
                                key = key + m_StrMgr.GetString(-1, "GEN_TXT_OPP_OBJECTIVE") + "<br>" + Server.HtmlEncode(objective);
                            }
                        }
                        break;
                }
                result = key;
            }
            catch
            {
                // The resource string is a format pattern whose placeholder receives the caption,
                // for example the case caption when a case lookup failed.
                result = string.Format(m_StrMgr.GetString(-1, "GEN_HOTLIST_NOT_FOUND"), objCaption);
            }
            return result;
        }

        #endregion
        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so anything it registers is in place
            // when the base initialisation runs.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
