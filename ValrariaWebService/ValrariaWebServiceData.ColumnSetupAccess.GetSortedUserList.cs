/*
 * Exposes data-library operations as SOAP web methods, each following the same path: get the
 * AddressBookMaster, create the access object for the caller's login string, switch off
 * field-label population, make one library call and copy its result into the ref parameter.
 * Success is reported only by the bool return value, with errMsg left null. When the library
 * throws MxException, the method returns false and fills errMsg from the exception instead. Any
 * other exception type is not caught and leaves the web method. The value is assigned only after
 * the library call returns, so a failed call leaves the caller's ref value as it was.
 */
using System.Web;
using System.Web.Services;
using System.Collections;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CampaignAccountAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {

        // Starts as true and is set to false only in the catch block, so the return value reports
        // whether an MxException occurred.
        bool boolReturnValue = true;

        // An out parameter must be assigned on every path; setting it to null first makes null the
        // success signal for callers.
        errMsg = null;

        try
        {
            // A new access object is created from the master on each request, using the login
            // string passed in by the caller.
            AddressBookMaster myMaster = GetAddressBookMaster();

            CampaignAccountAccess myObject = myMaster.CreateCampaignAccountAccess(sLoginString);

            // Every method in this class sets this flag to false on the new object before making
            // its single library call.
            myObject.PopulateFieldLabels = false;

            // The fiscal year is passed through unchanged, and the library's string result is
            // returned as is.
            ReturnValue = myObject.GetQ2StartDate(fiscalYear);

            return boolReturnValue;

        }
        catch (MxException eMx)
        {
            // Only MxException is turned into a false result; other exceptions propagate to the
            // web service runtime.
            boolReturnValue = false;

            errMsg = new ErrorMessage();
            // The detail and message text come straight from the library exception, so callers see
            // the library's own wording.
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;

            return boolReturnValue;
        }
    }

    /// <summary>
    /// Follows the same pattern, but its result goes through the Users conversion before it reaches
    /// the caller.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessGetSortedUserList(string sLoginString, ref ArrayList ReturnValue, out ErrorMessage errMsg)
    {

        bool boolReturnValue = true;

        errMsg = null;

        try
        {
            AddressBookMaster myMaster = GetAddressBookMaster();

            ColumnSetupAccess myObject = myMaster.CreateColumnSetupAccess(sLoginString);

            myObject.PopulateFieldLabels = false;

            // The list returned by GetSortedUserList is passed to Users, and whatever Users
            // returns becomes the ArrayList handed back to the caller.
            ReturnValue = Users(myObject.GetSortedUserList());

            return boolReturnValue;

        }
        catch (MxException eMx)
        {
            boolReturnValue = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;

            return boolReturnValue;
        }
    }

    [WebMethod]
    public bool CompanyLibAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {

        bool boolReturnValue = true;

        errMsg = null;

        try
        {
            AddressBookMaster myMaster = GetAddressBookMaster();

            CompanyLibAccess myObject = myMaster.CreateCompanyLibAccess(sLoginString);

            myObject.PopulateFieldLabels = false;

            // Same shape as GetQ1EndDate below, but it asks for the second-quarter end date of the
            // given fiscal year.
            ReturnValue = myObject.GetQ2EndDate(fiscalYear);

            return boolReturnValue;

        }
        catch (MxException eMx)
        {
            boolReturnValue = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;

            return boolReturnValue;
        }
    }

    [WebMethod]
    public bool AppointmentAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {

        bool boolReturnValue = true;

        errMsg = null;

        try
        {
            AddressBookMaster myMaster = GetAddressBookMaster();

            // An appointment access object is created here, although only the fiscal-year start
            // month is read from it.
            AppointmentAccess myObject = myMaster.CreateAppointmentAccess(sLoginString);

            myObject.PopulateFieldLabels = false;

            // The library call returns Valraria.Data.FiscalYearStartMonth; the result is assigned
            // to the ref parameter of the service's FiscalYearStartMonth type.
            Valraria.Data.FiscalYearStartMonth tmpValue = myObject.ReadFiscalYearStartMonth();
            ReturnValue = FiscalYearStartMonth.January;
            ReturnValue = tmpValue;

            return boolReturnValue;

        }
        catch (MxException eMx)
        {
            boolReturnValue = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;

            return boolReturnValue;
        }
    }

    /// <summary>
    /// Has no default or validation of its own: the field id, parent key and separator all go to
    /// the library exactly as received.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessGetFieldValue(string sLoginString, int iFieldId, string sParentKey, string sSeparator, ref string ReturnValue, out ErrorMessage errMsg)
    {

        bool boolReturnValue = true;

        errMsg = null;

        try
        {
            AddressBookMaster myMaster = GetAddressBookMaster();

            DetailFieldAccess myObject = myMaster.CreateDetailFieldAccess(sLoginString);

            myObject.PopulateFieldLabels = false;

            // If GetFieldValue throws MxException, ReturnValue keeps the value the caller sent in.
            ReturnValue = myObject.GetFieldValue(iFieldId, sParentKey, sSeparator);

            return boolReturnValue;

        }
        catch (MxException eMx)
        {
            boolReturnValue = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;

            return boolReturnValue;
        }
    }

    [WebMethod]
    public bool CompanyLibAccessGetQ1EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {

        bool boolReturnValue = true;

        errMsg = null;

        try
        {
            AddressBookMaster myMaster = GetAddressBookMaster();

            CompanyLibAccess myObject = myMaster.CreateCompanyLibAccess(sLoginString);

            myObject.PopulateFieldLabels = false;

            ReturnValue = myObject.GetQ1EndDate(fiscalYear);

            return boolReturnValue;

        }
        catch (MxException eMx)
        {
            boolReturnValue = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;

            return boolReturnValue;
        }
    }

    /// <summary>
    /// Sends no data back; a true return is the only confirmation that the key was deleted.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {

        bool boolReturnValue = true;

        errMsg = null;

        try
        {
            AddressBookMaster myMaster = GetAddressBookMaster();

            CampaignAccess myObject = myMaster.CreateCampaignAccess(sLoginString);

            myObject.PopulateFieldLabels = false;

            // Delete is called with the caller's key unchanged; the return value only shows
            // whether an MxException was thrown.
            myObject.Delete(sKey);

            return boolReturnValue;

        }
        catch (MxException eMx)
        {
            boolReturnValue = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;

            return boolReturnValue;
        }
    }

    /// <summary>
    /// Returns only a success flag; the culture string is passed straight to SetObjectCulture on
    /// the new access object.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {

        bool boolReturnValue = true;

        errMsg = null;

        try
        {
            AddressBookMaster myMaster = GetAddressBookMaster();

            ColumnSetupAccess myObject = myMaster.CreateColumnSetupAccess(sLoginString);

            myObject.PopulateFieldLabels = false;

            myObject.SetObjectCulture(sCultureString);

            return boolReturnValue;

        }
        catch (MxException eMx)
        {
            boolReturnValue = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;

            return boolReturnValue;
        }
    }

    /// <summary>
    /// Returns the subfolders of the given folder key as an Option array built from the library's
    /// OptionList.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessGetSubFolderList(string sLoginString, string sFolderKey, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {

        bool boolReturnValue = true;

        errMsg = null;

        try
        {
            AddressBookMaster myMaster = GetAddressBookMaster();

            DocumentAccess myObject = myMaster.CreateDocumentAccess(sLoginString);

            myObject.PopulateFieldLabels = false;

            // GetSubFolderList returns a Valraria.Data.OptionList, which this service does not
            // send as is; each entry is copied field by field into the service's own Option type
            // so callers get a plain array.
            Valraria.Data.OptionList tmpValue = myObject.GetSubFolderList(sFolderKey);
            // The array is sized from the list count, so an empty list gives a zero-length array
            // rather than null; for example, a count of 3 gives slots 0 to 2.
            ReturnValue = new Option[tmpValue.Count];
            for (int i = 0; i < tmpValue.Count; i++)
            {
                // Each slot gets a fresh Option before its fields are set, so entries share no
                // instance with the library list.
                ReturnValue[i] = new Option();
                ReturnValue[i].Tag = tmpValue[i].Tag;
                ReturnValue[i].Default = tmpValue[i].Default;
                ReturnValue[i].Inactive = tmpValue[i].Inactive;
                ReturnValue[i].AlternateSortValue = tmpValue[i].AlternateSortValue;
                ReturnValue[i].FieldValue = tmpValue[i].FieldValue;
                ReturnValue[i].DisplayValue = tmpValue[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = tmpValue[i].InternalOptionListId;
                ReturnValue[i].OptionListId = tmpValue[i].OptionListId;
                ReturnValue[i].OwnerAddressBook = tmpValue[i].OwnerAddressBook;
                // Key is copied last. Together with the nine assignments above, this copies all
                // ten fields shown for each list entry.
                ReturnValue[i].Key = tmpValue[i].Key;
            }

            return boolReturnValue;

        }
        catch (MxException eMx)
        {
            boolReturnValue = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = eMx.ErrorDetail;
            errMsg.Message = eMx.ErrorMessage;

            return boolReturnValue;
        }
    }

}
