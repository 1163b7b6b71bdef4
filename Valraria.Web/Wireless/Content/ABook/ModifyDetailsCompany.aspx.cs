/*
 * Serves a mobile page that creates a new company address book entry or edits an existing one. The
 * choice depends on whether the "key" parameter has a value. Page_Load checks session access and
 * the user's rights and builds the panel controls. On the first request it fills the form from the
 * stored entry (DisplayForm, DisplayAbEntry, SetupSDFs), then overlays any values stashed in
 * Session under the "se" parameter by MakeUrlForFullReadAccess. btnOk_OnClick loads or creates the
 * Company again, copies the form into it, checks mandatory fields and access warnings, then
 * updates or inserts the entry and saves website and e-mail values separately before redirecting.
 * CurrentKey, CurrentEntry, pcs and the access objects are shared state set per request, so
 * Page_Load must run before any handler uses them.
 */
namespace Valraria.Wireless.Content.ABook
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web.UI.MobileControls;
    using Valraria.Wireless.PanelControls.ABook;
    using Valraria.Data;
    using Valraria.Wireless.SessionState;
    using Valraria.Wireless.Content;
    using Valraria.Administrator;
    using Valraria.Portal.Shared;


    public class ModifyDetailsCompany : MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        public const bool DoNotShowEmptyRows = true;

        protected DeviceSpecific iPhone;
        protected DeviceSpecific DeviceSpecific1;
        protected Panel modifyDetailsPanel;
        protected Label lblWarningMessage;
        protected Command btnOk;
        protected Command btnCancel;
        protected Form Form1;
        protected Image backLink;

        /// <summary>
        /// These strings start empty and are filled by SetInterfaceStrings just before DataBind
        /// runs, so binding expressions see the localized text.
        /// </summary>
        protected string interfaceStringNameAddr = "";
        protected string interfaceStringPhoneNum = "";
        protected string interfaceStringEmailAddr = "";
        protected string interfaceStringCoDetails = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

        /// <summary>
        /// Rebuilt on every request over modifyDetailsPanel. MakeUrlForFullReadAccess also stores
        /// this whole instance in Session so its values can be copied back later.
        /// </summary>
        private EditCompanyPanelControls pcs;

        private AddressBookMaster abMaster = null;
        private string LoginString = null;
        
        /// <summary>
        /// Null when the "key" parameter could not be read. A null key and an empty value both mean
        /// a new entry throughout the page.
        /// </summary>
        private Encodable CurrentKey = null;
		
        /// <summary>
        /// Only set by DisplayForm (first request) and btnOk_OnClick. On other postbacks it stays
        /// null, so SetupSDFs and SaveSDFs check for null.
        /// </summary>
        private Company CurrentEntry = null;

        protected Image mainLink;
        private AbEntryAccess eAccess = null;
        private UserAccess userAccess = null;
        private UdfAccess udfAccess = null;
        private DetailFieldAccess dfAccess = null;
        private StrResourceMgr m_StrMgr = null;

        /// <summary>
        /// Both lists are read from the entry key: udfDefList through udfAccess, sysUdfDefList
        /// through dfAccess. DisplayForm uses sysUdfDefList for mandatory flags, and btnOk_OnClick
        /// uses both when inserting defaults.
        /// </summary>
        private UdfDefinitionList udfDefList = null;
		private UdfDefinitionList sysUdfDefList = null;//for MaxExchange Distribution List
        /// <summary>
        /// The system UDF whose mandatory flag DisplayForm applies to the entry, and which
        /// DisplayAbEntry checks to show the missing-value warning.
        /// </summary>
        private const int MAXEX_DIST_UDF_ID = 59900;

        /// <summary>
        /// Must run before any other use of m_StrMgr, because the rights checks in Page_Load build
        /// their exception messages from it. If Session holds no "StringResourceManager", the cast
        /// yields null and the first GetString call throws a NullReferenceException.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

            interfaceStringNameAddr = m_StrMgr.GetString(-1, "GEN_ABOOK_NAME_ADDR");
            interfaceStringPhoneNum = m_StrMgr.GetString(-1, "GEN_ABOOK_PHONE_NUM");
            interfaceStringEmailAddr = m_StrMgr.GetString(-1, "GEN_ABOOK_EMAIL_ADDR");
            interfaceStringCoDetails = m_StrMgr.GetString(-1, "GEN_ABOOK_CO_DETAILS");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

            DataBind();
        }

        /// <summary>
        /// The order matters: access check, strings, rights checks, then panel controls, then form
        /// filling. Handlers such as btnOk_OnClick run after this and rely on CurrentKey, abMaster,
        /// LoginString, udfAccess, dfAccess and pcs set here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        this.Trace.Warn("Load start");
            // Runs first, so that nothing below reads session objects for a request that lacks
            // access.
            SessionManagement.CheckAccess(this);

            SetInterfaceStrings();


            BackLinkManagement.SetSubst(this);

            CurrentKey = null;
            // A failure to read "key" is swallowed and leaves CurrentKey null. The request is then
            // treated as a new entry and needs the insert right, not the modify right.
            try
            {
                CurrentKey = new Encodable(this, "key");
            }
            catch (Exception)
            {
            }

            // abMaster and LoginString are kept in fields because DisplayForm and btnOk_OnClick
            // create further access objects from them.
            abMaster = SessionManagement.ABMaster(this);
            LoginString = SessionManagement.LoginString(this);

            // check user rights
            userAccess = abMaster.CreateUserAccess(LoginString);
            udfAccess = abMaster.CreateUdfAccess(LoginString);
            dfAccess = abMaster.CreateDetailFieldAccess(LoginString);
            // A non-empty key needs the modify right plus either full access to this entry or the
            // right to modify other users' private entries. Without a key, only the insert right
            // is checked.
            if (CurrentKey != null && 0 < CurrentKey.Value.Length) // modification of existing entry
            {
                if (!SessionManagement.CurrentUser(this).Rights.AbEntryModify.Value)
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_MODIFY_ENTRIES"));
                }

                // Created here only in the modify branch; DisplayForm creates it itself when it is
                // still null.
                if (null == eAccess)
                {
                    eAccess = abMaster.CreateAbEntryAccess(LoginString);
                }

                // check entry full access rights
                bool fullAccess = eAccess.IsFullAccessGranted(CurrentKey.Value);

                // Full access on the entry alone is enough; without it the broader right must be
                // present. Failing both throws before any form is built.
                if (!fullAccess && !SessionManagement.CurrentUser(this).Rights.AllowModifyOtherUsersPrivateEntries.Value)
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_ACCESS_ENTRIES"));
                }
            }
            else // new entry
            {
                if (!SessionManagement.CurrentUser(this).Rights.AbEntryInsert.Value)
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_CREATE_ENTRIES"));
                }
            }
            
            // Built after all rights checks, so a refused request throws before any panel controls
            // exist.
            pcs = new EditCompanyPanelControls(modifyDetailsPanel, m_StrMgr);
        this.Trace.Write("Init ended");
            // On the first request the form is filled from the stored entry, and stashed values
            // then override it. Postbacks keep whatever the controls already hold.
            if (!IsPostBack)
            {
                DisplayForm();

                try
                {
                    // "se" names the Session slot written by MakeUrlForFullReadAccess before going
                    // to the access page. Any failure here, such as a missing parameter, a missing
                    // slot or a wrong type, is swallowed, and the values from DisplayForm stay in
                    // place.
                    Encodable pcsEncodable = new Encodable(this, "se");
                    if (0 < pcsEncodable.Value.Length &&
                        Session[pcsEncodable.Value] != null)
                    {
                        EditCompanyPanelControls pcs_s = (EditCompanyPanelControls)Session[pcsEncodable.Value];
                        pcs.CompanyName.Text = pcs_s.CompanyName.Text;
                        pcs.Department.Text = pcs_s.Department.Text;
                        pcs.Division.Text = pcs_s.Division.Text;
                        pcs.AddressLine1.Text = pcs_s.AddressLine1.Text;
                        pcs.AddressLine2.Text = pcs_s.AddressLine2.Text;
                        pcs.City.Text = pcs_s.City.Text;
                        pcs.StateProvince.Text = pcs_s.StateProvince.Text;
                        pcs.ZipCode.Text = pcs_s.ZipCode.Text;
                        pcs.Country.Selection.Value = pcs_s.Country.Selection.Value;
                        pcs.Phone1Description.Selection.Value = pcs_s.Phone1Description.Selection.Value;
                        pcs.Phone2Description.Selection.Value = pcs_s.Phone2Description.Selection.Value;
                        pcs.Phone3Description.Selection.Value = pcs_s.Phone3Description.Selection.Value;
                        pcs.Phone4Description.Selection.Value = pcs_s.Phone4Description.Selection.Value;
                        pcs.Phone1.Text = pcs_s.Phone1.Text;
                        pcs.Phone2.Text = pcs_s.Phone2.Text;
                        pcs.Phone3.Text = pcs_s.Phone3.Text;
                        pcs.Phone4.Text = pcs_s.Phone4.Text;
                        pcs.Phone1Extension.Text = pcs_s.Phone1Extension.Text;
                        pcs.Phone2Extension.Text = pcs_s.Phone2Extension.Text;
                        pcs.Phone3Extension.Text = pcs_s.Phone3Extension.Text;
                        pcs.Phone4Extension.Text = pcs_s.Phone4Extension.Text;
                        pcs.Website.Text = pcs_s.Website.Text;
                        pcs.EmailAddress1.Text = pcs_s.EmailAddress1.Text;
                        pcs.EmailAddress2.Text = pcs_s.EmailAddress2.Text;
                        pcs.EmailAddress3.Text = pcs_s.EmailAddress3.Text;
                        pcs.EmailAddress1Description.Selection.Value = pcs_s.EmailAddress1Description.Selection.Value;
                        pcs.EmailAddress2Description.Selection.Value = pcs_s.EmailAddress2Description.Selection.Value;
                        pcs.EmailAddress3Description.Selection.Value = pcs_s.EmailAddress3Description.Selection.Value;
                        pcs.AccountManager.Selection.Value = pcs_s.AccountManager.Selection.Value;
                        pcs.SalesLead.Selection.Value = pcs_s.SalesLead.Selection.Value;

                        // Owner and read-access texts and keys come back as chosen on the access
                        // page, so the returning form shows the new rights, not the stored ones.
                        pcs.Owner.Text = pcs_s.Owner.Text;
                        pcs.OwnerKeys.Text = pcs_s.OwnerKeys.Text;

                        // Visibility is worked out from the copied owner key before the
                        // read-access values are copied.
                        pcs.ReadAccess.Visible = pcs.LabelReadAccess.Visible = (Valraria.Data.User.GetUserIdFromKey(pcs.OwnerKeys.Text) != "*");//(i.e. public, no read access can be defined)
                        
                        pcs.ReadAccess.Text = pcs_s.ReadAccess.Text;
                        pcs.ReadAccessKeys.Text = pcs_s.ReadAccessKeys.Text;
                    }
                }
                catch (Exception)
                {
                }
            }

            // Runs on every request. An empty owner key falls back to the public owner "*".
            // Example: a new entry with no owner gets OwnerKeys set to the key for "*" and no
            // read-access keys. The read-access controls are hidden, and both labels show the
            // public text.
            if (pcs.OwnerKeys.Text.Length == 0)
            {
                pcs.OwnerKeys.Text = Valraria.Data.User.GetUserKeyFromId("*");
                pcs.ReadAccessKeys.Text = "";

                pcs.ReadAccess.Visible = pcs.LabelReadAccess.Visible = (Valraria.Data.User.GetUserIdFromKey(pcs.OwnerKeys.Text) != "*");//(i.e. public, no read access can be defined)

                pcs.Owner.Text = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
                pcs.ReadAccess.Text = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
            }
        this.Trace.Warn("Load end");
        }

        /// <summary>
        /// Sets the Size of the sixteen text fields (names, address, website, four phones, three
        /// e-mails) to 30.
        /// </summary>
        private void ResetTextFieldWidth()
        {
            pcs.CompanyName.Size = pcs.Department.Size = pcs.Division.Size = pcs.AddressLine1.Size = pcs.AddressLine2.Size = pcs.City.Size = pcs.StateProvince.Size =
                    pcs.ZipCode.Size = pcs.Website.Size = pcs.Phone1.Size = pcs.Phone2.Size = pcs.Phone3.Size = pcs.Phone4.Size = pcs.EmailAddress1.Size = pcs.EmailAddress2.Size = pcs.EmailAddress3.Size = 30; 
        }

        /// <summary>
        /// The save flow: load or build the entry, copy the form into it, stop if a mandatory field
        /// is empty, give a one-time access warning, update or insert, write SDF values, then
        /// redirect to the details page. Every early return leaves the user on the form with a
        /// message.
        /// </summary>
        protected void btnOk_OnClick(object sender, System.EventArgs e)
        {
            string loginString = SessionManagement.LoginString(this);

            // A new eAccess is created from the current login on each save, instead of reusing the
            // one from Page_Load.
            eAccess = SessionManagement.ABMaster(this).CreateAbEntryAccess(loginString);
            SessionManagement.ABMaster(this).CreateEntityRightsAccess(loginString);
            Label errLabel = (Label)modifyDetailsPanel.Content.FindControl("errorLabel");

            try
            {
                // The entry is read again here because CurrentEntry is not kept between requests.
                // Form values are then written over the stored ones.
                if (CurrentKey != null && 0 < CurrentKey.Value.Length ) // modification of existing entry
                {
                    CurrentEntry = (Valraria.Data.Company)MaxData.getEntryByKey(eAccess, CurrentKey.Value);
                }
                else // new entry
                {
                    DefaultEntry defaultPerson = eAccess.ReadDefaultEntry(SessionManagement.CurrentUser(this).Key);
                    CurrentEntry = new Valraria.Data.Company(defaultPerson);
                    // New entries take their field labels from the address book key held in
                    // Session; a missing key there throws and is reported by the general catch
                    // below.
                    CurrentEntry.SetFieldLabels(Session["__CurrentAddrBookKey__"].ToString());
                }
                // refresh mandatory field property
                eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

                CurrentEntry.CompanyName.Value = pcs.CompanyName.Text;
                CurrentEntry.Department.Value = pcs.Department.Text;
                CurrentEntry.Division.Value = pcs.Division.Text;
                CurrentEntry.CurrentAddress.AddressLine1.Value = pcs.AddressLine1.Text;
                CurrentEntry.CurrentAddress.AddressLine2.Value = pcs.AddressLine2.Text;
                CurrentEntry.CurrentAddress.City.Value = pcs.City.Text;
                CurrentEntry.CurrentAddress.StateProvince.Value = pcs.StateProvince.Text;
                CurrentEntry.CurrentAddress.ZipCode.Value = pcs.ZipCode.Text;
                CurrentEntry.CurrentAddress.Country.Value = pcs.Country.Selection.Value;
                CurrentEntry.Phone1Description.Value = pcs.Phone1Description.Selection.Value;
                CurrentEntry.Phone2Description.Value = pcs.Phone2Description.Selection.Value;
                CurrentEntry.Phone3Description.Value = pcs.Phone3Description.Selection.Value;
                CurrentEntry.Phone4Description.Value = pcs.Phone4Description.Selection.Value;
                CurrentEntry.Phone1.Value = pcs.Phone1.Text;
                CurrentEntry.Phone2.Value = pcs.Phone2.Text;
                CurrentEntry.Phone3.Value = pcs.Phone3.Text;
                CurrentEntry.Phone4.Value = pcs.Phone4.Text;
                CurrentEntry.Phone1Extension.Value = pcs.Phone1Extension.Text;
                CurrentEntry.Phone2Extension.Value = pcs.Phone2Extension.Text;
                CurrentEntry.Phone3Extension.Value = pcs.Phone3Extension.Text;
                CurrentEntry.Phone4Extension.Value = pcs.Phone4Extension.Text;
                CurrentEntry.EmailAddress1Description.Value = pcs.EmailAddress1Description.Selection.Value;
                CurrentEntry.EmailAddress2Description.Value = pcs.EmailAddress2Description.Selection.Value;
                CurrentEntry.EmailAddress3Description.Value = pcs.EmailAddress3Description.Selection.Value;

                // A non-modifiable account manager keeps the stored value, whatever the form
                // sends.
                if (CurrentEntry.AccountManager.Modifiable)
                {
                    CurrentEntry.AccountManager.Value = pcs.AccountManager.Selection.Value;
                }

                // A non-numeric selection throws FormatException. The general catch reports it as
                // a saving error.
                CurrentEntry.LeadStatus.Value = int.Parse(pcs.SalesLead.Selection.Value);
                string sFullAccessID = "";//Parent value
                string sReadAccessIDs = "";//Eventual child value
                // Built from the owner and read-access keys. The same er object is passed to
                // Update or Insert, so the rights stored match the values written into Owner and
                // ReadAccess.
                EntityRights er = new EntityRights(pcs.OwnerKeys.Text, pcs.ReadAccessKeys.Text);
                sFullAccessID = er.GetFullAccessFieldKey();
                sReadAccessIDs = er.GetReadAccessFieldKey();
                CurrentEntry.Owner.Value = sFullAccessID;
                CurrentEntry.ReadAccess.Value = sReadAccessIDs;

                // check mandatory fields
                foreach (MxField field in CurrentEntry.FieldList)
                {
                    // The first mandatory field whose text is empty stops the save with one
                    // message, before anything is written to storage.
                    if (field.Mandatory)
                    {
                        if (field.ToString().Length == 0)
                        {
                            errLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
                            return;
                        }
                    }
                }

                User currentUser = SessionManagement.CurrentUser(this);
                // Only users without the right to modify others' private entries get this check. A
                // warning is given once: while lblWarningMessage is non-empty the check is
                // skipped, so clicking OK again saves anyway. Example: a user in neither the owner
                // nor the read-access groups gets NoReadAccessRight and the save stops. The next
                // OK proceeds.
                if (!(currentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value))
                {
                    if (string.IsNullOrEmpty(lblWarningMessage.Text)) //(if not already warned once since the list box change event ...)
                    {
                        GroupAccess gAccess = abMaster.CreateGroupAccess(loginString);

                        bool isIn_Full_Access_Group = EntityRightsHelper.IsUserBelongsTo(currentUser.Key, pcs.OwnerKeys.Text, gAccess);
                        bool isIn_Read_Access_Group = EntityRightsHelper.IsUserBelongsTo(currentUser.Key, pcs.ReadAccessKeys.Text, gAccess);

                        if (!isIn_Read_Access_Group && !isIn_Full_Access_Group)
                        {
                            // Neither group: the user would lose even read access to the entry
                            // after saving.
                            lblWarningMessage.Text = m_StrMgr.GetString(-1, "MSG_SelAccMem_NoReadAccessRight");
                        }
                        else if (isIn_Read_Access_Group && !isIn_Full_Access_Group)
                        {
                            // Read group only: the user would keep read access but lose full
                            // access.
                            lblWarningMessage.Text = m_StrMgr.GetString(-1, "MSG_SelAccMem_NoFullAccessRight");
                        }
                        else
                        {
                            lblWarningMessage.Text = "";
                        }


                        // Only a set warning stops this click. When the user belongs to the
                        // full-access group, the label is cleared and the save continues.
                        if (lblWarningMessage.Text != "")
                        {
                            return;
                        }
                    }
                }

                if (CurrentKey != null && 0 < CurrentKey.Value.Length) // modification of existing entry
                {
                    // Update takes the same EntityRights so owner and read access are stored with
                    // the entry.
                    try 
                    {
                        // An MxException from Update sets the error label and the user stays on
                        // the form.
                        this.eAccess.Update(CurrentEntry, er);
                    } 
                    catch (MxException) 
                    {
                        errLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
                        return;
                    }                    
                    // The back-link substitution is cleared only after a successful update.
                    BackLinkManagement.ClearSubst(this);
                }
                else // new entry
                {
                    // Records whether Insert succeeded, so the catch below can tell a failed
                    // insert from a failed UDF step.
                    bool entryInserted = false;
                    try
                    {
                        this.eAccess.Insert(CurrentEntry, er);
                        entryInserted = true;

                        //user's udf definition list
                        this.udfDefList = this.udfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
						// The UDF lists are read only after Insert, because they are keyed by the
						// entry's Key.
						this.sysUdfDefList = this.dfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);// get the sys udf definition list.

                        //load current user default entry value.
                        this.udfAccess.LoadCurrentUserDefaultEntryValues(ref udfDefList);
                        // Default values come from the current user's default entry and are loaded
                        // into both lists in place, through ref.
                        this.dfAccess.LoadCurrentUserDefaultEntryValues(ref sysUdfDefList);// load current user default entry value to the sys udf list

                        foreach (UdfDefinition udfDef in udfDefList)
                        {
                            // Only definitions with a non-null, non-empty field are inserted, so
                            // unset defaults create no UDF rows.
                            if (udfDef.Field != null && !string.IsNullOrEmpty(udfDef.Field.ToString()))
                                udfAccess.Insert(udfDef.Field, CurrentEntry.Key);
                        }
                        // insert the sys udf to the database.
                        foreach (UdfDefinition sysUdfDef in sysUdfDefList)
                        {
                            // System UDF values are also written through udfAccess.Insert, with
                            // the same non-empty rule.
                            if (sysUdfDef.Field != null && !string.IsNullOrEmpty(sysUdfDef.Field.ToString()))
                                udfAccess.Insert(sysUdfDef.Field, CurrentEntry.Key);
                        }
                    }
                    catch (MxException)
                    {
                        // When the insert itself failed, the user stays on the form. When only the
                        // UDF step failed, the message is set but the flow goes on to SaveSDFs and
                        // the redirect.
                        errLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
                        // Once the company is stored, the form is left, so that OK cannot store it twice.
                        if (!entryInserted)
                            return;
                    }                    

                }

                // Website and e-mail values are stored separately from the Company fields, after
                // the entry exists, keyed by CurrentEntry.Key.
                SaveSDFs();

                // redirect to Company Details page after saving
                Encodable keyEncodable = new Encodable(this, "key", true, CurrentEntry.Key);
                // The details page receives the entry key wrapped in an Encodable built from
                // CurrentEntry.Key.
                RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(keyEncodable.Value));

            }
            catch (Valraria.Wireless.InputDataException ex)
            {
                // Input errors show their own message without a prefix.
                errLabel.Text = ex.Message; //  "Input Error"
                return;
            }
            catch (System.Exception ex)
            {
                // Any other failure shows the localized saving-error text followed by the
                // exception message, and the user stays on the form.
                errLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_EXP_SAVING_COMPANY") + ex.Message;
                return;
            }
        }

        /// <summary>
        /// Reads CurrentEntry, so it is only called from DisplayForm after CurrentEntry is set.
        /// When the looked-up definition is null, the entry is left unchanged.
        /// </summary>
        private void SetSystemFieldMandatoryProperty(UdfDefinitionList sysUdfDefList, int id)
        {
            UdfDefinition udfDef = UdfManager.GetMyUdfByID(sysUdfDefList, id).definition;
            if (udfDef != null)
            {
                CurrentEntry.SetBasicFieldMandatoryProperty(udfDef);
            }
        }

        /// <summary>
        /// Discards edits. New entries go back to the address book's default page, existing entries
        /// to their details page.
        /// </summary>
        protected void btnCancel_OnClick(object sender, EventArgs e)
        {
            BackLinkManagement.ClearSubst(this);
            if (CurrentKey == null || 0 == CurrentKey.Value.Length)
            {
                RedirectToMobilePage(UrlManagement.AbEntryDefaultUrl());
                return;
            }
            
            RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Value));
        }

        /// <summary>
        /// Mode "f" opens the access page to pick the owner (full access). lblReadAccess_OnClick
        /// uses "r" for read access.
        /// </summary>
        protected void lblOwner_OnClick(object sender, System.EventArgs e)
        {
            RedirectToMobilePage(MakeUrlForFullReadAccess("f"));
        }

        protected void lblReadAccess_OnClick(object sender, System.EventArgs e)
        {
            RedirectToMobilePage(MakeUrlForFullReadAccess("r"));
        }

        /// <summary>
        /// Percent-encodes the reserved URL characters "$ &amp; + , / : ; = ? @" by plain string
        /// replacement. Example: "a/b=c" becomes "a%2Fb%3Dc". "%" itself is not replaced, so the
        /// inserted escapes are not encoded a second time.
        /// </summary>
        private string EncodeParamForUrl(string s)
        {
            return s.Replace("$", "%24").Replace("&", "%26").Replace("+", "%2B").Replace(",", "%2C").Replace("/", "%2F").Replace("$", "%24").Replace(":", "%3A").Replace(";", "%3B").Replace("=", "%3D").Replace("?", "%3F").Replace("@", "%40");
        }

        /// <summary>
        /// Stores the whole panel-control object in Session under a random key and passes that key
        /// as "se". Page_Load can then copy the values back when the access page returns. Example:
        /// key "ModAbEntrySession48213377". Next(10000000, 99999999) always yields eight digits.
        /// </summary>
        private string MakeUrlForFullReadAccess(string mode) 
        {
            string OpenerFullAccessKey = pcs.OwnerKeys.Text;
            string OpenerReadAccessKeys = pcs.ReadAccessKeys.Text;

            // The seed is the current tick count cast to int.
            Random r = new Random((int)DateTime.Now.Ticks);
            string key = "ModAbEntrySession" + r.Next(10000000, 99999999);
            Session[key] = pcs;

            // An empty entry key tells the access page it is working on a new entry.
            string entryKey = (CurrentKey != null ? CurrentKey.Value : "");

            return string.Format("../ABook/ModifyFullReadAccess.aspx?mo={0}&fa={1}&ra={2}&se={3}&key={4}&type={5}", mode, EncodeParamForUrl(OpenerFullAccessKey), EncodeParamForUrl(OpenerReadAccessKeys), key, EncodeParamForUrl(entryKey), "company");
        }

        /// <summary>
        /// Called only from Page_Load on the first request. It reads or builds the entry, refreshes
        /// mandatory flags, reads both UDF lists and applies three system-field mandatory flags.
        /// Then it fills the selection lists and copies the entry into the form.
        /// </summary>
        private void DisplayForm()
        {
            if (null == eAccess)
            {
                eAccess = abMaster.CreateAbEntryAccess(LoginString);
            }

            OptionAccess optAccess = abMaster.CreateOptionAccess(LoginString);
            EntityRightsAccess err = abMaster.CreateEntityRightsAccess(LoginString);
            
            // Same new-versus-existing rule as in Page_Load and btnOk_OnClick. A new entry starts
            // from the current user's default entry.
            if (CurrentKey != null && 0 < CurrentKey.Value.Length) // modification of existing entry
            {
                CurrentEntry = (Valraria.Data.Company)MaxData.getEntryByKey(eAccess, CurrentKey.Value);
        this.Trace.Write("CurrentEntry read...");
            }
            else // new entry
            {
                DefaultEntry defaultPerson = eAccess.ReadDefaultEntry(SessionManagement.CurrentUser(this).Key);
        this.Trace.Write("DefaultEntry read...");
                CurrentEntry = new Valraria.Data.Company(defaultPerson);
        this.Trace.Write("CurrentEntry created...");

                CurrentEntry.SetFieldLabels(Session["__CurrentAddrBookKey__"].ToString());
        this.Trace.Write("Labels set...");
            }
            // refresh mandatory field property
            eAccess.RefreshMandatoryFieldProperty(CurrentEntry);
            
            this.udfDefList = this.udfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);//custom controls
			this.sysUdfDefList = this.dfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);//System udf, MaxExchange Distribution list.
            
            SetSystemFieldMandatoryProperty(sysUdfDefList, MAXEX_DIST_UDF_ID);//Udf Id: 59900
            SetSystemFieldMandatoryProperty(sysUdfDefList, 60030);//sys. udf text 1
            SetSystemFieldMandatoryProperty(sysUdfDefList, 60031);//sys. udf text 2
        this.Trace.Write("RefreshMandatoryFieldProperty done...");
            if (!IsPostBack)
            {
                // Gives 1 for a new entry and 0 otherwise. PrefillLists receives it as a bool.
                int forNewEntry = ((CurrentKey != null && 0 < CurrentKey.Value.Length) ? 0 : 1);

                User user = SessionManagement.CurrentUser(this);
                pcs.PrefillLists(this, eAccess, optAccess, err, CurrentEntry, user, (forNewEntry != 0));
            }
        this.Trace.Write("DisplayForm init ended (Lists prefilled)");
            // The lists must be prefilled first, because DisplayAbEntry selects values in them.
            DisplayAbEntry();
        }

        private void DisplayViewActionsCombos()
        {
        }

        /// <summary>
        /// Clears every selection, then selects each item whose value equals sValue. This is a
        /// culture-sensitive string CompareTo, and all matching items are selected. When nothing
        /// matches, an item is appended and selected so the stored value is not lost. Its text is
        /// the user display name for sValue, or sValue itself when that name is empty. Example:
        /// "U7" not in the list and no name found adds item ("U7", "U7"). The name lookup is used
        /// for every list passed in, not just the account manager.
        /// </summary>
        private void SetSelectionListValue(ref SelectionList oControl, string sValue)
        {
            bool found = false;

            foreach (MobileListItem li in oControl.Items)
            {
                li.Selected = false;
            }

            foreach (MobileListItem li in oControl.Items)
            {
                if (0 == li.Value.CompareTo(sValue)) // (SelectionList Items are treated as String by user control ListSelect)
                {
                    li.Selected = true;
                    found = true;
                }
            }

            if (false == found) // set user listener of UQ_SendersAccountMgr adding a ListItem
            {
                string sName = MaxData.getUserDisplayNameByKey(this, userAccess, sValue);
                if (0 == sName.CompareTo("")) // possible for default user (had UQ_SENDERS_ACCOUNT_MGR empty) => add blank user
                {
                    sName = sValue;
                }
                MobileListItem li = new MobileListItem(sName, sValue);
                li.Selected = true;
                oControl.Items.Add(li);
            }
        }

        /// <summary>
        /// Sets the header for new or modified entries. For existing entries it shows a warning
        /// when the distribution UDF is mandatory but has no field. It then copies the entry into
        /// the form; website and e-mail addresses come from SetupSDFs.
        /// </summary>
        private void DisplayAbEntry()
        {
            if (CurrentKey != null && 0 < CurrentKey.Value.Length) // modification of existing entry
            {
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_MODIFY_COMPANY");

                UdfDefinition udf = UdfManager.GetUdfDefByID(sysUdfDefList, MAXEX_DIST_UDF_ID);

                // Only shows a warning; saving is not blocked here.
                if (null != udf && udf.Mandatory && udf.Field == null)
                {
                    Label warningLabel = (Label)modifyDetailsPanel.Content.FindControl("warningLabel");
                    warningLabel.Visible = true;
                    warningLabel.Text = m_StrMgr.GetString(-1, "MSG_MAXEXCHANGE_DISTRBUTION_MANDATORY");
                }
            }
            else // new entry
            {
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEW_COMPANY");
            }

            // Applied before the values are copied into the controls.
            pcs.SetFieldProperties("Company");

            pcs.CompanyName.Text = CurrentEntry.CompanyName.Value;
            pcs.Department.Text = CurrentEntry.Department.Value;
            pcs.Division.Text = CurrentEntry.Division.Value;
            pcs.AddressLine1.Text = CurrentEntry.CurrentAddress.AddressLine1.Value;
            pcs.AddressLine2.Text = CurrentEntry.CurrentAddress.AddressLine2.Value;
            pcs.City.Text = CurrentEntry.CurrentAddress.City.Value;
            pcs.StateProvince.Text = CurrentEntry.CurrentAddress.StateProvince.Value;
            pcs.ZipCode.Text = CurrentEntry.CurrentAddress.ZipCode.Value;
            SetSelectionListValue(ref pcs.Country, CurrentEntry.CurrentAddress.Country.Value);

            SetSelectionListValue(ref pcs.Phone1Description, CurrentEntry.Phone1Description.Value);
            SetSelectionListValue(ref pcs.Phone2Description, CurrentEntry.Phone2Description.Value);
            SetSelectionListValue(ref pcs.Phone3Description, CurrentEntry.Phone3Description.Value);
            SetSelectionListValue(ref pcs.Phone4Description, CurrentEntry.Phone4Description.Value);
            pcs.Phone1.Text = CurrentEntry.Phone1.Value;
            pcs.Phone2.Text = CurrentEntry.Phone2.Value;
            pcs.Phone3.Text = CurrentEntry.Phone3.Value;
            pcs.Phone4.Text = CurrentEntry.Phone4.Value;
            pcs.Phone1Extension.Text = CurrentEntry.Phone1Extension.Value;
            pcs.Phone2Extension.Text = CurrentEntry.Phone2Extension.Value;
            pcs.Phone3Extension.Text = CurrentEntry.Phone3Extension.Value;
            pcs.Phone4Extension.Text = CurrentEntry.Phone4Extension.Value;

            SetSelectionListValue(ref pcs.EmailAddress1Description, CurrentEntry.EmailAddress1Description.Value);
            SetSelectionListValue(ref pcs.EmailAddress2Description, CurrentEntry.EmailAddress2Description.Value);
            SetSelectionListValue(ref pcs.EmailAddress3Description, CurrentEntry.EmailAddress3Description.Value);

            // Account manager
            SetSelectionListValue(ref pcs.AccountManager, CurrentEntry.AccountManager.Value);

            // Sales Lead
            SetSelectionListValue(ref pcs.SalesLead, CurrentEntry.LeadStatus.ToString());

            SetupSDFs();
        }

        /// <summary>
        /// Website and the three e-mail addresses are read through AddressBookEntrySDFs for the
        /// entry key, not from Company fields. The local abMaster and udfAccess shadow the page
        /// fields.
        /// </summary>
        private void SetupSDFs()
        {
            if (CurrentEntry == null)
            {
                return;
            }

            AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            string loginString = SessionManagement.LoginString(this);

            Valraria.Data.UdfAccess udfAccess = abMaster.CreateUdfAccess(loginString);

            Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs abexsdf = new Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs(udfAccess, CurrentEntry.Key);

            pcs.Website.Text = abexsdf.GetStringValueWebsite();
            pcs.EmailAddress1.Text = abexsdf.GetStringValueEmail1();
            pcs.EmailAddress2.Text = abexsdf.GetStringValueEmail2();
            pcs.EmailAddress3.Text = abexsdf.GetStringValueEmail3();
        }

        /// <summary>
        /// Mirrors SetupSDFs: it writes the form's website and e-mail texts through a new
        /// AddressBookEntrySDFs for the entry key. It does nothing when CurrentEntry is null.
        /// </summary>
        private void SaveSDFs()
        {
            if (CurrentEntry == null)
            {
                return;
            }

            AddressBookMaster abMaster = SessionManagement.ABMaster(this);
            string loginString = SessionManagement.LoginString(this);

            Valraria.Data.UdfAccess udfAccess = abMaster.CreateUdfAccess(loginString);

            Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs abexsdf = new Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs(udfAccess, CurrentEntry.Key);

            abexsdf.SetStringValueWebsite(pcs.Website.Text);
            abexsdf.SetStringValueEmail1(pcs.EmailAddress1.Text);
            abexsdf.SetStringValueEmail2(pcs.EmailAddress2.Text);
            abexsdf.SetStringValueEmail3(pcs.EmailAddress3.Text);
        }

        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit, so anything added there is in place
            // when the base class raises Init.
            InitializeComponent();

            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
