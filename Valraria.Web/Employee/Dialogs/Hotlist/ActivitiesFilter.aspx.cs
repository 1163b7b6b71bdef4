/*
 * A modal dialog page lets the user pick a date range and a search text for hotlist activities.
 * During init, localized captions are read from the session's string resource manager and bound.
 * On the first load, the stored range and text fill the controls through Storage. OK checks the
 * dates, saves the values and closes the window with a return value of "1" if a range was saved or
 * "2" if not. Cancel returns "0". If reading session values fails on load, a script resubmits the
 * opener's form and closes the dialog.
 */
#region
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee.StaticClasses;
#endregion

namespace Valraria.Employee.Dialogs.Hotlist
{
	/// <summary>
	/// Dialog for filtering the hotlist activities by date range and text.
	/// </summary>
	public class ActivitiesFilter : System.Web.UI.Page
	{
		#region private member variables
        	/// <summary>
        	/// Set in SetInterfaceStrings during OnInit on every request, then reused by
        	/// btnOk_Click for its alert messages.
        	/// </summary>
        	StrResourceMgr m_StrResMgr;
		#endregion

        #region Interface strings

        /// <summary>
        /// These fields are filled in SetInterfaceStrings before its DataBind call, so binding sees
        /// the localized text.
        /// </summary>
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringOtherOptions = "";
        protected string interfaceStringDateRange = "";

        #endregion Interface strings

		#region Web Form Designer generated code
		
		override protected void OnInit(EventArgs e) {
            
            // Runs before base.OnInit, so captions and m_StrResMgr are ready before Page_Load and
            // the click handlers.
            SetInterfaceStrings();
            InitializeComponent();
            
            //register these event handlers here
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);

			base.OnInit(e);

		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    
            
		}
		#endregion
        private void SetInterfaceStrings()
        {
            // The resource manager comes from session state, so the page relies on an earlier step
            // having stored it under this key.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            pageTitle.InnerText = m_StrResMgr.GetString(StrResourceMgr.StringFormats.NO_CODES, "GEN_HOTLIST_ACT_PAGE_TITLE");
            //upper section 
            interfaceStringDateRange = m_StrResMgr.GetString(StrResourceMgr.StringFormats.NO_CODES, "GEN_CO_LIB_DATE_RANGE");
            StartDateLabel.Text = m_StrResMgr.GetString(StrResourceMgr.StringFormats.NO_CODES, "FLD_HOTLIST_START_DATE");
            EndDateLabel.Text = m_StrResMgr.GetString(StrResourceMgr.StringFormats.NO_CODES, "FLD_HOTLIST_END_DATE");


            // lower section 
            interfaceStringOtherOptions = m_StrResMgr.GetString(StrResourceMgr.StringFormats.NO_CODES, "GEN_HOTLIST_OTHER_OPTIONS");
            textSearchLabel.Text = m_StrResMgr.GetString(StrResourceMgr.StringFormats.NO_CODES, "FLD_HOTLIST_TEXT_SEARCH");
            btnOk.Text = m_StrResMgr.GetString(StrResourceMgr.StringFormats.NO_CODES, "GEN_DIALOG_OK");
            btnCancel.Text = m_StrResMgr.GetString(StrResourceMgr.StringFormats.NO_CODES, "GEN_DIALOG_CANCEL");
            // Binds the whole page only after every interface string has been assigned.
            DataBind();
        }
        #region Data

        protected Valraria.Web.UI.MaxDatePicker StartDateTextBox;
        protected Valraria.Web.UI.MaxDatePicker EndDateTextbox;

        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidEndDate;

        protected System.Web.UI.WebControls.Label StartDateLabel;
        protected System.Web.UI.WebControls.Label EndDateLabel;

        protected System.Web.UI.WebControls.TextBox textSearchText;
        protected System.Web.UI.WebControls.Label textSearchLabel;

        protected System.Web.UI.WebControls.Button btnOk;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        #endregion Data


        /// <summary>
        /// A new Storage is built in Page_Load and again in btnOk_Click, each time from this page.
        /// </summary>
        private Storage storage;
        private Valraria.Data.User CurrentUser;

