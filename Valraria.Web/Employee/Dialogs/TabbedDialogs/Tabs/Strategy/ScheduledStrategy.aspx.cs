namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy
{
	using System;
	using System.Web;
	using System.ComponentModel;
	using System.Web.Profile;
	using System.Web.SessionState;
	using System.Security.Authentication;
	using System.Security.Principal;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Web.UI;
	
	using Valraria.Employee;
	using Valraria.Administrator;
	using Valraria.Data;
	using ValrariaControls;

	public class ScheduledStrategy : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected Label StrategyName;
		protected Valraria.Web.UI.MaxDatePicker StrategyStartDate;
		protected Panel ScheduleForm;
		protected Label ThankYouLabel;
		protected Panel ThankYouPanel;
		protected Button OkButton;
		protected Button CloseButton;
		
		protected new DefaultProfile Profile
		{
			get { return (DefaultProfile)this.Context.Profile; }
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringName = "";
		protected string interfaceStringSpecStartDate = "";
		protected string interfaceStringStartDate = "";
		const int interfaceLangID = -1;
		StrResourceMgr m_StrResMgr;
		string LoginString; 
		Valraria.Data.AddressBookMaster Master;
		bool bAlreadyScheduled;
		
		///utility method for class
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

			interfaceStringDialogTitle		= m_StrResMgr.GetString(interfaceLangID, "GEN_STGY_DIALOG_TITLE");
			interfaceStringName				= m_StrResMgr.GetString(interfaceLangID, "FLD_STGY_NAME");
			interfaceStringSpecStartDate	= m_StrResMgr.GetString(interfaceLangID, "GEN_STGY_SPEC_START_DATE");
			interfaceStringStartDate		= m_StrResMgr.GetString(interfaceLangID, "FLD_STGY_START_DATE");

			OkButton.Text = m_StrResMgr.GetString(interfaceLangID, "GEN_DIALOG_OK");
			CloseButton.Text = m_StrResMgr.GetString(interfaceLangID, "GEN_DIALOG_CLOSE");

			// databind so the <%# tags in the HTML become runtime variables
			DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// first time only
			if (Session["___strat__CurrentStrategy"] == null)
			{
				// login
				if (Session["maxAb"] == null)
					return;
				
				// login
				LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
				Master = (Valraria.Data.AddressBookMaster) Session["maxAb"];
				Valraria.Data.OpportunityAccess m_OppAccess = (Valraria.Data.OpportunityAccess) Master.CreateOpportunityAccess(LoginString);
			
				// get basic selected strategy
				Valraria.Data.OpportunityStrategy strat = m_OppAccess.ReadLibraryOpportunityStrategy(Request["key"]);

				// cache it
				Session.Add("___strat__CurrentStrategy", strat);
			}

			if (Session["___strat__CurrentStrategy"] != null)
			{
				Valraria.Data.OpportunityStrategy strat = (Valraria.Data.OpportunityStrategy)Session["___strat__CurrentStrategy"];

				StrategyName.Text = strat.Name.Value;
				
				// no steps, schedule already; close and set the date
				if (strat.Steps.Count == 0)
				{
					DisableStartDate();
					DoSchedule(); 
					ThankYouPanel.Visible = true;
					ScheduleForm.Visible = false;
					// m_StrResMgr is already set here because OnInit runs SetInterfaceStrings
					// before Page_Load.
					ThankYouLabel.Text = m_StrResMgr.GetString(interfaceLangID, "GEN_STGY_SCHEDULED");
					OkButton.Text = m_StrResMgr.GetString(interfaceLangID, "GEN_DIALOG_CLOSE");
					CloseButton.Visible = false;
				}
				else  // steps present, let the user pick the start date
					if (!IsPostBack)  // set default start date = today
						StrategyStartDate.Text = DateTime.Today.ToShortDateString();
			}

			JavaScript();
		}
		
		private void JavaScript()
		{
			CloseButton.Attributes.Add("onclick", "cancel()");
		}

		private void DisableStartDate()
		{
			StrategyStartDate.Enabled = false;
			StrategyStartDate.CssClass = "toolbar_entry_white_disabled";
		}

		protected void OkButton_Click(object sender, System.EventArgs e)
		{
			// schedule
			DoSchedule();

			// OK, apply changes,  even on disabled 
			RegisterClientScriptBlock("x", SessionVars.ScriptEnclose("apply();"));
		}

		private void DoSchedule()
		{
			if (Session["maxAb"] == null)
				return;
			// This field lives only for one request. It stops a second run when Page_Load has
			// already scheduled a step-less strategy and OkButton_Click then fires in the same
			// postback.
			if (bAlreadyScheduled)
				return;

			// log in, capture master, init UserAccess
			bAlreadyScheduled = true;
			LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
			Master = (Valraria.Data.AddressBookMaster) Session["maxAb"];

			Valraria.Data.OpportunityStrategy strat;
			Valraria.Data.Opportunity Opportunity = null;

			// init useraccess
			Master.CreateUserAccess(LoginString);
			
			// This is the schedule date used when the date picker is disabled, meaning the
			// strategy has no steps.
			DateTime strategyStartDate = new DateTime(DateTime.Today.Ticks, DateTimeKind.Unspecified);

			if (Session["___strat__CurrentStrategy"] != null)
			{
				if (Session["___strat__CurrentOpportunity"] != null)
					Opportunity = (Valraria.Data.Opportunity)Session["___strat__CurrentOpportunity"];

				strat = (Valraria.Data.OpportunityStrategy)Session["___strat__CurrentStrategy"];

				// retrieve cached steps/acts
				Valraria.Data.OpportunityAccess oppAccess = (Valraria.Data.OpportunityAccess) Master.CreateOpportunityAccess(LoginString);

				// this can pull in a large dataset for each activity subtask in the
				// strategy schedule, so it is only done when Apply is pressed,
				// not as soon as the page is accessed
				oppAccess.RetrieveCachedStrategyElements(ref strat);
				// The strategy is written back to the session because the call takes it by ref and
				// may hand back a different object.
				Session["___strat__CurrentStrategy"] = strat;

				// schedule
				if (StrategyStartDate.Enabled)
				{
					try
					{
						strategyStartDate = DateTime.Parse(StrategyStartDate.Text);
					}
					catch
					{
						SessionVars.Alert(this, m_StrResMgr.GetString(interfaceLangID, "MSG_STGY_INVALID_START_DATE"));
						// Returning here skips the schedule date and the session flags, so the
						// caller sees nothing scheduled.
						return;
					}
					
					// Two running dates are kept: iStart is where the current step begins, and
					// lCompleteDate adds up every step's duration. For example, with step
					// durations of 86400 and 172800 seconds, the steps start on day 0 and day 1,
					// and lCompleteDate ends on day 3.
					DateTime iStart = strategyStartDate, lCompleteDate = strategyStartDate, lStepCompleteDate;
					// loop all steps
					foreach (Valraria.Data.OpportunityStep step in strat.Steps)
					{
						// get step end date from duration in sec
						lStepCompleteDate = iStart.AddSeconds(step.DurationSeconds.Value);
						lCompleteDate = lCompleteDate.AddSeconds(step.DurationSeconds.Value);

						// init step dates
						step.StartDate.Value = Valraria.Employee.MaxData.ParseStringToMxDateTime(iStart.ToShortDateString());
						
						// loop all acts
						foreach(Valraria.Data.OpportunityActivity act in step.Activities)
						{
							// tweak act dates
							act.ActivityTask.DateTime.Value = step.StartDate.Value;

							// apply alarm lead hours
							act.ActivityTask.Alarm.Value = act.Alarm.Value;
							act.ActivityTask.Text.Value = act.Description.Value;
							act.ActivityTask.IconType.Value = act.IconType.Value;
							act.ActivityTask.LeadMinutes.Value = act.LeadMinutes.Value;
							act.ActivityTask.Priority.Value = act.Priority.Value;

							// use Team Leader if applicable
							if (Opportunity != null)
								act.ActivityTask.Owner.Value = Opportunity.TeamLeader.Value;
						}

						// set up next step
						iStart = lStepCompleteDate;
					}

					// cache last date
					Session["___strat__ScheduledStrategyCloseDate"] = lCompleteDate.AddDays(-1);
				}
				else
				{
					// Without steps there is no close date, so any earlier one is dropped and
					// cannot be applied by the calling page.
					if (Session["___strat__ScheduledStrategyCloseDate"] != null)
						Session.Remove("___strat__ScheduledStrategyCloseDate");
				}
			}

			StrategySession.set_StrategyScheduleDate(this, strategyStartDate);

			// The calling page reads these session values to pick up the scheduled result.
			Session["isCurrentOpportunityScheduled"] = System.Boolean.TrueString;

			Session["___strat__Cmd_SetDateByScheduledStrategy"] = "___strat__Cmd_SetDateByScheduledStrategy";			
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();

			InitializeComponent();

			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

		}
		#endregion
	}
}
