/*
 * Exposes, as a web method, the starting values of a freshly built Valraria.Data.UdfSetupFolder,
 * converted into the service's own UdfSetupFolder type so that a web-service client can receive
 * them. The method first clears both out parameters and builds the data-layer object with its
 * parameterless constructor. It then copies that object's fields group by group: text-style fields
 * with character limits, one date field whose patterns come from MxDateTime, fields that carry
 * only Value and the shared members, and finally a run of plain folder-level members. Success is
 * reported by the bool result, and a Valraria.Data.MxException is turned into an ErrorMessage
 * instead of escaping. No state is kept between calls, so calls need no particular order.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;


public partial class ValrariaWebServiceData : WebService
{
	/// <summary>
	/// The WebMethod attribute publishes this method on the service, and the two out parameters
	/// travel back to the client with the bool result, so one call returns the folder and any error
	/// together. The method takes no input, so every call returns whatever defaults the data-layer
	/// constructor sets.
	/// </summary>
	[WebMethod]
	public bool CreateNewUdfSetupFolder(out UdfSetupFolder NewUdfSetupFolder, out ErrorMessage errMsg)
    {
        // Starts as true and is cleared only in the MxException handler, so reaching the return
        // with no caught exception means every assignment below ran.
        bool RetVal = true;
        // C# requires both out parameters to be assigned on every path. Setting them to null up
        // front covers the failure path, and errMsg stays null on success, so true together with a
        // null errMsg is the success signal.
        NewUdfSetupFolder = null;
        errMsg = null;
		try
		{
			// Built inside the try, so an MxException from the constructor itself is also caught.
			// In that case the handler runs before the service-side folder exists, and
			// NewUdfSetupFolder is still the null set above. Nothing else is read, so the returned
			// values are only what this constructor leaves behind.
			Valraria.Data.UdfSetupFolder mxUdfSetupFolder = new Valraria.Data.UdfSetupFolder();
			// This unqualified UdfSetupFolder is the service's own type, not
			// Valraria.Data.UdfSetupFolder, which is why every setting is copied member by
			// member. It is assigned before copying starts, so an MxException partway through
			// returns false together with a partly filled folder; callers should test the return
			// value rather than the folder for null.
			NewUdfSetupFolder = new UdfSetupFolder();
			// Name is the first of seven text-style fields: Name, AlternateSortValue, Creator,
			// RequestedBy, Owner, ReadAccess and ParentFolder. Each copies the same fifteen
			// members: MustBeUserOrGroupKey, MustBeUserKey, the two character counts, Value, and
			// the ten members from Key through Tag that every field block shares. These lines
			// dereference the sub-objects of both folders, so each must exist after construction.
			// A null one would raise a NullReferenceException, which the MxException handler does
			// not catch.
			NewUdfSetupFolder.Name.MustBeUserOrGroupKey = mxUdfSetupFolder.Name.MustBeUserOrGroupKey;
			NewUdfSetupFolder.Name.MustBeUserKey = mxUdfSetupFolder.Name.MustBeUserKey;
			NewUdfSetupFolder.Name.MaximumCharacters = mxUdfSetupFolder.Name.MaximumCharacters;
			NewUdfSetupFolder.Name.MinimumCharacters = mxUdfSetupFolder.Name.MinimumCharacters;
			NewUdfSetupFolder.Name.Value = mxUdfSetupFolder.Name.Value;
			NewUdfSetupFolder.Name.Key = mxUdfSetupFolder.Name.Key;
			NewUdfSetupFolder.Name.OptionListDefined = mxUdfSetupFolder.Name.OptionListDefined;
			NewUdfSetupFolder.Name.OptionListExclusive = mxUdfSetupFolder.Name.OptionListExclusive;
			NewUdfSetupFolder.Name.Mandatory = mxUdfSetupFolder.Name.Mandatory;
			NewUdfSetupFolder.Name.OptionListId = mxUdfSetupFolder.Name.OptionListId;
			NewUdfSetupFolder.Name.ResourceId = mxUdfSetupFolder.Name.ResourceId;
			NewUdfSetupFolder.Name.Modifiable = mxUdfSetupFolder.Name.Modifiable;
			NewUdfSetupFolder.Name.FieldLabel = mxUdfSetupFolder.Name.FieldLabel;
			NewUdfSetupFolder.Name.FieldName = mxUdfSetupFolder.Name.FieldName;
			NewUdfSetupFolder.Name.Tag = mxUdfSetupFolder.Name.Tag;
			// AlternateSortValue repeats the Name block member for member; only the source and
			// target field change.
			NewUdfSetupFolder.AlternateSortValue.MustBeUserOrGroupKey = mxUdfSetupFolder.AlternateSortValue.MustBeUserOrGroupKey;
			NewUdfSetupFolder.AlternateSortValue.MustBeUserKey = mxUdfSetupFolder.AlternateSortValue.MustBeUserKey;
			NewUdfSetupFolder.AlternateSortValue.MaximumCharacters = mxUdfSetupFolder.AlternateSortValue.MaximumCharacters;
			NewUdfSetupFolder.AlternateSortValue.MinimumCharacters = mxUdfSetupFolder.AlternateSortValue.MinimumCharacters;
			NewUdfSetupFolder.AlternateSortValue.Value = mxUdfSetupFolder.AlternateSortValue.Value;
			NewUdfSetupFolder.AlternateSortValue.Key = mxUdfSetupFolder.AlternateSortValue.Key;
			NewUdfSetupFolder.AlternateSortValue.OptionListDefined = mxUdfSetupFolder.AlternateSortValue.OptionListDefined;
			NewUdfSetupFolder.AlternateSortValue.OptionListExclusive = mxUdfSetupFolder.AlternateSortValue.OptionListExclusive;
			NewUdfSetupFolder.AlternateSortValue.Mandatory = mxUdfSetupFolder.AlternateSortValue.Mandatory;
			NewUdfSetupFolder.AlternateSortValue.OptionListId = mxUdfSetupFolder.AlternateSortValue.OptionListId;
			NewUdfSetupFolder.AlternateSortValue.ResourceId = mxUdfSetupFolder.AlternateSortValue.ResourceId;
			NewUdfSetupFolder.AlternateSortValue.Modifiable = mxUdfSetupFolder.AlternateSortValue.Modifiable;
			NewUdfSetupFolder.AlternateSortValue.FieldLabel = mxUdfSetupFolder.AlternateSortValue.FieldLabel;
			NewUdfSetupFolder.AlternateSortValue.FieldName = mxUdfSetupFolder.AlternateSortValue.FieldName;
			NewUdfSetupFolder.AlternateSortValue.Tag = mxUdfSetupFolder.AlternateSortValue.Tag;
			// CreationDate is a date field rather than a text one, so it has no character limits
			// or key flags. Instead it copies NullPossible and the separate time, date and
			// combined values before the patterns and shared members.
			NewUdfSetupFolder.CreationDate.NullPossible = mxUdfSetupFolder.CreationDate.NullPossible;
			NewUdfSetupFolder.CreationDate.TimeValue = mxUdfSetupFolder.CreationDate.TimeValue;
			NewUdfSetupFolder.CreationDate.DateValue = mxUdfSetupFolder.CreationDate.DateValue;
			NewUdfSetupFolder.CreationDate.Value = mxUdfSetupFolder.CreationDate.Value;
			// The three patterns are read from Valraria.Data.MxDateTime itself, not from
			// mxUdfSetupFolder.CreationDate. They are therefore the same for every folder this
			// method returns and do not depend on what the constructor put in the date field.
			NewUdfSetupFolder.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			NewUdfSetupFolder.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			NewUdfSetupFolder.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			// From Key through Tag, the date field copies the same ten shared members as every
			// other field block, in the same order.
			NewUdfSetupFolder.CreationDate.Key = mxUdfSetupFolder.CreationDate.Key;
			NewUdfSetupFolder.CreationDate.OptionListDefined = mxUdfSetupFolder.CreationDate.OptionListDefined;
			NewUdfSetupFolder.CreationDate.OptionListExclusive = mxUdfSetupFolder.CreationDate.OptionListExclusive;
			NewUdfSetupFolder.CreationDate.Mandatory = mxUdfSetupFolder.CreationDate.Mandatory;
			NewUdfSetupFolder.CreationDate.OptionListId = mxUdfSetupFolder.CreationDate.OptionListId;
			NewUdfSetupFolder.CreationDate.ResourceId = mxUdfSetupFolder.CreationDate.ResourceId;
			NewUdfSetupFolder.CreationDate.Modifiable = mxUdfSetupFolder.CreationDate.Modifiable;
			NewUdfSetupFolder.CreationDate.FieldLabel = mxUdfSetupFolder.CreationDate.FieldLabel;
			NewUdfSetupFolder.CreationDate.FieldName = mxUdfSetupFolder.CreationDate.FieldName;
			NewUdfSetupFolder.CreationDate.Tag = mxUdfSetupFolder.CreationDate.Tag;
			// Creator, RequestedBy, Owner and ReadAccess each repeat the fifteen-member text block
			// used for Name. A member added to this field kind has to be added to all seven text
			// blocks, or the client sees whatever the service type left in it.
			NewUdfSetupFolder.Creator.MustBeUserOrGroupKey = mxUdfSetupFolder.Creator.MustBeUserOrGroupKey;
			NewUdfSetupFolder.Creator.MustBeUserKey = mxUdfSetupFolder.Creator.MustBeUserKey;
			NewUdfSetupFolder.Creator.MaximumCharacters = mxUdfSetupFolder.Creator.MaximumCharacters;
			NewUdfSetupFolder.Creator.MinimumCharacters = mxUdfSetupFolder.Creator.MinimumCharacters;
			NewUdfSetupFolder.Creator.Value = mxUdfSetupFolder.Creator.Value;
			NewUdfSetupFolder.Creator.Key = mxUdfSetupFolder.Creator.Key;
			NewUdfSetupFolder.Creator.OptionListDefined = mxUdfSetupFolder.Creator.OptionListDefined;
			NewUdfSetupFolder.Creator.OptionListExclusive = mxUdfSetupFolder.Creator.OptionListExclusive;
			NewUdfSetupFolder.Creator.Mandatory = mxUdfSetupFolder.Creator.Mandatory;
			NewUdfSetupFolder.Creator.OptionListId = mxUdfSetupFolder.Creator.OptionListId;
			NewUdfSetupFolder.Creator.ResourceId = mxUdfSetupFolder.Creator.ResourceId;
			NewUdfSetupFolder.Creator.Modifiable = mxUdfSetupFolder.Creator.Modifiable;
			NewUdfSetupFolder.Creator.FieldLabel = mxUdfSetupFolder.Creator.FieldLabel;
			NewUdfSetupFolder.Creator.FieldName = mxUdfSetupFolder.Creator.FieldName;
			NewUdfSetupFolder.Creator.Tag = mxUdfSetupFolder.Creator.Tag;
			// RequestedBy uses the same fifteen-member text shape, copied from the matching field
			// of the data-layer folder.
			NewUdfSetupFolder.RequestedBy.MustBeUserOrGroupKey = mxUdfSetupFolder.RequestedBy.MustBeUserOrGroupKey;
			NewUdfSetupFolder.RequestedBy.MustBeUserKey = mxUdfSetupFolder.RequestedBy.MustBeUserKey;
			NewUdfSetupFolder.RequestedBy.MaximumCharacters = mxUdfSetupFolder.RequestedBy.MaximumCharacters;
			NewUdfSetupFolder.RequestedBy.MinimumCharacters = mxUdfSetupFolder.RequestedBy.MinimumCharacters;
			NewUdfSetupFolder.RequestedBy.Value = mxUdfSetupFolder.RequestedBy.Value;
			NewUdfSetupFolder.RequestedBy.Key = mxUdfSetupFolder.RequestedBy.Key;
			NewUdfSetupFolder.RequestedBy.OptionListDefined = mxUdfSetupFolder.RequestedBy.OptionListDefined;
			NewUdfSetupFolder.RequestedBy.OptionListExclusive = mxUdfSetupFolder.RequestedBy.OptionListExclusive;
			NewUdfSetupFolder.RequestedBy.Mandatory = mxUdfSetupFolder.RequestedBy.Mandatory;
			NewUdfSetupFolder.RequestedBy.OptionListId = mxUdfSetupFolder.RequestedBy.OptionListId;
			NewUdfSetupFolder.RequestedBy.ResourceId = mxUdfSetupFolder.RequestedBy.ResourceId;
			NewUdfSetupFolder.RequestedBy.Modifiable = mxUdfSetupFolder.RequestedBy.Modifiable;
			NewUdfSetupFolder.RequestedBy.FieldLabel = mxUdfSetupFolder.RequestedBy.FieldLabel;
			NewUdfSetupFolder.RequestedBy.FieldName = mxUdfSetupFolder.RequestedBy.FieldName;
			NewUdfSetupFolder.RequestedBy.Tag = mxUdfSetupFolder.RequestedBy.Tag;
			// Owner uses the same fifteen-member text shape as the blocks above it.
			NewUdfSetupFolder.Owner.MustBeUserOrGroupKey = mxUdfSetupFolder.Owner.MustBeUserOrGroupKey;
			NewUdfSetupFolder.Owner.MustBeUserKey = mxUdfSetupFolder.Owner.MustBeUserKey;
			NewUdfSetupFolder.Owner.MaximumCharacters = mxUdfSetupFolder.Owner.MaximumCharacters;
			NewUdfSetupFolder.Owner.MinimumCharacters = mxUdfSetupFolder.Owner.MinimumCharacters;
			NewUdfSetupFolder.Owner.Value = mxUdfSetupFolder.Owner.Value;
			NewUdfSetupFolder.Owner.Key = mxUdfSetupFolder.Owner.Key;
			NewUdfSetupFolder.Owner.OptionListDefined = mxUdfSetupFolder.Owner.OptionListDefined;
			NewUdfSetupFolder.Owner.OptionListExclusive = mxUdfSetupFolder.Owner.OptionListExclusive;
			NewUdfSetupFolder.Owner.Mandatory = mxUdfSetupFolder.Owner.Mandatory;
			NewUdfSetupFolder.Owner.OptionListId = mxUdfSetupFolder.Owner.OptionListId;
			NewUdfSetupFolder.Owner.ResourceId = mxUdfSetupFolder.Owner.ResourceId;
			NewUdfSetupFolder.Owner.Modifiable = mxUdfSetupFolder.Owner.Modifiable;
			NewUdfSetupFolder.Owner.FieldLabel = mxUdfSetupFolder.Owner.FieldLabel;
			NewUdfSetupFolder.Owner.FieldName = mxUdfSetupFolder.Owner.FieldName;
			NewUdfSetupFolder.Owner.Tag = mxUdfSetupFolder.Owner.Tag;
			// ReadAccess is the last text-style block before the shorter Mandatory and Inactive
			// blocks.
			NewUdfSetupFolder.ReadAccess.MustBeUserOrGroupKey = mxUdfSetupFolder.ReadAccess.MustBeUserOrGroupKey;
			NewUdfSetupFolder.ReadAccess.MustBeUserKey = mxUdfSetupFolder.ReadAccess.MustBeUserKey;
			NewUdfSetupFolder.ReadAccess.MaximumCharacters = mxUdfSetupFolder.ReadAccess.MaximumCharacters;
			NewUdfSetupFolder.ReadAccess.MinimumCharacters = mxUdfSetupFolder.ReadAccess.MinimumCharacters;
			NewUdfSetupFolder.ReadAccess.Value = mxUdfSetupFolder.ReadAccess.Value;
			NewUdfSetupFolder.ReadAccess.Key = mxUdfSetupFolder.ReadAccess.Key;
			NewUdfSetupFolder.ReadAccess.OptionListDefined = mxUdfSetupFolder.ReadAccess.OptionListDefined;
			NewUdfSetupFolder.ReadAccess.OptionListExclusive = mxUdfSetupFolder.ReadAccess.OptionListExclusive;
			NewUdfSetupFolder.ReadAccess.Mandatory = mxUdfSetupFolder.ReadAccess.Mandatory;
			NewUdfSetupFolder.ReadAccess.OptionListId = mxUdfSetupFolder.ReadAccess.OptionListId;
			NewUdfSetupFolder.ReadAccess.ResourceId = mxUdfSetupFolder.ReadAccess.ResourceId;
			NewUdfSetupFolder.ReadAccess.Modifiable = mxUdfSetupFolder.ReadAccess.Modifiable;
			NewUdfSetupFolder.ReadAccess.FieldLabel = mxUdfSetupFolder.ReadAccess.FieldLabel;
			NewUdfSetupFolder.ReadAccess.FieldName = mxUdfSetupFolder.ReadAccess.FieldName;
			NewUdfSetupFolder.ReadAccess.Tag = mxUdfSetupFolder.ReadAccess.Tag;
			// Mandatory, Inactive, Company, Individual and Contact carry no character limits or
			// key flags, so each copies only Value and the ten shared members. In this block,
			// Mandatory.Mandatory is the shared Mandatory member applied to the folder's own
			// Mandatory field, and both levels are copied.
			NewUdfSetupFolder.Mandatory.Value = mxUdfSetupFolder.Mandatory.Value;
			NewUdfSetupFolder.Mandatory.Key = mxUdfSetupFolder.Mandatory.Key;
			NewUdfSetupFolder.Mandatory.OptionListDefined = mxUdfSetupFolder.Mandatory.OptionListDefined;
			NewUdfSetupFolder.Mandatory.OptionListExclusive = mxUdfSetupFolder.Mandatory.OptionListExclusive;
			NewUdfSetupFolder.Mandatory.Mandatory = mxUdfSetupFolder.Mandatory.Mandatory;
			NewUdfSetupFolder.Mandatory.OptionListId = mxUdfSetupFolder.Mandatory.OptionListId;
			NewUdfSetupFolder.Mandatory.ResourceId = mxUdfSetupFolder.Mandatory.ResourceId;
			NewUdfSetupFolder.Mandatory.Modifiable = mxUdfSetupFolder.Mandatory.Modifiable;
			NewUdfSetupFolder.Mandatory.FieldLabel = mxUdfSetupFolder.Mandatory.FieldLabel;
			NewUdfSetupFolder.Mandatory.FieldName = mxUdfSetupFolder.Mandatory.FieldName;
			NewUdfSetupFolder.Mandatory.Tag = mxUdfSetupFolder.Mandatory.Tag;
			// Inactive follows the same eleven-member shape as Mandatory.
			NewUdfSetupFolder.Inactive.Value = mxUdfSetupFolder.Inactive.Value;
			NewUdfSetupFolder.Inactive.Key = mxUdfSetupFolder.Inactive.Key;
			NewUdfSetupFolder.Inactive.OptionListDefined = mxUdfSetupFolder.Inactive.OptionListDefined;
			NewUdfSetupFolder.Inactive.OptionListExclusive = mxUdfSetupFolder.Inactive.OptionListExclusive;
			NewUdfSetupFolder.Inactive.Mandatory = mxUdfSetupFolder.Inactive.Mandatory;
			NewUdfSetupFolder.Inactive.OptionListId = mxUdfSetupFolder.Inactive.OptionListId;
			NewUdfSetupFolder.Inactive.ResourceId = mxUdfSetupFolder.Inactive.ResourceId;
			NewUdfSetupFolder.Inactive.Modifiable = mxUdfSetupFolder.Inactive.Modifiable;
			NewUdfSetupFolder.Inactive.FieldLabel = mxUdfSetupFolder.Inactive.FieldLabel;
			NewUdfSetupFolder.Inactive.FieldName = mxUdfSetupFolder.Inactive.FieldName;
			NewUdfSetupFolder.Inactive.Tag = mxUdfSetupFolder.Inactive.Tag;
			// ParentFolder returns to the fifteen-member text shape even though it follows the
			// shorter blocks. The shape depends on the field's kind, not on its place in the list.
			NewUdfSetupFolder.ParentFolder.MustBeUserOrGroupKey = mxUdfSetupFolder.ParentFolder.MustBeUserOrGroupKey;
			NewUdfSetupFolder.ParentFolder.MustBeUserKey = mxUdfSetupFolder.ParentFolder.MustBeUserKey;
			NewUdfSetupFolder.ParentFolder.MaximumCharacters = mxUdfSetupFolder.ParentFolder.MaximumCharacters;
			NewUdfSetupFolder.ParentFolder.MinimumCharacters = mxUdfSetupFolder.ParentFolder.MinimumCharacters;
			NewUdfSetupFolder.ParentFolder.Value = mxUdfSetupFolder.ParentFolder.Value;
			NewUdfSetupFolder.ParentFolder.Key = mxUdfSetupFolder.ParentFolder.Key;
			NewUdfSetupFolder.ParentFolder.OptionListDefined = mxUdfSetupFolder.ParentFolder.OptionListDefined;
			NewUdfSetupFolder.ParentFolder.OptionListExclusive = mxUdfSetupFolder.ParentFolder.OptionListExclusive;
			NewUdfSetupFolder.ParentFolder.Mandatory = mxUdfSetupFolder.ParentFolder.Mandatory;
			NewUdfSetupFolder.ParentFolder.OptionListId = mxUdfSetupFolder.ParentFolder.OptionListId;
			NewUdfSetupFolder.ParentFolder.ResourceId = mxUdfSetupFolder.ParentFolder.ResourceId;
			NewUdfSetupFolder.ParentFolder.Modifiable = mxUdfSetupFolder.ParentFolder.Modifiable;
			NewUdfSetupFolder.ParentFolder.FieldLabel = mxUdfSetupFolder.ParentFolder.FieldLabel;
			NewUdfSetupFolder.ParentFolder.FieldName = mxUdfSetupFolder.ParentFolder.FieldName;
			NewUdfSetupFolder.ParentFolder.Tag = mxUdfSetupFolder.ParentFolder.Tag;
			// Company, Individual and Contact use the eleven-member shape and are the last
			// per-field blocks.
			NewUdfSetupFolder.Company.Value = mxUdfSetupFolder.Company.Value;
			NewUdfSetupFolder.Company.Key = mxUdfSetupFolder.Company.Key;
			NewUdfSetupFolder.Company.OptionListDefined = mxUdfSetupFolder.Company.OptionListDefined;
			NewUdfSetupFolder.Company.OptionListExclusive = mxUdfSetupFolder.Company.OptionListExclusive;
			NewUdfSetupFolder.Company.Mandatory = mxUdfSetupFolder.Company.Mandatory;
			NewUdfSetupFolder.Company.OptionListId = mxUdfSetupFolder.Company.OptionListId;
			NewUdfSetupFolder.Company.ResourceId = mxUdfSetupFolder.Company.ResourceId;
			NewUdfSetupFolder.Company.Modifiable = mxUdfSetupFolder.Company.Modifiable;
			NewUdfSetupFolder.Company.FieldLabel = mxUdfSetupFolder.Company.FieldLabel;
			NewUdfSetupFolder.Company.FieldName = mxUdfSetupFolder.Company.FieldName;
			NewUdfSetupFolder.Company.Tag = mxUdfSetupFolder.Company.Tag;
			NewUdfSetupFolder.Individual.Value = mxUdfSetupFolder.Individual.Value;
			NewUdfSetupFolder.Individual.Key = mxUdfSetupFolder.Individual.Key;
			NewUdfSetupFolder.Individual.OptionListDefined = mxUdfSetupFolder.Individual.OptionListDefined;
			NewUdfSetupFolder.Individual.OptionListExclusive = mxUdfSetupFolder.Individual.OptionListExclusive;
			NewUdfSetupFolder.Individual.Mandatory = mxUdfSetupFolder.Individual.Mandatory;
			NewUdfSetupFolder.Individual.OptionListId = mxUdfSetupFolder.Individual.OptionListId;
			NewUdfSetupFolder.Individual.ResourceId = mxUdfSetupFolder.Individual.ResourceId;
			NewUdfSetupFolder.Individual.Modifiable = mxUdfSetupFolder.Individual.Modifiable;
			NewUdfSetupFolder.Individual.FieldLabel = mxUdfSetupFolder.Individual.FieldLabel;
			NewUdfSetupFolder.Individual.FieldName = mxUdfSetupFolder.Individual.FieldName;
			NewUdfSetupFolder.Individual.Tag = mxUdfSetupFolder.Individual.Tag;
			NewUdfSetupFolder.Contact.Value = mxUdfSetupFolder.Contact.Value;
			NewUdfSetupFolder.Contact.Key = mxUdfSetupFolder.Contact.Key;
			NewUdfSetupFolder.Contact.OptionListDefined = mxUdfSetupFolder.Contact.OptionListDefined;
			NewUdfSetupFolder.Contact.OptionListExclusive = mxUdfSetupFolder.Contact.OptionListExclusive;
			NewUdfSetupFolder.Contact.Mandatory = mxUdfSetupFolder.Contact.Mandatory;
			NewUdfSetupFolder.Contact.OptionListId = mxUdfSetupFolder.Contact.OptionListId;
			NewUdfSetupFolder.Contact.ResourceId = mxUdfSetupFolder.Contact.ResourceId;
			NewUdfSetupFolder.Contact.Modifiable = mxUdfSetupFolder.Contact.Modifiable;
			NewUdfSetupFolder.Contact.FieldLabel = mxUdfSetupFolder.Contact.FieldLabel;
			NewUdfSetupFolder.Contact.FieldName = mxUdfSetupFolder.Contact.FieldName;
			NewUdfSetupFolder.Contact.Tag = mxUdfSetupFolder.Contact.Tag;
			// From here, the folder's own top-level members are copied directly rather than
			// through a field object, twelve in all, each assigned straight from the matching
			// source member.
			NewUdfSetupFolder.ToContact = mxUdfSetupFolder.ToContact;
			NewUdfSetupFolder.ToIndividual = mxUdfSetupFolder.ToIndividual;
			NewUdfSetupFolder.ToCompany = mxUdfSetupFolder.ToCompany;
			// The For members are copied as a group just like the To members above, one plain
			// assignment each with no conversion.
			NewUdfSetupFolder.ForResult = mxUdfSetupFolder.ForResult;
			NewUdfSetupFolder.ForUser = mxUdfSetupFolder.ForUser;
			NewUdfSetupFolder.ForCampaign = mxUdfSetupFolder.ForCampaign;
			NewUdfSetupFolder.ForCSCase = mxUdfSetupFolder.ForCSCase;
			NewUdfSetupFolder.ForOpportunity = mxUdfSetupFolder.ForOpportunity;
			NewUdfSetupFolder.ForAbEntry = mxUdfSetupFolder.ForAbEntry;
			NewUdfSetupFolder.Deletable = mxUdfSetupFolder.Deletable;
			NewUdfSetupFolder.OwnerAddressBook = mxUdfSetupFolder.OwnerAddressBook;
			// This folder-level Key is separate from the Key member inside each field block; both
			// kinds are copied.
			NewUdfSetupFolder.Key = mxUdfSetupFolder.Key;
		}
		catch (Valraria.Data.MxException mxUdfSetupFolderException)
		{
			// Only Valraria.Data.MxException is caught here. Any other exception type leaves the
			// method without setting errMsg and reaches the web-service framework instead of the
			// bool result.
			RetVal = false;
			// The exception's ErrorDetail and ErrorMessage are moved into the service's own
			// ErrorMessage type, so the client receives plain values rather than the data-layer
			// exception object.
			errMsg = new ErrorMessage();
			errMsg.Detail = mxUdfSetupFolderException.ErrorDetail;
			errMsg.Message = mxUdfSetupFolderException.ErrorMessage;
		}

        
        // Returns false only after a caught MxException. True means every copy above completed.
        return RetVal;
	}
} 
