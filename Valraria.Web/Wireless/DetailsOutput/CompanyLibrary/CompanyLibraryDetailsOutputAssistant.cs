/*
 * Builds the action menu for a company library details panel when the object is constructed. It
 * makes eight entries whose captions come from the string resource manager: a caption, a blank
 * entry, a search heading, four search commands and one command for emailing documents. It then
 * calls SetActions.
 */
using System.Web.UI.MobileControls;
using Valraria.Administrator;

namespace Valraria.Wireless.DetailsOutput.CompanyLibrary
{
    public class CompanyLibraryDetailsOutputAssistant : DetailsOutputAssistant
    {
        StrResourceMgr m_StrMgr;

        public CompanyLibraryDetailsOutputAssistant(Panel DetailsPanel, StrResourceMgr strResourceMgr)
            : base(DetailsPanel, strResourceMgr)
        {
            // This must be assigned before setActionsCombo runs, because every caption in the menu
            // is read through it.
            m_StrMgr = strResourceMgr;
            setActionsCombo();
        }

        private void setActionsCombo()
        {
            // The first three entries carry only a caption or nothing, and the last five pair a
            // caption with a command name and a flag.
            actions = new ActionItem[8] {
                new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                new ActionItem(),
                new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_SEARCH")),
                new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FILE_NAME"),"SearchFileName",true),
                new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_AUTHOR"),"SearchAuthor",true),
                new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CREATION_DATE"),"SearchCreationDate",true),
                new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_LAST_ACCESSED_DATE"),"SearchLastModifiedDate",true),
                new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EMAIL_DOCUMENTS"),"EmailDocuments",false), 
            };
            SetActions();
        }
    }
}
