/*
 * Exposes four SOAP web methods on the partial service class, and three of them follow one
 * pattern: get an AddressBookMaster, create an access object from the caller's login string, set
 * PopulateFieldLabels to false, call one operation and hand its result back through ref
 * parameters. LogChangeUpdate skips the login and master steps and builds its LogChange object
 * directly from the arguments. Every method starts with a result of true and errMsg set to null.
 * When an MxException is thrown, it is turned into an ErrorMessage carrying its Detail and
 * Message, and the method returns false. Other exception types are not caught and reach the web
 * service runtime.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Returns through ReturnValue the string that GetQ2EndDate produces for fiscalYear. Because
    /// ReturnValue is ref, the caller's own value is still there if the call throws before the
    /// assignment.
    /// </summary>
    [WebMethod] public bool CurrencyAccessGetQ2EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool                bReturn = true;
        // errMsg is an out parameter, so it must be assigned on every path; null here together
        // with a true return is how the caller recognises success.
        errMsg = null;
        try {
            AddressBookMaster	AbMaster = GetAddressBookMaster();
            CurrencyAccess	Object = AbMaster.CreateCurrencyAccess( sLoginString );
            // The flag is set before the call so that the operation runs with PopulateFieldLabels
            // off; every access object in this class is configured the same way.
            Object.PopulateFieldLabels = false;
            ReturnValue = Object.GetQ2EndDate(fiscalYear);
        } catch( MxException mxEx ) { 
            // Only MxException is mapped into the return value; its ErrorDetail goes to Detail and
            // its ErrorMessage goes to Message.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturn;
    }
    /// <summary>
    /// Unlike the other methods, this one takes a user name instead of a login string and returns
    /// no data, only the bool and errMsg.
    /// </summary>
    [WebMethod] public bool LogChangeUpdate(string sUserName, string sFieldName, string sOld, string sNew, int udfTypeId, out ErrorMessage errMsg)
    {
        bool                bReturn = true;
        errMsg = null;
        try {
            LogChange Object = null;
            // All five arguments go to the constructor, including udfTypeId, which no other step
            // here uses.
            Object = new LogChange( sUserName, sFieldName, sOld, sNew, udfTypeId );
            // sNew is passed a second time to Update after already being given to the constructor.
            Object.Update( sNew );
        } catch( MxException mxEx ) { 
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturn;
    }
    /// <summary>
    /// Reads a column setup list and returns it as a freshly built ColumnSetup array, copying each
    /// element one property at a time rather than returning the list objects themselves.
    /// </summary>
    [WebMethod] public bool ColumnSetupAccessReadCSCaseColumnSetupList(string sLoginString, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg)
    {
        bool                bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster	AbMaster = GetAddressBookMaster();
            ColumnSetupAccess	Object = AbMaster.CreateColumnSetupAccess( sLoginString );
            Object.PopulateFieldLabels = false;
            ColumnSetupList		List = Object.ReadCSCaseColumnSetupList();
            // The array length is taken from List.Count, so an empty list gives a zero-length
            // array and a true return. ReturnValue is replaced before the loop, so the caller's
            // original array is discarded at this point.
            ReturnValue = new ColumnSetup[List.Count];
            for( int i = 0; i < List.Count; i++ )
            {
                // The copy below writes into Name, ObjectType, LastModifyDate, Owner, ReadAccess
                // and ColumnSetupId without creating them. The ColumnSetup constructor must
                // therefore leave all six non-null, or the loop throws a NullReferenceException,
                // which the MxException handler does not catch.
                ReturnValue[i] = new ColumnSetup();
                // Name, Owner and ReadAccess copy the same set of text-field properties: key
                // rules, character limits, option list settings, label and tag.
                ReturnValue[i].Name.MustBeUserOrGroupKey = List[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = List[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = List[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = List[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = List[i].Name.Value;
                ReturnValue[i].Name.Key = List[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = List[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = List[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = List[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = List[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = List[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = List[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = List[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = List[i].Name.FieldName;
                ReturnValue[i].Name.Tag = List[i].Name.Tag;
                // ObjectType and ColumnSetupId copy a numeric-style set of properties, with
                // MaximumValue and MinimumValue in place of character limits.
                ReturnValue[i].ObjectType.Value = List[i].ObjectType.Value;
                ReturnValue[i].ObjectType.MaximumValue = List[i].ObjectType.MaximumValue;
                ReturnValue[i].ObjectType.MinimumValue = List[i].ObjectType.MinimumValue;
                ReturnValue[i].ObjectType.Key = List[i].ObjectType.Key;
                ReturnValue[i].ObjectType.OptionListDefined = List[i].ObjectType.OptionListDefined;
                ReturnValue[i].ObjectType.OptionListExclusive = List[i].ObjectType.OptionListExclusive;
                ReturnValue[i].ObjectType.Mandatory = List[i].ObjectType.Mandatory;
                ReturnValue[i].ObjectType.OptionListId = List[i].ObjectType.OptionListId;
                ReturnValue[i].ObjectType.ResourceId = List[i].ObjectType.ResourceId;
                ReturnValue[i].ObjectType.Modifiable = List[i].ObjectType.Modifiable;
                ReturnValue[i].ObjectType.FieldLabel = List[i].ObjectType.FieldLabel;
                ReturnValue[i].ObjectType.FieldName = List[i].ObjectType.FieldName;
                ReturnValue[i].ObjectType.Tag = List[i].ObjectType.Tag;
                ReturnValue[i].LastModifyDate.NullPossible = List[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = List[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = List[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = List[i].LastModifyDate.Value;
                // The three pattern properties come from static members of
                // Valraria.Data.MxDateTime, not from List[i], so every element gets identical
                // pattern values.
                ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = List[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = List[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = List[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = List[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = List[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = List[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = List[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = List[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = List[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = List[i].LastModifyDate.Tag;
                ReturnValue[i].Owner.MustBeUserOrGroupKey = List[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = List[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = List[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = List[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = List[i].Owner.Value;
                ReturnValue[i].Owner.Key = List[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = List[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = List[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = List[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = List[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = List[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = List[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = List[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = List[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = List[i].Owner.Tag;
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = List[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = List[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = List[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = List[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = List[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = List[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = List[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = List[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = List[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = List[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = List[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = List[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = List[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = List[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = List[i].ReadAccess.Tag;
                ReturnValue[i].ColumnSetupId.Value = List[i].ColumnSetupId.Value;
                ReturnValue[i].ColumnSetupId.MaximumValue = List[i].ColumnSetupId.MaximumValue;
                ReturnValue[i].ColumnSetupId.MinimumValue = List[i].ColumnSetupId.MinimumValue;
                ReturnValue[i].ColumnSetupId.Key = List[i].ColumnSetupId.Key;
                ReturnValue[i].ColumnSetupId.OptionListDefined = List[i].ColumnSetupId.OptionListDefined;
                ReturnValue[i].ColumnSetupId.OptionListExclusive = List[i].ColumnSetupId.OptionListExclusive;
                ReturnValue[i].ColumnSetupId.Mandatory = List[i].ColumnSetupId.Mandatory;
                ReturnValue[i].ColumnSetupId.OptionListId = List[i].ColumnSetupId.OptionListId;
                ReturnValue[i].ColumnSetupId.ResourceId = List[i].ColumnSetupId.ResourceId;
                ReturnValue[i].ColumnSetupId.Modifiable = List[i].ColumnSetupId.Modifiable;
                ReturnValue[i].ColumnSetupId.FieldLabel = List[i].ColumnSetupId.FieldLabel;
                ReturnValue[i].ColumnSetupId.FieldName = List[i].ColumnSetupId.FieldName;
                ReturnValue[i].ColumnSetupId.Tag = List[i].ColumnSetupId.Tag;
                ReturnValue[i].DisplayValue = List[i].DisplayValue;
                // QuotasViewColumnSetupKey is likewise taken from a static member of
                // Valraria.Data.ColumnSetup and is the same for every element. Only DisplayValue,
                // OwnerAddressBook and Key are taken from the list item at this level.
                ReturnValue[i].QuotasViewColumnSetupKey = Valraria.Data.ColumnSetup.QuotasViewColumnSetupKey;
                ReturnValue[i].OwnerAddressBook = List[i].OwnerAddressBook;
                ReturnValue[i].Key = List[i].Key;
            }
        } catch( MxException mxEx ) { 
            // If the exception is thrown partway through the loop, ReturnValue still holds the
            // array assigned earlier, with only the elements copied so far filled in.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturn;
    }
    /// <summary>
    /// Fetches the text stored under sKey, together with its type and date, through the three ref
    /// strings.
    /// </summary>
    [WebMethod] public bool DocumentAccessGetText(string sLoginString, string sKey, ref string sText, ref string sTextType, ref string sDate, out ErrorMessage errMsg)
    {
        bool                bReturn = true;
        errMsg = null;
        try {
            AddressBookMaster	AbMaster = GetAddressBookMaster();
            DocumentAccess		Object = AbMaster.CreateDocumentAccess( sLoginString );
            Object.PopulateFieldLabels = false;
            // GetText writes straight into the caller's ref variables. The values the caller
            // passed in are also the starting values GetText receives.
            Object.GetText( sKey, ref sText, ref sTextType, ref sDate );
        } catch( MxException mxEx ) { 
            // On failure the three ref strings hold whatever GetText wrote before throwing, or
            // else the caller's original values, so callers should check the return value before
            // using them.
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return bReturn;
    }
}
