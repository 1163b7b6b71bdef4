/*
 * Exposes three ASMX web methods that report success as a bool return value and carry failure
 * details in an ErrorMessage out parameter instead of throwing. The favorite-list read builds an
 * access object for the caller's login string, reads a filtered list and copies each record field
 * by field into a new FavoriteList array that the caller receives by ref. The other two methods
 * read a dashboard flag for a named address book and a static search-string code. Each method
 * catches only MxException, so any other exception propagates out of the method.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Wraps the Valraria.Data.dll from version 11.0.2026.1623
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// On success this returns true, leaves errMsg null and replaces ReturnValue with an array
	/// whose length equals the list count. For example, three matches give a three-element array
	/// and no matches give an empty array, not null. If the MxException is thrown inside the copy
	/// loop, ReturnValue already holds the new array, and the slots not yet reached are still null.
	/// </summary>
	[WebMethod]
	public bool FavoriteListAccessReadList(string sLoginString,string sSearchString,int iMaxRecords,ref FavoriteList[] ReturnValue, out ErrorMessage errMsg )
	{
		// Only the catch block sets this to false, so any path that finishes the try reports
		// success.
		bool bSuccess = true;
		// An out parameter must be assigned on every path before the method returns, and null here
		// means no error occurred.
		errMsg = null;

		try
		{
			// The master object serves as the factory for the access object created on the next
			// line.
			AddressBookMaster objectAddressBookMaster = GetAddressBookMaster();

			// The access object is bound to the caller's login string, and the read below goes
			// through it.
			Valraria.Data.FavoriteListAccess objectFavoriteListAccess = objectAddressBookMaster.CreateFavoriteListAccess(sLoginString);

			// This is set before ReadList so the setting is already in effect for that read.
			objectFavoriteListAccess.PopulateFieldLabels = false;

			// The search string and record limit are passed through unchanged, with no checks at
			// this level.
			FavoriteListList objectReturnValue =  objectFavoriteListAccess.ReadList(sSearchString,iMaxRecords);

			ReturnValue = new FavoriteList[objectReturnValue.Count];

			for (int i = 0; i < objectReturnValue.Count; i++ )
			{
				// The assignments below write through Owner, ReadAccess, Name, Creator,
				// CreationDate and AssociatedColumnSetup. Those sub-objects must therefore exist
				// once the constructor returns, because a null one would throw
				// NullReferenceException, which the MxException handler does not catch.
				ReturnValue[i] = new FavoriteList();

				// Owner is copied as fifteen separate properties. ReadAccess, Name, Creator and
				// AssociatedColumnSetup repeat the same fifteen, so a property added to that field
				// type has to be added to each of the five blocks.
				ReturnValue[i].Owner.MustBeUserOrGroupKey = objectReturnValue[i].Owner.MustBeUserOrGroupKey;

				ReturnValue[i].Owner.MustBeUserKey = objectReturnValue[i].Owner.MustBeUserKey;

				ReturnValue[i].Owner.MaximumCharacters = objectReturnValue[i].Owner.MaximumCharacters;

				ReturnValue[i].Owner.MinimumCharacters = objectReturnValue[i].Owner.MinimumCharacters;

				ReturnValue[i].Owner.Value = objectReturnValue[i].Owner.Value;

				ReturnValue[i].Owner.Key = objectReturnValue[i].Owner.Key;

				ReturnValue[i].Owner.OptionListDefined = objectReturnValue[i].Owner.OptionListDefined;

				ReturnValue[i].Owner.OptionListExclusive = objectReturnValue[i].Owner.OptionListExclusive;

				ReturnValue[i].Owner.Mandatory = objectReturnValue[i].Owner.Mandatory;

				ReturnValue[i].Owner.OptionListId = objectReturnValue[i].Owner.OptionListId;

				ReturnValue[i].Owner.ResourceId = objectReturnValue[i].Owner.ResourceId;

				ReturnValue[i].Owner.Modifiable = objectReturnValue[i].Owner.Modifiable;

				ReturnValue[i].Owner.FieldLabel = objectReturnValue[i].Owner.FieldLabel;

				ReturnValue[i].Owner.FieldName = objectReturnValue[i].Owner.FieldName;

				ReturnValue[i].Owner.Tag = objectReturnValue[i].Owner.Tag;

				ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = objectReturnValue[i].ReadAccess.MustBeUserOrGroupKey;

				ReturnValue[i].ReadAccess.MustBeUserKey = objectReturnValue[i].ReadAccess.MustBeUserKey;

				ReturnValue[i].ReadAccess.MaximumCharacters = objectReturnValue[i].ReadAccess.MaximumCharacters;

				ReturnValue[i].ReadAccess.MinimumCharacters = objectReturnValue[i].ReadAccess.MinimumCharacters;

				ReturnValue[i].ReadAccess.Value = objectReturnValue[i].ReadAccess.Value;

				ReturnValue[i].ReadAccess.Key = objectReturnValue[i].ReadAccess.Key;

				ReturnValue[i].ReadAccess.OptionListDefined = objectReturnValue[i].ReadAccess.OptionListDefined;

				ReturnValue[i].ReadAccess.OptionListExclusive = objectReturnValue[i].ReadAccess.OptionListExclusive;

				ReturnValue[i].ReadAccess.Mandatory = objectReturnValue[i].ReadAccess.Mandatory;

				ReturnValue[i].ReadAccess.OptionListId = objectReturnValue[i].ReadAccess.OptionListId;

				ReturnValue[i].ReadAccess.ResourceId = objectReturnValue[i].ReadAccess.ResourceId;

				ReturnValue[i].ReadAccess.Modifiable = objectReturnValue[i].ReadAccess.Modifiable;

				ReturnValue[i].ReadAccess.FieldLabel = objectReturnValue[i].ReadAccess.FieldLabel;

				ReturnValue[i].ReadAccess.FieldName = objectReturnValue[i].ReadAccess.FieldName;

				ReturnValue[i].ReadAccess.Tag = objectReturnValue[i].ReadAccess.Tag;

				ReturnValue[i].Name.MustBeUserOrGroupKey = objectReturnValue[i].Name.MustBeUserOrGroupKey;

				ReturnValue[i].Name.MustBeUserKey = objectReturnValue[i].Name.MustBeUserKey;

				ReturnValue[i].Name.MaximumCharacters = objectReturnValue[i].Name.MaximumCharacters;

				ReturnValue[i].Name.MinimumCharacters = objectReturnValue[i].Name.MinimumCharacters;

				ReturnValue[i].Name.Value = objectReturnValue[i].Name.Value;

				ReturnValue[i].Name.Key = objectReturnValue[i].Name.Key;

				ReturnValue[i].Name.OptionListDefined = objectReturnValue[i].Name.OptionListDefined;

				ReturnValue[i].Name.OptionListExclusive = objectReturnValue[i].Name.OptionListExclusive;

				ReturnValue[i].Name.Mandatory = objectReturnValue[i].Name.Mandatory;

				ReturnValue[i].Name.OptionListId = objectReturnValue[i].Name.OptionListId;

				ReturnValue[i].Name.ResourceId = objectReturnValue[i].Name.ResourceId;

				ReturnValue[i].Name.Modifiable = objectReturnValue[i].Name.Modifiable;

				ReturnValue[i].Name.FieldLabel = objectReturnValue[i].Name.FieldLabel;

				ReturnValue[i].Name.FieldName = objectReturnValue[i].Name.FieldName;

				ReturnValue[i].Name.Tag = objectReturnValue[i].Name.Tag;

				ReturnValue[i].Creator.MustBeUserOrGroupKey = objectReturnValue[i].Creator.MustBeUserOrGroupKey;

				ReturnValue[i].Creator.MustBeUserKey = objectReturnValue[i].Creator.MustBeUserKey;

				ReturnValue[i].Creator.MaximumCharacters = objectReturnValue[i].Creator.MaximumCharacters;

				ReturnValue[i].Creator.MinimumCharacters = objectReturnValue[i].Creator.MinimumCharacters;

				ReturnValue[i].Creator.Value = objectReturnValue[i].Creator.Value;

				ReturnValue[i].Creator.Key = objectReturnValue[i].Creator.Key;

				ReturnValue[i].Creator.OptionListDefined = objectReturnValue[i].Creator.OptionListDefined;

				ReturnValue[i].Creator.OptionListExclusive = objectReturnValue[i].Creator.OptionListExclusive;

				ReturnValue[i].Creator.Mandatory = objectReturnValue[i].Creator.Mandatory;

				ReturnValue[i].Creator.OptionListId = objectReturnValue[i].Creator.OptionListId;

				ReturnValue[i].Creator.ResourceId = objectReturnValue[i].Creator.ResourceId;

				ReturnValue[i].Creator.Modifiable = objectReturnValue[i].Creator.Modifiable;

				ReturnValue[i].Creator.FieldLabel = objectReturnValue[i].Creator.FieldLabel;

				ReturnValue[i].Creator.FieldName = objectReturnValue[i].Creator.FieldName;

				ReturnValue[i].Creator.Tag = objectReturnValue[i].Creator.Tag;

				// CreationDate has a different set of properties: NullPossible, TimeValue,
				// DateValue and Value take the place of the key and character-limit properties the
				// other field blocks copy.
				ReturnValue[i].CreationDate.NullPossible = objectReturnValue[i].CreationDate.NullPossible;

				ReturnValue[i].CreationDate.TimeValue = objectReturnValue[i].CreationDate.TimeValue;

				ReturnValue[i].CreationDate.DateValue = objectReturnValue[i].CreationDate.DateValue;

				ReturnValue[i].CreationDate.Value = objectReturnValue[i].CreationDate.Value;

				// The three pattern values come from static members of MxDateTime, not from the
				// source record, so every element receives the same patterns.
				ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;

				ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;

				ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

				ReturnValue[i].CreationDate.Key = objectReturnValue[i].CreationDate.Key;

				ReturnValue[i].CreationDate.OptionListDefined = objectReturnValue[i].CreationDate.OptionListDefined;

				ReturnValue[i].CreationDate.OptionListExclusive = objectReturnValue[i].CreationDate.OptionListExclusive;

				ReturnValue[i].CreationDate.Mandatory = objectReturnValue[i].CreationDate.Mandatory;

				ReturnValue[i].CreationDate.OptionListId = objectReturnValue[i].CreationDate.OptionListId;

				ReturnValue[i].CreationDate.ResourceId = objectReturnValue[i].CreationDate.ResourceId;

				ReturnValue[i].CreationDate.Modifiable = objectReturnValue[i].CreationDate.Modifiable;

				ReturnValue[i].CreationDate.FieldLabel = objectReturnValue[i].CreationDate.FieldLabel;

				ReturnValue[i].CreationDate.FieldName = objectReturnValue[i].CreationDate.FieldName;

				ReturnValue[i].CreationDate.Tag = objectReturnValue[i].CreationDate.Tag;

				ReturnValue[i].AssociatedColumnSetup.MustBeUserOrGroupKey = objectReturnValue[i].AssociatedColumnSetup.MustBeUserOrGroupKey;

				ReturnValue[i].AssociatedColumnSetup.MustBeUserKey = objectReturnValue[i].AssociatedColumnSetup.MustBeUserKey;

				ReturnValue[i].AssociatedColumnSetup.MaximumCharacters = objectReturnValue[i].AssociatedColumnSetup.MaximumCharacters;

				ReturnValue[i].AssociatedColumnSetup.MinimumCharacters = objectReturnValue[i].AssociatedColumnSetup.MinimumCharacters;

				ReturnValue[i].AssociatedColumnSetup.Value = objectReturnValue[i].AssociatedColumnSetup.Value;

				ReturnValue[i].AssociatedColumnSetup.Key = objectReturnValue[i].AssociatedColumnSetup.Key;

				ReturnValue[i].AssociatedColumnSetup.OptionListDefined = objectReturnValue[i].AssociatedColumnSetup.OptionListDefined;

				ReturnValue[i].AssociatedColumnSetup.OptionListExclusive = objectReturnValue[i].AssociatedColumnSetup.OptionListExclusive;

				ReturnValue[i].AssociatedColumnSetup.Mandatory = objectReturnValue[i].AssociatedColumnSetup.Mandatory;

				ReturnValue[i].AssociatedColumnSetup.OptionListId = objectReturnValue[i].AssociatedColumnSetup.OptionListId;

				ReturnValue[i].AssociatedColumnSetup.ResourceId = objectReturnValue[i].AssociatedColumnSetup.ResourceId;

				ReturnValue[i].AssociatedColumnSetup.Modifiable = objectReturnValue[i].AssociatedColumnSetup.Modifiable;

				ReturnValue[i].AssociatedColumnSetup.FieldLabel = objectReturnValue[i].AssociatedColumnSetup.FieldLabel;

				ReturnValue[i].AssociatedColumnSetup.FieldName = objectReturnValue[i].AssociatedColumnSetup.FieldName;

				ReturnValue[i].AssociatedColumnSetup.Tag = objectReturnValue[i].AssociatedColumnSetup.Tag;

				// The record's own scalar properties are copied after its field sub-objects.
				ReturnValue[i].AssociatedColumnSetupName = objectReturnValue[i].AssociatedColumnSetupName;

				ReturnValue[i].DisplayName = objectReturnValue[i].DisplayName;

				ReturnValue[i].OwnerAddressBook = objectReturnValue[i].OwnerAddressBook;

				ReturnValue[i].Key = objectReturnValue[i].Key;

			}
		}
		catch (MxException ex)
		{
			// Reached only for MxException. The failure flag and the error's detail and message
			// are the only information passed back to the caller.
			bSuccess = false;

			errMsg = new ErrorMessage();

			errMsg.Detail = ex.ErrorDetail;

			errMsg.Message = ex.ErrorMessage;

		}

		// The method has a single exit, so bSuccess and errMsg always agree: true with null, or
		// false with a populated ErrorMessage.
		return bSuccess;
	}
	/// <summary>
	/// Unlike the favorite-list read, this takes no login string and builds a new GlobalAccess on
	/// every call. The address book name is passed straight to IsDashboardEnabled.
	/// </summary>
	[WebMethod]
	public bool GlobalAccessIsDashboardEnabled(string AddressBookName,ref bool ReturnValue, out ErrorMessage errMsg )
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			Valraria.Data.GlobalAccess objectGlobalAccess = null;

			objectGlobalAccess = new Valraria.Data.GlobalAccess();

			// ReturnValue is assigned only if the call returns normally, so on an MxException the
			// caller's ref value stays as it was passed in.
			ReturnValue = objectGlobalAccess.IsDashboardEnabled(AddressBookName);

		}
		catch (MxException ex)
		{
			// The same error mapping as the favorite-list read: only MxException is converted into
			// a false result and an ErrorMessage.
			bSuccess = false;

			errMsg = new ErrorMessage();

			errMsg.Detail = ex.ErrorDetail;

			errMsg.Message = ex.ErrorMessage;

		}

		return bSuccess;
	}
	/// <summary>
	/// Reads a static code on MxSearchString without any address book, login or access object. The
	/// try block still routes an MxException thrown by that property getter into errMsg.
	/// </summary>
	[WebMethod]
	public bool MxSearchStringGetDateTomorrowCode(ref string ReturnValue, out ErrorMessage errMsg )
	{
		bool bSuccess = true;
		errMsg = null;

		try
		{
			// On success the caller's ref string is overwritten. On failure it keeps the value the
			// caller sent.
			ReturnValue = MxSearchString.DateTomorrowCode;

		}
		catch (MxException ex)
		{
			bSuccess = false;

			errMsg = new ErrorMessage();

			errMsg.Detail = ex.ErrorDetail;

			errMsg.Message = ex.ErrorMessage;

		}

		// Returns true with errMsg null unless the property read raised an MxException.
		return bSuccess;
	}
}
