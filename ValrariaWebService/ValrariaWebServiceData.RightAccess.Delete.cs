using System.Web.Services;
using Valraria.Data;

/// <summary> 
/// This class contains web methods to access the Valraria data layer.
/// New methods should be added here to access the data layer, and the client 
/// proxy generation for Visual Studio project reference should be re-generated.
/// The C# w2.0/ASP.Net3.5 wrapper library Valraria.Web.Data.dll will then need to be 
/// updated to add this new method in ValrariaWebServiceData.cs. 
/// Also recompile Valraria.Web.Data.dll, sign it with a strong name, and put it under common gac.
/// </summary> 
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region AppointmentAccess {Added on 2014/07/09}
    #region AppointmentAccessGetLastQuarterStartDate
    /// <summary>
    /// Get last quarter start date.
    /// sLoginString, fields and descriptors will be locked upon call.
    /// Exception is thrown if loginString is invalid
    /// </summary>
    /// <param name="sLoginString">an instance of LoginString</param>
    /// <param name="ReturnValue">database date</param>
    /// <param name="errMsg">an instance of ErrorMessage.</param>
    /// <returns>true - no error encountered. false - exception is encountered.</returns>
    [WebMethod()]
    public bool AppointmentAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Every web method here keeps the same contract: true with ReturnValue set, or false with
        // errMsg holding the detail and message taken from the MxException.
        bool fStatus = true;

        // errMsg stays null on success, so callers should test the returned bool before reading
        // errMsg.Detail or errMsg.Message.
        errMsg = null;
        try
        {
            AddressBookMaster oAbMaster = this.GetAddressBookMaster();
            AppointmentAccess oAppointmentAccess = oAbMaster.CreateAppointmentAccess(sLoginString);
            // Field labels are not used by this call, so they are not loaded.
            oAppointmentAccess.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter, so on failure the caller gets back whatever value it
            // passed in, unchanged.
            ReturnValue = oAppointmentAccess.GetLastQuarterStartDate();
        }
        catch (MxException e)
        {
            fStatus = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return fStatus;

    }
    #endregion AppointmentAccessGetLastQuarterStartDate
    #endregion AppointmentAccess {Added on 2014/07/09}

    #region RightAccess {Added on 2014/09/12}
    #region RightAccessDelete
    /// <summary>
    /// Delete a row of data in Database, MBA_Rights table
    /// sLoginString, fields and descriptors will be locked upon call.
    /// Exception is thrown if loginString is invalid or error encountered.
    /// </summary>
    /// <param name="sLoginString">an instance of LoginString</param>
    /// <param name="ownerKey">rght_own_type + ; + rght_own_id</param>
    /// <param name="rightKey">rght_right + ; + rght_item_id</param>
    /// <param name="errMsg">an instance of ErrorMessage.</param>
    /// <returns>true - no error encountered. false - exception is encountered.</returns>
    [WebMethod()]
    public bool RightAccessDelete(string sLoginString, string ownerKey, string rightKey, out ErrorMessage errMsg)
    {
        bool fStatus = true;

        errMsg = null;
        try
        {
            AddressBookMaster oAbMaster = this.GetAddressBookMaster();
            RightAccess oRightAccess = oAbMaster.CreateRightAccess(sLoginString);
            oRightAccess.PopulateFieldLabels = false;
            // ownerKey is rght_own_type and rght_own_id joined by a semicolon, and rightKey is
            // rght_right and rght_item_id joined the same way; both go to Delete exactly as
            // received.
            oRightAccess.Delete(ownerKey, rightKey);
        }
        catch (MxException e)
        {
            fStatus = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return fStatus;

    }
    #endregion RightAccessDelete
    #endregion RightAccess {Added on 2014/09/12}

    #region FavoriteListAccess {Added on 2014/11/11}
    #region FavoriteListAccessGetThisQuarterStartDate
    /// <summary>
    /// Get this quarter start date
    /// sLoginString, fields and descriptors will be locked upon call.
    /// Exception is thrown if loginString or one of the field names are invalid
    /// or if error encountered in execution.
    /// </summary>
    /// <param name="sLoginString">an instance of LoginString</param>
    /// <param name="ReturnValue">database date</param>
    /// <param name="errMsg">an instance of ErrorMessage.</param>
    /// <returns>true - no error encountered. false - exception is encountered.</returns>
    [WebMethod()]
    public bool FavoriteListAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool fStatus = true;

        errMsg = null;
        try
        {
            AddressBookMaster oAbMaster = this.GetAddressBookMaster();
            FavoriteListAccess oFavoriteListAccess = oAbMaster.CreateFavoriteListAccess(sLoginString);
            oFavoriteListAccess.PopulateFieldLabels = false;
            // The result is the date string produced by the data layer, passed back unchanged to
            // the caller.
            ReturnValue = oFavoriteListAccess.GetThisQuarterStartDate();
        }
        catch (MxException e)
        {
            fStatus = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return fStatus;
    }
    #endregion FavoriteListAccessGetThisQuarterStartDate
    #endregion FavoriteListAccess {Added on 2014/11/11}

    /// <summary>   
    /// Get database type of a database
    /// Exception is thrown if loginString is invalid
    /// </summary> 
    /// <param name="loginString">MBA_Login</param> 
    /// <param name="ReturnValue">DatabaseType</param> 
    /// <param name="errMsg">An instance of ErrorMessage.</param> 
    [WebMethod()]
    public bool AddressBookMasterGetDatabaseType(string loginString, ref DatabaseType ReturnValue, out ErrorMessage errMsg)
    {
        bool fStatus = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAbMaster = this.GetAddressBookMaster();
            // The database type is read through the address book master with the login string,
            // without creating an access object first.
            DatabaseType iDatabaseType = oAbMaster.GetDatabaseType(loginString);

            // The MSSQL value is always replaced on the next line, since any failure in
            // GetDatabaseType throws before this point; the caller never receives MSSQL as a
            // fallback.
            ReturnValue = DatabaseType.MSSQL;
            ReturnValue = iDatabaseType;

        }
        catch (MxException e)
        {
            fStatus = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return fStatus;
    }

    /// <summary> 
    /// Get DateLastFiscalYear string.
    /// </summary>  
    /// <param name="ReturnValue">DateLastFiscalYear</param>
    /// <param name="errMsg">An instance of ErrorMessage.</param>
    [WebMethod()]
    public bool MxSearchStringGetDateLastFiscalYearCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool fStatus = true;
        errMsg = null;

        try
        {
            // Reads a static value and needs no login string or address book; the catch only
            // covers an MxException raised while reading it, so a caller can still see false here.
            ReturnValue = MxSearchString.DateLastFiscalYearCode;
        }
        catch (MxException e)
        {
            fStatus = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return fStatus;
    }

    #region AbEntryAccess {Added on 2015/02/17}
    #region AbEntryAccessGetLoggedInUserKey
    /// <summary>
    /// Get User LoggedInKey. This returns String.Empty for non-user.
    /// Exception is thrown if error occurs.
    /// sLoginString, fields and descriptors will be locked upon call.
    /// </summary>
    /// <param name="sLoginString">an instance of LoginString</param>
    /// <param name="ReturnValue">Entry Master key</param>
    /// <param name="errMsg">an instance of ErrorMessage.</param>
    /// <returns>true - no error encountered. false - exception is encountered.</returns>
    [WebMethod()]
    public bool AbEntryAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool fStatus = true;

        errMsg = null;
        try
        {
            AddressBookMaster oAbMaster = this.GetAddressBookMaster();
            // The login string is checked when the access object is created, so an invalid login
            // fails here before any key is read.
            AbEntryAccess oAbEntryAccess = oAbMaster.CreateAbEntryAccess(sLoginString);
            oAbEntryAccess.PopulateFieldLabels = false;
            // Returns String.Empty when the login is not a user, and the result is still true, so
            // an empty key cannot be used to detect failure.
            ReturnValue = oAbEntryAccess.GetLoggedInUserKey();
        }
        catch (MxException e)
        {
            fStatus = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return fStatus;
    }
    #endregion AbEntryAccessGetLoggedInUserKey
    #endregion AbEntryAccess {Added on 2015/02/17}
}
