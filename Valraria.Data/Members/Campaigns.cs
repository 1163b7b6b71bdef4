using System;
using System.Collections;
using System.Collections.Generic;

namespace Valraria.Data
{
	[Serializable]
	public class AutomatedCampaignList : MxList<AutomatedCampaign> { }

	[Serializable]
	public class CampaignReasonList : MxList<CampaignReason> { }

	[Serializable]
	public class AutoCampaignActivityList : MxList<AutoCampaignActivity> { }

	[Serializable]
	public class AutoCampaignSubscribedActivityStatusList : MxList<AutoCampaignSubscribedActivityStatus> { }

	/// <summary>Called for each field that a column's text merges; may change the merged value.</summary>
	public delegate bool ColumnSetup_FieldMergingHandler(MxAbObject record, string fieldId, ref string mergeValue);

	public partial class MxAccess
	{
		/// <summary>The traditional and automated campaigns that match the search, at most max of them (all when max is 0 or less).</summary>
		protected CampaignList ReadCampaigns(string search, int max)
		{
			CampaignList list = new CampaignList();
			foreach (Campaign c in ReadObjects<Campaign, CampaignList>(null)) if (IsCampaignFound(search, c)) list.Add(c);
			foreach (AutomatedCampaign c in ReadObjects<AutomatedCampaign, AutomatedCampaignList>(null)) if (IsCampaignFound(search, c)) list.Add(c);
			while (max > 0 && list.Count > max) list.RemoveAt(list.Count - 1);
			return Campaign.WithStatusNames(list);
		}

		/// <summary>Whether the campaign matches the search; its status is searched by its number (EQ(Status,2)), as the portals' searches and filters give it.</summary>
		private bool IsCampaignFound(string search, Campaign c)
		{
			if (string.IsNullOrEmpty(search)) return true;
			Dictionary<string, string> values = AbStore.Values(c);
			values["Status"] = ((int)c.Status).ToString();
			return MxSearchString.Matches(search, c.Key, values, InFavoriteList);
		}
	}

	public partial class CampaignAccountAccess
	{
		public void Delete(string key) { DeleteObject<CampaignAccount>(key); }
	}

	public partial class OptionAccess
	{
		/// <summary>All the users of the address book, in the order they were added.</summary>
	}

	public partial class ColumnSetupAccess
	{
		/// <summary>Raised for each field merged into a column's text of a view ("{M.Type}", "{C.Name}" ...).</summary>
		public event ColumnSetup_FieldMergingHandler OnColFieldMerging;

		/// <summary>The totals of the setup's columns over the campaigns of the keys, by column key (see GetAbEntryRunningTotals).</summary>
		public Hashtable GetCampaignRunningTotals(string columnSetupKey, ArrayList keys, string cultureName)
		{
			if (keys == null || keys.Count == 0) return new Hashtable();
			return Totals(columnSetupKey, ReadCampaignView(columnSetupKey, MxSearchString.MakeLIST(keys), 0, cultureName), cultureName);
		}
	}

	[Serializable]
	public class MessageBodyTemplateList : MxList<MessageBodyTemplate> { }

	public partial class CampaignAccess
	{
		/// <summary>The message body templates of the library, in the order they were added.</summary>
		public MessageBodyTemplateList ReadMessageBodyTemplateList() { return ReadObjects<MessageBodyTemplate, MessageBodyTemplateList>(null); }

		/// <summary>Stores a new message body (an item of the library or a template) with its text; one without a name is refused.</summary>
		public void InsertMessageBodyTemplate(MessageBodyTemplate template, string data)
		{
			if (template.Name.IsEmpty) throw new MxValidationException("The message body has no name.");
			InsertObject(template);
			Store.Execute("INSERT OR REPLACE INTO MxObjects (Type, Key, Data) VALUES ('MessageBodyData', @p0, @p1)", template.Key, data ?? "");
		}

		public void InsertMessageBody(MessageBodyItem item, string data) { InsertMessageBodyTemplate(item, data); }

		public void UpdateMessageBodyTemplate(MessageBodyTemplate template)
		{
			if (template.Name.IsEmpty) throw new MxValidationException("The message body has no name.");
			UpdateObject(template);
		}

		public MessageBodyItem GetCampaignActivityMessageBody(string messageBodyKey) { return ReadObject<MessageBodyItem>(messageBodyKey); }

		public CampaignList ReadListFull(string search, ArrayList udfList, int max) { return WithUdfFields(ReadCampaigns(search, max), udfList); }

		public void SaveKeyFieldSettings(string keyFieldListKey) { SaveSettingString(UserKey, "CampaignKeyFields", keyFieldListKey); }

		public void DeleteMessageBodyTemplate(string key) { DeleteObject<MessageBodyTemplate>(key); }

		/// <summary>Stores a new campaign (traditional or automated); one without a name is refused. An automated campaign without a template gets its own, named after it, which its activities join.</summary>
		public void Insert(Campaign campaign)
		{
			if (campaign.Name.IsEmpty) throw new MxValidationException("The campaign has no name.");
			if (campaign is AutomatedCampaign && campaign.Template.IsEmpty)
			{
				AutoCampaignTemplate template = new AutoCampaignTemplate();
				template.Name.Value = campaign.Name.Value;
				template.Description.Value = campaign.Description.Value;
				InsertObject(template);
				campaign.Template.Value = template.Key;
				campaign.TemplateName.Value = template.Name.Value;
			}
			campaign.CreationDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			campaign.Creator.Value = User.GetUserIdFromKey(UserKey);
			if (campaign.Owner.IsEmpty) campaign.Owner.Value = UserKey;
			campaign.LastUpdateDate.Value = campaign.CreationDate.Value;
			campaign.ModifiedBy.Value = campaign.Creator.Value;
			InsertObject(campaign);
		}

