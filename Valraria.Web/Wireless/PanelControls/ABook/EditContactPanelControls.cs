/*
 * Binds the controls of a mobile panel used to edit a contact address-book entry, then fills them
 * from a contact's data. The constructor looks up each control by ID in the panel's content and
 * stores it in a public field. It also registers most controls in the inherited ControlList, each
 * paired with a Contact field descriptor or a localized string. PrefillLists is called afterwards
 * with the entry being edited and the data-access objects. It loads the selection lists, picks
 * their initial items, and writes the owner and read-access names and keys into the access
 * controls. The constructor must run first, because PrefillLists works on the fields it assigns.
 */
using System.Data;
using System.Text;
using System.Web.Mobile;
using System.Web.UI.MobileControls;

using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Wireless.PanelControls.ABook
{
    /// <summary>
    /// Extends EditAbEntryPanelControls, whose constructor receives the same string resource
    /// manager and whose ControlList this class fills.
    /// </summary>
    public class EditContactPanelControls : EditAbEntryPanelControls
    {
        /// <summary>
        /// Control IDs searched for in the panel's content; CTRL_ID names an input control and
        /// CTRLLBL_ID its caption. An ID that matches nothing in the panel makes FindControl return
        /// null, and the cast then leaves the field null.
        /// </summary>
        private const string HEADER_CTRL_ID = "header";
        private const string MRMS_CTRL_ID = "cbMrMs";
        private const string MRMS_CTRLLBL_ID = "lblMrMs";
        private const string FIRSTNAME_CTRL_ID = "txtFirstName";
        private const string FIRSTNAME_CTRLLBL_ID = "lblFirstName";
        private const string MIDDLENAME_CTRL_ID = "txtMiddleName";
        private const string MIDDLENAME_CTRLLBL_ID = "lblMiddleName";
        private const string LASTNAME_CTRL_ID = "txtLastName";
        private const string LASTNAME_CTRLLBL_ID = "lblLastName";
        private const string POSITION_CTRL_ID = "txtPosition";
        private const string POSITION_CTRLLBL_ID = "lblPosition";
        private const string DEPARTMENT_CTRL_ID = "txtDepartment";
        private const string DEPARTMENT_CTRLLBL_ID = "lblDepartment";
        private const string DIVISION_CTRL_ID = "txtDivision";
        private const string DIVISION_CTRLLBL_ID = "lblDivision";
        /// <summary>
        /// The company and parent-address constants have only caption IDs, so no input control is
        /// looked up for those values.
        /// </summary>
        private const string COMPANYNAME_CTRLLBL_ID = "lblCompanyName";
        private const string PARENTADDRESS1_CTRLLBL_ID = "lblParentAddress1";
        private const string PARENTADDRESS2_CTRLLBL_ID = "lblParentAddress2";
        private const string PARENTCITYSTATEZIP_CTRLLBL_ID = "lblParentCityStateZip";
        private const string PARENTCOUNTRY_CTRLLBL_ID = "lblParentCountry";
        private const string ADDRESSDESIGNATOR_CTRL_ID = "cbAddressDesignator";
        private const string ADDRESSDESIGNATOR_CTRLLBL_ID = "lblAddressDesignator";
        private const string ADDRESSLINE1_CTRL_ID = "txtAddressLine1";
        private const string ADDRESSLINE1_CTRLLBL_ID = "lblAddressLine1";
        private const string ADDRESSLINE2_CTRL_ID = "txtAddressLine2";
        private const string ADDRESSLINE2_CTRLLBL_ID = "lblAddressLine2";
        private const string CITY_CTRL_ID = "txtCity";
        private const string CITY_CTRLLBL_ID = "lblCity";
        private const string STATEPROVINCE_CTRL_ID = "txtStateProvince";
        private const string STATEPROVINCE_CTRLLBL_ID = "lblStateProvince";
        private const string ZIPCODE_CTRL_ID = "txtZipCode";
        private const string ZIPCODE_CTRLLBL_ID = "lblZipCode";
        private const string COUNTRY_CTRL_ID = "cbCountry";
        private const string COUNTRY_CTRLLBL_ID = "lblCountry";
        private const string WEBSITE_CTRL_ID = "txtWebsite";
        private const string WEBSITE_CTRLLBL_ID = "lblWebsite";
        private const string PHONE1DESCRIPTION_CTRL_ID = "cbPhone1Description";
        private const string PHONE1_CTRL_ID = "txtPh1";
        private const string PHONE1EXTENSION_CTRL_ID = "txtPh1Extension";
        private const string PHONE2DESCRIPTION_CTRL_ID = "cbPhone2Description";
        private const string PHONE2_CTRL_ID = "txtPh2";
        private const string PHONE2EXTENSION_CTRL_ID = "txtPh2Extension";
        private const string PHONE3DESCRIPTION_CTRL_ID = "cbPhone3Description";
        private const string PHONE3_CTRL_ID = "txtPh3";
        private const string PHONE3EXTENSION_CTRL_ID = "txtPh3Extension";
        private const string PHONE4DESCRIPTION_CTRL_ID = "cbPhone4Description";
        private const string PHONE4_CTRL_ID = "txtPh4";
        private const string PHONE4EXTENSION_CTRL_ID = "txtPh4Extension";
        private const string EMAILADDRESS1DESCRIPTION_CTRL_ID = "cbEmailAddress1Description";
        private const string EMAILADDRESS1_CTRL_ID = "txtEmailAddress1";
        private const string EMAILADDRESS2DESCRIPTION_CTRL_ID = "cbEmailAddress2Description";
        private const string EMAILADDRESS2_CTRL_ID = "txtEmailAddress2";
        private const string EMAILADDRESS3DESCRIPTION_CTRL_ID = "cbEmailAddress3Description";
        private const string EMAILADDRESS3_CTRL_ID = "txtEmailAddress3";
        private const string OWNER_CTRL_ID = "txtOwner";
        private const string OWNER_CTRLLBL_ID = "lblOwner";
        private const string READACCESS_CTRL_ID = "txtReadAccess";
        private const string READACCESS_CTRLLBL_ID = "lblReadAccess";
        private const string OWNERKEYS_CTRL_ID = "txtOwnerKeys";
        private const string OWNERKEYS_CTRLLBL_ID = "lblOwnerKeys";
        private const string READACCESSKEYS_CTRL_ID = "txtReadAccessKeys";
        private const string READACCESSKEYS_CTRLLBL_ID = "lblReadAccessKeys";
        private const string SALESLEAD_CTRL_ID = "cbSalesLead";
        private const string SALESLEAD_CTRLLBL_ID = "lblSalesLead";
        private const string LEADSTATUS_CTRL_ID = "cbLeadStatus";
        private const string LEADSTATUS_CTRLLBL_ID = "lblLeadStatus";

        /// <summary>
        /// Public so the page can read and set the controls directly; each is assigned once in the
        /// constructor from the panel and is null if its ID is absent.
        /// </summary>
        public System.Web.UI.MobileControls.Label Header;
        public SelectionList MrMs;
        public Label LabelMrMs;
        public TextBox FirstName;
        public Label LabelFirstName;
        public TextBox MiddleName;
        public Label LabelMiddleName;
        public TextBox LastName;
        public Label LabelLastName;
        public TextBox Position;
        public Label LabelPosition;
        public TextBox Department;
        public Label LabelDepartment;
        public TextBox Division;
        public Label LabelDivision;
        public Label LabelCompanyName;
        public Label LabelParentAddress1;
        public Label LabelParentAddress2;
        public Label LabelParentCityStateZip;
        public Label LabelParentCountry;
        public SelectionList AddressDesignator;
        public Label LabelAddressDesignator;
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
		/// <summary>
		/// Owner and ReadAccess are display labels rather than text boxes, and their captions are
		/// Command controls. OwnerKeys and ReadAccessKeys hold the raw member key strings that
		/// PrefillLists writes next to the names.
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

        /// <summary>
        /// Same resource manager passed to the base constructor; used here for localized captions
        /// and list item text.
        /// </summary>
        private StrResourceMgr m_StrMgr;

        /// <summary>
        /// The panel must already contain its controls. The session must hold
        /// "__CurrentAddrBookKey__", since calling ToString on a missing session value throws
        /// NullReferenceException.
        /// </summary>
        public EditContactPanelControls(Panel panel, StrResourceMgr strResourceMgr)
            : base(strResourceMgr)
        {
            // A new Contact that is not loaded with any entry here. It only supplies field
            // descriptors, whose labels are set for the current address book and which are paired
            // with controls below.
            Contact oAbEntry = new Contact();
            oAbEntry.SetFieldLabels(System.Web.HttpContext.Current.Session["__CurrentAddrBookKey__"].ToString());
            // Asks the address-book access object for the logged-in user to refresh the
            // descriptors' mandatory-field settings; this happens before any pair is built below.
            SessionManagement.ABMaster(panel.MobilePage).CreateAbEntryAccess(SessionManagement.LoginString(panel.MobilePage)).RefreshMandatoryFieldProperty(oAbEntry);

            m_StrMgr = strResourceMgr;

            // Runs after m_StrMgr is set and before any control is looked up or added to
            // ControlList.
            Const();

            #region Edit Controls
            // Header is looked up but not registered in ControlList, so it is not paired with any
            // field.
            Header = (Label)panel.Content.FindControl(HEADER_CTRL_ID);
            MrMs = (SelectionList)panel.Content.FindControl(MRMS_CTRL_ID);
            // Each ControlList entry is a two-element object array: the descriptor or caption text
            // first, the control second. Edit controls and their captions are added as separate
            // entries, so one descriptor can appear twice, e.g. oAbEntry.FirstName with both
            // FirstName and LabelFirstName.
            ControlList.Add(new object[] { oAbEntry.MrMs, MrMs });
            FirstName = (TextBox)panel.Content.FindControl(FIRSTNAME_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.FirstName, FirstName });
            MiddleName = (TextBox)panel.Content.FindControl(MIDDLENAME_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.MiddleName, MiddleName });
            LastName = (TextBox)panel.Content.FindControl(LASTNAME_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.LastName, LastName });
            Position = (TextBox)panel.Content.FindControl(POSITION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Position, Position });
            Department = (TextBox)panel.Content.FindControl(DEPARTMENT_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Department, Department });
            Division = (TextBox)panel.Content.FindControl(DIVISION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Division, Division });
            // AddressDesignator gets no ControlList entry of its own; only its caption is
            // registered, paired with a localized string in the label section.
            AddressDesignator = (SelectionList)panel.Content.FindControl(ADDRESSDESIGNATOR_CTRL_ID);
            AddressLine1 = (TextBox)panel.Content.FindControl(ADDRESSLINE1_CTRL_ID);
            // Address fields use descriptors from the contact's CurrentAddress rather than from
            // the contact itself.
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.AddressLine1, AddressLine1 });
            AddressLine2 = (TextBox)panel.Content.FindControl(ADDRESSLINE2_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.AddressLine2, AddressLine2 });
            City = (TextBox)panel.Content.FindControl(CITY_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.City, City });
            StateProvince = (TextBox)panel.Content.FindControl(STATEPROVINCE_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.StateProvince, StateProvince });
            ZipCode = (TextBox)panel.Content.FindControl(ZIPCODE_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.ZipCode, ZipCode });
            Country = (SelectionList)panel.Content.FindControl(COUNTRY_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.Country, Country });
            Website = (TextBox)panel.Content.FindControl(WEBSITE_CTRL_ID);
            // Website is paired with the localized FLD_ABOOK_WEBSITE string instead of a Contact
            // descriptor, and the same string is paired again with LabelWebsite.
            ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), Website });
            Phone1Description = (SelectionList)panel.Content.FindControl(PHONE1DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone1Description, Phone1Description });
            Phone1 = (TextBox)panel.Content.FindControl(PHONE1_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone1, Phone1 });
            Phone1Extension = (TextBox)panel.Content.FindControl(PHONE1EXTENSION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone1Extension, Phone1Extension });
            Phone2Description = (SelectionList)panel.Content.FindControl(PHONE2DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone2Description, Phone2Description });
            Phone2 = (TextBox)panel.Content.FindControl(PHONE2_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone2, Phone2 });
            Phone2Extension = (TextBox)panel.Content.FindControl(PHONE2EXTENSION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone2Extension, Phone2Extension });
            Phone3Description = (SelectionList)panel.Content.FindControl(PHONE3DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone3Description, Phone3Description });
            Phone3 = (TextBox)panel.Content.FindControl(PHONE3_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone3, Phone3 });
            Phone3Extension = (TextBox)panel.Content.FindControl(PHONE3EXTENSION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone3Extension, Phone3Extension });
            Phone4Description = (SelectionList)panel.Content.FindControl(PHONE4DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone4Description, Phone4Description });
            Phone4 = (TextBox)panel.Content.FindControl(PHONE4_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone4, Phone4 });
            Phone4Extension = (TextBox)panel.Content.FindControl(PHONE4EXTENSION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Phone4Extension, Phone4Extension });
            EmailAddress1Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS1DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.EmailAddress1Description, EmailAddress1Description });
            EmailAddress1 = (TextBox)panel.Content.FindControl(EMAILADDRESS1_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.EmailAddress1, EmailAddress1 });
            EmailAddress2Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS2DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.EmailAddress2Description, EmailAddress2Description });
            EmailAddress2 = (TextBox)panel.Content.FindControl(EMAILADDRESS2_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.EmailAddress1, EmailAddress2 });
            EmailAddress3Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS3DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.EmailAddress3Description, EmailAddress3Description });
            EmailAddress3 = (TextBox)panel.Content.FindControl(EMAILADDRESS3_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.EmailAddress1, EmailAddress3 });
            // Owner and OwnerKeys share one descriptor, as do ReadAccess and ReadAccessKeys, so
            // the displayed names and the raw keys are registered under the same field.
            Owner = (Label)panel.Content.FindControl(OWNER_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Owner, Owner });
            ReadAccess = (Label)panel.Content.FindControl(READACCESS_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.ReadAccess, ReadAccess });
            OwnerKeys = (TextBox)panel.Content.FindControl(OWNERKEYS_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.Owner, OwnerKeys });
            ReadAccessKeys = (TextBox)panel.Content.FindControl(READACCESSKEYS_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.ReadAccess, ReadAccessKeys });
            SalesLead = (SelectionList)panel.Content.FindControl(SALESLEAD_CTRL_ID);
            ControlList.Add(new object[] { oAbEntry.LeadStatus, SalesLead });
            LeadStatus = (SelectionList)panel.Content.FindControl(LEADSTATUS_CTRL_ID);
            // LeadStatus is paired with a localized string rather than a descriptor, as is its
            // caption at the end of the constructor.
            ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_LEAD_STATUS"), LeadStatus });
            #endregion

            #region Label Controls
            // Caption controls reuse the descriptors of their edit controls. Entry order follows
            // this section, so the Department and Division captions come after the company and
            // designator captions.
            LabelMrMs = (Label)panel.Content.FindControl(MRMS_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.MrMs, LabelMrMs });
            LabelFirstName = (Label)panel.Content.FindControl(FIRSTNAME_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.FirstName, LabelFirstName });
            LabelMiddleName = (Label)panel.Content.FindControl(MIDDLENAME_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.MiddleName, LabelMiddleName });
            LabelLastName = (Label)panel.Content.FindControl(LASTNAME_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.LastName, LabelLastName });
            LabelPosition = (Label)panel.Content.FindControl(POSITION_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.Position, LabelPosition });
            LabelCompanyName = (Label)panel.Content.FindControl(COMPANYNAME_CTRLLBL_ID);
            // The company caption is paired with the contact's Parent descriptor.
            ControlList.Add(new object[] { oAbEntry.Parent, LabelCompanyName });
            // The four parent-address captions are looked up for direct use but get no ControlList
            // entry.
            LabelParentAddress1 = (Label)panel.Content.FindControl(PARENTADDRESS1_CTRLLBL_ID);
            LabelParentAddress2 = (Label)panel.Content.FindControl(PARENTADDRESS2_CTRLLBL_ID);
            LabelParentCityStateZip = (Label)panel.Content.FindControl(PARENTCITYSTATEZIP_CTRLLBL_ID);
            LabelParentCountry = (Label)panel.Content.FindControl(PARENTCOUNTRY_CTRLLBL_ID);
            LabelAddressDesignator = (Label)panel.Content.FindControl(ADDRESSDESIGNATOR_CTRLLBL_ID);
            // The designator caption takes the localized FLD_ABOOK_MODIFY_MAILING_ADDR string; the
            // designator list itself is filled in PrefillLists.
            ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_MODIFY_MAILING_ADDR"), LabelAddressDesignator });
            LabelDepartment = (Label)panel.Content.FindControl(DEPARTMENT_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.Department, LabelDepartment });
            LabelDivision = (Label)panel.Content.FindControl(DIVISION_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.Division, LabelDivision });
            LabelAddressLine1 = (Label)panel.Content.FindControl(ADDRESSLINE1_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.AddressLine1, LabelAddressLine1 });
            LabelAddressLine2 = (Label)panel.Content.FindControl(ADDRESSLINE2_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.AddressLine2, LabelAddressLine2 });
            LabelCity = (Label)panel.Content.FindControl(CITY_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.City, LabelCity });
            LabelStateProvince = (Label)panel.Content.FindControl(STATEPROVINCE_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.StateProvince, LabelStateProvince });
            LabelZipCode = (Label)panel.Content.FindControl(ZIPCODE_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.ZipCode, LabelZipCode });
            LabelCountry = (Label)panel.Content.FindControl(COUNTRY_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.CurrentAddress.Country, LabelCountry });
            LabelWebsite = (Label)panel.Content.FindControl(WEBSITE_CTRLLBL_ID);
            ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), LabelWebsite });
            // The owner and read-access captions are Command controls, so the cast here is to
            // Command rather than Label.
            LabelOwner = (Command)panel.Content.FindControl(OWNER_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.Owner, LabelOwner });
            LabelReadAccess = (Command)panel.Content.FindControl(READACCESS_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.ReadAccess, LabelReadAccess });
            LabelSalesLead = (Label)panel.Content.FindControl(SALESLEAD_CTRLLBL_ID);
            ControlList.Add(new object[] { oAbEntry.LeadStatus, LabelSalesLead });
            LabelLeadStatus = (Label)panel.Content.FindControl(LEADSTATUS_CTRLLBL_ID);
            ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_LEAD_STATUS"), LabelLeadStatus });
            #endregion
        }

        /// <summary>
        /// Called after the constructor with the entry being edited. newEntry permits falling back
        /// to the current user's default entry rights when the entry has none. The description and
        /// title lists are filled through DetailsOutputAssistant, each passed the entry's stored
        /// value, while SalesLead and AddressDesignator get fixed items here.
        /// </summary>
        public void PrefillLists(MobilePage page, AbEntryAccess abAccess, OptionAccess optionAccess, EntityRightsAccess entityRightsAccess, Contact oAbEntry, User currentUser, bool newEntry)
        {
            // populate select lists
            DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.MrMs, ref optionAccess, oAbEntry.MrMs, true, "");

            // Country passes one more trailing true argument than the other list fills.
            DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Country, ref optionAccess, oAbEntry.CurrentAddress.Country, true, "", true);

            // The four phone and three e-mail description lists are filled the same way, each with
            // the entry's matching description field.
            DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone1Description, ref optionAccess, oAbEntry.Phone1Description, true, "");
            DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone2Description, ref optionAccess, oAbEntry.Phone2Description, true, "");
            DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone3Description, ref optionAccess, oAbEntry.Phone3Description, true, "");
            DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Phone4Description, ref optionAccess, oAbEntry.Phone4Description, true, "");

            DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.EmailAddress1Description, ref optionAccess, oAbEntry.EmailAddress1Description, true, "");
            DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.EmailAddress2Description, ref optionAccess, oAbEntry.EmailAddress2Description, true, "");
            DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.EmailAddress3Description, ref optionAccess, oAbEntry.EmailAddress3Description, true, "");

            // Item order sets the index: No at 0, Yes at 1. SelectedIndex below uses
            // LeadStatus.Value directly as that index, so a value of 0 selects No and 1 selects
            // Yes. The items must keep this order for the mapping to hold.
            this.SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_NO"), "0"));
            this.SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_YES"), "1"));
            this.SalesLead.SelectedIndex = oAbEntry.LeadStatus.Value;

            // Two fixed choices with values "0" and "1". Index 1, this contact only, is always the
            // initial choice, whatever the entry.
            this.AddressDesignator.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_ABOOK_ALL_LINKED_ENTRIES"), "0"));
            this.AddressDesignator.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_ABOOK_THIS_CONTACT_ONLY"), "1"));
            this.AddressDesignator.SelectedIndex = 1;

            // Get owner & read access.
            EntityRights accessRights = entityRightsAccess.Read(oAbEntry.Key);
            // First tries the rights stored for the entry's own key. When none exist and the entry
            // is new, rights are read from the default entry derived from the current user's key,
            // so a new contact starts from the rights stored there.
            if (accessRights == null)
            {
                if (newEntry)
                    accessRights = entityRightsAccess.Read(Valraria.Data.DefaultEntry.GetDefaultEntryKey(currentUser.Key));
            }
            // Reached when rights are still null: an existing entry with no stored rights, or a
            // new entry whose default entry has none. Builds rights in memory whose only
            // full-access member is the user key for id "*"; nothing here saves them.
            if (accessRights == null)
            {
                accessRights = new EntityRights();
                accessRights.AddFullAccessMember(User.GetUserKeyFromId("*"));
            }

            // Both lists are strings of member keys; the helper turns each into a string of member
            // names for display.
            string fullAccessMember = accessRights.GetFullAccessMemberListStr();
            string readAccessMember = accessRights.GetReadAccessMemberListStr();

            string fullAccessMemberName = Valraria.Portal.Shared.EntityRightsHelper.GetMemberNameListStr(fullAccessMember);
            string readAccessMemberName = Valraria.Portal.Shared.EntityRightsHelper.GetMemberNameListStr(readAccessMember);

            // An empty name list shows the localized GEN_TXT_PUBLIC text instead of a blank, while
            // OwnerKeys still receives the original, possibly empty, key string.
            if (fullAccessMemberName.Length == 0)
                fullAccessMemberName = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");

            this.Owner.Text = fullAccessMemberName;
            this.OwnerKeys.Text = fullAccessMember;
            // The chained assignment gives ReadAccess and its caption command the same visibility.
            // They are hidden when the full-access key string maps back to the user id "*", the id
            // the fallback rights above were built from, and shown for any other owner list.
            ReadAccess.Visible = LabelReadAccess.Visible = User.GetUserIdFromKey(fullAccessMember) != "*";
            // The read-access name and key strings are written even when those controls are
            // hidden.
            this.ReadAccess.Text = readAccessMemberName;
            this.ReadAccessKeys.Text = readAccessMember;
        }

        /// <summary>
        /// Selects the first item whose Value equals itemValue (ordinal string comparison) and
        /// stops. With no match the list is left unchanged. Other items' Selected flags are not
        /// cleared here.
        /// </summary>
        private void SelectListItem(SelectionList list, string itemValue)
        {
            foreach (MobileListItem item in list.Items)
            {
                if (item.Value == itemValue) {
                    item.Selected = true;
                    break;
                }
            }
        }
    }
}
