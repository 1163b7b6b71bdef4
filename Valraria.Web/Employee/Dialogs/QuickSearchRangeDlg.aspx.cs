namespace Valraria.Employee.Dialogs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	
	/// <summary>
	/// Dialog that asks for the start and end values of a search range.
	/// </summary>
	public class QuickSearchRangeDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Label RangeStartLabel;
		protected System.Web.UI.WebControls.TextBox RangeStartTextbox;
		protected System.Web.UI.WebControls.Label RangeEndLabel;
		protected System.Web.UI.WebControls.TextBox RangeEndTextbox;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table RangeTable;
		protected System.Web.UI.HtmlControls.HtmlForm QuickSearchRangeForm;

		#region Interface strings
		protected string interfaceStringDialogTitle = "";
		#endregion Interface strings

		#region Max2 properties
		protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
		#endregion Max2 properties

		private Administrator.StrResourceMgr m_StrResMgr;

		private void SetInterfaceStrings()
		{
			this.m_StrResMgr = (Administrator.StrResourceMgr)this.Session["StringResourceManager"];
			this.interfaceStringDialogTitle = this.m_StrResMgr.GetString(-1, "GEN_DATE_RANGE_DIALOG_TITLE");
			this.OkButton.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			this.CancelButton.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			DataBind();
		}
		#region Page load
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack) 
			{
				SetLabels();
			}
			// Set on every request, postbacks included, so Cancel always closes the window on the
			// client with an empty return value and never posts back.
			CancelButton.Attributes["onclick"] = "window.returnValue='';window.close();";
		}
		#endregion Page Load

		#region SetLabels
		private void SetLabels() 
		{
			// Caller-supplied labels are HTML-encoded before display; the localized defaults are
			// used as they come. A label of "From:" stays as is, "From" becomes "From:".
			string StartText = AppendColon(Request["sl"] != null ? Server.HtmlEncode(Request["sl"]) : m_StrResMgr.GetString(-1, "FLD_SEARCH_DOC_FROM"));
			string EndText = AppendColon(Request["el"] != null ? Server.HtmlEncode(Request["el"]) : m_StrResMgr.GetString(-1, "FLD_SEARCH_COMM_TO"));
			RangeStartLabel.Text = StartText;
			RangeEndLabel.Text = EndText;
			// Only the exact value "true" turns on numeric restriction; any other value or a
			// missing key leaves free text.
			if (GetRequestValue("no", "") == "true")
			{
				MaxData.RestrictInputForDouble(RangeStartTextbox);
				MaxData.RestrictInputForDouble(RangeEndTextbox);
			}
		}

		#region GetRequestValue
		/// <summary>
		/// Gets a value from the request, or a default value when it is missing.
		/// </summary>
		/// <param name="Key">The request key.</param>
		/// <param name="DefaultValue">The value to use when the key is missing.</param>
		/// <returns>The request value or the default value.</returns>
		private string GetRequestValue(string Key, string DefaultValue) 
		{
			if (Request[Key] != null)
				return Request[Key];

			return DefaultValue;
		}

		/// <summary>
		/// Format a string with a colon after the text.
		/// </summary>
		/// <param name="Text">The text to format.</param>
		/// <returns>The formatted string.</returns>
		private string AppendColon(string Text)
		{
			// Trim first so trailing spaces don't hide an existing colon and cause a second one.
			Text = Text.Trim();

			if ( Text.EndsWith(":") )
				return Text;

			return Text + ":";
		}
		#endregion GetRequestValue

		#endregion SetLabels

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			// Runs before InitializeComponent and base.OnInit, so the session string manager must
			// already be stored under "StringResourceManager"; without it the cast yields null and
			// every GetString call here and in SetLabels fails.
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{   
			this.ID = "QuickSearchRangeForm";
			this.Load += new System.EventHandler(this.Page_Load);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
		}
		#endregion

		#region OKButton
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string RangeValue;
			// An empty end field (after trimming) returns just the start, e.g. "5"; otherwise both
			// parts are joined, e.g. "5..10". The start is never checked, so an empty start with
			// an end gives "..10".
			if (!MaxData.IsEmpty(RangeEndTextbox.Text.Trim())) 
			{
				RangeValue = Server.HtmlEncode(RangeStartTextbox.Text) + ".." + Server.HtmlEncode(RangeEndTextbox.Text);
			}
			else 
			{
				RangeValue = Server.HtmlEncode(RangeStartTextbox.Text);
			}
			StaticClasses.JavaScript.CloseWindow(this, RangeValue);
		}
		#endregion OKButton
	}
}