		/// <summary>Stores the campaign (a new one, whose key names only its kind, as Insert does); one without a name is refused. An automated campaign keeps its running totals.</summary>
		public void Update(Campaign campaign)
		{
			if (string.IsNullOrEmpty(campaign.Key) || campaign.Key.EndsWith("-")) { Insert(campaign); return; }
			if (campaign.Name.IsEmpty) throw new MxValidationException("The campaign has no name.");
			campaign.LastModifyDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			campaign.ModifiedBy.Value = User.GetUserIdFromKey(UserKey);
			campaign.LastUpdateDate.Value = campaign.LastModifyDate.Value;
			UpdateObject(campaign);
			if (campaign is AutomatedCampaign) Totals((AutomatedCampaign)campaign);
		}

		/// <summary>The campaign reasons of the type (completion, suspension or abandon), in the order they were added.</summary>
		public CampaignReasonList ReadCampaignReasonList(CampaignReasonType type)
		{
			CampaignReasonList list = new CampaignReasonList();
			foreach (CampaignReason r in Store.ReadAll<CampaignReason>()) if (r.Type == type) list.Add(r);
			return list;
		}

		/// <summary>The activities (e-mail, fax, print) of the automated campaign template, in the order they were added.</summary>
		public AutoCampaignActivityList ReadAutomatedCampaignActivityList(string templateKey)
		{
			AutoCampaignActivityList list = new AutoCampaignActivityList();
			foreach (AutoCampaignActivity a in AllActivities()) if (a.AutoCampaignTemplate == templateKey) list.Add(a);
			return list;
		}

		private List<AutoCampaignActivity> AllActivities()
		{
			List<AutoCampaignActivity> all = new List<AutoCampaignActivity>();
			foreach (AutoCampaignActivity a in Store.ReadAll<AutoCampaignEmailActivity>()) all.Add(a);
			foreach (AutoCampaignActivity a in Store.ReadAll<AutoCampaignFaxActivity>()) all.Add(a);
			foreach (AutoCampaignActivity a in Store.ReadAll<AutoCampaignPrintActivity>()) all.Add(a);
			foreach (AutoCampaignActivity a in Store.ReadAll<AutoCampaignActivity>()) all.Add(a);
			return all;
		}

		/// <summary>The states of the subscribers in the activities: of the campaign, of the activity, or both (null for any).</summary>
		public AutoCampaignSubscribedActivityStatusList ReadSubscribedCampaignActivityStatusList(string campaignKey, string activityKey)
		{
			AutoCampaignSubscribedActivityStatusList list = new AutoCampaignSubscribedActivityStatusList();
			foreach (AutoCampaignSubscribedActivityStatus s in Store.ReadAll<AutoCampaignSubscribedActivityStatus>())
				if ((campaignKey == null || s.Campaign == campaignKey) && (activityKey == null || s.CampaignActivity == activityKey)) list.Add(s);
			return list;
		}

		private string[] Recipients(string campaignKey, string activityKey, Predicate<AutoCampaignSubscribedActivityStatus> match) { return Recipients(Store, campaignKey, activityKey, match); }

		private static string[] Recipients(AbStore store, string campaignKey, string activityKey, Predicate<AutoCampaignSubscribedActivityStatus> match)
		{
			List<string> keys = new List<string>();
			foreach (AutoCampaignSubscribedActivityStatus s in store.ReadAll<AutoCampaignSubscribedActivityStatus>())
				if ((campaignKey == null || s.Campaign == campaignKey) && (activityKey == null || s.CampaignActivity == activityKey) && match(s) && !keys.Contains(s.Subscriber)) keys.Add(s.Subscriber);
			return keys.ToArray();
		}

		private static bool Opened(AutoCampaignSubscribedActivityStatus s) { return s.NumberOfOpenedEmail.Value > 0; }
		private static bool Unsubscribed(AutoCampaignSubscribedActivityStatus s) { return s.NumberOfUnsubscribedClicked.Value > 0; }

		private static Predicate<AutoCampaignSubscribedActivityStatus> ClickedThrough(string[] links)
		{
			return delegate (AutoCampaignSubscribedActivityStatus s)
			{
				MxInteger[] counts = Clicks(s);
				for (int i = 0; i < counts.Length; i++)
					if (counts[i].Value > 0 && (links == null || Array.IndexOf(links, "ClickedLink" + (i == 0 ? "" : i.ToString())) >= 0)) return true;
				return false;
			};
		}

		/// <summary>The entries that the activity (any of the campaign's when null) was run for.</summary>
		public string[] RetrieveAllAbEntryKeys(string campaignKey, string activityKey) { return Recipients(campaignKey, activityKey, delegate (AutoCampaignSubscribedActivityStatus s) { return true; }); }

		/// <summary>The entries that the activity failed to reach.</summary>
		public string[] RetrieveUnsuccessfulAbEntryKeys(string campaignKey, string activityKey)
		{
			return Recipients(campaignKey, activityKey, delegate (AutoCampaignSubscribedActivityStatus s) { return s.ActivityStatus == ActivitySubscriberStatus.Failed || s.ActivityStatus == ActivitySubscriberStatus.TestFailed; });
		}

		/// <summary>The entries that opened the activity's e-mail.</summary>
		public string[] RetrieveOpenedEmailAbEntryKeys(string campaignKey, string activityKey)
		{
			return Recipients(campaignKey, activityKey, Opened);
		}

