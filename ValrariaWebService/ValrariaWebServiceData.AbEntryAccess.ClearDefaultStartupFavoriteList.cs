using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// This web service exposes the functionality of the Valraria Data Access Layer.
/// It takes as an argument an encoded database connection string (see Valraria.Data.DatabaseCredentials).
/// 
/// This provides an alternative means of communication from projects which, for one reason or another,
/// are unable to call methods in the DAL directly; for example, if they require a higher version of the .NET framework,
/// or are built in a language such as Php.
/// 
/// The class has been created with the same interface/naming convention as the .NET Data Access Layer.
/// To call a DAL method using this web service, simply prepend the class name to the method name.
/// For example:
/// Valraria.Data.CRMLinkMaster myMaster = new Valraria.Data.CRMLinkMaster(mySessionID);
/// bool myResult = myMaster.CreateAbEntryAccess().GetDefaultView(out myDefaultView);
/// 
/// ...becomes...
/// bool myResult = myWebService.AbEntryAccessGetDefaultView(mySessionID, myDefaultView, out myErrMsg);
/// 
/// As seen above, methods return a boolean indicating success or failure.
/// If a method fails and throws a Valraria.Data.MxException, the exception's error message and detail are
/// returned through the out argument errMsg. This object class has the properties Message and Detail.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region WebMethods
	#region [AB] AbEntryAccess

    /// <summary>
    /// Clears the default startup favorite list for the login in sLoginString. Returns true on
    /// success, or false with errMsg set when the data layer throws MxException.
    /// </summary>
    [WebMethod]
    public Boolean AbEntryAccessClearDefaultStartupFavoriteList(String sLoginString, out ErrorMessage errMsg)
    {
        Boolean b_ReturnValue = true;
        // errMsg stays null on success; callers should test the returned flag first and read
        // errMsg only when it is false.
        errMsg = null; // default

        try 
        {
            // Create objects
            AddressBookMaster o_MasterClass = this.GetAddressBookMaster();
            // The access object is built from the caller's login string on every call, so nothing
            // from one request's session is carried into the next.
            AbEntryAccess o_DataAccess = o_MasterClass.CreateAbEntryAccess(sLoginString);
            
            // This must be set before the method runs; the call only clears a list and never
            // returns labels to the client.
            o_DataAccess.PopulateFieldLabels = false; // we don't want to waste time loading labels server-side

            // Execute method
            o_DataAccess.ClearDefaultStartupFavoriteList();
        }
        catch (MxException x_MxException)
        {
            // Only MxException is caught here, so any other exception type escapes the method and
            // reaches the caller as a SOAP fault instead of a false result with errMsg filled in.
            b_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x_MxException.ErrorDetail;
            errMsg.Message = x_MxException.ErrorMessage;
        }
        
        return b_ReturnValue;
    }

    #endregion
    #region CSCaseAccess

    /// <summary>
    /// ReturnValue is passed by ref, so on failure it keeps whatever value the caller sent in
    /// rather than being reset.
    /// </summary>
    [WebMethod]
    public Boolean CSCaseAccessReadCSCaseKeyFromIds(String sLoginString, Int64 dataMachineId, Int64 sequenceNumber, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean b_ReturnValue = true;
        errMsg = null; // default

        try 
        {
            // Create objects
            AddressBookMaster o_MasterClass = this.GetAddressBookMaster();
            CSCaseAccess o_DataAccess = o_MasterClass.CreateCSCaseAccess(sLoginString);
            
            o_DataAccess.PopulateFieldLabels = false; // we don't want to waste time loading labels server-side

            // Execute method
            ReturnValue = o_DataAccess.ReadCSCaseKeyFromIds(dataMachineId, sequenceNumber);
        }
        catch (MxException x_MxException)
        {
            // ReturnValue is assigned only after the read succeeds, so a failed read leaves it
            // untouched.
            b_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x_MxException.ErrorDetail;
            errMsg.Message = x_MxException.ErrorMessage;
        }
        
        return b_ReturnValue;
    }

    #endregion
	#region [AB] ResourceAccess

    /// <summary>
    /// Returns the end date of the second quarter of fiscalYear as a string in ReturnValue; the
    /// string's format comes from the data layer.
    /// </summary>
    [WebMethod]
    public Boolean ResourceAccessGetQ2EndDate(String sLoginString, Int32 fiscalYear, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean b_ReturnValue = true;
        errMsg = null; // default

        try 
        {
            // Create objects
            AddressBookMaster o_MasterClass = this.GetAddressBookMaster();
            ResourceAccess o_DataAccess = o_MasterClass.CreateResourceAccess(sLoginString);
            
            o_DataAccess.PopulateFieldLabels = false; // we don't want to waste time loading labels server-side

            // Execute method
            ReturnValue = o_DataAccess.GetQ2EndDate(fiscalYear);
        }
        catch (MxException x_MxException)
        {
            // When GetQ2EndDate throws, the flag is false and errMsg carries both Message and
            // Detail from the exception.
            b_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x_MxException.ErrorDetail;
            errMsg.Message = x_MxException.ErrorMessage;
        }
        
        return b_ReturnValue;
    }

    #endregion
	#region [AB] AbEntryAccess

    /// <summary>
    /// Reads the default startup view favorite list for the login and returns it as a single string
    /// in ReturnValue.
    /// </summary>
    [WebMethod]
    public Boolean AbEntryAccessReadDefaultStartupViewFavoriteList(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean b_ReturnValue = true;
        errMsg = null; // default

        try 
        {
            // Create objects
            AddressBookMaster o_MasterClass = this.GetAddressBookMaster();
            AbEntryAccess o_DataAccess = o_MasterClass.CreateAbEntryAccess(sLoginString);
            
            o_DataAccess.PopulateFieldLabels = false; // we don't want to waste time loading labels server-side

            // Execute method
            ReturnValue = o_DataAccess.ReadDefaultStartupViewFavoriteList();
        }
        catch (MxException x_MxException)
        {
            b_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x_MxException.ErrorDetail;
            errMsg.Message = x_MxException.ErrorMessage;
        }
        
        return b_ReturnValue;
    }

    #endregion
	#region [AB] QuotaAccess

    /// <summary>
    /// Takes no date argument, so "next quarter" is determined inside the data layer, not from a
    /// value the caller supplies.
    /// </summary>
    [WebMethod]
    public Boolean QuotaAccessGetNextQuarterStartDate(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean b_ReturnValue = true;
        errMsg = null; // default

        try 
        {
            // Create objects
            AddressBookMaster o_MasterClass = this.GetAddressBookMaster();
            QuotaAccess o_DataAccess = o_MasterClass.CreateQuotaAccess(sLoginString);
            
            o_DataAccess.PopulateFieldLabels = false; // we don't want to waste time loading labels server-side

            // Execute method
            ReturnValue = o_DataAccess.GetNextQuarterStartDate();
        }
        catch (MxException x_MxException)
        {
            // This follows the same failure contract as the other methods: a false flag with
            // errMsg filled from the MxException.
            b_ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = x_MxException.ErrorDetail;
            errMsg.Message = x_MxException.ErrorMessage;
        }
        
        return b_ReturnValue;
    }

    #endregion
    #endregion
}
