/*
 * Exposes two Valraria.Data operations as SOAP web methods, and both follow the same steps. Each
 * gets the address book master from GetAddressBookMaster, creates an access object for the login
 * string with PopulateFieldLabels switched off, runs one query and passes the result back through
 * the ref parameter. The Boolean return reports success. A Valraria.Data.MxException becomes a
 * false result, with its text copied into the ErrorMessage out parameter. The first method copies
 * a group list into a Group array field by field, and the second returns the string from
 * GetLoggedInDbServer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true on success; on a Valraria.Data.MxException returns false with errMsg filled
    /// in. Any other exception type is not caught here and reaches the caller as a SOAP fault, with
    /// errMsg never set.
    /// </summary>
    [WebMethod]
    public Boolean AppointmentAccessGetGroupListForLoggedInUser(String sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
          // Starts as true, and only the MxException handler sets it to false, so any path that
          // finishes the try block reports success.
          Boolean bReturnResult = true;
          // errMsg is an out parameter, so it must be assigned on every path; null is what callers
          // get when the call succeeds.
          errMsg = null;
           try
           {
              // (Required) Create the server object:
              Valraria.Data.AddressBookMaster masterAb = GetAddressBookMaster();

              // (Optional) Create an access object (note: this is only required if either you do not wish to write to the database or you wish to override the default behaviour)
              Valraria.Data.AppointmentAccess AppointmentAccessObj = masterAb.CreateAppointmentAccess(sLoginString);
              AppointmentAccessObj.PopulateFieldLabels = false; // Change Default Value for PopulateFieldLabels (note: this is optional)

              // Get GroupList
              Valraria.Data.GroupList GL = AppointmentAccessObj.GetGroupListForLoggedInUser(sLoginString);

              // The array is sized from GL.Count, so an empty group list gives a zero-length array
              // rather than null. If an exception is thrown before this line, the caller's own
              // array is left in ReturnValue.
              ReturnValue = new Group[GL.Count];
              for (int i = 0; i < GL.Count; i++)
              {
                 // The assignments below write into the InternalGroupId, Name and Id members of
                 // this new Group in place rather than replacing them, so they rely on the
                 // constructor leaving those members ready to be written.
                 ReturnValue[i] = new Group();
                 // Each of InternalGroupId, Name and Id gets the same fifteen properties copied
                 // one at a time. A property added to the field type is not carried across unless
                 // a matching line is added to all three blocks.
                 ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = GL[i].InternalGroupId.MustBeUserOrGroupKey;
                 ReturnValue[i].InternalGroupId.MustBeUserKey = GL[i].InternalGroupId.MustBeUserKey;
                 ReturnValue[i].InternalGroupId.MaximumCharacters = GL[i].InternalGroupId.MaximumCharacters;
                 ReturnValue[i].InternalGroupId.MinimumCharacters = GL[i].InternalGroupId.MinimumCharacters;
                 ReturnValue[i].InternalGroupId.Value = GL[i].InternalGroupId.Value;
                 ReturnValue[i].InternalGroupId.Key = GL[i].InternalGroupId.Key;
                 ReturnValue[i].InternalGroupId.OptionListDefined = GL[i].InternalGroupId.OptionListDefined;
                 ReturnValue[i].InternalGroupId.OptionListExclusive = GL[i].InternalGroupId.OptionListExclusive;
                 ReturnValue[i].InternalGroupId.Mandatory = GL[i].InternalGroupId.Mandatory;
                 ReturnValue[i].InternalGroupId.OptionListId = GL[i].InternalGroupId.OptionListId;
                 ReturnValue[i].InternalGroupId.ResourceId = GL[i].InternalGroupId.ResourceId;
                 ReturnValue[i].InternalGroupId.Modifiable = GL[i].InternalGroupId.Modifiable;
                 ReturnValue[i].InternalGroupId.FieldLabel = GL[i].InternalGroupId.FieldLabel;
                 ReturnValue[i].InternalGroupId.FieldName = GL[i].InternalGroupId.FieldName;
                 ReturnValue[i].InternalGroupId.Tag = GL[i].InternalGroupId.Tag;
                 ReturnValue[i].Name.MustBeUserOrGroupKey = GL[i].Name.MustBeUserOrGroupKey;
                 ReturnValue[i].Name.MustBeUserKey = GL[i].Name.MustBeUserKey;
                 ReturnValue[i].Name.MaximumCharacters = GL[i].Name.MaximumCharacters;
                 ReturnValue[i].Name.MinimumCharacters = GL[i].Name.MinimumCharacters;
                 ReturnValue[i].Name.Value = GL[i].Name.Value;
                 ReturnValue[i].Name.Key = GL[i].Name.Key;
                 ReturnValue[i].Name.OptionListDefined = GL[i].Name.OptionListDefined;
                 ReturnValue[i].Name.OptionListExclusive = GL[i].Name.OptionListExclusive;
                 ReturnValue[i].Name.Mandatory = GL[i].Name.Mandatory;
                 ReturnValue[i].Name.OptionListId = GL[i].Name.OptionListId;
                 ReturnValue[i].Name.ResourceId = GL[i].Name.ResourceId;
                 ReturnValue[i].Name.Modifiable = GL[i].Name.Modifiable;
                 ReturnValue[i].Name.FieldLabel = GL[i].Name.FieldLabel;
                 ReturnValue[i].Name.FieldName = GL[i].Name.FieldName;
                 ReturnValue[i].Name.Tag = GL[i].Name.Tag;
                 ReturnValue[i].Id.MustBeUserOrGroupKey = GL[i].Id.MustBeUserOrGroupKey;
                 ReturnValue[i].Id.MustBeUserKey = GL[i].Id.MustBeUserKey;
                 ReturnValue[i].Id.MaximumCharacters = GL[i].Id.MaximumCharacters;
                 ReturnValue[i].Id.MinimumCharacters = GL[i].Id.MinimumCharacters;
                 ReturnValue[i].Id.Value = GL[i].Id.Value;
                 ReturnValue[i].Id.Key = GL[i].Id.Key;
                 ReturnValue[i].Id.OptionListDefined = GL[i].Id.OptionListDefined;
                 ReturnValue[i].Id.OptionListExclusive = GL[i].Id.OptionListExclusive;
                 ReturnValue[i].Id.Mandatory = GL[i].Id.Mandatory;
                 ReturnValue[i].Id.OptionListId = GL[i].Id.OptionListId;
                 ReturnValue[i].Id.ResourceId = GL[i].Id.ResourceId;
                 ReturnValue[i].Id.Modifiable = GL[i].Id.Modifiable;
                 ReturnValue[i].Id.FieldLabel = GL[i].Id.FieldLabel;
                 ReturnValue[i].Id.FieldName = GL[i].Id.FieldName;
                 ReturnValue[i].Id.Tag = GL[i].Id.Tag;
                 // OwnerAddressBook and Key are assigned as whole values instead of member by
                 // member like the three fields above.
                 ReturnValue[i].OwnerAddressBook = GL[i].OwnerAddressBook;
                 ReturnValue[i].Key = GL[i].Key;
              }
           }
           catch (Valraria.Data.MxException mxException)
           {
              // The array was already assigned before the loop. If the exception is raised
              // mid-loop at entry i, the caller gets a partly filled array: entries before i are
              // complete, entry i may be partly copied, and later entries are null.
              bReturnResult = false;
              errMsg = new ErrorMessage();
              // Only ErrorDetail and ErrorMessage are taken from the exception; its stack trace
              // and inner exception are not passed on.
              errMsg.Detail = mxException.ErrorDetail;
              errMsg.Message = mxException.ErrorMessage;
           }

           return bReturnResult;
    }

    /// <summary>
    /// Uses the same pattern as the method above, but GetLoggedInDbServer takes no arguments, so
    /// the login string is used only to create the access object.
    /// </summary>
    [WebMethod]
    public Boolean CSCaseAccessGetLoggedInDbServer(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
          Boolean bReturnResult = true;
          // Like the first method, this must be set on every path because errMsg is an out
          // parameter.
          errMsg = null;
           try
           {
              // (Required) Create the server object:
              Valraria.Data.AddressBookMaster masterAb = GetAddressBookMaster();

              // (Optional) Create an access object (note: this is only required if either you do not wish to write to the database or you wish to override the default behaviour)
              Valraria.Data.CSCaseAccess CSCaseAccessObj = masterAb.CreateCSCaseAccess(sLoginString);
              CSCaseAccessObj.PopulateFieldLabels = false; // Change Default Value for PopulateFieldLabels (note: this is optional)

              // GetLoggedInDbServer
              ReturnValue = CSCaseAccessObj.GetLoggedInDbServer();
           }
           catch (Valraria.Data.MxException mxException)
           {
              // ReturnValue is only assigned after GetLoggedInDbServer returns, so on failure the
              // caller gets back whatever string it passed in.
              bReturnResult = false;
              errMsg = new ErrorMessage();
              errMsg.Detail = mxException.ErrorDetail;
              errMsg.Message = mxException.ErrorMessage;
           }

           // Exceptions other than MxException are not caught and leave the method before this
           // return, reaching the caller as a SOAP fault.
           return bReturnResult;
    }

}