		/// <summary>The entries that clicked one of the links ("ClickedLink", "ClickedLink1" ... "ClickedLink4"; any link when null).</summary>
		public string[] RetrieveClickedThroughAbEntryKeys(string campaignKey, string activityKey, string[] links)
		{
			return Recipients(campaignKey, activityKey, ClickedThrough(links));
		}

		/// <summary>The entries that unsubscribed through the activity's e-mail.</summary>
		public string[] RetrieveUnsubscribedAbEntryKeys(string campaignKey, string activityKey)
		{
			return Recipients(campaignKey, activityKey, Unsubscribed);
		}

		private static MxInteger[] Clicks(AutoCampaignSubscribedActivityStatus s)
		{
			return new MxInteger[] { s.NumberOfClickedLink, s.NumberOfClickedLink1, s.NumberOfClickedLink2, s.NumberOfClickedLink3, s.NumberOfClickedLink4 };
		}

		/// <summary>Subscribes the entry to the automated campaign (as a tester with test); null when it is subscribed already.</summary>
		public AutoCampaignSubscriber AddAutoCampaignSubscriber(string campaignKey, string entryKey, bool test)
		{
			AutomatedCampaign campaign = ReadObject<AutomatedCampaign>(campaignKey);
			AbEntryList entries = new AbEntryAccess(LoginString).ReadList(MxSearchString.MakeKEY(entryKey), 1);
			if (entries.Count == 0) throw new MxRecordNotFoundException("The entry was not found.");
			AbEntry entry = entries[0];
			foreach (AutoCampaignSubscriber s in ReadAutoCampaignSubscriberList(campaignKey, test)) if (s.Subscriber == entryKey) return null;
			AutoCampaignSubscriber subscriber = new AutoCampaignSubscriber();
			subscriber.Campaign = campaign.Key;
			subscriber.Subscriber = entryKey;
			subscriber.SubscriberName = entry.FullName.Value;
			subscriber.SubscriberEmail = entry.EmailAddress1.Value;
			MxString[] phones = { entry.Phone1Description, entry.Phone2Description, entry.Phone3Description, entry.Phone4Description };
			for (int i = 0; i < phones.Length && subscriber.SubscriberFax == null; i++)
				if ((phones[i].Value ?? "").IndexOf("fax", StringComparison.OrdinalIgnoreCase) >= 0) subscriber.SubscriberFax = new MxString[] { entry.Phone1, entry.Phone2, entry.Phone3, entry.Phone4 }[i].Value;
			subscriber.StartDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			subscriber.Status = test ? ActivitySubscriberStatus.TestNew : ActivitySubscriberStatus.New;
			InsertObject(subscriber);
			Totals(campaign);
			return subscriber;
		}

		public void AddAutoCampaignSubscribers(string campaignKey, AbEntryList entries, bool test)
		{
			foreach (AbEntry e in entries) AddAutoCampaignSubscriber(campaignKey, e.Key, test);
		}

		public void RemoveAutoCampaignSubscribers(string campaignKey, AbEntryList entries, bool test)
		{
			foreach (AbEntry e in entries)
				foreach (AutoCampaignSubscriber s in ReadAutoCampaignSubscriberList(campaignKey, test))
					if (s.Subscriber == e.Key) Store.Delete(typeof(AutoCampaignSubscriber), s.Key);
			Totals(ReadObject<AutomatedCampaign>(campaignKey));
		}

		/// <summary>Runs the activities of the campaign's template for its testers (the e-mails are sent by the mail server).</summary>
		public void RunTest(string campaignKey)
		{
			AutomatedCampaign campaign = ReadObject<AutomatedCampaign>(campaignKey);
			foreach (AutoCampaignActivity act in ReadAutomatedCampaignActivityList(campaign.Template.Value)) Run(campaign, act, true);
			campaign.TestStatus = AutomatedCampaignTestStatus.Tested;
			SaveObject(campaign);
		}

		public void GetTestResults(string campaignKey, ref int succeeded, ref int failed)
		{
			succeeded = failed = 0;
			foreach (AutoCampaignSubscribedActivityStatus s in ReadSubscribedCampaignActivityStatusList(campaignKey, null))
				if (s.ActivityStatus == ActivitySubscriberStatus.TestComplete) succeeded++;
				else if (s.ActivityStatus == ActivitySubscriberStatus.TestFailed) failed++;
		}

		/// <summary>Stores the activity; one set to Sending is run for the subscribers of each campaign of its template.</summary>
		public void Update(AutoCampaignActivity activity)
		{
			if (activity.Name.IsEmpty) throw new MxValidationException("The activity has no name.");
			UpdateObject(activity);
			if (activity.Status != MarketingActivityStatus.Sending) return;
			foreach (AutomatedCampaign campaign in Store.ReadAll<AutomatedCampaign>())
				if (campaign.Template.Value == activity.AutoCampaignTemplate) Run(campaign, activity, false);
		}

		public void Insert(AutoCampaignActivity activity)
		{
			if (activity.Name.IsEmpty) throw new MxValidationException("The activity has no name.");
			InsertObject(activity);
		}

