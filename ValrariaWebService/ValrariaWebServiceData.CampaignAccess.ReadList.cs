/*
 * Reads campaigns for a login and a search string through the Valraria.Data library and returns
 * them to a SOAP caller as the service's own transport objects. Control runs from
 * GetAddressBookMaster to CreateCampaignAccess, then to ReadList, and then to a loop that tests
 * each list entry's exact runtime type and copies it, member by member, into a new array. An entry
 * that is exactly an automated campaign becomes a transport AutomatedCampaign, which also carries
 * totals and a test status. Every other non-null entry becomes a plain transport Campaign. No
 * state is shared between calls, and the caller learns the outcome from the bool return, the ref
 * array and the out error object together.
 */
using System;
using System.Web;
using System.Data.OleDb;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


public partial class ValrariaWebServiceData : WebService
{
  /// <summary>
  /// Reads the campaigns that match sSearchString for the login in sLoginString, at most
  /// iMaxRecords of them as the library applies it. It returns them as transport objects in
  /// ReturnValue. The result is true with errMsg null on success, and false with errMsg set when an
  /// MxException is caught. ReturnValue is a ref parameter, so a SOAP client sends a value in and
  /// gets the new one back in the response.
  /// </summary>
  [WebMethod]
  public bool CampaignAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref Campaign[] ReturnValue, out ErrorMessage errMsg)
  {
    // Only the MxException handler sets this to false. A search that matches nothing still returns
    // true.
    bool functionReturnValue = true;
    // An out parameter must be assigned on every path. Null is the success signal, and the handler
    // replaces it only on failure.
    errMsg = null;
    // The try covers getting the address book master and creating the access object as well as the
    // read. So an MxException from any of these steps is reported through errMsg and a false
    // return, not as a fault.
    try
    {
      // No state from an earlier call is kept in this method; the master and the access object
      // below are obtained fresh on every call.
      AddressBookMaster addressBookMaster = GetAddressBookMaster();
      // The access object is bound to the caller's login string. Any rights checks on which
      // campaigns can be read happen inside the library, not here.
      CampaignAccess oCampAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
      // This is set before ReadList, so it is in effect for the read below. FieldLabel is still
      // copied for every field further down, so the client receives whatever the read leaves in it
      // with label population off.
      oCampAccess.PopulateFieldLabels = false;
      // iMaxRecords is passed through unchecked. What zero or a negative count means is up to
      // ReadList. The list may contain null entries, which the loop keeps in place.
      CampaignList oCampList = oCampAccess.ReadList(sSearchString, iMaxRecords);
      // This is a new array, not the caller's array filled in place. Its length is exactly
      // oCampList.Count, and index i here always matches index i in the list. Example: if ReadList
      // returns three entries and the second is null, the client gets a length-3 array with [1] ==
      // null. An empty list gives a zero-length array and a true return.
      ReturnValue = new Campaign[oCampList.Count];
      // The loop visits every entry, including nulls, so the output has no gaps removed and no
      // reordering.
      for (int i = 0; i < oCampList.Count; i++)
      {
        // This test must come before the GetType() call on the next branch, because GetType() on a
        // null entry would throw NullReferenceException. That exception is outside what the catch
        // handles.
        if (oCampList[i] == null)
        {
          // The null is written at the same index, so later entries keep their positions. A client
          // that pairs results by position relies on this.
          ReturnValue[i] = null;
        }
        else if (oCampList[i].GetType() == typeof(Valraria.Data.AutomatedCampaign))
        {
          // The test compares exact runtime types, so only an entry whose type is precisely
          // Valraria.Data.AutomatedCampaign reaches this branch. An instance of a type derived
          // from it fails the test and goes to the else branch, where it is sent as a plain
          // Campaign without the totals or TestStatus. Storing this object in the Campaign[]
          // compiles only because the transport AutomatedCampaign converts to the transport
          // Campaign. Each later line in this branch casts ReturnValue[i] back to
          // AutomatedCampaign to reach its members, and that cast cannot fail because the element
          // is created right here.
          ReturnValue[i] = new AutomatedCampaign();
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.Value = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent.Value;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.MaximumValue = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.MinimumValue = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.Key = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent).Key;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.OptionListDefined = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.OptionListExclusive = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.Mandatory = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.OptionListId = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.ResourceId = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.Modifiable = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.FieldLabel = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.FieldName = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).TotalSent.Tag = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSent).Tag;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.Value = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers.Value;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.MaximumValue = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.MinimumValue = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.Key = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers).Key;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.OptionListDefined = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.OptionListExclusive = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.Mandatory = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.OptionListId = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.ResourceId = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.Modifiable = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.FieldLabel = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.FieldName = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribers.Tag = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribers).Tag;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.Value = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails.Value;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.MaximumValue = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.MinimumValue = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.Key = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails).Key;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.OptionListDefined = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.OptionListExclusive = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.Mandatory = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.OptionListId = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.ResourceId = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.Modifiable = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.FieldLabel = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.FieldName = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersOpenedEmails.Tag = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersOpenedEmails).Tag;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.Value = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed.Value;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.MaximumValue = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.MinimumValue = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.Key = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed).Key;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.OptionListDefined = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.OptionListExclusive = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.Mandatory = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.OptionListId = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.ResourceId = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.Modifiable = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.FieldLabel = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.FieldName = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersUnsubscribed.Tag = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersUnsubscribed).Tag;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.Value = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl.Value;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.MaximumValue = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.MinimumValue = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.Key = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl).Key;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.OptionListDefined = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.OptionListExclusive = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.Mandatory = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.OptionListId = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.ResourceId = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.Modifiable = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.FieldLabel = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.FieldName = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).TotalSubscribersVisitedLandingPageUrl.Tag = ((MxField)((Valraria.Data.AutomatedCampaign)oCampList[i]).TotalSubscribersVisitedLandingPageUrl).Tag;
          ((AutomatedCampaign)ReturnValue[i]).Name.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).Name.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).Name.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Name.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Name.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name.Value;
          ((AutomatedCampaign)ReturnValue[i]).Name.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name).Key;
          ((AutomatedCampaign)ReturnValue[i]).Name.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).Name.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).Name.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).Name.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).Name.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).Name.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).Name.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).Name.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).Name.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Name).Tag;
          ((AutomatedCampaign)ReturnValue[i]).Description.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).Description.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).Description.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Description.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Description.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description.Value;
          ((AutomatedCampaign)ReturnValue[i]).Description.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description).Key;
          ((AutomatedCampaign)ReturnValue[i]).Description.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).Description.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).Description.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).Description.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).Description.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).Description.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).Description.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).Description.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).Description.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Description).Tag;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.NullPossible = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate.NullPossible;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.TimeValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate.TimeValue;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.DateValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate.DateValue;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate.Value;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate).Key;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).StartDate.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StartDate).Tag;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.NullPossible = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate.NullPossible;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.TimeValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate.TimeValue;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.DateValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate.DateValue;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate.Value;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate).Key;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).CompletionDate.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionDate).Tag;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.NullPossible = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate.NullPossible;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.TimeValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate.TimeValue;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.DateValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate.DateValue;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate.Value;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate).Key;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).CreationDate.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CreationDate).Tag;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.NullPossible = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate.NullPossible;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.TimeValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate.TimeValue;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.DateValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate.DateValue;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate.Value;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate).Key;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).LastModifyDate.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastModifyDate).Tag;
          ((AutomatedCampaign)ReturnValue[i]).Creator.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).Creator.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).Creator.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Creator.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Creator.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator.Value;
          ((AutomatedCampaign)ReturnValue[i]).Creator.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator).Key;
          ((AutomatedCampaign)ReturnValue[i]).Creator.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).Creator.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).Creator.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).Creator.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).Creator.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).Creator.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).Creator.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).Creator.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).Creator.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Creator).Tag;
          ((AutomatedCampaign)ReturnValue[i]).Owner.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).Owner.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).Owner.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Owner.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Owner.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner.Value;
          ((AutomatedCampaign)ReturnValue[i]).Owner.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner).Key;
          ((AutomatedCampaign)ReturnValue[i]).Owner.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).Owner.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).Owner.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).Owner.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).Owner.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).Owner.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).Owner.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).Owner.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).Owner.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Owner).Tag;
          ((AutomatedCampaign)ReturnValue[i]).Budget.DecimalPlaces = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget.DecimalPlaces;
          ((AutomatedCampaign)ReturnValue[i]).Budget.MaximumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).Budget.MinimumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).Budget.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget.Value;
          ((AutomatedCampaign)ReturnValue[i]).Budget.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget).Key;
          ((AutomatedCampaign)ReturnValue[i]).Budget.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).Budget.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).Budget.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).Budget.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).Budget.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).Budget.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).Budget.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).Budget.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).Budget.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Budget).Tag;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.DecimalPlaces = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue.DecimalPlaces;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.MaximumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.MinimumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue.Value;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue).Key;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).ForecastRevenue.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ForecastRevenue).Tag;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration.Value;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration).Key;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).TemplateDuration.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateDuration).Tag;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName.Value;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName).Key;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).TemplateName.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TemplateName).Tag;
          ((AutomatedCampaign)ReturnValue[i]).Reason.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).Reason.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).Reason.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Reason.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Reason.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason.Value;
          ((AutomatedCampaign)ReturnValue[i]).Reason.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason).Key;
          ((AutomatedCampaign)ReturnValue[i]).Reason.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).Reason.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).Reason.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).Reason.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).Reason.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).Reason.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).Reason.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).Reason.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).Reason.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Reason).Tag;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment.Value;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment).Key;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).CompletionComment.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CompletionComment).Tag;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.DecimalPlaces = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue.DecimalPlaces;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.MaximumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.MinimumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue.Value;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue).Key;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).ActualRevenue.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ActualRevenue).Tag;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.NullPossible = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate.NullPossible;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.TimeValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate.TimeValue;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.DateValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate.DateValue;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate.Value;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate).Key;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedRevenueDate.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedRevenueDate).Tag;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.DecimalPlaces = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue.DecimalPlaces;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.MaximumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.MinimumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue.Value;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue).Key;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedWonRevenue.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedWonRevenue).Tag;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.DecimalPlaces = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue.DecimalPlaces;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.MaximumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.MinimumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue.Value;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue).Key;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).CalculatedInProgressRevenue.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CalculatedInProgressRevenue).Tag;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy.Value;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy).Key;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).ModifiedBy.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).ModifiedBy).Tag;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.NullPossible = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate.NullPossible;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.TimeValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate.TimeValue;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.DateValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate.DateValue;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate.Value;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate).Key;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).LastUpdateDate.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).LastUpdateDate).Tag;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName.Value;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName).Key;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).StatusName.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).StatusName).Tag;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId.Value;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId).Key;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).CampaignId.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).CampaignId).Tag;
          ((AutomatedCampaign)ReturnValue[i]).Team.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).Team.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).Team.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Team.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Team.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team.Value;
          ((AutomatedCampaign)ReturnValue[i]).Team.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team).Key;
          ((AutomatedCampaign)ReturnValue[i]).Team.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).Team.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).Team.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).Team.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).Team.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).Team.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).Team.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).Team.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).Team.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Team).Tag;
          ((AutomatedCampaign)ReturnValue[i]).Template.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).Template.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).Template.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Template.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Template.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template.Value;
          ((AutomatedCampaign)ReturnValue[i]).Template.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template).Key;
          ((AutomatedCampaign)ReturnValue[i]).Template.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).Template.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).Template.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).Template.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).Template.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).Template.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).Template.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).Template.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).Template.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Template).Tag;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName.Value;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName).Key;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).TypeName.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TypeName).Tag;
          ((AutomatedCampaign)ReturnValue[i]).Type.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type.Value;
          ((AutomatedCampaign)ReturnValue[i]).Type.MaximumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type.MaximumValue;
          ((AutomatedCampaign)ReturnValue[i]).Type.MinimumValue = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type.MinimumValue;
          ((AutomatedCampaign)ReturnValue[i]).Type.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type).Key;
          ((AutomatedCampaign)ReturnValue[i]).Type.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).Type.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).Type.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).Type.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).Type.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).Type.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).Type.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).Type.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).Type.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Type).Tag;
          ((AutomatedCampaign)ReturnValue[i]).TestStatus = ((Valraria.Data.AutomatedCampaign)oCampList[i]).TestStatus;
          ((AutomatedCampaign)ReturnValue[i]).IsProductsServicesMandatory = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).IsProductsServicesMandatory;
          ((AutomatedCampaign)ReturnValue[i]).IsCategoriesMandatory = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).IsCategoriesMandatory;
          ((AutomatedCampaign)ReturnValue[i]).Status = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Status;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader.Value;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader).Key;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).TeamLeader.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).TeamLeader).Tag;
          ((AutomatedCampaign)ReturnValue[i]).Objective.MustBeUserOrGroupKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective.MustBeUserOrGroupKey;
          ((AutomatedCampaign)ReturnValue[i]).Objective.MustBeUserKey = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective.MustBeUserKey;
          ((AutomatedCampaign)ReturnValue[i]).Objective.MaximumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective.MaximumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Objective.MinimumCharacters = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective.MinimumCharacters;
          ((AutomatedCampaign)ReturnValue[i]).Objective.Value = ((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective.Value;
          ((AutomatedCampaign)ReturnValue[i]).Objective.Key = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective).Key;
          ((AutomatedCampaign)ReturnValue[i]).Objective.OptionListDefined = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective).OptionListDefined;
          ((AutomatedCampaign)ReturnValue[i]).Objective.OptionListExclusive = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective).OptionListExclusive;
          ((AutomatedCampaign)ReturnValue[i]).Objective.Mandatory = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective).Mandatory;
          ((AutomatedCampaign)ReturnValue[i]).Objective.OptionListId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective).OptionListId;
          ((AutomatedCampaign)ReturnValue[i]).Objective.ResourceId = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective).ResourceId;
          ((AutomatedCampaign)ReturnValue[i]).Objective.Modifiable = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective).Modifiable;
          ((AutomatedCampaign)ReturnValue[i]).Objective.FieldLabel = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective).FieldLabel;
          ((AutomatedCampaign)ReturnValue[i]).Objective.FieldName = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective).FieldName;
          ((AutomatedCampaign)ReturnValue[i]).Objective.Tag = ((MxField)((Valraria.Data.Campaign)((Valraria.Data.AutomatedCampaign)oCampList[i])).Objective).Tag;
          ((AutomatedCampaign)ReturnValue[i]).OwnerAddressBook = ((MxAbObject)((Valraria.Data.AutomatedCampaign)oCampList[i])).OwnerAddressBook;
          ((AutomatedCampaign)ReturnValue[i]).Key = ((MxObject)((Valraria.Data.AutomatedCampaign)oCampList[i])).Key;
        }
        else
        {
          // This is the service's own transport type, not Valraria.Data.Campaign; library types
          // are always written with the Valraria.Data prefix in this method. The lines below
          // assign into ReturnValue[i].Name, .Description and the rest without creating them. The
          // transport constructor must therefore create every field object. A null one throws
          // NullReferenceException, which the MxException handler does not catch.
          ReturnValue[i] = new Campaign();
          // Name is a text field. It carries four rules of its own: MustBeUserOrGroupKey,
          // MustBeUserKey, MaximumCharacters and MinimumCharacters. It also carries the value and
          // the eleven members read through MxField. The other text fields (Description, Creator,
          // Owner, TemplateDuration, TemplateName, Reason, CompletionComment, ModifiedBy,
          // StatusName, CampaignId, Team, Template, TypeName, TeamLeader, Objective) follow the
          // same sequence. A rule left out here reaches the client as the transport default, not
          // the library value.
          ReturnValue[i].Name.MustBeUserOrGroupKey = oCampList[i].Name.MustBeUserOrGroupKey;
          // MustBeUserKey is copied as a value separate from MustBeUserOrGroupKey. Nothing here
          // checks that the two flags agree with each other or with Value. A Name whose library
          // field has MustBeUserKey set reaches the client with that flag set, and this method
          // does not check whether Value really holds such a key.
          ReturnValue[i].Name.MustBeUserKey = oCampList[i].Name.MustBeUserKey;
          // The upper length limit is copied before Value, and this method does not measure Value
          // against it. Example: a library Name with MaximumCharacters 50 and a 60-character Value
          // reaches the client as 50 plus that 60-character string, and the call still returns
          // true as far as this method is concerned.
          ReturnValue[i].Name.MaximumCharacters = oCampList[i].Name.MaximumCharacters;
          // The lower bound travels with the upper one, so a client holds the full length range
          // for Name. An empty Value with a positive MinimumCharacters is still copied unchanged,
          // and this method raises no error for it.
          ReturnValue[i].Name.MinimumCharacters = oCampList[i].Name.MinimumCharacters;
          // Value is the last text-specific member copied for Name. It is read from the field's
          // own Value, not through the MxField view. This method assigns it as read, null
          // included, and puts no empty string or default in its place.
          ReturnValue[i].Name.Value = oCampList[i].Name.Value;
          // Key through Tag are read through the MxField view of the field. For members a field
          // type hides with new, the cast decides that the base MxField member is the one copied,
          // so removing it could change which value goes out. This Key belongs to the field; the
          // campaign's own key is copied at the end.
          ReturnValue[i].Name.Key = ((MxField)oCampList[i].Name).Key;
          // OptionListDefined, OptionListExclusive and OptionListId are copied one by one, and
          // none is tested before another is copied. So OptionListId is sent even when
          // OptionListDefined is false, and a client that relies on the id has to check the flag
          // first.
          ReturnValue[i].Name.OptionListDefined = ((MxField)oCampList[i].Name).OptionListDefined;
          // This flag is copied whether or not an option list is defined. Value is not compared
          // with any option list in this method, so an exclusive flag does not stop a Value from
          // being sent.
          ReturnValue[i].Name.OptionListExclusive = ((MxField)oCampList[i].Name).OptionListExclusive;
          // Mandatory is copied as a flag only. A Name that the library marks Mandatory but leaves
          // empty still reaches the client unchanged, and the call still returns true. This method
          // enforces nothing for it.
          ReturnValue[i].Name.Mandatory = ((MxField)oCampList[i].Name).Mandatory;
          // The id is copied for every field, including fields whose OptionListDefined is false.
          // The client therefore receives whatever the library holds in that case, not a value
          // cleared here.
          ReturnValue[i].Name.OptionListId = ((MxField)oCampList[i].Name).OptionListId;
          // ResourceId and FieldLabel are copied as two separate members. Neither is derived from
          // the other in this method, so a client receives both as the library holds them after
          // the read.
          ReturnValue[i].Name.ResourceId = ((MxField)oCampList[i].Name).ResourceId;
          // Modifiable is passed on as the library reports it for the access object bound to
          // sLoginString. This method neither sets nor clears it, so the response's flag is the
          // library's answer for this login.
          ReturnValue[i].Name.Modifiable = ((MxField)oCampList[i].Name).Modifiable;
          ReturnValue[i].Name.FieldLabel = ((MxField)oCampList[i].Name).FieldLabel;
          // FieldName is read through the same MxField cast as Key. It is copied independently of
          // FieldLabel, so a client can match fields by FieldName whatever the label holds.
          ReturnValue[i].Name.FieldName = ((MxField)oCampList[i].Name).FieldName;
          // Tag is the last MxField member copied for each field, and it closes the fixed sequence
          // that every field in both branches repeats. A member added to the transport field types
          // needs a matching line in every such sequence, in both branches. Without it, that
          // member reaches clients as whatever the transport object starts with.
          ReturnValue[i].Name.Tag = ((MxField)oCampList[i].Name).Tag;
          // Description uses the same text-field sequence as Name. Its MaximumCharacters and
          // MinimumCharacters come from the library, so the client sees the same length limits the
          // library holds.
          ReturnValue[i].Description.MustBeUserOrGroupKey = oCampList[i].Description.MustBeUserOrGroupKey;
          // Each text field carries its own copy of the key flags. Description's flags are read
          // from Description and are not shared with Name, so the two can differ in the response.
          ReturnValue[i].Description.MustBeUserKey = oCampList[i].Description.MustBeUserKey;
          // Limits are read per field and never shared or recomputed. Example: if the library
          // gives Description a MaximumCharacters of 255 and Name one of 50, the client receives
          // 255 on Description and 50 on Name.
          ReturnValue[i].Description.MaximumCharacters = oCampList[i].Description.MaximumCharacters;
          ReturnValue[i].Description.MinimumCharacters = oCampList[i].Description.MinimumCharacters;
          // Every read of oCampList[i] here goes back through the list's indexer, and the entry is
          // never cached in a local. So all of Description's members come from whatever that
          // indexer returns for index i at the moment each line runs.
          ReturnValue[i].Description.Value = oCampList[i].Description.Value;
          // Description's Key is its own field key, read through MxField just as Name's was. Keys
          // of different fields are not compared, so if two fields held equal keys, both would be
          // sent as they are.
          ReturnValue[i].Description.Key = ((MxField)oCampList[i].Description).Key;
          ReturnValue[i].Description.OptionListDefined = ((MxField)oCampList[i].Description).OptionListDefined;
          ReturnValue[i].Description.OptionListExclusive = ((MxField)oCampList[i].Description).OptionListExclusive;
          // Description's Mandatory flag is sent as read, with no test of Value against it here.
          // An optional or required Description goes out in the same way.
          ReturnValue[i].Description.Mandatory = ((MxField)oCampList[i].Description).Mandatory;
          ReturnValue[i].Description.OptionListId = ((MxField)oCampList[i].Description).OptionListId;
          ReturnValue[i].Description.ResourceId = ((MxField)oCampList[i].Description).ResourceId;
          ReturnValue[i].Description.Modifiable = ((MxField)oCampList[i].Description).Modifiable;
          ReturnValue[i].Description.FieldLabel = ((MxField)oCampList[i].Description).FieldLabel;
          ReturnValue[i].Description.FieldName = ((MxField)oCampList[i].Description).FieldName;
          ReturnValue[i].Description.Tag = ((MxField)oCampList[i].Description).Tag;
          // Date fields carry NullPossible, TimeValue, DateValue and Value, then the display
          // patterns, then the shared MxField members. NullPossible is copied as the library
          // reports it, so a client can tell an empty date that is allowed from one that is not.
          ReturnValue[i].StartDate.NullPossible = oCampList[i].StartDate.NullPossible;
          // TimeValue, DateValue and Value are copied as three separate members. This method
          // neither derives one from another nor checks that they agree, so the client receives
          // each exactly as the library reports it.
          ReturnValue[i].StartDate.TimeValue = oCampList[i].StartDate.TimeValue;
          // DateValue is taken from StartDate itself, not computed from Value here. A date the
          // library reports as empty is sent with whatever DateValue and TimeValue the library
          // holds for it, so a client reading an empty date has to look at Value and NullPossible
          // together.
          ReturnValue[i].StartDate.DateValue = oCampList[i].StartDate.DateValue;
          // Value is assigned directly from the source field, with no conversion, time zone shift
          // or formatting in this method. The patterns below are attached beside it as separate
          // members and are not applied to it here.
          ReturnValue[i].StartDate.Value = oCampList[i].StartDate.Value;
          // The three patterns come from the static MxDateTime members, not from the source field.
          // So every date field of every campaign in the response carries the same patterns,
          // whatever the source field held.
          ReturnValue[i].StartDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          // The date pattern comes from the same static source as the time pattern. So within one
          // response, the patterns on every date field match whatever MxDateTime's static members
          // hold while the loop runs.
          ReturnValue[i].StartDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          // The combined pattern is sent as a third member and is not built here from the date and
          // time patterns. The client gets exactly what MxDateTime holds for it.
          ReturnValue[i].StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          // From here on, the date uses the same MxField members as the text fields. The
          // date-specific members above are the only difference between the two kinds.
          ReturnValue[i].StartDate.Key = ((MxField)oCampList[i].StartDate).Key;
          // A date field carries the same option list members as a text field. They are copied for
          // StartDate even though its value is a date, with no check on whether a list applies.
          ReturnValue[i].StartDate.OptionListDefined = ((MxField)oCampList[i].StartDate).OptionListDefined;
          ReturnValue[i].StartDate.OptionListExclusive = ((MxField)oCampList[i].StartDate).OptionListExclusive;
          // StartDate's Mandatory flag and its NullPossible flag are copied separately. This
          // method does not reconcile them, so a client receives both and has to decide how they
          // combine.
          ReturnValue[i].StartDate.Mandatory = ((MxField)oCampList[i].StartDate).Mandatory;
          ReturnValue[i].StartDate.OptionListId = ((MxField)oCampList[i].StartDate).OptionListId;
          ReturnValue[i].StartDate.ResourceId = ((MxField)oCampList[i].StartDate).ResourceId;
          // StartDate's Modifiable flag is passed on unchanged, so whether a client may edit the
          // start date is decided by the library's value for this login, not by anything here.
          ReturnValue[i].StartDate.Modifiable = ((MxField)oCampList[i].StartDate).Modifiable;
          ReturnValue[i].StartDate.FieldLabel = ((MxField)oCampList[i].StartDate).FieldLabel;
          ReturnValue[i].StartDate.FieldName = ((MxField)oCampList[i].StartDate).FieldName;
          ReturnValue[i].StartDate.Tag = ((MxField)oCampList[i].StartDate).Tag;
          // CompletionDate uses the same date sequence as StartDate. It gets the same static
          // patterns, not its own.
          ReturnValue[i].CompletionDate.NullPossible = oCampList[i].CompletionDate.NullPossible;
          ReturnValue[i].CompletionDate.TimeValue = oCampList[i].CompletionDate.TimeValue;
          ReturnValue[i].CompletionDate.DateValue = oCampList[i].CompletionDate.DateValue;
          // The completion value is not compared with StartDate. A completion earlier than the
          // start is sent as it is, and the call still returns true.
          ReturnValue[i].CompletionDate.Value = oCampList[i].CompletionDate.Value;
          ReturnValue[i].CompletionDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ReturnValue[i].CompletionDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ReturnValue[i].CompletionDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          // CompletionDate's Key is the field key read through MxField. It is unrelated to
          // StartDate's Key even though both fields go through the same date sequence.
          ReturnValue[i].CompletionDate.Key = ((MxField)oCampList[i].CompletionDate).Key;
          ReturnValue[i].CompletionDate.OptionListDefined = ((MxField)oCampList[i].CompletionDate).OptionListDefined;
          ReturnValue[i].CompletionDate.OptionListExclusive = ((MxField)oCampList[i].CompletionDate).OptionListExclusive;
          // A Mandatory CompletionDate with an empty value is sent unchanged. This method does not
          // tie Mandatory to NullPossible or to Status.
          ReturnValue[i].CompletionDate.Mandatory = ((MxField)oCampList[i].CompletionDate).Mandatory;
          ReturnValue[i].CompletionDate.OptionListId = ((MxField)oCampList[i].CompletionDate).OptionListId;
          ReturnValue[i].CompletionDate.ResourceId = ((MxField)oCampList[i].CompletionDate).ResourceId;
          ReturnValue[i].CompletionDate.Modifiable = ((MxField)oCampList[i].CompletionDate).Modifiable;
          ReturnValue[i].CompletionDate.FieldLabel = ((MxField)oCampList[i].CompletionDate).FieldLabel;
          ReturnValue[i].CompletionDate.FieldName = ((MxField)oCampList[i].CompletionDate).FieldName;
          ReturnValue[i].CompletionDate.Tag = ((MxField)oCampList[i].CompletionDate).Tag;
          // CreationDate is copied with its Modifiable flag as the library reports it. This method
          // does not force any date to read-only.
          ReturnValue[i].CreationDate.NullPossible = oCampList[i].CreationDate.NullPossible;
          ReturnValue[i].CreationDate.TimeValue = oCampList[i].CreationDate.TimeValue;
          ReturnValue[i].CreationDate.DateValue = oCampList[i].CreationDate.DateValue;
          // CreationDate's Value is passed on as read. Nothing in this method stamps or refreshes
          // it, so it is whatever the read returned for this entry.
          ReturnValue[i].CreationDate.Value = oCampList[i].CreationDate.Value;
          ReturnValue[i].CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ReturnValue[i].CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          ReturnValue[i].CreationDate.Key = ((MxField)oCampList[i].CreationDate).Key;
          ReturnValue[i].CreationDate.OptionListDefined = ((MxField)oCampList[i].CreationDate).OptionListDefined;
          ReturnValue[i].CreationDate.OptionListExclusive = ((MxField)oCampList[i].CreationDate).OptionListExclusive;
          // CreationDate's Mandatory flag is copied like any other. This method treats creation
          // data no differently from the fields a user edits.
          ReturnValue[i].CreationDate.Mandatory = ((MxField)oCampList[i].CreationDate).Mandatory;
          ReturnValue[i].CreationDate.OptionListId = ((MxField)oCampList[i].CreationDate).OptionListId;
          ReturnValue[i].CreationDate.ResourceId = ((MxField)oCampList[i].CreationDate).ResourceId;
          ReturnValue[i].CreationDate.Modifiable = ((MxField)oCampList[i].CreationDate).Modifiable;
          ReturnValue[i].CreationDate.FieldLabel = ((MxField)oCampList[i].CreationDate).FieldLabel;
          ReturnValue[i].CreationDate.FieldName = ((MxField)oCampList[i].CreationDate).FieldName;
          ReturnValue[i].CreationDate.Tag = ((MxField)oCampList[i].CreationDate).Tag;
          // LastModifyDate follows the date sequence. It is separate from LastUpdateDate further
          // down, and both are sent.
          ReturnValue[i].LastModifyDate.NullPossible = oCampList[i].LastModifyDate.NullPossible;
          ReturnValue[i].LastModifyDate.TimeValue = oCampList[i].LastModifyDate.TimeValue;
          ReturnValue[i].LastModifyDate.DateValue = oCampList[i].LastModifyDate.DateValue;
          // No order between LastModifyDate and CreationDate is checked here. If the library
          // reports a modify date earlier than the creation date, both are sent unchanged.
          ReturnValue[i].LastModifyDate.Value = oCampList[i].LastModifyDate.Value;
          ReturnValue[i].LastModifyDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ReturnValue[i].LastModifyDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          ReturnValue[i].LastModifyDate.Key = ((MxField)oCampList[i].LastModifyDate).Key;
          ReturnValue[i].LastModifyDate.OptionListDefined = ((MxField)oCampList[i].LastModifyDate).OptionListDefined;
          ReturnValue[i].LastModifyDate.OptionListExclusive = ((MxField)oCampList[i].LastModifyDate).OptionListExclusive;
          // The Mandatory flag of a date that the library itself maintains is still passed on as
          // read. This method does not decide which dates a client must supply.
          ReturnValue[i].LastModifyDate.Mandatory = ((MxField)oCampList[i].LastModifyDate).Mandatory;
          ReturnValue[i].LastModifyDate.OptionListId = ((MxField)oCampList[i].LastModifyDate).OptionListId;
          ReturnValue[i].LastModifyDate.ResourceId = ((MxField)oCampList[i].LastModifyDate).ResourceId;
          ReturnValue[i].LastModifyDate.Modifiable = ((MxField)oCampList[i].LastModifyDate).Modifiable;
          ReturnValue[i].LastModifyDate.FieldLabel = ((MxField)oCampList[i].LastModifyDate).FieldLabel;
          ReturnValue[i].LastModifyDate.FieldName = ((MxField)oCampList[i].LastModifyDate).FieldName;
          ReturnValue[i].LastModifyDate.Tag = ((MxField)oCampList[i].LastModifyDate).Tag;
          // Creator is copied as a text field. MustBeUserKey and MustBeUserOrGroupKey carry the
          // library's rule for what kind of key the value must hold.
          ReturnValue[i].Creator.MustBeUserOrGroupKey = oCampList[i].Creator.MustBeUserOrGroupKey;
          // MustBeUserKey is copied separately from MustBeUserOrGroupKey. Both flags can be set at
          // once in the response, and this method does not treat one as implying the other.
          ReturnValue[i].Creator.MustBeUserKey = oCampList[i].Creator.MustBeUserKey;
          ReturnValue[i].Creator.MaximumCharacters = oCampList[i].Creator.MaximumCharacters;
          ReturnValue[i].Creator.MinimumCharacters = oCampList[i].Creator.MinimumCharacters;
          // This method does not look up Creator's Value as a user or group record. It is sent as
          // a plain value, and resolving it is left to whoever reads the response.
          ReturnValue[i].Creator.Value = oCampList[i].Creator.Value;
          // Key is read from the Creator field through MxField, while Value is the field's
          // content. They are separate members in the response, and no comparison between them is
          // made here.
          ReturnValue[i].Creator.Key = ((MxField)oCampList[i].Creator).Key;
          ReturnValue[i].Creator.OptionListDefined = ((MxField)oCampList[i].Creator).OptionListDefined;
          ReturnValue[i].Creator.OptionListExclusive = ((MxField)oCampList[i].Creator).OptionListExclusive;
          ReturnValue[i].Creator.Mandatory = ((MxField)oCampList[i].Creator).Mandatory;
          ReturnValue[i].Creator.OptionListId = ((MxField)oCampList[i].Creator).OptionListId;
          ReturnValue[i].Creator.ResourceId = ((MxField)oCampList[i].Creator).ResourceId;
          // Creator's Modifiable flag is passed on as read, so whether a client may change the
          // creator comes from the library's answer for this login.
          ReturnValue[i].Creator.Modifiable = ((MxField)oCampList[i].Creator).Modifiable;
          ReturnValue[i].Creator.FieldLabel = ((MxField)oCampList[i].Creator).FieldLabel;
          ReturnValue[i].Creator.FieldName = ((MxField)oCampList[i].Creator).FieldName;
          ReturnValue[i].Creator.Tag = ((MxField)oCampList[i].Creator).Tag;
          // Owner follows the text-field sequence. It holds the campaign's Owner field.
          // OwnerAddressBook, copied near the end, is a different member and comes from the
          // MxAbObject view of the campaign.
          ReturnValue[i].Owner.MustBeUserOrGroupKey = oCampList[i].Owner.MustBeUserOrGroupKey;
          ReturnValue[i].Owner.MustBeUserKey = oCampList[i].Owner.MustBeUserKey;
          ReturnValue[i].Owner.MaximumCharacters = oCampList[i].Owner.MaximumCharacters;
          ReturnValue[i].Owner.MinimumCharacters = oCampList[i].Owner.MinimumCharacters;
          // Owner's Value is not compared with sLoginString. Every entry that ReadList returned is
          // sent, whoever its Owner is.
          ReturnValue[i].Owner.Value = oCampList[i].Owner.Value;
          ReturnValue[i].Owner.Key = ((MxField)oCampList[i].Owner).Key;
          ReturnValue[i].Owner.OptionListDefined = ((MxField)oCampList[i].Owner).OptionListDefined;
          ReturnValue[i].Owner.OptionListExclusive = ((MxField)oCampList[i].Owner).OptionListExclusive;
          // The Owner field's Mandatory flag is copied as read. An empty Owner is not replaced
          // with the calling login or any other default here.
          ReturnValue[i].Owner.Mandatory = ((MxField)oCampList[i].Owner).Mandatory;
          ReturnValue[i].Owner.OptionListId = ((MxField)oCampList[i].Owner).OptionListId;
          ReturnValue[i].Owner.ResourceId = ((MxField)oCampList[i].Owner).ResourceId;
          // Owner's Modifiable is the library's value for this access object. This method adds no
          // rule of its own about who may reassign ownership.
          ReturnValue[i].Owner.Modifiable = ((MxField)oCampList[i].Owner).Modifiable;
          ReturnValue[i].Owner.FieldLabel = ((MxField)oCampList[i].Owner).FieldLabel;
          ReturnValue[i].Owner.FieldName = ((MxField)oCampList[i].Owner).FieldName;
          ReturnValue[i].Owner.Tag = ((MxField)oCampList[i].Owner).Tag;
          // Budget is a numeric field. It carries DecimalPlaces, MaximumValue and MinimumValue
          // before Value, then the MxField members. ForecastRevenue, ActualRevenue,
          // CalculatedWonRevenue and CalculatedInProgressRevenue use the same sequence.
          // DecimalPlaces is copied as the library reports it, so the client gets the library's
          // precision rule and not a default.
          ReturnValue[i].Budget.DecimalPlaces = oCampList[i].Budget.DecimalPlaces;
          // MaximumValue and MinimumValue give Budget's allowed range and are set before Value.
          // Example: a library Budget with range 0 to 1000000, DecimalPlaces 2 and Value 250.75
          // reaches the client as those four values. This method neither rounds nor clamps any of
          // them.
          ReturnValue[i].Budget.MaximumValue = oCampList[i].Budget.MaximumValue;
          ReturnValue[i].Budget.MinimumValue = oCampList[i].Budget.MinimumValue;
          // Value is not checked against the range just copied. An out-of-range Value from the
          // library would still be sent, and the call would still return true.
          ReturnValue[i].Budget.Value = oCampList[i].Budget.Value;
          ReturnValue[i].Budget.Key = ((MxField)oCampList[i].Budget).Key;
          ReturnValue[i].Budget.OptionListDefined = ((MxField)oCampList[i].Budget).OptionListDefined;
          ReturnValue[i].Budget.OptionListExclusive = ((MxField)oCampList[i].Budget).OptionListExclusive;
          // A numeric field's Mandatory flag is copied like any other. This method does not treat
          // a Value of zero as empty or missing.
          ReturnValue[i].Budget.Mandatory = ((MxField)oCampList[i].Budget).Mandatory;
          ReturnValue[i].Budget.OptionListId = ((MxField)oCampList[i].Budget).OptionListId;
          ReturnValue[i].Budget.ResourceId = ((MxField)oCampList[i].Budget).ResourceId;
          ReturnValue[i].Budget.Modifiable = ((MxField)oCampList[i].Budget).Modifiable;
          ReturnValue[i].Budget.FieldLabel = ((MxField)oCampList[i].Budget).FieldLabel;
          ReturnValue[i].Budget.FieldName = ((MxField)oCampList[i].Budget).FieldName;
          ReturnValue[i].Budget.Tag = ((MxField)oCampList[i].Budget).Tag;
          // ForecastRevenue uses the numeric sequence. Its limits are copied as is, so the client
          // sees the same range the library holds.
          ReturnValue[i].ForecastRevenue.DecimalPlaces = oCampList[i].ForecastRevenue.DecimalPlaces;
          // ForecastRevenue's limits are read from ForecastRevenue itself and not from Budget, so
          // each money field carries its own range in the response.
          ReturnValue[i].ForecastRevenue.MaximumValue = oCampList[i].ForecastRevenue.MaximumValue;
          ReturnValue[i].ForecastRevenue.MinimumValue = oCampList[i].ForecastRevenue.MinimumValue;
          // No relation between ForecastRevenue and Budget or ActualRevenue is worked out or
          // checked here. Each value is copied on its own.
          ReturnValue[i].ForecastRevenue.Value = oCampList[i].ForecastRevenue.Value;
          ReturnValue[i].ForecastRevenue.Key = ((MxField)oCampList[i].ForecastRevenue).Key;
          ReturnValue[i].ForecastRevenue.OptionListDefined = ((MxField)oCampList[i].ForecastRevenue).OptionListDefined;
          ReturnValue[i].ForecastRevenue.OptionListExclusive = ((MxField)oCampList[i].ForecastRevenue).OptionListExclusive;
          ReturnValue[i].ForecastRevenue.Mandatory = ((MxField)oCampList[i].ForecastRevenue).Mandatory;
          ReturnValue[i].ForecastRevenue.OptionListId = ((MxField)oCampList[i].ForecastRevenue).OptionListId;
          ReturnValue[i].ForecastRevenue.ResourceId = ((MxField)oCampList[i].ForecastRevenue).ResourceId;
          ReturnValue[i].ForecastRevenue.Modifiable = ((MxField)oCampList[i].ForecastRevenue).Modifiable;
          ReturnValue[i].ForecastRevenue.FieldLabel = ((MxField)oCampList[i].ForecastRevenue).FieldLabel;
          ReturnValue[i].ForecastRevenue.FieldName = ((MxField)oCampList[i].ForecastRevenue).FieldName;
          ReturnValue[i].ForecastRevenue.Tag = ((MxField)oCampList[i].ForecastRevenue).Tag;
          // TemplateDuration is copied as a text field with character limits, not as a number or a
          // date, exactly as its source is read.
          ReturnValue[i].TemplateDuration.MustBeUserOrGroupKey = oCampList[i].TemplateDuration.MustBeUserOrGroupKey;
          ReturnValue[i].TemplateDuration.MustBeUserKey = oCampList[i].TemplateDuration.MustBeUserKey;
          // Because TemplateDuration travels as a text field, its limits are character counts, not
          // a numeric range. Any reading of Value as a length of time happens outside this method.
          ReturnValue[i].TemplateDuration.MaximumCharacters = oCampList[i].TemplateDuration.MaximumCharacters;
          ReturnValue[i].TemplateDuration.MinimumCharacters = oCampList[i].TemplateDuration.MinimumCharacters;
          // TemplateDuration's Value is sent as text, exactly as read, with no parsing or unit
          // conversion in this method.
          ReturnValue[i].TemplateDuration.Value = oCampList[i].TemplateDuration.Value;
          ReturnValue[i].TemplateDuration.Key = ((MxField)oCampList[i].TemplateDuration).Key;
          ReturnValue[i].TemplateDuration.OptionListDefined = ((MxField)oCampList[i].TemplateDuration).OptionListDefined;
          ReturnValue[i].TemplateDuration.OptionListExclusive = ((MxField)oCampList[i].TemplateDuration).OptionListExclusive;
          ReturnValue[i].TemplateDuration.Mandatory = ((MxField)oCampList[i].TemplateDuration).Mandatory;
          ReturnValue[i].TemplateDuration.OptionListId = ((MxField)oCampList[i].TemplateDuration).OptionListId;
          ReturnValue[i].TemplateDuration.ResourceId = ((MxField)oCampList[i].TemplateDuration).ResourceId;
          ReturnValue[i].TemplateDuration.Modifiable = ((MxField)oCampList[i].TemplateDuration).Modifiable;
          ReturnValue[i].TemplateDuration.FieldLabel = ((MxField)oCampList[i].TemplateDuration).FieldLabel;
          ReturnValue[i].TemplateDuration.FieldName = ((MxField)oCampList[i].TemplateDuration).FieldName;
          ReturnValue[i].TemplateDuration.Tag = ((MxField)oCampList[i].TemplateDuration).Tag;
          // TemplateName follows the text-field sequence, separate from Template further down.
          // Both are sent.
          ReturnValue[i].TemplateName.MustBeUserOrGroupKey = oCampList[i].TemplateName.MustBeUserOrGroupKey;
          ReturnValue[i].TemplateName.MustBeUserKey = oCampList[i].TemplateName.MustBeUserKey;
          ReturnValue[i].TemplateName.MaximumCharacters = oCampList[i].TemplateName.MaximumCharacters;
          ReturnValue[i].TemplateName.MinimumCharacters = oCampList[i].TemplateName.MinimumCharacters;
          // TemplateName's Value is not compared with Template's Value further down. Nothing here
          // checks that the name belongs to that template.
          ReturnValue[i].TemplateName.Value = oCampList[i].TemplateName.Value;
          ReturnValue[i].TemplateName.Key = ((MxField)oCampList[i].TemplateName).Key;
          ReturnValue[i].TemplateName.OptionListDefined = ((MxField)oCampList[i].TemplateName).OptionListDefined;
          ReturnValue[i].TemplateName.OptionListExclusive = ((MxField)oCampList[i].TemplateName).OptionListExclusive;
          ReturnValue[i].TemplateName.Mandatory = ((MxField)oCampList[i].TemplateName).Mandatory;
          ReturnValue[i].TemplateName.OptionListId = ((MxField)oCampList[i].TemplateName).OptionListId;
          ReturnValue[i].TemplateName.ResourceId = ((MxField)oCampList[i].TemplateName).ResourceId;
          ReturnValue[i].TemplateName.Modifiable = ((MxField)oCampList[i].TemplateName).Modifiable;
          ReturnValue[i].TemplateName.FieldLabel = ((MxField)oCampList[i].TemplateName).FieldLabel;
          ReturnValue[i].TemplateName.FieldName = ((MxField)oCampList[i].TemplateName).FieldName;
          ReturnValue[i].TemplateName.Tag = ((MxField)oCampList[i].TemplateName).Tag;
          // Reason uses the text-field sequence, rules first and then Value.
          ReturnValue[i].Reason.MustBeUserOrGroupKey = oCampList[i].Reason.MustBeUserOrGroupKey;
          ReturnValue[i].Reason.MustBeUserKey = oCampList[i].Reason.MustBeUserKey;
          ReturnValue[i].Reason.MaximumCharacters = oCampList[i].Reason.MaximumCharacters;
          ReturnValue[i].Reason.MinimumCharacters = oCampList[i].Reason.MinimumCharacters;
          // Reason's Value is sent whatever Status or CompletionDate holds. This method applies no
          // condition to it based on either.
          ReturnValue[i].Reason.Value = oCampList[i].Reason.Value;
          ReturnValue[i].Reason.Key = ((MxField)oCampList[i].Reason).Key;
          ReturnValue[i].Reason.OptionListDefined = ((MxField)oCampList[i].Reason).OptionListDefined;
          ReturnValue[i].Reason.OptionListExclusive = ((MxField)oCampList[i].Reason).OptionListExclusive;
          ReturnValue[i].Reason.Mandatory = ((MxField)oCampList[i].Reason).Mandatory;
          ReturnValue[i].Reason.OptionListId = ((MxField)oCampList[i].Reason).OptionListId;
          ReturnValue[i].Reason.ResourceId = ((MxField)oCampList[i].Reason).ResourceId;
          ReturnValue[i].Reason.Modifiable = ((MxField)oCampList[i].Reason).Modifiable;
          ReturnValue[i].Reason.FieldLabel = ((MxField)oCampList[i].Reason).FieldLabel;
          ReturnValue[i].Reason.FieldName = ((MxField)oCampList[i].Reason).FieldName;
          ReturnValue[i].Reason.Tag = ((MxField)oCampList[i].Reason).Tag;
          // CompletionComment uses the text-field sequence. Its length limits are the library's,
          // copied unchanged.
          ReturnValue[i].CompletionComment.MustBeUserOrGroupKey = oCampList[i].CompletionComment.MustBeUserOrGroupKey;
          ReturnValue[i].CompletionComment.MustBeUserKey = oCampList[i].CompletionComment.MustBeUserKey;
          ReturnValue[i].CompletionComment.MaximumCharacters = oCampList[i].CompletionComment.MaximumCharacters;
          ReturnValue[i].CompletionComment.MinimumCharacters = oCampList[i].CompletionComment.MinimumCharacters;
          // CompletionComment is also copied with no condition. An entry with an empty
          // CompletionDate can still carry a comment, and the reverse can happen too.
          ReturnValue[i].CompletionComment.Value = oCampList[i].CompletionComment.Value;
          ReturnValue[i].CompletionComment.Key = ((MxField)oCampList[i].CompletionComment).Key;
          ReturnValue[i].CompletionComment.OptionListDefined = ((MxField)oCampList[i].CompletionComment).OptionListDefined;
          ReturnValue[i].CompletionComment.OptionListExclusive = ((MxField)oCampList[i].CompletionComment).OptionListExclusive;
          ReturnValue[i].CompletionComment.Mandatory = ((MxField)oCampList[i].CompletionComment).Mandatory;
          ReturnValue[i].CompletionComment.OptionListId = ((MxField)oCampList[i].CompletionComment).OptionListId;
          ReturnValue[i].CompletionComment.ResourceId = ((MxField)oCampList[i].CompletionComment).ResourceId;
          ReturnValue[i].CompletionComment.Modifiable = ((MxField)oCampList[i].CompletionComment).Modifiable;
          ReturnValue[i].CompletionComment.FieldLabel = ((MxField)oCampList[i].CompletionComment).FieldLabel;
          ReturnValue[i].CompletionComment.FieldName = ((MxField)oCampList[i].CompletionComment).FieldName;
          ReturnValue[i].CompletionComment.Tag = ((MxField)oCampList[i].CompletionComment).Tag;
          // ActualRevenue uses the numeric sequence, DecimalPlaces and limits before Value.
          ReturnValue[i].ActualRevenue.DecimalPlaces = oCampList[i].ActualRevenue.DecimalPlaces;
          ReturnValue[i].ActualRevenue.MaximumValue = oCampList[i].ActualRevenue.MaximumValue;
          ReturnValue[i].ActualRevenue.MinimumValue = oCampList[i].ActualRevenue.MinimumValue;
          // ActualRevenue is not compared with ForecastRevenue or Budget, and no difference is
          // computed. Example: a Budget of 1000 and an ActualRevenue of 1200 are sent as 1000 and
          // 1200, with nothing added to mark the gap.
          ReturnValue[i].ActualRevenue.Value = oCampList[i].ActualRevenue.Value;
          ReturnValue[i].ActualRevenue.Key = ((MxField)oCampList[i].ActualRevenue).Key;
          ReturnValue[i].ActualRevenue.OptionListDefined = ((MxField)oCampList[i].ActualRevenue).OptionListDefined;
          ReturnValue[i].ActualRevenue.OptionListExclusive = ((MxField)oCampList[i].ActualRevenue).OptionListExclusive;
          // As with the other money fields, a Mandatory ActualRevenue whose Value is zero is sent
          // unchanged, with no check in this method.
          ReturnValue[i].ActualRevenue.Mandatory = ((MxField)oCampList[i].ActualRevenue).Mandatory;
          ReturnValue[i].ActualRevenue.OptionListId = ((MxField)oCampList[i].ActualRevenue).OptionListId;
          ReturnValue[i].ActualRevenue.ResourceId = ((MxField)oCampList[i].ActualRevenue).ResourceId;
          ReturnValue[i].ActualRevenue.Modifiable = ((MxField)oCampList[i].ActualRevenue).Modifiable;
          ReturnValue[i].ActualRevenue.FieldLabel = ((MxField)oCampList[i].ActualRevenue).FieldLabel;
          ReturnValue[i].ActualRevenue.FieldName = ((MxField)oCampList[i].ActualRevenue).FieldName;
          ReturnValue[i].ActualRevenue.Tag = ((MxField)oCampList[i].ActualRevenue).Tag;
          // CalculatedRevenueDate is copied like the other dates, with its Modifiable flag as the
          // library reports it. This method marks no calculated field read-only.
          ReturnValue[i].CalculatedRevenueDate.NullPossible = oCampList[i].CalculatedRevenueDate.NullPossible;
          ReturnValue[i].CalculatedRevenueDate.TimeValue = oCampList[i].CalculatedRevenueDate.TimeValue;
          ReturnValue[i].CalculatedRevenueDate.DateValue = oCampList[i].CalculatedRevenueDate.DateValue;
          // This date is taken from the library as read. It is not worked out in this method from
          // the calculated revenue fields next to it.
          ReturnValue[i].CalculatedRevenueDate.Value = oCampList[i].CalculatedRevenueDate.Value;
          ReturnValue[i].CalculatedRevenueDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ReturnValue[i].CalculatedRevenueDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ReturnValue[i].CalculatedRevenueDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          ReturnValue[i].CalculatedRevenueDate.Key = ((MxField)oCampList[i].CalculatedRevenueDate).Key;
          ReturnValue[i].CalculatedRevenueDate.OptionListDefined = ((MxField)oCampList[i].CalculatedRevenueDate).OptionListDefined;
          ReturnValue[i].CalculatedRevenueDate.OptionListExclusive = ((MxField)oCampList[i].CalculatedRevenueDate).OptionListExclusive;
          ReturnValue[i].CalculatedRevenueDate.Mandatory = ((MxField)oCampList[i].CalculatedRevenueDate).Mandatory;
          ReturnValue[i].CalculatedRevenueDate.OptionListId = ((MxField)oCampList[i].CalculatedRevenueDate).OptionListId;
          ReturnValue[i].CalculatedRevenueDate.ResourceId = ((MxField)oCampList[i].CalculatedRevenueDate).ResourceId;
          // The Modifiable flag of this calculated date is passed on as read, so a client that
          // checks it gets the library's answer, not one imposed here.
          ReturnValue[i].CalculatedRevenueDate.Modifiable = ((MxField)oCampList[i].CalculatedRevenueDate).Modifiable;
          ReturnValue[i].CalculatedRevenueDate.FieldLabel = ((MxField)oCampList[i].CalculatedRevenueDate).FieldLabel;
          ReturnValue[i].CalculatedRevenueDate.FieldName = ((MxField)oCampList[i].CalculatedRevenueDate).FieldName;
          ReturnValue[i].CalculatedRevenueDate.Tag = ((MxField)oCampList[i].CalculatedRevenueDate).Tag;
          // CalculatedWonRevenue uses the numeric sequence. Its value is copied as read, not
          // worked out here.
          ReturnValue[i].CalculatedWonRevenue.DecimalPlaces = oCampList[i].CalculatedWonRevenue.DecimalPlaces;
          ReturnValue[i].CalculatedWonRevenue.MaximumValue = oCampList[i].CalculatedWonRevenue.MaximumValue;
          ReturnValue[i].CalculatedWonRevenue.MinimumValue = oCampList[i].CalculatedWonRevenue.MinimumValue;
          // CalculatedWonRevenue and CalculatedInProgressRevenue are copied separately. This
          // method neither forms their sum nor compares it with ActualRevenue or ForecastRevenue.
          ReturnValue[i].CalculatedWonRevenue.Value = oCampList[i].CalculatedWonRevenue.Value;
          ReturnValue[i].CalculatedWonRevenue.Key = ((MxField)oCampList[i].CalculatedWonRevenue).Key;
          ReturnValue[i].CalculatedWonRevenue.OptionListDefined = ((MxField)oCampList[i].CalculatedWonRevenue).OptionListDefined;
          ReturnValue[i].CalculatedWonRevenue.OptionListExclusive = ((MxField)oCampList[i].CalculatedWonRevenue).OptionListExclusive;
          ReturnValue[i].CalculatedWonRevenue.Mandatory = ((MxField)oCampList[i].CalculatedWonRevenue).Mandatory;
          ReturnValue[i].CalculatedWonRevenue.OptionListId = ((MxField)oCampList[i].CalculatedWonRevenue).OptionListId;
          ReturnValue[i].CalculatedWonRevenue.ResourceId = ((MxField)oCampList[i].CalculatedWonRevenue).ResourceId;
          ReturnValue[i].CalculatedWonRevenue.Modifiable = ((MxField)oCampList[i].CalculatedWonRevenue).Modifiable;
          ReturnValue[i].CalculatedWonRevenue.FieldLabel = ((MxField)oCampList[i].CalculatedWonRevenue).FieldLabel;
          ReturnValue[i].CalculatedWonRevenue.FieldName = ((MxField)oCampList[i].CalculatedWonRevenue).FieldName;
          ReturnValue[i].CalculatedWonRevenue.Tag = ((MxField)oCampList[i].CalculatedWonRevenue).Tag;
          // CalculatedInProgressRevenue uses the numeric sequence. Like the other calculated
          // fields, its value is copied as read.
          ReturnValue[i].CalculatedInProgressRevenue.DecimalPlaces = oCampList[i].CalculatedInProgressRevenue.DecimalPlaces;
          ReturnValue[i].CalculatedInProgressRevenue.MaximumValue = oCampList[i].CalculatedInProgressRevenue.MaximumValue;
          ReturnValue[i].CalculatedInProgressRevenue.MinimumValue = oCampList[i].CalculatedInProgressRevenue.MinimumValue;
          // The in-progress figure is sent as the library reports it, whatever Status says. A
          // completed campaign's in-progress value is not zeroed here.
          ReturnValue[i].CalculatedInProgressRevenue.Value = oCampList[i].CalculatedInProgressRevenue.Value;
          ReturnValue[i].CalculatedInProgressRevenue.Key = ((MxField)oCampList[i].CalculatedInProgressRevenue).Key;
          ReturnValue[i].CalculatedInProgressRevenue.OptionListDefined = ((MxField)oCampList[i].CalculatedInProgressRevenue).OptionListDefined;
          ReturnValue[i].CalculatedInProgressRevenue.OptionListExclusive = ((MxField)oCampList[i].CalculatedInProgressRevenue).OptionListExclusive;
          ReturnValue[i].CalculatedInProgressRevenue.Mandatory = ((MxField)oCampList[i].CalculatedInProgressRevenue).Mandatory;
          ReturnValue[i].CalculatedInProgressRevenue.OptionListId = ((MxField)oCampList[i].CalculatedInProgressRevenue).OptionListId;
          ReturnValue[i].CalculatedInProgressRevenue.ResourceId = ((MxField)oCampList[i].CalculatedInProgressRevenue).ResourceId;
          ReturnValue[i].CalculatedInProgressRevenue.Modifiable = ((MxField)oCampList[i].CalculatedInProgressRevenue).Modifiable;
          ReturnValue[i].CalculatedInProgressRevenue.FieldLabel = ((MxField)oCampList[i].CalculatedInProgressRevenue).FieldLabel;
          ReturnValue[i].CalculatedInProgressRevenue.FieldName = ((MxField)oCampList[i].CalculatedInProgressRevenue).FieldName;
          ReturnValue[i].CalculatedInProgressRevenue.Tag = ((MxField)oCampList[i].CalculatedInProgressRevenue).Tag;
          // ModifiedBy is copied as a text field. Its key rules come from the library, just as
          // Creator's do.
          ReturnValue[i].ModifiedBy.MustBeUserOrGroupKey = oCampList[i].ModifiedBy.MustBeUserOrGroupKey;
          ReturnValue[i].ModifiedBy.MustBeUserKey = oCampList[i].ModifiedBy.MustBeUserKey;
          ReturnValue[i].ModifiedBy.MaximumCharacters = oCampList[i].ModifiedBy.MaximumCharacters;
          ReturnValue[i].ModifiedBy.MinimumCharacters = oCampList[i].ModifiedBy.MinimumCharacters;
          // ModifiedBy's Value is compared with neither Creator nor the login string. Each
          // user-related field is sent exactly as the library holds it.
          ReturnValue[i].ModifiedBy.Value = oCampList[i].ModifiedBy.Value;
          ReturnValue[i].ModifiedBy.Key = ((MxField)oCampList[i].ModifiedBy).Key;
          ReturnValue[i].ModifiedBy.OptionListDefined = ((MxField)oCampList[i].ModifiedBy).OptionListDefined;
          ReturnValue[i].ModifiedBy.OptionListExclusive = ((MxField)oCampList[i].ModifiedBy).OptionListExclusive;
          // ModifiedBy's Mandatory flag is copied as read. This method fills in no modifier when
          // the value is empty.
          ReturnValue[i].ModifiedBy.Mandatory = ((MxField)oCampList[i].ModifiedBy).Mandatory;
          ReturnValue[i].ModifiedBy.OptionListId = ((MxField)oCampList[i].ModifiedBy).OptionListId;
          ReturnValue[i].ModifiedBy.ResourceId = ((MxField)oCampList[i].ModifiedBy).ResourceId;
          ReturnValue[i].ModifiedBy.Modifiable = ((MxField)oCampList[i].ModifiedBy).Modifiable;
          ReturnValue[i].ModifiedBy.FieldLabel = ((MxField)oCampList[i].ModifiedBy).FieldLabel;
          ReturnValue[i].ModifiedBy.FieldName = ((MxField)oCampList[i].ModifiedBy).FieldName;
          ReturnValue[i].ModifiedBy.Tag = ((MxField)oCampList[i].ModifiedBy).Tag;
          // LastUpdateDate uses the date sequence and gets the same static patterns as every other
          // date.
          ReturnValue[i].LastUpdateDate.NullPossible = oCampList[i].LastUpdateDate.NullPossible;
          ReturnValue[i].LastUpdateDate.TimeValue = oCampList[i].LastUpdateDate.TimeValue;
          ReturnValue[i].LastUpdateDate.DateValue = oCampList[i].LastUpdateDate.DateValue;
          // LastUpdateDate's Value is copied without any comparison to LastModifyDate or
          // CreationDate, so their relative order in the response is whatever the library reports.
          ReturnValue[i].LastUpdateDate.Value = oCampList[i].LastUpdateDate.Value;
          ReturnValue[i].LastUpdateDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
          ReturnValue[i].LastUpdateDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
          ReturnValue[i].LastUpdateDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
          ReturnValue[i].LastUpdateDate.Key = ((MxField)oCampList[i].LastUpdateDate).Key;
          ReturnValue[i].LastUpdateDate.OptionListDefined = ((MxField)oCampList[i].LastUpdateDate).OptionListDefined;
          ReturnValue[i].LastUpdateDate.OptionListExclusive = ((MxField)oCampList[i].LastUpdateDate).OptionListExclusive;
          ReturnValue[i].LastUpdateDate.Mandatory = ((MxField)oCampList[i].LastUpdateDate).Mandatory;
          ReturnValue[i].LastUpdateDate.OptionListId = ((MxField)oCampList[i].LastUpdateDate).OptionListId;
          ReturnValue[i].LastUpdateDate.ResourceId = ((MxField)oCampList[i].LastUpdateDate).ResourceId;
          ReturnValue[i].LastUpdateDate.Modifiable = ((MxField)oCampList[i].LastUpdateDate).Modifiable;
          ReturnValue[i].LastUpdateDate.FieldLabel = ((MxField)oCampList[i].LastUpdateDate).FieldLabel;
          ReturnValue[i].LastUpdateDate.FieldName = ((MxField)oCampList[i].LastUpdateDate).FieldName;
          ReturnValue[i].LastUpdateDate.Tag = ((MxField)oCampList[i].LastUpdateDate).Tag;
          // StatusName is a text field. It is separate from Status, which is copied whole further
          // down.
          ReturnValue[i].StatusName.MustBeUserOrGroupKey = oCampList[i].StatusName.MustBeUserOrGroupKey;
          ReturnValue[i].StatusName.MustBeUserKey = oCampList[i].StatusName.MustBeUserKey;
          ReturnValue[i].StatusName.MaximumCharacters = oCampList[i].StatusName.MaximumCharacters;
          ReturnValue[i].StatusName.MinimumCharacters = oCampList[i].StatusName.MinimumCharacters;
          // StatusName's Value is copied as text and is not derived from Status. If the library's
          // name and the Status value disagree, the response carries both as read.
          ReturnValue[i].StatusName.Value = oCampList[i].StatusName.Value;
          ReturnValue[i].StatusName.Key = ((MxField)oCampList[i].StatusName).Key;
          ReturnValue[i].StatusName.OptionListDefined = ((MxField)oCampList[i].StatusName).OptionListDefined;
          ReturnValue[i].StatusName.OptionListExclusive = ((MxField)oCampList[i].StatusName).OptionListExclusive;
          ReturnValue[i].StatusName.Mandatory = ((MxField)oCampList[i].StatusName).Mandatory;
          ReturnValue[i].StatusName.OptionListId = ((MxField)oCampList[i].StatusName).OptionListId;
          ReturnValue[i].StatusName.ResourceId = ((MxField)oCampList[i].StatusName).ResourceId;
          // StatusName's Modifiable flag belongs to the text field only. Status itself is copied
          // as a single value and carries no such flag in this branch.
          ReturnValue[i].StatusName.Modifiable = ((MxField)oCampList[i].StatusName).Modifiable;
          ReturnValue[i].StatusName.FieldLabel = ((MxField)oCampList[i].StatusName).FieldLabel;
          ReturnValue[i].StatusName.FieldName = ((MxField)oCampList[i].StatusName).FieldName;
          ReturnValue[i].StatusName.Tag = ((MxField)oCampList[i].StatusName).Tag;
          // CampaignId is copied as a text field with its own Key. That field key is not the
          // campaign key copied at the end.
          ReturnValue[i].CampaignId.MustBeUserOrGroupKey = oCampList[i].CampaignId.MustBeUserOrGroupKey;
          ReturnValue[i].CampaignId.MustBeUserKey = oCampList[i].CampaignId.MustBeUserKey;
          ReturnValue[i].CampaignId.MaximumCharacters = oCampList[i].CampaignId.MaximumCharacters;
          ReturnValue[i].CampaignId.MinimumCharacters = oCampList[i].CampaignId.MinimumCharacters;
          // CampaignId's Value is a text value with character limits, read like any other text
          // field. It is not compared with the campaign's own Key at the end of this branch, and
          // both reach the client.
          ReturnValue[i].CampaignId.Value = oCampList[i].CampaignId.Value;
          ReturnValue[i].CampaignId.Key = ((MxField)oCampList[i].CampaignId).Key;
          ReturnValue[i].CampaignId.OptionListDefined = ((MxField)oCampList[i].CampaignId).OptionListDefined;
          ReturnValue[i].CampaignId.OptionListExclusive = ((MxField)oCampList[i].CampaignId).OptionListExclusive;
          ReturnValue[i].CampaignId.Mandatory = ((MxField)oCampList[i].CampaignId).Mandatory;
          ReturnValue[i].CampaignId.OptionListId = ((MxField)oCampList[i].CampaignId).OptionListId;
          ReturnValue[i].CampaignId.ResourceId = ((MxField)oCampList[i].CampaignId).ResourceId;
          ReturnValue[i].CampaignId.Modifiable = ((MxField)oCampList[i].CampaignId).Modifiable;
          ReturnValue[i].CampaignId.FieldLabel = ((MxField)oCampList[i].CampaignId).FieldLabel;
          ReturnValue[i].CampaignId.FieldName = ((MxField)oCampList[i].CampaignId).FieldName;
          ReturnValue[i].CampaignId.Tag = ((MxField)oCampList[i].CampaignId).Tag;
          // Team follows the text-field sequence, and TeamLeader is copied separately below.
          ReturnValue[i].Team.MustBeUserOrGroupKey = oCampList[i].Team.MustBeUserOrGroupKey;
          ReturnValue[i].Team.MustBeUserKey = oCampList[i].Team.MustBeUserKey;
          ReturnValue[i].Team.MaximumCharacters = oCampList[i].Team.MaximumCharacters;
          ReturnValue[i].Team.MinimumCharacters = oCampList[i].Team.MinimumCharacters;
          // Team's Value is copied as a single text value. This method neither expands it into
          // members nor checks it against TeamLeader.
          ReturnValue[i].Team.Value = oCampList[i].Team.Value;
          ReturnValue[i].Team.Key = ((MxField)oCampList[i].Team).Key;
          ReturnValue[i].Team.OptionListDefined = ((MxField)oCampList[i].Team).OptionListDefined;
          ReturnValue[i].Team.OptionListExclusive = ((MxField)oCampList[i].Team).OptionListExclusive;
          ReturnValue[i].Team.Mandatory = ((MxField)oCampList[i].Team).Mandatory;
          ReturnValue[i].Team.OptionListId = ((MxField)oCampList[i].Team).OptionListId;
          ReturnValue[i].Team.ResourceId = ((MxField)oCampList[i].Team).ResourceId;
          ReturnValue[i].Team.Modifiable = ((MxField)oCampList[i].Team).Modifiable;
          ReturnValue[i].Team.FieldLabel = ((MxField)oCampList[i].Team).FieldLabel;
          ReturnValue[i].Team.FieldName = ((MxField)oCampList[i].Team).FieldName;
          ReturnValue[i].Team.Tag = ((MxField)oCampList[i].Team).Tag;
          // Template follows the text-field sequence, separate from TemplateName above.
          ReturnValue[i].Template.MustBeUserOrGroupKey = oCampList[i].Template.MustBeUserOrGroupKey;
          ReturnValue[i].Template.MustBeUserKey = oCampList[i].Template.MustBeUserKey;
          ReturnValue[i].Template.MaximumCharacters = oCampList[i].Template.MaximumCharacters;
          ReturnValue[i].Template.MinimumCharacters = oCampList[i].Template.MinimumCharacters;
          // Template's Value is copied independently of TemplateName. The response can therefore
          // carry a Template value with an empty TemplateName, or the reverse, exactly as the
          // library reports them.
          ReturnValue[i].Template.Value = oCampList[i].Template.Value;
          ReturnValue[i].Template.Key = ((MxField)oCampList[i].Template).Key;
          ReturnValue[i].Template.OptionListDefined = ((MxField)oCampList[i].Template).OptionListDefined;
          ReturnValue[i].Template.OptionListExclusive = ((MxField)oCampList[i].Template).OptionListExclusive;
          ReturnValue[i].Template.Mandatory = ((MxField)oCampList[i].Template).Mandatory;
          ReturnValue[i].Template.OptionListId = ((MxField)oCampList[i].Template).OptionListId;
          ReturnValue[i].Template.ResourceId = ((MxField)oCampList[i].Template).ResourceId;
          ReturnValue[i].Template.Modifiable = ((MxField)oCampList[i].Template).Modifiable;
          ReturnValue[i].Template.FieldLabel = ((MxField)oCampList[i].Template).FieldLabel;
          ReturnValue[i].Template.FieldName = ((MxField)oCampList[i].Template).FieldName;
          ReturnValue[i].Template.Tag = ((MxField)oCampList[i].Template).Tag;
          // TypeName is the text field. Type, below, is copied with value limits instead of
          // character limits.
          ReturnValue[i].TypeName.MustBeUserOrGroupKey = oCampList[i].TypeName.MustBeUserOrGroupKey;
          ReturnValue[i].TypeName.MustBeUserKey = oCampList[i].TypeName.MustBeUserKey;
          ReturnValue[i].TypeName.MaximumCharacters = oCampList[i].TypeName.MaximumCharacters;
          ReturnValue[i].TypeName.MinimumCharacters = oCampList[i].TypeName.MinimumCharacters;
          // TypeName's Value is neither derived from Type's Value below nor checked against it.
          // Both are copied from their own fields.
          ReturnValue[i].TypeName.Value = oCampList[i].TypeName.Value;
          ReturnValue[i].TypeName.Key = ((MxField)oCampList[i].TypeName).Key;
          ReturnValue[i].TypeName.OptionListDefined = ((MxField)oCampList[i].TypeName).OptionListDefined;
          ReturnValue[i].TypeName.OptionListExclusive = ((MxField)oCampList[i].TypeName).OptionListExclusive;
          ReturnValue[i].TypeName.Mandatory = ((MxField)oCampList[i].TypeName).Mandatory;
          ReturnValue[i].TypeName.OptionListId = ((MxField)oCampList[i].TypeName).OptionListId;
          ReturnValue[i].TypeName.ResourceId = ((MxField)oCampList[i].TypeName).ResourceId;
          ReturnValue[i].TypeName.Modifiable = ((MxField)oCampList[i].TypeName).Modifiable;
          ReturnValue[i].TypeName.FieldLabel = ((MxField)oCampList[i].TypeName).FieldLabel;
          ReturnValue[i].TypeName.FieldName = ((MxField)oCampList[i].TypeName).FieldName;
          ReturnValue[i].TypeName.Tag = ((MxField)oCampList[i].TypeName).Tag;
          // These two flags are copied as plain values, not as field objects, so they have no
          // rules, key or label of their own.
          ReturnValue[i].IsProductsServicesMandatory = oCampList[i].IsProductsServicesMandatory;
          // Neither flag is checked against any product or category data here. This branch sends
          // only the two flags, and no product or category lists from this method.
          ReturnValue[i].IsCategoriesMandatory = oCampList[i].IsCategoriesMandatory;
          // Type carries Value, MaximumValue and MinimumValue but no DecimalPlaces. Value is
          // assigned before the limits here, while the money fields assign the limits first. If
          // the transport setters ever check Value against the limits, the two orders behave
          // differently.
          ReturnValue[i].Type.Value = oCampList[i].Type.Value;
          // Type's range comes after its Value, so at the moment Value is set, the transport Type
          // still holds the limits it was created with.
          ReturnValue[i].Type.MaximumValue = oCampList[i].Type.MaximumValue;
          ReturnValue[i].Type.MinimumValue = oCampList[i].Type.MinimumValue;
          ReturnValue[i].Type.Key = ((MxField)oCampList[i].Type).Key;
          // Type carries the same option list members as the other fields. They are copied as
          // read, with no check that Value is among the listed options.
          ReturnValue[i].Type.OptionListDefined = ((MxField)oCampList[i].Type).OptionListDefined;
          ReturnValue[i].Type.OptionListExclusive = ((MxField)oCampList[i].Type).OptionListExclusive;
          ReturnValue[i].Type.Mandatory = ((MxField)oCampList[i].Type).Mandatory;
          ReturnValue[i].Type.OptionListId = ((MxField)oCampList[i].Type).OptionListId;
          ReturnValue[i].Type.ResourceId = ((MxField)oCampList[i].Type).ResourceId;
          ReturnValue[i].Type.Modifiable = ((MxField)oCampList[i].Type).Modifiable;
          ReturnValue[i].Type.FieldLabel = ((MxField)oCampList[i].Type).FieldLabel;
          ReturnValue[i].Type.FieldName = ((MxField)oCampList[i].Type).FieldName;
          ReturnValue[i].Type.Tag = ((MxField)oCampList[i].Type).Tag;
          // Status is copied as a single value, not member by member. It has no Key, Mandatory or
          // other field rules here, unlike StatusName.
          ReturnValue[i].Status = oCampList[i].Status;
          // TeamLeader follows the text-field sequence, with the same key rules as Creator and
          // Owner.
          ReturnValue[i].TeamLeader.MustBeUserOrGroupKey = oCampList[i].TeamLeader.MustBeUserOrGroupKey;
          ReturnValue[i].TeamLeader.MustBeUserKey = oCampList[i].TeamLeader.MustBeUserKey;
          ReturnValue[i].TeamLeader.MaximumCharacters = oCampList[i].TeamLeader.MaximumCharacters;
          ReturnValue[i].TeamLeader.MinimumCharacters = oCampList[i].TeamLeader.MinimumCharacters;
          // TeamLeader's Value is not checked against Team's Value. This method makes no
          // membership test between the two.
          ReturnValue[i].TeamLeader.Value = oCampList[i].TeamLeader.Value;
          ReturnValue[i].TeamLeader.Key = ((MxField)oCampList[i].TeamLeader).Key;
          ReturnValue[i].TeamLeader.OptionListDefined = ((MxField)oCampList[i].TeamLeader).OptionListDefined;
          ReturnValue[i].TeamLeader.OptionListExclusive = ((MxField)oCampList[i].TeamLeader).OptionListExclusive;
          ReturnValue[i].TeamLeader.Mandatory = ((MxField)oCampList[i].TeamLeader).Mandatory;
          ReturnValue[i].TeamLeader.OptionListId = ((MxField)oCampList[i].TeamLeader).OptionListId;
          ReturnValue[i].TeamLeader.ResourceId = ((MxField)oCampList[i].TeamLeader).ResourceId;
          // TeamLeader's Modifiable flag is passed on as read, like those of Creator and Owner,
          // with no rule added here.
          ReturnValue[i].TeamLeader.Modifiable = ((MxField)oCampList[i].TeamLeader).Modifiable;
          ReturnValue[i].TeamLeader.FieldLabel = ((MxField)oCampList[i].TeamLeader).FieldLabel;
          ReturnValue[i].TeamLeader.FieldName = ((MxField)oCampList[i].TeamLeader).FieldName;
          ReturnValue[i].TeamLeader.Tag = ((MxField)oCampList[i].TeamLeader).Tag;
          // Objective is the last field copied member by member. After it, only the campaign-level
          // values remain.
          ReturnValue[i].Objective.MustBeUserOrGroupKey = oCampList[i].Objective.MustBeUserOrGroupKey;
          ReturnValue[i].Objective.MustBeUserKey = oCampList[i].Objective.MustBeUserKey;
          ReturnValue[i].Objective.MaximumCharacters = oCampList[i].Objective.MaximumCharacters;
          ReturnValue[i].Objective.MinimumCharacters = oCampList[i].Objective.MinimumCharacters;
          // Objective's Value is copied like the other text fields, with its limits read from
          // Objective itself rather than shared with Description or Reason.
          ReturnValue[i].Objective.Value = oCampList[i].Objective.Value;
          ReturnValue[i].Objective.Key = ((MxField)oCampList[i].Objective).Key;
          ReturnValue[i].Objective.OptionListDefined = ((MxField)oCampList[i].Objective).OptionListDefined;
          ReturnValue[i].Objective.OptionListExclusive = ((MxField)oCampList[i].Objective).OptionListExclusive;
          ReturnValue[i].Objective.Mandatory = ((MxField)oCampList[i].Objective).Mandatory;
          ReturnValue[i].Objective.OptionListId = ((MxField)oCampList[i].Objective).OptionListId;
          ReturnValue[i].Objective.ResourceId = ((MxField)oCampList[i].Objective).ResourceId;
          // Objective's Modifiable flag is the last Modifiable copied for a plain campaign.
          // OwnerAddressBook and the campaign Key that follow carry no such flag.
          ReturnValue[i].Objective.Modifiable = ((MxField)oCampList[i].Objective).Modifiable;
          ReturnValue[i].Objective.FieldLabel = ((MxField)oCampList[i].Objective).FieldLabel;
          ReturnValue[i].Objective.FieldName = ((MxField)oCampList[i].Objective).FieldName;
          ReturnValue[i].Objective.Tag = ((MxField)oCampList[i].Objective).Tag;
          // This is read through the MxAbObject view of the campaign. It is a campaign-level
          // value, not a field, so it has no rules, label or field key.
          ReturnValue[i].OwnerAddressBook = ((MxAbObject)oCampList[i]).OwnerAddressBook;
          // This is the campaign's own key, read through MxObject. It is separate from the
          // per-field Key values copied above.
          ReturnValue[i].Key = ((MxObject)oCampList[i]).Key;
        }
      }
    }
    catch (MxException e)
    {
      // Only MxException is caught here. Any other exception leaves the method, and ASMX reports
      // it to the caller as a SOAP fault, not through errMsg; that includes a
      // NullReferenceException from a missing field object. If the exception comes after line 27,
      // ReturnValue already points at the new array and is not reset. Entries before the failing
      // index are complete. The failing entry may be partly filled, and the entries after it are
      // still null. If it comes earlier, ReturnValue keeps whatever the caller sent in.
      functionReturnValue = false;
      // errMsg is created only here, so a non-null errMsg always comes with a false return.
      errMsg = new ErrorMessage();
      // Detail and Message come from the exception's ErrorDetail and ErrorMessage. The exception's
      // Message property is not used.
      errMsg.Detail = e.ErrorDetail;
      // Detail is assigned before Message, and neither is checked for null or emptiness. A caller
      // has to test the bool return to detect failure, not whether Message is empty.
      errMsg.Message = e.ErrorMessage;
    }
    // True means no MxException was caught. ReturnValue then has one entry per list entry, with
    // nulls kept in place.
    return functionReturnValue;
  }

}
