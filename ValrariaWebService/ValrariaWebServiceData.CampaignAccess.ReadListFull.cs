/*
 * Answers a campaign list request from web-service callers. It opens a campaign access object for
 * the given login, reads one filtered and capped list through ReadListFull, and rebuilds each
 * record as a service Campaign or AutomatedCampaign, member by member. A null entry in the list
 * stays null at the same index, and the exact runtime type of each entry decides which service
 * type is built. The records go back through the ref array, while the bool result and the out
 * ErrorMessage report whether an MxException stopped the work. Only MxException is turned into an
 * error message; any other exception leaves the method uncaught.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Web method that answers in three parts. The bool tells whether the read and the copy
    /// finished without an MxException. ReturnValue carries the copied records in the order
    /// ReadListFull returned them. errMsg is null on success and holds the library's message and
    /// detail on failure. The incoming contents of ReturnValue are never read. The array is only
    /// replaced, and only after the list has been read, so a failure before that point leaves the
    /// caller's value as it came in. Example: a list of three records gives true, a three-element
    /// array and a null errMsg.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessReadListFull(string sLoginString, string sSearchString, ArrayList pUdfTypeIdList, int iMaxRecords, ref Campaign[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true, and only the MxException handler changes it. Any run that reaches the
        // end of the try block returns true, including one over an empty list or a list holding
        // nothing but nulls.
        bool Result = true;
        // An out parameter must be definitely assigned on every path out of the method. Setting it
        // to null here covers the success path, and the handler replaces it with a filled
        // ErrorMessage. A caller can therefore test errMsg for null as well as test the bool.
        errMsg = null;
        // The try covers every step from getting the master object to the last copied member. An
        // MxException raised during setup, during the read, or by any getter or setter while
        // copying ends in the same handler and gives the same kind of reply.
        try
        {
            // The master object is used here only to create the campaign access object. It is held
            // in a local and is not stored by this method, so each call gets its access object
            // afresh from it.
            AddressBookMaster mstr = GetAddressBookMaster();
            // Create an instance of mxCampaignAccess
            CampaignAccess mxAccess = mstr.CreateCampaignAccess(sLoginString);
            // Set on the access object before ReadListFull runs, so whatever this switch controls
            // is already in force for the single read below and for every record it returns. The
            // FieldLabel members copied later are taken exactly as that read left them.
            mxAccess.PopulateFieldLabels = false;

            // The search string, pUdfTypeIdList and the record cap go to the library unchanged.
            // This method checks none of them, so a null search string, a null or empty list, or a
            // zero or negative iMaxRecords is handled, or rejected, only inside ReadListFull. One
            // read is made per call, and every record in the reply comes from it.
            CampaignList lstMxObject = mxAccess.ReadListFull(sSearchString, pUdfTypeIdList, iMaxRecords);

            // The reply array is sized to the list count, so index i of ReturnValue pairs with
            // index i of lstMxObject. An empty list gives a zero-length array rather than null,
            // and the method still returns true with errMsg null. From this assignment on, the
            // caller's original array is no longer referenced by ReturnValue.
            ReturnValue = new Campaign[lstMxObject.Count];

            // Walks the list by index, and each pass writes exactly one slot: null, a service
            // AutomatedCampaign, or a service Campaign. Example: a list holding a plain campaign,
            // then a null, then an exact Valraria.Data.AutomatedCampaign yields a three-slot array
            // of Campaign, null and AutomatedCampaign in that order.
            for (int i = 0; i < lstMxObject.Count; i++)
            {

                // The null check must come before the type test. Calling GetType on a null entry
                // would throw NullReferenceException, which is not an MxException, so it would
                // pass the handler and leave the method uncaught.
                if (lstMxObject[i] == null)
                {
                    // The slot is written as null so the reply keeps the same length and positions
                    // as the list. A caller meets a null element at that index instead of a
                    // shorter, shifted array.
                    ReturnValue[i] = null;
                    // Skips both copy branches for this index and moves straight to the next
                    // entry, so no service object is created for a null source.
                    continue;
                }
                // This is an exact type match, not an "is" test. An object whose runtime type only
                // derives from Valraria.Data.AutomatedCampaign fails it and goes to the plain
                // branch, losing its delivery statistics and TestStatus. The fully qualified name
                // selects the library type, while the unqualified Campaign and AutomatedCampaign
                // in this file are the service's own data objects. Because both share type names,
                // the qualification cannot be dropped. The service AutomatedCampaign is stored in
                // the Campaign array, so it has to stay assignable to Campaign. The automated
                // branch copies the same campaign fields as the plain branch, plus five statistics
                // fields and TestStatus. A field added to one branch must be added to the other,
                // or automated and plain campaigns come back with different content.
                if (lstMxObject[i].GetType() == typeof(Valraria.Data.AutomatedCampaign))
                {
                    //Here's the extended instantiation mapping each class accordingly.
                    ReturnValue[i] = new AutomatedCampaign();
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.Value;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.Key;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSent.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSent.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.Value;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.Key;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribers.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.Value;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.Key;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersOpenedEmails.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.Value;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.Key;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersUnsubscribed.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.Value;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.Key;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TotalSubscribersVisitedLandingPageUrl.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).Name.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).Name.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).Name.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Name.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Name.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.Value;
                    ((AutomatedCampaign)ReturnValue[i]).Name.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.Key;
                    ((AutomatedCampaign)ReturnValue[i]).Name.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).Name.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).Name.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Name.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).Name.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).Name.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).Name.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).Name.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).Name.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Name.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).Description.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).Description.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).Description.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Description.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Description.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.Value;
                    ((AutomatedCampaign)ReturnValue[i]).Description.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.Key;
                    ((AutomatedCampaign)ReturnValue[i]).Description.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).Description.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).Description.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Description.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).Description.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).Description.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).Description.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).Description.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).Description.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Description.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.NullPossible = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.NullPossible;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.TimeValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.TimeValue;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.DateValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.DateValue;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.Value;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.Key;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).StartDate.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StartDate.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.NullPossible = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.NullPossible;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.TimeValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.TimeValue;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.DateValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.DateValue;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.Value;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.Key;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionDate.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionDate.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.NullPossible = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.NullPossible;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.TimeValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.TimeValue;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.DateValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.DateValue;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.Value;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.Key;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).CreationDate.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CreationDate.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.NullPossible = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.NullPossible;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.TimeValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.TimeValue;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.DateValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.DateValue;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.Value;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.Key;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastModifyDate.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.Value;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.Key;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).Creator.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Creator.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.Value;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.Key;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).Owner.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Owner.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.DecimalPlaces = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.DecimalPlaces;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.Value;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.Key;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).Budget.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Budget.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.DecimalPlaces = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.DecimalPlaces;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.Value;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.Key;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ForecastRevenue.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.Value;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.Key;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateDuration.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.Value;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.Key;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).TemplateName.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TemplateName.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.Value;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.Key;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).Reason.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Reason.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.Value;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.Key;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).CompletionComment.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CompletionComment.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.DecimalPlaces = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.DecimalPlaces;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.Value;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.Key;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ActualRevenue.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.NullPossible = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.NullPossible;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.TimeValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.TimeValue;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.DateValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.DateValue;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.Value;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.Key;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedRevenueDate.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.DecimalPlaces = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.DecimalPlaces;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.Value;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.Key;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedWonRevenue.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.DecimalPlaces = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.DecimalPlaces;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.Value;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.Key;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CalculatedInProgressRevenue.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.Value;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.Key;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).ModifiedBy.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.NullPossible = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.NullPossible;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.TimeValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.TimeValue;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.DateValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.DateValue;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.Value;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.Key;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).LastUpdateDate.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.Value;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.Key;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).StatusName.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).StatusName.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.Value;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.Key;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).CampaignId.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).CampaignId.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).Team.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).Team.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).Team.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Team.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Team.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.Value;
                    ((AutomatedCampaign)ReturnValue[i]).Team.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.Key;
                    ((AutomatedCampaign)ReturnValue[i]).Team.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).Team.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).Team.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Team.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).Team.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).Team.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).Team.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).Team.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).Team.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Team.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).Template.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).Template.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).Template.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Template.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Template.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.Value;
                    ((AutomatedCampaign)ReturnValue[i]).Template.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.Key;
                    ((AutomatedCampaign)ReturnValue[i]).Template.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).Template.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).Template.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Template.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).Template.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).Template.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).Template.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).Template.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).Template.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Template.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.Value;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.Key;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).TypeName.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TypeName.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).Type.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.Value;
                    ((AutomatedCampaign)ReturnValue[i]).Type.MaximumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.MaximumValue;
                    ((AutomatedCampaign)ReturnValue[i]).Type.MinimumValue = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.MinimumValue;
                    ((AutomatedCampaign)ReturnValue[i]).Type.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.Key;
                    ((AutomatedCampaign)ReturnValue[i]).Type.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).Type.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).Type.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Type.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).Type.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).Type.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).Type.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).Type.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).Type.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Type.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).TestStatus = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TestStatus;
                    ((AutomatedCampaign)ReturnValue[i]).IsProductsServicesMandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).IsProductsServicesMandatory;
                    ((AutomatedCampaign)ReturnValue[i]).IsCategoriesMandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).IsCategoriesMandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Status = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Status;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.Value;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.Key;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).TeamLeader.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).TeamLeader.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.MustBeUserOrGroupKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.MustBeUserOrGroupKey;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.MustBeUserKey = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.MustBeUserKey;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.MaximumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.MaximumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.MinimumCharacters = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.MinimumCharacters;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.Value = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.Value;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.Key;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.OptionListDefined = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.OptionListDefined;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.OptionListExclusive = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.OptionListExclusive;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.Mandatory = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.Mandatory;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.OptionListId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.OptionListId;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.ResourceId = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.ResourceId;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.Modifiable = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.Modifiable;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.FieldLabel = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.FieldLabel;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.FieldName = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.FieldName;
                    ((AutomatedCampaign)ReturnValue[i]).Objective.Tag = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Objective.Tag;
                    ((AutomatedCampaign)ReturnValue[i]).OwnerAddressBook = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).OwnerAddressBook;
                    ((AutomatedCampaign)ReturnValue[i]).Key = ((Valraria.Data.AutomatedCampaign)lstMxObject[i]).Key;
                }
                else
                {
                    //Here's the default instantiation.
                    ReturnValue[i] = new Campaign();
                    // Name is the first of 16 text-style field objects in this branch. Each is
                    // copied with the same 15 members: the two MustBe flags, the two character
                    // limits, Value, then ten members that every field object here shares (Key,
                    // the three option-list members, Mandatory, ResourceId, Modifiable,
                    // FieldLabel, FieldName, Tag). The destination field object is not created
                    // here. It is whatever new Campaign() placed in Name, and only its members are
                    // overwritten.
                    ReturnValue[i].Name.MustBeUserOrGroupKey = lstMxObject[i].Name.MustBeUserOrGroupKey;
                    // MustBeUserKey is copied next to MustBeUserOrGroupKey. Both flags arrive as
                    // read, and this method makes no check that they agree with each other or with
                    // Value.
                    ReturnValue[i].Name.MustBeUserKey = lstMxObject[i].Name.MustBeUserKey;
                    // Both branches write the character limits before Value on each text-style
                    // field. Keep that order when adding members, so plain and automated records
                    // have their members set in the same sequence.
                    ReturnValue[i].Name.MaximumCharacters = lstMxObject[i].Name.MaximumCharacters;
                    // MinimumCharacters is copied as a plain number. It is not compared here with
                    // MaximumCharacters or with the length of Value, so a source whose minimum
                    // exceeds its maximum reaches the caller unchanged.
                    ReturnValue[i].Name.MinimumCharacters = lstMxObject[i].Name.MinimumCharacters;
                    // Value is assigned in one statement. This method does no trimming, encoding
                    // or null handling of its own, so an empty or null name in the source is what
                    // the caller receives unless a property setter changes it.
                    ReturnValue[i].Name.Value = lstMxObject[i].Name.Value;
                    // This Key belongs to the Name field object. It is separate from the
                    // record-level Key assigned at the end of this branch, and the two must not be
                    // mixed up when mapping.
                    ReturnValue[i].Name.Key = lstMxObject[i].Name.Key;
                    // OptionListDefined, OptionListExclusive and OptionListId are copied as a set,
                    // so the caller gets the source's option-list settings for Name exactly as
                    // read. Nothing here checks Value against any list.
                    ReturnValue[i].Name.OptionListDefined = lstMxObject[i].Name.OptionListDefined;
                    ReturnValue[i].Name.OptionListExclusive = lstMxObject[i].Name.OptionListExclusive;
                    // Mandatory is copied as a flag only. This method does not check that a
                    // mandatory Name has a non-empty Value, so a record failing that rule is still
                    // returned.
                    ReturnValue[i].Name.Mandatory = lstMxObject[i].Name.Mandatory;
                    ReturnValue[i].Name.OptionListId = lstMxObject[i].Name.OptionListId;
                    // ResourceId is passed through untouched. This method neither resolves it nor
                    // uses it to fill FieldLabel.
                    ReturnValue[i].Name.ResourceId = lstMxObject[i].Name.ResourceId;
                    // Modifiable is written after Value on the destination. When the new object's
                    // Value is set, its Modifiable still holds whatever the Campaign constructor
                    // gave it, not the source's setting.
                    ReturnValue[i].Name.Modifiable = lstMxObject[i].Name.Modifiable;
                    // FieldLabel is copied as read from a list fetched with PopulateFieldLabels
                    // set to false. Whatever that setting left in the label arrives here without
                    // change, and no label is computed in this method.
                    ReturnValue[i].Name.FieldLabel = lstMxObject[i].Name.FieldLabel;
                    // FieldName is copied alongside FieldLabel, so a caller can still identify the
                    // field by its name whatever the label holds.
                    ReturnValue[i].Name.FieldName = lstMxObject[i].Name.FieldName;
                    // Tag is the last member copied for each field object. The same member list,
                    // in the same order, repeats for every text-style field below and in the
                    // automated branch.
                    ReturnValue[i].Name.Tag = lstMxObject[i].Name.Tag;
                    // Description repeats Name's 15-member pattern. The member names are identical
                    // across these groups, so a copy-and-rename slip, such as reading Name while
                    // writing Description, would compile and go unnoticed. Check both sides of
                    // each assignment when editing.
                    ReturnValue[i].Description.MustBeUserOrGroupKey = lstMxObject[i].Description.MustBeUserOrGroupKey;
                    ReturnValue[i].Description.MustBeUserKey = lstMxObject[i].Description.MustBeUserKey;
                    ReturnValue[i].Description.MaximumCharacters = lstMxObject[i].Description.MaximumCharacters;
                    ReturnValue[i].Description.MinimumCharacters = lstMxObject[i].Description.MinimumCharacters;
                    // Description.Value is copied in full. The MaximumCharacters value just copied
                    // is not applied to it here, so a longer source text is passed on as the
                    // getter returns it.
                    ReturnValue[i].Description.Value = lstMxObject[i].Description.Value;
                    // Description's own Key is copied here, as it is for every field object, and
                    // differs from the record's Key.
                    ReturnValue[i].Description.Key = lstMxObject[i].Description.Key;
                    ReturnValue[i].Description.OptionListDefined = lstMxObject[i].Description.OptionListDefined;
                    ReturnValue[i].Description.OptionListExclusive = lstMxObject[i].Description.OptionListExclusive;
                    // Mandatory for Description is copied independently of Name's flag. Each field
                    // carries its own setting, and nothing here derives one from another.
                    ReturnValue[i].Description.Mandatory = lstMxObject[i].Description.Mandatory;
                    ReturnValue[i].Description.OptionListId = lstMxObject[i].Description.OptionListId;
                    ReturnValue[i].Description.ResourceId = lstMxObject[i].Description.ResourceId;
                    // Modifiable for Description comes straight from the source field. The service
                    // object does not inherit it from any record-level setting in this method.
                    ReturnValue[i].Description.Modifiable = lstMxObject[i].Description.Modifiable;
                    ReturnValue[i].Description.FieldLabel = lstMxObject[i].Description.FieldLabel;
                    ReturnValue[i].Description.FieldName = lstMxObject[i].Description.FieldName;
                    ReturnValue[i].Description.Tag = lstMxObject[i].Description.Tag;
                    // StartDate is the first of six date fields: StartDate, CompletionDate,
                    // CreationDate, LastModifyDate, CalculatedRevenueDate and LastUpdateDate. Each
                    // is copied with 17 members: NullPossible, TimeValue, DateValue, Value, three
                    // patterns, then the ten shared members. NullPossible comes first, so the
                    // destination knows whether an empty date is allowed before any value is
                    // written.
                    ReturnValue[i].StartDate.NullPossible = lstMxObject[i].StartDate.NullPossible;
                    // TimeValue and DateValue are copied separately from Value, and Value is
                    // written last of the three. Both branches keep this order, so if any setter
                    // derives one member from another, it acts the same for plain and automated
                    // records.
                    ReturnValue[i].StartDate.TimeValue = lstMxObject[i].StartDate.TimeValue;
                    // DateValue is read from the source field, not computed from Value. If the
                    // source keeps the two out of step, the caller sees both as they were.
                    ReturnValue[i].StartDate.DateValue = lstMxObject[i].StartDate.DateValue;
                    // Value is copied after its date and time parts. Nothing here converts between
                    // time zones or formats, so the caller receives the source's Value as the
                    // getter returns it.
                    ReturnValue[i].StartDate.Value = lstMxObject[i].StartDate.Value;
                    // The three patterns come from static members of Valraria.Data.MxDateTime,
                    // not from the source field. Every date field of every record in one response
                    // therefore gets the same patterns, read at the moment of the copy.
                    ReturnValue[i].StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    // MxDatePattern is read from the same static as for every other date field.
                    // For a list of 10 records with 6 date fields each, all 60 date copies carry
                    // one pattern value, unless the static changes during the loop.
                    ReturnValue[i].StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    // MxDateTimePattern is the third static pattern. The source StartDate's own
                    // pattern members are not read at all.
                    ReturnValue[i].StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    // From here the ten shared members follow in the same order as for the text
                    // fields, so date fields carry the same option-list, mandatory, label and tag
                    // data.
                    ReturnValue[i].StartDate.Key = lstMxObject[i].StartDate.Key;
                    // The option-list members of a date field are copied even though nothing here
                    // uses them. The caller sees whatever the source holds for them.
                    ReturnValue[i].StartDate.OptionListDefined = lstMxObject[i].StartDate.OptionListDefined;
                    ReturnValue[i].StartDate.OptionListExclusive = lstMxObject[i].StartDate.OptionListExclusive;
                    // Mandatory and NullPossible are both copied for each date field. This method
                    // does not reconcile a mandatory date whose NullPossible is true.
                    ReturnValue[i].StartDate.Mandatory = lstMxObject[i].StartDate.Mandatory;
                    ReturnValue[i].StartDate.OptionListId = lstMxObject[i].StartDate.OptionListId;
                    ReturnValue[i].StartDate.ResourceId = lstMxObject[i].StartDate.ResourceId;
                    // Modifiable on StartDate is copied after Value, as in the text fields, so the
                    // destination's value is written before its own Modifiable is set from the
                    // source.
                    ReturnValue[i].StartDate.Modifiable = lstMxObject[i].StartDate.Modifiable;
                    ReturnValue[i].StartDate.FieldLabel = lstMxObject[i].StartDate.FieldLabel;
                    ReturnValue[i].StartDate.FieldName = lstMxObject[i].StartDate.FieldName;
                    // Tag ends the StartDate group. Each date group below uses the same 17 members
                    // in this order.
                    ReturnValue[i].StartDate.Tag = lstMxObject[i].StartDate.Tag;
                    // CompletionDate follows StartDate's 17-member pattern. Nothing here compares
                    // the two dates, so a completion earlier than the start is passed on as read.
                    ReturnValue[i].CompletionDate.NullPossible = lstMxObject[i].CompletionDate.NullPossible;
                    // TimeValue for CompletionDate is copied before DateValue and Value, matching
                    // StartDate's order.
                    ReturnValue[i].CompletionDate.TimeValue = lstMxObject[i].CompletionDate.TimeValue;
                    ReturnValue[i].CompletionDate.DateValue = lstMxObject[i].CompletionDate.DateValue;
                    // CompletionDate.Value comes straight from the source. An empty or null-like
                    // completion date is not replaced with a default by this method.
                    ReturnValue[i].CompletionDate.Value = lstMxObject[i].CompletionDate.Value;
                    // The three patterns are again written from the statics, not from
                    // CompletionDate. A change to how one date field gets its patterns has to be
                    // made for all six date fields in both branches.
                    ReturnValue[i].CompletionDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ReturnValue[i].CompletionDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ReturnValue[i].CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    // CompletionDate's own Key starts the shared members, independent of the
                    // record Key.
                    ReturnValue[i].CompletionDate.Key = lstMxObject[i].CompletionDate.Key;
                    ReturnValue[i].CompletionDate.OptionListDefined = lstMxObject[i].CompletionDate.OptionListDefined;
                    ReturnValue[i].CompletionDate.OptionListExclusive = lstMxObject[i].CompletionDate.OptionListExclusive;
                    // Mandatory is copied per field, so the caller learns field by field which
                    // values the source marks as required. This method does not check that a
                    // mandatory field actually has a value.
                    ReturnValue[i].CompletionDate.Mandatory = lstMxObject[i].CompletionDate.Mandatory;
                    ReturnValue[i].CompletionDate.OptionListId = lstMxObject[i].CompletionDate.OptionListId;
                    ReturnValue[i].CompletionDate.ResourceId = lstMxObject[i].CompletionDate.ResourceId;
                    ReturnValue[i].CompletionDate.Modifiable = lstMxObject[i].CompletionDate.Modifiable;
                    // CompletionDate's label is copied as read, with no fallback text supplied
                    // when it is empty.
                    ReturnValue[i].CompletionDate.FieldLabel = lstMxObject[i].CompletionDate.FieldLabel;
                    ReturnValue[i].CompletionDate.FieldName = lstMxObject[i].CompletionDate.FieldName;
                    ReturnValue[i].CompletionDate.Tag = lstMxObject[i].CompletionDate.Tag;
                    // CreationDate is the third date field, copied member by member like the
                    // others. It is not set to the current time here, so the caller gets the
                    // source's value.
                    ReturnValue[i].CreationDate.NullPossible = lstMxObject[i].CreationDate.NullPossible;
                    ReturnValue[i].CreationDate.TimeValue = lstMxObject[i].CreationDate.TimeValue;
                    ReturnValue[i].CreationDate.DateValue = lstMxObject[i].CreationDate.DateValue;
                    // CreationDate.Value is copied after NullPossible, TimeValue and DateValue,
                    // the same order used for every date field.
                    ReturnValue[i].CreationDate.Value = lstMxObject[i].CreationDate.Value;
                    // Same static time pattern as every other date field in this response.
                    ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    // The shared members of CreationDate begin with its own Key. None of them is
                    // compared with StartDate or CompletionDate.
                    ReturnValue[i].CreationDate.Key = lstMxObject[i].CreationDate.Key;
                    ReturnValue[i].CreationDate.OptionListDefined = lstMxObject[i].CreationDate.OptionListDefined;
                    ReturnValue[i].CreationDate.OptionListExclusive = lstMxObject[i].CreationDate.OptionListExclusive;
                    ReturnValue[i].CreationDate.Mandatory = lstMxObject[i].CreationDate.Mandatory;
                    ReturnValue[i].CreationDate.OptionListId = lstMxObject[i].CreationDate.OptionListId;
                    ReturnValue[i].CreationDate.ResourceId = lstMxObject[i].CreationDate.ResourceId;
                    // Modifiable is copied for CreationDate like any other field. This method sets
                    // Value regardless of it.
                    ReturnValue[i].CreationDate.Modifiable = lstMxObject[i].CreationDate.Modifiable;
                    ReturnValue[i].CreationDate.FieldLabel = lstMxObject[i].CreationDate.FieldLabel;
                    ReturnValue[i].CreationDate.FieldName = lstMxObject[i].CreationDate.FieldName;
                    ReturnValue[i].CreationDate.Tag = lstMxObject[i].CreationDate.Tag;
                    // LastModifyDate and LastUpdateDate are two separate date fields, each copied
                    // in full. Neither is derived from the other, nor from CreationDate, in this
                    // method.
                    ReturnValue[i].LastModifyDate.NullPossible = lstMxObject[i].LastModifyDate.NullPossible;
                    ReturnValue[i].LastModifyDate.TimeValue = lstMxObject[i].LastModifyDate.TimeValue;
                    ReturnValue[i].LastModifyDate.DateValue = lstMxObject[i].LastModifyDate.DateValue;
                    // LastModifyDate.Value is not refreshed here. Building the reply does not
                    // count as a change, so the caller gets the source's timestamp.
                    ReturnValue[i].LastModifyDate.Value = lstMxObject[i].LastModifyDate.Value;
                    // Patterns again come from the statics, so LastModifyDate formats the same way
                    // as the other five date fields.
                    ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ReturnValue[i].LastModifyDate.Key = lstMxObject[i].LastModifyDate.Key;
                    ReturnValue[i].LastModifyDate.OptionListDefined = lstMxObject[i].LastModifyDate.OptionListDefined;
                    ReturnValue[i].LastModifyDate.OptionListExclusive = lstMxObject[i].LastModifyDate.OptionListExclusive;
                    // Mandatory for LastModifyDate passes through as read, like every other
                    // per-field flag.
                    ReturnValue[i].LastModifyDate.Mandatory = lstMxObject[i].LastModifyDate.Mandatory;
                    ReturnValue[i].LastModifyDate.OptionListId = lstMxObject[i].LastModifyDate.OptionListId;
                    ReturnValue[i].LastModifyDate.ResourceId = lstMxObject[i].LastModifyDate.ResourceId;
                    ReturnValue[i].LastModifyDate.Modifiable = lstMxObject[i].LastModifyDate.Modifiable;
                    ReturnValue[i].LastModifyDate.FieldLabel = lstMxObject[i].LastModifyDate.FieldLabel;
                    ReturnValue[i].LastModifyDate.FieldName = lstMxObject[i].LastModifyDate.FieldName;
                    ReturnValue[i].LastModifyDate.Tag = lstMxObject[i].LastModifyDate.Tag;
                    // Creator is a text-style field with the 15-member pattern. Its MustBe flags
                    // are copied as read, and its Value is not looked up or resolved to anything
                    // else by this method.
                    ReturnValue[i].Creator.MustBeUserOrGroupKey = lstMxObject[i].Creator.MustBeUserOrGroupKey;
                    ReturnValue[i].Creator.MustBeUserKey = lstMxObject[i].Creator.MustBeUserKey;
                    ReturnValue[i].Creator.MaximumCharacters = lstMxObject[i].Creator.MaximumCharacters;
                    ReturnValue[i].Creator.MinimumCharacters = lstMxObject[i].Creator.MinimumCharacters;
                    // Creator.Value is passed through as the source holds it. No check here ties
                    // it to the flags just copied.
                    ReturnValue[i].Creator.Value = lstMxObject[i].Creator.Value;
                    // Creator's field Key is copied separately from its Value. A caller comparing
                    // creators should use the members the source filled, since this method adds
                    // nothing.
                    ReturnValue[i].Creator.Key = lstMxObject[i].Creator.Key;
                    ReturnValue[i].Creator.OptionListDefined = lstMxObject[i].Creator.OptionListDefined;
                    ReturnValue[i].Creator.OptionListExclusive = lstMxObject[i].Creator.OptionListExclusive;
                    // Creator's Mandatory flag arrives as read, and an empty Creator value is not
                    // rejected here.
                    ReturnValue[i].Creator.Mandatory = lstMxObject[i].Creator.Mandatory;
                    ReturnValue[i].Creator.OptionListId = lstMxObject[i].Creator.OptionListId;
                    ReturnValue[i].Creator.ResourceId = lstMxObject[i].Creator.ResourceId;
                    ReturnValue[i].Creator.Modifiable = lstMxObject[i].Creator.Modifiable;
                    ReturnValue[i].Creator.FieldLabel = lstMxObject[i].Creator.FieldLabel;
                    ReturnValue[i].Creator.FieldName = lstMxObject[i].Creator.FieldName;
                    ReturnValue[i].Creator.Tag = lstMxObject[i].Creator.Tag;
                    // Owner is a text-style field object, distinct from OwnerAddressBook, which is
                    // assigned whole at the end of this branch. The two are copied independently,
                    // and nothing here checks that they agree.
                    ReturnValue[i].Owner.MustBeUserOrGroupKey = lstMxObject[i].Owner.MustBeUserOrGroupKey;
                    ReturnValue[i].Owner.MustBeUserKey = lstMxObject[i].Owner.MustBeUserKey;
                    ReturnValue[i].Owner.MaximumCharacters = lstMxObject[i].Owner.MaximumCharacters;
                    ReturnValue[i].Owner.MinimumCharacters = lstMxObject[i].Owner.MinimumCharacters;
                    // Owner.Value is copied without resolving it against the MustBe flags. A value
                    // that breaks those flags is still returned.
                    ReturnValue[i].Owner.Value = lstMxObject[i].Owner.Value;
                    ReturnValue[i].Owner.Key = lstMxObject[i].Owner.Key;
                    ReturnValue[i].Owner.OptionListDefined = lstMxObject[i].Owner.OptionListDefined;
                    ReturnValue[i].Owner.OptionListExclusive = lstMxObject[i].Owner.OptionListExclusive;
                    // Owner's Mandatory flag is copied per field, so it can differ from Creator's
                    // even on the same record.
                    ReturnValue[i].Owner.Mandatory = lstMxObject[i].Owner.Mandatory;
                    ReturnValue[i].Owner.OptionListId = lstMxObject[i].Owner.OptionListId;
                    ReturnValue[i].Owner.ResourceId = lstMxObject[i].Owner.ResourceId;
                    // Owner.Modifiable arrives as read. This method does not derive it from the
                    // login used to open the access object.
                    ReturnValue[i].Owner.Modifiable = lstMxObject[i].Owner.Modifiable;
                    ReturnValue[i].Owner.FieldLabel = lstMxObject[i].Owner.FieldLabel;
                    ReturnValue[i].Owner.FieldName = lstMxObject[i].Owner.FieldName;
                    ReturnValue[i].Owner.Tag = lstMxObject[i].Owner.Tag;
                    // Budget is the first of five decimal fields: Budget, ForecastRevenue,
                    // ActualRevenue, CalculatedWonRevenue and CalculatedInProgressRevenue. Each is
                    // copied with 14 members: DecimalPlaces, MaximumValue, MinimumValue, Value,
                    // then the ten shared members.
                    ReturnValue[i].Budget.DecimalPlaces = lstMxObject[i].Budget.DecimalPlaces;
                    // MaximumValue and MinimumValue are written before Value, as in every bounded
                    // field of both branches.
                    ReturnValue[i].Budget.MaximumValue = lstMxObject[i].Budget.MaximumValue;
                    // MinimumValue is copied without being compared with MaximumValue, so an
                    // inverted range reaches the caller as read.
                    ReturnValue[i].Budget.MinimumValue = lstMxObject[i].Budget.MinimumValue;
                    // Value is copied without rounding to DecimalPlaces and without clamping to
                    // the limits in this method. Example: a source Value of 1234.567 with
                    // DecimalPlaces 2 is passed on as the getter returns it, not as 1234.57,
                    // unless a setter rounds it.
                    ReturnValue[i].Budget.Value = lstMxObject[i].Budget.Value;
                    // Budget's field Key starts the ten shared members, in the same order used for
                    // text and date fields.
                    ReturnValue[i].Budget.Key = lstMxObject[i].Budget.Key;
                    ReturnValue[i].Budget.OptionListDefined = lstMxObject[i].Budget.OptionListDefined;
                    ReturnValue[i].Budget.OptionListExclusive = lstMxObject[i].Budget.OptionListExclusive;
                    // Mandatory on Budget is copied as read. A zero or empty budget on a mandatory
                    // field is not flagged here.
                    ReturnValue[i].Budget.Mandatory = lstMxObject[i].Budget.Mandatory;
                    ReturnValue[i].Budget.OptionListId = lstMxObject[i].Budget.OptionListId;
                    ReturnValue[i].Budget.ResourceId = lstMxObject[i].Budget.ResourceId;
                    ReturnValue[i].Budget.Modifiable = lstMxObject[i].Budget.Modifiable;
                    ReturnValue[i].Budget.FieldLabel = lstMxObject[i].Budget.FieldLabel;
                    ReturnValue[i].Budget.FieldName = lstMxObject[i].Budget.FieldName;
                    ReturnValue[i].Budget.Tag = lstMxObject[i].Budget.Tag;
                    // ForecastRevenue repeats Budget's 14-member decimal pattern. It is copied
                    // independently of ActualRevenue and the calculated revenues, and no total or
                    // difference is computed here.
                    ReturnValue[i].ForecastRevenue.DecimalPlaces = lstMxObject[i].ForecastRevenue.DecimalPlaces;
                    ReturnValue[i].ForecastRevenue.MaximumValue = lstMxObject[i].ForecastRevenue.MaximumValue;
                    ReturnValue[i].ForecastRevenue.MinimumValue = lstMxObject[i].ForecastRevenue.MinimumValue;
                    // ForecastRevenue.Value is taken from the source getter as is. Its
                    // DecimalPlaces is carried alongside so a caller can format it, but no
                    // formatting happens here.
                    ReturnValue[i].ForecastRevenue.Value = lstMxObject[i].ForecastRevenue.Value;
                    ReturnValue[i].ForecastRevenue.Key = lstMxObject[i].ForecastRevenue.Key;
                    ReturnValue[i].ForecastRevenue.OptionListDefined = lstMxObject[i].ForecastRevenue.OptionListDefined;
                    ReturnValue[i].ForecastRevenue.OptionListExclusive = lstMxObject[i].ForecastRevenue.OptionListExclusive;
                    // Mandatory is copied for ForecastRevenue on its own, independent of Budget's
                    // flag.
                    ReturnValue[i].ForecastRevenue.Mandatory = lstMxObject[i].ForecastRevenue.Mandatory;
                    ReturnValue[i].ForecastRevenue.OptionListId = lstMxObject[i].ForecastRevenue.OptionListId;
                    ReturnValue[i].ForecastRevenue.ResourceId = lstMxObject[i].ForecastRevenue.ResourceId;
                    ReturnValue[i].ForecastRevenue.Modifiable = lstMxObject[i].ForecastRevenue.Modifiable;
                    ReturnValue[i].ForecastRevenue.FieldLabel = lstMxObject[i].ForecastRevenue.FieldLabel;
                    ReturnValue[i].ForecastRevenue.FieldName = lstMxObject[i].ForecastRevenue.FieldName;
                    ReturnValue[i].ForecastRevenue.Tag = lstMxObject[i].ForecastRevenue.Tag;
                    // TemplateDuration is copied with the text-style members, including the
                    // character limits. Its Value travels as whatever that field type holds, and
                    // this method does no parsing of a duration.
                    ReturnValue[i].TemplateDuration.MustBeUserOrGroupKey = lstMxObject[i].TemplateDuration.MustBeUserOrGroupKey;
                    ReturnValue[i].TemplateDuration.MustBeUserKey = lstMxObject[i].TemplateDuration.MustBeUserKey;
                    ReturnValue[i].TemplateDuration.MaximumCharacters = lstMxObject[i].TemplateDuration.MaximumCharacters;
                    ReturnValue[i].TemplateDuration.MinimumCharacters = lstMxObject[i].TemplateDuration.MinimumCharacters;
                    // TemplateDuration.Value is not converted to a number or time span here. A
                    // caller receives the same representation the source field exposes.
                    ReturnValue[i].TemplateDuration.Value = lstMxObject[i].TemplateDuration.Value;
                    ReturnValue[i].TemplateDuration.Key = lstMxObject[i].TemplateDuration.Key;
                    ReturnValue[i].TemplateDuration.OptionListDefined = lstMxObject[i].TemplateDuration.OptionListDefined;
                    ReturnValue[i].TemplateDuration.OptionListExclusive = lstMxObject[i].TemplateDuration.OptionListExclusive;
                    // TemplateDuration's Mandatory flag is copied as read, separately from
                    // Template's and TemplateName's.
                    ReturnValue[i].TemplateDuration.Mandatory = lstMxObject[i].TemplateDuration.Mandatory;
                    ReturnValue[i].TemplateDuration.OptionListId = lstMxObject[i].TemplateDuration.OptionListId;
                    ReturnValue[i].TemplateDuration.ResourceId = lstMxObject[i].TemplateDuration.ResourceId;
                    ReturnValue[i].TemplateDuration.Modifiable = lstMxObject[i].TemplateDuration.Modifiable;
                    ReturnValue[i].TemplateDuration.FieldLabel = lstMxObject[i].TemplateDuration.FieldLabel;
                    ReturnValue[i].TemplateDuration.FieldName = lstMxObject[i].TemplateDuration.FieldName;
                    ReturnValue[i].TemplateDuration.Tag = lstMxObject[i].TemplateDuration.Tag;
                    // TemplateName is a text-style field copied independently of Template and
                    // TemplateDuration. Nothing here checks that the name matches the template
                    // value.
                    ReturnValue[i].TemplateName.MustBeUserOrGroupKey = lstMxObject[i].TemplateName.MustBeUserOrGroupKey;
                    ReturnValue[i].TemplateName.MustBeUserKey = lstMxObject[i].TemplateName.MustBeUserKey;
                    ReturnValue[i].TemplateName.MaximumCharacters = lstMxObject[i].TemplateName.MaximumCharacters;
                    ReturnValue[i].TemplateName.MinimumCharacters = lstMxObject[i].TemplateName.MinimumCharacters;
                    // TemplateName.Value passes straight through, with no lookup by Template.
                    ReturnValue[i].TemplateName.Value = lstMxObject[i].TemplateName.Value;
                    ReturnValue[i].TemplateName.Key = lstMxObject[i].TemplateName.Key;
                    ReturnValue[i].TemplateName.OptionListDefined = lstMxObject[i].TemplateName.OptionListDefined;
                    ReturnValue[i].TemplateName.OptionListExclusive = lstMxObject[i].TemplateName.OptionListExclusive;
                    ReturnValue[i].TemplateName.Mandatory = lstMxObject[i].TemplateName.Mandatory;
                    ReturnValue[i].TemplateName.OptionListId = lstMxObject[i].TemplateName.OptionListId;
                    ReturnValue[i].TemplateName.ResourceId = lstMxObject[i].TemplateName.ResourceId;
                    ReturnValue[i].TemplateName.Modifiable = lstMxObject[i].TemplateName.Modifiable;
                    ReturnValue[i].TemplateName.FieldLabel = lstMxObject[i].TemplateName.FieldLabel;
                    ReturnValue[i].TemplateName.FieldName = lstMxObject[i].TemplateName.FieldName;
                    ReturnValue[i].TemplateName.Tag = lstMxObject[i].TemplateName.Tag;
                    // Reason is a text-style field copied with the usual 15 members. Its Value is
                    // not checked against Status or StatusName.
                    ReturnValue[i].Reason.MustBeUserOrGroupKey = lstMxObject[i].Reason.MustBeUserOrGroupKey;
                    ReturnValue[i].Reason.MustBeUserKey = lstMxObject[i].Reason.MustBeUserKey;
                    ReturnValue[i].Reason.MaximumCharacters = lstMxObject[i].Reason.MaximumCharacters;
                    ReturnValue[i].Reason.MinimumCharacters = lstMxObject[i].Reason.MinimumCharacters;
                    // Reason.Value is copied whole, even when its length exceeds
                    // Reason.MaximumCharacters, since no limit is applied in this method.
                    ReturnValue[i].Reason.Value = lstMxObject[i].Reason.Value;
                    ReturnValue[i].Reason.Key = lstMxObject[i].Reason.Key;
                    ReturnValue[i].Reason.OptionListDefined = lstMxObject[i].Reason.OptionListDefined;
                    ReturnValue[i].Reason.OptionListExclusive = lstMxObject[i].Reason.OptionListExclusive;
                    ReturnValue[i].Reason.Mandatory = lstMxObject[i].Reason.Mandatory;
                    // Reason's OptionListId is copied as read. The list it refers to is not
                    // fetched or expanded here.
                    ReturnValue[i].Reason.OptionListId = lstMxObject[i].Reason.OptionListId;
                    ReturnValue[i].Reason.ResourceId = lstMxObject[i].Reason.ResourceId;
                    ReturnValue[i].Reason.Modifiable = lstMxObject[i].Reason.Modifiable;
                    ReturnValue[i].Reason.FieldLabel = lstMxObject[i].Reason.FieldLabel;
                    ReturnValue[i].Reason.FieldName = lstMxObject[i].Reason.FieldName;
                    ReturnValue[i].Reason.Tag = lstMxObject[i].Reason.Tag;
                    // CompletionComment is a text-style field copied on its own. Nothing links it
                    // to CompletionDate in this method, so a comment without a date, or a date
                    // without one, is returned as read.
                    ReturnValue[i].CompletionComment.MustBeUserOrGroupKey = lstMxObject[i].CompletionComment.MustBeUserOrGroupKey;
                    ReturnValue[i].CompletionComment.MustBeUserKey = lstMxObject[i].CompletionComment.MustBeUserKey;
                    ReturnValue[i].CompletionComment.MaximumCharacters = lstMxObject[i].CompletionComment.MaximumCharacters;
                    ReturnValue[i].CompletionComment.MinimumCharacters = lstMxObject[i].CompletionComment.MinimumCharacters;
                    // CompletionComment.Value is copied without trimming, so surrounding
                    // whitespace in the source comment reaches the caller.
                    ReturnValue[i].CompletionComment.Value = lstMxObject[i].CompletionComment.Value;
                    ReturnValue[i].CompletionComment.Key = lstMxObject[i].CompletionComment.Key;
                    ReturnValue[i].CompletionComment.OptionListDefined = lstMxObject[i].CompletionComment.OptionListDefined;
                    ReturnValue[i].CompletionComment.OptionListExclusive = lstMxObject[i].CompletionComment.OptionListExclusive;
                    ReturnValue[i].CompletionComment.Mandatory = lstMxObject[i].CompletionComment.Mandatory;
                    // OptionListId for CompletionComment is passed through exactly like every
                    // other field's id.
                    ReturnValue[i].CompletionComment.OptionListId = lstMxObject[i].CompletionComment.OptionListId;
                    ReturnValue[i].CompletionComment.ResourceId = lstMxObject[i].CompletionComment.ResourceId;
                    ReturnValue[i].CompletionComment.Modifiable = lstMxObject[i].CompletionComment.Modifiable;
                    ReturnValue[i].CompletionComment.FieldLabel = lstMxObject[i].CompletionComment.FieldLabel;
                    ReturnValue[i].CompletionComment.FieldName = lstMxObject[i].CompletionComment.FieldName;
                    ReturnValue[i].CompletionComment.Tag = lstMxObject[i].CompletionComment.Tag;
                    // ActualRevenue is the third decimal field, with the same 14 members as
                    // Budget. It is not compared with ForecastRevenue or Budget here.
                    ReturnValue[i].ActualRevenue.DecimalPlaces = lstMxObject[i].ActualRevenue.DecimalPlaces;
                    ReturnValue[i].ActualRevenue.MaximumValue = lstMxObject[i].ActualRevenue.MaximumValue;
                    ReturnValue[i].ActualRevenue.MinimumValue = lstMxObject[i].ActualRevenue.MinimumValue;
                    // ActualRevenue.Value is copied from the source getter, with no rounding to
                    // its DecimalPlaces in this method.
                    ReturnValue[i].ActualRevenue.Value = lstMxObject[i].ActualRevenue.Value;
                    ReturnValue[i].ActualRevenue.Key = lstMxObject[i].ActualRevenue.Key;
                    ReturnValue[i].ActualRevenue.OptionListDefined = lstMxObject[i].ActualRevenue.OptionListDefined;
                    ReturnValue[i].ActualRevenue.OptionListExclusive = lstMxObject[i].ActualRevenue.OptionListExclusive;
                    // ActualRevenue's Mandatory flag is copied independently of the other revenue
                    // fields.
                    ReturnValue[i].ActualRevenue.Mandatory = lstMxObject[i].ActualRevenue.Mandatory;
                    ReturnValue[i].ActualRevenue.OptionListId = lstMxObject[i].ActualRevenue.OptionListId;
                    ReturnValue[i].ActualRevenue.ResourceId = lstMxObject[i].ActualRevenue.ResourceId;
                    ReturnValue[i].ActualRevenue.Modifiable = lstMxObject[i].ActualRevenue.Modifiable;
                    ReturnValue[i].ActualRevenue.FieldLabel = lstMxObject[i].ActualRevenue.FieldLabel;
                    ReturnValue[i].ActualRevenue.FieldName = lstMxObject[i].ActualRevenue.FieldName;
                    ReturnValue[i].ActualRevenue.Tag = lstMxObject[i].ActualRevenue.Tag;
                    // CalculatedRevenueDate is the fifth date field, copied with the same 17
                    // members as StartDate. Its value is read from the source, not worked out
                    // here.
                    ReturnValue[i].CalculatedRevenueDate.NullPossible = lstMxObject[i].CalculatedRevenueDate.NullPossible;
                    ReturnValue[i].CalculatedRevenueDate.TimeValue = lstMxObject[i].CalculatedRevenueDate.TimeValue;
                    ReturnValue[i].CalculatedRevenueDate.DateValue = lstMxObject[i].CalculatedRevenueDate.DateValue;
                    // CalculatedRevenueDate.Value comes after its parts, as in the other date
                    // groups, and is not recalculated from any revenue field.
                    ReturnValue[i].CalculatedRevenueDate.Value = lstMxObject[i].CalculatedRevenueDate.Value;
                    // The time pattern is taken from the static again, so this date formats like
                    // the other date fields.
                    ReturnValue[i].CalculatedRevenueDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ReturnValue[i].CalculatedRevenueDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ReturnValue[i].CalculatedRevenueDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ReturnValue[i].CalculatedRevenueDate.Key = lstMxObject[i].CalculatedRevenueDate.Key;
                    ReturnValue[i].CalculatedRevenueDate.OptionListDefined = lstMxObject[i].CalculatedRevenueDate.OptionListDefined;
                    ReturnValue[i].CalculatedRevenueDate.OptionListExclusive = lstMxObject[i].CalculatedRevenueDate.OptionListExclusive;
                    // Mandatory for CalculatedRevenueDate is copied as read.
                    ReturnValue[i].CalculatedRevenueDate.Mandatory = lstMxObject[i].CalculatedRevenueDate.Mandatory;
                    ReturnValue[i].CalculatedRevenueDate.OptionListId = lstMxObject[i].CalculatedRevenueDate.OptionListId;
                    ReturnValue[i].CalculatedRevenueDate.ResourceId = lstMxObject[i].CalculatedRevenueDate.ResourceId;
                    ReturnValue[i].CalculatedRevenueDate.Modifiable = lstMxObject[i].CalculatedRevenueDate.Modifiable;
                    ReturnValue[i].CalculatedRevenueDate.FieldLabel = lstMxObject[i].CalculatedRevenueDate.FieldLabel;
                    ReturnValue[i].CalculatedRevenueDate.FieldName = lstMxObject[i].CalculatedRevenueDate.FieldName;
                    ReturnValue[i].CalculatedRevenueDate.Tag = lstMxObject[i].CalculatedRevenueDate.Tag;
                    // CalculatedWonRevenue is the fourth decimal field. Despite its name, this
                    // method copies its Value and limits from the source and performs no
                    // calculation.
                    ReturnValue[i].CalculatedWonRevenue.DecimalPlaces = lstMxObject[i].CalculatedWonRevenue.DecimalPlaces;
                    ReturnValue[i].CalculatedWonRevenue.MaximumValue = lstMxObject[i].CalculatedWonRevenue.MaximumValue;
                    ReturnValue[i].CalculatedWonRevenue.MinimumValue = lstMxObject[i].CalculatedWonRevenue.MinimumValue;
                    // CalculatedWonRevenue.Value is copied as the getter returns it, so no sum
                    // over other records or fields is made here.
                    ReturnValue[i].CalculatedWonRevenue.Value = lstMxObject[i].CalculatedWonRevenue.Value;
                    ReturnValue[i].CalculatedWonRevenue.Key = lstMxObject[i].CalculatedWonRevenue.Key;
                    ReturnValue[i].CalculatedWonRevenue.OptionListDefined = lstMxObject[i].CalculatedWonRevenue.OptionListDefined;
                    ReturnValue[i].CalculatedWonRevenue.OptionListExclusive = lstMxObject[i].CalculatedWonRevenue.OptionListExclusive;
                    // Mandatory on CalculatedWonRevenue is copied like any other flag.
                    ReturnValue[i].CalculatedWonRevenue.Mandatory = lstMxObject[i].CalculatedWonRevenue.Mandatory;
                    ReturnValue[i].CalculatedWonRevenue.OptionListId = lstMxObject[i].CalculatedWonRevenue.OptionListId;
                    ReturnValue[i].CalculatedWonRevenue.ResourceId = lstMxObject[i].CalculatedWonRevenue.ResourceId;
                    ReturnValue[i].CalculatedWonRevenue.Modifiable = lstMxObject[i].CalculatedWonRevenue.Modifiable;
                    ReturnValue[i].CalculatedWonRevenue.FieldLabel = lstMxObject[i].CalculatedWonRevenue.FieldLabel;
                    ReturnValue[i].CalculatedWonRevenue.FieldName = lstMxObject[i].CalculatedWonRevenue.FieldName;
                    ReturnValue[i].CalculatedWonRevenue.Tag = lstMxObject[i].CalculatedWonRevenue.Tag;
                    // CalculatedInProgressRevenue is the last of the five decimal fields, copied
                    // with the same 14 members. It is read from the source, with no figure derived
                    // in this method.
                    ReturnValue[i].CalculatedInProgressRevenue.DecimalPlaces = lstMxObject[i].CalculatedInProgressRevenue.DecimalPlaces;
                    ReturnValue[i].CalculatedInProgressRevenue.MaximumValue = lstMxObject[i].CalculatedInProgressRevenue.MaximumValue;
                    ReturnValue[i].CalculatedInProgressRevenue.MinimumValue = lstMxObject[i].CalculatedInProgressRevenue.MinimumValue;
                    // CalculatedInProgressRevenue.Value passes through unchanged. Nothing here
                    // relates it to CalculatedWonRevenue or ActualRevenue.
                    ReturnValue[i].CalculatedInProgressRevenue.Value = lstMxObject[i].CalculatedInProgressRevenue.Value;
                    ReturnValue[i].CalculatedInProgressRevenue.Key = lstMxObject[i].CalculatedInProgressRevenue.Key;
                    ReturnValue[i].CalculatedInProgressRevenue.OptionListDefined = lstMxObject[i].CalculatedInProgressRevenue.OptionListDefined;
                    ReturnValue[i].CalculatedInProgressRevenue.OptionListExclusive = lstMxObject[i].CalculatedInProgressRevenue.OptionListExclusive;
                    // Its Mandatory flag is copied as read, ending the decimal-field flags for
                    // this record.
                    ReturnValue[i].CalculatedInProgressRevenue.Mandatory = lstMxObject[i].CalculatedInProgressRevenue.Mandatory;
                    ReturnValue[i].CalculatedInProgressRevenue.OptionListId = lstMxObject[i].CalculatedInProgressRevenue.OptionListId;
                    ReturnValue[i].CalculatedInProgressRevenue.ResourceId = lstMxObject[i].CalculatedInProgressRevenue.ResourceId;
                    ReturnValue[i].CalculatedInProgressRevenue.Modifiable = lstMxObject[i].CalculatedInProgressRevenue.Modifiable;
                    ReturnValue[i].CalculatedInProgressRevenue.FieldLabel = lstMxObject[i].CalculatedInProgressRevenue.FieldLabel;
                    ReturnValue[i].CalculatedInProgressRevenue.FieldName = lstMxObject[i].CalculatedInProgressRevenue.FieldName;
                    ReturnValue[i].CalculatedInProgressRevenue.Tag = lstMxObject[i].CalculatedInProgressRevenue.Tag;
                    // ModifiedBy is a text-style field copied with the usual 15 members. It is not
                    // filled with the login that made this request.
                    ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = lstMxObject[i].ModifiedBy.MustBeUserOrGroupKey;
                    ReturnValue[i].ModifiedBy.MustBeUserKey = lstMxObject[i].ModifiedBy.MustBeUserKey;
                    ReturnValue[i].ModifiedBy.MaximumCharacters = lstMxObject[i].ModifiedBy.MaximumCharacters;
                    ReturnValue[i].ModifiedBy.MinimumCharacters = lstMxObject[i].ModifiedBy.MinimumCharacters;
                    // ModifiedBy.Value is the source's value, so reading campaigns through this
                    // method does not alter who appears as the modifier.
                    ReturnValue[i].ModifiedBy.Value = lstMxObject[i].ModifiedBy.Value;
                    ReturnValue[i].ModifiedBy.Key = lstMxObject[i].ModifiedBy.Key;
                    ReturnValue[i].ModifiedBy.OptionListDefined = lstMxObject[i].ModifiedBy.OptionListDefined;
                    ReturnValue[i].ModifiedBy.OptionListExclusive = lstMxObject[i].ModifiedBy.OptionListExclusive;
                    // ModifiedBy's Mandatory flag passes through as read.
                    ReturnValue[i].ModifiedBy.Mandatory = lstMxObject[i].ModifiedBy.Mandatory;
                    ReturnValue[i].ModifiedBy.OptionListId = lstMxObject[i].ModifiedBy.OptionListId;
                    ReturnValue[i].ModifiedBy.ResourceId = lstMxObject[i].ModifiedBy.ResourceId;
                    ReturnValue[i].ModifiedBy.Modifiable = lstMxObject[i].ModifiedBy.Modifiable;
                    ReturnValue[i].ModifiedBy.FieldLabel = lstMxObject[i].ModifiedBy.FieldLabel;
                    ReturnValue[i].ModifiedBy.FieldName = lstMxObject[i].ModifiedBy.FieldName;
                    ReturnValue[i].ModifiedBy.Tag = lstMxObject[i].ModifiedBy.Tag;
                    // LastUpdateDate is the sixth and last date field. Like LastModifyDate, it is
                    // copied from the source and not stamped with the current time.
                    ReturnValue[i].LastUpdateDate.NullPossible = lstMxObject[i].LastUpdateDate.NullPossible;
                    ReturnValue[i].LastUpdateDate.TimeValue = lstMxObject[i].LastUpdateDate.TimeValue;
                    ReturnValue[i].LastUpdateDate.DateValue = lstMxObject[i].LastUpdateDate.DateValue;
                    // LastUpdateDate.Value is written after its date and time parts, keeping the
                    // order used in all six date groups.
                    ReturnValue[i].LastUpdateDate.Value = lstMxObject[i].LastUpdateDate.Value;
                    // Same static pattern source as the other date fields, so all six share one
                    // format per response.
                    ReturnValue[i].LastUpdateDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    ReturnValue[i].LastUpdateDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    ReturnValue[i].LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ReturnValue[i].LastUpdateDate.Key = lstMxObject[i].LastUpdateDate.Key;
                    ReturnValue[i].LastUpdateDate.OptionListDefined = lstMxObject[i].LastUpdateDate.OptionListDefined;
                    ReturnValue[i].LastUpdateDate.OptionListExclusive = lstMxObject[i].LastUpdateDate.OptionListExclusive;
                    // Mandatory for LastUpdateDate is copied as read.
                    ReturnValue[i].LastUpdateDate.Mandatory = lstMxObject[i].LastUpdateDate.Mandatory;
                    ReturnValue[i].LastUpdateDate.OptionListId = lstMxObject[i].LastUpdateDate.OptionListId;
                    ReturnValue[i].LastUpdateDate.ResourceId = lstMxObject[i].LastUpdateDate.ResourceId;
                    ReturnValue[i].LastUpdateDate.Modifiable = lstMxObject[i].LastUpdateDate.Modifiable;
                    ReturnValue[i].LastUpdateDate.FieldLabel = lstMxObject[i].LastUpdateDate.FieldLabel;
                    ReturnValue[i].LastUpdateDate.FieldName = lstMxObject[i].LastUpdateDate.FieldName;
                    ReturnValue[i].LastUpdateDate.Tag = lstMxObject[i].LastUpdateDate.Tag;
                    // StatusName is a text-style field object, separate from the record-level
                    // Status assigned later. The two are taken independently from the source, so
                    // this method does not keep them in step.
                    ReturnValue[i].StatusName.MustBeUserOrGroupKey = lstMxObject[i].StatusName.MustBeUserOrGroupKey;
                    ReturnValue[i].StatusName.MustBeUserKey = lstMxObject[i].StatusName.MustBeUserKey;
                    ReturnValue[i].StatusName.MaximumCharacters = lstMxObject[i].StatusName.MaximumCharacters;
                    ReturnValue[i].StatusName.MinimumCharacters = lstMxObject[i].StatusName.MinimumCharacters;
                    // StatusName.Value is copied as text. It is not derived from Status here.
                    ReturnValue[i].StatusName.Value = lstMxObject[i].StatusName.Value;
                    ReturnValue[i].StatusName.Key = lstMxObject[i].StatusName.Key;
                    ReturnValue[i].StatusName.OptionListDefined = lstMxObject[i].StatusName.OptionListDefined;
                    ReturnValue[i].StatusName.OptionListExclusive = lstMxObject[i].StatusName.OptionListExclusive;
                    // StatusName's Mandatory flag is copied per field, like all others.
                    ReturnValue[i].StatusName.Mandatory = lstMxObject[i].StatusName.Mandatory;
                    ReturnValue[i].StatusName.OptionListId = lstMxObject[i].StatusName.OptionListId;
                    ReturnValue[i].StatusName.ResourceId = lstMxObject[i].StatusName.ResourceId;
                    ReturnValue[i].StatusName.Modifiable = lstMxObject[i].StatusName.Modifiable;
                    ReturnValue[i].StatusName.FieldLabel = lstMxObject[i].StatusName.FieldLabel;
                    ReturnValue[i].StatusName.FieldName = lstMxObject[i].StatusName.FieldName;
                    ReturnValue[i].StatusName.Tag = lstMxObject[i].StatusName.Tag;
                    // CampaignId is a text-style field object holding the campaign identifier as a
                    // field value. It is copied member by member and differs from the record Key
                    // at the end of the branch.
                    ReturnValue[i].CampaignId.MustBeUserOrGroupKey = lstMxObject[i].CampaignId.MustBeUserOrGroupKey;
                    ReturnValue[i].CampaignId.MustBeUserKey = lstMxObject[i].CampaignId.MustBeUserKey;
                    ReturnValue[i].CampaignId.MaximumCharacters = lstMxObject[i].CampaignId.MaximumCharacters;
                    ReturnValue[i].CampaignId.MinimumCharacters = lstMxObject[i].CampaignId.MinimumCharacters;
                    // CampaignId.Value is passed through without any format check or uniqueness
                    // test across the list. Two records with the same value are both returned.
                    ReturnValue[i].CampaignId.Value = lstMxObject[i].CampaignId.Value;
                    // The CampaignId field's own Key is copied here. Neither this Key nor
                    // CampaignId.Value replaces the record-level Key.
                    ReturnValue[i].CampaignId.Key = lstMxObject[i].CampaignId.Key;
                    ReturnValue[i].CampaignId.OptionListDefined = lstMxObject[i].CampaignId.OptionListDefined;
                    ReturnValue[i].CampaignId.OptionListExclusive = lstMxObject[i].CampaignId.OptionListExclusive;
                    ReturnValue[i].CampaignId.Mandatory = lstMxObject[i].CampaignId.Mandatory;
                    ReturnValue[i].CampaignId.OptionListId = lstMxObject[i].CampaignId.OptionListId;
                    ReturnValue[i].CampaignId.ResourceId = lstMxObject[i].CampaignId.ResourceId;
                    ReturnValue[i].CampaignId.Modifiable = lstMxObject[i].CampaignId.Modifiable;
                    ReturnValue[i].CampaignId.FieldLabel = lstMxObject[i].CampaignId.FieldLabel;
                    ReturnValue[i].CampaignId.FieldName = lstMxObject[i].CampaignId.FieldName;
                    ReturnValue[i].CampaignId.Tag = lstMxObject[i].CampaignId.Tag;
                    // Team is a text-style field copied independently of TeamLeader. Nothing here
                    // checks that the leader belongs to the team.
                    ReturnValue[i].Team.MustBeUserOrGroupKey = lstMxObject[i].Team.MustBeUserOrGroupKey;
                    ReturnValue[i].Team.MustBeUserKey = lstMxObject[i].Team.MustBeUserKey;
                    ReturnValue[i].Team.MaximumCharacters = lstMxObject[i].Team.MaximumCharacters;
                    ReturnValue[i].Team.MinimumCharacters = lstMxObject[i].Team.MinimumCharacters;
                    // Team.Value is copied as read, with no expansion into members.
                    ReturnValue[i].Team.Value = lstMxObject[i].Team.Value;
                    ReturnValue[i].Team.Key = lstMxObject[i].Team.Key;
                    ReturnValue[i].Team.OptionListDefined = lstMxObject[i].Team.OptionListDefined;
                    ReturnValue[i].Team.OptionListExclusive = lstMxObject[i].Team.OptionListExclusive;
                    // Team's Mandatory flag is copied separately from TeamLeader's.
                    ReturnValue[i].Team.Mandatory = lstMxObject[i].Team.Mandatory;
                    ReturnValue[i].Team.OptionListId = lstMxObject[i].Team.OptionListId;
                    ReturnValue[i].Team.ResourceId = lstMxObject[i].Team.ResourceId;
                    ReturnValue[i].Team.Modifiable = lstMxObject[i].Team.Modifiable;
                    ReturnValue[i].Team.FieldLabel = lstMxObject[i].Team.FieldLabel;
                    ReturnValue[i].Team.FieldName = lstMxObject[i].Team.FieldName;
                    ReturnValue[i].Team.Tag = lstMxObject[i].Team.Tag;
                    // Template is a text-style field copied on its own. Its Value is not used to
                    // fill TemplateName or TemplateDuration, which were copied earlier from their
                    // own source fields.
                    ReturnValue[i].Template.MustBeUserOrGroupKey = lstMxObject[i].Template.MustBeUserOrGroupKey;
                    ReturnValue[i].Template.MustBeUserKey = lstMxObject[i].Template.MustBeUserKey;
                    ReturnValue[i].Template.MaximumCharacters = lstMxObject[i].Template.MaximumCharacters;
                    ReturnValue[i].Template.MinimumCharacters = lstMxObject[i].Template.MinimumCharacters;
                    // Template.Value passes straight through. No template lookup is made.
                    ReturnValue[i].Template.Value = lstMxObject[i].Template.Value;
                    ReturnValue[i].Template.Key = lstMxObject[i].Template.Key;
                    ReturnValue[i].Template.OptionListDefined = lstMxObject[i].Template.OptionListDefined;
                    ReturnValue[i].Template.OptionListExclusive = lstMxObject[i].Template.OptionListExclusive;
                    ReturnValue[i].Template.Mandatory = lstMxObject[i].Template.Mandatory;
                    ReturnValue[i].Template.OptionListId = lstMxObject[i].Template.OptionListId;
                    ReturnValue[i].Template.ResourceId = lstMxObject[i].Template.ResourceId;
                    ReturnValue[i].Template.Modifiable = lstMxObject[i].Template.Modifiable;
                    ReturnValue[i].Template.FieldLabel = lstMxObject[i].Template.FieldLabel;
                    ReturnValue[i].Template.FieldName = lstMxObject[i].Template.FieldName;
                    ReturnValue[i].Template.Tag = lstMxObject[i].Template.Tag;
                    // TypeName is a text-style field, copied separately from Type, which follows.
                    // The two are not reconciled here, so a caller sees both exactly as the source
                    // holds them.
                    ReturnValue[i].TypeName.MustBeUserOrGroupKey = lstMxObject[i].TypeName.MustBeUserOrGroupKey;
                    ReturnValue[i].TypeName.MustBeUserKey = lstMxObject[i].TypeName.MustBeUserKey;
                    ReturnValue[i].TypeName.MaximumCharacters = lstMxObject[i].TypeName.MaximumCharacters;
                    ReturnValue[i].TypeName.MinimumCharacters = lstMxObject[i].TypeName.MinimumCharacters;
                    // TypeName.Value is copied as text and not derived from Type.Value.
                    ReturnValue[i].TypeName.Value = lstMxObject[i].TypeName.Value;
                    ReturnValue[i].TypeName.Key = lstMxObject[i].TypeName.Key;
                    ReturnValue[i].TypeName.OptionListDefined = lstMxObject[i].TypeName.OptionListDefined;
                    ReturnValue[i].TypeName.OptionListExclusive = lstMxObject[i].TypeName.OptionListExclusive;
                    ReturnValue[i].TypeName.Mandatory = lstMxObject[i].TypeName.Mandatory;
                    ReturnValue[i].TypeName.OptionListId = lstMxObject[i].TypeName.OptionListId;
                    ReturnValue[i].TypeName.ResourceId = lstMxObject[i].TypeName.ResourceId;
                    ReturnValue[i].TypeName.Modifiable = lstMxObject[i].TypeName.Modifiable;
                    ReturnValue[i].TypeName.FieldLabel = lstMxObject[i].TypeName.FieldLabel;
                    ReturnValue[i].TypeName.FieldName = lstMxObject[i].TypeName.FieldName;
                    ReturnValue[i].TypeName.Tag = lstMxObject[i].TypeName.Tag;
                    // IsProductsServicesMandatory and IsCategoriesMandatory are record-level flags
                    // assigned directly. In this branch they come before Type, while the automated
                    // branch sets them after TestStatus. The order differs, but the values that
                    // arrive are the same.
                    ReturnValue[i].IsProductsServicesMandatory = lstMxObject[i].IsProductsServicesMandatory;
                    // IsCategoriesMandatory is a single record-level assignment. No per-field
                    // members are involved.
                    ReturnValue[i].IsCategoriesMandatory = lstMxObject[i].IsCategoriesMandatory;
                    // Type has the shape of the automated branch's statistics fields: 13 members,
                    // with Value and its two limits plus the ten shared members, but no
                    // DecimalPlaces and no character limits.
                    ReturnValue[i].Type.Value = lstMxObject[i].Type.Value;
                    // Type's limits are written after Value in both branches, unlike the decimal
                    // fields, where the limits come first. Keep each group's order when editing so
                    // the two branches stay identical.
                    ReturnValue[i].Type.MaximumValue = lstMxObject[i].Type.MaximumValue;
                    ReturnValue[i].Type.MinimumValue = lstMxObject[i].Type.MinimumValue;
                    // Type's field Key opens its ten shared members, in the same order as every
                    // other field object.
                    ReturnValue[i].Type.Key = lstMxObject[i].Type.Key;
                    ReturnValue[i].Type.OptionListDefined = lstMxObject[i].Type.OptionListDefined;
                    ReturnValue[i].Type.OptionListExclusive = lstMxObject[i].Type.OptionListExclusive;
                    // Type's Mandatory flag is copied as read.
                    ReturnValue[i].Type.Mandatory = lstMxObject[i].Type.Mandatory;
                    ReturnValue[i].Type.OptionListId = lstMxObject[i].Type.OptionListId;
                    ReturnValue[i].Type.ResourceId = lstMxObject[i].Type.ResourceId;
                    ReturnValue[i].Type.Modifiable = lstMxObject[i].Type.Modifiable;
                    ReturnValue[i].Type.FieldLabel = lstMxObject[i].Type.FieldLabel;
                    ReturnValue[i].Type.FieldName = lstMxObject[i].Type.FieldName;
                    ReturnValue[i].Type.Tag = lstMxObject[i].Type.Tag;
                    // Status is assigned in one statement, unlike the field objects above, which
                    // are rebuilt member by member.
                    ReturnValue[i].Status = lstMxObject[i].Status;
                    // TeamLeader is a text-style field copied with the usual 15 members. Its
                    // MustBe flags arrive as read and are not applied to Value here.
                    ReturnValue[i].TeamLeader.MustBeUserOrGroupKey = lstMxObject[i].TeamLeader.MustBeUserOrGroupKey;
                    ReturnValue[i].TeamLeader.MustBeUserKey = lstMxObject[i].TeamLeader.MustBeUserKey;
                    ReturnValue[i].TeamLeader.MaximumCharacters = lstMxObject[i].TeamLeader.MaximumCharacters;
                    ReturnValue[i].TeamLeader.MinimumCharacters = lstMxObject[i].TeamLeader.MinimumCharacters;
                    // TeamLeader.Value is passed through without being resolved to a user.
                    ReturnValue[i].TeamLeader.Value = lstMxObject[i].TeamLeader.Value;
                    ReturnValue[i].TeamLeader.Key = lstMxObject[i].TeamLeader.Key;
                    ReturnValue[i].TeamLeader.OptionListDefined = lstMxObject[i].TeamLeader.OptionListDefined;
                    ReturnValue[i].TeamLeader.OptionListExclusive = lstMxObject[i].TeamLeader.OptionListExclusive;
                    // TeamLeader's Mandatory flag is copied as read.
                    ReturnValue[i].TeamLeader.Mandatory = lstMxObject[i].TeamLeader.Mandatory;
                    ReturnValue[i].TeamLeader.OptionListId = lstMxObject[i].TeamLeader.OptionListId;
                    ReturnValue[i].TeamLeader.ResourceId = lstMxObject[i].TeamLeader.ResourceId;
                    ReturnValue[i].TeamLeader.Modifiable = lstMxObject[i].TeamLeader.Modifiable;
                    ReturnValue[i].TeamLeader.FieldLabel = lstMxObject[i].TeamLeader.FieldLabel;
                    ReturnValue[i].TeamLeader.FieldName = lstMxObject[i].TeamLeader.FieldName;
                    ReturnValue[i].TeamLeader.Tag = lstMxObject[i].TeamLeader.Tag;
                    // Objective is the last text-style field object in this branch, copied with
                    // the same 15 members as Name.
                    ReturnValue[i].Objective.MustBeUserOrGroupKey = lstMxObject[i].Objective.MustBeUserOrGroupKey;
                    ReturnValue[i].Objective.MustBeUserKey = lstMxObject[i].Objective.MustBeUserKey;
                    ReturnValue[i].Objective.MaximumCharacters = lstMxObject[i].Objective.MaximumCharacters;
                    ReturnValue[i].Objective.MinimumCharacters = lstMxObject[i].Objective.MinimumCharacters;
                    // Objective.Value is copied in full, with no limit applied from its
                    // MaximumCharacters in this method.
                    ReturnValue[i].Objective.Value = lstMxObject[i].Objective.Value;
                    ReturnValue[i].Objective.Key = lstMxObject[i].Objective.Key;
                    ReturnValue[i].Objective.OptionListDefined = lstMxObject[i].Objective.OptionListDefined;
                    ReturnValue[i].Objective.OptionListExclusive = lstMxObject[i].Objective.OptionListExclusive;
                    // Objective's Mandatory flag passes through as read.
                    ReturnValue[i].Objective.Mandatory = lstMxObject[i].Objective.Mandatory;
                    ReturnValue[i].Objective.OptionListId = lstMxObject[i].Objective.OptionListId;
                    ReturnValue[i].Objective.ResourceId = lstMxObject[i].Objective.ResourceId;
                    ReturnValue[i].Objective.Modifiable = lstMxObject[i].Objective.Modifiable;
                    ReturnValue[i].Objective.FieldLabel = lstMxObject[i].Objective.FieldLabel;
                    ReturnValue[i].Objective.FieldName = lstMxObject[i].Objective.FieldName;
                    // Tag closes the last field group. Only the two record-level assignments
                    // follow.
                    ReturnValue[i].Objective.Tag = lstMxObject[i].Objective.Tag;
                    // OwnerAddressBook is assigned in one statement rather than member by member.
                    // It is taken from the source independently of the Owner field object copied
                    // earlier.
                    ReturnValue[i].OwnerAddressBook = lstMxObject[i].OwnerAddressBook;
                    // The record's own Key is the last assignment, and both branches end with
                    // OwnerAddressBook followed by Key. A slot that reaches this line has had
                    // every listed member copied.
                    ReturnValue[i].Key = lstMxObject[i].Key;
                }
            }
        }
        catch (MxException e)
        {
            // Setting Result to false here is the only way the method returns false.
            Result = false;
            // A fresh ErrorMessage is built for each failure. Only its Detail and Message are
            // filled, so nothing else from the exception is passed to the caller.
            errMsg = new ErrorMessage();
            // Detail comes from the exception's ErrorDetail member and is copied as read.
            errMsg.Detail = e.ErrorDetail;
            // Message comes from the exception's ErrorMessage member. A caller reads both fields
            // to see the failure.
            errMsg.Message = e.ErrorMessage;
        }
    // The bool matches errMsg: true comes with null, and false comes with a filled ErrorMessage.
    // If an MxException arose partway through the loop, ReturnValue still holds the new array.
    // Slots before the failing index are complete, the failing slot may be partly filled, and
    // later slots are null.
    return Result;
    }


}
