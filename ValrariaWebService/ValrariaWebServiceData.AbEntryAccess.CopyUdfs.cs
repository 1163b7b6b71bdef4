using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// <para>Valraria Web Services for "Data" options</para>
/// <para>
/// These Web-callable methods simply wrap the corresponding Valraria Data methods.
/// </para>
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Copies all user defined fields of specified type from one Address Book entry to another.
    /// </summary>
    /// <param name="sLoginString">
    /// Login string is a concatenation of login name and password (<b>Format:</b> <i>LoginName;Password</i>)
    /// </param>
    /// <param name="sourceKey">Unique Key of the source entry to copy UDFs from</param>
    /// <param name="targetKey">Unique Key of the target entry to copy UDFs to</param>
    /// <param name="type">Address Book Entry Type (Person, Company, Dependent, Association, Opportunity, Family, All).</param>
    /// <param name="evenEmpty">if 'true', copies all UDFs, even if they are empty in the target record. Otherwise, only copies if the target UDF is build_none, build_empty or null.</param>
    /// <param name="deleteSource">if 'true', deletes the source entry after successful copy</param>
    /// <param name="errMsg">out error message detail</param>
    [WebMethod]
    public bool AbEntryAccessCopyUdfs(string sLoginString, string sourceKey, string targetKey, string type, bool evenEmpty, bool deleteSource, out ErrorMessage errMsg)
    {
        // Starts true and is cleared only by an MxException, so any other exception escapes to the
        // SOAP layer as a fault instead of returning false.
        bool bResult = true;
        // Stays null on success; a caller should read errMsg only when the result is false.
        errMsg = null;
        try
        {
            AddressBookMaster oABMaster = GetAddressBookMaster();
            AbEntryAccess oAbEntryAccess = oABMaster.CreateAbEntryAccess(sLoginString);
            // Labels are not filled, since only the copy itself is needed here.
            oAbEntryAccess.PopulateFieldLabels = false;
            // Source and target keys, the type string and both flags are passed through unchecked;
            // any rejection surfaces as the MxException handled below.
            oAbEntryAccess.CopyUdfs(sourceKey, targetKey, type, evenEmpty, deleteSource);
        }
        catch (MxException ex)
        {
            // The error text comes from the exception's own message and detail, so callers see the
            // library's wording.
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bResult;
    }

    /// <summary>
    /// Set the object culture (locale) for the MxAccess instance.
    /// The locale history is initialized.
    /// </summary>
    /// <param name="sLoginString">
    /// Login string is a concatenation of login name and password (<b>Format:</b> <i>LoginName;Password</i>)
    /// </param>
    /// <param name="sCultureString">Culture</param>
    /// <param name="errMsg">out error message detail</param>
    [WebMethod]
    public bool GroupAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            AddressBookMaster oABMaster = GetAddressBookMaster();
            GroupAccess oGroupAccess = oABMaster.CreateGroupAccess(sLoginString);
            oGroupAccess.PopulateFieldLabels = false;
            // The culture string is passed as given; an invalid value is reported only if the
            // library raises an MxException.
            oGroupAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bResult;
    }


    /// <summary>
    /// Fiscal year start month
    /// </summary>
    /// <param name="sLoginString">
    /// Login string is a concatenation of login name and password (<b>Format:</b> <i>LoginName;Password</i>)
    /// </param>
    /// <param name="ReturnValue">Month (January, February,...,December)</param>
    /// <param name="errMsg">out error message detail</param>
    [WebMethod]
    public bool QuotaAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            AddressBookMaster oABMaster = GetAddressBookMaster();
            // Each call logs in anew with the login string, so no session is kept between web
            // method calls.
            QuotaAccess oQuotaAccess = oABMaster.CreateQuotaAccess(sLoginString);
            oQuotaAccess.PopulateFieldLabels = false;
            FiscalYearStartMonth val = oQuotaAccess.ReadFiscalYearStartMonth();
            // The January write is overwritten on the next line, so ReturnValue only changes when
            // the read succeeds; if it throws, the caller's ref value is passed back unchanged.
            ReturnValue = FiscalYearStartMonth.January;
            ReturnValue = val;
        }
        catch (MxException ex)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bResult;
    }
}