		/// <summary>
		/// Runs the activity for the campaign's subscribers (its testers with test) that it has not reached yet: one
		/// state a subscriber, complete when the subscriber has an address for the activity (an e-mail or fax
		/// address; print needs none) and an e-mail was sent there, failed otherwise; the activity's counts and the campaign's totals follow.
		/// </summary>
		private void Run(AutomatedCampaign campaign, AutoCampaignActivity act, bool test)
		{
			AutoCampaignSubscribedActivityStatusList done = ReadSubscribedCampaignActivityStatusList(campaign.Key, act.Key);
			foreach (AutoCampaignSubscriber sub in ReadAutoCampaignSubscriberList(campaign.Key, test))
			{
				if (sub.Status == ActivitySubscriberStatus.Unsubscribed) continue;
				bool reached = false;
				foreach (AutoCampaignSubscribedActivityStatus d in done) reached |= d.Subscriber == sub.Subscriber;
				if (reached) continue;
				string address = act.TypeId == MarketingPlanActivityType.Email ? sub.SubscriberEmail : act.TypeId == MarketingPlanActivityType.Fax ? sub.SubscriberFax : "-";
				bool ok = !string.IsNullOrEmpty(address) && (!(act is AutoCampaignEmailActivity) || Send((AutoCampaignEmailActivity)act, address));
				AutoCampaignSubscribedActivityStatus s = new AutoCampaignSubscribedActivityStatus();
				s.Campaign = campaign.Key;
				s.CampaignTemplate = act.AutoCampaignTemplate;
				s.CampaignActivity = act.Key;
				s.Subscriber = sub.Subscriber;
				s.ActivityType = act.TypeId;
				s.ActivityStatus = ok ? (test ? ActivitySubscriberStatus.TestComplete : ActivitySubscriberStatus.Complete) : (test ? ActivitySubscriberStatus.TestFailed : ActivitySubscriberStatus.Failed);
				SaveObject(s);
				if (test) continue;
				if (ok) act.NumberOfSucceededSent.Value = act.NumberOfSucceededSent.Value + 1;
				else act.NumberOfFailedSent.Value = act.NumberOfFailedSent.Value + 1;
			}
			if (act.StartTime.IsEmpty && !test) act.StartTime.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			if (!test) { act.Status = MarketingActivityStatus.Complete; act.FinishTime.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern); }
			SaveObject(act);
			Totals(campaign);
		}

		/// <summary>Sends the e-mail activity's message (its subject and message body) to the address from the user, through the address book's mail server; false when it could not be sent.</summary>
		private bool Send(AutoCampaignEmailActivity act, string address)
		{
			try { new EmailAccess(LoginString).SendHtmlEmail(new ArrayList { address }, null, null, act.Subject.Value, MessageBodyData(act.MessageBody), null, 1, false, "", false); }
			catch (Exception) { return false; }
			return true;
		}

		/// <summary>Sets the campaign's running totals from its subscribers and their states (each subscriber counted once).</summary>
		private void Totals(AutomatedCampaign campaign)
		{
			campaign.TotalSubscribers.Value = ReadAutoCampaignSubscriberList(campaign.Key, false).Count;
			campaign.TotalSent.Value = RetrieveAllAbEntryKeys(campaign.Key, null).Length - RetrieveUnsuccessfulAbEntryKeys(campaign.Key, null).Length;
			RequestTotals(Store, campaign);
			SaveObject(campaign);
		}

		/// <summary>The campaign's totals of the e-mails' requests: the subscribers that opened, clicked through and unsubscribed.</summary>
		private static void RequestTotals(AbStore store, AutomatedCampaign campaign)
		{
			campaign.TotalSubscribersOpenedEmails.Value = Recipients(store, campaign.Key, null, Opened).Length;
			campaign.TotalSubscribersVisitedLandingPageUrl.Value = Recipients(store, campaign.Key, null, ClickedThrough(null)).Length;
			campaign.TotalSubscribersUnsubscribed.Value = Recipients(store, campaign.Key, null, Unsubscribed).Length;
		}

		/// <summary>
		/// Records an e-mail's request (0 opened, 1 link clicked, 2 unsubscribe) of the subscriber in the activity of the
		/// campaign (both by their numbers in the store); url is the landing page of the link (urlIndex 0 to 4).
		/// False when the campaign, activity or subscriber is not the address book's.
		/// </summary>
		internal static bool RecordRequest(AbStore store, long campaignId, long activityId, string subscriberKey, int request, int urlIndex, out string url)
		{
			url = null;
			string campaignKey = store.Scalar("SELECT Key FROM MxObjects WHERE rowid = @p0 AND Type = 'AutomatedCampaign'", campaignId) as string;
			string activityKey = store.Scalar("SELECT Key FROM MxObjects WHERE rowid = @p0 AND Type LIKE 'AutoCampaign%Activity'", activityId) as string;
			if (campaignKey == null || activityKey == null || urlIndex < 0 || urlIndex > 4) return false;
			AutoCampaignSubscribedActivityStatus state = null;
			foreach (AutoCampaignSubscribedActivityStatus s in store.ReadAll<AutoCampaignSubscribedActivityStatus>())
				if (s.Campaign == campaignKey && s.CampaignActivity == activityKey && s.Subscriber == subscriberKey) state = s;
			if (state == null) return false;
			AutoCampaignActivity act = store.Read<AutoCampaignEmailActivity>(activityKey);
			if (act == null) return false;
			AutoCampaignEmailActivity mail = (AutoCampaignEmailActivity)act;
			if (request == 0)
			{
				if (state.NumberOfOpenedEmail.Value == 0) act.NumberOfEmailOpened.Value = act.NumberOfEmailOpened.Value + 1;
				state.NumberOfOpenedEmail.Value = state.NumberOfOpenedEmail.Value + 1;
			}
			else if (request == 1)
			{
				MxInteger[] clicks = Clicks(state);
				MxInteger[] totals = { act.NumberOfEmailUrlClicked, act.NumberOfEmailUrlClicked1, act.NumberOfEmailUrlClicked2, act.NumberOfEmailUrlClicked3, act.NumberOfEmailUrlClicked4 };
				MxString[] urls = { mail.RedirectionURL, mail.RedirectionURL1, mail.RedirectionURL2, mail.RedirectionURL3, mail.RedirectionURL4 };
				clicks[urlIndex].Value = clicks[urlIndex].Value + 1;
				totals[urlIndex].Value = totals[urlIndex].Value + 1;
				url = urls[urlIndex].Value;
			}
			else if (request == 2)
			{
				if (state.NumberOfUnsubscribedClicked.Value == 0) act.NumberOfUnsubscribedClicked.Value = act.NumberOfUnsubscribedClicked.Value + 1;
				state.NumberOfUnsubscribedClicked.Value = state.NumberOfUnsubscribedClicked.Value + 1;
				state.ActivityStatus = state.ActivityStatus.ToString().StartsWith("Test") ? ActivitySubscriberStatus.TestUnsubscribed : ActivitySubscriberStatus.Unsubscribed;
				foreach (AutoCampaignSubscriber sub in store.ReadAll<AutoCampaignSubscriber>())
					if (sub.Campaign == campaignKey && sub.Subscriber == subscriberKey && sub.Status != ActivitySubscriberStatus.Unsubscribed)
					{
						sub.Status = sub.Status.ToString().StartsWith("Test") ? ActivitySubscriberStatus.TestUnsubscribed : ActivitySubscriberStatus.Unsubscribed;
						store.Save(sub);
					}
			}
			else return false;
			store.Save(state);
			store.Save(act);
			AutomatedCampaign campaign = store.Read<AutomatedCampaign>(campaignKey);
			RequestTotals(store, campaign);
			store.Save(campaign);
			return true;
		}
	}
}

