/*
 * Code-behind for an About dialog that shows package, licence, version and contact details and
 * closes itself through client script. OnInit takes the string resource manager from session and
 * wires the Close button. Page_Load sets the button and title text on every request. On the first
 * request only, it fills the read-only text boxes, using file and module versions, the trial or
 * licence state and a hosted-user cap from configuration. CloseButton_Click either simply closes
 * the window or, when the hidden customization field has a value, stores it in session and clears
 * the login's customization strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;
using Valraria.Data;
using Valraria.License;

namespace Valraria.Employee.Dialogs
{
    /// <summary>
    /// Summary description for HelpAbout.
    /// </summary>
	public class HelpAbout : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Public and empty; nothing in this class reads or changes it.
		/// </summary>
		public string LoginPage = "";
		protected HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Image imgValraria;
		protected Label lblAddress;
		protected HtmlInputHidden bCustomizationOn;
		protected TextBox txtAddress;
		protected PlaceHolder phWeb;
		protected Label lblHeader;
		protected TextBox txtMessage;
		protected Button CloseButton;
		protected HtmlForm MxAbout;
		/// <summary>
		/// Typed view of the request's profile, cast from Context.Profile.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{

				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}
		/// <summary>
		/// Typed view of the running application object, cast from Context.ApplicationInstance.
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Page_Load calls GetString on this field, so the session must already hold a
			// StrResourceMgr under this key before the page loads.
			m_StrResMgr = (StrResourceMgr)(Session["StringResourceManager"]);
			//click on the  close button
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// Adds a client-side double-click handler to the address label; DisableCustomization
			// is defined in client script.
			lblAddress.Attributes.Add("onDblclick","DisableCustomization();");
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
		}
		#endregion

        /// <summary>
        /// The hidden field's posted value decides which branch runs: an empty or null value closes
        /// normally, and any other value goes the customization route.
        /// </summary>
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            if (bCustomizationOn.Value == "" || bCustomizationOn.Value == null)
            {
                Session["_CUSTOMIZATION_ON"] = null;
                // Sets window.returnValue to 'close' so the opener can tell how the dialog ended,
                // then closes the window.
                RegisterStartupScript("closeDialog", SessionVars.ScriptEnclose("window.returnValue='close'; window.close();"));
            }
            else
            {
                Session["_CUSTOMIZATION_ON"] = bCustomizationOn.Value;
                ClientScript.RegisterClientScriptBlock(this.GetType(), "close", "closeCustom()", true);
                AddressBookMaster maxAb = ((AddressBookMaster)(Session["MaxAB"]));
                // Clears the stored customization strings for the current login, using the address
                // book master kept in session under "MaxAB".
                maxAb.ClearCustomizationStrs(Session["loginString"] as string);
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            CloseButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
            pageTitle.InnerText = Resources.Internal.GEN_ABOUT_DIALOG_TITLE;
            // Everything below runs only on the first request; the Close text and title above are
            // set again on each postback.
            if (!IsPostBack)
            {
                imgValraria.ImageUrl = "../images/ME_About.gif";
                imgValraria.BorderStyle = BorderStyle.None;
                lblHeader.Text = Resources.Internal.GEN_MAX_COMPONENT_VERSION_INF;
                lblAddress.Text = Resources.Internal.GEN_MAX_HEAD_OFFICE;
                txtMessage.ReadOnly = true;
                txtAddress.ReadOnly = true;
                txtMessage.Attributes.Add("style", "overflow:hidden;");
                txtAddress.Attributes.Add("style", "overflow:hidden;");
                // Drops the last character of the application path, taken to be its trailing
                // separator, then appends the bin folder. For example, C:\app\ becomes
                // C:\app\bin\.
                string PhysicalDir = Request.PhysicalApplicationPath.Substring(0, Request.PhysicalApplicationPath.Length - 1) + "\\bin\\";

                System.Diagnostics.FileVersionInfo EmployeeVer = System.Diagnostics.FileVersionInfo.GetVersionInfo(PhysicalDir + "Valraria.Web.dll");
                GlobalAccess sysAcc = new GlobalAccess();
                string sCoreVer = sysAcc.GetModuleVersionString("VALRARIA.DATA");
                string sAddrVer = sysAcc.GetModuleVersionString("MAACCESS");
                string sConfigVer = sysAcc.GetModuleVersionString("MACONFIG");
                string sWizardVer = EmployeeVer.FileVersion;
                // sWizardVer and sEmployeeVer both take the FileVersion of Valraria.Web.dll.
                string sEmployeeVer = EmployeeVer.FileVersion;
                TrialFullControl tfc = new TrialFullControl(ProductType.MAXMAA);

                txtMessage.Text = "";
                string product_name = "11.0 SR1 - RC";
                // For a trial the name gets the day count added. With 30 trial days the line reads
                // "<package name> (30 Day Trial Version)", and the parentheses are added only when
                // the name is non-empty.
                if (tfc.IsTrialVersion())
                {
                    bool parenthesize = false;
                    if (0 < product_name.Length) // PackageName is not null
                        parenthesize = true;

                    if (parenthesize)
                        product_name += " (";
                    product_name += String.Format("{0} Day Trial Version", tfc.GetTrialDays());
                    if (parenthesize)
                        product_name += ")";
                }

                if (0 < product_name.Length) // PackageName is not null
                {
                    txtMessage.Text += "Package: ";
                    txtMessage.Text += product_name;
                    txtMessage.Text += "\r\n";
                }

                // The expiry line is added only when the string is non-empty and parses as a date.
                // A parse or format failure leaves strDate empty, so the line is skipped instead
                // of throwing.
                String sExpiry = sysAcc.GetValrariaExpiryString();
                if (0 < sExpiry.Length)
                {
                    string strDate = "";
                    try
                    {
                        DateTime dateTime = DateTime.Parse(sExpiry);
                        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
                        // Removes the weekday from the culture's long date pattern. "dddd" must be
                        // replaced before "ddd", or a stray "d" is left. For en-US, "dddd, MMMM d,
                        // yyyy" becomes ", MMMM d, yyyy", and trimming commas and spaces leaves
                        // "MMMM d, yyyy".
                        String strLongFormat = culture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
                        strDate = dateTime.ToString(strLongFormat, culture);
                    }
                    catch (Exception)
                    {
                        strDate = "";
                    }
                    if (0 < strDate.Length)
                    {
                        txtMessage.Text += "Subscription Expiry: " + strDate + "\r\n";
                    }
                }

                txtMessage.Text += "MaAccess.dll: " + sAddrVer + "\r\n";
                txtMessage.Text += "MaConfig.dll: " + sConfigVer + "\r\n";
                txtMessage.Text += "Valraria.Data.dll: " + sCoreVer + "\r\n";
                txtMessage.Text += "Valraria.Employee.dll: " + sEmployeeVer + "\r\n";
                txtMessage.Text += "Valraria.Web.dll: " + sWizardVer + "\r\n";
                // Licence counts are shown only for non-trial installs.
                if (!tfc.IsTrialVersion())
                {
                    LicenseControl lc = new LicenseControl();
                    txtMessage.Text += "Enabled Web Access User(s): " + lc.GetEnabledLicenseCount((string)Session["loginString"], LicenseType.WEB_ACCESS_USER, "") + "\r\n";
                    List<LicenseDef> licList = lc.GetLicenseList();
                    int iMax = 0;
                    bool bUnlimited = false;
                    // Adds up the installed counts of every web-access licence definition. The
                    // code treats an installed count of 9999 as unlimited and stops summing at
                    // that point.
                    foreach (LicenseDef ld in licList)
                    {
                        if (ld.LicenseType == LicenseType.WEB_ACCESS_USER)
                        {

                            int iCurLic = lc.GetInstalledLicenseCount((string)Session["loginString"], ld.LicenseType, ld.Prefix);
                            if (iCurLic == 9999)
                            {
                                bUnlimited = true;
                                break;
                            }
                            else
                            {
                                iMax += iCurLic;
                            }
                        }
                    }

                    // Any exception in this block is swallowed, so iMax and bUnlimited keep the
                    // totals computed from the licences.
                    try
                    {
                        AddressBookMaster maxAb = ((AddressBookMaster)(Session["maxAb"]));
                        string login = (string)(Session["loginString"]);
                        Valraria.Data.ConfigSettingAccess cfAcc;
                        if (login != null)
                        {
                            cfAcc = maxAb.CreateConfigSettingAccess(login);
                            // Reads at most one configuration row with KeyCode MAX_HOSTED_USERS.
                            ConfigSettingList cfs = cfAcc.ReadList(MxSearchString.MakeEQ("KeyCode", "MAX_HOSTED_USERS"), 1);
                            if (cfs.Count > 0)
                            {
                                // The configured value caps the total when it is lower. For
                                // example, 50 configured against 100 installed gives 50. When the
                                // total is unlimited, any value below 9999 replaces it, so 20
                                // gives 20 and clears the unlimited flag.
                                if (cfs[0].IntegerValue.Value < iMax || (cfs[0].IntegerValue.Value < 9999 && bUnlimited != false))
                                {
                                    iMax = cfs[0].IntegerValue.Value;
                                    bUnlimited = false;
                                }
                            }
                        }
                    }
                    catch //probably curMaAB for CRM... do nothing
                    {
                    }


                    if (bUnlimited)
                        txtMessage.Text += "Total Web Access License(s): Unlimited\r\n";
                    else
                        txtMessage.Text += "Total Web Access License(s): " + iMax + "\r\n";
                }

                // Splits the resource on the literal four-character sequence
                // backslash-r-backslash-n, not on real line breaks. It keeps at most five
                // non-empty pieces, and anything past the fourth separator stays joined in the
                // fifth.
                string[] splitaddr = Resources.Internal.GEN_MAX_ADDR.Split(new string[] { "\\r\\n" }, 5, StringSplitOptions.RemoveEmptyEntries);
                foreach (string addressItem in splitaddr)
                {
                    txtAddress.Text += addressItem + System.Environment.NewLine;
                }

                // The captions and links are built in code and added to the placeholder below, one
                // pair per line.
                Label webCaption = new Label();
                webCaption.Text = "Web: ";
                webCaption.CssClass = "toolbar_text";

                Label suppCaption = new Label();
                suppCaption.Text = "Support: ";
                suppCaption.CssClass = "toolbar_text";

                Label emailCaption = new Label();
                emailCaption.Text = "Email: ";
                emailCaption.CssClass = "toolbar_text";

                HyperLink webLink = new HyperLink();
                webLink.Text = Resources.Internal.GEN_MAX_WEBSITE;
                webLink.NavigateUrl = (String.Concat("http://", Resources.Internal.GEN_MAX_WEBSITE));
                webLink.CssClass = "toolbar_text";
                webLink.Target = "_blank";

                HyperLink suppLink = new HyperLink();
                suppLink.Text = Resources.Internal.GEN_MAX_WEBSITE_SUPPORT;
                suppLink.NavigateUrl = (String.Concat("http://", Resources.Internal.GEN_MAX_WEBSITE_SUPPORT));
                suppLink.CssClass = "toolbar_text";
                suppLink.Target = "_blank";

                HyperLink emailLink = new HyperLink();
                emailLink.Text = Resources.Internal.GEN_MAX_SUPPORT_EMAIL;
                // A mailto: prefix makes the link open a mail client for the support address.
                emailLink.NavigateUrl = (String.Concat("mailto:", Resources.Internal.GEN_MAX_SUPPORT_EMAIL));
                emailLink.CssClass = "toolbar_text";
                emailLink.Target = "_blank";

                // Each caption and link pair is wrapped in its own paragraph with zero line height
                // to keep the rows tight.
                phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">"));
                phWeb.Controls.Add(webCaption);
                phWeb.Controls.Add(webLink);
                phWeb.Controls.Add(new LiteralControl("</p>"));
                phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">"));
                phWeb.Controls.Add(suppCaption);
                phWeb.Controls.Add(suppLink);
                phWeb.Controls.Add(new LiteralControl("</p>"));
                phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">"));
                phWeb.Controls.Add(emailCaption);
                phWeb.Controls.Add(emailLink);
                phWeb.Controls.Add(new LiteralControl("</p>"));
                // A final paragraph holding only a non-breaking space adds trailing space below
                // the links.
                phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">&nbsp</p>"));
            }
        }
        /// <summary>
        /// Set in OnInit from the session and used by Page_Load for the localized Close button
        /// text.
        /// </summary>
        private StrResourceMgr m_StrResMgr;
	}
}
