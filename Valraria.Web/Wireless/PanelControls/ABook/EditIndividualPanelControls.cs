/*
 * Binds the mobile address-book "edit individual" panel to an Individual entry and fills its
 * choice lists and access-rights fields. The constructor builds a template Individual whose field
 * labels come from the address book key in the session. It finds each input and label control in
 * the panel by its ID and registers each one in the inherited ControlList, paired with the entry
 * field or resource string it stands for. PrefillLists must run after the constructor, because it
 * fills the lists and owner and read-access controls that the constructor stored in the public
 * fields. It uses the option, rights and user services passed in for one entry.
 */
using System;
using System.Web.UI.MobileControls;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Wireless.PanelControls.ABook
{
public class EditIndividualPanelControls : EditAbEntryPanelControls
{
    /// <summary>
    /// Public control fields are set in the constructor by FindControl on the panel content. A
    /// field stays null if no control with the matching ID exists, and it then fails when
    /// PrefillLists touches it.
    /// </summary>
    public Label Header;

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
    /// Owner and ReadAccess show member names as Label text, while their captions are Command
    /// controls rather than Labels.
    /// </summary>
    public Label Owner;
    public Command LabelOwner;

    public Label ReadAccess;
    public Command LabelReadAccess;

    /// <summary>
    /// OwnerKeys and ReadAccessKeys hold the raw member key list strings, while Owner and
    /// ReadAccess hold the display names built from those keys.
    /// </summary>
    public TextBox OwnerKeys;
    public Label LabelOwnerKeys;

    public TextBox ReadAccessKeys;
    public Label LabelReadAccessKeys;

    /// <summary>
    /// SalesLead is a two-item No/Yes list filled in PrefillLists. Its selected index is taken
    /// straight from the entry's lead status value.
    /// </summary>
    public SelectionList SalesLead;
    public Label LabelSalesLead;

    public SelectionList LeadStatus;
    public Label LabelLeadStatus;


    /// <summary>
    /// These IDs must match the control IDs in the panel's markup exactly, since every control is
    /// looked up by them. A renamed control gives a null field and a failed cast only where the
    /// found type differs.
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

    private const string COMPANYNAME_CTRL_ID = "txtCompanyName";
    private const string COMPANYNAME_CTRLLBL_ID = "lblCompanyName";
    
    private const string DEPARTMENT_CTRL_ID = "txtDepartment";
    private const string DEPARTMENT_CTRLLBL_ID = "lblDepartment";

    private const string DIVISION_CTRL_ID = "txtDivision";
    private const string DIVISION_CTRLLBL_ID = "lblDivision";
    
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

    private const string ACCOUNTMANAGER_CTRL_ID = "cbAccountManager";
    private const string ACCOUNTMANAGER_CTRLLBL_ID = "lblAccountManager";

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
    /// The string resource manager is kept so that PrefillLists can build the No/Yes items and the
    /// Public text after construction.
    /// </summary>
    private StrResourceMgr m_StrMgr;

    /// <summary>
    /// The strResourceMgr is passed to the base constructor and also kept locally. The panel
    /// supplies both the controls (panel.Content) and the MobilePage used for session-based
    /// lookups.
    /// </summary>
    public EditIndividualPanelControls(Panel panel, StrResourceMgr strResourceMgr)
        : base(strResourceMgr)
    {
        // The template Individual is never loaded from storage. It only supplies field objects,
        // with labels and mandatory settings, to pair with controls.
        Individual oAb = new Individual();
        // The session must hold "__CurrentAddrBookKey__"; if it is absent, ToString on the null
        // value throws NullReferenceException before any control is found.
        oAb.SetFieldLabels(System.Web.HttpContext.Current.Session["__CurrentAddrBookKey__"].ToString());
        // The AbEntryAccess is built from the session's address book master and login string, and
        // is used here only to refresh mandatory flags on the template.
        AbEntryAccess abAccess = SessionManagement.ABMaster(panel.MobilePage).CreateAbEntryAccess(SessionManagement.LoginString(panel.MobilePage));
        // This refresh runs before any field is paired with a control, so every field object added
        // to ControlList below belongs to an entry that has already been refreshed.
        abAccess.RefreshMandatoryFieldProperty(oAb);
        m_StrMgr = strResourceMgr;
        Const();

        // Header is looked up but not added to ControlList, so it has no field pairing.
        Header = (Label)panel.Content.FindControl(HEADER_CTRL_ID);

        // Each input control is found by ID and then appended to ControlList as a two-element
        // object array of {field, control}. Inputs are all added first, followed by their captions
        // further down.
        MrMs = (SelectionList)panel.Content.FindControl(MRMS_CTRL_ID);
        ControlList.Add(new object[] { oAb.MrMs, MrMs});
        FirstName = (TextBox)panel.Content.FindControl(FIRSTNAME_CTRL_ID);
        ControlList.Add(new object[] { oAb.FirstName, FirstName});
        MiddleName = (TextBox)panel.Content.FindControl(MIDDLENAME_CTRL_ID);
        ControlList.Add(new object[] { oAb.MiddleName, MiddleName });
        LastName = (TextBox)panel.Content.FindControl(LASTNAME_CTRL_ID);
        ControlList.Add(new object[] { oAb.LastName, LastName });
        Position = (TextBox)panel.Content.FindControl(POSITION_CTRL_ID);
        ControlList.Add(new object[] { oAb.Position, Position });
        CompanyName = (TextBox)panel.Content.FindControl(COMPANYNAME_CTRL_ID);
        ControlList.Add(new object[] { oAb.CompanyName, CompanyName });
        Department = (TextBox)panel.Content.FindControl(DEPARTMENT_CTRL_ID);
        ControlList.Add(new object[] { oAb.Department, Department });
        Division = (TextBox)panel.Content.FindControl(DIVISION_CTRL_ID);
        ControlList.Add(new object[] { oAb.Division, Division });
        AddressLine1 = (TextBox)panel.Content.FindControl(ADDRESSLINE1_CTRL_ID);
        // Address controls pair with fields of CurrentAddress instead of fields on the entry
        // itself.
        ControlList.Add(new object[] { oAb.CurrentAddress.AddressLine1, AddressLine1});
        AddressLine2 = (TextBox)panel.Content.FindControl(ADDRESSLINE2_CTRL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.AddressLine2, AddressLine2});
        City = (TextBox)panel.Content.FindControl(CITY_CTRL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.City, City});
        StateProvince = (TextBox)panel.Content.FindControl(STATEPROVINCE_CTRL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.StateProvince, StateProvince});
        ZipCode = (TextBox)panel.Content.FindControl(ZIPCODE_CTRL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.ZipCode, ZipCode});
        Country = (SelectionList)panel.Content.FindControl(COUNTRY_CTRL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.Country, Country});
        Website = (TextBox)panel.Content.FindControl(WEBSITE_CTRL_ID);
        // Website has no field object on the template here, so its pair holds the resource string
        // for its caption in place of a field.
        ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), Website});

        Phone1Description = (SelectionList)panel.Content.FindControl(PHONE1DESCRIPTION_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone1Description, Phone1Description});
        Phone1 = (TextBox)panel.Content.FindControl(PHONE1_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone1, Phone1});
        Phone1Extension = (TextBox)panel.Content.FindControl(PHONE1EXTENSION_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone1Extension, Phone1Extension});
        Phone2Description = (SelectionList)panel.Content.FindControl(PHONE2DESCRIPTION_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone2Description, Phone2Description});
        Phone2 = (TextBox)panel.Content.FindControl(PHONE2_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone2, Phone2});
        Phone2Extension = (TextBox)panel.Content.FindControl(PHONE2EXTENSION_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone2Extension, Phone2Extension});
        Phone3Description = (SelectionList)panel.Content.FindControl(PHONE3DESCRIPTION_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone3Description, Phone3Description});
        Phone3 = (TextBox)panel.Content.FindControl(PHONE3_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone3, Phone3});
        Phone3Extension = (TextBox)panel.Content.FindControl(PHONE3EXTENSION_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone3Extension, Phone3Extension});
        Phone4Description = (SelectionList)panel.Content.FindControl(PHONE4DESCRIPTION_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone4Description, Phone4Description});
        Phone4 = (TextBox)panel.Content.FindControl(PHONE4_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone4, Phone4});
        Phone4Extension = (TextBox)panel.Content.FindControl(PHONE4EXTENSION_CTRL_ID);
        ControlList.Add(new object[] { oAb.Phone4Extension, Phone4Extension});
        EmailAddress1Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS1DESCRIPTION_CTRL_ID);
        ControlList.Add(new object[] { oAb.EmailAddress1Description, EmailAddress1Description});
        EmailAddress1 = (TextBox)panel.Content.FindControl(EMAILADDRESS1_CTRL_ID);
        ControlList.Add(new object[] { oAb.EmailAddress1, EmailAddress1});
        EmailAddress2Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS2DESCRIPTION_CTRL_ID);
        ControlList.Add(new object[] { oAb.EmailAddress2Description, EmailAddress2Description});
        EmailAddress2 = (TextBox)panel.Content.FindControl(EMAILADDRESS2_CTRL_ID);
        ControlList.Add(new object[] { oAb.EmailAddress1, EmailAddress2});
        EmailAddress3Description = (SelectionList)panel.Content.FindControl(EMAILADDRESS3DESCRIPTION_CTRL_ID);
        ControlList.Add(new object[] { oAb.EmailAddress3Description, EmailAddress3Description});
        EmailAddress3 = (TextBox)panel.Content.FindControl(EMAILADDRESS3_CTRL_ID);
        ControlList.Add(new object[] { oAb.EmailAddress1, EmailAddress3});
        AccountManager = (SelectionList)panel.Content.FindControl(ACCOUNTMANAGER_CTRL_ID);
        ControlList.Add(new object[] { oAb.AccountManager, AccountManager});
        // Owner and ReadAccess are display Labels, yet they are registered against the same Owner
        // and ReadAccess fields as the key text boxes that follow.
        Owner = (Label)panel.Content.FindControl(OWNER_CTRL_ID);
        ControlList.Add(new object[] { oAb.Owner, Owner});
        ReadAccess = (Label)panel.Content.FindControl(READACCESS_CTRL_ID);
        ControlList.Add(new object[] { oAb.ReadAccess, ReadAccess});
        OwnerKeys = (TextBox)panel.Content.FindControl(OWNERKEYS_CTRL_ID);
        ControlList.Add(new object[] { oAb.Owner, OwnerKeys });
        ReadAccessKeys = (TextBox)panel.Content.FindControl(READACCESSKEYS_CTRL_ID);
        ControlList.Add(new object[] { oAb.ReadAccess, ReadAccessKeys });
        SalesLead = (SelectionList)panel.Content.FindControl(SALESLEAD_CTRL_ID);
        ControlList.Add(new object[] { oAb.LeadStatus, SalesLead });
        LeadStatus = (SelectionList)panel.Content.FindControl(LEADSTATUS_CTRL_ID);
        // LeadStatus is paired with a resource string rather than an entry field, like Website.
        ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_LEAD_STATUS"), LeadStatus });

        // Caption labels are registered with the same field as their input, so each such field
        // appears twice in ControlList: once with its input and once with its caption.
        LabelMrMs = (Label)panel.Content.FindControl(MRMS_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.MrMs, LabelMrMs});
        LabelFirstName = (Label)panel.Content.FindControl(FIRSTNAME_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.FirstName, LabelFirstName});
        LabelMiddleName = (Label)panel.Content.FindControl(MIDDLENAME_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.MiddleName, LabelMiddleName });
        LabelLastName = (Label)panel.Content.FindControl(LASTNAME_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.LastName, LabelLastName });
        LabelPosition = (Label)panel.Content.FindControl(POSITION_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.Position, LabelPosition });
        LabelCompanyName = (Label)panel.Content.FindControl(COMPANYNAME_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.CompanyName, LabelCompanyName });
        LabelDepartment = (Label)panel.Content.FindControl(DEPARTMENT_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.Department, LabelDepartment });
        LabelDivision = (Label)panel.Content.FindControl(DIVISION_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.Division, LabelDivision });
        LabelAddressLine1 = (Label)panel.Content.FindControl(ADDRESSLINE1_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.AddressLine1, LabelAddressLine1});
        LabelAddressLine2 = (Label)panel.Content.FindControl(ADDRESSLINE2_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.AddressLine2, LabelAddressLine2});
        LabelCity = (Label)panel.Content.FindControl(CITY_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.City, LabelCity});
        LabelStateProvince = (Label)panel.Content.FindControl(STATEPROVINCE_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.StateProvince, LabelStateProvince});
        LabelZipCode = (Label)panel.Content.FindControl(ZIPCODE_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.ZipCode, LabelZipCode});
        LabelCountry = (Label)panel.Content.FindControl(COUNTRY_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.CurrentAddress.Country, LabelCountry});
        LabelWebsite = (Label)panel.Content.FindControl(WEBSITE_CTRLLBL_ID);
        ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_WEBSITE"), LabelWebsite});
        LabelAccountManager = (Label)panel.Content.FindControl(ACCOUNTMANAGER_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.AccountManager, LabelAccountManager});
        // The owner and read-access captions are cast to Command. If the control with that ID is a
        // plain Label, the cast throws InvalidCastException.
        LabelOwner = (Command)panel.Content.FindControl(OWNER_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.Owner, LabelOwner});
        LabelReadAccess = (Command)panel.Content.FindControl(READACCESS_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.ReadAccess, LabelReadAccess});
        LabelSalesLead = (Label)panel.Content.FindControl(SALESLEAD_CTRLLBL_ID);
        ControlList.Add(new object[] { oAb.LeadStatus, LabelSalesLead });
        LabelLeadStatus = (Label)panel.Content.FindControl(LEADSTATUS_CTRLLBL_ID);
        ControlList.Add(new object[] { m_StrMgr.GetString(-1, "FLD_ABOOK_LEAD_STATUS"), LabelLeadStatus });
    }
    /// <summary>
    /// Fills the selection lists and rights display for one entry. It relies on the controls found
    /// by the constructor, and it reads rights through entityRightsAccess. When no rights exist
    /// yet, newEntry and currentUser decide where they come from.
    /// </summary>
    public void PrefillLists(MobilePage page, AbEntryAccess abAccess, OptionAccess optionAccess, EntityRightsAccess entityRightsAccess, Individual oAbEntry, User currentUser, bool newEntry)
    {
        // Account Manager
        if (oAbEntry.AccountManager.Modifiable)
        {
            // The account manager list is filled only when that field is modifiable. Otherwise the
            // list keeps whatever items it already has.
            Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref AccountManager, ref optionAccess, oAbEntry.AccountManager, true/*Bold*/, "");
        }

        Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref MrMs, ref optionAccess, oAbEntry.MrMs, true/*Bold*/, "");
        // Country is the only list filled with excludeblank set, so it gets no empty choice,
        // unlike the other lists here.
        Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Country, ref optionAccess, oAbEntry.CurrentAddress.Country, true/*Bold*/, "", true /*excludeblank*/);
        Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone1Description, ref optionAccess, oAbEntry.Phone1Description, true/*Bold*/, "");
        Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone2Description, ref optionAccess, oAbEntry.Phone2Description, true/*Bold*/, "");
        Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone3Description, ref optionAccess, oAbEntry.Phone3Description, true/*Bold*/, "");
        Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref Phone4Description, ref optionAccess, oAbEntry.Phone4Description, true/*Bold*/, "");
        Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref EmailAddress1Description, ref optionAccess, oAbEntry.EmailAddress1Description, true/*Bold*/, "");
        Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref EmailAddress2Description, ref optionAccess, oAbEntry.EmailAddress2Description, true/*Bold*/, "");
        Valraria.Wireless.DetailsOutput.DetailsOutputAssistant.FillTextFieldSelectionList(page, ref EmailAddress3Description, ref optionAccess, oAbEntry.EmailAddress3Description, true/*Bold*/, "");

        // Items are added in a fixed order, No then Yes, so index 0 means No and index 1 means
        // Yes.
        SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_NO"), "0"));
        SalesLead.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_TXT_YES"), "1"));
        // The lead status value is used directly as a list index, so a value of 1 selects "Yes"
        // and 0 selects "No". Because the items are added on each call, calling this twice on the
        // same list would double them.
        SalesLead.SelectedIndex = oAbEntry.LeadStatus.Value;

        // Rights are looked up first under the entry's own key.
        EntityRights objEntityRights = entityRightsAccess.Read(oAbEntry.Key);
        if (objEntityRights == null)
        {
            // A new entry has nothing saved under its key yet, so the rights of the current user's
            // default entry are used instead. An existing entry with no rights falls through to
            // the fallback below.
            if (newEntry)
            {
                //  Get owner from default profile default since it  has not been saved yet
                objEntityRights = entityRightsAccess.Read(DefaultEntry.GetDefaultEntryKey(currentUser.Key));
            }
        }
        // This fallback runs whenever no rights were found: existing entry with none, new entry
        // with no default, or default entry with none. It creates rights whose only full-access
        // member is the user key for id "*".
        if (objEntityRights == null)
        {
            objEntityRights = new EntityRights();
            objEntityRights.AddFullAccessMember(User.GetUserKeyFromId("*"));
        }
        // The member list strings hold keys. They are stored unchanged in the hidden key boxes,
        // and are turned into names only for display.
        string sFullAccessMemberListStr = objEntityRights.GetFullAccessMemberListStr();
        string sReadAccessMemberListStr = objEntityRights.GetReadAccessMemberListStr();
        string sFullAccessListStr = Valraria.Portal.Shared.EntityRightsHelper.GetMemberNameListStr(sFullAccessMemberListStr);
        string sReadAccessListStr = Valraria.Portal.Shared.EntityRightsHelper.GetMemberNameListStr(sReadAccessMemberListStr);
        // An empty name list for full access is shown as the resource text for Public rather than
        // as a blank field.
        if (sFullAccessListStr.Length == 0)
        {
            sFullAccessListStr = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");    // Just set to Public so it makes sense to the user.
        }
        Owner.Text = sFullAccessListStr;
        OwnerKeys.Text = sFullAccessMemberListStr;
        // The read-access row and its caption are shown only when the owner key string does not
        // map back to user id "*". For example, the fallback rights built above hide it, while a
        // named owner shows it.
        ReadAccess.Visible = LabelReadAccess.Visible = (User.GetUserIdFromKey(OwnerKeys.Text) != "*");
        ReadAccess.Text = sReadAccessListStr;
        ReadAccessKeys.Text = sReadAccessMemberListStr;
    }
    /// <summary>
    /// Selects the first item whose Value equals itemValue exactly, comparing strings with case
    /// sensitivity. It stops at that first match, leaves other items' selection as it was, and does
    /// nothing if no item matches or the list is empty.
    /// </summary>
    private void SelectListItem(SelectionList list, String itemValue)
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
