/*
 * Base user control for panels. On a postback, OnInit runs the PostBack handler a subclass
 * attached and stores its bool result in PanelPostBackResult; otherwise the flag stays false.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Diagnostics;

namespace Valraria.Employee.Panels
{
    public class Panel : System.Web.UI.UserControl
    {
        protected delegate bool PostBackHandler();
        protected event PostBackHandler PostBack;
        public bool PanelPostBackResult;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            PanelPostBackResult = false;

            // Handlers must be attached before this check runs. With several handlers attached,
            // only the last one's result is kept.
            if(IsPostBack && PostBack != null)
            {
                PanelPostBackResult = PostBack();
                Trace.Write("PANEL: POSTBACK HANDLING... RESULT: " + PanelPostBackResult);
            }
        }
    }
}
