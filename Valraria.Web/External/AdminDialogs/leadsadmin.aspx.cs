/*
 * An admin popup page that edits the Leads settings of the current portal context. It holds the
 * default note category, the default document category, and which key field lists are enabled for
 * companies, individuals and contacts, each both as plain records and as leads. OnInit checks the
 * admin login, loads localized strings from the session's string resource manager and wires the
 * buttons. On the first request, Page_Load reads the stored config settings and fills the two
 * dropdowns and six checkbox lists. OK writes the category choices back by update or insert and
 * replaces each shown key field list setting; Cancel, or an OK without a category error, closes
 * the window through startup script. All data access goes through the address book object and
 * login string kept in session.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;

namespace Valraria.External.AdminDialogs
{
    /// <summary>
    /// Implements IRequiresSessionState so the handler gets read-write session state, which every
    /// data call here needs for "maxAb" and "loginString".
    /// </summary>
    public class LeadsAdmin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected HtmlGenericControl pageTitle;
        protected Table Table2;
        protected DropDownList cbNoteCategory;
        protected DropDownList cbDocCategory;
        protected Table Table3;
        /// <summary>
        /// Each entity type has a label row, a checkbox list and a list row. SetupKeyFieldListList
        /// hides both rows when the list gets no items, and SaveKeyFieldListSetting then skips that
        /// type.
        /// </summary>
        protected TableRow rowLabelCompany;
        protected CheckBoxList cklistKeyFieldListsCompany;
        protected TableRow rowListCompany;
        protected TableRow rowLabelCompanyLead;
        protected CheckBoxList cklistKeyFieldListsCompanyLead;
        protected TableRow rowListCompanyLead;
        protected TableRow rowLabelIndividual;
        protected CheckBoxList cklistKeyFieldListsIndividual;
        protected TableRow rowListIndividual;
        protected TableRow rowLabelIndividualLead;
        protected CheckBoxList cklistKeyFieldListsIndividualLead;
        protected TableRow rowListIndividualLead;
        protected TableRow rowLabelContact;
        protected CheckBoxList cklistKeyFieldListsContact;
        protected TableRow rowListContact;
        protected TableRow rowLabelContactLead;
        protected CheckBoxList cklistKeyFieldListsContactLead;
        protected TableRow rowListContactLead;
        protected Table Table5;
        protected Table Table4;
        protected Button btnOK;
        protected Button btnCancel;
        protected Table Table1;
        protected Panel Panel1;
        protected HtmlForm Form1;

        /// <summary>
        /// Set from session in SetInterfaceStrings; InitializeComponent reads it for the button
        /// texts, so SetInterfaceStrings must run first, as OnInit orders it.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;

        /// <summary>
        /// These stay empty until SetInterfaceStrings fills them during OnInit.
        /// </summary>
        protected string interfaceStringInnerText = "";
        protected string interfaceStringInstruction = "";
        protected string interfaceStringNoteCategory = "";
        protected string interfaceStringDocCategory = "";
        protected string interfaceStringCoKeyFld = "";
        protected string interfaceStringCoLeadKeyFld = "";
        protected string interfaceStringIndKeyFld = "";
        protected string interfaceStringIndLeadKeyFld = "";
        protected string interfaceStringContactKeyFld = "";
        protected string interfaceStringContactLeadKeyFld = "";

        /// <summary>
        /// Only the title is HTML-decoded before going into InnerText; the other strings are kept
        /// exactly as the resource manager returns them.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_DIALOG_TITLE"));
            interfaceStringInnerText = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_INNER_TEXT");
            interfaceStringInstruction = m_StrResMgr.GetString(-1, "MSG_ADMIN_AB_INSTRUCTION");
            interfaceStringNoteCategory = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_NOTE_CATEGORY");
            interfaceStringDocCategory = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_DOC_CATEGORY");
            interfaceStringCoKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_CO_KEY_FLD_LIST_ENABLE");
            interfaceStringCoLeadKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_CO_LEAD_KEY_FLD_LIST_ENABLE");
            interfaceStringIndKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_IND_KEY_FLD_ENABLE");
            interfaceStringIndLeadKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_IND_LEAD_KEY_FLD_LIST_ENABLE");
            interfaceStringContactKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_CONTACT_KEY_FLD_LIST_ENABLE");
            interfaceStringContactLeadKeyFld = m_StrResMgr.GetString(-1, "GEN_ADMIN_AB_CONTACT_LEAD_KEY_FLD_LIST_ENABLE");
        }

        /// <summary>
        /// Signal to the browser that a request has been made to render this page
        /// </summary>
        /// <param name="sender">Standard event signature for a page load</param>
        /// <param name="e">Standard event signature for a page load</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request, postbacks included, in addition to the same check in OnInit.
            ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
            // PageCaption is set on postbacks too, not only on the first load.
            PageCaption = ExternalSessionManagement.GetPortalName(this);

            // Controls are filled only on the first request. On a postback, rebuilding would add
            // the dropdown items again and reset the checkboxes from storage before the OK handler
            // reads the user's choices.
            if (!IsPostBack)
            {
                string sNoteCategory = "";
                string sDocCategory = "";
                // Reads every setting for the portal context and filters in code below; if several
                // match a key, the last one read wins.
                ConfigSettingAccess csAccessor = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess((string)Session["loginString"]);
                ConfigSettingList csList = csAccessor.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
                foreach (ConfigSetting csSetting in csList)
                {
                    if (csSetting.TaskCode.Value.CompareTo("Leads") == 0)
                    {
                        if (csSetting.KeyCode.Value.CompareTo("NoteCategory") == 0)
                        {
                            // If reading the value throws, the empty default is kept, and the
                            // dropdown then falls back to its empty item.
                            try { sNoteCategory = csSetting.StringValue.Value; }
                            catch (Exception) { }
                        }
                        else if (csSetting.KeyCode.Value.CompareTo("DocumentCategory") == 0)
                        {
                            try { sDocCategory = csSetting.StringValue.Value; }
                            catch (Exception) { }
                        }
                    }
                }

                OptionAccess oAccessor = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateOptionAccess((string)Session["loginString"]);
                // A blank entry's key is only used to build a Note whose Category field selects
                // which option list to read.
                AbEntry aaa = new AbEntry();
                Valraria.Data.Note nnn = new Valraria.Data.Note(aaa.Key);
                OptionList oList = oAccessor.ReadList(nnn.Category);
                ExternalSessionManagement.SortOptionList(ref oList);
                foreach (Option oOption in oList)
                {
                    cbNoteCategory.Items.Add(new ListItem(oOption.DisplayValue, oOption.FieldValue));
                }
                // Assigning a value that is not among the items throws, so an unknown or missing
                // stored category falls back to the empty item, or to no selection when there is none.
                try { cbNoteCategory.SelectedValue = sNoteCategory; }
                catch { if (cbNoteCategory.Items.FindByValue("") != null) cbNoteCategory.SelectedValue = ""; else cbNoteCategory.ClearSelection(); }

                // Same pattern as for notes, using the Document's Category field to fetch the
                // document category options.
                Document ddd = new Document(aaa.Key);
                oList = oAccessor.ReadList(ddd.Category);
                ExternalSessionManagement.SortOptionList(ref oList);
                foreach (Option oOption in oList)
                {
                    cbDocCategory.Items.Add(new ListItem(oOption.DisplayValue, oOption.FieldValue));
                }
                try { cbDocCategory.SelectedValue = sDocCategory; }
                catch { if (cbDocCategory.Items.FindByValue("") != null) cbDocCategory.SelectedValue = ""; else cbDocCategory.ClearSelection(); }

                // The type string picks both the entity class and the lead flag inside
                // SetupKeyFieldListList, and it forms the stored key suffix, e.g.
                // "KeyFieldListCompanyLead".
                SetupKeyFieldListList(ref cklistKeyFieldListsCompany, ref rowLabelCompany, ref rowListCompany, "Company");
                SetupKeyFieldListList(ref cklistKeyFieldListsCompanyLead, ref rowLabelCompanyLead, ref rowListCompanyLead, "CompanyLead");
                SetupKeyFieldListList(ref cklistKeyFieldListsIndividual, ref rowLabelIndividual, ref rowListIndividual, "Individual");
                SetupKeyFieldListList(ref cklistKeyFieldListsIndividualLead, ref rowLabelIndividualLead, ref rowListIndividualLead, "IndividualLead");
                SetupKeyFieldListList(ref cklistKeyFieldListsContact, ref rowLabelContact, ref rowListContact, "Contact");
                SetupKeyFieldListList(ref cklistKeyFieldListsContactLead, ref rowLabelContactLead, ref rowListContactLead, "ContactLead");
            }
        }
        /// <summary>
        /// Builds one checkbox list of key field lists and pre-checks those in the stored setting.
        /// It then shows or hides the list's two rows depending on whether any option qualified.
        /// </summary>
        private void SetupKeyFieldListList(ref CheckBoxList ckb, ref TableRow rowLabel, ref TableRow rowList, string sType)
        {
            string sKeyFieldListSc = "";
            ConfigSettingAccess csAccessor = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess((string)Session["loginString"]);
            // Only the first matching setting is used; with none, nothing is pre-checked.
            ConfigSettingList csList = csAccessor.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,Leads),EQ(KeyCode,KeyFieldList" + sType + "))");
            if (0 < csList.Count)
            {
                string s = csList[0].StringValue.ToString();
                // Spaces are removed and the value is wrapped in commas so each key can be matched
                // whole. For example " 3, 12 ,7" becomes ",3,12,7,", so a test for ",12," matches
                // but ",2," does not.
                sKeyFieldListSc = "," + s.Replace(" ", "").Trim(", ".ToCharArray()) + ",";
            }
            else
            {
                sKeyFieldListSc = "";
            }
            ckb.Items.Clear();

            OptionAccess oAccessor = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateOptionAccess((string)Session["loginString"]);
            AbEntryAccess abAccessor = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateAbEntryAccess((string)Session["loginString"]);
            OptionList oList = null;
            // Tested by substring in this order, so "CompanyLead" takes the Company branch. The
            // presence of "Lead" anywhere sets LeadStatus to 1, otherwise it stays 0.
            if (0 <= sType.IndexOf("Company"))
            {
                Company cmpny = new Company();
                cmpny.LeadStatus.Value = (0 <= sType.IndexOf("Lead")) ? 1 : 0;
                oList = abAccessor.ReadKeyFieldListList(cmpny);
            }
            else if (0 <= sType.IndexOf("Individual"))
            {
                Individual ind = new Individual();
                ind.LeadStatus.Value = (0 <= sType.IndexOf("Lead")) ? 1 : 0;
                oList = abAccessor.ReadKeyFieldListList(ind);
            }
            else if (0 <= sType.IndexOf("Contact"))
            {
                Contact ctct = new Contact();
                ctct.LeadStatus.Value = (0 <= sType.IndexOf("Lead")) ? 1 : 0;
                oList = abAccessor.ReadKeyFieldListList(ctct);
            }
            else
            {   //not supported type
                // The list has already been cleared, but the rows keep whatever visibility they
                // had.
                return;
            }

            ExternalSessionManagement.SortOptionList(ref oList);
            foreach (Option oOption in oList)
            {
                try
                {
                    // Options whose key converts to zero or less are skipped, and an option whose
                    // conversion throws is dropped by the empty catch without stopping the loop.
                    int nKeyFieldListKey = oAccessor.KeyFieldListKeyToInt(oOption.FieldValue);
                    if (0 < nKeyFieldListKey)
                    {
                        ListItem ckbPool = new ListItem(oOption.DisplayValue, nKeyFieldListKey.ToString());
                        // Items use the numeric key as their value, which is what
                        // SaveKeyFieldListSetting joins and stores.
                        ckbPool.Selected = (-1 < sKeyFieldListSc.IndexOf("," + nKeyFieldListKey.ToString() + ","));
                        ckb.Items.Add(ckbPool);
                    }
                }
                catch (Exception) { }
            }

            // Row visibility set here is what SaveKeyFieldListSetting checks on the OK postback.
            if (0 == ckb.Items.Count)
            {
                rowLabel.Visible = false;
                rowList.Visible = false;
            }
            else
            {
                rowLabel.Visible = true;
                rowList.Visible = true;
            }
        }
        /// <summary>
        /// Replaces the stored key field list for one type: it deletes the first existing match,
        /// then inserts a new setting with the checked keys. With nothing checked, the inserted
        /// value is an empty string rather than no setting. It has no try block, so an exception
        /// propagates out of btnOK_Click.
        /// </summary>
        private void SaveKeyFieldListSetting(CheckBoxList ckb, TableRow rowLabel, TableRow rowList, string sType)
        {
            // Hidden rows mean no options were offered, so the stored setting is left untouched.
            if (false == rowLabel.Visible || false == rowList.Visible) return;
            ConfigSettingAccess keyFieldListAccessor = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess((string)Session["loginString"]);
            
            ConfigSettingList keyFieldListList = keyFieldListAccessor.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,Leads),EQ(KeyCode,KeyFieldList" + sType + "))");
            if (0 < keyFieldListList.Count)
            {
                keyFieldListAccessor.Delete(keyFieldListList[0]);
            }

            string sKeyFieldListSc = "";
            foreach (ListItem ckbPool in ckb.Items)
            {
                if (ckbPool.Selected)
                {
                    // Checked keys 3 and 12 build ",3,12", and the trim below turns that into
                    // "3,12".
                    sKeyFieldListSc += "," + ckbPool.Value.ToString();
                }
            }
            sKeyFieldListSc = sKeyFieldListSc.TrimStart(",".ToCharArray());

            ConfigSetting config = new ConfigSetting();
            config.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
            config.TaskCode.Value = "Leads";
            config.KeyCode.Value = "KeyFieldList" + sType;
            config.SubKeyCode.Value = "";
            config.StringValue.Value = sKeyFieldListSc;
            keyFieldListAccessor.Insert(config);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes the popup on the client without saving anything.
            Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
        }

        /// <summary>
        /// Saves both categories and then the six key field lists. A category failure is shown
        /// through ErrorLine, yet the key field lists are still saved.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                bool bNotesFix = true;
                bool bDocFix = true;
                
                ConfigSettingAccess categoryAccessor = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess((string)Session["loginString"]);
                // Every setting of the context is read and filtered in code, as in Page_Load.
                ConfigSettingList csList = categoryAccessor.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
                foreach (ConfigSetting csSetting in csList)
                {
                    if (csSetting.TaskCode.Value.CompareTo("Leads") == 0)
                    {
                        if (csSetting.KeyCode.Value.CompareTo("NoteCategory") == 0)
                        {
                            // Writes only when the selection differs; each matching setting with
                            // this key is checked, not just the first.
                            if (cbNoteCategory.SelectedValue.CompareTo(csSetting.StringValue.Value) != 0)
                            {
                                csSetting.StringValue.Value = cbNoteCategory.SelectedValue;
                                categoryAccessor.Update(csSetting);
                            }
                            // Marks the key as existing so no duplicate is inserted below, even
                            // when no update was needed.
                            bNotesFix = false; //setting already exists
                        }
                        else if (csSetting.KeyCode.Value.CompareTo("DocumentCategory") == 0)
                        {
                            if (cbDocCategory.SelectedValue.CompareTo(csSetting.StringValue.Value) != 0)
                            {
                                csSetting.StringValue.Value = cbDocCategory.SelectedValue;
                                categoryAccessor.Update(csSetting);
                            }
                            bDocFix = false; //setting already exists
                        }
                    }
                }

                // No NoteCategory setting existed for this context, so one is created with the
                // current selection.
                if (bNotesFix)
                {
                    ConfigSetting csSetting = new ConfigSetting();
                    csSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    csSetting.TaskCode.Value = "Leads";
                    csSetting.KeyCode.Value = "NoteCategory";
                    csSetting.SubKeyCode.Value = "";
                    csSetting.StringValue.Value = cbNoteCategory.SelectedValue;
                    categoryAccessor.Insert(csSetting);
                }
                // The same insert for DocumentCategory when none was found.
                if (bDocFix)
                {
                    ConfigSetting csSetting = new ConfigSetting();
                    csSetting.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
                    csSetting.TaskCode.Value = "Leads";
                    csSetting.KeyCode.Value = "DocumentCategory";
                    csSetting.SubKeyCode.Value = "";
                    csSetting.StringValue.Value = cbDocCategory.SelectedValue;
                    categoryAccessor.Insert(csSetting);
                }
            }
            catch (Exception ex) { ErrorLine = ex.Message; }

            SaveKeyFieldListSetting(cklistKeyFieldListsCompany, rowLabelCompany, rowListCompany, "Company");
            SaveKeyFieldListSetting(cklistKeyFieldListsCompanyLead, rowLabelCompanyLead, rowListCompanyLead, "CompanyLead");
            SaveKeyFieldListSetting(cklistKeyFieldListsIndividual, rowLabelIndividual, rowListIndividual, "Individual");
            SaveKeyFieldListSetting(cklistKeyFieldListsIndividualLead, rowLabelIndividualLead, rowListIndividualLead, "IndividualLead");
            SaveKeyFieldListSetting(cklistKeyFieldListsContact, rowLabelContact, rowListContact, "Contact");
            SaveKeyFieldListSetting(cklistKeyFieldListsContactLead, rowLabelContactLead, rowListContactLead, "ContactLead");

            // The dialog closes after saving unless the category save failed above.
            if (string.IsNullOrEmpty(ErrorLine))
                Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
        }

        /// <summary>
        /// The login check runs before any session data is read. SetInterfaceStrings must precede
        /// InitializeComponent, because the button texts need m_StrResMgr.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
            SetInterfaceStrings();
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

        }

        /// <summary>
        /// Assigned on every Page_Load from the portal name.
        /// </summary>
        public string PageCaption;
        /// <summary>
        /// Set only when the category save throws; a non-empty value keeps the dialog open after
        /// OK.
        /// </summary>
        public string ErrorLine;
    }
}
