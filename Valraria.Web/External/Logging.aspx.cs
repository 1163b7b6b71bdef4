namespace Valraria.External
{
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class Logging : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
	protected new System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile ) Context.Profile;	}
	}

	protected System.Web.UI.HtmlControls.HtmlForm Form1;

	protected new ASP.global_asax ApplicationInstance
	{
		get { return ( ASP.global_asax ) Context.ApplicationInstance; }
	}

	protected void Page_Load(object sender, System.EventArgs e)
	{
		Uri target;
		if (!Uri.TryCreate(Request.Url, Request.QueryString["r"] ?? String.Empty, out target)
			|| (target.Scheme != Uri.UriSchemeHttp && target.Scheme != Uri.UriSchemeHttps)
			|| !String.Equals(target.Authority, Request.Url.Authority, StringComparison.OrdinalIgnoreCase))
		{
			return;
		}
		this.Page.Controls.Add( new LiteralControl("<script>function foo(){document.location.href='" + HttpUtility.JavaScriptStringEncode(target.AbsoluteUri) + "';} setTimeout ( 'foo()', 500);</script>") );
	}

	protected override void OnInit(EventArgs e)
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

	}
}
}
