/*
 * Page that, on each load, instantiates the phone list user control and appends it to the page's
 * form, with typed accessors for the request's profile and application instance.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;

public class Panels_UserInformation : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlForm form1;

    /// <summary>
    /// A direct cast, so it throws InvalidCastException if the context profile is another type.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
	protected void Page_Load(object sender, EventArgs e)
	{
		// The path is resolved relative to this page before LoadControl reads it, and the control
		// is added after the form's existing controls.
		Form.Controls.Add(LoadControl(ResolveClientUrl("~/Panels/PhoneList.ascx")));
	}
}
