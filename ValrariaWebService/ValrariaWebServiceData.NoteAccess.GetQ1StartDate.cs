using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{


    /// <summary>
    /// Retrieves the start date for the quarter where the fiscal year starts in Q1
    /// </summary>
    /// <param name="sLoginString">Valraria login string</param>
    /// <param name="fiscalYear">The fiscal year you want the start date for</param>
    /// <param name="ReturnValue">Returns the start date for the quarter where the fiscal year starts</param>
    /// <param name="errMsg">Returns Valraria error information in case there was a problem</param>
    [WebMethod]
    public bool NoteAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Success is assumed until an MxException is caught; any other exception type is not
        // caught here and propagates to the web service caller.
        bool boolReturnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster objAbMaster = GetAddressBookMaster();

            Valraria.Data.NoteAccess objNoteAccess = objAbMaster.CreateNoteAccess(sLoginString);
            // Field labels are not needed to read a date, so their population is turned off.
            objNoteAccess.PopulateFieldLabels = false;
            // ReturnValue keeps whatever value the caller passed in if the call throws before this
            // assignment.
            ReturnValue = objNoteAccess.GetQ1StartDate(fiscalYear);
        }
        catch (Valraria.Data.MxException exception)
        {
            boolReturnValue = false;
            // errMsg stays null on success and is only created when the back end reports an error.
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        return boolReturnValue;
    }

}
