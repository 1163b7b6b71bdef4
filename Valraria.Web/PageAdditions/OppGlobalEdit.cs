using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Valraria.Data;

namespace Valraria.Web.UI.DynamicListControl { }

namespace Valraria.Web.UI
{
	/// <summary>
	/// The global edit of opportunities: its entry (a new opportunity) holds the values to give the chosen opportunities;
	/// its tab pages keep what the user chose in the dialog's storage, saved when a tab is left.
	/// </summary>
	public class MaxTabbedOpportunityGlobalEditDialog : MaxTabbedOpportunityDialog, IGlobalEditDialog
	{
		/// <summary>The opportunities' system fields (60000 and up) and user-defined fields; read again once set to null.</summary>
		public virtual UdfDefinitionList SystemUDFs { get { return ReadUdfs(true); } set { Session["__globalEditUdfs_" + SessionTag + true] = value; } }
		public virtual UdfDefinitionList RegularUDFs { get { return ReadUdfs(false); } set { Session["__globalEditUdfs_" + SessionTag + false] = value; } }

		private UdfDefinitionList ReadUdfs(bool system)
		{
			UdfDefinitionList list = Session["__globalEditUdfs_" + SessionTag + system] as UdfDefinitionList;
			if (list != null) return list;
			UdfDefinitionList systemList = new UdfDefinitionList(), regularList = new UdfDefinitionList();
			foreach (UdfDefinition d in Master.CreateUdfAccess(LoginString).ReadUdfDefinitionList(CurrentEntry.Key))
				(d.TypeId >= 60000 ? systemList : regularList).Add(d);
			SystemUDFs = systemList;
			RegularUDFs = regularList;
			return system ? systemList : regularList;
		}

		/// <summary>The competitors and partners to link to every chosen opportunity, kept while the dialog is open.</summary>
		public OpportunityLinkStorage CompetitorsPartnersStorage
		{
			get
			{
				OpportunityLinkStorage storage = Session["__globalEditLinks_" + SessionTag] as OpportunityLinkStorage;
				if (storage == null) Session["__globalEditLinks_" + SessionTag] = storage = new OpportunityLinkStorage();
				return storage;
			}
		}

		public void ClearCompetitorsPartnersStorage() { Session.Remove("__globalEditLinks_" + SessionTag); }

		/// <summary>A strategy with steps sets the opportunity's start and its probability of closing: these are then no field to edit.</summary>
		public void AdjustFieldModifiability(string strategyKey)
		{
			bool free = oppAccess.ReadOpportunityStepCount(strategyKey) == 0;
			CurrentEntry.StartDate.Modifiable = free;
			CurrentEntry.ProbabilityClosing.Modifiable = free;
		}
	}

	/// <summary>The keys of the address-book entries chosen as competitors and as partners.</summary>
	[Serializable]
	public class OpportunityLinkStorage
	{
		public ArrayList Competitors = new ArrayList();
		public ArrayList Partners = new ArrayList();
	}

	/// <summary>The tab pages of the opportunities' global edit.</summary>
	public class MaxOpportunityGlobalEditContentControl : MaxGlobalEditContentControl
	{
		public new MaxTabbedOpportunityGlobalEditDialog TabDialog { get { return (MaxTabbedOpportunityGlobalEditDialog)Page; } }
	}
}

namespace Valraria.Web.Integration.EmployeePortal.Content
{
	/// <summary>The opportunities' list (grid oppGrid of Content/Opportunities.aspx).</summary>
	public class Opportunity : GridList
	{
		public Opportunity(Page page) : base(page, "oppGrid") { }
	}
}
