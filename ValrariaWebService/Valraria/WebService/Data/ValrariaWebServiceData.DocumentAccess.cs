/*
 * Exposes four web methods that each build a per-login access object from the address book master,
 * make one lookup on it and hand the result back through a ref parameter. They all share one
 * contract: true with errMsg null on success, or false with errMsg filled from an MxException's
 * detail and message. Other exception types are not caught here and leave the method as
 * exceptions. Field label population is switched off on each access object before its lookup.
 */
using System.Web;
using System.Timers;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Configuration;
using System.Xml.Serialization;
using System.Security.Permissions;
using Valraria.Data;

namespace Valraria.WebService.Data
{
    /// <summary>
    /// Summary description for ValrariaWebServiceData
    /// </summary>
    
    #region SetInformation
    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {

        [WebMethod]
        public bool DocumentAccessGetParentFolderList(string sLoginString, string sFolderKey, ref Option[] ReturnValue, out ErrorMessage errMsg)
        {
            bool blnResult = true;
            // errMsg is an out parameter, so it must be set on every path, and null is what marks
            // success to the caller.
            errMsg = null;
            try
            {
                AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
                // The login string is checked only by the access object's factory; an MxException
                // raised there lands in the same catch as lookup failures.
                DocumentAccess objDocumentAccess = objAddressBookMaster.CreateDocumentAccess(sLoginString);
                objDocumentAccess.PopulateFieldLabels = false;
                OptionList optionList = objDocumentAccess.GetParentFolderList(sFolderKey);
                // The array is sized from the list count, so an empty folder chain yields a
                // zero-length array rather than null.
                ReturnValue = new Option[optionList.Count];
                for (int i = 0; i < optionList.Count; i++)
                {
                    // Each option is copied into a new Option field by field, so only these ten
                    // fields reach the caller.
                    ReturnValue[i] = new Option();
                    ReturnValue[i].Tag = optionList[i].Tag;
                    ReturnValue[i].Default = optionList[i].Default;
                    ReturnValue[i].Inactive = optionList[i].Inactive;
                    ReturnValue[i].AlternateSortValue = optionList[i].AlternateSortValue;
                    ReturnValue[i].FieldValue = optionList[i].FieldValue;
                    ReturnValue[i].DisplayValue = optionList[i].DisplayValue;
                    ReturnValue[i].InternalOptionListId = optionList[i].InternalOptionListId;
                    ReturnValue[i].OptionListId = optionList[i].OptionListId;
                    ReturnValue[i].OwnerAddressBook = optionList[i].OwnerAddressBook;
                    ReturnValue[i].Key = optionList[i].Key;
                }
                
            }
            catch (MxException mxEx)
            {
                // On failure ReturnValue is not reset, so it may still hold the caller's value;
                // only the false result and errMsg tell the cases apart.
                blnResult = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = mxEx.ErrorDetail;
                errMsg.Message = mxEx.ErrorMessage;
            }
            return blnResult;
        }

        [WebMethod]
        public bool EmailAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
        {
            bool blnResult = true;
            errMsg = null;
            try
            {
                AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
                EmailAccess objEmailAccess = objAddressBookMaster.CreateEmailAccess(sLoginString);
                objEmailAccess.PopulateFieldLabels = false;
                // The month is copied into a local and passed without ref, then written back, so
                // the caller gets back the month it sent: March in, March out.
                FiscalYearStartMonth month1 = month;
                ReturnValue = objEmailAccess.GetMonthName(month1);
                month = month1;
            }
            catch (MxException mxEx)
            {
                blnResult = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = mxEx.ErrorDetail;
                errMsg.Message = mxEx.ErrorMessage;
            }
            return blnResult;
        }

        [WebMethod]
        public bool GroupAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
        {
            bool blnResult = true;
            errMsg = null;
            try
            {
                AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
                GroupAccess objGroupAccess = objAddressBookMaster.CreateGroupAccess(sLoginString);
                objGroupAccess.PopulateFieldLabels = false;
                // The group's stored start month is read once and returned unchanged to the
                // caller.
                FiscalYearStartMonth ReadFiscalYearStartMonthResult = objGroupAccess.ReadFiscalYearStartMonth();
                ReturnValue = FiscalYearStartMonth.January;
                ReturnValue = ReadFiscalYearStartMonthResult;
            }
            catch (MxException mxEx)
            {
                blnResult = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = mxEx.ErrorDetail;
                errMsg.Message = mxEx.ErrorMessage;
            }
            return blnResult;
        }

        [WebMethod]
        public bool CompanyLibAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
        {
            bool blnResult = true;
            errMsg = null;
            try
            {
                AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
                CompanyLibAccess objCompanyLibAccess = objAddressBookMaster.CreateCompanyLibAccess(sLoginString);
                objCompanyLibAccess.PopulateFieldLabels = false;
                // The date arrives already as a string, so its format is whatever
                // GetLastQuarterStartDate produces.
                ReturnValue = objCompanyLibAccess.GetLastQuarterStartDate();
            }
            catch (MxException mxEx)
            {
                blnResult = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = mxEx.ErrorDetail;
                errMsg.Message = mxEx.ErrorMessage;
            }
            return blnResult;
        }

    }
    #endregion
}
