/*
 * Returns the last quarter end date as a string through either of two access objects made from the
 * caller's login string. Each method flags success with its bool result and reports an MxException
 * through errMsg.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Email Access Methods
    /// <summary>
    /// Gets the last quarter end date from Mx.
    /// </summary>
    [WebMethod]
    public bool EmailAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Stays true unless an MxException is caught, so a true result always comes with a null
        // errMsg.
        bool bReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();

            EmailAccess emailAccess = ABMaster.CreateEmailAccess(sLoginString);
            emailAccess.PopulateFieldLabels = false;
            // ReturnValue is passed by ref, so if anything above throws, the caller keeps whatever
            // value it passed in.
            ReturnValue = emailAccess.GetLastQuarterEndDate();
        }
        catch (MxException ex)
        {
            // Only MxException is turned into a false result; any other exception leaves the
            // method unhandled.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bReturn;
    }
    #endregion

    #region AbEntry Access Methods
    /// <summary>
    /// Gets the last quarter end date from Mx.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();

            // Same steps as the email method, using an AbEntryAccess instead.
            AbEntryAccess abEntryAccess = ABMaster.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            ReturnValue = abEntryAccess.GetLastQuarterEndDate();
        }
        catch (MxException ex)
        {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bReturn;
    }
    #endregion
}
