/*
 * Lets a signed-in user edit an existing address book contact or create a new one under a parent
 * entry, on a mobile form. Page_Load runs on every request. It reads the key or parentkey query
 * values, checks the user's rights, wraps modifyDetailsPanel in pcs, and on the first request
 * fills the form through DisplayForm, DisplayAbEntry and SetupSDFs. The owner and read access
 * links park pcs in session and leave for another page; the se value on return lets Page_Load copy
 * the parked values back. btnOk_OnClick reloads or rebuilds the contact, copies the form onto it,
 * checks mandatory fields and the user's own access, stores it with its website and email values,
 * and redirects to the details page.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.MobileControls;

using Valraria.Wireless.PanelControls.ABook;
using Valraria.Wireless;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput.AddressBook;
using Valraria.Portal.Shared; 

namespace Valraria.Wireless.Content.ABook
{
	public partial class ModifyDetailsContact : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
	{
		protected DefaultProfile Profile { get { return (DefaultProfile) Context.Profile;}}

        /// <summary>
        /// These are filled from the session's string resource manager in SetInterfaceStrings and
        /// stay empty until that runs.
        /// </summary>
        protected string interfaceStringNameAddr = "";
        protected string interfaceStringPhoneNum = "";
        protected string interfaceStringEmailAddr = "";
        protected string interfaceStringCoDetails = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

        public const bool DoNotShowEmptyRows = true;
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel modifyDetailsPanel;        
        protected System.Web.UI.MobileControls.Label lblWarningMessage;
        protected System.Web.UI.MobileControls.Command btnOk;
        protected System.Web.UI.MobileControls.Command btnCancel;
        protected System.Web.UI.MobileControls.Form Form1;
        protected System.Web.UI.MobileControls.Image backLink;
        /// <summary>
        /// Wraps the controls inside modifyDetailsPanel. Page_Load builds a new one on every
        /// request, and MakeUrlForFullReadAccess parks the whole object in session.
        /// </summary>
        private EditContactPanelControls pcs;
        /// <summary>
        /// Built from the key query value. It is null when that value is absent or its Encodable
        /// fails to build. A non-null CurrentKey without ParentKey selects modify mode.
        /// </summary>
        private Encodable CurrentKey;
        /// <summary>
        /// Built from parentkey. When it is present the page creates a new contact under that
        /// entry, even if key is also given.
        /// </summary>
        private Encodable ParentKey;
        /// <summary>
        /// True exactly when ParentKey is not null. Page_Load sets it before the click handlers
        /// run, so they can rely on it.
        /// </summary>
        private bool bIsInsert;
        /// <summary>
        /// The contact being shown or saved. In modify mode it is loaded from the store; in insert
        /// mode it is built from the parent and the user's default entry. It stays null if the
        /// parent lookup finds nothing.
        /// </summary>
        private Contact CurrentEntry;
        protected System.Web.UI.MobileControls.Image mainLink;

        /// <summary>
        /// Created on first need in Page_Load or DisplayForm; btnOk_OnClick replaces it with a
        /// fresh one.
        /// </summary>
        private AbEntryAccess eAccess;
        private UdfAccess udfAccess;
        private DetailFieldAccess dfAccess;

        private Valraria.Administrator.StrResourceMgr m_StrMgr;
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        private void SetInterfaceStrings()
        {
            // The manager is expected in session under StringResourceManager. If it is missing,
            // the cast yields null and the first GetString throws before any rights check.
            m_StrMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];

            interfaceStringNameAddr = m_StrMgr.GetString(-1, "GEN_ABOOK_NAME_ADDR");
            interfaceStringPhoneNum = m_StrMgr.GetString(-1, "GEN_ABOOK_PHONE_NUM");
            interfaceStringEmailAddr = m_StrMgr.GetString(-1, "GEN_ABOOK_EMAIL_ADDR");
            interfaceStringCoDetails = m_StrMgr.GetString(-1, "GEN_ABOOK_CONT_DETAILS");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");            
            // Binding runs after all six strings are set, so any data-binding expression on the
            // page sees the resource texts instead of the empty initial values.
            this.DataBind();
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Runs before anything reads the session's address book master, login or current user.
            SessionManagement.CheckAccess(this);

            // Must run before the rights checks below, which use m_StrMgr for their messages.
            SetInterfaceStrings();
            
            BackLinkManagement.SetSubst(this);

            CurrentKey = null;
            ParentKey = null;
            // A failing Encodable leaves the key null instead of ending the request; that null
            // then decides the mode.
            try
            {
                CurrentKey = new Encodable(this, "key");
            }
            catch(Exception)
            {
            }

            try
            {
               ParentKey = new Encodable(this, "parentkey");
            }
            catch(Exception)
            {
            }

            // Example: a request with only key=K modifies K. One with parentkey=P, with or without
            // key, inserts under P. One with neither falls into the insert rights check.
            bIsInsert =  !(null == ParentKey);           
            AddressBookMaster oABM = SessionManagement.ABMaster(this);
            string sLogin = SessionManagement.LoginString(this);
            udfAccess = oABM.CreateUdfAccess(sLogin);
            dfAccess = oABM.CreateDetailFieldAccess(sLogin);
            if (!bIsInsert && CurrentKey != null)
            {
                // Modifying needs the general modify right. An entry the user lacks full access to
                // also needs the right to modify other users' private entries.
                if (SessionManagement.CurrentUser(this).Rights.AbEntryModify.Value == false)
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_MODIFY_ENTRIES"));
                }
                if(eAccess == null)
                {
                    eAccess = oABM.CreateAbEntryAccess(sLogin);
                }   
                if(eAccess.IsFullAccessGranted(CurrentKey.Value) == false)
                {
                    if (SessionManagement.CurrentUser(this).Rights.AllowModifyOtherUsersPrivateEntries.Value == false)
                    {
                        throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_ACCESS_ENTRIES"));
                    }
                }
            }
            else
            {
                // Reached for inserts and for requests with neither key, so both need the insert
                // right.
                if (SessionManagement.CurrentUser(this).Rights.AbEntryInsert.Value == false)
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_CREATE_ENTRIES"));
                }
            }
            
            // Rebuilt on every request so the click handlers read the posted values through the
            // same control wrapper.
            pcs = new EditContactPanelControls(this.modifyDetailsPanel, m_StrMgr); 

            // Only the first request loads the entry into the controls; postbacks keep the user's
            // edits.
            if (!IsPostBack)
            {
                DisplayForm();            
                
                try
                {
                    // if the session key is passed (from Select Full..., search for section)                                                            
                    Encodable oSessionKey = new Encodable(this, "se");
                    // The se value names the session slot that MakeUrlForFullReadAccess filled
                    // with the earlier pcs. Coming back from the access page therefore restores
                    // what the user had typed, over the freshly loaded values.
                    if (0 < oSessionKey.Value.Length)
                    {
                        // check if the sesssion key is valid
                        if (Session[oSessionKey.Value] != null)
                        {
                            // Website and email address texts are not copied here, so they keep
                            // the stored values that SetupSDFs loaded.
                            EditContactPanelControls pcsNew = (EditContactPanelControls)Session[oSessionKey.Value];
                            pcs.MrMs.Selection.Value = pcsNew.MrMs.Selection.Value;
                            pcs.FirstName.Text = pcsNew.FirstName.Text;
                            pcs.MiddleName.Text = pcsNew.MiddleName.Text;
                            pcs.LastName.Text = pcsNew.LastName.Text;
                            pcs.Position.Text = pcsNew.Position.Text;
                            pcs.Department.Text = pcsNew.Department.Text;
                            pcs.Division.Text = pcsNew.Division.Text;
                            pcs.AddressLine1.Text = pcsNew.AddressLine1.Text;
                            pcs.AddressLine2.Text = pcsNew.AddressLine2.Text;
                            pcs.City.Text = pcsNew.City.Text;
                            pcs.StateProvince.Text = pcsNew.StateProvince.Text;
                            pcs.ZipCode.Text = pcsNew.ZipCode.Text;
                            pcs.Country.Selection.Value = pcsNew.Country.Selection.Value;
                            pcs.Phone1Description.Selection.Value = pcsNew.Phone1Description.Selection.Value;
                            pcs.Phone2Description.Selection.Value = pcsNew.Phone2Description.Selection.Value;
                            pcs.Phone3Description.Selection.Value = pcsNew.Phone3Description.Selection.Value;
                            pcs.Phone4Description.Selection.Value = pcsNew.Phone4Description.Selection.Value;
                            pcs.Phone1.Text = pcsNew.Phone1.Text;
                            pcs.Phone2.Text = pcsNew.Phone2.Text;
                            pcs.Phone3.Text = pcsNew.Phone3.Text;
                            pcs.Phone4.Text = pcsNew.Phone4.Text;
                            pcs.Phone1Extension.Text = pcsNew.Phone1Extension.Text;
                            pcs.Phone2Extension.Text = pcsNew.Phone2Extension.Text;
                            pcs.Phone3Extension.Text = pcsNew.Phone3Extension.Text;
                            pcs.Phone4Extension.Text = pcsNew.Phone4Extension.Text;
                            pcs.EmailAddress1Description.Selection.Value = pcsNew.EmailAddress1Description.Selection.Value;
                            pcs.EmailAddress2Description.Selection.Value = pcsNew.EmailAddress2Description.Selection.Value;
                            pcs.EmailAddress3Description.Selection.Value = pcsNew.EmailAddress3Description.Selection.Value;
                            pcs.SalesLead.Selection.Value = pcsNew.SalesLead.Selection.Value;
                            pcs.Owner.Text = pcsNew.Owner.Text;
                            pcs.OwnerKeys.Text = pcsNew.OwnerKeys.Text;
                            // Read access controls are hidden when the owner key maps to the user
                            // id *, the same id the block below uses together with the public
                            // text.
                            pcs.ReadAccess.Visible = pcs.LabelReadAccess.Visible = (Valraria.Data.User.GetUserIdFromKey(pcs.OwnerKeys.Text) != "*");
                            pcs.ReadAccess.Text = pcsNew.ReadAccess.Text;
                            pcs.ReadAccessKeys.Text = pcsNew.ReadAccessKeys.Text;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the restore is only written to debug output, and the form
                    // keeps what DisplayForm filled.
                    System.Diagnostics.Debug.WriteLine(ex);
                }
            }
            // Runs on every request. An empty owner list is replaced by the key for user id * and
            // shown with the public text, and the read access list is cleared.
            if (pcs.OwnerKeys.Text.Length == 0)
            {
                pcs.OwnerKeys.Text = Valraria.Data.User.GetUserKeyFromId("*");
                pcs.ReadAccessKeys.Text = "";
                // Visibility uses the same test as in the restore above, now applied to the
                // defaulted key.
                pcs.ReadAccess.Visible = pcs.LabelReadAccess.Visible = (Valraria.Data.User.GetUserIdFromKey(pcs.OwnerKeys.Text) != "*");
                pcs.Owner.Text = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
                pcs.ReadAccess.Text = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
            }
            Trace.Warn("Load end");

		}

		/// <summary>
		/// Runs after Page_Load, so CurrentKey, ParentKey, bIsInsert and pcs already describe this
		/// request and hold the posted values. Any path that does not redirect sets a message in
		/// the error label or the warning label and leaves the user on the form.
		/// </summary>
		protected void btnOk_OnClick(object sender, System.EventArgs e) 
		{
			string sLogin                     = SessionManagement.LoginString(this);
            // A fresh access object is created for the save, replacing whatever Page_Load set.
            eAccess                              = SessionManagement.ABMaster( this ).CreateAbEntryAccess(sLogin);
            EntityRightsAccess entityRightsAccess = SessionManagement.ABMaster(this).CreateEntityRightsAccess(sLogin);
            // The error label is looked up inside the panel content. Every message of this handler
            // goes there except the access warning.
            Label oErrorLabel            = (Label) modifyDetailsPanel.Content.FindControl("errorLabel");
            try
			{
                if (!bIsInsert && CurrentKey != null)
                {
                    // The contact is loaded again here because the CurrentEntry set during the
                    // first request's DisplayForm is not kept between requests.
                    CurrentEntry = (Contact)(MaxData.getEntryByKey(eAccess,CurrentKey.Value));
                }
                else
                {
                    DefaultEntry oDefaultEntrytry = eAccess.ReadDefaultEntry(SessionManagement.CurrentUser(this).Key);
                    // Quotes are stripped so the key stays inside the KEY("...") expression. Only
                    // the first match is used. With no match, CurrentEntry stays null and its use
                    // below ends in the general catch at the end.
                    AbEntryList oParentAbEntryList = eAccess.ReadList("KEY(\"" + StripQuotes(ParentKey.Value) + "\")");
                    foreach (AbEntry oParent in oParentAbEntryList)
                    {
                        CurrentEntry = new Contact(oParent, oDefaultEntrytry);
                        // Field labels come from the address book key held in session under
                        // __CurrentAddrBookKey__. If that entry is missing, ToString throws and
                        // the general catch reports it.
                        CurrentEntry.SetFieldLabels(Session["__CurrentAddrBookKey__"].ToString());						
                        break;
                    }
                }

				// Stays empty unless the block below copies the company address. Its length later
				// picks the Update or Insert overload.
				string	sNewAddressKey="";

				// create a new address from the parent's address if requested
                {
                    AbEntry oParentAbEntry = null;
                    // For a contact, the parent is the entry its ParentKey points to. In insert
                    // mode GetParent starts from ParentKey instead.
                    oParentAbEntry = GetParent(CurrentEntry.Key);
                    // Index 0 of the address designator (all linked entries) asks for a copy of the
                    // company address, once for a contact not yet linked to one. The copy is saved
                    // under the parent, and its key is passed on so the contact is linked to it.
                    if(0 == pcs.AddressDesignator.SelectedIndex && null != oParentAbEntry && CurrentEntry.CurrentAddress.ParentKey.Value != CurrentEntry.Key)
                    {						
                        AddressAccess oAddressAccess = SessionManagement.ABMaster( this ).CreateAddressAccess(sLogin);
                        Address oAddress = new Address(oParentAbEntry.Key);
                        oAddress.SetFieldLabels(Session["__CurrentAddrBookKey__"].ToString());
                        oAddress.Description.Value = m_StrMgr.GetString(-1, "MSG_ABOOK_NEW_CONTACT_ADDR");							
                        oAddress.AddressLine1.Value = oParentAbEntry.CurrentAddress.AddressLine1.Value;
                        oAddress.AddressLine2.Value = oParentAbEntry.CurrentAddress.AddressLine2.Value;
                        oAddress.City.Value = oParentAbEntry.CurrentAddress.City.Value;
                        oAddress.StateProvince.Value = oParentAbEntry.CurrentAddress.StateProvince.Value;
                        oAddress.ZipCode.Value = oParentAbEntry.CurrentAddress.ZipCode.Value;
                        oAddress.Country.Value = oParentAbEntry.CurrentAddress.Country.Value;
                        oAddressAccess.Insert(oAddress);
                        // set the concatenate key
                        sNewAddressKey = oAddress.Key;
                    }                        
						
                    // Refreshes which fields are mandatory before the form values are copied onto
                    // the entry and checked below.
                    eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

                    // The form values overwrite the reloaded entry field by field. Website and
                    // email addresses are not set here; SaveSDFs writes them after the store.
                    CurrentEntry.MrMs.Value                                   = pcs.MrMs.Selection.Value;
                    CurrentEntry.FirstName.Value                              = pcs.FirstName.Text;
                    CurrentEntry.MiddleName.Value                             = pcs.MiddleName.Text;
                    CurrentEntry.LastName.Value                               = pcs.LastName.Text;
                    CurrentEntry.Position.Value                               = pcs.Position.Text;
                    CurrentEntry.Department.Value                         = pcs.Department.Text;
                    CurrentEntry.Division.Value                               = pcs.Division.Text;
                    CurrentEntry.CurrentAddress.AddressLine1.Value        = pcs.AddressLine1.Text;
                    CurrentEntry.CurrentAddress.AddressLine2.Value        = pcs.AddressLine2.Text;
                    CurrentEntry.CurrentAddress.City.Value                = pcs.City.Text;
                    CurrentEntry.CurrentAddress.StateProvince.Value       = pcs.StateProvince.Text;
                    CurrentEntry.CurrentAddress.ZipCode.Value             = pcs.ZipCode.Text;
                    CurrentEntry.CurrentAddress.Country.Value             = pcs.Country.Selection.Value;
                    CurrentEntry.Phone1Description.Value                  = pcs.Phone1Description.Selection.Value;
                    CurrentEntry.Phone2Description.Value                  = pcs.Phone2Description.Selection.Value;
                    CurrentEntry.Phone3Description.Value                  = pcs.Phone3Description.Selection.Value;
                    CurrentEntry.Phone4Description.Value                  = pcs.Phone4Description.Selection.Value;
                    CurrentEntry.Phone1.Value                                 = pcs.Phone1.Text;
                    CurrentEntry.Phone2.Value                                 = pcs.Phone2.Text;
                    CurrentEntry.Phone3.Value                                 = pcs.Phone3.Text;
                    CurrentEntry.Phone4.Value                                 = pcs.Phone4.Text;
                    CurrentEntry.Phone1Extension.Value                        = pcs.Phone1Extension.Text;
                    CurrentEntry.Phone2Extension.Value                        = pcs.Phone2Extension.Text;
                    CurrentEntry.Phone3Extension.Value                        = pcs.Phone3Extension.Text;
                    CurrentEntry.Phone4Extension.Value                        = pcs.Phone4Extension.Text;
                    CurrentEntry.EmailAddress1Description.Value               = pcs.EmailAddress1Description.Selection.Value;
                    CurrentEntry.EmailAddress2Description.Value               = pcs.EmailAddress2Description.Selection.Value;
                    CurrentEntry.EmailAddress3Description.Value               = pcs.EmailAddress3Description.Selection.Value;
                    // A non-numeric lead value throws FormatException, which the general catch
                    // reports as a saving error.
                    CurrentEntry.LeadStatus.Value                             = int.Parse(pcs.SalesLead.Selection.Value);
                    {
                        string	sOwnerKey = "";
                        string	sReadAccessKey = "";
                        // Turns the owner and read access key lists from the form into the field
                        // keys stored on the entry. The same rights object is passed to Update or
                        // Insert.
                        EntityRights rights = new EntityRights(pcs.OwnerKeys.Text, pcs.ReadAccessKeys.Text);  
                        sOwnerKey = rights.GetFullAccessFieldKey();
                        sReadAccessKey = rights.GetReadAccessFieldKey();
                        
                        CurrentEntry.Owner.Value                              = sOwnerKey;
				        CurrentEntry.ReadAccess.Value                         = sReadAccessKey;	
                        // Check the mandatory fields
                        foreach (MxField fld in CurrentEntry.FieldList)
                        {
                            // The first mandatory field whose text is empty stops the save with a
                            // message, and nothing after this point runs.
                            if (fld.Mandatory && fld.ToString().Length == 0)
                            {
                                oErrorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");				
                                return;
                            }
                        }
   
                        User oUser = SessionManagement.CurrentUser(this);
                        // Users without the right to modify others' private entries are warned
                        // when the chosen lists would leave them without full access. The check
                        // runs only while the warning label is empty, and the label keeps its text
                        // across the postback. Example: the user is in neither list, so the first
                        // press shows NoReadAccessRight and returns; the second press skips this
                        // block and stores the entry.
                        if (false == oUser.Rights.AllowModifyOtherUsersPrivateEntries.Value && string.IsNullOrEmpty(lblWarningMessage.Text))
                        {
                            GroupAccess oGroupAccess = SessionManagement.ABMaster( this ).CreateGroupAccess(sLogin);
                            // Both checks take the key lists as they stand in the form controls,
                            // with group access passed along for resolving membership.
                            bool isUserBelongsToFullAccessUsers = EntityRightsHelper.IsUserBelongsTo(oUser.Key, pcs.OwnerKeys.Text, oGroupAccess);
                            bool isUserBelongToReadAccessUsers = EntityRightsHelper.IsUserBelongsTo(oUser.Key, pcs.ReadAccessKeys.Text, oGroupAccess);
                            
                            if (isUserBelongToReadAccessUsers == false && isUserBelongsToFullAccessUsers == false)
                            {
                                lblWarningMessage.Text = m_StrMgr.GetString(-1, "MSG_SelAccMem_NoReadAccessRight");
                            }
                            else if (isUserBelongToReadAccessUsers == true && isUserBelongsToFullAccessUsers == false)
                            {
                                lblWarningMessage.Text = m_StrMgr.GetString(-1, "MSG_SelAccMem_NoFullAccessRight");
                            }
                            else
                            {
                                // Full access, with or without read access, clears the warning and
                                // lets the save go on.
                                lblWarningMessage.Text = "";
                            }
                            if (lblWarningMessage.Text != "")
                            {
                                return;
                            }
                        }
					
				        if (!bIsInsert && CurrentKey != null)
				        {
					        try
					        {
						        // A non-empty key means an address was just copied from the
						        // company, and the contact is stored linked to it.
						        if (0 < sNewAddressKey.Length)
						        {
							        eAccess.Update(CurrentEntry, sNewAddressKey, rights);
						        }
						        else
						        {
							        eAccess.Update(CurrentEntry, rights);
						        }
					        }
					        catch (MxException)
					        {
						        // A rejected update is reported here and the user stays on the
						        // form.
						        oErrorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");				
						        return;
					        }	                        
					        // Back-link substitutions are cleared only after a successful update.
					        BackLinkManagement.ClearSubst(this);					        
				        }
				        else
				        {
					        bool entryInserted = false;
					        try
					        {
                        	if (0 < sNewAddressKey.Length)
							{
								eAccess.Insert(CurrentEntry, sNewAddressKey, rights);
							}
							else
							{
								eAccess.Insert(CurrentEntry, rights);						    
							}
							entryInserted = true;
                        
                            // With the new contact stored, the user-defined and detail field
                            // definitions are read for its key and filled from the user's default
                            // entry values. Each non-empty field is then stored for the contact.
                            UdfDefinitionList oUdfDefinitionList = udfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
                            UdfDefinitionList oDetailDefinitionList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);

                            //load the user's default entry sdf values 
                            udfAccess.LoadCurrentUserDefaultEntryValues(ref oUdfDefinitionList);
                            dfAccess.LoadCurrentUserDefaultEntryValues(ref oDetailDefinitionList);                            

                            foreach (UdfDefinition oUdfDefinition in oUdfDefinitionList)
                            {                                
                                //call Insert only if the sdf is not empty so that we do not loose the capabilities of a sdf with default value "select..." is left unchecked
                                if (oUdfDefinition.Field != null && !string.IsNullOrEmpty(oUdfDefinition.Field.ToString()))
                                {
	                                // oUdfDefinition.Field contains the user input value
	                                udfAccess.Insert(oUdfDefinition.Field, CurrentEntry.Key);
                                }
                            }

                            foreach (UdfDefinition oUdfDefinition in oDetailDefinitionList)
                            {
                                //call Insert only if the sdf is not empty so that we do not loose the capabilities of a sdf with default value "select..." is left unchecked
                                if (oUdfDefinition.Field != null && !string.IsNullOrEmpty(oUdfDefinition.Field.ToString()))
                                {
	                                // oUdfDefinition.Field contains the user input value
	                                udfAccess.Insert(oUdfDefinition.Field, CurrentEntry.Key);
                                }
                            }
				        }
				        catch (MxException)
				        {			        
					        // A failure in Insert itself returns below. A failure only in the
					        // field copying keeps the message but goes on to SaveSDFs and the
					        // redirect.
					        oErrorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");				
					        // Once the contact is stored, the form is left, so that OK cannot store it twice.
					        if (!entryInserted)
						        return;
				        }	
				        }

						// Writes website and email addresses through AddressBookEntrySDFs for
						// CurrentEntry.Key, the same key the field copying above uses for the new
						// contact.
						SaveSDFs();

						// The key is encoded for the details page URL, which then shows the saved
						// contact.
						Encodable oEncodable = new Encodable(this, "key", true, CurrentEntry.Key);
						RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(oEncodable.Value));
                    }
                }
			}
			catch (InputDataException inputIsBad)
            {
                // Input errors show their own message without the saving prefix.
                oErrorLabel.Text = inputIsBad.Message;
                return;
   			}
			catch (Exception Ex)
            {
                // Every other failure, such as a null CurrentEntry or a non-numeric lead value,
                // shows the saving prefix followed by the exception text.
                oErrorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_EXP_SAVING_CONTACT") + Ex.Message;
                return;
   			}			

		}

		private void ResetTextFieldWidth() 
		{
			pcs.FirstName.Size = pcs.MiddleName.Size = pcs.LastName.Size = pcs.Position.Size = pcs.Department.Size = pcs.Division.Size = pcs.AddressLine1.Size = pcs.AddressLine2.Size
									 = pcs.City.Size = pcs.StateProvince.Size = pcs.ZipCode.Size = pcs.Website.Size =  pcs.Phone1.Size = pcs.Phone2.Size = pcs.Phone3.Size = pcs.Phone4.Size
									 = pcs.EmailAddress1.Size = pcs.EmailAddress2.Size = pcs.EmailAddress3.Size = 30;
		}

		protected void btnCancel_OnClick(object sender, System.EventArgs e) 
		{
			// clear substitution parameters
			BackLinkManagement.ClearSubst(this);
			
			//Redirect according as AB New Contact OR AB Modify Contact
			if (CurrentKey == null)
			{
				RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(ParentKey.Value));
			}
			else
			{	
				RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Value));
			}
		}	

		/// <summary>
		/// Passes mode f; MakeUrlForFullReadAccess parks the current form values in session before
		/// the redirect.
		/// </summary>
		protected void lblOwner_OnClick(object sender, System.EventArgs e)
		{
            RedirectToMobilePage(MakeUrlForFullReadAccess("f"));
		}

		/// <summary>
		/// Same round trip as the owner link, with mode r.
		/// </summary>
		protected void lblReadAccess_OnClick(object sender, System.EventArgs e)
		{
            RedirectToMobilePage(MakeUrlForFullReadAccess("r"));
		}
	
		/// <summary>
		/// Percent-encodes the URL-reserved characters that could end or split a query value. For
		/// example, owner keys a&amp;b=c become a%26b%3Dc and stay one fa value.
		/// </summary>
		private string EncodeParamForUrl(string s)
		{
			return s.Replace("$", "%24").Replace("&", "%26").Replace("+", "%2B").Replace(",", "%2C").Replace("/", "%2F").Replace("$", "%24").Replace(":", "%3A").Replace(";", "%3B").Replace("=", "%3D").Replace("?", "%3F").Replace("@", "%40");
		}

		/// <summary>
		/// Null passes through. Otherwise every double quote is removed, so ab"c becomes abc and
		/// cannot close the KEY("...") literal it is placed in.
		/// </summary>
		private static string StripQuotes(string s)
		{
			return s == null ? s : s.Replace("\"", "");
		}

		/// <summary>
		/// Parks the whole pcs in session under a random name and builds the access page URL. The
		/// URL carries the current lists, the session name as se, and an entry key. Next's upper
		/// bound is exclusive, so the name is ModAbEntrySession plus eight digits from 10000000 to
		/// 99999998. The key is the contact's own with type contact, or the parent's with type
		/// addcontact when there is no contact key.
		/// </summary>
		private string MakeUrlForFullReadAccess(string mode)
		{
			string		sOwnerKeysParamValue = pcs.OwnerKeys.Text;
			string		sReadAccessKeysParamValue = pcs.ReadAccessKeys.Text;
			Random      rnd = new Random((int)(DateTime.Now.Ticks));
			int			iRndSessionNumber;
			string		sKeySession;
			string		sKeyEntryParamValue;
			string		sKeyTypeParamValue;

			iRndSessionNumber = rnd.Next(10000000, 99999999);
			sKeySession = "ModAbEntrySession" + iRndSessionNumber.ToString();
			Session[sKeySession] = pcs;

			// prepare the key
			sKeyEntryParamValue = "";
			sKeyTypeParamValue = "contact";
			if (CurrentKey != null)
			{
				sKeyEntryParamValue = CurrentKey.Value;
			}
			else
			{
				sKeyEntryParamValue = ParentKey.Value;
				sKeyTypeParamValue = "addcontact";
			}

			return String.Format("../ABook/ModifyFullReadAccess.aspx?mo={0}&fa={1}&ra={2}&se={3}&key={4}&type={5}",
									mode,
									EncodeParamForUrl(sOwnerKeysParamValue),
									EncodeParamForUrl(sReadAccessKeysParamValue),
									sKeySession,
									EncodeParamForUrl(sKeyEntryParamValue),
									sKeyTypeParamValue);
		}

		/// <summary>
		/// Loads or builds CurrentEntry the same way btnOk_OnClick does and marks the mandatory
		/// fields. On the first request it fills the option lists, then shows the entry. Page_Load
		/// calls it only when the request is not a postback.
		/// </summary>
		private void DisplayForm() 
		{					
			AddressBookMaster oABM   = SessionManagement.ABMaster(this );
			string sLogin               = SessionManagement.LoginString(this);

            if (eAccess == null)
            {
                eAccess = oABM.CreateAbEntryAccess(sLogin);
            }
			OptionAccess oOptionAccess                          = oABM.CreateOptionAccess(sLogin);
            EntityRightsAccess entityRightsAccess               = oABM.CreateEntityRightsAccess(sLogin);
			
			if (!bIsInsert && CurrentKey != null)
			{
                CurrentEntry = (Contact) (MaxData.getEntryByKey(eAccess, CurrentKey.Value));
			}
			else
			{	
				// A new contact starts from the first parent entry found and the current user's
				// default entry values.
				DefaultEntry oDefaultEntrytry = eAccess.ReadDefaultEntry(SessionManagement.CurrentUser(this).Key);			
				AbEntryList oParentAbEntryList = eAccess.ReadList("KEY(\"" + StripQuotes(ParentKey.Value) + "\")");
				foreach(AbEntry oParent in oParentAbEntryList)
				{
					CurrentEntry = new Contact(oParent, oDefaultEntrytry);
					CurrentEntry.SetFieldLabels(Session["__CurrentAddrBookKey__"].ToString());						
					break;
				}
			}
				
            eAccess.RefreshMandatoryFieldProperty(CurrentEntry);
            
			// Display the available fields
			if (!IsPostBack)
			{	
                // Decided from CurrentKey alone, so a request with both key and parentkey is built
                // as an insert above but prefilled as an existing entry here.
                bool bNewEntry;
                if (CurrentKey != null){
					bNewEntry = false;
				}
				else{
					bNewEntry = true;
				}

		        User oUser = SessionManagement.CurrentUser( this );

				// prepare the combos
				pcs.PrefillLists(this, eAccess, oOptionAccess, entityRightsAccess, CurrentEntry, oUser, bNewEntry);
			}

		    // Runs after the lists are filled, so SetSelectionListValue finds the prefilled items
		    // before adding any missing ones.
		    DisplayAbEntry();
		}

		private void DisplayViewActionsCombos()
		{			
		}

		/// <summary>
		/// Clears all selections, then selects every item whose value equals sValue by CompareTo.
		/// If none matched, it appends a new item with sValue as both text and value and selects
		/// it. Example: a stored title Dr missing from the list is added and shown selected.
		/// </summary>
		private static void SetSelectionListValue(ref SelectionList oControl, string sValue)
		{
			bool bFound = false;
			foreach (MobileListItem oItem in oControl.Items)
			{
				oItem.Selected = false;
			}

			foreach(MobileListItem oItem in oControl.Items)
			{
				if (oItem.Value.CompareTo(sValue) == 0)
				{
					oItem.Selected = true;
					bFound = true;
				}
			}

			if (!bFound)
			{
				MobileListItem oNewItem = new MobileListItem(sValue, sValue);
				oNewItem.Selected = true;
				oControl.Items.Add(oNewItem);
			}
		}

		/// <summary>
		/// Returns the entry that owns the contact. It starts at sKey, or at ParentKey in insert
		/// mode, and takes the first match. If that match is a Contact, the first entry under its
		/// ParentKey is returned; any other entry type is returned as is. Returns null when a
		/// lookup finds nothing.
		/// </summary>
		private AbEntry GetParent(string sKey)
		{
			AbEntry oParent = null;
			string sKeyParent = sKey;
            if (bIsInsert)
            {
				sKeyParent = ParentKey.Value;
            }
			
			AbEntryList oAbEntryList = eAccess.ReadList("KEY(\"" + StripQuotes(sKeyParent) + "\")");
            foreach(AbEntry oAbEntry in oAbEntryList)
            {
                // Compares the exact full type name, so a subclass of Contact takes the else
                // branch and is returned as its own parent.
                if (oAbEntry.GetType().ToString().CompareTo("Valraria.Data.Contact") == 0)
                {
                    oAbEntryList = eAccess.ReadList("KEY(\"" + StripQuotes(((Contact)oAbEntry).ParentKey.Value) + "\")");
                    foreach(AbEntry oAbParentEntry in oAbEntryList)
                    {
                        oParent = oAbParentEntry;
                        break;
                    }
                }
                else
                {
                    oParent = oAbEntry;
                }
                break;					
            }	

			return oParent;
		}	

		/// <summary>
		/// Sets the header, fills the parent name and address labels, copies the contact's fields
		/// into the controls, and then loads the website and email values.
		/// </summary>
		private void DisplayAbEntry() 
		{
			string sParentName = "";
			string sKeyParent = "";	

			if(!bIsInsert && CurrentKey != null)
			{
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_MODIFY_CONTACT"); // Modify Contact
                sKeyParent = CurrentKey.Value;	
			}
			else
			{
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEW_CONTACT"); // New Contact
                sKeyParent = ParentKey.Value;
			}

            // The parent address labels start hidden on every display; their texts are still
            // filled below.
            pcs.LabelParentAddress1.Visible = false;
            pcs.LabelParentAddress2.Visible = false;
            pcs.LabelParentCityStateZip.Visible = false;
            pcs.LabelParentCountry.Visible = false;

			AbEntry oParent = GetParent(sKeyParent);
			// With no parent found, a new Company object is used so the name and address reads
			// below do not hit null.
			if (null == oParent)
			{
			    oParent = new Company();
			}
			 
            sParentName = oParent.FullName.Value;
            string sParentCityStateZip = oParent.CurrentAddress.City.Value;
            // Joins city, state and zip. A comma goes in only between a non-empty city and state,
            // and two spaces only before a zip that has text in front of it. Example: Austin, TX,
            // 78701 gives Austin, TX  78701; Lyon, empty, 69001 gives Lyon  69001.
            if ((0 < sParentCityStateZip.Length) && (0 < oParent.CurrentAddress.StateProvince.Value.Length))
            {
                sParentCityStateZip += ", ";
            }
            sParentCityStateZip += oParent.CurrentAddress.StateProvince.Value;
            if ((0 < sParentCityStateZip.Length) && (0 < oParent.CurrentAddress.ZipCode.Value.Length))
            {
                sParentCityStateZip += "  ";
            }
            sParentCityStateZip += oParent.CurrentAddress.ZipCode.Value;

			pcs.SetFieldProperties("Contact");

            pcs.LabelParentAddress1.Text = oParent.CurrentAddress.AddressLine1.Value;
            pcs.LabelParentAddress2.Text = oParent.CurrentAddress.AddressLine2.Value;
            pcs.LabelParentCityStateZip.Text = sParentCityStateZip;
            pcs.LabelParentCountry.Text = oParent.CurrentAddress.Country.Value;
   
			SetSelectionListValue(ref pcs.MrMs, CurrentEntry.MrMs.Value);
            pcs.FirstName.Text                          = CurrentEntry.FirstName.Value;
            pcs.MiddleName.Text                         = CurrentEntry.MiddleName.Value;
            pcs.LastName.Text                           = CurrentEntry.LastName.Value;
            pcs.Position.Text                           = CurrentEntry.Position.Value;
            pcs.LabelCompanyName.Text                   = sParentName;
            pcs.Department.Text                         = CurrentEntry.Department.Value;
            pcs.Division.Text                           = CurrentEntry.Division.Value;
            pcs.AddressLine1.Text                       = CurrentEntry.CurrentAddress.AddressLine1.Value;
            pcs.AddressLine2.Text                       = CurrentEntry.CurrentAddress.AddressLine2.Value;
            pcs.City.Text                               = CurrentEntry.CurrentAddress.City.Value;
            pcs.StateProvince.Text                      = CurrentEntry.CurrentAddress.StateProvince.Value;
            pcs.ZipCode.Text                            = CurrentEntry.CurrentAddress.ZipCode.Value;
			
			SetSelectionListValue(ref pcs.Country, CurrentEntry.CurrentAddress.Country.Value);
			SetSelectionListValue(ref pcs.Phone1Description, CurrentEntry.Phone1Description.Value);
			SetSelectionListValue(ref pcs.Phone2Description, CurrentEntry.Phone2Description.Value);
			SetSelectionListValue(ref pcs.Phone3Description, CurrentEntry.Phone3Description.Value);
			SetSelectionListValue(ref pcs.Phone4Description, CurrentEntry.Phone4Description.Value);
            pcs.Phone1.Text                             = CurrentEntry.Phone1.Value;
            pcs.Phone2.Text                             = CurrentEntry.Phone2.Value;
            pcs.Phone3.Text                             = CurrentEntry.Phone3.Value;
            pcs.Phone4.Text                             = CurrentEntry.Phone4.Value;
            pcs.Phone1Extension.Text                    = CurrentEntry.Phone1Extension.Value;
            pcs.Phone2Extension.Text                    = CurrentEntry.Phone2Extension.Value;
            pcs.Phone3Extension.Text                    = CurrentEntry.Phone3Extension.Value;
            pcs.Phone4Extension.Text                    = CurrentEntry.Phone4Extension.Value;
			
			SetSelectionListValue(ref pcs.EmailAddress1Description, CurrentEntry.EmailAddress1Description.Value);
			SetSelectionListValue(ref pcs.EmailAddress2Description, CurrentEntry.EmailAddress2Description.Value);
			SetSelectionListValue(ref pcs.EmailAddress3Description, CurrentEntry.EmailAddress3Description.Value);

			// The lead list is matched against the field's ToString(), the same text form the
			// mandatory-field check in btnOk_OnClick uses.
			SetSelectionListValue(ref pcs.SalesLead, CurrentEntry.LeadStatus.ToString());
			SetupSDFs();
		}

		private void MakeBlankLabelInvisible(Label oLabel)
		{
            if(oLabel.Text.Length == 0)
			{
				oLabel.Visible = false;
			} 
		}

		/// <summary>
		/// Reads the website and email values for CurrentEntry.Key into their text boxes, and does
		/// nothing while CurrentEntry is null.
		/// </summary>
		private void SetupSDFs()
		{
			if (CurrentEntry == null)
			{
				return;
			}

			AddressBookMaster										oABM		= SessionManagement.ABMaster(this);
			string													sLogin		= SessionManagement.LoginString(this);
			UdfAccess												oUdfAccess	= oABM.CreateUdfAccess(sLogin);
			Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs	oSDFs		= new Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs(oUdfAccess, CurrentEntry.Key);

			pcs.Website.Text = oSDFs.GetStringValueWebsite();
			pcs.EmailAddress1.Text = oSDFs.GetStringValueEmail1();
			pcs.EmailAddress2.Text = oSDFs.GetStringValueEmail2();
			pcs.EmailAddress3.Text = oSDFs.GetStringValueEmail3();
		}

		/// <summary>
		/// Writes the four text boxes back for CurrentEntry.Key, mirroring SetupSDFs. btnOk_OnClick
		/// calls it only after the contact was updated or inserted.
		/// </summary>
		private void SaveSDFs()
		{
			if (CurrentEntry == null)
			{
				return;
			}
			
			AddressBookMaster										oABM		= SessionManagement.ABMaster(this);
			string													sLogin		= SessionManagement.LoginString(this);
			UdfAccess												oUdfAccess	= oABM.CreateUdfAccess(sLogin);
			Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs	oSDFs		= new Valraria.Wireless.DetailsOutput.AddressBook.AddressBookEntrySDFs(oUdfAccess, CurrentEntry.Key);

			oSDFs.SetStringValueWebsite(pcs.Website.Text);
			oSDFs.SetStringValueEmail1(pcs.EmailAddress1.Text);
			oSDFs.SetStringValueEmail2(pcs.EmailAddress2.Text);
			oSDFs.SetStringValueEmail3(pcs.EmailAddress3.Text);

		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion


	}
}
