/*
 * Builds a jQuery startup script that points the #ifrActivs iframe at Tabs/Activities.aspx, runs
 * it on first load or on refresh, and then hides the dialog's edit, download, OK and footer
 * controls. A parent key goes in the query string only for a contact with a parent entry in the
 * address book dialog.
 */
using System;
using System.Web;
using Valraria.Web.UI;
using Valraria.Employee;
using System.Web.UI.WebControls;
using Valraria.Data;

public partial class Dialogs_TabbedDialogs_Tabs_Activities: MaxContentControl {

    protected void Page_Load(object sender, EventArgs e) {
        if (!IsPostBack) {
            RefreshContent();
        }
    }

    public override void RefreshContent() {
        base.RefreshContent();

        // Doubled braces survive string.Format as literal braces, leaving {0} for the iframe
        // script filled in below.
        string scriptString = SessionVars.ScriptEnclose("$( function () {{ {0}; }});");
        string ffsUrl = "$(\"#ifrActivs\").attr({{'src': \"{0}\" }}); ";

        string sourceFormat = "Tabs/Activities.aspx?mode={0}&key={1}&parentKey={2}";
        string mode = TabDialog.Mode == MaxTabbedDialogMode.Edit ? "edit" : "view";
        string parentKey = "";

        //if on company, contact, lead or individual Ab dialog then get the parent company if a contact
        if (ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual(TabDialog.CurrentEntryKey) && TabDialog.GetType().Name == "dialogs_tabbeddialogs_addressbook_aspx") {
            AbEntry currentEntry = ((MaxTabbedAbDialog)TabDialog).CurrentEntry;
            if (MaxData.IsContact(currentEntry) && ((MaxTabbedAbDialog)TabDialog).ParentEntry != null)
                parentKey = ((MaxTabbedAbDialog)TabDialog).ParentEntry.Key;
        }
        else
            ffsUrl += "$('.windowTabContent').addClass('windowTabContentFull').removeClass('windowTabContent');";

        // An empty parentKey still yields "parentKey=" in the URL.
        sourceFormat = string.Format(sourceFormat, mode, Server.UrlEncode(TabDialog.CurrentEntryKey), Server.UrlEncode(parentKey));
        ffsUrl = string.Format(ffsUrl, sourceFormat);

        scriptString = string.Format(scriptString, ffsUrl);

        // A second block with this type and key in the same request is ignored.
        this.Page.ClientScript.RegisterClientScriptBlock(GetType(), "SetIframeSource", scriptString, false);

        TabDialog.DisableEditButton();
        TabDialog.HideEditButton();
        TabDialog.HideDownloadButton();
        TabDialog.HideOKButton();
        TabDialog.HideActionsFooter();
    }

}
