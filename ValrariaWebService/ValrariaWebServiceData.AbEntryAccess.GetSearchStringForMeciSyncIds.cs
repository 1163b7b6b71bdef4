/*
 * Exposes two web methods that each get the address book master, open an access object for the
 * login string, turn off field-label population and delegate one call. They return true on
 * success; an MxException yields false plus an ErrorMessage, while other exceptions are not
 * caught.
 */
using System;
using System.Collections;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool AbEntryAccessGetSearchStringForMeciSyncIds(String sLoginString, String deviceId, ArrayList deviceRecordIds, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool _rv = true;
        // The out parameter must be assigned before any return, so success reports null.
        errMsg = null;
        try
        {
            AddressBookMaster _addressBookMaster = GetAddressBookMaster();
            AbEntryAccess _accessToAbEntry = _addressBookMaster.CreateAbEntryAccess(sLoginString);
            _accessToAbEntry.PopulateFieldLabels = false;
            // Because ReturnValue is ref, it keeps the caller's value if this call throws.
            ReturnValue = _accessToAbEntry.GetSearchStringForMeciSyncIds(deviceId, deviceRecordIds);
        }
        catch (MxException exceptionMX)
        {
            _rv = false;
            // The error detail and message are copied from the caught exception.
            errMsg = new ErrorMessage();
            errMsg.Detail = exceptionMX.ErrorDetail;
            errMsg.Message = exceptionMX.ErrorMessage;
        }
        return _rv;
    }

    [WebMethod]
    public bool UdfAccessUdfSetupMoveUp(String sLoginString, String udfSetupKey, out ErrorMessage errMsg)
    {
        bool _rv = true;
        errMsg = null;
        try
        {
            AddressBookMaster _addressBookMaster = GetAddressBookMaster();
            UdfAccess _accessToUdf = _addressBookMaster.CreateUdfAccess(sLoginString);
            _accessToUdf.PopulateFieldLabels = false;
            // Nothing is returned here; true alone signals that the move completed.
            _accessToUdf.UdfSetupMoveUp(udfSetupKey);
        }
        catch (MxException exceptionMX)
        {
            _rv = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exceptionMX.ErrorDetail;
            errMsg.Message = exceptionMX.ErrorMessage;
        }
        return _rv;
    }
}
