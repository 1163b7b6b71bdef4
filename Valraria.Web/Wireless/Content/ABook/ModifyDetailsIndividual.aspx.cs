/*
 * Serves a mobile ASP.NET form that creates a new individual address-book entry or edits an
 * existing one. Page_Load checks the session and the user's rights, reads the optional "key"
 * parameter (present means edit, absent means new) and builds the panel controls. On the first
 * request it loads the entry into the form, and if the user is returning from the
 * owner/read-access selector, it restores the values they had typed. The OK handler copies the
 * form into an entry, checks mandatory fields and the user's own owner/read membership, updates or
 * inserts the entry, then saves website and e-mail values and redirects to the details page. The
 * owner and read-access links park the panel controls in session under a random name and pass that
 * name to the selector page, which hands it back as "se".
 */
namespace Valraria.Wireless.Content.ABook
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
	using Valraria.Administrator;
	using System.Web.UI.MobileControls;
	using Valraria.Wireless;
    using Valraria.Portal.Shared;
	using Valraria.Wireless.DetailsOutput.AddressBook;
	using Encodable = Valraria.Wireless.Encodable;
	using BackLinkManagement = Valraria.Wireless.BackLinkManagement;
	using System.Web.SessionState;
    using NoRightsException = Valraria.Wireless.NoRightsException;
    using UdfManager = Valraria.Wireless.UdfManager;
    using UrlManagement = Valraria.Wireless.UrlManagement;
    using Valraria.Wireless.PanelControls;
    using Valraria.Wireless.PanelControls.ABook;

	/// <summary>
	/// Summary description for ModifyDetailsIndividual.
	/// </summary>
	public class ModifyDetailsIndividual : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		//************************************************************
		//****** Interface strings
		#region Interface Strings
		protected String interfaceStringNameAddr = "";
		/// <summary>
		/// Like the name/address string above, these start empty and are filled in
		/// SetInterfaceStrings before DataBind, so the page's binding expressions see the localized
		/// text.
		/// </summary>
		protected String interfaceStringPhoneNum = "";
		protected String interfaceStringEmailAddr = "";
		protected String interfaceStringCoDetails = "";
		protected String interfaceStringOk = "";
		protected String interfaceStringCancel = "";
		#endregion

		/// <summary>
		/// Not read anywhere in this class.
		/// </summary>
		public const bool DoNotShowEmptyRows = true;
		/// <summary>
		/// System detail-field id used in DisplayForm to copy a mandatory flag onto the entry, and
		/// in DisplayAbEntry to show a warning when that field is mandatory but has no value.
		/// </summary>
		private const int MAXEX_DIST_UDF_ID = 59900;

		//************************************************************
		//****** User interface controls 
		#region User interface controls
		protected DeviceSpecific iPhone;
		protected DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel modifyDetailsPanel;
		protected System.Web.UI.MobileControls.Label lblWarningMessage;
		protected Command btnOk;
		protected Command btnCancel;
		protected Form Form1;
		protected System.Web.UI.MobileControls.Image backLink;

		/// <summary>
		/// Rebuilt around modifyDetailsPanel on every Page_Load. On postbacks its controls carry
		/// the posted values that btnOk_OnClick reads.
		/// </summary>
		EditIndividualPanelControls pcs = null;
		/// <summary>
		/// Null or an empty Value both mean "new entry". Page_Load, btnOk_OnClick,
		/// btnCancel_OnClick, DisplayForm and DisplayAbEntry all test for both.
		/// </summary>
		Encodable CurrentKey = null;
		/// <summary>
		/// Not kept between requests. It is loaded in DisplayForm on the first request and loaded
		/// again in btnOk_OnClick on a postback.
		/// </summary>
		Individual CurrentEntry = null;

		protected System.Web.UI.MobileControls.Image mainLink;
		#endregion

		//************************************************************
		//****** Data Members
		#region Data Members
		AbEntryAccess eAccess;
		/// <summary>
		/// Used by SetSelectionListValue to turn an unknown list value into a user display name.
		/// </summary>
		UserAccess userAccess;
		/// <summary>
		/// Created in Page_Load for the current login, and used by DisplayForm and by the insert
		/// path of btnOk_OnClick.
		/// </summary>
		UdfAccess udfAccess;

		/// <summary>
		/// Detail-field access that supplies the system field definitions (sysUdfDefList) and their
		/// default values.
		/// </summary>
		DetailFieldAccess dfAccess;

		StrResourceMgr m_StrMgr;
		/// <summary>
		/// Filled in DisplayForm for display, and filled again in btnOk_OnClick after an insert so
		/// the default values can be stored for the new key.
		/// </summary>
		UdfDefinitionList udfDefList = null;
		UdfDefinitionList sysUdfDefList = null;

		#endregion

		/// <summary>
		/// Casts the context profile to the default profile type. Nothing in this class reads it.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		/// <summary>
		/// Casts the running application instance to the site's global application type.
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// Expects the session to already hold "StringResourceManager". Page_Load calls
		/// SessionManagement.CheckAccess before this method, and the strings must be set before
		/// DataBind runs or bound labels would show empty text.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrMgr = (StrResourceMgr)this.Session["StringResourceManager"];

			interfaceStringNameAddr = m_StrMgr.GetString(-1, "GEN_ABOOK_NAME_ADDR");
			interfaceStringPhoneNum = m_StrMgr.GetString(-1, "GEN_ABOOK_PHONE_NUM");
			interfaceStringEmailAddr = m_StrMgr.GetString(-1, "GEN_ABOOK_EMAIL_ADDR");
			interfaceStringCoDetails = m_StrMgr.GetString(-1, "GEN_ABOOK_IND_DETAILS");
			interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
			interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

			DataBind();
		}

		/// <summary>
		/// Runs on every request, so the rights checks and the default-owner block below apply to
		/// postbacks as well as to the first display.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SessionManagement.CheckAccess(this);

			SetInterfaceStrings();
			BackLinkManagement.SetSubst(this);

			// Encodable throws when the "key" parameter is missing. The exception is swallowed, so
			// CurrentKey stays null and the page works in new-entry mode.
			CurrentKey = null;
			try
			{
				CurrentKey = new Encodable(this, "key");
			}
			catch (System.Exception) // parameter does not exist
			{
				// is ok
			}

			AddressBookMaster ABookMaster = SessionManagement.ABMaster(this);
			String Login = SessionManagement.LoginString(this);

			userAccess = ABookMaster.CreateUserAccess(Login);
			udfAccess = ABookMaster.CreateUdfAccess(Login);

			dfAccess = ABookMaster.CreateDetailFieldAccess(Login);

			#region access right checks
			// Editing needs AbEntryModify, and creating needs AbEntryInsert. Each failure throws
			// NoRightsException with a localized message.
			if ((null != CurrentKey) && (0 < CurrentKey.Value.Length))
			{
				if (!SessionManagement.CurrentUser(this).Rights.AbEntryModify.Value)
				{
					throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_MODIFY_ENTRIES"));
				}

				// eAccess is created here only for the edit case, because the full-access test
				// needs it. A user without full access to this entry still passes if they hold
				// AllowModifyOtherUsersPrivateEntries.
				if (null == eAccess)
				{
					eAccess = ABookMaster.CreateAbEntryAccess(Login);
				}

				//allow use to modify other's entries only if he/she has the right
				if (!eAccess.IsFullAccessGranted(CurrentKey.Value) && !SessionManagement.CurrentUser(this).Rights.AllowModifyOtherUsersPrivateEntries.Value)
				{
					throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_ACCESS_ENTRIES"));
				}
			}
			else
			{
				if (!SessionManagement.CurrentUser(this).Rights.AbEntryInsert.Value)
				{
					throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_ABOOK_CREATE_ENTRIES"));
				}
			}


			#endregion access right checks

			// Must run before DisplayForm and before the selector copy below, because both write
			// into pcs.
			pcs = new EditIndividualPanelControls(modifyDetailsPanel, m_StrMgr);

			// If a new page request, instantiate the control with either the default
			// data or with the entry object itself.
			if (!IsPostBack)
			{
				// Runs only on the first request. On a postback the posted control values are
				// kept, and DisplayForm is not called again.
				DisplayForm();

				// if coming from selector
				try
				{
					// "se" names the session slot that MakeUrlForFullReadAccess filled with the
					// panel controls before leaving for the selector page. Copying after
					// DisplayForm lets the values typed before leaving override the stored ones. A
					// missing parameter, an empty slot or a wrong type in the slot all end in the
					// catch and leave DisplayForm's values in place.
					Encodable mpSelectorSessionId = new Encodable(this, "se");
					if (0 < mpSelectorSessionId.Value.Length && null != this.Session[mpSelectorSessionId.Value])
					{
						EditIndividualPanelControls pcs_Sel = (EditIndividualPanelControls)this.Session[mpSelectorSessionId.Value];
						this.pcs.MrMs.Selection.Value = pcs_Sel.MrMs.Selection.Value; ;

						this.pcs.FirstName.Text = pcs_Sel.FirstName.Text;
						this.pcs.MiddleName.Text = pcs_Sel.MiddleName.Text;
						this.pcs.LastName.Text = pcs_Sel.LastName.Text;

						this.pcs.Position.Text = pcs_Sel.Position.Text;
						this.pcs.CompanyName.Text = pcs_Sel.CompanyName.Text;
						this.pcs.Department.Text = pcs_Sel.Department.Text;
						this.pcs.Division.Text = pcs_Sel.Division.Text;
						this.pcs.AddressLine1.Text = pcs_Sel.AddressLine1.Text;
						this.pcs.AddressLine2.Text = pcs_Sel.AddressLine2.Text;
						this.pcs.City.Text = pcs_Sel.City.Text;
						this.pcs.StateProvince.Text = pcs_Sel.StateProvince.Text;
						this.pcs.ZipCode.Text = pcs_Sel.ZipCode.Text;
						this.pcs.Country.Selection.Value = pcs_Sel.Country.Selection.Value; ;
						this.pcs.Phone1Description.Selection.Value = pcs_Sel.Phone1Description.Selection.Value;
						this.pcs.Phone2Description.Selection.Value = pcs_Sel.Phone2Description.Selection.Value;
						this.pcs.Phone3Description.Selection.Value = pcs_Sel.Phone3Description.Selection.Value;
						this.pcs.Phone4Description.Selection.Value = pcs_Sel.Phone4Description.Selection.Value;
						this.pcs.Phone1.Text = pcs_Sel.Phone1.Text;
						this.pcs.Phone2.Text = pcs_Sel.Phone2.Text;
						this.pcs.Phone3.Text = pcs_Sel.Phone3.Text;
						this.pcs.Phone4.Text = pcs_Sel.Phone4.Text;
						this.pcs.Phone1Extension.Text = pcs_Sel.Phone1Extension.Text;
						this.pcs.Phone2Extension.Text = pcs_Sel.Phone2Extension.Text;
						this.pcs.Phone3Extension.Text = pcs_Sel.Phone3Extension.Text;
						this.pcs.Phone4Extension.Text = pcs_Sel.Phone4Extension.Text;
						this.pcs.Website.Text = pcs_Sel.Website.Text;
						this.pcs.EmailAddress1.Text = pcs_Sel.EmailAddress1.Text;
						this.pcs.EmailAddress2.Text = pcs_Sel.EmailAddress2.Text;
						this.pcs.EmailAddress3.Text = pcs_Sel.EmailAddress3.Text;
						this.pcs.EmailAddress1Description.Selection.Value = pcs_Sel.EmailAddress1Description.Selection.Value;
						this.pcs.EmailAddress2Description.Selection.Value = pcs_Sel.EmailAddress2Description.Selection.Value;
						this.pcs.EmailAddress3Description.Selection.Value = pcs_Sel.EmailAddress3Description.Selection.Value;
						this.pcs.AccountManager.Selection.Value = pcs_Sel.AccountManager.Selection.Value;
						this.pcs.SalesLead.Selection.Value = pcs_Sel.SalesLead.Selection.Value;
						this.pcs.Owner.Text = pcs_Sel.Owner.Text;
						this.pcs.OwnerKeys.Text = pcs_Sel.OwnerKeys.Text;
						// The read-access row is shown only when the owner key does not map back
						// to user id "*". The default block below applies the same rule.
						pcs.ReadAccess.Visible = pcs.LabelReadAccess.Visible = (Valraria.Data.User.GetUserIdFromKey(pcs.OwnerKeys.Text) != "*");
						this.pcs.ReadAccess.Text = pcs_Sel.ReadAccess.Text;
						this.pcs.ReadAccessKeys.Text = pcs_Sel.ReadAccessKeys.Text;

					}
				}
				catch (System.Exception) // parameter does not exist
				{
					// is ok
				}
			}

			//set default values for Owner, ReadAccess.
			if (pcs.OwnerKeys.Text.Length == 0)
			{
				// Runs only when no owner key is present yet. The owner is then set to the key for
				// id "*" and shown with the "public" text, and read access is cleared.
				pcs.OwnerKeys.Text = Valraria.Data.User.GetUserKeyFromId("*");
				pcs.ReadAccessKeys.Text = "";
				pcs.ReadAccess.Visible = pcs.LabelReadAccess.Visible = (Valraria.Data.User.GetUserIdFromKey(pcs.OwnerKeys.Text) != "*");
				pcs.Owner.Text = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
				pcs.ReadAccess.Text = m_StrMgr.GetString(-1, "GEN_TXT_PUBLIC");
			}
		}

		/// <summary>
		/// Gives the listed text boxes a size of 30. ZipCode and the four extension boxes are not
		/// in the list.
		/// </summary>
		private void ResetTextFieldWidth()
		{
			pcs.FirstName.Size = pcs.MiddleName.Size = pcs.LastName.Size = pcs.Position.Size = pcs.CompanyName.Size = pcs.Department.Size = pcs.Division.Size = pcs.AddressLine1.Size = pcs.AddressLine2.Size = pcs.City.Size = pcs.StateProvince.Size = pcs.Website.Size = pcs.Phone1.Size = pcs.Phone2.Size = pcs.Phone3.Size = pcs.Phone4.Size = pcs.EmailAddress1.Size = pcs.EmailAddress2.Size = pcs.EmailAddress3.Size = 30;
		}

		protected void btnOk_OnClick(object sender, System.EventArgs e)
		{
			// save entry

			String login = SessionManagement.LoginString(this);
			// Created anew here because Page_Load creates eAccess only for existing entries.
			eAccess = SessionManagement.ABMaster(this).CreateAbEntryAccess(login);
			EntityRightsAccess erAccess = SessionManagement.ABMaster(this).CreateEntityRightsAccess(login);

			// The panel content is expected to contain a control named "errorLabel". Every failure
			// path below reports through it.
			System.Web.UI.MobileControls.Label errorLabel = (System.Web.UI.MobileControls.Label)this.modifyDetailsPanel.Content.FindControl("errorLabel");

			// insert, update:
			// since the guest user can never have an entry edit box, we can take
			// it for granted that the User got be an object.
			try
			{
				// The entry is read again because CurrentEntry is not kept from the first request.
				// A new entry starts from the user's default entry, labelled for the address book
				// key held in session.
				if ((null != CurrentKey) && (0 < CurrentKey.Value.Length))
				{
					CurrentEntry = (Individual)MaxData.getEntryByKey(eAccess, CurrentKey.Value);
				}
				else
				{
					DefaultEntry defaultEntry = eAccess.ReadDefaultEntry(SessionManagement.CurrentUser(this).Key);
					CurrentEntry = new Individual(defaultEntry);
					CurrentEntry.SetFieldLabels(this.Session["__CurrentAddrBookKey__"].ToString());
				}
				// Refreshes the mandatory flags before the form values are copied in, so the
				// mandatory check below uses current flags.
				eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

				CurrentEntry.MrMs.Value = pcs.MrMs.Selection.Value;
				CurrentEntry.FirstName.Value = pcs.FirstName.Text;
				CurrentEntry.MiddleName.Value = pcs.MiddleName.Text;
				CurrentEntry.LastName.Value = pcs.LastName.Text;
				CurrentEntry.Position.Value = pcs.Position.Text;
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

                // If the account manager field is not modifiable, the stored value is kept and the
                // form selection is ignored.
                if (CurrentEntry.AccountManager.Modifiable == true)
                    CurrentEntry.AccountManager.Value = pcs.AccountManager.Selection.Value;

				// A selection value that is not numeric throws a FormatException here. The general
				// catch at the end reports it as a save error.
				CurrentEntry.LeadStatus.Value = int.Parse(pcs.SalesLead.Selection.Value);

                string fullAccessFieldKey = "";
                string readAccessFieldKey = "";

                // Built from the owner and read-access key lists in the form. The same object is
                // passed to Update or Insert, and its field keys are stored on the entry.
                EntityRights er = new EntityRights(pcs.OwnerKeys.Text, pcs.ReadAccessKeys.Text);
                fullAccessFieldKey = er.GetFullAccessFieldKey();
                readAccessFieldKey = er.GetReadAccessFieldKey();

                CurrentEntry.Owner.Value = fullAccessFieldKey;
                CurrentEntry.ReadAccess.Value = readAccessFieldKey;

                // Stops at the first mandatory field whose text is empty. For example, a mandatory
                // LastName left blank shows the missing-field message, and nothing is written.
                foreach (MxField field in CurrentEntry.FieldList)
                {
                    if (field.Mandatory && field.ToString().Length == 0)
                    {
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
                        return;
                    }
                }

                User curUser = SessionManagement.CurrentUser(this);

                // Users who may modify other users' private entries skip this check. For other
                // users, if the chosen owner/read sets leave them without read or full access, a
                // warning is shown and saving stops. When the warning label is not empty at the
                // time of the click, the check is skipped and saving goes ahead.
                if (!curUser.Rights.AllowModifyOtherUsersPrivateEntries.Value
                    && string.IsNullOrEmpty(lblWarningMessage.Text))
                {
                    GroupAccess ga = SessionManagement.ABMaster(this).CreateGroupAccess(login);
                    bool hasFullAccess = EntityRightsHelper.IsUserBelongsTo(curUser.Key, pcs.OwnerKeys.Text, ga);
                    bool hasReadAccess = EntityRightsHelper.IsUserBelongsTo(curUser.Key, pcs.ReadAccessKeys.Text, ga);

                    if (!hasReadAccess && !hasFullAccess)
                        lblWarningMessage.Text = m_StrMgr.GetString(-1, "MSG_SelAccMem_NoReadAccessRight");
                    else if (hasReadAccess && !hasFullAccess)
                        lblWarningMessage.Text = m_StrMgr.GetString(-1, "MSG_SelAccMem_NoFullAccessRight");
                    else
                        lblWarningMessage.Text = "";

                    if (lblWarningMessage.Text != "")
                    {
                        return;
                    }
                }

				// If Update or Insert throws an MxException, the message is set and the user stays
				// on the form, unless the new individual was already stored.
				if ((null != CurrentKey) && (0 < CurrentKey.Value.Length))
				{
					try
					{
						eAccess.Update(CurrentEntry, er);
					}
					catch (MxException)
					{
						errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
						return;
					}
					// The back-link substitution is cleared only after a successful update. On the
					// insert path it is left as is.
					BackLinkManagement.ClearSubst(this);
				}
				else
				{
					// Separates a failure before the entry was stored from a failure after it.
					// Only a failure before the entry was stored keeps the user on the form.
					bool entryInserted = false;
					try
					{
                        eAccess.Insert(CurrentEntry, er);
                        entryInserted = true;

						// Runs after Insert so the definitions are read for the stored entry's
						// key. Defaults are then loaded into the definitions, and only fields with
						// non-empty text are inserted. For example, a definition whose default
						// field prints as "" is skipped.
						udfDefList = udfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
						sysUdfDefList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);


						udfAccess.LoadCurrentUserDefaultEntryValues(ref udfDefList);
						dfAccess.LoadCurrentUserDefaultEntryValues(ref sysUdfDefList);

						foreach (UdfDefinition myUdfDef in udfDefList)
						{
							if (myUdfDef.Field != null && !String.IsNullOrEmpty(myUdfDef.Field.ToString()))
							{
								udfAccess.Insert(myUdfDef.Field, CurrentEntry.Key);
							}
						}

						// System field defaults are written through the same udfAccess.Insert call
						// as the user-defined ones.
						foreach (UdfDefinition myUdfDef in sysUdfDefList)
						{
							if (myUdfDef.Field != null && !String.IsNullOrEmpty(myUdfDef.Field.ToString()))
							{
								udfAccess.Insert(myUdfDef.Field, CurrentEntry.Key);
							}
						}
					}
					catch (MxException)
					{
						errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_MANDATORY_FIELD_MISSING");
						// Once the individual is stored, the form is left, so that OK cannot store it twice.
						if (!entryInserted)
							return;
					}
				}
				// Reached after a successful update, after a successful insert, or after an insert
				// whose follow-up field writes failed. In each case the website and e-mail values
				// are saved and the details page is opened for the entry's key.
				SaveSDFs();
				Encodable entryArg = new Encodable(this, "key", true, CurrentEntry.Key);
				RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(entryArg.Value));
			}
			catch (InputDataException ide)
			{
				// Input errors show their own message and leave the user on the form.
				errorLabel.Text = ide.Message;
			}
			catch (System.Exception exp)
			{
				// Any other failure shows the localized save-error prefix followed by the
				// exception message.
				errorLabel.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_EXP_SAVING_INDIVIDUAL") + exp.Message;
			}
		}

		/// <summary>
		/// Looks up the system field definition with the given id. When a definition is found, it
		/// copies that definition's mandatory setting onto the matching basic field of
		/// CurrentEntry. Must run after CurrentEntry is loaded.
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
		/// Clears the back-link substitution, then returns to the address-book start page for a new
		/// entry or to the entry's details page when editing.
		/// </summary>
		protected void btnCancel_OnClick(object sender, System.EventArgs e)
		{
			BackLinkManagement.ClearSubst(this);

			if ((null == CurrentKey) || (CurrentKey.Value.Length == 0))
			{
				RedirectToMobilePage(UrlManagement.AbEntryDefaultUrl());
			}
			else
			{
				RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(CurrentKey.Value));
			}
		}

		//
		//--- ReadAccess & Owner
		//
		protected void lblOwner_OnClick(System.Object sender, System.EventArgs e)
		{
			// Mode "f" opens the selector for the owner (full-access) list.
			String url = MakeUrlForFullReadAccess("f");
			RedirectToMobilePage(url);
		}

		protected void lblReadAccess_OnClick(System.Object sender, System.EventArgs e)
		{
			// Mode "r" opens the selector for the read-access list.
			String url = MakeUrlForFullReadAccess("r");
			RedirectToMobilePage(url);
		}

		//encoding the parameters for URL when adding Name/{Group1,...}
		//            to ReadAccess/Full access. This is not for storage.
		private String EncodeParamForUrl(String s)
		{
			// Percent-encodes the reserved characters listed, so that key lists survive in the
			// query string. For example, "a,b/c" becomes "a%2Cb%2Fc".
			return s.Replace("$", "%24").Replace("&", "%26")
				.Replace("+", "%2B").Replace(",", "%2C")
				.Replace("/", "%2F").Replace("$", "%24")
				.Replace(":", "%3A").Replace(";", "%3B")
				.Replace("=", "%3D").Replace("?", "%3F")
				.Replace("@", "%40");
		}

		/// <summary>
		/// Saves the whole panel-control object in session and builds the selector URL with mode,
		/// owner keys, read keys, the session slot name, the entry key and the type "individual".
		/// Page_Load reads the slot back when the selector returns with "se".
		/// </summary>
		private String MakeUrlForFullReadAccess(String mode)
		{
			String owner = pcs.OwnerKeys.Text;
			String readAccess = pcs.ReadAccessKeys.Text;
			Random randomNumber;
			String sessionKeyName, key;

			DateTime time = System.DateTime.Now;
			// The tick count is cast to Int32 and used as the seed, and Next(10000000, 99999999)
			// yields an eight-digit number from 10000000 to 99999998.
			randomNumber = new Random((Int32)time.Ticks);
			sessionKeyName = "ModAbEntrySession" + randomNumber.Next(10000000, 99999999);

			// The live pcs object is stored, so the selector page and the later Page_Load read the
			// same control instances' values.
			this.Session[sessionKeyName] = pcs;

			if (CurrentKey != null)
			{
				key = CurrentKey.Value;
			}
			else
			{
				key = "";
			}

			// An unsaved entry sends an empty key, which keeps the returning page in new-entry
			// mode.
			return string.Format("../ABook/ModifyFullReadAccess.aspx?mo={0}&fa={1}&ra={2}&se={3}&key={4}&type={5}", mode, this.EncodeParamForUrl(owner), EncodeParamForUrl(readAccess), sessionKeyName, EncodeParamForUrl(key), "individual");
		}

		/// <summary>
		/// Loads the entry (existing or default), refreshes its mandatory flags, reads the
		/// user-defined and system field definitions, and applies three system-field mandatory
		/// settings. On the first request it then prefills the selection lists and writes the entry
		/// into the controls.
		/// </summary>
		private void DisplayForm()
		{
			// entry access
			AddressBookMaster abm = SessionManagement.ABMaster(this);
			String login = SessionManagement.LoginString(this);

			if (null == eAccess)
			{
				eAccess = abm.CreateAbEntryAccess(login);
			}

			OptionAccess oAccess = abm.CreateOptionAccess(login);
			EntityRightsAccess erAccess = abm.CreateEntityRightsAccess(login);

			// read data


			if ((null != CurrentKey) && (0 < CurrentKey.Value.Length))
			{

				CurrentEntry = (Individual)MaxData.getEntryByKey(eAccess, CurrentKey.Value);
			}
			else
			{
				DefaultEntry defaultEntry = eAccess.ReadDefaultEntry(SessionManagement.CurrentUser(this).Key);
				CurrentEntry = new Individual(defaultEntry);
				CurrentEntry.SetFieldLabels(this.Session["__CurrentAddrBookKey__"].ToString());
			}
			eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

			udfDefList = udfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
			sysUdfDefList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
			// These calls need sysUdfDefList and CurrentEntry from the lines above.
			SetSystemFieldMandatoryProperty(sysUdfDefList, MAXEX_DIST_UDF_ID);
			SetSystemFieldMandatoryProperty(sysUdfDefList, 60030);
			SetSystemFieldMandatoryProperty(sysUdfDefList, 60031);

			// initalize controls
			if (!IsPostBack)
			{
				bool NewEntry = ((null == CurrentKey) || (0 == CurrentKey.Value.Length));
				User CurrentUser = SessionManagement.CurrentUser(this);
				// Lists are filled before DisplayAbEntry so that SetSelectionListValue can find
				// the entry's values among the items.
				pcs.PrefillLists(this, eAccess, oAccess, erAccess, CurrentEntry, CurrentUser, NewEntry);
			}

			//Display data on the form
			DisplayAbEntry();
		}

		private void DisplayViewActionsCombos()
		{

		}

		/// <summary>
		/// First clears every selection, then selects each item whose Value compares equal to
		/// sValue, so several matching items would all end up selected. If nothing matches, a new
		/// item is added and selected. Its text is the user display name for sValue, or sValue
		/// itself when the lookup returns "".
		/// </summary>
		private void SetSelectionListValue(ref SelectionList oControl, String sValue)
		{
			//Select correct value in the selection list
			bool isFound = false;
			foreach (MobileListItem myItem in oControl.Items)
			{
				myItem.Selected = false;
			}

			foreach (MobileListItem myItem in oControl.Items)
			{
				if (myItem.Value.CompareTo(sValue) == 0)
				{
					myItem.Selected = true;
					isFound = true;
				}
			}

			if (isFound == false)
			{
				// Values missing from a list, such as an owner key not offered in the account
				// manager list, still show a readable name this way.
				String userName = MaxData.getUserDisplayNameByKey(this, userAccess, sValue);
				if (userName == "")
				{
					userName = sValue;
				}
				MobileListItem myItem = new MobileListItem(userName, sValue);
				myItem.Selected = true;
				oControl.Items.Add(myItem);
			}

			return;
		}

		/// <summary>
		/// Sets the header for new or modify mode and applies field properties for "Individual". It
		/// then writes every entry value into the controls, using SetSelectionListValue for the
		/// lists and SetupSDFs for website and e-mails.
		/// </summary>
		private void DisplayAbEntry()
		{
			// Header
			if ((null != CurrentKey) && (0 < CurrentKey.Value.Length))
			{
				pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_MODIFY_INDIVIDUAL");
				// Only in modify mode: when this system field is mandatory and has no value, the
				// panel's "warningLabel" is made visible with the matching message.
				UdfDefinition myUdfDef = UdfManager.GetUdfDefByID(sysUdfDefList, MAXEX_DIST_UDF_ID);
				if (myUdfDef != null && myUdfDef.Mandatory == true && myUdfDef.Field == null)
				{
					System.Web.UI.MobileControls.Label warningLabel = (System.Web.UI.MobileControls.Label)this.modifyDetailsPanel.Content.FindControl("warningLabel");
					warningLabel.Visible = true;
					warningLabel.Text = m_StrMgr.GetString(-1, "MSG_MAXEXCHANGE_DISTRBUTION_MANDATORY");
				}
			}
			else
			{
				pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEW_INDIVIDUAL");
			}

			// enable/disable the fields
			pcs.SetFieldProperties("Individual");

			// mr/ms : list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.MrMs, CurrentEntry.MrMs.Value);

			pcs.FirstName.Text = CurrentEntry.FirstName.Value;
			pcs.MiddleName.Text = CurrentEntry.MiddleName.Value;
			pcs.LastName.Text = CurrentEntry.LastName.Value;
			pcs.Position.Text = CurrentEntry.Position.Value;

			// the company name
			pcs.CompanyName.Text = CurrentEntry.CompanyName.Value;

			pcs.Department.Text = CurrentEntry.Department.Value;
			pcs.Division.Text = CurrentEntry.Division.Value;

			// address
			pcs.AddressLine1.Text = CurrentEntry.CurrentAddress.AddressLine1.Value;
			pcs.AddressLine2.Text = CurrentEntry.CurrentAddress.AddressLine2.Value;
			pcs.City.Text = CurrentEntry.CurrentAddress.City.Value;
			pcs.StateProvince.Text = CurrentEntry.CurrentAddress.StateProvince.Value;
			pcs.ZipCode.Text = CurrentEntry.CurrentAddress.ZipCode.Value;

			// country: list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.Country, CurrentEntry.CurrentAddress.Country.Value);

			// phone
			// Phone1Description: list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.Phone1Description, CurrentEntry.Phone1Description.Value);
			// Phone2Description: list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.Phone2Description, CurrentEntry.Phone2Description.Value);
			// Phone3Description: list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.Phone3Description, CurrentEntry.Phone3Description.Value);
			// Phone4Description: list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.Phone4Description, CurrentEntry.Phone4Description.Value);

			pcs.Phone1.Text = CurrentEntry.Phone1.Value;
			pcs.Phone2.Text = CurrentEntry.Phone2.Value;
			pcs.Phone3.Text = CurrentEntry.Phone3.Value;
			pcs.Phone4.Text = CurrentEntry.Phone4.Value;

			pcs.Phone1Extension.Text = CurrentEntry.Phone1Extension.Value;
			pcs.Phone2Extension.Text = CurrentEntry.Phone2Extension.Value;
			pcs.Phone3Extension.Text = CurrentEntry.Phone3Extension.Value;
			pcs.Phone4Extension.Text = CurrentEntry.Phone4Extension.Value;

			// emails
			// EmailAddress1Description: list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.EmailAddress1Description, CurrentEntry.EmailAddress1Description.Value);
			// EmailAddress2Description: list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.EmailAddress2Description, CurrentEntry.EmailAddress2Description.Value);
			// EmailAddress3Description: list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.EmailAddress3Description, CurrentEntry.EmailAddress3Description.Value);

			// active account manager: list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.AccountManager, CurrentEntry.AccountManager.Value);

			// sales lead status: list, value already set (if at all by default)
			SetSelectionListValue(ref pcs.SalesLead, CurrentEntry.LeadStatus.ToString());

			// SDFs
			SetupSDFs();
		}

		#region SDFs

		// the SDF object
		private void SetupSDFs()
		{
			// Called from DisplayAbEntry, so after CurrentEntry is loaded. The null check guards
			// against being called before that.
			if (null == CurrentEntry)
			{
				return;
			}

			// get the entry access
			AddressBookMaster abm = SessionManagement.ABMaster(this);
			String login = SessionManagement.LoginString(this);

			UdfAccess UdfAccess = abm.CreateUdfAccess(login);

			// Website and e-mail values are read from a separate store keyed by the entry key, not
			// from the entry's own fields.
			AddressBookEntrySDFs abSDF = new AddressBookEntrySDFs(UdfAccess, CurrentEntry.Key);

			// website
			pcs.Website.Text = abSDF.GetStringValueWebsite();
			pcs.EmailAddress1.Text = abSDF.GetStringValueEmail1();
			pcs.EmailAddress2.Text = abSDF.GetStringValueEmail2();
			pcs.EmailAddress3.Text = abSDF.GetStringValueEmail3();
		}

		// the SDF object
		private void SaveSDFs()
		{
			// Called from btnOk_OnClick after Update or Insert, so it writes against the key
			// CurrentEntry holds at that point.
			if (null == CurrentEntry)
			{
				return;
			}

			// get the entry access
			AddressBookMaster abm = SessionManagement.ABMaster(this);
			String login = SessionManagement.LoginString(this);

			UdfAccess UdfAccess = abm.CreateUdfAccess(login);

			AddressBookEntrySDFs abSDF = new AddressBookEntrySDFs(UdfAccess, CurrentEntry.Key);

			abSDF.SetStringValueWebsite(pcs.Website.Text);

			//save the emails to the sdf
			abSDF.SetStringValueEmail1(pcs.EmailAddress1.Text);
			abSDF.SetStringValueEmail2(pcs.EmailAddress2.Text);
			abSDF.SetStringValueEmail3(pcs.EmailAddress3.Text);
		}

		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Runs InitializeComponent before the base initialization, so designer wiring is in place
		/// when the base page sets up its controls.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
