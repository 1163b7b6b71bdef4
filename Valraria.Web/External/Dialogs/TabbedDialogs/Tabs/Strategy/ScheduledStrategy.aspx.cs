/*
 * Shows a strategy's name and start date in a dialog tab and records a schedule date for it in
 * strategy session state. Page_Load first makes sure the strategy is cached in session, reading it
 * from the library by the request key through the address book master held in session. A strategy
 * with no steps is scheduled at once and the thank-you panel is shown. Otherwise the date field
 * defaults to today and scheduling waits for the OK button, which then runs the client apply()
 * script. OnInit must load the string manager from session before any of this runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using Valraria.Data;
using Valraria.Web.UI;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	public class ScheduledStrategy : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected HtmlGenericControl pageTitle;
		protected string interfaceStringDialogTitle = "";
        protected string interfaceStringName = "";
        protected string interfaceStringSpecStartDate = "";
        protected string interfaceStringStartDate = "";
        protected System.Web.UI.WebControls.Label StrategyName;
		protected MaxDatePicker StrategyStartDate;
        protected System.Web.UI.WebControls.Panel ScheduleForm;
		protected System.Web.UI.WebControls.Label ThankYouLabel;
		protected System.Web.UI.WebControls.Panel ThankYouPanel;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		string LoginString;
		AddressBookMaster Master;
        /// <summary>
        /// Set by DoSchedule; the page object is rebuilt on every request, so this flag stops a
        /// second schedule only within one request, such as a step-less load followed by the OK
        /// click on the same postback.
        /// </summary>
        bool bAlreadyScheduled = false;
        /// <summary>
        /// Read from session in OnInit; SetInterfaceStrings and Page_Load call it directly, so a
        /// missing session entry throws a NullReferenceException on load.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrMgr;

		new protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) Context.Profile; }
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) Context.ApplicationInstance; }
		}

        private void SetInterfaceStrings()
        {
            this.pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_STGY_DIALOG_TITLE");
            this.interfaceStringName = m_StrMgr.GetString(-1, "GEN_STGY_NAME");
            this.interfaceStringSpecStartDate = m_StrMgr.GetString(-1, "GEN_STGY_SPEC_START_DATE");
            // The colon is appended here, so the resource string itself has none.
            this.interfaceStringStartDate = m_StrMgr.GetString(-1, "FLD_STGY_START_DATE") + ":";
            this.OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
            this.CloseButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
        }

        protected void Page_Load(object sender, System.EventArgs e)
		{
            SetInterfaceStrings();
            // The strategy is read once per session; later requests reuse the cached object and do
            // not read Request["key"] again.
            if (Session["___strat__CurrentStrategy"] == null)
			{
				if (Session["maxAb"] == null)
				{
                    // Returning here also skips the JavaScript call at the end, so the close
                    // button gets no cancel handler.
                    return;
				}

				LoginString = UserAccess.CheckLogin(this);
				Master = (AddressBookMaster) Session["maxAb"];
				OpportunityAccess OpAccess = Master.CreateOpportunityAccess(LoginString);

				OpportunityStrategy sNew = OpAccess.ReadLibraryOpportunityStrategy(Request["key"]);
				Session.Add("___strat__CurrentStrategy", sNew);
			}

			if (Session["___strat__CurrentStrategy"] != null)
			{
				OpportunityStrategy sNew = (OpportunityStrategy) Session["___strat__CurrentStrategy"];
				string key = sNew.Key;
				StrategyName.Text = sNew.Name.Value;

				// With zero steps there is nothing for the user to date, so the page schedules at
				// once, hides the form, and turns OK into the only close control.
				if (sNew != null && sNew.Steps.Count == 0)
				{
					DisableStartDate();
					DoSchedule();
					ThankYouPanel.Visible = true;
					ScheduleForm.Visible = false;
					ThankYouLabel.Text = m_StrMgr.GetString(-1, "MSG_STGY_SCHEDULED");
					this.OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
                    this.CloseButton.Visible = false;
				}
				else if (!IsPostBack)
				{
					// Set only on the first request, so a postback keeps the date the user
					// entered.
					StrategyStartDate.Text = System.DateTime.Today.ToShortDateString();
				}
			}
			JavaScript();
		}

		private void JavaScript()
		{
			// cancel() is expected to be a client function defined in the page markup.
			this.CloseButton.Attributes.Add("onclick", "cancel()");
		}

		private void DisableStartDate()
		{
			StrategyStartDate.Enabled = false;
			StrategyStartDate.CssClass = "toolbar_entry_white_disabled";
		}

		protected void OkButton_Click(object sender, System.EventArgs e)
		{
			DoSchedule();
			// The script block is registered under the key "x", so a second registration with the
			// same key on one page is ignored.
			RegisterClientScriptBlock("x", SessionVars.ScriptEnclose("apply();"));
		}

		private void DoSchedule()
		{
			if (bAlreadyScheduled)
			{
				//only do this once per page load!
				return;
			}
			bAlreadyScheduled = true;

			// Without the address book master nothing is recorded and no schedule date is set.
			if (Session["maxAb"] == null)
			{
				return;
			}

			LoginString = UserAccess.CheckLogin(this);
			Master = (AddressBookMaster) Session["maxAb"];
			Valraria.Data.UserAccess MyUA = Master.CreateUserAccess(LoginString);

            // The date passed on is today's date, whatever the picker shows.
            System.DateTime StartDate = System.DateTime.Today;

			if (Session["___strat__CurrentStrategy"] != null)
			{
				if (Session["___strat__CurrentOpportunity"] != null)
				{
                    Opportunity o = (Opportunity)Session["___strat__CurrentOpportunity"];
				}
				OpportunityStrategy s = (OpportunityStrategy) Session["___strat__CurrentStrategy"];
			}
			StrategySession.set_StrategyScheduleDate(this, StartDate);

		}
	
		override protected void OnInit(EventArgs e)
		{
			// This must run before base.OnInit and Page_Load, both of which end up using the
			// string manager.
			this.m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
	}
}
