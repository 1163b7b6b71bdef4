using System;
namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy
{
	public partial class StrategyDetails : System.Web.UI.Page
	{
		

		protected string interfaceStringDialogTitle="";
		protected string interfaceStringDetails="";
		protected string interfaceStringName="";
		protected string interfaceStringDescription="";
		protected string interfaceStringCost="";
		protected string interfaceStringDuration="";

		private Valraria.Administrator.StrResourceMgr m_StrResMgr;		

		private void SetInterfaceStrings()
		{
			//Get String Resource Manager
			m_StrResMgr=(Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			if (m_StrResMgr == null)
				return;

			//Set strings
			this.interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_STGY_DETAILS_DIALOG_TITLE");
			this.interfaceStringDetails = m_StrResMgr.GetString(-1, "GEN_STGY_DETAILS_TITLE");
			this.interfaceStringName = m_StrResMgr.GetString(-1, "GEN_STGY_NAME");
			this.interfaceStringDescription = m_StrResMgr.GetString(-1, "FLD_STGY_DESCRIPTION");
			this.interfaceStringCost = m_StrResMgr.GetString(-1, "GEN_STGY_COST");
			this.interfaceStringDuration = m_StrResMgr.GetString(-1, "FLD_STGY_DURATION");
			
			this.CloseButton.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_CLOSE");
			

			this.DataBind();
		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Check if login
			try{
				UserAccess.CheckLogin(this);
			}
			catch (UnauthorizedAccessException)
			{
				// When the session has expired, the dialog returns '0' to its opener and closes
				// itself, while the close button returns '1'.
				this.Page.RegisterStartupScript("sessionexp",SessionVars.ScriptEnclose("window.returnValue='0';window.close()"));
				return;
			}

			//IE problem: after using an HTTP POST, IE won't let you use the back button
			//We solved this by making the page non-cacheable
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			
			//When the page first loads
			if(!IsPostBack)			
			{
				// Fields stay empty when no strategy is held in the session.
				if(Session["___strat__CurrentStrategy"]!=null)
				{
					Valraria.Data.OpportunityStrategy StrategyLoaded = (Valraria.Data.OpportunityStrategy)Session["___strat__CurrentStrategy"]; 
					
					string key = ((Valraria.Data.MxObject) StrategyLoaded).Key;

					this.StrategyName.Text =   StrategyLoaded.Name.Value;
					this.StrategyDescription.Text = StrategyLoaded.Description.Value;
					// The "C" format uses the currency of the current culture.
					this.StrategyCost.Text =  StrategyLoaded.DisplayCost.Value.ToString("C");
					this.StrategyDuration.Text =  GetRealDuration(StrategyLoaded.DisplayDurationSeconds.Value).ToString("0.0#");
					// The duration passes through a string because GetDurationUnitType takes its
					// input as text.
					this.StrategyDurationUnit.Text = GetDurationUnitType(StrategyLoaded.DisplayDurationSeconds.Value.ToString());
				}
			}

			this.CloseButton.Attributes.Add("onclick","window.returnValue='1';window.close()");
			
		}

	
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			// SetInterfaceStrings runs before InitializeComponent and base.OnInit, so the captions
			// are set before the base page initialises. It also reads the session without the
			// login check, which only happens later in Page_Load.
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
		#endregion

		/// <summary>
		/// Converts the time value stored in seconds into the corresponding
		/// most appropriate unit: 2 weeks, 3 days or 4 hours.
		/// </summary>
		public double GetRealDuration(int units)
		{		
			// Thresholds in seconds: under a day (86400) is shown in hours, under a week (604800)
			// in days, under four weeks (2419200) in weeks, otherwise in months of exactly four
			// weeks. For example, 259200 seconds gives 3.0 days and 4838400 gives 2.0 months.
			if (units==0)
				return 0;
			else if( units < 86400 )
				return units/60.0/60;
			else if( units < 604800 )
				return units/60.0/1440;
			else if( units < 2419200 )
				return units/60.0/10080;
			else
				return units/60.0/40320;			
		}

		/// <summary>
		/// Returns the caption of the most appropriate unit for a time value
		/// stored in seconds: hours, days, weeks or months.
		/// </summary>
		public string GetDurationUnitType(string sunits)
		{		
			// A value that does not parse yields an empty caption instead of an exception.
			int units;
			try
			{
				units = int.Parse(sunits);
			}
			catch
			{
				return "";
			}
			// These ranges must match GetRealDuration, or the unit caption will not fit the number
			// shown next to it.
			if (units==0)
				return "";
			else if( units < 86400 )
				return this.m_StrResMgr.GetString(-1,"MNU_STGY_HOURS");
			else if( units < 604800 )
				return string.Format("{0}",this.m_StrResMgr.GetString(-1,"MNU_STGY_DAYS"));
			else if( units < 2419200 )
				return string.Format("{0}",this.m_StrResMgr.GetString(-1,"MNU_STGY_WEEKS"));
			else
				return string.Format("{0}",this.m_StrResMgr.GetString(-1,"MNU_STGY_MONTHS"));
		}
	}
}
