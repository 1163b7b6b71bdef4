/*
 * Exposes three web methods that each create an access object from the address book master with
 * the caller's login string, turn off field label population, make one call and hand the result
 * back through a ref parameter. Each method reports status through its bool return: true with
 * errMsg left null on success, or false with errMsg filled from the caught MxException. Only
 * MxException is caught, so any other exception leaves the method. The catch blocks never reset
 * the ref value, so callers should check the bool before reading it.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {
    /// <summary>
    /// Returns an array of the groups a user is a member of.
    /// </summary>
    /// <param name="sLoginString">For internal use only.  The loginstring obtained from Valraria:Connect</param>
    /// <param name="ReturnValue">.NET array of type Valraria.Data.Group[] containing group objects return by the service.</param>
    /// <param name="errMsg">Structure containing error usage description of the failed call</param>
    /// <returns>true or false indicating status of the call</returns>
    [WebMethod]
    public bool UserAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        // errMsg is an out parameter and must be assigned on every path; null here is what the
        // caller sees on success.
        errMsg = null;
        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // The same login string is used twice: once to create the access object and again as
            // the argument to the group query below.
            UserAccess obj = abMaster.CreateUserAccess(sLoginString);
            // Field label population is switched off before the query, but FieldLabel is still
            // copied below with whatever value the access object leaves in it.
            obj.PopulateFieldLabels = false;

            Valraria.Data.GroupList GroupArray = obj.GetGroupListForLoggedInUser(sLoginString);

            // The array is sized from the list count, so an empty group list gives a zero-length
            // array and the call still succeeds. ReturnValue is replaced here, before the copy
            // loop runs, so a failure after this point leaves the new array in the caller's
            // variable.
            ReturnValue = new Group[GroupArray.Count];
            for (int i = 0; i < GroupArray.Count; i++) {
                // The assignments below write into InternalGroupId, Name and Id of this new Group,
                // so its constructor must leave those members non-null.
                ReturnValue[i] = new Group();

                // The InternalGroupId, Name and Id blocks each copy the same fifteen properties
                // one by one, from key rules and length limits through option list settings to
                // Tag. A property added to the field type is not carried over unless it is added
                // to all three blocks.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = GroupArray[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = GroupArray[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = GroupArray[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = GroupArray[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = GroupArray[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = GroupArray[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = GroupArray[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = GroupArray[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = GroupArray[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = GroupArray[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = GroupArray[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = GroupArray[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = GroupArray[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = GroupArray[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = GroupArray[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = GroupArray[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = GroupArray[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = GroupArray[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = GroupArray[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = GroupArray[i].Name.Value;
                ReturnValue[i].Name.Key = GroupArray[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = GroupArray[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = GroupArray[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = GroupArray[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = GroupArray[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = GroupArray[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = GroupArray[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = GroupArray[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = GroupArray[i].Name.FieldName;
                ReturnValue[i].Name.Tag = GroupArray[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = GroupArray[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = GroupArray[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = GroupArray[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = GroupArray[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = GroupArray[i].Id.Value;
                ReturnValue[i].Id.Key = GroupArray[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = GroupArray[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = GroupArray[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = GroupArray[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = GroupArray[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = GroupArray[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = GroupArray[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = GroupArray[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = GroupArray[i].Id.FieldName;
                ReturnValue[i].Id.Tag = GroupArray[i].Id.Tag;
                // Only OwnerAddressBook and Key are copied directly at the group level.
                ReturnValue[i].OwnerAddressBook = GroupArray[i].OwnerAddressBook;
                ReturnValue[i].Key = GroupArray[i].Key;
            }
        }
        catch (MxException Ex) {
            // The exception's detail and message are moved into an ErrorMessage, so the web client
            // gets a structured error and not a fault.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }

        // Only false signals failure; a true result with an empty array means the user belongs to
        // no groups.
        return success;
    }

    /// <summary>
    /// Returns the current fiscal month.
    /// </summary>
    /// <param name="sLoginString">For internal use only.  The loginstring obtained from Valraria:Connect</param>
    /// <param name="ReturnValue">The current fiscal month.</param>
    /// <param name="errMsg">Structure containing error usage description of the failed call</param>
    /// <returns>true or false indicating status of the call</returns>
    [WebMethod]
    public bool ConfigSettingAccessGetCurrentFiscalMonth(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // The call follows the same pattern as the group method, but uses a config setting
            // access object.
            ConfigSettingAccess obj = abMaster.CreateConfigSettingAccess(sLoginString);
            obj.PopulateFieldLabels = false;

            // ReturnValue is written only when GetCurrentFiscalMonth returns normally; after an
            // MxException the caller's original int is left in place.
            ReturnValue = obj.GetCurrentFiscalMonth();
        }
        catch (MxException Ex) {
            // This catch block matches the one in the group method.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }

        return success;
    }

    /// <summary>
    /// Returns the Q1 Financial Year start date.
    /// </summary>
    /// <param name="sLoginString">For internal use only.  The loginstring obtained from Valraria:Connect</param>
    /// <param name="ReturnValue">The Q1 Financial Year start date.</param>
    /// <param name="errMsg">Structure containing error usage description of the failed call</param>
    /// <returns>true or false indicating status of the call</returns>
    [WebMethod]
    public bool ColoringRuleAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            AddressBookMaster abMaster = GetAddressBookMaster();

            // The Q1 start date is read through the coloring rule access object, not the config
            // setting access object.
            ColoringRuleAccess obj = abMaster.CreateColoringRuleAccess(sLoginString);
            obj.PopulateFieldLabels = false;

            // fiscalYear is passed through without checks, and the date comes back as a string in
            // whatever format GetQ1StartDate produces.
            ReturnValue = obj.GetQ1StartDate(fiscalYear);
        }
        catch (MxException Ex) {
            // After a failure, ReturnValue still holds the string the caller passed in.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }

        // Callers should use ReturnValue only when this is true.
        return success;
    }
}
