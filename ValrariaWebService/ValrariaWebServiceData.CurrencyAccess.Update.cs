/*
 * Exposes two operations, a currency update and a case notification check, as web service calls
 * that follow the same path: get the address book master, open an access object for the caller's
 * login string, turn off field label population, run one library call, and turn an MxException
 * into an ErrorMessage with a false return. The currency update builds a fresh Currency from the
 * caller's fields, copying only fields the library marks as modifiable. The library saves that
 * Currency with a separate rate and effective date. The caller's ref Currency is then overwritten
 * with the resulting values and field metadata. The case check passes the library's yes-or-no
 * answer back through a ref bool.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Saves a currency and its new rate through CurrencyAccess.Update and returns true if no
    /// MxException was thrown. The return value reports only whether the call went through. On
    /// success, pCurrency is rewritten with the library's state and errMsg is null. On an
    /// MxException from Update or earlier, pCurrency is untouched and errMsg holds the library's
    /// message and detail. Exceptions of other types are not caught here and leave the method.
    /// </summary>
    [WebMethod]
    /// <summary>
    /// Browses currency rate and updates the currency rate.	
    /// </summary>
    public bool CurrencyAccessUpdate(String sLoginString, ref Currency pCurrency, double  rate, DateTime  effectiveDate, out ErrorMessage errMsg)
    { 
        // Starts as success and is cleared only in the MxException handler, so any run that
        // reaches the end without that exception reports true.
        bool bReturn = true;
        // An out parameter must be assigned on every path; null is what the caller sees after a
        // successful update.
        errMsg = null;
        
        try
        {
            // Acquire the master library object
            Valraria.Data.AddressBookMaster mxAddressBook = this.GetAddressBookMaster();

            // Call the CreateCurrencyAccess method to get CurrencyAccess object
            Valraria.Data.CurrencyAccess mxCurrencyAccess = mxAddressBook.CreateCurrencyAccess(sLoginString);
            
            // Turned off before any other call on the access object, so the FieldLabel values
            // copied back into pCurrency below reflect the library's state with label population
            // disabled.
            mxCurrencyAccess.PopulateFieldLabels = false;

            // Instantiate mxCurrency of type Currency
            Valraria.Data.Currency mxCurrency = new Valraria.Data.Currency();

            // A non-empty key from the caller points the new Currency at that key before any field
            // is copied. A null or empty key leaves the new object with its default key.
            if (pCurrency.Key != null && pCurrency.Key.Length > 0)
                mxCurrency.ResetKey( pCurrency.Key );

            // A field is copied only when the new Currency reports it as Modifiable, so fields the
            // library locks keep their defaults whatever the caller sent. Inside a copied field,
            // the value is taken only when non-null, while Tag is always taken. Example: a caller
            // Name.Value of null with Name modifiable leaves the default Name but still carries
            // over Name.Tag.
            if( mxCurrency.ShortName.Modifiable )
            {
                if( pCurrency.ShortName.Value != null ) 
                    mxCurrency.ShortName.Value = pCurrency.ShortName.Value; 
                mxCurrency.ShortName.Tag = pCurrency.ShortName.Tag; 
            }

            if( mxCurrency.Name.Modifiable )
            {
                if( pCurrency.Name.Value != null ) 
                    mxCurrency.Name.Value = pCurrency.Name.Value; 
                mxCurrency.Name.Tag = pCurrency.Name.Tag; 
            }

            if( mxCurrency.Prefix.Modifiable )
            {
                if( pCurrency.Prefix.Value != null ) 
                    mxCurrency.Prefix.Value = pCurrency.Prefix.Value; 
                mxCurrency.Prefix.Tag = pCurrency.Prefix.Tag; 
            }

            // Date fields have three parts, TimeValue, DateValue and Value, each copied on its own
            // null test in that order. A caller may send just one part and the other parts keep
            // the new object's defaults.
            if( mxCurrency.CreationDate.Modifiable )
            {
                if( pCurrency.CreationDate.TimeValue != null ) 
                    mxCurrency.CreationDate.TimeValue = pCurrency.CreationDate.TimeValue; 
                if( pCurrency.CreationDate.DateValue != null ) 
                    mxCurrency.CreationDate.DateValue = pCurrency.CreationDate.DateValue; 
                if( pCurrency.CreationDate.Value != null ) 
                    mxCurrency.CreationDate.Value = pCurrency.CreationDate.Value; 
                mxCurrency.CreationDate.Tag = pCurrency.CreationDate.Tag; 
            }

            if( mxCurrency.LastModifyDate.Modifiable )
            {
                if( pCurrency.LastModifyDate.TimeValue != null ) 
                    mxCurrency.LastModifyDate.TimeValue = pCurrency.LastModifyDate.TimeValue; 
                if( pCurrency.LastModifyDate.DateValue != null ) 
                    mxCurrency.LastModifyDate.DateValue = pCurrency.LastModifyDate.DateValue; 
                if( pCurrency.LastModifyDate.Value != null ) 
                    mxCurrency.LastModifyDate.Value = pCurrency.LastModifyDate.Value; 
                mxCurrency.LastModifyDate.Tag = pCurrency.LastModifyDate.Tag; 
            }

            if( mxCurrency.Creator.Modifiable )
            {
                if( pCurrency.Creator.Value != null ) 
                    mxCurrency.Creator.Value = pCurrency.Creator.Value; 
                mxCurrency.Creator.Tag = pCurrency.Creator.Tag; 
            }

            if( mxCurrency.ModifiedBy.Modifiable )
            {
                if( pCurrency.ModifiedBy.Value != null ) 
                    mxCurrency.ModifiedBy.Value = pCurrency.ModifiedBy.Value; 
                mxCurrency.ModifiedBy.Tag = pCurrency.ModifiedBy.Tag; 
            }

            // CurrentRate.Value has no null test, unlike the other fields, so when the field is
            // modifiable the caller's value always replaces the default. This field is separate
            // from the rate argument handed to Update below.
            if( mxCurrency.CurrentRate.Modifiable )
            {
                    mxCurrency.CurrentRate.Value = pCurrency.CurrentRate.Value; 
                mxCurrency.CurrentRate.Tag = pCurrency.CurrentRate.Tag; 
            }

            if( mxCurrency.CurrentRateEffectiveDate.Modifiable )
            {
                if( pCurrency.CurrentRateEffectiveDate.TimeValue != null ) 
                    mxCurrency.CurrentRateEffectiveDate.TimeValue = pCurrency.CurrentRateEffectiveDate.TimeValue; 
                if( pCurrency.CurrentRateEffectiveDate.DateValue != null ) 
                    mxCurrency.CurrentRateEffectiveDate.DateValue = pCurrency.CurrentRateEffectiveDate.DateValue; 
                if( pCurrency.CurrentRateEffectiveDate.Value != null ) 
                    mxCurrency.CurrentRateEffectiveDate.Value = pCurrency.CurrentRateEffectiveDate.Value; 
                mxCurrency.CurrentRateEffectiveDate.Tag = pCurrency.CurrentRateEffectiveDate.Tag; 
            }

            if( mxCurrency.Requestor.Modifiable )
            {
                if( pCurrency.Requestor.Value != null ) 
                    mxCurrency.Requestor.Value = pCurrency.Requestor.Value; 
                mxCurrency.Requestor.Tag = pCurrency.Requestor.Tag; 
            }

            // OwnerAddressBook is not checked for Modifiable: any non-null value from the caller
            // is used, and null keeps the default.
            if (pCurrency.OwnerAddressBook != null)
                mxCurrency.OwnerAddressBook = pCurrency.OwnerAddressBook;

            // Stores the currency together with the rate and effectiveDate parameters. If this
            // throws an MxException, the copy-back below is skipped and pCurrency stays as the
            // caller sent it.
            mxCurrencyAccess.Update(mxCurrency,rate, effectiveDate);

                        // From here, pCurrency, which is passed by ref, is overwritten from
                        // mxCurrency after the update. The caller therefore gets the library's
                        // values and field metadata instead of its own input: limits, option list
                        // settings, mandatory and modifiable flags, labels, names and tags. All
                        // ten fields handled on the way in are copied back, including any the
                        // copy-in skipped as not modifiable.
                        pCurrency.ShortName.MustBeUserOrGroupKey = mxCurrency.ShortName.MustBeUserOrGroupKey;
                        pCurrency.ShortName.MustBeUserKey = mxCurrency.ShortName.MustBeUserKey;
                        pCurrency.ShortName.MaximumCharacters = mxCurrency.ShortName.MaximumCharacters;
                        pCurrency.ShortName.MinimumCharacters = mxCurrency.ShortName.MinimumCharacters;
                        // Value is taken here without a null test, so a null held by the library
                        // replaces whatever the caller sent.
                        pCurrency.ShortName.Value = mxCurrency.ShortName.Value;
                        pCurrency.ShortName.Key = mxCurrency.ShortName.Key;
                        pCurrency.ShortName.OptionListDefined = mxCurrency.ShortName.OptionListDefined;
                        pCurrency.ShortName.OptionListExclusive = mxCurrency.ShortName.OptionListExclusive;
                        pCurrency.ShortName.Mandatory = mxCurrency.ShortName.Mandatory;
                        pCurrency.ShortName.OptionListId = mxCurrency.ShortName.OptionListId;
                        pCurrency.ShortName.ResourceId = mxCurrency.ShortName.ResourceId;
                        pCurrency.ShortName.Modifiable = mxCurrency.ShortName.Modifiable;
                        pCurrency.ShortName.FieldLabel = mxCurrency.ShortName.FieldLabel;
                        pCurrency.ShortName.FieldName = mxCurrency.ShortName.FieldName;
                        pCurrency.ShortName.Tag = mxCurrency.ShortName.Tag;
                        pCurrency.Name.MustBeUserOrGroupKey = mxCurrency.Name.MustBeUserOrGroupKey;
                        pCurrency.Name.MustBeUserKey = mxCurrency.Name.MustBeUserKey;
                        pCurrency.Name.MaximumCharacters = mxCurrency.Name.MaximumCharacters;
                        pCurrency.Name.MinimumCharacters = mxCurrency.Name.MinimumCharacters;
                        pCurrency.Name.Value = mxCurrency.Name.Value;
                        pCurrency.Name.Key = mxCurrency.Name.Key;
                        pCurrency.Name.OptionListDefined = mxCurrency.Name.OptionListDefined;
                        pCurrency.Name.OptionListExclusive = mxCurrency.Name.OptionListExclusive;
                        pCurrency.Name.Mandatory = mxCurrency.Name.Mandatory;
                        pCurrency.Name.OptionListId = mxCurrency.Name.OptionListId;
                        pCurrency.Name.ResourceId = mxCurrency.Name.ResourceId;
                        pCurrency.Name.Modifiable = mxCurrency.Name.Modifiable;
                        pCurrency.Name.FieldLabel = mxCurrency.Name.FieldLabel;
                        pCurrency.Name.FieldName = mxCurrency.Name.FieldName;
                        pCurrency.Name.Tag = mxCurrency.Name.Tag;
                        pCurrency.Prefix.MustBeUserOrGroupKey = mxCurrency.Prefix.MustBeUserOrGroupKey;
                        pCurrency.Prefix.MustBeUserKey = mxCurrency.Prefix.MustBeUserKey;
                        pCurrency.Prefix.MaximumCharacters = mxCurrency.Prefix.MaximumCharacters;
                        pCurrency.Prefix.MinimumCharacters = mxCurrency.Prefix.MinimumCharacters;
                        pCurrency.Prefix.Value = mxCurrency.Prefix.Value;
                        pCurrency.Prefix.Key = mxCurrency.Prefix.Key;
                        pCurrency.Prefix.OptionListDefined = mxCurrency.Prefix.OptionListDefined;
                        pCurrency.Prefix.OptionListExclusive = mxCurrency.Prefix.OptionListExclusive;
                        pCurrency.Prefix.Mandatory = mxCurrency.Prefix.Mandatory;
                        pCurrency.Prefix.OptionListId = mxCurrency.Prefix.OptionListId;
                        pCurrency.Prefix.ResourceId = mxCurrency.Prefix.ResourceId;
                        pCurrency.Prefix.Modifiable = mxCurrency.Prefix.Modifiable;
                        pCurrency.Prefix.FieldLabel = mxCurrency.Prefix.FieldLabel;
                        pCurrency.Prefix.FieldName = mxCurrency.Prefix.FieldName;
                        pCurrency.Prefix.Tag = mxCurrency.Prefix.Tag;
                        // Date fields also return NullPossible and their three value parts, in the
                        // same TimeValue, DateValue, Value order used on the way in.
                        pCurrency.CreationDate.Modifiable = mxCurrency.CreationDate.Modifiable;
                        pCurrency.CreationDate.NullPossible = mxCurrency.CreationDate.NullPossible;
                        pCurrency.CreationDate.TimeValue = mxCurrency.CreationDate.TimeValue;
                        pCurrency.CreationDate.DateValue = mxCurrency.CreationDate.DateValue;
                        pCurrency.CreationDate.Value = mxCurrency.CreationDate.Value;
                        // The format patterns come from static members of MxDateTime rather than
                        // from the field instance, so all three date fields receive the same
                        // patterns.
                        pCurrency.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        pCurrency.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        pCurrency.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        pCurrency.CreationDate.Key = mxCurrency.CreationDate.Key;
                        pCurrency.CreationDate.OptionListDefined = mxCurrency.CreationDate.OptionListDefined;
                        pCurrency.CreationDate.OptionListExclusive = mxCurrency.CreationDate.OptionListExclusive;
                        pCurrency.CreationDate.Mandatory = mxCurrency.CreationDate.Mandatory;
                        pCurrency.CreationDate.OptionListId = mxCurrency.CreationDate.OptionListId;
                        pCurrency.CreationDate.ResourceId = mxCurrency.CreationDate.ResourceId;
                        pCurrency.CreationDate.FieldLabel = mxCurrency.CreationDate.FieldLabel;
                        pCurrency.CreationDate.FieldName = mxCurrency.CreationDate.FieldName;
                        pCurrency.CreationDate.Tag = mxCurrency.CreationDate.Tag;
                        pCurrency.LastModifyDate.Modifiable = mxCurrency.LastModifyDate.Modifiable;
                        pCurrency.LastModifyDate.NullPossible = mxCurrency.LastModifyDate.NullPossible;
                        pCurrency.LastModifyDate.TimeValue = mxCurrency.LastModifyDate.TimeValue;
                        pCurrency.LastModifyDate.DateValue = mxCurrency.LastModifyDate.DateValue;
                        pCurrency.LastModifyDate.Value = mxCurrency.LastModifyDate.Value;
                        pCurrency.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        pCurrency.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        pCurrency.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        pCurrency.LastModifyDate.Key = mxCurrency.LastModifyDate.Key;
                        pCurrency.LastModifyDate.OptionListDefined = mxCurrency.LastModifyDate.OptionListDefined;
                        pCurrency.LastModifyDate.OptionListExclusive = mxCurrency.LastModifyDate.OptionListExclusive;
                        pCurrency.LastModifyDate.Mandatory = mxCurrency.LastModifyDate.Mandatory;
                        pCurrency.LastModifyDate.OptionListId = mxCurrency.LastModifyDate.OptionListId;
                        pCurrency.LastModifyDate.ResourceId = mxCurrency.LastModifyDate.ResourceId;
                        pCurrency.LastModifyDate.FieldLabel = mxCurrency.LastModifyDate.FieldLabel;
                        pCurrency.LastModifyDate.FieldName = mxCurrency.LastModifyDate.FieldName;
                        pCurrency.LastModifyDate.Tag = mxCurrency.LastModifyDate.Tag;
                        pCurrency.Creator.MustBeUserOrGroupKey = mxCurrency.Creator.MustBeUserOrGroupKey;
                        pCurrency.Creator.MustBeUserKey = mxCurrency.Creator.MustBeUserKey;
                        pCurrency.Creator.MaximumCharacters = mxCurrency.Creator.MaximumCharacters;
                        pCurrency.Creator.MinimumCharacters = mxCurrency.Creator.MinimumCharacters;
                        pCurrency.Creator.Value = mxCurrency.Creator.Value;
                        pCurrency.Creator.Key = mxCurrency.Creator.Key;
                        pCurrency.Creator.OptionListDefined = mxCurrency.Creator.OptionListDefined;
                        pCurrency.Creator.OptionListExclusive = mxCurrency.Creator.OptionListExclusive;
                        pCurrency.Creator.Mandatory = mxCurrency.Creator.Mandatory;
                        pCurrency.Creator.OptionListId = mxCurrency.Creator.OptionListId;
                        pCurrency.Creator.ResourceId = mxCurrency.Creator.ResourceId;
                        pCurrency.Creator.Modifiable = mxCurrency.Creator.Modifiable;
                        pCurrency.Creator.FieldLabel = mxCurrency.Creator.FieldLabel;
                        pCurrency.Creator.FieldName = mxCurrency.Creator.FieldName;
                        pCurrency.Creator.Tag = mxCurrency.Creator.Tag;
                        pCurrency.ModifiedBy.MustBeUserOrGroupKey = mxCurrency.ModifiedBy.MustBeUserOrGroupKey;
                        pCurrency.ModifiedBy.MustBeUserKey = mxCurrency.ModifiedBy.MustBeUserKey;
                        pCurrency.ModifiedBy.MaximumCharacters = mxCurrency.ModifiedBy.MaximumCharacters;
                        pCurrency.ModifiedBy.MinimumCharacters = mxCurrency.ModifiedBy.MinimumCharacters;
                        pCurrency.ModifiedBy.Value = mxCurrency.ModifiedBy.Value;
                        pCurrency.ModifiedBy.Key = mxCurrency.ModifiedBy.Key;
                        pCurrency.ModifiedBy.OptionListDefined = mxCurrency.ModifiedBy.OptionListDefined;
                        pCurrency.ModifiedBy.OptionListExclusive = mxCurrency.ModifiedBy.OptionListExclusive;
                        pCurrency.ModifiedBy.Mandatory = mxCurrency.ModifiedBy.Mandatory;
                        pCurrency.ModifiedBy.OptionListId = mxCurrency.ModifiedBy.OptionListId;
                        pCurrency.ModifiedBy.ResourceId = mxCurrency.ModifiedBy.ResourceId;
                        pCurrency.ModifiedBy.Modifiable = mxCurrency.ModifiedBy.Modifiable;
                        pCurrency.ModifiedBy.FieldLabel = mxCurrency.ModifiedBy.FieldLabel;
                        pCurrency.ModifiedBy.FieldName = mxCurrency.ModifiedBy.FieldName;
                        pCurrency.ModifiedBy.Tag = mxCurrency.ModifiedBy.Tag;
                        // The numeric rate field returns its precision and range (DecimalPlaces,
                        // MaximumValue, MinimumValue) in place of the character limits and key
                        // rules that the text fields return.
                        pCurrency.CurrentRate.DecimalPlaces = mxCurrency.CurrentRate.DecimalPlaces;
                        pCurrency.CurrentRate.MaximumValue = mxCurrency.CurrentRate.MaximumValue;
                        pCurrency.CurrentRate.MinimumValue = mxCurrency.CurrentRate.MinimumValue;
                        pCurrency.CurrentRate.Value = mxCurrency.CurrentRate.Value;
                        pCurrency.CurrentRate.Key = mxCurrency.CurrentRate.Key;
                        pCurrency.CurrentRate.OptionListDefined = mxCurrency.CurrentRate.OptionListDefined;
                        pCurrency.CurrentRate.OptionListExclusive = mxCurrency.CurrentRate.OptionListExclusive;
                        pCurrency.CurrentRate.Mandatory = mxCurrency.CurrentRate.Mandatory;
                        pCurrency.CurrentRate.OptionListId = mxCurrency.CurrentRate.OptionListId;
                        pCurrency.CurrentRate.ResourceId = mxCurrency.CurrentRate.ResourceId;
                        pCurrency.CurrentRate.Modifiable = mxCurrency.CurrentRate.Modifiable;
                        pCurrency.CurrentRate.FieldLabel = mxCurrency.CurrentRate.FieldLabel;
                        pCurrency.CurrentRate.FieldName = mxCurrency.CurrentRate.FieldName;
                        pCurrency.CurrentRate.Tag = mxCurrency.CurrentRate.Tag;
                        // This date field returns the same set of properties as the other two. Its
                        // Modifiable flag is copied near the end of the block rather than first.
                        pCurrency.CurrentRateEffectiveDate.NullPossible = mxCurrency.CurrentRateEffectiveDate.NullPossible;
                        pCurrency.CurrentRateEffectiveDate.TimeValue = mxCurrency.CurrentRateEffectiveDate.TimeValue;
                        pCurrency.CurrentRateEffectiveDate.DateValue = mxCurrency.CurrentRateEffectiveDate.DateValue;
                        pCurrency.CurrentRateEffectiveDate.Value = mxCurrency.CurrentRateEffectiveDate.Value;
                        pCurrency.CurrentRateEffectiveDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        pCurrency.CurrentRateEffectiveDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        pCurrency.CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        pCurrency.CurrentRateEffectiveDate.Key = mxCurrency.CurrentRateEffectiveDate.Key;
                        pCurrency.CurrentRateEffectiveDate.OptionListDefined = mxCurrency.CurrentRateEffectiveDate.OptionListDefined;
                        pCurrency.CurrentRateEffectiveDate.OptionListExclusive = mxCurrency.CurrentRateEffectiveDate.OptionListExclusive;
                        pCurrency.CurrentRateEffectiveDate.Mandatory = mxCurrency.CurrentRateEffectiveDate.Mandatory;
                        pCurrency.CurrentRateEffectiveDate.OptionListId = mxCurrency.CurrentRateEffectiveDate.OptionListId;
                        pCurrency.CurrentRateEffectiveDate.ResourceId = mxCurrency.CurrentRateEffectiveDate.ResourceId;
                        pCurrency.CurrentRateEffectiveDate.Modifiable = mxCurrency.CurrentRateEffectiveDate.Modifiable;
                        pCurrency.CurrentRateEffectiveDate.FieldLabel = mxCurrency.CurrentRateEffectiveDate.FieldLabel;
                        pCurrency.CurrentRateEffectiveDate.FieldName = mxCurrency.CurrentRateEffectiveDate.FieldName;
                        pCurrency.CurrentRateEffectiveDate.Tag = mxCurrency.CurrentRateEffectiveDate.Tag;
                        pCurrency.Requestor.MustBeUserOrGroupKey = mxCurrency.Requestor.MustBeUserOrGroupKey;
                        pCurrency.Requestor.MustBeUserKey = mxCurrency.Requestor.MustBeUserKey;
                        pCurrency.Requestor.MaximumCharacters = mxCurrency.Requestor.MaximumCharacters;
                        pCurrency.Requestor.MinimumCharacters = mxCurrency.Requestor.MinimumCharacters;
                        pCurrency.Requestor.Value = mxCurrency.Requestor.Value;
                        pCurrency.Requestor.Key = mxCurrency.Requestor.Key;
                        pCurrency.Requestor.OptionListDefined = mxCurrency.Requestor.OptionListDefined;
                        pCurrency.Requestor.OptionListExclusive = mxCurrency.Requestor.OptionListExclusive;
                        pCurrency.Requestor.Mandatory = mxCurrency.Requestor.Mandatory;
                        pCurrency.Requestor.OptionListId = mxCurrency.Requestor.OptionListId;
                        pCurrency.Requestor.ResourceId = mxCurrency.Requestor.ResourceId;
                        pCurrency.Requestor.Modifiable = mxCurrency.Requestor.Modifiable;
                        pCurrency.Requestor.FieldLabel = mxCurrency.Requestor.FieldLabel;
                        pCurrency.Requestor.FieldName = mxCurrency.Requestor.FieldName;
                        pCurrency.Requestor.Tag = mxCurrency.Requestor.Tag;
                        // IsCorporateCurrency is never sent in, only read back, so the caller
                        // learns it from the updated object.
                        pCurrency.IsCorporateCurrency = mxCurrency.IsCorporateCurrency;
                        // Returned without a null test, so a null from the library replaces the
                        // caller's value, although a null was ignored on the way in.
                        pCurrency.OwnerAddressBook = mxCurrency.OwnerAddressBook;
            // The key is copied last, so after a successful call pCurrency carries the key the
            // library holds for the record. This matters when the caller sent no key.
            pCurrency.Key = mxCurrency.Key; 

        }
        catch( MxException e )
        {
            // If the exception came from Update or earlier, nothing in pCurrency has been changed
            // yet. Only the return flag and errMsg report the failure.
            bReturn = false;

            // The caller gets the library's message and detail text, and the exception is not
            // rethrown.
            errMsg = new ErrorMessage( );
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            
        }
        
        // True means the update ran without an MxException; it says nothing else about the stored
        // currency.
        return bReturn;
    } // CurrencyAccessUpdate


    /// <summary>
    /// Asks the case library whether a customer notification template is set for the case-create
    /// event and passes the answer back through ReturnValue. The bool result only says whether the
    /// call succeeded. With true, ReturnValue holds the answer. With false, ReturnValue keeps the
    /// value the caller passed in and errMsg explains the failure.
    /// </summary>
    [WebMethod]
    /// <summary>
    /// Checks if a template for the customer notification is defined for CS Case create event.	
    /// </summary>
    public bool CSCaseAccessIsCustomerNotificationTemplateDefinedForCSCaseCreate(String sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    { 
        // Same success convention as CurrencyAccessUpdate: true unless an MxException is caught.
        bool bReturn = true;
        errMsg = null;
        
        try
        {
            // Acquire the master library object
            Valraria.Data.AddressBookMaster mxAddressBook = this.GetAddressBookMaster();

            // Call the CreateCSCaseAccess method to get CSCaseAccess object
            Valraria.Data.CSCaseAccess mxCSCaseAccess = mxAddressBook.CreateCSCaseAccess(sLoginString);
            
            // Set before the query, in the same order as in the currency update.
            mxCSCaseAccess.PopulateFieldLabels = false;

            // ReturnValue is assigned only here, so it changes only if the library call returns
            // normally.
            ReturnValue = mxCSCaseAccess.IsCustomerNotificationTemplateDefinedForCSCaseCreate();

        }
        catch( MxException e )
        {
            // Failure is reported the same way as in the currency update: a false return plus an
            // ErrorMessage built from the exception.
            bReturn = false;

            errMsg = new ErrorMessage( );
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
            
        }
        
        // A true return with ReturnValue false means no template is defined. This differs from a
        // false return, which means the check itself failed.
        return bReturn;
    } // CSCaseAccessIsCustomerNotificationTemplateDefinedForCSCaseCreate

} // class ValrariaWebServiceData