namespace MaAccessLib
{
	[System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.Guid("5F0B7C7E-2D43-4C1B-9A56-0E3C1E6A2B41"), System.Runtime.InteropServices.CoClass(typeof(MaHostClass))]
	public partial interface MaHost
	{
		bool UpdateCampaignStatistics(string addressBookName, int campaignId, int activityId, string clientId, int contactNumber, int request, int urlIndex, ref object url);
	}

	public partial class MaHostClass
	{
		/// <summary>
		/// Records an automated campaign e-mail's request (0 opened, 1 link clicked, 2 unsubscribe) in the address book of the
		/// name (or database name): the campaign and the activity by their numbers, the subscribing entry by its key;
		/// url is the landing page of a clicked link.
		/// </summary>
		public bool UpdateCampaignStatistics(string addressBookName, int campaignId, int activityId, string clientId, int contactNumber, int request, int urlIndex, ref object url)
		{
			Valraria.Data.AddressBook ab = Valraria.Data.AddressBookMaster.FindAddressBookByDatabase(addressBookName);
			foreach (Valraria.Data.AddressBook b in Valraria.Data.AddressBookMaster.MasterStore.ReadAll<Valraria.Data.AddressBook>())
				if (ab == null && string.Equals(b.Name.Value, addressBookName, StringComparison.OrdinalIgnoreCase)) ab = b;
			if (ab == null) return false;
			string landingPage;
			bool recorded = Valraria.Data.CampaignAccess.RecordRequest(Valraria.Data.AddressBookMaster.StoreOf(ab), campaignId, activityId, clientId, request, urlIndex, out landingPage);
			url = landingPage;
			return recorded;
		}
	}
}

namespace Valraria.Data
{
	public partial class AppMember
	{
		/// <summary>The member (user, resource or location) with the key.</summary>
		public AppMember(string key) { Key = key; Id = key; }
	}

	public partial class Appointment
	{
		private string planKey, storedKey;

		/// <summary>The key under which the appointment was stored with the action plan (its own key when it was not).</summary>
		public string AdjustedKeyForActionPlan(ActionPlan plan)
		{
			return plan != null && planKey == plan.Key && storedKey != null ? storedKey : Key;
		}

		internal void StoredWith(ActionPlan plan, string key) { planKey = plan.Key; storedKey = key; }
	}

	public partial class ActionPlan
	{
		public ActionPlan() { }

		/// <summary>The key that stands, in a template's activities, for the user the plan is scheduled for.</summary>
		public static string ComposeGenericCurrentUserKey() { return GenericCurrentUserKey; }

		/// <summary>A new plan: a template with isTemplate.</summary>
		public ActionPlan(bool isTemplate) { IsTemplate = isTemplate; }
	}

	/// <summary>
	/// Action plans: a template holds appointments and tasks (their ParentKey the template's key) placed by their date offset
	/// (DateOffset in DateOffsetUnit: 0 days, 1 weeks, 2 months, 3 years) and scheduled time; scheduling it for an entry
	/// stores a plan of the entry and, from the plan's start date, its appointments and tasks (their ParentKey the plan's key).
	/// </summary>
	public partial class ActionPlanAccess
	{
		/// <summary>The template with the key, or all templates when the key is empty.</summary>
		public ActionPlanList ReadTemplateList(string templateKey)
		{
			ActionPlanList list = new ActionPlanList();
			foreach (ActionPlan plan in Store.ReadAll<ActionPlan>())
				if (plan.IsTemplate && (string.IsNullOrEmpty(templateKey) || plan.Key == templateKey)) list.Add(plan);
			return list;
		}

