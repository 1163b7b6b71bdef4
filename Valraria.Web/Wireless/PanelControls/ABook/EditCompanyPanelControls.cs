/*
 * Binds the company edit panel of the wireless address book to typed fields, and fills its lists
 * and its access-rights display. The constructor builds a Company entry. It takes the entry's
 * field labels from the address book key held in session and its mandatory flags from an entry
 * access object. It then looks up each control in the panel content by a constant ID and appends a
 * pair of entry field (or resource string) and control to the inherited ControlList. PrefillLists
 * is called later with a loaded entry. It fills the selection lists, sets the sales-lead choice
 * and shows owner and read-access members, all through the control fields the constructor
 * assigned.
 */
using System.Text;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless.PanelControls.ABook
{
	/// <summary>
	/// Extends EditAbEntryPanelControls, whose constructor receives the string resource manager and
	/// whose ControlList and Const are used here.
	/// </summary>
	public class EditCompanyPanelControls : EditAbEntryPanelControls
	{
        /// <summary>
        /// Set from the control with ID "header"; unlike the other controls, the constructor adds
        /// it to no pair.
        /// </summary>
        public Label Header;

        #region Company Profile Panel Controls

        /// <summary>
        /// Most edit controls below have a companion label field named Label plus the same stem,
        /// found through the matching _CTRLLBL_ID constant; the phone and email rows have a
        /// description list instead of a label.
        /// </summary>
        public TextBox CompanyName;
        public Label LabelCompanyName;

        public TextBox Department;
        public Label LabelDepartment;

        public TextBox Division;
        public Label LabelDivision;

        public TextBox AddressLine1;
        public Label LabelAddressLine1;

        public TextBox AddressLine2;
        public Label LabelAddressLine2;

        public TextBox City;
        public Label LabelCity;

        public TextBox StateProvince;
        public Label LabelStateProvince;

        public TextBox ZipCode;
        public Label LabelZipCode;

        public SelectionList Country;
        public Label LabelCountry;

        public TextBox Website;
        public Label LabelWebsite;

        public SelectionList Phone1Description;
        public TextBox Phone1;
        public TextBox Phone1Extension;

        public SelectionList Phone2Description;
        public TextBox Phone2;
        public TextBox Phone2Extension;

        public SelectionList Phone3Description;
        public TextBox Phone3;
        public TextBox Phone3Extension;

        public SelectionList Phone4Description;
        public TextBox Phone4;
        public TextBox Phone4Extension;

        public SelectionList EmailAddress1Description;
        public TextBox EmailAddress1;

        public SelectionList EmailAddress2Description;
        public TextBox EmailAddress2;

        public SelectionList EmailAddress3Description;
        public TextBox EmailAddress3;

        public SelectionList AccountManager;
        public Label LabelAccountManager;

        /// <summary>
        /// Owner is a Label showing member names, while OwnerKeys holds the raw key list;
        /// LabelOwner is a Command, not a Label, so the control with ID lblOwner must be a Command
        /// or the constructor's cast throws.
        /// </summary>
        public Label Owner;
        public Command LabelOwner;

        public Label ReadAccess;
        public Command LabelReadAccess;

        public TextBox OwnerKeys;
        public Label LabelOwnerKeys;

        public TextBox ReadAccessKeys;
        public Label LabelReadAccessKeys;

        public SelectionList SalesLead;
        public Label LabelSalesLead;

        public SelectionList LeadStatus;
        public Label LabelLeadStatus;

        #endregion

        /// <summary>
        /// Kept for later resource lookups: the constructor reads the website and lead-status
        /// captions through it, and PrefillLists reads the Yes, No and public texts.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrMgr;

        /// <summary>
        /// Requires the session to hold "__CurrentAddrBookKey__"; a missing entry gives null, and
        /// calling ToString on it throws NullReferenceException before any control is found.
        /// </summary>
        public EditCompanyPanelControls(Panel panel, Valraria.Administrator.StrResourceMgr strResourceMgr) : base(strResourceMgr)
        {
            // The fresh Company serves only as a source of field objects; its labels are set from
            // the current address book before any field is paired with a control.
            Valraria.Data.Company oAbEntry = new Valraria.Data.Company();
            oAbEntry.SetFieldLabels(System.Web.HttpContext.Current.Session["__CurrentAddrBookKey__"].ToString());

            // The access object is created for the logged-in user from session data and refreshes
            // the mandatory flags on the entry; no entry data is read from storage here, so
            // PrefillLists receives the loaded entry as its own parameter.
            Valraria.Data.AbEntryAccess abAccess = SessionManagement.ABMaster(panel.MobilePage).CreateAbEntryAccess(SessionManagement.LoginString(panel.MobilePage));
            abAccess.RefreshMandatoryFieldProperty(oAbEntry);

            m_StrMgr = strResourceMgr;

            this.Const();// initialize the const values

            //
            //Edit Company Control
            //
            #region Find profile edit controls

            this.Header = (Label)panel.Content.FindControl(HEADER_CTRL_ID);

            // Every lookup follows one pattern: FindControl by constant ID, a cast to the declared
            // type, then a two-element object array of entry field and control appended to
            // ControlList. A missing control yields null, and the null is added as is; a control
            // of another type makes the cast throw InvalidCastException.
            this.CompanyName = (TextBox)panel.Content.FindControl(COMPANYNAME_CTRL_ID);
            this.ControlList.Add(new object[] {oAbEntry.CompanyName, CompanyName});

            this.Department = (TextBox)panel.Content.FindControl(DEPARTMENT_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Department, Department });

            this.Division = (TextBox)panel.Content.FindControl(DIVISION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Division, Division });

            this.AddressLine1 = (TextBox)panel.Content.FindControl(ADDRESSLINE1_CTRL_ID);
            // Address fields come from the entry's CurrentAddress object rather than from the
            // entry itself.
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.AddressLine1, AddressLine1 });

            this.AddressLine2 = (TextBox)panel.Content.FindControl(ADDRESSLINE2_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.AddressLine2, AddressLine2 });

            this.City = (TextBox)panel.Content.FindControl(CITY_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.City, City });

            this.StateProvince = (TextBox)panel.Content.FindControl(STATEPROVINCE_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.StateProvince, StateProvince });

            this.ZipCode = (TextBox)panel.Content.FindControl(ZIPCODE_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.ZipCode, ZipCode });

            this.Country = (SelectionList)panel.Content.FindControl(COUNTRY_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.Country, Country });

            this.Website = (TextBox)panel.Content.FindControl(WEBSITE_CTRL_ID);
            // The website row carries a resource string instead of an entry field, so the first
            // element of this pair is a string.
            this.ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), Website });

            this.Phone1Description = (SelectionList)panel.Content.FindControl(PHONE1DESCRIPTION_CTRL_ID);
            // Each phone row adds three pairs in fixed order: description list, number, extension.
            this.ControlList.Add(new object[] { oAbEntry.Phone1Description, Phone1Description });

            this.Phone1 = (TextBox)panel.Content.FindControl(PHONE1_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone1, Phone1 });

            this.Phone1Extension = (TextBox)panel.Content.FindControl(PHONE1EXTENSION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone1Extension, Phone1Extension });

            this.Phone2Description = (SelectionList)panel.Content.FindControl(PHONE2DESCRIPTION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone2Description, Phone2Description });

            this.Phone2 = (TextBox)panel.Content.FindControl(PHONE2_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone2, Phone2 });

            this.Phone2Extension = (TextBox)panel.Content.FindControl(PHONE2EXTENSION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone2Extension, Phone2Extension });

            this.Phone3Description = (SelectionList)panel.Content.FindControl(PHONE3DESCRIPTION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone3Description, Phone3Description });

            this.Phone3 = (TextBox)panel.Content.FindControl(PHONE3_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone3, Phone3 });

            this.Phone3Extension = (TextBox)panel.Content.FindControl(PHONE3EXTENSION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone3Extension, Phone3Extension });

            this.Phone4Description = (SelectionList)panel.Content.FindControl(PHONE4DESCRIPTION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone4Description, Phone4Description });

            this.Phone4 = (TextBox)panel.Content.FindControl(PHONE4_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone4, Phone4 });

            this.Phone4Extension = (TextBox)panel.Content.FindControl(PHONE4EXTENSION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Phone4Extension, Phone4Extension });

            this.EmailAddress1Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS1DESCRIPTION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.EmailAddress1Description, EmailAddress1Description });

            this.EmailAddress1 = (TextBox)panel.Content.FindControl(EMAILADDRESS1_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.EmailAddress1, EmailAddress1 });

            this.EmailAddress2Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS2DESCRIPTION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.EmailAddress2Description, EmailAddress2Description });

            this.EmailAddress2 = (TextBox)panel.Content.FindControl(EMAILADDRESS2_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.EmailAddress1, EmailAddress2 });

            this.EmailAddress3Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS3DESCRIPTION_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.EmailAddress3Description, EmailAddress3Description });
                
            this.EmailAddress3 = (TextBox)panel.Content.FindControl(EMAILADDRESS3_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.EmailAddress1, EmailAddress3 });

            this.AccountManager = (SelectionList)panel.Content.FindControl(ACCOUNTMANAGER_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.AccountManager, AccountManager });

            this.Owner = (Label)panel.Content.FindControl(OWNER_CTRL_ID);
            // Owner and OwnerKeys are both paired with the entry's Owner field, and ReadAccess and
            // ReadAccessKeys with its ReadAccess field, so each of those fields appears in more
            // than one pair.
            this.ControlList.Add(new object[] { oAbEntry.Owner, Owner });

            this.ReadAccess = (Label)panel.Content.FindControl(READACCESS_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.ReadAccess, ReadAccess });

            this.OwnerKeys = (TextBox)panel.Content.FindControl(OWNERKEYS_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Owner, OwnerKeys });

            this.ReadAccessKeys = (TextBox)panel.Content.FindControl(READACCESSKEYS_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.ReadAccess, ReadAccessKeys });

            this.SalesLead = (SelectionList)panel.Content.FindControl(SALESLEAD_CTRL_ID);
            // SalesLead and LeadStatus are both paired with the entry's LeadStatus field.
            this.ControlList.Add(new object[] { oAbEntry.LeadStatus, SalesLead });

            this.LeadStatus = (SelectionList)panel.Content.FindControl(LEADSTATUS_CTRL_ID);
            this.ControlList.Add(new object[] { oAbEntry.LeadStatus, LeadStatus });

            // Set field label
            this.LabelCompanyName = (Label)panel.Content.FindControl(COMPANYNAME_CTRLLBL_ID);
            // Label pairs are added after all edit controls and reuse the same field objects, so
            // most fields appear in ControlList once for the control and once for its label.
            this.ControlList.Add(new object[] { oAbEntry.CompanyName, LabelCompanyName });

            this.LabelDepartment = (Label)panel.Content.FindControl(DEPARTMENT_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Department, LabelDepartment });

            this.LabelDivision = (Label)panel.Content.FindControl(DIVISION_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Division, LabelDivision });

            this.LabelAddressLine1 = (Label)panel.Content.FindControl(ADDRESSLINE1_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.AddressLine1, LabelAddressLine1 });

            this.LabelAddressLine2 = (Label)panel.Content.FindControl(ADDRESSLINE2_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.AddressLine2, LabelAddressLine2 });

            this.LabelCity = (Label)panel.Content.FindControl(CITY_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.City, LabelCity });

            this.LabelStateProvince = (Label)panel.Content.FindControl(STATEPROVINCE_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.StateProvince, LabelStateProvince });

            this.LabelZipCode = (Label)panel.Content.FindControl(ZIPCODE_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.ZipCode, LabelZipCode });

            this.LabelCountry = (Label)panel.Content.FindControl(COUNTRY_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.CurrentAddress.Country, LabelCountry });

            this.LabelWebsite = (Label)panel.Content.FindControl(WEBSITE_CTRLLBL_ID);
            this.ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), LabelWebsite });

            this.LabelAccountManager = (Label)panel.Content.FindControl(ACCOUNTMANAGER_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.AccountManager, LabelAccountManager });

            // These two are Commands rather than Labels; the casts need the controls with IDs
            // lblOwner and lblReadAccess to be Command controls.
            this.LabelOwner = (Command)panel.Content.FindControl(OWNER_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.Owner, LabelOwner });

            this.LabelReadAccess = (Command)panel.Content.FindControl(READACCESS_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.ReadAccess, LabelReadAccess });

            this.LabelSalesLead = (Label)panel.Content.FindControl(SALESLEAD_CTRLLBL_ID);
            this.ControlList.Add(new object[] { oAbEntry.LeadStatus, LabelSalesLead });

            this.LabelLeadStatus = (Label)panel.Content.FindControl(LEADSTATUS_CTRLLBL_ID);
            // The lead-status label is paired with a resource string instead of a field.
            this.ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_LEAD_STATUS"), LabelLeadStatus });

            #endregion
        }

        /// <summary>
        /// Control IDs below must match the IDs of the controls inside panel.Content; a mismatch
        /// leaves the matching field null instead of failing in the constructor.
        /// </summary>
        const string HEADER_CTRL_ID = "header";

        #region Company Profile Panel Controls

        /// <summary>
        /// Prefixes follow the control type: txt for TextBox, cb for SelectionList and lbl for
        /// labels and commands, except txtOwner and txtReadAccess, which are cast to Label.
        /// </summary>
        const string COMPANYNAME_CTRL_ID = "txtCompanyName";
        const string COMPANYNAME_CTRLLBL_ID = "lblCompanyName";

        const string DEPARTMENT_CTRL_ID = "txtDepartment";
        const string DEPARTMENT_CTRLLBL_ID = "lblDepartment";

        const string DIVISION_CTRL_ID = "txtDivision";
        const string DIVISION_CTRLLBL_ID = "lblDivision";

        const string ADDRESSLINE1_CTRL_ID = "txtAddressLine1";
        const string ADDRESSLINE1_CTRLLBL_ID = "lblAddressLine1";

        const string ADDRESSLINE2_CTRL_ID = "txtAddressLine2";
        const string ADDRESSLINE2_CTRLLBL_ID = "lblAddressLine2";

        const string CITY_CTRL_ID = "txtCity";
        const string CITY_CTRLLBL_ID = "lblCity";

        const string STATEPROVINCE_CTRL_ID = "txtStateProvince";
        const string STATEPROVINCE_CTRLLBL_ID = "lblStateProvince";

        const string ZIPCODE_CTRL_ID = "txtZipCode";
        const string ZIPCODE_CTRLLBL_ID = "lblZipCode";

        const string COUNTRY_CTRL_ID = "cbCountry";
        const string COUNTRY_CTRLLBL_ID = "lblCountry";

        const string WEBSITE_CTRL_ID = "txtWebsite";
        const string WEBSITE_CTRLLBL_ID = "lblWebsite";

        const string PHONE1DESCRIPTION_CTRL_ID = "cbPhone1Description";
        /// <summary>
        /// Phone number IDs use the short form txtPh1 to txtPh4, unlike their description and
        /// extension IDs.
        /// </summary>
        const string PHONE1_CTRL_ID = "txtPh1";
        const string PHONE1EXTENSION_CTRL_ID = "txtPh1Extension";

        const string PHONE2DESCRIPTION_CTRL_ID = "cbPhone2Description";
        const string PHONE2_CTRL_ID = "txtPh2";
        const string PHONE2EXTENSION_CTRL_ID = "txtPh2Extension";

        const string PHONE3DESCRIPTION_CTRL_ID = "cbPhone3Description";
        const string PHONE3_CTRL_ID = "txtPh3";
        const string PHONE3EXTENSION_CTRL_ID = "txtPh3Extension";

        const string PHONE4DESCRIPTION_CTRL_ID = "cbPhone4Description";
        const string PHONE4_CTRL_ID = "txtPh4";
        const string PHONE4EXTENSION_CTRL_ID = "txtPh4Extension";

        const string EMAILADDRESS1DESCRIPTION_CTRL_ID = "cbEmailAddress1Description";
        const string EMAILADDRESS1_CTRL_ID = "txtEmailAddress1";

        const string EMAILADDRESS2DESCRIPTION_CTRL_ID = "cbEmailAddress2Description";
        const string EMAILADDRESS2_CTRL_ID = "txtEmailAddress2";

        const string EMAILADDRESS3DESCRIPTION_CTRL_ID = "cbEmailAddress3Description";
        const string EMAILADDRESS3_CTRL_ID = "txtEmailAddress3";

        const string ACCOUNTMANAGER_CTRL_ID = "cbAccountManager";
        const string ACCOUNTMANAGER_CTRLLBL_ID = "lblAccountManager";

        const string OWNER_CTRL_ID = "txtOwner";
        const string OWNER_CTRLLBL_ID = "lblOwner";

        const string READACCESS_CTRL_ID = "txtReadAccess";
        const string READACCESS_CTRLLBL_ID = "lblReadAccess";

        const string OWNERKEYS_CTRL_ID = "txtOwnerKeys";
        const string OWNERKEYS_CTRLLBL_ID = "lblOwnerKeys";

        const string READACCESSKEYS_CTRL_ID = "txtReadAccessKeys";
        const string READACCESSKEYS_CTRLLBL_ID = "lblReadAccessKeys";

        const string SALESLEAD_CTRL_ID = "cbSalesLead";
        const string SALESLEAD_CTRLLBL_ID = "lblSalesLead";

        const string LEADSTATUS_CTRL_ID = "cbLeadStatus";
        const string LEADSTATUS_CTRLLBL_ID = "lblLeadStatus";

        #endregion
        /// <summary>
        /// Fills the panel's lists and access-rights display from a loaded entry; newEntry and
        /// currentUser only matter when no rights are stored under the entry's key. It must run
        /// after the constructor, since every control it touches is a field set there. It appends
        /// list items, so a second call on the same controls adds the No and Yes items again.
        /// </summary>
        public void PrefillLists(System.Web.UI.MobileControls.MobilePage page, Valraria.Data.AbEntryAccess abAccess, Valraria.Data.OptionAccess optionAccess
            , Valraria.Data.EntityRightsAccess entityRightsAccess, Valraria.Data.Company oAbEntry, Valraria.Data.User currentUser, bool newEntry)
        {
            // The account manager list is filled only when that field can be modified; otherwise
            // it keeps whatever items the markup gave it.
            if (oAbEntry.AccountManager.Modifiable)
            {
                Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.AccountManager, ref optionAccess, oAbEntry.AccountManager, true, "");
            }

            // Country uses the overload that takes one more boolean argument than the other fills.
            Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Country, ref optionAccess, oAbEntry.CurrentAddress.Country, true, "", true);
            
            // Each phone and email description list is filled through the option access object
            // from the entry's matching description field.
            Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone1Description, ref optionAccess, oAbEntry.Phone1Description, true, "");
            Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone2Description, ref optionAccess, oAbEntry.Phone2Description, true, "");
            Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone3Description, ref optionAccess, oAbEntry.Phone3Description, true, "");
            Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone4Description, ref optionAccess, oAbEntry.Phone4Description, true, "");
            
            Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.EmailAddress1Description, ref optionAccess, oAbEntry.EmailAddress1Description, true, "");
            Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.EmailAddress2Description, ref optionAccess, oAbEntry.EmailAddress2Description, true, "");
            Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.EmailAddress3Description, ref optionAccess, oAbEntry.EmailAddress3Description, true, "");
            
            // No is added at index 0 with value "0" and Yes at index 1 with value "1", so each
            // item's index equals its value.
            this.SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_NO"), "0"));
            this.SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_YES"), "1"));

            // The lead status value is used directly as an index: a value of 1 selects Yes and 0
            // selects No.
            this.SalesLead.SelectedIndex = oAbEntry.LeadStatus.Value;

            // Entity Rights

            Valraria.Data.EntityRights oEntityRights = entityRightsAccess.Read(oAbEntry.Key);

            // No rights are stored for this entry. A new entry then borrows the rights stored for
            // the current user's default entry, while an existing entry keeps null and falls
            // through to the next step.
            if (oEntityRights == null)
            {
                if (newEntry)
                {
                    oEntityRights = entityRightsAccess.Read(Valraria.Data.DefaultEntry.GetDefaultEntryKey(currentUser.Key));
                }
            }

            // When the rights are still null, they are built in memory with a single full-access
            // member whose id is "*"; nothing here saves them.
            if (oEntityRights == null)
            {
                oEntityRights = new Valraria.Data.EntityRights();
                oEntityRights.AddFullAccessMember(Valraria.Data.User.GetUserKeyFromId("*"));
            }

            // Both member lists are taken as strings of member keys; the key strings go into the
            // key text boxes, and names derived from them go into the labels.
            string fullAccessMemberListStr = oEntityRights.GetFullAccessMemberListStr();
            string readAccessMemberListStr = oEntityRights.GetReadAccessMemberListStr();
            //Show name
            string ownerName = Valraria.Portal.Shared.EntityRightsHelper.GetMemberNameListStr(fullAccessMemberListStr);
            string readAccessName = Valraria.Portal.Shared.EntityRightsHelper.GetMemberNameListStr(readAccessMemberListStr);
            // An empty owner name list is shown as the resource text for public rather than as an
            // empty label.
            if (ownerName.Length == 0)
                ownerName = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");

            //Show fields of this control
            this.Owner.Text = ownerName;
            // OwnerKeys holds the key list that the Owner label shows as names, so both are set
            // from the same list.
            this.OwnerKeys.Text = fullAccessMemberListStr;

            // Read access is hidden when full access is public.
            if (Valraria.Data.User.GetUserIdFromKey(fullAccessMemberListStr) == "*") 
                this.ReadAccess.Visible = this.LabelReadAccess.Visible = false;
            else
                this.ReadAccess.Visible = this.LabelReadAccess.Visible = true;            
                        
            // Read access text and keys are set whether or not the read-access row was just
            // hidden.
            this.ReadAccess.Text = readAccessName;
            this.ReadAccessKeys.Text = readAccessMemberListStr;
        }


		/// <summary>
		/// Marks the first item whose Value equals itemValue as selected and stops; with no match,
		/// nothing changes. The comparison is exact ordinal string equality, so case and spaces
		/// must match.
		/// </summary>
		private void SelectListItem(SelectionList list, string itemValue)
		{
            foreach (MobileListItem item in list.Items)
			{
                if (item.Value == itemValue)
                {
                    item.Selected = true;
                    break;
                }
            }
        }
    }
}
