using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Returns an end date, based on the current date, that reflects the end of the fiscal quarter. The global settings
    /// Fiscal Year and Quarter Structure are used to determine which date range applies to the current date.
    /// </summary>
    /// <param name="sLoginString">An Enterprise user login name.</param>
    /// <param name="ReturnValue">The parameter used to return the date value. The date is returned in the format Ymd.</param>
    /// <param name="errMsg">Outputs a <see cref="ErrorMessage"/> object which contains information about the error that occurred.<br/>
    /// If the call succeeds then this value will be null.
    ///</param>
    [WebMethod]
    public bool FavoriteListAccessGetThisQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        // Starts true and only the catch block sets it false, so a call that throws nothing
        // reports success with errMsg left null.
        bool isSuccess = true;
        errMsg = null;

        // Only MxException is caught; any other exception escapes to the ASMX runtime as a SOAP
        // fault instead of a false return with errMsg.
        try {
            AddressBookMaster abMaster = GetAddressBookMaster();
            FavoriteListAccess fListAccess = abMaster.CreateFavoriteListAccess(sLoginString);
            // Field labels are not needed to compute a date, so the access object skips populating
            // them.
            fListAccess.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter, so on failure it keeps whatever value the caller
            // sent in; check the bool result before reading it.
            ReturnValue = fListAccess.GetThisQuarterEndDate();
        } catch (MxException e) {
            isSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return isSuccess;
    }

    /// <summary>
    /// Returns the end date of the quarter based on the fiscal year.
    /// </summary>
    /// <param name="sLoginString">An Enterprise user login name.</param>
    /// <param name="fiscalYear">The fiscal year for the date range in the format yyyy.</param>
    /// <param name="ReturnValue">The parameter used to return the end date.</param>
    /// <param name="errMsg">Outputs a <see cref="ErrorMessage"/> object which contains information about the error that occurred.<br/>
    /// If the call succeeds then this value will be null.
    ///</param>
    [WebMethod]
    public bool NoteAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool isSuccess = true;
        errMsg = null;

        try {
            AddressBookMaster abMaster = GetAddressBookMaster();
            NoteAccess nAccess = abMaster.CreateNoteAccess(sLoginString);
            nAccess.PopulateFieldLabels = false;
            // fiscalYear is passed through as given; any range checking is left to GetQ3EndDate.
            ReturnValue = nAccess.GetQ3EndDate(fiscalYear);
        } catch (MxException e) {
            // Same failure mapping as the quarter-end method: a false return with the exception's
            // message and detail copied into errMsg.
            isSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return isSuccess;
    }
}
