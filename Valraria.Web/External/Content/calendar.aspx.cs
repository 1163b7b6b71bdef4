/*
 * Serves an external calendar page: at init it registers a top menu with empty arguments, and on
 * load it writes a script that passes 'contentIframe' to GBI and sets that result's src to
 * Calendar/Calendar.aspx.
 */
namespace Valraria.External.Content
{
  using System;
  using System.Web;
  using System.Web.Security;
  using System.Web.SessionState;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Web.UI.WebControls;
  using System.Web.UI.WebControls.WebParts;
  using Valraria.Web.UI;
  using System.Web.Profile;

  /// <summary>
  /// Summary description for calendar.
  /// </summary>
  public class Calendar : MaxPageExternal, IRequiresSessionState
  {
    protected DefaultProfile Profile
    {
      get
      {
        // The direct cast throws InvalidCastException if the context's profile is not a
        // DefaultProfile.
        return (DefaultProfile)Context.Profile;
      }
    }
    protected ASP.global_asax ApplicationInstance
    {
      get
      {
        return (ASP.global_asax)Context.ApplicationInstance;
      }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
      // The script is added as a literal control, so it runs in the browser rather than on the
      // server.
      this.Controls.Add(new LiteralControl("<script>var c=GBI('contentIframe');c.src='Calendar/Calendar.aspx';</script>"));
    }
    protected override void OnInit(EventArgs e)
    {
      // The menu is added before base.OnInit runs.
      this.AddMenu(new TopMenu("", ""));
      InitializeComponent();
      base.OnInit(e);
    }

		#region Web Form Designer generated code
    private void InitializeComponent(){}
		#endregion
  }
}
