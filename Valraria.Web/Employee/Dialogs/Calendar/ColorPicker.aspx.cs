/*
 * Shows a dialog page with a 6-by-8 grid of color swatches built from hex strings, and returns the
 * chosen color to the opening window. OnInit loads the localized captions from the session's
 * string resource manager. Page_Load then adds the grid rows through DrawRow and DrawCell, and
 * hex2dec turns each six-digit cell into a background color. Each swatch calls client-side
 * selectColor with its hex digits. On OK, the hidden ColorSelection value is normalized,
 * byte-swapped by default, and written to window.returnValue by a startup script; Cancel returns
 * an empty string.
 */
namespace Valraria.Employee.Dialogs.Calendar
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.ComponentModel;
    using System.Web.Profile;
    using ASP;
    using Valraria.Employee.StaticClasses;

    public class ColorPicker : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
        /// <summary>
        /// btnOk_Click reads the chosen color from this hidden input, with or without a leading
        /// '#'.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden ColorSelection;
        protected System.Web.UI.WebControls.Label label;
        protected System.Web.UI.WebControls.Table colorTable;   
        protected System.Web.UI.WebControls.Button btnOk;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Page_Load sets this before the button click handlers run, so btnOk_Click sees the value
        /// for the current request.
        /// </summary>
        private bool doNotConvert;
        public string Color;
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringLabel = "";
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        private void SetInterfaceStrings()
        {
            // Expects a StrResourceMgr to be stored under this session key already; implementing
            // IRequiresSessionState makes Session usable here during OnInit.
            m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_COLOR_PICKER_PAGE_TITLE");
            interfaceStringLabel = m_StrResMgr.GetString(-1, "GEN_COLOR_PICKER_LABEL");
            // BUTTON STRINGS
            btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            // Runs after the caption fields are filled, so binding expressions on the page pick up
            // the localized texts.
            this.DataBind();


        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Set the OK button to be the "default" button for the dialog
            JavaScript.SetDefaultButton(this, btnOk.ID);

            // Set up the table picker
            string [] colorGrid = new string[6];
            // Each row string holds eight 6-character hex cells (48 characters), which DrawRow
            // slices.
            colorGrid[0] = @"ff8080ffff8080ff8000ff8080ffff0080ffff80c0ff80ff";
            colorGrid[1] = @"ff0000ffff0080ff0000ff4000ffff0080c08080c0ff00ff";
            colorGrid[2] = @"804040ff804000ff000080800040808080ff800040ff0080";
            colorGrid[3] = @"800000ff80000080000080400000ff0000a08000808000ff";
            colorGrid[4] = @"400000804000004000004040000080000040400040400080";
            colorGrid[5] = @"000000808000808040808080408080c0c0c0400040ffffff";

            // build rows of table
            for( int i=0; i<6; i++ )
            {
                // There is no IsPostBack check, so the grid is rebuilt on every request, postbacks
                // included.
                DrawRow(colorGrid[i]);
            }

            // Only the exact value "1" turns off the byte swap in btnOk_Click.
            doNotConvert = Request.QueryString["donotconvert"] == "1";
       }

        private void DrawRow(string colorRow)
        {
            TableRow tr = new TableRow();

            // build the cells
            for( int i=0; i<8; i++ )
            {
                // Cell i takes characters i*6 through i*6+5, so cell 2 starts at offset 12.
                string colorCell = colorRow.Substring(i*6, 6);
                tr.Cells.Add( DrawCell(colorCell));
            }

            colorTable.Rows.Add(tr);
        }


        private TableCell DrawCell(string colorCell)
        {
            TableCell td = new TableCell();

            // Each pair of digits becomes one 0–255 channel, in red, green, blue order; "a0" gives
            // 10*16+0 = 160.
            td.BackColor = System.Drawing.Color.FromArgb( hex2dec(colorCell.Substring(0,2)),  hex2dec(colorCell.Substring(2,2)), hex2dec(colorCell.Substring(4,2)));

            td.Width = Unit.Pixel(20);
            td.Height = Unit.Pixel(26);
            td.BorderColor = System.Drawing.Color.LightGray;
            td.BorderStyle = BorderStyle.Inset;
            td.BorderWidth = Unit.Pixel(2);
			ImageTag color = new
				ImageTag(ResolveClientUrl("~/images/spacer.gif"),
				"selectColor(\"" + colorCell + "\")");
			// Both the element id and the selectColor argument carry the cell's hex digits without
			// a '#'.
			color.AddAttribute("id", "color" + colorCell);
			color.AddAttribute("style", "cursor:pointer");
			color.AddAttribute("width", "20px");
			color.AddAttribute("height", "20px");
			td.Controls.Add(color.Control);

            return td;
        }

        private int hex2dec(string hx)
        {
           if (hx.Length == 2)
           {
                // Splits into nibbles, with the high nibble weighted by 16; for example, "3f"
                // gives 3*16+15 = 63.
                return  (hex2dec(hx[0].ToString()) * 16 ) + hex2dec(hx[1].ToString());
            }
            else if ( hx.Length == 1 )
            {
                hx = hx.ToUpper();
                char c = hx[0] ;

                if (Char.IsDigit(c))
                {
                    return int.Parse(hx);
                }
                // After ToUpper, letters map by subtracting the code of 'A' (65), so 'A' is 10 and
                // 'F' is 15.
                return c - (char)65 + 10;
            }
            // Input of any other length yields -1.
            return -1;
        }

        protected override void OnInit(EventArgs e)
        {
            // The button texts are set and the page is data-bound before the click handlers are
            // wired and before base.OnInit runs.
            SetInterfaceStrings();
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

        protected string hex(int i)
        {
            if (i < 10)
            {
                return i.ToString();
            }
            if (i < 16)
            {
                char ch = (char)((char)('a') + (char)(i-10));
                return ch.ToString();

            }
            return "0";
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Removing '#' and left-padding to six digits makes "#ab12" and "ab12" both become
            // "00ab12".
            string color = ColorSelection.Value.Replace("#","").PadLeft(6, '0');

            // Black stays "000000", since trimming zeros would leave it empty; otherwise, for
            // example, "12ab00" swaps to "00ab12" and trims to "AB12".
            if( color != "000000") 
                if (!doNotConvert)
                {
                    // reverse the bytes ( legacy BGR rather than RGB )
                    color = color.Substring(4,2) + color.Substring(2,2)+ color.Substring(0,2);
                    // and trim the leading zeroes
                    color = color.ToUpper().TrimStart(new char [] {'0'});
                }   
            // send back the RGB
            Page.ClientScript.RegisterStartupScript(this.GetType(), 
                "closeMe", " window.returnValue = '#" + HttpUtility.JavaScriptStringEncode(color) + "'; window_close(); ",true);
        }
        /// <summary>
        /// Returns an empty returnValue, unlike OK, whose value always begins with '#'; it uses the
        /// same "closeMe" script key.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), 
                "closeMe", " window.returnValue = ''; window_close(); ",true);
        }
    }
}
