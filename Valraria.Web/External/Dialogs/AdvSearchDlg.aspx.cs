/*
 * Builds an advanced search expression from conditions the user picks, then returns it to the
 * window that opened the dialog. Each condition is a ValueSet held in an ArrayList that is kept in
 * ViewState between postbacks. The same list is also put in Session["advSearchValuesToChange"],
 * where ListOfTableCodes reads a row by its index. Add and Change take rows waiting in
 * Session["advSearchValues"], Remove and Expression edit rows in place, and Last Search reloads
 * rows and checkbox settings saved for the owner type. On OK, the type or status filters and the
 * field conditions are turned into nested AND/OR/EQ/LIKE/RANGE text, stored in Session and
 * returned through window.returnValue.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using Valraria.External;
using Valraria.External.Dialogs.AdvSearch;
using Valraria.Data;
using Valraria.External.StaticClasses;
using System.Web.SessionState;

namespace Valraria.External.Dialogs
{
	public class AdvSearchDlg : System.Web.UI.Page, IRequiresSessionState
	{
		protected HtmlInputHidden RowCount;
		protected HtmlInputHidden SearchString;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidOwnerType;

		protected HtmlInputHidden addResult;

		protected ListBox SearchInputList;
		protected Button ActionAdd;
		protected Button ActionChange;
		protected Button ActionRemove;
		protected Button ActionExpression;
		protected TableCell Tablecell4;
		protected TableRow Tablerow4;
		protected Table SearchInputTable;
		protected TableCell Tablecell1;
		protected TableRow Tablerow1;
		protected RadioButtonList SearchConditions;
		protected CheckBoxList FindMatchingStatus1;
		protected CheckBoxList FindMatchingStatus2;
		protected PlaceHolder FindMatchingStatusPlaceHolder;
		protected TableCell Tablecell8;
		protected CheckBoxList FindMatching;
		protected PlaceHolder FindMatchingPlaceHolder;
		protected TableCell Tablecell5;
		protected RadioButtonList LeadConditions;
		protected PlaceHolder LeadsPlaceHolder;
		protected TableCell Tablecell7;
		protected Table OptionsTable;
		protected TableCell Tablecell2;
		protected TableRow Tablerow2;
		protected Button LastSearchButton;
		protected Button OkButton;
		protected Button CancelButton;
		protected Table ButtonsTable;
		protected TableCell Tablecell3;
		protected TableRow Tablerow3;
		protected Table MainTable;
		protected HtmlForm Form1;
		protected HtmlGenericControl ModifyListMode;
		protected HtmlGenericControl Tablecell6;

		/// <summary>
		/// ViewState key for the list of condition rows. The list must stay in the same order as
		/// the SearchInputList items, because handlers use one index for both.
		/// </summary>
		private const string vwsSearchRows = "AdvSearchRows";

		/// <summary>
		/// Starts as ABENTRY and is replaced by SetOwnerType on every load. It selects which
		/// controls are shown, which session keys are used and which filter text is built.
		/// </summary>
		public string OwnerType = "ABENTRY";
		public string OwnerTypeTitle = "Address Book";

		private ArrayList arrSearchRows;
		private AddressBookMaster m_maxAb;
		private string LoginString;

    protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				LoginString = UserAccess.CheckLogin(this);
				m_maxAb = (AddressBookMaster)Session["maxAb"];
			}
			catch
			{
				// If the login check throws, the dialog tells its opener the session has expired
				// and closes itself. m_maxAb then stays null, so RaisePostBackEvent runs no click
				// handler.
				Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return;
			}

			// Runs before anything that reads OwnerType, including the session keys and the filter
			// text built below.
			SetOwnerType();

			ConstructEntryTypeSearchString();
			
			// Restores the rows from earlier postbacks. On the first load nothing is stored yet,
			// so the list starts empty.
			arrSearchRows = (ArrayList)ViewState[vwsSearchRows];
			if( arrSearchRows == null )
				arrSearchRows = new ArrayList();

			Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			
			// Shares the same list object with the value-set dialogs, so ListOfTableCodes can read
			// the row being changed by index.
			Session.Add("advSearchValuesToChange", arrSearchRows);
			SetCallToFieldsDialog();

			if (SearchInputList.Items.Count > 0)
			{
				// When a row is picked, the expression button image is switched by checking for "
				// =" in the row text. This keeps the button in step without a postback.
				SearchInputList.Attributes.Add("onclick", "enableButtons(); if(SearchInputList.selectedIndex<0) \treturn; document.getElementById(\"ActionExpression\").src =  (SearchInputList.options[SearchInputList.selectedIndex].innerText.indexOf(' =')>0) ? '" + Images.AdvSearch.NotEqual + "' : '" + Images.AdvSearch.Equal + "' ");
			}
			else
			{
				SearchInputList.Attributes.Add("onclick", "enableButtons(); ");
			}

			JavaScript.SetDefaultButton(this, OkButton.ID);
		}

		protected void Page_Unload(object sender, System.EventArgs e)
		{
		}

		private void SetOwnerType()
		{
			// Owner type comes first from the query string, then from the hidden field, then
			// defaults to ABENTRY. It is written back to the hidden field so later postbacks keep
			// it.
			if (Request.QueryString["ownertype"] != null)
			{
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
			}
			else if (hidOwnerType.Value == "")
			{
				OwnerType = "ABENTRY";
			}
			else
			{
				OwnerType = hidOwnerType.Value;
			}
			hidOwnerType.Value = OwnerType;

			// Only address book entries show the lead cells, and only customer service cases show
			// the case status cell.
			if (OwnerType != "ABENTRY")
			{
				this.FindControl("Tablecell5").Visible = false;
				this.FindControl("Tablecell7").Visible = false;
			}
			if (OwnerType != "CSCASE")
			{
				this.FindControl("Tablecell8").Visible = false;
			}
			else
				OwnerTypeTitle = "Customer Service Case";

			// The status checkboxes are built only on the first load, and every status starts
			// selected. On postbacks the CheckBoxLists restore themselves.
			if (OwnerType == "CSCASE" && !IsPostBack)
			{
				Valraria.Data.CSCase oCase = new Valraria.Data.CSCase();
				OptionAccess oOptions = m_maxAb.CreateOptionAccess(LoginString);
				
				OptionList oList = oOptions.ReadList(oCase.Status);
				int i = 0, j=0, k=0;
				CheckBoxList control = null;
				int idx = 0;
				foreach (Valraria.Data.Option opt in oList)
				{
					// Items are split across two columns. Items at index 0 through Count/2 go to
					// the first column and the rest go to the second. For example, with 5
					// statuses, Count/2 is 2, so indexes 0, 1 and 2 go to the first column and 3
					// and 4 go to the second.
					if (i++ <= oList.Count/2)
					{
						control = FindMatchingStatus1;
						idx = j++;
					}
					else
					{
						control = FindMatchingStatus2;
						idx = k++;
					}
					control.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
					control.Items[idx].Selected = true;
				}
			}
		}

		private void LastSearch()
		{
			// Nothing happens unless a search for this owner type was saved by OK or Add in this
			// session.
			if (Session[LAST_SEARCH()] != null)
			{
				SearchInputList.Items.Clear();
				arrSearchRows = (ArrayList)Session[LAST_SEARCH()];
				ViewState.Add(vwsSearchRows, arrSearchRows);

				for(int i=0;i<arrSearchRows.Count;i++)
				{
					ValueSet vs = (ValueSet)arrSearchRows[i];
					string li = vs.BuildListItem();
						
					SearchInputList.Items.Add(li);
				}
				if (SearchInputList.Items.Count > 0)
				{
					Page.RegisterStartupScript("setListBoxIdx",
						SessionVars.ScriptEnclose("\tsetListBoxIndex(0);"));	
				}

				//*** set the radio buttons properly
				//
				if (Session[LAST_SEARCH_SETTINGS()] != null)
				{
					SearchSettings settings = (SearchSettings)Session[LAST_SEARCH_SETTINGS()];
					int radioValue = 0;
					int matchStatus = 0;
					object[] matchLead = new object[] {"", "", ""};
					object[] leadStatus = new object[] {"", "", ""}; 

					// After this call, every entry the loops below read must be a bool, because
					// the casts below require one.
					settings.GetSettings(ref radioValue, ref matchLead, ref matchStatus, ref leadStatus);

					
					SearchConditions.SelectedIndex = radioValue;
					
					int itemIndex = 0;
					foreach (ListItem item in FindMatching.Items)
					{
						item.Selected = (bool)matchLead[itemIndex++];
					}

					itemIndex = 0;
					foreach (ListItem item in LeadConditions.Items)
					{
						item.Selected = (bool)leadStatus[itemIndex++];
					}

				}
				// Shares the list again because arrSearchRows now points to the restored list, not
				// the one shared in Page_Load.
				Session.Add("advSearchValuesToChange", arrSearchRows);
			}
		}

		private void ActionAdd_Click(object sender, System.EventArgs e)
		{
			// Rows waiting in Session["advSearchValues"] are added only if
			// Session["advSearchFields"] is also set.
			if( Session["advSearchFields"] != null && Session["advSearchValues"] != null )
			{
				ArrayList a = (ArrayList)Session["advSearchValues"];

				for(int i=0;i<a.Count;i++)
				{
					Valraria.External.Dialogs.AdvSearch.ValueSet item = (Valraria.External.Dialogs.AdvSearch.ValueSet)a[i];
					arrSearchRows.Add(item);
					ViewState.Add(vwsSearchRows, arrSearchRows);
					// The last-search copy is updated at once, so Last Search can bring these rows
					// back even if OK is never clicked.
					Session.Add(LAST_SEARCH(), arrSearchRows);

					string li = item.BuildListItem();
					SearchInputList.Items.Add(li);
				}
				
				if (SearchInputList.Items.Count > 0)
				{
					// Selects the newly added last row in the browser.
					Page.RegisterStartupScript("setListBoxIdx",
						SessionVars.ScriptEnclose("\tsetListBoxIndex(" + (SearchInputList.Items.Count-1) + ");"));
				}

				((ArrayList)Session["advSearchValues"]).Clear();
			}

			// set the onclick to call the value set dialog
			SetCallToFieldsDialog();
		}

		private void ActionChange_Click(object sender, System.EventArgs e)
		{
			if( Session["advSearchValues"] != null )
			{
				ArrayList a = (ArrayList)Session["advSearchValues"];

				for(int i=0;i<a.Count;i++)
				{
					Valraria.External.Dialogs.AdvSearch.ValueSet item = (Valraria.External.Dialogs.AdvSearch.ValueSet)a[i];
					// Needs a selected row, because a SelectedIndex of -1 would throw here. If
					// several rows are waiting, each one writes to the same slot, so the last one
					// is kept.
					arrSearchRows[SearchInputList.SelectedIndex] = item;
					ViewState.Add(vwsSearchRows, arrSearchRows);

					string li = item.BuildListItem();
					SearchInputList.Items[SearchInputList.SelectedIndex].Text = li;
				}
				((ArrayList)Session["advSearchValues"]).Clear();
			}
			SetCallToFieldsDialog();
		}

		/// <summary>
		/// Removes the same index from both the row list and the list box, which keeps the two
		/// aligned.
		/// </summary>
		private void ActionRemove_Click(object sender, System.EventArgs e)
		{
			int index = SearchInputList.SelectedIndex;
			if (SearchInputList.SelectedItem != null)
			{
				//*** remove values from the ArrayList first...
				//
				arrSearchRows.RemoveAt(index);
				//*** remove from the liststrings
				//
				SearchInputList.Items.Remove(SearchInputList.SelectedItem);

				SetCallToFieldsDialog();
				// Moves the selection back when the last row was removed. For example, with 3
				// rows, removing index 2 leaves 2 rows, so the selection becomes index 1. An
				// emptied list selects nothing.
				if (index > SearchInputList.Items.Count - 1)
				{
					index = SearchInputList.Items.Count - 1;
				}
				if (index > -1)
				{
					Page.RegisterStartupScript("setListBoxIdx",
						"<script language=javascript>\tsetListBoxIndex("  + index + ");</script>");
				}
			}
		}

		private void ActionExpression_Click(object sender, System.EventArgs e)
		{
			if (SearchInputList.SelectedItem != null)
			{
				int index = SearchInputList.SelectedIndex;
				Valraria.External.Dialogs.AdvSearch.ValueSet item = (Valraria.External.Dialogs.AdvSearch.ValueSet)arrSearchRows[index];

        // Switches the row between a match and a non-match. The button text then offers the
        // opposite choice.
        item.IsEqual = !item.IsEqual;

        Images.SetPortalFolderName(Session["PortalRootName"].ToString());
        

        ActionExpression.Text = (item.IsEqual) ? "Not Equal" : "Equal";
        
        string li = item.BuildListItem();
				SearchInputList.Items[index].Text = li;
				arrSearchRows[index] = item;
			}
		}

		private void SelectedIndexChanged( object sender, System.EventArgs e)
		{
		}

		private void SetCallToFieldsDialog()
		{
			// OwnerType can come from the query string, so it is encoded before going inside a
			// single-quoted script literal.
			string ownerTypeLiteral = EncodeJsString(OwnerType);
			ActionAdd.Attributes.Add("onclick", "callValueSetDlg('', '" + ownerTypeLiteral + "');");
			ActionChange.Attributes.Add("onclick", "callValueSetChangeDlg('" + ownerTypeLiteral + "');");
			CancelButton.Attributes.Add("onclick", "window.close();");
		}

		private static string EncodeJsString(string value)
		{
			if (value == null)
				return "";
			// Backslashes are replaced first, so the backslashes added by the later replacements
			// are not doubled. For example, a'b becomes a\'b. Replacing < and > with hex escapes
			// keeps a closing script tag from ending the script block.
			return value.Replace("\\", "\\\\")
				.Replace("'", "\\'")
				.Replace("\"", "\\\"")
				.Replace("<", "\\x3c")
				.Replace(">", "\\x3e")
				.Replace("&", "\\x26")
				.Replace("\r", "\\r")
				.Replace("\n", "\\n")
				.Replace("\u2028", "\\u2028")
				.Replace("\u2029", "\\u2029");
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string typeStr = ConstructEntryTypeSearchString();
			string fieldsStr = ConstructFieldsSearchString();
			string searchStr;

			// Joins the type filter and the field filter with AND when both exist. If only one
			// exists, it is used alone. If neither exists, the dialog stays open.
			if (typeStr != "" && fieldsStr != "")
			{
				searchStr = "AND(" + typeStr + ", " + fieldsStr + ")";
			}
			else if( fieldsStr != "" )
			{
				searchStr = fieldsStr;
			}
			else if( typeStr != "" )
			{
				searchStr = typeStr;
			}
			else
				return;

			SearchSettings settings = new SearchSettings();
			// Reads the first three FindMatching items and the first four LeadConditions items.
			// The page must contain at least that many, or this line throws.
			settings.SetSettings(SearchConditions.SelectedIndex, new object[] {FindMatching.Items[0].Selected, FindMatching.Items[1].Selected, FindMatching.Items[2].Selected},
				0, new object[] {LeadConditions.Items[0].Selected, LeadConditions.Items[1].Selected, LeadConditions.Items[2].Selected,
															 			 		LeadConditions.Items[3].Selected});

			// Each owner type keeps its own current search. Any other type stores none here.
			if (OwnerType == "ABENTRY")
				Session.Add("_ab_searchstring", searchStr);
			else if (OwnerType == "CSCASE")
				Session.Add("_cs_searchstring", searchStr);
      else if (OwnerType == "OPPORTUNITY")
        Session.Add("_opp_searchstring", searchStr);

			Session.Add(LAST_SEARCH(), arrSearchRows);
			Session.Add(LAST_SEARCH_SETTINGS(), settings);

			// Hands the encoded search text to the opener as the dialog's return value.
			Page.RegisterStartupScript("", SessionVars.ScriptEnclose("window.returnValue='" + EncodeJsString(searchStr) + "'; window.close();"));
		}

		//use the Valraria field names from the ValrariaDataAccess.AbEntryClass
		//Eg. FindMatching radio buttons are for Maxiumum status, and AbEntryType fields
		private string ConstructEntryTypeSearchString()
		{
			int nMatches = 0;	
			string typeStr = "";

      switch (OwnerType)
      {
        case "ABENTRY":
					// Each checked entry type becomes EQ(AbEntryType, "value"), joined with ", ".
					// For example, with two types A and B checked, the text becomes
					// OR(EQ(AbEntryType, "A"), EQ(AbEntryType, "B")).
					for (int i = 0; i < FindMatching.Items.Count; i++)
					{
						if (FindMatching.Items[i].Selected)
						{
							if (nMatches > 0)
								typeStr += ", ";
							typeStr += "EQ(AbEntryType, \"" + FindMatching.Items[i].Value + "\")";
							nMatches++;
						}
					}

					if (nMatches == 0)
						return Search.LIKE("LeadStatus", 99999);
					else
					{
						string found = (nMatches > 1) ? "OR(" + typeStr + ")" : typeStr;

						//*** append the Leads to the SearchString, if applicable
						//
						string userKey = ((User)Session["loggedInUser"]).UserId.Value;
						string leadsStr = Search.GetLeadsSearchString(this.LeadConditions, userKey);
						// The leads filter for the logged-in user is ANDed onto the type filter
						// when it is not empty.
						if (found != "" && leadsStr != "")
							found = "AND(" + found + ", " + leadsStr + ")";
						else if (leadsStr != "")
							found = leadsStr;

						return found;
					}
        case "CSCASE":
					for (int i = 0; i < FindMatchingStatus1.Items.Count; i++)
					{
						if (FindMatchingStatus1.Items[i].Selected)
						{
							if (nMatches > 0)
								typeStr += ", ";
							// Status values are written without quotes, unlike the quoted
							// AbEntryType values above.
							typeStr += "EQ(Status, " + FindMatchingStatus1.Items[i].Value + ")";
							nMatches++;
						}
					}
					for (int j = 0; j < FindMatchingStatus2.Items.Count; j++)
					{
						if (FindMatchingStatus2.Items[j].Selected)
						{
							if (nMatches > 0)
								typeStr += ", ";
							typeStr += "EQ(Status, " + FindMatchingStatus2.Items[j].Value + ")";
							nMatches++;
						}
					}
					if (nMatches == 0)
						return Search.LIKE("LeadStatus", 99999);
					else
						return (nMatches > 1) ? "OR(" + typeStr + ")" : typeStr;
          
				default:
          return "";
      }
		}

		private string ConstructFieldsSearchString()
		{
      //Conditions is true or false for And or Or of multiple Keys (i.e. 'John' 'Smith' OR 'Bubb' 'Jellyroll' is Condition = Or)
			string returnString = "";
			int idx = 0;
			// True only when the selected value reads "true" in any letter case. This chooses AND
			// over OR when several rows are joined.
			bool Conditions = (SearchConditions.SelectedValue.ToUpper() == true.ToString().ToUpper()) ? true : false; // 0 = Or, 1 = And

			for(idx = 0; idx < arrSearchRows.Count; idx++)
			{
				if(idx > 0)
					returnString += ", ";
										
				ValueSet vs = (ValueSet)arrSearchRows[idx];
				returnString += ProcessSearchString(vs);
			}

      // After the loop, idx equals the row count, so the rows are wrapped in AND or OR only when
      // there are two or more.
      return ConditionWrap(Conditions, returnString, idx);
		}

    private string ProcessSearchString(Valraria.External.Dialogs.AdvSearch.ValueSet vs)
    {
      // Table rows are matched exactly on their stored codes. Other rows go through the LIKE, date
      // or address book handling.
      string returnString = vs.IsTable ? ProcessTableValueSet(vs) : ProcessSimpleValueSet(vs);
      return ConditionWrapValueSet(vs, returnString, vs.Count);
    }
    
    private string ProcessSimpleValueSet(Valraria.External.Dialogs.AdvSearch.ValueSet vs)
    {
      string returnString = ""; 
      string expression = vs.IsEqual ? "LIKE" : "NLIKE";
      
      if (vs.NoLike)
      {
        expression = vs.IsEqual ? "EQ" : "NEQ";
      }
      
      for (int nValues = 0; nValues < vs.Count; nValues++ )
      {
        if (nValues > 0)
          returnString += ", ";

        if (vs.IsDate) 
        {
          returnString += RangeIt(vs, nValues);
        }
        else if (vs.FieldCode.ToLower().CompareTo("companyindividual") == 0 ||
          vs.FieldCode.ToLower().CompareTo("contactkey") == 0)
        {
          returnString += GetAbEntryKeys(vs, nValues, vs.FieldCode.ToLower().CompareTo("contactkey") == 0) ;
        }
        else 
        {
          // Turns * into % and adds a trailing %. For example, Sm*th on LastName gives
          // LIKE(LastName, "Sm%th%").
          string newValue = ((ValuesRange)vs.Values[nValues]).NonQuotedFrom.ToString().Replace("*", "%");
          string startsWith = "";
          string contains = "%";
          if (vs.NoLike)
            contains = "";

          // Fields whose code starts with Phone are matched on the end of the value. For example,
          // 555 gives "%555".
          if (vs.FieldCode.StartsWith("Phone"))
          {
            contains = ""; 
            startsWith = "%";
          }
        
          returnString += String.Format("{0}({1}, \"{2}\")", expression, vs.FieldCode, startsWith + newValue + contains);
        }
      }

      // A row with no values still produces a condition that matches any value with %.
      if (returnString == ""){ // this is for the empty valuesets
        returnString += String.Format("{0}({1}, \"{2}\")", expression, vs.FieldCode, "%");  
      }

      return returnString;
    }

    /// <summary>
    /// This method retrieves the AddressBook Company, Individual, and Contact Keys for the given value
    /// </summary>
    private string GetAbEntryKeys(Valraria.External.Dialogs.AdvSearch.ValueSet vs, int valueIndex, bool forContacts)
    {
      AbEntryAccess abAccess = m_maxAb.CreateAbEntryAccess(LoginString);
      // A trailing % is always added here, even when the row is set to NoLike.
      string newValue = ((ValuesRange)vs.Values[valueIndex]).NonQuotedFrom.ToString().Replace("*", "%") + "%";
      string entrySearch = "";
      if (!forContacts)
      {
        // Companies are matched by CompanyName and individuals by LastName, and the two are joined
        // with OR.
        entrySearch = Search.AND(Search.LIKE("CompanyName", newValue), Search.EQ("AbEntryType", "Company"));
        entrySearch = Search.OR(entrySearch, Search.AND(Search.LIKE("LastName", newValue), Search.EQ("AbEntryType", "Individual")));
      }
      else
      {
        entrySearch = Search.AND(Search.LIKE("LastName", newValue), Search.EQ("AbEntryType", "Contact"));
      }

      AbEntryList entries = abAccess.ReadList(entrySearch);

      string keysSearch = "";
      int nResults = 0;
      foreach (AbEntry entry in entries)
      {
        string key = "";
        if (!forContacts)
        {
          key = Search.KEY(entry.Key);
        }
        else
        {
          key = Search.EQ("ContactKey", entry.Key);
        }
        
        // Each new key term is joined to the terms before it through Search.OR.
        if (nResults > 0)
        {
          keysSearch = Search.OR(keysSearch, key);
        }
        else
        {
          keysSearch = key;
        }

        nResults++;
      }

      // When no entry matches, a fixed EQ on the case Status field is returned, so the result is
      // never empty text.
      if (keysSearch == "")
        keysSearch = Search.EQ(new Valraria.Data.CSCase().Status.FieldName, "98789");

      return keysSearch;
    }

    //performs the OR'ing of all values in a particular valueset
    private string ProcessTableValueSet(Valraria.External.Dialogs.AdvSearch.ValueSet vs)
    {
      string returnString = "";

      for(int nValues = 0; nValues < vs.Count; nValues++)
      {
        if (nValues > 0)
          returnString += ", ";
        returnString += EqualIt(vs, nValues);
      }
      return returnString;
    }
	
		private string RangeIt(Valraria.External.Dialogs.AdvSearch.ValueSet vs, int valueIndex)
		{
			ValuesRange value = (ValuesRange)vs.Values[valueIndex];
      
			// Gives RANGE(field, "from","to"), with both ends converted by
			// MaxData.ParseStringToMxDate.
			return string.Format("{0}({1}, \"{2}\",\"{3}\")", 
        "RANGE", vs.FieldCode, MaxData.ParseStringToMxDate(value.NonQuotedFrom.ToString()), MaxData.ParseStringToMxDate(value.NonQuotedTo.ToString()));
		}
		
    //EQ / NEQ used when add address book keys in valueset
		private string EqualIt(Valraria.External.Dialogs.AdvSearch.ValueSet vs, int valueIndex)
		{
			ValuesRange value = (ValuesRange)vs.Values[valueIndex];
			
      // Compares against NonQuotedTo, the same end that ListOfTableCodes reads to pre-check table
      // codes.
      return string.Format("{0}({1},\"{2}\")", (vs.IsEqual) ? "EQ" : "NEQ", vs.FieldCode, value.NonQuotedTo.ToString());
		}

    private string ConditionWrapValueSet(Valraria.External.Dialogs.AdvSearch.ValueSet vs, string searchString, int count)
    {
      return ConditionWrap(vs.Conditions, searchString, count);
    }
    
    private string ConditionWrap(bool condition, string searchString, int count)
    {
      // With zero or one term, the text is returned unwrapped. For example, ConditionWrap(false,
      // "A, B", 2) gives OR(A, B).
      if (count > 1) // add an OR or AND since we have more than one
      {
        if (!condition)
        {
          return "OR(" + searchString + ")";
        }
        else
        {
          return "AND(" + searchString + ")";
        }
      }
      else
        return searchString;
    }

		protected override void RaisePostBackEvent(IPostBackEventHandler sourceControl, string eventArgument)
		{
			// After the session has expired Page_Load has already closed the window, so no click
			// is carried out.
			if (m_maxAb != null)
				base.RaisePostBackEvent(sourceControl, eventArgument);
		}

		private void LastSearchButton_Click(object sender, System.EventArgs e)
		{
			LastSearch();
		}

    private string LAST_SEARCH()
		{
			// Each owner type gets its own last-search key, and any other type falls back to the
			// address book key.
			if (OwnerType == "ABENTRY")
				return "__lastABSearch__";
      else if (OwnerType == "CSCASE")
        return "__lastCSSearch__";
      else if (OwnerType == "OPPORTUNITY")
        return "__lastOppSearch__";
      return "__lastABSearch__";
		}

    private string LAST_SEARCH_SETTINGS()
		{
			// These settings keys follow the same fallback as LAST_SEARCH, so rows and settings
			// always come from the same owner type.
			if (OwnerType == "ABENTRY")
				return "__lastABSearchSettings__";
      else if (OwnerType == "CSCASE")
        return "__lastCSSearchSettings__";
      else if (OwnerType == "OPPORTUNITY")
        return "__lastOppSearchSettings__";
      return "__lastABSearchSettings__";
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The handlers are attached before base.OnInit, so they are in place before the page
			// processes the postback.
			this.ActionAdd.Click += new System.EventHandler(this.ActionAdd_Click);
			this.ActionChange.Click += new System.EventHandler(this.ActionChange_Click);
			this.ActionRemove.Click += new System.EventHandler(this.ActionRemove_Click);
			this.ActionExpression.Click += new System.EventHandler(this.ActionExpression_Click);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.SearchInputList.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			this.LastSearchButton.Click += new System.EventHandler(this.LastSearchButton_Click);
			this.Unload += new System.EventHandler(this.Page_Unload);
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
		}
}
