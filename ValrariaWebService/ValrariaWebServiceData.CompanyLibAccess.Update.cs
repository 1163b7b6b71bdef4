/*
 * Exposes web methods that each get the address book master, create an access object bound to the
 * caller's login string, run one operation and report the outcome as a boolean plus an
 * ErrorMessage out parameter instead of throwing. The two update methods build a new Valraria.Data
 * object from the client's object one field at a time and pass it to the access object's Update.
 * They then copy every field and its metadata back into the caller's ref parameter. The other
 * methods forward simple arguments to a single access call and hand back its string result, if
 * any, through a ref parameter. Only MxException is converted into an error message; any other
 * exception propagates to the web service layer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    ///  Update Library
    /// </summary>
    /// <param name="libDoc"> Library Document</param>
     [WebMethod]
    public bool CompanyLibAccessUpdate(string sLoginString, ref CompanyLibDocInfo libDoc, out ErrorMessage errMsg)
    {
        // ok starts true and only the catch block sets it to false, so a true result means every
        // statement in the try block completed.
        bool ok = true;
        // errMsg is an out parameter, so it must be assigned on every path; null is what the
        // caller receives on success.
        errMsg = null;

        try
        {
            // Each call obtains the master and creates its own access object from sLoginString, so
            // no access object is shared between web requests.
            AddressBookMaster ab = GetAddressBookMaster();
            CompanyLibAccess mxaccess = ab.CreateCompanyLibAccess(sLoginString);
            // The flag is set before any operation on the access object, so it is already in
            // effect when Update runs below.
            mxaccess.PopulateFieldLabels = false;

            // The server-side object starts as a fresh instance, not as a copy of libDoc, so any
            // field the code below does not set keeps whatever the constructor gave it.
            Valraria.Data.CompanyLibDocInfo lLibDoc = new Valraria.Data.CompanyLibDocInfo();

            // Reset key only if valid key was provided.
            if (libDoc.Key != null && libDoc.Key.Length > 0)
                ((Valraria.Data.MxObject)(lLibDoc)).ResetKey(libDoc.Key);
                        // Set Field Owner 
            if (lLibDoc.Owner.Modifiable)
            {
                // The pattern for every text field: the Modifiable check reads the fresh
                // server-side object, not the client's flag, so a field the server marks read-only
                // is skipped entirely. A null client Value leaves the default in place, but Tag is
                // copied even when null. Example: the client sends Owner.Value = null and Tag =
                // "t" while Owner is Modifiable; lLibDoc.Owner keeps its constructed Value and its
                // Tag becomes "t".
                if (libDoc.Owner.Value != null)
                    lLibDoc.Owner.Value = libDoc.Owner.Value;
                lLibDoc.Owner.Tag = libDoc.Owner.Tag;
            }
            // Set Field Creator 
            if (lLibDoc.Creator.Modifiable)
            {
                // Creator follows the same rule as Owner, so a client cannot clear it by sending a
                // null Value.
                if (libDoc.Creator.Value != null)
                    lLibDoc.Creator.Value = libDoc.Creator.Value;
                lLibDoc.Creator.Tag = libDoc.Creator.Tag;
            }
            // Set Field Category 
            if (lLibDoc.Category.Modifiable)
            {
                // Category uses the same guard; whether the value must come from an option list is
                // left to Update, since nothing here checks OptionListExclusive.
                if (libDoc.Category.Value != null)
                    lLibDoc.Category.Value = libDoc.Category.Value;
                lLibDoc.Category.Tag = libDoc.Category.Tag;
            }
            // Set Field Description 
            if (lLibDoc.Description.Modifiable)
            {
                // Description follows the same guard as the other text fields.
                if (libDoc.Description.Value != null)
                    lLibDoc.Description.Value = libDoc.Description.Value;
                lLibDoc.Description.Tag = libDoc.Description.Tag;
            }
            // Set Field OleDocType 
            if (lLibDoc.OleDocType.Modifiable)
            {
                // OleDocType follows the same guard as the other text fields.
                if (libDoc.OleDocType.Value != null)
                    lLibDoc.OleDocType.Value = libDoc.OleDocType.Value;
                lLibDoc.OleDocType.Tag = libDoc.OleDocType.Tag;
            }
            // Set Field CreationDate 
            if (lLibDoc.CreationDate.Modifiable)
            {
                // Date fields carry three separate parts. Each non-null part is copied on its own,
                // in the order time, date, then the combined Value last. A client that sends only
                // DateValue therefore changes just that part and leaves the others at their
                // defaults.
                if (libDoc.CreationDate.TimeValue != null)
                    lLibDoc.CreationDate.TimeValue = libDoc.CreationDate.TimeValue;
                if (libDoc.CreationDate.DateValue != null)
                    lLibDoc.CreationDate.DateValue = libDoc.CreationDate.DateValue;
                if (libDoc.CreationDate.Value != null)
                    lLibDoc.CreationDate.Value = libDoc.CreationDate.Value;
                lLibDoc.CreationDate.Tag = libDoc.CreationDate.Tag;
            }
            // Set Field LastAccessDate 
            if (lLibDoc.LastAccessDate.Modifiable)
            {
                // LastAccessDate follows the same per-part rule as CreationDate.
                if (libDoc.LastAccessDate.TimeValue != null)
                    lLibDoc.LastAccessDate.TimeValue = libDoc.LastAccessDate.TimeValue;
                if (libDoc.LastAccessDate.DateValue != null)
                    lLibDoc.LastAccessDate.DateValue = libDoc.LastAccessDate.DateValue;
                if (libDoc.LastAccessDate.Value != null)
                    lLibDoc.LastAccessDate.Value = libDoc.LastAccessDate.Value;
                lLibDoc.LastAccessDate.Tag = libDoc.LastAccessDate.Tag;
            }
            // Set Field Size 
            if (lLibDoc.Size.Modifiable)
            {
                // Unlike the text and date fields, Size.Value is copied with no null check, so
                // when Size is Modifiable the client's value always replaces the default.
                lLibDoc.Size.Value = libDoc.Size.Value;
                lLibDoc.Size.Tag = libDoc.Size.Tag;
            }
            // Set Field Object 
            lLibDoc.m_DataType = libDoc.m_DataType;
            // Set Field Name 
            if (lLibDoc.Name.Modifiable)
            {
                // Name uses the same Modifiable and non-null Value guard as the other text fields.
                if (libDoc.Name.Value != null)
                    lLibDoc.Name.Value = libDoc.Name.Value;
                lLibDoc.Name.Tag = libDoc.Name.Tag;
            }
            // Set Reference Field ParentFolder
            if (libDoc.ParentFolder != null)
                lLibDoc.ParentFolder = libDoc.ParentFolder;
            // Set Owner AddressBook
            if (libDoc.OwnerAddressBook != null)
                lLibDoc.OwnerAddressBook = libDoc.OwnerAddressBook;

            // libDoc is not modified before this call. If Update throws an MxException, none of
            // the copy-back below runs, and the caller gets libDoc back exactly as it was sent,
            // together with the error.
            mxaccess.Update(lLibDoc);

            // Get Field Owner 
            libDoc.Owner.MustBeUserOrGroupKey = lLibDoc.Owner.MustBeUserOrGroupKey;
            // From here every property of each field is overwritten from the server-side object
            // without conditions. A client value skipped above because the field was not
            // Modifiable is replaced by the server's value, and the constraint metadata (character
            // limits, option list settings, Mandatory) is refreshed as well.
            libDoc.Owner.MustBeUserKey = lLibDoc.Owner.MustBeUserKey;
            libDoc.Owner.MaximumCharacters = lLibDoc.Owner.MaximumCharacters;
            libDoc.Owner.MinimumCharacters = lLibDoc.Owner.MinimumCharacters;
            // Value is copied even when it is null, so unlike the set phase, a null on the server
            // side does clear the client's Owner value.
            libDoc.Owner.Value = lLibDoc.Owner.Value;
            libDoc.Owner.Key = lLibDoc.Owner.Key;
            libDoc.Owner.OptionListDefined = lLibDoc.Owner.OptionListDefined;
            libDoc.Owner.OptionListExclusive = lLibDoc.Owner.OptionListExclusive;
            libDoc.Owner.Mandatory = lLibDoc.Owner.Mandatory;
            libDoc.Owner.OptionListId = lLibDoc.Owner.OptionListId;
            libDoc.Owner.ResourceId = lLibDoc.Owner.ResourceId;
            // Modifiable goes back to the client from the server-side object. The set phase on the
            // next call still reads this flag from a new object, not from what the client echoes.
            libDoc.Owner.Modifiable = lLibDoc.Owner.Modifiable;
            libDoc.Owner.FieldLabel = lLibDoc.Owner.FieldLabel;
            libDoc.Owner.FieldName = lLibDoc.Owner.FieldName;
            libDoc.Owner.Tag = lLibDoc.Owner.Tag;
            // Get Field Creator 
            libDoc.Creator.MustBeUserOrGroupKey = lLibDoc.Creator.MustBeUserOrGroupKey;
            // Creator's copy-back mirrors Owner's, property for property.
            libDoc.Creator.MustBeUserKey = lLibDoc.Creator.MustBeUserKey;
            libDoc.Creator.MaximumCharacters = lLibDoc.Creator.MaximumCharacters;
            libDoc.Creator.MinimumCharacters = lLibDoc.Creator.MinimumCharacters;
            libDoc.Creator.Value = lLibDoc.Creator.Value;
            libDoc.Creator.Key = lLibDoc.Creator.Key;
            libDoc.Creator.OptionListDefined = lLibDoc.Creator.OptionListDefined;
            libDoc.Creator.OptionListExclusive = lLibDoc.Creator.OptionListExclusive;
            libDoc.Creator.Mandatory = lLibDoc.Creator.Mandatory;
            libDoc.Creator.OptionListId = lLibDoc.Creator.OptionListId;
            libDoc.Creator.ResourceId = lLibDoc.Creator.ResourceId;
            libDoc.Creator.Modifiable = lLibDoc.Creator.Modifiable;
            libDoc.Creator.FieldLabel = lLibDoc.Creator.FieldLabel;
            libDoc.Creator.FieldName = lLibDoc.Creator.FieldName;
            libDoc.Creator.Tag = lLibDoc.Creator.Tag;
            // Get Field Category 
            libDoc.Category.MustBeUserOrGroupKey = lLibDoc.Category.MustBeUserOrGroupKey;
            // Category's copy-back carries the same property set, so the client receives its
            // option list id and exclusivity along with the value.
            libDoc.Category.MustBeUserKey = lLibDoc.Category.MustBeUserKey;
            libDoc.Category.MaximumCharacters = lLibDoc.Category.MaximumCharacters;
            libDoc.Category.MinimumCharacters = lLibDoc.Category.MinimumCharacters;
            libDoc.Category.Value = lLibDoc.Category.Value;
            libDoc.Category.Key = lLibDoc.Category.Key;
            libDoc.Category.OptionListDefined = lLibDoc.Category.OptionListDefined;
            libDoc.Category.OptionListExclusive = lLibDoc.Category.OptionListExclusive;
            libDoc.Category.Mandatory = lLibDoc.Category.Mandatory;
            libDoc.Category.OptionListId = lLibDoc.Category.OptionListId;
            libDoc.Category.ResourceId = lLibDoc.Category.ResourceId;
            libDoc.Category.Modifiable = lLibDoc.Category.Modifiable;
            libDoc.Category.FieldLabel = lLibDoc.Category.FieldLabel;
            libDoc.Category.FieldName = lLibDoc.Category.FieldName;
            libDoc.Category.Tag = lLibDoc.Category.Tag;
            // Get Field Description 
            libDoc.Description.MustBeUserOrGroupKey = lLibDoc.Description.MustBeUserOrGroupKey;
            // Description is copied back in the same way as the other text fields.
            libDoc.Description.MustBeUserKey = lLibDoc.Description.MustBeUserKey;
            libDoc.Description.MaximumCharacters = lLibDoc.Description.MaximumCharacters;
            libDoc.Description.MinimumCharacters = lLibDoc.Description.MinimumCharacters;
            libDoc.Description.Value = lLibDoc.Description.Value;
            libDoc.Description.Key = lLibDoc.Description.Key;
            libDoc.Description.OptionListDefined = lLibDoc.Description.OptionListDefined;
            libDoc.Description.OptionListExclusive = lLibDoc.Description.OptionListExclusive;
            libDoc.Description.Mandatory = lLibDoc.Description.Mandatory;
            libDoc.Description.OptionListId = lLibDoc.Description.OptionListId;
            libDoc.Description.ResourceId = lLibDoc.Description.ResourceId;
            libDoc.Description.Modifiable = lLibDoc.Description.Modifiable;
            libDoc.Description.FieldLabel = lLibDoc.Description.FieldLabel;
            libDoc.Description.FieldName = lLibDoc.Description.FieldName;
            libDoc.Description.Tag = lLibDoc.Description.Tag;
            // Get Field OleDocType 
            libDoc.OleDocType.MustBeUserOrGroupKey = lLibDoc.OleDocType.MustBeUserOrGroupKey;
            // OleDocType is copied back in the same way as the other text fields.
            libDoc.OleDocType.MustBeUserKey = lLibDoc.OleDocType.MustBeUserKey;
            libDoc.OleDocType.MaximumCharacters = lLibDoc.OleDocType.MaximumCharacters;
            libDoc.OleDocType.MinimumCharacters = lLibDoc.OleDocType.MinimumCharacters;
            libDoc.OleDocType.Value = lLibDoc.OleDocType.Value;
            libDoc.OleDocType.Key = lLibDoc.OleDocType.Key;
            libDoc.OleDocType.OptionListDefined = lLibDoc.OleDocType.OptionListDefined;
            libDoc.OleDocType.OptionListExclusive = lLibDoc.OleDocType.OptionListExclusive;
            libDoc.OleDocType.Mandatory = lLibDoc.OleDocType.Mandatory;
            libDoc.OleDocType.OptionListId = lLibDoc.OleDocType.OptionListId;
            libDoc.OleDocType.ResourceId = lLibDoc.OleDocType.ResourceId;
            libDoc.OleDocType.Modifiable = lLibDoc.OleDocType.Modifiable;
            libDoc.OleDocType.FieldLabel = lLibDoc.OleDocType.FieldLabel;
            libDoc.OleDocType.FieldName = lLibDoc.OleDocType.FieldName;
            libDoc.OleDocType.Tag = lLibDoc.OleDocType.Tag;
            // Get Field CreationDate 
            libDoc.CreationDate.Modifiable = lLibDoc.CreationDate.Modifiable;
            // Date fields have no character limits or user-key flags. Instead they return
            // NullPossible and all three value parts, so the client sees each part as the server
            // holds it.
            libDoc.CreationDate.NullPossible = lLibDoc.CreationDate.NullPossible;
            libDoc.CreationDate.TimeValue = lLibDoc.CreationDate.TimeValue;
            libDoc.CreationDate.DateValue = lLibDoc.CreationDate.DateValue;
            libDoc.CreationDate.Value = lLibDoc.CreationDate.Value;
            // The three pattern strings are read from static members of MxDateTime, not from
            // lLibDoc, so every date field in the response gets the same patterns.
            libDoc.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            libDoc.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            libDoc.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            libDoc.CreationDate.Key = lLibDoc.CreationDate.Key;
            libDoc.CreationDate.OptionListDefined = lLibDoc.CreationDate.OptionListDefined;
            libDoc.CreationDate.OptionListExclusive = lLibDoc.CreationDate.OptionListExclusive;
            libDoc.CreationDate.Mandatory = lLibDoc.CreationDate.Mandatory;
            libDoc.CreationDate.OptionListId = lLibDoc.CreationDate.OptionListId;
            libDoc.CreationDate.ResourceId = lLibDoc.CreationDate.ResourceId;
            libDoc.CreationDate.FieldLabel = lLibDoc.CreationDate.FieldLabel;
            libDoc.CreationDate.FieldName = lLibDoc.CreationDate.FieldName;
            libDoc.CreationDate.Tag = lLibDoc.CreationDate.Tag;
            // Get Field LastAccessDate 
            libDoc.LastAccessDate.Modifiable = lLibDoc.LastAccessDate.Modifiable;
            // LastAccessDate returns the same set of properties as CreationDate.
            libDoc.LastAccessDate.NullPossible = lLibDoc.LastAccessDate.NullPossible;
            libDoc.LastAccessDate.TimeValue = lLibDoc.LastAccessDate.TimeValue;
            libDoc.LastAccessDate.DateValue = lLibDoc.LastAccessDate.DateValue;
            libDoc.LastAccessDate.Value = lLibDoc.LastAccessDate.Value;
            // These are the same static patterns as for CreationDate, so the two date fields in
            // the response always agree on format.
            libDoc.LastAccessDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            libDoc.LastAccessDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            libDoc.LastAccessDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            libDoc.LastAccessDate.Key = lLibDoc.LastAccessDate.Key;
            libDoc.LastAccessDate.OptionListDefined = lLibDoc.LastAccessDate.OptionListDefined;
            libDoc.LastAccessDate.OptionListExclusive = lLibDoc.LastAccessDate.OptionListExclusive;
            libDoc.LastAccessDate.Mandatory = lLibDoc.LastAccessDate.Mandatory;
            libDoc.LastAccessDate.OptionListId = lLibDoc.LastAccessDate.OptionListId;
            libDoc.LastAccessDate.ResourceId = lLibDoc.LastAccessDate.ResourceId;
            libDoc.LastAccessDate.FieldLabel = lLibDoc.LastAccessDate.FieldLabel;
            libDoc.LastAccessDate.FieldName = lLibDoc.LastAccessDate.FieldName;
            libDoc.LastAccessDate.Tag = lLibDoc.LastAccessDate.Tag;
            // Get Field Size 
            libDoc.Size.Value = lLibDoc.Size.Value;
            // Size carries numeric MinimumValue and MaximumValue instead of the character limits
            // the text fields use.
            libDoc.Size.MaximumValue = lLibDoc.Size.MaximumValue;
            libDoc.Size.MinimumValue = lLibDoc.Size.MinimumValue;
            libDoc.Size.Key = lLibDoc.Size.Key;
            libDoc.Size.OptionListDefined = lLibDoc.Size.OptionListDefined;
            libDoc.Size.OptionListExclusive = lLibDoc.Size.OptionListExclusive;
            libDoc.Size.Mandatory = lLibDoc.Size.Mandatory;
            libDoc.Size.OptionListId = lLibDoc.Size.OptionListId;
            libDoc.Size.ResourceId = lLibDoc.Size.ResourceId;
            libDoc.Size.Modifiable = lLibDoc.Size.Modifiable;
            libDoc.Size.FieldLabel = lLibDoc.Size.FieldLabel;
            libDoc.Size.FieldName = lLibDoc.Size.FieldName;
            libDoc.Size.Tag = lLibDoc.Size.Tag;
            // Get Field Object 
            libDoc.m_DataType = lLibDoc.m_DataType;
            // Get Field Name 
            libDoc.Name.MustBeUserOrGroupKey = lLibDoc.Name.MustBeUserOrGroupKey;
            // Name's copy-back uses the same property set as the other text fields.
            libDoc.Name.MustBeUserKey = lLibDoc.Name.MustBeUserKey;
            libDoc.Name.MaximumCharacters = lLibDoc.Name.MaximumCharacters;
            libDoc.Name.MinimumCharacters = lLibDoc.Name.MinimumCharacters;
            libDoc.Name.Value = lLibDoc.Name.Value;
            libDoc.Name.Key = lLibDoc.Name.Key;
            libDoc.Name.OptionListDefined = lLibDoc.Name.OptionListDefined;
            libDoc.Name.OptionListExclusive = lLibDoc.Name.OptionListExclusive;
            libDoc.Name.Mandatory = lLibDoc.Name.Mandatory;
            libDoc.Name.OptionListId = lLibDoc.Name.OptionListId;
            libDoc.Name.ResourceId = lLibDoc.Name.ResourceId;
            libDoc.Name.Modifiable = lLibDoc.Name.Modifiable;
            libDoc.Name.FieldLabel = lLibDoc.Name.FieldLabel;
            libDoc.Name.FieldName = lLibDoc.Name.FieldName;
            libDoc.Name.Tag = lLibDoc.Name.Tag;
            // Get Reference Field ParentFolder
            libDoc.ParentFolder = lLibDoc.ParentFolder;
            // Get DataType
            libDoc.DataType = lLibDoc.DataType;
            // Get OwnerAddressBook
            libDoc.OwnerAddressBook = lLibDoc.OwnerAddressBook;
            // Key is copied last, after Update, so a caller that sent an empty or null key
            // receives whatever key lLibDoc holds once Update has returned.
            libDoc.Key = lLibDoc.Key;

        }
        catch (MxException e)
        {
            // If the MxException arises partway through the copy-back, the fields already copied
            // stay in libDoc, because it is passed by ref and nothing is rolled back.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // The caller must check this flag and, when it is false, read errMsg; libDoc is still
        // returned through the ref parameter in both cases.
        return ok;
    }
    [WebMethod]
    public bool OpportunityAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, 
                                           out ErrorMessage errMsg)
    {
        // The same success and error convention as the update method applies: true with a null
        // errMsg, or false with a populated errMsg.
        bool ok = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            // fiscalYear is passed to the opportunity access object unchanged, and no range check
            // is made here.
            OpportunityAccess mxaccess = ab.CreateOpportunityAccess(sLoginString);
            mxaccess.PopulateFieldLabels = false;
                        // Invoke Method	
            ReturnValue = mxaccess.GetQ1StartDate(fiscalYear);
        }
        catch (MxException e)
        {
            // ReturnValue is a ref parameter that is assigned only on success, so on failure the
            // caller gets back the string it passed in.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;

        }
        // The result string is not parsed or validated here; its format is whatever GetQ1StartDate
        // returns.
        return ok;

    }
    /// <summary>
    /// Retrieves the Pf Favorites (Web Services access)
    /// </summary>
    /// <param name="UserKey"> User Key</param>
    /// <param name="ModuleName"> Module which gets the Favorite List</param>
    /// <param name="ReturnValue"> Result Name</param>
    [WebMethod]
    public bool ConfigSettingAccessGetDefaultStartupFavoriteList(string sLoginString, string userKey, string moduleName,
                                            ref string ReturnValue, out ErrorMessage errMsg)
    {
        // On success ok stays true and errMsg stays null; the result travels through ReturnValue.
        bool ok = true;
        errMsg = null;
        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            // This call uses a configuration settings access object created from the same login
            // string.
            ConfigSettingAccess mxaccess = ab.CreateConfigSettingAccess(sLoginString);
            mxaccess.PopulateFieldLabels = false;

            // userKey and moduleName are forwarded exactly as received, so null or empty arguments
            // reach the access object without being checked.
            ReturnValue = mxaccess.GetDefaultStartupFavoriteList(userKey, moduleName);
        }
        catch (MxException e)
        {
            // ReturnValue keeps the caller's value on failure because the assignment in the try
            // block never runs.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;

        }
        return ok;

    }
    [WebMethod]
    public bool CustomizationAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, 
                                           out ErrorMessage errMsg)
    {
        // This method takes no inputs beyond the login string; the next quarter start date comes
        // entirely from the access object.
        bool ok = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            // This call uses a customization access object, not the opportunity or appointment
            // objects used by the Q1 methods.
            CustomizationAccess mxaccess = ab.CreateCustomizationAccess(sLoginString);
            mxaccess.PopulateFieldLabels = false;
                        // Invoke Method	
            ReturnValue = mxaccess.GetNextQuarterStartDate();
        }
        catch (MxException e)
        {
            // ReturnValue is left unchanged on failure.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ok;
    }
    [WebMethod]
    public bool GroupAccessUpdate(string sLoginString, ref Group group, out ErrorMessage errMsg)
    {
        // Uses the same set, update and copy-back shape as CompanyLibAccessUpdate, applied to the
        // three fields of a group.
        bool ok = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            GroupAccess mxaccess = ab.CreateGroupAccess(sLoginString);
            // Disabled before Update, as in the library update.
            mxaccess.PopulateFieldLabels = false;

            // A fresh server-side group is built; the client's object is only read from until
            // Update has succeeded.
            Valraria.Data.Group lGroup = new Valraria.Data.Group();

            // Reset key only if valid key was provided.
            if (group.Key != null && group.Key.Length > 0)
                ((Valraria.Data.MxObject)(lGroup)).ResetKey(group.Key);
                        // Set Field InternalGroupId 
            if (lGroup.InternalGroupId.Modifiable)
            {
                // InternalGroupId is subject to the same Modifiable check on the fresh object. If
                // the server marks it read-only, the client's value is ignored and then
                // overwritten during the copy-back.
                if (group.InternalGroupId.Value != null)
                    lGroup.InternalGroupId.Value = group.InternalGroupId.Value;
                lGroup.InternalGroupId.Tag = group.InternalGroupId.Tag;
            }
            // Set Field Name 
            if (lGroup.Name.Modifiable)
            {
                // Name uses the same Modifiable and non-null Value guard.
                if (group.Name.Value != null)
                    lGroup.Name.Value = group.Name.Value;
                lGroup.Name.Tag = group.Name.Tag;
            }
            // Set Field Id 
            if (lGroup.Id.Modifiable)
            {
                // Id uses the same guard, so a null Value keeps the constructed default.
                if (group.Id.Value != null)
                    lGroup.Id.Value = group.Id.Value;
                lGroup.Id.Tag = group.Id.Tag;
            }
            // Set Owner AddressBook
            if (group.OwnerAddressBook != null)
                lGroup.OwnerAddressBook = group.OwnerAddressBook;

            // group is not modified before this call, so if Update throws an MxException the
            // caller receives its group unchanged.
            mxaccess.Update(lGroup);

            // Get Field InternalGroupId 
            group.InternalGroupId.MustBeUserOrGroupKey = lGroup.InternalGroupId.MustBeUserOrGroupKey;
            // The copy-back overwrites every property without conditions, including Value, even
            // when the server-side value is null.
            group.InternalGroupId.MustBeUserKey = lGroup.InternalGroupId.MustBeUserKey;
            group.InternalGroupId.MaximumCharacters = lGroup.InternalGroupId.MaximumCharacters;
            group.InternalGroupId.MinimumCharacters = lGroup.InternalGroupId.MinimumCharacters;
            group.InternalGroupId.Value = lGroup.InternalGroupId.Value;
            group.InternalGroupId.Key = lGroup.InternalGroupId.Key;
            group.InternalGroupId.OptionListDefined = lGroup.InternalGroupId.OptionListDefined;
            group.InternalGroupId.OptionListExclusive = lGroup.InternalGroupId.OptionListExclusive;
            group.InternalGroupId.Mandatory = lGroup.InternalGroupId.Mandatory;
            group.InternalGroupId.OptionListId = lGroup.InternalGroupId.OptionListId;
            group.InternalGroupId.ResourceId = lGroup.InternalGroupId.ResourceId;
            group.InternalGroupId.Modifiable = lGroup.InternalGroupId.Modifiable;
            group.InternalGroupId.FieldLabel = lGroup.InternalGroupId.FieldLabel;
            group.InternalGroupId.FieldName = lGroup.InternalGroupId.FieldName;
            group.InternalGroupId.Tag = lGroup.InternalGroupId.Tag;
            // Get Field Name 
            group.Name.MustBeUserOrGroupKey = lGroup.Name.MustBeUserOrGroupKey;
            // Name is copied back with the same property set as InternalGroupId.
            group.Name.MustBeUserKey = lGroup.Name.MustBeUserKey;
            group.Name.MaximumCharacters = lGroup.Name.MaximumCharacters;
            group.Name.MinimumCharacters = lGroup.Name.MinimumCharacters;
            group.Name.Value = lGroup.Name.Value;
            group.Name.Key = lGroup.Name.Key;
            group.Name.OptionListDefined = lGroup.Name.OptionListDefined;
            group.Name.OptionListExclusive = lGroup.Name.OptionListExclusive;
            group.Name.Mandatory = lGroup.Name.Mandatory;
            group.Name.OptionListId = lGroup.Name.OptionListId;
            group.Name.ResourceId = lGroup.Name.ResourceId;
            group.Name.Modifiable = lGroup.Name.Modifiable;
            group.Name.FieldLabel = lGroup.Name.FieldLabel;
            group.Name.FieldName = lGroup.Name.FieldName;
            group.Name.Tag = lGroup.Name.Tag;
            // Get Field Id 
            group.Id.MustBeUserOrGroupKey = lGroup.Id.MustBeUserOrGroupKey;
            // Id is copied back with the same property set as the other two fields.
            group.Id.MustBeUserKey = lGroup.Id.MustBeUserKey;
            group.Id.MaximumCharacters = lGroup.Id.MaximumCharacters;
            group.Id.MinimumCharacters = lGroup.Id.MinimumCharacters;
            group.Id.Value = lGroup.Id.Value;
            group.Id.Key = lGroup.Id.Key;
            group.Id.OptionListDefined = lGroup.Id.OptionListDefined;
            group.Id.OptionListExclusive = lGroup.Id.OptionListExclusive;
            group.Id.Mandatory = lGroup.Id.Mandatory;
            group.Id.OptionListId = lGroup.Id.OptionListId;
            group.Id.ResourceId = lGroup.Id.ResourceId;
            group.Id.Modifiable = lGroup.Id.Modifiable;
            group.Id.FieldLabel = lGroup.Id.FieldLabel;
            group.Id.FieldName = lGroup.Id.FieldName;
            group.Id.Tag = lGroup.Id.Tag;
            // Get OwnerAddressBook
            group.OwnerAddressBook = lGroup.OwnerAddressBook;
            // The key is taken from the server-side group after Update, so a caller that sent no
            // key receives whatever key Update left on lGroup.
            group.Key = lGroup.Key;

        }
        catch (MxException e)
        {
            // Any field copied before an MxException is raised stays changed in group, because it
            // is passed by ref.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ok;
    }
    [WebMethod]
    public bool CustomAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, 
                                           out ErrorMessage errMsg)
    {
        // This method uses the same request pattern as OpportunityAccessGetQ1StartDate, but with a
        // different access object.
        bool ok = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            // The three Q1 start date methods differ only in which access object they create. Each
            // passes fiscalYear through unchanged.
            CustomAccess mxaccess = ab.CreateCustomAccess(sLoginString);
            mxaccess.PopulateFieldLabels = false;
                        // Invoke Method	
            ReturnValue = mxaccess.GetQ1StartDate(fiscalYear);
        }
        catch (MxException e)
        {
            // ReturnValue is assigned only on success.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;

        }
        return ok;

    }
    /// <summary>
    /// The Q1StartDate is used for determining fiscal year.
    /// </summary>
    /// <param name="fiscalYear">The fiscal year that you want to get the Q1StartDate for.</param>
    /// <param name="ReturnValue">The Q1StartDate.</param>
    [WebMethod]
    public bool AppointmentAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, 
                                           out ErrorMessage errMsg)
    {
        // This method uses the same request pattern as the other Q1 start date methods.
        bool ok = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            // An appointment access object answers this request; the result string is returned
            // without changes.
            AppointmentAccess mxaccess = ab.CreateAppointmentAccess(sLoginString);
            mxaccess.PopulateFieldLabels = false;
                        // Invoke Method	
            ReturnValue = mxaccess.GetQ1StartDate(fiscalYear);
        }
        catch (MxException e)
        {
            // ReturnValue keeps the caller's value when an MxException is caught.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;

        }
        return ok;

    }
    /// <summary>
    /// Set the description of a territory.
    /// </summary>
    /// <param name="territoryKey">The key of the territory.</param>
    /// <param name="description">The new description.</param>
    [WebMethod]
    public bool TerritoryAccessSetDescription(string sLoginString, string territoryKey, string description,
                                             out ErrorMessage errMsg)
    {
        // This method has no result value; the boolean and errMsg are the caller's only
        // confirmation that the description was set.
        bool ok = true;
        errMsg = null;

        try
        {
            AddressBookMaster ab = GetAddressBookMaster();
            // territoryKey and description are forwarded without checks, so an empty or null value
            // reaches SetDescription as is.
            TerritoryAccess mxaccess = ab.CreateTerritoryAccess(sLoginString);
            mxaccess.PopulateFieldLabels = false;
                        // Invoke Method	
            mxaccess.SetDescription(territoryKey, description);
        }
        catch (MxException e)
        {
            // On failure the MxException's detail and message are the only information the caller
            // receives about why the description was not set.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;

        }
        return ok;

    }
    [WebMethod]
    public bool AddressBookMasterExportFromDb(int customizationId, string filePath, string loginString, out ErrorMessage errMsg)
    {
        // Unlike the other methods, this one takes the login string as its third parameter, not
        // its first.
        bool ok = true;
        errMsg = null;

        try
        {
            // No access object is created here; the master itself performs the export, and the
            // login string is passed to it as an argument.
            AddressBookMaster mxaccess = GetAddressBookMaster();
            // filePath is passed through exactly as received, so it is interpreted on the side
            // that runs ExportFromDb.
            mxaccess.ExportFromDb(customizationId, filePath, loginString);
        }
        catch (MxException e)
        {
            // Only MxException is turned into an error message; any other exception raised during
            // the export leaves this method.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;

        }
        return ok;

    }

}