		/// <summary>The template's appointments with their members, as appointments (the pages tell an activity's kind by its type's name).</summary>
		public AppointmentList ReadTemplateAppointmentList(string planKey)
		{
			AppointmentList list = new AppointmentList();
			AppointmentAccess members = new AppointmentAccess(LoginString);
			foreach (ActionPlanAppointment t in Store.ReadAll<ActionPlanAppointment>())
				if (t.ParentKey.Value == planKey)
				{
					Appointment a = new Appointment();
					AbStore.Copy(t, a);
					a.Key = t.Key;
					members.ReadMembers(a);
					list.Add(a);
				}
			return list;
		}

		public TaskList ReadTemplateTaskList(string planKey)
		{
			TaskList list = new TaskList();
			foreach (Task t in Store.ReadAll<Task>()) if (t.IsTemplated && t.ParentKey.Value == planKey) list.Add(t);
			return list;
		}

		/// <summary>Stores a new template with its appointments and tasks.</summary>
		public void Insert(ActionPlan plan)
		{
			Check(plan);
			plan.IsTemplate = true;
			plan.CreationDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			plan.Creator.Value = User.GetUserIdFromKey(UserKey);
			InsertObject(plan);
			SaveActivities(plan);
		}

		/// <summary>Stores the template with its appointments and tasks, which replace the stored ones.</summary>
		public void Update(ActionPlan plan)
		{
			Check(plan);
			plan.LastModifyDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			plan.ModifiedBy.Value = User.GetUserIdFromKey(UserKey);
			UpdateObject(plan);
			if (plan.Appointments == null && plan.Tasks == null) return;
			DeleteActivities(plan.Key);
			SaveActivities(plan);
		}

		public void Delete(ActionPlan plan) { Delete(plan.Key); }

		/// <summary>Deletes the plan with its appointments and tasks.</summary>
		public void Delete(string planKey)
		{
			DeleteObject<ActionPlan>(planKey);
			DeleteActivities(planKey);
		}

		private static void Check(ActionPlan plan)
		{
			if (plan.Name.IsEmpty) throw new MxValidationException("The action plan has no name.");
		}

		private void DeleteActivities(string planKey)
		{
			foreach (Appointment a in ReadTemplateAppointmentList(planKey)) Store.Delete(typeof(ActionPlanAppointment), a.Key);
			foreach (Task t in ReadTemplateTaskList(planKey)) Store.Delete(typeof(Task), t.Key);
		}

		private void SaveActivities(ActionPlan plan)
		{
			if (plan.Appointments != null)
				foreach (Appointment a in plan.Appointments)
				{
					ActionPlanAppointment copy = new ActionPlanAppointment();
					AbStore.Copy(a, copy);
					copy.Key = null;
					copy.IsTemplated = true;
					copy.ParentKey.Value = plan.Key;
					copy.Users = a.Users; copy.Resources = a.Resources; copy.Locations = a.Locations;
					SaveObject(copy);
					new AppointmentAccess(LoginString).SaveMembers(copy);
					a.StoredWith(plan, copy.Key);
				}
			if (plan.Tasks != null)
				foreach (Task t in plan.Tasks)
				{
					Task copy = new Task();
					AbStore.Copy(t, copy);
					copy.IsTemplated = true;
					copy.ParentKey.Value = plan.Key;
					SaveObject(copy);
				}
			plan.ActivitiesCount = (plan.Appointments == null ? 0 : plan.Appointments.Count) + (plan.Tasks == null ? 0 : plan.Tasks.Count);
		}

		/// <summary>Makes the plan a one-off plan of the user, starting today.</summary>
		public void InitializeOneOffActionPlan(ActionPlan plan)
		{
			plan.IsTemplate = false;
			plan.Owner.Value = UserKey;
			plan.RequestedBy.Value = UserKey;
			plan.StartDate.Value = DateTime.Today.ToString(MxDateTime.MxDateTimePattern);
		}

		/// <summary>
		/// Schedules the plan for its entry (ParentKey, ClientKey) from its start date: a new plan of the entry with the
		/// appointments and tasks, placed by their offsets (on a working day with SkipNonWorkDay), owned by the user (an
		/// appointment has the user as its attendee); a task is the entry's (its ParentKey) and names the plan it belongs
		/// to in Parent.
		/// </summary>
		public void Schedule(ActionPlan plan, AppointmentList appointments, TaskList tasks, string userKey)
		{
			Check(plan);
			DateTime start;
			if (!MxDateTime.TryGet(plan.StartDate, out start)) throw new MxValidationException("The action plan has no start date.");
			if (plan.ParentKey.IsEmpty) throw new MxValidationException("The action plan has no entry.");
			ActionPlan scheduled = new ActionPlan(false);
			AbStore.Copy(plan, scheduled);
			scheduled.Key = null;
			scheduled.IsTemplate = false;
			scheduled.Owner.Value = userKey;
			scheduled.CreationDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			scheduled.Creator.Value = User.GetUserIdFromKey(UserKey);
			scheduled.Appointments = null;
			scheduled.Tasks = null;
			scheduled.ActivitiesCount = (appointments == null ? 0 : appointments.Count) + (tasks == null ? 0 : tasks.Count);
			InsertObject(scheduled);
			plan.PlanId.Value = scheduled.Key;
			if (appointments != null)
				foreach (Appointment template in appointments)
				{
					Appointment a = new Appointment();
					AbStore.Copy(template, a);
					a.Key = null;
					a.IsTemplated = false;
					a.IsScheduledActionPlanAppointment = true;
					a.ParentKey.Value = scheduled.Key;
					a.OwnerId.Value = userKey;
					a.Users = new AppMember[] { AppointmentAccess.Member(userKey, User.GetUserIdFromKey(userKey), userKey == UserKey ? "1" : "0") };
					DateTime day = Day(start, template.DateOffset.Value, template.DateOffsetUnit.Value, plan.SkipNonWorkDay);
					DateTime from = At(day, template.ScheduledStartTime.Value);
					DateTime until = At(day, template.ScheduledEndTime.Value);
					if (until <= from) until = from.AddMinutes(template.DurationMinutes.Value > 0 ? template.DurationMinutes.Value : 60);
					a.DateTime.Value = from.ToString(MxDateTime.MxDateTimePattern);
					a.EndDateTime.Value = until.ToString(MxDateTime.MxDateTimePattern);
					a.DurationMinutes.Value = (int)(until - from).TotalMinutes;
					InsertObject(a);
					new AppointmentAccess(LoginString).SaveMembers(a);
					template.Key = a.Key;
				}
			if (tasks != null)
				foreach (Task template in tasks)
				{
					Task t = new Task();
					AbStore.Copy(template, t);
					t.Key = null;
					t.IsTemplated = false;
					t.IsScheduledActionPlanTask = true;
					t.ParentKey.Value = plan.ParentKey.Value;
					t.Parent.Value = scheduled.Key;
					t.Owner.Value = userKey;
					DateTime day = Day(start, template.DateOffset.Value, template.DateOffsetUnit.Value, plan.SkipNonWorkDay);
					t.DateTime.Value = At(day, template.ScheduledTime.Value).ToString(MxDateTime.MxDateTimePattern);
					InsertObject(t);
					template.Key = t.Key;
				}
		}

