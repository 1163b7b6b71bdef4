using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Hands back a default-filled CustomizationString built from the data-layer object's defaults.
    /// Returns true on success. Returns false with errMsg filled only when the data layer throws an
    /// MxException. Any other exception is not caught here and reaches the caller as an ASMX fault
    /// rather than as an ErrorMessage.
    /// </summary>
    [WebMethod]
public bool CreateNewCustomizationString(out CustomizationString NewCustomizationString, out ErrorMessage errMsg)
{
bool success = true;
// Both out parameters must be assigned on every path, including the catch path, so they start as
// null. On success errMsg stays null. On failure the record may already be non-null and only
// partly copied, so callers should trust the bool, not a null check.
NewCustomizationString = null;
errMsg = null;

try
{

// The unqualified CustomizationString is a separate web-service type, not this data-layer class.
// The data-layer instance is built only so its defaults can be read and copied field by field.
Valraria.Data.CustomizationString customizationstring1 = new Valraria.Data.CustomizationString();
NewCustomizationString = new CustomizationString();
NewCustomizationString.LastModifyDate = customizationstring1.LastModifyDate;
NewCustomizationString.ModifiedBy = customizationstring1.ModifiedBy;
NewCustomizationString.Comment = customizationstring1.Comment;
NewCustomizationString.Value = customizationstring1.Value;
NewCustomizationString.DefaultValue = customizationstring1.DefaultValue;
NewCustomizationString.ResourceId = customizationstring1.ResourceId;
NewCustomizationString.ResourceType = customizationstring1.ResourceType;
NewCustomizationString.CustomizationType = customizationstring1.CustomizationType;
NewCustomizationString.CustomizationId = customizationstring1.CustomizationId;

// OwnerAddressBook and Key are copied like the other fields, so the new record carries whatever
// address book and key the data-layer constructor assigns.
NewCustomizationString.OwnerAddressBook = customizationstring1.OwnerAddressBook;

NewCustomizationString.Key = customizationstring1.Key;

}

catch(MxException e)
{
// From here the ErrorMessage carries only the text from the MxException. The partly built record,
// if any, is left in the out parameter.
success = false;
errMsg = new ErrorMessage();
errMsg.Detail = e.ErrorDetail;
errMsg.Message = e.ErrorMessage;
}

return success;
}

    /// <summary>
    /// Same pattern as CreateNewCustomizationString, for a company library item. Only MxException
    /// is turned into an ErrorMessage.
    /// </summary>
    [WebMethod]
public bool CreateNewCompanyLibInfo(out CompanyLibInfo NewCompanyLibInfo, out ErrorMessage errMsg)
{
bool success = true;
NewCompanyLibInfo = null;
errMsg = null;

try
{

// Construction and every property read happen inside the try, so an MxException thrown by any of
// them is reported through errMsg.
Valraria.Data.CompanyLibInfo companylibinfo1 = new Valraria.Data.CompanyLibInfo();
NewCompanyLibInfo = new CompanyLibInfo();
// The sub-fields of Name are written into the Name object that the new web-service instance
// already holds, instead of replacing Name. Each limit and flag, such as the character bounds and
// option-list settings, is copied one at a time, so a property added to the field type is not
// carried over unless a line is added here.
NewCompanyLibInfo.m_DataType = companylibinfo1.m_DataType;
NewCompanyLibInfo.Name.MustBeUserOrGroupKey = companylibinfo1.Name.MustBeUserOrGroupKey;
NewCompanyLibInfo.Name.MustBeUserKey = companylibinfo1.Name.MustBeUserKey;
NewCompanyLibInfo.Name.MaximumCharacters = companylibinfo1.Name.MaximumCharacters;
NewCompanyLibInfo.Name.MinimumCharacters = companylibinfo1.Name.MinimumCharacters;
NewCompanyLibInfo.Name.Value = companylibinfo1.Name.Value;
NewCompanyLibInfo.Name.Key = companylibinfo1.Name.Key;
NewCompanyLibInfo.Name.OptionListDefined = companylibinfo1.Name.OptionListDefined;
NewCompanyLibInfo.Name.OptionListExclusive = companylibinfo1.Name.OptionListExclusive;
NewCompanyLibInfo.Name.Mandatory = companylibinfo1.Name.Mandatory;
NewCompanyLibInfo.Name.OptionListId = companylibinfo1.Name.OptionListId;
NewCompanyLibInfo.Name.ResourceId = companylibinfo1.Name.ResourceId;
NewCompanyLibInfo.Name.Modifiable = companylibinfo1.Name.Modifiable;
NewCompanyLibInfo.Name.FieldLabel = companylibinfo1.Name.FieldLabel;
NewCompanyLibInfo.Name.FieldName = companylibinfo1.Name.FieldName;
NewCompanyLibInfo.Name.Tag = companylibinfo1.Name.Tag;
// These two values are read from the data-layer type itself, not from the instance, so they are
// the same for every call and do not depend on the constructor's defaults.
NewCompanyLibInfo.EntityType_CompanyLibFolder = Valraria.Data.CompanyLibInfo.EntityType_CompanyLibFolder;
NewCompanyLibInfo.CompanyRecord_Type = Valraria.Data.CompanyLibInfo.CompanyRecord_Type;
NewCompanyLibInfo.ParentFolder = companylibinfo1.ParentFolder;
NewCompanyLibInfo.DataType = companylibinfo1.DataType;

NewCompanyLibInfo.OwnerAddressBook = companylibinfo1.OwnerAddressBook;

NewCompanyLibInfo.Key = companylibinfo1.Key;

}

catch(MxException e)
{
success = false;
errMsg = new ErrorMessage();
errMsg.Detail = e.ErrorDetail;
errMsg.Message = e.ErrorMessage;
}

return success;
}

    /// <summary>
    /// Same pattern for a library folder. Unlike CreateNewCompanyLibInfo, it does not copy
    /// EntityType_CompanyLibFolder or CompanyRecord_Type.
    /// </summary>
    [WebMethod]
