/*
 * Shows the trial status of the standard product on a mobile page, sending non-trial installs
 * straight to default.aspx. On the first request it builds the day count, picks the message and
 * hides the continue button once the trial is over. Clicking continue sets a session flag and then
 * redirects to default.aspx.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.MobileControls;
using System.Web.UI.MobileControls.Adapters;

using Resources;
using Valraria.License;

namespace Valraria.Wireless
{
    public class TrialStatus : MobilePage, System.Web.SessionState.IRequiresSessionState 
    {

		protected DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.Label lblTrialInfo;
		protected System.Web.UI.MobileControls.Command btnContinue;
		protected System.Web.UI.MobileControls.Form Form1;

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		protected void Page_Load(object sender, EventArgs e)
        {
			TrialFullControl tfc = new TrialFullControl( ProductType.STANDARD );
			if( !tfc.IsTrialVersion() ) 
			{
				RedirectToMobilePage("default.aspx");
			}
			else
			{
				if( !IsPostBack ) 
				{
					long trialDays = tfc.GetTrialDays();
					// +1 because if user activate this product on April 3, 3rd day will be April 3.
					long dayPassed = tfc.GetDaysPassed() + 1; 
					// Counts from 0 up to 999 get the running-trial message, e.g. 30 trial days
					// and 4 days passed give 5 shown.
					if( dayPassed < 1000 && dayPassed >= 0 ) 
					{
						lblTrialInfo.Text = String.Format( PortalShared.MSG_TrialInfo, trialDays, dayPassed );
					}
					else
					{
						lblTrialInfo.Text = String.Format( PortalShared.MSG_TrialInfo_Over, trialDays );
					}

					btnContinue.Text = PortalShared.GEN_Continue;
					// Uses its own test, so 31 of 30 days shows the running message yet hides the
					// button.
					if( ( dayPassed > trialDays ) || ( dayPassed < 0 ) )
						btnContinue.Visible = false;
				}
			}
        }

		protected void btnContinue_Click(object sender, EventArgs e)
        {
			// Set before the redirect so the flag is in session when default.aspx loads.
			Session["__IsPassedTrialStatusPage__"] = true;
			RedirectToMobilePage("default.aspx");
        }

    }
}
