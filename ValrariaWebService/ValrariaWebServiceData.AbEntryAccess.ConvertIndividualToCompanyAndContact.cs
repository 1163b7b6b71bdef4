/*
 * Exposes single operations of the Valraria.Data library as SOAP web methods on the partial
 * ValrariaWebServiceData service. Most methods take the caller's login string, get an
 * AddressBookMaster from GetAddressBookMaster, have it create the access object for one area,
 * switch field labels off, make one library call and hand the result back through the ref
 * ReturnValue parameter. The login method calls the master directly, and
 * MxSearchStringGetUserCurrentCode reads a static member with no master at all. The methods keep
 * no fields of their own, and each request creates its own access object.
 */
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Every method in this class follows one contract: it returns true and leaves errMsg null on
	/// success, or returns false with errMsg holding the MxException message and detail. Only
	/// MxException is caught; any other exception propagates to ASP.NET and reaches the client as a
	/// SOAP fault, and in that case ReturnValue keeps whatever the caller sent in.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessConvertIndividualToCompanyAndContact(string sLoginString, string individualEntryKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Success is the default. The only assignment to false is in the MxException handler, so a
		// method that leaves its try block normally reports true.
		bool bRet = true;
		// Assigned before the try because an out parameter must be definitely assigned on every
		// return path, including the path that never enters the catch.
		errMsg = null;
		try
		{
			// Obtained inside the try, so an MxException from GetAddressBookMaster itself is
			// reported through errMsg, like a failure of any later call.
			AddressBookMaster abMast = GetAddressBookMaster();
			// The login string is passed on unchanged. Each call creates its own access object
			// from it, and no reference to that object is kept after the method returns.
			AbEntryAccess access = abMast.CreateAbEntryAccess(sLoginString);
			// Field labels are switched off because only values are sent back over SOAP; every
			// access object in this class is set up the same way.
			access.PopulateFieldLabels = false;
			// If ConvertIndividualToCompanyAndContact throws, this assignment is skipped and
			// ReturnValue still holds the caller's string. The false return is then the only sign
			// that the value is stale.
			ReturnValue = access.ConvertIndividualToCompanyAndContact(individualEntryKey);
		}
		catch(MxException mxEx)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			// Detail and Message are filled from two separate members of the exception, so the
			// client receives both without having to split one combined text.
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		// bRet is read only here, after either the try or the catch has finished, so it tells the
		// caller whether the handler was entered.
		return bRet;
	}

/// <summary>
/// Same shape as the method above: master, access object from the login, labels off, and one call
/// whose string result becomes ReturnValue.
/// </summary>
[WebMethod]
	public bool CurrencyAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMast = GetAddressBookMaster();
			CurrencyAccess access = abMast.CreateCurrencyAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// The quarter start date comes back as a string built by the library. It is passed
			// through without parsing or reformatting.
			ReturnValue = access.GetNextQuarterStartDate();
		}
		catch(MxException mxEx)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		return bRet;
	}

/// <summary>
/// The result is an enum rather than a string, so ReturnValue is a ref of the FiscalYearStartMonth
/// type.
/// </summary>
[WebMethod]
	public bool MECISyncScheduleAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMast = GetAddressBookMaster();
			MECISyncScheduleAccess access = abMast.CreateMECISyncScheduleAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// The read result is held in a local first, so ReturnValue is not touched until
			// ReadFiscalYearStartMonth has returned.
			Valraria.Data.FiscalYearStartMonth retVal = access.ReadFiscalYearStartMonth();
			ReturnValue = FiscalYearStartMonth.January;
			// The library enum is assigned straight to ReturnValue, so the service's
			// FiscalYearStartMonth must be the same type as Valraria.Data.FiscalYearStartMonth or
			// convertible to it. The January assignment just above is always overwritten here.
			ReturnValue = retVal;

		}
		catch(MxException mxEx)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		return bRet;
	}

/// <summary>
/// Takes no login string and builds neither a master nor an access object. The value comes from a
/// static member of MxSearchString.
/// </summary>
[WebMethod]
	public bool MxSearchStringGetUserCurrentCode(ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			// The try covers only this property read, so false is returned only when the getter
			// raises MxException.
			ReturnValue = MxSearchString.UserCurrentCode;
		}
		catch(MxException mxEx)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		return bRet;
	}