		#region Event Handlers
        protected void Page_Load(object sender, EventArgs e)
        {
            storage = new Storage(this);
            try
            {
                // Kept inside the try, so a missing session value here goes to the catch that
                // closes the dialog.
                Valraria.Employee.Images.SetPortalFolderName(Session["PortalRootName"].ToString());
                CurrentUser = (Valraria.Data.User)Session["loggedInUser"];

                // Filling the controls only on the first request keeps a posted-back entry from
                // being overwritten by the stored value before btnOk_Click reads it.
                if (!IsPostBack)
                {
                    this.StartDateTextBox.Text = storage.HotlistCustomRangeStart;
                    this.EndDateTextbox.Text = storage.HotlistCustomRangeEnd;
                    this.textSearchText.Text = storage.TextFilter;
                }
            }
            catch
            {
                /*session variable expired return*/
                String strScript = "\r\n\t\t\t\t\t<script language=javascript>\r\n\t\t\t\t\t\tvar calee=window.dialogArguments;\r\n\t\t\t\t\t\tcalee.document.forms[0].submit();\r\n\t\t\t\t\t\twindow.close();\r\n\t\t\t\t\t</script>\r\n\t\t\t\t";
                this.Page.RegisterStartupScript("", strScript);
            }

            //JScript function to set the specific button from the dialogue
            if (this.btnOk.Visible)
            {
                StaticClasses.JavaScript.SetDefaultButton(this, this.btnOk.ID);
            }
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            // Returns '0' to the opener to signal cancel, and saves nothing.
            String strScript = "\r\n\t\t\t\t\t<script language=javascript>\r\n\t\t\t\t\t\twindow.returnValue = '0';\r\n\t\t\t\t\t\twindow.close();\r\n\t\t\t\t\t</script>";
			this.Page.RegisterStartupScript("", strScript);			
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
            try
            {
                storage = new Storage(this);
                /*0 cancel, 1 ok, 2 task not in list*/
                String doSearch = "2";

                // Runs when either date box is filled, so both must then parse: a blank partner
                // throws in DateTime.Parse and shows the invalid-date message. With both boxes
                // empty no range is stored and the dialog closes returning "2".
                if (this.StartDateTextBox.Text != "" || this.EndDateTextbox.Text != "")
                {
                    DateTime StartDate = DateTime.Parse(this.StartDateTextBox.Text);
                    DateTime EndDate = DateTime.Parse(this.EndDateTextbox.Text);


                    // Equal dates pass the check. For example, a start of 5 March and an end of 4
                    // March shows the order alert and returns. Nothing is saved and the dialog
                    // stays open.
                    if (EndDate.Ticks < StartDate.Ticks)
                    {
						SessionVars.Alert(this, m_StrResMgr.GetString(StrResourceMgr.StringFormats.NO_CODES, "MSG_EXP_HOTLIST_DATE_ORDER"));
                        return;
                    }

                    // The typed text is stored as it stands, not the parsed value, so Page_Load
                    // shows it again exactly as it was entered.
                    storage.HotlistCustomRangeStart = this.StartDateTextBox.Text;
                    storage.HotlistCustomRangeEnd = this.EndDateTextbox.Text;

                    doSearch = "1";
                }
                // The text filter is saved with or without dates, so a text typed alone or a
                // cleared text is kept for the next opening.
                storage.TextFilter = this.textSearchText.Text;

                // doSearch is placed inside the script as the dialog's return value: "1" when a
                // range was saved, "2" when both date boxes were empty.
                String strScript = "\r\n\t\t\t\t\t<script language=javascript>\r\n\t\t\t\t\t\twindow.returnValue = '" + doSearch + "';\r\n\t\t\t\t\t\twindow.close();\r\n\t\t\t\t\t</script>\r\n\t\t\t\t";
                this.Page.RegisterStartupScript("", strScript);
            }
            catch
            {
				// Any exception in the handler lands here, not only a parse failure, and each one
				// shows the invalid-date message. Because the return script is never registered,
				// the dialog stays open.
				SessionVars.Alert(this, m_StrResMgr.GetString(StrResourceMgr.StringFormats.NO_CODES, "MSG_EXP_HOTLIST_INVALID_DATE"));
                return;
            } 
		}

		#endregion
	}
}
