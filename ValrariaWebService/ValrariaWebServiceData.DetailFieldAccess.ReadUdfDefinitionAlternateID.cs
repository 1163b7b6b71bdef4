/*
 * Exposes three web methods that share one pattern: get the address book master, create an access
 * object for the caller's login, turn off field label population, then run one data call and hand
 * its result back through the ref parameter. Each method returns true on success. An MxException
 * becomes an ErrorMessage and a false return, and any other exception propagates to the web
 * service layer.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool DetailFieldAccessReadUdfDefinitionAlternateID(
        string sLoginString, string udfDefinitionKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Only the catch block clears this flag, so the caller can trust ReturnValue only when the
        // method returns true.
        bool returnVal = true;
        // An out parameter must be assigned on every path, and null here means no error occurred.
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DetailFieldAccess newAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            newAccess.PopulateFieldLabels = false;

            ReturnValue = newAccess.ReadUdfDefinitionAlternateID(udfDefinitionKey);
        }
        catch (Valraria.Data.MxException mxException)
        {
            // ReturnValue is a ref parameter, so on failure it keeps whatever value the caller
            // passed in.
            returnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return returnVal;
    }

    [WebMethod]
    public bool OpportunityAccessGetSearchMetricValue(
        string sLoginString, string metricID, string savedSearchToUse, string function, string primaryField, string groupBy, string sortBy, int sortOrder, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            OpportunityAccess newAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
            newAccess.PopulateFieldLabels = false;

            // All seven arguments are passed unchanged, so validating them is left to the access
            // object.
            ReturnValue = newAccess.GetSearchMetricValue(metricID, savedSearchToUse, function, primaryField, groupBy, sortBy, sortOrder);
        }
        catch (Valraria.Data.MxException mxException)
        {
            returnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return returnVal;
    }

    [WebMethod]
    public bool CustomizationAccessCalculateCorporateCurrencyEquivalent(
        string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool returnVal = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CustomizationAccess newAccess = addressBookMaster.CreateCustomizationAccess(sLoginString);
            newAccess.PopulateFieldLabels = false;

            // The effective date stays a string and is handed over as is, with no parsing here.
            ReturnValue = newAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException mxException)
        {
            returnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return returnVal;
    }
}
