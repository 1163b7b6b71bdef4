/*
 * Picks the app-relative image URL for a tabbed dialog's arrow button: up or down by the button's
 * unique ID, and enabled or disabled by a flag.
 */
using System;
using System.Web.UI.WebControls;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    public class ArrowImageUrlManager
    {
        private String m_sImagePath;

        public void SetImagePath(string ImagePath)
        {
            m_sImagePath = ImagePath;
        }

        public string GetImageUrl(ImageButton ArrowButton, bool DoEnable)
        {
            // The match ignores case, so a UniqueID such as ctl00$btnPrev gets the up images, and
            // every other button gets the down images.
            if (ArrowButton.UniqueID.ToUpper().IndexOf("PREV") > -1) //we're the up arrow
            {          
                if (DoEnable) return "~/images/TabbedDialogs/btn_toolbar_up.png";
                else return "~/images/TabbedDialogs/btn_toolbar_up_disabled.png";
            }
            //down
            if (DoEnable) return "~/images/TabbedDialogs/btn_toolbar_down.png";
            return "~/images/TabbedDialogs/btn_toolbar_down_disabled.png";
            
        }

    }
}