		private static DateTime Day(DateTime start, int offset, int unit, bool skipNonWorkDay)
		{
			DateTime day = unit == 1 ? start.AddDays(7 * offset) : unit == 2 ? start.AddMonths(offset) : unit == 3 ? start.AddYears(offset) : start.AddDays(offset);
			while (skipNonWorkDay && (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)) day = day.AddDays(1);
			return day.Date;
		}

		private static DateTime At(DateTime day, string time)
		{
			DateTime t;
			return DateTime.TryParse(time, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out t) ? day.Add(t.TimeOfDay) : day;
		}
	}

	public partial class OptionAccess
	{
		/// <summary>The users of the address book (the light list the pickers show).</summary>
		public UserList GetAllUsersLight() { return new UserAccess(LoginString).ReadListLight(); }
	}
}

namespace Valraria.Data
{
	public partial class Campaign
	{
		private static readonly string[] StatusNames = { "New", "Updated", "In progress", "Completed", "Completed with failures", "Abandoned", "Suspended" };

		/// <summary>The id of the option list of the campaign statuses that a search offers.</summary>
		public const int StatusOptionListId = 82009;

		/// <summary>The statuses that a search offers, each by its name with its value (all but Updated, which In progress takes in).</summary>
		internal static OptionList StatusList()
		{
			OptionList list = new OptionList();
			for (int i = 0; i < StatusNames.Length; i++) if (i != 1) list.Add(new Option(StatusOptionListId, StatusNames[i], i.ToString()));
			return list;
		}

		/// <summary>The campaigns read, each with the name of its status (StatusName).</summary>
		internal static CampaignList WithStatusNames(CampaignList list)
		{
			foreach (Campaign c in list)
				c.StatusName.Value = (int)c.Status >= 0 && (int)c.Status < StatusNames.Length ? StatusNames[(int)c.Status] : c.Status == CampaignStatus.Failed ? "Failed" : "";
			return list;
		}

		/// <summary>The address book the campaign was read from, where its field set-ups are.</summary>
		[NonSerialized] internal AbStore FieldStore;

		/// <summary>Marks the products and services and the categories fields mandatory as their field set-ups in the address book say.</summary>
		public void CheckMandatoryFields()
		{
			if (FieldStore == null) return;
			IsProductsServicesMandatory = SystemFieldMandatory(60028);
			IsCategoriesMandatory = SystemFieldMandatory(60025);
		}

		private bool SystemFieldMandatory(long typeId)
		{
			UdfSetupTable setup = FieldStore.Read<UdfSetupTable>(SystemFields.KeyOf(typeId));
			return setup != null && setup.Mandatory.Value;
		}
	}

	public partial class CampaignAccess
	{
		/// <summary>At most max campaigns (traditional and automated) that match the search (all when max is 0 or less).</summary>
		public CampaignList ReadList(string search, int max)
		{
			CampaignList list = ReadCampaigns(search, max);
			foreach (Campaign c in list) c.FieldStore = Store;
			return list;
		}

		/// <summary>The key-field lists a campaign can be shown with.</summary>
		public OptionList ReadKeyFieldListList(Campaign campaign) { return OptionLists.KeyFieldLists(Store, campaign); }

		/// <summary>Ends the campaign's test: the testers' states of the test are dropped and the campaign counts as tested.</summary>
		public void CancelTest(string campaignKey)
		{
			AutomatedCampaign campaign = ReadObject<AutomatedCampaign>(campaignKey);
			foreach (AutoCampaignSubscribedActivityStatus s in Store.ReadAll<AutoCampaignSubscribedActivityStatus>())
				if (s.Campaign == campaignKey && (s.ActivityStatus == ActivitySubscriberStatus.TestComplete || s.ActivityStatus == ActivitySubscriberStatus.TestFailed))
					Store.Delete(typeof(AutoCampaignSubscribedActivityStatus), s.Key);
			campaign.TestStatus = AutomatedCampaignTestStatus.Tested;
			SaveObject(campaign);
		}

