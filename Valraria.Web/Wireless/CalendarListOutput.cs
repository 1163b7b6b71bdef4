/*
 * Builds the action menu shown on the calendar list panel, choosing its entries by the calendar
 * view stored in session. The constructor hands the panel and string manager to the base class and
 * keeps its own reference to the manager. It then calls setActionsCombo, which fills the inherited
 * actions array and hands it to the base SetActions. Both menus share the header, the
 * unfinished-tasks entry and the new appointment and task entries; only the view-switch entry
 * differs.
 */
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Administrator;
using MiveNex;
using Valraria.Wireless.PanelControls.Task;


namespace Valraria.Wireless
{
    /// <summary>
    /// Summary description for CalendarListOutput
    /// </summary>
    public class CalendarListOutput : Valraria.Wireless.DetailsOutput.DetailsOutputAssistant
    {

        private StrResourceMgr m_StrMgr;

        public CalendarListOutput(System.Web.UI.MobileControls.Panel DetailsPanel, StrResourceMgr strResourceMgr) : base (DetailsPanel, strResourceMgr) 
        {
            // Must be set before setActionsCombo runs, because every menu label is looked up
            // through it.
            m_StrMgr = strResourceMgr;
            setActionsCombo();
        }
        private void setActionsCombo()
        {
            // ToString is called directly on the result, so the session item
            // "__config_calendarview" has to be set before this panel is built.
            string curView = SessionManagement.GetSessionItem(this.detailsPanel.MobilePage, "__config_calendarview").ToString();
            // Only the exact string DailyView gives the weekly switch; any other value, including
            // an empty one, takes the else branch and offers the daily view.
            if (curView == "DailyView")
            {
                actions = new Valraria.Wireless.DetailsOutput.ActionItem[]
                    {
                        new Valraria.Wireless.DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new Valraria.Wireless.DetailsOutput.ActionItem(), 	                
                        new Valraria.Wireless.DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW_WEEKLY"), "ViewWeekly"),
                        new Valraria.Wireless.DetailsOutput.ActionItem(), 	                
        	            new Valraria.Wireless.DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ALL_UNFINISHED_TASKS"), "ShowAllUnfinishedTasks"),
                        new Valraria.Wireless.DetailsOutput.ActionItem(), 	                
        	            new Valraria.Wireless.DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_APPT"), "AddAPPT"),
        	            new Valraria.Wireless.DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_TASK"), "AddTASK")
                    };
            }
            else
            {
                actions = new Valraria.Wireless.DetailsOutput.ActionItem[]
                    {
                        new Valraria.Wireless.DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new Valraria.Wireless.DetailsOutput.ActionItem(), 	                
                        new Valraria.Wireless.DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW_DAILY"), "ViewDaily"),
                        new Valraria.Wireless.DetailsOutput.ActionItem(), 	                
        	            new Valraria.Wireless.DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ALL_UNFINISHED_TASKS"), "ShowAllUnfinishedTasks"),
                        new Valraria.Wireless.DetailsOutput.ActionItem(), 	                
        	            new Valraria.Wireless.DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_APPT"), "AddAPPT"),
        	            new Valraria.Wireless.DetailsOutput.ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_TASK"), "AddTASK")
                    };
            }


            // Runs after either branch has assigned actions, so the base class applies the menu
            // just built.
            SetActions();

        }
    }
}