/// <summary>
/// There is no ReturnValue parameter. The bool result and errMsg are the caller's only way to learn
/// whether the delete went through.
/// </summary>
[WebMethod]
	public bool CompanyLibAccessDeleteDocument(string sLoginString, string libDocKey, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMast = GetAddressBookMaster();
			CompanyLibAccess access = abMast.CreateCompanyLibAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// libDocKey is not checked here. What an empty, null or unknown key does is decided
			// inside DeleteDocument.
			access.DeleteDocument(libDocKey);
		}
		catch(MxException mxEx)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		return bRet;
	}

/// <summary>
/// Same pattern as ArticleAccessGetLastQuarterStartDate below. Here the date is taken from a
/// ColoringRuleAccess created from the login string.
/// </summary>
[WebMethod]
	public bool ColoringRuleAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMast = GetAddressBookMaster();
			ColoringRuleAccess access = abMast.CreateColoringRuleAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetLastQuarterStartDate();
		}
		catch(MxException mxEx)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		return bRet;
	}

/// <summary>
/// Reads one automated campaign email attachment by its key and rebuilds it as this service's own
/// AutoCampaignEmailAttachment before it is returned.
/// </summary>
[WebMethod]
	public bool CampaignAccessReadAutomatedCampaignEmailAttachment(string sLoginString, string autoCampEmailAttachmentKey, ref AutoCampaignEmailAttachment ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMast = GetAddressBookMaster();
			CampaignAccess access = abMast.CreateCampaignAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// If the read returns null, the first access to retVal.PathName below throws
			// NullReferenceException, and the MxException handler does not catch it.
			Valraria.Data.AutoCampaignEmailAttachment retVal = access.ReadAutomatedCampaignEmailAttachment(autoCampEmailAttachmentKey);
			// The Valraria.Data object is not returned directly; each field wrapper is copied
			// member by member into this service's own AutoCampaignEmailAttachment type, which is
			// what the SOAP contract serializes. A member added to the library type reaches
			// clients only if a matching line is added here.
			ReturnValue = new AutoCampaignEmailAttachment();
			// These assignments write into ReturnValue.PathName and the other sub-objects without
			// creating them, so they rely on the AutoCampaignEmailAttachment constructor having
			// already created every field wrapper.
			ReturnValue.PathName.MustBeUserOrGroupKey= retVal.PathName.MustBeUserOrGroupKey;
			ReturnValue.PathName.MustBeUserKey= retVal.PathName.MustBeUserKey;
			ReturnValue.PathName.MaximumCharacters= retVal.PathName.MaximumCharacters;
			ReturnValue.PathName.MinimumCharacters= retVal.PathName.MinimumCharacters;
			// Value is copied together with the metadata around it, so the client receives the
			// field's limits and flags as well as its content.
			ReturnValue.PathName.Value= retVal.PathName.Value;
			ReturnValue.PathName.Key = retVal.PathName.Key;
			ReturnValue.PathName.OptionListDefined = retVal.PathName.OptionListDefined;
			ReturnValue.PathName.OptionListExclusive = retVal.PathName.OptionListExclusive;
			ReturnValue.PathName.Mandatory = retVal.PathName.Mandatory;
			ReturnValue.PathName.OptionListId = retVal.PathName.OptionListId;
			ReturnValue.PathName.ResourceId = retVal.PathName.ResourceId;
			ReturnValue.PathName.Modifiable = retVal.PathName.Modifiable;
			ReturnValue.PathName.FieldLabel = retVal.PathName.FieldLabel;
			ReturnValue.PathName.FieldName= retVal.PathName.FieldName;
			ReturnValue.PathName.Tag = retVal.PathName.Tag;
			// EmailStatus uses the same fifteen-member list as PathName. A member added to that
			// list has to be added to every string block here.
			ReturnValue.EmailStatus.MustBeUserOrGroupKey= retVal.EmailStatus.MustBeUserOrGroupKey;
			ReturnValue.EmailStatus.MustBeUserKey= retVal.EmailStatus.MustBeUserKey;
			ReturnValue.EmailStatus.MaximumCharacters= retVal.EmailStatus.MaximumCharacters;
			ReturnValue.EmailStatus.MinimumCharacters= retVal.EmailStatus.MinimumCharacters;
			ReturnValue.EmailStatus.Value= retVal.EmailStatus.Value;
			ReturnValue.EmailStatus.Key = retVal.EmailStatus.Key;
			ReturnValue.EmailStatus.OptionListDefined = retVal.EmailStatus.OptionListDefined;
			ReturnValue.EmailStatus.OptionListExclusive = retVal.EmailStatus.OptionListExclusive;
			ReturnValue.EmailStatus.Mandatory = retVal.EmailStatus.Mandatory;
			ReturnValue.EmailStatus.OptionListId = retVal.EmailStatus.OptionListId;
			ReturnValue.EmailStatus.ResourceId = retVal.EmailStatus.ResourceId;
			ReturnValue.EmailStatus.Modifiable = retVal.EmailStatus.Modifiable;
			ReturnValue.EmailStatus.FieldLabel = retVal.EmailStatus.FieldLabel;
			ReturnValue.EmailStatus.FieldName= retVal.EmailStatus.FieldName;
			ReturnValue.EmailStatus.Tag = retVal.EmailStatus.Tag;
			ReturnValue.Name.MustBeUserOrGroupKey= retVal.Name.MustBeUserOrGroupKey;
			ReturnValue.Name.MustBeUserKey= retVal.Name.MustBeUserKey;
			ReturnValue.Name.MaximumCharacters= retVal.Name.MaximumCharacters;
			ReturnValue.Name.MinimumCharacters= retVal.Name.MinimumCharacters;
			ReturnValue.Name.Value= retVal.Name.Value;
			ReturnValue.Name.Key = retVal.Name.Key;
			ReturnValue.Name.OptionListDefined = retVal.Name.OptionListDefined;
			ReturnValue.Name.OptionListExclusive = retVal.Name.OptionListExclusive;
			ReturnValue.Name.Mandatory = retVal.Name.Mandatory;
			ReturnValue.Name.OptionListId = retVal.Name.OptionListId;
			ReturnValue.Name.ResourceId = retVal.Name.ResourceId;
			ReturnValue.Name.Modifiable = retVal.Name.Modifiable;
			ReturnValue.Name.FieldLabel = retVal.Name.FieldLabel;
			ReturnValue.Name.FieldName= retVal.Name.FieldName;
			ReturnValue.Name.Tag = retVal.Name.Tag;
			ReturnValue.Extension.MustBeUserOrGroupKey= retVal.Extension.MustBeUserOrGroupKey;
			ReturnValue.Extension.MustBeUserKey= retVal.Extension.MustBeUserKey;
			ReturnValue.Extension.MaximumCharacters= retVal.Extension.MaximumCharacters;
			ReturnValue.Extension.MinimumCharacters= retVal.Extension.MinimumCharacters;
			ReturnValue.Extension.Value= retVal.Extension.Value;
			ReturnValue.Extension.Key = retVal.Extension.Key;
			ReturnValue.Extension.OptionListDefined = retVal.Extension.OptionListDefined;
			ReturnValue.Extension.OptionListExclusive = retVal.Extension.OptionListExclusive;
			ReturnValue.Extension.Mandatory = retVal.Extension.Mandatory;
			ReturnValue.Extension.OptionListId = retVal.Extension.OptionListId;
			ReturnValue.Extension.ResourceId = retVal.Extension.ResourceId;
			ReturnValue.Extension.Modifiable = retVal.Extension.Modifiable;
			ReturnValue.Extension.FieldLabel = retVal.Extension.FieldLabel;
			ReturnValue.Extension.FieldName= retVal.Extension.FieldName;
			ReturnValue.Extension.Tag = retVal.Extension.Tag;
			ReturnValue.Description.MustBeUserOrGroupKey= retVal.Description.MustBeUserOrGroupKey;
			ReturnValue.Description.MustBeUserKey= retVal.Description.MustBeUserKey;
			ReturnValue.Description.MaximumCharacters= retVal.Description.MaximumCharacters;
			ReturnValue.Description.MinimumCharacters= retVal.Description.MinimumCharacters;
			ReturnValue.Description.Value= retVal.Description.Value;
			ReturnValue.Description.Key = retVal.Description.Key;
			ReturnValue.Description.OptionListDefined = retVal.Description.OptionListDefined;
			ReturnValue.Description.OptionListExclusive = retVal.Description.OptionListExclusive;
			ReturnValue.Description.Mandatory = retVal.Description.Mandatory;
			ReturnValue.Description.OptionListId = retVal.Description.OptionListId;
			ReturnValue.Description.ResourceId = retVal.Description.ResourceId;
			ReturnValue.Description.Modifiable = retVal.Description.Modifiable;
			ReturnValue.Description.FieldLabel = retVal.Description.FieldLabel;
			ReturnValue.Description.FieldName= retVal.Description.FieldName;
			ReturnValue.Description.Tag = retVal.Description.Tag;
			ReturnValue.Owner.MustBeUserOrGroupKey= retVal.Owner.MustBeUserOrGroupKey;
			ReturnValue.Owner.MustBeUserKey= retVal.Owner.MustBeUserKey;
			ReturnValue.Owner.MaximumCharacters= retVal.Owner.MaximumCharacters;
			ReturnValue.Owner.MinimumCharacters= retVal.Owner.MinimumCharacters;
			ReturnValue.Owner.Value= retVal.Owner.Value;
			ReturnValue.Owner.Key = retVal.Owner.Key;
			ReturnValue.Owner.OptionListDefined = retVal.Owner.OptionListDefined;
			ReturnValue.Owner.OptionListExclusive = retVal.Owner.OptionListExclusive;
			ReturnValue.Owner.Mandatory = retVal.Owner.Mandatory;
			ReturnValue.Owner.OptionListId = retVal.Owner.OptionListId;
			ReturnValue.Owner.ResourceId = retVal.Owner.ResourceId;
			ReturnValue.Owner.Modifiable = retVal.Owner.Modifiable;
			ReturnValue.Owner.FieldLabel = retVal.Owner.FieldLabel;
			ReturnValue.Owner.FieldName= retVal.Owner.FieldName;
			ReturnValue.Owner.Tag = retVal.Owner.Tag;
			// Status and Size are numeric fields, so they carry MinimumValue and MaximumValue in
			// place of the character limits and user-key flags that the string fields copy.
			ReturnValue.Status.Value= retVal.Status.Value;
			ReturnValue.Status.MaximumValue= retVal.Status.MaximumValue;
			ReturnValue.Status.MinimumValue= retVal.Status.MinimumValue;
			ReturnValue.Status.Key = retVal.Status.Key;
			ReturnValue.Status.OptionListDefined = retVal.Status.OptionListDefined;
			ReturnValue.Status.OptionListExclusive = retVal.Status.OptionListExclusive;
			ReturnValue.Status.Mandatory = retVal.Status.Mandatory;
			ReturnValue.Status.OptionListId = retVal.Status.OptionListId;
			ReturnValue.Status.ResourceId = retVal.Status.ResourceId;
			ReturnValue.Status.Modifiable = retVal.Status.Modifiable;
			ReturnValue.Status.FieldLabel = retVal.Status.FieldLabel;
			ReturnValue.Status.FieldName= retVal.Status.FieldName;
			ReturnValue.Status.Tag = retVal.Status.Tag;
			// Size copies the same thirteen numeric members as Status: Value first, then the two
			// bounds, then the shared members from Key to Tag.
			ReturnValue.Size.Value= retVal.Size.Value;
			ReturnValue.Size.MaximumValue= retVal.Size.MaximumValue;
			ReturnValue.Size.MinimumValue= retVal.Size.MinimumValue;
			ReturnValue.Size.Key = retVal.Size.Key;
			ReturnValue.Size.OptionListDefined = retVal.Size.OptionListDefined;
			ReturnValue.Size.OptionListExclusive = retVal.Size.OptionListExclusive;
			ReturnValue.Size.Mandatory = retVal.Size.Mandatory;
			ReturnValue.Size.OptionListId = retVal.Size.OptionListId;
			ReturnValue.Size.ResourceId = retVal.Size.ResourceId;
			ReturnValue.Size.Modifiable = retVal.Size.Modifiable;
			ReturnValue.Size.FieldLabel = retVal.Size.FieldLabel;
			ReturnValue.Size.FieldName= retVal.Size.FieldName;
			ReturnValue.Size.Tag = retVal.Size.Tag;
			// IsEmbedded and ContentId are plain values rather than field wrappers, so they are
			// assigned directly.
			ReturnValue.IsEmbedded = retVal.IsEmbedded;
			ReturnValue.ContentId = retVal.ContentId;
			ReturnValue.FileName.MustBeUserOrGroupKey= retVal.FileName.MustBeUserOrGroupKey;
			ReturnValue.FileName.MustBeUserKey= retVal.FileName.MustBeUserKey;
			ReturnValue.FileName.MaximumCharacters= retVal.FileName.MaximumCharacters;
			ReturnValue.FileName.MinimumCharacters= retVal.FileName.MinimumCharacters;
			ReturnValue.FileName.Value= retVal.FileName.Value;
			ReturnValue.FileName.Key = retVal.FileName.Key;
			ReturnValue.FileName.OptionListDefined = retVal.FileName.OptionListDefined;
			ReturnValue.FileName.OptionListExclusive = retVal.FileName.OptionListExclusive;
			ReturnValue.FileName.Mandatory = retVal.FileName.Mandatory;
			ReturnValue.FileName.OptionListId = retVal.FileName.OptionListId;
			ReturnValue.FileName.ResourceId = retVal.FileName.ResourceId;
			ReturnValue.FileName.Modifiable = retVal.FileName.Modifiable;
			ReturnValue.FileName.FieldLabel = retVal.FileName.FieldLabel;
			ReturnValue.FileName.FieldName= retVal.FileName.FieldName;
			ReturnValue.FileName.Tag = retVal.FileName.Tag;
			// ItemType, OwnerAddressBook and Key belong to the attachment itself rather than to
			// one of its fields, so each takes a single assignment.
			ReturnValue.ItemType= retVal.ItemType;
			ReturnValue.OwnerAddressBook= retVal.OwnerAddressBook;
			ReturnValue.Key= retVal.Key;
		}
		catch(MxException mxEx)
		{
			// On this path ReturnValue may already hold the new, partly filled attachment, because
			// it was replaced before the copying began.
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		return bRet;
	}

