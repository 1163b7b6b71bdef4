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
		private bool storageFresh;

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

		/// <summary>The name under which the dialog keeps its data in the session.</summary>
		public string SessionTag = "GlobalEditSessionTag";

		/// <summary>Whether the tabs may not be switched while editing.</summary>
		public bool DisableTabsOnEdit;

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

		/// <summary>The stored value of the control of that id; value stays as it is when none is stored.</summary>
		public void ReadCtrlValue(string ctrlId, ref string value)
		{
			object o = MainContentDataStorage[ctrlId];
			if (o != null) value = o.ToString();
		}

		/// <summary>The stored value of the control of that id, else defaultValue.</summary>
		public void ReadCtrlValue(string ctrlId, ref string value, string defaultValue)
		{
			object o = MainContentDataStorage[ctrlId];
			value = o != null ? o.ToString() : defaultValue;
		}

		/// <summary>A strategy with steps sets the opportunity's start and its probability of closing: these are then no field to edit.</summary>
		public void AdjustFieldModifiability(string strategyKey)
		{
			bool free = oppAccess.ReadOpportunityStepCount(strategyKey) == 0;
			CurrentEntry.StartDate.Modifiable = free;
			CurrentEntry.ProbabilityClosing.Modifiable = free;
		}

		/// <summary>Whether this request shows a tab that the user switched to (its page restores its values).</summary>
		public bool IsWindowSwitch { get; private set; }

		/// <summary>The tab pages' values; new when the dialog opens.</summary>
		public PortalDataStorage MainContentDataStorage
		{
			get
			{
				string key = "__globalEditStorage_" + SessionTag;
				PortalDataStorage storage = Session[key] as PortalDataStorage;
				if (storage == null || (!IsPostBack && !storageFresh))
				{
					Session[key] = storage = new PortalDataStorage();
					storageFresh = true;
				}
				return storage;
			}
		}

		HtmlInputHidden IGlobalEditDialog.hidSelectedValues { get { return (HtmlInputHidden)FindControl("hidSelectedValues"); } }

		/// <summary>Keeps the values of the tab page shown.</summary>
		public void SaveContentData()
		{
			if (Content != null && Content.InnerContent != null) Content.InnerContent.SaveData();
		}

		protected override void OnWindowTabClick()
		{
			SaveContentData();
			IsWindowSwitch = true;
			base.OnWindowTabClick();
		}
	}

	/// <summary>The keys of the address-book entries chosen as competitors and as partners.</summary>
	[Serializable]
	public class OpportunityLinkStorage
	{
		public ArrayList Competitors = new ArrayList();
		public ArrayList Partners = new ArrayList();
	}

	public partial class MaxGlobalEditContentControl
	{
		/// <summary>Shows the stored value of the control when the key is the control's.</summary>
		protected void LoadControlData(string key, Control c, Hashtable storage)
		{
			if (key == CtrlKey(c) && storage[key] != null) SetControlValue(c, storage[key].ToString());
		}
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
