/*
 * Renders a six-by-eight grid of preset colors and hands the chosen color back to the opening
 * window through window.returnValue. OnInit loads localized strings from the session before wiring
 * the button handlers. Page_Load checks the session and builds the grid, giving each cell's image
 * a client-side selectColor call that carries its hex string. The OK handler takes the hidden
 * ColorSelection value, by default reorders it to BBGGRR without leading zeros, escapes it and
 * emits a script that closes the window; Cancel returns an empty string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Administrator;

namespace Valraria.Dashboard.Dialogs
{
	public class ColorPicker : System.Web.UI.Page, IRequiresSessionState
	{
		protected HtmlInputHidden ColorSelection;
		protected System.Web.UI.WebControls.Panel panelSessionExpired;
		protected System.Web.UI.WebControls.Label label;
		protected System.Web.UI.WebControls.Table colorTable;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Panel panelColor;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		/// <summary>
		/// Set interface language strings, read from string resource
		/// </summary>
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringLabel = "";

		private Valraria.Administrator.StrResourceMgr m_StrMgr;

		private void SetInterfaceStrings ()
		{
			// Runs from OnInit, before Page_Load's session check, so it depends on the session
			// already holding the resource manager.
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session ["stringResourceMgr"];

			interfaceStringSessionTimeout = m_StrMgr.GetString (-1, "MSG_SESSION_TIME_OUT");
			interfaceStringPageTitle = m_StrMgr.GetString (-1, "GEN_COLOR_PICKER_PAGE_TITLE");
			interfaceStringLabel = m_StrMgr.GetString (-1, "GEN_COLOR_PICKER_LABEL");
			btnOk.Text = m_StrMgr.GetString (-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrMgr.GetString (-1, "GEN_DIALOG_CANCEL");

			// Binding runs after the strings are assigned, so binding expressions see the
			// localized values.
			this.DataBind();
		}

		/// <summary>
		/// Set from the query string on every request, including postbacks, and read by
		/// btnOk_Click, which fires after Page_Load.
		/// </summary>
		private bool doNotConvert = false;

		public string Color;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A new or incomplete session shows only the expired panel and skips building the
			// grid.
			if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
			{
				panelSessionExpired.Visible = true;
				panelColor.Visible = false;
				return;
			}

			Valraria.Dashboard.StaticClasses.JavaScript.SetDefaultButton (this, btnOk.ID);

			// Each string packs eight 6-digit RRGGBB colors (48 characters), giving six rows of
			// eight cells.
			string[] rows = {
			    "ff8080ffff8080ff8000ff8080ffff0080ffff80c0ff80ff",
					"ff0000ffff0080ff0000ff4000ffff0080c08080c0ff00ff",
          "804040ff804000ff000080800040808080ff800040ff0080",
					"800000ff80000080000080400000ff0000a08000808000ff",
          "400000804000004000004040000080000040400040400080",
					"000000808000808040808080408080c0c0c0400040ffffff"
					};

			int i;

			for(i=0; i<6; ++i)
			{
				DrawRow(rows[i]);
			}

			doNotConvert = (Request.QueryString["donotconvert"] == "1");
		}

		private void DrawRow(string colorRow)
		{
			TableRow row = new TableRow();

			int i;
			string color;

			for(i=0; i<8; ++i)
			{
				// Cell i takes characters 6*i to 6*i+5; for example, i=2 in the first row gives
				// "ff8000".
				color = colorRow.Substring(6*i, 6);
				row.Cells.Add(DrawCell(color));
			}

			colorTable.Rows.Add(row);
		}

		private TableCell DrawCell (string colorCell)
		{
			TableCell cell = new TableCell ();
			// "ff8000" becomes RGB 255, 128, 0.
			cell.BackColor = System.Drawing.Color.FromArgb (hex2dec (colorCell.Substring (0, 2)), hex2dec (colorCell.Substring (2, 2)), hex2dec (colorCell.Substring (4, 2)));
			cell.Width = Unit.Pixel (20);
			cell.Height = Unit.Pixel (26);
			cell.BorderColor = System.Drawing.Color.LightGray;
			cell.BorderStyle = BorderStyle.Inset;
			cell.BorderWidth = Unit.Pixel (2);
			ImageTag cellImg = new ImageTag (this.ResolveClientUrl ("~/images/spacer.gif"), "selectColor(\"" + colorCell + "\")");
			cellImg.AddAttribute ("id", "color" + colorCell);
			cellImg.AddAttribute ("style", "cursor:hand");
			cellImg.AddAttribute ("width", "18px");
			cellImg.AddAttribute ("height", "18px");
			cell.Controls.Add (cellImg.Control);

			return cell;
		}

		private int hex2dec(string hx)
		{
			if(hx.Length == 2)
			{
				// For example, "8c" gives 8*16 + 12 = 140.
				return hex2dec(hx[0].ToString())*16 + hex2dec(hx[1].ToString());
			}

			if(hx.Length == 1)
			{
				char chr;
				hx = hx.ToUpper();
				chr = hx[0];

				return Char.IsDigit(chr) ? int.Parse(hx) : chr - 'A' + 10;
			}
			// Any length other than one or two yields -1.
			return -1;
		}

		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();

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
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}

		/// <summary>
		/// Maps 0 to 9 to digits and 10 to 15 to 'a' to 'f'. Values of 16 or more give "0".
		/// </summary>
		protected string hex(int i)
		{
			if(i<10)
			{
				return i.ToString();
			}

			if(i<16)
			{
				char c = 'a';
				c += (char)(i-10);
				return c.ToString();
			}
			return "0";
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// "#ff8000" becomes "ff8000", and a short value such as "80ff" is padded to "0080ff".
			string result = ColorSelection.Value.Replace("#", "").PadLeft(6, '0');

			if((result != "000000") && (!doNotConvert))
			{
				// Swaps red and blue. "ff8000" becomes "0080ff", then "0080FF", then "80FF". Black
				// is excluded so it is not trimmed to an empty string.
				result = result.Substring(4, 2) + result.Substring(2, 2) + result.Substring(0, 2);

				result = result.ToUpper().TrimStart('0');
			}

			// Escapes the value for the single-quoted JavaScript literal and drops line breaks.
			result = result.Replace("\\", "\\\\").Replace("'", "\\'").Replace("<", "\\x3c").Replace("\r", "").Replace("\n", "");

			// Both buttons use the key "closeMe", and only one of them fires per postback.
			this.Page.ClientScript.RegisterStartupScript (this.GetType (), "closeMe",
					" window.returnValue = '#" + result + "';window.close();", true);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Page.ClientScript.RegisterStartupScript (this.GetType (), "closeMe",
					" window.returnValue = '';window.close();", true);
		}

	}
}