public bool CreateNewCompanyLibFolderInfo(out CompanyLibFolderInfo NewCompanyLibFolderInfo, out ErrorMessage errMsg)
{
bool success = true;
NewCompanyLibFolderInfo = null;
errMsg = null;

try
{

// The folder's defaults come only from this constructor. Nothing supplied by the caller affects
// them.
Valraria.Data.CompanyLibFolderInfo companylibfolderinfo1 = new Valraria.Data.CompanyLibFolderInfo();
NewCompanyLibFolderInfo = new CompanyLibFolderInfo();
NewCompanyLibFolderInfo.m_DataType = companylibfolderinfo1.m_DataType;
NewCompanyLibFolderInfo.Name.MustBeUserOrGroupKey = companylibfolderinfo1.Name.MustBeUserOrGroupKey;
NewCompanyLibFolderInfo.Name.MustBeUserKey = companylibfolderinfo1.Name.MustBeUserKey;
NewCompanyLibFolderInfo.Name.MaximumCharacters = companylibfolderinfo1.Name.MaximumCharacters;
NewCompanyLibFolderInfo.Name.MinimumCharacters = companylibfolderinfo1.Name.MinimumCharacters;
NewCompanyLibFolderInfo.Name.Value = companylibfolderinfo1.Name.Value;
NewCompanyLibFolderInfo.Name.Key = companylibfolderinfo1.Name.Key;
NewCompanyLibFolderInfo.Name.OptionListDefined = companylibfolderinfo1.Name.OptionListDefined;
NewCompanyLibFolderInfo.Name.OptionListExclusive = companylibfolderinfo1.Name.OptionListExclusive;
NewCompanyLibFolderInfo.Name.Mandatory = companylibfolderinfo1.Name.Mandatory;
NewCompanyLibFolderInfo.Name.OptionListId = companylibfolderinfo1.Name.OptionListId;
NewCompanyLibFolderInfo.Name.ResourceId = companylibfolderinfo1.Name.ResourceId;
NewCompanyLibFolderInfo.Name.Modifiable = companylibfolderinfo1.Name.Modifiable;
NewCompanyLibFolderInfo.Name.FieldLabel = companylibfolderinfo1.Name.FieldLabel;
NewCompanyLibFolderInfo.Name.FieldName = companylibfolderinfo1.Name.FieldName;
NewCompanyLibFolderInfo.Name.Tag = companylibfolderinfo1.Name.Tag;
NewCompanyLibFolderInfo.ParentFolder = companylibfolderinfo1.ParentFolder;
NewCompanyLibFolderInfo.DataType = companylibfolderinfo1.DataType;

NewCompanyLibFolderInfo.OwnerAddressBook = companylibfolderinfo1.OwnerAddressBook;

NewCompanyLibFolderInfo.Key = companylibfolderinfo1.Key;

}

catch(MxException e)
{
success = false;
errMsg = new ErrorMessage();
errMsg.Detail = e.ErrorDetail;
errMsg.Message = e.ErrorMessage;
}

return success;
}

    /// <summary>
    /// Same pattern for a library document. Each of the nested fields Owner, Creator, Category,
    /// Description, OleDocType, CreationDate, LastAccessDate, Size and Name is copied member by
    /// member.
    /// </summary>
    [WebMethod]
