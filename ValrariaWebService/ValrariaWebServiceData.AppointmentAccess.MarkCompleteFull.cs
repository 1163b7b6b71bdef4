using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using System.Web.Services.Configuration;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Marks an appointment as complete or not complete.
    /// </summary>
    /// <param name="sLoginString">
    /// The login string.
    /// If is null or empty, returned status is "failure".
    /// </param>
    /// <param name="key">
    /// The primary key of the Appointment.
    /// If is null or empty, returned status is "failure".
    /// </param>
    /// <param name="forAllActiveRecurring">
    /// Whether all active occurrences of a recurring appointment are affected.
    /// </param>
    /// <param name="markComplete">
    /// Whether the appointment is marked complete.
    /// </param>
    /// <param name="errMsg">
    /// The errMsg.
    /// If details and error message returns null, returned status is "success",
    /// else returned status is "failure" and the <see cref="errMsg"/>
    /// contains details about the error.
    /// </param>
    /// <returns>
    /// The returned status which is either "success" or 
    /// "failure".
    /// </returns>
    [WebMethod]
    public bool AppointmentAccessMarkCompleteFull(string sLoginString,   
                                        string key,
                                        bool forAllActiveRecurring,
                                        bool markComplete,
                                        out ErrorMessage errMsg
                                        )
    {
        bool returnValue = true;
        errMsg = null;
        // Only MxException is caught here; any other exception type escapes this method and
        // surfaces to the caller as a SOAP fault instead of a false return with errMsg set.
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            // The login string is handed to CreateAppointmentAccess unchecked, so an empty or
            // invalid login is reported only through whatever exception that call raises.
            AppointmentAccess access = abm.CreateAppointmentAccess(sLoginString);
            // Field labels are switched off before the call, as no labels are returned to the
            // client from this method.
            access.PopulateFieldLabels = false;               
            access.MarkCompleteFull(key, forAllActiveRecurring, markComplete);
        }
        catch (MxException ex)
        {
            // On failure, both the bool result and errMsg change together: true always pairs with
            // a null errMsg, and false always pairs with a filled one.
            returnValue = false;
            errMsg = new ErrorMessage();
            // Detail and Message are copied straight from the exception, so either may be null if
            // the exception left it unset.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }

    /// <summary>
    /// Returns corporate currency data.
    /// </summary>
    /// <param name="sLoginString">
    /// The login string. If is null or empty, returned status is "failure".
    /// </param>     
    /// <param name="ReturnValue">
    /// Return value of function ReadCorporateCurrencyKey.
    /// </param>            
    /// <param name="errMsg">
    /// The errMsg.
    /// If details and error message returns null, returned status is "success",
    /// else returned status is "failure" and the <see cref="errMsg"/>
    /// contains details about the error.
    /// </param>
    /// <returns>
    /// The returned status which is either "success" or 
    /// "failure".
    /// </returns> 
    [WebMethod]
    public bool ResourceAccessReadCorporateCurrencyKey(string sLoginString,                                       
                                        ref string ReturnValue,                                                                                              
                                        out ErrorMessage errMsg
                                        )
    {
        // The pattern matches the appointment method: true with a null errMsg, or false with
        // errMsg built from the caught MxException.
        bool returnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ResourceAccess access = abm.CreateResourceAccess(sLoginString);
            // Labels are disabled before reading, since only the key is sent back.
            access.PopulateFieldLabels = false;

            // ReturnValue is passed by ref and assigned only when the read succeeds; after a
            // failure the caller still holds the value it sent in.
            ReturnValue = access.ReadCorporateCurrencyKey();
        }
        catch (MxException ex)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }



    /// <summary>
    /// MaxMobile uses Login to login.
    /// </summary>
    /// <param name="sUserId">
    /// The user id.
    /// If is null or empty, returned status is "failure".
    /// </param>
    /// <param name="sPassword">
    /// The password.
    /// If incorrect the returned status is failure
    /// and the <see cref="errMsg"/>
    /// contains details about the error.
    /// </param>  
    /// <param name="ReturnValue">      
    /// returned is a valid login string, encrypted, which 
    /// can be passed into other methods.
    /// </param>    
    /// <param name="errMsg">
    /// The errMsg.
    /// If details and error message returns null, returned status is "success",
    /// else returned status is "failure" and the <see cref="errMsg"/>
    /// contains details about the error.
    /// </param>
    /// <returns>
    /// The returned status which is either "success" or 
    /// "failure".
    /// </returns>
    [WebMethod]
    public bool AddressBookMasterLoginMaxMobile(string sUserId,                                                
                                                string sPassword, 
                                                ref string ReturnValue,  
                                                out ErrorMessage errMsg
                                                )
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            // No access object is created here, because this call produces the login string that
            // the other methods take as sLoginString.
            AddressBookMaster abm = GetAddressBookMaster(); 

            // Only an MxException from LoginMaxMobile is turned into a false result; on failure
            // ReturnValue keeps its incoming value.
            ReturnValue = abm.LoginMaxMobile(sUserId, sPassword);
        }
        catch (MxException ex)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }

    /// <summary>
    /// Returns a string with the correct = formula quotes applied for
    /// a strong string search.
    /// </summary>
    /// <param name="sFieldName">
    /// The search field name
    /// ie: "Company"
    /// If is null or empty, returned status is "failure".
    /// </param>
    /// <param name="sSearch">
    /// The search string
    /// ie: "Widgets"
    /// If is null or empty, returned status is "failure".
    /// </param>
    /// <param name="ReturnValue">      
    /// returned is a formatted string ie: <c>Company = Widgets</c>                        
    /// </param>       
    /// <param name="errMsg">
    /// The errMsg.
    /// If details and error message returns null, returned status is "success",
    /// else returned status is "failure" and the <see cref="errMsg"/>
    /// contains details about the error.
    /// </param>
    /// <returns>
    /// The returned status which is either "success" or 
    /// "failure".
    /// </returns>
    [WebMethod]
    public bool MxSearchStringMakeEQ(string sFieldName,
                                     string sSearch,
                                     ref string ReturnValue,
                                     out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {           
            // This is a pure string build with no address book or login involved; empty or null
            // inputs fail only if MakeEQ throws an MxException.
            ReturnValue = MxSearchString.MakeEQ(sFieldName, sSearch);
        }
        catch (MxException ex)
        {
            // Any other exception type from MakeEQ passes through uncaught instead of being turned
            // into a false return.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnValue;
    }
}
