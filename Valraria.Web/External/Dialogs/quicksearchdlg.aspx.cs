/*
 * Runs a search dialog that takes a field code and a prompt from the query string. It lets the
 * user type text, or pick an owner, and choose entry-type filters, then passes a search expression
 * back to the opening window. Page_Load checks the session, picks which input is shown and, on
 * postback, calls searchButton_Click. That method joins the results of
 * ConstructEntryTypeSearchString and ConstructFieldsSearchString, stores the expression in the
 * session under "_ab_searchstring" and returns it through window.returnValue. IsSearchForOwner is
 * set by Page_Load on every request and read later by ConstructFieldsSearchString, so it must be
 * set before the search is built.
 */
namespace Valraria.External.Dialogs
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.SessionState;
	using System.Web.Security;
	using System.Web.Configuration;
	using Valraria.Data;
	
	public class QuickSearchDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden dlgSearchCode;
		protected System.Web.UI.WebControls.Label dlgSearchBy;
		protected System.Web.UI.WebControls.TextBox dlgSearchText;
		protected System.Web.UI.WebControls.DropDownList dlgOwnerList;
		protected System.Web.UI.WebControls.CheckBoxList FindMatching;
		protected System.Web.UI.WebControls.RadioButtonList LeadConditions;
		protected System.Web.UI.WebControls.Button searchButton;
		protected System.Web.UI.WebControls.Button cancelButton;
		protected System.Web.UI.WebControls.TableCell cellButtons;
		protected System.Web.UI.WebControls.Table Table1;


		protected new System.Web.Profile.DefaultProfile	Profile		{get { return (System.Web.Profile.DefaultProfile)Context.Profile; }}
		protected new ASP.global_asax ApplicationInstance {get { return (ASP.global_asax) Context.ApplicationInstance; }}

		OptionAccess	opAccess;
		/// <summary>
		/// Set from the "c" query value on each request; it is false for any code other than owner.
		/// </summary>
		bool IsSearchForOwner;
			
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string userInfo;
			AddressBookMaster ab;
			// Any exception from the login check or the session lookups closes the dialog with the
			// return value 'sessionexpired', and nothing else on the page is set up.
			try
			{
				userInfo = Valraria.External.UserAccess.CheckLogin(this);
				ab = (AddressBookMaster)Session["maxAb"];
				Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			}
			catch
			{
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return;
			}
			string prompt = Request.QueryString["s"];
			dlgSearchBy.Text = HttpUtility.HtmlEncode(prompt) + ":";
			Response.Write(string.Format("<head><title>Search by {0}</title></head>", HttpUtility.HtmlEncode(prompt)));
			dlgSearchCode.Value = Request.QueryString["c"];
			// Only this comparison ignores case, so "Owner" also selects the owner list; the code
			// checks below are case-sensitive.
			IsSearchForOwner = dlgSearchCode.Value.ToLower().CompareTo("owner") == 0;
			dlgSearchText.Visible = !IsSearchForOwner;
			dlgOwnerList.Visible = IsSearchForOwner;
			// The owner list is bound only on the first request; on postback its items and
			// selection come back from view state.
			if(IsSearchForOwner && !this.IsPostBack)
			{						
				User lockedUser = (User)Session["loggedInUser"];
				opAccess = ab.CreateOptionAccess(userInfo);
				
				OptionList options = opAccess.ReadSearchList(new AbEntry().Owner);
				this.dlgOwnerList.DataSource = options;
				this.dlgOwnerList.DataValueField = "FieldValue";
				this.dlgOwnerList.DataTextField = "DisplayValue";
				dlgOwnerList.DataBind();

			}

			cancelButton.Attributes.Add("onclick", "window.close()");

			// On postback the search is built here from the posted values, so a postback that
			// yields a search string closes the dialog.
			if(!this.IsPostBack)
			{
				if(dlgSearchCode.Value.CompareTo("FirstName") == 0 || dlgSearchCode.Value.CompareTo("LastName") == 0)
				{
					FindMatching.Items.Remove(FindMatching.Items[0]);
				}
				else if(dlgSearchCode.Value.CompareTo("CompanyName") == 0)
				{
					FindMatching.Items[2].Selected = false;
				}
			}
			else
				searchButton_Click(null, null);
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
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);

		}
		#endregion

		private void searchButton_Click(object sender, System.EventArgs e)
		{
			string entryTypeSearchString = ConstructEntryTypeSearchString();
			string allFieldsSearchString = ConstructFieldsSearchString();

			string finalSearchString;
			// With both parts present they are joined with AND, and with one present it is used
			// alone; with neither, the method returns without closing the dialog.
			if(entryTypeSearchString != "" && allFieldsSearchString != "")
			{
				finalSearchString = "AND(" + entryTypeSearchString + ", " + allFieldsSearchString + ")";
			}
			else if(allFieldsSearchString != "")
			{
				finalSearchString = allFieldsSearchString;
			}
			else if(entryTypeSearchString != "")
			{
				finalSearchString = entryTypeSearchString;
			}
			else
				return;

			Session.Add("_ab_searchstring", finalSearchString);
			// JavaScriptStringEncode escapes quotes and backslashes, so the expression fits inside
			// the single-quoted script literal.
			this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose("window.returnValue='" + HttpUtility.JavaScriptStringEncode(finalSearchString) + "'; window.close();"));
		}

		private string ConstructEntryTypeSearchString()
		{
			//The users filter selection is used to build the search string.
			//It is assumed that for each item selected, the item's value is in quotes.
			int filtersSelected = 0;
			string searchString = "";
			for(int i=0; i<FindMatching.Items.Count; i++)
			{
				if(FindMatching.Items[i].Selected == true)
				{
					if(filtersSelected > 0)
					{
						searchString += ", ";
					}
					// For example, selected values Person and Company give OR(EQ(AbEntryType,
					// "Person"), EQ(AbEntryType, "Company")); a single selection is used without
					// OR.
					searchString += "EQ(AbEntryType, \"" + FindMatching.Items[i].Value + "\")";
					filtersSelected++;
				}
			}
			if(filtersSelected == 0)
			{
				// With no filter selected, the lead conditions are skipped and only this
				// LeadStatus expression is returned.
				return Search.LIKE("LeadStatus", 99999);
			}
			
			//An entry type of "OR" is used when there is more than one filter.
			string entrytypeSearchString = (filtersSelected > 1) ? "OR(" + searchString + ")" : searchString;

			string loggedInUser = ((User)Session["loggedInUser"]).UserId.Value;
			string leadsViewSearchString = Search.GetLeadsSearchString(LeadConditions, loggedInUser);

			// entrytypeSearchString is never empty here, so an empty leads string leaves just the
			// entry-type expression.
			if(entrytypeSearchString != "" && leadsViewSearchString != "")
			{
				return "AND(" + entrytypeSearchString + ", " + leadsViewSearchString + ")";
			}
			else
				return entrytypeSearchString + leadsViewSearchString;

		}

		private string ConstructFieldsSearchString()
		{
			// Builds LIKE("code", "text%") by default; owner searches use EQ with no wildcard, and
			// codes starting with "Phone" put the wildcard in front instead, e.g.
			// LIKE("PhoneHome", "%555").
			string prefix="LIKE(";
			string suffix="%";
			
			if(IsSearchForOwner)
			{
				prefix="EQ(";
				suffix="";
			}
			prefix+="\"" + dlgSearchCode.Value.Replace("\"", "\\\"") + "\"";
			prefix+=", \"";

			if(dlgSearchCode.Value.StartsWith("Phone"))
			{
				suffix="";
				prefix+="%";
			}

			if(dlgSearchText.Text.IndexOf("*") > -1)
			{
				// User wildcards "*" become "%", and the text box itself keeps the rewritten text;
				// for example, LastName with Sm*th gives LIKE("LastName", "Sm%th%").
				dlgSearchText.Text=dlgSearchText.Text.Replace("*", "%");
			}

			if(IsSearchForOwner)
			{
				// combo's SelectedValue is just the text, so if it's different from "none", 
				// we need to replace the text value with the current selected value
				suffix = "";
				// An empty value or no selection searches for the owner "Public".
				if( dlgOwnerList.SelectedValue.CompareTo(string.Empty)==0
					|| dlgOwnerList.SelectedIndex==-1
					)
				{
					dlgSearchText.Text = "Public";
				}
				else
				{
					dlgSearchText.Text = dlgOwnerList.SelectedValue;
				}
			}
			// Embedded double quotes are backslash-escaped so they cannot end the quoted value
			// early.
			prefix+=dlgSearchText.Text.Replace("\"", "\\\"");
			prefix+=suffix;	
			prefix+="\")";

			return prefix;		
		}
	}
}
