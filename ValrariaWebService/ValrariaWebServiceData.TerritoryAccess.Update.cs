/*
 * Four web methods expose access-object calls through one pattern. The success flag starts true
 * and errMsg null, an access object is obtained, its PopulateFieldLabels is set false, one
 * operation runs, and an MxException becomes a false return with an ErrorMessage holding the
 * exception's detail and message. Three methods build their access object from
 * GetAddressBookMaster and the caller's login string, while the quarter-end lookup constructs
 * MxAbAccess directly with no login. TerritoryAccessUpdate copies the caller's Territory into a
 * fresh data object, updates it, then copies values and field rules back into the ref parameter.
 */
using Valraria.Data;
using System;

/// <summary>
/// Implements Valraria.WebService.Data .NET serviced assembly
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>Retrieves the ending date of last quarter.</summary>
	/// <param name="ReturnValue">Last day end date of last quarter.</param>
	/// <param name="errMsg">Last error message.</param>
	/// <returns>True if operation is successful; otherwise false.</returns>
	[System.Web.Services.WebMethod()]
	public bool MxAbAccessGetLastQuarterEndDate(ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Only the catch block sets this to false, so reaching the end of the try means success.
		bool bRetVal = true;
		// errMsg is an out parameter and must be assigned on every path; a successful call hands
		// the caller null.
		errMsg = null;

		try
		{
			// Unlike the other methods, no login string is involved and GetLastQuarterEndDate
			// takes no arguments.
			MxAbAccess maMaster = null;

			maMaster = new MxAbAccess();
			maMaster.PopulateFieldLabels = false;

			// ReturnValue is written only after the call returns, so on an MxException the caller
			// keeps the string it passed in.
			ReturnValue = maMaster.GetLastQuarterEndDate();
		}
		catch(MxException exc)
		{
			// Only MxException is caught; any other exception type leaves the method uncaught and
			// no false result is returned.
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = exc.ErrorDetail;
			errMsg.Message = exc.ErrorMessage;
		}

		// The caller must check this flag before trusting ReturnValue, since a failed call leaves
		// it untouched.
		return bRetVal;
	}

	/// <summary>Updates existing territory.</summary>
	/// <param name="sLoginString">Connection string</param>
	/// <param name="pTerritory">Territory to be updated.</param>
	/// <param name="errMsg">Last error message.</param>
	/// <returns>True if operation is successful; otherwise false.</returns>
	[System.Web.Services.WebMethod()]
	public bool TerritoryAccessUpdate(string sLoginString, ref Territory pTerritory, out ErrorMessage errMsg)
	{
		bool bRetVal = true;
		errMsg = null;

		try
		{
			// Each call gets the master and then a new TerritoryAccess bound to sLoginString;
			// nothing is kept between calls.
			AddressBookMaster ds = GetAddressBookMaster();

			TerritoryAccess Master = ds.CreateTerritoryAccess(sLoginString);
			Master.PopulateFieldLabels = false;

			// The update is sent on a fresh Territory, not on pTerritory, so the server object's
			// own Modifiable flags decide which incoming fields are taken.
			Valraria.Data.Territory t = new Valraria.Data.Territory();

			// The key is reset only for a non-null, non-empty string; for example a Key of ""
			// skips ResetKey and t keeps the key it was constructed with.
			if(pTerritory.Key != null && pTerritory.Key.Length > 0)
				t.ResetKey(pTerritory.Key);

			// For each text field a null Value leaves t's default in place, while Tag is copied
			// even when null. A field that t reports as not modifiable ignores both, whatever the
			// caller sent.
			if(t.Name.Modifiable)
			{
				if(pTerritory.Name.Value != null)
					t.Name.Value = pTerritory.Name.Value;

				t.Name.Tag = pTerritory.Name.Tag;
			}

			if(t.AccountManager.Modifiable)
			{
				if(pTerritory.AccountManager.Value != null)
					t.AccountManager.Value = pTerritory.AccountManager.Value;

				t.AccountManager.Tag = pTerritory.AccountManager.Tag;
			}

			if(t.AlternateSortValue.Modifiable)
			{
				if(pTerritory.AlternateSortValue.Value != null)
					t.AlternateSortValue.Value = pTerritory.AlternateSortValue.Value;

				t.AlternateSortValue.Tag = pTerritory.AlternateSortValue.Tag;
			}

			if(t.Creator.Modifiable)
			{
				if(pTerritory.Creator.Value != null)
					t.Creator.Value = pTerritory.Creator.Value;

				t.Creator.Tag = pTerritory.Creator.Tag;
			}

			// Date fields carry a time part, a date part and a combined Value, each checked for
			// null separately, so a caller may send only some of them.
			if(t.CreationDate.Modifiable)
			{
				if(pTerritory.CreationDate.TimeValue != null)
					t.CreationDate.TimeValue = pTerritory.CreationDate.TimeValue;

				if(pTerritory.CreationDate.DateValue != null)
					t.CreationDate.DateValue = pTerritory.CreationDate.DateValue;

				if(pTerritory.CreationDate.Value != null)
					t.CreationDate.Value = pTerritory.CreationDate.Value;

				t.CreationDate.Tag = pTerritory.CreationDate.Tag;
			}

			if(t.ModifiedBy.Modifiable)
			{
				if(pTerritory.ModifiedBy.Value != null)
					t.ModifiedBy.Value = pTerritory.ModifiedBy.Value;

				t.ModifiedBy.Tag = pTerritory.ModifiedBy.Tag;
			}

			if(t.LastModifyDate.Modifiable)
			{
				if(pTerritory.LastModifyDate.TimeValue != null)
					t.LastModifyDate.TimeValue = pTerritory.LastModifyDate.TimeValue;

				if(pTerritory.LastModifyDate.DateValue != null)
					t.LastModifyDate.DateValue = pTerritory.LastModifyDate.DateValue;

				if(pTerritory.LastModifyDate.Value != null)
					t.LastModifyDate.Value = pTerritory.LastModifyDate.Value;

				t.LastModifyDate.Tag = pTerritory.LastModifyDate.Tag;
			}

			if(t.LastApplyDate.Modifiable)
			{
				if(pTerritory.LastApplyDate.TimeValue != null)
					t.LastApplyDate.TimeValue = pTerritory.LastApplyDate.TimeValue;

				if(pTerritory.LastApplyDate.DateValue != null)
					t.LastApplyDate.DateValue = pTerritory.LastApplyDate.DateValue;

				if(pTerritory.LastApplyDate.Value != null)
					t.LastApplyDate.Value = pTerritory.LastApplyDate.Value;

				t.LastApplyDate.Tag = pTerritory.LastApplyDate.Tag;
			}

			// Unlike the other fields, CatchAll's Value is copied with no null check.
			if(t.CatchAll.Modifiable)
			{
				t.CatchAll.Value = pTerritory.CatchAll.Value;
				t.CatchAll.Tag = pTerritory.CatchAll.Tag;
			}

			// OwnerAddressBook is not gated by any Modifiable flag; it is taken whenever the
			// caller supplies one.
			if(pTerritory.OwnerAddressBook != null)
				t.OwnerAddressBook = pTerritory.OwnerAddressBook;

			// If Update throws an MxException, none of the copy-back below runs, so pTerritory
			// reaches the caller exactly as it was sent.
			Master.Update(t);

			// Name
			pTerritory.Name.MustBeUserOrGroupKey = t.Name.MustBeUserOrGroupKey;
			// The copy-back returns each field's rules as well as its value: user-key flags,
			// character limits, option-list settings, Mandatory, Modifiable, label and name. The
			// caller therefore sees t's state after Update, not merely what it submitted.
			pTerritory.Name.MustBeUserKey = t.Name.MustBeUserKey;
			pTerritory.Name.MaximumCharacters = t.Name.MaximumCharacters;
			pTerritory.Name.MinimumCharacters = t.Name.MinimumCharacters;
			pTerritory.Name.Value = t.Name.Value;
			pTerritory.Name.Key = t.Name.Key;
			pTerritory.Name.OptionListDefined = t.Name.OptionListDefined;
			pTerritory.Name.OptionListExclusive = t.Name.OptionListExclusive;
			pTerritory.Name.Mandatory = t.Name.Mandatory;
			pTerritory.Name.OptionListId = t.Name.OptionListId;
			pTerritory.Name.ResourceId = t.Name.ResourceId;
			pTerritory.Name.Modifiable = t.Name.Modifiable;
			pTerritory.Name.FieldLabel = t.Name.FieldLabel;
			pTerritory.Name.FieldName = t.Name.FieldName;
			pTerritory.Name.Tag = t.Name.Tag;

			// AccountManager
			pTerritory.AccountManager.MustBeUserOrGroupKey = t.AccountManager.MustBeUserOrGroupKey;
			// Same fifteen members as the Name block, read from t's AccountManager.
			pTerritory.AccountManager.MustBeUserKey = t.AccountManager.MustBeUserKey;
			pTerritory.AccountManager.MaximumCharacters = t.AccountManager.MaximumCharacters;
			pTerritory.AccountManager.MinimumCharacters = t.AccountManager.MinimumCharacters;
			pTerritory.AccountManager.Value = t.AccountManager.Value;
			pTerritory.AccountManager.Key = t.AccountManager.Key;
			pTerritory.AccountManager.OptionListDefined = t.AccountManager.OptionListDefined;
			pTerritory.AccountManager.OptionListExclusive = t.AccountManager.OptionListExclusive;
			pTerritory.AccountManager.Mandatory = t.AccountManager.Mandatory;
			pTerritory.AccountManager.OptionListId = t.AccountManager.OptionListId;
			pTerritory.AccountManager.ResourceId = t.AccountManager.ResourceId;
			pTerritory.AccountManager.Modifiable = t.AccountManager.Modifiable;
			pTerritory.AccountManager.FieldLabel = t.AccountManager.FieldLabel;
			pTerritory.AccountManager.FieldName = t.AccountManager.FieldName;
			pTerritory.AccountManager.Tag = t.AccountManager.Tag;

			// AlternateSortValue
			pTerritory.AlternateSortValue.MustBeUserOrGroupKey = t.AlternateSortValue.MustBeUserOrGroupKey;
			// Same copy-back as the text fields above, applied to AlternateSortValue.
			pTerritory.AlternateSortValue.MustBeUserKey = t.AlternateSortValue.MustBeUserKey;
			pTerritory.AlternateSortValue.MaximumCharacters = t.AlternateSortValue.MaximumCharacters;
			pTerritory.AlternateSortValue.MinimumCharacters = t.AlternateSortValue.MinimumCharacters;
			pTerritory.AlternateSortValue.Value = t.AlternateSortValue.Value;
			pTerritory.AlternateSortValue.Key = t.AlternateSortValue.Key;
			pTerritory.AlternateSortValue.OptionListDefined = t.AlternateSortValue.OptionListDefined;
			pTerritory.AlternateSortValue.OptionListExclusive = t.AlternateSortValue.OptionListExclusive;
			pTerritory.AlternateSortValue.Mandatory = t.AlternateSortValue.Mandatory;
			pTerritory.AlternateSortValue.OptionListId = t.AlternateSortValue.OptionListId;
			pTerritory.AlternateSortValue.ResourceId = t.AlternateSortValue.ResourceId;
			pTerritory.AlternateSortValue.Modifiable = t.AlternateSortValue.Modifiable;
			pTerritory.AlternateSortValue.FieldLabel = t.AlternateSortValue.FieldLabel;
			pTerritory.AlternateSortValue.FieldName = t.AlternateSortValue.FieldName;
			pTerritory.AlternateSortValue.Tag = t.AlternateSortValue.Tag;

			// Creator
			pTerritory.Creator.MustBeUserOrGroupKey = t.Creator.MustBeUserOrGroupKey;
			// Creator returns the same members as the other text fields, whether or not the caller
			// was allowed to change it.
			pTerritory.Creator.MustBeUserKey = t.Creator.MustBeUserKey;
			pTerritory.Creator.MaximumCharacters = t.Creator.MaximumCharacters;
			pTerritory.Creator.MinimumCharacters = t.Creator.MinimumCharacters;
			pTerritory.Creator.Value = t.Creator.Value;
			pTerritory.Creator.Key = t.Creator.Key;
			pTerritory.Creator.OptionListDefined = t.Creator.OptionListDefined;
			pTerritory.Creator.OptionListExclusive = t.Creator.OptionListExclusive;
			pTerritory.Creator.Mandatory = t.Creator.Mandatory;
			pTerritory.Creator.OptionListId = t.Creator.OptionListId;
			pTerritory.Creator.ResourceId = t.Creator.ResourceId;
			pTerritory.Creator.Modifiable = t.Creator.Modifiable;
			pTerritory.Creator.FieldLabel = t.Creator.FieldLabel;
			pTerritory.Creator.FieldName = t.Creator.FieldName;
			pTerritory.Creator.Tag = t.Creator.Tag;

			// CreationDate
			pTerritory.CreationDate.NullPossible = t.CreationDate.NullPossible;
			// Date fields return NullPossible and all three value parts instead of the character
			// limits and user-key flags of the text fields.
			pTerritory.CreationDate.TimeValue = t.CreationDate.TimeValue;
			pTerritory.CreationDate.DateValue = t.CreationDate.DateValue;
			pTerritory.CreationDate.Value = t.CreationDate.Value;
			// The three pattern strings come from the static MxDateTime members, not from t, so
			// every date field in the reply carries the same patterns.
			pTerritory.CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			pTerritory.CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			pTerritory.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pTerritory.CreationDate.Key = t.CreationDate.Key;
			pTerritory.CreationDate.OptionListDefined = t.CreationDate.OptionListDefined;
			pTerritory.CreationDate.OptionListExclusive = t.CreationDate.OptionListExclusive;
			pTerritory.CreationDate.Mandatory = t.CreationDate.Mandatory;
			pTerritory.CreationDate.OptionListId = t.CreationDate.OptionListId;
			pTerritory.CreationDate.ResourceId = t.CreationDate.ResourceId;
			pTerritory.CreationDate.Modifiable = t.CreationDate.Modifiable;
			pTerritory.CreationDate.FieldLabel = t.CreationDate.FieldLabel;
			pTerritory.CreationDate.FieldName = t.CreationDate.FieldName;
			pTerritory.CreationDate.Tag = t.CreationDate.Tag;

			// ModifiedBy
			pTerritory.ModifiedBy.MustBeUserOrGroupKey = t.ModifiedBy.MustBeUserOrGroupKey;
			// ModifiedBy follows the text-field pattern; its value is whatever t holds after
			// Update.
			pTerritory.ModifiedBy.MustBeUserKey = t.ModifiedBy.MustBeUserKey;
			pTerritory.ModifiedBy.MaximumCharacters = t.ModifiedBy.MaximumCharacters;
			pTerritory.ModifiedBy.MinimumCharacters = t.ModifiedBy.MinimumCharacters;
			pTerritory.ModifiedBy.Value = t.ModifiedBy.Value;
			pTerritory.ModifiedBy.Key = t.ModifiedBy.Key;
			pTerritory.ModifiedBy.OptionListDefined = t.ModifiedBy.OptionListDefined;
			pTerritory.ModifiedBy.OptionListExclusive = t.ModifiedBy.OptionListExclusive;
			pTerritory.ModifiedBy.Mandatory = t.ModifiedBy.Mandatory;
			pTerritory.ModifiedBy.OptionListId = t.ModifiedBy.OptionListId;
			pTerritory.ModifiedBy.ResourceId = t.ModifiedBy.ResourceId;
			pTerritory.ModifiedBy.Modifiable = t.ModifiedBy.Modifiable;
			pTerritory.ModifiedBy.FieldLabel = t.ModifiedBy.FieldLabel;
			pTerritory.ModifiedBy.FieldName = t.ModifiedBy.FieldName;
			pTerritory.ModifiedBy.Tag = t.ModifiedBy.Tag;

			// LastModifyDate
			pTerritory.LastModifyDate.NullPossible = t.LastModifyDate.NullPossible;
			// LastModifyDate returns the same members as CreationDate, patterns again taken from
			// MxDateTime.
			pTerritory.LastModifyDate.TimeValue = t.LastModifyDate.TimeValue;
			pTerritory.LastModifyDate.DateValue = t.LastModifyDate.DateValue;
			pTerritory.LastModifyDate.Value = t.LastModifyDate.Value;
			pTerritory.LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			pTerritory.LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			pTerritory.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pTerritory.LastModifyDate.Key = t.LastModifyDate.Key;
			pTerritory.LastModifyDate.OptionListDefined = t.LastModifyDate.OptionListDefined;
			pTerritory.LastModifyDate.OptionListExclusive = t.LastModifyDate.OptionListExclusive;
			pTerritory.LastModifyDate.Mandatory = t.LastModifyDate.Mandatory;
			pTerritory.LastModifyDate.OptionListId = t.LastModifyDate.OptionListId;
			pTerritory.LastModifyDate.ResourceId = t.LastModifyDate.ResourceId;
			pTerritory.LastModifyDate.Modifiable = t.LastModifyDate.Modifiable;
			pTerritory.LastModifyDate.FieldLabel = t.LastModifyDate.FieldLabel;
			pTerritory.LastModifyDate.FieldName = t.LastModifyDate.FieldName;
			pTerritory.LastModifyDate.Tag = t.LastModifyDate.Tag;

			// LastApplyDate
			pTerritory.LastApplyDate.NullPossible = t.LastApplyDate.NullPossible;
			// LastApplyDate is copied back the same way as the other two dates.
			pTerritory.LastApplyDate.TimeValue = t.LastApplyDate.TimeValue;
			pTerritory.LastApplyDate.DateValue = t.LastApplyDate.DateValue;
			pTerritory.LastApplyDate.Value = t.LastApplyDate.Value;
			pTerritory.LastApplyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			pTerritory.LastApplyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			pTerritory.LastApplyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pTerritory.LastApplyDate.Key = t.LastApplyDate.Key;
			pTerritory.LastApplyDate.OptionListDefined = t.LastApplyDate.OptionListDefined;
			pTerritory.LastApplyDate.OptionListExclusive = t.LastApplyDate.OptionListExclusive;
			pTerritory.LastApplyDate.Mandatory = t.LastApplyDate.Mandatory;
			pTerritory.LastApplyDate.OptionListId = t.LastApplyDate.OptionListId;
			pTerritory.LastApplyDate.ResourceId = t.LastApplyDate.ResourceId;
			pTerritory.LastApplyDate.Modifiable = t.LastApplyDate.Modifiable;
			pTerritory.LastApplyDate.FieldLabel = t.LastApplyDate.FieldLabel;
			pTerritory.LastApplyDate.FieldName = t.LastApplyDate.FieldName;
			pTerritory.LastApplyDate.Tag = t.LastApplyDate.Tag;

			// CatchAll
			pTerritory.CatchAll.Value = t.CatchAll.Value;
			// CatchAll returns no character limits, user-key flags or date patterns, only value,
			// key, option-list settings, Mandatory, Modifiable, label, name and tag.
			pTerritory.CatchAll.Key = t.CatchAll.Key;
			pTerritory.CatchAll.OptionListDefined = t.CatchAll.OptionListDefined;
			pTerritory.CatchAll.OptionListExclusive = t.CatchAll.OptionListExclusive;
			pTerritory.CatchAll.Mandatory = t.CatchAll.Mandatory;
			pTerritory.CatchAll.OptionListId = t.CatchAll.OptionListId;
			pTerritory.CatchAll.ResourceId = t.CatchAll.ResourceId;
			pTerritory.CatchAll.Modifiable = t.CatchAll.Modifiable;
			pTerritory.CatchAll.FieldLabel = t.CatchAll.FieldLabel;
			pTerritory.CatchAll.FieldName = t.CatchAll.FieldName;
			pTerritory.CatchAll.Tag = t.CatchAll.Tag;
			// This assignment is unconditional, so a null OwnerAddressBook on t replaces whatever
			// the caller sent.
			pTerritory.OwnerAddressBook = t.OwnerAddressBook;

			// Key is copied last, so a caller that sent an empty key still receives t's key after
			// Update.
			pTerritory.Key = t.Key;
		}
		catch(MxException exc)
		{
			// Any partial copy-back already done stays in pTerritory; only the flag and errMsg
			// mark the call as failed.
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = exc.ErrorDetail;
			errMsg.Message = exc.ErrorMessage;
		}

		// True only when Update and the whole copy-back completed without an MxException.
		return bRetVal;
	}

	/// <summary>Reads corporate currency key.</summary>
	/// <param name="sLoginString">Login string</param>
	/// <param name="ReturnValue">Corporate currency key.</param>
	/// <param name="errMsg">Last error message.</param>
	/// <returns>True if operation is successful; otherwise false.</returns>
	[System.Web.Services.WebMethod()]
	public bool ColoringRuleAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRetVal = true;
		errMsg = null;

		try 
		{
			// The corporate currency key is read through a ColoringRuleAccess made from the same
			// master and login string as the territory methods.
			AddressBookMaster ds = GetAddressBookMaster();

			// Set Access Object
			ColoringRuleAccess Master = ds.CreateColoringRuleAccess(sLoginString);
			Master.PopulateFieldLabels = false;

			// The key is returned as a string; on failure ReturnValue keeps the caller's value.
			ReturnValue = Master.ReadCorporateCurrencyKey();
		}
		catch(MxException exc)
		{			
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = exc.ErrorDetail;
			// Detail and Message are copied straight from the exception, as in the other methods.
			errMsg.Message = exc.ErrorMessage;
		}
 
		return bRetVal;
	}

	/// <summary>Retrieves the ending date of the third quarter of a fiscal year.</summary>
	/// <param name="sLoginString">Login string</param>
	/// <param name="fiscalYear">Fiscal year.</param>
	/// <param name="ReturnValue">Q3 end date.</param>
	/// <param name="errMsg">Last error message.</param>
	/// <returns>True if operation is successful; otherwise false.</returns>
	[System.Web.Services.WebMethod()]
	public bool TerritoryAccessGetQ3EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
	 {
		bool bRetVal = true;
		errMsg = null;
	 
		try 
		{
			// A new TerritoryAccess is created for this call alone, with field labels switched off
			// as in TerritoryAccessUpdate.
			AddressBookMaster ds = GetAddressBookMaster();

			// Set Access Object
			TerritoryAccess Master = ds.CreateTerritoryAccess(sLoginString);
			Master.PopulateFieldLabels = false;

			// fiscalYear is passed through with no range check here, so any int, including zero or
			// a negative year, reaches GetQ3EndDate; the date comes back as a string.
			ReturnValue = Master.GetQ3EndDate(fiscalYear);
		}
		catch(MxException exc)
		{			
			bRetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = exc.ErrorDetail;
			// ErrorDetail and ErrorMessage fill the reply only when GetQ3EndDate or the access
			// setup throws an MxException.
			errMsg.Message = exc.ErrorMessage;
		}
 
		// The returned flag tells the caller whether ReturnValue now holds the Q3 end date for
		// fiscalYear.
		return bRetVal;
	}
}
