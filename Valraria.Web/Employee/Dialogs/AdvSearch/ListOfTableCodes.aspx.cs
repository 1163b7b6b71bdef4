using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Valraria.Employee.Comparers;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Employee.Dialogs.AdvSearch
{
	/// <summary>
	/// Summary description for ListOfTableCodes.
	/// </summary>
	public class ListOfTableCodes : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Table containing the item list on the dtml side
		/// </summary>
		protected System.Web.UI.WebControls.Table CodeList;
		protected System.Web.UI.WebControls.CheckBox ShowHiddenCheckBox;
		protected string interfaceStringPageTitle = "";
		string CurrentUDFKey = "";
		string OwnerType = "ABENTRY";
		int index = -1;

		#region Data Initialization

		private Valraria.Administrator.StrResourceMgr m_StrResMgr;

		private string LoginString;
		private bool bNew = false;
		private Valraria.Data.AddressBookMaster	m_maxAb	;			// reference to AB object
		private Valraria.Data.UdfAccess udfAccess;
		private Valraria.Data.DetailFieldAccess dfAccess;	
		ValueSet vsToChange;
		MaxFields Fields;

		#region Properties

		protected HtmlForm Form1 = null;
		
		/// <summary>
		/// Use this to get the SPECIFIC Profile class we extended in global.asax!!!
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{//we have to override the Profile and change it to our own class since we have different settings for each portal!!!
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}
		
		/// <summary>
		/// 
		/// Application object of the current session
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get{return (ASP.global_asax)this.Context.ApplicationInstance;}
		}

		#endregion Properties

		#region Methods

		void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];

			interfaceStringPageTitle = m_StrResMgr.GetString(-1 , "GEN_LIST_TABLE_CODES_PAGE_TITLE");//List of Table Codes

			ShowHiddenCheckBox.Text = m_StrResMgr.GetString(-1 , "GEN_LIST_TABLE_CODES_SHOW_HIDDEN_ITEMS");// Show hidden Items:

			this.DataBind();
		}

		/// <summary>
		/// Page LoadEvent.
		/// Try to get UDF Definition for specified Key, if not hardcoded values are used.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if( Session["maxAb"] == null ) return;
			
			LoginString = UserAccess.CheckLogin(this);
			m_maxAb = (Valraria.Data.AddressBookMaster) Session["maxAb"];

			udfAccess = m_maxAb.CreateUdfAccess( LoginString );
			udfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));			
			
			try{
				CurrentUDFKey = Server.UrlDecode(Request.QueryString["udfkey"].ToString()).Replace("&plus;", "+");			
				bNew = (Request.QueryString["new"].ToString().ToLower() == "true");

				if (Request.QueryString["i"] != null)
				{
					index = System.Int32.Parse(Request.QueryString["i"].ToString());
				}
			}
			catch( System.Exception )
			{	Response.Write(m_StrResMgr.GetString(-1 , "MSG_EXP_UDF_KEY_NOT_SET"));//UDF Key has to be set.
				return;
			}

			string ownerkey = GetCurrentOwnerTypeKey();

			MaxField field = null;
			if (Request.QueryString["fc"] != null)
			{
				int ifc = int.Parse( Request.QueryString["fc"].ToString() );
				if (ifc > -1)
				{
					field = Fields.GetFieldByIndex( ifc );
				}
			}

			if (!bNew && index >= 0)
			{
				
				//Get data from search session fields
				ArrayList vsList = (ArrayList) Session["advSearchValuesToChange"];
				vsToChange = (ValueSet) vsList[index];
				field = Fields.GetFieldByCleanCode( vsToChange.FieldCodeClean );
			}

			if (field != null)
			{
				if (field.Type == MaxFieldType.UDF)
				{
					DisplayUDFTableItems( ownerkey );
				}
				else
				{
					DisplaySimpleTableItems( (MaxFieldUser) field);
				}
			}
			
			//Make sure we match the employee interface
			User userAccessor = (User)Session["loggedInUser"];
			Valraria.Employee.Preferences prefs = new Valraria.Employee.Preferences(this);
			prefs.Load(m_maxAb, LoginString, userAccessor, false);

			if( !IsPostBack )
			{
				Common comm = new Common();
				ShowHiddenCheckBox.Checked = comm.SetShowHidden("SEARCH_ITM", prefs);
			}
		}

		private void DisplaySimpleTableItems(MaxFieldUser field)
		{			
			Valraria.Data.OptionAccess optAccess = m_maxAb.CreateOptionAccess( LoginString );
			optAccess.SetSortedUserList( Session["__optionAccessUserCache"] );
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();//do this to speed up name sorting by cache!!!

			Valraria.Data.OptionList optList = optAccess.ReadSearchList( field.mxField );
			if( field.DoMakeRangeFromPrevious )
			{
				optList = SortOptionListByValue( optList );//the only time we sort by value is for ranges!!!
			}
			else
			{
				optList = SortOptionList(optList);//otherwise the default is to sort by name.	
			}

			//Display the search constants too!!!

			if (field.mxField.OptionListId == 82038 || 
				field.mxField.OptionListId == 82025 ||
				field.mxField.OptionListId == 82024 ||
				field.mxField.OptionListId == 82001 ||	
				field.mxField.OptionListId == 82054
				)
			{
				Valraria.Data.Option opt = null;

				if (optList.Count > 0 && string.IsNullOrEmpty(optList[0].FieldValue))
				{
					optList.RemoveAt(0);

					opt = new Valraria.Data.Option(field.mxField.OptionListId, MxSearchString.UserPublicCode, Valraria.Data.User.GetUserKeyFromId(MxSearchString.UserPublicCode));
					optList.Insert( 0, opt );
				}

				opt = new Valraria.Data.Option(field.mxField.OptionListId, m_StrResMgr.GetString(-1 , "GEN_SEARCH_CONST_CUR_USER"), Valraria.Data.User.GetUserKeyFromId(MxSearchString.UserCurrentCode));
				optList.Insert( 0, opt );
			}


			ShowHiddenCheckBox.Visible = false;
			ShowHiddenCheckBox.Checked = true;
			DisplayItems(optList, field.DoMakeRangeFromPrevious);
		}

		private void DisplayUDFTableItems( string parentKey )
		{
			Valraria.Data.UdfDefinition udfDef;
			
			try
			{
				Valraria.Data.UdfDefinitionList udfdeflist = UdfManager.ReadUdfDefinitionList( this.Session, udfAccess, OwnerType, CurrentUDFKey );
				if ( udfdeflist.Count == 0 )//they didn't get the parent UDF, so get it from the field itself
				{
					dfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
                    udfdeflist = dfAccess.ReadUdfDefinitionList(parentKey, CurrentUDFKey);
					if (udfdeflist.Count == 0)
					{
						throw new System.Exception();
					}
					else
					{
						udfDef = udfdeflist[0];
					}
				}
				else
				{
					udfDef = udfdeflist[0];
				}
			}
			catch
			{
				Response.Write(m_StrResMgr.GetString(-1 , "MSG_EXP_CANNOT_FIND_UDF_BY_KEY") + Server.HtmlEncode(CurrentUDFKey) + ").");//Cannot find the specified UDF (code:
				return;
			}

			//Check if the UDF being edited is of type TABLE	
			if ( udfDef.DataType > 0 )
			{
				Response.Write(m_StrResMgr.GetString(-1 , "MSG_EXP_UDF_TYPE_NOT_TABLE"));//The specified UDF Type must be TABLE in order to use this Dialog.
				return;
			}
			
			ShowHiddenCheckBox.Visible = ((udfDef.TypeId < 58000) || 
				(udfDef.TypeId == 59900) || 
                (udfDef.TypeId == 60030) ||				
				(udfDef.TypeId == 60031)) && (!udfDef.YesNoStyle);
			DisplayItems( udfDef );
		}


		private void SetOwnerType()
		{
			if(Request.QueryString["ownertype"] != null)
			{
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
				Valraria.Data.User user = (Valraria.Data.User)Session["loggedInUser"];
		
				if (CurrentUDFKey.IndexOf("ABENTRY_") > -1)
				{
					Fields = new MaxAbEntryFields(Session, m_maxAb, LoginString, user.Rights.UdfRead.Value, "ABENTRY_" );
				}
				else switch (OwnerType)
				{
					case "ABENTRY":
						Fields = new MaxAbEntryFields(Session, m_maxAb, LoginString, user.Rights.UdfRead.Value, "" );
						break;

					case "CSCASE":
						Fields = new MaxCSCaseFields(Session, m_maxAb, LoginString, user.Rights.UdfRead.Value );
						break;

					case "OPPORTUNITY":
						Fields = new MaxOpportunityFields(Session, m_maxAb, LoginString, user.Rights.UdfRead.Value );
						break;

					case "CAMPAIGN":
						Fields = new MaxCampaignFields(Session, m_maxAb, LoginString, user.Rights.UdfRead.Value );
						break;
					
				}

			}
			else
			{
				OwnerType = "ABENTRY";
				Valraria.Data.User user = (Valraria.Data.User)Session["loggedInUser"];
				Fields = new MaxAbEntryFields(Session, m_maxAb, LoginString, user.Rights.UdfRead.Value, CurrentUDFKey.IndexOf("ABENTRY_") > -1 ? "ABENTRY_" : "" );
			}
		}


		private string GetCurrentOwnerTypeKey()
		{
			SetOwnerType();
			

			switch ( OwnerType )
			{			
				case "ABENTRY":
					return (new Valraria.Data.AbEntry()).Key;
				case "OPPORTUNITY":
					return (new Valraria.Data.Opportunity()).Key;
				case "CSCASE":
					return (new Valraria.Data.CSCase()).Key;
				case "CAMPAIGN":
					return (new Valraria.Data.AutomatedCampaign()).Key;
				default:
					return "";
			}
		}
		 

		//RENDERING	
		private void DisplayItems( Valraria.Data.UdfDefinition udfDef )
		{
			DisplayItems( MaxData.SortUdfTableItems( udfDef ) , false);
		}

		private void DisplayItems(Valraria.Data.OptionList optList, bool DoMakeRange)
		{
			Valraria.Data.Option prev = null;

			if (DoMakeRange)
			{
				Valraria.Data.OptionList newoptList = new Valraria.Data.OptionList();
				foreach(Valraria.Data.Option option in optList)
				{
					string currentfv = option.FieldValue;
					if (prev == null)
					{
						prev = option;
					}
					newoptList.Add( new Valraria.Data.Option(option.OptionListId, option.DisplayValue, prev.FieldValue+"^"+option.FieldValue, option.Inactive) );
					prev = option;
				}
				optList = SortOptionList( newoptList );
			}

			foreach(Valraria.Data.Option option in optList)
			{
				DisplayItem( option );
			}
		}

		private void DisplayItem( Valraria.Data.Option option )
		{
			string DisplayValue = option.DisplayValue;
			
			if (DisplayValue.Trim().CompareTo("") == 0) return;
			string FieldValue = option.FieldValue.Trim();		

			//add the checkbox
			CheckBox cb = new CheckBox();
			cb.Checked = CodeIsChecked( option.FieldValue );			
			cb.ID = "FV" + option.FieldValue;
			cb.Text = Server.HtmlEncode(DisplayValue);
			cb.Attributes.Add("onclick", string.Format("__updateParent(this, \"{0}\"); ", cb.Text));
			TableCell td = new TableCell();
			td.Attributes.Add("txt", DisplayValue);
			td.Attributes.Add("hidden", (option.Inactive?"1":"0"));
			td.CssClass = "toolbar_text_tahoma";
			td.Controls.Add(cb);
			TableRow tr = new TableRow();
			tr.Cells.Add( td );
			CodeList.Rows.Add( tr );
		}

		/// <summary>
		/// Check to see if it was a previously selected item
		/// </summary>
		/// <param name="OptionFieldValue"></param>
		/// <returns></returns>
		private bool CodeIsChecked( string OptionFieldValue )
		{
			if ( bNew || vsToChange == null )
				return false;

			for ( int i = 0; i < vsToChange.Values.Count; i++ )
			{
				if (((ValueRange)vsToChange.Values[i]).NonQuotedTo.ToString().CompareTo( OptionFieldValue ) == 0)
					return true;
			}

			return false;
		}

		private Valraria.Data.OptionList SortOptionList( Valraria.Data.OptionList optList )
		{
			ArrayList sorted = new ArrayList();
			foreach( Valraria.Data.Option option in optList )
			{
				sorted.Add( option );
			}			
			sorted.Sort( new UserComparer() );
		
			Valraria.Data.OptionList optListOut = new Valraria.Data.OptionList();
			for( int i = 0; i < sorted.Count; i++ )
			{
				optListOut.Add( (Valraria.Data.Option) sorted[ i ] );
			}
			return optListOut;
		}


		private Valraria.Data.OptionList SortOptionListByValue( Valraria.Data.OptionList optList )
		{
			ArrayList sorted = new ArrayList();
			foreach( Valraria.Data.Option option in optList )
			{
				sorted.Add( option );
			}			
			sorted.Sort( new OptionFieldValueComparer() );		

			Valraria.Data.OptionList optListOut = new Valraria.Data.OptionList();
			for( int i = 0; i < sorted.Count; i++ )
			{
				optListOut.Add( (Valraria.Data.Option) sorted[ i ] );
			}
			return optListOut;
		}






		#endregion Methods

		#endregion Data Initialization

		#region Web Form Designer generated code
		/// <summary>
		/// OnInit - Generic overrided method for pages and code-behind classes.
		/// Required for designer support - trough setting the designer the correct control values.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Event handler binding method.
		/// Binds the code behind class to the dtml design-time declarations. 
		/// </summary>
		private void InitializeComponent()
		{    
		}

		#endregion
	}
}
