/*
 * Exposes data operations as SOAP web methods that share one pattern. Each method takes the login
 * string, gets an AddressBookMaster, creates the matching access object for that session, sets
 * PopulateFieldLabels to false on it and makes one call. Any results are copied field by field
 * from the Valraria.Data objects into new objects of the types named in the method signature,
 * since the returned data is never handed back directly. Only MxException is caught: its message
 * and detail become an ErrorMessage and the method returns false; any other exception is not
 * caught by these methods.
 */
using System;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// This class defines the methods that make up the web service.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    ///  The method is used to delete Territory Access
    /// </summary>
    /// <param name="sLoginString">String that represents the Login String for the current session</param>
    /// <param name="sKey">String that represents the  GUID of the Territory Access Object </param>
    /// <param name="errMsg"></param>
    /// <returns>A boolean value </returns>
    [WebMethod()]
    public bool TerritoryAccessDelete(String sLoginString, String sKey, out ErrorMessage errMsg)
    {
        // Starts as success so that every path through the try block returns true unless the
        // MxException handler below clears it; errMsg stays null on success, so callers can test
        // either the return value or errMsg.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            // Each call gets its own AddressBookMaster and access object, so no state is carried
            // between web method calls in this class.
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            // The access object is created from the caller's login string, so the delete runs in
            // that session's context; a bad login string surfaces only if the data layer throws
            // MxException.
            TerritoryAccess objTerritoryAccess = objAddressBookMaster.CreateTerritoryAccess(sLoginString);
            // Set before Delete so the access object is configured with field labels off for the
            // call that follows; every method in this class sets it the same way.
            objTerritoryAccess.PopulateFieldLabels = false;
            // Nothing is returned on success; if the key matches no record, the outcome depends
            // entirely on whether Delete throws MxException.
            objTerritoryAccess.Delete(sKey);
        }
        catch (MxException oMxException)
        {
            // Only the MxException type is translated; the ErrorMessage carries the exception's
            // ErrorMessage and ErrorDetail values so the SOAP client gets both without a fault.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        // true means Delete returned without an MxException; false means errMsg has been filled.
        return bSuccess;
    }
    /// <summary>
    ///  The method is used to gets the Q2 End Date for the Fiscal Year.
    /// </summary>
    /// <param name="sLoginString">String that represents the Login String for the current session</param>
    /// <param name="fiscalYear">A long value that represents the Fiscal Year</param>
    /// <param name="errMsg"></param>
    /// <param name="ReturnValue">A string inout to be returned as the value</param>
    /// <returns>A boolean value </returns>
    [WebMethod()]
    public bool CSCaseAccessGetQ2EndDate(String sLoginString, Int32 fiscalYear, ref String ReturnValue, out ErrorMessage errMsg)
    {
        // Same success/failure contract as TerritoryAccessDelete; ReturnValue is ref, so on
        // failure it keeps whatever the caller sent.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            CSCaseAccess objCSCaseAccess = objAddressBookMaster.CreateCSCaseAccess(sLoginString);
            objCSCaseAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only after GetQ2EndDate returns, so if it throws MxException
            // the caller's value is left unchanged; the fiscal year is passed through without a
            // range check here.
            ReturnValue = objCSCaseAccess.GetQ2EndDate(fiscalYear);
        }
        catch (MxException oMxException)
        {
            // Failure path: bSuccess false and errMsg filled from the exception; ReturnValue is
            // not touched in this branch.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bSuccess;
    }
    /// <summary>
    ///  The method is used to gets the Month Name for the specified calendar month.
    /// </summary>
    /// <param name="sLoginString">String that represents the Login String for the current session</param>
    /// <param name="month">FiscalYearStartMonth object as an inout parameter that represents the Month Name</param>
    /// <param name="ReturnValue">A string returned as a value that represents the Month name.</param>
    /// <param name="errMsg"></param>
    /// <returns>A boolean value </returns>
    [WebMethod()]
    public bool ResourceAccessGetMonthName(String sLoginString, ref FiscalYearStartMonth month, ref String ReturnValue, out ErrorMessage errMsg)
    {
        // month is ref and is written back on success, while ReturnValue receives the name; on
        // MxException neither is changed by this method.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            ResourceAccess objResourceAccess = objAddressBookMaster.CreateResourceAccess(sLoginString);
            objResourceAccess.PopulateFieldLabels = false;
            // The value is read into a local declared with the Valraria.Data type, then that local
            // is passed to GetMonthName.
            Valraria.Data.FiscalYearStartMonth tmpmonth = month;
            // The name string comes straight from GetMonthName with no mapping or fallback here,
            // so an unknown month behaves as the data layer decides.
            ReturnValue = objResourceAccess.GetMonthName(tmpmonth);
            // Writes the local back to the ref parameter, so the caller receives whatever value
            // the local holds after GetMonthName; this runs only if GetMonthName did not throw.
            month = tmpmonth;
        }
        catch (MxException oMxException)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bSuccess;
    }
    /// <summary>
    ///  The method is used to update the Campaign Subscriber 
    /// </summary>
    /// <param name="sLoginString">String that represents the Login String for the current session</param>
    /// <param name="campSubscriber">An AutoCampaignSubscriber object as an inout parameter that defines the Automatic Campaign Subscription</param>
    /// <param name="errMsg"></param>
    /// <returns>A boolean value </returns>
    [WebMethod()]
    public bool CampaignAccessUpdateAutoCampaignSubscriber(String sLoginString, ref AutoCampaignSubscriber campSubscriber, out ErrorMessage errMsg)
    {
        // campSubscriber is dereferenced along with its StartDate and NextDate, so all three must
        // be non-null; a NullReferenceException would not be turned into an ErrorMessage because
        // only MxException is caught.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            CampaignAccess objCampaignAccess = objAddressBookMaster.CreateCampaignAccess(sLoginString);
            objCampaignAccess.PopulateFieldLabels = false;
            // A fresh Valraria.Data object is built instead of passing the caller's object, and
            // only selected inputs are copied onto it: the key, the two dates, Status and
            // OwnerAddressBook.
            Valraria.Data.AutoCampaignSubscriber AutoCampaignSubscriberobj = new Valraria.Data.AutoCampaignSubscriber();
            // The key is applied only when it is non-null and non-empty; with a null or "" key the
            // fresh object keeps the key it was constructed with.
            if (campSubscriber.Key != null && campSubscriber.Key.Length > 0)
            {
                // ResetKey is used to set the key on the new object instead of assigning it
                // directly.
                AutoCampaignSubscriberobj.ResetKey(campSubscriber.Key);
            }
            // Modifiable is checked on the new object, not on the caller's copy, so a client
            // cannot force a StartDate change by sending Modifiable = true; if the fresh object
            // reports false, the whole StartDate input is ignored.
            if (AutoCampaignSubscriberobj.StartDate.Modifiable == true)
            {
                // TimeValue, DateValue and Value are each copied only when non-null, so a null
                // part in the request leaves the new object's default for that part, while Tag
                // below is copied even when null.
                if (campSubscriber.StartDate.TimeValue != null)
                {
                    AutoCampaignSubscriberobj.StartDate.TimeValue = campSubscriber.StartDate.TimeValue;
                }
                if (campSubscriber.StartDate.DateValue != null)
                {
                    AutoCampaignSubscriberobj.StartDate.DateValue = campSubscriber.StartDate.DateValue;
                }
                if (campSubscriber.StartDate.Value != null)
                {
                    AutoCampaignSubscriberobj.StartDate.Value = campSubscriber.StartDate.Value;
                }
                // Tag is copied unconditionally, unlike the three value parts above, so a null Tag
                // from the client is passed on as null.
                AutoCampaignSubscriberobj.StartDate.Tag = campSubscriber.StartDate.Tag;
            }
            // Same rule as StartDate: NextDate input is applied only if the new object reports the
            // field as modifiable, and null parts are skipped.
            if (AutoCampaignSubscriberobj.NextDate.Modifiable == true)
            {
                if (campSubscriber.NextDate.TimeValue != null)
                {
                    AutoCampaignSubscriberobj.NextDate.TimeValue = campSubscriber.NextDate.TimeValue;
                }
                if (campSubscriber.NextDate.DateValue != null)
                {
                    AutoCampaignSubscriberobj.NextDate.DateValue = campSubscriber.NextDate.DateValue;
                }
                if (campSubscriber.NextDate.Value != null)
                {
                    AutoCampaignSubscriberobj.NextDate.Value = campSubscriber.NextDate.Value;
                }
                // Tag copied unconditionally, mirroring the StartDate block.
                AutoCampaignSubscriberobj.NextDate.Tag = campSubscriber.NextDate.Tag;
            }
            // Status is always copied, with no null check or modifiability check.
            AutoCampaignSubscriberobj.Status = campSubscriber.Status;
            // OwnerAddressBook is copied only when the caller sent a value; null leaves the new
            // object's default in place.
            if (campSubscriber.OwnerAddressBook != null)
            {
                AutoCampaignSubscriberobj.OwnerAddressBook = campSubscriber.OwnerAddressBook;
            }
            // The update runs on the server-side object; everything after this line refreshes the
            // caller's ref object from that object, so the client sees the values as they stand
            // after the update.
            objCampaignAccess.UpdateAutoCampaignSubscriber(AutoCampaignSubscriberobj);
            // Copy-back overwrites every StartDate property, including metadata such as
            // Modifiable, Mandatory and FieldName, so values the client sent in these properties
            // are replaced.
            campSubscriber.StartDate.Modifiable = AutoCampaignSubscriberobj.StartDate.Modifiable;
            campSubscriber.StartDate.NullPossible = AutoCampaignSubscriberobj.StartDate.NullPossible;
            campSubscriber.StartDate.TimeValue = AutoCampaignSubscriberobj.StartDate.TimeValue;
            campSubscriber.StartDate.DateValue = AutoCampaignSubscriberobj.StartDate.DateValue;
            campSubscriber.StartDate.Value = AutoCampaignSubscriberobj.StartDate.Value;
            // The three pattern strings come from static members of Valraria.Data.MxDateTime, not
            // from the instance, so every returned date carries the same patterns.
            campSubscriber.StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            campSubscriber.StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            campSubscriber.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            campSubscriber.StartDate.Key = AutoCampaignSubscriberobj.StartDate.Key;
            campSubscriber.StartDate.OptionListDefined = AutoCampaignSubscriberobj.StartDate.OptionListDefined;
            campSubscriber.StartDate.OptionListExclusive = AutoCampaignSubscriberobj.StartDate.OptionListExclusive;
            campSubscriber.StartDate.Mandatory = AutoCampaignSubscriberobj.StartDate.Mandatory;
            campSubscriber.StartDate.OptionListId = AutoCampaignSubscriberobj.StartDate.OptionListId;
            campSubscriber.StartDate.ResourceId = AutoCampaignSubscriberobj.StartDate.ResourceId;
            campSubscriber.StartDate.FieldLabel = AutoCampaignSubscriberobj.StartDate.FieldLabel;
            campSubscriber.StartDate.FieldName = AutoCampaignSubscriberobj.StartDate.FieldName;
            campSubscriber.StartDate.Tag = AutoCampaignSubscriberobj.StartDate.Tag;
            // Same full copy-back for NextDate, including the static patterns and the Tag.
            campSubscriber.NextDate.Modifiable = AutoCampaignSubscriberobj.NextDate.Modifiable;
            campSubscriber.NextDate.NullPossible = AutoCampaignSubscriberobj.NextDate.NullPossible;
            campSubscriber.NextDate.TimeValue = AutoCampaignSubscriberobj.NextDate.TimeValue;
            campSubscriber.NextDate.DateValue = AutoCampaignSubscriberobj.NextDate.DateValue;
            campSubscriber.NextDate.Value = AutoCampaignSubscriberobj.NextDate.Value;
            campSubscriber.NextDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            campSubscriber.NextDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            campSubscriber.NextDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            campSubscriber.NextDate.Key = AutoCampaignSubscriberobj.NextDate.Key;
            campSubscriber.NextDate.OptionListDefined = AutoCampaignSubscriberobj.NextDate.OptionListDefined;
            campSubscriber.NextDate.OptionListExclusive = AutoCampaignSubscriberobj.NextDate.OptionListExclusive;
            campSubscriber.NextDate.Mandatory = AutoCampaignSubscriberobj.NextDate.Mandatory;
            campSubscriber.NextDate.OptionListId = AutoCampaignSubscriberobj.NextDate.OptionListId;
            campSubscriber.NextDate.ResourceId = AutoCampaignSubscriberobj.NextDate.ResourceId;
            campSubscriber.NextDate.FieldLabel = AutoCampaignSubscriberobj.NextDate.FieldLabel;
            campSubscriber.NextDate.FieldName = AutoCampaignSubscriberobj.NextDate.FieldName;
            campSubscriber.NextDate.Tag = AutoCampaignSubscriberobj.NextDate.Tag;
            // SubscriberFax, SubscriberEmail, SubscriberName, Campaign and Subscriber are never
            // sent to the update; the caller only receives them here, read from the object after
            // UpdateAutoCampaignSubscriber.
            campSubscriber.SubscriberFax = AutoCampaignSubscriberobj.SubscriberFax;
            campSubscriber.SubscriberEmail = AutoCampaignSubscriberobj.SubscriberEmail;
            campSubscriber.SubscriberName = AutoCampaignSubscriberobj.SubscriberName;
            campSubscriber.Campaign = AutoCampaignSubscriberobj.Campaign;
            campSubscriber.Subscriber = AutoCampaignSubscriberobj.Subscriber;
            campSubscriber.Status = AutoCampaignSubscriberobj.Status;
            campSubscriber.OwnerAddressBook = AutoCampaignSubscriberobj.OwnerAddressBook;
            // The key is copied back last, so a caller that sent an empty key gets the key held by
            // the updated object.
            campSubscriber.Key = AutoCampaignSubscriberobj.Key;
        }
        catch (MxException oMxException)
        {
            // On MxException the copy-back may not have run at all, since it follows the update,
            // so campSubscriber may still hold the caller's original values.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bSuccess;
    }
    /// <summary>
    ///  The method is used to Gets List of UDF's Read List method
    /// </summary>
    /// <param name="sLoginString">String that represents the Login String for the current session</param>
    /// <param name="sParentKey">String that represents the Parent Key</param>
    /// <param name="sFieldKey">String that represents the Field Key</param>
    /// <param name="errMsg"></param>
    /// <param name="ReturnValue">An MxFieldList object returned as a value that defines the udf's Read List method</param>
    /// <returns>A boolean value </returns>
    [WebMethod()]
    public bool DetailFieldAccessReadUdfList(String sLoginString, String sParentKey, String sFieldKey, ref MxField[] ReturnValue, out ErrorMessage errMsg)
    {
        // ReturnValue is replaced with a new array on success; if ReadUdfList throws, ReturnValue
        // keeps what the caller passed in, since it is assigned only after the read.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            DetailFieldAccess objDetailFieldAccess = objAddressBookMaster.CreateDetailFieldAccess(sLoginString);
            objDetailFieldAccess.PopulateFieldLabels = false;
            // The UDF list is read for the given parent and field keys; its entries are
            // polymorphic MxField values that the loop below copies according to their runtime
            // type.
            Valraria.Data.MxFieldList tmpReturnValue = objDetailFieldAccess.ReadUdfList(sParentKey, sFieldKey);
            // The output array is sized to Count, so an empty list gives a zero-length array, not
            // null; for example Count 4 gives slots 0 to 3, filled in order.
            ReturnValue = new MxField[tmpReturnValue.Count];
            for (int i = 0; i < tmpReturnValue.Count; i++)
            {
                // Null entries are kept as null in the same position, so indices line up with the
                // source list.
                if (tmpReturnValue[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if (tmpReturnValue[i].GetType() == typeof(Valraria.Data.MxInteger))
                {
                    // Type tests use GetType() ==, an exact match, so an instance of a subclass of
                    // MxInteger skips this branch and falls through to later tests, ending in the
                    // plain MxField branch if none match exactly. For MxInteger the value, range
                    // limits and common field metadata are copied.
                    ReturnValue[i] = new MxInteger();
                    ((MxInteger)ReturnValue[i]).Value = ((Valraria.Data.MxInteger)tmpReturnValue[i]).Value;
                    ((MxInteger)ReturnValue[i]).MaximumValue = ((Valraria.Data.MxInteger)tmpReturnValue[i]).MaximumValue;
                    ((MxInteger)ReturnValue[i]).MinimumValue = ((Valraria.Data.MxInteger)tmpReturnValue[i]).MinimumValue;
                    ((MxInteger)ReturnValue[i]).Key = ((Valraria.Data.MxInteger)tmpReturnValue[i]).Key;
                    ((MxInteger)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxInteger)tmpReturnValue[i]).OptionListDefined;
                    ((MxInteger)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxInteger)tmpReturnValue[i]).OptionListExclusive;
                    ((MxInteger)ReturnValue[i]).Mandatory = ((Valraria.Data.MxInteger)tmpReturnValue[i]).Mandatory;
                    ((MxInteger)ReturnValue[i]).OptionListId = ((Valraria.Data.MxInteger)tmpReturnValue[i]).OptionListId;
                    ((MxInteger)ReturnValue[i]).ResourceId = ((Valraria.Data.MxInteger)tmpReturnValue[i]).ResourceId;
                    ((MxInteger)ReturnValue[i]).Modifiable = ((Valraria.Data.MxInteger)tmpReturnValue[i]).Modifiable;
                    ((MxInteger)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxInteger)tmpReturnValue[i]).FieldLabel;
                    ((MxInteger)ReturnValue[i]).FieldName = ((Valraria.Data.MxInteger)tmpReturnValue[i]).FieldName;
                    ((MxInteger)ReturnValue[i]).Tag = ((Valraria.Data.MxInteger)tmpReturnValue[i]).Tag;
                }
                else if (tmpReturnValue[i].GetType() == typeof(Valraria.Data.MxString))
                {
                    // MxString copies its key-constraint flags and character limits besides the
                    // value and common metadata.
                    ReturnValue[i] = new MxString();
                    ((MxString)ReturnValue[i]).MustBeUserOrGroupKey = ((Valraria.Data.MxString)tmpReturnValue[i]).MustBeUserOrGroupKey;
                    ((MxString)ReturnValue[i]).MustBeUserKey = ((Valraria.Data.MxString)tmpReturnValue[i]).MustBeUserKey;
                    ((MxString)ReturnValue[i]).MaximumCharacters = ((Valraria.Data.MxString)tmpReturnValue[i]).MaximumCharacters;
                    ((MxString)ReturnValue[i]).MinimumCharacters = ((Valraria.Data.MxString)tmpReturnValue[i]).MinimumCharacters;
                    ((MxString)ReturnValue[i]).Value = ((Valraria.Data.MxString)tmpReturnValue[i]).Value;
                    ((MxString)ReturnValue[i]).Key = ((Valraria.Data.MxString)tmpReturnValue[i]).Key;
                    ((MxString)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxString)tmpReturnValue[i]).OptionListDefined;
                    ((MxString)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxString)tmpReturnValue[i]).OptionListExclusive;
                    ((MxString)ReturnValue[i]).Mandatory = ((Valraria.Data.MxString)tmpReturnValue[i]).Mandatory;
                    ((MxString)ReturnValue[i]).OptionListId = ((Valraria.Data.MxString)tmpReturnValue[i]).OptionListId;
                    ((MxString)ReturnValue[i]).ResourceId = ((Valraria.Data.MxString)tmpReturnValue[i]).ResourceId;
                    ((MxString)ReturnValue[i]).Modifiable = ((Valraria.Data.MxString)tmpReturnValue[i]).Modifiable;
                    ((MxString)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxString)tmpReturnValue[i]).FieldLabel;
                    ((MxString)ReturnValue[i]).FieldName = ((Valraria.Data.MxString)tmpReturnValue[i]).FieldName;
                    ((MxString)ReturnValue[i]).Tag = ((Valraria.Data.MxString)tmpReturnValue[i]).Tag;
                }
                else if (tmpReturnValue[i].GetType() == typeof(Valraria.Data.MxBoolean))
                {
                    // MxBoolean has no type-specific limits, so only Value plus the common
                    // metadata is copied.
                    ReturnValue[i] = new MxBoolean();
                    ((MxBoolean)ReturnValue[i]).Value = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).Value;
                    ((MxBoolean)ReturnValue[i]).Key = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).Key;
                    ((MxBoolean)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).OptionListDefined;
                    ((MxBoolean)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).OptionListExclusive;
                    ((MxBoolean)ReturnValue[i]).Mandatory = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).Mandatory;
                    ((MxBoolean)ReturnValue[i]).OptionListId = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).OptionListId;
                    ((MxBoolean)ReturnValue[i]).ResourceId = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).ResourceId;
                    ((MxBoolean)ReturnValue[i]).Modifiable = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).Modifiable;
                    ((MxBoolean)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).FieldLabel;
                    ((MxBoolean)ReturnValue[i]).FieldName = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).FieldName;
                    ((MxBoolean)ReturnValue[i]).Tag = ((Valraria.Data.MxBoolean)tmpReturnValue[i]).Tag;
                }
                else if (tmpReturnValue[i].GetType() == typeof(Valraria.Data.MxDouble))
                {
                    // MxDouble adds DecimalPlaces and the range limits to the common copy.
                    ReturnValue[i] = new MxDouble();
                    ((MxDouble)ReturnValue[i]).DecimalPlaces = ((Valraria.Data.MxDouble)tmpReturnValue[i]).DecimalPlaces;
                    ((MxDouble)ReturnValue[i]).MaximumValue = ((Valraria.Data.MxDouble)tmpReturnValue[i]).MaximumValue;
                    ((MxDouble)ReturnValue[i]).MinimumValue = ((Valraria.Data.MxDouble)tmpReturnValue[i]).MinimumValue;
                    ((MxDouble)ReturnValue[i]).Value = ((Valraria.Data.MxDouble)tmpReturnValue[i]).Value;
                    ((MxDouble)ReturnValue[i]).Key = ((Valraria.Data.MxDouble)tmpReturnValue[i]).Key;
                    ((MxDouble)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxDouble)tmpReturnValue[i]).OptionListDefined;
                    ((MxDouble)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxDouble)tmpReturnValue[i]).OptionListExclusive;
                    ((MxDouble)ReturnValue[i]).Mandatory = ((Valraria.Data.MxDouble)tmpReturnValue[i]).Mandatory;
                    ((MxDouble)ReturnValue[i]).OptionListId = ((Valraria.Data.MxDouble)tmpReturnValue[i]).OptionListId;
                    ((MxDouble)ReturnValue[i]).ResourceId = ((Valraria.Data.MxDouble)tmpReturnValue[i]).ResourceId;
                    ((MxDouble)ReturnValue[i]).Modifiable = ((Valraria.Data.MxDouble)tmpReturnValue[i]).Modifiable;
                    ((MxDouble)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxDouble)tmpReturnValue[i]).FieldLabel;
                    ((MxDouble)ReturnValue[i]).FieldName = ((Valraria.Data.MxDouble)tmpReturnValue[i]).FieldName;
                    ((MxDouble)ReturnValue[i]).Tag = ((Valraria.Data.MxDouble)tmpReturnValue[i]).Tag;
                }
                else if (tmpReturnValue[i].GetType() == typeof(Valraria.Data.MxDateTime))
                {
                    // As in the subscriber copy-back, the three patterns are taken from the static
                    // Valraria.Data.MxDateTime members, while NullPossible and the three value
                    // parts come from the instance.
                    ReturnValue[i] = new MxDateTime();
                    ((MxDateTime)ReturnValue[i]).NullPossible = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).NullPossible;
                    ((MxDateTime)ReturnValue[i]).TimeValue = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).TimeValue;
                    ((MxDateTime)ReturnValue[i]).DateValue = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).DateValue;
                    ((MxDateTime)ReturnValue[i]).Value = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).Value;
                    ((MxDateTime)ReturnValue[i]).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((MxDateTime)ReturnValue[i]).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((MxDateTime)ReturnValue[i]).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((MxDateTime)ReturnValue[i]).Key = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).Key;
                    ((MxDateTime)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).OptionListDefined;
                    ((MxDateTime)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).OptionListExclusive;
                    ((MxDateTime)ReturnValue[i]).Mandatory = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).Mandatory;
                    ((MxDateTime)ReturnValue[i]).OptionListId = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).OptionListId;
                    ((MxDateTime)ReturnValue[i]).ResourceId = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).ResourceId;
                    ((MxDateTime)ReturnValue[i]).Modifiable = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).Modifiable;
                    ((MxDateTime)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).FieldLabel;
                    ((MxDateTime)ReturnValue[i]).FieldName = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).FieldName;
                    ((MxDateTime)ReturnValue[i]).Tag = ((Valraria.Data.MxDateTime)tmpReturnValue[i]).Tag;
                }
                else if (tmpReturnValue[i].GetType() == typeof(Valraria.Data.MxLong))
                {
                    // MxLong copies the same shape as MxInteger: range limits, value and common
                    // metadata.
                    ReturnValue[i] = new MxLong();
                    ((MxLong)ReturnValue[i]).MaximumValue = ((Valraria.Data.MxLong)tmpReturnValue[i]).MaximumValue;
                    ((MxLong)ReturnValue[i]).MinimumValue = ((Valraria.Data.MxLong)tmpReturnValue[i]).MinimumValue;
                    ((MxLong)ReturnValue[i]).Value = ((Valraria.Data.MxLong)tmpReturnValue[i]).Value;
                    ((MxLong)ReturnValue[i]).Key = ((Valraria.Data.MxLong)tmpReturnValue[i]).Key;
                    ((MxLong)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxLong)tmpReturnValue[i]).OptionListDefined;
                    ((MxLong)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxLong)tmpReturnValue[i]).OptionListExclusive;
                    ((MxLong)ReturnValue[i]).Mandatory = ((Valraria.Data.MxLong)tmpReturnValue[i]).Mandatory;
                    ((MxLong)ReturnValue[i]).OptionListId = ((Valraria.Data.MxLong)tmpReturnValue[i]).OptionListId;
                    ((MxLong)ReturnValue[i]).ResourceId = ((Valraria.Data.MxLong)tmpReturnValue[i]).ResourceId;
                    ((MxLong)ReturnValue[i]).Modifiable = ((Valraria.Data.MxLong)tmpReturnValue[i]).Modifiable;
                    ((MxLong)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxLong)tmpReturnValue[i]).FieldLabel;
                    ((MxLong)ReturnValue[i]).FieldName = ((Valraria.Data.MxLong)tmpReturnValue[i]).FieldName;
                    ((MxLong)ReturnValue[i]).Tag = ((Valraria.Data.MxLong)tmpReturnValue[i]).Tag;
                }
                else if (tmpReturnValue[i].GetType() == typeof(Valraria.Data.MxTable))
                {
                    // The Items array is sized to the source table's item count and each Option is
                    // rebuilt field by field, so an empty table gives a zero-length Items array.
                    ReturnValue[i] = new MxTable();
                    ((MxTable)ReturnValue[i]).Items = new Option[((Valraria.Data.MxTable)tmpReturnValue[i]).Items.Count];
                    // The inner loop uses j and re-casts the source entry on each access; every
                    // Option property, including Key and OwnerAddressBook, is copied one to one.
                    for (int j = 0; j < ((Valraria.Data.MxTable)tmpReturnValue[i]).Items.Count; j++)
                    {
                        ((MxTable)ReturnValue[i]).Items[j] = new Option();
                        ((MxTable)ReturnValue[i]).Items[j].Tag = ((Valraria.Data.MxTable)tmpReturnValue[i]).Items[j].Tag;
                        ((MxTable)ReturnValue[i]).Items[j].Default = ((Valraria.Data.MxTable)tmpReturnValue[i]).Items[j].Default;
                        ((MxTable)ReturnValue[i]).Items[j].Inactive = ((Valraria.Data.MxTable)tmpReturnValue[i]).Items[j].Inactive;
                        ((MxTable)ReturnValue[i]).Items[j].AlternateSortValue = ((Valraria.Data.MxTable)tmpReturnValue[i]).Items[j].AlternateSortValue;
                        ((MxTable)ReturnValue[i]).Items[j].FieldValue = ((Valraria.Data.MxTable)tmpReturnValue[i]).Items[j].FieldValue;
                        ((MxTable)ReturnValue[i]).Items[j].DisplayValue = ((Valraria.Data.MxTable)tmpReturnValue[i]).Items[j].DisplayValue;
                        ((MxTable)ReturnValue[i]).Items[j].InternalOptionListId = ((Valraria.Data.MxTable)tmpReturnValue[i]).Items[j].InternalOptionListId;
                        ((MxTable)ReturnValue[i]).Items[j].OptionListId = ((Valraria.Data.MxTable)tmpReturnValue[i]).Items[j].OptionListId;
                        ((MxTable)ReturnValue[i]).Items[j].OwnerAddressBook = ((Valraria.Data.MxTable)tmpReturnValue[i]).Items[j].OwnerAddressBook;
                        ((MxTable)ReturnValue[i]).Items[j].Key = ((Valraria.Data.MxTable)tmpReturnValue[i]).Items[j].Key;
                    }
                    ((MxTable)ReturnValue[i]).Key = ((Valraria.Data.MxTable)tmpReturnValue[i]).Key;
                    ((MxTable)ReturnValue[i]).OptionListDefined = ((Valraria.Data.MxTable)tmpReturnValue[i]).OptionListDefined;
                    ((MxTable)ReturnValue[i]).OptionListExclusive = ((Valraria.Data.MxTable)tmpReturnValue[i]).OptionListExclusive;
                    ((MxTable)ReturnValue[i]).Mandatory = ((Valraria.Data.MxTable)tmpReturnValue[i]).Mandatory;
                    ((MxTable)ReturnValue[i]).OptionListId = ((Valraria.Data.MxTable)tmpReturnValue[i]).OptionListId;
                    ((MxTable)ReturnValue[i]).ResourceId = ((Valraria.Data.MxTable)tmpReturnValue[i]).ResourceId;
                    ((MxTable)ReturnValue[i]).Modifiable = ((Valraria.Data.MxTable)tmpReturnValue[i]).Modifiable;
                    ((MxTable)ReturnValue[i]).FieldLabel = ((Valraria.Data.MxTable)tmpReturnValue[i]).FieldLabel;
                    ((MxTable)ReturnValue[i]).FieldName = ((Valraria.Data.MxTable)tmpReturnValue[i]).FieldName;
                    ((MxTable)ReturnValue[i]).Tag = ((Valraria.Data.MxTable)tmpReturnValue[i]).Tag;
                }
                else
                {
                    // Fallback for any runtime type not matched exactly above: only the base
                    // MxField properties are copied, so properties specific to that type are not
                    // sent to the client.
                    ReturnValue[i] = new MxField();
                    ReturnValue[i].Key = tmpReturnValue[i].Key;
                    ReturnValue[i].OptionListDefined = tmpReturnValue[i].OptionListDefined;
                    ReturnValue[i].OptionListExclusive = tmpReturnValue[i].OptionListExclusive;
                    ReturnValue[i].Mandatory = tmpReturnValue[i].Mandatory;
                    ReturnValue[i].OptionListId = tmpReturnValue[i].OptionListId;
                    ReturnValue[i].ResourceId = tmpReturnValue[i].ResourceId;
                    ReturnValue[i].Modifiable = tmpReturnValue[i].Modifiable;
                    ReturnValue[i].FieldLabel = tmpReturnValue[i].FieldLabel;
                    ReturnValue[i].FieldName = tmpReturnValue[i].FieldName;
                    ReturnValue[i].Tag = tmpReturnValue[i].Tag;
                }
            }
        }
        catch (MxException oMxException)
        {
            // On MxException partway through the loop, ReturnValue has already been replaced and
            // may hold only the entries copied so far.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        return bSuccess;
    }
    /// <summary>
    ///  The method is used to gets the User List used by the Opportunity Access Object
    /// </summary>
    /// <param name="sLoginString">String that represents the Login String for the current session</param>
    /// <param name="sSalesTeamKey">String that represents the SalesTeamKey </param>
    /// <param name="errMsg"></param>
    /// <param name="ReturnValue">An Option List as a return value </param>
    /// <returns>A boolean value </returns>
    [WebMethod()]
    public bool OpportunityAccessReadUserList(String sLoginString, String sSalesTeamKey, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        // Same ref and error contract as the UDF read: ReturnValue is replaced only after
        // ReadUserList returns.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            OpportunityAccess objOpportunityAccess = objAddressBookMaster.CreateOpportunityAccess(sLoginString);
            objOpportunityAccess.PopulateFieldLabels = false;
            // Reads the user option list for the given sales team key; the key is passed through
            // with no validation here.
            Valraria.Data.OptionList tmpReturnValue = objOpportunityAccess.ReadUserList(sSalesTeamKey);
            // An empty OptionList gives a zero-length array; for example Count 3 gives a
            // three-slot array filled in the source order.
            ReturnValue = new Option[tmpReturnValue.Count];
            for (int i = 0; i < tmpReturnValue.Count; i++)
            {
                // Each entry is read without a null check, so a null entry in the source list
                // would raise NullReferenceException, which the MxException handler does not
                // catch.
                ReturnValue[i] = new Option();
                ReturnValue[i].Tag = tmpReturnValue[i].Tag;
                ReturnValue[i].Default = tmpReturnValue[i].Default;
                ReturnValue[i].Inactive = tmpReturnValue[i].Inactive;
                ReturnValue[i].AlternateSortValue = tmpReturnValue[i].AlternateSortValue;
                ReturnValue[i].FieldValue = tmpReturnValue[i].FieldValue;
                ReturnValue[i].DisplayValue = tmpReturnValue[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = tmpReturnValue[i].InternalOptionListId;
                ReturnValue[i].OptionListId = tmpReturnValue[i].OptionListId;
                ReturnValue[i].OwnerAddressBook = tmpReturnValue[i].OwnerAddressBook;
                ReturnValue[i].Key = tmpReturnValue[i].Key;
            }
        }
        catch (MxException oMxException)
        {
            // Failure path mirrors the other methods; ReturnValue may already be the new, partly
            // filled array if the exception came from inside the loop.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = oMxException.ErrorDetail;
            errMsg.Message = oMxException.ErrorMessage;
        }
        // true means the read and the full copy loop finished; false means errMsg describes the
        // MxException.
        return bSuccess;
    }
}
