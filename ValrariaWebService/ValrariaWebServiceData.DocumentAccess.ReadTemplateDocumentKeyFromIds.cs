using System;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.WebService;
using Valraria.WebService.Data;
using Valraria.Data;


public partial class ValrariaWebServiceData: WebService
{
    #region "Udf Access Functions"

    //	<SUMMARY>
    //	Read the start month of the fiscal year.
    //	<PARAM name="sLoginString">[in] The login string</PARAM>
    //	<PARAM name="ReturnValue">[in/out] The start month of fiscal year</PARAM>
    //	<PARAM name="errMsg">[out] Error message</PARAM>
    //	<RETURNS>Returns execution success or failure of this UdfAccessReadFiscalYearStartMonth method.</RETURNS>
    [WebMethod]
    public bool UdfAccessReadFiscalYearStartMonth(String sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;

        // errMsg stays null on success, so callers must check the return value before reading it.
        errMsg = null;
        try
        {
            AddressBookMaster root = GetAddressBookMaster();
            UdfAccess access = root.CreateUdfAccess(sLoginString);
            // Field labels are not needed to read the fiscal month, so they are not populated.
            access.PopulateFieldLabels = false;

            Valraria.Data.FiscalYearStartMonth mxStartMonth = access.ReadFiscalYearStartMonth();
            // The January assignment is overwritten on the next line; the caller only ever sees
            // the month read from the address book.
            ReturnValue = FiscalYearStartMonth.January;
            ReturnValue = mxStartMonth;
        }
        catch (MxException ex1)
        {
            // Only MxException is caught and turned into a false return with a message; any other
            // exception propagates to the caller as a SOAP fault.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex1.ErrorDetail;
            errMsg.Message = ex1.ErrorMessage;
        }

        return bRet;
    }

    #endregion

    #region "Territory Access Functions"

    //	<SUMMARY>
    //	Read the start month of the fiscal year.
    //	<PARAM name="sLoginString">[in] The login string</PARAM>
    //	<PARAM name="ReturnValue">[in/out] The start month of fiscal year</PARAM>
    //	<PARAM name="errMsg">[out] Error message</PARAM>
    //	<RETURNS>Returns execution success or failure of this TerritoryAccessReadFiscalYearStartMonth method.</RETURNS>
    [WebMethod]
    public bool TerritoryAccessReadFiscalYearStartMonth(String sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;

        errMsg = null;
        try
        {
            // A new TerritoryAccess is built from the login string on every call; nothing is
            // cached between requests.
            AddressBookMaster root = GetAddressBookMaster();
            TerritoryAccess access = root.CreateTerritoryAccess(sLoginString);
            access.PopulateFieldLabels = false;

            Valraria.Data.FiscalYearStartMonth mxStartMonth = access.ReadFiscalYearStartMonth();
            // The January assignment is overwritten on the next line; the caller only ever sees
            // the month read from the address book.
            ReturnValue = FiscalYearStartMonth.January;
            ReturnValue = mxStartMonth;
        }
        catch (MxException ex1)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex1.ErrorDetail;
            errMsg.Message = ex1.ErrorMessage;
        }

        return bRet;
    }

    #endregion

    #region "Document Access Functions"

    //	<SUMMARY>
    //	Retrieves a Document Key of the tempalte from it's Ids.
    //	<PARAM name="sLoginString">[in] The login string.</PARAM>
    //	<PARAM name="dataMachineId">[in] The Data Machine Id.</PARAM>
    //	<PARAM name="sequenceNumber">[in] The Sequence Number.</PARAM>
    //	<PARAM name="ReturnValue">[out] The document key.</PARAM>
    //	<PARAM name="errMsg">[out] Error message.</PARAM>
    //	<RETURNS>Returns execution success or failure of this DocumentAccessReadTemplateDocumentKeyFromIds method.</RETURNS>
    [WebMethod]
    public bool DocumentAccessReadTemplateDocumentKeyFromIds(String sLoginString, long dataMachineId, long sequenceNumber, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            AddressBookMaster root = GetAddressBookMaster();
            DocumentAccess access = root.CreateDocumentAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // ReturnValue keeps whatever the caller passed in if the read throws, because it is
            // assigned only after a successful read.
            ReturnValue = access.ReadTemplateDocumentKeyFromIds(dataMachineId, sequenceNumber);
        }
        catch (MxException mxex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }

        return bRet;
    }

    #endregion

}
