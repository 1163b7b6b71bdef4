using System;
using System.Collections;

namespace Valraria.Data
{
	public partial class UdfAccess
	{
		/// <summary>The predefined field (or list) of the type id with its items.</summary>
		private UdfSetup ReadSystemUdfSetup(int typeId)
		{
			UdfSetup s = GetSetup(SystemFields.KeyOf(typeId));
			FillItems(s);
			return s;
		}

		public UdfSetup ReadAbEntryCategoryUdfSetup() { return ReadSystemUdfSetup(60030); }
		public UdfSetup ReadAbEntryDoNotSolicitByUdfSetup() { return ReadSystemUdfSetup(60031); }
		public UdfSetup ReadAbEntryMaxExchangeDistributionUdfSetup() { return ReadSystemUdfSetup(59900); }
		public UdfSetup ReadCSCaseCategoryUdfSetup() { return ReadSystemUdfSetup(60025); }
		public UdfSetup ReadCSCaseProductUdfSetup() { return ReadSystemUdfSetup(60028); }
		public UdfSetupTable ReadOpportunityConfidenceRatingUdfSetup() { return (UdfSetupTable)ReadSystemUdfSetup(60045); }
		public UdfSetup ReadAbEntryDocumentCategoryUdfSetup() { return ReadSystemUdfSetup(60101); }
		public UdfSetup ReadAbEntryNoteCategoryUdfSetup() { return ReadSystemUdfSetup(60102); }
		public UdfSetup ReadCampaignDocumentCategoryUdfSetup() { return ReadSystemUdfSetup(60103); }
		public UdfSetup ReadCampaignNoteCategoryUdfSetup() { return ReadSystemUdfSetup(60104); }
		public UdfSetup ReadCompanyLibraryDocumentCategoryUdfSetup() { return ReadSystemUdfSetup(60105); }
		public UdfSetup ReadCSCaseDocumentCategoryUdfSetup() { return ReadSystemUdfSetup(60106); }
		public UdfSetup ReadCSCaseNoteCategoryUdfSetup() { return ReadSystemUdfSetup(60107); }
		public UdfSetup ReadOpportunityDocumentCategoryUdfSetup() { return ReadSystemUdfSetup(60108); }
		public UdfSetup ReadOpportunityNoteCategoryUdfSetup() { return ReadSystemUdfSetup(60109); }
		public UdfSetup ReadCSCaseBillingTypeUdfSetup() { return ReadSystemUdfSetup(60110); }
		public UdfSetup ReadCSCaseSubjectUdfSetup() { return ReadSystemUdfSetup(60111); }
		public UdfSetup ReadCSCaseOriginUdfSetup() { return ReadSystemUdfSetup(60112); }
		public UdfSetup ReadCSCaseQueueUdfSetup() { return ReadSystemUdfSetup(60113); }
		public UdfSetup ReadCSCaseReasonUdfSetup() { return ReadSystemUdfSetup(60114); }
		public UdfSetup ReadCSCaseStatusUdfSetup() { return ReadSystemUdfSetup(60115); }
		public UdfSetup ReadCSCaseTypeUdfSetup() { return ReadSystemUdfSetup(60116); }

		/// <summary>Sets the items (keys) of a table field that depend on the master item, replacing those set before.</summary>
		public void SaveDependencies(string masterItemKey, ArrayList dependentItems) { new DetailFieldAccess(LoginString).SaveDependencies(masterItemKey, dependentItems); }
	}

	public partial class UserAccess
	{
		/// <summary>The users who may be chosen to monitor new cases and opportunities: the enabled users.</summary>
		public UserList ReadMonitoringAvailableUserList()
		{
			UserList list = new UserList();
			foreach (User u in Store.ReadAll<User>()) if (!IsDisabledUser(u.Key)) list.Add(u);
			return list;
		}

		public void UpdateCaseMonitoringUserList(UserList users) { SaveMonitoringUserKeys("CSCase", users); }
		public void UpdateOppMonitoringUserList(UserList users) { SaveMonitoringUserKeys("Opportunity", users); }

		/// <summary>Keeps the users who monitor the user's new records of the kind (read by ReadCaseMonitoringUserList, ReadOppMonitoringUserList).</summary>
		private void SaveMonitoringUserKeys(string kind, UserList users)
		{
			ArrayList keys = new ArrayList();
			foreach (User u in users ?? new UserList()) keys.Add(u.Key);
			SaveSettingString(UserKey, kind + "MonitoringUsers", string.Join(",", (string[])keys.ToArray(typeof(string))));
		}
	}

	public class OpportunityCompletionReasonList : MxList<OpportunityCompletionReason> { }

	public partial class OpportunityCompletionReason
	{
		public OpportunityCompletionReason() { }
		public OpportunityCompletionReason(int statusId) { StatusId.Value = statusId; }
	}

