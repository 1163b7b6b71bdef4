/*
 * Exposes six SOAP web methods on a partial web service class, each a thin wrapper over one
 * operation of an access object from the Valraria.Data layer. Every method follows the same
 * sequence: fetch the address book master, create an access object bound to the caller's login
 * string, turn off field label population, run the operation, and return true. Results travel back
 * through ref parameters, and a Valraria.Data.MxException is turned into an ErrorMessage plus a
 * false return value. Any other exception is not caught here and leaves the method. The attachment
 * removal method also copies a client-side attachment into a data-layer object field by field
 * before the call, then copies the whole object back into the ref parameter afterwards.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Returns through ReturnValue the string that DocumentAccess.GetQ4StartDate produces for the
	/// given fiscal year. The bool result only reports whether a Valraria.Data.MxException
	/// occurred, so callers must check it before they trust ReturnValue.
	/// </summary>
	[WebMethod]
	public bool DocumentAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) 
	{
		// Starts as success; only the catch block below can change it to false, so an operation
		// that returns normally always yields true.
		bool returnValue = true;
		// An out parameter must be definitely assigned before the method returns; setting it to
		// null first covers the success path, where the catch block never runs.
		errMsg = null;
		try 
		{
			// GetAddressBookMaster is defined elsewhere in this partial class; its result is the
			// factory for the per-call access object created next.
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			// A new access object is created on every call from the login string the client sends,
			// so no access state is kept between web method calls.
			Valraria.Data.DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
			// Field label population is switched off on this access object before the operation
			// runs; every wrapper in this class does the same right after creating its access
			// object.
			documentAccess.PopulateFieldLabels = false;
			// ReturnValue is assigned only when GetQ4StartDate returns normally; if it throws, the
			// caller's ref value goes back exactly as it was sent.
			ReturnValue = documentAccess.GetQ4StartDate(fiscalYear);
		} 
		catch (Valraria.Data.MxException exception) 
		{
			// Only Valraria.Data.MxException is caught; any other exception type escapes the
			// method and is left to the web service runtime.
			returnValue = false;
			// A fresh ErrorMessage carries the exception's detail and message text back to the
			// client through the out parameter.
			errMsg = new ErrorMessage();
			errMsg.Detail = exception.ErrorDetail;
			errMsg.Message = exception.ErrorMessage;
		} 
		// True when the operation completed, false when an MxException was caught and errMsg was
		// filled in.
		return returnValue;
	}

	/// <summary>
	/// Passes through CSCaseAccess.IsUserNotificationTemplateDefinedForCSCaseEscalate, which takes
	/// no arguments beyond the login-bound access object. When the call fails, ReturnValue keeps
	/// the client's incoming bool, so a false ReturnValue by itself does not mean the check ran.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessIsUserNotificationTemplateDefinedForCSCaseEscalate(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg) 
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			// The case access object is bound to the caller's login string, so the answer is
			// computed in the context of that session.
			Valraria.Data.CSCaseAccess cSCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
			cSCaseAccess.PopulateFieldLabels = false;
			// Written only on success; on an MxException the assignment is skipped and the
			// caller's ref bool is echoed back unchanged.
			ReturnValue = cSCaseAccess.IsUserNotificationTemplateDefinedForCSCaseEscalate();
		} 
		catch (Valraria.Data.MxException exception) 
		{
			// Same error translation as every other wrapper here: false return plus an
			// ErrorMessage with Detail and Message taken from the exception.
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = exception.ErrorDetail;
			errMsg.Message = exception.ErrorMessage;
		} 
		return returnValue;
	}

	/// <summary>
	/// Runs UdfAccess.UdfSetupCloneCampaignFolderContents with the two folder keys. No value comes
	/// back; success is reported only through the bool result and errMsg.
	/// </summary>
	[WebMethod]
	public bool UdfAccessUdfSetupCloneCampaignFolderContents(string sLoginString, string udfSetupFolderKey, string udfSetupFolderToCloneKey, out ErrorMessage errMsg) 
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			// A UdfAccess object is created per call from the login string, following the same
			// access-object pattern as the other wrappers.
			Valraria.Data.UdfAccess udfAccess = addressBookMaster.CreateUdfAccess(sLoginString);
			udfAccess.PopulateFieldLabels = false;
			// Both keys are forwarded exactly as received; no null or empty check happens at this
			// level, so any validation of them is left to the data layer.
			udfAccess.UdfSetupCloneCampaignFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
		} 
		catch (Valraria.Data.MxException exception) 
		{
			// If cloning throws an MxException, the method reports failure; whether any part of
			// the clone was already applied depends on the data layer, not on this wrapper.
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = exception.ErrorDetail;
			errMsg.Message = exception.ErrorMessage;
		} 
		return returnValue;
	}

	/// <summary>
	/// Gets the third-quarter start date string for a fiscal year. Unlike the Q4 wrapper above,
	/// which goes through DocumentAccess, this one goes through an AddressAccess object created
	/// from the same login string.
	/// </summary>
	[WebMethod]
	public bool AddressAccessGetQ3StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) 
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			Valraria.Data.AddressAccess addressAccess = addressBookMaster.CreateAddressAccess(sLoginString);
			addressAccess.PopulateFieldLabels = false;
			// As with the Q4 wrapper, ReturnValue is set only if GetQ3StartDate returns normally;
			// on an MxException the incoming ref string is left untouched.
			ReturnValue = addressAccess.GetQ3StartDate(fiscalYear);
		} 
		catch (Valraria.Data.MxException exception) 
		{
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = exception.ErrorDetail;
			errMsg.Message = exception.ErrorMessage;
		} 
		return returnValue;
	}

	/// <summary>
	/// Reads the configured fiscal year start month through OptionAccess and converts it from the
	/// data-layer enum into the web service's own FiscalYearStartMonth enum, which is what the SOAP
	/// client sees.
	/// </summary>
	[WebMethod]
	public bool OptionAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg) 
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			Valraria.Data.OptionAccess optionAccess = addressBookMaster.CreateOptionAccess(sLoginString);
			optionAccess.PopulateFieldLabels = false;
			// The data-layer value is kept in a local variable so it can be mapped by the switch
			// that follows rather than exposed directly to the client.
			Valraria.Data.FiscalYearStartMonth fiscalYearStartMonth = optionAccess.ReadFiscalYearStartMonth();
			// A January default is set before the switch, so a data-layer value that matches none
			// of the twelve cases still yields January. If ReadFiscalYearStartMonth throws, this
			// line never runs and ReturnValue keeps the client's incoming value.
			ReturnValue = FiscalYearStartMonth.January;
			// The switch maps the enums by member name, one case per month, so the two enum types
			// do not need to share underlying numeric values. For example, a data-layer March
			// always becomes the service's March, whatever integer each enum gives it.
			switch (fiscalYearStartMonth) 
			{
				// January is mapped explicitly even though the default above already set it, so
				// each of the twelve months has its own case.
				case Valraria.Data.FiscalYearStartMonth.January: 
				{
					ReturnValue = FiscalYearStartMonth.January;
					break;
				}

				case Valraria.Data.FiscalYearStartMonth.February: 
				{
					ReturnValue = FiscalYearStartMonth.February;
					break;
				}

				case Valraria.Data.FiscalYearStartMonth.March: 
				{
					ReturnValue = FiscalYearStartMonth.March;
					break;
				}

				case Valraria.Data.FiscalYearStartMonth.April: 
				{
					ReturnValue = FiscalYearStartMonth.April;
					break;
				}

				case Valraria.Data.FiscalYearStartMonth.May: 
				{
					ReturnValue = FiscalYearStartMonth.May;
					break;
				}

				case Valraria.Data.FiscalYearStartMonth.June: 
				{
					ReturnValue = FiscalYearStartMonth.June;
					break;
				}

				case Valraria.Data.FiscalYearStartMonth.July: 
				{
					ReturnValue = FiscalYearStartMonth.July;
					break;
				}

				case Valraria.Data.FiscalYearStartMonth.August: 
				{
					ReturnValue = FiscalYearStartMonth.August;
					break;
				}

				case Valraria.Data.FiscalYearStartMonth.September: 
				{
					ReturnValue = FiscalYearStartMonth.September;
					break;
				}

				case Valraria.Data.FiscalYearStartMonth.October: 
				{
					ReturnValue = FiscalYearStartMonth.October;
					break;
				}

				case Valraria.Data.FiscalYearStartMonth.November: 
				{
					ReturnValue = FiscalYearStartMonth.November;
					break;
				}

				// December is the last case; no default branch exists, so values outside the
				// twelve fall through to the January default.
				case Valraria.Data.FiscalYearStartMonth.December: 
				{
					ReturnValue = FiscalYearStartMonth.December;
					break;
				}
			}
		} 
		catch (Valraria.Data.MxException exception) 
		{
			// A failure while reading the option is reported only through the false result and
			// errMsg; ReturnValue keeps whatever the client sent.
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = exception.ErrorDetail;
			errMsg.Message = exception.ErrorMessage;
		} 
		return returnValue;
	}

	/// <summary>
	/// Builds a data-layer AutoCampaignEmailAttachment from the client's attachment and calls
	/// CampaignAccess.RemoveEmailActivityAttachment with it. On success it then overwrites the
	/// client's ref attachment with the object's full state, field values and field metadata alike.
	/// </summary>
	[WebMethod]
	public bool CampaignAccessRemoveEmailActivityAttachment(string sLoginString, ref AutoCampaignEmailAttachment emailAttachment, out ErrorMessage errMsg) 
	{
		bool returnValue = true;
		errMsg = null;
		try 
		{
			Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
			// The campaign access object is bound to the caller's login string, like every other
			// access object in this class.
			Valraria.Data.CampaignAccess campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
			campaignAccess.PopulateFieldLabels = false;
			// A new data-layer object is built on every call; it starts with the data layer's own
			// defaults, and the copy steps below overwrite only some of them.
			Valraria.Data.AutoCampaignEmailAttachment autoCampaignEmailAttachment = new Valraria.Data.AutoCampaignEmailAttachment();
			// The client's key is applied only when it is non-null and non-empty; otherwise the
			// new object keeps whatever key it was constructed with.
			if (emailAttachment.Key != null && emailAttachment.Key.Length > 0) 
			{
				((Valraria.Data.MxObject)autoCampaignEmailAttachment).ResetKey(emailAttachment.Key);
			} 
			// Each field is written only if the data-layer object reports it as Modifiable.
			// Inside, Value is copied only when the client's value is non-null, so a null leaves
			// the default in place, while Tag is copied whenever the field is modifiable, even if
			// it is null.
			if (((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).Modifiable) 
			{
				if (emailAttachment.PathName.Value != null)
                    autoCampaignEmailAttachment.PathName.Value = emailAttachment.PathName.Value;
                ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).Tag = emailAttachment.PathName.Tag;
			} 
			// EmailStatus uses the same rule: skipped unless modifiable, Value only if non-null,
			// Tag always.
			if (((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).Modifiable) 
			{
				if (emailAttachment.EmailStatus.Value != null)
                    autoCampaignEmailAttachment.EmailStatus.Value = emailAttachment.EmailStatus.Value;
                ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).Tag = emailAttachment.EmailStatus.Tag;
			} 
			// Name, Extension, Description, Owner, Status and Size are reached through a cast to
			// Valraria.Data.Library, while PathName, EmailStatus and FileName are read directly
			// from the attachment type.
			if (((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).Modifiable) 
			{
				if (emailAttachment.Name.Value != null)
                    ((Valraria.Data.Library)autoCampaignEmailAttachment).Name.Value = emailAttachment.Name.Value;
                ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).Tag = emailAttachment.Name.Tag;
			} 
			if (((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).Modifiable) 
			{
				if (emailAttachment.Extension.Value != null)
                    ((Valraria.Data.Library)autoCampaignEmailAttachment).Extension.Value = emailAttachment.Extension.Value;
                ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).Tag = emailAttachment.Extension.Tag;
			} 
			// Description follows the same modifiable-then-non-null-value rule as Name and
			// Extension above.
			if (((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).Modifiable) 
			{
				if (emailAttachment.Description.Value != null)
                    ((Valraria.Data.Library)autoCampaignEmailAttachment).Description.Value = emailAttachment.Description.Value;
                ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).Tag = emailAttachment.Description.Tag;
			} 
			// Owner is copied under the same rule; an Owner value of null from the client leaves
			// the default owner on the new object.
			if (((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).Modifiable) 
			{
				if (emailAttachment.Owner.Value != null)
                    ((Valraria.Data.Library)autoCampaignEmailAttachment).Owner.Value = emailAttachment.Owner.Value;
                ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).Tag = emailAttachment.Owner.Tag;
			} 
			// For Status and Size the Value is copied with no null check, unlike the string-style
			// fields above; these two fields carry minimum and maximum values rather than
			// character limits.
			if (((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).Modifiable) 
			{
				((Valraria.Data.Library)autoCampaignEmailAttachment).Status.Value = emailAttachment.Status.Value;
                ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).Tag = emailAttachment.Status.Tag;
			} 
			// Size, like Status, copies Value and Tag whenever the field is modifiable.
			if (((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).Modifiable) 
			{
				((Valraria.Data.Library)autoCampaignEmailAttachment).Size.Value = emailAttachment.Size.Value;
                ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).Tag = emailAttachment.Size.Tag;
			} 
			// FileName is the last field copied in and follows the non-null Value rule.
			if (((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).Modifiable) 
			{
				if (emailAttachment.FileName.Value != null)
                    autoCampaignEmailAttachment.FileName.Value = emailAttachment.FileName.Value;
                ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).Tag = emailAttachment.FileName.Tag;
			} 

			// OwnerAddressBook is not gated by a Modifiable check; it is set whenever the client
			// supplies a non-null value.
			if (emailAttachment.OwnerAddressBook != null)
				autoCampaignEmailAttachment.OwnerAddressBook = emailAttachment.OwnerAddressBook;

			// The removal runs on the populated data-layer object. Everything after this line runs
			// only if the call returns without throwing.
			campaignAccess.RemoveEmailActivityAttachment(autoCampaignEmailAttachment);

			// From here on, the data-layer object's state is copied back into the client's ref
			// attachment, so the client receives any values the removal changed together with
			// field metadata such as character limits, option list settings, mandatory and
			// modifiable flags, labels and names.
			emailAttachment.PathName.MustBeUserOrGroupKey = autoCampaignEmailAttachment.PathName.MustBeUserOrGroupKey;
			emailAttachment.PathName.MustBeUserKey = autoCampaignEmailAttachment.PathName.MustBeUserKey;
			emailAttachment.PathName.MaximumCharacters = autoCampaignEmailAttachment.PathName.MaximumCharacters;
			emailAttachment.PathName.MinimumCharacters = autoCampaignEmailAttachment.PathName.MinimumCharacters;
			emailAttachment.PathName.Value = autoCampaignEmailAttachment.PathName.Value;
			// Key, option list, mandatory, resource, modifiable, label, name and tag properties
			// are read through a cast to Valraria.Data.MxField, while the character limits and
			// user-key flags are read from the typed field directly.
			emailAttachment.PathName.Key = ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).Key;
			emailAttachment.PathName.OptionListDefined = ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).OptionListDefined;
			emailAttachment.PathName.OptionListExclusive = ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).OptionListExclusive;
			emailAttachment.PathName.Mandatory = ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).Mandatory;
			emailAttachment.PathName.OptionListId = ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).OptionListId;
			emailAttachment.PathName.ResourceId = ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).ResourceId;
			emailAttachment.PathName.Modifiable = ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).Modifiable;
			emailAttachment.PathName.FieldLabel = ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).FieldLabel;
			emailAttachment.PathName.FieldName = ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).FieldName;
			emailAttachment.PathName.Tag = ((Valraria.Data.MxField)autoCampaignEmailAttachment.PathName).Tag;
			// EmailStatus metadata is copied back with the same set of properties as PathName.
			emailAttachment.EmailStatus.MustBeUserOrGroupKey = autoCampaignEmailAttachment.EmailStatus.MustBeUserOrGroupKey;
			emailAttachment.EmailStatus.MustBeUserKey = autoCampaignEmailAttachment.EmailStatus.MustBeUserKey;
			emailAttachment.EmailStatus.MaximumCharacters = autoCampaignEmailAttachment.EmailStatus.MaximumCharacters;
			emailAttachment.EmailStatus.MinimumCharacters = autoCampaignEmailAttachment.EmailStatus.MinimumCharacters;
			emailAttachment.EmailStatus.Value = autoCampaignEmailAttachment.EmailStatus.Value;
			emailAttachment.EmailStatus.Key = ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).Key;
			emailAttachment.EmailStatus.OptionListDefined = ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).OptionListDefined;
			emailAttachment.EmailStatus.OptionListExclusive = ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).OptionListExclusive;
			emailAttachment.EmailStatus.Mandatory = ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).Mandatory;
			emailAttachment.EmailStatus.OptionListId = ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).OptionListId;
			emailAttachment.EmailStatus.ResourceId = ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).ResourceId;
			emailAttachment.EmailStatus.Modifiable = ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).Modifiable;
			emailAttachment.EmailStatus.FieldLabel = ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).FieldLabel;
			emailAttachment.EmailStatus.FieldName = ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).FieldName;
			emailAttachment.EmailStatus.Tag = ((Valraria.Data.MxField)autoCampaignEmailAttachment.EmailStatus).Tag;
			// The Library-level fields are copied back through the same Library cast that was used
			// when sending them in.
			emailAttachment.Name.MustBeUserOrGroupKey = ((Valraria.Data.Library)autoCampaignEmailAttachment).Name.MustBeUserOrGroupKey;
			emailAttachment.Name.MustBeUserKey = ((Valraria.Data.Library)autoCampaignEmailAttachment).Name.MustBeUserKey;
			emailAttachment.Name.MaximumCharacters = ((Valraria.Data.Library)autoCampaignEmailAttachment).Name.MaximumCharacters;
			emailAttachment.Name.MinimumCharacters = ((Valraria.Data.Library)autoCampaignEmailAttachment).Name.MinimumCharacters;
			emailAttachment.Name.Value = ((Valraria.Data.Library)autoCampaignEmailAttachment).Name.Value;
			emailAttachment.Name.Key = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).Key;
			emailAttachment.Name.OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).OptionListDefined;
			emailAttachment.Name.OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).OptionListExclusive;
			emailAttachment.Name.Mandatory = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).Mandatory;
			emailAttachment.Name.OptionListId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).OptionListId;
			emailAttachment.Name.ResourceId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).ResourceId;
			emailAttachment.Name.Modifiable = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).Modifiable;
			emailAttachment.Name.FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).FieldLabel;
			emailAttachment.Name.FieldName = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).FieldName;
			emailAttachment.Name.Tag = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Name).Tag;
			emailAttachment.Extension.MustBeUserOrGroupKey = ((Valraria.Data.Library)autoCampaignEmailAttachment).Extension.MustBeUserOrGroupKey;
			emailAttachment.Extension.MustBeUserKey = ((Valraria.Data.Library)autoCampaignEmailAttachment).Extension.MustBeUserKey;
			emailAttachment.Extension.MaximumCharacters = ((Valraria.Data.Library)autoCampaignEmailAttachment).Extension.MaximumCharacters;
			emailAttachment.Extension.MinimumCharacters = ((Valraria.Data.Library)autoCampaignEmailAttachment).Extension.MinimumCharacters;
			emailAttachment.Extension.Value = ((Valraria.Data.Library)autoCampaignEmailAttachment).Extension.Value;
			emailAttachment.Extension.Key = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).Key;
			emailAttachment.Extension.OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).OptionListDefined;
			emailAttachment.Extension.OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).OptionListExclusive;
			emailAttachment.Extension.Mandatory = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).Mandatory;
			emailAttachment.Extension.OptionListId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).OptionListId;
			emailAttachment.Extension.ResourceId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).ResourceId;
			emailAttachment.Extension.Modifiable = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).Modifiable;
			emailAttachment.Extension.FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).FieldLabel;
			emailAttachment.Extension.FieldName = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).FieldName;
			emailAttachment.Extension.Tag = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Extension).Tag;
			// Description's full metadata set is returned along with its value.
			emailAttachment.Description.MustBeUserOrGroupKey = ((Valraria.Data.Library)autoCampaignEmailAttachment).Description.MustBeUserOrGroupKey;
			emailAttachment.Description.MustBeUserKey = ((Valraria.Data.Library)autoCampaignEmailAttachment).Description.MustBeUserKey;
			emailAttachment.Description.MaximumCharacters = ((Valraria.Data.Library)autoCampaignEmailAttachment).Description.MaximumCharacters;
			emailAttachment.Description.MinimumCharacters = ((Valraria.Data.Library)autoCampaignEmailAttachment).Description.MinimumCharacters;
			emailAttachment.Description.Value = ((Valraria.Data.Library)autoCampaignEmailAttachment).Description.Value;
			emailAttachment.Description.Key = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).Key;
			emailAttachment.Description.OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).OptionListDefined;
			emailAttachment.Description.OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).OptionListExclusive;
			emailAttachment.Description.Mandatory = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).Mandatory;
			emailAttachment.Description.OptionListId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).OptionListId;
			emailAttachment.Description.ResourceId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).ResourceId;
			emailAttachment.Description.Modifiable = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).Modifiable;
			emailAttachment.Description.FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).FieldLabel;
			emailAttachment.Description.FieldName = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).FieldName;
			emailAttachment.Description.Tag = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Description).Tag;
			// Owner's value and metadata are copied back even when the client's Owner was not
			// applied because the field was not modifiable.
			emailAttachment.Owner.MustBeUserOrGroupKey = ((Valraria.Data.Library)autoCampaignEmailAttachment).Owner.MustBeUserOrGroupKey;
			emailAttachment.Owner.MustBeUserKey = ((Valraria.Data.Library)autoCampaignEmailAttachment).Owner.MustBeUserKey;
			emailAttachment.Owner.MaximumCharacters = ((Valraria.Data.Library)autoCampaignEmailAttachment).Owner.MaximumCharacters;
			emailAttachment.Owner.MinimumCharacters = ((Valraria.Data.Library)autoCampaignEmailAttachment).Owner.MinimumCharacters;
			emailAttachment.Owner.Value = ((Valraria.Data.Library)autoCampaignEmailAttachment).Owner.Value;
			emailAttachment.Owner.Key = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).Key;
			emailAttachment.Owner.OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).OptionListDefined;
			emailAttachment.Owner.OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).OptionListExclusive;
			emailAttachment.Owner.Mandatory = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).Mandatory;
			emailAttachment.Owner.OptionListId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).OptionListId;
			emailAttachment.Owner.ResourceId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).ResourceId;
			emailAttachment.Owner.Modifiable = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).Modifiable;
			emailAttachment.Owner.FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).FieldLabel;
			emailAttachment.Owner.FieldName = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).FieldName;
			emailAttachment.Owner.Tag = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Owner).Tag;
			// Status and Size return MaximumValue and MinimumValue instead of character limits and
			// user-key flags, matching their non-text shape.
			emailAttachment.Status.Value = ((Valraria.Data.Library)autoCampaignEmailAttachment).Status.Value;
			emailAttachment.Status.MaximumValue = ((Valraria.Data.Library)autoCampaignEmailAttachment).Status.MaximumValue;
			emailAttachment.Status.MinimumValue = ((Valraria.Data.Library)autoCampaignEmailAttachment).Status.MinimumValue;
			emailAttachment.Status.Key = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).Key;
			emailAttachment.Status.OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).OptionListDefined;
			emailAttachment.Status.OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).OptionListExclusive;
			emailAttachment.Status.Mandatory = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).Mandatory;
			emailAttachment.Status.OptionListId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).OptionListId;
			emailAttachment.Status.ResourceId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).ResourceId;
			emailAttachment.Status.Modifiable = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).Modifiable;
			emailAttachment.Status.FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).FieldLabel;
			emailAttachment.Status.FieldName = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).FieldName;
			emailAttachment.Status.Tag = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Status).Tag;
			// Size is copied back with the same properties as Status.
			emailAttachment.Size.Value = ((Valraria.Data.Library)autoCampaignEmailAttachment).Size.Value;
			emailAttachment.Size.MaximumValue = ((Valraria.Data.Library)autoCampaignEmailAttachment).Size.MaximumValue;
			emailAttachment.Size.MinimumValue = ((Valraria.Data.Library)autoCampaignEmailAttachment).Size.MinimumValue;
			emailAttachment.Size.Key = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).Key;
			emailAttachment.Size.OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).OptionListDefined;
			emailAttachment.Size.OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).OptionListExclusive;
			emailAttachment.Size.Mandatory = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).Mandatory;
			emailAttachment.Size.OptionListId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).OptionListId;
			emailAttachment.Size.ResourceId = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).ResourceId;
			emailAttachment.Size.Modifiable = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).Modifiable;
			emailAttachment.Size.FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).FieldLabel;
			emailAttachment.Size.FieldName = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).FieldName;
			emailAttachment.Size.Tag = ((Valraria.Data.MxField)((Valraria.Data.Library)autoCampaignEmailAttachment).Size).Tag;
			// IsEmbedded and ContentId are only copied back and never sent in, so any values the
			// client supplies for them are replaced by the data layer's values.
			emailAttachment.IsEmbedded = autoCampaignEmailAttachment.IsEmbedded;
			emailAttachment.ContentId = autoCampaignEmailAttachment.ContentId;
			// FileName metadata is copied back with the same property set as PathName and
			// EmailStatus.
			emailAttachment.FileName.MustBeUserOrGroupKey = autoCampaignEmailAttachment.FileName.MustBeUserOrGroupKey;
			emailAttachment.FileName.MustBeUserKey = autoCampaignEmailAttachment.FileName.MustBeUserKey;
			emailAttachment.FileName.MaximumCharacters = autoCampaignEmailAttachment.FileName.MaximumCharacters;
			emailAttachment.FileName.MinimumCharacters = autoCampaignEmailAttachment.FileName.MinimumCharacters;
			emailAttachment.FileName.Value = autoCampaignEmailAttachment.FileName.Value;
			emailAttachment.FileName.Key = ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).Key;
			emailAttachment.FileName.OptionListDefined = ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).OptionListDefined;
			emailAttachment.FileName.OptionListExclusive = ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).OptionListExclusive;
			emailAttachment.FileName.Mandatory = ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).Mandatory;
			emailAttachment.FileName.OptionListId = ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).OptionListId;
			emailAttachment.FileName.ResourceId = ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).ResourceId;
			emailAttachment.FileName.Modifiable = ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).Modifiable;
			emailAttachment.FileName.FieldLabel = ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).FieldLabel;
			emailAttachment.FileName.FieldName = ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).FieldName;
			emailAttachment.FileName.Tag = ((Valraria.Data.MxField)autoCampaignEmailAttachment.FileName).Tag;
			// ItemType is likewise output only; it comes from the Library view of the object.
			emailAttachment.ItemType = ((Valraria.Data.Library)autoCampaignEmailAttachment).ItemType;
			// Copied back without a null check, so a non-null OwnerAddressBook the client sent can
			// come back as null if the data-layer object holds none.
			emailAttachment.OwnerAddressBook = autoCampaignEmailAttachment.OwnerAddressBook;
			// The key is copied back last. The client receives the key the object holds after
			// removal, which is either the one reset from its own input or the object's
			// constructed key when it sent none.
			emailAttachment.Key = ((Valraria.Data.MxObject)autoCampaignEmailAttachment).Key;
		} 
		catch (Valraria.Data.MxException exception) 
		{
			// Because all copy-back lines sit after the removal call in the try block, a failing
			// removal skips them and the client's ref attachment is returned as it was sent, with
			// only errMsg and the false result showing the failure.
			returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = exception.ErrorDetail;
			errMsg.Message = exception.ErrorMessage;
		} 
		return returnValue;
	}
}
