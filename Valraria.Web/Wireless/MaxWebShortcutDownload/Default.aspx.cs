using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.UI.MobileControls.Adapters;
using System.Web.Profile;
using System.Web.Mobile;
using Valraria.Data;
using Label = System.Web.UI.MobileControls.Label;
using Image = System.Web.UI.MobileControls.Image;
using FontSize = System.Web.UI.MobileControls.FontSize;

namespace Valraria.Wireless.MaxWebShortcutDownload
{
  public partial class _Default : MobilePage, System.Web.SessionState.IRequiresSessionState
  {
    protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
    protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
    protected System.Web.UI.MobileControls.Panel ShortcutDownloadPanel;
    protected System.Web.UI.MobileControls.Form ShortcutDownloadForm;

    protected new DefaultProfile Profile
    {
      get { return (DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
      get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    private AddressBookMaster abMaster;

    //Interface language
    private Valraria.Administrator.StrResourceMgr m_StrMgr;
    private void SetInterfaceStrings()
    {
      //Get interface language
      m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

      //Bind resources
      DataBind();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
      // Runs before anything reads session state, since the string manager and database context
      // below depend on it.
      SessionManagement.CheckAccess(this);

      //fetch user's interface language and set in GUI
      SetInterfaceStrings();

      //Set Back link
      BackLinkManagement.Set(this, ShortcutDownloadPanel, "blShortcutDownloadDefaultPage");

      //get login string
      SessionManagement.LoginString(this);

      //Get Database Context info
      abMaster = SessionManagement.ABMaster(this);

      MobileCapabilities bc = (MobileCapabilities)Request.Browser;
      // Shortcut download is _not_ supported on any other browser (e.g. mobile Safari)
      // apart from Blackberry. Return warning for non-supported browsers.
      // Show page only for UNKNOWN platform _or_ BlackBerry.
      bool showPage = bc.Browser.ToUpper().Contains("UNKNOWN") || bc.Browser.ToUpper().Contains("BLACKBERRY");
      // Stores the browser check as the string "True" or "False" so later requests in the session
      // can read it without re-evaluating capabilities.
      Session["__IsBB__"] = showPage.ToString();

      if (showPage)
      {
        Label lblShortcutToWirelessAccess = new Label();
        lblShortcutToWirelessAccess.Font.Bold = BooleanOption.True;
        lblShortcutToWirelessAccess.Font.Size = FontSize.Large;
        // SetInterfaceStrings must run first because m_StrMgr comes from the session.
        lblShortcutToWirelessAccess.Text = m_StrMgr.GetString(-1, "GEN_TXT_SHORTCUT_TO_WIRELESS_ACCESS");
        lblShortcutToWirelessAccess.BreakAfter = true;
        ShortcutDownloadPanel.Content.Controls.Add(lblShortcutToWirelessAccess);

        LiteralText l_ShortcutInstruction = new LiteralText();
        // Resource text stores line breaks as the literal characters backslash-r-backslash-n, not
        // real control characters, so they are swapped for HTML breaks.
        l_ShortcutInstruction.Text = m_StrMgr.GetString(-1, "GEN_TXT_SHORTCUT_INSTRUCTION").Replace("\\r\\n", "<BR>") + "<BR>";
        // Only the text is used and emitted as a raw LiteralControl, so the inserted BR tags reach
        // the output as markup.
        ShortcutDownloadPanel.Content.Controls.Add(new LiteralControl(l_ShortcutInstruction.Text));


        Label lblDowloadUrlCaption = new Label();
        lblDowloadUrlCaption.Text = m_StrMgr.GetString(-1, "GEN_TXT_SHORTCUT_URL");
        lblDowloadUrlCaption.BreakAfter = true;
        ShortcutDownloadPanel.Content.Controls.Add(lblDowloadUrlCaption);

        Label lblDownloadUrl = new Label();
        lblDownloadUrl.Text = GetSiteUrl();
        lblDownloadUrl.BreakAfter = true;
        ShortcutDownloadPanel.Content.Controls.Add(lblDownloadUrl);

        Label lblDatabaseNameCaption = new Label();
        lblDatabaseNameCaption.Text = m_StrMgr.GetString(-1, "GEN_TXT_SHORTCUT_DATABASE");
        lblDatabaseNameCaption.BreakAfter = true;
        ShortcutDownloadPanel.Content.Controls.Add(lblDatabaseNameCaption);

        Label lblDatabaseName = new Label();
        // abMaster must be set earlier in Page_Load, because the database name is read from it.
        lblDatabaseName.Text = abMaster.GetCurrentSqlDatabaseName();
        lblDatabaseName.BreakAfter = true;
        ShortcutDownloadPanel.Content.Controls.Add(lblDatabaseName);


        ShortcutDownloadPanel.Content.Controls.Add(new LiteralControl("<BR>"));

        Image download = new Image();
        download.ImageUrl = "../Content/ABook/Images/ico_Shortcut.gif";
        download.AlternateText = "";
        download.Alignment = Alignment.Left;
        download.BreakAfter = false;
        ShortcutDownloadPanel.Content.Controls.Add(download);
        // Keeps the icon and the link on one line, because the image has BreakAfter set to false.
        ShortcutDownloadPanel.Content.Controls.Add(new LiteralControl("&nbsp;"));

        // Add new download link
        Link lnkDownload = new Link();
        lnkDownload.NavigateUrl = "Download.aspx";
        // Falls back to an empty string when the resource lookup returns null.
        lnkDownload.Text = m_StrMgr.GetString(-1, "GEN_TXT_SHORTCUT_DOWNLOAD") ?? "";
        ShortcutDownloadPanel.Content.Controls.Add(lnkDownload);
      }
      else
      {
        LiteralText ltWarning = new LiteralText();
        ltWarning.Text = "";
        // On mobile Safari display a hint on how to temporarily switch mode to BlackBerry
        string ua = HttpContext.Current.Request.UserAgent;
        // Reads the raw user agent instead of the capabilities result, so a BlackBerry agent that
        // was not matched above skips the first message and gets only the emulation hint.
        if (! ua.ToUpper().Contains("BLACKBERRY"))
        {
            ltWarning.Text = m_StrMgr.GetString(-1, "GEN_TXT_SHORTCUT_FOR_BLACKBERRY_ONLY_MESSAGE");
        }
        ltWarning.Text += m_StrMgr.GetString(-1, "GEN_TXT_SHORTCUT_CHANGE_EMULATION_MODE_MESSAGE").Replace("\\r\\n", "<BR>") + "<BR>";

        ShortcutDownloadPanel.Content.Controls.Add(new LiteralControl(ltWarning.Text));
      }
    }

    public static string GetSiteUrl()
    {
      // A root application path is only "/", so the site address is the scheme and host alone
      // in that case.
      if (HttpContext.Current.Request.ApplicationPath == "/")
      {
        return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority);
      }
      string siteUrl = HttpContext.Current.Request.Url.AbsoluteUri;
      int x = siteUrl.IndexOf(HttpContext.Current.Request.ApplicationPath) + HttpContext.Current.Request.ApplicationPath.Length;
      siteUrl = siteUrl.Substring(0, x);
      return siteUrl;
    }

    #region Web Form Designer generated code
    override protected void OnInit(EventArgs e)
    {
      //
      // CODEGEN: This call is required by the ASP.NET Web Form Designer.
      //
      InitializeComponent();
      base.OnInit(e);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
    }
    #endregion
  }
}
