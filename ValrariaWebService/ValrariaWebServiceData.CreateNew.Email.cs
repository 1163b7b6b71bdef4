/*
 * Builds fresh objects from the Valraria.Data library and copies their starting state into
 * matching types that this web service can return to its callers. Each web method follows the same
 * path: it constructs the library object, creates the service-side object, copies values across
 * one property at a time, and hands the result back through an out parameter. Email, Group and
 * Resource copy whole field blocks, each holding a value plus its limits, option-list settings,
 * flags, label, name and tag; the security types copy only a few flat values. A
 * Valraria.Data.MxException turns the result into false, with an ErrorMessage built from the
 * exception. No state is shared between methods or calls, so they can be called in any order.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

// This webservice now uses assembly exports from Valraria.Data.dll.
// See: Browse Object References -> Valraria.Data.dll -> Valraria.Data
//
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region WebMethod

    /// <summary>
    /// Creates new Valraria.Data Email object.
    /// </summary>
    /// <param name="NewEmail">out</param>
    /// <param name="errMsg">out</param>
    /// <returns>Return true|false</returns>
    [WebMethod]
    public bool CreateNewEmail(out Email NewEmail, out ErrorMessage errMsg)
    {
        // Starts as true, and only the catch block sets it to false, so the method returns true
        // whenever every copy in the try block completes.
        bool ok = true;
        // C# requires both out parameters to be assigned on every path, so both are cleared first.
        // If the library constructor throws, the caller gets null for both the email and the
        // error.
        NewEmail = null;
        // Stays null on success, because only the catch block creates an ErrorMessage. A caller
        // can therefore rely on errMsg being non-null exactly when the return value is false.
        errMsg = null;
        
        // Only Valraria.Data.MxException is caught. Any other exception leaves this method
        // unhandled, and ASMX then turns it into a SOAP fault rather than a false return with an
        // ErrorMessage.
        try
        {
            // The library constructor supplies every default that is copied below. Nothing is read
            // from the request, so each call yields the same starting state, unless the library
            // varies it on its own.
            Valraria.Data.Email email = new Valraria.Data.Email();
            
            // Once this line has run, an MxException thrown by a later read leaves NewEmail
            // non-null but only partly copied, alongside a false return. Every field block such as
            // From must already exist after construction, or the next assignment throws
            // NullReferenceException, which the catch below does not handle.
            NewEmail = new Email();
            
            // A text field block copies fifteen properties: the user/group key rules, the
            // character limits, value, key, option-list settings, mandatory and modifiable flags,
            // label, name and tag. The same fifteen lines repeat for To, Cc, Bcc, Subject, Body
            // and ReferenceId.
            NewEmail.From.MustBeUserOrGroupKey = email.From.MustBeUserOrGroupKey;
            NewEmail.From.MustBeUserKey = email.From.MustBeUserKey;
            NewEmail.From.MaximumCharacters = email.From.MaximumCharacters;
            NewEmail.From.MinimumCharacters = email.From.MinimumCharacters;
            NewEmail.From.Value = email.From.Value;
            NewEmail.From.Key = email.From.Key;
            NewEmail.From.OptionListDefined = email.From.OptionListDefined;
            NewEmail.From.OptionListExclusive = email.From.OptionListExclusive;
            NewEmail.From.Mandatory = email.From.Mandatory;
            NewEmail.From.OptionListId = email.From.OptionListId;
            NewEmail.From.ResourceId = email.From.ResourceId;
            NewEmail.From.Modifiable = email.From.Modifiable;
            NewEmail.From.FieldLabel = email.From.FieldLabel;
            NewEmail.From.FieldName = email.From.FieldName;
            NewEmail.From.Tag = email.From.Tag;
            
            // Same fifteen-property text block as From. A property the copy leaves out keeps
            // whatever default the service-side type gives it, so a new property on the field type
            // has to be added to every block by hand.
            NewEmail.To.MustBeUserOrGroupKey = email.To.MustBeUserOrGroupKey;
            NewEmail.To.MustBeUserKey = email.To.MustBeUserKey;
            NewEmail.To.MaximumCharacters = email.To.MaximumCharacters;
            NewEmail.To.MinimumCharacters = email.To.MinimumCharacters;
            NewEmail.To.Value = email.To.Value;
            NewEmail.To.Key = email.To.Key;
            NewEmail.To.OptionListDefined = email.To.OptionListDefined;
            NewEmail.To.OptionListExclusive = email.To.OptionListExclusive;
            NewEmail.To.Mandatory = email.To.Mandatory;
            NewEmail.To.OptionListId = email.To.OptionListId;
            NewEmail.To.ResourceId = email.To.ResourceId;
            NewEmail.To.Modifiable = email.To.Modifiable;
            NewEmail.To.FieldLabel = email.To.FieldLabel;
            NewEmail.To.FieldName = email.To.FieldName;
            NewEmail.To.Tag = email.To.Tag;
            
            // Cc repeats the text block shape exactly. Its values come from email.Cc, not from To,
            // so the library can give each recipient field its own limits.
            NewEmail.Cc.MustBeUserOrGroupKey = email.Cc.MustBeUserOrGroupKey;
            NewEmail.Cc.MustBeUserKey = email.Cc.MustBeUserKey;
            NewEmail.Cc.MaximumCharacters = email.Cc.MaximumCharacters;
            NewEmail.Cc.MinimumCharacters = email.Cc.MinimumCharacters;
            NewEmail.Cc.Value = email.Cc.Value;
            NewEmail.Cc.Key = email.Cc.Key;
            NewEmail.Cc.OptionListDefined = email.Cc.OptionListDefined;
            NewEmail.Cc.OptionListExclusive = email.Cc.OptionListExclusive;
            NewEmail.Cc.Mandatory = email.Cc.Mandatory;
            NewEmail.Cc.OptionListId = email.Cc.OptionListId;
            NewEmail.Cc.ResourceId = email.Cc.ResourceId;
            NewEmail.Cc.Modifiable = email.Cc.Modifiable;
            NewEmail.Cc.FieldLabel = email.Cc.FieldLabel;
            NewEmail.Cc.FieldName = email.Cc.FieldName;
            NewEmail.Cc.Tag = email.Cc.Tag;
            
            // Bcc repeats the text block shape; as with the other blocks, each line reads from the
            // library object's matching field.
            NewEmail.Bcc.MustBeUserOrGroupKey = email.Bcc.MustBeUserOrGroupKey;
            NewEmail.Bcc.MustBeUserKey = email.Bcc.MustBeUserKey;
            NewEmail.Bcc.MaximumCharacters = email.Bcc.MaximumCharacters;
            NewEmail.Bcc.MinimumCharacters = email.Bcc.MinimumCharacters;
            NewEmail.Bcc.Value = email.Bcc.Value;
            NewEmail.Bcc.Key = email.Bcc.Key;
            NewEmail.Bcc.OptionListDefined = email.Bcc.OptionListDefined;
            NewEmail.Bcc.OptionListExclusive = email.Bcc.OptionListExclusive;
            NewEmail.Bcc.Mandatory = email.Bcc.Mandatory;
            NewEmail.Bcc.OptionListId = email.Bcc.OptionListId;
            NewEmail.Bcc.ResourceId = email.Bcc.ResourceId;
            NewEmail.Bcc.Modifiable = email.Bcc.Modifiable;
            NewEmail.Bcc.FieldLabel = email.Bcc.FieldLabel;
            NewEmail.Bcc.FieldName = email.Bcc.FieldName;
            NewEmail.Bcc.Tag = email.Bcc.Tag;
            
            // Subject uses the same fifteen-property text block. MaximumCharacters and
            // MinimumCharacters carry the library's length range unchanged.
            NewEmail.Subject.MustBeUserOrGroupKey = email.Subject.MustBeUserOrGroupKey;
            NewEmail.Subject.MustBeUserKey = email.Subject.MustBeUserKey;
            NewEmail.Subject.MaximumCharacters = email.Subject.MaximumCharacters;
            NewEmail.Subject.MinimumCharacters = email.Subject.MinimumCharacters;
            NewEmail.Subject.Value = email.Subject.Value;
            NewEmail.Subject.Key = email.Subject.Key;
            NewEmail.Subject.OptionListDefined = email.Subject.OptionListDefined;
            NewEmail.Subject.OptionListExclusive = email.Subject.OptionListExclusive;
            NewEmail.Subject.Mandatory = email.Subject.Mandatory;
            NewEmail.Subject.OptionListId = email.Subject.OptionListId;
            NewEmail.Subject.ResourceId = email.Subject.ResourceId;
            NewEmail.Subject.Modifiable = email.Subject.Modifiable;
            NewEmail.Subject.FieldLabel = email.Subject.FieldLabel;
            NewEmail.Subject.FieldName = email.Subject.FieldName;
            NewEmail.Subject.Tag = email.Subject.Tag;
            
            // Body is the last of the text blocks before the numeric ones, with the same fifteen
            // properties.
            NewEmail.Body.MustBeUserOrGroupKey = email.Body.MustBeUserOrGroupKey;
            NewEmail.Body.MustBeUserKey = email.Body.MustBeUserKey;
            NewEmail.Body.MaximumCharacters = email.Body.MaximumCharacters;
            NewEmail.Body.MinimumCharacters = email.Body.MinimumCharacters;
            NewEmail.Body.Value = email.Body.Value;
            NewEmail.Body.Key = email.Body.Key;
            NewEmail.Body.OptionListDefined = email.Body.OptionListDefined;
            NewEmail.Body.OptionListExclusive = email.Body.OptionListExclusive;
            NewEmail.Body.Mandatory = email.Body.Mandatory;
            NewEmail.Body.OptionListId = email.Body.OptionListId;
            NewEmail.Body.ResourceId = email.Body.ResourceId;
            NewEmail.Body.Modifiable = email.Body.Modifiable;
            NewEmail.Body.FieldLabel = email.Body.FieldLabel;
            NewEmail.Body.FieldName = email.Body.FieldName;
            NewEmail.Body.Tag = email.Body.Tag;

            // Priority is a numeric field block. It copies thirteen properties: MaximumValue and
            // MinimumValue replace the character limits, and the two MustBeUser… flags are absent.
            NewEmail.Priority.Value = email.Priority.Value;
            NewEmail.Priority.MaximumValue = email.Priority.MaximumValue;
            NewEmail.Priority.MinimumValue = email.Priority.MinimumValue;
            NewEmail.Priority.Key = email.Priority.Key;
            NewEmail.Priority.OptionListDefined = email.Priority.OptionListDefined;
            NewEmail.Priority.OptionListExclusive = email.Priority.OptionListExclusive;
            NewEmail.Priority.Mandatory = email.Priority.Mandatory;
            NewEmail.Priority.OptionListId = email.Priority.OptionListId;
            NewEmail.Priority.ResourceId = email.Priority.ResourceId;
            NewEmail.Priority.Modifiable = email.Priority.Modifiable;
            NewEmail.Priority.FieldLabel = email.Priority.FieldLabel;
            NewEmail.Priority.FieldName = email.Priority.FieldName;
            NewEmail.Priority.Tag = email.Priority.Tag;
            
            // ReferenceType uses the same thirteen-property numeric shape as Priority.
            NewEmail.ReferenceType.Value = email.ReferenceType.Value;
            NewEmail.ReferenceType.MaximumValue = email.ReferenceType.MaximumValue;
            NewEmail.ReferenceType.MinimumValue = email.ReferenceType.MinimumValue;
            NewEmail.ReferenceType.Key = email.ReferenceType.Key;
            NewEmail.ReferenceType.OptionListDefined = email.ReferenceType.OptionListDefined;
            NewEmail.ReferenceType.OptionListExclusive = email.ReferenceType.OptionListExclusive;
            NewEmail.ReferenceType.Mandatory = email.ReferenceType.Mandatory;
            NewEmail.ReferenceType.OptionListId = email.ReferenceType.OptionListId;
            NewEmail.ReferenceType.ResourceId = email.ReferenceType.ResourceId;
            NewEmail.ReferenceType.Modifiable = email.ReferenceType.Modifiable;
            NewEmail.ReferenceType.FieldLabel = email.ReferenceType.FieldLabel;
            NewEmail.ReferenceType.FieldName = email.ReferenceType.FieldName;
            NewEmail.ReferenceType.Tag = email.ReferenceType.Tag;
            
            // ReferenceId switches back to the fifteen-property text shape, even though it sits
            // between numeric fields. Copying it with the numeric lines would not compile, because
            // MaximumValue and MinimumValue are not used on text blocks here.
            NewEmail.ReferenceId.MustBeUserOrGroupKey = email.ReferenceId.MustBeUserOrGroupKey;
            NewEmail.ReferenceId.MustBeUserKey = email.ReferenceId.MustBeUserKey;
            NewEmail.ReferenceId.MaximumCharacters = email.ReferenceId.MaximumCharacters;
            NewEmail.ReferenceId.MinimumCharacters = email.ReferenceId.MinimumCharacters;
            NewEmail.ReferenceId.Value = email.ReferenceId.Value;
            NewEmail.ReferenceId.Key = email.ReferenceId.Key;
            NewEmail.ReferenceId.OptionListDefined = email.ReferenceId.OptionListDefined;
            NewEmail.ReferenceId.OptionListExclusive = email.ReferenceId.OptionListExclusive;
            NewEmail.ReferenceId.Mandatory = email.ReferenceId.Mandatory;
            NewEmail.ReferenceId.OptionListId = email.ReferenceId.OptionListId;
            NewEmail.ReferenceId.ResourceId = email.ReferenceId.ResourceId;
            NewEmail.ReferenceId.Modifiable = email.ReferenceId.Modifiable;
            NewEmail.ReferenceId.FieldLabel = email.ReferenceId.FieldLabel;
            NewEmail.ReferenceId.FieldName = email.ReferenceId.FieldName;
            NewEmail.ReferenceId.Tag = email.ReferenceId.Tag;
            
            // ReferenceNumber is numeric, with the same thirteen properties as Priority.
            NewEmail.ReferenceNumber.Value = email.ReferenceNumber.Value;
            NewEmail.ReferenceNumber.MaximumValue = email.ReferenceNumber.MaximumValue;
            NewEmail.ReferenceNumber.MinimumValue = email.ReferenceNumber.MinimumValue;
            NewEmail.ReferenceNumber.Key = email.ReferenceNumber.Key;
            NewEmail.ReferenceNumber.OptionListDefined = email.ReferenceNumber.OptionListDefined;
            NewEmail.ReferenceNumber.OptionListExclusive = email.ReferenceNumber.OptionListExclusive;
            NewEmail.ReferenceNumber.Mandatory = email.ReferenceNumber.Mandatory;
            NewEmail.ReferenceNumber.OptionListId = email.ReferenceNumber.OptionListId;
            NewEmail.ReferenceNumber.ResourceId = email.ReferenceNumber.ResourceId;
            NewEmail.ReferenceNumber.Modifiable = email.ReferenceNumber.Modifiable;
            NewEmail.ReferenceNumber.FieldLabel = email.ReferenceNumber.FieldLabel;
            NewEmail.ReferenceNumber.FieldName = email.ReferenceNumber.FieldName;
            NewEmail.ReferenceNumber.Tag = email.ReferenceNumber.Tag;
            
            // Type is the last numeric block. Its Value, range and option-list settings all come
            // from the library instance.
            NewEmail.Type.Value = email.Type.Value;
            NewEmail.Type.MaximumValue = email.Type.MaximumValue;
            NewEmail.Type.MinimumValue = email.Type.MinimumValue;
            NewEmail.Type.Key = email.Type.Key;
            NewEmail.Type.OptionListDefined = email.Type.OptionListDefined;
            NewEmail.Type.OptionListExclusive = email.Type.OptionListExclusive;
            NewEmail.Type.Mandatory = email.Type.Mandatory;
            NewEmail.Type.OptionListId = email.Type.OptionListId;
            NewEmail.Type.ResourceId = email.Type.ResourceId;
            NewEmail.Type.Modifiable = email.Type.Modifiable;
            NewEmail.Type.FieldLabel = email.Type.FieldLabel;
            NewEmail.Type.FieldName = email.Type.FieldName;
            NewEmail.Type.Tag = email.Type.Tag;
            // These five values are read from static members of Valraria.Data.Email rather than
            // from the instance built above. So they do not depend on that object, and they come
            // out the same on every call.
            NewEmail.PriorityHigh = Valraria.Data.Email.PriorityHigh;
            NewEmail.PriorityMedium = Valraria.Data.Email.PriorityMedium;
            NewEmail.PriorityLow = Valraria.Data.Email.PriorityLow;
            NewEmail.TypeText = Valraria.Data.Email.TypeText;
            NewEmail.TypeHtml = Valraria.Data.Email.TypeHtml;
            // OwnerAddressBook and Key are copied as single values rather than as field blocks.
            // They are the last assignments, so a true return means all of the earlier blocks were
            // copied too.
            NewEmail.OwnerAddressBook = email.OwnerAddressBook;
            NewEmail.Key = email.Key;
        }
        catch (Valraria.Data.MxException ex) {
            // Reached only for the library's own exception type. The out parameter may already
            // hold a partly filled email, depending on how far the copying got.
            ok = false;
            errMsg = new ErrorMessage();
            // ErrorDetail maps to Detail and ErrorMessage maps to Message. Together they are the
            // only failure information the client receives.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True unless the catch ran. Every other exception leaves the method before this line.
        return ok;
    }


    /// <summary>
    /// Creates new Valraria.Data Group object.
    /// </summary>
    /// <param name="NewGroup">out</param>
    /// <param name="errMsg">out</param>
    /// <returns>Return true|false</returns>
    [WebMethod]
    public bool CreateNewGroup(out Group NewGroup, out ErrorMessage errMsg)
    {
        // Same pattern as CreateNewEmail: the result starts true, and both out parameters stay
        // null until the library object has been constructed.
        bool ok = true;
        NewGroup = null;
        errMsg = null;

        try
        {
            // The library Group supplies every default that is copied below. If its constructor
            // throws MxException, NewGroup is still null.
            Valraria.Data.Group group = new Valraria.Data.Group();

            NewGroup = new Group();

            // Group has three text field blocks, InternalGroupId, Name and Id, each copied with
            // the same fifteen properties as the email text fields.
            NewGroup.InternalGroupId.MustBeUserOrGroupKey = group.InternalGroupId.MustBeUserOrGroupKey;
            NewGroup.InternalGroupId.MustBeUserKey = group.InternalGroupId.MustBeUserKey;
            NewGroup.InternalGroupId.MaximumCharacters = group.InternalGroupId.MaximumCharacters;
            NewGroup.InternalGroupId.MinimumCharacters = group.InternalGroupId.MinimumCharacters;
            NewGroup.InternalGroupId.Value = group.InternalGroupId.Value;
            NewGroup.InternalGroupId.Key = group.InternalGroupId.Key;
            NewGroup.InternalGroupId.OptionListDefined = group.InternalGroupId.OptionListDefined;
            NewGroup.InternalGroupId.OptionListExclusive = group.InternalGroupId.OptionListExclusive;
            NewGroup.InternalGroupId.Mandatory = group.InternalGroupId.Mandatory;
            NewGroup.InternalGroupId.OptionListId = group.InternalGroupId.OptionListId;
            NewGroup.InternalGroupId.ResourceId = group.InternalGroupId.ResourceId;
            NewGroup.InternalGroupId.Modifiable = group.InternalGroupId.Modifiable;
            NewGroup.InternalGroupId.FieldLabel = group.InternalGroupId.FieldLabel;
            NewGroup.InternalGroupId.FieldName = group.InternalGroupId.FieldName;
            NewGroup.InternalGroupId.Tag = group.InternalGroupId.Tag;

            // Name is copied with the same fifteen properties. Its character limits and mandatory
            // flag are whatever the library gives a new group.
            NewGroup.Name.MustBeUserOrGroupKey = group.Name.MustBeUserOrGroupKey;
            NewGroup.Name.MustBeUserKey = group.Name.MustBeUserKey;
            NewGroup.Name.MaximumCharacters = group.Name.MaximumCharacters;
            NewGroup.Name.MinimumCharacters = group.Name.MinimumCharacters;
            NewGroup.Name.Value = group.Name.Value;
            NewGroup.Name.Key = group.Name.Key;
            NewGroup.Name.OptionListDefined = group.Name.OptionListDefined;
            NewGroup.Name.OptionListExclusive = group.Name.OptionListExclusive;
            NewGroup.Name.Mandatory = group.Name.Mandatory;
            NewGroup.Name.OptionListId = group.Name.OptionListId;
            NewGroup.Name.ResourceId = group.Name.ResourceId;
            NewGroup.Name.Modifiable = group.Name.Modifiable;
            NewGroup.Name.FieldLabel = group.Name.FieldLabel;
            NewGroup.Name.FieldName = group.Name.FieldName;
            NewGroup.Name.Tag = group.Name.Tag;

            // Id is a separate block from InternalGroupId, and each reads its own library field.
            NewGroup.Id.MustBeUserOrGroupKey = group.Id.MustBeUserOrGroupKey;
            NewGroup.Id.MustBeUserKey = group.Id.MustBeUserKey;
            NewGroup.Id.MaximumCharacters = group.Id.MaximumCharacters;
            NewGroup.Id.MinimumCharacters = group.Id.MinimumCharacters;
            NewGroup.Id.Value = group.Id.Value;
            NewGroup.Id.Key = group.Id.Key;
            NewGroup.Id.OptionListDefined = group.Id.OptionListDefined;
            NewGroup.Id.OptionListExclusive = group.Id.OptionListExclusive;
            NewGroup.Id.Mandatory = group.Id.Mandatory;
            NewGroup.Id.OptionListId = group.Id.OptionListId;
            NewGroup.Id.ResourceId = group.Id.ResourceId;
            NewGroup.Id.Modifiable = group.Id.Modifiable;
            NewGroup.Id.FieldLabel = group.Id.FieldLabel;
            NewGroup.Id.FieldName = group.Id.FieldName;
            NewGroup.Id.Tag = group.Id.Tag;

            // Flat values, copied last after the three blocks.
            NewGroup.OwnerAddressBook = group.OwnerAddressBook;
            NewGroup.Key = group.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // A library failure becomes false plus an ErrorMessage. NewGroup may still be non-null
            // if the failure came after it was created.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True only when every assignment in the try block ran.
        return ok;
    }


    /// <summary>
    /// Creates new Valraria.Data SecurityPermissions object.
    /// </summary>
    /// <param name="NewSecurityPermissions">out</param>
    /// <param name="errMsg">out</param>
    /// <returns>Return true|false</returns>
    [WebMethod]
    public bool CreateNewSecurityPermissions(out SecurityPermissions NewSecurityPermissions, out ErrorMessage errMsg)
    {
        // Same success and failure pattern as the other web methods in this class.
        bool ok = true;
        NewSecurityPermissions = null;
        errMsg = null;

        try
        {
            // Unlike Email and Group, this library type has no field blocks to walk. Every value
            // is copied with a single assignment.
            Valraria.Data.SecurityPermissions securityPermissions = new Valraria.Data.SecurityPermissions();

            NewSecurityPermissions = new SecurityPermissions();
            // The four permission values and RightCode are copied as they are, then
            // OwnerAddressBook and Key, which makes seven assignments in all.
            NewSecurityPermissions.Delete = securityPermissions.Delete;
            NewSecurityPermissions.Modify = securityPermissions.Modify;
            NewSecurityPermissions.Insert = securityPermissions.Insert;
            NewSecurityPermissions.Read = securityPermissions.Read;
            NewSecurityPermissions.RightCode = securityPermissions.RightCode;
            NewSecurityPermissions.OwnerAddressBook = securityPermissions.OwnerAddressBook;
            NewSecurityPermissions.Key = securityPermissions.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is converted here; Detail and Message are filled from the exception
            // in the same way as in the other methods.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True unless the library threw MxException.
        return ok;
    }


    /// <summary>
    /// Creates new Valraria.Data SecurityPrinting object.
    /// </summary>
    /// <param name="NewSecurityPrinting">out</param>
    /// <param name="errMsg">out</param>
    /// <returns>Return true|false</returns>
    [WebMethod]
    public bool CreateNewSecurityPrinting(out SecurityPrinting NewSecurityPrinting, out ErrorMessage errMsg)
    {
        // Same pattern; both out parameters are cleared before anything can throw.
        bool ok = true;
        NewSecurityPrinting = null;
        errMsg = null;

        try
        {
            // SecurityPrinting has a smaller shape than SecurityPermissions: a single Access value
            // in place of the four permission values.
            Valraria.Data.SecurityPrinting securityPrinting = new Valraria.Data.SecurityPrinting();

            NewSecurityPrinting = new SecurityPrinting();
            // Four flat assignments: Access, RightCode, OwnerAddressBook and Key.
            NewSecurityPrinting.Access = securityPrinting.Access;
            NewSecurityPrinting.RightCode = securityPrinting.RightCode;
            NewSecurityPrinting.OwnerAddressBook = securityPrinting.OwnerAddressBook;
            NewSecurityPrinting.Key = securityPrinting.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // A library failure sets false and copies the exception's detail and message.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True unless the catch ran.
        return ok;
    }


    /// <summary>
    /// Creates new Valraria.Data SecurityRole object.
    /// </summary>
    /// <param name="NewSecurityRole">out</param>
    /// <param name="errMsg">out</param>
    /// <returns>Return true|false</returns>
    [WebMethod]
    public bool CreateNewSecurityRole(out SecurityRole NewSecurityRole, out ErrorMessage errMsg)
    {
        // Same pattern as CreateNewSecurityPrinting, and the type has the same four-value shape.
        bool ok = true;
        NewSecurityRole = null;
        errMsg = null;

        try
        {
            // The library's SecurityRole supplies the defaults that are copied below.
            Valraria.Data.SecurityRole securityRole = new Valraria.Data.SecurityRole();

            NewSecurityRole = new SecurityRole();
            // Access, RightCode, OwnerAddressBook and Key are copied in the same order as for
            // SecurityPrinting.
            NewSecurityRole.Access = securityRole.Access;
            NewSecurityRole.RightCode = securityRole.RightCode;
            NewSecurityRole.OwnerAddressBook = securityRole.OwnerAddressBook;
            NewSecurityRole.Key = securityRole.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Converts the library exception into the error object that the client receives.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True unless the library threw MxException.
        return ok;
    }


    /// <summary>
    /// Creates new Valraria.Data SecurityPrivilege object.
    /// </summary>
    /// <param name="NewSecurityPrivilege">out</param>
    /// <param name="errMsg">out</param>
    /// <returns>Return true|false</returns>
    [WebMethod]
    public bool CreateNewSecurityPrivilege(out SecurityPrivilege NewSecurityPrivilege, out ErrorMessage errMsg)
    {
        // Same pattern and the same four-value shape as SecurityRole.
        bool ok = true;
        NewSecurityPrivilege = null;
        errMsg = null;

        try
        {
            // The library's SecurityPrivilege supplies every value that is copied below.
            Valraria.Data.SecurityPrivilege securityPrivilege = new Valraria.Data.SecurityPrivilege();

            NewSecurityPrivilege = new SecurityPrivilege();
            // Four flat assignments; no field blocks are involved.
            NewSecurityPrivilege.Access = securityPrivilege.Access;
            NewSecurityPrivilege.RightCode = securityPrivilege.RightCode;
            NewSecurityPrivilege.OwnerAddressBook = securityPrivilege.OwnerAddressBook;
            NewSecurityPrivilege.Key= securityPrivilege.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // A library failure sets false, and the ErrorMessage carries the exception's detail
            // and message.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True unless the catch ran.
        return ok;
    }
    #endregion WebMethod


    #region CALENDAR WebMethods

    /// <summary>
    /// Creates new Valraria.Data Resource object.
    /// </summary>
    /// <param name="NewResource">out</param>
    /// <param name="errMsg">out</param>
    /// <returns>Return true|false</returns>
    [WebMethod]
    public bool CreateNewResource(out Resource NewResource, out ErrorMessage errMsg)
    {
        // Same pattern; NewResource stays null if the library constructor throws.
        bool ok = true;
        NewResource = null;
        errMsg = null;

        try
        {
            // The library Resource supplies the Name block and the flat values copied below.
            Valraria.Data.Resource resource = new Valraria.Data.Resource();

            NewResource = new Resource();
            // Name is the only field block here, copied with the same fifteen properties as the
            // email text fields.
            NewResource.Name.MustBeUserOrGroupKey = resource.Name.MustBeUserOrGroupKey;
            NewResource.Name.MustBeUserKey = resource.Name.MustBeUserKey;
            NewResource.Name.MaximumCharacters = resource.Name.MaximumCharacters;
            NewResource.Name.MinimumCharacters = resource.Name.MinimumCharacters;
            NewResource.Name.Value = resource.Name.Value;
            NewResource.Name.Key = resource.Name.Key;
            NewResource.Name.OptionListDefined = resource.Name.OptionListDefined;
            NewResource.Name.OptionListExclusive = resource.Name.OptionListExclusive;
            NewResource.Name.Mandatory = resource.Name.Mandatory;
            NewResource.Name.OptionListId = resource.Name.OptionListId;
            NewResource.Name.ResourceId = resource.Name.ResourceId;
            NewResource.Name.Modifiable = resource.Name.Modifiable;
            NewResource.Name.FieldLabel = resource.Name.FieldLabel;
            NewResource.Name.FieldName = resource.Name.FieldName;
            NewResource.Name.Tag = resource.Name.Tag;
            // Type is assigned in one step rather than property by property, unlike the Type block
            // on Email. So it carries whatever value resource.Type holds as a single value.
            NewResource.Type = resource.Type;
            NewResource.OwnerAddressBook = resource.OwnerAddressBook;
            NewResource.Key = resource.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // A library failure sets false, and the detail and message come from the exception.
            ok = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True unless the library threw MxException while the resource was being built or copied.
        return ok;
    }
    #endregion CALENDAR WebMethods

}
