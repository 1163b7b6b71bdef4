/*
 * Exposes five web methods that each forward one call to a data-access object and report failures
 * through an out ErrorMessage instead of throwing. Every method follows the same sequence: it gets
 * the AddressBookMaster, creates the matching access object from the caller's login string, and
 * turns off field-label population. It then makes the single call and converts any MxException
 * into a false return value plus an ErrorMessage holding the exception's detail and message.
 * UdfAccessUdfSetupTableItemUpdate is the only method with mapping logic. It builds a fresh item
 * from the caller's modifiable fields, runs the update, and copies every field's values and
 * metadata back into the caller's ref item.
 */
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Wrap the UdfAccess.UdfSetupTableItemUpdate Method 
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupTableItemUpdate(string sLoginString, string udfSetupKey, ref UdfSetupTableItem item, out ErrorMessage errMsg)
    {	
        // bSuccess stays true unless the catch block runs. errMsg is assigned null up front
        // because an out parameter must be set before the method returns, so a successful call
        // always gives the caller a null errMsg.
        bool bSuccess = true;
        errMsg = null;
	
	
        // Only MxException is caught here; any other exception type leaves the web method
        // unhandled and reaches the caller as a failure without an ErrorMessage.
        try
        {
            AddressBookMaster mbm = GetAddressBookMaster();
            // The access object is created inside the try, so an MxException raised while creating
            // it for sLoginString is reported through errMsg like a failure of the update itself.
            Valraria.Data.UdfAccess objAccess = mbm.CreateUdfAccess(sLoginString);
            //Label is estimated time consuming so disabled it
            objAccess.PopulateFieldLabels = false;
	
            // The update works on a new blank item, not on the incoming one. Every Modifiable test
            // below reads this fresh item's flags, so whatever Modifiable values the caller sent
            // are ignored.
            Valraria.Data.UdfSetupTableItem objItem = new Valraria.Data.UdfSetupTableItem();
		

            // The key is copied only when it has at least one character. For example, a Key of
            // null or "" skips ResetKey, and objItem keeps whatever key a new item starts with.
            if((item.Key!=null) && (item.Key.Length>0))
            {
                objItem.ResetKey(item.Key);
            }
		
            // Each guarded block below follows one rule. A null incoming Value leaves objItem's
            // own value in place, while Tag is copied even when it is null, so a caller clears a
            // Tag just by leaving it empty.
            if(objItem.Name.Modifiable)
            {
                if(item.Name.Value!=null)
                {
                    objItem.Name.Value = item.Name.Value;
                }
                objItem.Name.Tag = item.Name.Tag;
			
            }
		
            if(objItem.AlternateSortValue.Modifiable)
            {
                if(item.AlternateSortValue.Value!=null)
                {
                    objItem.AlternateSortValue.Value = item.AlternateSortValue.Value;
                }
                objItem.AlternateSortValue.Tag = item.AlternateSortValue.Tag;
			
            }
		
            // The three date parts are each applied only when non-null, in the order TimeValue,
            // DateValue, then Value, so when all three are supplied the Value assignment is the
            // last write to this field.
            if(objItem.CreationDate.Modifiable)
            {
                if(item.CreationDate.TimeValue!=null)
                {
                    objItem.CreationDate.TimeValue = item.CreationDate.TimeValue;
                }
                if(item.CreationDate.DateValue!=null)
                {
                    objItem.CreationDate.DateValue = item.CreationDate.DateValue;
                }
                if(item.CreationDate.Value!=null)
                {
                    objItem.CreationDate.Value = item.CreationDate.Value;
                }
                objItem.CreationDate.Tag = item.CreationDate.Tag;
			
            }

            if(objItem.Creator.Modifiable)
            {
                if(item.Creator.Value!=null)
                {
                    objItem.Creator.Value = item.Creator.Value;
                }
                objItem.Creator.Tag = item.Creator.Tag;
			
            }

            if(objItem.RequestedBy.Modifiable)
            {
                if(item.RequestedBy.Value!=null)
                {
                    objItem.RequestedBy.Value = item.RequestedBy.Value;
                }
                objItem.RequestedBy.Tag = item.RequestedBy.Tag;
			
            }
		
            // IsSystemField, IsInactive and Default copy their Value with no null check, unlike
            // the fields above. Whatever the caller sends is written whenever the field is
            // modifiable.
            if(objItem.IsSystemField.Modifiable)
            {
                objItem.IsSystemField.Value = item.IsSystemField.Value;
                objItem.IsSystemField.Tag = item.IsSystemField.Tag;
			
            }
		
            if(objItem.IsInactive.Modifiable)
            {
                objItem.IsInactive.Value = item.IsInactive.Value;
                objItem.IsInactive.Tag = item.IsInactive.Tag;
			
            }
		
            if(objItem.Owner.Modifiable)
            {
                if(item.Owner.Value!=null)
                {
                    objItem.Owner.Value = item.Owner.Value;
                }
                objItem.Owner.Tag = item.Owner.Tag;
			
            }
		
            if(objItem.ReadAccess.Modifiable)
            {
                if(item.ReadAccess.Value!=null)
                {
                    objItem.ReadAccess.Value = item.ReadAccess.Value;
                }
                objItem.ReadAccess.Tag = item.ReadAccess.Tag;
			
            }
		
            if(objItem.Default.Modifiable)
            {
                objItem.Default.Value = item.Default.Value;
                objItem.Default.Tag = item.Default.Tag;
			
            }
		
            // OwnerAddressBook has no Modifiable test; it is copied whenever the caller supplies a
            // non-null value.
            if(item.OwnerAddressBook!=null)
            {
                objItem.OwnerAddressBook = item.OwnerAddressBook;
            }


            // objItem is passed by ref, so the call may hand back a different object. The
            // copy-back below reads whatever objItem refers to after the call, not necessarily the
            // object built above.
            objAccess.UdfSetupTableItemUpdate(udfSetupKey, ref objItem);
		
            // From here on, every field of the caller's item is overwritten from objItem,
            // including limits, option-list settings, labels and keys, so the response shows the
            // item as the update left it. If the update throws, none of this runs and item goes
            // back holding what the caller sent.
            item.Name.Modifiable = objItem.Name.Modifiable;
            item.Name.MustBeUserOrGroupKey = objItem.Name.MustBeUserOrGroupKey;
            item.Name.MustBeUserKey = objItem.Name.MustBeUserKey;
            item.Name.MaximumCharacters = objItem.Name.MaximumCharacters;
            item.Name.MinimumCharacters = objItem.Name.MinimumCharacters;
            item.Name.Value = objItem.Name.Value;
            item.Name.Key = objItem.Name.Key;
            item.Name.OptionListDefined = objItem.Name.OptionListDefined;
            item.Name.OptionListExclusive = objItem.Name.OptionListExclusive;
            item.Name.Mandatory = objItem.Name.Mandatory;
            item.Name.OptionListId = objItem.Name.OptionListId;
            item.Name.ResourceId = objItem.Name.ResourceId;
            item.Name.FieldLabel = objItem.Name.FieldLabel;
            item.Name.FieldName = objItem.Name.FieldName;
            item.Name.Tag = objItem.Name.Tag;

            item.AlternateSortValue.Modifiable = objItem.AlternateSortValue.Modifiable;
            item.AlternateSortValue.MustBeUserOrGroupKey = objItem.AlternateSortValue.MustBeUserOrGroupKey;
            item.AlternateSortValue.MustBeUserKey = objItem.AlternateSortValue.MustBeUserKey;
            item.AlternateSortValue.MaximumCharacters = objItem.AlternateSortValue.MaximumCharacters;
            item.AlternateSortValue.MinimumCharacters = objItem.AlternateSortValue.MinimumCharacters;
            item.AlternateSortValue.Value = objItem.AlternateSortValue.Value;
            item.AlternateSortValue.Key = objItem.AlternateSortValue.Key;
            item.AlternateSortValue.OptionListDefined = objItem.AlternateSortValue.OptionListDefined;
            item.AlternateSortValue.OptionListExclusive = objItem.AlternateSortValue.OptionListExclusive;
            item.AlternateSortValue.Mandatory = objItem.AlternateSortValue.Mandatory;
            item.AlternateSortValue.OptionListId = objItem.AlternateSortValue.OptionListId;
            item.AlternateSortValue.ResourceId = objItem.AlternateSortValue.ResourceId;
            item.AlternateSortValue.FieldLabel = objItem.AlternateSortValue.FieldLabel;
            item.AlternateSortValue.FieldName = objItem.AlternateSortValue.FieldName;
            item.AlternateSortValue.Tag = objItem.AlternateSortValue.Tag;

            // CreationDate carries NullPossible and the three date parts instead of the
            // character-limit and user-key flags that the text-style fields return.
            item.CreationDate.Modifiable = objItem.CreationDate.Modifiable;
            item.CreationDate.NullPossible = objItem.CreationDate.NullPossible;
            item.CreationDate.TimeValue = objItem.CreationDate.TimeValue;
            item.CreationDate.DateValue = objItem.CreationDate.DateValue;
            item.CreationDate.Value = objItem.CreationDate.Value;
            // These three patterns are read from static members of MxDateTime, not from objItem,
            // so they are the same for every item returned.
            item.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            item.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            item.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            item.CreationDate.Key = objItem.CreationDate.Key;
            item.CreationDate.OptionListDefined = objItem.CreationDate.OptionListDefined;
            item.CreationDate.OptionListExclusive = objItem.CreationDate.OptionListExclusive;
            item.CreationDate.Mandatory = objItem.CreationDate.Mandatory;
            item.CreationDate.OptionListId = objItem.CreationDate.OptionListId;
            item.CreationDate.ResourceId = objItem.CreationDate.ResourceId;
            item.CreationDate.FieldLabel = objItem.CreationDate.FieldLabel;
            item.CreationDate.FieldName = objItem.CreationDate.FieldName;
            item.CreationDate.Tag = objItem.CreationDate.Tag;

            item.Creator.Modifiable = objItem.Creator.Modifiable;
            item.Creator.MustBeUserOrGroupKey = objItem.Creator.MustBeUserOrGroupKey;
            item.Creator.MustBeUserKey = objItem.Creator.MustBeUserKey;
            item.Creator.MaximumCharacters = objItem.Creator.MaximumCharacters;
            item.Creator.MinimumCharacters = objItem.Creator.MinimumCharacters;
            item.Creator.Value = objItem.Creator.Value;
            item.Creator.Key = objItem.Creator.Key;
            item.Creator.OptionListDefined = objItem.Creator.OptionListDefined;
            item.Creator.OptionListExclusive = objItem.Creator.OptionListExclusive;
            item.Creator.Mandatory = objItem.Creator.Mandatory;
            item.Creator.OptionListId = objItem.Creator.OptionListId;
            item.Creator.ResourceId = objItem.Creator.ResourceId;
            item.Creator.FieldLabel = objItem.Creator.FieldLabel;
            item.Creator.FieldName = objItem.Creator.FieldName;
            item.Creator.Tag = objItem.Creator.Tag;

            item.RequestedBy.Modifiable = objItem.RequestedBy.Modifiable;
            item.RequestedBy.MustBeUserOrGroupKey = objItem.RequestedBy.MustBeUserOrGroupKey;
            item.RequestedBy.MustBeUserKey = objItem.RequestedBy.MustBeUserKey;
            item.RequestedBy.MaximumCharacters = objItem.RequestedBy.MaximumCharacters;
            item.RequestedBy.MinimumCharacters = objItem.RequestedBy.MinimumCharacters;
            item.RequestedBy.Value = objItem.RequestedBy.Value;
            item.RequestedBy.Key = objItem.RequestedBy.Key;
            item.RequestedBy.OptionListDefined = objItem.RequestedBy.OptionListDefined;
            item.RequestedBy.OptionListExclusive = objItem.RequestedBy.OptionListExclusive;
            item.RequestedBy.Mandatory = objItem.RequestedBy.Mandatory;
            item.RequestedBy.OptionListId = objItem.RequestedBy.OptionListId;
            item.RequestedBy.ResourceId = objItem.RequestedBy.ResourceId;
            item.RequestedBy.FieldLabel = objItem.RequestedBy.FieldLabel;
            item.RequestedBy.FieldName = objItem.RequestedBy.FieldName;
            item.RequestedBy.Tag = objItem.RequestedBy.Tag;

            // IsSystemField and IsInactive return only Value plus the shared key, option-list,
            // label and tag settings; they have no character limits or user-key flags to copy.
            item.IsSystemField.Modifiable = objItem.IsSystemField.Modifiable;
            item.IsSystemField.Value = objItem.IsSystemField.Value;
            item.IsSystemField.Key = objItem.IsSystemField.Key;
            item.IsSystemField.OptionListDefined = objItem.IsSystemField.OptionListDefined;
            item.IsSystemField.OptionListExclusive = objItem.IsSystemField.OptionListExclusive;
            item.IsSystemField.Mandatory = objItem.IsSystemField.Mandatory;
            item.IsSystemField.OptionListId = objItem.IsSystemField.OptionListId;
            item.IsSystemField.ResourceId = objItem.IsSystemField.ResourceId;
            item.IsSystemField.FieldLabel = objItem.IsSystemField.FieldLabel;
            item.IsSystemField.FieldName = objItem.IsSystemField.FieldName;
            item.IsSystemField.Tag = objItem.IsSystemField.Tag;

            item.IsInactive.Modifiable = objItem.IsInactive.Modifiable;
            item.IsInactive.Value = objItem.IsInactive.Value;
            item.IsInactive.Key = objItem.IsInactive.Key;
            item.IsInactive.OptionListDefined = objItem.IsInactive.OptionListDefined;
            item.IsInactive.OptionListExclusive = objItem.IsInactive.OptionListExclusive;
            item.IsInactive.Mandatory = objItem.IsInactive.Mandatory;
            item.IsInactive.OptionListId = objItem.IsInactive.OptionListId;
            item.IsInactive.ResourceId = objItem.IsInactive.ResourceId;
            item.IsInactive.FieldLabel = objItem.IsInactive.FieldLabel;
            item.IsInactive.FieldName = objItem.IsInactive.FieldName;
            item.IsInactive.Tag = objItem.IsInactive.Tag;

            item.Owner.Modifiable = objItem.Owner.Modifiable;
            item.Owner.MustBeUserOrGroupKey = objItem.Owner.MustBeUserOrGroupKey;
            item.Owner.MustBeUserKey = objItem.Owner.MustBeUserKey;
            item.Owner.MaximumCharacters = objItem.Owner.MaximumCharacters;
            item.Owner.MinimumCharacters = objItem.Owner.MinimumCharacters;
            item.Owner.Value = objItem.Owner.Value;
            item.Owner.Key = objItem.Owner.Key;
            item.Owner.OptionListDefined = objItem.Owner.OptionListDefined;
            item.Owner.OptionListExclusive = objItem.Owner.OptionListExclusive;
            item.Owner.Mandatory = objItem.Owner.Mandatory;
            item.Owner.OptionListId = objItem.Owner.OptionListId;
            item.Owner.ResourceId = objItem.Owner.ResourceId;
            item.Owner.FieldLabel = objItem.Owner.FieldLabel;
            item.Owner.FieldName = objItem.Owner.FieldName;
            item.Owner.Tag = objItem.Owner.Tag;

            item.ReadAccess.Modifiable = objItem.ReadAccess.Modifiable;
            item.ReadAccess.MustBeUserOrGroupKey = objItem.ReadAccess.MustBeUserOrGroupKey;
            item.ReadAccess.MustBeUserKey = objItem.ReadAccess.MustBeUserKey;
            item.ReadAccess.MaximumCharacters = objItem.ReadAccess.MaximumCharacters;
            item.ReadAccess.MinimumCharacters = objItem.ReadAccess.MinimumCharacters;
            item.ReadAccess.Value = objItem.ReadAccess.Value;
            item.ReadAccess.Key = objItem.ReadAccess.Key;
            item.ReadAccess.OptionListDefined = objItem.ReadAccess.OptionListDefined;
            item.ReadAccess.OptionListExclusive = objItem.ReadAccess.OptionListExclusive;
            item.ReadAccess.Mandatory = objItem.ReadAccess.Mandatory;
            item.ReadAccess.OptionListId = objItem.ReadAccess.OptionListId;
            item.ReadAccess.ResourceId = objItem.ReadAccess.ResourceId;
            item.ReadAccess.FieldLabel = objItem.ReadAccess.FieldLabel;
            item.ReadAccess.FieldName = objItem.ReadAccess.FieldName;
            item.ReadAccess.Tag = objItem.ReadAccess.Tag;

            // Default also returns MaximumValue and MinimumValue, which the other fields do not
            // carry.
            item.Default.Modifiable = objItem.Default.Modifiable;
            item.Default.Value = objItem.Default.Value;
            item.Default.MaximumValue = objItem.Default.MaximumValue;
            item.Default.MinimumValue = objItem.Default.MinimumValue;
            item.Default.Key = objItem.Default.Key;
            item.Default.OptionListDefined = objItem.Default.OptionListDefined;
            item.Default.OptionListExclusive = objItem.Default.OptionListExclusive;
            item.Default.Mandatory = objItem.Default.Mandatory;
            item.Default.OptionListId = objItem.Default.OptionListId;
            item.Default.ResourceId = objItem.Default.ResourceId;
            item.Default.FieldLabel = objItem.Default.FieldLabel;
            item.Default.FieldName = objItem.Default.FieldName;
            item.Default.Tag = objItem.Default.Tag;

            // Unlike on the way in, OwnerAddressBook is copied back even when it is null, so the
            // caller sees exactly what objItem holds.
            item.OwnerAddressBook = objItem.OwnerAddressBook;

            // The item key is copied last, giving the caller the key objItem holds after the
            // update, even if the incoming key was empty and skipped above.
            item.Key = objItem.Key;

        }
        catch(Valraria.Data.MxException exMsg)
        {
            // Any MxException thrown anywhere in the try, whether during creation, mapping, update
            // or copy-back, is converted into a false result. errMsg.Detail and errMsg.Message are
            // taken from ErrorDetail and ErrorMessage.
            bSuccess =false; 
            errMsg = new ErrorMessage();
            errMsg.Detail = exMsg.ErrorDetail;
            errMsg.Message = exMsg.ErrorMessage;
        
        }
        return bSuccess;

    }

    /// <summary>
    /// Wrap the AppointmentAccess.TranslateKeyForUser Method 
    /// </summary>
    [WebMethod]
    public bool AppointmentAccessTranslateKeyForUser(string sLoginString, string sKey, string sUserId, ref string ReturnValue, out ErrorMessage errMsg)
    {	
        // Same wrapper pattern as above: true with a null errMsg on success, false with a filled
        // errMsg when an MxException is thrown.
        bool bSuccess = true;
        errMsg = null;
	
	
        try
        {
            AddressBookMaster mbm = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess objAccess = mbm.CreateAppointmentAccess(sLoginString);
            //Label is estimated time consuming so disabled it
            objAccess.PopulateFieldLabels = false;
	
	
            // ReturnValue is a ref parameter and is assigned only when TranslateKeyForUser returns
            // normally. On an MxException the caller gets back the string it sent in.
            ReturnValue = objAccess.TranslateKeyForUser(sKey, sUserId);
		

        }
        catch(Valraria.Data.MxException exMsg)
        {
            // Errors from creating the appointment access object or from the translation are both
            // reported here in the same way.
            bSuccess =false; 
            errMsg = new ErrorMessage();
            errMsg.Detail = exMsg.ErrorDetail;
            errMsg.Message = exMsg.ErrorMessage;
        
        }
        return bSuccess;

    }

    /// <summary>
    /// Wrap the CustomizationAccess.SetObjectCulture Method 
    /// </summary>
    [WebMethod]
    public bool CustomizationAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {	
        // Same wrapper pattern: the method returns true unless an MxException occurs.
        bool bSuccess = true;
        errMsg = null;
	
	
        try
        {
            AddressBookMaster mbm = GetAddressBookMaster();
            Valraria.Data.CustomizationAccess objAccess = mbm.CreateCustomizationAccess(sLoginString);
            //Label is estimated time consuming so disabled it
            objAccess.PopulateFieldLabels = false;
	
	
            // The culture string is passed through as given. Only the success flag and errMsg are
            // returned, because SetObjectCulture's result, if any, is not used.
            objAccess.SetObjectCulture(sCultureString);
		

        }
        catch(Valraria.Data.MxException exMsg)
        {
            // A failure to apply the culture string shows up only as false plus the exception's
            // detail and message in errMsg.
            bSuccess =false; 
            errMsg = new ErrorMessage();
            errMsg.Detail = exMsg.ErrorDetail;
            errMsg.Message = exMsg.ErrorMessage;
        
        }
        return bSuccess;

    }

    /// <summary>
    /// Wrap the ActionPlanAccess.GetMonthName Method 
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {	
        // Same wrapper pattern: true with a null errMsg on success, otherwise false and a filled
        // errMsg.
        bool bSuccess = true;
        errMsg = null;
	
	
        try
        {
            AddressBookMaster mbm = GetAddressBookMaster();
            Valraria.Data.ActionPlanAccess objAccess = mbm.CreateActionPlanAccess(sLoginString);
            //Label is estimated time consuming so disabled it
            objAccess.PopulateFieldLabels = false;
	
	
            // month is copied into a local and passed without ref, so GetMonthName cannot reassign
            // it. Writing inMonth back to month returns the same value or reference the caller
            // supplied.
            Valraria.Data.FiscalYearStartMonth inMonth = month;
            // ReturnValue is set only when GetMonthName returns normally; if it throws an
            // MxException, month and ReturnValue keep what the caller sent.
            ReturnValue = objAccess.GetMonthName(inMonth);
            month = inMonth;
		

        }
        catch(Valraria.Data.MxException exMsg)
        {
            // The exception's detail and message are copied into a new ErrorMessage so the caller
            // sees why the month lookup failed.
            bSuccess =false; 
            errMsg = new ErrorMessage();
            errMsg.Detail = exMsg.ErrorDetail;
            errMsg.Message = exMsg.ErrorMessage;
        
        }
        return bSuccess;

    }

    /// <summary>
    /// Wrap the TerritoryAccess.ReadCurrencyPrefix Method 
    /// </summary>
    [WebMethod]
    public bool TerritoryAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {	
        // Same wrapper pattern: the success flag starts true and only the catch block clears it.
        bool bSuccess = true;
        errMsg = null;
	
	
        try
        {
            AddressBookMaster mbm = GetAddressBookMaster();
            Valraria.Data.TerritoryAccess objAccess = mbm.CreateTerritoryAccess(sLoginString);
            //Label is estimated time consuming so disabled it
            objAccess.PopulateFieldLabels = false;
	
	
            // The currency key is passed through unchanged, and the prefix is returned through
            // ReturnValue only on success. After an MxException, ReturnValue holds whatever the
            // caller passed in.
            ReturnValue = objAccess.ReadCurrencyPrefix(sCurrencyKey);
		

        }
        catch(Valraria.Data.MxException exMsg)
        {
            // As in the other methods, only MxException is converted here; any other exception
            // type propagates out of the web method.
            bSuccess =false; 
            errMsg = new ErrorMessage();
            errMsg.Detail = exMsg.ErrorDetail;
            errMsg.Message = exMsg.ErrorMessage;
        
        }
        return bSuccess;

    }
}
