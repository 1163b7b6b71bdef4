using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.InteropServices;

namespace Campaigns
{
	public class Redirect : System.Web.UI.Page
	{
		private const string			PARAM_AB			= "AB";
		private const string			PARAM_PROG_ID		= "ProgId";
		private const string			PARAM_ACT_ID		= "ActId";
		private const string			PARAM_CLI_ID		= "CliId";
		private const string			PARAM_CONT_NUM		= "ContNum";
		private const string			PARAM_REQUEST		= "Request";
		private const string			PARAM_URLINDEX		= "URLIndex";
		/// <summary>
		/// Filled by UpdateStatistics from the COM call's ref value and read by Page_Load only for
		/// link-click requests; null or empty means no landing page is known.
		/// </summary>
		private string					sRedirectURL		= "";


		private const string			REQUEST_NAME_EMAIL_OPENED	= "open";
		private const string			REQUEST_NAME_LINK_CLICKED	= "redirect";
		private const string			REQUEST_NAME_UNSUBSCRIBE	= "unsubscribe";

		/// <summary>
		/// Numeric request codes passed on to UpdateCampaignStatistics; ReadPageParams maps the
		/// Request query names above onto them.
		/// </summary>
		private const int				REQUEST_TYPE_EMAIL_OPENED	= 0;
		private const int				REQUEST_TYPE_LINK_CLICKED	= 1;
		private const int				REQUEST_TYPE_UNSUBSCRIBE	= 2;

		private string					sPrmABName;
		private int						nPrmProgId;
		private int						nPrmActId;
		private string					sPrmCliId;
		private int						nPrmContNum;
		private int						nPrmRequest;
		private int						nPrmURLIndex;
	
		/// <summary>
		/// Parsing must run before the statistics update, because UpdateStatistics sends the parsed
		/// fields and sets sRedirectURL. A failure in either step ends the request with no redirect
		/// and no message. Unsubscribe requests are recorded but get no redirect here.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!ReadPageParams())
				return;

			if (!UpdateStatistics())
				return;

			if (REQUEST_TYPE_EMAIL_OPENED == nPrmRequest)
			{
				Response.Redirect("spacer.gif");
			}
			else
			if (REQUEST_TYPE_LINK_CLICKED == nPrmRequest)
			{
				if ((null != sRedirectURL)&&(sRedirectURL.Length > 0))
					Response.Redirect(sRedirectURL);
				else
					MessageText.Text = "Landing page is not specified.";
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private bool ReadPageParams()
		{			
			try
			{
				// Reset so that requests other than link clicks send URL index 0.
				nPrmURLIndex	= 0;
				// A missing query key yields null, so ToString throws and the catch returns false;
				// int.Parse also throws on non-numeric text such as "abc".
				sPrmABName		= Request.QueryString[PARAM_AB].ToString();
				nPrmProgId		= int.Parse(Request.QueryString[PARAM_PROG_ID].ToString());
				nPrmActId		= int.Parse(Request.QueryString[PARAM_ACT_ID].ToString());
				sPrmCliId		= Request.QueryString[PARAM_CLI_ID].ToString();
				nPrmContNum		= int.Parse(Request.QueryString[PARAM_CONT_NUM].ToString());
				string	sRequest = Request.QueryString[PARAM_REQUEST].ToString();

				// Matching is case-insensitive, so "Redirect" or "OPEN" are accepted.
				if (sRequest.ToLower() == REQUEST_NAME_EMAIL_OPENED)
				{
					nPrmRequest = REQUEST_TYPE_EMAIL_OPENED;
				}
				else
				if (sRequest.ToLower() == REQUEST_NAME_LINK_CLICKED)
				{
					nPrmRequest		= REQUEST_TYPE_LINK_CLICKED;
					// Only link clicks need URLIndex, and a missing one makes the whole read fail.
					nPrmURLIndex	= int.Parse(Request.QueryString[PARAM_URLINDEX].ToString());
				}
				else
				if (sRequest.ToLower() == REQUEST_NAME_UNSUBSCRIBE)
				{
					nPrmRequest		= REQUEST_TYPE_UNSUBSCRIBE;
				}
				else
					return true;
			}
			catch(System.Exception)
			{
				return false;
			} 

			return true;
		}

		private bool UpdateStatistics()
		{	
			bool		bRes	= false;
			object		oURL	= null;

			MaAccessLib.MaHost		masHost  = new MaAccessLib.MaHost();

			try
			{
				// The call returns success as a bool and hands back the landing URL through the
				// ref parameter.
				bRes = masHost.UpdateCampaignStatistics(sPrmABName, nPrmProgId, nPrmActId, sPrmCliId, 
					nPrmContNum, nPrmRequest, nPrmURLIndex, ref oURL);

				sRedirectURL	= (string)oURL;
				// Releases the COM reference at once rather than waiting for garbage collection.
				if (Marshal.IsComObject(masHost))
					Marshal.ReleaseComObject(masHost);
			}
			catch (COMException)
			{
			}

			// A COMException leaves bRes false, so Page_Load stops.
			return	bRes;
		}

		/// <summary>
		/// Shows the message when a link click has no landing URL.
		/// </summary>
		protected Label MessageText;
	}
}
