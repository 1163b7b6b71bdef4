using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using Valraria.Data;
using System.Web.Configuration;

using System.Collections.Generic;



public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// This function calls <see cref="Valraria.Data.OptionAccess.KeyFieldListKeyToInt(System.String)">OptionAccess.KeyFieldListKeyToInt</see> to convert an Option Key Field List Key to a Field Value Number. 
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="sKeyFieldListKey">
    /// \n  The key to the desired field list
    /// </param>
    /// <param name="ReturnValue">
    /// The value number for sKeyFieldListKey
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool OptionAccessKeyFieldListKeyToInt(string sLoginString, string sKeyFieldListKey, ref int ReturnValue, out ErrorMessage errMsg)
    {
        // Each web method follows the same contract. It returns true with errMsg left null on
        // success. It returns false with errMsg filled from the MxException on failure. Only
        // MxException is caught, so any other exception escapes the method and reaches the client
        // as a SOAP fault instead of an ErrorMessage.
        bool bRetVal = true;
        // errMsg is an out parameter, so it must be assigned on every path. Setting it to null
        // first covers the success path.
        errMsg = null;

        try
        {
            // A new address book master and access object are obtained on every call from the
            // caller's login string. Nothing is kept between calls, so each request stands on its
            // own login.
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            Valraria.Data.OptionAccess oOptionAccess = oABMast.CreateOptionAccess(sLoginString);
            // The flag is set before the access object is used so that it applies to the call that
            // follows. The same step appears before each Valraria.Data call in this service.
            oOptionAccess.PopulateFieldLabels = false;

            // ReturnValue is a ref parameter. It is assigned only when the conversion returns, so
            // on failure the caller gets back the value it sent.
            ReturnValue = oOptionAccess.KeyFieldListKeyToInt(sKeyFieldListKey);
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.UdfAccess.GetKeyFieldDefinitionListDescription(System.String)">UdfAccess.GetKeyFieldDefinitionListDescription</see> to Get the key field definition list description of all User Defined Field values.
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="sKeyFieldDefinitionList">
    /// \n   String containing one or more key field definitions identifying the user defined fields.
    /// </param>
    /// <param name="ReturnValue">
    /// The UDF description
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool DetailFieldAccessGetKeyFieldDefinitionListDescription(string sLoginString, string sKeyFieldDefinitionList, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            // The access object comes from CreateDetailFieldAccess, and its method is what this
            // web method exposes. The variable name oUdfAccess does not change which type is used.
            Valraria.Data.DetailFieldAccess oUdfAccess = oABMast.CreateDetailFieldAccess(sLoginString);
            oUdfAccess.PopulateFieldLabels = false;

            // The description is passed back as a string through the ref parameter. It is left
            // unchanged if an MxException is raised.
            ReturnValue = oUdfAccess.GetKeyFieldDefinitionListDescription(sKeyFieldDefinitionList);
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }




    /// <summary>
    /// This function calls <see cref="Valraria.Data.MxSearchString.DateNextMonthCode">Valraria.Data.MxSearchString.DateNextMonthCode</see> to get the search string code for the next month.
    /// </summary>
    /// <param name="ReturnValue">
    /// The code
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool MxSearchStringGetDateNextMonthCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            // This is a static property read. It needs no login string and no address book master,
            // so the only way this call reports failure is an MxException raised by the property
            // itself.
            ReturnValue = Valraria.Data.MxSearchString.DateNextMonthCode;
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.ArticleAccess.GetQ3EndDate(System.Int32)">ArticleAccess.GetQ3EndDate</see> to Finds the last day of 3rd Quarter in a given fiscal year
    /// </summary>
    /// <param name="sLoginString">\n   The login string</param>
    /// <param name="fiscalYear">\n   The specified fiscal year</param>
    /// <param name="ReturnValue">The last day of 3rd Quarter</param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool ArticleAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            Valraria.Data.ArticleAccess oArticleAccess = oABMast.CreateArticleAccess(sLoginString);
            oArticleAccess.PopulateFieldLabels = false;

            // fiscalYear is passed through unchecked. Any range rule on it is enforced by
            // GetQ3EndDate, and a rejection there comes back as false with errMsg.
            ReturnValue = oArticleAccess.GetQ3EndDate(fiscalYear);
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.UdfAccess.GetLoggedInUserKey()">UdfAccess.GetLoggedInUserKey</see> to
    /// Get the key of the user currently logged in.
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="ReturnValue">
    /// The login key
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool UdfAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            Valraria.Data.UdfAccess oUdfAccess = oABMast.CreateUdfAccess(sLoginString);
            oUdfAccess.PopulateFieldLabels = false;

            // The key returned depends on the login string used to create the access object. Two
            // callers with different logins can get different keys from the same service.
            ReturnValue = oUdfAccess.GetLoggedInUserKey();
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.AbEntryAccess.CopyNotes(System.String, System.String, System.String, System.Int32, System.String, System.Boolean)">AbEntryAccess.CopyNotes</see> to copy the notes from the source object to the target object.
    /// </summary>
    /// <param name="sLoginString">
    /// login string
    /// </param>
    /// <param name="sourceKey">
    /// The source object Key
    /// </param>
    /// <param name="targetKey">
    /// The target object
    /// </param>
    /// <param name="targetId">
    /// The target object id
    /// </param>
    /// <param name="targetNumber">
    /// The target object number
    /// </param>
    /// <param name="prefixText">
    /// The prefix text
    /// </param>
    /// <param name="deleteSource">
    /// A boolean value to identify whether the source object is to be deleted
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool AbEntryAccessCopyNotes(string sLoginString, string sourceKey, string targetKey, string targetId, int targetNumber, string prefixText, bool deleteSource, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            Valraria.Data.AbEntryAccess oAbEntryAccess = oABMast.CreateAbEntryAccess(sLoginString);
            oAbEntryAccess.PopulateFieldLabels = false;

            // CopyNotes returns nothing, so a true result only means no MxException was raised.
            // When deleteSource is true the source is removed as part of the same call. A failure
            // partway through is reported only through errMsg.
            oAbEntryAccess.CopyNotes(sourceKey, targetKey, targetId, targetNumber, prefixText, deleteSource);
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.ColumnSetupAccess.ReadTaskColumnSetupList()">ColumnSetupAccess.ReadTaskColumnSetupList</see> to get all system column setups for tasks.
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="ReturnValue">
    /// An array of Column Setups
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool ColumnSetupAccessReadTaskColumnSetupList(string sLoginString, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            Valraria.Data.ColumnSetupAccess oColumnSetupAccess = oABMast.CreateColumnSetupAccess(sLoginString);
            oColumnSetupAccess.PopulateFieldLabels = false;

            // The whole list is read before the output array is built. If this read throws
            // MxException, ReturnValue is left as the caller sent it and errMsg describes the
            // failure.
            Valraria.Data.ColumnSetupList oColumnSetupList = oColumnSetupAccess.ReadTaskColumnSetupList();

            // The array is sized from the list's Count before any element is filled, so an empty
            // setup list gives the caller an empty array rather than null. Every slot from 0 to
            // Count - 1 is filled by the loop below.
            ReturnValue = new ColumnSetup[oColumnSetupList.Count];
            // The index runs from 0 up to Count - 1, matching the array allocated above.
            for (int i = 0; i < oColumnSetupList.Count; i++)
            {
                // A fresh ColumnSetup is created for each slot before its nested members are
                // written. The lines below assign into Name, ObjectType, LastModifyDate, Owner,
                // ReadAccess and ColumnSetupId rather than replacing them. A slot that was never
                // created would throw a NullReferenceException, which is not an MxException and
                // would not be caught below.
                ReturnValue[i] = new ColumnSetup();
                // Each field is copied one by one from the Valraria.Data column setup into the
                // web service's own ColumnSetup type, so the SOAP response carries only the
                // members listed here. A member added to either type is not sent until a matching
                // line is added.
                ReturnValue[i].Name.MustBeUserOrGroupKey = oColumnSetupList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = oColumnSetupList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = oColumnSetupList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = oColumnSetupList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = oColumnSetupList[i].Name.Value;
                ReturnValue[i].Name.Key = oColumnSetupList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = oColumnSetupList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = oColumnSetupList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = oColumnSetupList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = oColumnSetupList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = oColumnSetupList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = oColumnSetupList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = oColumnSetupList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = oColumnSetupList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = oColumnSetupList[i].Name.Tag;
                // ObjectType and ColumnSetupId carry MaximumValue and MinimumValue where the text
                // fields carry character limits. The copy follows the shape of each field type, so
                // the groups are not interchangeable.
                ReturnValue[i].ObjectType.Value = oColumnSetupList[i].ObjectType.Value;
                ReturnValue[i].ObjectType.MaximumValue = oColumnSetupList[i].ObjectType.MaximumValue;
                ReturnValue[i].ObjectType.MinimumValue = oColumnSetupList[i].ObjectType.MinimumValue;
                ReturnValue[i].ObjectType.Key = oColumnSetupList[i].ObjectType.Key;
                ReturnValue[i].ObjectType.OptionListDefined = oColumnSetupList[i].ObjectType.OptionListDefined;
                ReturnValue[i].ObjectType.OptionListExclusive = oColumnSetupList[i].ObjectType.OptionListExclusive;
                ReturnValue[i].ObjectType.Mandatory = oColumnSetupList[i].ObjectType.Mandatory;
                ReturnValue[i].ObjectType.OptionListId = oColumnSetupList[i].ObjectType.OptionListId;
                ReturnValue[i].ObjectType.ResourceId = oColumnSetupList[i].ObjectType.ResourceId;
                ReturnValue[i].ObjectType.Modifiable = oColumnSetupList[i].ObjectType.Modifiable;
                ReturnValue[i].ObjectType.FieldLabel = oColumnSetupList[i].ObjectType.FieldLabel;
                ReturnValue[i].ObjectType.FieldName = oColumnSetupList[i].ObjectType.FieldName;
                ReturnValue[i].ObjectType.Tag = oColumnSetupList[i].ObjectType.Tag;
                ReturnValue[i].LastModifyDate.NullPossible = oColumnSetupList[i].LastModifyDate.NullPossible;
                ReturnValue[i].LastModifyDate.TimeValue = oColumnSetupList[i].LastModifyDate.TimeValue;
                ReturnValue[i].LastModifyDate.DateValue = oColumnSetupList[i].LastModifyDate.DateValue;
                ReturnValue[i].LastModifyDate.Value = oColumnSetupList[i].LastModifyDate.Value;
                // The three pattern values are read from static members of MxDateTime, not from
                // the list item. Every element gets the same patterns whatever its own date holds.
                ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LastModifyDate.Key = oColumnSetupList[i].LastModifyDate.Key;
                ReturnValue[i].LastModifyDate.OptionListDefined = oColumnSetupList[i].LastModifyDate.OptionListDefined;
                ReturnValue[i].LastModifyDate.OptionListExclusive = oColumnSetupList[i].LastModifyDate.OptionListExclusive;
                ReturnValue[i].LastModifyDate.Mandatory = oColumnSetupList[i].LastModifyDate.Mandatory;
                ReturnValue[i].LastModifyDate.OptionListId = oColumnSetupList[i].LastModifyDate.OptionListId;
                ReturnValue[i].LastModifyDate.ResourceId = oColumnSetupList[i].LastModifyDate.ResourceId;
                ReturnValue[i].LastModifyDate.Modifiable = oColumnSetupList[i].LastModifyDate.Modifiable;
                ReturnValue[i].LastModifyDate.FieldLabel = oColumnSetupList[i].LastModifyDate.FieldLabel;
                ReturnValue[i].LastModifyDate.FieldName = oColumnSetupList[i].LastModifyDate.FieldName;
                ReturnValue[i].LastModifyDate.Tag = oColumnSetupList[i].LastModifyDate.Tag;
                ReturnValue[i].Owner.MustBeUserOrGroupKey = oColumnSetupList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = oColumnSetupList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = oColumnSetupList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = oColumnSetupList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = oColumnSetupList[i].Owner.Value;
                ReturnValue[i].Owner.Key = oColumnSetupList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = oColumnSetupList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = oColumnSetupList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = oColumnSetupList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = oColumnSetupList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = oColumnSetupList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = oColumnSetupList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = oColumnSetupList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = oColumnSetupList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = oColumnSetupList[i].Owner.Tag;
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = oColumnSetupList[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = oColumnSetupList[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = oColumnSetupList[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = oColumnSetupList[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = oColumnSetupList[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = oColumnSetupList[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = oColumnSetupList[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = oColumnSetupList[i].ReadAccess.OptionListExclusive;
                ReturnValue[i].ReadAccess.Mandatory = oColumnSetupList[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = oColumnSetupList[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = oColumnSetupList[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = oColumnSetupList[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = oColumnSetupList[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = oColumnSetupList[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = oColumnSetupList[i].ReadAccess.Tag;
                ReturnValue[i].ColumnSetupId.Value = oColumnSetupList[i].ColumnSetupId.Value;
                ReturnValue[i].ColumnSetupId.MaximumValue = oColumnSetupList[i].ColumnSetupId.MaximumValue;
                ReturnValue[i].ColumnSetupId.MinimumValue = oColumnSetupList[i].ColumnSetupId.MinimumValue;
                ReturnValue[i].ColumnSetupId.Key = oColumnSetupList[i].ColumnSetupId.Key;
                ReturnValue[i].ColumnSetupId.OptionListDefined = oColumnSetupList[i].ColumnSetupId.OptionListDefined;
                ReturnValue[i].ColumnSetupId.OptionListExclusive = oColumnSetupList[i].ColumnSetupId.OptionListExclusive;
                ReturnValue[i].ColumnSetupId.Mandatory = oColumnSetupList[i].ColumnSetupId.Mandatory;
                ReturnValue[i].ColumnSetupId.OptionListId = oColumnSetupList[i].ColumnSetupId.OptionListId;
                ReturnValue[i].ColumnSetupId.ResourceId = oColumnSetupList[i].ColumnSetupId.ResourceId;
                ReturnValue[i].ColumnSetupId.Modifiable = oColumnSetupList[i].ColumnSetupId.Modifiable;
                ReturnValue[i].ColumnSetupId.FieldLabel = oColumnSetupList[i].ColumnSetupId.FieldLabel;
                ReturnValue[i].ColumnSetupId.FieldName = oColumnSetupList[i].ColumnSetupId.FieldName;
                ReturnValue[i].ColumnSetupId.Tag = oColumnSetupList[i].ColumnSetupId.Tag;
                ReturnValue[i].DisplayValue = oColumnSetupList[i].DisplayValue;
                // QuotasViewColumnSetupKey is also taken from a static member of
                // Valraria.Data.ColumnSetup. It is identical for every element.
                ReturnValue[i].QuotasViewColumnSetupKey = Valraria.Data.ColumnSetup.QuotasViewColumnSetupKey;
                ReturnValue[i].OwnerAddressBook = oColumnSetupList[i].OwnerAddressBook;
                ReturnValue[i].Key = oColumnSetupList[i].Key;
            }
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.EmailAccess.CalculateCorporateCurrencyEquivalent(System.String, System.Double, System.String)">EmailAccess.CalculateCorporateCurrencyEquivalent</see> to Calculate the equivalent value of currency relative to the Corporate Currency
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="sCurrencyKey">
    /// \n The key to the currency
    /// </param>
    /// <param name="dAmount">
    /// \n   The value to be calculated
    /// </param>
    /// <param name="sEffectiveDateTime">
    /// \n   The effective date time
    /// </param>
    /// <param name="ReturnValue">
    /// The equivalent amount in the Corporate Currency.
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool EmailAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            // The conversion is done through an EmailAccess object created from the caller's
            // login. The currency key, amount and effective date-time go through as given, and the
            // date-time stays a string.
            Valraria.Data.EmailAccess oEmailAccess = oABMast.CreateEmailAccess(sLoginString);
            oEmailAccess.PopulateFieldLabels = false;

            // The double result is written to the ref parameter only on success. A failed
            // conversion leaves the caller's own value in place rather than zero.
            ReturnValue = oEmailAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.CSCaseAccess.ReadCorporateCurrencyKey">CSCaseAccess.ReadCorporateCurrencyKey</see> to read the Key of the Corporate Currency
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="ReturnValue">
    /// The Key of the Corporate Currency
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool CSCaseAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            // The corporate currency key is read through a CSCaseAccess object. The key depends
            // only on the address book reached through the login string, not on any case.
            Valraria.Data.CSCaseAccess oCSCaseAccess = oABMast.CreateCSCaseAccess(sLoginString);
            oCSCaseAccess.PopulateFieldLabels = false;

            ReturnValue = oCSCaseAccess.ReadCorporateCurrencyKey();
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// Calls OpportunityAccess.Delete() to delete an opportunity.
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="sKey">
    /// The opportunity key
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool OpportunityAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            Valraria.Data.OpportunityAccess oOpportunityAccess = oABMast.CreateOpportunityAccess(sLoginString);
            oOpportunityAccess.PopulateFieldLabels = false;

            // Deletion is done by key. A missing or unusable key shows up as false plus errMsg
            // when Delete raises MxException. No other outcome is reported to the caller.
            oOpportunityAccess.Delete(sKey);
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.GlobalAccess.GetAddressBook(System.String, System.String)">GlobalAccess.GetAddressBook</see> to determine the full Address Book path from the database server path and the database identifier.
    /// </summary>
    /// <param name="dbServer">
    /// \n   The database server path
    /// </param>
    /// <param name="database">
    /// \n   Database identifier
    /// </param>
    /// <param name="ReturnValue">
    /// Address Book path
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool GlobalAccessGetAddressBook(string dbServer, string database, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            // GlobalAccess is constructed directly instead of through GetAddressBookMaster. This
            // is the one call here that takes no login string; it works only from the server path
            // and database identifier it is given.
            Valraria.Data.GlobalAccess oglobalAccess = null;

            oglobalAccess = new Valraria.Data.GlobalAccess();

            // If GetAddressBook throws MxException, ReturnValue keeps whatever value the caller
            // passed in, because it is a ref parameter.
            ReturnValue = oglobalAccess.GetAddressBook(dbServer, database);
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.CampaignAccess.DeleteAutoCampaignActivity(System.String)">CampaignAccess.DeleteAutoCampaignActivity</see> to delete an Auto Campaign Activity.
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="autoCampActKey">
    /// \n   The key to the Auto Campaign Activity
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool CampaignAccessDeleteAutoCampaignActivity(string sLoginString, string autoCampActKey, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            Valraria.Data.CampaignAccess oCampaignAccess = oABMast.CreateCampaignAccess(sLoginString);
            oCampaignAccess.PopulateFieldLabels = false;

            // As with the opportunity delete, success only means DeleteAutoCampaignActivity
            // completed without raising MxException.
            oCampaignAccess.DeleteAutoCampaignActivity(autoCampActKey);
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.CampaignAccountAccess.GetCurrentFiscalYear">CampaignAccountAccess.GetCurrentFiscalYear</see> to get the fiscal year for the current date.
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="ReturnValue">
    /// Fiscal Year for today's date
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool CampaignAccountAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            Valraria.Data.CampaignAccountAccess oCampaignAccountAccess = oABMast.CreateCampaignAccountAccess(sLoginString);
            oCampaignAccountAccess.PopulateFieldLabels = false;

            // The current fiscal year is worked out by the library from the current date. Two
            // calls made on either side of a fiscal year boundary can return different values.
            ReturnValue = oCampaignAccountAccess.GetCurrentFiscalYear();
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.TerritoryAccess.GetThisQuarterStartDate">TerritoryAccess.GetThisQuarterStartDate</see> to retrieve the starting date of this quarter.
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="ReturnValue">
    /// Start Date
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool TerritoryAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            Valraria.Data.TerritoryAccess oTerritoryAccess = oABMast.CreateTerritoryAccess(sLoginString);
            oTerritoryAccess.PopulateFieldLabels = false;

            // The quarter start date is returned as a string in whatever form
            // GetThisQuarterStartDate produces. No conversion is made here.
            ReturnValue = oTerritoryAccess.GetThisQuarterStartDate();
        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }



    /// <summary>
    /// This function calls <see cref="Valraria.Data.ColumnSetupAccess.ReadFiscalYearStartMonth">ColumnSetupAccess.ReadFiscalYearStartMonth</see> to get the fiscal year start month.
    /// </summary>
    /// <param name="sLoginString">
    /// \n   The login string
    /// </param>
    /// <param name="ReturnValue">
    /// The Current set start month
    /// </param>
    /// <param name="errMsg">Error or exception object</param>
    /// <returns>True if successful, False if failed</returns>
    [WebMethod]
    public bool ColumnSetupAccessReadFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth ReturnValue, out ErrorMessage errMsg)
    {
        bool bRetVal = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster oABMast = GetAddressBookMaster();

            // A ColumnSetupAccess object is used to read the fiscal year start month, the same
            // type as for the task column setups above.
            Valraria.Data.ColumnSetupAccess oColumnSetupAccess = oABMast.CreateColumnSetupAccess(sLoginString);

            oColumnSetupAccess.PopulateFieldLabels = false;

            // The month is read into a local first, so ReturnValue is assigned only after the read
            // has returned. If ReadFiscalYearStartMonth throws MxException, the caller's value is
            // left unchanged.
            Valraria.Data.FiscalYearStartMonth sResult = oColumnSetupAccess.ReadFiscalYearStartMonth();
            ReturnValue = FiscalYearStartMonth.January;

            ReturnValue = sResult;

        }
        catch (Valraria.Data.MxException oMxe)
        {
            bRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxe.ErrorDetail;
            errMsg.Message = oMxe.ErrorMessage;
        }

        return bRetVal;
    }
}
