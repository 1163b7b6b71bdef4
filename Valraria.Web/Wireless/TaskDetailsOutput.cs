using System.Web.UI.MobileControls;
using System.Data;
using Valraria.Data;
using Valraria.Wireless;
using Valraria.Wireless.DetailsOutput;
using Valraria.Administrator;

namespace Valraria.Wireless
{
	/// <summary>
	/// Summary description for TaskDetailsOutput.
	/// </summary>
	public class TaskDetailsOutput : DetailsOutputAssistant
	{
		private Task currentTask;
		private EntryCounts counts;
		private StrResourceMgr m_StrMgr;

		public TaskDetailsOutput(Panel DetailsPanel, Task CurrentTask, EntryCounts Counts,StrResourceMgr strResourceMgr) : base(DetailsPanel,strResourceMgr)
		{
			currentTask = CurrentTask;
			counts = Counts;
			m_StrMgr = strResourceMgr;
			setActionsCombo();
		}

		private void setActionsCombo()
		{
			//This menu has a top level item that is not uniformly displayed among all the Task Details
			//screens, so we need to adjust accordingly
			//The initial if/else has to do with situations in which the task is read-only
			if (currentTask.IsModifiable)
			{
				// The view entry names the parent type, so it is added only when that name is
				// non-empty.
				if(0 < counts.ParentTypeName.Length)
				{
					actions = new ActionItem[] 
						{
							new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ACTIONS")),
							new ActionItem(),
							new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_VIEW_WITH_SPACE") + counts.ParentTypeName,"ViewABENTRY"),
							new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_NEW_TASK"),"AddTASK"),
							new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_MODIFY"),"MODIFY")
						};
				}
				else
				{
					actions = new ActionItem[] 
						{
							new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ACTIONS")),
							new ActionItem(),
							new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_NEW_TASK"),"AddTASK"),
							new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_MODIFY"),"MODIFY")
						};
				}
			}
			else if(0 < counts.ParentTypeName.Length)
			{
				actions = new ActionItem[] 
					{
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ACTIONS")),
						new ActionItem(),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_VIEW_WITH_SPACE") + counts.ParentTypeName,"ViewABENTRY"),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_NEW_TASK"),"AddTASK")
					};
			}
			else
			{
				actions = new ActionItem[] 
					{
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ACTIONS")),
						new ActionItem(),
						new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_NEW_TASK"),"AddTASK")
					};
			}

			// Must follow the assignment of actions on every branch.
			SetActions();
		}
	}
}
