/*
 * Exposes single-call web methods, each of which opens a Valraria.Data access object for the
 * caller's login string, runs one operation on it and returns the result through a ref parameter.
 * Every method follows the same path: get the AddressBookMaster, create the specific access object
 * from it, turn off field-label population, make the call, then assign or copy the result. The
 * methods share no fields; their only common dependency is GetAddressBookMaster. An MxException
 * from any step becomes a false return plus a filled ErrorMessage, while a true return leaves
 * errMsg null.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections;
using Valraria.Data;

/// <summary>
/// ValrariaWebServiceData Web Services
/// </summary>
public partial class ValrariaWebServiceData : WebService
{
	//	Web services methods
	//	For better maintainability of users' code, please do not add or modify any methods easily.

	//	Access CurrencyAccess functions

	/// <summary>
	/// This web service calls Valraria.Data.CurrencyAccess.ReadDefList
	/// </summary>
	/// <param name="sLoginString"></param>
	/// <param name="ReturnValue"></param>
	/// <param name="errMsg"></param>
	/// <returns>
	/// When calls succeeded, return true; otherwise, return false.
	/// </returns>
	[WebMethod]
	public bool CurrencyAccessReadDefList( string sLoginString, ref Currency[] ReturnValue, out ErrorMessage errMsg)
	{
		// The success flag starts true and is cleared only in the MxException handler, so the
		// method returns true whenever the try block completes, including when the list read is
		// empty.
		bool ReturnValueEx = true;
		// errMsg is an out parameter and must be assigned on every path; setting it to null first
		// means a successful call reports a null errMsg, and only the catch block replaces it.
		errMsg = null;

		// Every step from getting the AddressBookMaster through the last property copy sits in one
		// try, so an MxException at any step ends in the same handler.
		try
		{
			// A new access object is built for each request from the AddressBookMaster; this
			// method keeps nothing between calls.
			AddressBookMaster m_Ab = GetAddressBookMaster();
			// The login string is passed straight to the factory; if it throws an MxException,
			// control jumps to the catch block and ReturnValue is left as the caller sent it.
			CurrencyAccess m_CurrencyAccess = m_Ab.CreateCurrencyAccess(sLoginString);
			// Field labels are switched off before the read, so this line must stay ahead of
			// ReadDefList to have any effect on it; the FieldLabel values copied below are
			// whatever the read produced with this setting.
			m_CurrencyAccess.PopulateFieldLabels = false;
			CurrencyList retVal = m_CurrencyAccess.ReadDefList();
			// The array is sized from the list count, so an empty list gives a zero-length array
			// rather than null and the loop is skipped. The caller's incoming array is discarded
			// here; if an MxException is raised inside the loop, the caller gets this array back
			// with the unfilled slots still null.
			ReturnValue = new Currency[retVal.Count];
			for (int i = 0; i < retVal.Count; i++)
			{
				// The writes below set members of ShortName, Name, Prefix and the other field
				// objects without creating them, so they rely on the new Currency already holding
				// those objects.
				ReturnValue[i] = new Currency();

				// Each string field (ShortName, Name, Prefix, Creator, ModifiedBy, Requestor) is
				// copied member by member in the same fifteen-line order: user or group key rules,
				// length limits, value, key, option-list settings, mandatory flag, resource id,
				// modifiable flag, label, field name and tag. A member added to these field types
				// is not carried over unless a line is added to each of the six blocks.
				ReturnValue[i].ShortName.MustBeUserOrGroupKey = retVal[i].ShortName.MustBeUserOrGroupKey;
				ReturnValue[i].ShortName.MustBeUserKey = retVal[i].ShortName.MustBeUserKey;
				ReturnValue[i].ShortName.MaximumCharacters = retVal[i].ShortName.MaximumCharacters;
				ReturnValue[i].ShortName.MinimumCharacters = retVal[i].ShortName.MinimumCharacters;
				ReturnValue[i].ShortName.Value = retVal[i].ShortName.Value;
				ReturnValue[i].ShortName.Key = retVal[i].ShortName.Key;
				ReturnValue[i].ShortName.OptionListDefined = retVal[i].ShortName.OptionListDefined;
				ReturnValue[i].ShortName.OptionListExclusive = retVal[i].ShortName.OptionListExclusive;
				ReturnValue[i].ShortName.Mandatory = retVal[i].ShortName.Mandatory;
				ReturnValue[i].ShortName.OptionListId = retVal[i].ShortName.OptionListId;
				ReturnValue[i].ShortName.ResourceId = retVal[i].ShortName.ResourceId;
				ReturnValue[i].ShortName.Modifiable = retVal[i].ShortName.Modifiable;
				ReturnValue[i].ShortName.FieldLabel = retVal[i].ShortName.FieldLabel;
				ReturnValue[i].ShortName.FieldName = retVal[i].ShortName.FieldName;
				ReturnValue[i].ShortName.Tag = retVal[i].ShortName.Tag;
				// Name uses the same fifteen-member layout as ShortName; keep the two blocks in
				// step when either changes.
				ReturnValue[i].Name.MustBeUserOrGroupKey = retVal[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = retVal[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = retVal[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = retVal[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = retVal[i].Name.Value;
				ReturnValue[i].Name.Key = retVal[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = retVal[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = retVal[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = retVal[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = retVal[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = retVal[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = retVal[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = retVal[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = retVal[i].Name.FieldName;
				ReturnValue[i].Name.Tag = retVal[i].Name.Tag;
				// Prefix follows the same string-field layout, copied from the same source element
				// retVal[i].
				ReturnValue[i].Prefix.MustBeUserOrGroupKey = retVal[i].Prefix.MustBeUserOrGroupKey;
				ReturnValue[i].Prefix.MustBeUserKey = retVal[i].Prefix.MustBeUserKey;
				ReturnValue[i].Prefix.MaximumCharacters = retVal[i].Prefix.MaximumCharacters;
				ReturnValue[i].Prefix.MinimumCharacters = retVal[i].Prefix.MinimumCharacters;
				ReturnValue[i].Prefix.Value = retVal[i].Prefix.Value;
				ReturnValue[i].Prefix.Key = retVal[i].Prefix.Key;
				ReturnValue[i].Prefix.OptionListDefined = retVal[i].Prefix.OptionListDefined;
				ReturnValue[i].Prefix.OptionListExclusive = retVal[i].Prefix.OptionListExclusive;
				ReturnValue[i].Prefix.Mandatory = retVal[i].Prefix.Mandatory;
				ReturnValue[i].Prefix.OptionListId = retVal[i].Prefix.OptionListId;
				ReturnValue[i].Prefix.ResourceId = retVal[i].Prefix.ResourceId;
				ReturnValue[i].Prefix.Modifiable = retVal[i].Prefix.Modifiable;
				ReturnValue[i].Prefix.FieldLabel = retVal[i].Prefix.FieldLabel;
				ReturnValue[i].Prefix.FieldName = retVal[i].Prefix.FieldName;
				ReturnValue[i].Prefix.Tag = retVal[i].Prefix.Tag;
				// Date fields copy NullPossible, TimeValue, DateValue and Value from the source,
				// so a date that may be empty keeps that flag alongside its separate time and date
				// parts.
				ReturnValue[i].CreationDate.NullPossible = retVal[i].CreationDate.NullPossible;
				ReturnValue[i].CreationDate.TimeValue = retVal[i].CreationDate.TimeValue;
				ReturnValue[i].CreationDate.DateValue = retVal[i].CreationDate.DateValue;
				ReturnValue[i].CreationDate.Value = retVal[i].CreationDate.Value;
				// The three pattern strings come from static members of Valraria.Data.MxDateTime,
				// not from the source item, so every date field of every element gets the same
				// patterns whatever retVal[i] held.
				ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				// After the patterns, date fields carry the same key, option-list, flag, label,
				// name and tag members as the string fields.
				ReturnValue[i].CreationDate.Key = retVal[i].CreationDate.Key;
				ReturnValue[i].CreationDate.OptionListDefined = retVal[i].CreationDate.OptionListDefined;
				ReturnValue[i].CreationDate.OptionListExclusive = retVal[i].CreationDate.OptionListExclusive;
				ReturnValue[i].CreationDate.Mandatory = retVal[i].CreationDate.Mandatory;
				ReturnValue[i].CreationDate.OptionListId = retVal[i].CreationDate.OptionListId;
				ReturnValue[i].CreationDate.ResourceId = retVal[i].CreationDate.ResourceId;
				ReturnValue[i].CreationDate.Modifiable = retVal[i].CreationDate.Modifiable;
				ReturnValue[i].CreationDate.FieldLabel = retVal[i].CreationDate.FieldLabel;
				ReturnValue[i].CreationDate.FieldName = retVal[i].CreationDate.FieldName;
				ReturnValue[i].CreationDate.Tag = retVal[i].CreationDate.Tag;
				// LastModifyDate repeats the CreationDate layout exactly, including the static
				// pattern assignments.
				ReturnValue[i].LastModifyDate.NullPossible = retVal[i].LastModifyDate.NullPossible;
				ReturnValue[i].LastModifyDate.TimeValue = retVal[i].LastModifyDate.TimeValue;
				ReturnValue[i].LastModifyDate.DateValue = retVal[i].LastModifyDate.DateValue;
				ReturnValue[i].LastModifyDate.Value = retVal[i].LastModifyDate.Value;
				// As above, these patterns are read from MxDateTime rather than from the source's
				// LastModifyDate.
				ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].LastModifyDate.Key = retVal[i].LastModifyDate.Key;
				ReturnValue[i].LastModifyDate.OptionListDefined = retVal[i].LastModifyDate.OptionListDefined;
				ReturnValue[i].LastModifyDate.OptionListExclusive = retVal[i].LastModifyDate.OptionListExclusive;
				ReturnValue[i].LastModifyDate.Mandatory = retVal[i].LastModifyDate.Mandatory;
				ReturnValue[i].LastModifyDate.OptionListId = retVal[i].LastModifyDate.OptionListId;
				ReturnValue[i].LastModifyDate.ResourceId = retVal[i].LastModifyDate.ResourceId;
				ReturnValue[i].LastModifyDate.Modifiable = retVal[i].LastModifyDate.Modifiable;
				ReturnValue[i].LastModifyDate.FieldLabel = retVal[i].LastModifyDate.FieldLabel;
				ReturnValue[i].LastModifyDate.FieldName = retVal[i].LastModifyDate.FieldName;
				ReturnValue[i].LastModifyDate.Tag = retVal[i].LastModifyDate.Tag;
				// Creator is another string field with the fifteen-member layout.
				ReturnValue[i].Creator.MustBeUserOrGroupKey = retVal[i].Creator.MustBeUserOrGroupKey;
				ReturnValue[i].Creator.MustBeUserKey = retVal[i].Creator.MustBeUserKey;
				ReturnValue[i].Creator.MaximumCharacters = retVal[i].Creator.MaximumCharacters;
				ReturnValue[i].Creator.MinimumCharacters = retVal[i].Creator.MinimumCharacters;
				ReturnValue[i].Creator.Value = retVal[i].Creator.Value;
				ReturnValue[i].Creator.Key = retVal[i].Creator.Key;
				ReturnValue[i].Creator.OptionListDefined = retVal[i].Creator.OptionListDefined;
				ReturnValue[i].Creator.OptionListExclusive = retVal[i].Creator.OptionListExclusive;
				ReturnValue[i].Creator.Mandatory = retVal[i].Creator.Mandatory;
				ReturnValue[i].Creator.OptionListId = retVal[i].Creator.OptionListId;
				ReturnValue[i].Creator.ResourceId = retVal[i].Creator.ResourceId;
				ReturnValue[i].Creator.Modifiable = retVal[i].Creator.Modifiable;
				ReturnValue[i].Creator.FieldLabel = retVal[i].Creator.FieldLabel;
				ReturnValue[i].Creator.FieldName = retVal[i].Creator.FieldName;
				ReturnValue[i].Creator.Tag = retVal[i].Creator.Tag;
				// ModifiedBy uses the same string-field layout as Creator.
				ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = retVal[i].ModifiedBy.MustBeUserOrGroupKey;
				ReturnValue[i].ModifiedBy.MustBeUserKey = retVal[i].ModifiedBy.MustBeUserKey;
				ReturnValue[i].ModifiedBy.MaximumCharacters = retVal[i].ModifiedBy.MaximumCharacters;
				ReturnValue[i].ModifiedBy.MinimumCharacters = retVal[i].ModifiedBy.MinimumCharacters;
				ReturnValue[i].ModifiedBy.Value = retVal[i].ModifiedBy.Value;
				ReturnValue[i].ModifiedBy.Key = retVal[i].ModifiedBy.Key;
				ReturnValue[i].ModifiedBy.OptionListDefined = retVal[i].ModifiedBy.OptionListDefined;
				ReturnValue[i].ModifiedBy.OptionListExclusive = retVal[i].ModifiedBy.OptionListExclusive;
				ReturnValue[i].ModifiedBy.Mandatory = retVal[i].ModifiedBy.Mandatory;
				ReturnValue[i].ModifiedBy.OptionListId = retVal[i].ModifiedBy.OptionListId;
				ReturnValue[i].ModifiedBy.ResourceId = retVal[i].ModifiedBy.ResourceId;
				ReturnValue[i].ModifiedBy.Modifiable = retVal[i].ModifiedBy.Modifiable;
				ReturnValue[i].ModifiedBy.FieldLabel = retVal[i].ModifiedBy.FieldLabel;
				ReturnValue[i].ModifiedBy.FieldName = retVal[i].ModifiedBy.FieldName;
				ReturnValue[i].ModifiedBy.Tag = retVal[i].ModifiedBy.Tag;
				// CurrentRate is a numeric field: instead of character limits and key rules it
				// carries DecimalPlaces and a MinimumValue to MaximumValue range, followed by the
				// common key, option-list, flag, label, name and tag members.
				ReturnValue[i].CurrentRate.DecimalPlaces = retVal[i].CurrentRate.DecimalPlaces;
				ReturnValue[i].CurrentRate.MaximumValue = retVal[i].CurrentRate.MaximumValue;
				ReturnValue[i].CurrentRate.MinimumValue = retVal[i].CurrentRate.MinimumValue;
				ReturnValue[i].CurrentRate.Value = retVal[i].CurrentRate.Value;
				ReturnValue[i].CurrentRate.Key = retVal[i].CurrentRate.Key;
				ReturnValue[i].CurrentRate.OptionListDefined = retVal[i].CurrentRate.OptionListDefined;
				ReturnValue[i].CurrentRate.OptionListExclusive = retVal[i].CurrentRate.OptionListExclusive;
				ReturnValue[i].CurrentRate.Mandatory = retVal[i].CurrentRate.Mandatory;
				ReturnValue[i].CurrentRate.OptionListId = retVal[i].CurrentRate.OptionListId;
				ReturnValue[i].CurrentRate.ResourceId = retVal[i].CurrentRate.ResourceId;
				ReturnValue[i].CurrentRate.Modifiable = retVal[i].CurrentRate.Modifiable;
				ReturnValue[i].CurrentRate.FieldLabel = retVal[i].CurrentRate.FieldLabel;
				ReturnValue[i].CurrentRate.FieldName = retVal[i].CurrentRate.FieldName;
				ReturnValue[i].CurrentRate.Tag = retVal[i].CurrentRate.Tag;
				// CurrentRateEffectiveDate follows the date layout, with NullPossible and the
				// separate time and date parts copied from the source.
				ReturnValue[i].CurrentRateEffectiveDate.NullPossible = retVal[i].CurrentRateEffectiveDate.NullPossible;
				ReturnValue[i].CurrentRateEffectiveDate.TimeValue = retVal[i].CurrentRateEffectiveDate.TimeValue;
				ReturnValue[i].CurrentRateEffectiveDate.DateValue = retVal[i].CurrentRateEffectiveDate.DateValue;
				ReturnValue[i].CurrentRateEffectiveDate.Value = retVal[i].CurrentRateEffectiveDate.Value;
				// Again the patterns come from MxDateTime, so all three date fields in an element
				// end up with identical patterns.
				ReturnValue[i].CurrentRateEffectiveDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].CurrentRateEffectiveDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].CurrentRateEffectiveDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].CurrentRateEffectiveDate.Key = retVal[i].CurrentRateEffectiveDate.Key;
				ReturnValue[i].CurrentRateEffectiveDate.OptionListDefined = retVal[i].CurrentRateEffectiveDate.OptionListDefined;
				ReturnValue[i].CurrentRateEffectiveDate.OptionListExclusive = retVal[i].CurrentRateEffectiveDate.OptionListExclusive;
				ReturnValue[i].CurrentRateEffectiveDate.Mandatory = retVal[i].CurrentRateEffectiveDate.Mandatory;
				ReturnValue[i].CurrentRateEffectiveDate.OptionListId = retVal[i].CurrentRateEffectiveDate.OptionListId;
				ReturnValue[i].CurrentRateEffectiveDate.ResourceId = retVal[i].CurrentRateEffectiveDate.ResourceId;
				ReturnValue[i].CurrentRateEffectiveDate.Modifiable = retVal[i].CurrentRateEffectiveDate.Modifiable;
				ReturnValue[i].CurrentRateEffectiveDate.FieldLabel = retVal[i].CurrentRateEffectiveDate.FieldLabel;
				ReturnValue[i].CurrentRateEffectiveDate.FieldName = retVal[i].CurrentRateEffectiveDate.FieldName;
				ReturnValue[i].CurrentRateEffectiveDate.Tag = retVal[i].CurrentRateEffectiveDate.Tag;
				// Requestor is the last string field copied with the fifteen-member layout.
				ReturnValue[i].Requestor.MustBeUserOrGroupKey = retVal[i].Requestor.MustBeUserOrGroupKey;
				ReturnValue[i].Requestor.MustBeUserKey = retVal[i].Requestor.MustBeUserKey;
				ReturnValue[i].Requestor.MaximumCharacters = retVal[i].Requestor.MaximumCharacters;
				ReturnValue[i].Requestor.MinimumCharacters = retVal[i].Requestor.MinimumCharacters;
				ReturnValue[i].Requestor.Value = retVal[i].Requestor.Value;
				ReturnValue[i].Requestor.Key = retVal[i].Requestor.Key;
				ReturnValue[i].Requestor.OptionListDefined = retVal[i].Requestor.OptionListDefined;
				ReturnValue[i].Requestor.OptionListExclusive = retVal[i].Requestor.OptionListExclusive;
				ReturnValue[i].Requestor.Mandatory = retVal[i].Requestor.Mandatory;
				ReturnValue[i].Requestor.OptionListId = retVal[i].Requestor.OptionListId;
				ReturnValue[i].Requestor.ResourceId = retVal[i].Requestor.ResourceId;
				ReturnValue[i].Requestor.Modifiable = retVal[i].Requestor.Modifiable;
				ReturnValue[i].Requestor.FieldLabel = retVal[i].Requestor.FieldLabel;
				ReturnValue[i].Requestor.FieldName = retVal[i].Requestor.FieldName;
				ReturnValue[i].Requestor.Tag = retVal[i].Requestor.Tag;
				// The last three members sit on the Currency itself rather than inside a field
				// object, so they are assigned as whole values.
				ReturnValue[i].IsCorporateCurrency = retVal[i].IsCorporateCurrency;
				ReturnValue[i].OwnerAddressBook = retVal[i].OwnerAddressBook;
				ReturnValue[i].Key = retVal[i].Key;
			}
		}
		catch (MxException wse)
		{
			// Reached only for MxException; any other exception type propagates out of the method,
			// so no ErrorMessage or false return is produced for it.
			ReturnValueEx = false;
			// A new ErrorMessage is created only here, which is why a non-null errMsg on return
			// always goes with a false result.
			errMsg = new ErrorMessage();
			// Detail and Message are taken from the exception's ErrorDetail and ErrorMessage
			// properties, not from Exception.Message, so the client sees the library's own texts.
			errMsg.Detail = wse.ErrorDetail;
			errMsg.Message = wse.ErrorMessage;
		}
		// Callers must check this flag before trusting ReturnValue; on false, ReturnValue holds
		// whatever had been assigned before the exception.
		return ReturnValueEx;
	}
	//	Access ResourceAccess functions

	/// <summary>
	/// This web service calls Valraria.Data.ResourceAccess.GetUserDisplayName
	/// </summary>
	/// <param name="sLoginString"></param>
	/// <param name="userKey"></param>
	/// <param name="ReturnValue"></param>
	/// <param name="errMsg"></param>
	/// <returns>
	/// When calls succeeded, return true; otherwise, return false.
	/// </returns>
	[WebMethod]
	public bool ResourceAccessGetUserDisplayName( string sLoginString, string userKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Same flag pattern as above: true unless an MxException is caught.
		bool ReturnValueEx = true;
		errMsg = null;

		try
		{
			AddressBookMaster m_Ab = GetAddressBookMaster();
			// The ResourceAccess is tied to the caller's login, while the user whose name is read
			// is given separately by userKey.
			ResourceAccess m_ResourceAccess = m_Ab.CreateResourceAccess(sLoginString);
			m_ResourceAccess.PopulateFieldLabels = false;
			// ReturnValue is assigned only if GetUserDisplayName returns; when it throws an
			// MxException, the caller's ref string comes back unchanged.
			ReturnValue = m_ResourceAccess.GetUserDisplayName(userKey);
		}
		catch (MxException wse)
		{
			ReturnValueEx = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = wse.ErrorDetail;
			errMsg.Message = wse.ErrorMessage;
		}
		return ReturnValueEx;
	}
	//	Access TeamAccess functions

	/// <summary>
	/// This web service calls Valraria.Data.TeamAccess.UpdateTeamMember
	/// </summary>
	/// <param name="sLoginString"></param>
	/// <param name="teamMember"></param>
	/// <param name="errMsg"></param>
	/// <returns>
	/// When calls succeeded, return true; otherwise, return false.
	/// </returns>
	[WebMethod]
	public bool TeamAccessUpdateTeamMember( string sLoginString, ref TeamMember teamMember, out ErrorMessage errMsg)
	{
		// Same flag pattern: false only when the MxException handler runs.
		bool ReturnValueEx = true;
		errMsg = null;

		try
		{
			AddressBookMaster m_Ab = GetAddressBookMaster();
			TeamAccess m_TeamAccess = m_Ab.CreateTeamAccess(sLoginString);
			m_TeamAccess.PopulateFieldLabels = false;
			// The incoming teamMember is copied into a new Valraria.Data.TeamMember, and that copy
			// is what UpdateTeamMember receives; the ref parameter itself never reaches the
			// library.
			Valraria.Data.TeamMember ws_teamMember = new Valraria.Data.TeamMember();
			// The key is applied through ResetKey only when it is non-null and non-empty, so a
			// member sent with an empty key keeps whatever key the new object starts with. A null
			// teamMember fails here with a NullReferenceException, which the MxException handler
			// does not catch.
			if (teamMember.Key != null && teamMember.Key.Length > 0)
			{
				ws_teamMember.ResetKey(teamMember.Key);
			}
			// MemberRight and MemberRole are copied unconditionally, while UserName and
			// OwnerAddressBook below are copied only when not null, leaving the new object's own
			// values in place otherwise.
			ws_teamMember.MemberRight = teamMember.MemberRight;
			ws_teamMember.MemberRole = teamMember.MemberRole;
			if (teamMember.UserName != null)
			{
				ws_teamMember.UserName = teamMember.UserName;
			}
			if (teamMember.OwnerAddressBook != null)
			{
				ws_teamMember.OwnerAddressBook = teamMember.OwnerAddressBook;
			}
			// The update runs on the copy; only after it returns are the copy's values written
			// back, so the caller sees whatever state the update left on it.
			m_TeamAccess.UpdateTeamMember(ws_teamMember);
			// The write-back covers more than was sent: User and Team were never set from the
			// input but are returned from the copy, and UserName and OwnerAddressBook are
			// overwritten even when the caller sent null. If UpdateTeamMember throws, none of
			// these lines run and teamMember keeps the caller's values.
			teamMember.MemberRight = ws_teamMember.MemberRight;
			teamMember.MemberRole = ws_teamMember.MemberRole;
			teamMember.UserName = ws_teamMember.UserName;
			teamMember.User = ws_teamMember.User;
			teamMember.Team =ws_teamMember.Team;
			teamMember.OwnerAddressBook = ws_teamMember.OwnerAddressBook;
			// Key is returned too, so the caller's object carries the key the copy holds after the
			// update, whether it came from ResetKey above or was set during the call.
			teamMember.Key = ws_teamMember.Key;
		}
		catch (MxException wse)
		{
			ReturnValueEx = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = wse.ErrorDetail;
			errMsg.Message = wse.ErrorMessage;
		}
		return ReturnValueEx;
	}
	//	Access GroupAccess functions

	/// <summary>
	/// This web service calls Valraria.Data.GroupAccess.ReadCurrencyPrefix
	/// </summary>
	/// <param name="sLoginString"></param>
	/// <param name="sCurrencyKey"></param>
	/// <param name="ReturnValue"></param>
	/// <param name="errMsg"></param>
	/// <returns>
	/// When calls succeeded, return true; otherwise, return false.
	/// </returns>
	[WebMethod]
	public bool GroupAccessReadCurrencyPrefix( string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Same flag pattern: true unless an MxException is caught.
		bool ReturnValueEx = true;
		errMsg = null;

		try
		{
			AddressBookMaster m_Ab = GetAddressBookMaster();
			GroupAccess m_GroupAccess = m_Ab.CreateGroupAccess(sLoginString);
			m_GroupAccess.PopulateFieldLabels = false;
			// sCurrencyKey is forwarded without checks, and the resulting string replaces
			// ReturnValue only if ReadCurrencyPrefix returns normally.
			ReturnValue = m_GroupAccess.ReadCurrencyPrefix(sCurrencyKey);
		}
		catch (MxException wse)
		{
			ReturnValueEx = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = wse.ErrorDetail;
			errMsg.Message = wse.ErrorMessage;
		}
		return ReturnValueEx;
	}
	//	Access AbEntryAccess functions

	/// <summary>
	/// This web service calls Valraria.Data.AbEntryAccess.UpdateOpportunityRoleContacts
	/// </summary>
	/// <param name="sLoginString"></param>
	/// <param name="sourceKey"></param>
	/// <param name="targetKey"></param>
	/// <param name="errMsg"></param>
	/// <returns>
	/// When calls succeeded, return true; otherwise, return false.
	/// </returns>
	[WebMethod]
	public bool AbEntryAccessUpdateOpportunityRoleContacts( string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
	{
		// Same flag pattern: true unless an MxException is caught.
		bool ReturnValueEx = true;
		errMsg = null;

		try
		{
			AddressBookMaster m_Ab = GetAddressBookMaster();
			AbEntryAccess m_AbEntryAccess = m_Ab.CreateAbEntryAccess(sLoginString);
			m_AbEntryAccess.PopulateFieldLabels = false;
			// The only outputs are the flag and errMsg. Both keys are passed in the order received
			// and are not checked here, so null or empty keys reach the library as they are.
			m_AbEntryAccess.UpdateOpportunityRoleContacts(sourceKey, targetKey);
		}
		catch (MxException wse)
		{
			ReturnValueEx = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = wse.ErrorDetail;
			errMsg.Message = wse.ErrorMessage;
		}
		return ReturnValueEx;
	}
	//	Access ActionPlanAccess functions

	/// <summary>
	/// This web service calls Valraria.Data.ActionPlanAccess.GetLoggedInDbServer
	/// </summary>
	/// <param name="sLoginString"></param>
	/// <param name="ReturnValue"></param>
	/// <param name="errMsg"></param>
	/// <returns>
	/// When calls succeeded, return true; otherwise, return false.
	/// </returns>
	[WebMethod]
	public bool ActionPlanAccessGetLoggedInDbServer( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Same flag pattern: true unless an MxException is caught.
		bool ReturnValueEx = true;
		errMsg = null;

		try
		{
			AddressBookMaster m_Ab = GetAddressBookMaster();
			ActionPlanAccess m_ActionPlanAccess = m_Ab.CreateActionPlanAccess(sLoginString);
			m_ActionPlanAccess.PopulateFieldLabels = false;
			// No argument besides the login string used to create the access object goes into this
			// call; the returned string is assigned to ReturnValue as is.
			ReturnValue = m_ActionPlanAccess.GetLoggedInDbServer();
		}
		catch (MxException wse)
		{
			ReturnValueEx = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = wse.ErrorDetail;
			errMsg.Message = wse.ErrorMessage;
		}
		return ReturnValueEx;
	}
	//	Access CustomizationAccess functions

	/// <summary>
	/// This web service calls Valraria.Data.CustomizationAccess.ReadCustomizationList
	/// </summary>
	/// <param name="sLoginString"></param>
	/// <param name="ReturnValue"></param>
	/// <param name="errMsg"></param>
	/// <returns>
	/// When calls succeeded, return true; otherwise, return false.
	/// </returns>
	[WebMethod]
	public bool CustomizationAccessReadCustomizationList( string sLoginString, ref Customization[] ReturnValue, out ErrorMessage errMsg)
	{
		// Same flag pattern: true unless an MxException is caught.
		bool ReturnValueEx = true;
		errMsg = null;

		try
		{
			AddressBookMaster m_Ab = GetAddressBookMaster();
			CustomizationAccess m_CustomizationAccess = m_Ab.CreateCustomizationAccess(sLoginString);
			// As in the currency read, labels are disabled before the list is fetched, so this
			// setting must stay ahead of ReadCustomizationList.
			m_CustomizationAccess.PopulateFieldLabels = false;
			CustomizationList retVal = m_CustomizationAccess.ReadCustomizationList();
			// Sized from the list count, so an empty list gives a zero-length array; an
			// MxException inside the loop leaves later slots null in the array the caller
			// receives.
			ReturnValue = new Customization[retVal.Count];
			for (int i = 0; i < retVal.Count; i++)
			{
				// Each element is a new Customization, filled first with the shared tag names and
				// then with the item's own values.
				ReturnValue[i] = new Customization();
				// The XmlTag values are static members of Valraria.Data.Customization, so each
				// element repeats the same tag names. Only the fields after this block differ per
				// item.
				ReturnValue[i].XmlTag_Customization = Valraria.Data.Customization.XmlTag_Customization;
				ReturnValue[i].XmlTag_Customization_ID = Valraria.Data.Customization.XmlTag_Customization_ID;
				ReturnValue[i].XmlTag_Description = Valraria.Data.Customization.XmlTag_Description;
				ReturnValue[i].XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
				ReturnValue[i].XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
				ReturnValue[i].XmlTag_Class = Valraria.Data.Customization.XmlTag_Class;
				ReturnValue[i].XmlTag_String = Valraria.Data.Customization.XmlTag_String;
				ReturnValue[i].XmlTag_Resource_Category = Valraria.Data.Customization.XmlTag_Resource_Category;
				ReturnValue[i].XmlTag_Resource_ID = Valraria.Data.Customization.XmlTag_Resource_ID;
				ReturnValue[i].XmlTag_Default_Value = Valraria.Data.Customization.XmlTag_Default_Value;
				ReturnValue[i].XmlTag_Custom_Value = Valraria.Data.Customization.XmlTag_Custom_Value;
				ReturnValue[i].XmlTag_Comment = Valraria.Data.Customization.XmlTag_Comment;
				ReturnValue[i].XmlTag_Modify_By = Valraria.Data.Customization.XmlTag_Modify_By;
				ReturnValue[i].XmlTag_Last_Modify_Date = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
				ReturnValue[i].XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
				ReturnValue[i].XmlTag_Type = Valraria.Data.Customization.XmlTag_Type;
				ReturnValue[i].XmlTag_Version = Valraria.Data.Customization.XmlTag_Version;
				ReturnValue[i].XmlTag_Customization_Entity_Search_Option = Valraria.Data.Customization.XmlTag_Customization_Entity_Search_Option;
				ReturnValue[i].XmlTag_Customization_Entity_Replacement_Option = Valraria.Data.Customization.XmlTag_Customization_Entity_Replacement_Option;
				// These six members are assigned as whole values rather than copied member by
				// member as in the currency mapping, so whatever object or value each source
				// member holds is assigned directly.
				ReturnValue[i].LastModifyDate = retVal[i].LastModifyDate;
				ReturnValue[i].ModifiedBy = retVal[i].ModifiedBy;
				ReturnValue[i].Description = retVal[i].Description;
				ReturnValue[i].CustomizationId = retVal[i].CustomizationId;
				ReturnValue[i].OwnerAddressBook = retVal[i].OwnerAddressBook;
				ReturnValue[i].Key = retVal[i].Key;
			}
		}
		catch (MxException wse)
		{
			ReturnValueEx = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = wse.ErrorDetail;
			errMsg.Message = wse.ErrorMessage;
		}
		return ReturnValueEx;
	}
	//	Access OpportunityAccess functions

	/// <summary>
	/// This web service calls Valraria.Data.OpportunityAccess.ReadKeyList
	/// </summary>
	/// <param name="sLoginString"></param>
	/// <param name="sSearchString"></param>
	/// <param name="iMaxRecords"></param>
	/// <param name="ReturnValue"></param>
	/// <param name="errMsg"></param>
	/// <returns>
	/// When calls succeeded, return true; otherwise, return false.
	/// </returns>
	[WebMethod]
	public bool OpportunityAccessReadKeyList( string sLoginString, string sSearchString, int iMaxRecords, ref ArrayList ReturnValue, out ErrorMessage errMsg)
	{
		// Same flag pattern: true unless an MxException is caught.
		bool ReturnValueEx = true;
		errMsg = null;

		try
		{
			AddressBookMaster m_Ab = GetAddressBookMaster();
			OpportunityAccess m_OpportunityAccess = m_Ab.CreateOpportunityAccess(sLoginString);
			m_OpportunityAccess.PopulateFieldLabels = false;
			// The ArrayList reference returned by ReadKeyList is assigned directly with no
			// conversion. sSearchString and iMaxRecords are passed through unchecked, so a zero or
			// negative limit is handled only by ReadKeyList.
			ReturnValue = m_OpportunityAccess.ReadKeyList(sSearchString, iMaxRecords);
		}
		catch (MxException wse)
		{
			ReturnValueEx = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = wse.ErrorDetail;
			errMsg.Message = wse.ErrorMessage;
		}
		return ReturnValueEx;
	}
	//	Access ColoringRuleAccess functions

	/// <summary>
	/// This web service calls Valraria.Data.ColoringRuleAccess.GetThisQuarterEndDate
	/// </summary>
	/// <param name="sLoginString"></param>
	/// <param name="ReturnValue"></param>
	/// <param name="errMsg"></param>
	/// <returns>
	/// When calls succeeded, return true; otherwise, return false.
	/// </returns>
	[WebMethod]
	public bool ColoringRuleAccessGetThisQuarterEndDate( string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Same flag pattern: true unless an MxException is caught.
		bool ReturnValueEx = true;
		errMsg = null;

		try
		{
			AddressBookMaster m_Ab = GetAddressBookMaster();
			ColoringRuleAccess m_ColoringRuleAccess = m_Ab.CreateColoringRuleAccess(sLoginString);
			m_ColoringRuleAccess.PopulateFieldLabels = false;
			// The quarter end date comes back as a string, not a DateTime, so its format is
			// whatever GetThisQuarterEndDate produces.
			ReturnValue = m_ColoringRuleAccess.GetThisQuarterEndDate();
		}
		catch (MxException wse)
		{
			ReturnValueEx = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = wse.ErrorDetail;
			errMsg.Message = wse.ErrorMessage;
		}
		return ReturnValueEx;
	}
	//	Access UdfAccess functions

	/// <summary>
	/// This web service calls Valraria.Data.UdfAccess.UdfSetupTableItemMoveUp
	/// </summary>
	/// <param name="sLoginString"></param>
	/// <param name="udfSetupTableItemKey"></param>
	/// <param name="errMsg"></param>
	/// <returns>
	/// When calls succeeded, return true; otherwise, return false.
	/// </returns>
	[WebMethod]
	public bool UdfAccessUdfSetupTableItemMoveUp( string sLoginString, string udfSetupTableItemKey, out ErrorMessage errMsg)
	{
		// Same flag pattern: true unless an MxException is caught.
		bool ReturnValueEx = true;
		errMsg = null;

		try
		{
			AddressBookMaster m_Ab = GetAddressBookMaster();
			UdfAccess m_UdfAccess = m_Ab.CreateUdfAccess(sLoginString);
			m_UdfAccess.PopulateFieldLabels = false;
			// A void call: a true result only means UdfSetupTableItemMoveUp returned without an
			// MxException, and the item key is forwarded unchecked.
			m_UdfAccess.UdfSetupTableItemMoveUp(udfSetupTableItemKey);
		}
		catch (MxException wse)
		{
			ReturnValueEx = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = wse.ErrorDetail;
			errMsg.Message = wse.ErrorMessage;
		}
		// As in every method here, the flag is the sole sign of success, since no ReturnValue
		// exists for this call.
		return ReturnValueEx;
	}
}
