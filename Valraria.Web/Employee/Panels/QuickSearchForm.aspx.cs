/*
 * Quick search page for the employee panel: it labels itself with strings from a resource manager
 * kept in session, fills two dropdowns on first load and restores their last choices from session.
 * Clicking search turns the typed text and chosen field into a LIKE condition, optionally ANDed
 * with an entry type filter. The condition is stored in session under "_ab_SearchString", the
 * choices are remembered, and a client script block is registered. SetInterfaceStrings runs from
 * OnInit, before Page_Load, because SetComboList reads m_StrResMgr.
 */
namespace Valraria.Employee.Panels
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.SessionState;
	using System.Net.Mail;
	using System.Resources;

	using Valraria;

	public partial class QuickSearchForm : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Session keys under which the last chosen dropdown values persist between requests.
		/// </summary>
		private const string LastSelectedSearchBy  = "LastSelectedSearchBy";
		private const string LastSelectedSearchFor = "LastSelectedSearchFor";
		protected System.Web.UI.WebControls.TextBox searchText;
		protected System.Web.UI.WebControls.DropDownList searchByCombo;
		protected System.Web.UI.WebControls.DropDownList searchForCombo;
		protected System.Web.UI.WebControls.Button searchButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private Administrator.StrResourceMgr m_StrResMgr;
  
		private void SetInterfaceStrings()
		{
			// The session must already hold a StrResourceMgr under this key, otherwise the
			// GetString calls below throw.
			m_StrResMgr = (Administrator.StrResourceMgr)Session ["StringResourceManager"];  // at this point the Session should be already initialized

			interfaceStringAdvSearch = m_StrResMgr.GetString( -1, "GEN_ADV_SEARCH" );
			interfaceStringSearchTxt = m_StrResMgr.GetString( -1, "FLD_SEARCH_TXT" );
			interfaceStringSearchBy  = m_StrResMgr.GetString( -1, "FLD_SEARCH_BY"  );
			interfaceStringSearchFor = m_StrResMgr.GetString( -1, "FLD_SEARCH_FOR" );
			searchButton.Text        = m_StrResMgr.GetString( -1, "GEN_DIALOG_SEARCH"  );
			// Binds the page so its data-binding expressions can pick up the strings just set.
			this.DataBind();
		}

		protected string interfaceStringAdvSearch = "";
		protected string interfaceStringSearchTxt = "";
		protected string interfaceStringSearchBy  = "";
		protected string interfaceStringSearchFor = "";
  
		/// <summary>
		/// The getter seeds the session with "FirstName" on first access, so the dropdown starts on
		/// the first search field.
		/// </summary>
		private string SearchBy
		{
			get
			{
				if (Session[LastSelectedSearchBy] == null)
				{
					Session[LastSelectedSearchBy] = "FirstName";
				}
				return Session[LastSelectedSearchBy] as string;
			}
			set
			{
				Session[LastSelectedSearchBy] = value;
			}
		}

		/// <summary>
		/// Defaults to "All", which QSearchListener treats as no entry type filter.
		/// </summary>
		private string SearchFor
		{
			get
			{
				if (Session[LastSelectedSearchFor] == null)
				{
					Session[LastSelectedSearchFor] = "All";
				}
				return Session[LastSelectedSearchFor] as string;
			}
			set
			{
				Session[LastSelectedSearchFor] = value;
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			searchText.Attributes.Add("onkeydown", "return quicksearchOnEnter()");

			// Only on the first request; on postback, view state keeps the items and the user's
			// choices, which the click handler reads.
			if ( !IsPostBack ) 
			{
				SetComboList();
				searchByCombo.SelectedValue =  SearchBy;
				searchForCombo.SelectedValue =  SearchFor;
			}
		}

		private void SetComboList()
		{
			searchByCombo.Items.Clear();

			searchByCombo.Items.Add( new ListItem( m_StrResMgr.GetString( -1, "MNU_QSEARCH_FNAME" ), "FirstName" ));
			searchByCombo.Items.Add( new ListItem( m_StrResMgr.GetString( -1, "MNU_QSEARCH_LNAME" ), "LastName" ));
			searchByCombo.Items.Add( new ListItem( m_StrResMgr.GetString( -1, "MNU_QSEARCH_PHONE" ), "Phones" ));
			searchByCombo.Items.Add( new ListItem( m_StrResMgr.GetString( -1, "MNU_QSEARCH_CO_NAME" ), "CompanyName" ));

			searchForCombo.Items.Clear();

			searchForCombo.Items.Add( new ListItem( m_StrResMgr.GetString( -1, "MNU_QSEARCH_ALL" ), "All" ));
			searchForCombo.Items.Add( new ListItem( m_StrResMgr.GetString( -1, "MNU_QSEARCH_PERSON" ), "Person" ));
			searchForCombo.Items.Add( new ListItem( m_StrResMgr.GetString( -1, "MNU_QSEARCH_CO" ), "Company" ));
			searchForCombo.Items.Add( new ListItem( m_StrResMgr.GetString( -1, "MNU_QSEARCH_IND" ), "Individual" ));
			searchForCombo.Items.Add( new ListItem( m_StrResMgr.GetString( -1, "MNU_QSEARCH_CONTACT" ), "Contact" ));
		}

		/// <summary>
		/// Returns false only when the text is blank and no Command field was posted; a blank text
		/// with a Command clears hidden_AdvNewSearch and returns true, and otherwise a new
		/// condition is stored.
		/// </summary>
		private bool QSearchListener()
		{
			string fieldname;
			string value     = "";
			string searchfor = "";
			string arrow,tarrow;
			string searchstr = "";

			if(MaxData.IsEmpty(searchText.Text.Trim()))
			{
				// When a command such as "Next" is posted, the user keeps paging through
				// the current results, so this is not a new search.
				if( MaxData.IsNullOrIsEmpty( Request.Form["Command"]) )
					return false;
				else
				{
					Session["hidden_AdvNewSearch"] = "";
					return true;
				}
			}

			fieldname = searchByCombo.SelectedValue;
			searchfor = searchForCombo.SelectedValue;
			value     = searchText.Text;
			// Double quotes are removed because the value is wrapped in quotes below, and *
			// wildcards become %.
			value = value.Replace("\"","");
			if (value.IndexOf("*")>-1)
			{
				value = value.Replace("*","%");
			}

			// Names match by prefix and phones by suffix: "Smi" under LastName gives "Smi%", while
			// "555" under Phones gives "%555".
			arrow = (fieldname.CompareTo("Phones") == 0 ? "" : "%");
			tarrow = (fieldname.CompareTo("Phones") != 0 ? "" : "%");

			searchstr = Search.LIKE(fieldname,"\"" + tarrow + value + arrow + "\"");

			// For example, choosing "Company" yields AND(EQ("AbEntryType","Company"), LIKE(...)).
			if (searchfor.CompareTo ("All") != 0)
				searchstr = Search.AND (Search.EQ ("AbEntryType", searchfor), searchstr);

			Session.Add( "_ab_SearchString", searchstr );

			// These values are saved only after a non-blank search, so the next first load
			// restores them.
			SearchBy = searchByCombo.SelectedValue;
			SearchFor = searchForCombo.SelectedValue;

			return true;
		} 

		#region Web Form Designer generated code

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
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
		}
		#endregion

		private void searchButton_Click(object sender, System.EventArgs e)
		{
			if (QSearchListener())
			{
				Session ["openAddressBookFirstTime"] = "false";
				
				// The block is registered only when QSearchListener returns true, so nothing is
				// emitted when both the text and Command are empty.
				Page.RegisterClientScriptBlock("return", "<script language='javascript'>quicser"+"arch()</script>");
			}
		}
	}
}
