/*
 * Exposes four SOAP web methods that all work the same way: fetch the address book master, build
 * an access object for the caller's login string, turn off field-label population, make one call
 * on it, and report the outcome as a bool plus an ErrorMessage. Only MxException becomes a false
 * result; its ErrorDetail and ErrorMessage are copied into errMsg, which stays null on success.
 * The two methods that take a record by ref copy the caller's values into a new Valraria.Data
 * record, guided by each field's Modifiable flag. They send that record to the server, then copy
 * every value and field attribute back, so the caller sees what the server kept.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the next quarter end date as a string in ReturnValue; because ReturnValue is ref, it
    /// keeps whatever the caller sent when an MxException makes the method return false.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessGetNextQuarterEndDate(
        String sLoginString,
        ref String ReturnValue,
        out ErrorMessage errMsg)
    {
        // The result starts as true and is only turned false in the catch, so any path that
        // reaches the end without an MxException reports success.
        Boolean success = true;
        // An out parameter must be assigned on every path before returning; setting it to null
        // here covers the success path and is what callers see when no error occurs.
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // A new access object is created for each request from the login string, so no access
            // state carries over between web calls made through these methods.
            ColoringRuleAccess data = oAddressBookMaster.CreateColoringRuleAccess(sLoginString);
            data.PopulateFieldLabels = false;

            ReturnValue = data.GetNextQuarterEndDate();
        }
        catch (MxException ae)
        {
            // Any exception other than MxException is not caught here and leaves the web method
            // instead of becoming a false result.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ae.ErrorDetail;
            errMsg.Message = ae.ErrorMessage;
        }

        return success;
    }

    /// <summary>
    /// Changes whether the user named by userKey may log in to the portal; nothing comes back but
    /// the success flag and errMsg.
    /// </summary>
    [WebMethod]
    public bool UserAccessUpdateAllowPortalLogin(
        String sLoginString,
        String userKey,
        Boolean allowPortalLogin,
        out ErrorMessage errMsg)
    {
        Boolean success = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            UserAccess data = oAddressBookMaster.CreateUserAccess(sLoginString);
            data.PopulateFieldLabels = false;

            // userKey and allowPortalLogin are passed through unchanged; this method makes no
            // check of either.
            data.UpdateAllowPortalLogin(userKey, allowPortalLogin);
        }
        catch (MxException ae)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ae.ErrorDetail;
            errMsg.Message = ae.ErrorMessage;
        }

        return success;
    }

    /// <summary>
    /// Saves a campaign reason: the caller's reason is copied into a fresh
    /// Valraria.Data.CampaignReason, that object is sent to Update, and its post-update state is
    /// written back into reason, which is why reason is passed by ref.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessUpdate(String sLoginString, ref CampaignReason reason, out ErrorMessage errMsg)
    {
        Boolean success = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            CampaignAccess oCampaignAccess = oAddressBookMaster.CreateCampaignAccess(sLoginString);
            oCampaignAccess.PopulateFieldLabels = false;

            // The new object supplies the defaults and the Modifiable flags that decide which of
            // the caller's values are applied below.
            Valraria.Data.CampaignReason oReason = new Valraria.Data.CampaignReason();

            // Only a non-empty key is applied, so a reason sent with a null or empty Key keeps the
            // key the new object starts with.
            if (reason.Key != null && reason.Key.Length > 0)
                oReason.ResetKey(reason.Key);

            // When the new object reports Name as not modifiable, both the caller's Name value and
            // its Tag are ignored and the field keeps its default.
            if (oReason.Name.Modifiable)
            {
                // A null value leaves the default in place, but an empty string is copied; the Tag
                // on the next line is copied even when it is null.
                if (reason.Name.Value != null)
                    oReason.Name.Value = reason.Name.Value;

                oReason.Name.Tag = reason.Name.Tag;
            }

            if (oReason.Creator.Modifiable)
            {
                if (reason.Creator.Value != null)
                    oReason.Creator.Value = reason.Creator.Value;

                oReason.Creator.Tag = reason.Creator.Tag;
            }

            // The three parts are applied in the order time, date, full value, so when a caller
            // sends all three the full Value is set last; each null part is skipped.
            if (oReason.CreationDate.Modifiable)
            {
                if (reason.CreationDate.TimeValue != null)
                    oReason.CreationDate.TimeValue = reason.CreationDate.TimeValue;

                if (reason.CreationDate.DateValue != null)
                    oReason.CreationDate.DateValue = reason.CreationDate.DateValue;

                if (reason.CreationDate.Value != null)
                    oReason.CreationDate.Value = reason.CreationDate.Value;

                oReason.CreationDate.Tag = reason.CreationDate.Tag;
            }

            // ReasonId and Type are copied without any Modifiable or null check, unlike the fields
            // above.
            oReason.ReasonId = reason.ReasonId;
            oReason.Type = reason.Type;

            // OwnerAddressBook is only replaced when the caller sent one; a null leaves the new
            // object's value.
            if (reason.OwnerAddressBook != null)
                oReason.OwnerAddressBook = reason.OwnerAddressBook;

            // Update data on the server
            oCampaignAccess.Update(oReason);

            // Update returned attributes and data
            reason.Name.Modifiable = oReason.Name.Modifiable;
            // The caller's reason is overwritten field by field from oReason after Update, so a
            // value the caller set on a non-modifiable field comes back replaced by the value
            // oReason holds.
            reason.Name.MustBeUserOrGroupKey = oReason.Name.MustBeUserOrGroupKey;
            reason.Name.MustBeUserKey = oReason.Name.MustBeUserKey;
            reason.Name.MaximumCharacters = oReason.Name.MaximumCharacters;
            reason.Name.MinimumCharacters = oReason.Name.MinimumCharacters;
            reason.Name.Value = oReason.Name.Value;
            reason.Name.Key = oReason.Name.Key;
            reason.Name.OptionListDefined = oReason.Name.OptionListDefined;
            reason.Name.OptionListExclusive = oReason.Name.OptionListExclusive;
            reason.Name.Mandatory = oReason.Name.Mandatory;
            reason.Name.OptionListId = oReason.Name.OptionListId;
            reason.Name.ResourceId = oReason.Name.ResourceId;
            reason.Name.FieldLabel = oReason.Name.FieldLabel;
            reason.Name.FieldName = oReason.Name.FieldName;
            reason.Name.Tag = oReason.Name.Tag;

            reason.Creator.Modifiable = oReason.Creator.Modifiable;
            reason.Creator.MustBeUserOrGroupKey = oReason.Creator.MustBeUserOrGroupKey;
            reason.Creator.MustBeUserKey = oReason.Creator.MustBeUserKey;
            reason.Creator.MaximumCharacters = oReason.Creator.MaximumCharacters;
            reason.Creator.MinimumCharacters = oReason.Creator.MinimumCharacters;
            reason.Creator.Value = oReason.Creator.Value;
            reason.Creator.Key = oReason.Creator.Key;
            reason.Creator.OptionListDefined = oReason.Creator.OptionListDefined;
            reason.Creator.OptionListExclusive = oReason.Creator.OptionListExclusive;
            reason.Creator.Mandatory = oReason.Creator.Mandatory;
            reason.Creator.OptionListId = oReason.Creator.OptionListId;
            reason.Creator.ResourceId = oReason.Creator.ResourceId;
            reason.Creator.FieldLabel = oReason.Creator.FieldLabel;
            reason.Creator.FieldName = oReason.Creator.FieldName;
            reason.Creator.Tag = oReason.Creator.Tag;

            reason.CreationDate.Modifiable = oReason.CreationDate.Modifiable;
            reason.CreationDate.NullPossible = oReason.CreationDate.NullPossible;
            reason.CreationDate.TimeValue = oReason.CreationDate.TimeValue;
            reason.CreationDate.DateValue = oReason.CreationDate.DateValue;
            reason.CreationDate.Value = oReason.CreationDate.Value;
            // The three date patterns are taken from the static MxDateTime members, not from
            // oReason, so every returned date field carries the same pattern strings.
            reason.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            reason.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            reason.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            reason.CreationDate.Key = oReason.CreationDate.Key;
            reason.CreationDate.OptionListDefined = oReason.CreationDate.OptionListDefined;
            reason.CreationDate.OptionListExclusive = oReason.CreationDate.OptionListExclusive;
            reason.CreationDate.Mandatory = oReason.CreationDate.Mandatory;
            reason.CreationDate.OptionListId = oReason.CreationDate.OptionListId;
            reason.CreationDate.ResourceId = oReason.CreationDate.ResourceId;
            reason.CreationDate.FieldLabel = oReason.CreationDate.FieldLabel;
            reason.CreationDate.FieldName = oReason.CreationDate.FieldName;
            reason.CreationDate.Tag = oReason.CreationDate.Tag;

            reason.ReasonId = oReason.ReasonId;
            reason.Type = oReason.Type;
            reason.OwnerAddressBook = oReason.OwnerAddressBook;
            // Key is read back from oReason after Update, so the caller receives whatever key the
            // update left on the object, including one the caller did not send.
            reason.Key = oReason.Key;
        }
        catch (MxException ex)
        {
            // If the MxException comes from Update or an earlier step, none of the copy-back has
            // run and reason is returned exactly as the caller sent it.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
    /// <summary>
    /// Creates a company library document: the caller's libDoc is copied into a new
    /// Valraria.Data.CompanyLibDocInfo of the given data type, Insert stores it on the server
    /// together with documentFilePath and isLinkFile, and the stored record is copied back into
    /// libDoc.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessInsert(String sLoginString, ref CompanyLibDocInfo libDoc, ref LibraryDataType docDataType, String documentFilePath, bool isLinkFile, out ErrorMessage errMsg)
    {
        Boolean success = true;
        errMsg = null;
        try
        {
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            CompanyLibAccess oCompLibAccess = oAddressBookMaster.CreateCompanyLibAccess(sLoginString);
            oCompLibAccess.PopulateFieldLabels = false;
            Valraria.Data.CompanyLibDocInfo oDoc;

            // The data type is handed to the CompanyLibDocInfo constructor, so the new object,
            // whose Modifiable flags gate every copy below, is built for that type.
            Valraria.Data.LibraryDataType dataType = default(Valraria.Data.LibraryDataType);
            dataType = docDataType;

            // Create a new information object of the given Data Type
            oDoc = new Valraria.Data.CompanyLibDocInfo(dataType);

            // Here, unlike CampaignAccessUpdate, a string value is applied only when it is neither
            // null nor empty, so an empty string cannot replace the new object's default; Tag is
            // copied whenever the field is modifiable.
            if (oDoc.Owner.Modifiable)
            {
                if ((libDoc.Owner.Value != null) && (libDoc.Owner.Value != ""))
                {
                    oDoc.Owner.Value = libDoc.Owner.Value;
                }

                oDoc.Owner.Tag = libDoc.Owner.Tag;
            }

            if (oDoc.Creator.Modifiable)
            {
                if ((libDoc.Creator.Value != null) && (libDoc.Creator.Value != ""))
                {
                    oDoc.Creator.Value = libDoc.Creator.Value;
                }

                oDoc.Creator.Tag = libDoc.Creator.Tag;
            }

            if (oDoc.Category.Modifiable)
            {
                if ((libDoc.Category.Value != null) && (libDoc.Category.Value != ""))
                {
                    oDoc.Category.Value = libDoc.Category.Value;
                }

                oDoc.Category.Tag = libDoc.Category.Tag;
            }

            if (oDoc.Description.Modifiable)
            {
                if ((libDoc.Description.Value != null) && (libDoc.Description.Value != ""))
                {
                    oDoc.Description.Value = libDoc.Description.Value;
                }

                oDoc.Description.Tag = libDoc.Description.Tag;
            }

            if (oDoc.OleDocType.Modifiable)
            {
                if ((libDoc.OleDocType.Value != null) && (libDoc.OleDocType.Value != ""))
                {
                    oDoc.OleDocType.Value = libDoc.OleDocType.Value;
                }

                oDoc.OleDocType.Tag = libDoc.OleDocType.Tag;
            }

            // Each of the three date parts is applied on its own, in the order time, date, full
            // value, and skipped when null or empty; for example a caller sending only DateValue
            // changes only that part.
            if (oDoc.CreationDate.Modifiable)
            {
                if ((libDoc.CreationDate.TimeValue != null) && (libDoc.CreationDate.TimeValue != ""))
                {
                    oDoc.CreationDate.TimeValue = libDoc.CreationDate.TimeValue;
                }

                if ((libDoc.CreationDate.DateValue != null) && (libDoc.CreationDate.DateValue != ""))
                {
                    oDoc.CreationDate.DateValue = libDoc.CreationDate.DateValue;
                }

                if ((libDoc.CreationDate.Value != null) && (libDoc.CreationDate.Value != ""))
                {
                    oDoc.CreationDate.Value = libDoc.CreationDate.Value;
                }

                oDoc.CreationDate.Tag = libDoc.CreationDate.Tag;
            }

            if (oDoc.LastAccessDate.Modifiable)
            {
                if ((libDoc.LastAccessDate.TimeValue != null) && (libDoc.LastAccessDate.TimeValue != ""))
                {
                    oDoc.LastAccessDate.TimeValue = libDoc.LastAccessDate.TimeValue;
                }

                if ((libDoc.LastAccessDate.DateValue != null) && (libDoc.LastAccessDate.DateValue != ""))
                {
                    oDoc.LastAccessDate.DateValue = libDoc.LastAccessDate.DateValue;
                }

                if ((libDoc.LastAccessDate.Value != null) && (libDoc.LastAccessDate.Value != ""))
                {
                    oDoc.LastAccessDate.Value = libDoc.LastAccessDate.Value;
                }

                oDoc.LastAccessDate.Tag = libDoc.LastAccessDate.Tag;
            }

            // Size is copied without the null or empty test used for the string fields, and its
            // Tag likewise.
            if (oDoc.Size.Modifiable)
            {
                oDoc.Size.Value = libDoc.Size.Value;
                oDoc.Size.Tag = libDoc.Size.Tag;
            }

            // m_DataType is copied with no Modifiable check, so the caller's value always reaches
            // the object passed to Insert.
            oDoc.m_DataType = libDoc.m_DataType;

            if (oDoc.Name.Modifiable)
            {
                if ((libDoc.Name.Value != null) && (libDoc.Name.Value != ""))
                {
                    oDoc.Name.Value = libDoc.Name.Value;
                }

                oDoc.Name.Tag = libDoc.Name.Tag;
            }

            // ParentFolder and OwnerAddressBook have no Modifiable flag here; each is applied only
            // when the caller sent a non-empty string.
            if ((libDoc.ParentFolder != null) && (libDoc.ParentFolder != ""))
            {
                oDoc.ParentFolder = libDoc.ParentFolder;
            }

            if ((libDoc.OwnerAddressBook != null) && (libDoc.OwnerAddressBook != ""))
            {
                oDoc.OwnerAddressBook = libDoc.OwnerAddressBook;
            }

            // Create the document on the server
            oCompLibAccess.Insert(oDoc, documentFilePath, isLinkFile);

            // Update the return parameters.
            libDoc.Owner.MustBeUserOrGroupKey = oDoc.Owner.MustBeUserOrGroupKey;
            // Unlike the copy before Insert, every field here is written back whether modifiable
            // or not, and Modifiable itself is returned so the caller learns which fields the new
            // object lets it set.
            libDoc.Owner.MustBeUserKey = oDoc.Owner.MustBeUserKey;
            libDoc.Owner.MaximumCharacters = oDoc.Owner.MaximumCharacters;
            libDoc.Owner.MinimumCharacters = oDoc.Owner.MinimumCharacters;
            libDoc.Owner.Value = oDoc.Owner.Value;
            libDoc.Owner.Key = oDoc.Owner.Key;
            libDoc.Owner.OptionListDefined = oDoc.Owner.OptionListDefined;
            libDoc.Owner.OptionListExclusive = oDoc.Owner.OptionListExclusive;
            libDoc.Owner.Mandatory = oDoc.Owner.Mandatory;
            libDoc.Owner.OptionListId = oDoc.Owner.OptionListId;
            libDoc.Owner.ResourceId = oDoc.Owner.ResourceId;
            libDoc.Owner.Modifiable = oDoc.Owner.Modifiable;
            libDoc.Owner.FieldLabel = oDoc.Owner.FieldLabel;
            libDoc.Owner.FieldName = oDoc.Owner.FieldName;
            libDoc.Owner.Tag = oDoc.Owner.Tag;

            libDoc.Creator.MustBeUserOrGroupKey = oDoc.Creator.MustBeUserOrGroupKey;
            libDoc.Creator.MustBeUserKey = oDoc.Creator.MustBeUserKey;
            libDoc.Creator.MaximumCharacters = oDoc.Creator.MaximumCharacters;
            libDoc.Creator.MinimumCharacters = oDoc.Creator.MinimumCharacters;
            libDoc.Creator.Value = oDoc.Creator.Value;
            libDoc.Creator.Key = oDoc.Creator.Key;
            libDoc.Creator.OptionListDefined = oDoc.Creator.OptionListDefined;
            libDoc.Creator.OptionListExclusive = oDoc.Creator.OptionListExclusive;
            libDoc.Creator.Mandatory = oDoc.Creator.Mandatory;
            libDoc.Creator.OptionListId = oDoc.Creator.OptionListId;
            libDoc.Creator.ResourceId = oDoc.Creator.ResourceId;
            libDoc.Creator.Modifiable = oDoc.Creator.Modifiable;
            libDoc.Creator.FieldLabel = oDoc.Creator.FieldLabel;
            libDoc.Creator.FieldName = oDoc.Creator.FieldName;
            libDoc.Creator.Tag = oDoc.Creator.Tag;

            libDoc.Category.MustBeUserOrGroupKey = oDoc.Category.MustBeUserOrGroupKey;
            libDoc.Category.MustBeUserKey = oDoc.Category.MustBeUserKey;
            libDoc.Category.MaximumCharacters = oDoc.Category.MaximumCharacters;
            libDoc.Category.MinimumCharacters = oDoc.Category.MinimumCharacters;
            libDoc.Category.Value = oDoc.Category.Value;
            libDoc.Category.Key = oDoc.Category.Key;
            libDoc.Category.OptionListDefined = oDoc.Category.OptionListDefined;
            libDoc.Category.OptionListExclusive = oDoc.Category.OptionListExclusive;
            libDoc.Category.Mandatory = oDoc.Category.Mandatory;
            libDoc.Category.OptionListId = oDoc.Category.OptionListId;
            libDoc.Category.ResourceId = oDoc.Category.ResourceId;
            libDoc.Category.Modifiable = oDoc.Category.Modifiable;
            libDoc.Category.FieldLabel = oDoc.Category.FieldLabel;
            libDoc.Category.FieldName = oDoc.Category.FieldName;
            libDoc.Category.Tag = oDoc.Category.Tag;

            libDoc.Description.MustBeUserOrGroupKey = oDoc.Description.MustBeUserOrGroupKey;
            libDoc.Description.MustBeUserKey = oDoc.Description.MustBeUserKey;
            libDoc.Description.MaximumCharacters = oDoc.Description.MaximumCharacters;
            libDoc.Description.MinimumCharacters = oDoc.Description.MinimumCharacters;
            libDoc.Description.Value = oDoc.Description.Value;
            libDoc.Description.Key = oDoc.Description.Key;
            libDoc.Description.OptionListDefined = oDoc.Description.OptionListDefined;
            libDoc.Description.OptionListExclusive = oDoc.Description.OptionListExclusive;
            libDoc.Description.Mandatory = oDoc.Description.Mandatory;
            libDoc.Description.OptionListId = oDoc.Description.OptionListId;
            libDoc.Description.ResourceId = oDoc.Description.ResourceId;
            libDoc.Description.Modifiable = oDoc.Description.Modifiable;
            libDoc.Description.FieldLabel = oDoc.Description.FieldLabel;
            libDoc.Description.FieldName = oDoc.Description.FieldName;
            libDoc.Description.Tag = oDoc.Description.Tag;

            libDoc.OleDocType.MustBeUserOrGroupKey = oDoc.OleDocType.MustBeUserOrGroupKey;
            libDoc.OleDocType.MustBeUserKey = oDoc.OleDocType.MustBeUserKey;
            libDoc.OleDocType.MaximumCharacters = oDoc.OleDocType.MaximumCharacters;
            libDoc.OleDocType.MinimumCharacters = oDoc.OleDocType.MinimumCharacters;
            libDoc.OleDocType.Value = oDoc.OleDocType.Value;
            libDoc.OleDocType.Key = oDoc.OleDocType.Key;
            libDoc.OleDocType.OptionListDefined = oDoc.OleDocType.OptionListDefined;
            libDoc.OleDocType.OptionListExclusive = oDoc.OleDocType.OptionListExclusive;
            libDoc.OleDocType.Mandatory = oDoc.OleDocType.Mandatory;
            libDoc.OleDocType.OptionListId = oDoc.OleDocType.OptionListId;
            libDoc.OleDocType.ResourceId = oDoc.OleDocType.ResourceId;
            libDoc.OleDocType.Modifiable = oDoc.OleDocType.Modifiable;
            libDoc.OleDocType.FieldLabel = oDoc.OleDocType.FieldLabel;
            libDoc.OleDocType.FieldName = oDoc.OleDocType.FieldName;
            libDoc.OleDocType.Tag = oDoc.OleDocType.Tag;

            libDoc.CreationDate.Modifiable = oDoc.CreationDate.Modifiable;
            libDoc.CreationDate.NullPossible = oDoc.CreationDate.NullPossible;
            libDoc.CreationDate.TimeValue = oDoc.CreationDate.TimeValue;
            libDoc.CreationDate.DateValue = oDoc.CreationDate.DateValue;
            libDoc.CreationDate.Value = oDoc.CreationDate.Value;
            // The date patterns come from the static MxDateTime members, so both date fields
            // return identical pattern strings.
            libDoc.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            libDoc.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            libDoc.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            libDoc.CreationDate.Key = oDoc.CreationDate.Key;
            libDoc.CreationDate.OptionListDefined = oDoc.CreationDate.OptionListDefined;
            libDoc.CreationDate.OptionListExclusive = oDoc.CreationDate.OptionListExclusive;
            libDoc.CreationDate.Mandatory = oDoc.CreationDate.Mandatory;
            libDoc.CreationDate.OptionListId = oDoc.CreationDate.OptionListId;
            libDoc.CreationDate.ResourceId = oDoc.CreationDate.ResourceId;
            libDoc.CreationDate.FieldLabel = oDoc.CreationDate.FieldLabel;
            libDoc.CreationDate.FieldName = oDoc.CreationDate.FieldName;
            libDoc.CreationDate.Tag = oDoc.CreationDate.Tag;

            libDoc.LastAccessDate.Modifiable = oDoc.LastAccessDate.Modifiable;
            libDoc.LastAccessDate.NullPossible = oDoc.LastAccessDate.NullPossible;
            libDoc.LastAccessDate.TimeValue = oDoc.LastAccessDate.TimeValue;
            libDoc.LastAccessDate.DateValue = oDoc.LastAccessDate.DateValue;
            libDoc.LastAccessDate.Value = oDoc.LastAccessDate.Value;
            libDoc.LastAccessDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            libDoc.LastAccessDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            libDoc.LastAccessDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            libDoc.LastAccessDate.Key = oDoc.LastAccessDate.Key;
            libDoc.LastAccessDate.OptionListDefined = oDoc.LastAccessDate.OptionListDefined;
            libDoc.LastAccessDate.OptionListExclusive = oDoc.LastAccessDate.OptionListExclusive;
            libDoc.LastAccessDate.Mandatory = oDoc.LastAccessDate.Mandatory;
            libDoc.LastAccessDate.OptionListId = oDoc.LastAccessDate.OptionListId;
            libDoc.LastAccessDate.ResourceId = oDoc.LastAccessDate.ResourceId;
            libDoc.LastAccessDate.FieldLabel = oDoc.LastAccessDate.FieldLabel;
            libDoc.LastAccessDate.FieldName = oDoc.LastAccessDate.FieldName;
            libDoc.LastAccessDate.Tag = oDoc.LastAccessDate.Tag;

            // Size returns MaximumValue and MinimumValue where the string fields return character
            // limits.
            libDoc.Size.Modifiable = oDoc.Size.Modifiable;
            libDoc.Size.Value = oDoc.Size.Value;
            libDoc.Size.MaximumValue = oDoc.Size.MaximumValue;
            libDoc.Size.MinimumValue = oDoc.Size.MinimumValue;
            libDoc.Size.Key = oDoc.Size.Key;
            libDoc.Size.OptionListDefined = oDoc.Size.OptionListDefined;
            libDoc.Size.OptionListExclusive = oDoc.Size.OptionListExclusive;
            libDoc.Size.Mandatory = oDoc.Size.Mandatory;
            libDoc.Size.OptionListId = oDoc.Size.OptionListId;
            libDoc.Size.ResourceId = oDoc.Size.ResourceId;
            libDoc.Size.FieldLabel = oDoc.Size.FieldLabel;
            libDoc.Size.FieldName = oDoc.Size.FieldName;
            libDoc.Size.Tag = oDoc.Size.Tag;

            libDoc.m_DataType = oDoc.m_DataType;

            libDoc.Name.MustBeUserOrGroupKey = oDoc.Name.MustBeUserOrGroupKey;
            libDoc.Name.MustBeUserKey = oDoc.Name.MustBeUserKey;
            libDoc.Name.MaximumCharacters = oDoc.Name.MaximumCharacters;
            libDoc.Name.MinimumCharacters = oDoc.Name.MinimumCharacters;
            libDoc.Name.Value = oDoc.Name.Value;
            libDoc.Name.Key = oDoc.Name.Key;
            libDoc.Name.OptionListDefined = oDoc.Name.OptionListDefined;
            libDoc.Name.OptionListExclusive = oDoc.Name.OptionListExclusive;
            libDoc.Name.Mandatory = oDoc.Name.Mandatory;
            libDoc.Name.OptionListId = oDoc.Name.OptionListId;
            libDoc.Name.ResourceId = oDoc.Name.ResourceId;
            libDoc.Name.Modifiable = oDoc.Name.Modifiable;
            libDoc.Name.FieldLabel = oDoc.Name.FieldLabel;
            libDoc.Name.FieldName = oDoc.Name.FieldName;
            libDoc.Name.Tag = oDoc.Name.Tag;

            // ParentFolder and OwnerAddressBook are returned even when empty, unlike on the way
            // in, where empty values were skipped.
            libDoc.ParentFolder = oDoc.ParentFolder;
            libDoc.DataType = oDoc.DataType;
            libDoc.OwnerAddressBook = oDoc.OwnerAddressBook;

            // Key is set last, from the object Insert was given, so the caller gets the key the
            // inserted document ended with.
            libDoc.Key = oDoc.Key;
        }
        catch (MxException ex)
        {
            // If Insert or any step before it throws MxException, no copy-back has run and libDoc
            // comes back with the caller's own values.
            success = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
}
