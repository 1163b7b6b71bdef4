/*
 * Exposes one SOAP web method per library call on the partial ValrariaWebServiceData service, each
 * wrapping a single operation of a per-login access object from Valraria.Data. Every method takes
 * the same path: get the AddressBookMaster through GetAddressBookMaster, create the matching
 * access object from the caller's login string, turn off PopulateFieldLabels, make one library
 * call, and hand any result back through a ref parameter. An MxException is turned into a false
 * return plus an ErrorMessage carrying the exception's detail and message, while other exception
 * types are not caught in these methods. ColumnSetupAccessReadColumnList also copies each library
 * column into the returned Column array member by member.
 */
using System.Collections;
using System.Web;
using System.Web.Services;
using Valraria.Data;



public partial class ValrariaWebServiceData : WebService {




	//============================================
	//   OpportunityAccess methods
	//============================================


	[WebMethod] public bool OpportunityAccessAddCompetitorLink
		(    string sLoginString,
			string pParentKey,
			string sCompetitorKey,
			bool bReplace,
			string sDescription,
			out ErrorMessage errMsg
		)
	{
		// bSuccess starts true and only the MxException handler clears it, so the boolean result
		// tells the client whether the library call finished without raising an MxException.
		bool bSuccess = true;
		// An out parameter must be assigned on every path before returning; null is what the
		// client receives on success, and an ErrorMessage is built only inside the catch.
		errMsg = null;

		try
		{
			// The master object is fetched at the start of every request, and all access objects
			// in this file are created from it.
			AddressBookMaster abMaster = GetAddressBookMaster();

			// The login string sent with each request is passed to the factory, so the competitor
			// link is added under that caller's login rather than a shared identity.
			OpportunityAccess OpportunityAccessLib = abMaster.CreateOpportunityAccess(sLoginString);
			// Every method in this file switches field label population off on its access object
			// before making its one library call; the setting applies only to the object created
			// for this request.
			OpportunityAccessLib.PopulateFieldLabels = false;

			// The four arguments are forwarded unchecked and in this order; what happens for an
			// empty key or for bReplace true versus false is decided inside the library, and
			// nothing but true comes back on success.
			OpportunityAccessLib.AddCompetitorLink( pParentKey, sCompetitorKey, bReplace, sDescription );
		}
		catch ( MxException e )
		{
			// Only MxException is handled here; any other exception type leaves the method and is
			// left to the web service framework.
			bSuccess = false;
			errMsg = new ErrorMessage();
			// The exception is flattened into the two ErrorMessage fields, so the client receives
			// the failure as an ordinary out value next to the false return.
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   FavoriteListAccess methods
	//============================================


	[WebMethod] public bool FavoriteListAccessSaveFiscalYearStartMonth
		(	string sLoginString,
			ref FiscalYearStartMonth startMonth,
			out ErrorMessage errMsg
		)
	{
		// Same success flag pattern as the other methods: true unless the catch below runs.
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			FavoriteListAccess favoriteListAccessLib = abMaster.CreateFavoriteListAccess(sLoginString);
			favoriteListAccessLib.PopulateFieldLabels = false;

			// The ref value goes through a local typed as Valraria.Data.FiscalYearStartMonth and
			// is assigned back after the save, so the response carries the same object that was
			// handed to SaveFiscalYearStartMonth.
			Valraria.Data.FiscalYearStartMonth startMonth_copy = startMonth;
			favoriteListAccessLib.SaveFiscalYearStartMonth( startMonth_copy );
			// This write-back runs only when the save returns normally; if the save throws,
			// startMonth keeps the value the client sent.
			startMonth = startMonth_copy;
		}
		catch ( MxException e )
		{
			// On failure the client gets false and the error, with startMonth echoed back as it
			// arrived.
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   ResourceAccess methods
	//============================================


	[WebMethod] public bool ResourceAccessGetNextQuarterStartDate
		(   string sLoginString,
			ref string ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// Each section repeats the same create-then-disable-labels steps, varying only the
			// access class that the factory on AddressBookMaster builds.
			ResourceAccess resourceAccessLib = abMaster.CreateResourceAccess(sLoginString);
			resourceAccessLib.PopulateFieldLabels = false;

			// The date arrives as a string in whatever format the library produces; no parsing or
			// reformatting happens here. Because ReturnValue is ref, a failed call leaves it at
			// the value the client sent.
			ReturnValue = resourceAccessLib.GetNextQuarterStartDate();
		}
		catch ( MxException e )
		{
			// A false return means ReturnValue was not overwritten, so clients should read errMsg
			// rather than the date.
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   TerritoryAccess methods
	//============================================


	[WebMethod] public bool TerritoryAccessReadCorporateCurrencyKey
		(   string sLoginString,
			ref string ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// A TerritoryAccess object is built for this caller only to read one value.
			TerritoryAccess territoryAccessLib = abMaster.CreateTerritoryAccess(sLoginString);
			territoryAccessLib.PopulateFieldLabels = false;

			// The corporate currency key is read under the caller's login and passed on unchanged,
			// including a null or empty result, since nothing here checks it.
			ReturnValue = territoryAccessLib.ReadCorporateCurrencyKey();
		}
		catch ( MxException e )
		{
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   ResourceAccess methods
	//============================================


	[WebMethod] public bool ResourceAccessGetQ3EndDate
		(   string sLoginString,
			int fiscalYear,
			ref string ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// This is the second ResourceAccess method in the file; it builds its own access
			// object rather than sharing one with GetNextQuarterStartDate.
			ResourceAccess resourceAccessLib = abMaster.CreateResourceAccess(sLoginString);
			resourceAccessLib.PopulateFieldLabels = false;

			// fiscalYear is forwarded without a range check; a year of 0 or a negative year
			// reaches GetQ3EndDate as is, and any MxException it raises becomes a false return
			// with errMsg set.
			ReturnValue = resourceAccessLib.GetQ3EndDate( fiscalYear );
		}
		catch ( MxException e )
		{
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   ConfigSettingAccess methods
	//============================================


	[WebMethod] public bool ConfigSettingAccessDelete
		(  string sLoginString,
			string sKey,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// The setting to delete is identified only by sKey, taken straight from the request.
			ConfigSettingAccess configSettingAccessLib = abMaster.CreateConfigSettingAccess(sLoginString);
			configSettingAccessLib.PopulateFieldLabels = false;

			// Delete produces no result, so success here means only that no MxException was
			// raised; whether a key that does not exist throws is decided by the library.
			configSettingAccessLib.Delete( sKey );
		}
		catch ( MxException e )
		{
			// A failed delete reports through errMsg exactly like the read methods do.
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   ColumnSetupAccess methods
	//============================================


	[WebMethod] public bool ColumnSetupAccessReadColumnList
		(   string sLoginString,
			string sColumnSetupKey,
			bool bStripProblemColumns,
			ref Column[] ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// The same ColumnSetupAccess type also serves ColumnSetupAccessGetCurrentFiscalMonth
			// further down, each creating its own instance.
			ColumnSetupAccess columnSetupAccessLib = abMaster.CreateColumnSetupAccess(sLoginString);
			columnSetupAccessLib.PopulateFieldLabels = false;

            // The setup key and the bStripProblemColumns flag come straight from the request; the
            // result is a positional list whose elements are cast to Valraria.Data.Column in the
            // loop below.
            ColumnList returnValValrariaColumnList = columnSetupAccessLib.ReadColumnList( sColumnSetupKey, bStripProblemColumns );
            // The array is sized to the list's Count, so an empty list yields a zero-length array,
            // the loop body never runs and the method still returns true.
            ReturnValue = new Column[returnValValrariaColumnList.Count];
            // Element i of the list fills ReturnValue[i]; for example a list of 3 columns gives
            // ReturnValue[0] to ReturnValue[2], each copied from the element at the same index.
            for( int i = 0; i < returnValValrariaColumnList.Count; i++ ){
                // A new Column is created per element and its nested members, such as
                // ColumnSetupId and Header, are written into directly, relying on the new Column
                // to provide them.
                ReturnValue[i] = new Column();
                // Every line repeats the as cast on the same element; an element of another type
                // would make the cast null, and the resulting NullReferenceException is not an
                // MxException, so the handler below would not catch it.
                ReturnValue[i].ColumnSetupId.Value = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.Value;
                // ColumnSetupId copies thirteen members: the value, its maximum and minimum, key,
                // option list settings, mandatory flag, option list id, resource id, modifiable
                // flag, field label, field name and tag.
                ReturnValue[i].ColumnSetupId.MaximumValue = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.MaximumValue;
                ReturnValue[i].ColumnSetupId.MinimumValue = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.MinimumValue;
                ReturnValue[i].ColumnSetupId.Key = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.Key;
                ReturnValue[i].ColumnSetupId.OptionListDefined = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.OptionListDefined;
                ReturnValue[i].ColumnSetupId.OptionListExclusive = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.OptionListExclusive;
                ReturnValue[i].ColumnSetupId.Mandatory = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.Mandatory;
                ReturnValue[i].ColumnSetupId.OptionListId = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.OptionListId;
                ReturnValue[i].ColumnSetupId.ResourceId = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.ResourceId;
                ReturnValue[i].ColumnSetupId.Modifiable = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.Modifiable;
                ReturnValue[i].ColumnSetupId.FieldLabel = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.FieldLabel;
                ReturnValue[i].ColumnSetupId.FieldName = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.FieldName;
                ReturnValue[i].ColumnSetupId.Tag = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnSetupId.Tag;
                // ColumnId copies the same thirteen members as ColumnSetupId, in the same order.
                ReturnValue[i].ColumnId.Value = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.Value;
                ReturnValue[i].ColumnId.MaximumValue = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.MaximumValue;
                ReturnValue[i].ColumnId.MinimumValue = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.MinimumValue;
                ReturnValue[i].ColumnId.Key = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.Key;
                ReturnValue[i].ColumnId.OptionListDefined = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.OptionListDefined;
                ReturnValue[i].ColumnId.OptionListExclusive = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.OptionListExclusive;
                ReturnValue[i].ColumnId.Mandatory = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.Mandatory;
                ReturnValue[i].ColumnId.OptionListId = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.OptionListId;
                ReturnValue[i].ColumnId.ResourceId = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.ResourceId;
                ReturnValue[i].ColumnId.Modifiable = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.Modifiable;
                ReturnValue[i].ColumnId.FieldLabel = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.FieldLabel;
                ReturnValue[i].ColumnId.FieldName = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.FieldName;
                ReturnValue[i].ColumnId.Tag = (returnValValrariaColumnList[i] as Valraria.Data.Column).ColumnId.Tag;
                // Header, like Text and SortText below, carries character limits and user or group
                // key constraints instead of MinimumValue and MaximumValue, so fifteen members are
                // copied for each.
                ReturnValue[i].Header.MustBeUserOrGroupKey = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.MustBeUserOrGroupKey;
                ReturnValue[i].Header.MustBeUserKey = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.MustBeUserKey;
                ReturnValue[i].Header.MaximumCharacters = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.MaximumCharacters;
                ReturnValue[i].Header.MinimumCharacters = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.MinimumCharacters;
                ReturnValue[i].Header.Value = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.Value;
                ReturnValue[i].Header.Key = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.Key;
                ReturnValue[i].Header.OptionListDefined = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.OptionListDefined;
                ReturnValue[i].Header.OptionListExclusive = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.OptionListExclusive;
                ReturnValue[i].Header.Mandatory = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.Mandatory;
                ReturnValue[i].Header.OptionListId = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.OptionListId;
                ReturnValue[i].Header.ResourceId = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.ResourceId;
                ReturnValue[i].Header.Modifiable = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.Modifiable;
                ReturnValue[i].Header.FieldLabel = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.FieldLabel;
                ReturnValue[i].Header.FieldName = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.FieldName;
                ReturnValue[i].Header.Tag = (returnValValrariaColumnList[i] as Valraria.Data.Column).Header.Tag;
                // Width copies the same thirteen members as the two id blocks, including its
                // minimum and maximum values.
                ReturnValue[i].Width.Value = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.Value;
                ReturnValue[i].Width.MaximumValue = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.MaximumValue;
                ReturnValue[i].Width.MinimumValue = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.MinimumValue;
                ReturnValue[i].Width.Key = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.Key;
                ReturnValue[i].Width.OptionListDefined = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.OptionListDefined;
                ReturnValue[i].Width.OptionListExclusive = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.OptionListExclusive;
                ReturnValue[i].Width.Mandatory = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.Mandatory;
                ReturnValue[i].Width.OptionListId = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.OptionListId;
                ReturnValue[i].Width.ResourceId = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.ResourceId;
                ReturnValue[i].Width.Modifiable = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.Modifiable;
                ReturnValue[i].Width.FieldLabel = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.FieldLabel;
                ReturnValue[i].Width.FieldName = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.FieldName;
                ReturnValue[i].Width.Tag = (returnValValrariaColumnList[i] as Valraria.Data.Column).Width.Tag;
                // Text uses the same fifteen members as Header.
                ReturnValue[i].Text.MustBeUserOrGroupKey = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.MustBeUserOrGroupKey;
                ReturnValue[i].Text.MustBeUserKey = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.MustBeUserKey;
                ReturnValue[i].Text.MaximumCharacters = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.MaximumCharacters;
                ReturnValue[i].Text.MinimumCharacters = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.MinimumCharacters;
                ReturnValue[i].Text.Value = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.Value;
                ReturnValue[i].Text.Key = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.Key;
                ReturnValue[i].Text.OptionListDefined = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.OptionListDefined;
                ReturnValue[i].Text.OptionListExclusive = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.OptionListExclusive;
                ReturnValue[i].Text.Mandatory = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.Mandatory;
                ReturnValue[i].Text.OptionListId = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.OptionListId;
                ReturnValue[i].Text.ResourceId = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.ResourceId;
                ReturnValue[i].Text.Modifiable = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.Modifiable;
                ReturnValue[i].Text.FieldLabel = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.FieldLabel;
                ReturnValue[i].Text.FieldName = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.FieldName;
                ReturnValue[i].Text.Tag = (returnValValrariaColumnList[i] as Valraria.Data.Column).Text.Tag;
                // SortText again uses the fifteen Header members.
                ReturnValue[i].SortText.MustBeUserOrGroupKey = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.MustBeUserOrGroupKey;
                ReturnValue[i].SortText.MustBeUserKey = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.MustBeUserKey;
                ReturnValue[i].SortText.MaximumCharacters = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.MaximumCharacters;
                ReturnValue[i].SortText.MinimumCharacters = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.MinimumCharacters;
                ReturnValue[i].SortText.Value = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.Value;
                ReturnValue[i].SortText.Key = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.Key;
                ReturnValue[i].SortText.OptionListDefined = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.OptionListDefined;
                ReturnValue[i].SortText.OptionListExclusive = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.OptionListExclusive;
                ReturnValue[i].SortText.Mandatory = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.Mandatory;
                ReturnValue[i].SortText.OptionListId = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.OptionListId;
                ReturnValue[i].SortText.ResourceId = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.ResourceId;
                ReturnValue[i].SortText.Modifiable = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.Modifiable;
                ReturnValue[i].SortText.FieldLabel = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.FieldLabel;
                ReturnValue[i].SortText.FieldName = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.FieldName;
                ReturnValue[i].SortText.Tag = (returnValValrariaColumnList[i] as Valraria.Data.Column).SortText.Tag;
                // IncludeIcon has neither value limits nor character limits, so only eleven
                // members are copied for it.
                ReturnValue[i].IncludeIcon.Value = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.Value;
                ReturnValue[i].IncludeIcon.Key = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.Key;
                ReturnValue[i].IncludeIcon.OptionListDefined = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.OptionListDefined;
                ReturnValue[i].IncludeIcon.OptionListExclusive = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.OptionListExclusive;
                ReturnValue[i].IncludeIcon.Mandatory = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.Mandatory;
                ReturnValue[i].IncludeIcon.OptionListId = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.OptionListId;
                ReturnValue[i].IncludeIcon.ResourceId = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.ResourceId;
                ReturnValue[i].IncludeIcon.Modifiable = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.Modifiable;
                ReturnValue[i].IncludeIcon.FieldLabel = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.FieldLabel;
                ReturnValue[i].IncludeIcon.FieldName = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.FieldName;
                ReturnValue[i].IncludeIcon.Tag = (returnValValrariaColumnList[i] as Valraria.Data.Column).IncludeIcon.Tag;
                // OwnerAddressBook and Key are copied as whole values. A member added to
                // Valraria.Data.Column is not carried across unless a matching line is added in
                // this loop.
                ReturnValue[i].OwnerAddressBook = (returnValValrariaColumnList[i] as Valraria.Data.Column).OwnerAddressBook;
                ReturnValue[i].Key = (returnValValrariaColumnList[i] as Valraria.Data.Column).Key;
            }
		}
		catch ( MxException e )
		{
			// An MxException from ReadColumnList arrives before ReturnValue is reassigned, so in
			// that case the client's own input array comes back unchanged with false.
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   DetailFieldAccess methods
	//============================================


	[WebMethod] public bool DetailFieldAccessGetQ2StartDate
		(   string sLoginString,
			int fiscalYear,
			ref string ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// The Q2 start date is read through DetailFieldAccess; several date helpers in this
			// file are reached through unrelated access classes, each web method calling the class
			// it is named after.
			DetailFieldAccess detailFieldAccessLib = abMaster.CreateDetailFieldAccess(sLoginString);
			detailFieldAccessLib.PopulateFieldLabels = false;

			// fiscalYear passes through unchanged and the date string is returned as the library
			// formats it.
			ReturnValue = detailFieldAccessLib.GetQ2StartDate( fiscalYear );
		}
		catch ( MxException e )
		{
			// As elsewhere, a failed lookup leaves ReturnValue as the client sent it.
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   AppointmentAccess methods
	//============================================


	[WebMethod] public bool AppointmentAccessReadLinkKeyListForRecurringSet
		(	string sLoginString,
			string appointmentKey,
			string userIdToUseInKey,
			ref ArrayList ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// The appointment lookup runs under the login supplied with this request.
			AppointmentAccess appointmentAccessLib = abMaster.CreateAppointmentAccess(sLoginString);
			appointmentAccessLib.PopulateFieldLabels = false;

			// appointmentKey and userIdToUseInKey are forwarded in that order; the returned
			// ArrayList replaces the client's reference as a whole and is neither copied nor
			// filtered here.
			ReturnValue = appointmentAccessLib.ReadLinkKeyListForRecurringSet( appointmentKey, userIdToUseInKey );
		}
		catch ( MxException e )
		{
			// If the read fails, the client's original list is echoed back along with false.
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   ColoringRuleAccess methods
	//============================================


	[WebMethod] public bool ColoringRuleAccessGetQ3StartDate
		(   string sLoginString,
			int fiscalYear,
			ref string ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// ColoringRuleAccess is created only to reach its Q3 start date helper.
			ColoringRuleAccess coloringRuleAccessLib = abMaster.CreateColoringRuleAccess(sLoginString);
			coloringRuleAccessLib.PopulateFieldLabels = false;

			// fiscalYear is passed without validation and the resulting string goes back
			// unchanged.
			ReturnValue = coloringRuleAccessLib.GetQ3StartDate( fiscalYear );
		}
		catch ( MxException e )
		{
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   TeamAccess methods
	//============================================


	[WebMethod] public bool TeamAccessGetNextQuarterEndDate
		(   string sLoginString,
			ref string ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// TeamAccess is created only to reach its next quarter end date helper.
			TeamAccess teamAccessLib = abMaster.CreateTeamAccess(sLoginString);
			teamAccessLib.PopulateFieldLabels = false;

			// No fiscal year is supplied for this lookup, so the library determines which quarter
			// counts as next.
			ReturnValue = teamAccessLib.GetNextQuarterEndDate();
		}
		catch ( MxException e )
		{
			// A failure leaves ReturnValue unchanged and reports through errMsg.
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   CompanyLibAccess methods
	//============================================


	[WebMethod] public bool CompanyLibAccessGetCurrentFiscalYear
		(   string sLoginString,
			ref int ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// CompanyLibAccess is created only to read the current fiscal year.
			CompanyLibAccess companyLibAccessLib = abMaster.CreateCompanyLibAccess(sLoginString);
			companyLibAccessLib.PopulateFieldLabels = false;

			// The year is an int, so on failure the client gets back whatever number it sent in,
			// for example 0 if it sent 0; the boolean result, not the number, shows whether the
			// value is real.
			ReturnValue = companyLibAccessLib.GetCurrentFiscalYear();
		}
		catch ( MxException e )
		{
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   ColumnSetupAccess methods
	//============================================


	[WebMethod] public bool ColumnSetupAccessGetCurrentFiscalMonth
		(   string sLoginString,
			ref int ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// A separate ColumnSetupAccess instance from the one in
			// ColumnSetupAccessReadColumnList, created for this call alone.
			ColumnSetupAccess columnSetupAccessLib = abMaster.CreateColumnSetupAccess(sLoginString);
			columnSetupAccessLib.PopulateFieldLabels = false;

			// The current fiscal month is returned as the library computes it; no range check is
			// applied here.
			ReturnValue = columnSetupAccessLib.GetCurrentFiscalMonth();
		}
		catch ( MxException e )
		{
			// As with the fiscal year, an int ReturnValue left over from the request cannot itself
			// signal failure, so errMsg and the false return carry it.
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   NoteAccess methods
	//============================================


	[WebMethod] public bool NoteAccessGetLoggedInDbServer
		(   string sLoginString,
			ref string ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// NoteAccess is created only to report which database server the login is using.
			NoteAccess noteAccessLib = abMaster.CreateNoteAccess(sLoginString);
			noteAccessLib.PopulateFieldLabels = false;

			// The server name is returned as the library reports it for this login.
			ReturnValue = noteAccessLib.GetLoggedInDbServer();
		}
		catch ( MxException e )
		{
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




	//============================================
	//   SearchCatalogAccess methods
	//============================================


	[WebMethod] public bool SearchCatalogAccessGetQ3EndDate
		(   string sLoginString,
			int fiscalYear,
			ref string ReturnValue,
			out ErrorMessage errMsg
		)
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			AddressBookMaster abMaster = GetAddressBookMaster();

			// SearchCatalogAccess is created only to reach its Q3 end date helper.
			SearchCatalogAccess searchCatalogAccessLib = abMaster.CreateSearchCatalogAccess(sLoginString);
			searchCatalogAccessLib.PopulateFieldLabels = false;

			// This mirrors ResourceAccessGetQ3EndDate but goes through SearchCatalogAccess;
			// fiscalYear is forwarded unchecked.
			ReturnValue = searchCatalogAccessLib.GetQ3EndDate( fiscalYear );
		}
		catch ( MxException e )
		{
			// A failure leaves ReturnValue as the client sent it and fills errMsg from the
			// MxException.
			bSuccess = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
		}
		return bSuccess;
	}




}
