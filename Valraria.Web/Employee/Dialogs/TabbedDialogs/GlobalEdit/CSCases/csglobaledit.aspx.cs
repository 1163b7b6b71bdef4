using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Web;
using Valraria.Web.UI;
using Valraria.Web.UI.WindowTabs;
using Valraria.Web.Integration.EmployeePortal.Content;
using Valraria.Employee;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;
using Valraria.Employee.Dialogs.UDF;

namespace Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.CSCases
{
    /// <summary>
    ///	CS Global Edit.
    /// </summary>
    public class CSGlobalEdit : MaxTabbedCsCaseGlobalEditDialog
    {
        // Controls
        //

        protected HtmlGenericControl pageTitle;
        protected HtmlInputHidden hidSelectedValues;
        protected HtmlInputHidden bUpdateSelectedOnly;

        protected Panel panelExpiredSession;
        protected Panel panelNothingSelected;

        protected Button btnOK;
        protected Button btnCancel;

        protected HtmlForm CsGlobalEditForm;



        // internal session-specific fields for CS Global Edit
        private StrResourceMgr m_StrResMgr = null;

        // CS information
        private MaxWindowTab mainTab = null;
        private UdfAccess udfAccess = null;
        private DetailFieldAccess dfAccess = null;

        // Progress class used for displaying the progress bar
        private Progress m_oProgress = null;

        // set when the server session has expired before this request
        private bool m_SessionExpired = false;

        // flags set by the UI elements
        private bool m_IsUdfAdd;
        private bool m_IsUpdateSelected;
        private OprAction m_ActionPSC;

        // string resource labels for the UI
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringSessionExpire = "";
        protected string interfaceStringSessionExpire2 = "";
        protected string interfaceStringExpireReason = "";

        protected string interfaceStringNoRecord = "";
        protected string interfaceStringSearchAgain = "";


        //Get profile from the log on page. 
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }



        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// This method will initialize all the string resources associated with
        /// this dialog box
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Load Localized Strings
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_OPPT_GLOBAL_EDIT_DIALOG_TITLE");
            interfaceStringSessionExpire = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE");
            interfaceStringSessionExpire2 = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE2");
            interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

            // no record found
            interfaceStringNoRecord = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_NO_RECORD");
            interfaceStringSearchAgain = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_SEARCH_AGAIN");


