/*
 * Exposes five web methods that share one pattern: get the address book master, create an access
 * object bound to sLoginString, turn off PopulateFieldLabels on it, make one data-layer call, and
 * report the outcome as a bool plus an out ErrorMessage. Only MxException is caught and turned
 * into an ErrorMessage; any other exception leaves the method uncaught. The email insert builds a
 * fresh Valraria.Data.Email from the caller's permitted fields, inserts it, then copies every
 * field's value and metadata back into the ref argument. The privilege lookup copies four
 * properties of the data-layer result into a newly built SecurityPrivilege.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using System.Security;

/// <summary>
/// Valraria 360 Software Development Kit Data Object Model
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Retrieves the end date for Q1.
    /// </summary>
    /// <param name="sLoginString">The login that will be used to set permissions of the object.</param>
    /// <param name="fiscalYear">year value representing the fiscal year to retrieve the End Date for Q1.</param>
    /// <param name="ReturnValue">Q1 End Date, in format YYYY-MM-DD</param>
    /// <param name="errMsg">Details of error if unsuccessful.</param>
    /// <see cref="Valraria.Data.AddressAccess"/>
    /// <returns>true if successful, otherwise false.</returns>
    [WebMethod]
    public bool AddressAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // The method starts out assuming success, and only the catch block sets the flag to false.
        // errMsg must be assigned because it is an out parameter, so a caller that gets true also
        // gets a null errMsg.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            // The master and the access object are fetched again on every call. No state is kept
            // between requests in this method.
            AddressBookMaster master = GetAddressBookMaster();
            // The access object is created for this login string, so the permission rules of that
            // login apply to the call below.
            AddressAccess access = master.CreateAddressAccess(sLoginString);
            // The flag is set before the data call so that it governs that call. The other methods
            // set it in the same order.
            access.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter and is assigned only after GetQ1EndDate returns. If
            // that call throws, the caller's original string is left unchanged and the false
            // result is the only sign of failure.
            ReturnValue = access.GetQ1EndDate(fiscalYear);
        }
        catch (MxException e)
        {
            // Reached only for MxException. The error object is filled in field by field from the
            // exception's ErrorDetail and ErrorMessage.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // A false result always comes with a non-null errMsg, and a true result always comes with
        // a null one.
        return bSuccess;
    }

    /// <summary>
    /// Inserts a new Email into the Valraria database
    /// </summary>
    /// <param name="sLoginString"></param>
    /// <param name="pEmail"></param>
    /// <param name="errMsg"></param>
    /// <returns>true if successful, otherwise false.</returns>
    [WebMethod]
    public bool EmailAccessInsert(string sLoginString, ref Email pEmail, out ErrorMessage errMsg)
    {
        // Same success and error contract as the other methods. On failure the ref pEmail may be
        // left exactly as the caller sent it, because every write back to pEmail comes after the
        // insert.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            // An EmailAccess scoped to the login string performs the insert. Its permissions
            // decide whether Insert succeeds.
            EmailAccess access = master.CreateEmailAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // A new data-layer object is built rather than inserting the caller's object. Only
            // fields the new object reports as Modifiable are copied in; every other field keeps
            // the value the constructor gave it.
            Valraria.Data.Email newobj = new Valraria.Data.Email();
            // Modifiable is read from newobj, not from pEmail. A caller cannot unlock a field by
            // setting Modifiable on its own copy.
            if (newobj.From.Modifiable)
            {
                // Null or empty strings are skipped, so newobj keeps its constructed default. For
                // example, From.Value "" leaves newobj.From.Value untouched, while Tag is copied
                // either way.
                if (pEmail.From.Value != null && pEmail.From.Value != "")
                {
                    newobj.From.Value = pEmail.From.Value;
                }
                newobj.From.Tag = pEmail.From.Tag;
            }
            // Same guarded copy as From: check the new object's Modifiable flag, copy the value
            // only if non-empty, always copy the Tag.
            if (newobj.To.Modifiable)
            {
                if (pEmail.To.Value != null && pEmail.To.Value != "")
                {
                    newobj.To.Value = pEmail.To.Value;
                }
                newobj.To.Tag = pEmail.To.Tag;
            }
            if (newobj.Cc.Modifiable)
            {
                if (pEmail.Cc.Value != null && pEmail.Cc.Value != "")
                {
                    newobj.Cc.Value = pEmail.Cc.Value;
                }
                newobj.Cc.Tag = pEmail.Cc.Tag;
            }
            // Cc and Bcc follow the same rule, so an empty Cc from the caller never overwrites
            // newobj's own Cc value.
            if (newobj.Bcc.Modifiable)
            {
                if (pEmail.Bcc.Value != null && pEmail.Bcc.Value != "")
                {
                    newobj.Bcc.Value = pEmail.Bcc.Value;
                }
                newobj.Bcc.Tag = pEmail.Bcc.Tag;
            }
            if (newobj.Subject.Modifiable)
            {
                if (pEmail.Subject.Value != null && pEmail.Subject.Value != "")
                {
                    newobj.Subject.Value = pEmail.Subject.Value;
                }
                newobj.Subject.Tag = pEmail.Subject.Tag;
            }
            // The Body value is copied only when non-empty. The Body Tag is copied whenever the
            // field is modifiable.
            if (newobj.Body.Modifiable)
            {
                if (pEmail.Body.Value != null && pEmail.Body.Value != "")
                {
                    newobj.Body.Value = pEmail.Body.Value;
                }
                newobj.Body.Tag = pEmail.Body.Tag;
            }
            // Priority has no null or empty test. Its value is copied as given whenever the field
            // is modifiable, unlike the string fields above.
            if (newobj.Priority.Modifiable)
            {
                newobj.Priority.Value = pEmail.Priority.Value;
                newobj.Priority.Tag = pEmail.Priority.Tag;
            }
            // ReferenceType is copied unconditionally when modifiable, the same as Priority.
            if (newobj.ReferenceType.Modifiable)
            {
                newobj.ReferenceType.Value = pEmail.ReferenceType.Value;
                newobj.ReferenceType.Tag = pEmail.ReferenceType.Tag;
            }
            // ReferenceId uses the string rule again: it is skipped if null or empty, and its Tag
            // is still copied.
            if (newobj.ReferenceId.Modifiable)
            {
                if (pEmail.ReferenceId.Value != null && pEmail.ReferenceId.Value != "")
                {
                    newobj.ReferenceId.Value = pEmail.ReferenceId.Value;
                }
                newobj.ReferenceId.Tag = pEmail.ReferenceId.Tag;
            }
            // ReferenceNumber and Type below are copied without an emptiness check, like Priority.
            if (newobj.ReferenceNumber.Modifiable)
            {
                newobj.ReferenceNumber.Value = pEmail.ReferenceNumber.Value;
                newobj.ReferenceNumber.Tag = pEmail.ReferenceNumber.Tag;
            }
            if (newobj.Type.Modifiable)
            {
                newobj.Type.Value = pEmail.Type.Value;
                newobj.Type.Tag = pEmail.Type.Tag;
            }
            // OwnerAddressBook is not guarded by a Modifiable check. It is only skipped when null
            // or empty, and then newobj keeps its own owner value.
            if (pEmail.OwnerAddressBook != null && pEmail.OwnerAddressBook != "")
            {
                newobj.OwnerAddressBook = pEmail.OwnerAddressBook;
            }
            // The insert happens here. If it throws MxException, none of the copy-back below runs
            // and pEmail keeps the caller's values.
            access.Insert(newobj);
            // From here on, each field's full state is copied from newobj back into the ref
            // argument. The caller then sees the inserted object's values together with its
            // constraints, such as length limits, mandatory flags, option lists and modifiability.
            pEmail.From.MustBeUserOrGroupKey = newobj.From.MustBeUserOrGroupKey;
            pEmail.From.MustBeUserKey = newobj.From.MustBeUserKey;
            pEmail.From.MaximumCharacters = newobj.From.MaximumCharacters;
            pEmail.From.MinimumCharacters = newobj.From.MinimumCharacters;
            // The value comes from newobj, not from the caller. A value that was skipped above
            // because it was empty comes back as whatever newobj held after the insert.
            pEmail.From.Value = newobj.From.Value;
            pEmail.From.Key = newobj.From.Key;
            pEmail.From.OptionListDefined = newobj.From.OptionListDefined;
            pEmail.From.OptionListExclusive = newobj.From.OptionListExclusive;
            pEmail.From.Mandatory = newobj.From.Mandatory;
            pEmail.From.OptionListId = newobj.From.OptionListId;
            pEmail.From.ResourceId = newobj.From.ResourceId;
            // Modifiable is also copied back, so the caller learns which fields were actually
            // writable for this login.
            pEmail.From.Modifiable = newobj.From.Modifiable;
            pEmail.From.FieldLabel = newobj.From.FieldLabel;
            pEmail.From.FieldName = newobj.From.FieldName;
            pEmail.From.Tag = newobj.From.Tag;
            // To repeats the same fifteen-property copy as From, including Value and Tag.
            pEmail.To.MustBeUserOrGroupKey = newobj.To.MustBeUserOrGroupKey;
            pEmail.To.MustBeUserKey = newobj.To.MustBeUserKey;
            pEmail.To.MaximumCharacters = newobj.To.MaximumCharacters;
            pEmail.To.MinimumCharacters = newobj.To.MinimumCharacters;
            pEmail.To.Value = newobj.To.Value;
            pEmail.To.Key = newobj.To.Key;
            pEmail.To.OptionListDefined = newobj.To.OptionListDefined;
            pEmail.To.OptionListExclusive = newobj.To.OptionListExclusive;
            pEmail.To.Mandatory = newobj.To.Mandatory;
            pEmail.To.OptionListId = newobj.To.OptionListId;
            pEmail.To.ResourceId = newobj.To.ResourceId;
            pEmail.To.Modifiable = newobj.To.Modifiable;
            pEmail.To.FieldLabel = newobj.To.FieldLabel;
            pEmail.To.FieldName = newobj.To.FieldName;
            pEmail.To.Tag = newobj.To.Tag;
            // Cc and Bcc are copied back the same way.
            pEmail.Cc.MustBeUserOrGroupKey = newobj.Cc.MustBeUserOrGroupKey;
            pEmail.Cc.MustBeUserKey = newobj.Cc.MustBeUserKey;
            pEmail.Cc.MaximumCharacters = newobj.Cc.MaximumCharacters;
            pEmail.Cc.MinimumCharacters = newobj.Cc.MinimumCharacters;
            pEmail.Cc.Value = newobj.Cc.Value;
            pEmail.Cc.Key = newobj.Cc.Key;
            pEmail.Cc.OptionListDefined = newobj.Cc.OptionListDefined;
            pEmail.Cc.OptionListExclusive = newobj.Cc.OptionListExclusive;
            pEmail.Cc.Mandatory = newobj.Cc.Mandatory;
            pEmail.Cc.OptionListId = newobj.Cc.OptionListId;
            pEmail.Cc.ResourceId = newobj.Cc.ResourceId;
            pEmail.Cc.Modifiable = newobj.Cc.Modifiable;
            pEmail.Cc.FieldLabel = newobj.Cc.FieldLabel;
            pEmail.Cc.FieldName = newobj.Cc.FieldName;
            pEmail.Cc.Tag = newobj.Cc.Tag;
            pEmail.Bcc.MustBeUserOrGroupKey = newobj.Bcc.MustBeUserOrGroupKey;
            pEmail.Bcc.MustBeUserKey = newobj.Bcc.MustBeUserKey;
            pEmail.Bcc.MaximumCharacters = newobj.Bcc.MaximumCharacters;
            pEmail.Bcc.MinimumCharacters = newobj.Bcc.MinimumCharacters;
            pEmail.Bcc.Value = newobj.Bcc.Value;
            pEmail.Bcc.Key = newobj.Bcc.Key;
            pEmail.Bcc.OptionListDefined = newobj.Bcc.OptionListDefined;
            pEmail.Bcc.OptionListExclusive = newobj.Bcc.OptionListExclusive;
            pEmail.Bcc.Mandatory = newobj.Bcc.Mandatory;
            pEmail.Bcc.OptionListId = newobj.Bcc.OptionListId;
            pEmail.Bcc.ResourceId = newobj.Bcc.ResourceId;
            pEmail.Bcc.Modifiable = newobj.Bcc.Modifiable;
            pEmail.Bcc.FieldLabel = newobj.Bcc.FieldLabel;
            pEmail.Bcc.FieldName = newobj.Bcc.FieldName;
            pEmail.Bcc.Tag = newobj.Bcc.Tag;
            // Subject and Body follow the same full copy-back of value and metadata.
            pEmail.Subject.MustBeUserOrGroupKey = newobj.Subject.MustBeUserOrGroupKey;
            pEmail.Subject.MustBeUserKey = newobj.Subject.MustBeUserKey;
            pEmail.Subject.MaximumCharacters = newobj.Subject.MaximumCharacters;
            pEmail.Subject.MinimumCharacters = newobj.Subject.MinimumCharacters;
            pEmail.Subject.Value = newobj.Subject.Value;
            pEmail.Subject.Key = newobj.Subject.Key;
            pEmail.Subject.OptionListDefined = newobj.Subject.OptionListDefined;
            pEmail.Subject.OptionListExclusive = newobj.Subject.OptionListExclusive;
            pEmail.Subject.Mandatory = newobj.Subject.Mandatory;
            pEmail.Subject.OptionListId = newobj.Subject.OptionListId;
            pEmail.Subject.ResourceId = newobj.Subject.ResourceId;
            pEmail.Subject.Modifiable = newobj.Subject.Modifiable;
            pEmail.Subject.FieldLabel = newobj.Subject.FieldLabel;
            pEmail.Subject.FieldName = newobj.Subject.FieldName;
            pEmail.Subject.Tag = newobj.Subject.Tag;
            pEmail.Body.MustBeUserOrGroupKey = newobj.Body.MustBeUserOrGroupKey;
            pEmail.Body.MustBeUserKey = newobj.Body.MustBeUserKey;
            pEmail.Body.MaximumCharacters = newobj.Body.MaximumCharacters;
            pEmail.Body.MinimumCharacters = newobj.Body.MinimumCharacters;
            pEmail.Body.Value = newobj.Body.Value;
            pEmail.Body.Key = newobj.Body.Key;
            pEmail.Body.OptionListDefined = newobj.Body.OptionListDefined;
            pEmail.Body.OptionListExclusive = newobj.Body.OptionListExclusive;
            pEmail.Body.Mandatory = newobj.Body.Mandatory;
            pEmail.Body.OptionListId = newobj.Body.OptionListId;
            pEmail.Body.ResourceId = newobj.Body.ResourceId;
            pEmail.Body.Modifiable = newobj.Body.Modifiable;
            pEmail.Body.FieldLabel = newobj.Body.FieldLabel;
            pEmail.Body.FieldName = newobj.Body.FieldName;
            pEmail.Body.Tag = newobj.Body.Tag;
            // Priority is copied back with MaximumValue and MinimumValue instead of the character
            // limits and user-key flags. ReferenceType, ReferenceNumber and Type below use this
            // same set of properties.
            pEmail.Priority.Modifiable = newobj.Priority.Modifiable;
            pEmail.Priority.Value = newobj.Priority.Value;
            pEmail.Priority.MaximumValue = newobj.Priority.MaximumValue;
            pEmail.Priority.MinimumValue = newobj.Priority.MinimumValue;
            pEmail.Priority.Key = newobj.Priority.Key;
            pEmail.Priority.OptionListDefined = newobj.Priority.OptionListDefined;
            pEmail.Priority.OptionListExclusive = newobj.Priority.OptionListExclusive;
            pEmail.Priority.Mandatory = newobj.Priority.Mandatory;
            pEmail.Priority.OptionListId = newobj.Priority.OptionListId;
            pEmail.Priority.ResourceId = newobj.Priority.ResourceId;
            pEmail.Priority.FieldLabel = newobj.Priority.FieldLabel;
            pEmail.Priority.FieldName = newobj.Priority.FieldName;
            pEmail.Priority.Tag = newobj.Priority.Tag;
            pEmail.ReferenceType.Modifiable = newobj.ReferenceType.Modifiable;
            pEmail.ReferenceType.Value = newobj.ReferenceType.Value;
            pEmail.ReferenceType.MaximumValue = newobj.ReferenceType.MaximumValue;
            pEmail.ReferenceType.MinimumValue = newobj.ReferenceType.MinimumValue;
            pEmail.ReferenceType.Key = newobj.ReferenceType.Key;
            pEmail.ReferenceType.OptionListDefined = newobj.ReferenceType.OptionListDefined;
            pEmail.ReferenceType.OptionListExclusive = newobj.ReferenceType.OptionListExclusive;
            pEmail.ReferenceType.Mandatory = newobj.ReferenceType.Mandatory;
            pEmail.ReferenceType.OptionListId = newobj.ReferenceType.OptionListId;
            pEmail.ReferenceType.ResourceId = newobj.ReferenceType.ResourceId;
            pEmail.ReferenceType.FieldLabel = newobj.ReferenceType.FieldLabel;
            pEmail.ReferenceType.FieldName = newobj.ReferenceType.FieldName;
            pEmail.ReferenceType.Tag = newobj.ReferenceType.Tag;
            // ReferenceId uses the string-style property set, the same as From through Body, not
            // the Min/Max value set used by its neighbours.
            pEmail.ReferenceId.MustBeUserOrGroupKey = newobj.ReferenceId.MustBeUserOrGroupKey;
            pEmail.ReferenceId.MustBeUserKey = newobj.ReferenceId.MustBeUserKey;
            pEmail.ReferenceId.MaximumCharacters = newobj.ReferenceId.MaximumCharacters;
            pEmail.ReferenceId.MinimumCharacters = newobj.ReferenceId.MinimumCharacters;
            pEmail.ReferenceId.Value = newobj.ReferenceId.Value;
            pEmail.ReferenceId.Key = newobj.ReferenceId.Key;
            pEmail.ReferenceId.OptionListDefined = newobj.ReferenceId.OptionListDefined;
            pEmail.ReferenceId.OptionListExclusive = newobj.ReferenceId.OptionListExclusive;
            pEmail.ReferenceId.Mandatory = newobj.ReferenceId.Mandatory;
            pEmail.ReferenceId.OptionListId = newobj.ReferenceId.OptionListId;
            pEmail.ReferenceId.ResourceId = newobj.ReferenceId.ResourceId;
            pEmail.ReferenceId.Modifiable = newobj.ReferenceId.Modifiable;
            pEmail.ReferenceId.FieldLabel = newobj.ReferenceId.FieldLabel;
            pEmail.ReferenceId.FieldName = newobj.ReferenceId.FieldName;
            pEmail.ReferenceId.Tag = newobj.ReferenceId.Tag;
            // ReferenceNumber is copied back with the value-range properties, as Priority is.
            pEmail.ReferenceNumber.Modifiable = newobj.ReferenceNumber.Modifiable;
            pEmail.ReferenceNumber.Value = newobj.ReferenceNumber.Value;
            pEmail.ReferenceNumber.MaximumValue = newobj.ReferenceNumber.MaximumValue;
            pEmail.ReferenceNumber.MinimumValue = newobj.ReferenceNumber.MinimumValue;
            pEmail.ReferenceNumber.Key = newobj.ReferenceNumber.Key;
            pEmail.ReferenceNumber.OptionListDefined = newobj.ReferenceNumber.OptionListDefined;
            pEmail.ReferenceNumber.OptionListExclusive = newobj.ReferenceNumber.OptionListExclusive;
            pEmail.ReferenceNumber.Mandatory = newobj.ReferenceNumber.Mandatory;
            pEmail.ReferenceNumber.OptionListId = newobj.ReferenceNumber.OptionListId;
            pEmail.ReferenceNumber.ResourceId = newobj.ReferenceNumber.ResourceId;
            pEmail.ReferenceNumber.FieldLabel = newobj.ReferenceNumber.FieldLabel;
            pEmail.ReferenceNumber.FieldName = newobj.ReferenceNumber.FieldName;
            pEmail.ReferenceNumber.Tag = newobj.ReferenceNumber.Tag;
            // Type completes the per-field copy-back with the same value-range property set.
            pEmail.Type.Modifiable = newobj.Type.Modifiable;
            pEmail.Type.Value = newobj.Type.Value;
            pEmail.Type.MaximumValue = newobj.Type.MaximumValue;
            pEmail.Type.MinimumValue = newobj.Type.MinimumValue;
            pEmail.Type.Key = newobj.Type.Key;
            pEmail.Type.OptionListDefined = newobj.Type.OptionListDefined;
            pEmail.Type.OptionListExclusive = newobj.Type.OptionListExclusive;
            pEmail.Type.Mandatory = newobj.Type.Mandatory;
            pEmail.Type.OptionListId = newobj.Type.OptionListId;
            pEmail.Type.ResourceId = newobj.Type.ResourceId;
            pEmail.Type.FieldLabel = newobj.Type.FieldLabel;
            pEmail.Type.FieldName = newobj.Type.FieldName;
            pEmail.Type.Tag = newobj.Type.Tag;
            // These five values are read from the Valraria.Data.Email type itself, not from
            // newobj. They are the same for every insert and are copied so the caller has them on
            // its own object.
            pEmail.PriorityHigh = Valraria.Data.Email.PriorityHigh;
            pEmail.PriorityMedium = Valraria.Data.Email.PriorityMedium;
            pEmail.PriorityLow = Valraria.Data.Email.PriorityLow;
            pEmail.TypeText = Valraria.Data.Email.TypeText;
            pEmail.TypeHtml = Valraria.Data.Email.TypeHtml;
            // OwnerAddressBook is returned as newobj holds it after Insert. This covers the case
            // where the caller sent none and newobj kept its own.
            pEmail.OwnerAddressBook = newobj.OwnerAddressBook;
            // The key is copied last from newobj as it stands after Insert. This is the caller's
            // handle to the inserted record through the ref parameter.
            pEmail.Key = newobj.Key;
        }
        catch (MxException e)
        {
            // Any MxException raised during construction, copying or Insert lands here. Because
            // the copy-back comes after Insert, a failure before the copy-back leaves pEmail as it
            // was.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // Returns true only if every step above, including the full copy-back, finished without an
        // MxException.
        return bSuccess;
    }

    /// <summary>
    /// Retrieves the default start date value for Q4.
    /// </summary>
    /// <param name="sLoginString">The login that will be used to set permissions of the object.</param>
    /// <param name="fiscalYear">year value representing the fiscal year to retrieve the start date for Q4.</param>
    /// <param name="ReturnValue">Q4 default start date, in format YYYY-MM-DD</param>
    /// <param name="errMsg">Details of error if unsuccessful.</param>
    /// <see cref="Valraria.Data.TaskAccess"/>
    /// <returns>true if successful, otherwise false.</returns>
    [WebMethod]
    public bool TaskAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same contract as the Q1 method: true with null errMsg on success, and false with a
        // filled errMsg on MxException.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            // A TaskAccess is created instead of an AddressAccess, but the call sequence is the
            // same.
            TaskAccess access = master.CreateTaskAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // ReturnValue is written only if GetQ4StartDate returns. If it throws, the caller's
            // ref string stays as it was passed.
            ReturnValue = access.GetQ4StartDate(fiscalYear);
        }
        catch (MxException e)
        {
            // The MxException's detail and message become the out error, the same as in every
            // other method here.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    /// <summary>
    /// Returns the value of the default Email Signature value.  This was developed for Valraria and shouldn't be used by customers.
    /// </summary>
    /// <param name="sLoginString">The login that will be used to set permissions of the object.</param>
    /// <param name="stripLegacyTag">If true, the Legacy Signature Tag will be removed from the Email Signature.  Use false if the tag is needed.</param>
    /// <param name="applicationTempFolderPath">If the Email Signature contains embedded images, they are first copied to this location, prior to embedding in the signature.</param>
    /// <param name="applicationPath">Path to the RootSecure folder.</param>
    /// <param name="ReturnValue">Email Signature Value</param>
    /// <param name="errMsg">Details of error if unsuccessful.</param>
    /// <see cref="Valraria.Data.EmailAccess"/>
    /// <returns>true if successful, otherwise false.</returns>
    [WebMethod]
    public bool EmailAccessGetEmailSignatureHtmlForEdit(string sLoginString, bool stripLegacyTag, string applicationPath, string applicationTempFolderPath, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same success flag and error contract as the other methods.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            // An EmailAccess scoped to the login string produces the signature.
            EmailAccess access = master.CreateEmailAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The three arguments are passed straight through in the same order. The
            // applicationPath argument comes before applicationTempFolderPath both here and in
            // this method's own parameter list.
            ReturnValue = access.GetEmailSignatureHtmlForEdit(stripLegacyTag, applicationPath, applicationTempFolderPath);
        }
        catch (MxException e)
        {
            // A failure in the signature call leaves ReturnValue unchanged and reports the error
            // only through errMsg.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return bSuccess;
    }

    /// <summary>
    /// Returns the right privileges for a specific right code and owner object.
    /// </summary>
    /// <param name="sLoginString">sLoginString used to specify the login.</param>
    /// <param name="ownerKey">The key of an owner address book account such as a user, group, or region to retrieve the privilege of.</param>
    /// <param name="rightCode">The right code that made the request.</param>
    /// <param name="ReturnValue">SecurityPrivilege object containing the Access Values</param>
    /// <param name="errMsg">Out value that contains the error message when exception is thrown.</param>
    /// <returns>True if function succeeds, false if error</returns>
    /// <see cref="Valraria.Data.RightAccess"/>
    [WebMethod]
    public bool RightAccessGetRightPrivilege(string sLoginString, string ownerKey, ref RightCodePrivileges rightCode, ref SecurityPrivilege ReturnValue, out ErrorMessage errMsg)
    {
        // Same contract again. On failure neither ref parameter is written, so both keep the
        // caller's values.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            // A RightAccess is created for the login string. The privilege it returns is the one
            // seen through that login's permissions.
            RightAccess access = master.CreateRightAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The ref argument is held in a local typed as Valraria.Data.RightCodePrivileges,
            // which is the type passed to GetRightPrivilege.
            Valraria.Data.RightCodePrivileges RightCodeLocal = rightCode;
            // The lookup uses ownerKey and the right code together, and the result is taken as a
            // data-layer SecurityPrivilege.
            Valraria.Data.SecurityPrivilege obj = access.GetRightPrivilege(ownerKey, RightCodeLocal);
            // The local is assigned back to the ref parameter only after the lookup succeeds. The
            // caller's rightCode therefore ends up holding the local as it stands after the call.
            rightCode = RightCodeLocal;
            // A new SecurityPrivilege is built instead of returning obj. Only the four properties
            // copied below reach the caller.
            ReturnValue = new SecurityPrivilege();
            // Access, RightCode, OwnerAddressBook and Key are copied one by one. Any other
            // property on obj is not carried over.
            ReturnValue.Access = obj.Access;
            ReturnValue.RightCode = obj.RightCode;
            ReturnValue.OwnerAddressBook = obj.OwnerAddressBook;
            ReturnValue.Key = obj.Key;
        }
        catch (MxException e)
        {
            // Since ReturnValue is assigned only after a successful lookup, a caught MxException
            // leaves the caller's ReturnValue untouched.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // The bool result mirrors errMsg: true means errMsg is null, and false means it carries
        // the exception's detail and message.
        return bSuccess;
    }

}
