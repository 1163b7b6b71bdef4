/*
 * Exposes several data-layer operations as web methods on the partial ValrariaWebServiceData
 * service, one method per operation. Each method follows the same steps: get the
 * AddressBookMaster, create an access object for the caller's login string, set
 * PopulateFieldLabels to false, invoke one operation, and copy any result into an out or ref
 * parameter. The bool return value is used only as a success flag. An MxException is caught and
 * converted into an ErrorMessage with a false return. Any other exception type is not caught here
 * and leaves the web method.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Access : Entity Rights

    /// <summary>
    /// The caller's incoming fullPermission and readPermission values are handed to
    /// CheckUserAccessRights by reference, so the access layer reads and updates the caller's
    /// variables directly. If an MxException is thrown, the flags keep whatever values they had
    /// when the failure happened, so callers should check the return value before trusting them.
    /// </summary>
    [WebMethod]
    public bool EntityRightsAccessCheckUserAccessRights(string sLoginString, string entityKey, string userKey, ref bool fullPermission, ref bool readPermission, out ErrorMessage errMsg)
    {
        // success starts true and only the catch clause clears it, so any run that finishes
        // without an exception returns true.
        bool success = true;
        // errMsg is an out parameter, so it must be assigned on every path. Null here means no
        // error, and it is replaced only inside the catch.
        errMsg = null;
        try
        {
            // Create AddressBookMaster using specified context (so we know that we're talking to the right database)
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Create Access
            EntityRightsAccess access = addressBookMaster.CreateEntityRightsAccess(sLoginString);
            // This option is switched off before the operation is called, and every method in this
            // class does the same.
            access.PopulateFieldLabels = false;

            // Invoke method
            access.CheckUserAccessRights(entityKey, userKey, ref fullPermission, ref readPermission);

            // done
        }
        catch (MxException ex)
        {
            // Only MxException is translated. Its ErrorDetail and ErrorMessage are copied into a
            // new ErrorMessage so the client receives them as data rather than as a fault.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    #endregion

    #region Access : Column Setup

    /// <summary>
    /// ReturnValue is assigned only after ReadCurrencyPrefix returns. If that call throws, the
    /// caller's ReturnValue is left exactly as it was passed in.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            // Create AddressBookMaster using specified context (so we know that we're talking to the right database)
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Create Access
            ColumnSetupAccess access = addressBookMaster.CreateColumnSetupAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // Invoke method
            ReturnValue = access.ReadCurrencyPrefix(sCurrencyKey);

            // done
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// fiscalYear is passed through unchanged and the end date comes back as a string, not a date
    /// type. On an MxException, ReturnValue keeps the caller's original value because the
    /// assignment never runs.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            // Create AddressBookMaster using specified context (so we know that we're talking to the right database)
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Create Access
            ColumnSetupAccess access = addressBookMaster.CreateColumnSetupAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // Invoke method
            ReturnValue = access.GetQ4EndDate(fiscalYear);

            // done
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    #endregion

    #region Access : NewsItem

    /// <summary>
    /// No data is returned apart from the success flag and errMsg. The culture string is given to
    /// an access object that is local to this call.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            // Create AddressBookMaster using specified context (so we know that we're talking to the right database)
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Create Access
            NewsItemAccess access = addressBookMaster.CreateNewsItemAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // Invoke method
            access.SetObjectCulture(sCultureString);

            // done
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    #endregion

    #region Access : Opportunity

    /// <summary>
    /// The amount and effective date go straight to CalculateCorporateCurrencyEquivalent. The date
    /// stays a string here, so any parsing or format rules belong to the access layer. ReturnValue
    /// is untouched if the call throws.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            // Create AddressBookMaster using specified context (so we know that we're talking to the right database)
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Create Access
            OpportunityAccess access = addressBookMaster.CreateOpportunityAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // Invoke method
            ReturnValue = access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);

            // done
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// The login string is used twice: once to create the access object and again as the argument
    /// to GetGroupListForLoggedInUser. The result is a GroupList that is flattened into a Group
    /// array for the wire.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            // Create AddressBookMaster using specified context (so we know that we're talking to the right database)
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Create Access
            OpportunityAccess access = addressBookMaster.CreateOpportunityAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // Invoke method
            GroupList wsReturnValue = access.GetGroupListForLoggedInUser(sLoginString);

            // The array is sized from Count, so an empty list yields a zero-length array rather
            // than null. For example, a list of 3 groups gives an array of length 3 filled at
            // indices 0 to 2.
            ReturnValue = new Group[wsReturnValue.Count];
            for (int _i = 0; _i < wsReturnValue.Count; _i++)
            {
                // Each Group is constructed and then its InternalGroupId, Name and Id members are
                // written into immediately. The Group constructor must therefore create those
                // members, or the next line throws a NullReferenceException, which the MxException
                // catch does not handle.
                ReturnValue[_i] = new Group();
                // The same fifteen properties are copied for InternalGroupId, then Name, then Id:
                // key rules, character limits, value, key, option-list settings, mandatory,
                // resource id, modifiable, label, name and tag. A property added to the field type
                // must be added to all three blocks.
                ReturnValue[_i].InternalGroupId.MustBeUserOrGroupKey = wsReturnValue[_i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[_i].InternalGroupId.MustBeUserKey = wsReturnValue[_i].InternalGroupId.MustBeUserKey;
                ReturnValue[_i].InternalGroupId.MaximumCharacters = wsReturnValue[_i].InternalGroupId.MaximumCharacters;
                ReturnValue[_i].InternalGroupId.MinimumCharacters = wsReturnValue[_i].InternalGroupId.MinimumCharacters;
                ReturnValue[_i].InternalGroupId.Value = wsReturnValue[_i].InternalGroupId.Value;
                ReturnValue[_i].InternalGroupId.Key = wsReturnValue[_i].InternalGroupId.Key;
                ReturnValue[_i].InternalGroupId.OptionListDefined = wsReturnValue[_i].InternalGroupId.OptionListDefined;
                ReturnValue[_i].InternalGroupId.OptionListExclusive = wsReturnValue[_i].InternalGroupId.OptionListExclusive;
                ReturnValue[_i].InternalGroupId.Mandatory = wsReturnValue[_i].InternalGroupId.Mandatory;
                ReturnValue[_i].InternalGroupId.OptionListId = wsReturnValue[_i].InternalGroupId.OptionListId;
                ReturnValue[_i].InternalGroupId.ResourceId = wsReturnValue[_i].InternalGroupId.ResourceId;
                ReturnValue[_i].InternalGroupId.Modifiable = wsReturnValue[_i].InternalGroupId.Modifiable;
                ReturnValue[_i].InternalGroupId.FieldLabel = wsReturnValue[_i].InternalGroupId.FieldLabel;
                // FieldName and Tag are read after a cast to Valraria.Data.MxField, so these two
                // values come from that type's members rather than from the field's declared type.
                ReturnValue[_i].InternalGroupId.FieldName = ((Valraria.Data.MxField)(wsReturnValue[_i].InternalGroupId)).FieldName;
                ReturnValue[_i].InternalGroupId.Tag = ((Valraria.Data.MxField)(wsReturnValue[_i].InternalGroupId)).Tag;
                ReturnValue[_i].Name.MustBeUserOrGroupKey = wsReturnValue[_i].Name.MustBeUserOrGroupKey;
                ReturnValue[_i].Name.MustBeUserKey = wsReturnValue[_i].Name.MustBeUserKey;
                ReturnValue[_i].Name.MaximumCharacters = wsReturnValue[_i].Name.MaximumCharacters;
                ReturnValue[_i].Name.MinimumCharacters = wsReturnValue[_i].Name.MinimumCharacters;
                ReturnValue[_i].Name.Value = wsReturnValue[_i].Name.Value;
                ReturnValue[_i].Name.Key = wsReturnValue[_i].Name.Key;
                ReturnValue[_i].Name.OptionListDefined = wsReturnValue[_i].Name.OptionListDefined;
                ReturnValue[_i].Name.OptionListExclusive = wsReturnValue[_i].Name.OptionListExclusive;
                ReturnValue[_i].Name.Mandatory = wsReturnValue[_i].Name.Mandatory;
                ReturnValue[_i].Name.OptionListId = wsReturnValue[_i].Name.OptionListId;
                ReturnValue[_i].Name.ResourceId = wsReturnValue[_i].Name.ResourceId;
                ReturnValue[_i].Name.Modifiable = wsReturnValue[_i].Name.Modifiable;
                ReturnValue[_i].Name.FieldLabel = wsReturnValue[_i].Name.FieldLabel;
                // Same cast as for InternalGroupId, applied to the Name field.
                ReturnValue[_i].Name.FieldName = ((Valraria.Data.MxField)(wsReturnValue[_i].Name)).FieldName;
                ReturnValue[_i].Name.Tag = ((Valraria.Data.MxField)(wsReturnValue[_i].Name)).Tag;
                ReturnValue[_i].Id.MustBeUserOrGroupKey = wsReturnValue[_i].Id.MustBeUserOrGroupKey;
                ReturnValue[_i].Id.MustBeUserKey = wsReturnValue[_i].Id.MustBeUserKey;
                ReturnValue[_i].Id.MaximumCharacters = wsReturnValue[_i].Id.MaximumCharacters;
                ReturnValue[_i].Id.MinimumCharacters = wsReturnValue[_i].Id.MinimumCharacters;
                ReturnValue[_i].Id.Value = wsReturnValue[_i].Id.Value;
                ReturnValue[_i].Id.Key = wsReturnValue[_i].Id.Key;
                ReturnValue[_i].Id.OptionListDefined = wsReturnValue[_i].Id.OptionListDefined;
                ReturnValue[_i].Id.OptionListExclusive = wsReturnValue[_i].Id.OptionListExclusive;
                ReturnValue[_i].Id.Mandatory = wsReturnValue[_i].Id.Mandatory;
                ReturnValue[_i].Id.OptionListId = wsReturnValue[_i].Id.OptionListId;
                ReturnValue[_i].Id.ResourceId = wsReturnValue[_i].Id.ResourceId;
                ReturnValue[_i].Id.Modifiable = wsReturnValue[_i].Id.Modifiable;
                ReturnValue[_i].Id.FieldLabel = wsReturnValue[_i].Id.FieldLabel;
                // Same cast as for the other two fields, applied to the Id field.
                ReturnValue[_i].Id.FieldName = ((Valraria.Data.MxField)(wsReturnValue[_i].Id)).FieldName;
                ReturnValue[_i].Id.Tag = ((Valraria.Data.MxField)(wsReturnValue[_i].Id)).Tag;
                // OwnerAddressBook is assigned as it stands, not rebuilt property by property like
                // the three fields above.
                ReturnValue[_i].OwnerAddressBook = wsReturnValue[_i].OwnerAddressBook;
                // Key is read through a cast to Valraria.Data.MxObject, in the same way FieldName
                // and Tag are read through MxField.
                ReturnValue[_i].Key = ((Valraria.Data.MxObject)(wsReturnValue[_i])).Key;
            }

            // done
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    #endregion

    #region Access : Team

    /// <summary>
    /// role and right are ref parameters of the web method, so the client sends them in and
    /// receives them back. Their values are copied into Valraria.Data-typed locals before the call.
    /// </summary>
    [WebMethod]
    public bool TeamAccessAddTeamMember(string sLoginString, string teamKey, string userKey, string userName, ref TeamMemberRoles role, ref TeamMemberRights right, ref TeamMember ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            // Create AddressBookMaster using specified context (so we know that we're talking to the right database)
            AddressBookMaster addressBookMaster = GetAddressBookMaster();

            // Create Access
            TeamAccess access = addressBookMaster.CreateTeamAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // Invoke method
            Valraria.Data.TeamMemberRoles role_encap = role;
            Valraria.Data.TeamMemberRights right_encap = right;
            // AddTeamMember receives the locals without ref. It therefore cannot reassign them, so
            // the write-back that follows returns the same locals the call was given.
            Valraria.Data.TeamMember wsReturnValue = access.AddTeamMember(teamKey, userKey, userName, role_encap, right_encap);
            role = role_encap;
            right = right_encap;
            // A new wire TeamMember is built, and each property of the data-layer result is copied
            // into it. User, Team and OwnerAddressBook are assigned as they stand, while Key is
            // copied like the other values.
            ReturnValue = new TeamMember();
            ReturnValue.MemberRight = wsReturnValue.MemberRight;
            ReturnValue.MemberRole = wsReturnValue.MemberRole;
            ReturnValue.UserName = wsReturnValue.UserName;
            ReturnValue.User = wsReturnValue.User;
            ReturnValue.Team = wsReturnValue.Team;
            ReturnValue.OwnerAddressBook = wsReturnValue.OwnerAddressBook;
            ReturnValue.Key = wsReturnValue.Key;

            // done
        }
        catch (MxException ex)
        {
            // As in every method here, only an MxException reaches this point. role and right may
            // already have been written back if the failure happened afterwards, but ReturnValue
            // is replaced only when every step before its assignment succeeded.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // A true result means ReturnValue holds the newly built TeamMember. A false result means
        // errMsg carries the exception text and ReturnValue is the caller's original object.
        return success;
    }

    #endregion
}
