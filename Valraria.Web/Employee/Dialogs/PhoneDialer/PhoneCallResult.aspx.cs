/*
 * This dialog closes out a phone call. On load it checks the session, reads the call details from
 * the query string, and then does one of two things: it saves a call note at once (visible=false),
 * or it fills a list box with phone-result items read from a UDF setup table. OK and Cancel either
 * hand the chosen result back to the opener through window.returnValue (selectResultOnly) or
 * compose a note and save it to the current or switched entry. The entries, the extra note text
 * and the call duration all come from __phone* and related session keys, which ResetSessionVar
 * clears before the window closes. OnInit must run before Page_Load because it sets m_StrResMgr,
 * which Page_Load uses for every label.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Administrator;
using Valraria.Common;
using Valraria.Data;
using Valraria.Employee;
using UserAccess = Valraria.Data.UserAccess;
using Valraria.Settings;

public partial class Dialogs_PhoneDailer_PhoneCallResult : System.Web.UI.Page {
    #region members
    /// <summary>
    /// Option list ID passed to OptionAccess.ReadList in Page_Load.
    /// </summary>
    const int OPTIONLIST_PHONE_RESULT = 82064;
    /// <summary>
    /// These fields default to empty so that the later Equals(string.Empty) checks work when a
    /// query-string parameter is absent.
    /// </summary>
    private string sDuration = "";
    private string sSubject = "";
    private string sName = "";
    private string sCurrentEntryKey = "";
    private string sSelectedPhoneNumber = "";
    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";
    protected System.Web.UI.WebControls.Panel panelExpiredSession;
    protected Label lblResults;
    protected System.Web.UI.WebControls.ListBox lbResults;
    protected Button btnOk;
    protected Button btnCancel;
    protected Button btnAdd;
    protected Button btnModify;
    protected Button btnDelete;
    protected System.Web.UI.HtmlControls.HtmlTable mainTable;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidResultUdfKey;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedResultKey;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedResult;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidHighlightItem;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidDelResponse;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Each is true only when its query-string value is TRUE in any letter case, such as true or
    /// True; any other value leaves it false.
    /// </summary>
    private bool bReceivePhoneCall = false;
    private bool bSelectResultOnly = false;
    private OptionList resultList;
    /// <summary>
    /// Holds the name-sorted items from the last LoadResults call.
    /// </summary>
    private UdfSetupTableItemList udfSetupTableItemlist;

    private AddressBookMaster abMaster;
    private string loginString;
    private Valraria.Administrator.StrResourceMgr m_StrResMgr;
    #endregion

    #region Event handlers
    protected void Page_Load(object sender, System.EventArgs e) {
        // A new or incomplete session shows the expired panel and returns before anything else
        // runs, including the button localization at the end of this method.
        if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null) {
            panelExpiredSession.Visible = true;
            mainTable.Visible = false;
            return;
        }

        if (Request.QueryString["duration"] != null) {
            sDuration = Request.QueryString["duration"];
        }
        if (Request.QueryString["subject"] != null) {
            sSubject = Request.QueryString["subject"];
        }
        if (Request.QueryString["name"] != null) {
            sName = Request.QueryString["name"];
        }
        if (Request.QueryString["key"] != null) {
            sCurrentEntryKey = Request.QueryString["key"];
        }
        if (Request.QueryString["selectedPhoneNumber"] != null) {
            sSelectedPhoneNumber = Request.QueryString["selectedPhoneNumber"];
        }
        if (Request.QueryString["receive"] != null && Request.QueryString["receive"].ToUpper().ToString().Equals("TRUE")) {
            bReceivePhoneCall = true;
        }
        if (Request.QueryString["selectResultOnly"] != null && Request.QueryString["selectResultOnly"].ToUpper().ToString().Equals("TRUE")) {
            bSelectResultOnly = true;
        }
        // Only a non-empty selectedResult overwrites the hidden field; otherwise the value posted
        // back from the client is kept.
        if (Request.QueryString["selectedResult"] != null && !Request.QueryString["selectedResult"].ToString().Equals(string.Empty)) {
            hidSelectedResult.Value = Request.QueryString["selectedResult"];
        }


        abMaster = (AddressBookMaster)Session["maxAb"];
        loginString = Session["loginString"] as string;
        // With visible=FALSE the note is saved with no list shown, and SaveNote's script closes
        // the window.
        if (Request.QueryString["visible"] != null && Request.QueryString["visible"].ToString().ToUpper().Equals("FALSE")) {
            SaveNote();
        } else {
            OptionAccess oa = abMaster.CreateOptionAccess(loginString);
            resultList = oa.ReadList(OPTIONLIST_PHONE_RESULT, "", "", 0);


            LoadResults();
            // This rights check must stay after LoadResults, because LoadResults turns Modify and
            // Delete back on through EnableButtons whenever items exist.
            if (! ((User)Session["loggedInUser"]).Rights.AllowModifySystemTables.Value) {
                btnAdd.Enabled = false;
                btnModify.Enabled = false;
                btnDelete.Enabled = false;
            }
            if (lbResults != null && lbResults.Items.Count > 0) {
                // When the stored highlight is empty or the literal string undefined, the first
                // item is selected and its key stored; otherwise the stored key is selected again
                // across postbacks.
                if (hidHighlightItem == null || hidHighlightItem.Value.Equals(string.Empty) || hidHighlightItem.Value.Equals("undefined")) {
                    lbResults.SelectedIndex = 0;
                    hidHighlightItem.Value = lbResults.Items[0].Value;
                } else {
                    lbResults.SelectedValue = hidHighlightItem.Value;
                }
            }
        }
        // Registers the client string for the delete confirmation message under the JS name
        // JSS_delConfirmation.
        JSStringBuilder jsStrBuilder = new JSStringBuilder(new string[,] { { "JSS_delConfirmation", "MSG_CONFIRM_DEL_ENTRY" } });
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsStrBuilder.GetGeneratedString(m_StrResMgr, true));
        // Button captions are set on every request that gets this far, including the visible=false
        // path.
        btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
        btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        btnDelete.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_DELETE");
        btnModify.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_MODIFY");
        btnAdd.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD") + "...";
    }

    /// <summary>
    /// Finds the UDF with ID 60002 among the definitions and reads its setup table. The list box
    /// gets the table's items sorted by name, and two client arrays are emitted whose entries line
    /// up by index: key i belongs to name i.
    /// </summary>
    private void LoadResults() {
        DetailFieldAccess adfA = abMaster.CreateDetailFieldAccess(loginString);

        UdfDefinitionList udfDefList = adfA.ReadUdfDefinitionAndUdfList(new AbEntry().Key, true);

        MyUdf phoneResultUdf = UdfManager.GetMyUdfByID(udfDefList, 60002);

        // When the UDF is missing, Add is turned off as well, since there is no table to add to.
        if (phoneResultUdf.Key != null)  // resultSetupUdf
        {
            UdfSetupTable resultUdfSetupTable = (UdfSetupTable)ReadUdfSetup(phoneResultUdf.Key);

            hidResultUdfKey.Value = phoneResultUdf.Key;

            lbResults.Items.Clear();
            if (resultUdfSetupTable.Items.Count > 0) {
                udfSetupTableItemlist = SortUdfSetupTableItemList(resultUdfSetupTable.Items);
                string resultKeyArray = "";
                string resultNameArray = "";
                foreach (UdfSetupTableItem udfSetupTableItem in udfSetupTableItemlist) {
                    lbResults.Items.Add(new ListItem(udfSetupTableItem.Name.Value, udfSetupTableItem.Key));
                    // Each key is quoted and followed by a comma. For keys A and B this builds
                    // "A","B", and the final comma is cut off below; the cut is only reached when
                    // at least one item exists.
                    resultKeyArray += string.Format("\"{0}\",", udfSetupTableItem.Key);
                    string itemName = udfSetupTableItem.Name.Value;
                    // Only names that contain a backslash or a double quote go through
                    // MaxData.ProcessString before being quoted into the script array.
                    if (itemName.Contains("\\") || itemName.Contains("\"")) {
                        itemName = MaxData.ProcessString(itemName);
                    }
                    resultNameArray += string.Format("\"{0}\",", itemName);
                }
                resultKeyArray = resultKeyArray.Substring(0, resultKeyArray.Length - 1);
                resultNameArray = resultNameArray.Substring(0, resultNameArray.Length - 1);
                ClientScript.RegisterArrayDeclaration("resultKeyArray", resultKeyArray);
                ClientScript.RegisterArrayDeclaration("nameArray", resultNameArray);
                // Calls the client function onLbResults with an empty argument once the window has
                // loaded.
                Page.ClientScript.RegisterStartupScript(GetType(), "__selectCurrent", "window.onload=function() {{ onLbResults(''); }};", true);
                EnableButtons(true);
            } else {
                EnableButtons(false);
            }
        } else {
            EnableButtons(false);
            btnAdd.Enabled = false;
        }
    }

    /// <summary>
    /// Add and Cancel are left untouched here.
    /// </summary>
    private void EnableButtons(bool bEnabled) {
        btnOk.Enabled = bEnabled;
        btnDelete.Enabled = bEnabled;
        btnModify.Enabled = bEnabled;
    }

    /// <summary>
    /// Only OK, Cancel and Delete get server handlers; Add and Modify have none in this page.
    /// </summary>
    protected override void OnInit(EventArgs e) {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
        lblResults.Text = m_StrResMgr.GetString(-1, "GEN_PHONE_RESULTS") + ":";
        btnOk.Click += new EventHandler(btnOk_Click);
        btnCancel.Click += new EventHandler(btnCancel_Click);
        btnDelete.Click += new EventHandler(btnDelete_Click);
    }

    /// <summary>
    /// Clearing the result first means select-only mode returns an empty string, and note mode
    /// writes no Result line.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e) {
        hidSelectedResult.Value = "";
        if (bSelectResultOnly==true) {
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__close", "window.returnValue='" + hidSelectedResult.Value + "'; window.close();", true);
        } else {
            SaveNote();
        }
    }
    /// <summary>
    /// Click events still fire after Page_Load returns early, so the session check is repeated
    /// here. Deletion happens only when the hidden response holds TRUE in any case; the list is
    /// then reloaded, because Page_Load filled it before the delete.
    /// </summary>
    private void btnDelete_Click(object sender, System.EventArgs e) {
        if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null) {
            return;
        }
        if (hidDelResponse.Value.ToUpper().Equals("TRUE")) {
            UdfSetupTableItem temp = GetUdfSetupTableItem(hidHighlightItem.Value);
            if (null != temp) {
                UdfAccess uA = abMaster.CreateUdfAccess(loginString);
                uA.UdfSetupTableItemDelete(temp.Key);

                LoadResults();
                if (lbResults.Items.Count > 0) {
                    hidHighlightItem.Value = lbResults.Items[0].Value;
                    lbResults.SelectedIndex = 0;
                }
            }

        }
    }

    /// <summary>
    /// Re-reads the setup table for the session's current entry instead of using
    /// udfSetupTableItemlist. The key must match exactly; on no match it returns null, and Delete
    /// then does nothing.
    /// </summary>
    private UdfSetupTableItem GetUdfSetupTableItem(string selectedResultItemKey) {
        DetailFieldAccess adfA = abMaster.CreateDetailFieldAccess((string)Session["loginString"]);

        UdfDefinitionList udfDefList = adfA.ReadUdfDefinitionAndUdfList(((AbEntry)Session["__phoneCurrentAbEntry"]).Key, true);
        MyUdf phoneResultUdf = UdfManager.GetMyUdfByID(udfDefList, 60002);
        UdfSetupTable resultUdfSetupTable = (UdfSetupTable)ReadUdfSetup(phoneResultUdf.Key);

        foreach (UdfSetupTableItem udfSetupTableItem in resultUdfSetupTable.Items) {
            if (udfSetupTableItem.Key == selectedResultItemKey)
                return udfSetupTableItem;
        }
        return null;
    }

    /// <summary>
    /// Tries the readers in a fixed order: AbEntry, CSCase, Opportunity, Campaign, User. It stops
    /// at the first one that returns any setup for the key, and returns that list's first element,
    /// or null when the last list read is empty.
    /// </summary>
    private UdfSetup ReadUdfSetup(string UdfSetupKey) {
        UdfAccess uA = abMaster.CreateUdfAccess((string)Session["loginString"]);
        ReadSomeUdfSetupList[] readSomeUdfSetupLists = {uA.ReadAbEntryUdfSetupList,
													   uA.ReadCSCaseUdfSetupList,
													   uA.ReadOpportunityUdfSetupList,
													   uA.ReadCampaignUdfSetupList,
													   uA.ReadUserUdfSetupList};

        UdfSetupList udfSetupList = null;
        for (int i = 0; i < readSomeUdfSetupLists.Length; i++) {
            udfSetupList = readSomeUdfSetupLists[i](string.Format(Search.KEY(UdfSetupKey)), true);
            if (udfSetupList.Count > 0)
                break;
        }
        return (udfSetupList.Count > 0 ? udfSetupList[0] : null);
    }

    /// <summary>
    /// Copies the items into an ArrayList and sorts that copy with the name comparer, so the input
    /// list keeps its order; a new list is then built in sorted order.
    /// </summary>
    private UdfSetupTableItemList SortUdfSetupTableItemList(UdfSetupTableItemList udfSetupTableItemList) {
        ArrayList myArray = new ArrayList(udfSetupTableItemList);
        myArray.Sort(new Valraria.Employee.Comparers.UdfSetupTableItemNameComparer());
        UdfSetupTableItemList sortUdfSetupTableItemlist = new UdfSetupTableItemList();

        foreach (UdfSetupTableItem udfSetupTableItem in myArray) {
            sortUdfSetupTableItemlist.Add(udfSetupTableItem);
        }

        return sortUdfSetupTableItemlist;
    }

    /// <summary>
    /// Signature shared by the five setup-list reader methods that ReadUdfSetup walks through.
    /// </summary>
    private delegate UdfSetupList ReadSomeUdfSetupList(string searchString, bool readItems);

    private void btnOk_Click(object sender, System.EventArgs e) {
        if (bSelectResultOnly == true) {
            // Backslashes are escaped before quotes so the value fits inside a single-quoted JS
            // string. For example, O'Brien\x becomes O\'Brien\\x. Escaping the quote first would
            // make the second Replace double the backslash just added.
            string selectedResult = hidSelectedResult.Value.Replace("\\", "\\\\").Replace("'", "\\'");
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__close", "window.returnValue='" + selectedResult + "'; window.close();", true);
        } else {
            SaveNote();
        }
    }

    /// <summary>
    /// Builds the note text line by line, prefixed by any session note and a blank line. For
    /// example, an outgoing call with subject Q3 and result Left message yields the Phone Call,
    /// Number Called, Phone Description, Subject, Result and Duration lines.
    /// </summary>
    private string ComposeNote(MxObject selEntry, AbEntry currentAbEntry) {
        string sPhoneDescription = "";
        string sPhoneNumber = "";
        if (! sSelectedPhoneNumber.EndsWith("")) {
            sPhoneDescription = sSelectedPhoneNumber.Substring(0, sSelectedPhoneNumber.IndexOf("'") - 1);
            sPhoneNumber = sSelectedPhoneNumber.Substring(sSelectedPhoneNumber.IndexOf("'")).Trim(new char[] { '\'' });
        } else {
            // The number comes from the entry's Phone1, with the extension appended in brackets:
            // 555-0100 with extension 12 becomes 555-0100 [12].
            sPhoneDescription = currentAbEntry.Phone1Description.Value;
            sPhoneNumber = currentAbEntry.Phone1.Value;
            if (! currentAbEntry.Phone1Extension.Value.Equals(string.Empty)) {
                sPhoneNumber += (" [" + currentAbEntry.Phone1Extension.Value + "]");
            }
        }

        string phoneNote = "";
        if (Session["__phoneNote"] != null)
            phoneNote = Session["__phoneNote"] as string;

        AbEntryAccess entryAccess = abMaster.CreateAbEntryAccess((string)Session["loginString"]);
        string res = (phoneNote == string.Empty) ? "" : phoneNote + "\r\n\r\n";
        res += "Phone Call: " + MaxData.GetPhoneCallName(entryAccess, selEntry);
        // Incoming calls show Incoming Call in place of the number and leave out the description
        // line.
        res += "\r\nNumber Called: " + (bReceivePhoneCall ? "Incoming Call" : sPhoneNumber);
        res += bReceivePhoneCall ? "" : "\r\nPhone Description: " + sPhoneDescription;
        res += sSubject.Equals(string.Empty) ? "" : "\r\nSubject: " + sSubject;
        res += hidSelectedResult.Value.Equals(string.Empty) ? "" : "\r\nResult: " + hidSelectedResult.Value;
        // The duration comes from the session key phoneCallDuration.
        res += "\r\nDuration: " + (Session["phoneCallDuration"] as string);
        return res;
    }

    private void SaveNote() {
        // if the call is for the current entry
        if (sCurrentEntryKey.Equals("_CURRENTRY")) {
            // save it to the switched entry
            CreateNote(((MxObject)Session["__phoneSwitchEntry"]), ((AbEntry)Session["__phoneSwitchAbEntry"]));

        } else {
            // save it to the current entry
            CreateNote((MxObject)Session["__phoneCurrentEntry"], (AbEntry)Session["__phoneCurrentAbEntry"]);

        }
        // Runs even when CreateNote failed, because CreateNote catches every exception; the opener
        // always receives save.
        ResetSessionVar();
        Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__close", "window.returnValue='save'; window.close();", true);
    }
    /// <summary>
    /// Both access objects are made from the session's address book master and login string, and
    /// the note type depends on whether the call was received.
    /// </summary>
    private void CreateNote(MxObject saveToEntry, AbEntry currentAbEntry) {
        try {
            NoteAccess noteAcc = ((AddressBookMaster)Session["maxAb"]).CreateNoteAccess((string)Session["loginString"]);
            UserAccess usrAcc = ((AddressBookMaster)Session["maxAb"]).CreateUserAccess((string)Session["loginString"]);
            int noteType = bReceivePhoneCall ? 14 : 2;  // receive a phone call(14), outgoing phone call(2)
            MaxData.CreateNote(saveToEntry.Key, noteAcc, usrAcc, (User)Session["loggedInUser"], ComposeNote(saveToEntry, currentAbEntry), noteType, this);
        } catch (Exception) {
            ResetSessionVar();
            return;
        }
    }
    /// <summary>
    /// Clears every phone-call session key and sets the phone timer status to CLOSED, so the next
    /// call starts with no leftover entries or note.
    /// </summary>
    private void ResetSessionVar() {
        Session["__phoneCurrentAbEntry"] = null;
        Session["__phoneCurrentEntry"] = null;
        Session["__phoneSwitchAbEntry"] = null;
        Session["__phoneSwitchEntry"] = null;
        Session["__phoneCallInProgress"] = null;
        Session["__phoneNote"] = null;
        Session["__logAbEntryUDFChangeInPhoneNote"] = null;
        MaxData.SetPhoneTimerStatus(Request, Response, "CLOSED");
    }

    #endregion
}
