/*
 * Exposes operations of the Valraria.Data library (aliased MxWSO) as ASMX web methods on a partial
 * WebService class. Most methods follow the same path. GetAddressBookMaster supplies an
 * AddressBookMaster, which creates an access object tied to the caller's login string. Field
 * labels are then switched off on that object, one operation runs, and results go back through ref
 * parameters. No state is kept between calls, and each call builds its own objects. Success
 * returns true with errMsg left null; an MxException is caught and turned into false plus an
 * ErrorMessage carrying the exception's detail and message.
 */
using Valraria.Data;
using System.Web.Services;
using System.Xml.Serialization;
using System.Web;

using MxWSO = Valraria.Data;

    public partial class ValrariaWebServiceData : WebService {


#region UdfAccess

		 	 		
	/// <summary>
	/// Saves the fiscal year start month through a UdfAccess opened for sLoginString. The value
	/// comes in and goes back out through the ref parameter, so the caller sees the value as it
	/// stands after the save. Returns false with errMsg filled if the library raises MxException.
	/// </summary>
	[WebMethod]
    public bool UdfAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        // Starts as success; only the catch block below sets it to false.
        bool bReturn = true;
        // errMsg is an out parameter, so it must be assigned on every path. Null here means "no
        // error" unless the catch block replaces it.
        errMsg = null;

            try
            {
                // Fetched anew on each call; the access object below is created from it and used
                // only within this call.
                MxWSO.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
                // The access object is bound to the caller's login string, which is passed through
                // unchanged.
                MxWSO.UdfAccess mxUdfAccess = mxAddressBookMaster.CreateUdfAccess(sLoginString);
				// Every access object created in this class has PopulateFieldLabels turned off
				// before its first operation.
				mxUdfAccess.PopulateFieldLabels = false;

				// The incoming value is assigned to a local of the library's FiscalYearStartMonth
				// type, which is the type SaveFiscalYearStartMonth takes.
				MxWSO.FiscalYearStartMonth mxStartMonth = startMonth;
				mxUdfAccess.SaveFiscalYearStartMonth(mxStartMonth);

				// Assigned after the save, so the ref parameter returns what the local holds once
				// SaveFiscalYearStartMonth has finished. If the save throws, this line is skipped
				// and startMonth keeps its incoming value.
				startMonth = mxStartMonth;

			}
			catch (MxWSO.MxException ex)
			{
           	    // Only MxException is caught; any other exception escapes the web method. The
           	    // library's ErrorDetail and ErrorMessage are copied into the ErrorMessage object
           	    // returned to the client.
           	    bReturn = false;
           	    errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

        // True exactly when no MxException was raised inside the try block.
        return bReturn;
    }


#endregion UdfAccess

		     	
#region MxSearchString

    /// <summary>
    /// Returns the static MxSearchString.DateLastMonthCode. No login string is taken, and no
    /// AddressBookMaster or access object is created. ReturnValue is ref, so if reading the value
    /// throws MxException, the caller's original string stays in place.
    /// </summary>
    [WebMethod]
    public bool MxSearchStringGetDateLastMonthCode(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

            try
            {
                ReturnValue = MxWSO.MxSearchString.DateLastMonthCode;
            }
            catch (MxWSO.MxException ex)
            {
           	    // Same error mapping as the other methods: false plus the exception's detail and
           	    // message.
           	    bReturn = false;
           	    errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

        return bReturn;
    }


#endregion MxSearchString

		 	 		
#region TerritoryAccess

		 	 		
	/// <summary>
	/// Gets the fourth-quarter start date for fiscalYear from a TerritoryAccess opened with
	/// sLoginString and returns it as a string in ReturnValue. fiscalYear is not checked here, so
	/// any rules about its range rest with GetQ4StartDate.
	/// </summary>
	[WebMethod]
    public bool TerritoryAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

            try
            {
                MxWSO.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
                MxWSO.TerritoryAccess mxTerritoryAccess = mxAddressBookMaster.CreateTerritoryAccess(sLoginString);
				mxTerritoryAccess.PopulateFieldLabels = false;

				// If GetQ4StartDate throws MxException, ReturnValue is not assigned and keeps
				// whatever the caller sent.
				ReturnValue = mxTerritoryAccess.GetQ4StartDate(fiscalYear);

			}
			catch (MxWSO.MxException ex)
			{
           	    bReturn = false;
           	    errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

        return bReturn;
    }


#endregion TerritoryAccess

		 	 		
#region CampaignAccountAccess

		 	 		
	/// <summary>
	/// Inserts a new campaign account built from the client's pCampaignAccount, then copies the
	/// stored state back into it. Input is filtered: a field is copied onto the fresh library
	/// object only if that object reports it Modifiable. String values are copied only when
	/// non-null and non-empty, so blanks leave the new object's own values. After Insert, every
	/// field's value and metadata, plus the new Key, are written back. pCampaignAccount then
	/// describes the record as inserted.
	/// </summary>
	[WebMethod]
    public bool CampaignAccountAccessInsert(string sLoginString, ref CampaignAccount pCampaignAccount, out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

            try
            {
                MxWSO.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
                MxWSO.CampaignAccountAccess mxCampaignAccountAccess = mxAddressBookMaster.CreateCampaignAccountAccess(sLoginString);
				mxCampaignAccountAccess.PopulateFieldLabels = false;

	 	 			// A new library object is the target rather than the client's object. Its
	 	 			// Modifiable flags decide which client fields are accepted; anything the
	 	 			// client set on a non-modifiable field is dropped.
	 	 			MxWSO.CampaignAccount mxCampaignAccount = new MxWSO.CampaignAccount();

					// TimeValue, DateValue and Value are each copied only when non-empty. For
					// example, a client sending DateValue "" with a non-empty TimeValue sets only
					// the time part on the new object.
					if (mxCampaignAccount.StartDate.Modifiable)
					{
				        if (pCampaignAccount.StartDate.TimeValue != null && pCampaignAccount.StartDate.TimeValue != "")
							mxCampaignAccount.StartDate.TimeValue = (pCampaignAccount.StartDate.TimeValue);

				        if (pCampaignAccount.StartDate.DateValue != null && pCampaignAccount.StartDate.DateValue != "")
							mxCampaignAccount.StartDate.DateValue = (pCampaignAccount.StartDate.DateValue);

				        if (pCampaignAccount.StartDate.Value != null && pCampaignAccount.StartDate.Value != "")
							mxCampaignAccount.StartDate.Value = (pCampaignAccount.StartDate.Value);

						// Tag is copied whenever the field is modifiable, even when null or empty,
						// unlike the value parts above.
						mxCampaignAccount.StartDate.Tag = pCampaignAccount.StartDate.Tag;
					}

					// Same rules as StartDate: a Modifiable gate, empty-string checks on the three
					// value parts, and an unconditional Tag copy.
					if (mxCampaignAccount.NextDate.Modifiable)
					{
				        if (pCampaignAccount.NextDate.TimeValue != null && pCampaignAccount.NextDate.TimeValue != "")
							mxCampaignAccount.NextDate.TimeValue = (pCampaignAccount.NextDate.TimeValue);

				        if (pCampaignAccount.NextDate.DateValue != null && pCampaignAccount.NextDate.DateValue != "")
							mxCampaignAccount.NextDate.DateValue = (pCampaignAccount.NextDate.DateValue);

				        if (pCampaignAccount.NextDate.Value != null && pCampaignAccount.NextDate.Value != "")
							mxCampaignAccount.NextDate.Value = (pCampaignAccount.NextDate.Value);

						mxCampaignAccount.NextDate.Tag = pCampaignAccount.NextDate.Tag;
					}

					// Status, ActCount and ActFlag values are copied without any emptiness check.
					// Whatever the client sent, including a type default, replaces the new
					// object's value when the field is modifiable.
					if (mxCampaignAccount.Status.Modifiable)
					{
						mxCampaignAccount.Status.Value = pCampaignAccount.Status.Value;
						mxCampaignAccount.Status.Tag = pCampaignAccount.Status.Tag;
					}

					if (mxCampaignAccount.ActCount.Modifiable)
					{
						mxCampaignAccount.ActCount.Value = pCampaignAccount.ActCount.Value;
						mxCampaignAccount.ActCount.Tag = pCampaignAccount.ActCount.Tag;
					}

					if (mxCampaignAccount.ActFlag.Modifiable)
					{
						mxCampaignAccount.ActFlag.Value = pCampaignAccount.ActFlag.Value;
						mxCampaignAccount.ActFlag.Tag = pCampaignAccount.ActFlag.Tag;
					}

					// A null or empty ClientName keeps the new object's value, but the Tag is
					// still copied.
					if (mxCampaignAccount.ClientName.Modifiable)
					{
				        if (pCampaignAccount.ClientName.Value != null && pCampaignAccount.ClientName.Value != "")
							mxCampaignAccount.ClientName.Value = pCampaignAccount.ClientName.Value;

						mxCampaignAccount.ClientName.Tag = pCampaignAccount.ClientName.Tag;
					}

					// ClientEmail follows the same rule as ClientName.
					if (mxCampaignAccount.ClientEmail.Modifiable)
					{
				        if (pCampaignAccount.ClientEmail.Value != null && pCampaignAccount.ClientEmail.Value != "")
							mxCampaignAccount.ClientEmail.Value = pCampaignAccount.ClientEmail.Value;

						mxCampaignAccount.ClientEmail.Tag = pCampaignAccount.ClientEmail.Tag;
					}

	                

	                // OwnerAddressBook has no Modifiable gate; it is copied whenever the client's
	                // value is non-empty.
	                if (pCampaignAccount.OwnerAddressBook != null && pCampaignAccount.OwnerAddressBook != "")
	                    mxCampaignAccount.OwnerAddressBook = pCampaignAccount.OwnerAddressBook;

				// Insert runs after all copying is done. If it throws MxException, none of the
				// write-back below happens, and pCampaignAccount still holds the caller's input.
				mxCampaignAccountAccess.Insert(mxCampaignAccount);

				// From here on, every listed field is overwritten from the inserted object. This
				// includes fields the client left blank or could not modify, so values set by the
				// library reach the caller.
				pCampaignAccount.StartDate.Modifiable = mxCampaignAccount.StartDate.Modifiable;
				pCampaignAccount.StartDate.NullPossible = mxCampaignAccount.StartDate.NullPossible;
				pCampaignAccount.StartDate.TimeValue = mxCampaignAccount.StartDate.TimeValue;
				pCampaignAccount.StartDate.DateValue = mxCampaignAccount.StartDate.DateValue;
				pCampaignAccount.StartDate.Value = mxCampaignAccount.StartDate.Value;
				// The three patterns come from static MxDateTime members, not from the field
				// itself, so both date fields receive identical pattern strings.
				pCampaignAccount.StartDate.MxTimePattern = MxWSO.MxDateTime.MxTimePattern;
				pCampaignAccount.StartDate.MxDatePattern = MxWSO.MxDateTime.MxDatePattern;
				pCampaignAccount.StartDate.MxDateTimePattern = MxWSO.MxDateTime.MxDateTimePattern;
				// Key, option-list settings, Mandatory, ResourceId, FieldLabel and FieldName are
				// metadata, and the same set is copied for every field type below.
				pCampaignAccount.StartDate.Key = mxCampaignAccount.StartDate.Key;
				pCampaignAccount.StartDate.OptionListDefined = mxCampaignAccount.StartDate.OptionListDefined;
				pCampaignAccount.StartDate.OptionListExclusive = mxCampaignAccount.StartDate.OptionListExclusive;
				pCampaignAccount.StartDate.Mandatory = mxCampaignAccount.StartDate.Mandatory;
				pCampaignAccount.StartDate.OptionListId = mxCampaignAccount.StartDate.OptionListId;
				pCampaignAccount.StartDate.ResourceId = mxCampaignAccount.StartDate.ResourceId;
				pCampaignAccount.StartDate.FieldLabel = mxCampaignAccount.StartDate.FieldLabel;
				pCampaignAccount.StartDate.FieldName = mxCampaignAccount.StartDate.FieldName;
				pCampaignAccount.StartDate.Tag = mxCampaignAccount.StartDate.Tag;

				pCampaignAccount.NextDate.Modifiable = mxCampaignAccount.NextDate.Modifiable;
				pCampaignAccount.NextDate.NullPossible = mxCampaignAccount.NextDate.NullPossible;
				pCampaignAccount.NextDate.TimeValue = mxCampaignAccount.NextDate.TimeValue;
				pCampaignAccount.NextDate.DateValue = mxCampaignAccount.NextDate.DateValue;
				pCampaignAccount.NextDate.Value = mxCampaignAccount.NextDate.Value;
				pCampaignAccount.NextDate.MxTimePattern = MxWSO.MxDateTime.MxTimePattern;
				pCampaignAccount.NextDate.MxDatePattern = MxWSO.MxDateTime.MxDatePattern;
				pCampaignAccount.NextDate.MxDateTimePattern = MxWSO.MxDateTime.MxDateTimePattern;
				pCampaignAccount.NextDate.Key = mxCampaignAccount.NextDate.Key;
				pCampaignAccount.NextDate.OptionListDefined = mxCampaignAccount.NextDate.OptionListDefined;
				pCampaignAccount.NextDate.OptionListExclusive = mxCampaignAccount.NextDate.OptionListExclusive;
				pCampaignAccount.NextDate.Mandatory = mxCampaignAccount.NextDate.Mandatory;
				pCampaignAccount.NextDate.OptionListId = mxCampaignAccount.NextDate.OptionListId;
				pCampaignAccount.NextDate.ResourceId = mxCampaignAccount.NextDate.ResourceId;
				pCampaignAccount.NextDate.FieldLabel = mxCampaignAccount.NextDate.FieldLabel;
				pCampaignAccount.NextDate.FieldName = mxCampaignAccount.NextDate.FieldName;
				pCampaignAccount.NextDate.Tag = mxCampaignAccount.NextDate.Tag;

				// Status, ActCount and ActFlag return MaximumValue and MinimumValue; unlike the
				// date fields, no NullPossible or pattern members are copied for them.
				pCampaignAccount.Status.Modifiable = mxCampaignAccount.Status.Modifiable;
				pCampaignAccount.Status.Value = mxCampaignAccount.Status.Value;
				pCampaignAccount.Status.MaximumValue = mxCampaignAccount.Status.MaximumValue;
				pCampaignAccount.Status.MinimumValue = mxCampaignAccount.Status.MinimumValue;
				pCampaignAccount.Status.Key = mxCampaignAccount.Status.Key;
				pCampaignAccount.Status.OptionListDefined = mxCampaignAccount.Status.OptionListDefined;
				pCampaignAccount.Status.OptionListExclusive = mxCampaignAccount.Status.OptionListExclusive;
				pCampaignAccount.Status.Mandatory = mxCampaignAccount.Status.Mandatory;
				pCampaignAccount.Status.OptionListId = mxCampaignAccount.Status.OptionListId;
				pCampaignAccount.Status.ResourceId = mxCampaignAccount.Status.ResourceId;
				pCampaignAccount.Status.FieldLabel = mxCampaignAccount.Status.FieldLabel;
				pCampaignAccount.Status.FieldName = mxCampaignAccount.Status.FieldName;
				pCampaignAccount.Status.Tag = mxCampaignAccount.Status.Tag;

				pCampaignAccount.ActCount.Modifiable = mxCampaignAccount.ActCount.Modifiable;
				pCampaignAccount.ActCount.Value = mxCampaignAccount.ActCount.Value;
				pCampaignAccount.ActCount.MaximumValue = mxCampaignAccount.ActCount.MaximumValue;
				pCampaignAccount.ActCount.MinimumValue = mxCampaignAccount.ActCount.MinimumValue;
				pCampaignAccount.ActCount.Key = mxCampaignAccount.ActCount.Key;
				pCampaignAccount.ActCount.OptionListDefined = mxCampaignAccount.ActCount.OptionListDefined;
				pCampaignAccount.ActCount.OptionListExclusive = mxCampaignAccount.ActCount.OptionListExclusive;
				pCampaignAccount.ActCount.Mandatory = mxCampaignAccount.ActCount.Mandatory;
				pCampaignAccount.ActCount.OptionListId = mxCampaignAccount.ActCount.OptionListId;
				pCampaignAccount.ActCount.ResourceId = mxCampaignAccount.ActCount.ResourceId;
				pCampaignAccount.ActCount.FieldLabel = mxCampaignAccount.ActCount.FieldLabel;
				pCampaignAccount.ActCount.FieldName = mxCampaignAccount.ActCount.FieldName;
				pCampaignAccount.ActCount.Tag = mxCampaignAccount.ActCount.Tag;

				pCampaignAccount.ActFlag.Modifiable = mxCampaignAccount.ActFlag.Modifiable;
				pCampaignAccount.ActFlag.Value = mxCampaignAccount.ActFlag.Value;
				pCampaignAccount.ActFlag.MaximumValue = mxCampaignAccount.ActFlag.MaximumValue;
				pCampaignAccount.ActFlag.MinimumValue = mxCampaignAccount.ActFlag.MinimumValue;
				pCampaignAccount.ActFlag.Key = mxCampaignAccount.ActFlag.Key;
				pCampaignAccount.ActFlag.OptionListDefined = mxCampaignAccount.ActFlag.OptionListDefined;
				pCampaignAccount.ActFlag.OptionListExclusive = mxCampaignAccount.ActFlag.OptionListExclusive;
				pCampaignAccount.ActFlag.Mandatory = mxCampaignAccount.ActFlag.Mandatory;
				pCampaignAccount.ActFlag.OptionListId = mxCampaignAccount.ActFlag.OptionListId;
				pCampaignAccount.ActFlag.ResourceId = mxCampaignAccount.ActFlag.ResourceId;
				pCampaignAccount.ActFlag.FieldLabel = mxCampaignAccount.ActFlag.FieldLabel;
				pCampaignAccount.ActFlag.FieldName = mxCampaignAccount.ActFlag.FieldName;
				pCampaignAccount.ActFlag.Tag = mxCampaignAccount.ActFlag.Tag;

				// ClientName and ClientEmail add character limits and the user or group key flags
				// to the shared metadata set.
				pCampaignAccount.ClientName.Modifiable = mxCampaignAccount.ClientName.Modifiable;
				pCampaignAccount.ClientName.MustBeUserOrGroupKey = mxCampaignAccount.ClientName.MustBeUserOrGroupKey;
				pCampaignAccount.ClientName.MustBeUserKey = mxCampaignAccount.ClientName.MustBeUserKey;
				pCampaignAccount.ClientName.MaximumCharacters = mxCampaignAccount.ClientName.MaximumCharacters;
				pCampaignAccount.ClientName.MinimumCharacters = mxCampaignAccount.ClientName.MinimumCharacters;
				pCampaignAccount.ClientName.Value = mxCampaignAccount.ClientName.Value;
				pCampaignAccount.ClientName.Key = mxCampaignAccount.ClientName.Key;
				pCampaignAccount.ClientName.OptionListDefined = mxCampaignAccount.ClientName.OptionListDefined;
				pCampaignAccount.ClientName.OptionListExclusive = mxCampaignAccount.ClientName.OptionListExclusive;
				pCampaignAccount.ClientName.Mandatory = mxCampaignAccount.ClientName.Mandatory;
				pCampaignAccount.ClientName.OptionListId = mxCampaignAccount.ClientName.OptionListId;
				pCampaignAccount.ClientName.ResourceId = mxCampaignAccount.ClientName.ResourceId;
				pCampaignAccount.ClientName.FieldLabel = mxCampaignAccount.ClientName.FieldLabel;
				pCampaignAccount.ClientName.FieldName = mxCampaignAccount.ClientName.FieldName;
				pCampaignAccount.ClientName.Tag = mxCampaignAccount.ClientName.Tag;

				pCampaignAccount.ClientEmail.Modifiable = mxCampaignAccount.ClientEmail.Modifiable;
				pCampaignAccount.ClientEmail.MustBeUserOrGroupKey = mxCampaignAccount.ClientEmail.MustBeUserOrGroupKey;
				pCampaignAccount.ClientEmail.MustBeUserKey = mxCampaignAccount.ClientEmail.MustBeUserKey;
				pCampaignAccount.ClientEmail.MaximumCharacters = mxCampaignAccount.ClientEmail.MaximumCharacters;
				pCampaignAccount.ClientEmail.MinimumCharacters = mxCampaignAccount.ClientEmail.MinimumCharacters;
				pCampaignAccount.ClientEmail.Value = mxCampaignAccount.ClientEmail.Value;
				pCampaignAccount.ClientEmail.Key = mxCampaignAccount.ClientEmail.Key;
				pCampaignAccount.ClientEmail.OptionListDefined = mxCampaignAccount.ClientEmail.OptionListDefined;
				pCampaignAccount.ClientEmail.OptionListExclusive = mxCampaignAccount.ClientEmail.OptionListExclusive;
				pCampaignAccount.ClientEmail.Mandatory = mxCampaignAccount.ClientEmail.Mandatory;
				pCampaignAccount.ClientEmail.OptionListId = mxCampaignAccount.ClientEmail.OptionListId;
				pCampaignAccount.ClientEmail.ResourceId = mxCampaignAccount.ClientEmail.ResourceId;
				pCampaignAccount.ClientEmail.FieldLabel = mxCampaignAccount.ClientEmail.FieldLabel;
				pCampaignAccount.ClientEmail.FieldName = mxCampaignAccount.ClientEmail.FieldName;
				pCampaignAccount.ClientEmail.Tag = mxCampaignAccount.ClientEmail.Tag;

				// Returned even if the client sent none, so the caller sees the owner the inserted
				// object holds.
				pCampaignAccount.OwnerAddressBook = mxCampaignAccount.OwnerAddressBook;

				// The key of the newly inserted account is returned last, after all field state.
				pCampaignAccount.Key = mxCampaignAccount.Key;

			}
			catch (MxWSO.MxException ex)
			{
           	    // A failure at Insert or earlier leaves Key and every other member of
           	    // pCampaignAccount as the caller sent them.
           	    bReturn = false;
           	    errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

        return bReturn;
    }


#endregion CampaignAccountAccess

		 	 		
#region DetailFieldAccess

		 	 		
	/// <summary>
	/// Same save as UdfAccessSaveFiscalYearStartMonth, but through a DetailFieldAccess created for
	/// sLoginString. startMonth round-trips through the ref parameter in the same way.
	/// </summary>
	[WebMethod]
    public bool DetailFieldAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

            try
            {
                MxWSO.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
                MxWSO.DetailFieldAccess mxDetailFieldAccess = mxAddressBookMaster.CreateDetailFieldAccess(sLoginString);
				mxDetailFieldAccess.PopulateFieldLabels = false;

				MxWSO.FiscalYearStartMonth mxStartMonth = startMonth;
				mxDetailFieldAccess.SaveFiscalYearStartMonth(mxStartMonth);

				// Reached only if the save returned normally; otherwise startMonth is left as
				// received.
				startMonth = mxStartMonth;

			}
			catch (MxWSO.MxException ex)
			{
           	    bReturn = false;
           	    errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

        return bReturn;
    }

		     	
#endregion DetailFieldAccess

#region UdfAccess

		 	 		
	/// <summary>
	/// Reads a field name through UdfAccess.ReadMaxExchangeDistributionFieldName and returns it in
	/// ReturnValue. On MxException, ReturnValue is left unchanged and false is returned.
	/// </summary>
	[WebMethod]
    public bool UdfAccessReadMaxExchangeDistributionFieldName(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

            try
            {
                MxWSO.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
                MxWSO.UdfAccess mxUdfAccess = mxAddressBookMaster.CreateUdfAccess(sLoginString);
				mxUdfAccess.PopulateFieldLabels = false;

				ReturnValue = mxUdfAccess.ReadMaxExchangeDistributionFieldName();

			}
			catch (MxWSO.MxException ex)
			{
           	    bReturn = false;
           	    errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

        return bReturn;
    }

		     	
#endregion UdfAccess

		 	 		
#region AddressBookMaster

		 	 		
		/// <summary>
		/// Returns the result of GetCurrentSqlDatabaseName, called directly on the
		/// AddressBookMaster. Like MxSearchStringGetDateLastMonthCode, this takes no login string
		/// and creates no access object.
		/// </summary>
		[WebMethod]
	    public bool AddressBookMasterGetCurrentSqlDatabaseName(ref string ReturnValue, out ErrorMessage errMsg)
	    {
	        bool bReturn = true;
	        errMsg = null;


	            try
	            {
	                MxWSO.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();

                    // An MxException raised by GetAddressBookMaster or by this call is caught
                    // below; ReturnValue then keeps its incoming value.
                    ReturnValue = mxAddressBookMaster.GetCurrentSqlDatabaseName();

				}
				catch (MxWSO.MxException ex)
				{
	           	    bReturn = false;
	           	    errMsg = new ErrorMessage();
	                errMsg.Detail = ex.ErrorDetail;
	                errMsg.Message = ex.ErrorMessage;
	            }

	        return bReturn;
	    }


#endregion AddressBookMaster

		 	 		
#region CSCaseAccess

		 	 		
	/// <summary>
	/// The same fiscal-year save again, here through a CSCaseAccess, with the same ref round-trip
	/// and error mapping.
	/// </summary>
	[WebMethod]
    public bool CSCaseAccessSaveFiscalYearStartMonth(string sLoginString, ref FiscalYearStartMonth startMonth, out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

            try
            {
                MxWSO.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
                MxWSO.CSCaseAccess mxCSCaseAccess = mxAddressBookMaster.CreateCSCaseAccess(sLoginString);
				mxCSCaseAccess.PopulateFieldLabels = false;

				MxWSO.FiscalYearStartMonth mxStartMonth = startMonth;
				mxCSCaseAccess.SaveFiscalYearStartMonth(mxStartMonth);

				startMonth = mxStartMonth;

			}
			catch (MxWSO.MxException ex)
			{
           	    bReturn = false;
           	    errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

        return bReturn;
    }


#endregion CSCaseAccess

		 	 		
#region ConfigSettingAccess

		 	 		
	/// <summary>
	/// Passes bOption for the user named by sUserKey to
	/// ConfigSettingAccess.SetMyWorkDayShowAnnouncements. sUserKey is given to the operation, while
	/// sLoginString is used to create the access object.
	/// </summary>
	[WebMethod]
    public bool ConfigSettingAccessSetMyWorkDayShowAnnouncements(string sLoginString, string sUserKey, bool bOption, out ErrorMessage errMsg)
    {
        bool bReturn = true;
        errMsg = null;

            try
            {
                MxWSO.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();
                MxWSO.ConfigSettingAccess mxConfigSettingAccess = mxAddressBookMaster.CreateConfigSettingAccess(sLoginString);
				mxConfigSettingAccess.PopulateFieldLabels = false;

				// The call returns nothing; the only outcome reported to the client is whether it
				// raised MxException.
				mxConfigSettingAccess.SetMyWorkDayShowAnnouncements(sUserKey, bOption);

			}
			catch (MxWSO.MxException ex)
			{
           	    bReturn = false;
           	    errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }

        // True means the setting call completed without MxException; no value is read back to
        // confirm it.
        return bReturn;
    }


#endregion ConfigSettingAccess

	}