		/// <summary>Gives the activity a message body of its own, a copy of the library's message body (template) of the key.</summary>
		public void SetCampaignActivityMessageBody(AutoCampaignActivity activity, string templateKey)
		{
			MessageBodyTemplate template = (MessageBodyTemplate)Store.Read<MessageBodyItem>(templateKey) ?? ReadObject<MessageBodyTemplate>(templateKey);
			MessageBodyItem body = new MessageBodyItem();
			body.Name.Value = template.Name.Value;
			body.Description.Value = template.Description.Value;
			body.Extension.Value = template.Extension.Value;
			InsertMessageBodyTemplate(body, MessageBodyData(templateKey));
			activity.MessageBody = body.Key;
			SaveObject(activity);
		}

		/// <summary>Drops the images embedded in the e-mail activity that its message body no longer shows (cid:&lt;content id&gt;).</summary>
		public void FinalizeEmbeddedImages(AutoCampaignActivity activity)
		{
			if (string.IsNullOrEmpty(activity.MessageBody)) return;
			string html = ReadMessageBodyText(activity.MessageBody);
			foreach (AutoCampaignEmailAttachment a in ReadAutomatedCampaignEmailAttachmentList(activity.Key))
				if (a.IsEmbedded && html.IndexOf("cid:" + a.ContentId, StringComparison.OrdinalIgnoreCase) < 0) RemoveEmailActivityAttachment(a);
		}

		/// <summary>Adds the file to the e-mail activity; an embedded one gets the content id that the message body names it by.</summary>
		public AutoCampaignEmailAttachment AddEmailActivityAttachment(string autoCampEmailActKey, string filePath, bool isEmbedded)
		{
			string name = System.IO.Path.GetFileName(filePath);
			AutoCampaignEmailAttachment a = AddEmailActivityAttachment(autoCampEmailActKey, name, System.IO.Path.GetExtension(name), name, filePath, isEmbedded);
			if (!isEmbedded) return a;
			a.ContentId = a.Key.Replace(":", "").Replace("-", "");
			SaveObject(a);
			return a;
		}

		public void RemoveEmailActivityAttachment(string attachmentKey) { DeleteObject<AutoCampaignEmailAttachment>(attachmentKey); }

		/// <summary>The description of the message body (template) of the key.</summary>
		public string GetMessageBodyDescription(string key)
		{
			MessageBodyTemplate template = (MessageBodyTemplate)Store.Read<MessageBodyItem>(key) ?? ReadObject<MessageBodyTemplate>(key);
			return template.Description.Value;
		}

		/// <summary>Copies the embedded image of the content id into the folder; the path of the copy.</summary>
		public string DownloadMessageBodyEmbeddedFile(string contentId, string folder)
		{
			foreach (AutoCampaignEmailAttachment a in Store.ReadAll<AutoCampaignEmailAttachment>())
			{
				if (a.ContentId != contentId) continue;
				string path = System.IO.Path.Combine(folder, a.FileName.Value);
				System.IO.File.Copy(a.PathName.Value, path, true);
				return path;
			}
			throw new MxRecordNotFoundException("The embedded file was not found.");
		}
	}
}

namespace Valraria.Data
{
	/// <summary>The data type codes of UdfDefinition.DataType as the field editors compare them.</summary>
	public static class MxUdfDataType
	{
		public const int Table = (int)UdfDataType.Table;
		public const int Date = (int)UdfDataType.Date;
		public const int Numeric = (int)UdfDataType.Numeric;
	}

	public partial class UdfAccess
	{
	}
}

namespace Valraria.Data
{
	public partial class AutoCampaignEmailAttachment
	{
		/// <summary>The image tags (&lt;img ...&gt;) of the HTML, in their order.</summary>
		public static ArrayList GetImageTags(string html)
		{
			ArrayList tags = new ArrayList();
			foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(html ?? "", @"<img\b[^>]*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
				tags.Add(m.Value);
			return tags;
		}

		/// <summary>The src of an image tag, "" when it has none.</summary>
		public static string GetSrcPropertyFromImageTag(string imageTag)
		{
			System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(imageTag ?? "", @"\bsrc\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			return !m.Success ? "" : m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
		}
	}
}

namespace Valraria.Data
{
	public partial class ColumnSetupAccess
	{
		/// <summary>Gives the address book the campaigns' default column setup when it has no campaign setup yet.</summary>
		private void EnsureDefaultCampaignSetup()
		{
			EnsureDefaultSetup("Campaign", "*Default Campaings View", new string[,] { { "Name", "{C.Name}", "30" }, { "Start date", "{C.StartDate}", "20" },
				{ "Subscribers", "{C.TotalSubscribers}", "10" }, { "Sent", "{C.TotalSent}", "10" }, { "Description", "{C.Description}", "30" } });
		}
	}
}

namespace Valraria.Data
{
	public partial class CampaignAccess
	{
		private void ReadCampaign(string campaignKey)
		{
			if (ReadCampaigns(MxSearchString.MakeKEY(campaignKey), 1).Count == 0) throw new MxRecordNotFoundException("The record was not found.");
		}

		/// <summary>The notes of the campaign, in the order they were added.</summary>
		public NoteList ReadNoteList(string campaignKey)
		{
			ReadCampaign(campaignKey);
			NoteList list = new NoteList();
			foreach (Note n in Store.ReadAll<Note>()) if (n.ParentKey.Value == campaignKey) list.Add(n);
			return list;
		}

		/// <summary>The documents of the campaign, in the order they were added.</summary>
		public DocumentList ReadDocumentList(string campaignKey)
		{
			ReadCampaign(campaignKey);
			DocumentList list = new DocumentList();
			foreach (Document d in Store.ReadAll<Document>()) if (d.ParentKey == campaignKey) list.Add(d);
			return list;
		}
	}
}
