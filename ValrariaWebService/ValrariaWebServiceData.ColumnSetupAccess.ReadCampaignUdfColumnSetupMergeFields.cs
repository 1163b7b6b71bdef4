/*
 * Exposes data-layer operations as SOAP web methods that all follow one pattern. Each call gets
 * the AddressBookMaster, creates an access object from the caller's login string, clears
 * PopulateFieldLabels on it, then runs a single data-layer call. List results are copied field by
 * field into the service's own types. An MxException becomes a false return plus an ErrorMessage;
 * any other exception leaves the method uncaught. The last method calls a static AddressBookMaster
 * member and needs no login string.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Returns the campaign UDF column-setup merge fields as Option objects. A true result means
    /// the array holds one Option for each item the data layer returned.
    /// </summary>
    [WebMethod]
    public bool ColumnSetupAccessReadCampaignUdfColumnSetupMergeFields(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bReturnValue = true;
        // errMsg is an out parameter, so it must be assigned on every path; callers see null
        // whenever the result is true.
        errMsg = null;

        try
        {
			Valraria.Data.AddressBookMaster sys = GetAddressBookMaster();
			Valraria.Data.ColumnSetupAccess aColumnSetupAccess = sys.CreateColumnSetupAccess(sLoginString);
			// Each call sets this property on its freshly created access object before the read,
			// so the setting is already in place when the read runs.
			aColumnSetupAccess.PopulateFieldLabels = false;
			Valraria.Data.OptionList lstReturnValue = aColumnSetupAccess.ReadCampaignUdfColumnSetupMergeFields();

			// The array is sized from the list count, so an empty list gives an empty array rather
			// than null.
			ReturnValue = new Option[lstReturnValue.Count];
			// The copy converts Valraria.Data options into the service's Option type property by
			// property. A property added to Option stays empty in the response until it is copied
			// here too.
			for (int i = 0; i < lstReturnValue.Count; i++)
			{
				ReturnValue[i] = new Option();
				ReturnValue[i].Tag = lstReturnValue[i].Tag;
				ReturnValue[i].Default = lstReturnValue[i].Default;
				ReturnValue[i].Inactive = lstReturnValue[i].Inactive;
				ReturnValue[i].AlternateSortValue = lstReturnValue[i].AlternateSortValue;
				ReturnValue[i].FieldValue = lstReturnValue[i].FieldValue;
				ReturnValue[i].DisplayValue = lstReturnValue[i].DisplayValue;
				ReturnValue[i].InternalOptionListId = lstReturnValue[i].InternalOptionListId;
				ReturnValue[i].OptionListId = lstReturnValue[i].OptionListId;
				ReturnValue[i].OwnerAddressBook = lstReturnValue[i].OwnerAddressBook;
				ReturnValue[i].Key = lstReturnValue[i].Key;
			}

        }
        catch (MxException ex)
        {
            // ReturnValue was assigned before the loop, so a failure part-way through the copy
            // leaves the caller with a partly filled array. A failure before that point leaves the
            // caller's original value.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bReturnValue;
    }

    /// <summary>
    /// Passes fiscalYear through unchanged and returns the Q2 start date as the string the data
    /// layer produces. No date parsing happens in this method.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessGetQ2StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bReturnValue = true;
        errMsg = null;

        try
        {
			Valraria.Data.AddressBookMaster sys = GetAddressBookMaster();
			Valraria.Data.OpportunityAccess aOpportunityAccess = sys.CreateOpportunityAccess(sLoginString);
			aOpportunityAccess.PopulateFieldLabels = false;
			ReturnValue = aOpportunityAccess.GetQ2StartDate(fiscalYear);

        }
        catch (MxException ex)
        {
            // On failure ReturnValue is not touched, because it is a ref parameter; callers must
            // check the bool before using it.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bReturnValue;
    }

    /// <summary>
    /// Uses the same pattern as the Q2 method, but reads the Q4 start date through a CurrencyAccess
    /// object.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bReturnValue = true;
        errMsg = null;

        try
        {
			Valraria.Data.AddressBookMaster sys = GetAddressBookMaster();
			Valraria.Data.CurrencyAccess aCurrencyAccess = sys.CreateCurrencyAccess(sLoginString);
			aCurrencyAccess.PopulateFieldLabels = false;
			ReturnValue = aCurrencyAccess.GetQ4StartDate(fiscalYear);

        }
        catch (MxException ex)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bReturnValue;
    }

    /// <summary>
    /// Converts dAmount for the given currency key at sEffectiveDateTime. The date stays a string
    /// here, so any parsing or validation happens in the data layer.
    /// </summary>
    [WebMethod]
    public bool EntityRightsAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bReturnValue = true;
        errMsg = null;

        try
        {
			Valraria.Data.AddressBookMaster sys = GetAddressBookMaster();
			Valraria.Data.EntityRightsAccess aEntityRightsAccess = sys.CreateEntityRightsAccess(sLoginString);
			aEntityRightsAccess.PopulateFieldLabels = false;
			ReturnValue = aEntityRightsAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);

        }
        catch (MxException ex)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bReturnValue;
    }

    /// <summary>
    /// The login string is used twice: once to create the access object and again as the argument
    /// that selects the user's groups.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        Boolean bReturnValue = true;
        errMsg = null;

        try
        {
			Valraria.Data.AddressBookMaster sys = GetAddressBookMaster();
			Valraria.Data.CampaignAccountAccess aCampaignAccountAccess = sys.CreateCampaignAccountAccess(sLoginString);
			aCampaignAccountAccess.PopulateFieldLabels = false;
			Valraria.Data.GroupList lstReturnValue = aCampaignAccountAccess.GetGroupListForLoggedInUser(sLoginString);

			// As with the options, an empty list gives a zero-length array.
			ReturnValue = new Group[lstReturnValue.Count];
			for (int i = 0; i < lstReturnValue.Count; i++)
			{
				ReturnValue[i] = new Group();
				// These lines write straight into the nested InternalGroupId, Name and Id objects
				// of the new Group, so they depend on the Group constructor having created those
				// objects. A NullReferenceException here would not be caught by the MxException
				// handler below.
				ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = lstReturnValue[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = lstReturnValue[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = lstReturnValue[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = lstReturnValue[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = lstReturnValue[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = lstReturnValue[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = lstReturnValue[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = lstReturnValue[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = lstReturnValue[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = lstReturnValue[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = lstReturnValue[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = lstReturnValue[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = lstReturnValue[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = lstReturnValue[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = lstReturnValue[i].InternalGroupId.Tag;
				// Name gets the same fifteen properties as InternalGroupId, in the same order;
				// keep the three blocks in step when a property changes.
				ReturnValue[i].Name.MustBeUserOrGroupKey = lstReturnValue[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = lstReturnValue[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = lstReturnValue[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = lstReturnValue[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = lstReturnValue[i].Name.Value;
				ReturnValue[i].Name.Key = lstReturnValue[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = lstReturnValue[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = lstReturnValue[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = lstReturnValue[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = lstReturnValue[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = lstReturnValue[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = lstReturnValue[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = lstReturnValue[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = lstReturnValue[i].Name.FieldName;
				ReturnValue[i].Name.Tag = lstReturnValue[i].Name.Tag;
				// Id is the third nested block, copied the same way.
				ReturnValue[i].Id.MustBeUserOrGroupKey = lstReturnValue[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = lstReturnValue[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = lstReturnValue[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = lstReturnValue[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = lstReturnValue[i].Id.Value;
				ReturnValue[i].Id.Key = lstReturnValue[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = lstReturnValue[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = lstReturnValue[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = lstReturnValue[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = lstReturnValue[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = lstReturnValue[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = lstReturnValue[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = lstReturnValue[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = lstReturnValue[i].Id.FieldName;
				ReturnValue[i].Id.Tag = lstReturnValue[i].Id.Tag;
				// OwnerAddressBook and Key belong to the group itself, not to a nested field, so
				// they are copied directly.
				ReturnValue[i].OwnerAddressBook = lstReturnValue[i].OwnerAddressBook;
				ReturnValue[i].Key = lstReturnValue[i].Key;
			}

        }
        catch (MxException ex)
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bReturnValue;
    }

    /// <summary>
    /// Calls a static AddressBookMaster member with only a database name: no login string and no
    /// access object are involved. Success is reported through the bool alone.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterRemoveAddressBookAuth(string dbName, out ErrorMessage errMsg)
    {
        Boolean bReturnValue = true;
        errMsg = null;

        try
        {
			AddressBookMaster.RemoveAddressBookAuth(dbName);

        }
        catch (MxException ex)
        {
            // Like the other methods, this turns only MxException into an ErrorMessage; other
            // exceptions propagate to the web service framework.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bReturnValue;
    }
}
