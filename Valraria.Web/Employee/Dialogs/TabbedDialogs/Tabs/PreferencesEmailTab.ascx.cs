/*
 * An email-preferences tab control that fills a checkbox list from the logged-in user's email and
 * logging settings on the first request and writes the checked states back to that user on each
 * postback. Page_Load takes the user from session into currentUser, which both LoadTabInfo and
 * SaveTabInfo then use, so that lookup must come first. Option values such as "COMPOSEHTML" link
 * each list item to the setting SaveTabInfo updates.
 */
using System;
using System.Linq;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ASP;
using Valraria.Data;
using Valraria.Web.UI;

public class Dialogs_TabbedDialogs_Tabs_PreferencesEmailTab : MaxContentControl {
    protected Label lblOptionsHeader;
    protected CheckBoxList cblOptions;
    protected DropDownList cbAutoSaveTime;
    protected Label lblMinutesIndicator;
    protected Button btnAutoSignature;
    protected Panel MainEmailPanel;

    protected new DefaultProfile Profile {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected new global_asax ApplicationInstance { get { return (global_asax)Context.ApplicationInstance; } }

    private User currentUser;

    public override void RefreshContent() {
        base.RefreshContent();
    }

    protected void HiddenPostbackButton_Click(object sender, EventArgs e) {
    }

    protected void Page_Load(object sender, EventArgs e) {
        // LoadTabInfo and SaveTabInfo dereference this without a null check, so the "loggedInUser"
        // session entry must hold a User before this control loads.
        currentUser = (User)Session["loggedInUser"];

        // Items are added only on the first request; on a postback SaveTabInfo reads whatever
        // items and checked states the list holds at that point.
        if (!IsPostBack) { LoadTabInfo(); } else { RefreshContent(); SaveTabInfo(); }
    }

    private void LoadTabInfo() {
        btnAutoSignature.Text = "Auto Signature...";
        lblOptionsHeader.Text = "Options";
        lblMinutesIndicator.Text = "minutes";
        btnAutoSignature.Enabled = false;

        ListItem showUnreadColorItem = new ListItem("Show unread messages in blue", "SHOWUNREADCOLOR");
        showUnreadColorItem.Selected = currentUser.Email.ShowUnreadEmailInBlue.Value;
        cblOptions.Items.Add(showUnreadColorItem);

        ListItem saveEmailCopyCheckbox = new ListItem("Save copy of message to entry's Documents", "SAVECOPYTODOC");
        saveEmailCopyCheckbox.Selected = currentUser.Logging.DefaultSaveEmailToDocuments.Value;
        cblOptions.Items.Add(saveEmailCopyCheckbox);

        ListItem includeMessageBodyInNoteCheckbox =
            new ListItem("Include message body in email note", "MESSAGEBODYINNOTE");
        includeMessageBodyInNoteCheckbox.Selected = currentUser.Logging.DefaultSaveEmailBodyToNote.Value;
        cblOptions.Items.Add(includeMessageBodyInNoteCheckbox);

        ListItem warningNoEmailCheckbox = new ListItem(
            "Display warning when logged email has no Address Book entries assigned for logging", "WARNINGNOEMAIL");
        // Added disabled and never pre-selected; SaveTabInfo does not read this value.
        warningNoEmailCheckbox.Enabled = false;
        cblOptions.Items.Add(warningNoEmailCheckbox);

        ListItem logOnlyCurrentCheckbox =
            new ListItem("When sending email from Documents tab, log only to the current entry by default",
                         "LOGONLYTOCURRENT");
        // Disabled like WARNINGNOEMAIL, and SaveTabInfo does not read it.
        logOnlyCurrentCheckbox.Enabled = false;
        cblOptions.Items.Add(logOnlyCurrentCheckbox);

        ListItem deleteAfterSaveCheckbox = new ListItem(
            "Delete message from email service provider after saving as a document", "DELETEAFTERSAVE");
        deleteAfterSaveCheckbox.Selected = currentUser.Email.DeleteMessageAfterSaveToDocument.Value;
        cblOptions.Items.Add(deleteAfterSaveCheckbox);

        ListItem composeHtmlCheckbox = new ListItem("Compose messages in HTML", "COMPOSEHTML");
        composeHtmlCheckbox.Selected = currentUser.Email.ComposeMessagesInHtml.Value;
        cblOptions.Items.Add(composeHtmlCheckbox);

        ListItem autoSaveCheckbox = new ListItem("Autosave unsent email after", "AUTOSAVE");
        // The autosave option and its minutes list are both disabled and not saved.
        autoSaveCheckbox.Enabled = false;
        cblOptions.Items.Add(autoSaveCheckbox);
        // The minute choices run from 20 to 120 in steps of 20.
        cbAutoSaveTime.Items.Add(new ListItem("20"));
        cbAutoSaveTime.Items.Add(new ListItem("40"));
        cbAutoSaveTime.Items.Add(new ListItem("60"));
        cbAutoSaveTime.Items.Add(new ListItem("80"));
        cbAutoSaveTime.Items.Add(new ListItem("100"));
        cbAutoSaveTime.Items.Add(new ListItem("120"));
        cbAutoSaveTime.Enabled = false;
    }

    /// <summary>
    /// Returns whether the option with this value is checked; if FindByValue finds no item it
    /// returns null, and the exception from reading Selected is caught, so a missing option counts
    /// as unchecked.
    /// </summary>
    private bool IsSelected(string item) {
        bool returnval = false;

        try {
            returnval = cblOptions.Items.FindByValue(item).Selected;
        } catch (Exception) {
            returnval = false;
        }

        return returnval;
    }

    private void SaveTabInfo() {
        // Each enabled option overwrites its setting, so an unchecked box stores false. For
        // example, clearing "Compose messages in HTML" sets ComposeMessagesInHtml to false.
        currentUser.Email.ShowUnreadEmailInBlue.Value = IsSelected("SHOWUNREADCOLOR");

        currentUser.Logging.DefaultSaveEmailToDocuments.Value = IsSelected("SAVECOPYTODOC");

        currentUser.Logging.DefaultSaveEmailBodyToNote.Value = IsSelected("MESSAGEBODYINNOTE");

        currentUser.Email.DeleteMessageAfterSaveToDocument.Value = IsSelected("DELETEAFTERSAVE");

        currentUser.Email.ComposeMessagesInHtml.Value = IsSelected("COMPOSEHTML");
    }

    protected override void OnInit(EventArgs e) {
        // InitializeComponent runs before base.OnInit.
        InitializeComponent();
        base.OnInit(e);
    }

    private void InitializeComponent() {
    }
}
