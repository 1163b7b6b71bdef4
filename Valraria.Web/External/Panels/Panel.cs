using System;

namespace Valraria.External.Panels
{
    /**
     * A panel is a user control that can be included in a dialog
     * OnInit it will do necessary actions to retrieve the necessary values
     * OnShow it will fill the values with the content retrieved
     * 
     * 
     * */
    public class Panel : System.Web.UI.UserControl
    {
        public bool PanelPostBackResult;

        protected delegate bool PostBackHandler();
        protected event PostBackHandler PostBack;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The result is reset on every request, so it is true only when a postback handler ran
            // and returned true.
            PanelPostBackResult = false;

            // Handlers must be attached before base OnInit returns. Otherwise PostBack is still
            // null here and nothing runs.
            if (IsPostBack && (PostBack != null)) {
                PanelPostBackResult = PostBack();

                Trace.Write("PANEL: POSTBACK HANDLING... RESULT: " + PanelPostBackResult);
            }
        }
    }
}
