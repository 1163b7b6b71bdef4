using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI.ActionsFooter;

namespace Valraria.Web.UI
{
	/// <summary>How the opportunity dialog's entry was made: a stored one, or a new one from the common or the user's default.</summary>
	public enum MaxTabbedOpportunityDialogNewEntryMode
	{
		NOT_NEW,
		NEW_ENTRY_WITH_COMMON_DEFAULT,
		NEW_ENTRY_WITH_DIFF_DEFAULT
	}

	/// <summary>
	/// The opportunity dialog: its opportunity read from the address book (kept in the session between post-backs);
	/// OK stores it (Insert for a new one, Update for a stored one), Cancel leaves it as stored.
	/// </summary>
	public class MaxTabbedOpportunityDialog : MaxTabbedDialog
	{
		public OpportunityAccess oppAccess;

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			oppAccess = Master.CreateOpportunityAccess(LoginString);
		}

		public string CurrentEntryKey
		{
			get { return ViewState["__entryKey"] as string; }
			set { ViewState["__entryKey"] = value; }
		}

		public Opportunity CurrentEntry
		{
			get { return KeptEntry<Opportunity>(ReadEntry); }
			set { KeepEntry(value); }
		}

		/// <summary>The entry (company, individual or contact) a new opportunity is made for.</summary>
		public string PreviousEntryKey
		{
			get { return ViewState["__previousEntryKey"] as string; }
			set { ViewState["__previousEntryKey"] = value; }
		}

		public string ParentContactKey
		{
			get { return ViewState["__parentContactKey"] as string; }
			set { ViewState["__parentContactKey"] = value; }
		}

		public MaxTabbedOpportunityDialogNewEntryMode CurrentNewEntryMode
		{
			get { object o = ViewState["__newEntryMode"]; return o == null ? MaxTabbedOpportunityDialogNewEntryMode.NOT_NEW : (MaxTabbedOpportunityDialogNewEntryMode)o; }
			set { ViewState["__newEntryMode"] = value; }
		}

		/// <summary>The stored opportunity of the key; null when there is none.</summary>
		public Opportunity ReadEntry(string key)
		{
			if (string.IsNullOrEmpty(key)) return null;
			OpportunityList list = oppAccess.ReadList(MxSearchString.MakeKEY(key), 0);
			return list.Count == 0 ? null : list[0];
		}

		public virtual void EnableToolbarButtons() { }

		/// <summary>Adds the new opportunity to the opportunities' grid (when the grid is open).</summary>
		public void AddEntryToList(string key)
		{
			Valraria.Web.UI.MaxGrid.MaxGrid2DataProvider provider = Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.FindDataProvider(this, "oppGrid");
			if (provider != null) provider.OnAddEntry(key);
		}

		protected void EnableSpellButton(bool enable)
		{
			if (spell != null) spell.Enabled = enable;
		}

		protected override void DoAction(MaxActionEventArgs args)
		{
			if (args.ActionButton == MaxActionEnum.Update && CurrentNewEntryMode != MaxTabbedOpportunityDialogNewEntryMode.NOT_NEW)
				args.ActionButton = MaxActionEnum.Insert;
			// a typed value that the entry's field refuses (a revenue that is no number, a date that is no date) is shown as a refused store is
			try { base.DoAction(args); }
			catch (MxException exc) { LogError(UnableToStore, exc); }
		}