/// <summary>
/// ReturnValue is an untyped ArrayList, so the element type the caller receives is whatever Users
/// places in it.
/// </summary>
[WebMethod]
	public bool OptionAccessGetSortedUserList(string sLoginString, ref ArrayList ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMast = GetAddressBookMaster();
			OptionAccess access = abMast.CreateOptionAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// The library's sorted list is passed through this class's Users helper rather than
			// returned as is. The caller gets the ArrayList that Users builds from it.
			ReturnValue = Users(access.GetSortedUserList());
		}
		catch(MxException mxEx)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		return bRet;
	}

/// <summary>
/// Same flow as the ColoringRuleAccess version above. Here an ArticleAccess answers the date query.
/// </summary>
[WebMethod]
	public bool ArticleAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMast = GetAddressBookMaster();
			ArticleAccess access = abMast.CreateArticleAccess(sLoginString);
			access.PopulateFieldLabels = false;
			ReturnValue = access.GetLastQuarterStartDate();
		}
		catch(MxException mxEx)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		return bRet;
	}

/// <summary>
/// The only method here that takes a DSN, a user id and a password instead of a login string. It
/// never creates an access object or sets PopulateFieldLabels.
/// </summary>
[WebMethod]
	public bool AddressBookMasterLoginValrariaDSN(string sDSN, string sUserId, string sPassword, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMast = GetAddressBookMaster();
			// The three values go to LoginValrariaDSN unchanged. A rejected login is reported as
			// false only if it is raised as MxException. Any other exception reaches the client as
			// a SOAP fault.
			ReturnValue = abMast.LoginValrariaDSN(sDSN, sUserId, sPassword);
		}
		catch(MxException mxEx)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		return bRet;
	}

/// <summary>
/// Adds an int fiscalYear to the usual login string. The year is passed on without a range check.
/// </summary>
[WebMethod]
	public bool DocumentAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRet = true;
		errMsg = null;
		try
		{
			AddressBookMaster abMast = GetAddressBookMaster();
			DocumentAccess access = abMast.CreateDocumentAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// For a fiscalYear of zero, a negative year or a very distant year, the result or the
			// MxException comes from GetQ2EndDate, not from this method.
			ReturnValue = access.GetQ2EndDate(fiscalYear);
		}
		catch(MxException mxEx)
		{
			bRet = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
			errMsg.Message = mxEx.ErrorMessage;
		}
		return bRet;
	}
}
