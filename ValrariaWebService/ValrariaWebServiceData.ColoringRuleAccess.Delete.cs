/*
 * Exposes four SOAP web methods on the partial web service class, and all of them follow the same
 * sequence. Each gets the AddressBookMaster, asks it for an access object bound to the caller's
 * login string, sets PopulateFieldLabels to false and calls one operation. Success comes back as a
 * true return value with a null errMsg. An MxException becomes a false return plus an ErrorMessage
 * built from the exception. Any other exception type is not caught here and leaves the method. The
 * delete method also copies the caller's coloring rule into a fresh data-layer object before the
 * call and copies every field back into the ref parameter afterwards.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
using MxAb = Valraria.Data;
using Microsoft.SqlServer.Server;
using MxEx = Microsoft.SqlServer.Server;
using System.Security.Principal;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	#region ConfigSettingAccessAccess

    /// <summary>		
    /// Retrieves the start date for the Q3 quarter of the specified fiscal year.
    /// </summary>
	[WebMethod] 
	public bool ConfigSettingAccessGetQ3StartDate(string sLoginString
        , int fiscalYear
        , ref string ReturnValue
        , out ErrorMessage errMsg)
	{
        // The flag starts true and is cleared only inside the catch block, so callers can rely on
        // true meaning errMsg is null and false meaning errMsg is filled.
        bool bRetVal = true;
        // As an out parameter, errMsg must be assigned on every path before returning, so it is
        // cleared first; null is what signals that no error occurred.
        errMsg = null;
        try
        {
            // The master object acts as the factory for the access objects; every method in this
            // class obtains it fresh at the start of the call.
            AddressBookMaster addressbookmaster = GetAddressBookMaster();
            // The access object is scoped to this login string, and any MxException it raises
            // while being created is caught below just like one from the operation itself.
            ConfigSettingAccess accessConfigSettingAccess = addressbookmaster.CreateConfigSettingAccess(sLoginString);
            // This is set before the operation is called, the same as for every access object
            // created in these methods.
            accessConfigSettingAccess.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter and is assigned only when the call returns normally;
            // if GetQ3StartDate throws, the caller keeps whatever string it passed in.
            ReturnValue = accessConfigSettingAccess.GetQ3StartDate(
                fiscalYear);
        }
        catch (MxException ex)
        {
            // Only MxException is translated into the error result; its ErrorDetail and
            // ErrorMessage are copied so the web caller receives them as ordinary data through
            // errMsg.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            // Returning here gives the same value the final return would, since bRetVal has just
            // been set to false.
            return bRetVal;
        }
        return bRetVal;
	}

	#endregion
	#region ColoringRuleAccessAccess

    /// <summary>
    /// Deletes a coloring rule.
    /// </summary>
	[WebMethod] 
	public bool ColoringRuleAccessDelete(string sLoginString
        , ref ColoringRule pColoringRule
        , out ErrorMessage errMsg)
	{
        // Same success/failure contract as the other methods: true with null errMsg, or false with
        // errMsg filled from an MxException.
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookmaster = GetAddressBookMaster();
            // The access object is created per call for this login, so nothing about the rule or
            // the session is kept between requests.
            ColoringRuleAccess accessColoringRuleAccess = addressbookmaster.CreateColoringRuleAccess(sLoginString);
            accessColoringRuleAccess.PopulateFieldLabels = false;
            // A new data-layer object is filled field by field from pColoringRule instead of
            // handing the parameter itself to Delete; pColoringRule is only read until Delete has
            // finished.
            MxAb.ColoringRule objpColoringRule = new MxAb.ColoringRule();
            // The key is applied only when it is non-null and non-empty; for a key of "" or null,
            // ResetKey is not called and the new object keeps whatever key it was constructed
            // with.
            if (pColoringRule.Key != null && pColoringRule.Key.Length>0)
            {
                objpColoringRule.ResetKey(pColoringRule.Key);
            }

            // Each field is copied only if the fresh object reports it Modifiable; otherwise the
            // caller's value and Tag are ignored. Inside the block a null Value is skipped, so the
            // default survives, but Tag is always copied. For example, a Name.Value of null with
            // Tag "x" leaves the default Name.Value and sets Tag to "x".
            if (objpColoringRule.Name.Modifiable)
            {
                if (pColoringRule.Name.Value!=null)
                {
                    objpColoringRule.Name.Value = pColoringRule.Name.Value;
                }
                objpColoringRule.Name.Tag = pColoringRule.Name.Tag;
            }

            if (objpColoringRule.Creator.Modifiable)
            {
                if (pColoringRule.Creator.Value!=null)
                {
                    objpColoringRule.Creator.Value = pColoringRule.Creator.Value;
                }
                objpColoringRule.Creator.Tag = pColoringRule.Creator.Tag;
            }

            // Unlike the string fields, ObjectType's Value is copied without a null check whenever
            // the field is Modifiable.
            if (objpColoringRule.ObjectType.Modifiable)
            {
                objpColoringRule.ObjectType.Value = pColoringRule.ObjectType.Value;
                objpColoringRule.ObjectType.Tag = pColoringRule.ObjectType.Tag;
            }

            if (objpColoringRule.Owner.Modifiable)
            {
                if (pColoringRule.Owner.Value!=null)
                {
                    objpColoringRule.Owner.Value = pColoringRule.Owner.Value;
                }
                objpColoringRule.Owner.Tag = pColoringRule.Owner.Tag;
            }

            if (objpColoringRule.ReadAccess.Modifiable)
            {
                if (pColoringRule.ReadAccess.Value!=null)
                {
                    objpColoringRule.ReadAccess.Value = pColoringRule.ReadAccess.Value;
                }
                objpColoringRule.ReadAccess.Tag = pColoringRule.ReadAccess.Tag;
            }

            // IsPrivate is also copied without a null check, following the same pattern as
            // ObjectType.
            if (objpColoringRule.IsPrivate.Modifiable)
            {
                objpColoringRule.IsPrivate.Value = pColoringRule.IsPrivate.Value;
                objpColoringRule.IsPrivate.Tag = pColoringRule.IsPrivate.Tag;
            }

            // The date field has three value properties, each copied separately when non-null, in
            // the order TimeValue, DateValue, then Value. Value is assigned last, so if all three
            // are supplied it is the final assignment made to the field.
            if (objpColoringRule.CreationDate.Modifiable)
            {
                if (pColoringRule.CreationDate.TimeValue!=null)
                {
                    objpColoringRule.CreationDate.TimeValue = pColoringRule.CreationDate.TimeValue;
                }
                if (pColoringRule.CreationDate.DateValue!=null)
                {
                    objpColoringRule.CreationDate.DateValue = pColoringRule.CreationDate.DateValue;
                }
                if (pColoringRule.CreationDate.Value!=null)
                {
                    objpColoringRule.CreationDate.Value = pColoringRule.CreationDate.Value;
                }
                objpColoringRule.CreationDate.Tag = pColoringRule.CreationDate.Tag;
            }

            if (objpColoringRule.ModifiedBy.Modifiable)
            {
                if (pColoringRule.ModifiedBy.Value!=null)
                {
                    objpColoringRule.ModifiedBy.Value = pColoringRule.ModifiedBy.Value;
                }
                objpColoringRule.ModifiedBy.Tag = pColoringRule.ModifiedBy.Tag;
            }

            // LastModifyDate follows exactly the same three-step, null-skipping copy as
            // CreationDate.
            if (objpColoringRule.LastModifyDate.Modifiable)
            {
                if (pColoringRule.LastModifyDate.TimeValue!=null)
                {
                    objpColoringRule.LastModifyDate.TimeValue = pColoringRule.LastModifyDate.TimeValue;
                }
                if (pColoringRule.LastModifyDate.DateValue!=null)
                {
                    objpColoringRule.LastModifyDate.DateValue = pColoringRule.LastModifyDate.DateValue;
                }
                if (pColoringRule.LastModifyDate.Value!=null)
                {
                    objpColoringRule.LastModifyDate.Value = pColoringRule.LastModifyDate.Value;
                }
                objpColoringRule.LastModifyDate.Tag = pColoringRule.LastModifyDate.Tag;
            }

            // OwnerAddressBook is not guarded by a Modifiable check; it is copied whenever the
            // caller supplies a non-null value.
            if (pColoringRule.OwnerAddressBook!=null)
            {
                objpColoringRule.OwnerAddressBook = pColoringRule.OwnerAddressBook;
            }

            // If Delete throws an MxException, control jumps to the catch block before any
            // copy-back runs, so pColoringRule is returned to the caller exactly as it was sent.
            accessColoringRuleAccess.Delete(objpColoringRule);

            // From here every field of pColoringRule is overwritten from objpColoringRule,
            // metadata included. That covers the user/group-key flags, the character limits, the
            // option-list settings, Mandatory, Modifiable, the label and name, and Tag. For
            // example, if Name is not Modifiable, the caller's Name.Value is never passed to
            // Delete and is then replaced by objpColoringRule's value.
            pColoringRule.Name.MustBeUserOrGroupKey = objpColoringRule.Name.MustBeUserOrGroupKey;
            pColoringRule.Name.MustBeUserKey = objpColoringRule.Name.MustBeUserKey;
            pColoringRule.Name.MaximumCharacters = objpColoringRule.Name.MaximumCharacters;
            pColoringRule.Name.MinimumCharacters = objpColoringRule.Name.MinimumCharacters;
            // Unlike the inbound copy, there is no null check here, so a null Value in
            // objpColoringRule replaces whatever the caller sent.
            pColoringRule.Name.Value = objpColoringRule.Name.Value;
            pColoringRule.Name.Key = objpColoringRule.Name.Key;
            pColoringRule.Name.OptionListDefined = objpColoringRule.Name.OptionListDefined;
            pColoringRule.Name.OptionListExclusive = objpColoringRule.Name.OptionListExclusive;
            pColoringRule.Name.Mandatory = objpColoringRule.Name.Mandatory;
            pColoringRule.Name.OptionListId = objpColoringRule.Name.OptionListId;
            pColoringRule.Name.ResourceId = objpColoringRule.Name.ResourceId;
            pColoringRule.Name.Modifiable = objpColoringRule.Name.Modifiable;
            pColoringRule.Name.FieldLabel = objpColoringRule.Name.FieldLabel;
            pColoringRule.Name.FieldName = objpColoringRule.Name.FieldName;
            pColoringRule.Name.Tag = objpColoringRule.Name.Tag;
            pColoringRule.Creator.MustBeUserOrGroupKey = objpColoringRule.Creator.MustBeUserOrGroupKey;
            pColoringRule.Creator.MustBeUserKey = objpColoringRule.Creator.MustBeUserKey;
            pColoringRule.Creator.MaximumCharacters = objpColoringRule.Creator.MaximumCharacters;
            pColoringRule.Creator.MinimumCharacters = objpColoringRule.Creator.MinimumCharacters;
            pColoringRule.Creator.Value = objpColoringRule.Creator.Value;
            pColoringRule.Creator.Key = objpColoringRule.Creator.Key;
            pColoringRule.Creator.OptionListDefined = objpColoringRule.Creator.OptionListDefined;
            pColoringRule.Creator.OptionListExclusive = objpColoringRule.Creator.OptionListExclusive;
            pColoringRule.Creator.Mandatory = objpColoringRule.Creator.Mandatory;
            pColoringRule.Creator.OptionListId = objpColoringRule.Creator.OptionListId;
            pColoringRule.Creator.ResourceId = objpColoringRule.Creator.ResourceId;
            pColoringRule.Creator.Modifiable = objpColoringRule.Creator.Modifiable;
            pColoringRule.Creator.FieldLabel = objpColoringRule.Creator.FieldLabel;
            pColoringRule.Creator.FieldName = objpColoringRule.Creator.FieldName;
            pColoringRule.Creator.Tag = objpColoringRule.Creator.Tag;
            // ObjectType carries MaximumValue and MinimumValue instead of character limits, and it
            // has no user/group-key flags to return.
            pColoringRule.ObjectType.Modifiable = objpColoringRule.ObjectType.Modifiable;
            pColoringRule.ObjectType.Value = objpColoringRule.ObjectType.Value;
            pColoringRule.ObjectType.MaximumValue = objpColoringRule.ObjectType.MaximumValue;
            pColoringRule.ObjectType.MinimumValue = objpColoringRule.ObjectType.MinimumValue;
            pColoringRule.ObjectType.Key = objpColoringRule.ObjectType.Key;
            pColoringRule.ObjectType.OptionListDefined = objpColoringRule.ObjectType.OptionListDefined;
            pColoringRule.ObjectType.OptionListExclusive = objpColoringRule.ObjectType.OptionListExclusive;
            pColoringRule.ObjectType.Mandatory = objpColoringRule.ObjectType.Mandatory;
            pColoringRule.ObjectType.OptionListId = objpColoringRule.ObjectType.OptionListId;
            pColoringRule.ObjectType.ResourceId = objpColoringRule.ObjectType.ResourceId;
            pColoringRule.ObjectType.FieldLabel = objpColoringRule.ObjectType.FieldLabel;
            pColoringRule.ObjectType.FieldName = objpColoringRule.ObjectType.FieldName;
            pColoringRule.ObjectType.Tag = objpColoringRule.ObjectType.Tag;
            pColoringRule.Owner.MustBeUserOrGroupKey = objpColoringRule.Owner.MustBeUserOrGroupKey;
            pColoringRule.Owner.MustBeUserKey = objpColoringRule.Owner.MustBeUserKey;
            pColoringRule.Owner.MaximumCharacters = objpColoringRule.Owner.MaximumCharacters;
            pColoringRule.Owner.MinimumCharacters = objpColoringRule.Owner.MinimumCharacters;
            pColoringRule.Owner.Value = objpColoringRule.Owner.Value;
            pColoringRule.Owner.Key = objpColoringRule.Owner.Key;
            pColoringRule.Owner.OptionListDefined = objpColoringRule.Owner.OptionListDefined;
            pColoringRule.Owner.OptionListExclusive = objpColoringRule.Owner.OptionListExclusive;
            pColoringRule.Owner.Mandatory = objpColoringRule.Owner.Mandatory;
            pColoringRule.Owner.OptionListId = objpColoringRule.Owner.OptionListId;
            pColoringRule.Owner.ResourceId = objpColoringRule.Owner.ResourceId;
            pColoringRule.Owner.Modifiable = objpColoringRule.Owner.Modifiable;
            pColoringRule.Owner.FieldLabel = objpColoringRule.Owner.FieldLabel;
            pColoringRule.Owner.FieldName = objpColoringRule.Owner.FieldName;
            pColoringRule.Owner.Tag = objpColoringRule.Owner.Tag;
            pColoringRule.ReadAccess.MustBeUserOrGroupKey = objpColoringRule.ReadAccess.MustBeUserOrGroupKey;
            pColoringRule.ReadAccess.MustBeUserKey = objpColoringRule.ReadAccess.MustBeUserKey;
            pColoringRule.ReadAccess.MaximumCharacters = objpColoringRule.ReadAccess.MaximumCharacters;
            pColoringRule.ReadAccess.MinimumCharacters = objpColoringRule.ReadAccess.MinimumCharacters;
            pColoringRule.ReadAccess.Value = objpColoringRule.ReadAccess.Value;
            pColoringRule.ReadAccess.Key = objpColoringRule.ReadAccess.Key;
            pColoringRule.ReadAccess.OptionListDefined = objpColoringRule.ReadAccess.OptionListDefined;
            pColoringRule.ReadAccess.OptionListExclusive = objpColoringRule.ReadAccess.OptionListExclusive;
            pColoringRule.ReadAccess.Mandatory = objpColoringRule.ReadAccess.Mandatory;
            pColoringRule.ReadAccess.OptionListId = objpColoringRule.ReadAccess.OptionListId;
            pColoringRule.ReadAccess.ResourceId = objpColoringRule.ReadAccess.ResourceId;
            pColoringRule.ReadAccess.Modifiable = objpColoringRule.ReadAccess.Modifiable;
            pColoringRule.ReadAccess.FieldLabel = objpColoringRule.ReadAccess.FieldLabel;
            pColoringRule.ReadAccess.FieldName = objpColoringRule.ReadAccess.FieldName;
            pColoringRule.ReadAccess.Tag = objpColoringRule.ReadAccess.Tag;
            // IsPrivate returns only the value, the key and the option-list and label metadata; no
            // limits are copied for it.
            pColoringRule.IsPrivate.Modifiable = objpColoringRule.IsPrivate.Modifiable;
            pColoringRule.IsPrivate.Value = objpColoringRule.IsPrivate.Value;
            pColoringRule.IsPrivate.Key = objpColoringRule.IsPrivate.Key;
            pColoringRule.IsPrivate.OptionListDefined = objpColoringRule.IsPrivate.OptionListDefined;
            pColoringRule.IsPrivate.OptionListExclusive = objpColoringRule.IsPrivate.OptionListExclusive;
            pColoringRule.IsPrivate.Mandatory = objpColoringRule.IsPrivate.Mandatory;
            pColoringRule.IsPrivate.OptionListId = objpColoringRule.IsPrivate.OptionListId;
            pColoringRule.IsPrivate.ResourceId = objpColoringRule.IsPrivate.ResourceId;
            pColoringRule.IsPrivate.FieldLabel = objpColoringRule.IsPrivate.FieldLabel;
            pColoringRule.IsPrivate.FieldName = objpColoringRule.IsPrivate.FieldName;
            pColoringRule.IsPrivate.Tag = objpColoringRule.IsPrivate.Tag;
            // Both date fields also return NullPossible, and all three value forms are copied back
            // unconditionally.
            pColoringRule.CreationDate.NullPossible = objpColoringRule.CreationDate.NullPossible;
            pColoringRule.CreationDate.TimeValue = objpColoringRule.CreationDate.TimeValue;
            pColoringRule.CreationDate.DateValue = objpColoringRule.CreationDate.DateValue;
            pColoringRule.CreationDate.Value = objpColoringRule.CreationDate.Value;
            // The three patterns come from static members of Valraria.Data.MxDateTime rather than
            // from objpColoringRule, so every returned date field carries the same patterns,
            // whatever was sent.
            pColoringRule.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pColoringRule.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pColoringRule.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pColoringRule.CreationDate.Key = objpColoringRule.CreationDate.Key;
            pColoringRule.CreationDate.OptionListDefined = objpColoringRule.CreationDate.OptionListDefined;
            pColoringRule.CreationDate.OptionListExclusive = objpColoringRule.CreationDate.OptionListExclusive;
            pColoringRule.CreationDate.Mandatory = objpColoringRule.CreationDate.Mandatory;
            pColoringRule.CreationDate.OptionListId = objpColoringRule.CreationDate.OptionListId;
            pColoringRule.CreationDate.ResourceId = objpColoringRule.CreationDate.ResourceId;
            pColoringRule.CreationDate.Modifiable = objpColoringRule.CreationDate.Modifiable;
            pColoringRule.CreationDate.FieldLabel = objpColoringRule.CreationDate.FieldLabel;
            pColoringRule.CreationDate.FieldName = objpColoringRule.CreationDate.FieldName;
            pColoringRule.CreationDate.Tag = objpColoringRule.CreationDate.Tag;
            pColoringRule.ModifiedBy.MustBeUserOrGroupKey = objpColoringRule.ModifiedBy.MustBeUserOrGroupKey;
            pColoringRule.ModifiedBy.MustBeUserKey = objpColoringRule.ModifiedBy.MustBeUserKey;
            pColoringRule.ModifiedBy.MaximumCharacters = objpColoringRule.ModifiedBy.MaximumCharacters;
            pColoringRule.ModifiedBy.MinimumCharacters = objpColoringRule.ModifiedBy.MinimumCharacters;
            pColoringRule.ModifiedBy.Value = objpColoringRule.ModifiedBy.Value;
            pColoringRule.ModifiedBy.Key = objpColoringRule.ModifiedBy.Key;
            pColoringRule.ModifiedBy.OptionListDefined = objpColoringRule.ModifiedBy.OptionListDefined;
            pColoringRule.ModifiedBy.OptionListExclusive = objpColoringRule.ModifiedBy.OptionListExclusive;
            pColoringRule.ModifiedBy.Mandatory = objpColoringRule.ModifiedBy.Mandatory;
            pColoringRule.ModifiedBy.OptionListId = objpColoringRule.ModifiedBy.OptionListId;
            pColoringRule.ModifiedBy.ResourceId = objpColoringRule.ModifiedBy.ResourceId;
            pColoringRule.ModifiedBy.Modifiable = objpColoringRule.ModifiedBy.Modifiable;
            pColoringRule.ModifiedBy.FieldLabel = objpColoringRule.ModifiedBy.FieldLabel;
            pColoringRule.ModifiedBy.FieldName = objpColoringRule.ModifiedBy.FieldName;
            pColoringRule.ModifiedBy.Tag = objpColoringRule.ModifiedBy.Tag;
            pColoringRule.LastModifyDate.NullPossible = objpColoringRule.LastModifyDate.NullPossible;
            pColoringRule.LastModifyDate.TimeValue = objpColoringRule.LastModifyDate.TimeValue;
            pColoringRule.LastModifyDate.DateValue = objpColoringRule.LastModifyDate.DateValue;
            pColoringRule.LastModifyDate.Value = objpColoringRule.LastModifyDate.Value;
            // The pattern values here are the same static MxDateTime members used for
            // CreationDate.
            pColoringRule.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            pColoringRule.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            pColoringRule.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pColoringRule.LastModifyDate.Key = objpColoringRule.LastModifyDate.Key;
            pColoringRule.LastModifyDate.OptionListDefined = objpColoringRule.LastModifyDate.OptionListDefined;
            pColoringRule.LastModifyDate.OptionListExclusive = objpColoringRule.LastModifyDate.OptionListExclusive;
            pColoringRule.LastModifyDate.Mandatory = objpColoringRule.LastModifyDate.Mandatory;
            pColoringRule.LastModifyDate.OptionListId = objpColoringRule.LastModifyDate.OptionListId;
            pColoringRule.LastModifyDate.ResourceId = objpColoringRule.LastModifyDate.ResourceId;
            pColoringRule.LastModifyDate.Modifiable = objpColoringRule.LastModifyDate.Modifiable;
            pColoringRule.LastModifyDate.FieldLabel = objpColoringRule.LastModifyDate.FieldLabel;
            pColoringRule.LastModifyDate.FieldName = objpColoringRule.LastModifyDate.FieldName;
            pColoringRule.LastModifyDate.Tag = objpColoringRule.LastModifyDate.Tag;
            // Returned without a null check, so a null OwnerAddressBook on objpColoringRule clears
            // the caller's value even when the caller had supplied one.
            pColoringRule.OwnerAddressBook = objpColoringRule.OwnerAddressBook;
            // The key is copied last and reflects the key objpColoringRule holds after Delete. If
            // the inbound key was empty, this is the constructor's default key.
            pColoringRule.Key = objpColoringRule.Key;
        }
        catch (MxException ex)
        {
            // Because the catch block sits outside the copy-back, a failed Delete leaves every
            // field of pColoringRule exactly as the caller sent it.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            return bRetVal;
        }
        return bRetVal;
	}

	#endregion
	#region CSCaseAccessAccess

    /// <summary>	
    /// Returns the end date of the next quarter.
    /// </summary>
	[WebMethod] 
	public bool CSCaseAccessGetNextQuarterEndDate(string sLoginString
        , ref string ReturnValue
        , out ErrorMessage errMsg)
	{
        // The same result contract applies here: the bool return tells the caller whether errMsg
        // holds an MxException's details.
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookmaster = GetAddressBookMaster();
            CSCaseAccess accessCSCaseAccess = addressbookmaster.CreateCSCaseAccess(sLoginString);
            accessCSCaseAccess.PopulateFieldLabels = false;
            // The operation takes no input beyond the login used to create the access object, and
            // its string result is written straight into ReturnValue.
            ReturnValue = accessCSCaseAccess.GetNextQuarterEndDate();
        }
        catch (MxException ex)
        {
            // Failure handling mirrors the other methods, and ReturnValue keeps the caller's
            // original string when GetNextQuarterEndDate throws.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            return bRetVal;
        }
        return bRetVal;
	}

	#endregion
	#region SearchCatalogAccessAccess

    /// <summary>		
    /// Retrieves the fiscal year start month.
    /// </summary>
    [WebMethod] 
	public bool SearchCatalogAccessReadFiscalYearStartMonth(string sLoginString
        , ref FiscalYearStartMonth ReturnValue
        , out ErrorMessage errMsg)
	{
        // The success flag and error handling follow the same pattern as the methods above.
        bool bRetVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookmaster = GetAddressBookMaster();
            // A search catalog access object is used to read this setting, created per call from
            // the login string just as for the other operations.
            SearchCatalogAccess accessSearchCatalogAccess = addressbookmaster.CreateSearchCatalogAccess(sLoginString);
            accessSearchCatalogAccess.PopulateFieldLabels = false;
            // The result is read into a local first, so if ReadFiscalYearStartMonth throws,
            // neither ReturnValue assignment runs and the caller keeps the value it passed in.
            MxAb.FiscalYearStartMonth objReturnValue = accessSearchCatalogAccess.ReadFiscalYearStartMonth();
            ReturnValue = FiscalYearStartMonth.January;
            // The value read from the access object is what the caller receives; it replaces the
            // January set on the previous line.
            ReturnValue = objReturnValue;
        }
        catch (MxException ex)
        {
            // An MxException from the read is reported through errMsg with a false return, exactly
            // as in the other methods.
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
            return bRetVal;
        }
        return bRetVal;
	}

	#endregion
}
