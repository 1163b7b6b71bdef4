/*
 * Builds the action menu for a note's details panel when the caller asks for one. It puts a
 * header, a separator, a modify entry and a delete entry into the inherited actions field, with
 * labels from the string manager, and then calls SetActions.
 */
using System.Web.UI.MobileControls;

using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless.DetailsOutput.Notes
{
  public class NoteDetailsOutputAssistant : DetailsOutputAssistant
  {
    Note currentEntry;
    StrResourceMgr m_StrMgr;

    public NoteDetailsOutputAssistant(Panel DetailsPanel, Note CurrentEntry, bool bShowActionsMenu, StrResourceMgr strResourceMgr)
      : base(DetailsPanel, strResourceMgr)
    {
      currentEntry = CurrentEntry;
      m_StrMgr = strResourceMgr;
      if (bShowActionsMenu)
        this.setActionsCombo();
    }

    void setActionsCombo()
    {
      this.actions = new ActionItem[]{

				                         new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
				                         new ActionItem(), //separator
				                         new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", true),
				                         new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", true)
			                         };
      // Must follow the assignment above so the new array is the one registered.
      this.SetActions();
    }
  }

}
