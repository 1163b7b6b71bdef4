/*
 * Exposes two web methods that get a UdfAccess for the caller's login string from the address book
 * master and set PopulateFieldLabels to false before use. One stores a description for a UDF setup
 * key, and the other reads a description for a setup table item key. Each returns true on success,
 * or false with an ErrorMessage built from a caught MxException; other exceptions are not caught
 * here.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool UdfAccessSetUdfSetupDescription(string sLoginString, string udfSetupKey, string description, out ErrorMessage errMsg)
    {
        bool bStat = true;
        // On success errMsg stays null, so callers can test it or the returned flag.
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            UdfAccess b = m.CreateUdfAccess(sLoginString);
            b.PopulateFieldLabels = false;
            b.SetUdfSetupDescription(udfSetupKey, description);
        }
        catch (MxException mxError)
        {
            bStat = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxError.ErrorDetail;
            errMsg.Message = mxError.ErrorMessage;
        }
        return bStat;
    }

    [WebMethod]
    public bool UdfAccessGetUdfSetupTableItemDescription(string sLoginString, string udfSetupTableItemKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bStat = true;
        errMsg = null;
        try
        {
            AddressBookMaster m = GetAddressBookMaster();
            UdfAccess b = m.CreateUdfAccess(sLoginString);
            b.PopulateFieldLabels = false;
            // ReturnValue is passed by ref, so if the call throws it keeps whatever value the
            // caller passed in.
            ReturnValue = b.GetUdfSetupTableItemDescription(udfSetupTableItemKey);
        }
        catch (MxException mxError)
        {
            bStat = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxError.ErrorDetail;
            errMsg.Message = mxError.ErrorMessage;
        }
        return bStat;
    }
}
