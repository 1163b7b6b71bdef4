/*
 * Exposes four web methods on a partial web service class, and each one runs the same steps. It
 * gets an AddressBookMaster, creates an access object for the caller's login string, sets
 * PopulateFieldLabels to false, and makes one data-layer call. Success comes back as a true result
 * plus any ref output. An MxException is caught and turned into a false result and a filled
 * ErrorMessage, while any other exception leaves the method uncaught. The document-info method
 * copies the data-layer result member by member into a new return object, and the other three pass
 * results through or return nothing.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {

	/// <summary>
	/// Reads one library document's info by key and rebuilds it as a new CompanyLibDocInfo in
	/// ReturnValue. If ReadDocumentInfo throws an MxException, ReturnValue is never reassigned, so
	/// the caller gets back whatever it passed in, together with false and errMsg.
	/// </summary>
	[WebMethod]
	public bool CompanyLibAccessReadDocumentInfo(string sLoginString, string libDocKey,ref CompanyLibDocInfo ReturnValue, out ErrorMessage errMsg) {
	// Starts as true and is changed only in the MxException handler, so a normal pass through the
	// try block reports success.
	bool bRet = true;
	// An out parameter must be assigned on every path. Null here is what tells the caller there
	// was no error when the method returns true.
	errMsg = null;
	try {
	AddressBookMaster abMaster = GetAddressBookMaster();
	CompanyLibAccess iw = abMaster.CreateCompanyLibAccess(sLoginString);
	// Set before the read so that the access object already has this setting when ReadDocumentInfo
	// runs.
	iw.PopulateFieldLabels = false; 
	Valraria.Data.CompanyLibDocInfo valraria_datacompanylibdocinfo = iw.ReadDocumentInfo(libDocKey);
	// The assignments below write into ReturnValue.Owner, Creator and the other members without
	// creating them. They therefore depend on the new instance already holding those sub-objects.
	// A null one would throw NullReferenceException, which the MxException handler does not catch.
	ReturnValue = new CompanyLibDocInfo();
	// Owner, Creator, Category, Description, OleDocType and Name each get the same fifteen members
	// copied, in the same order. A member added to these fields needs a matching line in every
	// group, or the caller never receives it.
	ReturnValue.Owner.MustBeUserOrGroupKey = valraria_datacompanylibdocinfo.Owner.MustBeUserOrGroupKey;
	ReturnValue.Owner.MustBeUserKey = valraria_datacompanylibdocinfo.Owner.MustBeUserKey;
	ReturnValue.Owner.MaximumCharacters = valraria_datacompanylibdocinfo.Owner.MaximumCharacters;
	ReturnValue.Owner.MinimumCharacters = valraria_datacompanylibdocinfo.Owner.MinimumCharacters;
	ReturnValue.Owner.Value = valraria_datacompanylibdocinfo.Owner.Value;
	ReturnValue.Owner.Key = valraria_datacompanylibdocinfo.Owner.Key;
	ReturnValue.Owner.OptionListDefined = valraria_datacompanylibdocinfo.Owner.OptionListDefined;
	ReturnValue.Owner.OptionListExclusive = valraria_datacompanylibdocinfo.Owner.OptionListExclusive;
	ReturnValue.Owner.Mandatory = valraria_datacompanylibdocinfo.Owner.Mandatory;
	ReturnValue.Owner.OptionListId = valraria_datacompanylibdocinfo.Owner.OptionListId;
	ReturnValue.Owner.ResourceId = valraria_datacompanylibdocinfo.Owner.ResourceId;
	ReturnValue.Owner.Modifiable = valraria_datacompanylibdocinfo.Owner.Modifiable;
	ReturnValue.Owner.FieldLabel = valraria_datacompanylibdocinfo.Owner.FieldLabel;
	ReturnValue.Owner.FieldName = valraria_datacompanylibdocinfo.Owner.FieldName;
	ReturnValue.Owner.Tag = valraria_datacompanylibdocinfo.Owner.Tag;
	// Creator block, with the same fifteen members as Owner.
	ReturnValue.Creator.MustBeUserOrGroupKey = valraria_datacompanylibdocinfo.Creator.MustBeUserOrGroupKey;
	ReturnValue.Creator.MustBeUserKey = valraria_datacompanylibdocinfo.Creator.MustBeUserKey;
	ReturnValue.Creator.MaximumCharacters = valraria_datacompanylibdocinfo.Creator.MaximumCharacters;
	ReturnValue.Creator.MinimumCharacters = valraria_datacompanylibdocinfo.Creator.MinimumCharacters;
	ReturnValue.Creator.Value = valraria_datacompanylibdocinfo.Creator.Value;
	ReturnValue.Creator.Key = valraria_datacompanylibdocinfo.Creator.Key;
	ReturnValue.Creator.OptionListDefined = valraria_datacompanylibdocinfo.Creator.OptionListDefined;
	ReturnValue.Creator.OptionListExclusive = valraria_datacompanylibdocinfo.Creator.OptionListExclusive;
	ReturnValue.Creator.Mandatory = valraria_datacompanylibdocinfo.Creator.Mandatory;
	ReturnValue.Creator.OptionListId = valraria_datacompanylibdocinfo.Creator.OptionListId;
	ReturnValue.Creator.ResourceId = valraria_datacompanylibdocinfo.Creator.ResourceId;
	ReturnValue.Creator.Modifiable = valraria_datacompanylibdocinfo.Creator.Modifiable;
	ReturnValue.Creator.FieldLabel = valraria_datacompanylibdocinfo.Creator.FieldLabel;
	ReturnValue.Creator.FieldName = valraria_datacompanylibdocinfo.Creator.FieldName;
	ReturnValue.Creator.Tag = valraria_datacompanylibdocinfo.Creator.Tag;
	// Category block, with the same fifteen members as Owner.
	ReturnValue.Category.MustBeUserOrGroupKey = valraria_datacompanylibdocinfo.Category.MustBeUserOrGroupKey;
	ReturnValue.Category.MustBeUserKey = valraria_datacompanylibdocinfo.Category.MustBeUserKey;
	ReturnValue.Category.MaximumCharacters = valraria_datacompanylibdocinfo.Category.MaximumCharacters;
	ReturnValue.Category.MinimumCharacters = valraria_datacompanylibdocinfo.Category.MinimumCharacters;
	ReturnValue.Category.Value = valraria_datacompanylibdocinfo.Category.Value;
	ReturnValue.Category.Key = valraria_datacompanylibdocinfo.Category.Key;
	ReturnValue.Category.OptionListDefined = valraria_datacompanylibdocinfo.Category.OptionListDefined;
	ReturnValue.Category.OptionListExclusive = valraria_datacompanylibdocinfo.Category.OptionListExclusive;
	ReturnValue.Category.Mandatory = valraria_datacompanylibdocinfo.Category.Mandatory;
	ReturnValue.Category.OptionListId = valraria_datacompanylibdocinfo.Category.OptionListId;
	ReturnValue.Category.ResourceId = valraria_datacompanylibdocinfo.Category.ResourceId;
	ReturnValue.Category.Modifiable = valraria_datacompanylibdocinfo.Category.Modifiable;
	ReturnValue.Category.FieldLabel = valraria_datacompanylibdocinfo.Category.FieldLabel;
	ReturnValue.Category.FieldName = valraria_datacompanylibdocinfo.Category.FieldName;
	ReturnValue.Category.Tag = valraria_datacompanylibdocinfo.Category.Tag;
	// Description block, with the same fifteen members as Owner.
	ReturnValue.Description.MustBeUserOrGroupKey = valraria_datacompanylibdocinfo.Description.MustBeUserOrGroupKey;
	ReturnValue.Description.MustBeUserKey = valraria_datacompanylibdocinfo.Description.MustBeUserKey;
	ReturnValue.Description.MaximumCharacters = valraria_datacompanylibdocinfo.Description.MaximumCharacters;
	ReturnValue.Description.MinimumCharacters = valraria_datacompanylibdocinfo.Description.MinimumCharacters;
	ReturnValue.Description.Value = valraria_datacompanylibdocinfo.Description.Value;
	ReturnValue.Description.Key = valraria_datacompanylibdocinfo.Description.Key;
	ReturnValue.Description.OptionListDefined = valraria_datacompanylibdocinfo.Description.OptionListDefined;
	ReturnValue.Description.OptionListExclusive = valraria_datacompanylibdocinfo.Description.OptionListExclusive;
	ReturnValue.Description.Mandatory = valraria_datacompanylibdocinfo.Description.Mandatory;
	ReturnValue.Description.OptionListId = valraria_datacompanylibdocinfo.Description.OptionListId;
	ReturnValue.Description.ResourceId = valraria_datacompanylibdocinfo.Description.ResourceId;
	ReturnValue.Description.Modifiable = valraria_datacompanylibdocinfo.Description.Modifiable;
	ReturnValue.Description.FieldLabel = valraria_datacompanylibdocinfo.Description.FieldLabel;
	ReturnValue.Description.FieldName = valraria_datacompanylibdocinfo.Description.FieldName;
	ReturnValue.Description.Tag = valraria_datacompanylibdocinfo.Description.Tag;
	// OleDocType block, with the same fifteen members as Owner.
	ReturnValue.OleDocType.MustBeUserOrGroupKey = valraria_datacompanylibdocinfo.OleDocType.MustBeUserOrGroupKey;
	ReturnValue.OleDocType.MustBeUserKey = valraria_datacompanylibdocinfo.OleDocType.MustBeUserKey;
	ReturnValue.OleDocType.MaximumCharacters = valraria_datacompanylibdocinfo.OleDocType.MaximumCharacters;
	ReturnValue.OleDocType.MinimumCharacters = valraria_datacompanylibdocinfo.OleDocType.MinimumCharacters;
	ReturnValue.OleDocType.Value = valraria_datacompanylibdocinfo.OleDocType.Value;
	ReturnValue.OleDocType.Key = valraria_datacompanylibdocinfo.OleDocType.Key;
	ReturnValue.OleDocType.OptionListDefined = valraria_datacompanylibdocinfo.OleDocType.OptionListDefined;
	ReturnValue.OleDocType.OptionListExclusive = valraria_datacompanylibdocinfo.OleDocType.OptionListExclusive;
	ReturnValue.OleDocType.Mandatory = valraria_datacompanylibdocinfo.OleDocType.Mandatory;
	ReturnValue.OleDocType.OptionListId = valraria_datacompanylibdocinfo.OleDocType.OptionListId;
	ReturnValue.OleDocType.ResourceId = valraria_datacompanylibdocinfo.OleDocType.ResourceId;
	ReturnValue.OleDocType.Modifiable = valraria_datacompanylibdocinfo.OleDocType.Modifiable;
	ReturnValue.OleDocType.FieldLabel = valraria_datacompanylibdocinfo.OleDocType.FieldLabel;
	ReturnValue.OleDocType.FieldName = valraria_datacompanylibdocinfo.OleDocType.FieldName;
	ReturnValue.OleDocType.Tag = valraria_datacompanylibdocinfo.OleDocType.Tag;
	// Date fields carry NullPossible, TimeValue and DateValue instead of the character-limit and
	// user-key members. Their three pattern members are not copied from the read result. They are
	// taken from static members of Valraria.Data.MxDateTime, so CreationDate and LastAccessDate
	// receive identical pattern values.
	ReturnValue.CreationDate.Modifiable = valraria_datacompanylibdocinfo.CreationDate.Modifiable;
	ReturnValue.CreationDate.NullPossible = valraria_datacompanylibdocinfo.CreationDate.NullPossible;
	ReturnValue.CreationDate.TimeValue = valraria_datacompanylibdocinfo.CreationDate.TimeValue;
	ReturnValue.CreationDate.DateValue = valraria_datacompanylibdocinfo.CreationDate.DateValue;
	ReturnValue.CreationDate.Value = valraria_datacompanylibdocinfo.CreationDate.Value;
	ReturnValue.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
	ReturnValue.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
	ReturnValue.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
	ReturnValue.CreationDate.Key = valraria_datacompanylibdocinfo.CreationDate.Key;
	ReturnValue.CreationDate.OptionListDefined = valraria_datacompanylibdocinfo.CreationDate.OptionListDefined;
	ReturnValue.CreationDate.OptionListExclusive = valraria_datacompanylibdocinfo.CreationDate.OptionListExclusive;
	ReturnValue.CreationDate.Mandatory = valraria_datacompanylibdocinfo.CreationDate.Mandatory;
	ReturnValue.CreationDate.OptionListId = valraria_datacompanylibdocinfo.CreationDate.OptionListId;
	ReturnValue.CreationDate.ResourceId = valraria_datacompanylibdocinfo.CreationDate.ResourceId;
	ReturnValue.CreationDate.FieldLabel = valraria_datacompanylibdocinfo.CreationDate.FieldLabel;
	ReturnValue.CreationDate.FieldName = valraria_datacompanylibdocinfo.CreationDate.FieldName;
	ReturnValue.CreationDate.Tag = valraria_datacompanylibdocinfo.CreationDate.Tag;
	// LastAccessDate copies exactly the same seventeen members as CreationDate, with the patterns
	// again taken from the static MxDateTime members.
	ReturnValue.LastAccessDate.Modifiable = valraria_datacompanylibdocinfo.LastAccessDate.Modifiable;
	ReturnValue.LastAccessDate.NullPossible = valraria_datacompanylibdocinfo.LastAccessDate.NullPossible;
	ReturnValue.LastAccessDate.TimeValue = valraria_datacompanylibdocinfo.LastAccessDate.TimeValue;
	ReturnValue.LastAccessDate.DateValue = valraria_datacompanylibdocinfo.LastAccessDate.DateValue;
	ReturnValue.LastAccessDate.Value = valraria_datacompanylibdocinfo.LastAccessDate.Value;
	ReturnValue.LastAccessDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
	ReturnValue.LastAccessDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
	ReturnValue.LastAccessDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
	ReturnValue.LastAccessDate.Key = valraria_datacompanylibdocinfo.LastAccessDate.Key;
	ReturnValue.LastAccessDate.OptionListDefined = valraria_datacompanylibdocinfo.LastAccessDate.OptionListDefined;
	ReturnValue.LastAccessDate.OptionListExclusive = valraria_datacompanylibdocinfo.LastAccessDate.OptionListExclusive;
	ReturnValue.LastAccessDate.Mandatory = valraria_datacompanylibdocinfo.LastAccessDate.Mandatory;
	ReturnValue.LastAccessDate.OptionListId = valraria_datacompanylibdocinfo.LastAccessDate.OptionListId;
	ReturnValue.LastAccessDate.ResourceId = valraria_datacompanylibdocinfo.LastAccessDate.ResourceId;
	ReturnValue.LastAccessDate.FieldLabel = valraria_datacompanylibdocinfo.LastAccessDate.FieldLabel;
	ReturnValue.LastAccessDate.FieldName = valraria_datacompanylibdocinfo.LastAccessDate.FieldName;
	ReturnValue.LastAccessDate.Tag = valraria_datacompanylibdocinfo.LastAccessDate.Tag;
	// Size is copied as a numeric field, with MaximumValue and MinimumValue in place of the
	// character limits and no user-key members, which makes thirteen assignments.
	ReturnValue.Size.Value = valraria_datacompanylibdocinfo.Size.Value;
	ReturnValue.Size.MaximumValue = valraria_datacompanylibdocinfo.Size.MaximumValue;
	ReturnValue.Size.MinimumValue = valraria_datacompanylibdocinfo.Size.MinimumValue;
	ReturnValue.Size.Key = valraria_datacompanylibdocinfo.Size.Key;
	ReturnValue.Size.OptionListDefined = valraria_datacompanylibdocinfo.Size.OptionListDefined;
	ReturnValue.Size.OptionListExclusive = valraria_datacompanylibdocinfo.Size.OptionListExclusive;
	ReturnValue.Size.Mandatory = valraria_datacompanylibdocinfo.Size.Mandatory;
	ReturnValue.Size.OptionListId = valraria_datacompanylibdocinfo.Size.OptionListId;
	ReturnValue.Size.ResourceId = valraria_datacompanylibdocinfo.Size.ResourceId;
	ReturnValue.Size.Modifiable = valraria_datacompanylibdocinfo.Size.Modifiable;
	ReturnValue.Size.FieldLabel = valraria_datacompanylibdocinfo.Size.FieldLabel;
	ReturnValue.Size.FieldName = valraria_datacompanylibdocinfo.Size.FieldName;
	ReturnValue.Size.Tag = valraria_datacompanylibdocinfo.Size.Tag;
	// m_DataType is copied here, and DataType separately further down. Both are carried over.
	ReturnValue.m_DataType = valraria_datacompanylibdocinfo.m_DataType;
	ReturnValue.Name.MustBeUserOrGroupKey = valraria_datacompanylibdocinfo.Name.MustBeUserOrGroupKey;
	ReturnValue.Name.MustBeUserKey = valraria_datacompanylibdocinfo.Name.MustBeUserKey;
	ReturnValue.Name.MaximumCharacters = valraria_datacompanylibdocinfo.Name.MaximumCharacters;
	ReturnValue.Name.MinimumCharacters = valraria_datacompanylibdocinfo.Name.MinimumCharacters;
	ReturnValue.Name.Value = valraria_datacompanylibdocinfo.Name.Value;
	ReturnValue.Name.Key = valraria_datacompanylibdocinfo.Name.Key;
	ReturnValue.Name.OptionListDefined = valraria_datacompanylibdocinfo.Name.OptionListDefined;
	ReturnValue.Name.OptionListExclusive = valraria_datacompanylibdocinfo.Name.OptionListExclusive;
	ReturnValue.Name.Mandatory = valraria_datacompanylibdocinfo.Name.Mandatory;
	ReturnValue.Name.OptionListId = valraria_datacompanylibdocinfo.Name.OptionListId;
	ReturnValue.Name.ResourceId = valraria_datacompanylibdocinfo.Name.ResourceId;
	ReturnValue.Name.Modifiable = valraria_datacompanylibdocinfo.Name.Modifiable;
	ReturnValue.Name.FieldLabel = valraria_datacompanylibdocinfo.Name.FieldLabel;
	ReturnValue.Name.FieldName = valraria_datacompanylibdocinfo.Name.FieldName;
	ReturnValue.Name.Tag = valraria_datacompanylibdocinfo.Name.Tag;
	// The remaining top-level members are assigned in one step each rather than member by member.
	ReturnValue.ParentFolder = valraria_datacompanylibdocinfo.ParentFolder;
	ReturnValue.DataType = valraria_datacompanylibdocinfo.DataType;
	ReturnValue.OwnerAddressBook = valraria_datacompanylibdocinfo.OwnerAddressBook;
	ReturnValue.Key = valraria_datacompanylibdocinfo.Key;
	} catch(MxException oEx) {
	// Only MxException is handled. Any other exception thrown in the try block skips this and
	// leaves the method.
	bRet = false;
	// A fresh ErrorMessage is built for each failure, with Detail taken from ErrorDetail and
	// Message from ErrorMessage.
	errMsg = new ErrorMessage();
	errMsg.Detail = oEx.ErrorDetail;
	errMsg.Message = oEx.ErrorMessage;
	} 
	// True means the whole try block ran, and false means an MxException was caught and errMsg is
	// set.
	return bRet;
	}

	/// <summary>
	/// Deletes a UDF setup by key through a UdfAccess object and has no ref output. A true result
	/// only says the call finished without an MxException.
	/// </summary>
	[WebMethod]
	public bool UdfAccessUdfSetupDelete(string sLoginString, string udfSetupKey,out ErrorMessage errMsg) {
	// Same success flag as the other methods, reset to false only in the handler.
	bool bRet = true;
	errMsg = null;
	try {
	AddressBookMaster abMaster = GetAddressBookMaster();
	UdfAccess iw = abMaster.CreateUdfAccess(sLoginString);
	// Set before the delete, matching the pattern of every method here.
	iw.PopulateFieldLabels = false; 
	// The key is passed as received. How an unknown or empty key is treated is decided by
	// UdfSetupDelete, and only an MxException from it is turned into a false result.
	iw.UdfSetupDelete(udfSetupKey);
	} catch(MxException oEx) {
	// An MxException from the delete is reported here.
	bRet = false;
	errMsg = new ErrorMessage();
	errMsg.Detail = oEx.ErrorDetail;
	errMsg.Message = oEx.ErrorMessage;
	} 
	return bRet;
	}

	/// <summary>
	/// Returns the address-book entry keys that RetrieveAllAbEntryKeys yields for one campaign key
	/// and one activity key. The array comes back through the ref parameter.
	/// </summary>
	[WebMethod]
	public bool CampaignAccessRetrieveAllAbEntryKeys(string sLoginString, string autoCampaignKey, string actKey,ref string[] ReturnValue, out ErrorMessage errMsg) {
	// True unless the handler runs.
	bool bRet = true;
	errMsg = null;
	try {
	AddressBookMaster abMaster = GetAddressBookMaster();
	CampaignAccess iw = abMaster.CreateCampaignAccess(sLoginString);
	// Same setting as the other methods, applied before the call.
	iw.PopulateFieldLabels = false; 
	// The arguments keep the order autoCampaignKey, then actKey. The returned array replaces the
	// caller's array only when the call returns normally. After an MxException, ReturnValue is
	// still the array the caller passed in.
	ReturnValue = iw.RetrieveAllAbEntryKeys(autoCampaignKey, actKey);
	} catch(MxException oEx) {
	// An MxException from RetrieveAllAbEntryKeys ends here.
	bRet = false;
	errMsg = new ErrorMessage();
	errMsg.Detail = oEx.ErrorDetail;
	errMsg.Message = oEx.ErrorMessage;
	} 
	return bRet;
	}

	/// <summary>
	/// Reads the corporate currency key through an ActionPlanAccess object. The login string is the
	/// only input, and the key comes back through the ref string.
	/// </summary>
	[WebMethod]
	public bool ActionPlanAccessReadCorporateCurrencyKey(string sLoginString,ref string ReturnValue, out ErrorMessage errMsg) {
	// True unless the handler runs.
	bool bRet = true;
	errMsg = null;
	try {
	AddressBookMaster abMaster = GetAddressBookMaster();
	ActionPlanAccess iw = abMaster.CreateActionPlanAccess(sLoginString);
	// Set before the read, as in the other three methods.
	iw.PopulateFieldLabels = false; 
	// The ref string is overwritten only on a normal return. After an MxException the caller's
	// original string is left in place.
	ReturnValue = iw.ReadCorporateCurrencyKey();
	} catch(MxException oEx) {
	// Failure path, which fills errMsg and returns false.
	bRet = false;
	errMsg = new ErrorMessage();
	errMsg.Detail = oEx.ErrorDetail;
	errMsg.Message = oEx.ErrorMessage;
	} 
	// Same result convention as the other methods, with errMsg null whenever this is true.
	return bRet;
	}

}