	public partial class OpportunityAccess
	{
		/// <summary>The stages of the opportunity stages table, by the start of their range.</summary>
		public OpportunityStageList ReadOpportunityStageList()
		{
			OpportunityStageList list = new OpportunityStageList();
			foreach (OpportunityStage s in Store.ReadAll<OpportunityStage>()) list.Add(s);
			list.Sort(new ByFrom());
			return list;
		}

		private class ByFrom : IComparer
		{
			public int Compare(object a, object b) { return ((OpportunityStage)a).From.Value.CompareTo(((OpportunityStage)b).From.Value); }
		}

		/// <summary>The completion reasons of the status (won, lost, abandoned ...).</summary>
		public OpportunityCompletionReasonList ReadOpportunityCompletionReasonList(int status)
		{
			OpportunityCompletionReasonList list = new OpportunityCompletionReasonList();
			foreach (OpportunityCompletionReason r in Store.ReadAll<OpportunityCompletionReason>()) if (r.StatusId.Value == status) list.Add(r);
			return list;
		}

		/// <summary>Whether an opportunity was completed with the reason.</summary>
		public bool IsCompletionReasonActive(string reasonKey)
		{
			OpportunityCompletionReason reason = Store.Read<OpportunityCompletionReason>(reasonKey ?? "");
			if (reason == null) return false;
			foreach (Opportunity o in Store.ReadAll<Opportunity>())
				if (!o.ReasonName.IsEmpty && string.Equals(o.ReasonName.Value, reason.Name.Value, StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}
	}

	public partial class CampaignAccess
	{
		/// <summary>Whether a campaign has the reason.</summary>
		public bool IsCampaignReasonActive(string reasonKey)
		{
			foreach (Campaign c in Store.ReadAll<Campaign>()) if (c.Reason.Value == reasonKey) return true;
			foreach (AutomatedCampaign c in Store.ReadAll<AutomatedCampaign>()) if (c.Reason.Value == reasonKey) return true;
			return false;
		}

		/// <summary>Stores a new campaign reason (completion, suspension or abandon); it needs a name.</summary>
		public void Insert(CampaignReason reason)
		{
			if (reason.Name.IsEmpty) throw new MxValidationException("The reason has no name.");
			if (reason.CreationDate.IsNull) reason.CreationDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if (reason.Creator.IsEmpty) reason.Creator.Value = UserKey;
			InsertObject(reason);
		}

		public void Delete(CampaignReason reason) { DeleteObject<CampaignReason>(reason.Key); }

		public OptionList ReadKeyFieldListList(AutomatedCampaign record) { return OptionLists.KeyFieldLists(Store, record); }
	}

	public partial class CSCaseAccess
	{
		/// <summary>The status new cases get (SetCSCaseDefaultStatus); 0 when none is set.</summary>
		public int GetCSCaseDefaultStatus()
		{
			ConfigSetting s = Setting("", "CSCaseDefaultStatus", false);
			return s == null ? 0 : s.IntegerValue.Value;
		}

		public void SetCSCaseStatusModifiable(bool modifiable) { SaveSettingString("", "CSCaseStatusModifiable", modifiable ? "1" : "0"); }
		public bool GetCSCaseAssignedToModifiable() { return SettingString("", "CSCaseAssignedToModifiable") != "0"; }
		public void SetCSCaseAssignedModifiable(bool modifiable) { SaveSettingString("", "CSCaseAssignedToModifiable", modifiable ? "1" : "0"); }
	}

	public partial class ResourceAccess
	{
		/// <summary>Stores a resource or location that exists; it needs a name.</summary>
		public void Update(Resource resource)
		{
			if (resource.Name.IsEmpty) throw new MxValidationException("The resource needs a name.");
			UpdateObject(resource);
		}
	}

	public partial class KeyFieldDefinitionList
	{
		public KeyFieldDefinitionList() { }

		/// <summary>A new key-field list like the list, for the records under the parent (leads or not); it is stored when it is saved.</summary>
		public KeyFieldDefinitionList(KeyFieldDefinitionList list, string parentKey, bool leads)
		{
			Key = MxKey.Make(typeof(KeyFieldDefinitionList), Guid.NewGuid().ToString("N"));
			if (list != null)
			{
				Name.Value = list.Name.Value;
				Owner.Value = list.Owner.Value;
				RequestedBy.Value = list.RequestedBy.Value;
			}
			ParentKey = parentKey;
			Leads = leads;
		}

		public string ParentKey;
		public bool Leads;
	}
}

namespace Valraria.Data
{
	public partial class Column
	{
		// the merge fields of the records with their standard labels (no address book's own labels)
		public static OptionList GetTaskMergeFieldList() { return GetTaskMergeFieldList(null); }
	}
}
