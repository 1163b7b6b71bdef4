/*
 * Saves a fiscal-year start month through a NoteAccess object created from the caller's login
 * string. Any MxException becomes a false return with its detail and message copied into errMsg.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Web service for Valraria data classes.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool NoteAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool retVal = true;
        // errMsg must be assigned before returning, and it stays null when the save succeeds.
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            
            NoteAccess na = abm.CreateNoteAccess(sLoginString);
            na.PopulateFieldLabels = false;

            FiscalYearStartMonth startMonthTmp = startMonth;
            na.SaveFiscalYearStartMonth(startMonthTmp);
            startMonth = startMonthTmp;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is caught here; any other exception propagates to the caller.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return retVal;
    }
}
