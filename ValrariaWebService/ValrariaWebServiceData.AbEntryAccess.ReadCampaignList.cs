/*
 * Reads the campaigns under a parent key through the address-book library and returns them to a
 * SOAP caller as an array of the service's own Campaign and AutomatedCampaign objects. Control
 * runs in one pass. The helper on this class yields the master object, and the master creates an
 * entry-access object for the login string. Label population is switched off, then the list is
 * read. Each entry is converted by copying every field member by member into a fresh transfer
 * object at the same index. A library MxException stops the work early and is reported through the
 * ErrorMessage out parameter with a false result.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

	/// <summary>
	/// The WebMethod attribute exposes this as a SOAP operation. The result travels three ways. The
	/// bool says whether the library raised an MxException. ReturnValue is passed by ref, so the
	/// caller's incoming array is replaced only once the list has been read. errMsg is an out
	/// parameter, which the language requires to be assigned before any normal return.
	/// sLoginString, sParentKey and iMaxRecords are forwarded unchanged. No argument is checked
	/// here, so empty, null or negative values reach the library as given, and its response decides
	/// the outcome.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessReadCampaignList(String sLoginString,String sParentKey, Int32 iMaxRecords,ref Campaign[] ReturnValue,out ErrorMessage errMsg)
	{

		// Success starts true, and only the MxException handler sets it to false. A call that
		// reads zero campaigns, or one whose entries are all null, still returns true.
		bool Success=true;
		// This is assigned first so that the out parameter is definitely assigned on the success
		// path; the handler replaces it with a filled ErrorMessage. On any normal return, errMsg
		// is null exactly when the result is true. A caller can therefore test either one and get
		// the same answer.
		errMsg = null;

		// Every step from getting the master object to the last copied member sits inside this one
		// try. An MxException from creating the access object, from the read, or from any property
		// getter during copying is handled the same way. The handler cannot tell which step failed
		// except through the exception's own detail and message, which it passes on.
		try
		{
			// Every call starts from the master object returned by this class's helper. The access
			// object used below comes from it, so it has to be obtained before anything else in
			// the method can run.
			AddressBookMaster abMaster = GetAddressBookMaster();
			// The access object is created per call from the caller's login string, and every
			// later read goes through it, so the list returned depends on that login. If creating
			// it raises an MxException, the read is skipped entirely and ReturnValue still holds
			// whatever array the caller sent in.
			AbEntryAccess abEntryAccess = abMaster.CreateAbEntryAccess(sLoginString);
		// This is set before ReadCampaignList so that the read runs with labels switched off. The
		// FieldLabel members copied below are passed on exactly as the library leaves them under
		// this setting; nothing in this method fills them in afterwards or looks them up from any
		// other source.
		abEntryAccess.PopulateFieldLabels = false;

		// The parent key and record limit go to the library untouched. Any capping of iMaxRecords,
		// and any meaning given to a zero or negative limit, belongs to the library. The result is
		// held as a CampaignList whose Count and indexer drive the rest of the method. If the read
		// returned null, the Count access on the next line would throw NullReferenceException,
		// which the MxException handler does not catch.
		CampaignList ienumReturnValue = abEntryAccess.ReadCampaignList(sParentKey,iMaxRecords);
		// The output array has exactly one slot per list entry, so positions in the reply match
		// positions in the library list. For example, a list of three entries where the second is
		// null gives an array of length three with a null middle slot. An empty list gives a
		// zero-length array, returned with true. The assignment replaces the caller's array rather
		// than filling it, so the incoming array's length and contents play no part.
		ReturnValue = new Campaign[ienumReturnValue.Count];

				// One index walks both collections together, which keeps the reply aligned with
				// the list. Count is read again on every pass. The loop assumes the list keeps the
				// same length, and returns the same object at each index, while it is being
				// copied.
				for (int i = 0; i < ienumReturnValue.Count; i++)
				{
					// Null entries are tested first, so neither the type test nor any member
					// access below ever touches a null entry.
					if (ienumReturnValue[i] == null) 
					{ 
						// The slot stays null in the reply, so a caller has to expect null
						// elements and cannot assume every position holds a campaign. For example,
						// list entries [campaign, null, campaign] become reply slots [copy, null,
						// copy], with the null kept in the middle position.
						ReturnValue[i] = null;
					} else if(ienumReturnValue[i].GetType() == typeof(Valraria.Data.AutomatedCampaign)) 
					{
						// Only an entry whose runtime type is exactly
						// Valraria.Data.AutomatedCampaign gets this branch. The compiler accepts
						// the service's AutomatedCampaign in a Campaign slot, so that type derives
						// from the service's Campaign. Beyond the twenty-eight fields the base
						// branch copies, it copies TestStatus and five counter fields: TotalSent,
						// TotalSubscribers, TotalSubscribersOpenedEmails,
						// TotalSubscribersUnsubscribed and TotalSubscribersVisitedLandingPageUrl.
						// Every copy line re-applies both as casts, and the exact type test means
						// neither cast can yield null. A new field on both automated types needs a
						// line here and none in the base branch.
						ReturnValue[i] = new AutomatedCampaign();
						(ReturnValue[i] as AutomatedCampaign).TotalSent.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.Value;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.Key;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.FieldName;
						(ReturnValue[i] as AutomatedCampaign).TotalSent.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSent.Tag;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.Value;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.Key;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.FieldName;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribers.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribers.Tag;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.Value;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.Key;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.FieldName;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersOpenedEmails.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersOpenedEmails.Tag;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.Value;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.Key;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.FieldName;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersUnsubscribed.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersUnsubscribed.Tag;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.Value;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.Key;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.FieldName;
						(ReturnValue[i] as AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TotalSubscribersVisitedLandingPageUrl.Tag;
						(ReturnValue[i] as AutomatedCampaign).Name.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).Name.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).Name.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Name.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Name.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.Value;
						(ReturnValue[i] as AutomatedCampaign).Name.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.Key;
						(ReturnValue[i] as AutomatedCampaign).Name.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).Name.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).Name.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).Name.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).Name.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).Name.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).Name.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).Name.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.FieldName;
						(ReturnValue[i] as AutomatedCampaign).Name.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Name.Tag;
						(ReturnValue[i] as AutomatedCampaign).Description.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).Description.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).Description.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Description.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Description.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.Value;
						(ReturnValue[i] as AutomatedCampaign).Description.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.Key;
						(ReturnValue[i] as AutomatedCampaign).Description.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).Description.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).Description.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).Description.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).Description.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).Description.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).Description.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).Description.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.FieldName;
						(ReturnValue[i] as AutomatedCampaign).Description.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Description.Tag;
						(ReturnValue[i] as AutomatedCampaign).StartDate.NullPossible = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.NullPossible;
						(ReturnValue[i] as AutomatedCampaign).StartDate.TimeValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.TimeValue;
						(ReturnValue[i] as AutomatedCampaign).StartDate.DateValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.DateValue;
						(ReturnValue[i] as AutomatedCampaign).StartDate.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.Value;
						(ReturnValue[i] as AutomatedCampaign).StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						(ReturnValue[i] as AutomatedCampaign).StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						(ReturnValue[i] as AutomatedCampaign).StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						(ReturnValue[i] as AutomatedCampaign).StartDate.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.Key;
						(ReturnValue[i] as AutomatedCampaign).StartDate.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).StartDate.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).StartDate.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).StartDate.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).StartDate.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).StartDate.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).StartDate.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).StartDate.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.FieldName;
						(ReturnValue[i] as AutomatedCampaign).StartDate.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StartDate.Tag;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.NullPossible = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.NullPossible;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.TimeValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.TimeValue;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.DateValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.DateValue;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.Value;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.Key;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.FieldName;
						(ReturnValue[i] as AutomatedCampaign).CompletionDate.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionDate.Tag;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.NullPossible = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.NullPossible;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.TimeValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.TimeValue;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.DateValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.DateValue;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.Value;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.Key;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.FieldName;
						(ReturnValue[i] as AutomatedCampaign).CreationDate.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CreationDate.Tag;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.NullPossible = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.NullPossible;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.TimeValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.TimeValue;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.DateValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.DateValue;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.Value;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.Key;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.FieldName;
						(ReturnValue[i] as AutomatedCampaign).LastModifyDate.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastModifyDate.Tag;
						(ReturnValue[i] as AutomatedCampaign).Creator.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).Creator.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).Creator.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Creator.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Creator.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.Value;
						(ReturnValue[i] as AutomatedCampaign).Creator.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.Key;
						(ReturnValue[i] as AutomatedCampaign).Creator.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).Creator.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).Creator.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).Creator.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).Creator.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).Creator.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).Creator.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).Creator.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.FieldName;
						(ReturnValue[i] as AutomatedCampaign).Creator.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Creator.Tag;
						(ReturnValue[i] as AutomatedCampaign).Owner.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).Owner.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).Owner.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Owner.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Owner.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.Value;
						(ReturnValue[i] as AutomatedCampaign).Owner.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.Key;
						(ReturnValue[i] as AutomatedCampaign).Owner.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).Owner.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).Owner.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).Owner.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).Owner.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).Owner.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).Owner.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).Owner.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.FieldName;
						(ReturnValue[i] as AutomatedCampaign).Owner.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Owner.Tag;
						(ReturnValue[i] as AutomatedCampaign).Budget.DecimalPlaces = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.DecimalPlaces;
						(ReturnValue[i] as AutomatedCampaign).Budget.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).Budget.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).Budget.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.Value;
						(ReturnValue[i] as AutomatedCampaign).Budget.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.Key;
						(ReturnValue[i] as AutomatedCampaign).Budget.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).Budget.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).Budget.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).Budget.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).Budget.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).Budget.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).Budget.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).Budget.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.FieldName;
						(ReturnValue[i] as AutomatedCampaign).Budget.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Budget.Tag;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.DecimalPlaces = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.DecimalPlaces;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.Value;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.Key;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.FieldName;
						(ReturnValue[i] as AutomatedCampaign).ForecastRevenue.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ForecastRevenue.Tag;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.Value;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.Key;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.FieldName;
						(ReturnValue[i] as AutomatedCampaign).TemplateDuration.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateDuration.Tag;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.Value;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.Key;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.FieldName;
						(ReturnValue[i] as AutomatedCampaign).TemplateName.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TemplateName.Tag;
						(ReturnValue[i] as AutomatedCampaign).Reason.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).Reason.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).Reason.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Reason.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Reason.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.Value;
						(ReturnValue[i] as AutomatedCampaign).Reason.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.Key;
						(ReturnValue[i] as AutomatedCampaign).Reason.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).Reason.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).Reason.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).Reason.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).Reason.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).Reason.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).Reason.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).Reason.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.FieldName;
						(ReturnValue[i] as AutomatedCampaign).Reason.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Reason.Tag;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.Value;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.Key;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.FieldName;
						(ReturnValue[i] as AutomatedCampaign).CompletionComment.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CompletionComment.Tag;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.DecimalPlaces = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.DecimalPlaces;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.Value;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.Key;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.FieldName;
						(ReturnValue[i] as AutomatedCampaign).ActualRevenue.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ActualRevenue.Tag;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.NullPossible = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.NullPossible;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.TimeValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.TimeValue;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.DateValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.DateValue;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.Value;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.Key;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.FieldName;
						(ReturnValue[i] as AutomatedCampaign).CalculatedRevenueDate.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedRevenueDate.Tag;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.DecimalPlaces = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.DecimalPlaces;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.Value;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.Key;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.FieldName;
						(ReturnValue[i] as AutomatedCampaign).CalculatedWonRevenue.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedWonRevenue.Tag;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.DecimalPlaces = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.DecimalPlaces;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.Value;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.Key;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.FieldName;
						(ReturnValue[i] as AutomatedCampaign).CalculatedInProgressRevenue.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CalculatedInProgressRevenue.Tag;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.Value;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.Key;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.FieldName;
						(ReturnValue[i] as AutomatedCampaign).ModifiedBy.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).ModifiedBy.Tag;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.NullPossible = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.NullPossible;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.TimeValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.TimeValue;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.DateValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.DateValue;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.Value;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.Key;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.FieldName;
						(ReturnValue[i] as AutomatedCampaign).LastUpdateDate.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).LastUpdateDate.Tag;
						(ReturnValue[i] as AutomatedCampaign).StatusName.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).StatusName.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).StatusName.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).StatusName.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).StatusName.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.Value;
						(ReturnValue[i] as AutomatedCampaign).StatusName.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.Key;
						(ReturnValue[i] as AutomatedCampaign).StatusName.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).StatusName.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).StatusName.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).StatusName.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).StatusName.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).StatusName.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).StatusName.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).StatusName.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.FieldName;
						(ReturnValue[i] as AutomatedCampaign).StatusName.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).StatusName.Tag;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.Value;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.Key;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.FieldName;
						(ReturnValue[i] as AutomatedCampaign).CampaignId.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).CampaignId.Tag;
						(ReturnValue[i] as AutomatedCampaign).Team.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).Team.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).Team.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Team.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Team.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.Value;
						(ReturnValue[i] as AutomatedCampaign).Team.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.Key;
						(ReturnValue[i] as AutomatedCampaign).Team.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).Team.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).Team.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).Team.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).Team.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).Team.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).Team.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).Team.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.FieldName;
						(ReturnValue[i] as AutomatedCampaign).Team.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Team.Tag;
						(ReturnValue[i] as AutomatedCampaign).Template.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).Template.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).Template.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Template.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Template.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.Value;
						(ReturnValue[i] as AutomatedCampaign).Template.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.Key;
						(ReturnValue[i] as AutomatedCampaign).Template.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).Template.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).Template.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).Template.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).Template.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).Template.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).Template.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).Template.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.FieldName;
						(ReturnValue[i] as AutomatedCampaign).Template.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Template.Tag;
						(ReturnValue[i] as AutomatedCampaign).TypeName.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).TypeName.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).TypeName.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).TypeName.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).TypeName.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.Value;
						(ReturnValue[i] as AutomatedCampaign).TypeName.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.Key;
						(ReturnValue[i] as AutomatedCampaign).TypeName.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).TypeName.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).TypeName.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).TypeName.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).TypeName.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).TypeName.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).TypeName.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).TypeName.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.FieldName;
						(ReturnValue[i] as AutomatedCampaign).TypeName.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TypeName.Tag;
						(ReturnValue[i] as AutomatedCampaign).Type.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.Value;
						(ReturnValue[i] as AutomatedCampaign).Type.MaximumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.MaximumValue;
						(ReturnValue[i] as AutomatedCampaign).Type.MinimumValue = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.MinimumValue;
						(ReturnValue[i] as AutomatedCampaign).Type.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.Key;
						(ReturnValue[i] as AutomatedCampaign).Type.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).Type.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).Type.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).Type.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).Type.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).Type.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).Type.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).Type.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.FieldName;
						(ReturnValue[i] as AutomatedCampaign).Type.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Type.Tag;
						(ReturnValue[i] as AutomatedCampaign).TestStatus = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TestStatus;
						(ReturnValue[i] as AutomatedCampaign).IsProductsServicesMandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).IsProductsServicesMandatory;
						(ReturnValue[i] as AutomatedCampaign).IsCategoriesMandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).IsCategoriesMandatory;
						(ReturnValue[i] as AutomatedCampaign).Status = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Status;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.Value;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.Key;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.FieldName;
						(ReturnValue[i] as AutomatedCampaign).TeamLeader.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).TeamLeader.Tag;
						(ReturnValue[i] as AutomatedCampaign).Objective.MustBeUserOrGroupKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.MustBeUserOrGroupKey;
						(ReturnValue[i] as AutomatedCampaign).Objective.MustBeUserKey = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.MustBeUserKey;
						(ReturnValue[i] as AutomatedCampaign).Objective.MaximumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.MaximumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Objective.MinimumCharacters = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.MinimumCharacters;
						(ReturnValue[i] as AutomatedCampaign).Objective.Value = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.Value;
						(ReturnValue[i] as AutomatedCampaign).Objective.Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.Key;
						(ReturnValue[i] as AutomatedCampaign).Objective.OptionListDefined = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.OptionListDefined;
						(ReturnValue[i] as AutomatedCampaign).Objective.OptionListExclusive = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.OptionListExclusive;
						(ReturnValue[i] as AutomatedCampaign).Objective.Mandatory = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.Mandatory;
						(ReturnValue[i] as AutomatedCampaign).Objective.OptionListId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.OptionListId;
						(ReturnValue[i] as AutomatedCampaign).Objective.ResourceId = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.ResourceId;
						(ReturnValue[i] as AutomatedCampaign).Objective.Modifiable = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.Modifiable;
						(ReturnValue[i] as AutomatedCampaign).Objective.FieldLabel = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.FieldLabel;
						(ReturnValue[i] as AutomatedCampaign).Objective.FieldName = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.FieldName;
						(ReturnValue[i] as AutomatedCampaign).Objective.Tag = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Objective.Tag;
						(ReturnValue[i] as AutomatedCampaign).OwnerAddressBook = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).OwnerAddressBook;
						(ReturnValue[i] as AutomatedCampaign).Key = (ienumReturnValue[i] as Valraria.Data.AutomatedCampaign).Key;
					} 
					else 
					{
						// Every non-null entry that is not exactly a
						// Valraria.Data.AutomatedCampaign lands here, including any other library
						// subtype. Only the base campaign fields are read, through the list's own
						// element type, so no cast is needed and anything a subtype adds is
						// dropped. Each field is copied one setting at a time into the objects the
						// transfer Campaign constructor leaves in Name, Description and the rest.
						// If any of those were null, the write would throw NullReferenceException.
						// The same happens if a field on the library object is null. The
						// MxException handler does not catch that, so the call ends as a SOAP
						// fault instead of returning false.
						ReturnValue[i] = new Campaign();
						// This branch copies twenty-eight field objects plus five members assigned
						// whole, each field through a fixed member list for its shape. Name uses
						// the text shape of fifteen members: MustBeUserOrGroupKey, MustBeUserKey,
						// the two character bounds, Value, then ten members every shape shares. A
						// member added to both the library and transfer types but not listed here
						// is silently left at the transfer object's default. A member missing on
						// either side stops compilation at this line.
						ReturnValue[i].Name.MustBeUserOrGroupKey = ienumReturnValue[i].Name.MustBeUserOrGroupKey;
						ReturnValue[i].Name.MustBeUserKey = ienumReturnValue[i].Name.MustBeUserKey;
						// The character bounds are copied as plain numbers in maximum-then-minimum
						// order. Nothing here checks that MinimumCharacters is no larger than
						// MaximumCharacters, or that either bound agrees with the value that
						// follows.
						ReturnValue[i].Name.MaximumCharacters = ienumReturnValue[i].Name.MaximumCharacters;
						ReturnValue[i].Name.MinimumCharacters = ienumReturnValue[i].Name.MinimumCharacters;
						// Value goes across unchanged and is not measured against the bounds just
						// copied. For example, a 300-character Name with MaximumCharacters of 255
						// reaches the client with all three numbers as the library holds them. Any
						// enforcement is left to whoever reads the reply, and a null Value stays
						// null.
						ReturnValue[i].Name.Value = ienumReturnValue[i].Name.Value;
						// Key starts the ten members shared by every field shape, always in the
						// order Key, OptionListDefined, OptionListExclusive, Mandatory,
						// OptionListId, ResourceId, Modifiable, FieldLabel, FieldName, Tag. The
						// twenty-eight fields here and the thirty-three in the automated branch
						// repeat this run. A new shared member therefore needs sixty-one added
						// lines to reach every field of both transfer types.
						ReturnValue[i].Name.Key = ienumReturnValue[i].Name.Key;
						// The option-list members are three independent copies. No check ties
						// OptionListId or OptionListExclusive to OptionListDefined, so a field
						// whose flag is false still passes on whatever identifier and exclusivity
						// setting the library holds.
						ReturnValue[i].Name.OptionListDefined = ienumReturnValue[i].Name.OptionListDefined;
						ReturnValue[i].Name.OptionListExclusive = ienumReturnValue[i].Name.OptionListExclusive;
						// Mandatory is reported per field exactly as the library has it. It is not
						// compared with Value, so a mandatory field whose Value is empty or null
						// is returned without complaint and without affecting the Success result.
						ReturnValue[i].Name.Mandatory = ienumReturnValue[i].Name.Mandatory;
						ReturnValue[i].Name.OptionListId = ienumReturnValue[i].Name.OptionListId;
						// ResourceId, like OptionListId, is only carried across. No lookup against
						// it happens in this method, so any resolution of it into text or another
						// object depends entirely on code that reads the reply.
						ReturnValue[i].Name.ResourceId = ienumReturnValue[i].Name.ResourceId;
						// Modifiable is taken from the library object as is. Nothing in this
						// method adjusts it for sLoginString, so any difference between logins has
						// to be present already in the list the access object returned.
						ReturnValue[i].Name.Modifiable = ienumReturnValue[i].Name.Modifiable;
						// FieldLabel comes from a read made with PopulateFieldLabels set to false.
						// What arrives here is whatever the library keeps in that member under
						// that setting, and it is assigned without change.
						ReturnValue[i].Name.FieldLabel = ienumReturnValue[i].Name.FieldLabel;
						ReturnValue[i].Name.FieldName = ienumReturnValue[i].Name.FieldName;
						// Tag is assigned without conversion. The service never inspects it, so
						// whatever the library holds there reaches the transfer object as it
						// stands, null included.
						ReturnValue[i].Name.Tag = ienumReturnValue[i].Name.Tag;
						// Description uses the same fifteen-member text shape as Name, in the same
						// order. The automated branch copies this field in the same position with
						// the same member order, so the two branches can be compared block by
						// block when either one changes.
						ReturnValue[i].Description.MustBeUserOrGroupKey = ienumReturnValue[i].Description.MustBeUserOrGroupKey;
						ReturnValue[i].Description.MustBeUserKey = ienumReturnValue[i].Description.MustBeUserKey;
						ReturnValue[i].Description.MaximumCharacters = ienumReturnValue[i].Description.MaximumCharacters;
						ReturnValue[i].Description.MinimumCharacters = ienumReturnValue[i].Description.MinimumCharacters;
						ReturnValue[i].Description.Value = ienumReturnValue[i].Description.Value;
						ReturnValue[i].Description.Key = ienumReturnValue[i].Description.Key;
						ReturnValue[i].Description.OptionListDefined = ienumReturnValue[i].Description.OptionListDefined;
						ReturnValue[i].Description.OptionListExclusive = ienumReturnValue[i].Description.OptionListExclusive;
						ReturnValue[i].Description.Mandatory = ienumReturnValue[i].Description.Mandatory;
						ReturnValue[i].Description.OptionListId = ienumReturnValue[i].Description.OptionListId;
						ReturnValue[i].Description.ResourceId = ienumReturnValue[i].Description.ResourceId;
						ReturnValue[i].Description.Modifiable = ienumReturnValue[i].Description.Modifiable;
						ReturnValue[i].Description.FieldLabel = ienumReturnValue[i].Description.FieldLabel;
						ReturnValue[i].Description.FieldName = ienumReturnValue[i].Description.FieldName;
						ReturnValue[i].Description.Tag = ienumReturnValue[i].Description.Tag;
						// StartDate opens the date shape of seventeen members: NullPossible,
						// TimeValue, DateValue, Value, the three patterns, and the ten shared
						// members. Only fourteen of the seventeen come from the source field, so
						// this shape cannot be reproduced by reading every member from the source.
						ReturnValue[i].StartDate.NullPossible = ienumReturnValue[i].StartDate.NullPossible;
						// TimeValue, DateValue and Value are copied as three separate members in
						// that order. The transfer object therefore carries whatever split the
						// library holds, rather than one value recomputed here from another.
						ReturnValue[i].StartDate.TimeValue = ienumReturnValue[i].StartDate.TimeValue;
						ReturnValue[i].StartDate.DateValue = ienumReturnValue[i].StartDate.DateValue;
						ReturnValue[i].StartDate.Value = ienumReturnValue[i].StartDate.Value;
						// The three pattern members are not read from the source field. They come
						// from the static Valraria.Data.MxDateTime members, so every date field
						// of every campaign in the reply carries the same patterns. There are six
						// date fields in each branch, twelve places in all, and any change to how
						// the patterns are chosen must be made in all twelve.
						ReturnValue[i].StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						ReturnValue[i].StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						ReturnValue[i].StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						// After the patterns, the shared run resumes with Key. In date fields the
						// shared members start at the eighth position, instead of the sixth as in
						// the text shape, which is worth keeping in mind when lining up blocks of
						// different shapes.
						ReturnValue[i].StartDate.Key = ienumReturnValue[i].StartDate.Key;
						ReturnValue[i].StartDate.OptionListDefined = ienumReturnValue[i].StartDate.OptionListDefined;
						ReturnValue[i].StartDate.OptionListExclusive = ienumReturnValue[i].StartDate.OptionListExclusive;
						ReturnValue[i].StartDate.Mandatory = ienumReturnValue[i].StartDate.Mandatory;
						ReturnValue[i].StartDate.OptionListId = ienumReturnValue[i].StartDate.OptionListId;
						ReturnValue[i].StartDate.ResourceId = ienumReturnValue[i].StartDate.ResourceId;
						ReturnValue[i].StartDate.Modifiable = ienumReturnValue[i].StartDate.Modifiable;
						ReturnValue[i].StartDate.FieldLabel = ienumReturnValue[i].StartDate.FieldLabel;
						ReturnValue[i].StartDate.FieldName = ienumReturnValue[i].StartDate.FieldName;
						ReturnValue[i].StartDate.Tag = ienumReturnValue[i].StartDate.Tag;
						// CompletionDate is a separate date field with its own NullPossible flag,
						// copied from its own source member. Nothing links it to StartDate, so a
						// reply can carry a completion earlier than the start whenever the library
						// object holds such a pair.
						ReturnValue[i].CompletionDate.NullPossible = ienumReturnValue[i].CompletionDate.NullPossible;
						ReturnValue[i].CompletionDate.TimeValue = ienumReturnValue[i].CompletionDate.TimeValue;
						ReturnValue[i].CompletionDate.DateValue = ienumReturnValue[i].CompletionDate.DateValue;
						ReturnValue[i].CompletionDate.Value = ienumReturnValue[i].CompletionDate.Value;
						ReturnValue[i].CompletionDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						ReturnValue[i].CompletionDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						ReturnValue[i].CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						ReturnValue[i].CompletionDate.Key = ienumReturnValue[i].CompletionDate.Key;
						ReturnValue[i].CompletionDate.OptionListDefined = ienumReturnValue[i].CompletionDate.OptionListDefined;
						ReturnValue[i].CompletionDate.OptionListExclusive = ienumReturnValue[i].CompletionDate.OptionListExclusive;
						ReturnValue[i].CompletionDate.Mandatory = ienumReturnValue[i].CompletionDate.Mandatory;
						ReturnValue[i].CompletionDate.OptionListId = ienumReturnValue[i].CompletionDate.OptionListId;
						ReturnValue[i].CompletionDate.ResourceId = ienumReturnValue[i].CompletionDate.ResourceId;
						ReturnValue[i].CompletionDate.Modifiable = ienumReturnValue[i].CompletionDate.Modifiable;
						ReturnValue[i].CompletionDate.FieldLabel = ienumReturnValue[i].CompletionDate.FieldLabel;
						ReturnValue[i].CompletionDate.FieldName = ienumReturnValue[i].CompletionDate.FieldName;
						ReturnValue[i].CompletionDate.Tag = ienumReturnValue[i].CompletionDate.Tag;
						// CreationDate is copied with the same seventeen-member pattern. Its
						// Modifiable and Mandatory flags come from the library as well, so this
						// method adds no read-only rule of its own for any date field.
						ReturnValue[i].CreationDate.NullPossible = ienumReturnValue[i].CreationDate.NullPossible;
						ReturnValue[i].CreationDate.TimeValue = ienumReturnValue[i].CreationDate.TimeValue;
						ReturnValue[i].CreationDate.DateValue = ienumReturnValue[i].CreationDate.DateValue;
						ReturnValue[i].CreationDate.Value = ienumReturnValue[i].CreationDate.Value;
						ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						ReturnValue[i].CreationDate.Key = ienumReturnValue[i].CreationDate.Key;
						ReturnValue[i].CreationDate.OptionListDefined = ienumReturnValue[i].CreationDate.OptionListDefined;
						ReturnValue[i].CreationDate.OptionListExclusive = ienumReturnValue[i].CreationDate.OptionListExclusive;
						ReturnValue[i].CreationDate.Mandatory = ienumReturnValue[i].CreationDate.Mandatory;
						ReturnValue[i].CreationDate.OptionListId = ienumReturnValue[i].CreationDate.OptionListId;
						ReturnValue[i].CreationDate.ResourceId = ienumReturnValue[i].CreationDate.ResourceId;
						ReturnValue[i].CreationDate.Modifiable = ienumReturnValue[i].CreationDate.Modifiable;
						ReturnValue[i].CreationDate.FieldLabel = ienumReturnValue[i].CreationDate.FieldLabel;
						ReturnValue[i].CreationDate.FieldName = ienumReturnValue[i].CreationDate.FieldName;
						ReturnValue[i].CreationDate.Tag = ienumReturnValue[i].CreationDate.Tag;
						// LastModifyDate is distinct from LastUpdateDate, which is copied further
						// down. Both are passed through independently; this method never picks one
						// over the other, compares them, or derives either from the current time.
						ReturnValue[i].LastModifyDate.NullPossible = ienumReturnValue[i].LastModifyDate.NullPossible;
						ReturnValue[i].LastModifyDate.TimeValue = ienumReturnValue[i].LastModifyDate.TimeValue;
						ReturnValue[i].LastModifyDate.DateValue = ienumReturnValue[i].LastModifyDate.DateValue;
						ReturnValue[i].LastModifyDate.Value = ienumReturnValue[i].LastModifyDate.Value;
						ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						ReturnValue[i].LastModifyDate.Key = ienumReturnValue[i].LastModifyDate.Key;
						ReturnValue[i].LastModifyDate.OptionListDefined = ienumReturnValue[i].LastModifyDate.OptionListDefined;
						ReturnValue[i].LastModifyDate.OptionListExclusive = ienumReturnValue[i].LastModifyDate.OptionListExclusive;
						ReturnValue[i].LastModifyDate.Mandatory = ienumReturnValue[i].LastModifyDate.Mandatory;
						ReturnValue[i].LastModifyDate.OptionListId = ienumReturnValue[i].LastModifyDate.OptionListId;
						ReturnValue[i].LastModifyDate.ResourceId = ienumReturnValue[i].LastModifyDate.ResourceId;
						ReturnValue[i].LastModifyDate.Modifiable = ienumReturnValue[i].LastModifyDate.Modifiable;
						ReturnValue[i].LastModifyDate.FieldLabel = ienumReturnValue[i].LastModifyDate.FieldLabel;
						ReturnValue[i].LastModifyDate.FieldName = ienumReturnValue[i].LastModifyDate.FieldName;
						ReturnValue[i].LastModifyDate.Tag = ienumReturnValue[i].LastModifyDate.Tag;
						// Creator uses the text shape, so its MustBeUserOrGroupKey and
						// MustBeUserKey flags travel with it. The flags are copied next to Value
						// but are not applied to it here. Value is assigned whatever it holds, so
						// a client sees the flags and the raw value side by side.
						ReturnValue[i].Creator.MustBeUserOrGroupKey = ienumReturnValue[i].Creator.MustBeUserOrGroupKey;
						ReturnValue[i].Creator.MustBeUserKey = ienumReturnValue[i].Creator.MustBeUserKey;
						ReturnValue[i].Creator.MaximumCharacters = ienumReturnValue[i].Creator.MaximumCharacters;
						ReturnValue[i].Creator.MinimumCharacters = ienumReturnValue[i].Creator.MinimumCharacters;
						ReturnValue[i].Creator.Value = ienumReturnValue[i].Creator.Value;
						ReturnValue[i].Creator.Key = ienumReturnValue[i].Creator.Key;
						ReturnValue[i].Creator.OptionListDefined = ienumReturnValue[i].Creator.OptionListDefined;
						ReturnValue[i].Creator.OptionListExclusive = ienumReturnValue[i].Creator.OptionListExclusive;
						ReturnValue[i].Creator.Mandatory = ienumReturnValue[i].Creator.Mandatory;
						ReturnValue[i].Creator.OptionListId = ienumReturnValue[i].Creator.OptionListId;
						ReturnValue[i].Creator.ResourceId = ienumReturnValue[i].Creator.ResourceId;
						ReturnValue[i].Creator.Modifiable = ienumReturnValue[i].Creator.Modifiable;
						ReturnValue[i].Creator.FieldLabel = ienumReturnValue[i].Creator.FieldLabel;
						ReturnValue[i].Creator.FieldName = ienumReturnValue[i].Creator.FieldName;
						ReturnValue[i].Creator.Tag = ienumReturnValue[i].Creator.Tag;
						// Owner is a text-shaped field object copied member by member, while
						// OwnerAddressBook near the end of the branch is assigned whole. The two
						// are unrelated in this code, and changing how one is copied has no effect
						// on the other.
						ReturnValue[i].Owner.MustBeUserOrGroupKey = ienumReturnValue[i].Owner.MustBeUserOrGroupKey;
						ReturnValue[i].Owner.MustBeUserKey = ienumReturnValue[i].Owner.MustBeUserKey;
						ReturnValue[i].Owner.MaximumCharacters = ienumReturnValue[i].Owner.MaximumCharacters;
						ReturnValue[i].Owner.MinimumCharacters = ienumReturnValue[i].Owner.MinimumCharacters;
						ReturnValue[i].Owner.Value = ienumReturnValue[i].Owner.Value;
						ReturnValue[i].Owner.Key = ienumReturnValue[i].Owner.Key;
						ReturnValue[i].Owner.OptionListDefined = ienumReturnValue[i].Owner.OptionListDefined;
						ReturnValue[i].Owner.OptionListExclusive = ienumReturnValue[i].Owner.OptionListExclusive;
						ReturnValue[i].Owner.Mandatory = ienumReturnValue[i].Owner.Mandatory;
						ReturnValue[i].Owner.OptionListId = ienumReturnValue[i].Owner.OptionListId;
						ReturnValue[i].Owner.ResourceId = ienumReturnValue[i].Owner.ResourceId;
						ReturnValue[i].Owner.Modifiable = ienumReturnValue[i].Owner.Modifiable;
						ReturnValue[i].Owner.FieldLabel = ienumReturnValue[i].Owner.FieldLabel;
						ReturnValue[i].Owner.FieldName = ienumReturnValue[i].Owner.FieldName;
						ReturnValue[i].Owner.Tag = ienumReturnValue[i].Owner.Tag;
						// Budget opens the decimal shape of fourteen members: DecimalPlaces,
						// MaximumValue, MinimumValue, Value, then the ten shared members. Five
						// fields use it in each branch: Budget, ForecastRevenue, ActualRevenue,
						// CalculatedWonRevenue and CalculatedInProgressRevenue.
						ReturnValue[i].Budget.DecimalPlaces = ienumReturnValue[i].Budget.DecimalPlaces;
						ReturnValue[i].Budget.MaximumValue = ienumReturnValue[i].Budget.MaximumValue;
						ReturnValue[i].Budget.MinimumValue = ienumReturnValue[i].Budget.MinimumValue;
						// No rounding or range check happens here. If DecimalPlaces were 2 and
						// Value held 10.125, the client would receive 10.125 alongside
						// DecimalPlaces 2. MinimumValue and MaximumValue are likewise copied next
						// to Value without being applied to it.
						ReturnValue[i].Budget.Value = ienumReturnValue[i].Budget.Value;
						ReturnValue[i].Budget.Key = ienumReturnValue[i].Budget.Key;
						// Decimal fields carry the same option-list members as text fields, and
						// they are copied the same way. The shared run is identical in every shape
						// and does not depend on what kind of value the field holds.
						ReturnValue[i].Budget.OptionListDefined = ienumReturnValue[i].Budget.OptionListDefined;
						ReturnValue[i].Budget.OptionListExclusive = ienumReturnValue[i].Budget.OptionListExclusive;
						ReturnValue[i].Budget.Mandatory = ienumReturnValue[i].Budget.Mandatory;
						ReturnValue[i].Budget.OptionListId = ienumReturnValue[i].Budget.OptionListId;
						ReturnValue[i].Budget.ResourceId = ienumReturnValue[i].Budget.ResourceId;
						ReturnValue[i].Budget.Modifiable = ienumReturnValue[i].Budget.Modifiable;
						ReturnValue[i].Budget.FieldLabel = ienumReturnValue[i].Budget.FieldLabel;
						ReturnValue[i].Budget.FieldName = ienumReturnValue[i].Budget.FieldName;
						ReturnValue[i].Budget.Tag = ienumReturnValue[i].Budget.Tag;
						// ForecastRevenue is the second decimal field. Its DecimalPlaces and
						// bounds come from its own source member, not from Budget, so each decimal
						// field in the reply can carry different precision and limits.
						ReturnValue[i].ForecastRevenue.DecimalPlaces = ienumReturnValue[i].ForecastRevenue.DecimalPlaces;
						ReturnValue[i].ForecastRevenue.MaximumValue = ienumReturnValue[i].ForecastRevenue.MaximumValue;
						ReturnValue[i].ForecastRevenue.MinimumValue = ienumReturnValue[i].ForecastRevenue.MinimumValue;
						ReturnValue[i].ForecastRevenue.Value = ienumReturnValue[i].ForecastRevenue.Value;
						ReturnValue[i].ForecastRevenue.Key = ienumReturnValue[i].ForecastRevenue.Key;
						ReturnValue[i].ForecastRevenue.OptionListDefined = ienumReturnValue[i].ForecastRevenue.OptionListDefined;
						ReturnValue[i].ForecastRevenue.OptionListExclusive = ienumReturnValue[i].ForecastRevenue.OptionListExclusive;
						ReturnValue[i].ForecastRevenue.Mandatory = ienumReturnValue[i].ForecastRevenue.Mandatory;
						ReturnValue[i].ForecastRevenue.OptionListId = ienumReturnValue[i].ForecastRevenue.OptionListId;
						ReturnValue[i].ForecastRevenue.ResourceId = ienumReturnValue[i].ForecastRevenue.ResourceId;
						ReturnValue[i].ForecastRevenue.Modifiable = ienumReturnValue[i].ForecastRevenue.Modifiable;
						ReturnValue[i].ForecastRevenue.FieldLabel = ienumReturnValue[i].ForecastRevenue.FieldLabel;
						ReturnValue[i].ForecastRevenue.FieldName = ienumReturnValue[i].ForecastRevenue.FieldName;
						ReturnValue[i].ForecastRevenue.Tag = ienumReturnValue[i].ForecastRevenue.Tag;
						// TemplateDuration, despite its name, is copied through the same fifteen
						// members as Name, character bounds included. No conversion is applied to
						// its Value, so any interpretation as a duration takes place outside this
						// method.
						ReturnValue[i].TemplateDuration.MustBeUserOrGroupKey = ienumReturnValue[i].TemplateDuration.MustBeUserOrGroupKey;
						ReturnValue[i].TemplateDuration.MustBeUserKey = ienumReturnValue[i].TemplateDuration.MustBeUserKey;
						ReturnValue[i].TemplateDuration.MaximumCharacters = ienumReturnValue[i].TemplateDuration.MaximumCharacters;
						ReturnValue[i].TemplateDuration.MinimumCharacters = ienumReturnValue[i].TemplateDuration.MinimumCharacters;
						ReturnValue[i].TemplateDuration.Value = ienumReturnValue[i].TemplateDuration.Value;
						ReturnValue[i].TemplateDuration.Key = ienumReturnValue[i].TemplateDuration.Key;
						ReturnValue[i].TemplateDuration.OptionListDefined = ienumReturnValue[i].TemplateDuration.OptionListDefined;
						ReturnValue[i].TemplateDuration.OptionListExclusive = ienumReturnValue[i].TemplateDuration.OptionListExclusive;
						ReturnValue[i].TemplateDuration.Mandatory = ienumReturnValue[i].TemplateDuration.Mandatory;
						ReturnValue[i].TemplateDuration.OptionListId = ienumReturnValue[i].TemplateDuration.OptionListId;
						ReturnValue[i].TemplateDuration.ResourceId = ienumReturnValue[i].TemplateDuration.ResourceId;
						ReturnValue[i].TemplateDuration.Modifiable = ienumReturnValue[i].TemplateDuration.Modifiable;
						ReturnValue[i].TemplateDuration.FieldLabel = ienumReturnValue[i].TemplateDuration.FieldLabel;
						ReturnValue[i].TemplateDuration.FieldName = ienumReturnValue[i].TemplateDuration.FieldName;
						ReturnValue[i].TemplateDuration.Tag = ienumReturnValue[i].TemplateDuration.Tag;
						// TemplateName and Template, copied later, are two separate text fields.
						// Nothing here keeps them consistent with each other, so a reply shows
						// whatever pair the library object holds, even if one is empty and the
						// other is not.
						ReturnValue[i].TemplateName.MustBeUserOrGroupKey = ienumReturnValue[i].TemplateName.MustBeUserOrGroupKey;
						ReturnValue[i].TemplateName.MustBeUserKey = ienumReturnValue[i].TemplateName.MustBeUserKey;
						ReturnValue[i].TemplateName.MaximumCharacters = ienumReturnValue[i].TemplateName.MaximumCharacters;
						ReturnValue[i].TemplateName.MinimumCharacters = ienumReturnValue[i].TemplateName.MinimumCharacters;
						ReturnValue[i].TemplateName.Value = ienumReturnValue[i].TemplateName.Value;
						ReturnValue[i].TemplateName.Key = ienumReturnValue[i].TemplateName.Key;
						ReturnValue[i].TemplateName.OptionListDefined = ienumReturnValue[i].TemplateName.OptionListDefined;
						ReturnValue[i].TemplateName.OptionListExclusive = ienumReturnValue[i].TemplateName.OptionListExclusive;
						ReturnValue[i].TemplateName.Mandatory = ienumReturnValue[i].TemplateName.Mandatory;
						ReturnValue[i].TemplateName.OptionListId = ienumReturnValue[i].TemplateName.OptionListId;
						ReturnValue[i].TemplateName.ResourceId = ienumReturnValue[i].TemplateName.ResourceId;
						ReturnValue[i].TemplateName.Modifiable = ienumReturnValue[i].TemplateName.Modifiable;
						ReturnValue[i].TemplateName.FieldLabel = ienumReturnValue[i].TemplateName.FieldLabel;
						ReturnValue[i].TemplateName.FieldName = ienumReturnValue[i].TemplateName.FieldName;
						ReturnValue[i].TemplateName.Tag = ienumReturnValue[i].TemplateName.Tag;
						// Reason is copied like every other text field. If its Value is null in
						// the library object it stays null in the reply, because a plain
						// assignment passes null through without substitution.
						ReturnValue[i].Reason.MustBeUserOrGroupKey = ienumReturnValue[i].Reason.MustBeUserOrGroupKey;
						ReturnValue[i].Reason.MustBeUserKey = ienumReturnValue[i].Reason.MustBeUserKey;
						ReturnValue[i].Reason.MaximumCharacters = ienumReturnValue[i].Reason.MaximumCharacters;
						ReturnValue[i].Reason.MinimumCharacters = ienumReturnValue[i].Reason.MinimumCharacters;
						ReturnValue[i].Reason.Value = ienumReturnValue[i].Reason.Value;
						ReturnValue[i].Reason.Key = ienumReturnValue[i].Reason.Key;
						ReturnValue[i].Reason.OptionListDefined = ienumReturnValue[i].Reason.OptionListDefined;
						ReturnValue[i].Reason.OptionListExclusive = ienumReturnValue[i].Reason.OptionListExclusive;
						ReturnValue[i].Reason.Mandatory = ienumReturnValue[i].Reason.Mandatory;
						ReturnValue[i].Reason.OptionListId = ienumReturnValue[i].Reason.OptionListId;
						ReturnValue[i].Reason.ResourceId = ienumReturnValue[i].Reason.ResourceId;
						ReturnValue[i].Reason.Modifiable = ienumReturnValue[i].Reason.Modifiable;
						ReturnValue[i].Reason.FieldLabel = ienumReturnValue[i].Reason.FieldLabel;
						ReturnValue[i].Reason.FieldName = ienumReturnValue[i].Reason.FieldName;
						ReturnValue[i].Reason.Tag = ienumReturnValue[i].Reason.Tag;
						// CompletionComment is the last text field before the revenue block. The
						// source entry is reached again through the list indexer for every copied
						// member: 412 indexer reads per entry in this branch, the three pattern
						// lines of each date field being the only ones that do not read it. The
						// indexer is therefore assumed to return the same object each time for a
						// given index.
						ReturnValue[i].CompletionComment.MustBeUserOrGroupKey = ienumReturnValue[i].CompletionComment.MustBeUserOrGroupKey;
						ReturnValue[i].CompletionComment.MustBeUserKey = ienumReturnValue[i].CompletionComment.MustBeUserKey;
						ReturnValue[i].CompletionComment.MaximumCharacters = ienumReturnValue[i].CompletionComment.MaximumCharacters;
						ReturnValue[i].CompletionComment.MinimumCharacters = ienumReturnValue[i].CompletionComment.MinimumCharacters;
						ReturnValue[i].CompletionComment.Value = ienumReturnValue[i].CompletionComment.Value;
						ReturnValue[i].CompletionComment.Key = ienumReturnValue[i].CompletionComment.Key;
						ReturnValue[i].CompletionComment.OptionListDefined = ienumReturnValue[i].CompletionComment.OptionListDefined;
						ReturnValue[i].CompletionComment.OptionListExclusive = ienumReturnValue[i].CompletionComment.OptionListExclusive;
						ReturnValue[i].CompletionComment.Mandatory = ienumReturnValue[i].CompletionComment.Mandatory;
						ReturnValue[i].CompletionComment.OptionListId = ienumReturnValue[i].CompletionComment.OptionListId;
						ReturnValue[i].CompletionComment.ResourceId = ienumReturnValue[i].CompletionComment.ResourceId;
						ReturnValue[i].CompletionComment.Modifiable = ienumReturnValue[i].CompletionComment.Modifiable;
						ReturnValue[i].CompletionComment.FieldLabel = ienumReturnValue[i].CompletionComment.FieldLabel;
						ReturnValue[i].CompletionComment.FieldName = ienumReturnValue[i].CompletionComment.FieldName;
						ReturnValue[i].CompletionComment.Tag = ienumReturnValue[i].CompletionComment.Tag;
						// ActualRevenue is the third decimal field. It sits apart from Budget and
						// ForecastRevenue because both branches follow one fixed field order
						// rather than grouping fields by shape. Finding every decimal field means
						// checking five places in each branch.
						ReturnValue[i].ActualRevenue.DecimalPlaces = ienumReturnValue[i].ActualRevenue.DecimalPlaces;
						ReturnValue[i].ActualRevenue.MaximumValue = ienumReturnValue[i].ActualRevenue.MaximumValue;
						ReturnValue[i].ActualRevenue.MinimumValue = ienumReturnValue[i].ActualRevenue.MinimumValue;
						ReturnValue[i].ActualRevenue.Value = ienumReturnValue[i].ActualRevenue.Value;
						ReturnValue[i].ActualRevenue.Key = ienumReturnValue[i].ActualRevenue.Key;
						ReturnValue[i].ActualRevenue.OptionListDefined = ienumReturnValue[i].ActualRevenue.OptionListDefined;
						ReturnValue[i].ActualRevenue.OptionListExclusive = ienumReturnValue[i].ActualRevenue.OptionListExclusive;
						ReturnValue[i].ActualRevenue.Mandatory = ienumReturnValue[i].ActualRevenue.Mandatory;
						ReturnValue[i].ActualRevenue.OptionListId = ienumReturnValue[i].ActualRevenue.OptionListId;
						ReturnValue[i].ActualRevenue.ResourceId = ienumReturnValue[i].ActualRevenue.ResourceId;
						ReturnValue[i].ActualRevenue.Modifiable = ienumReturnValue[i].ActualRevenue.Modifiable;
						ReturnValue[i].ActualRevenue.FieldLabel = ienumReturnValue[i].ActualRevenue.FieldLabel;
						ReturnValue[i].ActualRevenue.FieldName = ienumReturnValue[i].ActualRevenue.FieldName;
						ReturnValue[i].ActualRevenue.Tag = ienumReturnValue[i].ActualRevenue.Tag;
						// CalculatedRevenueDate is the fifth of the six date fields, copied with
						// the same fourteen source members and three static patterns as StartDate.
						// Its value is taken from the library object as it stands. This method
						// performs no calculation for it or for the two calculated revenue fields
						// that follow.
						ReturnValue[i].CalculatedRevenueDate.NullPossible = ienumReturnValue[i].CalculatedRevenueDate.NullPossible;
						ReturnValue[i].CalculatedRevenueDate.TimeValue = ienumReturnValue[i].CalculatedRevenueDate.TimeValue;
						ReturnValue[i].CalculatedRevenueDate.DateValue = ienumReturnValue[i].CalculatedRevenueDate.DateValue;
						ReturnValue[i].CalculatedRevenueDate.Value = ienumReturnValue[i].CalculatedRevenueDate.Value;
						ReturnValue[i].CalculatedRevenueDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						ReturnValue[i].CalculatedRevenueDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						ReturnValue[i].CalculatedRevenueDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						ReturnValue[i].CalculatedRevenueDate.Key = ienumReturnValue[i].CalculatedRevenueDate.Key;
						ReturnValue[i].CalculatedRevenueDate.OptionListDefined = ienumReturnValue[i].CalculatedRevenueDate.OptionListDefined;
						ReturnValue[i].CalculatedRevenueDate.OptionListExclusive = ienumReturnValue[i].CalculatedRevenueDate.OptionListExclusive;
						ReturnValue[i].CalculatedRevenueDate.Mandatory = ienumReturnValue[i].CalculatedRevenueDate.Mandatory;
						ReturnValue[i].CalculatedRevenueDate.OptionListId = ienumReturnValue[i].CalculatedRevenueDate.OptionListId;
						ReturnValue[i].CalculatedRevenueDate.ResourceId = ienumReturnValue[i].CalculatedRevenueDate.ResourceId;
						ReturnValue[i].CalculatedRevenueDate.Modifiable = ienumReturnValue[i].CalculatedRevenueDate.Modifiable;
						ReturnValue[i].CalculatedRevenueDate.FieldLabel = ienumReturnValue[i].CalculatedRevenueDate.FieldLabel;
						ReturnValue[i].CalculatedRevenueDate.FieldName = ienumReturnValue[i].CalculatedRevenueDate.FieldName;
						ReturnValue[i].CalculatedRevenueDate.Tag = ienumReturnValue[i].CalculatedRevenueDate.Tag;
						// CalculatedWonRevenue and CalculatedInProgressRevenue are the fourth and
						// fifth decimal fields. Their Modifiable flags are copied from the library
						// like any other field's, so the reply, not this method, states whether a
						// client may change them.
						ReturnValue[i].CalculatedWonRevenue.DecimalPlaces = ienumReturnValue[i].CalculatedWonRevenue.DecimalPlaces;
						ReturnValue[i].CalculatedWonRevenue.MaximumValue = ienumReturnValue[i].CalculatedWonRevenue.MaximumValue;
						ReturnValue[i].CalculatedWonRevenue.MinimumValue = ienumReturnValue[i].CalculatedWonRevenue.MinimumValue;
						ReturnValue[i].CalculatedWonRevenue.Value = ienumReturnValue[i].CalculatedWonRevenue.Value;
						ReturnValue[i].CalculatedWonRevenue.Key = ienumReturnValue[i].CalculatedWonRevenue.Key;
						ReturnValue[i].CalculatedWonRevenue.OptionListDefined = ienumReturnValue[i].CalculatedWonRevenue.OptionListDefined;
						ReturnValue[i].CalculatedWonRevenue.OptionListExclusive = ienumReturnValue[i].CalculatedWonRevenue.OptionListExclusive;
						ReturnValue[i].CalculatedWonRevenue.Mandatory = ienumReturnValue[i].CalculatedWonRevenue.Mandatory;
						ReturnValue[i].CalculatedWonRevenue.OptionListId = ienumReturnValue[i].CalculatedWonRevenue.OptionListId;
						ReturnValue[i].CalculatedWonRevenue.ResourceId = ienumReturnValue[i].CalculatedWonRevenue.ResourceId;
						ReturnValue[i].CalculatedWonRevenue.Modifiable = ienumReturnValue[i].CalculatedWonRevenue.Modifiable;
						ReturnValue[i].CalculatedWonRevenue.FieldLabel = ienumReturnValue[i].CalculatedWonRevenue.FieldLabel;
						ReturnValue[i].CalculatedWonRevenue.FieldName = ienumReturnValue[i].CalculatedWonRevenue.FieldName;
						ReturnValue[i].CalculatedWonRevenue.Tag = ienumReturnValue[i].CalculatedWonRevenue.Tag;
						// CalculatedInProgressRevenue gets the decimal shape's fourteen writes:
						// DecimalPlaces, MaximumValue, MinimumValue and Value, then Key through
						// Tag. A member added only to the decimal shape on both types needs one
						// line in each of the ten decimal-field blocks across the two branches.
						ReturnValue[i].CalculatedInProgressRevenue.DecimalPlaces = ienumReturnValue[i].CalculatedInProgressRevenue.DecimalPlaces;
						ReturnValue[i].CalculatedInProgressRevenue.MaximumValue = ienumReturnValue[i].CalculatedInProgressRevenue.MaximumValue;
						ReturnValue[i].CalculatedInProgressRevenue.MinimumValue = ienumReturnValue[i].CalculatedInProgressRevenue.MinimumValue;
						ReturnValue[i].CalculatedInProgressRevenue.Value = ienumReturnValue[i].CalculatedInProgressRevenue.Value;
						ReturnValue[i].CalculatedInProgressRevenue.Key = ienumReturnValue[i].CalculatedInProgressRevenue.Key;
						ReturnValue[i].CalculatedInProgressRevenue.OptionListDefined = ienumReturnValue[i].CalculatedInProgressRevenue.OptionListDefined;
						ReturnValue[i].CalculatedInProgressRevenue.OptionListExclusive = ienumReturnValue[i].CalculatedInProgressRevenue.OptionListExclusive;
						ReturnValue[i].CalculatedInProgressRevenue.Mandatory = ienumReturnValue[i].CalculatedInProgressRevenue.Mandatory;
						ReturnValue[i].CalculatedInProgressRevenue.OptionListId = ienumReturnValue[i].CalculatedInProgressRevenue.OptionListId;
						ReturnValue[i].CalculatedInProgressRevenue.ResourceId = ienumReturnValue[i].CalculatedInProgressRevenue.ResourceId;
						ReturnValue[i].CalculatedInProgressRevenue.Modifiable = ienumReturnValue[i].CalculatedInProgressRevenue.Modifiable;
						ReturnValue[i].CalculatedInProgressRevenue.FieldLabel = ienumReturnValue[i].CalculatedInProgressRevenue.FieldLabel;
						ReturnValue[i].CalculatedInProgressRevenue.FieldName = ienumReturnValue[i].CalculatedInProgressRevenue.FieldName;
						ReturnValue[i].CalculatedInProgressRevenue.Tag = ienumReturnValue[i].CalculatedInProgressRevenue.Tag;
						// ModifiedBy is a text field copied independently of Creator and Owner.
						// Each of the three takes its own MustBeUserOrGroupKey and MustBeUserKey
						// flags and its own Value from its own source member, and none is compared
						// with the others.
						ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = ienumReturnValue[i].ModifiedBy.MustBeUserOrGroupKey;
						ReturnValue[i].ModifiedBy.MustBeUserKey = ienumReturnValue[i].ModifiedBy.MustBeUserKey;
						ReturnValue[i].ModifiedBy.MaximumCharacters = ienumReturnValue[i].ModifiedBy.MaximumCharacters;
						ReturnValue[i].ModifiedBy.MinimumCharacters = ienumReturnValue[i].ModifiedBy.MinimumCharacters;
						ReturnValue[i].ModifiedBy.Value = ienumReturnValue[i].ModifiedBy.Value;
						ReturnValue[i].ModifiedBy.Key = ienumReturnValue[i].ModifiedBy.Key;
						ReturnValue[i].ModifiedBy.OptionListDefined = ienumReturnValue[i].ModifiedBy.OptionListDefined;
						ReturnValue[i].ModifiedBy.OptionListExclusive = ienumReturnValue[i].ModifiedBy.OptionListExclusive;
						ReturnValue[i].ModifiedBy.Mandatory = ienumReturnValue[i].ModifiedBy.Mandatory;
						ReturnValue[i].ModifiedBy.OptionListId = ienumReturnValue[i].ModifiedBy.OptionListId;
						ReturnValue[i].ModifiedBy.ResourceId = ienumReturnValue[i].ModifiedBy.ResourceId;
						ReturnValue[i].ModifiedBy.Modifiable = ienumReturnValue[i].ModifiedBy.Modifiable;
						ReturnValue[i].ModifiedBy.FieldLabel = ienumReturnValue[i].ModifiedBy.FieldLabel;
						ReturnValue[i].ModifiedBy.FieldName = ienumReturnValue[i].ModifiedBy.FieldName;
						ReturnValue[i].ModifiedBy.Tag = ienumReturnValue[i].ModifiedBy.Tag;
						// LastUpdateDate is the last of the six date fields. A member added to the
						// date shape on both types needs one line in each of the twelve date-field
						// blocks across the two branches, placed among the other date members so
						// the blocks stay comparable.
						ReturnValue[i].LastUpdateDate.NullPossible = ienumReturnValue[i].LastUpdateDate.NullPossible;
						ReturnValue[i].LastUpdateDate.TimeValue = ienumReturnValue[i].LastUpdateDate.TimeValue;
						ReturnValue[i].LastUpdateDate.DateValue = ienumReturnValue[i].LastUpdateDate.DateValue;
						ReturnValue[i].LastUpdateDate.Value = ienumReturnValue[i].LastUpdateDate.Value;
						ReturnValue[i].LastUpdateDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
						ReturnValue[i].LastUpdateDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
						ReturnValue[i].LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
						ReturnValue[i].LastUpdateDate.Key = ienumReturnValue[i].LastUpdateDate.Key;
						ReturnValue[i].LastUpdateDate.OptionListDefined = ienumReturnValue[i].LastUpdateDate.OptionListDefined;
						ReturnValue[i].LastUpdateDate.OptionListExclusive = ienumReturnValue[i].LastUpdateDate.OptionListExclusive;
						ReturnValue[i].LastUpdateDate.Mandatory = ienumReturnValue[i].LastUpdateDate.Mandatory;
						ReturnValue[i].LastUpdateDate.OptionListId = ienumReturnValue[i].LastUpdateDate.OptionListId;
						ReturnValue[i].LastUpdateDate.ResourceId = ienumReturnValue[i].LastUpdateDate.ResourceId;
						ReturnValue[i].LastUpdateDate.Modifiable = ienumReturnValue[i].LastUpdateDate.Modifiable;
						ReturnValue[i].LastUpdateDate.FieldLabel = ienumReturnValue[i].LastUpdateDate.FieldLabel;
						ReturnValue[i].LastUpdateDate.FieldName = ienumReturnValue[i].LastUpdateDate.FieldName;
						ReturnValue[i].LastUpdateDate.Tag = ienumReturnValue[i].LastUpdateDate.Tag;
						// StatusName is a text field copied member by member, while Status further
						// down is assigned whole. The two are never compared, so the reply carries
						// the library's pair as it is, whether or not they match.
						ReturnValue[i].StatusName.MustBeUserOrGroupKey = ienumReturnValue[i].StatusName.MustBeUserOrGroupKey;
						ReturnValue[i].StatusName.MustBeUserKey = ienumReturnValue[i].StatusName.MustBeUserKey;
						ReturnValue[i].StatusName.MaximumCharacters = ienumReturnValue[i].StatusName.MaximumCharacters;
						ReturnValue[i].StatusName.MinimumCharacters = ienumReturnValue[i].StatusName.MinimumCharacters;
						ReturnValue[i].StatusName.Value = ienumReturnValue[i].StatusName.Value;
						ReturnValue[i].StatusName.Key = ienumReturnValue[i].StatusName.Key;
						ReturnValue[i].StatusName.OptionListDefined = ienumReturnValue[i].StatusName.OptionListDefined;
						ReturnValue[i].StatusName.OptionListExclusive = ienumReturnValue[i].StatusName.OptionListExclusive;
						ReturnValue[i].StatusName.Mandatory = ienumReturnValue[i].StatusName.Mandatory;
						ReturnValue[i].StatusName.OptionListId = ienumReturnValue[i].StatusName.OptionListId;
						ReturnValue[i].StatusName.ResourceId = ienumReturnValue[i].StatusName.ResourceId;
						ReturnValue[i].StatusName.Modifiable = ienumReturnValue[i].StatusName.Modifiable;
						ReturnValue[i].StatusName.FieldLabel = ienumReturnValue[i].StatusName.FieldLabel;
						ReturnValue[i].StatusName.FieldName = ienumReturnValue[i].StatusName.FieldName;
						ReturnValue[i].StatusName.Tag = ienumReturnValue[i].StatusName.Tag;
						// CampaignId is a text field of its own. It is separate from the
						// campaign-level Key assigned at the end of the branch, and each is copied
						// from its own source member with no check that they correspond.
						ReturnValue[i].CampaignId.MustBeUserOrGroupKey = ienumReturnValue[i].CampaignId.MustBeUserOrGroupKey;
						ReturnValue[i].CampaignId.MustBeUserKey = ienumReturnValue[i].CampaignId.MustBeUserKey;
						ReturnValue[i].CampaignId.MaximumCharacters = ienumReturnValue[i].CampaignId.MaximumCharacters;
						ReturnValue[i].CampaignId.MinimumCharacters = ienumReturnValue[i].CampaignId.MinimumCharacters;
						ReturnValue[i].CampaignId.Value = ienumReturnValue[i].CampaignId.Value;
						ReturnValue[i].CampaignId.Key = ienumReturnValue[i].CampaignId.Key;
						ReturnValue[i].CampaignId.OptionListDefined = ienumReturnValue[i].CampaignId.OptionListDefined;
						ReturnValue[i].CampaignId.OptionListExclusive = ienumReturnValue[i].CampaignId.OptionListExclusive;
						ReturnValue[i].CampaignId.Mandatory = ienumReturnValue[i].CampaignId.Mandatory;
						ReturnValue[i].CampaignId.OptionListId = ienumReturnValue[i].CampaignId.OptionListId;
						ReturnValue[i].CampaignId.ResourceId = ienumReturnValue[i].CampaignId.ResourceId;
						ReturnValue[i].CampaignId.Modifiable = ienumReturnValue[i].CampaignId.Modifiable;
						ReturnValue[i].CampaignId.FieldLabel = ienumReturnValue[i].CampaignId.FieldLabel;
						ReturnValue[i].CampaignId.FieldName = ienumReturnValue[i].CampaignId.FieldName;
						ReturnValue[i].CampaignId.Tag = ienumReturnValue[i].CampaignId.Tag;
						// Team and TeamLeader are separate text fields. Template, TypeName, two
						// flags, Type and Status are copied between them, a gap that comes from
						// the fixed field order both branches follow.
						ReturnValue[i].Team.MustBeUserOrGroupKey = ienumReturnValue[i].Team.MustBeUserOrGroupKey;
						ReturnValue[i].Team.MustBeUserKey = ienumReturnValue[i].Team.MustBeUserKey;
						ReturnValue[i].Team.MaximumCharacters = ienumReturnValue[i].Team.MaximumCharacters;
						ReturnValue[i].Team.MinimumCharacters = ienumReturnValue[i].Team.MinimumCharacters;
						ReturnValue[i].Team.Value = ienumReturnValue[i].Team.Value;
						ReturnValue[i].Team.Key = ienumReturnValue[i].Team.Key;
						ReturnValue[i].Team.OptionListDefined = ienumReturnValue[i].Team.OptionListDefined;
						ReturnValue[i].Team.OptionListExclusive = ienumReturnValue[i].Team.OptionListExclusive;
						ReturnValue[i].Team.Mandatory = ienumReturnValue[i].Team.Mandatory;
						ReturnValue[i].Team.OptionListId = ienumReturnValue[i].Team.OptionListId;
						ReturnValue[i].Team.ResourceId = ienumReturnValue[i].Team.ResourceId;
						ReturnValue[i].Team.Modifiable = ienumReturnValue[i].Team.Modifiable;
						ReturnValue[i].Team.FieldLabel = ienumReturnValue[i].Team.FieldLabel;
						ReturnValue[i].Team.FieldName = ienumReturnValue[i].Team.FieldName;
						ReturnValue[i].Team.Tag = ienumReturnValue[i].Team.Tag;
						// Template uses the text shape. Its Value and TemplateName's Value are
						// independent copies, so a change to how template data is sent has to
						// touch both fields in both branches, four blocks in all.
						ReturnValue[i].Template.MustBeUserOrGroupKey = ienumReturnValue[i].Template.MustBeUserOrGroupKey;
						ReturnValue[i].Template.MustBeUserKey = ienumReturnValue[i].Template.MustBeUserKey;
						ReturnValue[i].Template.MaximumCharacters = ienumReturnValue[i].Template.MaximumCharacters;
						ReturnValue[i].Template.MinimumCharacters = ienumReturnValue[i].Template.MinimumCharacters;
						ReturnValue[i].Template.Value = ienumReturnValue[i].Template.Value;
						ReturnValue[i].Template.Key = ienumReturnValue[i].Template.Key;
						ReturnValue[i].Template.OptionListDefined = ienumReturnValue[i].Template.OptionListDefined;
						ReturnValue[i].Template.OptionListExclusive = ienumReturnValue[i].Template.OptionListExclusive;
						ReturnValue[i].Template.Mandatory = ienumReturnValue[i].Template.Mandatory;
						ReturnValue[i].Template.OptionListId = ienumReturnValue[i].Template.OptionListId;
						ReturnValue[i].Template.ResourceId = ienumReturnValue[i].Template.ResourceId;
						ReturnValue[i].Template.Modifiable = ienumReturnValue[i].Template.Modifiable;
						ReturnValue[i].Template.FieldLabel = ienumReturnValue[i].Template.FieldLabel;
						ReturnValue[i].Template.FieldName = ienumReturnValue[i].Template.FieldName;
						ReturnValue[i].Template.Tag = ienumReturnValue[i].Template.Tag;
						// TypeName is the text field that sits beside the bounded-value Type
						// copied a few lines further down. As with StatusName and Status, the two
						// forms are passed along separately and are not reconciled here.
						ReturnValue[i].TypeName.MustBeUserOrGroupKey = ienumReturnValue[i].TypeName.MustBeUserOrGroupKey;
						ReturnValue[i].TypeName.MustBeUserKey = ienumReturnValue[i].TypeName.MustBeUserKey;
						ReturnValue[i].TypeName.MaximumCharacters = ienumReturnValue[i].TypeName.MaximumCharacters;
						ReturnValue[i].TypeName.MinimumCharacters = ienumReturnValue[i].TypeName.MinimumCharacters;
						ReturnValue[i].TypeName.Value = ienumReturnValue[i].TypeName.Value;
						ReturnValue[i].TypeName.Key = ienumReturnValue[i].TypeName.Key;
						ReturnValue[i].TypeName.OptionListDefined = ienumReturnValue[i].TypeName.OptionListDefined;
						ReturnValue[i].TypeName.OptionListExclusive = ienumReturnValue[i].TypeName.OptionListExclusive;
						ReturnValue[i].TypeName.Mandatory = ienumReturnValue[i].TypeName.Mandatory;
						ReturnValue[i].TypeName.OptionListId = ienumReturnValue[i].TypeName.OptionListId;
						ReturnValue[i].TypeName.ResourceId = ienumReturnValue[i].TypeName.ResourceId;
						ReturnValue[i].TypeName.Modifiable = ienumReturnValue[i].TypeName.Modifiable;
						ReturnValue[i].TypeName.FieldLabel = ienumReturnValue[i].TypeName.FieldLabel;
						ReturnValue[i].TypeName.FieldName = ienumReturnValue[i].TypeName.FieldName;
						ReturnValue[i].TypeName.Tag = ienumReturnValue[i].TypeName.Tag;
						// These two flags are assigned whole. In this branch they come before
						// Type, while in the automated branch they come after Type and TestStatus.
						// Each is a plain property assignment from the source with no shown
						// dependency on the others, so the different order does not change the
						// values sent.
						ReturnValue[i].IsProductsServicesMandatory = ienumReturnValue[i].IsProductsServicesMandatory;
						ReturnValue[i].IsCategoriesMandatory = ienumReturnValue[i].IsCategoriesMandatory;
						// Type uses the bounded-value shape of thirteen members: Value,
						// MaximumValue, MinimumValue, then the ten shared members. It is the only
						// field of this shape in this branch; the automated branch uses the same
						// shape for its five counters as well.
						ReturnValue[i].Type.Value = ienumReturnValue[i].Type.Value;
						ReturnValue[i].Type.MaximumValue = ienumReturnValue[i].Type.MaximumValue;
						ReturnValue[i].Type.MinimumValue = ienumReturnValue[i].Type.MinimumValue;
						ReturnValue[i].Type.Key = ienumReturnValue[i].Type.Key;
						ReturnValue[i].Type.OptionListDefined = ienumReturnValue[i].Type.OptionListDefined;
						ReturnValue[i].Type.OptionListExclusive = ienumReturnValue[i].Type.OptionListExclusive;
						ReturnValue[i].Type.Mandatory = ienumReturnValue[i].Type.Mandatory;
						ReturnValue[i].Type.OptionListId = ienumReturnValue[i].Type.OptionListId;
						ReturnValue[i].Type.ResourceId = ienumReturnValue[i].Type.ResourceId;
						ReturnValue[i].Type.Modifiable = ienumReturnValue[i].Type.Modifiable;
						ReturnValue[i].Type.FieldLabel = ienumReturnValue[i].Type.FieldLabel;
						ReturnValue[i].Type.FieldName = ienumReturnValue[i].Type.FieldName;
						ReturnValue[i].Type.Tag = ienumReturnValue[i].Type.Tag;
						// Status is assigned whole, like the two flags above. This branch has no
						// TestStatus line, so only entries converted as automated campaigns get
						// TestStatus set by this method.
						ReturnValue[i].Status = ienumReturnValue[i].Status;
						// TeamLeader is the fifteenth of the sixteen text fields, and Objective
						// follows as the last. Its MustBe flags are copied from the source and are
						// not checked against its Value.
						ReturnValue[i].TeamLeader.MustBeUserOrGroupKey = ienumReturnValue[i].TeamLeader.MustBeUserOrGroupKey;
						ReturnValue[i].TeamLeader.MustBeUserKey = ienumReturnValue[i].TeamLeader.MustBeUserKey;
						ReturnValue[i].TeamLeader.MaximumCharacters = ienumReturnValue[i].TeamLeader.MaximumCharacters;
						ReturnValue[i].TeamLeader.MinimumCharacters = ienumReturnValue[i].TeamLeader.MinimumCharacters;
						ReturnValue[i].TeamLeader.Value = ienumReturnValue[i].TeamLeader.Value;
						ReturnValue[i].TeamLeader.Key = ienumReturnValue[i].TeamLeader.Key;
						ReturnValue[i].TeamLeader.OptionListDefined = ienumReturnValue[i].TeamLeader.OptionListDefined;
						ReturnValue[i].TeamLeader.OptionListExclusive = ienumReturnValue[i].TeamLeader.OptionListExclusive;
						ReturnValue[i].TeamLeader.Mandatory = ienumReturnValue[i].TeamLeader.Mandatory;
						ReturnValue[i].TeamLeader.OptionListId = ienumReturnValue[i].TeamLeader.OptionListId;
						ReturnValue[i].TeamLeader.ResourceId = ienumReturnValue[i].TeamLeader.ResourceId;
						ReturnValue[i].TeamLeader.Modifiable = ienumReturnValue[i].TeamLeader.Modifiable;
						ReturnValue[i].TeamLeader.FieldLabel = ienumReturnValue[i].TeamLeader.FieldLabel;
						ReturnValue[i].TeamLeader.FieldName = ienumReturnValue[i].TeamLeader.FieldName;
						ReturnValue[i].TeamLeader.Tag = ienumReturnValue[i].TeamLeader.Tag;
						// Objective is the last field object copied. From here only two members
						// assigned whole remain, so the list of copied fields ends here, just as
						// it does in the automated branch.
						ReturnValue[i].Objective.MustBeUserOrGroupKey = ienumReturnValue[i].Objective.MustBeUserOrGroupKey;
						ReturnValue[i].Objective.MustBeUserKey = ienumReturnValue[i].Objective.MustBeUserKey;
						ReturnValue[i].Objective.MaximumCharacters = ienumReturnValue[i].Objective.MaximumCharacters;
						ReturnValue[i].Objective.MinimumCharacters = ienumReturnValue[i].Objective.MinimumCharacters;
						ReturnValue[i].Objective.Value = ienumReturnValue[i].Objective.Value;
						ReturnValue[i].Objective.Key = ienumReturnValue[i].Objective.Key;
						ReturnValue[i].Objective.OptionListDefined = ienumReturnValue[i].Objective.OptionListDefined;
						ReturnValue[i].Objective.OptionListExclusive = ienumReturnValue[i].Objective.OptionListExclusive;
						ReturnValue[i].Objective.Mandatory = ienumReturnValue[i].Objective.Mandatory;
						ReturnValue[i].Objective.OptionListId = ienumReturnValue[i].Objective.OptionListId;
						ReturnValue[i].Objective.ResourceId = ienumReturnValue[i].Objective.ResourceId;
						ReturnValue[i].Objective.Modifiable = ienumReturnValue[i].Objective.Modifiable;
						ReturnValue[i].Objective.FieldLabel = ienumReturnValue[i].Objective.FieldLabel;
						ReturnValue[i].Objective.FieldName = ienumReturnValue[i].Objective.FieldName;
						ReturnValue[i].Objective.Tag = ienumReturnValue[i].Objective.Tag;
						// This is assigned whole rather than member by member. For that to
						// compile, the library member's type has to be assignable to the transfer
						// member's type. Whatever it holds, including null, is passed through
						// unchanged.
						ReturnValue[i].OwnerAddressBook = ienumReturnValue[i].OwnerAddressBook;
						// The campaign's own key goes last. It is separate from the Key member
						// inside each field object and from CampaignId, and is copied straight
						// from the library entry.
						ReturnValue[i].Key = ienumReturnValue[i].Key;
					}
				}
		}
		catch (MxException ex)
		{
			// This is reached only for MxException. Success becomes false, but ReturnValue is left
			// as it stands. It is still the caller's own array if the failure came before the new
			// array was assigned; otherwise it is the new array with the slots converted so far.
			// For example, a failure while converting the third of five entries leaves slots zero
			// and one filled, slot two null or partly filled, and slots three and four null.
			Success = false;
			// A fresh ErrorMessage is built on each failure, so no message from an earlier call
			// can leak into this reply. Only Detail and Message are set here, and any other
			// members the type has keep their defaults.
			errMsg = new ErrorMessage(); 
			// The exception's ErrorDetail becomes Detail and its ErrorMessage becomes Message. The
			// exception object itself is not passed on, so nothing else from it reaches the caller
			// through errMsg.
			errMsg.Detail = ex.ErrorDetail; 
			errMsg.Message = ex.ErrorMessage;
		}
	// The single return point serves both paths. It returns true with errMsg null after every
	// entry has been converted, and false with errMsg filled after an MxException.
	return Success;
	}
}
