/*
 * Exposes four SOAP web methods, and each one runs a single read on a Valraria.Data access object
 * and hands back its string result. Three of them get their access object from the
 * AddressBookMaster, using the caller's login string. The fourth builds an MxAbAccess directly and
 * takes no login. All four follow one pattern: they turn field labels off, put the result in
 * ReturnValue, and turn an MxException into a false return with an ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public Boolean EmailAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Success starts true, and only the MxException handler sets it to false, so a false
        // return always comes with a non-null errMsg.
        Boolean Success = true;
        // errMsg is an out parameter and must be assigned on every path; null here means no error
        // occurred.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.EmailAccess objEmailAccess;
            objEmailAccess = objAddressBookMaster.CreateEmailAccess(sLoginString);

            objEmailAccess.PopulateFieldLabels = false; 

            // ReturnValue is a ref parameter that is assigned only after a successful read, so on
            // an MxException it keeps the value the caller passed in.
            ReturnValue = objEmailAccess.ReadCorporateCurrencyKey();

        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is caught; any other exception type leaves the method uncaught.
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }

    [WebMethod]
    public Boolean MxAbAccessGetLastQuarterStartDate(ref string ReturnValue, out ErrorMessage errMsg)
    {
        Boolean Success = true;
        errMsg = null;

        try
        {
            MxAbAccess objMxAbAccess = null;

            // Unlike the other methods, this one uses no login string or AddressBookMaster.
            objMxAbAccess = new MxAbAccess();

            objMxAbAccess.PopulateFieldLabels = false; 

            ReturnValue = objMxAbAccess.GetLastQuarterStartDate();

        }
        catch (MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }

    [WebMethod]
    public Boolean ColumnSetupAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        Boolean Success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.ColumnSetupAccess objColumnSetupAccess;
            objColumnSetupAccess = objAddressBookMaster.CreateColumnSetupAccess(sLoginString);

            objColumnSetupAccess.PopulateFieldLabels = false; 

            ReturnValue = objColumnSetupAccess.GetLastQuarterStartDate();

        }
        catch (Valraria.Data.MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return Success;
    }

    [WebMethod]
    public Boolean UdfAccessGetKeyFieldDefinitionListDescription(string sLoginString, string sKeyFieldDefinitionList, ref string ReturnValue, out ErrorMessage errMsg)
    {
        Boolean Success = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objAddressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.UdfAccess objUdfAccess;
            objUdfAccess = objAddressBookMaster.CreateUdfAccess(sLoginString);

            objUdfAccess.PopulateFieldLabels = false; 

            // sKeyFieldDefinitionList is passed on unchanged, with no checks made in this method.
            ReturnValue = objUdfAccess.GetKeyFieldDefinitionListDescription(sKeyFieldDefinitionList);

        }
        catch (Valraria.Data.MxException ex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }
}
