/*
 * Runs a dialog that applies one set of edits to many address-book entries at once. OnInit loads
 * the localized strings and the tab layout, and Page_Load keeps a blank template AbEntry in
 * session across postbacks. When OK is clicked, DoGlobalEdit saves the tab content and builds the
 * entry list from the selected keys or from all current keys. For each entry it applies basic
 * fields, access rights, partner link, email/website fields, user-defined and system fields, and a
 * global note, reporting progress as it goes. UpdateBasicFields must run before UpdateUDFs,
 * because it records each email/website field's remove or replace choice in UdfDefinition.Tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;
using Valraria.Employee.Dialogs.UDF;
using Valraria.Web.Integration.EmployeePortal;
using Valraria.Web.Integration.EmployeePortal.Content;
using Valraria.Web.UI;
using Valraria.Web.UI.WindowTabs;
using Valraria.Portal.Shared;
using Valraria.Web;
using Valraria.Web.Integration;
using Valraria.Employee;

namespace Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook
{
    public class AbGlobalEdit : MaxTabbedAbGlobalEditDialog, IRequiresSessionState
    {
        /// <summary>
        /// These type ids are matched against UdfDefinition.TypeId: the email and website ids
        /// select entries in RegularUDFs, and the do-not, category and distribution ids select
        /// entries in SystemUDFs.
        /// </summary>
        private const int EmailAddress1TypeId = 58850;
        private const int WebSiteTypeId = 58851;
        private const int EmailAddress2TypeId = 58852;
        private const int EmailAddress3TypeId = 58853;
        private const int DoNotTypeId = 60031;
        private const int CategoryTypeId = 60030;
        private const int DistributionTypeId = 59900;

        /// <summary>
        /// GetTerritoryStatus picks one of these two values, depending on whether the current user
        /// has the SalesManager right.
        /// </summary>
        private const int TerritoryStatusValidND = 101;
        private const int TerritoryStatusValidSM = 201;

        /// <summary>
        /// Control fields bound to the page markup; btnOK gets its click handler in
        /// InitializeComponent and its confirm script in AddWarningMessageOnOkButton.
        /// </summary>
        protected HtmlTitle pageTitle;
        protected HtmlInputHidden hidSelectedValues;
        protected HtmlInputHidden bUpdateSelectedOnly;
        protected HtmlInputHidden bShowSecurityMsg;
        protected Panel panelExpiredSession;
        protected Panel panelNothingSelected;
        protected Button btnOK;
        protected Button btnCancel;
        protected HtmlForm ABGlobalEditForm;

        /// <summary>
        /// Localized texts filled by SetInterfaceStrings and pushed into the markup by its DataBind
        /// call.
        /// </summary>
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringSessionExpire = "";
        protected string interfaceStringSessionExpire2 = "";
        protected string interfaceStringExpireReason = "";
        protected string interfaceStringNoRecord = "";
        protected string interfaceStringSearchAgain = "";

        /// <summary>
        /// Taken from session in SetInterfaceStrings during OnInit, before Page_Load and every
        /// later method use it.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        private MaxWindowTab mainTab;
		/// <summary>
		/// Both accessors are created again on each request in Page_Load; dfAccess serves the
		/// system fields and udfAccess the regular ones.
		/// </summary>
		private UdfAccess udfAccess;
		private DetailFieldAccess dfAccess;
        /// <summary>
        /// Created in OnInit only after base.OnInit succeeds, so it stays null when the session has
        /// expired; btnOK_Click returns early in that case.
        /// </summary>
        private Progress m_oProgress;
        /// <summary>
        /// Localized remove word, read in Page_Load; it is accepted as a remove request next to the
        /// fixed "___RemoveItem___" token.
        /// </summary>
        private string m_RemoveStr;

        /// <summary>
        /// Typed accessors that cast the current context's profile and application instance.
        /// </summary>
        protected new global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Runs first in OnInit, so the resource manager and all interface strings are ready before
        /// the controls are bound and before Page_Load reads m_StrResMgr.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_AB_GLOBAL_EDIT_TITLE");
            interfaceStringSessionExpire = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE");
            interfaceStringSessionExpire2 = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_SESSION_EXPIRE2");
            interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
            interfaceStringNoRecord = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_NO_RECORD");
            interfaceStringSearchAgain = m_StrResMgr.GetString(-1, "MSG_OPPT_GLOBAL_EDIT_SEARCH_AGAIN");
            DataBind();
        }

        /// <summary>
        /// Button texts and the remove word are set before the expired-session check, so the
        /// expired panel still shows localized buttons.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The page is not cached, so each request rebuilds its state from the session.
            Page.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

            m_RemoveStr = m_StrResMgr.GetString(-1, "GEN_GLOBAL_REMOVE");
            ActionsFooter.Visible = false;
            Toolbar.Visible = false;
            btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // OnInit made this panel visible when base.OnInit threw SessionExpireException;
            // nothing after this point may run then, because the tabs and progress object were
            // never set up.
            if (panelExpiredSession.Visible)
                return;

            this.Mode = MaxTabbedDialogMode.GlobalEdit;
            this.SessionTag = "GlobalEditAbSessionTag";

            // On the first request, a fresh template entry is created and both UDF caches are
            // cleared. Nulling RegularUDFs and SystemUDFs calls their setters, which build the
            // session key from CurrentEntry.Key, so CurrentEntry must be assigned first. Postbacks
            // take the same entry back from session under "GlobalEditAbSessionTag_Entry".
            string currentEntrySessionKey = this.SessionTag + "_Entry";
            if( !IsPostBack )
            {
                CurrentEntry = new AbEntry();
                CurrentEntry.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

                this.RegularUDFs = null;
                this.SystemUDFs = null;

                Session[currentEntrySessionKey] = CurrentEntry;
            }
			else
			{
				CurrentEntry = (AbEntry) Session[currentEntrySessionKey];
			}

			// The accessors need the login string from the base page, so they are rebuilt on every
			// request and not stored in session.
			udfAccess = Master.CreateUdfAccess(this.LoginString);
			dfAccess = Master.CreateDetailFieldAccess(this.LoginString);

            CurrentEntryKey = CurrentEntry.Key;

            AddWarningMessageOnOkButton();
        }

        /// <summary>
        /// Saves the inner tab content first so the edited control values are stored before
        /// GlobalEditLoop reads them. Dirty is true whenever an entry list was obtained, even an
        /// empty one; the dialog then closes.
        /// </summary>
        private void DoGlobalEdit()
        {
            m_oProgress.InitShowProgress();
            Content.InnerContent.SaveData();
            Dirty = GlobalEditLoop();

            Close();
        }

        private void GatherAllInfo()
        {
            PortalDataStorage sessionStorage = this.MainContentDataStorage;
            Content.InnerContent.SaveData();
        }

        /// <summary>
        /// Returns false only when GetAbEntryList gives null; an empty list skips the loop and
        /// still reports 100 percent.
        /// </summary>
        private bool GlobalEditLoop()
        {
            AbEntryList abEntryList = GetAbEntryList();

            if( abEntryList == null )
            {
                return false;
            }
            
            int i = 1;
            foreach( AbEntry oneEntry in abEntryList )
            {
                // Arguments are evaluated left to right, so i++ yields the 1-based position and i
                // is already incremented for the percent. Example with 4 entries: the first pass
                // shows "1" of 4 and (2-1)*100/4 = 25 percent, and the last shows 100. The loop
                // body only runs when Count is at least 1, so the division never sees zero.
                m_oProgress.ShowProgress(string.Format(m_StrResMgr.GetString(-1, "GEN_AB_GLOBAL_EDIT_UPDATING"), i++, abEntryList.Count), "", ((i - 1) * 100) / abEntryList.Count);
                UpdateAbEntry(oneEntry);
            }
            m_oProgress.ShowProgress("Finished", "", 100);
            return true;
        }

        /// <summary>
        /// The onclick script first asks confirmGlobalEdit with both messages (selected-only and
        /// all), cancels the postback if it returns false, and otherwise returns the result of
        /// alertSecurityMsg. The message texts are placed inside double-quoted script literals.
        /// </summary>
        private void AddWarningMessageOnOkButton()
        {
            string warningStr1 = GetWarningMessageSelectedOnly();
            string warningStr2 = GetWarningMessageAll();
            string warningStr3 = m_StrResMgr.GetString(-1, "MSG_AB_GLOBAL_CHG_SECURITY_LEVEL");

            btnOK.Attributes.Add("onclick", string.Format("if (!confirmGlobalEdit(\"{0}\",\"{1}\")) return false; return alertSecurityMsg(\"{2}\");", warningStr1, warningStr2, warningStr3));
        }

        /// <summary>
        /// A selection count of zero is shown as 1 because, with nothing selected, GetAbEntryList
        /// falls back to the single entry keyed in the query string.
        /// </summary>
        private string GetWarningMessageSelectedOnly()
        {
            string warningStr = m_StrResMgr.GetString(-1, "MSG_AB_GLOBAL_EDIT_UNDO_WARNING");
            Valraria.Web.Integration.EmployeePortal.Content.AddressBook content = new Valraria.Web.Integration.EmployeePortal.Content.AddressBook(this);
            ArrayList selectedKeysList = content.GetSelectedKeysList();
            int count = selectedKeysList.Count == 0 ? 1: selectedKeysList.Count;
            warningStr = string.Format(warningStr, count);
            return warningStr;
        }

        private string GetWarningMessageAll()
        {
            string warningStr = m_StrResMgr.GetString(-1, "MSG_AB_GLOBAL_EDIT_UNDO_WARNING");
            Valraria.Web.Integration.EmployeePortal.Content.AddressBook content = new Valraria.Web.Integration.EmployeePortal.Content.AddressBook(this);
            ArrayList currentKeysList = content.GetCurrentKeysList();
            warningStr = string.Format(warningStr, currentKeysList.Count);
            return warningStr;
        }

        /// <summary>
        /// The rblUpdateOpts value is compared without regard to case; "SelectedOnly" is the
        /// default, and any other value edits every key in the current list. When nothing is
        /// selected, the one key from the "key" query parameter is used.
        /// </summary>
        private AbEntryList GetAbEntryList()
        {
            ArrayList entryKeysList = new ArrayList();
            Valraria.Web.Integration.EmployeePortal.Content.AddressBook content = new Valraria.Web.Integration.EmployeePortal.Content.AddressBook(this);

            string updateOption = "SelectedOnly";
            ReadCtrlValue("rblUpdateOpts", ref updateOption, updateOption);
            if (string.Compare(updateOption, "SelectedOnly", true) == 0)
            {
                ArrayList selectedKeysList = content.GetSelectedKeysList();
                if (selectedKeysList.Count == 0)
                {
                    entryKeysList.Add(Request.QueryString["key"]);
                }
                else
                {
                    entryKeysList.AddRange(selectedKeysList);
                }
            }
            else
            {
                ArrayList currentKeysList = content.GetCurrentKeysList();
                entryKeysList.AddRange(currentKeysList);
            }

            // Without keys an empty list is returned, so GlobalEditLoop reports success without
            // updating anything.
            if (entryKeysList.Count == 0)
            {
                return new AbEntryList();
            }

            // Builds one OR filter with an AND(KEY("...")) clause per key. Example with keys k1
            // and k2: OR(AND(KEY("k1")),AND(KEY("k2")),), and the trailing comma is cut below to
            // give OR(AND(KEY("k1")),AND(KEY("k2"))).
            string filter = "OR(";

            bool hasKey = false;
            foreach (string entryKey in entryKeysList)
            {
                // Keys containing a double quote or a backslash are skipped so that they cannot
                // end the quoted literal in the filter.
                if (!IsKeyLiteral(entryKey))
                {
                    continue;
                }
                filter += string.Format("AND(KEY(\"{0}\")),", entryKey);
                hasKey = true;
            }

            // If every key was skipped, the filter would be only "OR", so an empty list is
            // returned.
            if (!hasKey)
            {
                return new AbEntryList();
            }

            filter = filter.Substring(0, filter.Length - 1);
            filter += ")";
            return abEntryAccess.ReadList(filter);
        }

        private static bool IsKeyLiteral(string entryKey)
        {
            return entryKey == null || entryKey.IndexOfAny(new char[] { '"', '\\' }) < 0;
        }

        /// <summary>
        /// Get value from value holding control and set it to the destination Maximier field
        /// </summary>
        /// <param name="destFld">destination Maximier field</param>
        /// <param name="valCtrlId">control Id of value holding control</param>
        /// <param name="defaultEmptyValue">default value if the value held by control is empty</param>
        private void SetAbEntryFieldValue(MxField destFld, string valCtrlId, object defaultEmptyValue)
        {
            // Unmodifiable fields and empty control values leave the field unchanged. Field types
            // are matched by exact runtime type, so a type other than the four handled here is
            // left as is. Non-numeric text in an integer or double field makes Convert throw, and
            // the exception reaches the caller.
            if (destFld.Modifiable)
            {
                string val = null;
                ReadCtrlValue(valCtrlId, ref val);
                if (!string.IsNullOrEmpty(val))
                {
                    // "___RemoveItem___" must match exactly, while the localized remove word is
                    // compared without regard to case. Mandatory fields ignore a remove request;
                    // other fields get an empty string, or defaultEmptyValue converted for
                    // integers and doubles.
                    if (string.Compare("___RemoveItem___", val, false) == 0 || string.Compare(m_RemoveStr, val, true) == 0)
                    {
                        if (!destFld.Mandatory)
                        {
                            if (destFld.GetType() == typeof(MxInteger))
                            {
                                ((MxInteger)destFld).Value = Convert.ToInt32(defaultEmptyValue);
                            }
                            else if (destFld.GetType() == typeof(MxString))
                            {
                                ((MxString)destFld).Value = "";
                            }
                            else if (destFld.GetType() == typeof(MxDateTime))
                            {
                                ((MxDateTime)destFld).Value = "";
                            }
                            else if (destFld.GetType() == typeof(MxDouble))
                            {
                                ((MxDouble)destFld).Value = Convert.ToDouble(defaultEmptyValue);
                            }
                        }
                    }
                    else
                    {
                        if (destFld.GetType() == typeof(MxInteger))
                        {
                            ((MxInteger)destFld).Value = Convert.ToInt32(val);
                        }
                        else if (destFld.GetType() == typeof(MxString))
                        {
                            ((MxString)destFld).Value = val;
                        }
                        else if (destFld.GetType() == typeof(MxDateTime))
                        {
                            ((MxDateTime)destFld).Value = val;
                        }
                        else if (destFld.GetType() == typeof(MxDouble))
                        {
                            ((MxDouble)destFld).Value = Convert.ToDouble(val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the source value only when it is not empty and the destination is modifiable, so
        /// an empty source never erases existing data.
        /// </summary>
        private void UpdateField(MxString destField, MxString srcField)
        {
            if (destField.Modifiable)
            {
                if (srcField.Value != string.Empty)
                {
                    destField.Value = srcField.Value;
                }
            }
        }

        /// <summary>
        /// Basic fields, including access rights and partner, are written only when the user may
        /// modify other users' private entries or has full access to this entry. The mandatory
        /// flags are refreshed first so SetAbEntryFieldValue sees current values. UDFs and the
        /// global note are processed for every entry.
        /// </summary>
        private void UpdateAbEntry(AbEntry abEntry)
        {
            if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value
                || abEntryAccess.IsFullAccessGranted(abEntry.Key))
            {
                abEntryAccess.RefreshMandatoryFieldProperty(abEntry);
                m_oProgress.ShowProgress(m_StrResMgr.GetString(-1, "GEN_GLOBAL_BASIC_FLD"));
                UpdateBasicFields(abEntry);
            }

            m_oProgress.ShowProgress(m_StrResMgr.GetString(-1, "GEN_GLOBAL_UDF"));
            UpdateUDFs(abEntry);
            MaxGlobalEditContentControl.AddGlobalNote(this, abEntry.Key);
        }

        /// <summary>
        /// Splits a pipe-separated key string and drops blank parts after trimming. For example,
        /// "a| b||c " gives [a, b, c]; null gives an empty list.
        /// </summary>
        private ArrayList MakeListFromUserString(string s)
        {
            ArrayList l = new ArrayList();
            if (s != null)
            {
                string[] accesses = s.Split("|".ToCharArray());
                foreach (string oneAccess in accesses)
                {
                    if (0 < oneAccess.Trim().Length)
                    {
                        l.Add(oneAccess.Trim());
                    }
                }
            }
            return l;
        }

        /// <summary>
        /// Joins with pipes and trims the trailing one: [a, b] becomes "a|b", and an empty list
        /// becomes "".
        /// </summary>
        private string MakeStringFromUserList(ArrayList list)
        {
            string s = "";
            foreach (string one in list)
            {
                s += one + "|";
            }
            return s.Trim("|".ToCharArray());
        }

        private void UpdateBasicFields(AbEntry abEntry)
        {
            // Without the modify right nothing is written, including the email/website Tag
            // markers, so UpdateUDFs then finds no marker set by this call for those fields.
            if( !CurrentUser.Rights.AbEntryModify.Value )
            {
                return;
            }

            // These stay null and false unless access keys were chosen, which decides whether
            // erAccess.Update runs after the entry is saved.
            EntityRightsAccess erAccess    = null;
            EntityRights       entryRights = null;
            bool needUpdateEntityRights    = false;

            SetAbEntryFieldValue(abEntry.Department, "mcbDept", "");
            SetAbEntryFieldValue(abEntry.Division, "mcbDiv", "");

            SetAbEntryFieldValue(abEntry.CurrentAddress.AddressLine1, "mcbAddr1", "");
            SetAbEntryFieldValue(abEntry.CurrentAddress.AddressLine2, "mcbAddr2", "");
            SetAbEntryFieldValue(abEntry.CurrentAddress.City, "mcbCity", "");
            SetAbEntryFieldValue(abEntry.CurrentAddress.StateProvince, "mcbState", "");
            SetAbEntryFieldValue(abEntry.CurrentAddress.ZipCode, "mcbZip", "");
            SetAbEntryFieldValue(abEntry.CurrentAddress.Country, "mcbCountry", "");

            SetAbEntryFieldValue(abEntry.Phone1Description, "mcbPhoneName_1", "");
            SetAbEntryFieldValue(abEntry.Phone1, "mcbPhoneNo_1", "");
            SetAbEntryFieldValue(abEntry.Phone1Extension, "mcbPhoneExt_1", "");

            SetAbEntryFieldValue(abEntry.Phone2Description, "mcbPhoneName_2", "");
            SetAbEntryFieldValue(abEntry.Phone2, "mcbPhoneNo_2", "");
            SetAbEntryFieldValue(abEntry.Phone2Extension, "mcbPhoneExt_2", "");
            
            SetAbEntryFieldValue(abEntry.Phone3Description, "mcbPhoneName_3", "");
            SetAbEntryFieldValue(abEntry.Phone3, "mcbPhoneNo_3", "");
            SetAbEntryFieldValue(abEntry.Phone3Extension, "mcbPhoneExt_3", "");

            SetAbEntryFieldValue(abEntry.Phone4Description, "mcbPhoneName_4", "");
            SetAbEntryFieldValue(abEntry.Phone4, "mcbPhoneNo_4", "");
            SetAbEntryFieldValue(abEntry.Phone4Extension, "mcbPhoneExt_4", "");
            
            SetAbEntryFieldValue(abEntry.EmailAddress1Description, "mcbEmailName_1", "");
            SetAbEntryFieldValue(abEntry.EmailAddress2Description, "mcbEmailName_2", "");
            SetAbEntryFieldValue(abEntry.EmailAddress3Description, "mcbEmailName_3", "");

            // Access lists are touched only when the owner or read-access field is modifiable.
            if (abEntry.Owner.Modifiable || abEntry.ReadAccess.Modifiable)
            {
                // First, get the values of full and read access from DDL or buddy field
                String rblFullAccessValue = "";
                String rblReadAccessValue = "";

                // Default operations are replacec
                OprAction fullAccessOpr = OprAction.Replace;
                OprAction readAccessOpr = OprAction.Replace;

                // Without advanced security both operations stay Replace, and the keys come from
                // the full and read access drop-downs instead of the hidden string fields.
                if (Editions.IsAdvancedSecurityAvailable())
                {
                    // Get the selections if supports advanced security
                    ReadCtrlValue("rblFullAccess", ref rblFullAccessValue, "Replace");
                    ReadCtrlValue("rblReadAccess", ref rblReadAccessValue, "Replace");
                    fullAccessOpr = GlobalEditHelper.GetOprAction(rblFullAccessValue);
                    readAccessOpr = GlobalEditHelper.GetOprAction(rblReadAccessValue);
                }

                String fullAccessValue = null;
                String readAccessValue = null;

                if (Editions.IsAdvancedSecurityAvailable())
                {
                    // Get the access string if advanced security is supported
                    ReadCtrlValue("hidFullAccessStr", ref fullAccessValue);
                    ReadCtrlValue("hidReadAccessStr", ref readAccessValue);
                }
                else
                {
                    // Get the access string from the drop-down list if not advanced security
                    ReadCtrlValue("ddlFullAccess", ref fullAccessValue);
                    ReadCtrlValue("ddlReadAccess", ref readAccessValue);
                }

                ArrayList fullAccessUsrKeys = MakeListFromUserString(fullAccessValue);
                ArrayList readAccessUsrKeys = MakeListFromUserString(readAccessValue);

                // With no keys chosen for either list, the stored rights are not read or changed.
                if (fullAccessUsrKeys.Count > 0 || readAccessUsrKeys.Count > 0)
                {
                    erAccess = Master.CreateEntityRightsAccess(this.LoginString);

                    // The entry's current member lists are loaded so that Add and Remove work
                    // against the existing rights.
                    entryRights = erAccess.Read(abEntry.Key);

                    ArrayList fullAccessMembers = MakeListFromUserString(entryRights.GetFullAccessMemberListStr());
                    ArrayList readAccessMembers = MakeListFromUserString(entryRights.GetReadAccessMemberListStr());

                    // If some users to apply full access for, apply the access by the selected operation
                    if (fullAccessUsrKeys.Count > 0)
                    {
                        // Add appends the chosen keys, Replace swaps the whole list for them, and
                        // Remove deletes only the chosen keys that are present. Example: members
                        // [A, B]; Add [C] gives [A, B, C], Replace [C] gives [C], Remove [B] gives
                        // [A].
                        switch (fullAccessOpr)
                        {
                            case OprAction.Add:
                                foreach (String usrKey in fullAccessUsrKeys)
                                {
                                    fullAccessMembers.Add(usrKey);
                                }
                                break;
                            case OprAction.Replace:
                                fullAccessMembers.Clear();
                                foreach (String usrKey in fullAccessUsrKeys)
                                {
                                    fullAccessMembers.Add(usrKey);
                                }
                                break;
                            case OprAction.Remove:
                                foreach (String usrKey in fullAccessUsrKeys)
                                {
                                    if (fullAccessMembers.Contains(usrKey))
                                    {
                                        fullAccessMembers.Remove(usrKey);
                                    }
                                }
                                break;
                        }
                    }

                    // If some users to apply read access for, apply the access by the selected operation
                    if (readAccessUsrKeys.Count > 0)
                    {
                        switch (readAccessOpr)
                        {
                            case OprAction.Add:
                                foreach (String usrKey in readAccessUsrKeys)
                                {
                                    readAccessMembers.Add(usrKey);
                                }
                                break;
                            case OprAction.Replace:
                                readAccessMembers.Clear();
                                foreach (String usrKey in readAccessUsrKeys)
                                {
                                    readAccessMembers.Add(usrKey);
                                }
                                break;
                            case OprAction.Remove:
                                // When the chosen keys include the all-users key, the read list is
                                // cleared only if it holds that key; any other chosen keys are not
                                // removed one by one in that case. Without the all-users key, each
                                // chosen key is removed individually.
                                if (readAccessUsrKeys.Contains(Valraria.Data.User.GetUserKeyFromId("*")))
                                {
                                    if (readAccessMembers.Contains(Valraria.Data.User.GetUserKeyFromId("*")))
                                    {
                                        readAccessMembers.Clear();
                                    }
                                }
                                else
                                {
                                    foreach (String usrKey in readAccessUsrKeys)
                                    {
                                        if (readAccessMembers.Contains(usrKey))
                                        {
                                            readAccessMembers.Remove(usrKey);
                                        }
                                    }
                                }
                                break;
                        }
                    }

                    // Check if the Full Access List contains all users
                    if (fullAccessMembers.Contains(Valraria.Data.User.GetUserKeyFromId("*")))
                    {
                        if (CurrentUser.Rights.AllowPublicEntries.Value)
                        {
                            // Clear entry's full and read access lists if contains all users
                            fullAccessMembers.Clear();
                            readAccessMembers.Clear();
                        }
                        else
                        {
                            // If current user can't make entries public
                            // Remove all from full access list
                            fullAccessMembers.Remove(Valraria.Data.User.GetUserKeyFromId("*"));
                        }
                    }

                    // An entry never keeps an empty full-access list: it falls back to all users
                    // when public entries are allowed, otherwise to the current user alone.
                    if (fullAccessMembers.Count == 0)
                    {
                        // If current user can't make entries public
                        // Replace all with current user in full access list
                        if (CurrentUser.Rights.AllowPublicEntries.Value)
                        {
                            fullAccessMembers.Add(Valraria.Data.User.GetUserKeyFromId("*"));
                        }
                        else
                        {
                            fullAccessMembers.Add(CurrentUser.Key);
                        }
                    }

                    // Make sure the read access list doesn't contain all user access
                    if (!CurrentUser.Rights.AllowPublicEntries.Value && readAccessMembers.Contains(Valraria.Data.User.GetUserKeyFromId("*")))
                    {
                        readAccessMembers.Remove(Valraria.Data.User.GetUserKeyFromId("*"));
                        if (readAccessMembers.Count == 0)
                        {
                            readAccessMembers.Add(CurrentUser.Key);
                        }
                    }

                    // Update the entity rights
                    entryRights.Reset(MakeStringFromUserList(fullAccessMembers), MakeStringFromUserList(readAccessMembers));

                    abEntry.ReadAccess.Value = entryRights.GetReadAccessFieldKey();
                    abEntry.Owner.Value = entryRights.GetFullAccessFieldKey();

                    needUpdateEntityRights = true;
                }
            }

            // Lead status uses 0 as its cleared value, unlike the text fields, which use an empty
            // string.
            SetAbEntryFieldValue(abEntry.LeadStatus, "ddlSalesLead", 0);

            // The subtype is tested by exact runtime type: Company gets company, account-manager
            // and territory fields; Individual also gets personal name fields; Contact gets name
            // fields and two yes/no flags but no account manager or territory.
            if (abEntry.GetType() == typeof(Company))
            {
                Company company = (Company)abEntry;

                SetAbEntryFieldValue(company.CompanyName, "mcbCompany", "");

                string accountManagerStr = "";                    
                ReadCtrlValue("ddlAccountMgr", ref accountManagerStr);
                // This check must run before SetAbEntryFieldValue changes the field, because it
                // compares the stored manager with the raw control text. Any case-insensitive
                // difference resets the territory status; an empty control changes nothing, so it
                // resets nothing.
                if (!string.IsNullOrEmpty(accountManagerStr) && string.Compare(abEntry.AccountManager.Value, accountManagerStr, true) != 0)
                {
                    company.TerritoryStatus.Value = GetTerritoryStatus();
                }

                SetAbEntryFieldValue(abEntry.AccountManager, "ddlAccountMgr", "");

                // As with the account manager, the territory is compared before it is overwritten;
                // a different non-empty selection resets TerritoryStatus, and a removed territory
                // falls back to 0.
                string territoryStr = "";
                ReadCtrlValue("ddlTerritory", ref territoryStr);                    
                if (!string.IsNullOrEmpty(territoryStr) && string.Compare(company.Territory.Value, territoryStr, true) != 0)
                {
                    company.TerritoryStatus.Value = GetTerritoryStatus();
                }
                SetAbEntryFieldValue(company.Territory, "ddlTerritory", 0);
            }
            else if (abEntry.GetType() == typeof(Individual))
            {
                Individual indiv = (Individual)abEntry;

                SetAbEntryFieldValue(indiv.MrMs, "mcbMrMs", "");
                SetAbEntryFieldValue(indiv.FirstName, "mcbFirstName", "");
                SetAbEntryFieldValue(indiv.MiddleName, "mcbMiddleName", "");
                SetAbEntryFieldValue(indiv.LastName, "txtLastName", "");
                SetAbEntryFieldValue(indiv.Position, "mcbPosition", "");
                SetAbEntryFieldValue(indiv.Salutation, "mcbSalutation", "");
                SetAbEntryFieldValue(indiv.CompanyName, "mcbCompany", "");

                // Same order as for companies: the stored manager is compared with the raw control
                // text before SetAbEntryFieldValue changes it, and any case-insensitive difference
                // resets the territory status.
                string accountManagerStr = "";
                ReadCtrlValue("ddlAccountMgr", ref accountManagerStr);
                if (!string.IsNullOrEmpty(accountManagerStr) && string.Compare(indiv.AccountManager.Value, accountManagerStr, true) != 0)
                {
                    indiv.TerritoryStatus.Value = GetTerritoryStatus();
                }
                SetAbEntryFieldValue(abEntry.AccountManager, "ddlAccountMgr", "");

                string territoryStr = "";
                ReadCtrlValue("ddlTerritory", ref territoryStr);
                if (!string.IsNullOrEmpty(territoryStr) && string.Compare(indiv.Territory.Value, territoryStr, true) != 0)
                {
                    indiv.TerritoryStatus.Value = GetTerritoryStatus();
                }
                SetAbEntryFieldValue(indiv.Territory, "ddlTerritory", 0);
            }
            else if (abEntry.GetType() == typeof(Contact))
            {
                Contact contact = (Contact)abEntry;

                SetAbEntryFieldValue(contact.MrMs, "mcbMrMs", "");
                SetAbEntryFieldValue(contact.FirstName, "mcbFirstName", "");
                SetAbEntryFieldValue(contact.MiddleName, "mcbMiddleName", "");
                SetAbEntryFieldValue(contact.LastName, "txtLastName", "");
                SetAbEntryFieldValue(contact.Position, "mcbPosition", "");
                SetAbEntryFieldValue(contact.Salutation, "mcbSalutation", "");
                SetAbEntryFieldValue(contact.CompanyName, "mcbCompany", "");

                // Only "Yes" or "No", in any case, change the flag; an empty or other value leaves
                // ReceivesMail, and below UseCompanyName, as stored.
                string receivesMailStr = "";
                ReadCtrlValue("ddlRecvMail", ref receivesMailStr, "");
                if (string.Compare(receivesMailStr, "Yes", true) == 0)
                {
                    contact.ReceivesMail.Value = true;
                }
                else if (string.Compare(receivesMailStr, "No", true) == 0)
                {
                    contact.ReceivesMail.Value = false;
                }

                string useAbNameStr = "";
                ReadCtrlValue("ddlUseAbName", ref useAbNameStr, "");
                if (string.Compare(useAbNameStr, "Yes", true) == 0)
                {
                    contact.UseCompanyName.Value = true;
                }
                else if (string.Compare(useAbNameStr, "No", true) == 0)
                {
                    contact.UseCompanyName.Value = false;
                }
            }

            // The entry is saved first, and the rights are written only when the access block
            // above rebuilt them.
            abEntryAccess.Update(abEntry);
            // when set full access rights, the read access methods should be called
            if(needUpdateEntityRights && erAccess != null && entryRights != null)
            {
                erAccess.Update(entryRights);
            }

            // Update Partner field
            string partnerKey = null;
            // The remove token (in any case) deletes the link to the first partner returned, and
            // only when the partner field is not mandatory; another non-empty value adds a link to
            // that key.
            ReadCtrlValue("ddlPartner", ref partnerKey);
            if (string.Compare(partnerKey, "___RemoveItem___", true) == 0 && !abEntry.IsPartnerFieldMandatory)
            {
                Hashtable hashOwnerBuddyTable = new Hashtable();
                AbEntryList partnersList = abEntryAccess.ReadPartnerList(abEntry.Key, ref hashOwnerBuddyTable);
                if (partnersList != null && partnersList.Count > 0)
                {
                    AbEntry partnerEntry = partnersList[0];
                    abEntryAccess.DeletePartnerLink(abEntry, partnerEntry);
                }
            }
            else if (!string.IsNullOrEmpty(partnerKey))
            {
                abEntryAccess.AddPartnerLink(abEntry, partnerKey, true, "");
            }

            // Update email and website fields
            foreach (UdfDefinition field in this.RegularUDFs)
            {
                string udfControlID = null;
                // defaultMandatory starts as "True", so a remove request is honoured only when the
                // hidden flag control yields a value other than "True".
                string defaultMandatory = true.ToString();
                if (field.TypeId == EmailAddress1TypeId)
                {
                    udfControlID = "mcbEmail_1";
                    ReadCtrlValue("hdfEmail1MandatoryFlag", ref defaultMandatory);
                }
                else if (field.TypeId == EmailAddress2TypeId)
                {
                    udfControlID = "mcbEmail_2";
                    ReadCtrlValue("hdfEmail2MandatoryFlag", ref defaultMandatory);
                }
                else if (field.TypeId == EmailAddress3TypeId)
                {
                    udfControlID = "mcbEmail_3";
                    ReadCtrlValue("hdfEmail3MandatoryFlag", ref defaultMandatory);
                }
                else if (field.TypeId == WebSiteTypeId)
                {
                    udfControlID = "mcbWebsite";
                    ReadCtrlValue("hdfWebsiteMandatoryFlag", ref defaultMandatory);
                }
                if (udfControlID != null)
                {
                    string strControlValue = "";
                    ReadCtrlValue(udfControlID, ref strControlValue);
                    
                    // An empty control clears the Tag and skips the field, so a Tag left from an
                    // earlier pass cannot trigger a remove.
                    if (string.IsNullOrEmpty(strControlValue))
                    {
                        field.Tag = null;
                        continue;
                    }

                    if (string.Compare(strControlValue, this.m_RemoveStr, true) == 0
                        || string.Compare(strControlValue, "___RemoveItem___", true) == 0)
                    {
                        // If not mandatory, set field as removed, otherwise ignore it
                        if (string.Compare(defaultMandatory, true.ToString(), true) != 0)
                        {
                            field.Tag = true;
                            field.SetField(MxRemove.Instance);
                        }
                    }
                    else
                    {
                        field.Tag = false;
                        // A fresh MxString from the definition carries the typed value, so the
                        // definition's Field is non-null, which UpdateUDFs requires before acting.
                        MxString value = (MxString)field.NewEmptyField(false);
                        value.Value = strControlValue;
                        field.SetField(value);
                    }
                }
            }
        }

        /// <summary>
        /// rblUdf defaults to "Add", and GlobalEditHelper.UpdateUDFList is told whether the action
        /// is Add (any case). The regular user-defined fields are then updated from RegularUDFs
        /// against the entry's stored definitions.
        /// </summary>
        private void UpdateUDFs(AbEntry abEntry)
        {
            string action = null;
            ReadCtrlValue("rblUdf", ref action, "Add");

            UdfDefinitionList updfDefListFromDb = udfAccess.ReadUdfDefinitionAndUdfList(abEntry.Key, true);

			GlobalEditHelper.UpdateUDFList(updfDefListFromDb, RegularUDFs, abEntry.Key, string.Compare(action, "Add", true) == 0, udfAccess, CurrentUser);

            // Update email and website fields
            foreach (UdfDefinition dbUdf in updfDefListFromDb)
            {
                // Only the email and website definitions that UpdateBasicFields prepared are
                // processed here, matched by type id to the edited copy in RegularUDFs.
                if (dbUdf.TypeId == EmailAddress1TypeId || dbUdf.TypeId == WebSiteTypeId
                    || dbUdf.TypeId == EmailAddress2TypeId || dbUdf.TypeId == EmailAddress3TypeId)
                {
                    UdfDefinition editedUdf = FindUdfByTypeId(RegularUDFs, dbUdf.TypeId);
                    if (editedUdf != null && editedUdf.Field != null)
                    {
                        OprAction opr = OprAction.Replace;
                        // Convert.ToBoolean turns a true Tag into Remove; a false or null Tag
                        // gives false, so the value is replaced.
                        if (Convert.ToBoolean(editedUdf.Tag))
                        {
                            opr = OprAction.Remove;
                        }
                        GlobalEditHelper.UpdateUDFItem(dbUdf, editedUdf, abEntry.Key, opr, udfAccess,
                            CurrentUser.Rights.AbEntryInsert.Value, CurrentUser.Rights.AbEntryModify.Value, CurrentUser.Rights.AbEntryDelete.Value);
                    }
                }
            }

            // Update system fields
            UdfDefinitionList sysUdfDefListFromDb = dfAccess.ReadUdfDefinitionAndUdfList(abEntry.Key, true);
            foreach (UdfDefinition dbUdf in sysUdfDefListFromDb)
            {
                // Only do-not, category and distribution definitions are handled, each paired with
                // its edited copy in SystemUDFs.
                if (dbUdf.TypeId == DoNotTypeId || dbUdf.TypeId == CategoryTypeId || dbUdf.TypeId == DistributionTypeId)
                {
                    UdfDefinition editedUdf = FindUdfByTypeId(SystemUDFs, dbUdf.TypeId);
                    if (editedUdf != null && editedUdf.Field != null)
                    {
                        bool allowInsert = CurrentUser.Rights.AbEntryInsert.Value;
                        bool allowModify = CurrentUser.Rights.AbEntryModify.Value;
                        bool allowDelete = CurrentUser.Rights.AbEntryDelete.Value;

                        // This call runs before dbUdf.Mandatory is read, and a mandatory field
                        // never allows delete.
                        abEntry.SetBasicFieldMandatoryProperty(dbUdf);
                        if (dbUdf.Mandatory)
                        {
                            allowDelete = false;
                        }

                        // Each field has its own operation list (rblDoNot, rblCategory, rblMxEx),
                        // each defaulting to "Add". Distribution needs
                        // AllowModifyDistributionField; with it, insert and modify follow the
                        // modify right, and delete also needs the field to be optional. Example:
                        // modify right with a mandatory field gives insert and modify allowed,
                        // delete denied.
                        string sysAction = "";
                        if (dbUdf.TypeId == DoNotTypeId)
                        {
                            ReadCtrlValue("rblDoNot", ref sysAction, "Add");
                        }
                        else if (dbUdf.TypeId == CategoryTypeId)
                        {
                            ReadCtrlValue("rblCategory", ref sysAction, "Add");
                        }
                        else if (dbUdf.TypeId == DistributionTypeId)
                        {
                            ReadCtrlValue("rblMxEx", ref sysAction, "Add");
                            if (!CurrentUser.Rights.AllowModifyDistributionField.Value)
                            {
                                allowInsert = false;
                                allowModify = false;
                                allowDelete = false;
                            }
                            else
                            {
                                allowInsert = allowModify = CurrentUser.Rights.AbEntryModify.Value;
                                allowDelete = !dbUdf.Mandatory && CurrentUser.Rights.AbEntryModify.Value;
                            }
                        }

                        OprAction opr = GlobalEditHelper.GetOprAction(sysAction);
                        GlobalEditHelper.UpdateUDFItem(dbUdf, editedUdf, abEntry.Key, opr, udfAccess, allowInsert, allowModify, allowDelete);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first definition with the type id, or null when none matches, which callers
        /// treat as nothing to update.
        /// </summary>
        private UdfDefinition FindUdfByTypeId(UdfDefinitionList udfList, int typeId)
        {
            foreach (UdfDefinition oneUdf in udfList)
            {
                if (oneUdf.TypeId == typeId)
                {
                    return oneUdf;
                }
            }
            return null;
        }

        /// <summary>
        /// Sales managers get TerritoryStatusValidSM and all other users TerritoryStatusValidND; it
        /// is applied whenever the account manager or territory changes.
        /// </summary>
        private int GetTerritoryStatus()
        {
            int status = TerritoryStatusValidND;
            if (CurrentUser.Rights.SalesManager.Value)
            {
                status = TerritoryStatusValidSM;
            }
            return status;
        }

        /// <summary>
        /// A key matches when it equals the element name or contains it, so the name "City" also
        /// matches a key such as "txtCity". Only this string overload checks Modifiable.
        /// </summary>
        protected void LoadDataElement(string key, string StringElementName, MxString StringElement, Hashtable hash)
        {
            if (StringElement.Modifiable)
            {
                if (key == StringElementName || key.IndexOf(StringElementName) > -1)
                {
                    StringElement.Value = hash[key] as string;
                }
            }
        }

        /// <summary>
        /// The integer, double and date overloads drop conversion failures silently and leave the
        /// field's value unchanged.
        /// </summary>
        protected void LoadDataElement(string key, string IntegerElementName, MxInteger IntegerElement, Hashtable hash)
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
        }

        protected void LoadDataElement(string key, string DoubleElementName, MxDouble DoubleElement, Hashtable hash)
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
        }

        protected void LoadDataElement(string key, string DateTimeElementName, MxDateTime DateTimeElement, Hashtable hash)
        {
            if (key == DateTimeElementName || key.IndexOf(DateTimeElementName) > -1)
            {
                try
                {
                    DateTimeElement.Value = MaxData.ParseStringToMxDate(hash[key] as string);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Unlike the field overloads, this writes the raw hashtable value into the caller's
        /// string, which becomes null when the stored value is not a string.
        /// </summary>
        protected void LoadDataElement(string key, string StringElementName, ref string StringElement, Hashtable hash)
        {
            if (key == StringElementName || key.IndexOf(StringElementName) > -1)
            {
                StringElement = hash[key] as string;
            }
        }

        /// <summary>
        /// The interface strings must load before base.OnInit, because the expired-session path
        /// still shows them. If base.OnInit throws SessionExpireException, the progress object and
        /// tabs are never created, and Page_Load and btnOK_Click check the panel to stop early.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            SetInterfaceStrings();
            //
            // CODEGEN : This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            try
            {
                base.OnInit(e);
            }
            catch (SessionExpireException)
            {
                panelExpiredSession.Visible = true;
                return;
            }

            m_oProgress = new Progress(this);

            string tabPath = Request.ApplicationPath + "/Dialogs/TabbedDialogs/Tabs/";

            DisableTabsOnEdit = false;
            
            // Toolbar gets an empty left-part div; Page_Load hides the toolbar anyway.
            Toolbar.Controls.Add(new LiteralControl("<div class=toolbar_left_part>"));

            Toolbar.Controls.Add(new LiteralControl("</div>"));

            User currentUser = (User)Session["loggedInUser"];

            // Each tab in the config file is enabled by its read right: "ab" by address-book read
            // and "cs" by customer-service read.
            MaxWindowTabAccessRight[] tabsAccessRights = new MaxWindowTabAccessRight[] 
                    {
                        new MaxWindowTabAccessRight("ab", currentUser.Rights.AbEntryRead.Value),  // Check AbEntry read right
                        new MaxWindowTabAccessRight("cs", currentUser.Rights.CustomerServiceRead.Value)  // Check CustomerService read right 
                    };
            // The tab layout comes from config/GlobalEditTabs.xml under the physical application
            // path, and the tab controls are loaded from the Tabs folder under the application
            // path.
            mainTab = WindowTabs.LoadFromXML("ab", Request.PhysicalApplicationPath
                                            + "/config/GlobalEditTabs.xml", tabPath, tabsAccessRights);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        }

        //
        // Do global edit when the OK button is clicked
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With an expired session nothing is edited and the force-read flag is not set.
            if (panelExpiredSession.Visible)
                return;
            DoGlobalEdit();

            // Force read AbEntry
            Session["ForceAbRead"] = true;
        }

        //
        // System UDF Definitions
        override public Valraria.Data.UdfDefinitionList SystemUDFs
        {
            get
            {
                // System definitions are cached in session under the entry's session id plus
                // "_sys". The first read loads them and stores them for later postbacks. Only the
                // fields saved from this list (do not solicit, category, distribution) are kept:
                // the field editors look here before the regular list.
                string sessionID = UDFSessionID.DefineUDFSessionID(CurrentEntry.Key);
                string udfSessionKey = sessionID + "_" + "sys";

                if (Session[udfSessionKey] == null)
                {
                    DBRead dbRead = new DBRead(this,
                                               this.Master, this.LoginString, sessionID);
                    UdfDefinitionList systemList = new UdfDefinitionList();
                    foreach (UdfDefinition d in dbRead.GetSysUdfDefList(CurrentEntry.Key, true, true))
                        if (d.TypeId == DoNotTypeId || d.TypeId == CategoryTypeId || d.TypeId == DistributionTypeId) systemList.Add(d);
                    Session[udfSessionKey] = systemList;
                }

                return (Valraria.Data.UdfDefinitionList)Session[udfSessionKey];
            }
            set
            {
                string udfSessionKey = UDFSessionID.DefineUDFSessionID(CurrentEntry.Key) + "_" + "sys";

                if (value == null)
                {
                    Session.Remove(udfSessionKey);
                }
                else
                {
                    Session.Add(udfSessionKey, value);
                }
            }
        }

        //
        // Regular UDF Definitions
        override public Valraria.Data.UdfDefinitionList RegularUDFs
        {
            get
            {
                // Regular definitions use the session id itself, and system definitions use the id
                // plus "_sys", so the two caches never collide. When nothing is cached, the getter
                // returns the list from DBRead without storing it in session itself.
                string udfSessionKey = UDFSessionID.DefineUDFSessionID(CurrentEntry.Key);

                if (Session[udfSessionKey] == null)
                {
                    DBRead dbRead = new DBRead(this, this.Master,
                        this.LoginString, udfSessionKey);
                    return dbRead.GetUdfDefList(CurrentEntry.Key, true, true);
                }
                else
                {
                    return (UdfDefinitionList)Session[udfSessionKey];
                }
            }
            set
            {
                // Null removes the cached list, as Page_Load does on the first request; any other
                // value is stored under the same key.
                string udfSessionKey = UDFSessionID.DefineUDFSessionID(CurrentEntry.Key);

                if (value == null)
                {
                    Session.Remove(udfSessionKey);
                }
                else
                {
                    Session.Add(udfSessionKey, value);
                }
            }
        }
    }
}
