/*
 * Turns a posted quick-search form into a LIKE search term kept in session. OnInit hooks
 * QuickSearch_PostBack to the base panel's PostBack event, and that handler calls QSearchListener.
 * The listener reads the search text, the field to search and the entry type, builds the term with
 * the Search helpers, and stores it under "_ab_searchstring".
 */
namespace Valraria.External.Panels
{
	using System;
	using System.Web;
	using System.Web.UI.HtmlControls;
	using Valraria.External;

	public class QuickSearch : Panel
	{
		protected System.Web.Profile.DefaultProfile Profile
		{
			get	{ return (System.Web.Profile.DefaultProfile) Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance
		{
			get	{ return (ASP.global_asax) Context.ApplicationInstance; }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		private bool QSearchListener()
		{
			string searchIn;
			string searchFor = "";
			string searchString = ""; // blank
			string matchStart;
			string matchEnd;
			string matchResults = "";

			// With no search text, a posted Command still counts as handled and clears the
			// advanced-search session flag. With neither, the method returns false.
			if (Request.Form["searchText"] == ""  ||  Request.Form["searchText"] == null)
			{
				if (Request.Form["Command"] == "" || Request.Form["Command"] == null)
				{
					return false;
				}
				else
				{
					Session["hidden_AdvNewSearch"] = "";
					return true;
				}
			}
				
			// The field comes from searchByCombo, or from SearchBy when the combo wasn't posted.
			// If neither is posted, it throws.
			if (Request.Form["searchByCombo"] != null)
			{
				searchIn = Request.Form["searchByCombo"].ToString();
			}
			else
				// got here by clicking on 'more'
			{
				if (Request.Form["SearchBy"] != null)
				{
					searchIn = Request.Form["SearchBy"].ToString();
				}
				else
				{
					throw new Exception("Bad SearchBy value (" + Request.Form["searchText"].ToString() + ")");
				}
			}
						
			if (Request.Form["searchForCombo"] != null)
			{
				searchFor = Request.Form["searchForCombo"].ToString();
			}

			if (Request.Form["searchText"] != null)
			{
				searchString = Request.Form["searchText"].ToString();
			}

			// Convert '*'s to SQL wildcards
			if (searchString.IndexOf("*") > -1)
			{
				searchString = searchString.Replace("*", "%");
			}

			// conditions based on type of search (eg only phone numbers begin with a wildcard)
			matchStart = ((searchIn.CompareTo("Phones") == 0) ? string.Empty : "%");
			matchEnd   = ((searchIn.CompareTo("Phones") == 0) ? "%" : string.Empty);

			// search term returned is always a LIKE term
			matchResults = Search.LIKE(searchIn, "\"" + matchEnd + searchString + matchStart + "\"");
				
			// If searchForCombo was absent, searchFor stays empty and is not "All", so the
			// AbEntryType filter is added with an empty value.
			if (searchFor.CompareTo("All") != 0)
			{
				matchResults = Search.AND(
					Search.EQ("AbEntryType", searchFor),
					matchResults);
			}

			Session.Add("_ab_searchstring", matchResults);
				
			return true;
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{
			this.PostBack += new Valraria.External.Panels.Panel.PostBackHandler(QuickSearch_PostBack);
		}
		
		/// <summary>
		/// Passes the listener's result back to the base panel.
		/// </summary>
		private bool QuickSearch_PostBack()
		{
			return(QSearchListener());
		}
		
	}
}
