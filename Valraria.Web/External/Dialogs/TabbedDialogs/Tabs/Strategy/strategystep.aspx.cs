/*
 * Backs a popup dialog that shows one step of an opportunity strategy held in session state. On OK
 * it writes the edited name, goal, start date and duration back into that step. OnInit fetches the
 * string manager from session first, because the label setup and SetStep both read it during
 * Page_Load. Each request runs SetStep, which resolves the step from the query string and the
 * session strategy, and closes the window when none is found. PopulateForm fills the fields only
 * on the first request. OkButton_Click validates input, converts the duration into seconds,
 * appends a new step in add mode and tells the opener which key to focus.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	/// <summary>
	/// CurrentStep, CurrentStrategy and CurrentMode live only for one request and are rebuilt from
	/// session and query string on every load.
	/// </summary>
	public class StrategyStep: System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.TextBox StepName;
		protected System.Web.UI.WebControls.TextBox StepGoal;
		protected System.Web.UI.WebControls.TextBox StepStartDate;
		protected System.Web.UI.WebControls.TextBox StepStatus;
		protected System.Web.UI.WebControls.TextBox StepCost;
		protected System.Web.UI.WebControls.TextBox StepEffort;
		protected System.Web.UI.WebControls.DropDownList StepEffortUnit;
		protected System.Web.UI.WebControls.TextBox StepDuration;
		protected System.Web.UI.WebControls.DropDownList StepDurationUnit;
		protected System.Web.UI.WebControls.TextBox Comments;
		protected System.Web.UI.WebControls.Label lblRequiredFld;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Taken from session in OnInit, before any handler that looks up strings runs.
		/// </summary>
		private StrResourceMgr	m_StrMgr;
		/// <summary>
		/// Holds a Modes value cast to int; SetStep defaults it to Modify.
		/// </summary>
		int CurrentMode;
		
		private OpportunityStep	CurrentStep;
		private OpportunityStrategy CurrentStrategy;

		// Interface Strings
		protected string interfaceStringDetails = "";
		protected string interfaceStringName = "";
		protected string interfaceStringGoal= "";
		protected string interfaceStartDateStatus= "";
		protected string interfaceStringStartDate= "";
		protected string interfaceStringStatus= "";
		protected string interfaceStringCostEffortDuration= "";
		protected string interfaceStringCost= "";
		protected string interfaceStringEffort= "";
		protected string interfaceStringDuration= "";
		protected string interfaceStringComments= "";

		private enum Modes {
			Add,
			Modify
			}

		/// <summary>
		/// Sets the interface strings on the page
		/// </summary>
		void SetInterfaceStrings() {
			// Every string is looked up with -1 as the first argument; the name label gets a
			// leading asterisk to match the required-field legend set below.
			interfaceStringDetails = m_StrMgr.GetString(-1, "GEN_STGY_STEP_DETAILS");
			interfaceStringName = "*" + m_StrMgr.GetString(-1, "GEN_STGY_NAME");
			interfaceStringGoal = m_StrMgr.GetString(-1, "GEN_STGY_GOAL");
			interfaceStartDateStatus = m_StrMgr.GetString(-1, "GEN_STGY_START_DATE_STATUS");
			interfaceStringStartDate = m_StrMgr.GetString(-1, "FLD_STGY_START_DATE");
			interfaceStringStatus = m_StrMgr.GetString(-1, "GEN_STGY_STATUS");
			interfaceStringCostEffortDuration = m_StrMgr.GetString(-1, "GEN_STGY_COST_EFFORT_DURATION");
			interfaceStringCost = m_StrMgr.GetString(-1, "GEN_STGY_COST");
			interfaceStringEffort = m_StrMgr.GetString(-1, "GEN_STGY_EFFORT");
			interfaceStringDuration = m_StrMgr.GetString(-1, "GEN_STGY_DURATION");
			interfaceStringComments = m_StrMgr.GetString(-1, "GEN_STGY_COMMENTS");

			this.lblRequiredFld.Text = "*" + m_StrMgr.GetString(-1, "FLD_APPT_REQUIRED_FIELD");
			this.OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
			this.CloseButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");

		}

		/// <summary>
		/// Caching is turned off for the response. PopulateForm runs only on the first request, so
		/// values posted back by the user survive into OkButton_Click.
		/// </summary>
		protected void Page_Load ( object sender, System.EventArgs e ) {
			SetInterfaceStrings();

			Response.Cache.SetCacheability(HttpCacheability.NoCache);

			SetStep();
			// Without a strategy in session, a key or a matching step, the page emits a script
			// that closes the window instead of showing the form.
			if (CurrentStep==null) {
				this.Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
				return;
			}
			if (!IsPostBack)
				PopulateForm();
		}

		private void SetStep()
		{
			// Clearing first means every early return below leaves CurrentStep null, which both
			// callers treat as a signal to close the dialog.
			CurrentStep = null;
			// See if set variable is in fact correct
			if (Session["___strat__CurrentStrategy"]==null) {
				return;
			}
			CurrentStrategy = (OpportunityStrategy) Session["___strat__CurrentStrategy"];

			CurrentMode = (int) Modes.Modify;

			// Any mode other than exactly "add", including a missing one, means modify.
			if (Request.QueryString["mode"]=="add")
				CurrentMode = (int) Modes.Add;

			if (CurrentMode==(int) Modes.Modify) {
				this.pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_STGY_MODIFY_STEP");

				string key = Request.QueryString["key"];
				if (key==null)
					return;
				CurrentStep = StrategySession.GetStepByKey(this, key);
				if (CurrentStep==null)
					return;
			}
			else {
				this.pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_STGY_ADD_STEP");
				CurrentStep = new OpportunityStep();
				// A new step takes its field labels from the address book key in session, so that
				// session entry must be present in add mode.
				CurrentStep.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			}

			// The resolved step is stored back through StrategySession on every load.
			StrategySession.SetCurrentStep(this, CurrentStep);
		}

		private void PopulateForm()
		{
			StepName.Text = CurrentStep.Name.Value;
			StepName.MaxLength = CurrentStep.Name.MaximumCharacters;
			StepGoal.Text = CurrentStep.Description.Value;
			StepGoal.MaxLength = CurrentStep.Description.MaximumCharacters;
			StepStartDate.Text = MaxData.ParseMxDateToDate(CurrentStep.StartDate);
			// Cost is shown in the currency format of the current culture.
			StepCost.Text = CurrentStep.Cost.Value.ToString("C");
			
			StepEffort.Text = CurrentStep.EffortSeconds.Value.ToString();
			StepEffortUnit.Items.Clear();
			StepEffortUnit.Items.Add(new ListItem("", ""));
			StepEffortUnit.Items.Add(new ListItem("hour(s)", "3600"));
			StepEffortUnit.Items.Add(new ListItem("day(s)", "86400"));
			StepEffortUnit.Items.Add(new ListItem("week(s)", "604800"));
			StepEffortUnit.Items.Add(new ListItem("month(s)", "2419200"));

			// Picks the largest unit the seconds value reaches: 7200 seconds gives "3600",
			// selecting hour(s), and the text becomes 7200/3600 = "2". Zero or non-integer text
			// gives "1", which matches no item, so the raw seconds stay shown.
			ListItem li = StepEffortUnit.Items.FindByValue(GetEffortUnitType(StepEffort.Text));

			if (li!=null) {
				li.Selected = true;
				StepEffort.Text = (CurrentStep.EffortSeconds.Value/Convert.ToDouble(GetEffortUnitType(StepEffort.Text))).ToString("0.##");
			}

			StepDuration.Text = CurrentStep.DurationSeconds.Value.ToString();
			StepDurationUnit.Items.Clear();
			StepDurationUnit.Items.Add(new ListItem("", ""));
			StepDurationUnit.Items.Add(new ListItem("hour(s)", "3600"));
			StepDurationUnit.Items.Add(new ListItem("day(s)", "86400"));
			StepDurationUnit.Items.Add(new ListItem("week(s)", "604800"));
			StepDurationUnit.Items.Add(new ListItem("month(s)", "2419200"));

			// Duration uses the same unit list, selection rule and "0.##" rounding as effort.
			li = StepDurationUnit.Items.FindByValue(GetEffortUnitType(StepDuration.Text));
			if (li!=null) {
				li.Selected = true;
				StepDuration.Text = (CurrentStep.DurationSeconds.Value/Convert.ToDouble(GetEffortUnitType(StepDuration.Text))).ToString("0.##");
			}

			// Set fields to read only
			this.StepName.ReadOnly = true;
			this.StepGoal.ReadOnly = true;
			this.StepStartDate.ReadOnly = true;
			this.StepStatus.ReadOnly = true;
			this.StepCost.ReadOnly = true;
			this.StepEffort.ReadOnly = true;
			this.StepEffortUnit.Enabled = false;
			this.StepDuration.ReadOnly = true;
			this.StepDurationUnit.Enabled = false;
			this.Comments.ReadOnly = true;
			StepName.CssClass = "toolbar_entry_white_disabled";
			StepGoal.CssClass = "toolbar_entry_white_disabled";
			StepStartDate.CssClass = "toolbar_entry_white_disabled";
			StepStatus.CssClass = "toolbar_entry_white_disabled";
			StepCost.CssClass = "toolbar_entry_white_disabled";
			StepEffort.CssClass = "toolbar_entry_white_disabled";
			StepEffortUnit.CssClass = "toolbar_entry_white_disabled";
			StepDuration.CssClass = "toolbar_entry_white_disabled";
			StepDurationUnit.CssClass = "toolbar_entry_white_disabled";
			Comments.CssClass = "toolbar_entry_white_disabled";

			OkButton.Visible = false;
			OkButton.Enabled = false;
			CloseButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
		}
		#region Web Form Designer generated code
		/// <summary>
		/// The string manager must be set before base.OnInit, since Page_Load and SetStep depend on
		/// it.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//local string manager helps to query on strings in the db
			m_StrMgr = (StrResourceMgr) Session["StringResourceManager"];

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{   
			this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
			this.OkButton.Click += new EventHandler(this.OkButton_Click);
		}
		#endregion

		private void CloseButton_Click(object sender, EventArgs e) {
			this.Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
		}

		private void OkButton_Click(object sender, EventArgs e) {
			// If Page_Load did not resolve a step, one more attempt is made before closing the
			// window.
			if (CurrentStep==null)
				SetStep();
			if (CurrentStep==null) {
				this.Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
				return;
			}

			// Checks run in order: name, start date, then duration. Each failed check shows an
			// alert and returns with the dialog left open.
			if (StepName.Text.Trim()=="") {
				SessionVars.Alert(this, "Step Name cannot be blank.");
				return;
			}
			try {
				DateTime tempDate;
				// DateTime.Parse follows the server's current culture; any parse failure lands in
				// the catch below.
				tempDate = DateTime.Parse(StepStartDate.Text);
				CurrentStep.StartDate.Value = MaxData.ParseDateTimeToMxDateTime(tempDate);
			}
			catch {
				SessionVars.Alert(this, "Invalid Start date. ");
				return;
			}
			CurrentStep.Name.Value = StepName.Text;
			CurrentStep.Description.Value = StepGoal.Text;

			if ((StepDuration.Text.Trim()==String.Empty) && (CurrentStep.DurationSeconds.Mandatory)) {
				SessionVars.Alert(this, "Duration field is mandatory and cannot be empty.");
				return;
			}
			try {			
				Double tempDuration =  Double.Parse(StepDuration.Text);
				Int32 multiplyer = Int32.Parse(StepDurationUnit.SelectedValue);
				// The number is multiplied by the unit's seconds and truncated to int, so 1.5 with
				// day(s) gives 1.5 × 86400 = 129600. The blank unit has an empty value, which
				// makes Int32.Parse throw, so a unit must be chosen.
				CurrentStep.DurationSeconds.Value = (int) (tempDuration * multiplyer);
			}
			catch {
				SessionVars.Alert(this, "Duration field has to be a valid number.");
				return;
			}

			// Only a new step is appended. In modify mode, the step object returned by
			// StrategySession was changed in place.
			if (CurrentMode == (int) Modes.Add)
			{
				CurrentStrategy.Steps.Add(CurrentStep);
			}

			// The script finds the calling window through dialogArguments or window.opener and
			// writes the step key into its CurrentFocusKey element. It then sets the return value
			// to '1' and closes.
			string ScriptText =
				"var opener; if (window.dialogArguments) opener = window.dialogArguments; else opener = window.opener; opener.document.getElementById('CurrentFocusKey').value='{0}';window.returnValue = '1'; window.close();";
			ScriptText = string.Format(ScriptText, CurrentStep.Key);
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(ScriptText)));

		}

		/// <summary>
		/// Thresholds: below 86400 gives 3600, below 604800 gives 86400, below 2419200 gives
		/// 604800, else 2419200. Positive values under an hour and negatives still map to hours.
		/// </summary>
		public string GetEffortUnitType (string sunits) {
			int ntemp;
			try {
				ntemp = int.Parse(sunits);
			}
			catch {
				return "1";
			}
			if (ntemp==0)
				return "1";
			else if (ntemp<86400)
				return String.Format("{0}",3600);
			else if (ntemp<604800)
				return String.Format("{0}",86400);
			else if (ntemp<2419200)
				return String.Format("{0}",604800);
			else
				return String.Format("{0}",2419200);
		}
	}
}
