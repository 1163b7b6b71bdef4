/*
 * Builds an About dialog on its first load and closes it with client script when its Close button
 * is pressed. Page_Load fills a read-only text box with the package name, a subscription expiry
 * date when one can be parsed, component versions and the config context, then fills the address
 * box from a resource string and adds web, support and email links to a placeholder. Closing reads
 * a hidden field that client script can set, stores it in session state and either just closes the
 * window or also clears customization data and reloads the opener's main page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using System.Globalization;
using System.Resources;

namespace Valraria.External.Dialogs
{
	/// <summary>
	/// Implementing IRequiresSessionState gives the page read-write session access, which
	/// CloseButton_Click needs because it writes the customization flag into Session.
	/// </summary>
	public class HelpAbout : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Image imgValraria;
		protected System.Web.UI.WebControls.Label lblAddress;
		protected System.Web.UI.HtmlControls.HtmlInputHidden bCustomizationOn;
		protected System.Web.UI.WebControls.TextBox txtAddress;
		protected System.Web.UI.WebControls.PlaceHolder phWeb;
		protected System.Web.UI.WebControls.Label lblHeader;
		protected System.Web.UI.WebControls.TextBox txtMessage;
		protected System.Web.UI.WebControls.Button CloseButton;
        protected System.Web.UI.HtmlControls.HtmlForm MxAbout;
        public string LoginPage = "";

        /// <summary>
        /// Hides the base Profile with a typed cast of the context profile, so callers get
        /// DefaultProfile members without casting.
        /// </summary>
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }	

        new protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Content is built only on the first request, and the text boxes keep their text
			// across the Close postback through view state.
			if(!IsPostBack)
			{
				// Logo
				imgValraria.ImageUrl = "../images/ME_About.gif";
                pageTitle.InnerText = "About " + ExternalSessionManagement.GetPortalName(this.Page);

                this.imgValraria.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
                this.lblHeader.Text = Resources.Internal.GEN_MAX_COMPONENT_VERSION_INF;

                this.lblAddress.Text = Resources.Internal.GEN_MAX_HEAD_OFFICE;
				this.txtMessage.ReadOnly = true;
				this.txtAddress.ReadOnly = true;
				this.txtMessage.Attributes.Add("style", "overflow:hidden;");
				this.txtAddress.Attributes.Add("style", "overflow:hidden;");


				// Drops the last character of the application path, taken to be its trailing
				// separator, and appends the bin folder, so "C:\site\" becomes "C:\site\bin\".
				string szPhysicalAppPath = Request.PhysicalApplicationPath.Substring(0, Request.PhysicalApplicationPath.Length - 1) + "\\bin\\";
				// Retrieve DLL version
				System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(szPhysicalAppPath + "Valraria.Web.dll"); 
				// The three library versions are looked up by module name through the data layer
				// rather than read from files.
				Valraria.Data.GlobalAccess GlobalAccess = new Valraria.Data.GlobalAccess();
				string strDataVersion = GlobalAccess.GetModuleVersionString("VALRARIA.DATA");
				string strMaAccessVersion = GlobalAccess.GetModuleVersionString("MAACCESS");
				string strMaConfigVersion = GlobalAccess.GetModuleVersionString("MACONFIG");
				string strExternalVersion = fvi.FileVersion;
				// Both the External and Web entries show the version of Valraria.Web.dll, because
				// only that file's version info is read.
				string strWebVersion = fvi.FileVersion;

				/******************************
				 * Package information
				 * ****************************/

				txtMessage.Text = "";
				string package = "11.0 SR1 - RC";
				// The check lets the package line be left out by emptying the string.
				if( 0 < package.Length )
				{
					txtMessage.Text += "Package: ";
					txtMessage.Text += package;
					txtMessage.Text += "\r\n";
				}

				/******************************
				 * Valraria expiry date
				 * ****************************/
				string expiry = GlobalAccess.GetValrariaExpiryString();
				// The expiry section is skipped when the data layer returns an empty string.
				if( 0 < expiry.Length )
				{
					string expiryStr = "";
					try
					{
						// DateTime.Parse throws on text it cannot read, and the catch turns that
						// into an empty result, so a bad value only hides the expiry line.
						DateTime dtExpiry = DateTime.Parse( expiry );

						System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                        //Strip out day/month titles and other punctuation to leave format specifier for day/month.
						string dateFormatString = ci.DateTimeFormat.LongDatePattern.Replace( "dddd", "" ).Replace( "ddd", "" ).Trim(", ".ToCharArray());
						expiryStr = dtExpiry.ToString(dateFormatString ,ci);
					}
					catch ( Exception )
					{
						// Invalid date string, just ignore this errornous data
						expiryStr = "";
					}
					// Only a date that both parsed and formatted reaches the message.
					if( 0 < expiryStr.Length )
					{
						// it's a valid date, we can display
						txtMessage.Text += "Subscription Expiry: " + expiryStr + "\r\n";
					}
				}

				/********************
				 * versions
				 * *************/
				txtMessage.Text += ("MaAccess.dll: " + strMaAccessVersion + "\r\n");
				txtMessage.Text += ("MaConfig.dll: " + strMaConfigVersion + "\r\n");
				txtMessage.Text += ("Valraria.Data.dll: " + strDataVersion + "\r\n");
				txtMessage.Text += ("Valraria.External.dll: " + strExternalVersion + "\r\n");
				txtMessage.Text += ("Valraria.Web.dll: " + strWebVersion +"\r\n");
				// The context is wrapped in quotes so an empty value still shows as "" instead of
				// vanishing.
				txtMessage.Text += ("Config Context: \"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"\r\n");

				// Valraria Software Address
                string[] sAddresses = Resources.Internal.GEN_MAX_ADDR.Split(new string[] {"\\r\\n" }, 5, StringSplitOptions.RemoveEmptyEntries);
				// Each address piece is put on its own line of the read-only address box.
				foreach(string sAddr in sAddresses){ txtAddress.Text += sAddr + System.Environment.NewLine; }

				/**************************
				 *  Hyperlink controls
				 * ***********************/
				Label webLabel = new Label();
				webLabel.Text = "Web: ";
				webLabel.CssClass="toolbar_text";

				Label supportLabel = new Label();
				supportLabel.Text = "Support: ";
				supportLabel.CssClass="toolbar_text";

				Label emailLabel = new Label();
				emailLabel.Text = "Email: ";
				emailLabel.CssClass="toolbar_text";

                HyperLink linkWeb = new HyperLink();
                linkWeb.Text = Resources.Internal.GEN_MAX_WEBSITE;
                linkWeb.NavigateUrl = "http://www.vendor.example";
                linkWeb.CssClass = "toolbar_text";
                linkWeb.Target = "_blank";

                HyperLink linkWebSupport = new HyperLink();
                linkWebSupport.Text = Resources.Internal.GEN_MAX_WEBSITE_SUPPORT;
                linkWebSupport.NavigateUrl = "http://www.vendor.example/support/";
                linkWebSupport.CssClass = "toolbar_text";
                linkWebSupport.Target = "_blank";

                HyperLink linkWebEmail = new HyperLink();
                linkWebEmail.Text = Resources.Internal.GEN_MAX_SUPPORT_EMAIL;
                linkWebEmail.NavigateUrl = "mailto:suggestions@vendor.example";
                linkWebEmail.CssClass = "toolbar_text";
                linkWebEmail.Target = "_blank";

                // The labels and links are added in code only on the first load, so they are not
                // rebuilt on postback; each pair sits in its own zero line-height paragraph, and
                // the last paragraph holds only a non-breaking space.
                this.phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">"));
                this.phWeb.Controls.Add(webLabel);
                this.phWeb.Controls.Add(linkWeb);
                this.phWeb.Controls.Add(new LiteralControl("</p>"));

                this.phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">"));
                this.phWeb.Controls.Add(supportLabel);
                this.phWeb.Controls.Add(linkWebSupport);
                this.phWeb.Controls.Add(new LiteralControl("</p>"));

                this.phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">"));
                this.phWeb.Controls.Add(emailLabel);
                this.phWeb.Controls.Add(linkWebEmail);
                this.phWeb.Controls.Add(new LiteralControl("</p>"));
                this.phWeb.Controls.Add(new LiteralControl("<p style=\"line-height:0;\">&nbsp</p>"));
            }
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // Attaches a client double-click handler to the address label that calls the page
            // script function DisableCustomization.
            this.lblAddress.Attributes.Add("onDblclick", "DisableCustomization();");
			InitializeComponent();
			// The Click handler is attached before base.OnInit, so it is in place before postback
			// events are raised later in the page lifecycle.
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

        /// <summary>
        /// The session is updated on the server before the startup script runs, so the opener page
        /// loaded afterward sees the new state.
        /// </summary>
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            if (this.bCustomizationOn.Value == "" || this.bCustomizationOn.Value == null)
            {
                // An empty hidden field clears the session flag, and the script returns 'close' to
                // the caller before closing the window.
                Session["_CUSTOMIZATION_ON"] = null;
                Page.RegisterStartupScript("closeDialog", SessionVars.ScriptEnclose("window.returnValue='close'; window.close();"));
            }
            else
            {
                // A non-empty value is stored as the flag, and the customization strings held by
                // the address book object in session under "MaxAB" are cleared for the current
                // login string.
                Session["_CUSTOMIZATION_ON"] = this.bCustomizationOn.Value;
                Valraria.Data.AddressBookMaster adbkData = (Valraria.Data.AddressBookMaster) Session["MaxAB"];
                adbkData.ClearCustomizationStrs(this.Session["loginString"] as string);
                // The opener is found through dialogArguments when the window was opened as a
                // modal dialog, otherwise through window.opener; it is sent to Main.aspx, and
                // 'refresh' is returned before closing.
                Page.RegisterStartupScript("closeDialogRefreshParent", SessionVars.ScriptEnclose("var openerWin; " + 
                    " if (window.dialogArguments) openerWin = window.dialogArguments; else openerWin = window.opener;" + 
                    " openerWin.window.location.href ='../Content/Main.aspx';" +
                    " window.returnValue='refresh'; window.close();"));
            }
        }
	}
}
