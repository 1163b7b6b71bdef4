/*
 * Adds four more SOAP methods to the same service class, each opening a library access object for
 * the caller's login, making one call and turning an MxException into a false result with a filled
 * ErrorMessage. Saving the fiscal-year start month converts the incoming SOAP object to the
 * library type, saves it and hands the resulting object back through the ref parameter. Reading
 * campaign column setups takes a library list and copies it field by field into a new ColumnSetup
 * array. The other two methods read a currency prefix and the next quarter's end date and return
 * each as a string.
 */
using System; using System.Data; using System.Configuration; using System.Linq; using System.Web; using System.Web.Security; using System.Web.UI; using System.Web.UI.HtmlControls; using System.Web.UI.WebControls; using System.Xml.Linq; using Valraria.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod()]
    public Boolean ResourceAccessSaveFiscalYearStartMonth(String sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        // Here ReturnValue is the bool result, not a data output; the saved data returns through
        // startMonth.
        Boolean ReturnValue = true;
        errMsg = null;
        
        // Only MxException is caught; any other exception leaves the method and reaches the caller
        // as a SOAP fault instead of a false result.
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            ResourceAccess oResourceAccess = oMaster.CreateResourceAccess(sLoginString);
            // Field labels are turned off on every access object in this file; none of these calls
            // reads them.
            oResourceAccess.PopulateFieldLabels = false;
            
            // The assignment converts the SOAP-side FiscalYearStartMonth into the library type, so
            // the library works on its own object and never on the proxy parameter.
            Valraria.Data.FiscalYearStartMonth startMonthClone = startMonth;
            
            // Between the conversion and the copy-back, startMonth still holds exactly what the
            // caller sent.
            oResourceAccess.SaveFiscalYearStartMonth(startMonthClone);
            
            // Copies the saved value back into the ref parameter so the caller receives whatever
            // the save left in the object; if the save throws, this line is skipped and the caller
            // keeps the value it sent.
            startMonth = startMonthClone;
        }
        catch (MxException ex)
        {
            // The result is set false and errMsg receives both texts taken from the exception.
            ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        
        return(ReturnValue);
    }
    
    [WebMethod()]
    public Boolean ColumnSetupAccessReadCampaignColumnSetupList(String sLoginString, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg)
    {
        // ret is the success flag; the column setups themselves go back through the ref array.
        Boolean ret = true;
        errMsg = null;
        
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            // A ColumnSetupAccess object for the caller's login serves the read.
            ColumnSetupAccess oColumnSetupAccess = oMaster.CreateColumnSetupAccess(sLoginString);
            oColumnSetupAccess.PopulateFieldLabels = false;
            
            // ReadCampaignColumnSetupList takes no filter or limit, so the number of rows returned
            // is decided entirely by the library.
            ColumnSetupList ResultColumnSetupList = oColumnSetupAccess.ReadCampaignColumnSetupList();
            // The array is sized from the library list, so an empty list yields an empty array
            // rather than null; on an MxException the caller's incoming array is left as it was.
            ReturnValue = new ColumnSetup[ResultColumnSetupList.Count];
            
            for (int i=0; i<ResultColumnSetupList.Count; i++)
            {
                // Each element is built fresh before its Name, ObjectType, LastModifyDate, Owner,
                // ReadAccess and ColumnSetupId members are written, so the field copies below rely
                // on the ColumnSetup constructor creating those members.
                ReturnValue[i] = new ColumnSetup();
                // Name is a text field: its user-key rules and character limits are copied before
                // its Value, followed by the metadata block every field carries.
                ReturnValue[i].Name.MustBeUserOrGroupKey = ResultColumnSetupList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = ResultColumnSetupList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = ResultColumnSetupList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = ResultColumnSetupList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = ResultColumnSetupList[i].Name.Value;
                ReturnValue[i].Name.Key = ResultColumnSetupList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = ResultColumnSetupList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = ResultColumnSetupList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = ResultColumnSetupList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = ResultColumnSetupList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = ResultColumnSetupList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = ResultColumnSetupList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = ResultColumnSetupList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = ResultColumnSetupList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = ResultColumnSetupList[i].Name.Tag;
                // ObjectType is numeric, so it carries MaximumValue and MinimumValue bounds
                // instead of character limits.
                ReturnValue[i].ObjectType.Value = ResultColumnSetupList[i].ObjectType.Value;
                ReturnValue[i].ObjectType.MaximumValue = ResultColumnSetupList[i].ObjectType.MaximumValue;
                ReturnValue[i].ObjectType.MinimumValue = ResultColumnSetupList[i].ObjectType.MinimumValue;
                ReturnValue[i].ObjectType.Key = ResultColumnSetupList[i].ObjectType.Key;
                ReturnValue[i].ObjectType.OptionListDefined = ResultColumnSetupList[i].ObjectType.OptionListDefined;
                ReturnValue[i].ObjectType.OptionListExclusive = ResultColumnSetupList[i].ObjectType.OptionListExclusive;
                ReturnValue[i].ObjectType.Mandatory = ResultColumnSetupList[i].ObjectType.Mandatory;
                ReturnValue[i].ObjectType.OptionListId = ResultColumnSetupList[i].ObjectType.OptionListId;
                ReturnValue[i].ObjectType.ResourceId = ResultColumnSetupList[i].ObjectType.ResourceId;
                ReturnValue[i].ObjectType.Modifiable = ResultColumnSetupList[i].ObjectType.Modifiable;
                ReturnValue[i].ObjectType.FieldLabel = ResultColumnSetupList[i].ObjectType.FieldLabel;
                ReturnValue[i].ObjectType.FieldName = ResultColumnSetupList[i].ObjectType.FieldName;
                ReturnValue[i].ObjectType.Tag = ResultColumnSetupList[i].ObjectType.Tag;
                // LastModifyDate carries a null flag, separate time and date parts and a combined
                // Value.
                ReturnValue[i].LastModifyDate.NullPossible = ResultColumnSetupList[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = ResultColumnSetupList[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = ResultColumnSetupList[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = ResultColumnSetupList[i].LastModifyDate.Value;
                // The three date patterns are read from static members of MxDateTime, not from the
                // list item, so every returned row carries the same patterns.
                ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                // From Key down to Tag the same metadata block as for Name is copied; FieldLabel
                // holds whatever the library item has, since labels were not populated.
                ReturnValue[i].LastModifyDate.Key = ResultColumnSetupList[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = ResultColumnSetupList[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = ResultColumnSetupList[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = ResultColumnSetupList[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = ResultColumnSetupList[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = ResultColumnSetupList[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = ResultColumnSetupList[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = ResultColumnSetupList[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = ResultColumnSetupList[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = ResultColumnSetupList[i].LastModifyDate.Tag;
                // Owner is a text field copied with the same member set as Name.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = ResultColumnSetupList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = ResultColumnSetupList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = ResultColumnSetupList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = ResultColumnSetupList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = ResultColumnSetupList[i].Owner.Value;
                ReturnValue[i].Owner.Key = ResultColumnSetupList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = ResultColumnSetupList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = ResultColumnSetupList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = ResultColumnSetupList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = ResultColumnSetupList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = ResultColumnSetupList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = ResultColumnSetupList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = ResultColumnSetupList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = ResultColumnSetupList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = ResultColumnSetupList[i].Owner.Tag;
                // ReadAccess is another text field with the same member set as Name and Owner.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = ResultColumnSetupList[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = ResultColumnSetupList[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = ResultColumnSetupList[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = ResultColumnSetupList[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = ResultColumnSetupList[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = ResultColumnSetupList[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = ResultColumnSetupList[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = ResultColumnSetupList[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = ResultColumnSetupList[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = ResultColumnSetupList[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = ResultColumnSetupList[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = ResultColumnSetupList[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = ResultColumnSetupList[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = ResultColumnSetupList[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = ResultColumnSetupList[i].ReadAccess.Tag;
                // ColumnSetupId is numeric like ObjectType, bounds included.
                ReturnValue[i].ColumnSetupId.Value = ResultColumnSetupList[i].ColumnSetupId.Value;
                ReturnValue[i].ColumnSetupId.MaximumValue = ResultColumnSetupList[i].ColumnSetupId.MaximumValue;
                ReturnValue[i].ColumnSetupId.MinimumValue = ResultColumnSetupList[i].ColumnSetupId.MinimumValue;
                ReturnValue[i].ColumnSetupId.Key = ResultColumnSetupList[i].ColumnSetupId.Key;
                ReturnValue[i].ColumnSetupId.OptionListDefined = ResultColumnSetupList[i].ColumnSetupId.OptionListDefined;
                ReturnValue[i].ColumnSetupId.OptionListExclusive = ResultColumnSetupList[i].ColumnSetupId.OptionListExclusive;
                ReturnValue[i].ColumnSetupId.Mandatory = ResultColumnSetupList[i].ColumnSetupId.Mandatory;
                ReturnValue[i].ColumnSetupId.OptionListId = ResultColumnSetupList[i].ColumnSetupId.OptionListId;
                ReturnValue[i].ColumnSetupId.ResourceId = ResultColumnSetupList[i].ColumnSetupId.ResourceId;
                ReturnValue[i].ColumnSetupId.Modifiable = ResultColumnSetupList[i].ColumnSetupId.Modifiable;
                ReturnValue[i].ColumnSetupId.FieldLabel = ResultColumnSetupList[i].ColumnSetupId.FieldLabel;
                ReturnValue[i].ColumnSetupId.FieldName = ResultColumnSetupList[i].ColumnSetupId.FieldName;
                ReturnValue[i].ColumnSetupId.Tag = ResultColumnSetupList[i].ColumnSetupId.Tag;
                // DisplayValue is assigned directly on the ColumnSetup, not on one of its fields.
                ReturnValue[i].DisplayValue = ResultColumnSetupList[i].DisplayValue;
                // QuotasViewColumnSetupKey is likewise a static on ColumnSetup and is the same for
                // every row.
                ReturnValue[i].QuotasViewColumnSetupKey = Valraria.Data.ColumnSetup.QuotasViewColumnSetupKey;
                // OwnerAddressBook and Key close each row; with two setups read, slots 0 and 1
                // each finish here before the loop exits.
                ReturnValue[i].OwnerAddressBook = ResultColumnSetupList[i].OwnerAddressBook;
                ReturnValue[i].Key = ResultColumnSetupList[i].Key;
            }
        }
        catch (MxException ex)
        {
            // Set false when the read or the copy raised an MxException; errMsg then carries both
            // texts from the exception.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return(ret);
    }
    
    [WebMethod()]
    public Boolean ColoringRuleAccessReadCurrencyPrefix(String sLoginString, String sCurrencyKey, ref String ReturnValue, out ErrorMessage errMsg)
    {
        // Holds the success flag, kept apart from the ref ReturnValue that carries the string
        // result.
        Boolean ReturnValueret = true;
        errMsg = null;
        
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            // The currency symbol is read through a ColoringRuleAccess object for the caller's
            // login.
            ColoringRuleAccess oColoringRuleAccess = oMaster.CreateColoringRuleAccess(sLoginString);
            oColoringRuleAccess.PopulateFieldLabels = false;
            
            // sCurrencyKey is passed through unchanged, the same call
            // CustomAccessReadCurrencyPrefix makes through a CustomAccess object.
            ReturnValue = oColoringRuleAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException ex)
        {
            ReturnValueret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        
        return(ReturnValueret);
    }

    [WebMethod()]
    public Boolean MECISyncScheduleAccessGetNextQuarterEndDate(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        // A separate name is needed because ReturnValue already names the ref string parameter
        // that carries the date.
        Boolean ReturnValueret = true;
        errMsg = null;
        
        try
        {
            AddressBookMaster oMaster = GetAddressBookMaster();
            // A MECISyncScheduleAccess object is opened for the login only to read the date;
            // nothing beyond the login string is needed.
            MECISyncScheduleAccess oMECISyncScheduleAccess = oMaster.CreateMECISyncScheduleAccess(sLoginString);
            oMECISyncScheduleAccess.PopulateFieldLabels = false;
            
            // On failure this is skipped, so ReturnValue keeps whatever the caller sent in and
            // errMsg must be checked before using it.
            ReturnValue = oMECISyncScheduleAccess.GetNextQuarterEndDate();
        }
        catch (MxException ex)
        {
            ReturnValueret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        
        return(ReturnValueret);
    }
}
