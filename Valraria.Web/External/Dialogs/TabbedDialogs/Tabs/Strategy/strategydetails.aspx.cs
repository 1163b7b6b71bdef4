/*
 * Shows a strategy stored in the session in a read-only dialog that can be closed. After a login
 * check, it fills the localized labels from the session string manager. On the first load it
 * copies the strategy's name, description, cost and duration into text boxes. The duration in
 * seconds is scaled by GetRealDuration and labeled by GetDurationUnitType, and both use the same
 * thresholds, so the number and its unit agree. OnInit fetches the string manager before Page_Load
 * uses it.
 */
using System;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	public class StrategyDetails : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.TextBox StrategyName;
		protected System.Web.UI.WebControls.TextBox StrategyDescription;
		protected System.Web.UI.WebControls.TextBox StrategyCost;
		protected System.Web.UI.WebControls.TextBox StrategyDuration;
		protected System.Web.UI.WebControls.TextBox StrategyDurationUnit;
		protected System.Web.UI.WebControls.Button CloseButton;
		
		private StrResourceMgr m_StrMgr;

		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringDetails = "";
		protected string interfaceStringName = "";
		protected string interfaceStringDescription = "";
		protected string interfaceStringCost = "";
		protected string interfaceStringDuration = "";
		
		protected HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				UserAccess.CheckLogin(this);
			}
			catch (UnauthorizedAccessException)
			{
				// A failed login check returns '0' to the opener and closes the window, and the
				// return skips all label and field setup.
				this.Page.RegisterStartupScript("sessionexp", SessionVars.ScriptEnclose("window.returnValue='0';window.close()"));
				return;
			}

			pageTitle.InnerText = m_StrMgr.GetString(-1,"GEN_STGY_DETAILS_DIALOG_TITLE");

			//
			// Strings that appear on the page.
			//
			interfaceStringDetails = m_StrMgr.GetString(-1,"GEN_STGY_DETAILS_TITLE");
			interfaceStringName = m_StrMgr.GetString(-1,"GEN_STGY_NAME") + ":";
			interfaceStringDescription = m_StrMgr.GetString(-1,"FLD_STGY_DESCRIPTION") + ":";
			interfaceStringCost = m_StrMgr.GetString(-1,"GEN_STGY_COST") + ":";
			interfaceStringDuration = m_StrMgr.GetString(-1,"FLD_STGY_DURATION") + ":";
			CloseButton.Text = m_StrMgr.GetString(-1,"GEN_DIALOG_CLOSE");

			Response.Cache.SetCacheability(HttpCacheability.NoCache);
		
			// Fields are filled only on the first request, so postbacks do not overwrite the text
			// boxes from the session.
			if(!IsPostBack)
			{
				if(Session["___strat__CurrentStrategy"]!=null)
				{
					OpportunityStrategy strat = (OpportunityStrategy) Session["___strat__CurrentStrategy"];
					string key = strat.Key;
					StrategyName.Text = strat.Name.Value;
					StrategyDescription.Text = strat.Description.Value;
					// The "C" format uses the current culture's currency symbol and decimals.
					StrategyCost.Text = strat.DisplayCost.Value.ToString("C");
					// The "0.0#" format gives one or two decimals, so 5400 seconds shows as 1.5
					// with the unit hour(s).
					StrategyDuration.Text = GetRealDuration(strat.DisplayDurationSeconds.Value).ToString("0.0#");
					StrategyDurationUnit.Text = GetDurationUnitType(strat.DisplayDurationSeconds.Value.ToString());
				}
			}

			CloseButton.Attributes.Add("onclick","window.close()");
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// load miscelleneous data
			//
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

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

		}
		#endregion

		/// <summary>
		/// The thresholds are one day, one week and four weeks in seconds, and a month counts as
		/// four weeks. For example, 172800 becomes 2 days, and 3000000 becomes about 1.24 months.
		/// Negative values fall into the hours branch.
		/// </summary>
		public double GetRealDuration( Int32 units)
		{
			if(units == 0)
				return 0;
			else if(units < 86400)
				return units/60.0/60;
			else if(units < 604800)
				return units/60.0/24/60;
			else if(units < 2419200)
				return units/60.0/7/24/60;
			else
				return units/60.0/4/7/24/60;
		}

		/// <summary>
		/// Parses the seconds back from text and returns an empty unit for unparsable input or
		/// zero, which matches the 0 from GetRealDuration.
		/// </summary>
		public string GetDurationUnitType( string sunits)
		{
			int units;
			try
			{
				units = Int32.Parse(sunits);
			}
			catch (Exception)
			{
				return "";
			}
			
			if(units == 0)
				return "";
			else if(units < 86400)
				return  "hour(s)";
			else if(units < 604800)
				return String.Format ("{0}", "day(s)");
			else if(units < 2419200)
				return String.Format ("{0}", "week(s)");
			else
				return String.Format ("{0}", "month(s)");
		}
	}
}
