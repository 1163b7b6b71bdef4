/*
 * Exposes six web methods on the partial web service, each following one pattern: get the
 * AddressBookMaster from GetAddressBookMaster, create an access object of one kind for the
 * caller's login string, set PopulateFieldLabels to false, and call a single library operation.
 * Five of them return a string through ReturnValue. FavoriteListAccessReadRecentEntryList instead
 * copies each library favorite-list entry, member by member, into a new array of web service
 * FavoriteList objects. All six report success through their bool result, and report failure
 * through an ErrorMessage built from a caught MxException. No state is shared between calls, and
 * no call order is required.
 */
using Valraria.Data;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

#pragma warning disable 162

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    //AccessGetThisQuarterStartDate
    [WebMethod()]
    public bool DocumentAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // result starts true and only the catch block clears it, so false means exactly that an
        // MxException was raised inside the try. Any other exception type is not caught here and
        // leaves the method without an errMsg.
        bool result = true;
        // errMsg is an out parameter and must be assigned on every path; assigning null first
        // means a successful call hands back null rather than an empty ErrorMessage.
        errMsg = null;
        try
        {
            // Nothing is cached across requests in this file; each call fetches the master and
            // builds a fresh access object scoped to sLoginString.
            Valraria.Data.AddressBookMaster objAddressBook = this.GetAddressBookMaster();
            Valraria.Data.DocumentAccess objDocumentAccess = objAddressBook.CreateDocumentAccess(sLoginString);
            // Each of the six methods clears PopulateFieldLabels on its access object before
            // making its library call.
            objDocumentAccess.PopulateFieldLabels = false;
            // ReturnValue is passed by ref, so if GetThisQuarterStartDate throws, this assignment
            // never runs and the caller gets its original string back together with false.
            ReturnValue = objDocumentAccess.GetThisQuarterStartDate();
        }
        catch(Valraria.Data.MxException error)
        {
            result = false;
            // Only the exception's ErrorDetail and ErrorMessage text reach the caller; the
            // exception object itself is not returned.
            errMsg = new ErrorMessage();
            errMsg.Detail = error.ErrorDetail;
            errMsg.Message = error.ErrorMessage;
        }

        // The caller must check this bool before trusting ReturnValue, since ReturnValue is still
        // present on failure.
        return result;
    }

    //AccessGetLastQuarterStartDate
    [WebMethod()]
    public bool AddressAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objAddressBook = this.GetAddressBookMaster();
            // Same steps as the previous method, but through an AddressAccess created from the
            // login string.
            Valraria.Data.AddressAccess objAddressAccess = objAddressBook.CreateAddressAccess(sLoginString);
            objAddressAccess.PopulateFieldLabels = false;
            // On an MxException this assignment is skipped, leaving the caller's ReturnValue as it
            // was passed in.
            ReturnValue = objAddressAccess.GetLastQuarterStartDate();
        }
        catch(Valraria.Data.MxException error)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = error.ErrorDetail;
            errMsg.Message = error.ErrorMessage;
        }

        return result;
    }

    //AccessGetMonthName
    [WebMethod()]
    public bool CurrencyAccessGetMonthName(string sLoginString, ref FiscalYearStartMonth month, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objAddressBook = this.GetAddressBookMaster();
            // A CurrencyAccess handles this request; the month is the only input besides the login
            // string.
            Valraria.Data.CurrencyAccess objCurrencyAccess = objAddressBook.CreateCurrencyAccess(sLoginString);
            objCurrencyAccess.PopulateFieldLabels = false;
			
			// The incoming value is copied into a Valraria.Data.FiscalYearStartMonth local before
			// the call, which relies on the web-service type being assignable to that library
			// type. It is assigned back afterwards only so the ref parameter still holds a value
			// on success.
			Valraria.Data.FiscalYearStartMonth localMonth = month;
            // The month name is computed from the local copy, so the library type is what
            // GetMonthName receives.
            ReturnValue = objCurrencyAccess.GetMonthName( localMonth );
			month = localMonth;
        }
        catch(Valraria.Data.MxException error)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = error.ErrorDetail;
            errMsg.Message = error.ErrorMessage;
        }

        return result;
    }

    //AccessGetLastQuarterStartDate
    [WebMethod()]
    public bool ResourceAccessGetLastQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objAddressBook = this.GetAddressBookMaster();
            // Same pattern once more, here through a ResourceAccess.
            Valraria.Data.ResourceAccess objResourceAccess = objAddressBook.CreateResourceAccess(sLoginString);
            objResourceAccess.PopulateFieldLabels = false;
            ReturnValue = objResourceAccess.GetLastQuarterStartDate();
        }
        catch(Valraria.Data.MxException error)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = error.ErrorDetail;
            errMsg.Message = error.ErrorMessage;
        }

        return result;
    }

    //AccessGetQ1StartDate
    [WebMethod()]
    public bool CustomizationAccessGetQ1StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objAddressBook = this.GetAddressBookMaster();
            // A CustomizationAccess serves the Q1 start date lookup.
            Valraria.Data.CustomizationAccess objCustomizationAccess = objAddressBook.CreateCustomizationAccess(sLoginString);
            objCustomizationAccess.PopulateFieldLabels = false;
            // fiscalYear is passed through unchanged; this method does no range checking, so any
            // validation happens inside GetQ1StartDate.
            ReturnValue = objCustomizationAccess.GetQ1StartDate( fiscalYear );
        }
        catch(Valraria.Data.MxException error)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = error.ErrorDetail;
            errMsg.Message = error.ErrorMessage;
        }

        return result;
    }

    //AccessReadRecentEntryList
    [WebMethod()]
    public bool FavoriteListAccessReadRecentEntryList(string sLoginString, ref FavoriteList[] ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster objAddressBook = this.GetAddressBookMaster();
            // The favorite-list access object is created from the same login string and configured
            // like the others before the read.
            Valraria.Data.FavoriteListAccess objFavoriteListAccess = objAddressBook.CreateFavoriteListAccess(sLoginString);
            objFavoriteListAccess.PopulateFieldLabels = false;
            // The library list is read once, and its Count both sizes the output array and bounds
            // the copy loop.
            Valraria.Data.FavoriteListList list = objFavoriteListAccess.ReadRecentEntryList();
            // A new array replaces whatever the caller passed in, so an empty list yields a
            // zero-length array, not null. For example, three recent entries give an array of
            // length 3, filled at indices 0 to 2.
            ReturnValue = new FavoriteList[list.Count];
            for( int i=0; i<list.Count; i++ )
            {
                // The lines below assign into the members of Owner, ReadAccess, Name, Creator,
                // CreationDate and AssociatedColumnSetup without creating those objects. A newly
                // constructed FavoriteList must therefore already hold non-null instances of each.
                ReturnValue[i] = new FavoriteList();
                // Owner is copied member by member: user or group key constraints, character
                // limits, value and key, option-list settings, and the mandatory, modifiable,
                // label, name and tag metadata. The same fifteen-member set is repeated for
                // ReadAccess, Name, Creator and AssociatedColumnSetup.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = list[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = list[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = list[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = list[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = list[i].Owner.Value;
                ReturnValue[i].Owner.Key = list[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = list[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = list[i].Owner.OptionListExclusive;

                // The second group copies field metadata rather than the stored value itself.
                ReturnValue[i].Owner.Mandatory = list[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = list[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = list[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = list[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = list[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = list[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = list[i].Owner.Tag;

                // ReadAccess takes the same fifteen members as Owner, from list[i].ReadAccess.
                ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = list[i].ReadAccess.MustBeUserOrGroupKey;
                ReturnValue[i].ReadAccess.MustBeUserKey = list[i].ReadAccess.MustBeUserKey;
                ReturnValue[i].ReadAccess.MaximumCharacters = list[i].ReadAccess.MaximumCharacters;
                ReturnValue[i].ReadAccess.MinimumCharacters = list[i].ReadAccess.MinimumCharacters;
                ReturnValue[i].ReadAccess.Value = list[i].ReadAccess.Value;
                ReturnValue[i].ReadAccess.Key = list[i].ReadAccess.Key;
                ReturnValue[i].ReadAccess.OptionListDefined = list[i].ReadAccess.OptionListDefined;
                ReturnValue[i].ReadAccess.OptionListExclusive = list[i].ReadAccess.OptionListExclusive;

                ReturnValue[i].ReadAccess.Mandatory = list[i].ReadAccess.Mandatory;
                ReturnValue[i].ReadAccess.OptionListId = list[i].ReadAccess.OptionListId;
                ReturnValue[i].ReadAccess.ResourceId = list[i].ReadAccess.ResourceId;
                ReturnValue[i].ReadAccess.Modifiable = list[i].ReadAccess.Modifiable;
                ReturnValue[i].ReadAccess.FieldLabel = list[i].ReadAccess.FieldLabel;
                ReturnValue[i].ReadAccess.FieldName = list[i].ReadAccess.FieldName;
                ReturnValue[i].ReadAccess.Tag = list[i].ReadAccess.Tag;

                // Name is copied with the same member set.
                ReturnValue[i].Name.MustBeUserOrGroupKey = list[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = list[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = list[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = list[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = list[i].Name.Value;
                ReturnValue[i].Name.Key = list[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = list[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = list[i].Name.OptionListExclusive;

                ReturnValue[i].Name.Mandatory = list[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = list[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = list[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = list[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = list[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = list[i].Name.FieldName;
                ReturnValue[i].Name.Tag = list[i].Name.Tag;

                // Creator is copied with the same member set.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = list[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = list[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = list[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = list[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = list[i].Creator.Value;
                ReturnValue[i].Creator.Key = list[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = list[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = list[i].Creator.OptionListExclusive;

                ReturnValue[i].Creator.Mandatory = list[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = list[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = list[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = list[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = list[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = list[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = list[i].Creator.Tag;

                // CreationDate carries a different set of members: NullPossible, TimeValue and
                // DateValue stand where the user-key constraints and character limits appear on
                // the text-like fields.
                ReturnValue[i].CreationDate.NullPossible = list[i].CreationDate.NullPossible;
                ReturnValue[i].CreationDate.TimeValue = list[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = list[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = list[i].CreationDate.Value;
                // The three patterns come from static members of Valraria.Data.MxDateTime, not
                // from list[i]. Every element in the array therefore carries the same pattern
                // strings.
                ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

                // From here on, CreationDate takes the same option-list and metadata members as
                // the other fields.
                ReturnValue[i].CreationDate.Key = list[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = list[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = list[i].CreationDate.OptionListExclusive;

                ReturnValue[i].CreationDate.Mandatory = list[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = list[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = list[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.Modifiable = list[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.FieldLabel = list[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = list[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = list[i].CreationDate.Tag;

                // AssociatedColumnSetup is copied with the same fifteen-member set as Owner.
                ReturnValue[i].AssociatedColumnSetup.MustBeUserOrGroupKey = list[i].AssociatedColumnSetup.MustBeUserOrGroupKey;
                ReturnValue[i].AssociatedColumnSetup.MustBeUserKey = list[i].AssociatedColumnSetup.MustBeUserKey;
                ReturnValue[i].AssociatedColumnSetup.MaximumCharacters = list[i].AssociatedColumnSetup.MaximumCharacters;
                ReturnValue[i].AssociatedColumnSetup.MinimumCharacters = list[i].AssociatedColumnSetup.MinimumCharacters;
                ReturnValue[i].AssociatedColumnSetup.Value = list[i].AssociatedColumnSetup.Value;
                ReturnValue[i].AssociatedColumnSetup.Key = list[i].AssociatedColumnSetup.Key;
                ReturnValue[i].AssociatedColumnSetup.OptionListDefined = list[i].AssociatedColumnSetup.OptionListDefined;
                ReturnValue[i].AssociatedColumnSetup.OptionListExclusive = list[i].AssociatedColumnSetup.OptionListExclusive;

                ReturnValue[i].AssociatedColumnSetup.Mandatory = list[i].AssociatedColumnSetup.Mandatory;
                ReturnValue[i].AssociatedColumnSetup.OptionListId = list[i].AssociatedColumnSetup.OptionListId;
                ReturnValue[i].AssociatedColumnSetup.ResourceId = list[i].AssociatedColumnSetup.ResourceId;
                ReturnValue[i].AssociatedColumnSetup.Modifiable = list[i].AssociatedColumnSetup.Modifiable;
                ReturnValue[i].AssociatedColumnSetup.FieldLabel = list[i].AssociatedColumnSetup.FieldLabel;
                ReturnValue[i].AssociatedColumnSetup.FieldName = list[i].AssociatedColumnSetup.FieldName;
                ReturnValue[i].AssociatedColumnSetup.Tag = list[i].AssociatedColumnSetup.Tag;

                // The last four assignments copy plain members of the entry itself rather than
                // members of a nested field object.
                ReturnValue[i].AssociatedColumnSetupName = list[i].AssociatedColumnSetupName;
                ReturnValue[i].DisplayName = list[i].DisplayName;
                ReturnValue[i].OwnerAddressBook = list[i].OwnerAddressBook;
                // Key is copied last. Once it is set, element i is complete, and the loop moves on
                // to i + 1.
                ReturnValue[i].Key = list[i].Key;
            }
        }
        catch(Valraria.Data.MxException error)
        {
            // If an MxException is thrown partway through the loop, ReturnValue already points at
            // the new array. The caller then receives that array with the elements after the
            // failing index still null, alongside false. A failure inside ReadRecentEntryList
            // itself leaves ReturnValue untouched.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = error.ErrorDetail;
            errMsg.Message = error.ErrorMessage;
        }

        // The bool return is the only signal that tells a complete array apart from a partial one.
        return result;
    }
}
