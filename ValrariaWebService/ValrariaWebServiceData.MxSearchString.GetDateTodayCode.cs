/*
 * Exposes four web methods on this partial web service class, and each follows the same pattern:
 * assume success, run one data-layer call inside a try block, and on an MxException return false
 * with an ErrorMessage holding the exception's detail and message. Three of them first get the
 * AddressBookMaster and create an access object bound to the caller's login string, switching off
 * field label population before using it. The delete method fills a new completion reason from the
 * caller's copy, passes it to the delete call, and then copies the resulting values and field
 * metadata back into the ref parameter. Only MxException is caught, so any other exception escapes
 * to the caller.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Reads the static DateTodayCode without a login; on failure ReturnValue keeps whatever value
    /// the caller passed in.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateTodayCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal = true;
        // An out parameter must be assigned on every path, and null here signals success.
        errMsg = null;

        try
        {
            ReturnValue = MxSearchString.DateTodayCode;
        }
        catch (MxException ex)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }

    [WebMethod]
    public bool OpportunityAccessDeleteOpportunityCompletionReason(string sLoginString, ref OpportunityCompletionReason pReason, out ErrorMessage errMsg)
    {

        bool retVal = true;
        errMsg = null;

        try
        {
            //Retrieve the AddressBookMaster object
            AddressBookMaster abMaster = GetAddressBookMaster();

            //Get the OpportunityAccess object
            OpportunityAccess oAccess = abMaster.CreateOpportunityAccess(sLoginString);
            oAccess.PopulateFieldLabels = false;


            // A new reason object is filled from pReason, and the key is applied only when it is
            // non-null and non-empty, so a missing key leaves the new object's own default.
            Valraria.Data.OpportunityCompletionReason reason = new Valraria.Data.OpportunityCompletionReason();
            if ((pReason.Key != null) && (pReason.Key.Length > 0))
                reason.ResetKey(pReason.Key);

            // Name and StatusId are copied only when the new object reports them as modifiable; a
            // null Name value keeps the default, but its Tag is still copied.
            if (reason.Name.Modifiable == true)
            {
                if (pReason.Name.Value != null)
                    reason.Name.Value = pReason.Name.Value;
                reason.Name.Tag = pReason.Name.Tag;
            }
            if (reason.StatusId.Modifiable == true)
            {
                reason.StatusId.Value = pReason.StatusId.Value;
                reason.StatusId.Tag = pReason.StatusId.Tag;
            }
            // The owner address book is replaced only when the caller supplied one.
            if (pReason.OwnerAddressBook != null)
                reason.OwnerAddressBook = pReason.OwnerAddressBook;

            oAccess.DeleteOpportunityCompletionReason(reason);

            // After the delete, every Name and StatusId attribute, plus owner and key, is written
            // back so the caller sees the state the data layer left, including limits, labels and
            // option list settings; if the delete throws, none of this runs and pReason stays as
            // sent.
            pReason.Name.MustBeUserOrGroupKey = reason.Name.MustBeUserOrGroupKey;
            pReason.Name.MustBeUserKey = reason.Name.MustBeUserKey;
            pReason.Name.MaximumCharacters = reason.Name.MaximumCharacters;
            pReason.Name.MinimumCharacters = reason.Name.MinimumCharacters;
            pReason.Name.Value = reason.Name.Value;
            pReason.Name.Key = reason.Name.Key;
            pReason.Name.OptionListDefined = reason.Name.OptionListDefined;
            pReason.Name.OptionListExclusive = reason.Name.OptionListExclusive;
            pReason.Name.Mandatory = reason.Name.Mandatory;
            pReason.Name.OptionListId = reason.Name.OptionListId;
            pReason.Name.ResourceId = reason.Name.ResourceId;
            pReason.Name.Modifiable = reason.Name.Modifiable;
            pReason.Name.FieldLabel = reason.Name.FieldLabel;
            pReason.Name.FieldName = reason.Name.FieldName;
            pReason.Name.Tag = reason.Name.Tag;
            pReason.StatusId.Value = reason.StatusId.Value;
            pReason.StatusId.MaximumValue = reason.StatusId.MaximumValue;
            pReason.StatusId.MinimumValue = reason.StatusId.MinimumValue;
            pReason.StatusId.Key = reason.StatusId.Key;
            pReason.StatusId.OptionListDefined = reason.StatusId.OptionListDefined;
            pReason.StatusId.OptionListExclusive = reason.StatusId.OptionListExclusive;
            pReason.StatusId.Mandatory = reason.StatusId.Mandatory;
            pReason.StatusId.OptionListId = reason.StatusId.OptionListId;
            pReason.StatusId.ResourceId = reason.StatusId.ResourceId;
            pReason.StatusId.Modifiable = reason.StatusId.Modifiable;
            pReason.StatusId.FieldLabel = reason.StatusId.FieldLabel;
            pReason.StatusId.FieldName = reason.StatusId.FieldName;
            pReason.StatusId.Tag = reason.StatusId.Tag;
            pReason.OwnerAddressBook = reason.OwnerAddressBook;
            pReason.Key = reason.Key;

        }
        catch (MxException ex)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Callers should check this result before trusting any ref or out values.
        return retVal;
    }

    [WebMethod]
    public bool UdfAccessSetUdfSetupTableItemDescription(string sLoginString, string udfSetupTableItemKey, string description, out ErrorMessage errMsg)
    {

        bool retVal = true;
        errMsg = null;

        try
        {
            //Retrieve the AddressBookMaster object
            AddressBookMaster abMaster = GetAddressBookMaster();

            //Get the UdfAccess object
            UdfAccess udfAccess = abMaster.CreateUdfAccess(sLoginString);
            udfAccess.PopulateFieldLabels = false;

            // The key and description are passed through unchecked, so any validation failure
            // surfaces only as an MxException from UdfAccess.
            udfAccess.SetUdfSetupTableItemDescription(udfSetupTableItemKey, description);

        }
        catch (MxException ex)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }

    [WebMethod]
    public bool RightAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {

        bool retVal = true;
        errMsg = null;

        try
        {
            //Retrieve the AddressBookMaster object
            AddressBookMaster abMaster = GetAddressBookMaster();

            //Get the RightAccess object
            RightAccess rAccess = abMaster.CreateRightAccess(sLoginString);
            rAccess.PopulateFieldLabels = false;

            // The date string's format comes entirely from RightAccess; on failure ReturnValue
            // keeps the caller's value.
            ReturnValue = rAccess.GetThisQuarterStartDate();

        }
        catch (MxException ex)
        {
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return retVal;
    }

}