public bool CreateNewCompanyLibDocInfo(out CompanyLibDocInfo NewCompanyLibDocInfo, out ErrorMessage errMsg)
{
bool success = true;
NewCompanyLibDocInfo = null;
errMsg = null;

try
{

// If any read below throws an MxException, the document returned in the out parameter keeps
// whichever fields were copied before the throw.
Valraria.Data.CompanyLibDocInfo companylibdocinfo1 = new Valraria.Data.CompanyLibDocInfo();
NewCompanyLibDocInfo = new CompanyLibDocInfo();
// The text fields share one set of members: user and group key rules, character limits,
// option-list settings, mandatory and modifiable flags, label, name and tag. The same fifteen
// lines repeat for each text field, so a change to one block usually needs the same change in the
// others.
NewCompanyLibDocInfo.Owner.MustBeUserOrGroupKey = companylibdocinfo1.Owner.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.Owner.MustBeUserKey = companylibdocinfo1.Owner.MustBeUserKey;
NewCompanyLibDocInfo.Owner.MaximumCharacters = companylibdocinfo1.Owner.MaximumCharacters;
NewCompanyLibDocInfo.Owner.MinimumCharacters = companylibdocinfo1.Owner.MinimumCharacters;
NewCompanyLibDocInfo.Owner.Value = companylibdocinfo1.Owner.Value;
NewCompanyLibDocInfo.Owner.Key = companylibdocinfo1.Owner.Key;
NewCompanyLibDocInfo.Owner.OptionListDefined = companylibdocinfo1.Owner.OptionListDefined;
NewCompanyLibDocInfo.Owner.OptionListExclusive = companylibdocinfo1.Owner.OptionListExclusive;
NewCompanyLibDocInfo.Owner.Mandatory = companylibdocinfo1.Owner.Mandatory;
NewCompanyLibDocInfo.Owner.OptionListId = companylibdocinfo1.Owner.OptionListId;
NewCompanyLibDocInfo.Owner.ResourceId = companylibdocinfo1.Owner.ResourceId;
NewCompanyLibDocInfo.Owner.Modifiable = companylibdocinfo1.Owner.Modifiable;
NewCompanyLibDocInfo.Owner.FieldLabel = companylibdocinfo1.Owner.FieldLabel;
NewCompanyLibDocInfo.Owner.FieldName = companylibdocinfo1.Owner.FieldName;
NewCompanyLibDocInfo.Owner.Tag = companylibdocinfo1.Owner.Tag;
NewCompanyLibDocInfo.Creator.MustBeUserOrGroupKey = companylibdocinfo1.Creator.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.Creator.MustBeUserKey = companylibdocinfo1.Creator.MustBeUserKey;
NewCompanyLibDocInfo.Creator.MaximumCharacters = companylibdocinfo1.Creator.MaximumCharacters;
NewCompanyLibDocInfo.Creator.MinimumCharacters = companylibdocinfo1.Creator.MinimumCharacters;
NewCompanyLibDocInfo.Creator.Value = companylibdocinfo1.Creator.Value;
NewCompanyLibDocInfo.Creator.Key = companylibdocinfo1.Creator.Key;
NewCompanyLibDocInfo.Creator.OptionListDefined = companylibdocinfo1.Creator.OptionListDefined;
NewCompanyLibDocInfo.Creator.OptionListExclusive = companylibdocinfo1.Creator.OptionListExclusive;
NewCompanyLibDocInfo.Creator.Mandatory = companylibdocinfo1.Creator.Mandatory;
NewCompanyLibDocInfo.Creator.OptionListId = companylibdocinfo1.Creator.OptionListId;
NewCompanyLibDocInfo.Creator.ResourceId = companylibdocinfo1.Creator.ResourceId;
NewCompanyLibDocInfo.Creator.Modifiable = companylibdocinfo1.Creator.Modifiable;
NewCompanyLibDocInfo.Creator.FieldLabel = companylibdocinfo1.Creator.FieldLabel;
NewCompanyLibDocInfo.Creator.FieldName = companylibdocinfo1.Creator.FieldName;
NewCompanyLibDocInfo.Creator.Tag = companylibdocinfo1.Creator.Tag;
NewCompanyLibDocInfo.Category.MustBeUserOrGroupKey = companylibdocinfo1.Category.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.Category.MustBeUserKey = companylibdocinfo1.Category.MustBeUserKey;
NewCompanyLibDocInfo.Category.MaximumCharacters = companylibdocinfo1.Category.MaximumCharacters;
NewCompanyLibDocInfo.Category.MinimumCharacters = companylibdocinfo1.Category.MinimumCharacters;
NewCompanyLibDocInfo.Category.Value = companylibdocinfo1.Category.Value;
NewCompanyLibDocInfo.Category.Key = companylibdocinfo1.Category.Key;
NewCompanyLibDocInfo.Category.OptionListDefined = companylibdocinfo1.Category.OptionListDefined;
NewCompanyLibDocInfo.Category.OptionListExclusive = companylibdocinfo1.Category.OptionListExclusive;
NewCompanyLibDocInfo.Category.Mandatory = companylibdocinfo1.Category.Mandatory;
NewCompanyLibDocInfo.Category.OptionListId = companylibdocinfo1.Category.OptionListId;
NewCompanyLibDocInfo.Category.ResourceId = companylibdocinfo1.Category.ResourceId;
NewCompanyLibDocInfo.Category.Modifiable = companylibdocinfo1.Category.Modifiable;
NewCompanyLibDocInfo.Category.FieldLabel = companylibdocinfo1.Category.FieldLabel;
NewCompanyLibDocInfo.Category.FieldName = companylibdocinfo1.Category.FieldName;
NewCompanyLibDocInfo.Category.Tag = companylibdocinfo1.Category.Tag;
NewCompanyLibDocInfo.Description.MustBeUserOrGroupKey = companylibdocinfo1.Description.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.Description.MustBeUserKey = companylibdocinfo1.Description.MustBeUserKey;
NewCompanyLibDocInfo.Description.MaximumCharacters = companylibdocinfo1.Description.MaximumCharacters;
NewCompanyLibDocInfo.Description.MinimumCharacters = companylibdocinfo1.Description.MinimumCharacters;
NewCompanyLibDocInfo.Description.Value = companylibdocinfo1.Description.Value;
NewCompanyLibDocInfo.Description.Key = companylibdocinfo1.Description.Key;
NewCompanyLibDocInfo.Description.OptionListDefined = companylibdocinfo1.Description.OptionListDefined;
NewCompanyLibDocInfo.Description.OptionListExclusive = companylibdocinfo1.Description.OptionListExclusive;
NewCompanyLibDocInfo.Description.Mandatory = companylibdocinfo1.Description.Mandatory;
NewCompanyLibDocInfo.Description.OptionListId = companylibdocinfo1.Description.OptionListId;
NewCompanyLibDocInfo.Description.ResourceId = companylibdocinfo1.Description.ResourceId;
NewCompanyLibDocInfo.Description.Modifiable = companylibdocinfo1.Description.Modifiable;
NewCompanyLibDocInfo.Description.FieldLabel = companylibdocinfo1.Description.FieldLabel;
NewCompanyLibDocInfo.Description.FieldName = companylibdocinfo1.Description.FieldName;
NewCompanyLibDocInfo.Description.Tag = companylibdocinfo1.Description.Tag;
NewCompanyLibDocInfo.OleDocType.MustBeUserOrGroupKey = companylibdocinfo1.OleDocType.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.OleDocType.MustBeUserKey = companylibdocinfo1.OleDocType.MustBeUserKey;
NewCompanyLibDocInfo.OleDocType.MaximumCharacters = companylibdocinfo1.OleDocType.MaximumCharacters;
NewCompanyLibDocInfo.OleDocType.MinimumCharacters = companylibdocinfo1.OleDocType.MinimumCharacters;
NewCompanyLibDocInfo.OleDocType.Value = companylibdocinfo1.OleDocType.Value;
NewCompanyLibDocInfo.OleDocType.Key = companylibdocinfo1.OleDocType.Key;
NewCompanyLibDocInfo.OleDocType.OptionListDefined = companylibdocinfo1.OleDocType.OptionListDefined;
NewCompanyLibDocInfo.OleDocType.OptionListExclusive = companylibdocinfo1.OleDocType.OptionListExclusive;
NewCompanyLibDocInfo.OleDocType.Mandatory = companylibdocinfo1.OleDocType.Mandatory;
NewCompanyLibDocInfo.OleDocType.OptionListId = companylibdocinfo1.OleDocType.OptionListId;
NewCompanyLibDocInfo.OleDocType.ResourceId = companylibdocinfo1.OleDocType.ResourceId;
NewCompanyLibDocInfo.OleDocType.Modifiable = companylibdocinfo1.OleDocType.Modifiable;
NewCompanyLibDocInfo.OleDocType.FieldLabel = companylibdocinfo1.OleDocType.FieldLabel;
NewCompanyLibDocInfo.OleDocType.FieldName = companylibdocinfo1.OleDocType.FieldName;
NewCompanyLibDocInfo.OleDocType.Tag = companylibdocinfo1.OleDocType.Tag;
// Date fields copy NullPossible, TimeValue, DateValue and Value as separate members. Copying only
// Value would leave the split date and time parts at the web-service defaults.
NewCompanyLibDocInfo.CreationDate.NullPossible = companylibdocinfo1.CreationDate.NullPossible;
NewCompanyLibDocInfo.CreationDate.TimeValue = companylibdocinfo1.CreationDate.TimeValue;
NewCompanyLibDocInfo.CreationDate.DateValue = companylibdocinfo1.CreationDate.DateValue;
NewCompanyLibDocInfo.CreationDate.Value = companylibdocinfo1.CreationDate.Value;
// The three patterns are static on MxDateTime, so every date field gets the same format strings
// whatever the instance holds.
NewCompanyLibDocInfo.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
NewCompanyLibDocInfo.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
NewCompanyLibDocInfo.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
NewCompanyLibDocInfo.CreationDate.Key = companylibdocinfo1.CreationDate.Key;
NewCompanyLibDocInfo.CreationDate.OptionListDefined = companylibdocinfo1.CreationDate.OptionListDefined;
NewCompanyLibDocInfo.CreationDate.OptionListExclusive = companylibdocinfo1.CreationDate.OptionListExclusive;
NewCompanyLibDocInfo.CreationDate.Mandatory = companylibdocinfo1.CreationDate.Mandatory;
NewCompanyLibDocInfo.CreationDate.OptionListId = companylibdocinfo1.CreationDate.OptionListId;
NewCompanyLibDocInfo.CreationDate.ResourceId = companylibdocinfo1.CreationDate.ResourceId;
NewCompanyLibDocInfo.CreationDate.Modifiable = companylibdocinfo1.CreationDate.Modifiable;
NewCompanyLibDocInfo.CreationDate.FieldLabel = companylibdocinfo1.CreationDate.FieldLabel;
NewCompanyLibDocInfo.CreationDate.FieldName = companylibdocinfo1.CreationDate.FieldName;
NewCompanyLibDocInfo.CreationDate.Tag = companylibdocinfo1.CreationDate.Tag;
// Same member set as CreationDate. The patterns are again taken from MxDateTime rather than from
// the instance.
NewCompanyLibDocInfo.LastAccessDate.NullPossible = companylibdocinfo1.LastAccessDate.NullPossible;
NewCompanyLibDocInfo.LastAccessDate.TimeValue = companylibdocinfo1.LastAccessDate.TimeValue;
NewCompanyLibDocInfo.LastAccessDate.DateValue = companylibdocinfo1.LastAccessDate.DateValue;
NewCompanyLibDocInfo.LastAccessDate.Value = companylibdocinfo1.LastAccessDate.Value;
NewCompanyLibDocInfo.LastAccessDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
NewCompanyLibDocInfo.LastAccessDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
NewCompanyLibDocInfo.LastAccessDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
NewCompanyLibDocInfo.LastAccessDate.Key = companylibdocinfo1.LastAccessDate.Key;
NewCompanyLibDocInfo.LastAccessDate.OptionListDefined = companylibdocinfo1.LastAccessDate.OptionListDefined;
NewCompanyLibDocInfo.LastAccessDate.OptionListExclusive = companylibdocinfo1.LastAccessDate.OptionListExclusive;
NewCompanyLibDocInfo.LastAccessDate.Mandatory = companylibdocinfo1.LastAccessDate.Mandatory;
NewCompanyLibDocInfo.LastAccessDate.OptionListId = companylibdocinfo1.LastAccessDate.OptionListId;
NewCompanyLibDocInfo.LastAccessDate.ResourceId = companylibdocinfo1.LastAccessDate.ResourceId;
NewCompanyLibDocInfo.LastAccessDate.Modifiable = companylibdocinfo1.LastAccessDate.Modifiable;
NewCompanyLibDocInfo.LastAccessDate.FieldLabel = companylibdocinfo1.LastAccessDate.FieldLabel;
NewCompanyLibDocInfo.LastAccessDate.FieldName = companylibdocinfo1.LastAccessDate.FieldName;
NewCompanyLibDocInfo.LastAccessDate.Tag = companylibdocinfo1.LastAccessDate.Tag;
// Size is numeric, so it carries MinimumValue and MaximumValue bounds instead of character limits
// or user-key rules.
NewCompanyLibDocInfo.Size.Value = companylibdocinfo1.Size.Value;
NewCompanyLibDocInfo.Size.MaximumValue = companylibdocinfo1.Size.MaximumValue;
NewCompanyLibDocInfo.Size.MinimumValue = companylibdocinfo1.Size.MinimumValue;
NewCompanyLibDocInfo.Size.Key = companylibdocinfo1.Size.Key;
NewCompanyLibDocInfo.Size.OptionListDefined = companylibdocinfo1.Size.OptionListDefined;
NewCompanyLibDocInfo.Size.OptionListExclusive = companylibdocinfo1.Size.OptionListExclusive;
NewCompanyLibDocInfo.Size.Mandatory = companylibdocinfo1.Size.Mandatory;
NewCompanyLibDocInfo.Size.OptionListId = companylibdocinfo1.Size.OptionListId;
NewCompanyLibDocInfo.Size.ResourceId = companylibdocinfo1.Size.ResourceId;
NewCompanyLibDocInfo.Size.Modifiable = companylibdocinfo1.Size.Modifiable;
NewCompanyLibDocInfo.Size.FieldLabel = companylibdocinfo1.Size.FieldLabel;
NewCompanyLibDocInfo.Size.FieldName = companylibdocinfo1.Size.FieldName;
NewCompanyLibDocInfo.Size.Tag = companylibdocinfo1.Size.Tag;
// From here the document copies the same members that CreateNewCompanyLibInfo and
// CreateNewCompanyLibFolderInfo copy. Unlike CreateNewCompanyLibInfo, it does not copy the two
// static values EntityType_CompanyLibFolder and CompanyRecord_Type.
NewCompanyLibDocInfo.m_DataType = companylibdocinfo1.m_DataType;
NewCompanyLibDocInfo.Name.MustBeUserOrGroupKey = companylibdocinfo1.Name.MustBeUserOrGroupKey;
NewCompanyLibDocInfo.Name.MustBeUserKey = companylibdocinfo1.Name.MustBeUserKey;
NewCompanyLibDocInfo.Name.MaximumCharacters = companylibdocinfo1.Name.MaximumCharacters;
NewCompanyLibDocInfo.Name.MinimumCharacters = companylibdocinfo1.Name.MinimumCharacters;
NewCompanyLibDocInfo.Name.Value = companylibdocinfo1.Name.Value;
NewCompanyLibDocInfo.Name.Key = companylibdocinfo1.Name.Key;
NewCompanyLibDocInfo.Name.OptionListDefined = companylibdocinfo1.Name.OptionListDefined;
NewCompanyLibDocInfo.Name.OptionListExclusive = companylibdocinfo1.Name.OptionListExclusive;
NewCompanyLibDocInfo.Name.Mandatory = companylibdocinfo1.Name.Mandatory;
NewCompanyLibDocInfo.Name.OptionListId = companylibdocinfo1.Name.OptionListId;
NewCompanyLibDocInfo.Name.ResourceId = companylibdocinfo1.Name.ResourceId;
NewCompanyLibDocInfo.Name.Modifiable = companylibdocinfo1.Name.Modifiable;
NewCompanyLibDocInfo.Name.FieldLabel = companylibdocinfo1.Name.FieldLabel;
NewCompanyLibDocInfo.Name.FieldName = companylibdocinfo1.Name.FieldName;
NewCompanyLibDocInfo.Name.Tag = companylibdocinfo1.Name.Tag;
NewCompanyLibDocInfo.ParentFolder = companylibdocinfo1.ParentFolder;
NewCompanyLibDocInfo.DataType = companylibdocinfo1.DataType;

NewCompanyLibDocInfo.OwnerAddressBook = companylibdocinfo1.OwnerAddressBook;

NewCompanyLibDocInfo.Key = companylibdocinfo1.Key;

}

catch(MxException e)
{
success = false;
errMsg = new ErrorMessage();
errMsg.Detail = e.ErrorDetail;
errMsg.Message = e.ErrorMessage;
}

return success;
}
}
