/*
 * Drives one tab of a global-edit dialog that edits the basic fields, security fields, partner,
 * lead and table UDF fields shared by address book entries. On a first load or a window switch,
 * Page_Load does the setup. It creates the data access objects and shows or hides the security
 * controls by edition and user rights. It then calls GuiInitialization to label and bind every
 * control, builds the UDF tree, and on a window switch puts back values saved in the dialog's
 * storage. For each field, GuiInitialization builds an Individual, a Company and a Contact object
 * and combines their mandatory flags, and that flag decides whether the bound list offers an empty
 * item and a remove item. The sub-tab handlers save the dialog's content before switching views.
 * The pickup and lead status handlers write picked values back into the dialog's shared UDF
 * definitions for the later save.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using System.Data;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI.WebControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.Portal;
using Valraria.Portal.Shared;
using Valraria.Web;
using Valraria.Web.ServerApi;
using Valraria.Web.UI;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    public partial class AbGlobalEditBasicInfo : MaxAbGlobalEditContentControl
    {
        /// <summary>
        /// Casts the request's profile to DefaultProfile; any other profile type makes the cast
        /// throw an InvalidCastException.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile) Context.Profile; }
        }

        /// <summary>
        /// Gives the application object as the generated global_asax type; the cast throws if the
        /// running application object is of another type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        
        /// <summary>
        /// Localized text for the remove item, passed to every list binding; it is read in
        /// Page_Load, so it must be set before GuiInitialization or any BindDropDownList call.
        /// </summary>
        private string m_RemoveStr;
        /// <summary>
        /// Taken from the session on every Page_Load; GuiInitialization uses it for the partner
        /// label, the sales lead items and the show hidden caption.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Created anew on each request in Page_Load; it refreshes mandatory flags and looks up
        /// partner entries by key.
        /// </summary>
        private AbEntryAccess m_AbAccess;
        /// <summary>
        /// Handed to every field-based list binding, with the sorted user list it holds copied from
        /// and back to the session.
        /// </summary>
        private OptionAccess m_OptAccess;
        private UdfAccess m_UdfAccess;
        private DetailFieldAccess m_DfAccess;

        /// <summary>
        /// Sets every label, length limit, client handler and list on the basic info view. It reads
        /// field definitions from three blank Individual, Company and Contact objects and works out
        /// whether each field is mandatory for all three entry kinds together. The mandatory flags
        /// are refreshed and the UDF overrides applied before any IsMandatory call, so the binding
        /// below sees the final flags. It needs the access objects and m_RemoveStr set up by
        /// Page_Load first.
        /// </summary>
        private void GuiInitialization()
        {
            bool isMandatory = false;
            string curEntryKey = TabDialog.CurrentEntryKey;
            string COLON = ":";
            string udfKey;

            // These objects are only read for labels, length limits, keys and mandatory flags, and
            // their fields are handed to BindDropDownList; they hold no entry the user is editing.
            Individual ab4Individual = new Individual();
            Company ab4Company    = new Company();
            Contact ab4Contact    = new Contact();

            //The mandatory properties of basic fields are added into the Ab objects as "Tag" 
            //Need to call the following methods to refresh the field value
            //+
            m_AbAccess.RefreshMandatoryFieldProperty(ab4Individual);
            m_AbAccess.RefreshMandatoryFieldProperty(ab4Company);
            m_AbAccess.RefreshMandatoryFieldProperty(ab4Contact);
            //-
            
            //Get the field labels of all Basic Fields from the database 
            //+                   
            ab4Company.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
            // ToString throws a NullReferenceException if the session has no current address book
            // key, so the dialog needs that session value before this point.
            ab4Individual.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
            ab4Contact.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
            //-

            //Get all the UDF definition for each address
            //+
            UdfDefinitionList udfLstComp = m_UdfAccess.ReadUdfDefinitionList(ab4Company.Key);
            m_DfAccess.ReadUdfDefinitionList(ab4Company.Key);
            UdfDefinitionList udfLstIndv = m_UdfAccess.ReadUdfDefinitionList(ab4Individual.Key);
            m_DfAccess.ReadUdfDefinitionList(ab4Individual.Key);
            UdfDefinitionList udfLstCont = m_UdfAccess.ReadUdfDefinitionList(ab4Contact.Key);
            m_DfAccess.ReadUdfDefinitionList(ab4Contact.Key);

            // Stays at 255 when the company UDF list has no web site definition.
            int maxLength4WebsiteUdf = 255;

            foreach (UdfDefinition udfDef in udfLstComp)
            {
                if (udfDef.TypeId == UdfManager.UDFID_WEB_SITE || udfDef.TypeId == UdfManager.UDFID_EMAIL_ADDRESS2 || udfDef.TypeId == UdfManager.UDFID_EMAIL_ADDRESS3) // the WebSite, Email 2 and Email 3
                {
                    // Only the company list sets the web site length; for example, a company web
                    // site UDF with MaximumCharacters 100 gives mcbWebsite a MaxLength of 100
                    // further down, whatever the individual and contact lists say.
                    if (udfDef.TypeId == UdfManager.UDFID_WEB_SITE) maxLength4WebsiteUdf = udfDef.MaximumCharacters;
                    // Copies the UDF's mandatory setting onto the matching basic field of the
                    // company object, so the IsMandatory calls below read it through the field's
                    // Mandatory flag.
                    ab4Company.SetBasicFieldMandatoryProperty(udfDef);
                }
            }

            foreach (UdfDefinition udfDef in udfLstIndv)
            {
                if (udfDef.TypeId == UdfManager.UDFID_WEB_SITE || udfDef.TypeId == UdfManager.UDFID_EMAIL_ADDRESS2 || udfDef.TypeId == UdfManager.UDFID_EMAIL_ADDRESS3) // the WebSite, Email 2 and Email 3
                {
                    ab4Individual.SetBasicFieldMandatoryProperty(udfDef);
                }
            }

            foreach (UdfDefinition udfDef in udfLstCont)
            {
                if (udfDef.TypeId == UdfManager.UDFID_WEB_SITE || udfDef.TypeId == UdfManager.UDFID_EMAIL_ADDRESS2 || udfDef.TypeId == UdfManager.UDFID_EMAIL_ADDRESS3) // the WebSite, Email 2 and Email 3
                {
                    ab4Contact.SetBasicFieldMandatoryProperty(udfDef);
                }
            }
            //-

            //----------------Name & Address----------------------
            //
            //+ MrMs field
            this.lblMrMs.Text = ab4Individual.MrMs.FieldLabel + COLON;
            // The company argument is null, so the title is judged only by the individual and
            // contact definitions; IsMandatory skips null arguments.
            isMandatory = IsMandatory(null, ab4Individual.MrMs, ab4Contact.MrMs);
            // A mandatory field gets neither an empty item nor a remove item, so a value must be
            // chosen; an optional one gets both, so the user can leave it alone or clear it.
            BindDropDownList(this.mcbMrMs, ab4Individual.MrMs, isMandatory, !isMandatory, !isMandatory);
            //- MrMs


            //+ First Name field
            this.lblFirstName.Text = ab4Individual.FirstName.FieldLabel + COLON;
            isMandatory = IsMandatory(null, ab4Individual.FirstName, ab4Contact.FirstName);
            BindDropDownList(this.mcbFirstName, ab4Individual.FirstName, isMandatory, !isMandatory, !isMandatory);
            //- First Name

            //+ Middle Name field
            this.lblMiddleName.Text = ab4Individual.MiddleName.FieldLabel + COLON;
            isMandatory = IsMandatory(null, ab4Individual.MiddleName, ab4Contact.MiddleName);
            BindDropDownList(this.mcbMiddleName, ab4Individual.MiddleName, isMandatory, !isMandatory, !isMandatory);
            //- Middle Name

            //+ Last Name field
            this.lblLastName.Text = ab4Individual.LastName.FieldLabel + COLON;
            // Last Name is a plain text box with only a length limit; it gets no mandatory check
            // and no list binding.
            this.txtLastName.MaxLength = ab4Individual.LastName.MaximumCharacters;
            //- Last Name

            //+ Position field
            this.lblPosition.Text = ab4Individual.Position.FieldLabel + COLON;
            isMandatory = IsMandatory(null, ab4Individual.Position, ab4Contact.Position);
            BindDropDownList(this.mcbPosition, ab4Individual.Position, isMandatory, !isMandatory, !isMandatory);
            //- Position

            //+ Special field
            this.lblSalutation.Text = ab4Individual.Salutation.FieldLabel + COLON;                        
            isMandatory = IsMandatory(null, ab4Individual.Salutation, ab4Contact.Salutation);
            BindDropDownList(this.mcbSalutation, ab4Individual.Salutation, isMandatory, !isMandatory, !isMandatory);
            //- Special field

            //+ Company field
            this.lblCompany.Text = ab4Individual.CompanyName.FieldLabel + COLON;                       
            // The contact argument is null here, so only the company and individual definitions
            // decide whether Company is mandatory.
            isMandatory = IsMandatory(ab4Company.CompanyName, ab4Individual.CompanyName, null);
            BindDropDownList(this.mcbCompany, ab4Individual.CompanyName, isMandatory, !isMandatory, !isMandatory);
            //- Company field
            
            //+ Department field
            this.lblDept.Text = ab4Individual.Department.FieldLabel + COLON;                        
            isMandatory = IsMandatory(ab4Company.Department, ab4Individual.Department, ab4Contact.Department);
            BindDropDownList(this.mcbDept, ab4Individual.Department, isMandatory, !isMandatory, !isMandatory);
            //- Department field

            //+ Division field
            this.lblDivision.Text = ab4Individual.Division.FieldLabel + COLON;                        
            isMandatory = IsMandatory(ab4Company.Division, ab4Individual.Division, ab4Contact.Division);
            BindDropDownList(this.mcbDiv, ab4Individual.Division, isMandatory, !isMandatory, !isMandatory);
            //- Division field

            //+ Address1 field
            this.lblAddr1.Text = ab4Individual.CurrentAddress.AddressLine1.FieldLabel + COLON;
            // Address fields, like Company, are judged from the company and individual definitions
            // only.
            isMandatory = IsMandatory(ab4Company.CurrentAddress.AddressLine1, ab4Individual.CurrentAddress.AddressLine1, null);
            BindDropDownList(this.mcbAddr1, ab4Individual.CurrentAddress.AddressLine1, isMandatory, !isMandatory, !isMandatory);
            //- Address1

            //+ Address2 field
            this.lblAddr2.Text = ab4Individual.CurrentAddress.AddressLine2.FieldLabel + COLON;
            isMandatory = IsMandatory(ab4Company.CurrentAddress.AddressLine2, ab4Individual.CurrentAddress.AddressLine2, null);
            BindDropDownList(this.mcbAddr2, ab4Individual.CurrentAddress.AddressLine2, isMandatory, !isMandatory, !isMandatory);
            //- Address2

            //+ City Field
            this.lblCity.Text = ab4Individual.CurrentAddress.City.FieldLabel + COLON;
            isMandatory = IsMandatory(ab4Company.CurrentAddress.City, ab4Individual.CurrentAddress.City, null);
            BindDropDownList(this.mcbCity, ab4Individual.CurrentAddress.City, isMandatory, !isMandatory, !isMandatory);
            //- City Field

            //+ State/Province Field
            this.lblState.Text = ab4Individual.CurrentAddress.StateProvince.FieldLabel + COLON;
            isMandatory = IsMandatory(ab4Company.CurrentAddress.StateProvince, ab4Individual.CurrentAddress.StateProvince, null);
            BindDropDownList(this.mcbState, ab4Individual.CurrentAddress.StateProvince, isMandatory, !isMandatory, !isMandatory);
            //- State/Province Field

            //+ ZIP Code field
            this.lblZip.Text = ab4Individual.CurrentAddress.ZipCode.FieldLabel + COLON;
            isMandatory = IsMandatory(ab4Company.CurrentAddress.ZipCode, ab4Individual.CurrentAddress.ZipCode, null);
            BindDropDownList(this.mcbZip, ab4Individual.CurrentAddress.ZipCode, isMandatory, !isMandatory, !isMandatory);
            //- ZIP Code field

            //+ Country field
            this.lblCountry.Text = ab4Individual.CurrentAddress.Country.FieldLabel + COLON;
            isMandatory = IsMandatory(ab4Company.CurrentAddress.Country, ab4Individual.CurrentAddress.Country, null);
            BindDropDownList(this.mcbCountry, ab4Individual.CurrentAddress.Country, isMandatory, !isMandatory, !isMandatory);
            //- Country field
            //----------------Name & Address----------------------
            //->


            //----------------Other Info----------------------
            //+ Phone 1            
            isMandatory = IsMandatory(ab4Company.Phone1Description, ab4Individual.Phone1Description, ab4Contact.Phone1Description);
            BindDropDownList(this.mcbPhoneName_1, ab4Individual.Phone1Description, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(ab4Company.Phone1, ab4Individual.Phone1, ab4Contact.Phone1);
            BindDropDownList(this.mcbPhoneNo_1, ab4Individual.Phone1, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(ab4Company.Phone1Extension, ab4Individual.Phone1Extension, ab4Contact.Phone1Extension);
            BindDropDownList(this.mcbPhoneExt_1, ab4Individual.Phone1Extension, isMandatory, !isMandatory, !isMandatory);
            //- Phone 1

            //+ Phone 2
            isMandatory = IsMandatory(ab4Company.Phone2Description, ab4Individual.Phone2Description, ab4Contact.Phone2Description);
            BindDropDownList(this.mcbPhoneName_2, ab4Individual.Phone2Description, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(ab4Company.Phone2, ab4Individual.Phone2, ab4Contact.Phone2);
            BindDropDownList(this.mcbPhoneNo_2, ab4Individual.Phone2, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(ab4Company.Phone2Extension, ab4Individual.Phone2Extension, ab4Contact.Phone2Extension);
            BindDropDownList(this.mcbPhoneExt_2, ab4Individual.Phone2Extension, isMandatory, !isMandatory, !isMandatory);
            //- Phone 2

            //+ Phone 3
            isMandatory = IsMandatory(ab4Company.Phone3Description, ab4Individual.Phone3Description, ab4Contact.Phone3Description);
            BindDropDownList(this.mcbPhoneName_3, ab4Individual.Phone3Description, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(ab4Company.Phone3, ab4Individual.Phone3, ab4Contact.Phone3);
            BindDropDownList(this.mcbPhoneNo_3, ab4Individual.Phone3, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(ab4Company.Phone3Extension, ab4Individual.Phone3Extension, ab4Contact.Phone3Extension);
            BindDropDownList(this.mcbPhoneExt_3, ab4Individual.Phone3Extension, isMandatory, !isMandatory, !isMandatory);
            //- Phone 3

            //+ Phone 4
            isMandatory = IsMandatory(ab4Company.Phone4Description, ab4Individual.Phone4Description, ab4Contact.Phone4Description);
            BindDropDownList(this.mcbPhoneName_4, ab4Individual.Phone4Description, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(ab4Company.Phone4, ab4Individual.Phone4, ab4Contact.Phone4);
            BindDropDownList(this.mcbPhoneNo_4, ab4Individual.Phone4, isMandatory, !isMandatory, !isMandatory);

            isMandatory = IsMandatory(ab4Company.Phone4Extension, ab4Individual.Phone4Extension, ab4Contact.Phone4Extension);
            BindDropDownList(this.mcbPhoneExt_4, ab4Individual.Phone4Extension, isMandatory, !isMandatory, !isMandatory);
            //- Phone 4

            //+ Email and WebSite.

            //+ Email 1            
            isMandatory = IsMandatory(ab4Company.EmailAddress1, ab4Individual.EmailAddress1, ab4Contact.EmailAddress1);
            // bool.ToString gives "True" or "False", and that text is what the hidden field
            // carries back with the page.
            hdfEmail1MandatoryFlag.Value = isMandatory.ToString();
            // No field is passed, so the list gets only what the helper adds for the mandatory,
            // empty and remove flags.
            BindDropDownList(this.mcbEmail_1, null, isMandatory, !isMandatory, !isMandatory);
            this.mcbEmail_1.MaxLength = ab4Company.EmailAddress1.MaximumCharacters;
            
            isMandatory = IsMandatory(ab4Company.EmailAddress1Description, ab4Individual.EmailAddress1Description, ab4Contact.EmailAddress1Description);
            BindDropDownList(this.mcbEmailName_1, ab4Individual.EmailAddress1Description, isMandatory, !isMandatory, !isMandatory);
            //- Email 1

            //+ Email 2
            isMandatory = IsMandatory(udfLstComp, udfLstIndv, udfLstCont, UdfManager.UDFID_EMAIL_ADDRESS2);
            hdfEmail2MandatoryFlag.Value = isMandatory.ToString();
            BindDropDownList(this.mcbEmail_2, null, isMandatory, !isMandatory, !isMandatory);
            this.mcbEmail_2.MaxLength = ab4Company.EmailAddress1.MaximumCharacters;
            
            isMandatory = IsMandatory(ab4Company.EmailAddress2Description, ab4Individual.EmailAddress2Description, ab4Contact.EmailAddress2Description);
            BindDropDownList(this.mcbEmailName_2, ab4Individual.EmailAddress2Description, isMandatory, !isMandatory, !isMandatory);
            //- Email 2

            //+ Email 3
            isMandatory = IsMandatory(udfLstComp, udfLstIndv, udfLstCont, UdfManager.UDFID_EMAIL_ADDRESS3);
            hdfEmail3MandatoryFlag.Value = isMandatory.ToString();
            BindDropDownList(this.mcbEmail_3, null, isMandatory, !isMandatory, !isMandatory);
            this.mcbEmail_3.MaxLength = ab4Company.EmailAddress1.MaximumCharacters;
            
            isMandatory = IsMandatory(ab4Company.EmailAddress3Description, ab4Individual.EmailAddress3Description, ab4Contact.EmailAddress3Description);
            BindDropDownList(this.mcbEmailName_3, ab4Individual.EmailAddress3Description, isMandatory, !isMandatory, !isMandatory);
            //- Email 3

            this.lblWeb.Text = UdfManager.GetMyUdfByID(TabDialog.RegularUDFs, UdfManager.UDFID_WEB_SITE).Name;            
            isMandatory = IsMandatory(udfLstComp, udfLstIndv, udfLstCont, UdfManager.UDFID_WEB_SITE);
            hdfWebsiteMandatoryFlag.Value = isMandatory.ToString();
            BindDropDownList(this.mcbWebsite, null, isMandatory, !isMandatory, !isMandatory);
            this.mcbWebsite.MaxLength = maxLength4WebsiteUdf;
            //- WebSite
            //+ DoNot Contact UDF
            this.lblDoNot.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).Name;
            // The key is URL-encoded before it goes into the quoted script argument; because the
            // onclick returns the function's result, a false result stops the button's postback.
            udfKey = Server.UrlEncode(UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).definition.Key);
            btnPickupDoNot.Attributes.Add("onclick", string.Format("return OpenTableUDFValueDlg('{0}', '{1}', 'edit', '{2}');", curEntryKey, udfKey, this.txtDoNot.ClientID));
            //- DoNot Contact UDF

            //+ Category UDF
            this.lblCategory.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).Name;
            udfKey = Server.UrlEncode(UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).definition.Key);
            btnPickupCategory.Attributes.Add("onclick", string.Format("return OpenTableUDFValueDlg('{0}', '{1}', 'edit', '{2}');", curEntryKey, udfKey, this.txtCategory.ClientID));
            //- Category UDF            
            //----------------Other Info----------------------
            //->


            //---------------- Details Panel ----------------------
            //
            //+ Territory
            if (Editions.isTerritoryManagementAvailable(Session))
            {
                panTerritory.Visible = true;

                this.lblTerritory.Text = ab4Individual.Territory.FieldLabel + COLON;
                isMandatory = IsMandatory(ab4Company.Territory, ab4Individual.Territory, null);
                BindDropDownList(this.ddlTerritory, ab4Individual.Territory, isMandatory, !isMandatory, !isMandatory);
                this.lblStatus.Text = ab4Individual.TerritoryStatus.FieldLabel + COLON;
            }
            else
            {
                panTerritory.Visible = false;
            }
            //- Territory

            //+ Account Manager
            lblAccountMgr.Text = ab4Individual.AccountManager.FieldLabel + COLON;
            isMandatory = IsMandatory(ab4Company.AccountManager, ab4Individual.AccountManager, null);
            // Account manager always gets an empty item, even when mandatory; only the remove item
            // follows the flag.
            BindDropDownList(ddlAccountMgr, ab4Individual.AccountManager, isMandatory, true, !isMandatory);
            //- Account Manager

            //+ Secuirty Read(Modify) access.
            lblReadAccess.Text = ab4Individual.ReadAccess.FieldLabel + COLON;
            // Both security lists are bound as mandatory, so neither gets a remove item, though
            // each still gets an empty item.
            isMandatory = true;// Read Access field is always mandatory.
            BindDropDownList(ddlReadAccess, ab4Individual.ReadAccess, isMandatory, true, !isMandatory);
            // Both security lists get the same onchange call with both client IDs, so a change in
            // either one hands the pair to SetSecurityFlag.
            ddlReadAccess.Attributes.Add("onchange", string.Format("SetSecurityFlag(\"{0}\", \"{1}\")", ddlFullAccess.ClientID, ddlReadAccess.ClientID));
            //- Secuirty Read(Modify) access.

            //+ Secuirty Full access.
            lblFullAccess.Text = ab4Individual.Owner.FieldLabel + COLON;
            isMandatory = true; // Full Access field is always mandatory.
            BindDropDownList(ddlFullAccess, ab4Individual.Owner, isMandatory, true, !isMandatory);
            ddlFullAccess.Attributes.Add("onchange", string.Format("SetSecurityFlag(\"{0}\", \"{1}\")", ddlFullAccess.ClientID, ddlReadAccess.ClientID));
            //- Secuirty Full access.

            //+ Partner
            lblPartner.Text = m_StrResMgr.GetString(-1, "GEN_TXT_PARTNER") + COLON;
            // Partner counts as mandatory only when all three entry kinds require it, the same
            // all-must-agree rule as the field overload of IsMandatory.
            isMandatory = ab4Company.IsPartnerFieldMandatory
                && ab4Individual.IsPartnerFieldMandatory 
                && ab4Contact.IsPartnerFieldMandatory;
            // No field is bound; the partner chosen in the picker is added as an item by
            // btnPickupItem_Click or by the restore method.
            BindDropDownList(ddlPartner, null, isMandatory, true, !isMandatory);
            btnPickupPartner.Attributes.Add("onclick", string.Format("return OpenContactIndividualPickerDlg('{0}', '{1}');", curEntryKey, SelectedPartnerKey.ClientID));
            //- Partner

            //+ Sales Lead            
            lblSalesLead.Text = ab4Individual.LeadStatus.FieldLabel + COLON;
            // Fixed items: an empty item with value "", then No with value "0" and Yes with value
            // "1".
            ddlSalesLead.Items.AddRange(new ListItem[]{
                new ListItem("", ""),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_AB_BASIC_INFO_NO"), "0"),
                new ListItem(m_StrResMgr.GetString(-1, "GEN_AB_BASIC_INFO_YES"), "1")
            });
            //- Sales Lead

            //+ Lead Status
            lblLeadStatus.Text = UdfManager.GetMyUdfByID(TabDialog.RegularUDFs, 57998).Name + COLON;
            // Lead status is bound from the regular UDF with ID 57998, never as mandatory and
            // always with empty and remove items; RestoreLeadStatusValue relies on that item
            // order.
            BindDropDownList(this.ddlLeadStatus, 57998, false, true, true);
            //- Lead Status

            //+ MaxEx Code
            var udf = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, UdfManager.UDFID_MAX_EXCHANGE);
            // GetMyUdfByID still returns an object when the UDF is absent, so the check is on its
            // definition rather than on the result.
            if (udf.definition == null)
            {
                // it will be null when the MaxEx UDF with the specified ID does not exists.
                panMxEx.Visible = false;
            }
            else
            {
                lblMxEx.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, UdfManager.UDFID_MAX_EXCHANGE).Name + COLON;
                udfKey = Server.UrlEncode(UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, UdfManager.UDFID_MAX_EXCHANGE).definition.Key);
                btnPickupMxEx.Attributes.Add("onclick", string.Format("return OpenTableUDFValueDlg('{0}', '{1}', 'edit', '{2}');", curEntryKey, udfKey, this.txtMxEx.ClientID));
            }
            //- MaxEx            
            //---------------- Details Panel ----------------------
            //->

            //+ Show Hiddan Fields check box
            chkShowHidden.Text = m_StrResMgr.GetString(-1, "GEN_SHOW_HIDDEN_FLD");
            //-
        }

        #region Add Control Events Handlers 
        /// <summary>
        /// Runs on every request. The access objects, the string manager and the remove text are
        /// rebuilt each time, because later handlers in the same request use them. The controls
        /// themselves are initialized only on a first load or a window switch, so ordinary
        /// postbacks keep their values from view state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //+ Disable caching for IE.
            //- All contents especially Tab buttons must be refreshed on each post back.
            Page.Response.Cache.SetCacheability(HttpCacheability.NoCache);

            // XSS injection: use hidden fields to store input text value, aviod shellecting them
            //           , and then added to the header of the response
            Response.Write(SessionVars.ClientIDDeclaration(txtFullAccess));
            Response.Write(SessionVars.ClientIDDeclaration(txtReadAccess));
            Response.Write(SessionVars.ClientIDDeclaration(hidFullAccess));
            Response.Write(SessionVars.ClientIDDeclaration(hidReadAccess));
            Response.Write(SessionVars.ClientIDDeclaration(hidFullAccessStr));
            Response.Write(SessionVars.ClientIDDeclaration(hidReadAccessStr));

            // Each access object is made from the dialog master with the same login string and is
            // stored in a field for the other methods of this request.
            this.m_AbAccess = TabDialog.Master.CreateAbEntryAccess(TabDialog.LoginString);
            this.m_OptAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
            // The sorted user list makes a round trip through the session: whatever was cached
            // (null on the first request) is handed in, and the list the access object holds
            // afterwards is stored back for the next request.
            m_OptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            Session["__optionAccessUserCache"] = m_OptAccess.GetSortedUserList();
            this.m_UdfAccess = TabDialog.Master.CreateUdfAccess(TabDialog.LoginString);
            this.m_DfAccess = TabDialog.Master.CreateDetailFieldAccess(TabDialog.LoginString);
            // If the session has no StringResourceManager, the cast gives null and the GetString
            // call on the next line throws.
            this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            this.m_RemoveStr = this.m_StrResMgr.GetString(-1, "GEN_GLOBAL_REMOVE");

            // The advanced security edition swaps the two security drop-downs for text boxes with
            // picker buttons; otherwise the drop-downs are shown and the text boxes hidden.
            if (Editions.IsAdvancedSecurityAvailable())
            {
                this.ddlFullAccess.Visible = this.ddlReadAccess.Visible = false;
                this.txtFullAccess.Visible = this.btnFullAccess.Visible = this.txtReadAccess.Visible = this.btnReadAccess.Visible = true;
            }
            else
            {
                this.ddlFullAccess.Visible = this.ddlReadAccess.Visible = true;
                this.txtFullAccess.Visible = this.btnFullAccess.Visible = this.txtReadAccess.Visible = this.btnReadAccess.Visible = false;
            }

            Images.SetPortalFolderName(this);

            // Setup runs only on a first load or a window switch; a plain postback reuses view
            // state and only the event handlers run.
            if (!IsPostBack || TabDialog.IsWindowSwitch)
            {
                //Rights validation.
                User currentUser = (User) Session["loggedInUser"];
                // A user without the entry modify right loses the basic info sub-tab and is moved
                // to the UDF view, which also saves the dialog content first.
                if (!currentUser.Rights.AbEntryModify.Value)
                {
                    this.btnSubTabBI.Visible = false;                    
                    btnSubTabUDFs_Click(null, EventArgs.Empty);
                }

                if (!currentUser.Rights.UdfDelete.Value &&
                    !currentUser.Rights.UdfInsert.Value &&
                    !currentUser.Rights.UdfModify.Value)
                {
                    btnSubTabUDFs.Visible = false;
                }

                // This runs after the edition check, so for users without the private entries
                // right it hides the security buttons even when advanced security showed them.
                if (!currentUser.Rights.AllowPrivateEntries.Value)
                {
                    btnFullAccess.Enabled = false;
                    btnReadAccess.Enabled = false;
                    btnFullAccess.Visible = false;
                    btnReadAccess.Visible = false;
                }

                // Binding runs before the restore calls below, so the restored values can select
                // items that already exist in the lists.
                this.GuiInitialization();
                GlobalEditHelper tools = new GlobalEditHelper(Server, Page);
                // tools.DisplayUdf() will process Tag.Visibility != UdfVisibility.Hidden
                // tools.DisplayUdf() generates code to support UdfVisibility.HidePicklistOnDropDownView
                tools.DisplayUdf(this.tvwUdfs, this.TabDialog.RegularUDFs, this.chkShowHidden.Checked, this.TabDialog.CurrentEntryKey);
                
                if (this.TabDialog.IsWindowSwitch)
                {
                    this.RestoreTabViewState_BI();
                    this.RestoreTabViewState_UDF();
                }
            }
        }
        #endregion
       
        #region Restore Tab View State
        /// <summary>
        /// Puts back the values the user had entered before a window switch or a partner pick,
        /// mostly through base.RestoreCtrlValue, which is keyed by control. The hidden security
        /// fields are restored before their text is copied into the visible text boxes. Table UDF
        /// text boxes are refilled from the dialog's shared system UDFs rather than from stored
        /// control values.
        /// </summary>
        protected void RestoreTabViewState_BI()
        {
            // basic info part
            base.RestoreCtrlValue(this.mcbMrMs);
            base.RestoreCtrlValue(this.mcbFirstName);
            base.RestoreCtrlValue(this.mcbMiddleName);
            base.RestoreCtrlValue(this.txtLastName);
            base.RestoreCtrlValue(this.mcbPosition);
            base.RestoreCtrlValue(this.mcbSalutation);
            base.RestoreCtrlValue(this.mcbCompany);
            base.RestoreCtrlValue(this.mcbDept);
            base.RestoreCtrlValue(this.mcbDiv);
            base.RestoreCtrlValue(this.mcbAddr1);
            base.RestoreCtrlValue(this.mcbAddr2);
            base.RestoreCtrlValue(this.mcbCity);
            base.RestoreCtrlValue(this.mcbState);
            base.RestoreCtrlValue(this.mcbZip);
            base.RestoreCtrlValue(this.mcbCountry);

            base.RestoreCtrlValue(this.mcbPhoneName_1);
            base.RestoreCtrlValue(this.mcbPhoneNo_1);
            base.RestoreCtrlValue(this.mcbPhoneExt_1);
            base.RestoreCtrlValue(this.mcbPhoneName_2);
            base.RestoreCtrlValue(this.mcbPhoneNo_2);
            base.RestoreCtrlValue(this.mcbPhoneExt_2);
            base.RestoreCtrlValue(this.mcbPhoneName_3);
            base.RestoreCtrlValue(this.mcbPhoneNo_3);
            base.RestoreCtrlValue(this.mcbPhoneExt_3);
            base.RestoreCtrlValue(this.mcbPhoneName_4);
            base.RestoreCtrlValue(this.mcbPhoneNo_4);
            base.RestoreCtrlValue(this.mcbPhoneExt_4);

            base.RestoreCtrlValue(this.mcbEmailName_1);
            base.RestoreCtrlValue(this.mcbEmail_1);
            base.RestoreCtrlValue(this.mcbEmailName_2);
            base.RestoreCtrlValue(this.mcbEmail_2);
            base.RestoreCtrlValue(this.mcbEmailName_3);
            base.RestoreCtrlValue(this.mcbEmail_3);
            base.RestoreCtrlValue(this.mcbWebsite);


            // Need to set the text box manully because the status of the new refreshed Tab may just be
            // as Postback but not BackForward, so the RstoreCtrl will not invoked so that
            // the TextBox control is empty while the Hind Field($hidFullAccessStr) has its value
            base.RestoreCtrlValue(this.hidFullAccessStr);
            base.RestoreCtrlValue(this.hidReadAccessStr);
            base.RestoreCtrlValue(this.hidFullAccess);
            base.RestoreCtrlValue(this.hidReadAccess);
            // Copies the restored hidden values into the visible security text boxes; swapping
            // this step with the restore calls above would show stale text.
            this.txtFullAccess.Text = this.hidFullAccess.Value;
            this.txtReadAccess.Text = this.hidReadAccess.Value;
                                    
            // These text boxes show the display value of the current system UDF definitions, so a
            // pick made earlier in the dialog shows up even though it was never stored as control
            // state.
            txtDoNot.Text   = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).DisplayValue;
            txtCategory.Text= UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).DisplayValue;
            txtMxEx.Text    = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, UdfManager.UDFID_MAX_EXCHANGE).DisplayValue;

            // restore the hidden controls for Parter and Territory

            if (this.TabDialog.MainContentDataStorage[base.CtrlKey(this.ddlPartner)] != null)
            {
                string partnerKey = this.TabDialog.MainContentDataStorage[base.CtrlKey(this.ddlPartner)].ToString();
                if (string.Compare(partnerKey, "___RemoveItem___", true) != 0
                    && !String.IsNullOrEmpty(partnerKey.Trim()))
                {
                    // Looks up the entry by key through m_AbAccess to get the display name for the
                    // new list item.
                    string partnerName = MaxData.getEntryName(MaxData.getEntryByKey(this.m_AbAccess, partnerKey));
                    this.ddlPartner.Items.Add(new ListItem(partnerName, partnerKey));
                }
                base.RestoreCtrlValue(this.ddlPartner);
            }
            base.RestoreCtrlValue(this.ddlTerritory);

            base.RestoreCtrlValue(this.ddlTerritoryStatus);
            base.RestoreCtrlValue(this.ddlAccountMgr);
            base.RestoreCtrlValue(this.ddlFullAccess);
            base.RestoreCtrlValue(this.ddlReadAccess);
            base.RestoreCtrlValue(this.ddlSalesLead);
            this.RestoreLeadStatusValue();
        }

        /// <summary>
        /// Selects the lead status item that matches the value held by the UDF with ID 57998. No
        /// field selects index 0, and a remove marker field selects index 1; these are taken as the
        /// empty and remove items bound in GuiInitialization. Otherwise the first option of the
        /// table value is compared with items from index 1 on, and if none matches the selection is
        /// left as it was.
        /// </summary>
        private void RestoreLeadStatusValue()
        {
            UdfDefinition udfDef = UdfManager.GetMyUdfByID(TabDialog.RegularUDFs, 57998).definition;
            if (udfDef.Field == null)
            {
                ddlLeadStatus.SelectedIndex = 0;
            }
            else if (MxRemove.IsMxRemoveField(udfDef.Field))
            {
                ddlLeadStatus.SelectedIndex = 1;
            }
            else
            {
                for (int i = 1; i < ddlLeadStatus.Items.Count; i++)
                {
                    if (ddlLeadStatus.Items[i].Value == ((MxTable)udfDef.Field).Items[0].FieldValue)
                    {
                        ddlLeadStatus.SelectedIndex = i;
                        return;
                    }
                }                
            }
        }
        
        protected void RestoreTabViewState_UDF()
        { }
        #endregion

        /// <summary>
        /// Adds nothing to the base save; all saving is done by MaxAbGlobalEditContentControl.
        /// </summary>
        public override bool SaveData()
        {
            return base.SaveData();
        }

        #region SubTab Button Click Event Handelrs

        /// <summary>
        /// The dialog content is saved before the view switches, so nothing entered on the UDF view
        /// is lost. The lead status, the table UDF text boxes and the security text boxes are then
        /// refilled, because they are set from the shared UDF definitions and hidden fields, not
        /// from stored control values.
        /// </summary>
        protected void btnSubTabBI_Click(object sender, EventArgs e)
        {
            this.TabDialog.SaveContentData();
            this.mtvInfo.SetActiveView(vueBasicInfo);
            this.btnSubTabBI.CssClass = "subTabSelected";
            this.btnSubTabUDFs.CssClass = "subTab";
            this.RestoreLeadStatusValue();
            this.txtDoNot.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031).DisplayValue;
            txtCategory.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030).DisplayValue;
            this.txtMxEx.Text = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, UdfManager.UDFID_MAX_EXCHANGE).DisplayValue;
            this.txtFullAccess.Text = hidFullAccess.Value;
            this.txtReadAccess.Text = hidReadAccess.Value;
        }

        /// <summary>
        /// Saves the dialog content, marks this sub-tab as selected and rebuilds the UDF tree with
        /// the current show hidden setting; Page_Load also calls it directly with a null sender.
        /// </summary>
        protected void btnSubTabUDFs_Click(object sender, EventArgs e)
        {
            this.TabDialog.SaveContentData();

            btnSubTabBI.CssClass = "subTab";
            btnSubTabUDFs.CssClass = "subTabSelected";
            mtvInfo.SetActiveView(vueUdf);
            GlobalEditHelper tools = new GlobalEditHelper(Server, Page);
            tools.DisplayUdf(this.tvwUdfs, this.TabDialog.RegularUDFs, this.chkShowHidden.Checked, this.TabDialog.CurrentEntryKey);
        }

        #endregion

        #region Check Box Event Handlers
        /// <summary>
        /// Rebuilds the UDF tree so that hidden UDFs are shown or left out to match the check box.
        /// </summary>
        protected void chkShowHidden_CheckedChanged(object sender, EventArgs e)
        {
            GlobalEditHelper tools = new GlobalEditHelper(Server, Page);
            tools.DisplayUdf(this.tvwUdfs, this.TabDialog.RegularUDFs, this.chkShowHidden.Checked, this.TabDialog.CurrentEntryKey);
        }
        #endregion

        #region Tools

        /// <summary>
        /// True unless some non-null field is not mandatory, so every field given must be mandatory
        /// and a null field means that entry kind is not considered. For example, company null,
        /// individual mandatory and contact not mandatory gives false; all three null gives true.
        /// </summary>
        private bool IsMandatory(MxField fld4Company, MxField fld4Individual, MxField fld4Contact)
        {
            if ((fld4Company != null && !fld4Company.Mandatory)
                || (fld4Individual != null && !fld4Individual.Mandatory)
                || (fld4Contact != null && !fld4Contact.Mandatory))
                return false;
            return true;
        }

        /// <summary>
        /// Looks up udfId in the company list, then in the individual and contact lists, taking the
        /// first matching definition's Mandatory flag. The search stops at the first definition
        /// found that is not mandatory, so the result is true only when at least one list holds the
        /// ID and every list that holds it marks it mandatory. For example, company mandatory,
        /// individual missing and contact not mandatory gives false; an ID found in none of the
        /// lists also gives false.
        /// </summary>
        private bool IsMandatory(UdfDefinitionList lst4Company, UdfDefinitionList lst4Individual, UdfDefinitionList lst4Contact, int udfId)
        {
            bool result = false;
            bool isUdfIdFound = false;
            foreach (UdfDefinition udfDefinition in lst4Company)
            {
                if (udfDefinition.TypeId == udfId)
                {
                    result = udfDefinition.Mandatory;
                    isUdfIdFound = true;
                    break;
                }
            }
            if (!isUdfIdFound || result)
                foreach (UdfDefinition udfDefinition in lst4Individual)
                {
                    if (udfDefinition.TypeId == udfId)
                    {
                        result = udfDefinition.Mandatory;
                        isUdfIdFound = true;
                        break;
                    }
                }
            if (!isUdfIdFound || result)
                foreach (UdfDefinition udfDefinition in lst4Contact)
                {
                    if (udfDefinition.TypeId == udfId)
                    {
                        result = udfDefinition.Mandatory;
                        isUdfIdFound = true;
                        break;
                    }
                }
            
            return result;
        }

        /// <summary>
        /// Besides binding, a security list whose item 1 has text but an empty value gets "*" as
        /// that value. This expects the security lists to hold at least two items, since Items[1]
        /// throws an ArgumentOutOfRangeException otherwise.
        /// </summary>
        private void BindDropDownList(DropDownList ddl, MxField field, bool isMandatory, bool addEmptyItem, bool addRemoveItem)
        {
            GlobalEditHelper.BindDropDownList(ddl, field, isMandatory, addEmptyItem, addRemoveItem, m_OptAccess, m_RemoveStr);
            if (ddl == this.ddlReadAccess || ddl == this.ddlFullAccess)
            {
                if (String.IsNullOrEmpty(ddl.Items[1].Value) && !String.IsNullOrEmpty(ddl.Items[1].Text))
                {
                    ddl.Items[1].Value = "*";
                }
            }
        }

        /// <summary>
        /// Passes straight through to the shared helper for MaxComboBox controls, using the user
        /// list and the remove text.
        /// </summary>
        private void BindDropDownList(MaxComboBox ddl, MxField field, bool isMandatory, bool addEmptyItem, bool addRemoveItem)
        {
            GlobalEditHelper.BindDropDownList(ddl, field, isMandatory, addEmptyItem, addRemoveItem, m_OptAccess, m_RemoveStr);
        }

        private void BindDropDownList(MaxCombo2 ddl, MxField field, bool isMandatory, bool addEmptyItem, bool addRemoveItem)
        {
            GlobalEditHelper.BindDropDownList(ddl, field, isMandatory, addEmptyItem, addRemoveItem, m_OptAccess, m_RemoveStr);
        }

        /// <summary>
        /// The UDF ID overload takes its choices from the dialog's regular UDFs rather than from
        /// the option access object.
        /// </summary>
        private void BindDropDownList(DropDownList ddl, int udfTypeId, bool isMandatory, bool addEmptyItem, bool addRemoveItem)
        {
            GlobalEditHelper.BindDropDownList(ddl, udfTypeId, isMandatory, addEmptyItem, addRemoveItem, this.TabDialog.RegularUDFs, m_RemoveStr);
        }
        #endregion


        #region Pickup Item's Logic
        /// <summary>
        /// One handler for all the pickup buttons, chosen by sender. For Category, Do Not Contact
        /// and the MaxEx code it shows the shared system UDF's display value and sets Tag to 1 on
        /// each definition with that type ID. For the partner it replaces the picked partner item
        /// in the list and then restores the other controls.
        /// </summary>
        protected void btnPickupItem_Click(object sender, EventArgs eventArgs)
        {
            if( sender == this.btnPickupCategory )
            {
                MyUdf udfStack = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60030);
                txtCategory.Text = udfStack.DisplayValue;
                // Add "Tag" in each UDF that it is same as when page is post back,
                //           It is for the save process judgment, because the Category and Do Not Contact may be changed
                //           after backward, but not saved, UdfManager.GetMyUdfByID may get the value which does not change
                foreach (UdfDefinition definition in TabDialog.SystemUDFs)
                    if (definition.TypeId == 60030)
                        definition.Tag = 1;
            }
            else if( sender == this.btnPickupDoNot )
            {
                MyUdf udfStack = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, 60031);
                txtDoNot.Text = udfStack.DisplayValue;
                foreach (UdfDefinition definition in TabDialog.SystemUDFs)
                    if (definition.TypeId == 60031)
                        definition.Tag = 1;
            }
            else if( sender == this.btnPickupPartner )
            {
                // Skips both an empty value and the literal text "undefined" in the hidden field,
                // so neither is looked up as an entry key.
                if (this.SelectedPartnerKey.Value != "" && this.SelectedPartnerKey.Value != "undefined")
                {
                    string key = this.SelectedPartnerKey.Value;
                    string name = MaxData.getEntryName(MaxData.getEntryByKey(this.m_AbAccess, key));

                    // Keeps the list at its bound items plus one partner. With the remove item at
                    // index 1, a partner at index 2 is dropped; otherwise a partner at index 1 is
                    // dropped. For example, ["", remove, Old] becomes ["", remove, New] with index
                    // 2 selected, and ["", Old] becomes ["", New].
                    if( this.ddlPartner.Items.Count > 1
                        && this.ddlPartner.Items[1].Value == "___RemoveItem___" )
                    {
                          if( this.ddlPartner.Items.Count == 3 )
                            this.ddlPartner.Items.Remove(this.ddlPartner.Items[2]);
                    }
                    else if( this.ddlPartner.Items.Count == 2)
                        this.ddlPartner.Items.Remove(this.ddlPartner.Items[1]);

                    this.ddlPartner.Items.Add(new ListItem(name, key));
                    this.ddlPartner.SelectedIndex = this.ddlPartner.Items.Count-1;
                }
                // it is needed to restore the control value manually
                this.RestoreTabViewState_BI();
            }
            else if( sender == this.btnPickupMxEx)
            {
                MyUdf udfStack = UdfManager.GetMyUdfByID(TabDialog.SystemUDFs, UdfManager.UDFID_MAX_EXCHANGE);
                txtMxEx.Text = udfStack.DisplayValue;
                foreach (UdfDefinition definition in TabDialog.SystemUDFs)
                    if (definition.TypeId == UdfManager.UDFID_MAX_EXCHANGE)
                        definition.Tag = 1;
            }
        }

        #region Lead Status
        /// <summary>
        /// Writes the chosen lead status option into the UDF with ID 57998 as a one-item table
        /// value. Empty and remove selections return early and change nothing. The existing table
        /// field is reused, or an empty one is created, then cleared, and the option whose value
        /// matches the selection is added and set as the field. When no option matches, an existing
        /// table is left cleared and SetField is not called.
        /// </summary>
        protected void ddlLeadStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            UdfDefinition udfDef = UdfManager.GetMyUdfByID(TabDialog.RegularUDFs, 57998).definition;
            if (string.IsNullOrEmpty(ddlLeadStatus.SelectedValue)) return;
            if (string.Compare( ddlLeadStatus.SelectedValue, "___RemoveItem___", true) == 0) return;
            // Common Lead Status' Id: 57998
            MxTable table;
            if (udfDef.Field != null)
                table = (MxTable)udfDef.Field;
            else
                table = (MxTable) udfDef.NewEmptyField(false);
            table.Items.Clear();
            foreach (Option opt in udfDef.Items)
            {
                if ( opt.FieldValue == ddlLeadStatus.SelectedValue)
                {
                    table.Items.Add(opt);
                    udfDef.SetField(table);
                    // Lead status sets Tag to false, while the pickup handler sets Tag to 1 on the
                    // table UDFs it changes.
                    udfDef.Tag = false;
                    break;
                }
            }
        }
        #endregion
        #endregion // end of Pickup Item's Logic
    }
}
