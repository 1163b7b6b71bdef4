/*
 * Exposes data-layer operations as web methods that share one shape: each takes a login string,
 * gets an AddressBookMaster, creates the matching access object for that login, turns off
 * field-label population and makes a single call. Results return through ref parameters, and the
 * bool result reports success. An MxException is caught and turned into an ErrorMessage holding
 * its detail and message; any other exception type leaves the method. Two methods translate
 * between web-service types and data-layer types. The coloring-rule method copies a few fields in
 * and all field metadata back out, and the group method maps each list element into a new array.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// ValrariaWebServiceData
/// </summary>


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region ColoringRuleAccess

    /// <summary>
    /// Builds a fresh Valraria.Data.ColoringRuleData from the caller's RuleData and asks the access
    /// object for its search string. It then writes the data-layer object's state back into
    /// RuleData, so the caller sees the values the data layer settled on.
    /// </summary>
    [WebMethod]
    public bool ColoringRuleAccessReadColoringRuleDataSearchString(string sLoginString, ref ColoringRuleData RuleData, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts true and only the catch block sets it to false, so callers should check it before
        // relying on ReturnValue; errMsg stays null whenever this is true.
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            // A new master and access object are created on every call from the login string; this
            // method keeps nothing between requests.
            AddressBookMaster m = GetAddressBookMaster();
            ColoringRuleAccess objAccess = m.CreateColoringRuleAccess(sLoginString);

            // Set before any read, so the access call below runs with label population off.
            objAccess.PopulateFieldLabels = false;

            // RuleData is the web-service type while this is the data-layer type, so each field is
            // carried across by hand rather than passing the caller's object through.
            Valraria.Data.ColoringRuleData _RuleData = new Valraria.Data.ColoringRuleData();
            // The key is applied only when it is non-empty; for example a Key of "" or null skips
            // ResetKey and the new object keeps its default key.
            if (RuleData.Key != null && RuleData.Key.Length > 0)
            {
                _RuleData.ResetKey(RuleData.Key);
            }
            // Only Value and Tag go in, and only for fields the new object reports as modifiable;
            // a non-modifiable field keeps its default and the caller's value for it is ignored.
            if (_RuleData.TextColor.Modifiable)
            {
                _RuleData.TextColor.Value = RuleData.TextColor.Value;
                _RuleData.TextColor.Tag = RuleData.TextColor.Tag;
            }
            if (_RuleData.BackColor.Modifiable)
            {
                _RuleData.BackColor.Value = RuleData.BackColor.Value;
                _RuleData.BackColor.Tag = RuleData.BackColor.Tag;
            }
            if (_RuleData.Priority.Modifiable)
            {
                _RuleData.Priority.Value = RuleData.Priority.Value;
                _RuleData.Priority.Tag = RuleData.Priority.Tag;
            }
            // A null owner from the caller leaves the new object's default owner in place.
            if (RuleData.OwnerAddressBook != null)
            {
                _RuleData.OwnerAddressBook = RuleData.OwnerAddressBook;
            }
            // If this throws MxException, the copy-back below is skipped and RuleData keeps
            // exactly what the caller sent.
            ReturnValue = objAccess.ReadColoringRuleDataSearchString(_RuleData);
            // The copy-back covers every metadata member of each field, far more than the Value
            // and Tag sent in, so the caller also receives Modifiable, limits, option-list
            // settings, labels and names as the data layer left them.
            RuleData.TextColor.Modifiable = _RuleData.TextColor.Modifiable;
            RuleData.TextColor.Value = _RuleData.TextColor.Value;
            RuleData.TextColor.MaximumValue = _RuleData.TextColor.MaximumValue;
            RuleData.TextColor.MinimumValue = _RuleData.TextColor.MinimumValue;
            RuleData.TextColor.Key = _RuleData.TextColor.Key;
            RuleData.TextColor.OptionListDefined = _RuleData.TextColor.OptionListDefined;
            RuleData.TextColor.OptionListExclusive = _RuleData.TextColor.OptionListExclusive;
            RuleData.TextColor.Mandatory = _RuleData.TextColor.Mandatory;
            RuleData.TextColor.OptionListId = _RuleData.TextColor.OptionListId;
            RuleData.TextColor.ResourceId = _RuleData.TextColor.ResourceId;
            RuleData.TextColor.FieldLabel = _RuleData.TextColor.FieldLabel;
            RuleData.TextColor.FieldName = _RuleData.TextColor.FieldName;
            RuleData.TextColor.Tag = _RuleData.TextColor.Tag;
            RuleData.BackColor.Modifiable = _RuleData.BackColor.Modifiable;
            RuleData.BackColor.Value = _RuleData.BackColor.Value;
            RuleData.BackColor.MaximumValue = _RuleData.BackColor.MaximumValue;
            RuleData.BackColor.MinimumValue = _RuleData.BackColor.MinimumValue;
            RuleData.BackColor.Key = _RuleData.BackColor.Key;
            RuleData.BackColor.OptionListDefined = _RuleData.BackColor.OptionListDefined;
            RuleData.BackColor.OptionListExclusive = _RuleData.BackColor.OptionListExclusive;
            RuleData.BackColor.Mandatory = _RuleData.BackColor.Mandatory;
            RuleData.BackColor.OptionListId = _RuleData.BackColor.OptionListId;
            RuleData.BackColor.ResourceId = _RuleData.BackColor.ResourceId;
            RuleData.BackColor.FieldLabel = _RuleData.BackColor.FieldLabel;
            RuleData.BackColor.FieldName = _RuleData.BackColor.FieldName;
            RuleData.BackColor.Tag = _RuleData.BackColor.Tag;
            RuleData.Priority.Modifiable = _RuleData.Priority.Modifiable;
            RuleData.Priority.Value = _RuleData.Priority.Value;
            RuleData.Priority.MaximumValue = _RuleData.Priority.MaximumValue;
            RuleData.Priority.MinimumValue = _RuleData.Priority.MinimumValue;
            RuleData.Priority.Key = _RuleData.Priority.Key;
            RuleData.Priority.OptionListDefined = _RuleData.Priority.OptionListDefined;
            RuleData.Priority.OptionListExclusive = _RuleData.Priority.OptionListExclusive;
            RuleData.Priority.Mandatory = _RuleData.Priority.Mandatory;
            RuleData.Priority.OptionListId = _RuleData.Priority.OptionListId;
            RuleData.Priority.ResourceId = _RuleData.Priority.ResourceId;
            RuleData.Priority.FieldLabel = _RuleData.Priority.FieldLabel;
            RuleData.Priority.FieldName = _RuleData.Priority.FieldName;
            RuleData.Priority.Tag = _RuleData.Priority.Tag;
            // Owner and key are copied back unconditionally, so a null from the data layer
            // replaces the caller's value.
            RuleData.OwnerAddressBook = _RuleData.OwnerAddressBook;
            RuleData.Key = _RuleData.Key;
        }
        catch (MxException ex)
        {
            // The error carries the exception's own detail and message; ReturnValue and the ref
            // data are not reset here and hold whatever was assigned before the throw.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion ColoringRuleAccess

    #region SearchCatalogAccess

    /// <summary>
    /// Returns the next quarter end date from the search catalog access as a string, in whatever
    /// form the data layer produces; ReturnValue is left untouched on failure.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            // The access object is bound to the login string given, so the date comes from that
            // login's context.
            SearchCatalogAccess objAccess = m.CreateSearchCatalogAccess(sLoginString);

            objAccess.PopulateFieldLabels = false;

            ReturnValue = objAccess.GetNextQuarterEndDate();
        }
        catch (MxException ex)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion SearchCatalogAccess

    #region OpportunityAccess

    /// <summary>
    /// Same flow as the search catalog version, but the date comes from an opportunity access
    /// object for the login.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            OpportunityAccess objAccess = m.CreateOpportunityAccess(sLoginString);

            objAccess.PopulateFieldLabels = false;

            ReturnValue = objAccess.GetNextQuarterEndDate();
        }
        catch (MxException ex)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion OpportunityAccess
    #region ArticleAccess

    /// <summary>
    /// Returns the next quarter start date from an article access object, with the same error
    /// handling as the other date methods.
    /// </summary>
    [WebMethod]
    public bool ArticleAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            ArticleAccess objAccess = m.CreateArticleAccess(sLoginString);

            objAccess.PopulateFieldLabels = false;

            ReturnValue = objAccess.GetNextQuarterStartDate();
        }
        catch (MxException ex)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion ArticleAccess

    #region GroupAccess

    /// <summary>
    /// Reads groups matching sSearchString, capped by iMaxRecords, and converts each one into the
    /// web-service Group type for the caller.
    /// </summary>
    [WebMethod]
    public bool GroupAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            GroupAccess objAccess = m.CreateGroupAccess(sLoginString);
            GroupList objList;

            objAccess.PopulateFieldLabels = false;

            // The search string and record limit are passed through unchecked, so how zero,
            // negative or empty values behave is decided by ReadList.
            objList = objAccess.ReadList(sSearchString, iMaxRecords);
            // The array is sized to the list count, so an empty result returns a zero-length array
            // rather than null.
            ReturnValue = new Group[objList.Count];
            for (int i = 0; i < objList.Count; i++)
            {
                // Each element gets a new Group whose field objects are written directly below, so
                // this relies on the Group constructor supplying non-null InternalGroupId, Name
                // and Id members.
                ReturnValue[i] = new Group();
                // All fifteen members of each field are copied, including the user-or-group key
                // rules and character limits, so the client sees the same validation metadata as
                // the data layer.
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = objList[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = objList[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = objList[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = objList[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = objList[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = objList[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = objList[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = objList[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = objList[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = objList[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = objList[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = objList[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = objList[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = objList[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = objList[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = objList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = objList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = objList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = objList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = objList[i].Name.Value;
                ReturnValue[i].Name.Key = objList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = objList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = objList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = objList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = objList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = objList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = objList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = objList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = objList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = objList[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = objList[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = objList[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = objList[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = objList[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = objList[i].Id.Value;
                ReturnValue[i].Id.Key = objList[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = objList[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = objList[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = objList[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = objList[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = objList[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = objList[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = objList[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = objList[i].Id.FieldName;
                ReturnValue[i].Id.Tag = objList[i].Id.Tag;
                // Owner and key are copied last, after the three fields, completing one element
                // before the loop moves on.
                ReturnValue[i].OwnerAddressBook = objList[i].OwnerAddressBook;
                ReturnValue[i].Key = objList[i].Key;
            }
        }
        catch (MxException ex)
        {
            // A throw inside the loop leaves ReturnValue as the new, partly filled array, because
            // it was assigned before copying began; a throw from ReadList leaves the caller's
            // original array.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion GroupAccess

    #region OpportunityAccess

    /// <summary>
    /// Returns the current quarter's end date from an opportunity access object, unlike the earlier
    /// opportunity method which returns the next quarter's.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            OpportunityAccess objAccess = m.CreateOpportunityAccess(sLoginString);

            objAccess.PopulateFieldLabels = false;

            ReturnValue = objAccess.GetThisQuarterEndDate();
        }
        catch (MxException ex)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion OpportunityAccess

    #region AppointmentAccess

    /// <summary>
    /// Reads the most recent logged note for the login through an appointment access object.
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessGetMostRecentLoggedNote(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            AppointmentAccess objAccess = m.CreateAppointmentAccess(sLoginString);

            objAccess.PopulateFieldLabels = false;

            // This reads a property, not a method; its getter runs inside the try, so an
            // MxException it raises is still reported through errMsg.
            ReturnValue = objAccess.MostRecentLoggedNote;
        }
        catch (MxException ex)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion AppointmentAccess
}
