/*
 * Exposes three web methods that share one pattern: get the address book master, have it create an
 * access object bound to the caller's login string, turn off field-label population, then do a
 * single read or delete. Success is reported through the bool return value. An MxException is
 * caught and turned into an ErrorMessage holding its detail and message, and false is returned;
 * exceptions of any other type are not caught here and propagate to the caller. The list method
 * copies every record of the returned list into a newly constructed NewsItem, member by member, so
 * callers receive new item objects rather than the list's own entries.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
	/// <summary>
	/// Reads the corporate currency key for the login and hands it back through the ref parameter,
	/// with the bool and errMsg carrying the outcome.
	/// </summary>
	[WebMethod]
	public bool GroupAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// Starts as true so that any path that does not throw an MxException reports success.
		bool returnValue = true;
		// errMsg is an out parameter and must be assigned on every path; null here means no error.
		errMsg = null;
		try
		{	AddressBookMaster amaster = GetAddressBookMaster();
			GroupAccess aaccess = amaster.CreateGroupAccess(sLoginString);

			// Set before the read so the call runs with field labels not populated; the same step
			// precedes the work in each method of this class.
			aaccess.PopulateFieldLabels = false;

			// ReturnValue is only written when the read returns normally, so after a caught
			// MxException the caller still holds whatever value it passed in.
			ReturnValue=aaccess.ReadCorporateCurrencyKey();

		}
		catch( MxException ex )
		{	returnValue = false;
			// The error object is created only on the failure path, so a non-null errMsg always
			// goes together with a false return.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return returnValue;
	}

	/// <summary>
	/// Searches news items with the given search string and record limit and returns them as an
	/// array of NewsItem through the ref parameter.
	/// </summary>
	[WebMethod]
	public bool NewsItemAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref NewsItem[] ReturnValue, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{	AddressBookMaster amaster = GetAddressBookMaster();
			NewsItemAccess aaccess = amaster.CreateNewsItemAccess(sLoginString);

			aaccess.PopulateFieldLabels = false;

			// The search string and maximum record count are passed on unchanged; this method does
			// no check of its own on either, so empty, zero or negative input is handled by
			// ReadList.
			NewsItemList anewslist=aaccess.ReadList(sSearchString,iMaxRecords);
			// The array is sized to the list count, so an empty result gives a zero-length array
			// rather than null; for example a count of 3 gives slots 0 to 2, each filled by one
			// pass of the loop. If an MxException is thrown after this point, the caller's
			// ReturnValue already refers to this new array, and slots not yet reached remain null.
			ReturnValue = new NewsItem[anewslist.Count];
			for(int i=0;i<anewslist.Count;i++)
			{
				// Each slot needs its own NewsItem before the member writes below. Those writes go
				// into sub-objects such as Headline, so if a new NewsItem left one of them null,
				// the result would be a NullReferenceException, which the MxException handler does
				// not catch.
				ReturnValue[i] = new NewsItem();
				// Headline, UserContext, KeyWords, Abstract and StoryText are copied with the same
				// member set, including the user/group key flags and the minimum and maximum
				// character counts.
				ReturnValue[i].Headline.MustBeUserOrGroupKey = anewslist[i].Headline.MustBeUserOrGroupKey;
				ReturnValue[i].Headline.MustBeUserKey = anewslist[i].Headline.MustBeUserKey;
				ReturnValue[i].Headline.MaximumCharacters = anewslist[i].Headline.MaximumCharacters;
				ReturnValue[i].Headline.MinimumCharacters = anewslist[i].Headline.MinimumCharacters;
				ReturnValue[i].Headline.Value = anewslist[i].Headline.Value;
				ReturnValue[i].Headline.Key = anewslist[i].Headline.Key;
				ReturnValue[i].Headline.OptionListDefined = anewslist[i].Headline.OptionListDefined;
				ReturnValue[i].Headline.OptionListExclusive = anewslist[i].Headline.OptionListExclusive;
				ReturnValue[i].Headline.Mandatory = anewslist[i].Headline.Mandatory;
				ReturnValue[i].Headline.OptionListId = anewslist[i].Headline.OptionListId;
				ReturnValue[i].Headline.ResourceId = anewslist[i].Headline.ResourceId;
				ReturnValue[i].Headline.Modifiable = anewslist[i].Headline.Modifiable;
				ReturnValue[i].Headline.FieldLabel = anewslist[i].Headline.FieldLabel;
				ReturnValue[i].Headline.FieldName = anewslist[i].Headline.FieldName;
				ReturnValue[i].Headline.Tag = anewslist[i].Headline.Tag;
				ReturnValue[i].UserContext.MustBeUserOrGroupKey = anewslist[i].UserContext.MustBeUserOrGroupKey;
				ReturnValue[i].UserContext.MustBeUserKey = anewslist[i].UserContext.MustBeUserKey;
				ReturnValue[i].UserContext.MaximumCharacters = anewslist[i].UserContext.MaximumCharacters;
				ReturnValue[i].UserContext.MinimumCharacters = anewslist[i].UserContext.MinimumCharacters;
				ReturnValue[i].UserContext.Value = anewslist[i].UserContext.Value;
				ReturnValue[i].UserContext.Key = anewslist[i].UserContext.Key;
				ReturnValue[i].UserContext.OptionListDefined = anewslist[i].UserContext.OptionListDefined;
				ReturnValue[i].UserContext.OptionListExclusive = anewslist[i].UserContext.OptionListExclusive;
				ReturnValue[i].UserContext.Mandatory = anewslist[i].UserContext.Mandatory;
				ReturnValue[i].UserContext.OptionListId = anewslist[i].UserContext.OptionListId;
				ReturnValue[i].UserContext.ResourceId = anewslist[i].UserContext.ResourceId;
				ReturnValue[i].UserContext.Modifiable = anewslist[i].UserContext.Modifiable;
				ReturnValue[i].UserContext.FieldLabel = anewslist[i].UserContext.FieldLabel;
				ReturnValue[i].UserContext.FieldName = anewslist[i].UserContext.FieldName;
				ReturnValue[i].UserContext.Tag = anewslist[i].UserContext.Tag;
				// LinkType and Importance carry MinimumValue and MaximumValue in place of
				// character limits and have no user or group key flags, so their copy blocks are
				// shorter.
				ReturnValue[i].LinkType.Value = anewslist[i].LinkType.Value;
				ReturnValue[i].LinkType.MaximumValue = anewslist[i].LinkType.MaximumValue;
				ReturnValue[i].LinkType.MinimumValue = anewslist[i].LinkType.MinimumValue;
				ReturnValue[i].LinkType.Key = anewslist[i].LinkType.Key;
				ReturnValue[i].LinkType.OptionListDefined = anewslist[i].LinkType.OptionListDefined;
				ReturnValue[i].LinkType.OptionListExclusive = anewslist[i].LinkType.OptionListExclusive;
				ReturnValue[i].LinkType.Mandatory = anewslist[i].LinkType.Mandatory;
				ReturnValue[i].LinkType.OptionListId = anewslist[i].LinkType.OptionListId;
				ReturnValue[i].LinkType.ResourceId = anewslist[i].LinkType.ResourceId;
				ReturnValue[i].LinkType.Modifiable = anewslist[i].LinkType.Modifiable;
				ReturnValue[i].LinkType.FieldLabel = anewslist[i].LinkType.FieldLabel;
				ReturnValue[i].LinkType.FieldName = anewslist[i].LinkType.FieldName;
				ReturnValue[i].LinkType.Tag = anewslist[i].LinkType.Tag;
				ReturnValue[i].Importance.Value = anewslist[i].Importance.Value;
				ReturnValue[i].Importance.MaximumValue = anewslist[i].Importance.MaximumValue;
				ReturnValue[i].Importance.MinimumValue = anewslist[i].Importance.MinimumValue;
				ReturnValue[i].Importance.Key = anewslist[i].Importance.Key;
				ReturnValue[i].Importance.OptionListDefined = anewslist[i].Importance.OptionListDefined;
				ReturnValue[i].Importance.OptionListExclusive = anewslist[i].Importance.OptionListExclusive;
				ReturnValue[i].Importance.Mandatory = anewslist[i].Importance.Mandatory;
				ReturnValue[i].Importance.OptionListId = anewslist[i].Importance.OptionListId;
				ReturnValue[i].Importance.ResourceId = anewslist[i].Importance.ResourceId;
				ReturnValue[i].Importance.Modifiable = anewslist[i].Importance.Modifiable;
				ReturnValue[i].Importance.FieldLabel = anewslist[i].Importance.FieldLabel;
				ReturnValue[i].Importance.FieldName = anewslist[i].Importance.FieldName;
				ReturnValue[i].Importance.Tag = anewslist[i].Importance.Tag;
				// ReleaseDate copies NullPossible and the separate time, date and combined values
				// from the source item.
				ReturnValue[i].ReleaseDate.NullPossible = anewslist[i].ReleaseDate.NullPossible;
				ReturnValue[i].ReleaseDate.TimeValue = anewslist[i].ReleaseDate.TimeValue;
				ReturnValue[i].ReleaseDate.DateValue = anewslist[i].ReleaseDate.DateValue;
				ReturnValue[i].ReleaseDate.Value = anewslist[i].ReleaseDate.Value;
				// These three patterns are read from static members of MxDateTime rather than from
				// the source item, so every returned item gets the same patterns whatever the
				// stored record held.
				ReturnValue[i].ReleaseDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
				ReturnValue[i].ReleaseDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
				ReturnValue[i].ReleaseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].ReleaseDate.Key = anewslist[i].ReleaseDate.Key;
				ReturnValue[i].ReleaseDate.OptionListDefined = anewslist[i].ReleaseDate.OptionListDefined;
				ReturnValue[i].ReleaseDate.OptionListExclusive = anewslist[i].ReleaseDate.OptionListExclusive;
				ReturnValue[i].ReleaseDate.Mandatory = anewslist[i].ReleaseDate.Mandatory;
				ReturnValue[i].ReleaseDate.OptionListId = anewslist[i].ReleaseDate.OptionListId;
				ReturnValue[i].ReleaseDate.ResourceId = anewslist[i].ReleaseDate.ResourceId;
				ReturnValue[i].ReleaseDate.Modifiable = anewslist[i].ReleaseDate.Modifiable;
				ReturnValue[i].ReleaseDate.FieldLabel = anewslist[i].ReleaseDate.FieldLabel;
				ReturnValue[i].ReleaseDate.FieldName = anewslist[i].ReleaseDate.FieldName;
				ReturnValue[i].ReleaseDate.Tag = anewslist[i].ReleaseDate.Tag;
				ReturnValue[i].KeyWords.MustBeUserOrGroupKey = anewslist[i].KeyWords.MustBeUserOrGroupKey;
				ReturnValue[i].KeyWords.MustBeUserKey = anewslist[i].KeyWords.MustBeUserKey;
				ReturnValue[i].KeyWords.MaximumCharacters = anewslist[i].KeyWords.MaximumCharacters;
				ReturnValue[i].KeyWords.MinimumCharacters = anewslist[i].KeyWords.MinimumCharacters;
				ReturnValue[i].KeyWords.Value = anewslist[i].KeyWords.Value;
				ReturnValue[i].KeyWords.Key = anewslist[i].KeyWords.Key;
				ReturnValue[i].KeyWords.OptionListDefined = anewslist[i].KeyWords.OptionListDefined;
				ReturnValue[i].KeyWords.OptionListExclusive = anewslist[i].KeyWords.OptionListExclusive;
				ReturnValue[i].KeyWords.Mandatory = anewslist[i].KeyWords.Mandatory;
				ReturnValue[i].KeyWords.OptionListId = anewslist[i].KeyWords.OptionListId;
				ReturnValue[i].KeyWords.ResourceId = anewslist[i].KeyWords.ResourceId;
				ReturnValue[i].KeyWords.Modifiable = anewslist[i].KeyWords.Modifiable;
				ReturnValue[i].KeyWords.FieldLabel = anewslist[i].KeyWords.FieldLabel;
				ReturnValue[i].KeyWords.FieldName = anewslist[i].KeyWords.FieldName;
				ReturnValue[i].KeyWords.Tag = anewslist[i].KeyWords.Tag;
				ReturnValue[i].Abstract.MustBeUserOrGroupKey = anewslist[i].Abstract.MustBeUserOrGroupKey;
				ReturnValue[i].Abstract.MustBeUserKey = anewslist[i].Abstract.MustBeUserKey;
				ReturnValue[i].Abstract.MaximumCharacters = anewslist[i].Abstract.MaximumCharacters;
				ReturnValue[i].Abstract.MinimumCharacters = anewslist[i].Abstract.MinimumCharacters;
				ReturnValue[i].Abstract.Value = anewslist[i].Abstract.Value;
				ReturnValue[i].Abstract.Key = anewslist[i].Abstract.Key;
				ReturnValue[i].Abstract.OptionListDefined = anewslist[i].Abstract.OptionListDefined;
				ReturnValue[i].Abstract.OptionListExclusive = anewslist[i].Abstract.OptionListExclusive;
				ReturnValue[i].Abstract.Mandatory = anewslist[i].Abstract.Mandatory;
				ReturnValue[i].Abstract.OptionListId = anewslist[i].Abstract.OptionListId;
				ReturnValue[i].Abstract.ResourceId = anewslist[i].Abstract.ResourceId;
				ReturnValue[i].Abstract.Modifiable = anewslist[i].Abstract.Modifiable;
				ReturnValue[i].Abstract.FieldLabel = anewslist[i].Abstract.FieldLabel;
				ReturnValue[i].Abstract.FieldName = anewslist[i].Abstract.FieldName;
				ReturnValue[i].Abstract.Tag = anewslist[i].Abstract.Tag;
				ReturnValue[i].StoryText.MustBeUserOrGroupKey = anewslist[i].StoryText.MustBeUserOrGroupKey;
				ReturnValue[i].StoryText.MustBeUserKey = anewslist[i].StoryText.MustBeUserKey;
				ReturnValue[i].StoryText.MaximumCharacters = anewslist[i].StoryText.MaximumCharacters;
				ReturnValue[i].StoryText.MinimumCharacters = anewslist[i].StoryText.MinimumCharacters;
				ReturnValue[i].StoryText.Value = anewslist[i].StoryText.Value;
				ReturnValue[i].StoryText.Key = anewslist[i].StoryText.Key;
				ReturnValue[i].StoryText.OptionListDefined = anewslist[i].StoryText.OptionListDefined;
				ReturnValue[i].StoryText.OptionListExclusive = anewslist[i].StoryText.OptionListExclusive;
				ReturnValue[i].StoryText.Mandatory = anewslist[i].StoryText.Mandatory;
				ReturnValue[i].StoryText.OptionListId = anewslist[i].StoryText.OptionListId;
				ReturnValue[i].StoryText.ResourceId = anewslist[i].StoryText.ResourceId;
				ReturnValue[i].StoryText.Modifiable = anewslist[i].StoryText.Modifiable;
				ReturnValue[i].StoryText.FieldLabel = anewslist[i].StoryText.FieldLabel;
				ReturnValue[i].StoryText.FieldName = anewslist[i].StoryText.FieldName;
				ReturnValue[i].StoryText.Tag = anewslist[i].StoryText.Tag;
				// OwnerAddressBook is assigned directly rather than member by member, so it takes
				// whatever value the source item exposes.
				ReturnValue[i].OwnerAddressBook = anewslist[i].OwnerAddressBook;
				ReturnValue[i].Key = anewslist[i].Key;
			}
		}
		catch( MxException ex )
		{	returnValue = false;
			// The failure path matches the other methods: false is returned with the exception's
			// detail and message.
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return returnValue;
	}

	/// <summary>
	/// Deletes the quota identified by sKey; there is no ref result, so only the bool return and
	/// errMsg show whether the delete went through.
	/// </summary>
	[WebMethod]
	public bool QuotaAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
	{
		bool returnValue = true;
		errMsg = null;
		try
		{	AddressBookMaster amaster = GetAddressBookMaster();
			QuotaAccess aaccess = amaster.CreateQuotaAccess(sLoginString);

			aaccess.PopulateFieldLabels = false;

			// The key is passed unchanged, and any MxException raised by the delete is reported
			// through errMsg with a false return.
			aaccess.Delete(sKey);

		}
		catch( MxException ex )
		{	returnValue = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return returnValue;
	}
}
