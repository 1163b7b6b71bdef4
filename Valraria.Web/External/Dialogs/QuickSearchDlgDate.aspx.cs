/*
 * Builds a date-based search expression in a dialog window and hands it back to the opener through
 * window.returnValue. Page_Load checks the session, reads the field label, field code and range
 * flag from the query string, and on postback runs the search handler itself. The handler
 * validates the typed dates and combines an entry-type and lead filter with a RANGE filter on the
 * chosen field. It then stores the result in session and returns it to the opener through a
 * startup script. blRange must be set by Page_Load before validation or construction runs, since
 * both branch on it.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;


namespace Valraria.External.Dialogs
{
	public class QuickSearchDlgDate : System.Web.UI.Page, IRequiresSessionState
	{
		#region Web Form Designer generated code
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile;	}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		protected System.Web.UI.HtmlControls.HtmlInputHidden dlgSearchCode;
		protected System.Web.UI.WebControls.Label dlgSearchBy;
		protected System.Web.UI.WebControls.Label lblFrom;
		protected System.Web.UI.WebControls.TextBox dlgSearchText;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lblTo;
		protected System.Web.UI.WebControls.TextBox dlgSearchTextTo;
		protected System.Web.UI.WebControls.PlaceHolder phDateTo;
		protected System.Web.UI.WebControls.CheckBoxList FindMatching;
		protected System.Web.UI.WebControls.TableCell Tablecell1;
		protected System.Web.UI.WebControls.RadioButtonList LeadConditions;
		protected System.Web.UI.WebControls.TableCell Tablecell2;
		protected System.Web.UI.WebControls.Button searchButton;
		protected System.Web.UI.WebControls.Button cancelButton;
		protected System.Web.UI.WebControls.TableCell cellButtons;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlForm QuickSearchDlg;

		#endregion
		#region Class Definitions

		private const string INVALID_RANGE_ERR_MSG = "You have selected an invalid date range, the end date cannot be before start date.";
		private const string BAD_DATE_FORMAT_ERR_MSG = "Unable to recognize date, or day exceeds number of days in month.";

		/// <summary>
		/// Read from the doRange query value on every request, including postbacks, so it is not
		/// kept in view state; true means the dialog takes both a From and a To date.
		/// </summary>
		private bool blRange;

		#endregion
		#region Class Methods
		protected void Page_Load(object sender, System.EventArgs e)
		{						
			try
			{
				// A missing PortalRootName throws here, which is treated as an expired session:
				// the dialog returns 'sessionexpired' to its opener and closes without setting up
				// the form.
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			}
			catch 
			{
				Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));	
				return;
			}   			

			dlgSearchBy.Text = HttpUtility.HtmlEncode(Request.QueryString["s"]) + ":";
			dlgSearchCode.Value = Request.QueryString["c"];

			Response.Write(string.Format("<head><title>Search by {0}</title></head>",HttpUtility.HtmlEncode(Request.QueryString["s"].ToString())));

			// Convert.ToBoolean returns false when doRange is absent, so single-date mode is the
			// default; a value that is not a boolean throws.
			blRange = Convert.ToBoolean(Request.QueryString["doRange"]);
			cancelButton.Attributes.Add("onclick", "window.close()");
			if (!IsPostBack) {
				if (blRange)
				{
					lblFrom.Text = "From: ";
					lblTo.Visible = true;
					lblTo.Text = "To: ";
					phDateTo.Visible = true;
				}
				else
				{
					lblTo.Visible = false;
					phDateTo.Visible = false;
				}
			} else { // Pass the form values to the event handler
				searchButton_Click(this, null);
			}
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);	
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{   
		}
		#endregion

		private void searchButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ValidateInput()) 
				{
					string AENTRYTYPESearchString = ConstructEntryTypeSearchString();
					string FieldsSearchString = ConstructFieldsSearchString();

					string SearchString;
					// When both parts are non-empty they are ANDed; otherwise whichever is
					// non-empty is used alone, and if neither is, the dialog stays open with no
					// result.
					if ((AENTRYTYPESearchString != "")&&(FieldsSearchString !=""))
					{
						SearchString = Search.AND(AENTRYTYPESearchString, FieldsSearchString);
					}
					else if (FieldsSearchString != "")
					{
						SearchString = FieldsSearchString;
					}
					else if (AENTRYTYPESearchString != "")
					{
						SearchString = AENTRYTYPESearchString;
					}
					else
					{
						return;
					}

					// Every single quote the builders inserted, such as those around the RANGE
					// dates, becomes a double quote before the string is stored and returned.
					SearchString = SearchString.Replace("'", "\"");

					Session.Add("_ab_searchstring", SearchString);
					
					Page.RegisterStartupScript("",SessionVars.ScriptEnclose("window.returnValue='" + HttpUtility.JavaScriptStringEncode(SearchString) + "'; window.close();"));
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Any parse failure from ParseStringToMxDate shows the format alert and returns false, and
		/// the To box is parsed only when it has text. In range mode with a To value, both parsed
		/// strings go through DateTime.Parse and are compared by ticks. A From later than To, or a
		/// DateTime.Parse failure, shows the range alert instead.
		/// </summary>
		private bool ValidateInput()
		{
			string st_from = "", st_to = "";

			try 
			{
				st_from = MaxData.ParseStringToMxDate(dlgSearchText.Text);
				if (dlgSearchTextTo.Text.Length > 0) 
				{
					st_to = MaxData.ParseStringToMxDate(dlgSearchTextTo.Text);
				} 
			}
			catch (Exception)
			{
				SessionVars.Alert(this, BAD_DATE_FORMAT_ERR_MSG);
				return false;
			}


			if (blRange) 
			{
				try 
				{
					if (st_to != "")
					{
						DateTime dt_from = DateTime.Parse(st_from);
						DateTime dt_to = DateTime.Parse(st_to);

						if (dt_from.Ticks > dt_to.Ticks)
						{
							throw new Exception(INVALID_RANGE_ERR_MSG);
						}
					} 
				} 
				catch 
				{
					SessionVars.Alert(this, INVALID_RANGE_ERR_MSG);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Selected entry types become comma-separated EQ terms, wrapped in OR(...) only when two
		/// or more are checked: one checked item gives a bare EQ term, and two give OR(EQ...,
		/// EQ...). The lead filter for the logged-in user is ANDed on when both are non-empty,
		/// otherwise whichever exists is returned, and both empty gives an empty string.
		/// </summary>
		private string ConstructEntryTypeSearchString()
  		{
  			int numSelected = 0;
  			string SearchString = "";
  			int i;
			for (i = 0; i < FindMatching.Items.Count; i++)
			{
				if (FindMatching.Items[i].Selected)
				{
					if (numSelected > 0)
					{
						SearchString += ", ";
					}
					SearchString += Search.EQ("AbEntryType", FindMatching.Items[i].Value);
					numSelected++;
				}
			}
			
			SearchString = (numSelected > 1) ? "OR(" + SearchString + ")": SearchString;
				
			// Requires loggedInUser in session; when it is missing, this throws and the handler's
			// catch leaves the dialog open with no result.
			string userId = ((User)Session["loggedInUser"]).UserId.Value;
			string LeadsSearchString = Search.GetLeadsSearchString(LeadConditions, userId);

			if ((SearchString != "") && (LeadsSearchString != ""))
			{
				return Search.AND(SearchString, LeadsSearchString);
			}

			return (SearchString + LeadsSearchString);
		}

		/// <summary>
		/// Always produces RANGE(code, 'from','to') using the hidden field code. In range mode both
		/// boxes supply the bounds. In single mode the typed date is the upper bound and a fixed
		/// early date is the lower bound.
		/// </summary>
		private string ConstructFieldsSearchString()
		{
			string SearchString = "";
			string st_from;
			string st_to;
			SearchString = "RANGE(";
			SearchString += dlgSearchCode.Value + ", '";

			if (blRange) 
			{
				st_from = MaxData.ParseStringToMxDate(dlgSearchText.Text);
				st_to = MaxData.ParseStringToMxDate(dlgSearchTextTo.Text);
			} 
			else 
			{
                st_from = MaxData.ParseStringToMxDate("1900-01-01");
				st_to = MaxData.ParseStringToMxDate(dlgSearchText.Text);
			}
			
			SearchString += st_from + "','" + st_to + "'";
			SearchString += ")";

			return SearchString;
		}
	}
}