            // set the data bind
            DataBind();
        }


        /// <summary>
        /// Initialize this dialog's properties
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // SessionTag must be set before it is used to build the session keys below.
            this.SessionTag = "GlobalEditCsSessionTag";

            // m_StrResMgr is already loaded here because OnInit calls SetInterfaceStrings before
            // the page loads.
            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_CS_GLOBAL_EDIT_TITLE");
            Mode = MaxTabbedDialogMode.Edit;
            // Hide the tabbed dialog's buttons because they are unnessesary for global edit
            ActionsFooter.Visible = false;

            // Localize the action buttons at the bottom of this global edit dialog
            btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            if (m_SessionExpired)
                return;

            string sEntrySessionTag = SessionTag + "_Entry";

            // Initialize the Session[...]_Entry class
            //
            if (!IsPostBack)
            {
                // A new blank case holds the user's input on first load, and the session copy
                // keeps that input across postbacks.
                CurrentEntry = new CSCase();
                CurrentEntry.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

                // Clear auto-labelling UDF lists to be equal to null to reflect udf field being omitted.
                RegularUDFs = null;
                SystemUDFs = null;

                Session[sEntrySessionTag] = CurrentEntry;
                // the ticked cases, which the rules tab offers to update alone
                hidSelectedValues.Value = string.Join(",", (string[])new Case(this).GetSelectedKeysList().ToArray(typeof(string)));
            }
            else
            {
                CurrentEntry = (CSCase)Session[sEntrySessionTag];
            }

            udfAccess = Master.CreateUdfAccess(LoginString);
            dfAccess = Master.CreateDetailFieldAccess(LoginString);

            // Check the session for the current entry
            //
            CurrentEntryKey = CurrentEntry.Key;

            // Add warning message on OK button click

            AddWarningMessageOnOkButton();
        }

        /// <summary>
        /// This method will do the global edit
        /// </summary>
        private void DoGlobalEdit()
        {
            // reset the progress meter and drawing-text areas
            m_oProgress.InitShowProgress();

            // The form values must be read into CurrentEntry and the option flags before the loop,
            // because every case is compared against them.
            GatherAllInfo();

            Dirty = GlobalEditLoop();

            // Dirty is set before closing so the caller can tell whether any update ran.
            Close();
        }

        /// <summary>
        /// This method takes data from the UI. 
        /// </summary>
        private void GatherAllInfo()
        {
            ValrariaDomainContext domainContext = MainContentDataStorage;
            Content.InnerContent.SaveData();

            // Defaults apply when a control is missing: add UDFs, update only the selected cases,
            // add PSC entries.
            m_IsUdfAdd = m_IsUpdateSelected = true;
            m_ActionPSC = OprAction.ActionAdd; // 0 - Add, 1 - Replace, 2 - Remove

            // Basic case fields
            ReadCtrlValue("ddlContactName", CurrentEntry.ContactKey);
            ReadCtrlValue("mcbSubject", CurrentEntry.Subject);
            ReadCtrlValue("txtDesc", CurrentEntry.Description);
            ReadCtrlValue("ddlQueue", CurrentEntry.Queue, 0);
            ReadCtrlValue("ddlType", CurrentEntry.Type, 0);
            ReadCtrlValue("ddlReason", CurrentEntry.Reason, 0);
            ReadCtrlValue("ddlOrigin", CurrentEntry.Origin, 0);
            ReadCtrlValue("ddlStatus", CurrentEntry.Status);
            ReadCtrlValue("ddlOwner", CurrentEntry.CaseOwner);
            ReadCtrlValue("ddlAssignTo", CurrentEntry.AssignedTo);
            ReadCtrlValue("ddlPriority", CurrentEntry.Priority);
            ReadCtrlValue("ddlSeverity", CurrentEntry.Severity);
            ReadCtrlValue("ddlDeadline", CurrentEntry.DeadlineDate);

            // 0 - Add User-defined fields, 1 - Replace all with User-defined fields
            string UdfRule = "Add";
            // The comparisons ignore case, and any value other than "Add" switches UDF handling to
            // replace.
            ReadCtrlValue("UdfRules", ref UdfRule, "Add");
            m_IsUdfAdd = (string.Compare(UdfRule, "Add", true) == 0) ? true : false;

            string OnlySelected = "SelectedOnly";
            ReadCtrlValue("UpdateOptions", ref OnlySelected, "SelectedOnly");
            // Any value other than "SelectedOnly" updates every case in the current search
            // results.
            m_IsUpdateSelected = (string.Compare(OnlySelected, "SelectedOnly", true) == 0) ? true : false;

            string PscRule = "Add";
            ReadCtrlValue("rblPSCRules", ref PscRule, "Add");
            // An unknown PSC rule keeps the ActionAdd default set above.
            switch (PscRule.ToUpper())
            {
                case "ADD": m_ActionPSC = OprAction.ActionAdd; break;
                case "REPLACE": m_ActionPSC = OprAction.ActionReplace; break;
                case "REMOVE": m_ActionPSC = OprAction.ActionRemove; break;
            }
        }

        /// <summary>
        /// Loop through the current list of CS cases and update based
        /// on the user-input from the form.
        /// </summary>
        /// <returns>Return true if the loop completed with update actions on the list; false otherwise</returns>
        private bool GlobalEditLoop()
        {
            CSCaseList mxCsCases = GetCsCaseList();
            if (mxCsCases == null)
                return false;

            int i = 1;

            // loop through each existing case and update its field if it is requested
            foreach (CSCase cs in mxCsCases)
            {
                // i is incremented inside the format call, so the percentage uses i - 1, the case
                // now being processed. With 4 cases the bar shows 25, 50, 75, then 100.
                m_oProgress.ShowProgress(string.Format(m_StrResMgr.GetString(-1, "GEN_CS_GLOBAL_EDIT_UPDATING"), i++, mxCsCases.Count), "", (i - 1) * 100 / mxCsCases.Count);

                UpdateCsCase(cs);
            }

            // shut off the progress meter and clear it
            //
            m_oProgress.ShowProgress("Finished", "", 100);
            return true;
        }

        /// <summary>
        /// Add warning message such as "you are about to change..."
        /// </summary>
        private void AddWarningMessageOnOkButton()
        {
            string selectedOnlyMessage = GetWarningMessageSelectedOnly();
            string allFoundMessage = GetWarningMessageAll();
            // Both counts are built into the script on every load, and the client-side
            // confirmGlobalEdit picks the message that matches the chosen scope. Returning false
            // stops the postback.
            btnOK.Attributes.Add("onclick", string.Format("if (!confirmGlobalEdit(\"{0}\",\"{1}\")) return false;", selectedOnlyMessage, allFoundMessage));
        }

        /// <summary>
        /// Warning message when we update selected only
        /// </summary>
        /// <returns></returns>
        private string GetWarningMessageSelectedOnly()
        {
            String MsgString = m_StrResMgr.GetString(-1, "MSG_CS_GLOBAL_EDIT_UNDO_WARNING");
            Web.Integration.EmployeePortal.Content.Case csCase = new Case(this);

            ArrayList selectedKeyList = csCase.GetSelectedKeysList();
            // Matches the fallback in GetCsCaseList: with nothing checked, one case is still
            // updated, so the warning counts it as 1 instead of 0.
            int cases = selectedKeyList.Count == 0 ? 1 : selectedKeyList.Count;

            return string.Format(MsgString, cases);
        }

        /// <summary>
        /// Warning message when we update all results of the search
        /// </summary>
        /// <returns></returns>
        private string GetWarningMessageAll()
        {
            String MsgString = m_StrResMgr.GetString(-1, "MSG_CS_GLOBAL_EDIT_UNDO_WARNING");
            Web.Integration.EmployeePortal.Content.Case csCase = new Case(this);

            ArrayList actuallyKeyList = csCase.GetCurrentKeysList();

            return string.Format(MsgString, actuallyKeyList.Count);
        }

        /// <summary>
        /// This method will read in the current list of CS Cases that will be updated.
        /// It only grabs those cases with the KEY in the current group or if the checkbox next to the Case is checked depending on the 'update selected' flag.
        /// </summary>
        /// <returns>If there are cases that will be updated, it returns the list of cases; otherwise, it returns null</returns>
        private CSCaseList GetCsCaseList()
        {
            // A temporary Array list to hold the keys
            ArrayList selectedKeyList = new ArrayList();

            // Case Resulst module
            Case csCase = new Case(this);

            if (m_IsUpdateSelected == true)
            {
                ArrayList keyList = csCase.GetSelectedKeysList();

                // With no checked rows, the dialog falls back to the single case whose key came in
                // on the query string, so "selected only" always aims at at least one key.
                if (keyList.Count == 0)
                    selectedKeyList.Add(Request.QueryString["key"]);
                else
                    selectedKeyList.AddRange(keyList);
            }
            else
            {
                ArrayList keyList = csCase.GetCurrentKeysList();

                selectedKeyList.AddRange(keyList);
            }
            
            // keys are written into the query as quoted literals, so a key must not
            // contain a character that ends or escapes the literal
            ArrayList queryKeyList = new ArrayList();
            foreach (object keyItem in selectedKeyList)
            {
                string keyValue = keyItem as string;
                if (keyValue != null && keyValue.IndexOfAny(new char[] { '"', '\\' }) >= 0)
                    continue;
                queryKeyList.Add(keyValue);
            }

            // create a query to read list of cases that will updated
            String tmpQuery = "OR(";

            // An empty key list returns null before any query is built, because "OR(" with no
            // terms after it would not be a valid query.
            if (queryKeyList.Count < 1)
                return null;

            for (Int32 i = 0; i < queryKeyList.Count; i++)
                tmpQuery += string.Format("AND(KEY(\"{0}\")),", (queryKeyList[i] as string));

            // Removes the trailing comma left by the last term. For two keys A and B the query
            // becomes OR(AND(KEY("A")),AND(KEY("B")))
            tmpQuery = tmpQuery.Substring(0, tmpQuery.Length - 1);
            tmpQuery += ")";

            return cscaseAccess.ReadList(tmpQuery);
        }

        private void UpdateCsCase(CSCase cs)
        {
            m_oProgress.ShowProgress(m_StrResMgr.GetString(-1, "GEN_GLOBAL_BASIC_FLD"));
            UpdateBasicFields(cs);

            m_oProgress.ShowProgress(m_StrResMgr.GetString(-1, "GEN_GLOBAL_UDF"));
            UpdateUDFs(cs);
            MaxGlobalEditContentControl.AddGlobalNote(this, cs.Key);
        }

        /// <summary>
        /// Helper function to assign values to the MxField object of the CSCase
        /// </summary>
        /// <param name="destFld">Destination MxField object to update</param>
        /// <param name="srcFld">Source MxField from which the value will be acquired</param>
        private void SetCaseFieldValue(MxField destFld, MxField srcFld)
        {
            SetCaseFieldValue(destFld, srcFld, 0);
        }

        /// <summary>
        /// Helper function to assign values to the MxField object of the CSCase
        /// </summary>
        /// <param name="destFld">Destination MxField object to update</param>
        /// <param name="srcFld">Source MxField from which the value will be acquired</param>
        /// <param name="defaultEmptyValue">Value to assign destFld if srcFld has been set to be cleared</param>
        private void SetCaseFieldValue(MxField destFld, MxField srcFld, double defaultEmptyValue)
        {
            // A null Tag means the user left this field alone, so the case keeps its value. Fields
            // that are not modifiable are also skipped.
            if (srcFld.Tag == null || !destFld.Modifiable)
                return;

            // Tag -1 means clear the field and Tag 1 means copy the entered value. Any other value
            // leaves the field unchanged.
            int tagValue = Convert.ToInt32(srcFld.Tag);
            if (tagValue == -1)
            {
                // clear the case's field if the type is applicle
                //
                if (srcFld.GetType() == typeof(MxInteger))
                    ((MxInteger)destFld).Value = Convert.ToInt32(defaultEmptyValue);
                else if (srcFld.GetType() == typeof(MxString))
                    ((MxString)destFld).Value = "";
                else if (srcFld.GetType() == typeof(MxDateTime))
                    ((MxDateTime)destFld).Value = "";
                else if (srcFld.GetType() == typeof(MxDouble))
                    ((MxDouble)destFld).Value = defaultEmptyValue;
                return;
            }
            else if (tagValue == 1)
            {
                if (srcFld.GetType() == typeof(MxInteger))
                    ((MxInteger)destFld).Value = ((MxInteger)srcFld).Value;
                else if (srcFld.GetType() == typeof(MxString))
                    ((MxString)destFld).Value = ((MxString)srcFld).Value;
                else if (srcFld.GetType() == typeof(MxDateTime))
                    ((MxDateTime)destFld).Value = ((MxDateTime)srcFld).Value;
                else if (srcFld.GetType() == typeof(MxDouble))
                    ((MxDouble)destFld).Value = ((MxDouble)srcFld).Value;
                return;
            }
        }

        private void UpdateField(MxString destField, MxString srcField)
        {
            if (destField.Modifiable == true && srcField.Value != String.Empty)
            {
                destField.Value = srcField.Value;
            }
        }

        /// <summary>
        /// This method will update the basic fields of a particular CsCase.
        /// </summary>
        /// <param name="cs">CS Case object to process</param>
        private void UpdateBasicFields(CSCase cs)
        {
            // Without the customer-service modify right, the basic fields are neither changed nor
            // saved. The UDF update in UpdateCsCase still runs.
            if (!this.CurrentUser.Rights.CustomerServiceModify.Value)
                return;

            SetCaseFieldValue(cs.ContactKey, CurrentEntry.ContactKey);
            SetCaseFieldValue(cs.Subject, CurrentEntry.Subject);
            SetCaseFieldValue(cs.Description, CurrentEntry.Description);
            SetCaseFieldValue(cs.Queue, CurrentEntry.Queue, 0);
            SetCaseFieldValue(cs.Type, CurrentEntry.Type, 0);
            SetCaseFieldValue(cs.Reason, CurrentEntry.Reason, 0);
            SetCaseFieldValue(cs.Origin, CurrentEntry.Origin, 0);
            SetCaseFieldValue(cs.DeadlineDate, CurrentEntry.DeadlineDate);
            SetCaseFieldValue(cs.Status, CurrentEntry.Status);
            SetCaseFieldValue(cs.CaseOwner, CurrentEntry.CaseOwner);
            SetCaseFieldValue(cs.AssignedTo, CurrentEntry.AssignedTo);
            SetCaseFieldValue(cs.Priority, CurrentEntry.Priority, 0);
            SetCaseFieldValue(cs.Severity, CurrentEntry.Severity, 0);

            // The case is saved once after all basic fields are set, even if none of them were
            // tagged.
            cscaseAccess.Update(cs);
        }


        /// <summary>
        /// Updates the userdefined and product/category fields of case records
        /// </summary>
        /// <param name="cs">CS Case to process</param>
        private void UpdateUDFs(CSCase cs)
        {

            // UDF: Read udf list of the current case
            UdfDefinitionList curList = udfAccess.ReadUdfDefinitionAndUdfList(cs.Key, true);
            UpdateUDFList(curList, this.RegularUDFs, cs.Key, m_IsUdfAdd);

            // PSC, Category: Read udf list of the current case
            UdfDefinitionList curSysUdfList = dfAccess.ReadUdfDefinitionAndUdfList(cs.Key, true);

            // PSC, Category: get global lit
            String rule = "";
            // The entries in SystemUDFs are session-cached definitions, and setting Mandatory
            // below changes them in place. The value from the last processed case stays in the
            // session.
            foreach (UdfDefinition udf in this.SystemUDFs)
            {
                UdfDefinition udfCurrent = null;

                if (udf.TypeId == 60028)  // PSC
                {
                    // rule is reread for each definition, so PSC entries follow rblPSCRules and
                    // category entries follow rblCategoryRules. Any other type id leaves
                    // udfCurrent null and is skipped.
                    ReadCtrlValue("rblPSCRules", ref rule, "Add");

                    udfCurrent = udf;
                    udfCurrent.Mandatory = cs.Product.Mandatory;
                }
                else if (udf.TypeId == 60025)  // CATEGORY
                {
                    ReadCtrlValue("rblCategoryRules", ref rule, "Add");

                    udfCurrent = udf;
                    udfCurrent.Mandatory = cs.Category.Mandatory;
                }

                if (udfCurrent != null && udfCurrent.Tag != null)
                {
                    // 0 - Add PSCs, 1 - Replace all PSCs with chosen, 2 - Remove chosen PSCs 
                    OprAction action = OprAction.ActionAdd;
                    // A rule that matches none of the three names keeps the Add action.
                    if (String.Compare("Add", rule, true) == 0)
                        action = OprAction.ActionAdd;
                    else if (String.Compare("Remove", rule, true) == 0)
                        action = OprAction.ActionRemove;
                    else if (String.Compare("Replace", rule, true) == 0)
                        action = OprAction.ActionReplace;

                    UdfDefinition currentUdf = null;
                    foreach (UdfDefinition curr in curSysUdfList)
                    {
                        if (curr.TypeId == udfCurrent.TypeId)
                        {
                            currentUdf = curr;

                            // This check compares udf, not currentUdf, but it can only fail for
                            // types other than PSC and category, which never reach this point.
                            if (udf.TypeId != 60028 &&
                                udf.TypeId != 60025)
                                break;

                            // Category and PSC take the mandatory flag of the case field
                            // 
                            currentUdf.Mandatory = udfCurrent.Mandatory;
                            break;
                        }
                    }

                    // If the case has no definition of this type, nothing is changed for it.
                    if (currentUdf != null)
                    {
                        Valraria.Employee.GlobalEditHelper.UpdateUDFItem(currentUdf, udfCurrent, cs.Key, action, udfAccess, this.CurrentUser);
                    }
                }
            }
        }

        private void UpdateUDFItem(UdfDefinition currentUdf, UdfDefinition udf, String key, OprAction action)
        {
            Valraria.Employee.GlobalEditHelper.UpdateUDFItem(currentUdf, udf, key, action, udfAccess, this.CurrentUser);
        }

        private void UpdateUDFList(UdfDefinitionList curList, UdfDefinitionList globList, String sKey, Boolean isUdfAdd)
        {
            // read each definition in global list
            foreach (UdfDefinition tmpUDF in globList)
            {
                // check each same definition from current list
                UdfDefinition currentUDF = null;
                foreach (UdfDefinition tmp in curList)
                {
                    if (tmp.TypeId == tmpUDF.TypeId)
                    {
                        currentUDF = tmp;
                        break;
                    }
                }

                // if field is available 
                if (currentUDF != null && tmpUDF.Tag != null)
                {
                    OprAction opAction = OprAction.ActionAdd;
                    // A true Tag means the user asked to remove this field. Otherwise the
                    // "UdfRules" option decides between adding and replacing.
                    if (Convert.ToBoolean(tmpUDF.Tag) == true)
                    {
                        opAction = OprAction.ActionRemove;
                    }
                    else if (isUdfAdd == true)
                    {
                        opAction = OprAction.ActionAdd;
                    }
                    else
                    {
                        opAction = OprAction.ActionReplace;
                    }

                    UpdateUDFItem(currentUDF, tmpUDF, sKey, opAction);
                }
            }
        }


        // general load data element method for disabled and enabled string type
        //
        protected void LoadDataElement(string key, string StringElementName, MxString StringElement, Hashtable hash)
        {
            // only do the update if the user isn't disabled
            if (StringElement.Modifiable == true)
            {
                // A substring match lets keys carrying a control-naming prefix still match the
                // element name, but it also matches any key that merely contains the name.
                if (key == StringElementName || key.IndexOf(StringElementName) > -1)
                {
                    StringElement.Value = hash[key] as string;
                }
            }
        }

        // enabled int type
        //
        protected void LoadDataElement(string key, string IntegerElementName, MxInteger IntegerElement, Hashtable hash)
        {
            if (key == IntegerElementName || key.IndexOf(IntegerElementName) > -1)
            {
                // A value that does not parse leaves the field unchanged instead of failing the
                // whole load.
                try
                {
                    IntegerElement.Value = System.Convert.ToInt32(hash[key] as string);
                }
                catch {}
            }
        }

        // enabled double type
        //
        protected void LoadDataElement(string key, string DoubleElementName, MxDouble DoubleElement, Hashtable hash)
        {
            if (key == DoubleElementName || key.IndexOf(DoubleElementName) > -1)
            {
                try
                {
                    DoubleElement.Value = System.Convert.ToDouble(hash[key] as string);
                }
                catch { }
            }
        }

        // enabled date type
        //
        protected void LoadDataElement(string key, string DateTimeElementName, MxDateTime DateTimeElement, Hashtable hash)
        {
            if (key == DateTimeElementName || key.IndexOf(DateTimeElementName) > -1)
            {
                try
                {
                    DateTimeElement.Value = MaxData.ParseStringToMxDate(hash[key] as string);
                }
                catch { }
            }
        }

        // plain string type
        //
        protected void LoadDataElement(string key, string StringElementName, ref string StringElement, Hashtable hash)
        {
            if (key == StringElementName || key.IndexOf(StringElementName) > -1)
            {
                StringElement = hash[key] as string;
            }
        }


        /// <summary>
        /// Override OnInit to show the expired-session panel when the session has expired,
        /// and otherwise to load and localize the window tabs of this dialog.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // The strings are loaded before base.OnInit, so the expired-session panel already has
            // its text if the session has run out.
            SetInterfaceStrings();
            InitializeComponent();

            try
            {
                base.OnInit(e);
            }
            catch (SessionExpireException)
            {
                panelExpiredSession.Visible = true;
                m_SessionExpired = true;
                // With an expired session, the progress meter and tabs are never created, so OK
                // must not run DoGlobalEdit on this request.
                return;
            }
            // progress meter
            m_oProgress = new Progress(this);
            string tabsFolder = this.Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
            string imagesFolder = this.Request.ApplicationPath + "/images/";

            this.DisableTabsOnEdit = false;
            // SessionUserId
            User loggedInUser = (User)Session["loggedInUser"];

            MaxWindowTabAccessRight[] accessRights = new MaxWindowTabAccessRight[]
            {
                new MaxWindowTabAccessRight("opp", loggedInUser.Rights.OpportunityRead.Value),
                new MaxWindowTabAccessRight("cs", loggedInUser.Rights.CustomerServiceRead.Value)
            };
                
            // Load the window tabs for this dialog
            //
            mainTab = WindowTabs.LoadFromXML(
                "cs",
                this.Request.PhysicalApplicationPath + "/config/GlobalEditTabs.xml",
                tabsFolder,
                accessRights);

            foreach (MaxWindowTab windowTab in WindowTabs.Controls)
            {
                // A tab keeps its configured text when there is no localized string for it.
                string tagName = "GEN_CS_GEDIT_TAB_" + windowTab.ID.ToUpper();
                string displayString = m_StrResMgr.GetString(-1, tagName);
                if (string.IsNullOrEmpty(displayString) == false)
                    windowTab.Text = displayString;
            }
        }

        /// <summary>
        /// Registration of all the events
        /// </summary>
        private void InitializeComponent()
        {
            btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_SessionExpired)
                return;
            DoGlobalEdit();
        }

        #region UDF ACCESS
        public override UdfDefinitionList SystemUDFs
        {
            get
            {
                // ensure that the system udfs are populated
                //
                string sessionID = UDFSessionID.DefineUDFSessionID(CurrentEntry.Key) + "_sys";

                // The list is loaded from the database only once per session key and reused after
                // that. Only the system fields (60000 and up) are kept: the field editors look here
                // before the regular list, which the user-defined fields are saved from.
                if (Session[sessionID] == null)
                {
                    DBRead db = new DBRead(this, this.Master, this.LoginString, sessionID);
                    UdfDefinitionList systemList = new UdfDefinitionList();
                    foreach (UdfDefinition d in db.GetSysUdfDefList(CurrentEntry.Key, true, true))
                        if (d.TypeId >= 60000) systemList.Add(d);
                    Session[sessionID] = systemList;
                }
                return (UdfDefinitionList)Session[sessionID];
            }
            set
            {
                string sessionID = UDFSessionID.DefineUDFSessionID(CurrentEntry.Key) + "_sys";
                // Assigning null removes the cached list, so the next read loads it again.
                if (value == null)
                {
                    Session.Remove(sessionID);
                    return;
                }
                // Session.Add replaces an existing entry under the same key.
                Session.Add(sessionID, value);
            }
        }

        public override UdfDefinitionList RegularUDFs
        {
            get
            {
                // ensure that the udfs are populated
                //
                string sessionID = UDFSessionID.DefineUDFSessionID(CurrentEntry.Key);
                if (Session[sessionID] == null)
                {
                    DBRead db = new DBRead(this, this.Master, this.LoginString, sessionID);
                    Session[sessionID] = db.GetUdfDefList(CurrentEntry.Key, true, true);
                }
                return (UdfDefinitionList)Session[sessionID];
            }
            set
            {
                string sessionID = UDFSessionID.DefineUDFSessionID(CurrentEntry.Key);
                if (value == null)
                {
                    Session.Remove(sessionID);
                    return;
                }
                Session.Add(sessionID, value);
            }
        }
        #endregion
    }
}
