/*
 * Builds the action menu for a document's details panel on the wireless pages. The panel and
 * string manager go to the base class. When the menu is requested, URL-type documents get only a
 * delete action, and other documents also get an email action. The chosen array goes into the
 * inherited actions field and is then registered through SetActions.
 */
using System;
using System.Web.UI.MobileControls;

using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Wireless.DetailsOutput.Documents
{
  public class DocumentDetailsOutputAssistant : DetailsOutputAssistant
  {
    Document currentEntry;
    StrResourceMgr m_StrMgr;

    public DocumentDetailsOutputAssistant(Panel DetailsPanel, Document CurrentEntry, bool bShowActionsMenu, StrResourceMgr strResourceMgr)
      : base(DetailsPanel, strResourceMgr)
    {
      currentEntry = CurrentEntry;
      m_StrMgr = strResourceMgr;
      // The menu is built only when the caller asks for it; otherwise actions is left as the base
      // class sets it.
      if (bShowActionsMenu)
        this.setActionsCombo();
    }

    void setActionsCombo()
    {
      // A document whose Type value equals DocumentTypes.URL gets three items: header, separator
      // and delete. Any other type gets four items: header, separator, email and delete.
      if (currentEntry.Type.Value == (int)DocumentTypes.URL)
        this.actions = new ActionItem[]{

                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                                    new ActionItem(), //separator
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", true)
                                     };
      else
        this.actions = new ActionItem[]{

                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                                    new ActionItem(), //separator
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EMAIL_DOCUMENT"), "EmailDocument", true),
                                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", true)
                                     };
      // SetActions runs only after actions is assigned, so it sees the array chosen above.
      this.SetActions();
    }
  }

}
