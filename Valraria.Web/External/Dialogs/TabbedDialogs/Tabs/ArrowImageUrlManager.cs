/*
 * Builds the URL of an up or down arrow image for a tab scroll button, enabled or disabled. Call
 * SetImagePath first: its value is prefixed as is, so it needs a trailing separator.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs {
	using System;
	using System.Web.UI.WebControls;
	
	public class ArrowImageUrlManager
	{
		private string m_sImagePath;

		public void SetImagePath(string ImagePath)
		{
			m_sImagePath = ImagePath;
		}

        public string GetImageUrl(ImageButton ArrowButton, bool DoEnable)
		{
			// A button whose UniqueID contains PREV in any case gets the up arrow; every other
			// button, such as one with NEXT in its ID, gets the down arrow.
			bool bPrevToUnderscore = (ArrowButton.UniqueID.ToUpper().IndexOf("PREV") > -1);

			if (bPrevToUnderscore)
			{
				if ( DoEnable)
				{
					return m_sImagePath + @"TabbedDialogs/btn_toolbar_up.gif";
				}
				else
				{
                    return m_sImagePath + @"TabbedDialogs/btn_toolbar_up_disabled.gif";
				}
			}

			if ( DoEnable)
			{
                return m_sImagePath + @"TabbedDialogs/btn_toolbar_down.gif";
			}
			else
			{
                return m_sImagePath + @"TabbedDialogs/btn_toolbar_down_disabled.gif";
			}
		}
	}
}
