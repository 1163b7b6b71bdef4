/*
 * Applies one set of edits from a tabbed dialog to many opportunity records at once. On the first
 * request a blank opportunity is kept in session to collect the dialog's values. On OK,
 * GatherAllInfo copies the posted values into that entry, a note template and the rule strings.
 * GlobalEditLoop then reads either the ticked records or every listed record and updates each in
 * turn. For each record, CheckRights decides whether basic fields, competitors and partners may
 * change, while UDFs and a new note are attempted for every record, with progress text pushed
 * through the Progress object that OnInit creates.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Web.UI.DynamicListControl;
using Valraria.Web.UI.WindowTabs;
using Valraria.Web.UI;
using Valraria.Web.Integration.EmployeePortal.Content;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;

namespace Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.Opportunity
{
    public class OppGlobalEdit : Valraria.Web.UI.MaxTabbedOpportunityGlobalEditDialog 
    {
        #region Controls placed on the aspx markup
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        /// <summary>
        /// Comma-joined keys of the ticked opportunities, written only on the first request.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
        protected System.Web.UI.HtmlControls.HtmlInputHidden bUpdateSelectedOnly;
        protected System.Web.UI.WebControls.Panel panelExpiredSession;   //session expire warning
        protected System.Web.UI.WebControls.Panel panelNothingSelected;  //No record selected warning
        protected System.Web.UI.WebControls.Button btnOK;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.HtmlControls.HtmlForm OppGlobalEditForm;
        #endregion

        #region Interface strings
        /// <summary>
        /// Bound into the markup by the DataBind call in SetInterfaceStrings; when the string
        /// manager is missing from session, only the two fallback expiry messages get text and the
        /// rest stay empty.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringSessionExpire = "";
        protected string interfaceStringSessionExpire2 = "";
        protected string interfaceStringExpireReason = "";
        protected string interfaceStringNoRecord = "";
        protected string interfaceStringSearchAgain = "";
        /// <summary>
        /// Taken from session in SetInterfaceStrings; when it is null, Page_Load returns before any
        /// setup.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Closing-probability bar, added to the toolbar in OnInit only for users allowed to modify
        /// opportunities.
        /// </summary>
        private Valraria.Web.UI.MaxToolbarProgressBar progBar;
        #endregion

        #region Main object

        private Valraria.Web.UI.WindowTabs.MaxWindowTab mainTab;
        /// <summary>
        /// Note template filled by GatherAllInfo; UpdateNotes copies it into a new note for each
        /// record.
        /// </summary>
        private Valraria.Data.Note NoteData;
        /// <summary>
        /// Receives the UdfRules and UpdateOptions strings posted from the dialog.
        /// </summary>
        private GlobalEditRules Rules;
        Valraria.Data.UdfAccess udfAccess;
        Valraria.Data.DetailFieldAccess dfAccess;
        Valraria.Data.NoteAccess noteAccess;
        /// <summary>
        /// Localized removal text; a posted value equal to it, ignoring case, clears a field
        /// instead of setting it.
        /// </summary>
        private string m_RemoveStr;
        /// <summary>
        /// Created in OnInit only after the base class initialises, so it stays null when the
        /// session expired; the progress calls during the edit rely on it.
        /// </summary>
        private Progress m_oProgress;
        #endregion

        /// <summary>
        /// Set the interface strings
        /// </summary>
        private void SetInterfaceStrings()
        {
            // The string manager lives in session; without it nothing can be localized, so only
            // the resource-file fallbacks for the expiry message are set and the early return
            // skips DataBind.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr == null)
            {
                interfaceStringSessionExpire = Resources.Employee.MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE;
                interfaceStringExpireReason = Resources.Employee.MSG_LINK_SESSION_EXPIRED_REASON;
                return;
            }
            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_OPPT_GLOBAL_EDIT_DIALOG_TITLE");
            interfaceStringSessionExpire = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE");
            interfaceStringSessionExpire2 = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE2");
            interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
            interfaceStringNoRecord = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_NO_RECORD");
            interfaceStringSearchAgain = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_SEARCH_AGAIN");
            // Binds the markup expressions now that the interface strings hold their localized
            // text.
            this.DataBind();	
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Set before the early return; it also prefixes the session key of the working entry,
            // giving GlobalEditOppSessionTag_Entry.
            this.SessionTag = "GlobalEditOppSessionTag";
            // Nothing below is needed once the session has expired, because OnInit has already
            // shown the expiry panel.
            if (m_StrResMgr == null || panelExpiredSession.Visible)
            {
                return;
            }
            pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_OPPT_GLOBAL_EDIT_TITLE");

            this.Toolbar.Visible = false;

            this.m_RemoveStr = m_StrResMgr.GetString(-1, "GEN_GLOBAL_REMOVE");

            this.Mode = Valraria.Web.UI.MaxTabbedDialogMode.Edit;
            this.ActionsFooter.Visible = false;
            btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            string entryKey = SessionTag+"_Entry";
          
            // First request: start from a blank opportunity and clear the competitor, partner and
            // strategy state held in session, so only what is entered in this dialog gets applied.
            if(!this.IsPostBack)
            {
                this.RegularUDFs = null;
                this.SystemUDFs = null;
                CurrentEntry = new Valraria.Data.Opportunity();
                CurrentEntry.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
                // Kept in session because each postback builds a new page object; the else branch
                // reads it back.
                Session[entryKey] = CurrentEntry;
                ClearCompetitorsPartnersStorage();
                Tabs.StrategySession.Clear(this);
                // the ticked opportunities, which the rules tab offers to update alone
                hidSelectedValues.Value = string.Join(",", (string[])new Valraria.Web.Integration.EmployeePortal.Content.Opportunity(this).GetSelectedKeysList().ToArray(typeof(string)));
            }
            else
            {
                // Postback: reuse the entry stored on the first request so the values collected so
                // far survive.
                CurrentEntry = (Valraria.Data.Opportunity)Session[entryKey];
            }

            // Page fields do not persist between requests, so the access objects are created again
            // on every load before UpdateUDFs and UpdateNotes use them.
            udfAccess = Master.CreateUdfAccess(this.LoginString);
            dfAccess = Master.CreateDetailFieldAccess(this.LoginString);
            noteAccess = Master.CreateNoteAccess(this.LoginString);

            this.CurrentEntryKey = CurrentEntry.Key;

            // Rebuilt on each request so the confirmation counts follow the current selection.
            AddWarningMessageOnOkButton();
        }

        /// <summary>
        /// Runs the whole edit for one OK click. GatherAllInfo must come first, because
        /// GlobalEditLoop and the update methods read the CurrentEntry, NoteData and Rules it
        /// fills.
        /// </summary>
        private void DoGlobalEdit()
        {
            m_oProgress.InitShowProgress();
                
            GatherAllInfo();
            // Dirty is false when GetOpportunityList found no usable key, so nothing was written.
            this.Dirty = GlobalEditLoop();

            this.Close();
        }

        /// <summary>
        /// Copies posted values into CurrentEntry, NoteData and Rules. Each key in the tab storage
        /// is tested against every element name, and a name matches when it equals the key or
        /// appears anywhere inside it, so a control id with a prefix still matches.
        /// </summary>
        private void GatherAllInfo()
        {
            Hashtable hash = MainContentDataStorage;
            Content.InnerContent.SaveData();

            NoteData = new Valraria.Data.Note();
            NoteData.SetFieldLabels(this.Session["CurrentAddressBookKey"].ToString());
            Rules = new GlobalEditRules();

            // With no storage nothing is read, including the status controls below, so
            // CurrentEntry keeps the values it already had.
            if(hash != null)
            {
                bool HasRextText = false;

                foreach (string item in hash.Keys)
                {
                    LoadDataElement(item, "CurrentStrategyKey", CurrentEntry.Strategy, hash);
                    LoadDataElement(item, "fieldObjective", CurrentEntry.Objective, hash);
                    LoadDataElement(item, "fieldDescription", CurrentEntry.Comment, hash);
                    LoadDataElement(item, "fieldRevenue", CurrentEntry.ForecastRevenue, hash);
                    LoadDataElement(item, "fieldRevenue", CurrentEntry.ActualRevenue, hash);
                    LoadDataElement(item, "fieldCost", CurrentEntry.Cost, hash);
                    LoadDataElement(item, "fieldStartDate", CurrentEntry.StartDate, hash);
                    LoadDataElement(item, "fieldCloseDate", CurrentEntry.CloseDate, hash);
                    LoadDataElement(item, "fieldStage", CurrentEntry.ProbabilityClosing, hash);
                    LoadDataElement(item, "fieldConfidence", CurrentEntry.Rating, hash);
                    LoadDataElement(item, "fieldNextAction", CurrentEntry.NextAction, hash);
                    LoadDataElement(item, "fieldSalesTeam", CurrentEntry.Team, hash);
                    LoadDataElement(item, "fieldOwner", CurrentEntry.TeamLeader, hash);
                    LoadDataElement(item, "fieldRevenueCurrency", CurrentEntry.RevenueCurrencyKey, hash);

                    // Records whether the editor posted its hidden copy under a key containing
                    // UltimateEditor1h.
                    if (item.IndexOf("UltimateEditor1h") > -1)
                    {
                        HasRextText = true;
                    }
                    LoadDataElement(item, "UltimateEditor1h", NoteData.RichText, hash);
                    LoadDataElement(item, "noteOwner", NoteData.Owner, hash);
                    LoadDataElement(item, "noteReadAccess", NoteData.ReadAccess, hash);
                    LoadDataElement(item, "noteCategory", NoteData.Category, hash);
                    LoadDataElement(item, "hidMarkImportant", NoteData.Important, hash);
                    // The rule strings use the ref overload: every matching key overwrites the
                    // value, so with several matching keys the last one in the Hashtable's
                    // unordered enumeration wins.
                    LoadDataElement(item, "UdfRules", ref Rules.UDFRule, hash);
                    LoadDataElement(item, "UpdateOptions", ref Rules.UpdateOptions, hash);
                }

                // UltimateEditor1 is a substring of UltimateEditor1h, so this fallback runs only
                // when no such key exists and cannot pick up the hidden copy.
                if (!HasRextText)
                {
                    foreach (string item in hash.Keys)
                    {
                        LoadDataElement(item, "UltimateEditor1", NoteData.RichText, hash);
                    }
                }
                else
                {
                    // The hidden copy is decoded once with Server.HtmlDecode, e.g. &lt;b&gt;
                    // becomes <b>, before UpdateNotes copies it.
                    NoteData.RichText.Value = Server.HtmlDecode(NoteData.RichText.Value);
                }

                string value = null;

                ReadCtrlValue("hidStatus", ref value);
                // Empty or "-1" means no status was chosen; any other value is mapped from the
                // posted native value to a real status.
                int nStatus = ((string.IsNullOrEmpty(value) || (string.Compare(value, "-1", true) == 0)) ? -1 : (new OppStatus()).NativeToReal(Convert.ToInt32(value)));
                // Status-specific values are read only when a real change was picked, so
                // completion fields posted without a status change are ignored here.
                if (((nStatus != -1) && (nStatus != Convert.ToInt32(Valraria.Employee.Dialogs.TabbedDialogs.OppStatus.RealStatus.NoChange))))
                {
                    this.CurrentEntry.Status.Value = Convert.ToInt32(nStatus);

                    // Only a Won status takes the revenue typed in the status panel as actual
                    // revenue.
                    if (nStatus == Convert.ToInt32(Valraria.Employee.Dialogs.TabbedDialogs.OppStatus.RealStatus.Won))
                    {
                        value = null;
                        ReadCtrlValue("fieldStatusRevenue", ref value);
                        if(!string.IsNullOrEmpty(value))
                        {
                            CurrentEntry.ActualRevenue.Value = Convert.ToDouble(value);
                        }
                    }
	
                    value = null;
                    ReadCtrlValue("fieldCompletionDate", ref value);
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Parsed with the shared MaxData helper, while UpdateBasicFields uses
                        // Convert.ToDateTime on the same control.
                        CurrentEntry.CloseDate.Value = Valraria.Employee.MaxData.ParseStringToMxDate(value);
                    }
			
                    value = null;
                    ReadCtrlValue("fieldReason", ref value);
                    if(!string.IsNullOrEmpty(value))
                    {
                        CurrentEntry.Reason.Value = Convert.ToInt32(value);
                    }
			
                    value = null;
                    ReadCtrlValue("fieldComment", ref value);
                    if(!string.IsNullOrEmpty(value))
                    {
                        CurrentEntry.CompletionComment.Value = value;
                    }
                }
            }
        }
		
        /// <summary>
        /// Reads the target records and updates them one after another; it returns false only when
        /// GetOpportunityList yields no list.
        /// </summary>
        private bool GlobalEditLoop()
        {
            Valraria.Data.OpportunityList oOpportunityList = GetOpportunityList();
			
            if (oOpportunityList == null)
            {
                return  false;
            }
			
            // loop
            int int_Num = 1;
            foreach (Valraria.Data.Opportunity oOpportunity in oOpportunityList)
            {
                // int_Num++ passes the 1-based position to the message, and the percentage then
                // uses the incremented value minus one; with 3 records integer division shows 33,
                // 66 and 100.
                m_oProgress.ShowProgress(String.Format(m_StrResMgr.GetString(-1, "GEN_OPPT_GLOBAL_EDIT_UPDATING"), int_Num++, oOpportunityList.Count), "", ((int_Num - 1) * 100 / oOpportunityList.Count));
                UpdateOpportunity(oOpportunity);
            }
			
            m_oProgress.ShowProgress("Finished", "", 100);
            // The remove-strategy flag is dropped only after every record, since UpdateBasicFields
            // reads it for each one.
            Session.Remove("___strat__RemoveStrategyFlag");
			
            return true;
        }

        /// <summary>
        /// Hooks a client-side confirmation onto OK: confirmGlobalEdit gets both messages, and
        /// returning false cancels the submit, so a refused confirmation never reaches btnOK_Click.
        /// </summary>
        private void AddWarningMessageOnOkButton()
        {
            string selOnly = GetWarningMessageSelectedOnly();
            string all = GetWarningMessageAll();
            this.btnOK.Attributes.Add("onclick", string.Format("if (!confirmGlobalEdit(\"{0}\",\"{1}\")) return false;", 
                selOnly, all));
        }

        /// <summary>
        /// Counts the ticked records. Zero is reported as 1 because GetOpportunityList then falls
        /// back to the single record named by the key query parameter.
        /// </summary>
        private string GetWarningMessageSelectedOnly()
        {
            string warningStrTemplate = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_UNDO_WARNING");
            Valraria.Web.Integration.EmployeePortal.Content.Opportunity employeeOpp = new Valraria.Web.Integration.EmployeePortal.Content.Opportunity(this);
            ArrayList arrKeysList = employeeOpp.GetSelectedKeysList();
            int int_Num = arrKeysList.Count;
            if (int_Num == 0)
            {
                int_Num = 1;
            }

            return string.Format(warningStrTemplate, int_Num);
        }

        /// <summary>
        /// Counts every record currently listed, which is the set GetOpportunityList uses when
        /// UpdateOptions is neither empty nor SelectedOnly.
        /// </summary>
        private string GetWarningMessageAll()
        {
            string warningStrTemplate = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_UNDO_WARNING");
            Valraria.Web.Integration.EmployeePortal.Content.Opportunity employeeOpp = new Valraria.Web.Integration.EmployeePortal.Content.Opportunity(this);
            ArrayList arrKeysList = employeeOpp.GetCurrentKeysList();
            int int_Num = arrKeysList.Count;

            return string.Format(warningStrTemplate, int_Num);
        }

        /// <summary>
        /// Chooses the target keys and reads them in one query. An empty or "SelectedOnly"
        /// UpdateOptions uses the ticked keys, or the key query parameter when none are ticked; any
        /// other value uses every listed key. Keys "A1" and "B2" give
        /// OR(AND(KEY("A1")),AND(KEY("B2"))).
        /// </summary>
        private Valraria.Data.OpportunityList GetOpportunityList()
        {
            // GlobalEdit on Selected only or on All? 
            ArrayList retKeyList = new ArrayList();
            String value = "";
            this.ReadCtrlValue("UpdateOptions", ref value);
            Valraria.Web.Integration.EmployeePortal.Content.Opportunity employeeOpp = new Valraria.Web.Integration.EmployeePortal.Content.Opportunity(this);
            if (string.IsNullOrEmpty(value) || (string.Compare("SelectedOnly", value, true) == 0))
            {
                ArrayList SelKeys = employeeOpp.GetSelectedKeysList();
                if (SelKeys.Count == 0)
                {
                    if (Request.QueryString["key"] != null) retKeyList.Add(Request.QueryString["key"]);
                }
                else
                {
                    retKeyList.AddRange(SelKeys);
                }
            }
            else
            {
                ArrayList AllKeys = employeeOpp.GetCurrentKeysList();
                retKeyList.AddRange(AllKeys);
            }

            string strFilter = "OR(";
            // No keys at all, e.g. nothing ticked and no key parameter, yields null and
            // GlobalEditLoop stops.
            if (retKeyList.Count < 1)
            {
                return null;
            }
            for (int i = 0; i < retKeyList.Count; i++)
            {
                value = retKeyList[i].ToString();
                // Keys that hold a double quote are left out, since each filter term wraps its key
                // in double quotes.
                if (value.IndexOf('"') > -1)
                {
                    continue;
                }
                strFilter += string.Format("AND(KEY(\"{0}\")),", value);
            }
            // Every key was skipped, so there is nothing to read.
            if (strFilter == "OR(")
            {
                return null;
            }
            // Drops the trailing comma after the last term before closing the OR.
            strFilter = strFilter.Substring(0, strFilter.Length - 1);
            strFilter += ")";

            // The count shown includes any keys skipped above.
            m_oProgress.ShowProgress(String.Format(m_StrResMgr.GetString(-1, "GEN_OPPT_GLOBAL_EDIT_READING"), retKeyList.Count), "", 0);

            return oppAccess.ReadList(strFilter);
        }

        /// <summary>
        /// blnOnlyUpdateUDF ends up true when the user may modify the record at all, and only then
        /// are basic fields and links changed. UDFs and the note are attempted for every record;
        /// UpdateNotes checks the note insert right itself.
        /// </summary>
        private void UpdateOpportunity(Valraria.Data.Opportunity oOpportunity)
        {

            bool blnOnlyUpdateUDF = true;
            bool fullModifyRights = CheckRights(oOpportunity, ref blnOnlyUpdateUDF);
			
            if (blnOnlyUpdateUDF)
            {
                m_oProgress.ShowProgress(m_StrResMgr.GetString(-1, "GEN_GLOBAL_BASIC_FLD"));
                UpdateBasicFields(oOpportunity, fullModifyRights);

                m_oProgress.ShowProgress(m_StrResMgr.GetString(-1, "GEN_OPPT_GLOBAL_PARTNER"));
                UpdateCompetitorsAndPartners(oOpportunity);
            }
			
            m_oProgress.ShowProgress(m_StrResMgr.GetString(-1, "GEN_GLOBAL_UDF"));

            UpdateUDFs(oOpportunity);
            m_oProgress.ShowProgress(m_StrResMgr.GetString(-1, "GEN_OPPT_GLOBAL_NOTE"));

            UpdateNotes(oOpportunity);
        }
		
        /// <summary>
        /// Starts from full rights ("MODIFYEXTRA"). Users allowed to modify other users' private
        /// entries keep them; otherwise the access layer may rewrite mod. "MODIFY" in the result
        /// allows editing and "EXTRA" adds full rights, so "MODIFY" alone allows edits but not
        /// stage, cost, revenue or currency.
        /// </summary>
        private bool CheckRights(Valraria.Data.Opportunity oOpportunity, ref bool bCanModify)
        {
            string mod = "MODIFYEXTRA";
            bool bCanModifyExtra = true;
            bCanModify = true;
            if (!CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value)
            {
                // Records missing a team or a leader skip the evaluation and keep "MODIFYEXTRA".
                if (oOpportunity.Team.Value != "" && oOpportunity.TeamLeader.Value != "")
                {
                    oppAccess.EvaluateCurrentUserInSalesTeam(oOpportunity.Team.Value, oOpportunity.TeamLeader.Value, ref mod);
                }
                bCanModify = mod.IndexOf("MODIFY") > -1;
            }

            if (bCanModify)
            {
                bCanModifyExtra = mod.IndexOf("EXTRA") > -1;
            }

            return bCanModifyExtra;
        }
		
        /// <summary>
        /// Writes one posted control value into a record field of exact type MxInteger, MxString,
        /// MxDateTime or MxDouble. Other types, read-only fields and empty posts leave the field as
        /// it is. A removal marker clears non-mandatory fields: numbers get defaultEmptyValue,
        /// strings and dates an empty string.
        /// </summary>
        private void SetOppFieldValue(Valraria.Data.MxField destFld, String valCtrlId, Object defaultEmptyValue)
        {
            if (destFld.Modifiable)
            {
                string value = null;
                
                ReadCtrlValue(valCtrlId, ref value);
                if (!string.IsNullOrEmpty(value))
                {
		    
                    // The internal marker is compared case-sensitively, the localized removal text
                    // ignoring case.
                    if ((string.Compare("___RemoveItem___", value, false) == 0) || (string.Compare(m_RemoveStr, value, true) == 0))
                    {
                        if (!destFld.Mandatory)
                        {
                            // GetType() equality matches only these exact classes, not subclasses.
                            if (destFld.GetType() == typeof(Valraria.Data.MxInteger))
                            {
                                ((Valraria.Data.MxInteger)destFld).Value = Convert.ToInt32(defaultEmptyValue);
                            }
                            else if (destFld.GetType() == typeof(Valraria.Data.MxString))
                            {
                                ((Valraria.Data.MxString)destFld).Value = "";
                            }
                            else if (destFld.GetType() == typeof(Valraria.Data.MxDateTime))
                            {
                                ((Valraria.Data.MxDateTime)destFld).Value = "";
                            }
                            else if (destFld.GetType() == typeof(Valraria.Data.MxDouble))
                            {
                                ((Valraria.Data.MxDouble)destFld).Value = Convert.ToDouble(defaultEmptyValue);
                            }
                        }
                    }
                    else
                    {
                        // Strings longer than MaximumCharacters are cut, e.g. a limit of 5 turns
                        // "abcdefg" into "abcde"; dates are rewritten in MxDateTimePattern.
                        if (destFld.GetType() == typeof(Valraria.Data.MxInteger))
                        {
                            ((Valraria.Data.MxInteger)destFld).Value = Convert.ToInt32(value);
                        }
                        else if (destFld.GetType() == typeof(Valraria.Data.MxString))
                        {
                            ((Valraria.Data.MxString)destFld).Value = ((Valraria.Data.MxString)destFld).MaximumCharacters < value.Length ? value.Substring(0, ((Valraria.Data.MxString)destFld).MaximumCharacters) : value;
                        }
                        else if (destFld.GetType() == typeof(Valraria.Data.MxDateTime))
                        {
                            ((Valraria.Data.MxDateTime)destFld).Value = Convert.ToDateTime(value).ToString(Valraria.Data.MxDateTime.MxDateTimePattern);
                        }
                        else if (destFld.GetType() == typeof(Valraria.Data.MxDouble))
                        {
                            ((Valraria.Data.MxDouble)destFld).Value = Convert.ToDouble(value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies only when the target may change and the source is non-empty, so an empty source
        /// means leave as is.
        /// </summary>
        private void UpdateField(Valraria.Data.MxString destField, Valraria.Data.MxString srcField)
        {
            if ((destField.Modifiable) && (srcField.Value != string.Empty))
            {
                destField.Value = srcField.Value;
            }
        }
		
        /// <summary>
        /// Applies the non-UDF edits to one record and saves them with the single oppAccess.Update
        /// at the end, while strategy changes go through separate calls earlier. Returns with no
        /// change when the user lacks the opportunity modify right. FullModifyRights gates stage,
        /// cost, revenue and currency.
        /// </summary>
        private void UpdateBasicFields(Valraria.Data.Opportunity oOpportunity, bool FullModifyRights)
        {
            string value = "";
            if (!CurrentUser.Rights.OpportunityModify.Value)
            {
                return;
            }

            // update Strategy
            if ((Valraria.Data.OpportunityStrategy)Session["___strat__CurrentStrategy"] == null) //when __strat__CurrentStrategy is not null, the strategy is already set
            {
                // Stage, start date and cost come from the form only for records without a
                // strategy; a record that has one keeps them unless the remove flag clears its
                // strategy.
                if (oOpportunity.Strategy.Value == string.Empty)
                {
                    if (FullModifyRights)
                    {
                        SetOppFieldValue(oOpportunity.ProbabilityClosing, "fieldStage", 0);
                    }
                    SetOppFieldValue(oOpportunity.StartDate, "ddlStartDate", "");
                    if (FullModifyRights)
                    {
                        SetOppFieldValue(oOpportunity.Cost, "fieldCost", 0);
                    }
                }
                else if ((Session["___strat__RemoveStrategyFlag"] != null) && Convert.ToBoolean(Session["___strat__RemoveStrategyFlag"]))
                {
                    oppAccess.UpdateOpportunityStrategy(oOpportunity, null);
                }
            }

            // A strategy chosen in the dialog replaces the record's: the old one is cleared with
            // null first, then the new one applied, and any failure is swallowed so the other
            // fields are still saved.
            if ((Valraria.Data.OpportunityStrategy)Session["___strat__CurrentStrategy"] != null)
            {
                try
                {
                    oppAccess.UpdateOpportunityStrategy(oOpportunity, null);

                    oppAccess.UpdateOpportunityStrategy(oOpportunity, (Valraria.Data.OpportunityStrategy)Session["___strat__CurrentStrategy"]);
                }
                catch
                {
                }
            }
			
            ReadCtrlValue("ddlContactName", ref value);
            // Removal arrives in ddlContactName while a new key comes from SelectedContactKey;
            // both markers are compared ignoring case here.
            if (string.Compare(value, m_RemoveStr, true) == 0 || string.Compare(value, "___RemoveItem___", true) == 0)
            {
                oOpportunity.ContactKey.Value = "";
            }
            else
            {
                SetOppFieldValue(oOpportunity.ContactKey, "SelectedContactKey", "");
            }
	 
            //Objective
            SetOppFieldValue(oOpportunity.Objective, "mcbObjective", "");
	    
            //Description
            SetOppFieldValue(oOpportunity.Comment, "fieldDescription", "");

            value = null;
            ReadCtrlValue("hidStatus", ref value, "");
            // The default "" makes an absent control count as no status; this uses the static
            // Tabs.OppStatus mapping, not the instance used in GatherAllInfo.
            if (value != string.Empty && value != "-1")
            {
                int nStatus = Valraria.Employee.Dialogs.TabbedDialogs.Tabs.OppStatus.NativeToReal(Convert.ToInt32(value));
                oOpportunity.Status.Value = nStatus;
            }
	    
            // Without full rights neither revenue changes. A record not at status 3 gets forecast
            // revenue; a status-3 record gets actual revenue, from the status panel when this edit
            // itself chose status 3, else from the general revenue field.
            if (FullModifyRights)
            {
                if (oOpportunity.Status.Value != 3)	//Won
                {
                    SetOppFieldValue(oOpportunity.ForecastRevenue, "fieldRevenue", 0);
                }
                else if (oOpportunity.ActualRevenue.Modifiable)
                {
                    if (this.CurrentEntry.Status.Value == 3)//Won
                    {
                        SetOppFieldValue(oOpportunity.ActualRevenue, "fieldStatusRevenue", 0);
                    }
                    else
                    {
                        SetOppFieldValue(oOpportunity.ActualRevenue, "fieldRevenue", 0);

                    }
                }
            }

            // Currency is copied from the working entry rather than read from a control; empty
            // means no change.
            if (CurrentEntry.RevenueCurrencyKey.Value!="")
            {
                if (FullModifyRights)
                {
                    oOpportunity.RevenueCurrencyKey.Value = CurrentEntry.RevenueCurrencyKey.Value;
                }
            }

            // Failures while copying LostTo are swallowed so the save below still runs.
            if (oOpportunity.Status.Value == 4
            )	//Lost
            {
                try
                {
                oOpportunity.LostTo.Value = CurrentEntry.LostTo.Value;
                }
                catch { }
            }

            value = null;
            ReadCtrlValue("fieldCompletionDate", ref value);
            // A completion date from the status panel wins over ddlCloseDate and is written
            // without the Modifiable check that SetOppFieldValue applies.
            if (string.IsNullOrEmpty(value))
            {
                SetOppFieldValue(oOpportunity.CloseDate, "ddlCloseDate", "");
            }
            else
            {
                oOpportunity.CloseDate.Value = Convert.ToDateTime(value).ToString(Valraria.Data.MxDateTime.MxDateTimePattern);
            }

            // only update reason and completion comment when status == Won or Lost
            if (oOpportunity.Status.Value != 0
            &&  oOpportunity.Status.Value != 2
            &&  oOpportunity.Status.Value != 1)	//Not prospect/closed/active
            {
                // A reason of 0 counts as not chosen; each copy is wrapped on its own so one
                // failure does not stop the other.
                try
                {
                    if (CurrentEntry.Reason.Value != 0)
                    {
                        oOpportunity.Reason.Value = CurrentEntry.Reason.Value;
                    }
                }
                catch { }

                try
                {
                    if (CurrentEntry.CompletionComment.Value != string.Empty)
                    {
                        UpdateField(oOpportunity.CompletionComment, CurrentEntry.CompletionComment);
                    }
                }
                catch { }
            }

            SetOppFieldValue(oOpportunity.NextAction, "fieldNextAction", 0);

            // The chosen team leader may change team and leader even without full rights.
            // __SingleUserValue__ clears the team, and an empty team means no change.
            if (FullModifyRights || CurrentEntry.TeamLeader.Value == CurrentUser.Key)
            {
                if (CurrentEntry.Team.Value != string.Empty)
                {
                    if (CurrentEntry.Team.Value == "__SingleUserValue__")
                    {
                        oOpportunity.Team.Value = string.Empty;
                    }
                    else
                    {
                        oOpportunity.Team.Value = CurrentEntry.Team.Value;
                    }
                }

                UpdateField(oOpportunity.TeamLeader, CurrentEntry.TeamLeader);
            }

            oppAccess.Update(oOpportunity);
        }

        /// <summary>
        /// Applies regular UDFs through GlobalEditHelper, passing true for adding when UdfRules
        /// reads "Add", its default. It then handles the three system type ids listed below,
        /// pairing each record definition with the dialog's definition of the same TypeId.
        /// </summary>
        private void UpdateUDFs(Valraria.Data.Opportunity oOpportunity)
        {
            string RuleStr = "";
            ReadCtrlValue("UdfRules", ref RuleStr, "Add");

            UdfDefinitionList currList = udfAccess.ReadUdfDefinitionAndUdfList(oOpportunity.Key, true);
            GlobalEditHelper.UpdateUDFList(currList, RegularUDFs, oOpportunity.Key, (String.Compare(RuleStr, "Add", true)==0), udfAccess, CurrentUser);

            UdfDefinitionList currHPList = dfAccess.ReadUdfDefinitionAndUdfList(oOpportunity.Key, true);
            foreach (UdfDefinition sysUdf in currHPList)
            {
                if (sysUdf.TypeId == 60028	//PSC
                ||  sysUdf.TypeId == 60025	//Category
                ||  sysUdf.TypeId == 60045)	//Confidence
                {
                    UdfDefinition matchedUdf = null;
                    foreach (UdfDefinition udf in SystemUDFs)
                    {
                        if (sysUdf.TypeId == udf.TypeId)
                        {
                            matchedUdf = udf;
                            break;
                        }
                    }
		    
                    if (sysUdf.TypeId == 60045)	//Confidence
                    {
                        string confidenceValue = "";
                        ReadCtrlValue("fieldConfidence", ref confidenceValue, "");
                        // When a confidence was picked but the dialog's definition holds no field,
                        // an empty table field is built and filled with the record-side items
                        // whose FieldValue equals the picked value.
                        if (!string.IsNullOrEmpty(confidenceValue) && (matchedUdf.Field == null))
                        {
                            MxField fld = matchedUdf.NewEmptyField(true);
                            MxTable tbl = (MxTable)fld;
                            tbl.Items.Clear();
                            for (int i = 0; i < sysUdf.Items.Count; ++i)
                            {
                                if (sysUdf.Items[i].FieldValue == confidenceValue)
                                {
                                    tbl.Items.Add(sysUdf.Items[i]);
                                }
                            }
                        }
                    }
                    
                    // A definition with no dialog match, or one without a value, is left alone.
                    if ((matchedUdf != null) && (matchedUdf.Field != null))
                    {
                        Valraria.Employee.OprAction oprAction = 0;
                        if (sysUdf.TypeId == 60028)	//PSC
                        {
                            string PSCRuleStr = "Add";
                            // PSC and Category take their action from their own radio lists,
                            // defaulting to "Add" when nothing is posted; confidence is replaced.
                            ReadCtrlValue("rblPSCRules", ref PSCRuleStr, "Add");
                            oprAction = GlobalEditHelper.GetOprAction(PSCRuleStr);
                        }
                        else if (sysUdf.TypeId == 60025)	//Category
                        {
                            string CategoryRuleStr = "Add";
                            ReadCtrlValue("rblCategoryRules", ref CategoryRuleStr, "Add");
                            oprAction = GlobalEditHelper.GetOprAction(CategoryRuleStr);
                        }
                        else
                        {
                            oprAction = Valraria.Employee.OprAction.Replace;
                        }
		       
                        // Mandatory flags are set on the record from the definition before the
                        // helper writes the item.
                        oOpportunity.SetBasicFieldMandatoryProperty(sysUdf);
                        GlobalEditHelper.UpdateSystemUDFItem(sysUdf, matchedUdf, oOpportunity.Key, oprAction, udfAccess);
                    }
                }
            }
        }

        /// <summary>
        /// Merges or replaces UDFs from the dialog list into one record. Only definitions with bit
        /// 0 of UserInt set are processed, and only those also found by TypeId in the record's
        /// list; the others are skipped.
        /// </summary>
        private void UpdateUDFList(UdfDefinitionList curList, UdfDefinitionList globList, String sKey)
        {
            foreach (UdfDefinition globUdf in globList)
            {
                if ((globUdf.UserInt & 1) > 0)
                {
                    bool isReplace = Rules.UDFRule.Equals("Replace");
                    UdfDefinition currUdf = null;

                    foreach (UdfDefinition localUdf in curList)
                    {
                        if (localUdf.TypeId == globUdf.TypeId)
                        {
                            currUdf = localUdf;
                            break;
                        }
                    }

                    if (currUdf != null)
                    {
                        if (currUdf.Field == null)	//exists in Global, but not exist in cuurent list
                        {
                            if (CurrentUser.Rights.UdfInsert.Value)
                                udfAccess.Insert(globUdf.Field, sKey);
                        }
                        else
                        {
                            // Type 60045 is replaced whatever UDFRule says.
                            if (currUdf.TypeId == 60045)	//Confidence
                                isReplace = true;
                            if (isReplace)
                            {
                                // Replacing needs both the insert and the delete right.
                                if (CurrentUser.Rights.UdfInsert.Value && CurrentUser.Rights.UdfDelete.Value)
                                {
                                    udfAccess.Update(globUdf.Field, sKey);
                                }
                            }
                            else if (CurrentUser.Rights.UdfModify.Value)
                            {
                                // For DataType 0 the record's existing items are appended to the
                                // dialog field's items before writing, so adding keeps what the
                                // record already had.
                                if (currUdf.DataType == 0 && currUdf.Field != null)
                                {
                                    MxTable fieldItems = (MxTable)currUdf.Field;
                                    foreach (Option item in fieldItems.Items)
                                    {
                                        ((MxTable)globUdf.Field).Items.Add(item);
                                    }
                                }
                                udfAccess.Update(globUdf.Field, sKey);
                            }
                        }
                    }

                }
            }
        }
		
        /// <summary>
        /// Links each stored competitor and partner key to the record, passing false for
        /// deleteExisting on every call; it does nothing without the opportunity modify right.
        /// </summary>
        private void UpdateCompetitorsAndPartners(Valraria.Data.Opportunity oOpportunity)
        {
            if (!CurrentUser.Rights.OpportunityModify.Value)
            {
                return;
            }
			
            bool deleteExisting = false;
            if (this.CompetitorsPartnersStorage.Competitors.Count > 0)
            {
                for (int i = 0; i < this.CompetitorsPartnersStorage.Competitors.Count; i++)
                {
                    oppAccess.AddCompetitorLink(oOpportunity.Key, this.CompetitorsPartnersStorage.Competitors[i] as string, deleteExisting, "");
                }
            }
			
            if (this.CompetitorsPartnersStorage.Partners.Count > 0)
            {
                for (int i = 0; i < this.CompetitorsPartnersStorage.Partners.Count; i++)
                {                 
                    oppAccess.AddPartnerLink(oOpportunity.Key, this.CompetitorsPartnersStorage.Partners[i] as string, deleteExisting, "");
                }
            }
        }

        /// <summary>
        /// Inserts a note only when text was entered and the user may insert notes; each record
        /// gets its own Note bound to its key, with the template's owner, access, category and
        /// importance.
        /// </summary>
        private void UpdateNotes(Valraria.Data.Opportunity oOpportunity)
        {
            if ((NoteData.RichText.Value != string.Empty)
            && (CurrentUser.Rights.NoteInsert.Value))
            {
                Valraria.Data.Note oNote = new Valraria.Data.Note(oOpportunity.Key);
                oNote.SetFieldLabels(this.Session["CurrentAddressBookKey"].ToString());
                oNote.RichText.Value = NoteData.RichText.Value;
                oNote.Owner.Value = NoteData.Owner.Value;
                oNote.ReadAccess.Value = NoteData.ReadAccess.Value;
                oNote.Category.Value = NoteData.Category.Value;
                oNote.Important.Value = NoteData.Important.Value;
                noteAccess.Insert(oNote);
            }
        }
		
        #region Load data from hidden field
        /// <summary>
        /// Skips read-only elements; a matching key's value is cut to MaximumCharacters, e.g. a
        /// limit of 3 keeps "Lon" of "London".
        /// </summary>
        protected void LoadDataElement(string key, string StringElementName, Valraria.Data.MxString StringElement, Hashtable hash)
        {
            if (StringElement.Modifiable)
            {
                if (key == StringElementName || key.IndexOf(StringElementName) > -1)
                {
                    string stringVal = hash[key] as string;
                    if (StringElement.MaximumCharacters >= stringVal.Length)
                    {
                        StringElement.Value = stringVal;
                    }
                    else
                    {
                        StringElement.Value = stringVal.Substring(0, StringElement.MaximumCharacters);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Only the exact string "ON" gives true; any other value, including "on", writes false.
        /// </summary>
        protected void LoadDataElement(string key, string BooleanElementName, Valraria.Data.MxBoolean BooleanElement, Hashtable hash)
        {
            if (BooleanElement.Modifiable)
            {
                if (key == BooleanElementName || key.IndexOf(BooleanElementName) > -1)
                {
                    bool boolVal = (hash[key] as string) == "ON";
                    BooleanElement.Value = boolVal;
                }

            }

            return;
        }

        /// <summary>
        /// The numeric and date overloads have no Modifiable check; a value that fails to parse is
        /// swallowed and the element keeps its previous value, while a null entry converts to 0.
        /// </summary>
        protected void LoadDataElement(string key, string IntegerElementName, Valraria.Data.MxInteger IntegerElement, Hashtable hash)
        {
            if (key == IntegerElementName || key.IndexOf(IntegerElementName) > -1)
            {
                try
                {
                    IntegerElement.Value = Convert.ToInt32(hash[key] as string);
                }
                catch
                {
                }
            }
            return;
        }

        protected void LoadDataElement(string key, string DoubleElementName, Valraria.Data.MxDouble DoubleElement, Hashtable hash)
        {
            if (key == DoubleElementName || key.IndexOf(DoubleElementName) > -1)
            {
                try
                {
                    DoubleElement.Value = Convert.ToDouble(hash[key] as string);
                }
                catch
                {
                }
            }
            return;
        }
        /// <summary>
        /// Dates go through MaxData.ParseStringToMxDate, and any exception it throws leaves the
        /// element unchanged.
        /// </summary>
        protected void LoadDataElement(string key, string DateTimeElementName, Valraria.Data.MxDateTime DateTimeElement, Hashtable hash)
        {
            if (key == DateTimeElementName || key.IndexOf(DateTimeElementName) > -1)
            {
                try
                {
                    DateTimeElement.Value = Valraria.Employee.MaxData.ParseStringToMxDate(hash[key] as string);
                }
                catch
                {
                }
            }
            return;
        }
        /// <summary>
        /// Overwrites the target on every match, so the last matching key enumerated wins.
        /// </summary>
        protected void LoadDataElement(string key, string StringElementName, ref string StringElement, Hashtable hash)
        {
            if (key == StringElementName || key.IndexOf(StringElementName) > -1)
            {
                StringElement = hash[key] as string;
            }
            return;
        }
        #endregion

        #region Custom Events handling

        /// <summary>
        /// Interface strings load before base.OnInit so the expiry panel has text even when the
        /// base throws SessionExpireException. In that case setup stops with m_oProgress, the
        /// toolbar and the tabs unset, and Page_Load and btnOK_Click check the panel to stay out.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            SetInterfaceStrings();
            InitializeComponent();
            try
            {
                base.OnInit(e);
            }
            catch (Valraria.Web.SessionExpireException)
            {
                panelExpiredSession.Visible = true;
                return;
            }

            m_oProgress = new Progress(this);

            // Tab pages are resolved from this folder under the application root.
            string strTabFilesPath = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";
            DisableTabsOnEdit = false;

            // The progress bar sits between literal div tags so it lands in the toolbar's left
            // part.
            this.Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));
            progBar = new Valraria.Web.UI.MaxToolbarProgressBar(m_StrResMgr.GetString(-1, "GEN_OPP_GEDIT_PROBABILITY") + ":", "pb_ClosingProbability");
            if (CurrentUser.Rights.OpportunityModify.Value)
            {
                this.Toolbar.Controls.Add(progBar);
            }
            this.Toolbar.Controls.Add(new LiteralControl("</div>"));
            User currentUser = (User)Session["loggedInUser"];

            // The "opp" and "cs" tab groups are passed together with the logged-in user's modify
            // rights for opportunities and customer service.
            Valraria.Web.UI.WindowTabs.MaxWindowTabAccessRight[] tabsAccessRight = new Valraria.Web.UI.WindowTabs.MaxWindowTabAccessRight[2] { 
            new Valraria.Web.UI.WindowTabs.MaxWindowTabAccessRight("opp", currentUser.Rights.OpportunityModify.Value),
            new Valraria.Web.UI.WindowTabs.MaxWindowTabAccessRight("cs", currentUser.Rights.CustomerServiceModify.Value),  
            };


            // Tabs are defined in config/GlobalEditTabs.xml under the physical application path.
            mainTab = this.WindowTabs.LoadFromXML("opp", Request.PhysicalApplicationPath + "/config/GlobalEditTabs.xml", strTabFilesPath, tabsAccessRight);

            foreach (Valraria.Web.UI.WindowTabs.MaxWindowTab tab in this.WindowTabs.Controls)
            {
                // The resource key is built from the tab id, e.g. id "notes" looks up
                // GEN_OPP_GEDIT_TAB_NOTES; an empty result keeps the text from the XML.
                string strTabID = "GEN_OPP_GEDIT_TAB_" + tab.ID.ToUpper();
                string strTabText = m_StrResMgr.GetString(-1, strTabID);
                if (!string.IsNullOrEmpty(strTabText))
                    tab.Text = strTabText;
            }
        }

        private void InitializeComponent()
        {
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

        }

        /// <summary>
        /// The expiry guard matters because OnInit skipped creating m_oProgress, which DoGlobalEdit
        /// uses at once.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (panelExpiredSession.Visible)
                return;
            DoGlobalEdit();
        }

        #endregion
    }
}