		private string UnableToStore { get { return ((Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"]).GetString(-1, "MSG_OPPT_UNABLE_CREATE_OPPT"); } }

		/// <summary>Stores the opportunity on OK (Insert or Update), reads it again on Cancel; true when the address book changed.</summary>
		protected override bool OnActionClick(MaxActionEventArgs args)
		{
			Opportunity entry = CurrentEntry;
			// Opened with no address book entry to belong to (the page shows why), there is nothing to store.
			if (entry == null && (args.ActionButton == MaxActionEnum.Insert || args.ActionButton == MaxActionEnum.Update)) return false;
			try
			{
				switch (args.ActionButton)
				{
					case MaxActionEnum.Insert:
						// the user's default opportunity (entryType=DEFAULTENTRY) is stored as the user's default, not as an opportunity
						if (entry is DefaultOpportunityEntry) { oppAccess.SetDefaultOpportunityEntry((DefaultOpportunityEntry)entry, CurrentUser.Key); break; }
						oppAccess.Insert(entry);
						AddEntryToList(entry.Key);
						CurrentEntry = entry;
						CurrentNewEntryMode = MaxTabbedOpportunityDialogNewEntryMode.NOT_NEW;
						break;
					case MaxActionEnum.Update:
						oppAccess.Update(entry);
						break;
					case MaxActionEnum.Save:
						// the customer portal's basic tab stores the opportunity itself (its Update) and shows why it could not
						if (!Content.DoAction(MaxActionEnum.Update)) return false;
						break;
					default:
						return base.OnActionClick(args);
				}
			}
			catch (MxException exc)
			{
				LogError(UnableToStore, exc);
				return false;
			}
			// The strategy chosen in the strategy tab (scheduled or not) becomes the opportunity's own, once the opportunity is stored.
			OpportunityStrategy strategy = Session[Valraria.Employee.Dialogs.TabbedDialogs.Tabs.StrategySession.CurrentStrategy] as OpportunityStrategy;
			if (strategy != null)
			{
				oppAccess.UpdateOpportunityStrategy(entry, strategy);
				oppAccess.Update(entry);
				Valraria.Employee.Dialogs.TabbedDialogs.Tabs.StrategySession.Clear(this);
			}
			Dirty = true;
			Mode = MaxTabbedDialogMode.View;
			EnableToolbar(true);
			// the grid that opened the dialog shows the stored opportunity (its dialogDone)
			ClientScript.RegisterStartupScript(typeof(MaxTabbedOpportunityDialog), "dialogDone", OpenerDialogDoneScript, true);
			return true;
		}
	}

	/// <summary>The base of the opportunity dialog's tab pages: the dialog they stand in.</summary>
	public class MaxOpportunityContentControl : MaxContentControl
	{
		private MaxTabbedOpportunityDialog tabDialog;

		public MaxTabbedOpportunityDialog TabDialog
		{
			get { return tabDialog ?? Page as MaxTabbedOpportunityDialog; }
			set { tabDialog = value; }
		}

		/// <summary>The sub-tabs keep what the user typed or chose in the tab's fields (the probability too): nothing is
		/// bound again from the stored opportunity.</summary>
		protected new void OnContentUpdate()
		{
		}
	}

	/// <summary>A toolbar bar showing a percentage (the opportunity's probability of closing) beside its label.</summary>
	public class MaxToolbarProgressBar : WebControl
	{
		private readonly string label;

		public MaxToolbarProgressBar(string label, string id, int width = 100) : base(HtmlTextWriterTag.Span)
		{
			this.label = label;
			ID = id;
			Width = width;
		}

		public double Percentage
		{
			get { object o = ViewState["pct"]; return o == null ? 0 : (double)o; }
			set { ViewState["pct"] = Math.Max(0, Math.Min(100, value)); }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.WriteEncodedText(label + " " + Percentage + "%");
		}
	}
}

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// The opportunity dialog's basic tab: the objective, the sales team and its leader, the status and, for a completed
	/// opportunity, its completion (close date, revenue won, whom it was lost to, comment); OK copies them into the dialog's entry.
	/// </summary>
	public class OpportunityBasicInfo : Valraria.Web.UI.MaxOpportunityContentControl
	{
		protected Panel panelView;
		protected Panel panelEdit;
		protected Label lblObjective;
		protected Label lblStatus;
		protected Label lblCompletion;
		protected Label lblTeam;
		protected TextBox fieldObjective;
		protected DropDownList fieldStatus;
		protected TextBox fieldCloseDate;
		protected TextBox fieldRevenue;
		protected TextBox fieldLostTo;
		protected TextBox fieldComment;
		protected DropDownList fieldTeam;
		protected DropDownList fieldLeader;
		protected System.Web.UI.HtmlControls.HtmlGenericControl strategyFrame;

		private static readonly string[] StatusNames = { "GEN_OPPT_NEW", "GEN_OPPT_UPDATED", "GEN_OPPT_IN_PROGRESS", "GEN_OPPT_WON", "GEN_OPPT_LOST", "GEN_OPPT_ABANDONED", "GEN_OPPT_SUSPENDED" };

		private string StatusText(int status)
		{
			Valraria.Administrator.StrResourceMgr res = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			return status >= 0 && status < StatusNames.Length ? res.GetString(-1, StatusNames[status]) : "";
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack || fieldStatus.Items.Count == 0) RefreshContent();
		}

		public override void RefreshContent()
		{
			Opportunity o = TabDialog.CurrentEntry;
			if (o == null) return;
			bool edit = TabDialog.Mode == Valraria.Web.UI.MaxTabbedDialogMode.Edit;
			panelView.Visible = !edit;
			panelEdit.Visible = edit;
			lblObjective.Text = Server.HtmlEncode(o.Objective.Value);
			lblStatus.Text = StatusText(o.Status.Value);
			lblCompletion.Text = Server.HtmlEncode(o.CloseDate.Text + " " + o.ActualRevenue.Text + " " + o.LostTo.Value + " " + o.CompletionComment.Value);
			fieldObjective.Text = o.Objective.Value;
			fieldStatus.Items.Clear();
			for (int i = 0; i < StatusNames.Length; i++) fieldStatus.Items.Add(new ListItem(StatusText(i), i.ToString()));
			fieldStatus.SelectedValue = o.Status.Value.ToString();
			fieldCloseDate.Text = o.CloseDate.Text;
			fieldRevenue.Text = o.ActualRevenue.IsNull ? "" : o.ActualRevenue.Text;
			fieldLostTo.Text = o.LostTo.Value;
			fieldComment.Text = o.CompletionComment.Value;
			lblTeam.Text = Server.HtmlEncode(o.TeamName.Value);
			if (!string.IsNullOrEmpty(o.Key))
			{
				// The strategies page reads the opportunity from the session.
				Session[StrategySession.CurrentOpportunity] = o;
				strategyFrame.Attributes["src"] = string.Format("Tabs/Strategies.aspx?mode={0}&key={1}&currentstrategykey={2}&isscheduled={3}", edit ? "edit" : "view",
					Server.UrlEncode(o.Key), Server.UrlEncode(o.Strategy.Value), TabDialog.oppAccess.ReadIsOpportunityScheduled(o.Key) ? "1" : "0");
			}
			Bind(fieldTeam, TabDialog.oppAccess.ReadSalesTeamList(), o.Team.Value);
			Bind(fieldLeader, TabDialog.oppAccess.ReadUserList(o.Team.Value), o.TeamLeader.Value);
		}

		private static void Bind(DropDownList list, OptionList options, string selected)
		{
			list.Items.Clear();
			list.Items.Add(new ListItem("", ""));
			foreach (Option option in options) list.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
			if (list.Items.FindByValue(selected ?? "") != null) list.SelectedValue = selected;
		}

		/// <summary>Another sales team was chosen: its users are offered as the leader.</summary>
		protected void fieldTeam_SelectedIndexChanged(object sender, EventArgs e)
		{
			Bind(fieldLeader, TabDialog.oppAccess.ReadUserList(fieldTeam.SelectedValue), fieldLeader.SelectedValue);
		}

		/// <summary>On OK the typed values go into the dialog's entry, which the dialog then stores.</summary>
		public override bool DoAction(MaxActionEnum action)
		{
			Opportunity o = TabDialog.CurrentEntry;
			if (action != MaxActionEnum.Save || o == null || !panelEdit.Visible) return true;
			o.Objective.Value = fieldObjective.Text.Trim();
			o.Status.Value = int.Parse(fieldStatus.SelectedValue);
			o.CloseDate.Text = fieldCloseDate.Text.Trim();
			o.ActualRevenue.Text = fieldRevenue.Text.Trim();
			o.LostTo.Value = fieldLostTo.Text.Trim();
			o.CompletionComment.Value = fieldComment.Text.Trim();
			o.Team.Value = fieldTeam.SelectedValue;
			o.TeamLeader.Value = fieldLeader.SelectedValue;
			// The strategy chosen in the strategies page; a scheduled one gives its start and close dates.
			OpportunityStrategy strategy = Session[StrategySession.CurrentStrategy] as OpportunityStrategy;
			if (strategy != null)
			{
				o.Strategy.Value = strategy.OriginalLibraryKey.IsEmpty ? strategy.Key : strategy.OriginalLibraryKey.Value;
				o.StrategyName.Value = strategy.Name.Value;
				if (StrategySession.IsStrategyScheduled(Page))
				{
					o.StartDate.Value = Valraria.Employee.MaxData.ParseDateTimeToMxDate(StrategySession.get_StrategyScheduleDate(Page));
					if (Session[StrategySession.ScheduledStrategyCloseDate] != null)
						o.CloseDate.Value = Valraria.Employee.MaxData.ParseDateTimeToMxDate((DateTime)Session[StrategySession.ScheduledStrategyCloseDate]);
				}
			}
			return true;
		}
	}
}
