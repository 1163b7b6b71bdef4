/*
 * Exposes four SOAP web methods that each build a blank record from the Valraria.Data library and
 * return a copy of it in the service's own type of the same unqualified name, so a client can get
 * a new record filled with whatever values the library constructor sets. Each method follows the
 * same path: construct the library object, construct the wrapper, copy every member across
 * (including each member of nested field objects) and return true. The methods share no state and
 * can be called in any order. An MxException becomes an ErrorMessage out parameter and a false
 * return; any other exception is not caught here and leaves the method.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Publishes the method as a SOAP operation whose response carries the bool result and both out
    /// parameters; it takes no input, so what it returns depends only on what the Valraria.Data
    /// constructor sets.
    /// </summary>
    [WebMethod]
public bool CreateNewCustomizationString(out CustomizationString NewCustomizationString, out ErrorMessage errMsg)
{
// success starts true and only the MxException handler clears it, so any run that reaches the end
// of the try block returns true.
bool success = true;
// Both out parameters are assigned before the try, as C# requires them set on every path; if the
// library constructor throws, the caller receives a null record and a filled errMsg.
NewCustomizationString = null;
errMsg = null;

try
{

// The library object exists only to supply initial member values; it is neither kept nor returned.
Valraria.Data.CustomizationString mxCustomizationString = new Valraria.Data.CustomizationString();
// The wrapper is assigned to the out parameter before any copying, so an MxException raised while
// reading a later member leaves the caller a partly filled object next to a false result; callers
// must test the return value before using the record.
NewCustomizationString = new CustomizationString();
// Members are copied one at a time, so a member added to either type is not carried over until a
// matching assignment is added here.
NewCustomizationString.LastModifyDate = mxCustomizationString.LastModifyDate;
NewCustomizationString.ModifiedBy = mxCustomizationString.ModifiedBy;
NewCustomizationString.Comment = mxCustomizationString.Comment;
NewCustomizationString.Value = mxCustomizationString.Value;
NewCustomizationString.DefaultValue = mxCustomizationString.DefaultValue;
NewCustomizationString.ResourceId = mxCustomizationString.ResourceId;
NewCustomizationString.ResourceType = mxCustomizationString.ResourceType;
NewCustomizationString.CustomizationType = mxCustomizationString.CustomizationType;
NewCustomizationString.CustomizationId = mxCustomizationString.CustomizationId;

NewCustomizationString.OwnerAddressBook = mxCustomizationString.OwnerAddressBook;

NewCustomizationString.Key = mxCustomizationString.Key;

}

catch(MxException e)
{
// Trace of a failure: an MxException from any step in the try lands here, success becomes false
// and errMsg takes the exception's ErrorDetail and ErrorMessage, while the record out parameter
// keeps whatever it held when the throw happened.
success = false;
errMsg = new ErrorMessage();
errMsg.Detail = e.ErrorDetail;
errMsg.Message = e.ErrorMessage;
}

// Two outcomes reach this line: true with errMsg null, or false with errMsg set.
return success;
}

    /// <summary>
    /// Same pattern as CreateNewCustomizationString, but the record holds a nested Name object
    /// whose members are copied one by one into the wrapper's own Name instead of assigning the
    /// object.
    /// </summary>
    [WebMethod]
public bool CreateNewCompanyLibInfo(out CompanyLibInfo NewCompanyLibInfo, out ErrorMessage errMsg)
{
bool success = true;
NewCompanyLibInfo = null;
errMsg = null;

try
{

// Only this constructor and the member reads below can raise the MxException the handler expects.
Valraria.Data.CompanyLibInfo mxCompanyLibInfo = new Valraria.Data.CompanyLibInfo();
NewCompanyLibInfo = new CompanyLibInfo();
NewCompanyLibInfo.m_DataType = mxCompanyLibInfo.m_DataType;
// Writing into NewCompanyLibInfo.Name requires the wrapper's constructor to have created Name; a
// null Name would raise a NullReferenceException, which the MxException handler does not catch.
NewCompanyLibInfo.Name.MustBeUserOrGroupKey = mxCompanyLibInfo.Name.MustBeUserOrGroupKey;
NewCompanyLibInfo.Name.MustBeUserKey = mxCompanyLibInfo.Name.MustBeUserKey;
NewCompanyLibInfo.Name.MaximumCharacters = mxCompanyLibInfo.Name.MaximumCharacters;
NewCompanyLibInfo.Name.MinimumCharacters = mxCompanyLibInfo.Name.MinimumCharacters;
NewCompanyLibInfo.Name.Value = mxCompanyLibInfo.Name.Value;
NewCompanyLibInfo.Name.Key = mxCompanyLibInfo.Name.Key;
NewCompanyLibInfo.Name.OptionListDefined = mxCompanyLibInfo.Name.OptionListDefined;
NewCompanyLibInfo.Name.OptionListExclusive = mxCompanyLibInfo.Name.OptionListExclusive;
NewCompanyLibInfo.Name.Mandatory = mxCompanyLibInfo.Name.Mandatory;
NewCompanyLibInfo.Name.OptionListId = mxCompanyLibInfo.Name.OptionListId;
NewCompanyLibInfo.Name.ResourceId = mxCompanyLibInfo.Name.ResourceId;
NewCompanyLibInfo.Name.Modifiable = mxCompanyLibInfo.Name.Modifiable;
NewCompanyLibInfo.Name.FieldLabel = mxCompanyLibInfo.Name.FieldLabel;
NewCompanyLibInfo.Name.FieldName = mxCompanyLibInfo.Name.FieldName;
NewCompanyLibInfo.Name.Tag = mxCompanyLibInfo.Name.Tag;
// EntityType_CompanyLibFolder and CompanyRecord_Type are read through the Valraria.Data type name,
// so they are static there, yet written through the wrapper instance; C# allows that only for
// instance members, so the two CompanyLibInfo types are distinct.
NewCompanyLibInfo.EntityType_CompanyLibFolder = Valraria.Data.CompanyLibInfo.EntityType_CompanyLibFolder;
NewCompanyLibInfo.CompanyRecord_Type = Valraria.Data.CompanyLibInfo.CompanyRecord_Type;
NewCompanyLibInfo.ParentFolder = mxCompanyLibInfo.ParentFolder;
// m_DataType and DataType are both copied as separate assignments; neither is computed from the
// other in this method.
NewCompanyLibInfo.DataType = mxCompanyLibInfo.DataType;

NewCompanyLibInfo.OwnerAddressBook = mxCompanyLibInfo.OwnerAddressBook;

NewCompanyLibInfo.Key = mxCompanyLibInfo.Key;

}

catch(MxException e)
{
// Same conversion as the other handlers: the caller gets false plus the exception's detail and
// message.
success = false;
errMsg = new ErrorMessage();
errMsg.Detail = e.ErrorDetail;
errMsg.Message = e.ErrorMessage;
}

return success;
}

    /// <summary>
    /// Mirrors CreateNewCompanyLibInfo except that the two static type constants are not copied, so
    /// only Name, ParentFolder, the two data-type members, OwnerAddressBook and Key are filled from
    /// the library object.
    /// </summary>
    [WebMethod]
public bool CreateNewCompanyLibFolderInfo(out CompanyLibFolderInfo NewCompanyLibFolderInfo, out ErrorMessage errMsg)
{
bool success = true;
NewCompanyLibFolderInfo = null;
errMsg = null;

try
{

Valraria.Data.CompanyLibFolderInfo mxCompanyLibFolderInfo = new Valraria.Data.CompanyLibFolderInfo();
NewCompanyLibFolderInfo = new CompanyLibFolderInfo();
// The copy order matches CreateNewCompanyLibInfo, which keeps the two folder-level blocks easy to
// compare when one of them changes.
NewCompanyLibFolderInfo.m_DataType = mxCompanyLibFolderInfo.m_DataType;
// As in CreateNewCompanyLibInfo, the wrapper's Name must already exist for these assignments to
// succeed.
NewCompanyLibFolderInfo.Name.MustBeUserOrGroupKey = mxCompanyLibFolderInfo.Name.MustBeUserOrGroupKey;
NewCompanyLibFolderInfo.Name.MustBeUserKey = mxCompanyLibFolderInfo.Name.MustBeUserKey;
NewCompanyLibFolderInfo.Name.MaximumCharacters = mxCompanyLibFolderInfo.Name.MaximumCharacters;
NewCompanyLibFolderInfo.Name.MinimumCharacters = mxCompanyLibFolderInfo.Name.MinimumCharacters;
NewCompanyLibFolderInfo.Name.Value = mxCompanyLibFolderInfo.Name.Value;
NewCompanyLibFolderInfo.Name.Key = mxCompanyLibFolderInfo.Name.Key;
NewCompanyLibFolderInfo.Name.OptionListDefined = mxCompanyLibFolderInfo.Name.OptionListDefined;
NewCompanyLibFolderInfo.Name.OptionListExclusive = mxCompanyLibFolderInfo.Name.OptionListExclusive;
NewCompanyLibFolderInfo.Name.Mandatory = mxCompanyLibFolderInfo.Name.Mandatory;
NewCompanyLibFolderInfo.Name.OptionListId = mxCompanyLibFolderInfo.Name.OptionListId;
NewCompanyLibFolderInfo.Name.ResourceId = mxCompanyLibFolderInfo.Name.ResourceId;
NewCompanyLibFolderInfo.Name.Modifiable = mxCompanyLibFolderInfo.Name.Modifiable;
NewCompanyLibFolderInfo.Name.FieldLabel = mxCompanyLibFolderInfo.Name.FieldLabel;
NewCompanyLibFolderInfo.Name.FieldName = mxCompanyLibFolderInfo.Name.FieldName;
NewCompanyLibFolderInfo.Name.Tag = mxCompanyLibFolderInfo.Name.Tag;
NewCompanyLibFolderInfo.ParentFolder = mxCompanyLibFolderInfo.ParentFolder;
NewCompanyLibFolderInfo.DataType = mxCompanyLibFolderInfo.DataType;

NewCompanyLibFolderInfo.OwnerAddressBook = mxCompanyLibFolderInfo.OwnerAddressBook;

NewCompanyLibFolderInfo.Key = mxCompanyLibFolderInfo.Key;

}

catch(MxException e)
{
// A failure here returns false with the record null or partly filled, depending on where the throw
// happened.
success = false;
errMsg = new ErrorMessage();
errMsg.Detail = e.ErrorDetail;
errMsg.Message = e.ErrorMessage;
}

return success;
}

    /// <summary>
    /// Builds the largest record: nine nested field objects of three shapes, followed by the same
    /// folder-level members that CreateNewCompanyLibFolderInfo copies.
    /// </summary>
    [WebMethod]
public bool CreateNewCompanyLibDocInfo(out CompanyLibDocInfo NewCompanyLibDocInfo, out ErrorMessage errMsg)
{
bool success = true;
NewCompanyLibDocInfo = null;
errMsg = null;

try
{

Valraria.Data.CompanyLibDocInfo mxCompanyLibDocInfo = new Valraria.Data.CompanyLibDocInfo();
NewCompanyLibDocInfo = new CompanyLibDocInfo();
// Owner, Creator, Category, Description, OleDocType and Name share one shape of fifteen members
// (user-key flags, character limits, Value, Key, option-list members, Mandatory, ResourceId,
// Modifiable, label, name and Tag); each of those blocks copies all fifteen.
NewCompanyLibDocInfo.Owner.MustBeUserOrGroupKey = mxCompanyLibDocInfo.Owner.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.Owner.MustBeUserKey = mxCompanyLibDocInfo.Owner.MustBeUserKey;
NewCompanyLibDocInfo.Owner.MaximumCharacters = mxCompanyLibDocInfo.Owner.MaximumCharacters;
NewCompanyLibDocInfo.Owner.MinimumCharacters = mxCompanyLibDocInfo.Owner.MinimumCharacters;
NewCompanyLibDocInfo.Owner.Value = mxCompanyLibDocInfo.Owner.Value;
NewCompanyLibDocInfo.Owner.Key = mxCompanyLibDocInfo.Owner.Key;
NewCompanyLibDocInfo.Owner.OptionListDefined = mxCompanyLibDocInfo.Owner.OptionListDefined;
NewCompanyLibDocInfo.Owner.OptionListExclusive = mxCompanyLibDocInfo.Owner.OptionListExclusive;
NewCompanyLibDocInfo.Owner.Mandatory = mxCompanyLibDocInfo.Owner.Mandatory;
NewCompanyLibDocInfo.Owner.OptionListId = mxCompanyLibDocInfo.Owner.OptionListId;
NewCompanyLibDocInfo.Owner.ResourceId = mxCompanyLibDocInfo.Owner.ResourceId;
NewCompanyLibDocInfo.Owner.Modifiable = mxCompanyLibDocInfo.Owner.Modifiable;
NewCompanyLibDocInfo.Owner.FieldLabel = mxCompanyLibDocInfo.Owner.FieldLabel;
NewCompanyLibDocInfo.Owner.FieldName = mxCompanyLibDocInfo.Owner.FieldName;
NewCompanyLibDocInfo.Owner.Tag = mxCompanyLibDocInfo.Owner.Tag;
// Creator copies the same fifteen members in the same order as Owner, so a member added to that
// shape needs a line in every such block.
NewCompanyLibDocInfo.Creator.MustBeUserOrGroupKey = mxCompanyLibDocInfo.Creator.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.Creator.MustBeUserKey = mxCompanyLibDocInfo.Creator.MustBeUserKey;
NewCompanyLibDocInfo.Creator.MaximumCharacters = mxCompanyLibDocInfo.Creator.MaximumCharacters;
NewCompanyLibDocInfo.Creator.MinimumCharacters = mxCompanyLibDocInfo.Creator.MinimumCharacters;
NewCompanyLibDocInfo.Creator.Value = mxCompanyLibDocInfo.Creator.Value;
NewCompanyLibDocInfo.Creator.Key = mxCompanyLibDocInfo.Creator.Key;
NewCompanyLibDocInfo.Creator.OptionListDefined = mxCompanyLibDocInfo.Creator.OptionListDefined;
NewCompanyLibDocInfo.Creator.OptionListExclusive = mxCompanyLibDocInfo.Creator.OptionListExclusive;
NewCompanyLibDocInfo.Creator.Mandatory = mxCompanyLibDocInfo.Creator.Mandatory;
NewCompanyLibDocInfo.Creator.OptionListId = mxCompanyLibDocInfo.Creator.OptionListId;
NewCompanyLibDocInfo.Creator.ResourceId = mxCompanyLibDocInfo.Creator.ResourceId;
NewCompanyLibDocInfo.Creator.Modifiable = mxCompanyLibDocInfo.Creator.Modifiable;
NewCompanyLibDocInfo.Creator.FieldLabel = mxCompanyLibDocInfo.Creator.FieldLabel;
NewCompanyLibDocInfo.Creator.FieldName = mxCompanyLibDocInfo.Creator.FieldName;
NewCompanyLibDocInfo.Creator.Tag = mxCompanyLibDocInfo.Creator.Tag;
// Category follows the same fifteen-member shape.
NewCompanyLibDocInfo.Category.MustBeUserOrGroupKey = mxCompanyLibDocInfo.Category.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.Category.MustBeUserKey = mxCompanyLibDocInfo.Category.MustBeUserKey;
NewCompanyLibDocInfo.Category.MaximumCharacters = mxCompanyLibDocInfo.Category.MaximumCharacters;
NewCompanyLibDocInfo.Category.MinimumCharacters = mxCompanyLibDocInfo.Category.MinimumCharacters;
NewCompanyLibDocInfo.Category.Value = mxCompanyLibDocInfo.Category.Value;
NewCompanyLibDocInfo.Category.Key = mxCompanyLibDocInfo.Category.Key;
NewCompanyLibDocInfo.Category.OptionListDefined = mxCompanyLibDocInfo.Category.OptionListDefined;
NewCompanyLibDocInfo.Category.OptionListExclusive = mxCompanyLibDocInfo.Category.OptionListExclusive;
NewCompanyLibDocInfo.Category.Mandatory = mxCompanyLibDocInfo.Category.Mandatory;
NewCompanyLibDocInfo.Category.OptionListId = mxCompanyLibDocInfo.Category.OptionListId;
NewCompanyLibDocInfo.Category.ResourceId = mxCompanyLibDocInfo.Category.ResourceId;
NewCompanyLibDocInfo.Category.Modifiable = mxCompanyLibDocInfo.Category.Modifiable;
NewCompanyLibDocInfo.Category.FieldLabel = mxCompanyLibDocInfo.Category.FieldLabel;
NewCompanyLibDocInfo.Category.FieldName = mxCompanyLibDocInfo.Category.FieldName;
NewCompanyLibDocInfo.Category.Tag = mxCompanyLibDocInfo.Category.Tag;
// Description follows the same fifteen-member shape.
NewCompanyLibDocInfo.Description.MustBeUserOrGroupKey = mxCompanyLibDocInfo.Description.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.Description.MustBeUserKey = mxCompanyLibDocInfo.Description.MustBeUserKey;
NewCompanyLibDocInfo.Description.MaximumCharacters = mxCompanyLibDocInfo.Description.MaximumCharacters;
NewCompanyLibDocInfo.Description.MinimumCharacters = mxCompanyLibDocInfo.Description.MinimumCharacters;
NewCompanyLibDocInfo.Description.Value = mxCompanyLibDocInfo.Description.Value;
NewCompanyLibDocInfo.Description.Key = mxCompanyLibDocInfo.Description.Key;
NewCompanyLibDocInfo.Description.OptionListDefined = mxCompanyLibDocInfo.Description.OptionListDefined;
NewCompanyLibDocInfo.Description.OptionListExclusive = mxCompanyLibDocInfo.Description.OptionListExclusive;
NewCompanyLibDocInfo.Description.Mandatory = mxCompanyLibDocInfo.Description.Mandatory;
NewCompanyLibDocInfo.Description.OptionListId = mxCompanyLibDocInfo.Description.OptionListId;
NewCompanyLibDocInfo.Description.ResourceId = mxCompanyLibDocInfo.Description.ResourceId;
NewCompanyLibDocInfo.Description.Modifiable = mxCompanyLibDocInfo.Description.Modifiable;
NewCompanyLibDocInfo.Description.FieldLabel = mxCompanyLibDocInfo.Description.FieldLabel;
NewCompanyLibDocInfo.Description.FieldName = mxCompanyLibDocInfo.Description.FieldName;
NewCompanyLibDocInfo.Description.Tag = mxCompanyLibDocInfo.Description.Tag;
// OleDocType follows the same fifteen-member shape.
NewCompanyLibDocInfo.OleDocType.MustBeUserOrGroupKey = mxCompanyLibDocInfo.OleDocType.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.OleDocType.MustBeUserKey = mxCompanyLibDocInfo.OleDocType.MustBeUserKey;
NewCompanyLibDocInfo.OleDocType.MaximumCharacters = mxCompanyLibDocInfo.OleDocType.MaximumCharacters;
NewCompanyLibDocInfo.OleDocType.MinimumCharacters = mxCompanyLibDocInfo.OleDocType.MinimumCharacters;
NewCompanyLibDocInfo.OleDocType.Value = mxCompanyLibDocInfo.OleDocType.Value;
NewCompanyLibDocInfo.OleDocType.Key = mxCompanyLibDocInfo.OleDocType.Key;
NewCompanyLibDocInfo.OleDocType.OptionListDefined = mxCompanyLibDocInfo.OleDocType.OptionListDefined;
NewCompanyLibDocInfo.OleDocType.OptionListExclusive = mxCompanyLibDocInfo.OleDocType.OptionListExclusive;
NewCompanyLibDocInfo.OleDocType.Mandatory = mxCompanyLibDocInfo.OleDocType.Mandatory;
NewCompanyLibDocInfo.OleDocType.OptionListId = mxCompanyLibDocInfo.OleDocType.OptionListId;
NewCompanyLibDocInfo.OleDocType.ResourceId = mxCompanyLibDocInfo.OleDocType.ResourceId;
NewCompanyLibDocInfo.OleDocType.Modifiable = mxCompanyLibDocInfo.OleDocType.Modifiable;
NewCompanyLibDocInfo.OleDocType.FieldLabel = mxCompanyLibDocInfo.OleDocType.FieldLabel;
NewCompanyLibDocInfo.OleDocType.FieldName = mxCompanyLibDocInfo.OleDocType.FieldName;
NewCompanyLibDocInfo.OleDocType.Tag = mxCompanyLibDocInfo.OleDocType.Tag;
// The date fields use a second shape: NullPossible, TimeValue, DateValue and Value come from the
// instance, then three patterns, then the common option-list, label and tag members, seventeen
// assignments per field.
NewCompanyLibDocInfo.CreationDate.NullPossible = mxCompanyLibDocInfo.CreationDate.NullPossible;
NewCompanyLibDocInfo.CreationDate.TimeValue = mxCompanyLibDocInfo.CreationDate.TimeValue;
NewCompanyLibDocInfo.CreationDate.DateValue = mxCompanyLibDocInfo.CreationDate.DateValue;
NewCompanyLibDocInfo.CreationDate.Value = mxCompanyLibDocInfo.CreationDate.Value;
// The three patterns are read from Valraria.Data.MxDateTime by type name, so they are static and
// every date field receives the same pattern values whatever the library instance holds.
NewCompanyLibDocInfo.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
NewCompanyLibDocInfo.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
NewCompanyLibDocInfo.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
NewCompanyLibDocInfo.CreationDate.Key = mxCompanyLibDocInfo.CreationDate.Key;
NewCompanyLibDocInfo.CreationDate.OptionListDefined = mxCompanyLibDocInfo.CreationDate.OptionListDefined;
NewCompanyLibDocInfo.CreationDate.OptionListExclusive = mxCompanyLibDocInfo.CreationDate.OptionListExclusive;
NewCompanyLibDocInfo.CreationDate.Mandatory = mxCompanyLibDocInfo.CreationDate.Mandatory;
NewCompanyLibDocInfo.CreationDate.OptionListId = mxCompanyLibDocInfo.CreationDate.OptionListId;
NewCompanyLibDocInfo.CreationDate.ResourceId = mxCompanyLibDocInfo.CreationDate.ResourceId;
NewCompanyLibDocInfo.CreationDate.Modifiable = mxCompanyLibDocInfo.CreationDate.Modifiable;
NewCompanyLibDocInfo.CreationDate.FieldLabel = mxCompanyLibDocInfo.CreationDate.FieldLabel;
NewCompanyLibDocInfo.CreationDate.FieldName = mxCompanyLibDocInfo.CreationDate.FieldName;
NewCompanyLibDocInfo.CreationDate.Tag = mxCompanyLibDocInfo.CreationDate.Tag;
// LastAccessDate repeats the seventeen date-field assignments of CreationDate, including the same
// static patterns.
NewCompanyLibDocInfo.LastAccessDate.NullPossible = mxCompanyLibDocInfo.LastAccessDate.NullPossible;
NewCompanyLibDocInfo.LastAccessDate.TimeValue = mxCompanyLibDocInfo.LastAccessDate.TimeValue;
NewCompanyLibDocInfo.LastAccessDate.DateValue = mxCompanyLibDocInfo.LastAccessDate.DateValue;
NewCompanyLibDocInfo.LastAccessDate.Value = mxCompanyLibDocInfo.LastAccessDate.Value;
NewCompanyLibDocInfo.LastAccessDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
NewCompanyLibDocInfo.LastAccessDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
NewCompanyLibDocInfo.LastAccessDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
NewCompanyLibDocInfo.LastAccessDate.Key = mxCompanyLibDocInfo.LastAccessDate.Key;
NewCompanyLibDocInfo.LastAccessDate.OptionListDefined = mxCompanyLibDocInfo.LastAccessDate.OptionListDefined;
NewCompanyLibDocInfo.LastAccessDate.OptionListExclusive = mxCompanyLibDocInfo.LastAccessDate.OptionListExclusive;
NewCompanyLibDocInfo.LastAccessDate.Mandatory = mxCompanyLibDocInfo.LastAccessDate.Mandatory;
NewCompanyLibDocInfo.LastAccessDate.OptionListId = mxCompanyLibDocInfo.LastAccessDate.OptionListId;
NewCompanyLibDocInfo.LastAccessDate.ResourceId = mxCompanyLibDocInfo.LastAccessDate.ResourceId;
NewCompanyLibDocInfo.LastAccessDate.Modifiable = mxCompanyLibDocInfo.LastAccessDate.Modifiable;
NewCompanyLibDocInfo.LastAccessDate.FieldLabel = mxCompanyLibDocInfo.LastAccessDate.FieldLabel;
NewCompanyLibDocInfo.LastAccessDate.FieldName = mxCompanyLibDocInfo.LastAccessDate.FieldName;
NewCompanyLibDocInfo.LastAccessDate.Tag = mxCompanyLibDocInfo.LastAccessDate.Tag;
// Size uses a third shape: a Value with MaximumValue and MinimumValue in place of the character
// limits and user-key flags, then the common members, thirteen assignments in all.
NewCompanyLibDocInfo.Size.Value = mxCompanyLibDocInfo.Size.Value;
NewCompanyLibDocInfo.Size.MaximumValue = mxCompanyLibDocInfo.Size.MaximumValue;
NewCompanyLibDocInfo.Size.MinimumValue = mxCompanyLibDocInfo.Size.MinimumValue;
NewCompanyLibDocInfo.Size.Key = mxCompanyLibDocInfo.Size.Key;
NewCompanyLibDocInfo.Size.OptionListDefined = mxCompanyLibDocInfo.Size.OptionListDefined;
NewCompanyLibDocInfo.Size.OptionListExclusive = mxCompanyLibDocInfo.Size.OptionListExclusive;
NewCompanyLibDocInfo.Size.Mandatory = mxCompanyLibDocInfo.Size.Mandatory;
NewCompanyLibDocInfo.Size.OptionListId = mxCompanyLibDocInfo.Size.OptionListId;
NewCompanyLibDocInfo.Size.ResourceId = mxCompanyLibDocInfo.Size.ResourceId;
NewCompanyLibDocInfo.Size.Modifiable = mxCompanyLibDocInfo.Size.Modifiable;
NewCompanyLibDocInfo.Size.FieldLabel = mxCompanyLibDocInfo.Size.FieldLabel;
NewCompanyLibDocInfo.Size.FieldName = mxCompanyLibDocInfo.Size.FieldName;
NewCompanyLibDocInfo.Size.Tag = mxCompanyLibDocInfo.Size.Tag;
// From here on the copies match CreateNewCompanyLibFolderInfo line for line, so a change to the
// folder-level members belongs in both methods.
NewCompanyLibDocInfo.m_DataType = mxCompanyLibDocInfo.m_DataType;
NewCompanyLibDocInfo.Name.MustBeUserOrGroupKey = mxCompanyLibDocInfo.Name.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.Name.MustBeUserKey = mxCompanyLibDocInfo.Name.MustBeUserKey;
NewCompanyLibDocInfo.Name.MaximumCharacters = mxCompanyLibDocInfo.Name.MaximumCharacters;
NewCompanyLibDocInfo.Name.MinimumCharacters = mxCompanyLibDocInfo.Name.MinimumCharacters;
NewCompanyLibDocInfo.Name.Value = mxCompanyLibDocInfo.Name.Value;
NewCompanyLibDocInfo.Name.Key = mxCompanyLibDocInfo.Name.Key;
NewCompanyLibDocInfo.Name.OptionListDefined = mxCompanyLibDocInfo.Name.OptionListDefined;
NewCompanyLibDocInfo.Name.OptionListExclusive = mxCompanyLibDocInfo.Name.OptionListExclusive;
NewCompanyLibDocInfo.Name.Mandatory = mxCompanyLibDocInfo.Name.Mandatory;
NewCompanyLibDocInfo.Name.OptionListId = mxCompanyLibDocInfo.Name.OptionListId;
NewCompanyLibDocInfo.Name.ResourceId = mxCompanyLibDocInfo.Name.ResourceId;
NewCompanyLibDocInfo.Name.Modifiable = mxCompanyLibDocInfo.Name.Modifiable;
NewCompanyLibDocInfo.Name.FieldLabel = mxCompanyLibDocInfo.Name.FieldLabel;
NewCompanyLibDocInfo.Name.FieldName = mxCompanyLibDocInfo.Name.FieldName;
NewCompanyLibDocInfo.Name.Tag = mxCompanyLibDocInfo.Name.Tag;
// ParentFolder and DataType are assigned whole rather than member by member, unlike the nested
// field objects above.
NewCompanyLibDocInfo.ParentFolder = mxCompanyLibDocInfo.ParentFolder;
NewCompanyLibDocInfo.DataType = mxCompanyLibDocInfo.DataType;

NewCompanyLibDocInfo.OwnerAddressBook = mxCompanyLibDocInfo.OwnerAddressBook;

// Key is copied last in every method, after all nested field objects have been filled.
NewCompanyLibDocInfo.Key = mxCompanyLibDocInfo.Key;

}

catch(MxException e)
{
// An MxException here may arrive after some nested blocks were already copied, so a false result
// can come with a partly filled document record.
success = false;
errMsg = new ErrorMessage();
errMsg.Detail = e.ErrorDetail;
errMsg.Message = e.ErrorMessage;
}

// The caller decides success only from this value; errMsg is null whenever it is true.
return success;
}
}
