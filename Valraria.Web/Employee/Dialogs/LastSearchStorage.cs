/*
 * Keeps a user's last search in session state, with separate keys for each owner type: the raw
 * search values go under one key and a SearchSettings object under another. The constructor copies
 * stored settings into the public fields, the Set methods push those fields into list controls,
 * and the SaveSearchSettings overloads write the settings back.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;

namespace Valraria.Employee.Dialogs
{
	public class LastSearchStorage
	{
		private HttpSessionState Session;
		private SearchSettings SearchSet;
		private string OwnerType;

		/// <summary>
		/// These defaults survive only when the session holds no settings yet.
		/// </summary>
		public int MatchAllCondition = 0;
		public object[] FindMatching = new object[11] {"", "", "", "", "", "", "", "", "", "", ""}; 
		public int MCLCondition = 0;
		public int LeadCondition = 0;

		public LastSearchStorage(Page Page, string sOwnerType)
		{
			this.Session = Page.Session;
			OwnerType = sOwnerType;

			if (IsSettingsSet)
			{
				// GetSettings fills the four public fields through ref parameters.
				SearchSet = (SearchSettings)this.Session[SettingsSessionID];
				SearchSet.GetSettings(ref this.MatchAllCondition, ref this.FindMatching, ref this.MCLCondition, ref this.LeadCondition);
			}
			else
			{
				SearchSet = new SearchSettings();
			}
		}

		public void SaveSearchValues(System.Collections.ArrayList Values)
		{
			this.Session[this.SessionID] = Values;
		}
		public System.Collections.ArrayList GetSearchValues()
		{
			return (System.Collections.ArrayList) this.Session[this.SessionID];
		}

		public void SaveSearchSettings(int MatchAllSetting, object[] StatusSettings, int MCLSetting, int LeadConditionSettings)
		{
			SearchSet.SetSettings(MatchAllSetting, StatusSettings, MCLSetting, LeadConditionSettings);

			// Storing the object is what lets a newly created SearchSettings reach later
			// instances; without it, IsSettingsSet would stay false.
			this.Session[this.SettingsSessionID] = SearchSet;
		}

		//Overloaded to save directly from UI objects
		public void SaveSearchSettings(RadioButtonList MatchAllListCtrl, RadioButtonList MCLListCtrl, CheckBoxList FindMatchingCtrl, RadioButtonList LeadConditionsCtrl)
		{
			// A null checkbox list saves an empty match array and a null lead list saves -1. The
			// match-all and modify-list controls are read directly, so they must not be null.
			Object[] Matches = new Object[0];
			if (FindMatchingCtrl != null)
			{
				Matches = new Object[FindMatchingCtrl.Items.Count];
				for (int i = 0; i < FindMatchingCtrl.Items.Count; i++)
				{
					Matches[i] = (FindMatchingCtrl.Items[i].Selected) ? true: false;
				}
			}
			int iLeadCondition = -1;
			if (LeadConditionsCtrl != null) 
			{
				iLeadCondition = LeadConditionsCtrl.SelectedIndex;
			}
			this.SaveSearchSettings(MatchAllListCtrl.SelectedIndex, Matches, MCLListCtrl.SelectedIndex, iLeadCondition);
		}
		//Return which session data we're retrieving
		private string SessionID 
		{ 
			get 
			{
				// For example, CSCASE maps to __lastCSSearch__. Any unlisted owner type, null
				// included, shares the ABENTRY key.
				if (this.OwnerType == "ABENTRY")
					return "__lastABSearch__";
				else if (this.OwnerType == "CSCASE")
					return "__lastCSSearch__";
				else if (this.OwnerType == "OPPORTUNITY")
					return "__lastOppSearch__";
				else if (this.OwnerType == "CAMPAIGN")
					return "__lastCampSearch__";
				else 
					return "__lastABSearch__";
			}
		}
		//Return which session data we're retrieving
		public string SettingsSessionID
		{ 
			get 
			{
				if (this.OwnerType == "ABENTRY")
					return "__lastABSearchSettings__";
				else if (this.OwnerType == "CSCASE")
					return "__lastCSSearchSettings__";
				else if (this.OwnerType == "OPPORTUNITY")
					return "__lastOppSearchSettings__";
				else if (this.OwnerType == "CAMPAIGN")
					return "__lastCampSearchSettings__";
				else 
					return "__lastABSearchSettings__";
			}
		}

		//Return the last search settings are set
		public bool IsSet{ get { return (this.Session[this.SessionID] != null); } } 
		public bool IsSettingsSet{ get { return (this.Session[this.SettingsSessionID] != null); } } 

		//UI interaction functions
		//Using UI controls on the page we can save and restore the search settings set by the user
		//UI controls should just be there as a container and layout mechanism, not do anything in the UI
		public void SetMatchAllCondition(RadioButtonList ListCtrl)
		{
			ListCtrl.SelectedIndex = this.MatchAllCondition;
		}
		public void SetModifyCurrentList(RadioButtonList ListCtrl, bool IsNarrowListDisabled)
		{
			// A saved index of 1 is shown as index 2 while narrowing is disabled. The stored
			// MCLCondition itself stays 1.
			if (IsNarrowListDisabled && MCLCondition == 1)
				ListCtrl.SelectedIndex = 2;
			else
				ListCtrl.SelectedIndex = this.MCLCondition;
		}
		public void SetFindMatching(CheckBoxList ListCtrl)
		{
			int i = 0;
			// Items are matched to FindMatching by position, and each entry is cast to bool.
			foreach(ListItem Item in ListCtrl.Items)
			{
				Item.Selected = (bool)this.FindMatching[i++];
			}
		}
		public void SetLeadCondition(RadioButtonList ListCtrl)
		{
			ListCtrl.SelectedIndex = this.LeadCondition;
		}
	}
}
