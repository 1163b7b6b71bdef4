/*
 * Shows a message passed in the query string and then sends the user on to a return page. Other
 * pages call Show, which URL-encodes both values into this page's address and redirects here.
 * Page_Load reads the values back and HTML-encodes the message for display. The OK button
 * redirects to the return page, or to the site root if that page is unsuitable.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace LoginEStore
{
	/// <summary>
	/// Displays an error message and returns to a given page.
	/// </summary>
	public class error : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		string sMsg, sGoto;
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}
	

		#region Web Form Designer generated code

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Page_Load runs before the click handler on every postback, so sGoto is refilled here
			// first.
			sGoto = Request.QueryString["goto"];
			sMsg = Request.QueryString["msg"];
			lblMessage.Text = Server.HtmlEncode( sMsg);
		}
		public static void Show( Page caller, string sMsg, string sGotoPage)
		{
			//Encode error message to ensure that it can be transmitted as query parameter...
			sMsg = caller.Server.UrlEncode( sMsg);
			sGotoPage = caller.Server.UrlEncode( sGotoPage);
			string sLink = string.Format("error.aspx?goto={0}&msg={1}", sGotoPage, sMsg);
			// Redirect ends the current response, so the caller's code after Show does not run.
			caller.Response.Redirect(sLink);
		}

		protected void btnOk_Click(object sender, System.EventArgs e)
		{
			// Only plain relative paths are kept. For example, "orders.aspx" passes, while
			// "//host" and "a\b" fall back to the root.
			if (string.IsNullOrEmpty(sGoto) || !Uri.IsWellFormedUriString(sGoto, UriKind.Relative) || sGoto.StartsWith("//") || sGoto.Contains("\\"))
				sGoto = "~/";
			Response.Redirect( sGoto);
		}

		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
	}
}
