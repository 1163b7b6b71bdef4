/*
 * Exposes two web service operations that share one pattern: get the address book master, create
 * an access object from the caller's login string, switch off field label population, run one data
 * operation, then report the outcome. Success is signalled by a true return value with the out
 * error message left null. A caught MxException instead turns into a false return with its message
 * and detail copied into the error message. The first operation saves a fiscal year start month
 * and hands it back through its ref parameter. The second reads the address book entry column
 * setups and copies each one, member by member, into a new array.
 */
using Valraria.Data;
using System.Web.Services;
using System.Web;

public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Saves the caller's fiscal year start month through a task access object bound to the login
    /// string, then writes the local variable back into the ref parameter.
    /// </summary>
    [WebMethod]
    public bool TaskAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        // Starts as true and is set to false only in the catch block, so any path that reaches the
        // return without an MxException reports success.
        bool ReturnValue = true;
        // An out parameter must be assigned on every path, so it is set to null up front; only the
        // catch block replaces it.
        errMsg = null;
        
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            Valraria.Data.TaskAccess TaskAccess = abMaster.CreateTaskAccess(sLoginString);

            // Set before the save call below; the column setup method sets the same flag on its
            // access object before reading.
            TaskAccess.PopulateFieldLabels = false;

            // The ref value is held in a local, passed to the save, and assigned back, so the
            // caller receives whatever the local refers to once the save returns.
            Valraria.Data.FiscalYearStartMonth msgFiscalYearStartMonth = startMonth;
            TaskAccess.SaveFiscalYearStartMonth(msgFiscalYearStartMonth);
            startMonth = msgFiscalYearStartMonth;
            
        }
        catch (MxException mxe)
        {
            // Only MxException is caught here; any other exception type leaves the method without
            // setting the return value or the error message.
            ReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;

        }
        return ReturnValue;
    }
    /// <summary>
    /// Here the array result is the ref parameter named ReturnValue, while the success flag is the
    /// local bReturnValue, the reverse of the naming in the method above.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessReadAbEntryColumnSetupList(string sLoginString, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        // The error message is null on success, so callers should check the bool before reading
        // it.
        errMsg = null;
        
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            Valraria.Data.ColumnSetupAccess ColumnSetupAccess = abMaster.CreateColumnSetupAccess(sLoginString);

            ColumnSetupAccess.PopulateFieldLabels = false;

            // Field labels are turned off just before this read, so the labels copied further down
            // are whatever the read produced with that setting.
            Valraria.Data.ColumnSetupList msgColumnSetupList = ColumnSetupAccess.ReadAbEntryColumnSetupList();

            // The array is sized to the list count and replaces the caller's array at once. An
            // empty list yields a zero-length array and the loop never runs. If an MxException is
            // thrown inside the loop, the caller still gets this array with only the earlier slots
            // filled; for example, with a count of 3 and a failure on index 1, slot 2 stays null.
            ReturnValue = new ColumnSetup[msgColumnSetupList.Count] ;
            for (int i = 0; i < msgColumnSetupList.Count; i++)
            {
                // The writes below go into Name, ObjectType, LastModifyDate, Owner, ReadAccess and
                // ColumnSetupId without creating them. They rely on the ColumnSetup constructor
                // having made those members, or the write throws a NullReferenceException, which
                // this catch does not handle.
                ReturnValue[i] = new ColumnSetup() ;
                // The copy is done one member at a time. A property later added to the source
                // types reaches the client only if a matching line is added here.
                ReturnValue[i].Name.MustBeUserOrGroupKey = msgColumnSetupList[i].Name.MustBeUserOrGroupKey ;
                ReturnValue[i].Name.MustBeUserKey = msgColumnSetupList[i].Name.MustBeUserKey ;
                ReturnValue[i].Name.MaximumCharacters = msgColumnSetupList[i].Name.MaximumCharacters ;
                ReturnValue[i].Name.MinimumCharacters = msgColumnSetupList[i].Name.MinimumCharacters ;
                ReturnValue[i].Name.Value = msgColumnSetupList[i].Name.Value ;
                ReturnValue[i].Name.Key = msgColumnSetupList[i].Name.Key ;
                ReturnValue[i].Name.OptionListDefined = msgColumnSetupList[i].Name.OptionListDefined ;
                ReturnValue[i].Name.OptionListExclusive = msgColumnSetupList[i].Name.OptionListExclusive ;
                ReturnValue[i].Name.Mandatory = msgColumnSetupList[i].Name.Mandatory ;
                ReturnValue[i].Name.OptionListId = msgColumnSetupList[i].Name.OptionListId ;
                ReturnValue[i].Name.ResourceId = msgColumnSetupList[i].Name.ResourceId ;
                ReturnValue[i].Name.Modifiable = msgColumnSetupList[i].Name.Modifiable ;
                ReturnValue[i].Name.FieldLabel = msgColumnSetupList[i].Name.FieldLabel ;
                ReturnValue[i].Name.FieldName = msgColumnSetupList[i].Name.FieldName ;
                ReturnValue[i].Name.Tag = msgColumnSetupList[i].Name.Tag ;
                // ObjectType carries a numeric range, MinimumValue and MaximumValue, in place of
                // the character limits and user key flags copied for the text members.
                ReturnValue[i].ObjectType.Value = msgColumnSetupList[i].ObjectType.Value ;
                ReturnValue[i].ObjectType.MaximumValue = msgColumnSetupList[i].ObjectType.MaximumValue ;
                ReturnValue[i].ObjectType.MinimumValue = msgColumnSetupList[i].ObjectType.MinimumValue ;
                ReturnValue[i].ObjectType.Key = msgColumnSetupList[i].ObjectType.Key ;
                ReturnValue[i].ObjectType.OptionListDefined = msgColumnSetupList[i].ObjectType.OptionListDefined ;
                ReturnValue[i].ObjectType.OptionListExclusive = msgColumnSetupList[i].ObjectType.OptionListExclusive ;
                ReturnValue[i].ObjectType.Mandatory = msgColumnSetupList[i].ObjectType.Mandatory ;
                ReturnValue[i].ObjectType.OptionListId = msgColumnSetupList[i].ObjectType.OptionListId ;
                ReturnValue[i].ObjectType.ResourceId = msgColumnSetupList[i].ObjectType.ResourceId ;
                ReturnValue[i].ObjectType.Modifiable = msgColumnSetupList[i].ObjectType.Modifiable ;
                ReturnValue[i].ObjectType.FieldLabel = msgColumnSetupList[i].ObjectType.FieldLabel ;
                ReturnValue[i].ObjectType.FieldName = msgColumnSetupList[i].ObjectType.FieldName ;
                ReturnValue[i].ObjectType.Tag = msgColumnSetupList[i].ObjectType.Tag ;
                // The date member copies its null flag, separate date and time parts, and the
                // combined value from the source item.
                ReturnValue[i].LastModifyDate.NullPossible = msgColumnSetupList[i].LastModifyDate.NullPossible ;
                ReturnValue[i].LastModifyDate.TimeValue = msgColumnSetupList[i].LastModifyDate.TimeValue ;
                ReturnValue[i].LastModifyDate.DateValue = msgColumnSetupList[i].LastModifyDate.DateValue ;
                ReturnValue[i].LastModifyDate.Value = msgColumnSetupList[i].LastModifyDate.Value ;
                // These three patterns are read from static members of Valraria.Data.MxDateTime
                // and not from the source item, so every element gets the same pattern values.
                ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = msgColumnSetupList[i].LastModifyDate.Key ;
                ReturnValue[i].LastModifyDate.OptionListDefined = msgColumnSetupList[i].LastModifyDate.OptionListDefined ;
                ReturnValue[i].LastModifyDate.OptionListExclusive = msgColumnSetupList[i].LastModifyDate.OptionListExclusive ;
                ReturnValue[i].LastModifyDate.Mandatory = msgColumnSetupList[i].LastModifyDate.Mandatory ;
                ReturnValue[i].LastModifyDate.OptionListId = msgColumnSetupList[i].LastModifyDate.OptionListId ;
                ReturnValue[i].LastModifyDate.ResourceId = msgColumnSetupList[i].LastModifyDate.ResourceId ;
                ReturnValue[i].LastModifyDate.Modifiable = msgColumnSetupList[i].LastModifyDate.Modifiable ;
                ReturnValue[i].LastModifyDate.FieldLabel = msgColumnSetupList[i].LastModifyDate.FieldLabel ;
                ReturnValue[i].LastModifyDate.FieldName = msgColumnSetupList[i].LastModifyDate.FieldName ;
                ReturnValue[i].LastModifyDate.Tag = msgColumnSetupList[i].LastModifyDate.Tag ;
                // Owner and ReadAccess have the same shape as Name, so each gets the same sequence
                // of validation, option list, label and tag properties.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = msgColumnSetupList[i].Owner.MustBeUserOrGroupKey ;
                ReturnValue[i].Owner.MustBeUserKey = msgColumnSetupList[i].Owner.MustBeUserKey ;
                ReturnValue[i].Owner.MaximumCharacters = msgColumnSetupList[i].Owner.MaximumCharacters ;
                ReturnValue[i].Owner.MinimumCharacters = msgColumnSetupList[i].Owner.MinimumCharacters ;
                ReturnValue[i].Owner.Value = msgColumnSetupList[i].Owner.Value ;
                ReturnValue[i].Owner.Key = msgColumnSetupList[i].Owner.Key ;
                ReturnValue[i].Owner.OptionListDefined = msgColumnSetupList[i].Owner.OptionListDefined ;
                ReturnValue[i].Owner.OptionListExclusive = msgColumnSetupList[i].Owner.OptionListExclusive ;
                ReturnValue[i].Owner.Mandatory = msgColumnSetupList[i].Owner.Mandatory ;
                ReturnValue[i].Owner.OptionListId = msgColumnSetupList[i].Owner.OptionListId ;
                ReturnValue[i].Owner.ResourceId = msgColumnSetupList[i].Owner.ResourceId ;
                ReturnValue[i].Owner.Modifiable = msgColumnSetupList[i].Owner.Modifiable ;
                ReturnValue[i].Owner.FieldLabel = msgColumnSetupList[i].Owner.FieldLabel ;
                ReturnValue[i].Owner.FieldName = msgColumnSetupList[i].Owner.FieldName ;
                ReturnValue[i].Owner.Tag = msgColumnSetupList[i].Owner.Tag ;
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = msgColumnSetupList[i].ReadAccess.MustBeUserOrGroupKey ;
                ReturnValue[i].ReadAccess.MustBeUserKey = msgColumnSetupList[i].ReadAccess.MustBeUserKey ;
                ReturnValue[i].ReadAccess.MaximumCharacters = msgColumnSetupList[i].ReadAccess.MaximumCharacters ;
                ReturnValue[i].ReadAccess.MinimumCharacters = msgColumnSetupList[i].ReadAccess.MinimumCharacters ;
                ReturnValue[i].ReadAccess.Value = msgColumnSetupList[i].ReadAccess.Value ;
                ReturnValue[i].ReadAccess.Key = msgColumnSetupList[i].ReadAccess.Key ;
                ReturnValue[i].ReadAccess.OptionListDefined = msgColumnSetupList[i].ReadAccess.OptionListDefined ;
                ReturnValue[i].ReadAccess.OptionListExclusive = msgColumnSetupList[i].ReadAccess.OptionListExclusive ;
                ReturnValue[i].ReadAccess.Mandatory = msgColumnSetupList[i].ReadAccess.Mandatory ;
                ReturnValue[i].ReadAccess.OptionListId = msgColumnSetupList[i].ReadAccess.OptionListId ;
                ReturnValue[i].ReadAccess.ResourceId = msgColumnSetupList[i].ReadAccess.ResourceId ;
                ReturnValue[i].ReadAccess.Modifiable = msgColumnSetupList[i].ReadAccess.Modifiable ;
                ReturnValue[i].ReadAccess.FieldLabel = msgColumnSetupList[i].ReadAccess.FieldLabel ;
                ReturnValue[i].ReadAccess.FieldName = msgColumnSetupList[i].ReadAccess.FieldName ;
                ReturnValue[i].ReadAccess.Tag = msgColumnSetupList[i].ReadAccess.Tag ;
                // ColumnSetupId is copied like ObjectType, with a numeric value and its minimum
                // and maximum.
                ReturnValue[i].ColumnSetupId.Value = msgColumnSetupList[i].ColumnSetupId.Value ;
                ReturnValue[i].ColumnSetupId.MaximumValue = msgColumnSetupList[i].ColumnSetupId.MaximumValue ;
                ReturnValue[i].ColumnSetupId.MinimumValue = msgColumnSetupList[i].ColumnSetupId.MinimumValue ;
                ReturnValue[i].ColumnSetupId.Key = msgColumnSetupList[i].ColumnSetupId.Key ;
                ReturnValue[i].ColumnSetupId.OptionListDefined = msgColumnSetupList[i].ColumnSetupId.OptionListDefined ;
                ReturnValue[i].ColumnSetupId.OptionListExclusive = msgColumnSetupList[i].ColumnSetupId.OptionListExclusive ;
                ReturnValue[i].ColumnSetupId.Mandatory = msgColumnSetupList[i].ColumnSetupId.Mandatory ;
                ReturnValue[i].ColumnSetupId.OptionListId = msgColumnSetupList[i].ColumnSetupId.OptionListId ;
                ReturnValue[i].ColumnSetupId.ResourceId = msgColumnSetupList[i].ColumnSetupId.ResourceId ;
                ReturnValue[i].ColumnSetupId.Modifiable = msgColumnSetupList[i].ColumnSetupId.Modifiable ;
                ReturnValue[i].ColumnSetupId.FieldLabel = msgColumnSetupList[i].ColumnSetupId.FieldLabel ;
                ReturnValue[i].ColumnSetupId.FieldName = msgColumnSetupList[i].ColumnSetupId.FieldName ;
                ReturnValue[i].ColumnSetupId.Tag = msgColumnSetupList[i].ColumnSetupId.Tag ;
                ReturnValue[i].DisplayValue = msgColumnSetupList[i].DisplayValue ;
                // Taken from a static member of Valraria.Data.ColumnSetup, so this key is
                // identical in every array element regardless of the source item.
                ReturnValue[i].QuotasViewColumnSetupKey = Valraria.Data.ColumnSetup.QuotasViewColumnSetupKey ;
                ReturnValue[i].OwnerAddressBook = msgColumnSetupList[i].OwnerAddressBook ;
                // The item's own key is copied last, alongside its display value and owner address
                // book, after all the nested members.
                ReturnValue[i].Key = msgColumnSetupList[i].Key ;
            }
        }
        catch (MxException mxe)
        {
            // The ref array keeps whatever state it had reached when the exception was thrown. It
            // is the caller's original array if the read failed before the new array was created.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        // Returns true when the read and every element copy finished without an MxException.
        return bReturnValue;
    }
}
