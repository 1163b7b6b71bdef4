/*
 * Lets a mobile user view and edit one user-defined field on a parent record, then save, clear or
 * delete it and redirect back. The "key" query value names the field and "parentKey" names the
 * record that owns it. Page_Load checks access, builds the data-access objects and finds the field
 * with GetCurrentUdf. It then checks rights and either handles a posted Delete action or draws the
 * field through DisplayUdfDetails as a selection list, date drop-downs or a text box.
 * btnOk_OnClick rebuilds the value from the posted controls and deletes it when empty, holds it in
 * Session while a new case or opportunity is being created, or inserts or updates it. Saving
 * products also drops categories that are linked only to unchosen products. Session keys carry the
 * hidden-items toggle label and the products and categories picked for a new case or opportunity
 * between requests.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using Valraria.Wireless.DetailsOutput;
using System.Resources;
using System.Globalization;
using Valraria.Administrator;
using System.Collections.Specialized;

using Valraria.Data;

namespace Valraria.Wireless.Content.UDFs
{
	/// <summary>
	/// Implements IRequiresSessionState, so Session is available on every request path; the page
	/// reads and writes it for the string manager, the toggle label and the new case and
	/// opportunity selections.
	/// </summary>
	public class ModifyUDF : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
        private const string INVALID_NUMERIC_UDF_ERR_MSG = "<font color=red>Input error: Invalid data for Numeric UDF.</font>";	
		private const string INVALID_DATE_UDF_ERR_MSG = "<font color=red>Input error: Invalid date.</font>";
		private const string NO_UDF_DELETE_RIGHTS = "<font color=red>Error: You do not have rights to delete User-Defined Fields.</font>";
        /// <summary>
        /// CurrentUdf.TypeId is compared with these two ids to treat a field as the products or the
        /// categories list. That choice switches the rights checks, the title, the item filtering
        /// and the redirect after saving.
        /// </summary>
        private const int PRODUCTS_UDF_TYPE_ID = 60028;
        private const int CATEGORIES_UDF_TYPE_ID = 60025;
        /// <summary>
        /// Compared with ObjectType.GetObjectType of a setup item's owner key in GetProductItems,
        /// so that items owned by a group the user belongs to are accepted.
        /// </summary>
        private const int USER_GROUP_OBJECT_TYPE = 6;
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.Label lblNote;
		protected DeviceSpecific Devicespecific2, DeviceSpecific1;
		protected System.Web.UI.MobileControls.Command btnOk, btnCancel;
		protected Form Form1;
		protected Image backLink;
		protected SelectionList singleSelectTable;
        protected SelectionList multiSelectTable;
		protected TextBox alphaNumeric;
		protected Label lblYear, lblMonth, lblDay, pageTitle;
		protected SelectionList ddlYear, ddlMonth, ddlDay;
		protected Label ProductItemsMessage;
		protected Panel detailsPanel;
		protected Panel fieldsPanel;
		protected Label errorLabel;        
		protected Image mainLink;

		// Initialize UDF data
        private string module;
		/// <summary>
		/// Query-string wrappers. NewCase and NewOpp are built with the literal "false" when their
		/// query value is absent, so the later comparisons with "true" always have a value to test.
		/// </summary>
		private Encodable CurrentKey, ParentKey, NewCase, NewOpp;
		/// <summary>
		/// Set by GetCurrentUdf, which throws when no match is found. Most display and save methods
		/// then dereference it without a null check, so GetCurrentUdf must run before them.
		/// </summary>
		private UdfDefinition CurrentUdf;
		private UdfAccess udfAccess;
		private DetailFieldAccess dfAccess;
		private OptionAccess optAccess;
		private	CSCaseAccess caseAccess;
		private OpportunityAccess oppAccess;
        private	DetailsOutputAssistant detOutput;
        private string LoginString;
		/// <summary>
		/// Receives the action name from detOutput.GetAction; "-none-" means no action was posted.
		/// </summary>
		string CurrentAction = "-none-";

		#region Page Class Constructors, Destructors, and Event Handlers
        #region Constructors and Destructors
        #endregion
        #region Page Control Events
        /// <summary>
        /// Set only in GetCurrentUdf, when the field's TypeId is one of the two product/category
        /// constants. Page_Load runs before the button handlers, so the flag is already set when
        /// they read it.
        /// </summary>
        private bool isProductsOrCategories = false;
        /// <summary>
        /// Maps a product FieldValue to its Option for stored selections that the user's setup
        /// rights no longer offer. GetProductItems fills it, ShowAsTable prefixes those items with
        /// "[*]", and btnOk_OnClick adds them back so they stay saved.
        /// </summary>
        private Hashtable hashUnavailableItems;
        private StrResourceMgr m_StrMgr;
        /// <summary>
        /// Filled from the string manager just before DataBind is called in SetInterfaceStrings.
        /// </summary>
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";
        /// <summary>
        /// Typed views of the request context's profile and application instance, hiding the base
        /// members with new.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        /// <summary>
        /// Keeps the current text of the hidden-items toggle command in Session so it survives
        /// postbacks. Page_Load seeds it with the GEN_SHOW_HIDDEN_ITEMS string and flips it between
        /// that and GEN_HIDE_HIDDEN_ITEMS.
        /// </summary>
        protected string CurrentSHIStatus
        {
            get { return Session["__CurrentSHIStatus"] as string; }
            set { Session["__CurrentSHIStatus"] = value;}
        }
        private void SetInterfaceStrings()
        {
            // Needs the StrResourceMgr stored in Session under "StringResourceManager". m_StrMgr
            // is used by nearly every later method, so this runs early in Page_Load.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
            DataBind();
        }
		private void Page_Load (object sender, System.EventArgs e)
		{
            this.Trace.Write("Page_Load start...");
			// Access is checked before any session-derived object is used.
			SessionManagement.CheckAccess(this);
            SetInterfaceStrings();


		    // The back-link substitution is set only when none is stored yet, so an existing one
		    // is kept across postbacks.
		    if( Session["substLink"] == null)
                BackLinkManagement.SetSubst(this);

            
			AddressBookMaster master = SessionManagement.ABMaster(this);
            LoginString = SessionManagement.LoginString(this);
            this.Trace.Write("Master book obtained.");
			// detOutput renders the title, the actions menu and the rule into detailsPanel;
			// SetActions and ManageActions depend on it being created here.
			detOutput = new DetailsOutputAssistant(detailsPanel, m_StrMgr);
            this.Trace.Write("DetailsOutputAssistant done.");
			CurrentKey = new Encodable(this, "key");//Current UDF
			ParentKey = new Encodable(this, "parentKey");
			if(Request.QueryString["newCase"] != null)
				NewCase = new Encodable(this, "newCase");
			else
				NewCase = new Encodable(this, "newCase", false, "false");

			if(Request.QueryString["newOpp"] != null)
				NewOpp = new Encodable(this, "newOpp");
			else
				NewOpp = new Encodable(this, "newOpp", false, "false");

			// module stays null unless it is given; RedirectToParentPage then falls back to the
			// field list page.
			if(Request.QueryString["module"] != null)
                module = Request.QueryString["module"]; 
			udfAccess = master.CreateUdfAccess(LoginString);
			dfAccess = master.CreateDetailFieldAccess(LoginString);
			optAccess = master.CreateOptionAccess(LoginString);
            oppAccess = master.CreateOpportunityAccess(LoginString);
            caseAccess = master.CreateCSCaseAccess(LoginString);
            
            this.Trace.Write("Access created.");
            
			// Must follow the creation of the access objects, because it reads through udfAccess
			// and dfAccess. It throws when neither source has a field with the requested key.
			GetCurrentUdf();
            this.Trace.Write("The UDF has been found.");
            
            // Looked up before the rights checks, so the postback test below can read the
            // command's UniqueID from the posted form.
            System.Web.UI.MobileControls.Command showHiddenItems = (System.Web.UI.MobileControls.Command)fieldsPanel.Content.FindControl("ShowHiddenItems");
            // On the first visit in a session the toggle starts in the show state, which means
            // inactive items stay hidden.
            if (CurrentSHIStatus == null)
            {
                CurrentSHIStatus = m_StrMgr.GetString(-1, "GEN_SHOW_HIDDEN_ITEMS"); 
            }

			// For product and category fields the needed right depends on the parent key's object
			// type (CSCase or Opportunity) and on whether a new record is being created. Every
			// other field needs UdfModify.
			if (isProductsOrCategories)
			{
				// MxKey reports which object type the parent key belongs to through IsForObject.
				MxKey keyMaker = new MxKey(ParentKey.Value);
				if (keyMaker.IsForObject("CSCase"))
				{
					if (NewCase.Value == "true")
					{
						if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceInsert.Value)
						{
                            // The return after NoRights stops the page from setting actions or
                            // drawing the field.
                            UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_CSCASES_CREATE"));
							return;
						}
					}
					else
						if (!SessionManagement.CurrentUser(this).Rights.CustomerServiceModify.Value)
						{
                            UrlManagement.NoRights(this, m_StrMgr.GetString(-1,"MSG_CSCASES_MODIFY"));
							return;
						}
				}
				else if (keyMaker.IsForObject("Opportunity"))
				{
                    if (NewOpp.Value == "true")
                    {
                        if (!SessionManagement.CurrentUser(this).Rights.OpportunityInsert.Value)
                        {
                            UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "MSG_OPP_CREATE"));
                            return;
                        }
                    }
					else
						if (!SessionManagement.CurrentUser(this).Rights.OpportunityModify.Value)
						{
                            UrlManagement.NoRights(this, m_StrMgr.GetString(-1,"MSG_OPP_MODIFY"));
							return;
						}
				}
			}
			else
				if (!SessionManagement.CurrentUser(this).Rights.UdfModify.Value)
				{
                    UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_UDF_MODIFY"));
					return;
				}
            
			// SetActions adds the Delete menu only for users with UdfDelete rights on a field that
			// already has a value.
			SetActions();
            this.Trace.Write("Actions set.");
			
            // ManageActions returns true when an action was posted, and rendering is then skipped.
            // Otherwise the toggle is handled and the field is drawn.
            if(!ManageActions())
			{
               this.Trace.Write("Actions managed.");
                // A postback whose form carries the toggle command's UniqueID came from pressing
                // it. The stored label flips, and the list drawn next shows or hides inactive
                // items to match.
                if (IsPostBack && Request.Form[showHiddenItems.UniqueID] != null)
                {
                    if (CurrentSHIStatus == m_StrMgr.GetString(-1, "GEN_SHOW_HIDDEN_ITEMS"))
                    {
                        CurrentSHIStatus = m_StrMgr.GetString(-1, "GEN_HIDE_HIDDEN_ITEMS");
                    }
                    else
                    {
                        CurrentSHIStatus = m_StrMgr.GetString(-1, "GEN_SHOW_HIDDEN_ITEMS");
                    }
                }
				DisplayUdfDetails();
            }
		}

        protected override void OnInit(EventArgs e)
        {
            // Attaches Page_Load to the Load event before the base OnInit runs.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion
		#endregion
       

		#region Initialization
        private void SetActions()
		{
			// detOutput is created in Page_Load; without it the method does nothing.
			if (detOutput == null)
				return;
            // Builds an Actions header, a separator and a DELETE item. The list is handed to
            // detOutput only when the user may delete and the field has a stored value, so a field
            // with no value shows no Delete.
            ActionItem add = new ActionItem(m_StrMgr.GetString(-1,"MNU_TXT_ACTIONS"));
            ActionItem separator = new ActionItem();
            ActionItem del = new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DEL"), "DELETE");
            ActionItem[] actions = new ActionItem[] { add, separator, del };
		

            if (SessionManagement.CurrentUser(this).Rights.UdfDelete.Value && CurrentUdf.Field != null)
                detOutput.SetActions(actions);
		}

		/// <summary>
		/// 获取User-Defined Fields列表
		/// </summary>
		private void GetCurrentUdf()
		{ 
			// Searches the udfAccess list first, then the dfAccess list for the same parent. The
			// first definition whose Key equals the key query value wins.
			UdfDefinitionList udfDefList = udfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);//User-Defined Fields列表
            //找到udfDefList中与CurrentKey匹配的那条记录，设置给CurrentUdf
            foreach (UdfDefinition udfDef in udfDefList)
            {
                if (udfDef.Key == CurrentKey.Value)
                {
                    CurrentUdf = udfDef;
                    break;
                }
            }

			// Fallback search through the detail-field access when the first list held no match.
			if(CurrentUdf == null) 
			{
				udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);//UdfAccess.ReadUdfDefinitionAndUdfList
                //找到udfDefList中与CurrentKey匹配的那条记录，设置给CurrentUdf
                foreach (UdfDefinition udfDef in udfDefList)
                {
                    if (udfDef.Key == CurrentKey.Value)
                    {
                        CurrentUdf = udfDef;
                        break;
                    }
                }
			}
            if (CurrentUdf != null &&
                (CurrentUdf.TypeId == CATEGORIES_UDF_TYPE_ID ||
                CurrentUdf.TypeId == PRODUCTS_UDF_TYPE_ID))
                isProductsOrCategories = true;
            // No match in either list ends the request with an exception carrying the localized
            // message.
            if ( CurrentUdf == null )
                throw new Exception(m_StrMgr.GetString(-1, "MSG_UDF_CANNOT_FIND_BY_KEY"));
        }
		#endregion
       

		#region Displaying UDF
		private void GrabFields()
		{
            // The input controls live in fieldsPanel's content, so they are looked up by ID and
            // stored in the protected fields. Both the display path and the save path call this
            // before touching them.
            singleSelectTable = (SelectionList)fieldsPanel.Content.FindControl("singleSelectTable");
            multiSelectTable = (SelectionList)fieldsPanel.Content.FindControl("multiSelectTable");
            alphaNumeric = (TextBox)fieldsPanel.Content.FindControl("alphaNumeric");
            lblYear = (Label)fieldsPanel.Content.FindControl("lblYear");
            lblMonth = (Label)fieldsPanel.Content.FindControl("lblMonth");
            lblDay = (Label)fieldsPanel.Content.FindControl("lblDay");
            ddlYear = (SelectionList)fieldsPanel.Content.FindControl("ddlYear");
            ddlMonth = (SelectionList)fieldsPanel.Content.FindControl("ddlMonth");
            ddlDay = (SelectionList)fieldsPanel.Content.FindControl("ddlDay");
		}
        /// <summary>
		/// 显示页面信息
		/// </summary>
		private void DisplayUdfDetails()
		{
			// DisplayTitle also calls GrabFields, so the controls are ready before the type
			// switch. Date, numeric and alphanumeric inputs are filled only on the first request
			// so that posted input is not overwritten. Tables are rebuilt on every request because
			// ShowAsTable restores the posted selection itself.
			DisplayTitle();
			 
			switch (CurrentUdf.DataType)
			{
				case UdfType.Table: //UdfDefinition.NOTBASED
					ShowAsTable();
					break;
				case UdfType.Date: //UdfDefinition.DATETIME 
					if(!IsPostBack)
						ShowAsDate();
					break;
				case UdfType.Numeric:	//UdfDefinition.NUMERIC
					if(!IsPostBack)
						ShowAsText(true);
					break;
				case UdfType.Alphanumeric: //UdfDefinition.ALPHANUMERIC
					if(!IsPostBack)
						ShowAsText(false);
					break;	
				default:
					break;
			}
		}

		private void DisplayTitle()
		{
			GrabFields();
            this.Trace.Write("Fields grabbed.");
            //判断能不能修改
			if(CurrentUdf.Modifiable == false)
			{
				btnOk.Visible = false;
				btnCancel.Text = m_StrMgr.GetString(-1, "GEN_UDF_CLOSE");
            }
			
			string ParentTitle = CurrentUdf.FieldName;
			// While a case or opportunity is being created, the page shows a mandatory-field note
			// built from the field name, and OK reads as Next.
			if(NewCase.Value == "true" || NewOpp.Value == "true")
			{
				lblNote.Visible = true;
				lblNote.Text = string.Format(m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_FIELD_NOTE"), ParentTitle);
				btnOk.Text = m_StrMgr.GetString(-1, "GEN_TXT_NEXT") + " >>";
			}
			
			// The English names of the two built-in lists are swapped for localized titles. Only
			// the product/category title uses the swapped name; other fields show FieldName, and
			// the note above uses the name from before the swap.
			if(ParentTitle.ToUpper() == "CATEGORIES" )
                ParentTitle = m_StrMgr.GetString(-1, "FLD_CAL_CATEGORIES");
			if(ParentTitle.ToUpper() == "PRODUCTS/SERVICES")
                ParentTitle = m_StrMgr.GetString(-1, "FLD_CSCASES_PROD_SERV");
			
			if (CurrentUdf.TypeId == PRODUCTS_UDF_TYPE_ID ||
				CurrentUdf.TypeId == CATEGORIES_UDF_TYPE_ID)
				detOutput.DisplayTitle(m_StrMgr.GetString(-1, "GEN_TXT_SELECT_VALUES_FOR") + " " + ParentTitle);
			else
			{
				// Only ordinary fields get the actions menu; product and category pages show a
				// "select values for" title instead.
				detOutput.DisplayActions();
				detOutput.DisplayTitle(CurrentUdf.FieldName);
			}
			detOutput.DisplayHorizontalRule();
			detOutput.DisplayEnd();
		}

		private void ShowAsTable()
		{
            // Reset before GetProductItems fills it, so it holds only this request's unavailable
            // items.
            hashUnavailableItems = new Hashtable();

            MxTable MxUdfTable = (MxTable)CurrentUdf.Field;
			OptionList MxItems = null; 
            // Products are filtered by the user's setup rights; other tables are only sorted by
            // sort index.
            if(CurrentUdf.TypeId == PRODUCTS_UDF_TYPE_ID)
				MxItems = GetProductItems(CurrentUdf);
			else
				MxItems = SortUdfTableItems(CurrentUdf);

			this.Trace.Write("UDF items retrieved.");
			SelectionList lstView = new SelectionList();
			// lstView becomes whichever of the two page controls matches the field's selection
			// mode.
			lstView = CurrentUdf.SingleSelect ? singleSelectTable : multiSelectTable;

			SelectionList lstStored = new SelectionList();
			// On postback the ticked items are copied aside before Clear empties the list, so they
			// can be reselected after the refill.
			if(IsPostBack)
			{
				foreach(MobileListItem item in lstView.Items)
				{
					if(item.Selected)
						lstStored.Items.Add(item);
				}
			}
			lstView.Visible = true;
			lstView.Items.Clear();

            #region Display UDF that are obsolete(tagged ">"), single selection or Multiple selection list
            Hashtable dependencies = null;
            StringCollection StrColl = new StringCollection();
            bool ShowItem = true;
            UdfDefinition productsUdf = null;
            // For categories, dependencies maps each product's code id to the OptionList of
            // categories it allows. StrColl collects each category name that appears under any
            // product.
            if (CurrentUdf.TypeId == CATEGORIES_UDF_TYPE_ID)
            {
                UdfDefinitionList udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);
                this.Trace.Write("Parent UDFs retrieved.");
                // The last field with the products type id is kept as productsUdf.
                foreach (UdfDefinition f in udfDefList)
                {
                    //find "Products/Services"
                    if (f.TypeId == PRODUCTS_UDF_TYPE_ID)
                        productsUdf = f;
                }
                dependencies = dfAccess.GetDependencies(productsUdf.Key, CurrentUdf.Key);
                foreach (OptionList o in dependencies.Values)
                {
                    foreach (Option op in o)
                    {
                        if (!StrColl.Contains(op.DisplayValue))
                            StrColl.Add(op.DisplayValue);
                    }
                }
                this.Trace.Write("Dependencies retrieved.");
            }

            //显示
            foreach (Option option in MxItems)
            {
                // Category filtering. A category is listed when a chosen product allows it, or
                // when no product lists it at all. Example: chosen product A allows Hardware and
                // unchosen B allows Software; Hardware is listed, Software is skipped, and an
                // unlinked Misc is listed too.
                if (dependencies != null)
                {
                    bool add = false;

                    // The chosen products come from the stored products field, or, while a new
                    // case or opportunity is being created, from the selection that btnOk_OnClick
                    // kept in Session.
                    MxTable tableProducts = (MxTable)productsUdf.Field;
                    if (NewCase.Value == "true")
                    {
                        tableProducts = (MxTable)Session["__new_case_product"];
                    }
                    else if (NewOpp.Value == "true")
                    {
                        tableProducts = (MxTable)Session["__new_opp_product"];
                    }

                    if (tableProducts != null && tableProducts.Items.Count > 0)
                    {
                        foreach (Option productItem in tableProducts.Items)
                        {
                            // Dependency keys are the products' code ids and list the categories by
                            // name (their display value), while a product's value is its name.
                            OptionList dependency = null;
                            // The last product whose value matches decides which dependency list
                            // is checked. A product with no entry leaves dependency null and adds
                            // nothing.
                            foreach (Option product in productsUdf.Items)
                                if (product.FieldValue == productItem.FieldValue)
                                    dependency = (OptionList)dependencies[optAccess.UdfSetupTableItemKeyToInt(product.Key)];
                            if (dependency != null)
                            {
                                foreach (Option categoryItem in dependency)
                                {
                                    // Case-insensitive comparison of the category name under that
                                    // product with this option's value.
                                    if (string.Compare(categoryItem.DisplayValue, option.FieldValue, true) == 0)
                                    {
                                        add = true;
                                        break;
                                    }
                                }
                                if (add)
                                    break;
                            }
                        }

                        if (!add && !StrColl.Contains(option.FieldValue))
                        {
                            if (ShowItem)
                            {
                                add = true;
                            }
                        }
                    }
                    else if (!StrColl.Contains(option.FieldValue))
                    {
                        if (ShowItem)
                        {
                            add = true;
                        }
                    }

                    if (!add)
                        continue;
                }

                // The hidden-items toggle is shown with its current label only for ordinary
                // tables. Because this runs inside the loop, the toggle is made visible only when
                // at least one item passes the filter above.
                if (!isProductsOrCategories)
                {
                    System.Web.UI.MobileControls.Command showHiddenItems = (System.Web.UI.MobileControls.Command)fieldsPanel.Content.FindControl("ShowHiddenItems");
                    showHiddenItems.Text = CurrentSHIStatus;
                    showHiddenItems.Visible = true;
                }

                // Inactive options appear only while the toggle reads as the hide label, that is,
                // after the user asked to see them.
                if (!option.Inactive || CurrentSHIStatus == m_StrMgr.GetString(-1, "GEN_HIDE_HIDDEN_ITEMS"))
                {
                    string t = option.DisplayValue;
                    // Stored products the user may no longer pick get a "[*]" prefix on their
                    // display text. The value is unchanged, so matching by value still works.
                    if (hashUnavailableItems != null && hashUnavailableItems.ContainsKey(option.FieldValue))
                    {
                        t = "[*]" + t;
                    }
                    MobileListItem newItem = new MobileListItem(t, option.FieldValue);
                    lstView.Items.Add(newItem);
                }
            }
            this.Trace.Write("List has been filled.");
            #endregion

            #region 显示选中的项
            // Reselect by value: an item ticked before the postback is ticked again if it is still
            // listed after the refill.
            if (IsPostBack)
			{
				foreach(MobileListItem lstItem in lstView.Items)
				{
					foreach(MobileListItem item in lstStored.Items)
					{
						if(lstItem.Value == item.Value)
							if(item.Selected)
							{
								lstItem.Selected = true;
								break;
							}
					}
				}
			}
			else
			{
                // For a new case or opportunity, the preselection comes from the current user's
                // default case or opportunity entry rather than from the parent record.
                if (NewCase.Value == "true" || NewOpp.Value == "true")
                {
                    string caseKey = "";
                    if (NewCase.Value == "true")
                    {
                        Valraria.Data.DefaultCSCaseEntry c = caseAccess.ReadDefaultCSCaseEntry(SessionManagement.CurrentUser(this).Key);
                        caseKey = c.Key;
                    }
                    else
                    {
                        Valraria.Data.DefaultOpportunityEntry o = oppAccess.ReadDefaultOpportunityEntry(SessionManagement.CurrentUser(this).Key, false);
                        caseKey = o.Key;
                    }
                    UdfDefinitionList udfdl = dfAccess.ReadUdfDefinitionAndUdfList(caseKey, true);

                    // The field name, not the type id, decides whether the default entry's
                    // products list or its categories list is taken.
                    if (CurrentUdf.FieldName.ToUpper() == "PRODUCTS/SERVICES")
                    {
                        UdfDefinition caseProducts = UdfManager.GetUdfDefByID(udfdl, PRODUCTS_UDF_TYPE_ID);
                        MxUdfTable = (MxTable)caseProducts.Field;
                    }
                    else
                    {
                        UdfDefinition caseCategories = UdfManager.GetUdfDefByID(udfdl, CATEGORIES_UDF_TYPE_ID);
                        MxUdfTable = (MxTable)caseCategories.Field;
                    }
                }
                // MxUdfTable is null when nothing is stored, and then nothing is preselected.
                if (MxUdfTable != null)
                {
                    foreach (MobileListItem item in lstView.Items)
                    {
                        foreach (Option option in MxUdfTable.Items)
                        {
                            if (item.Value == option.FieldValue)
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                    this.Trace.Write("Items selected.");
                }
			}

            // The notice appears only when at least one stored product fell outside the user's
            // allowed items.
            if (hashUnavailableItems != null && hashUnavailableItems.Count > 0)
            {
                string msg = "";
                msg = "Changes for items marked with [*] will be ignored.";
                ProductItemsMessage.Visible = true;
                ProductItemsMessage.Text = msg;
            }
            #endregion
        }

		/// <summary>
		/// 获取产品信息List
		/// </summary>
		private OptionList GetProductItems(UdfDefinition CurrentUdf)
		{
			// Returns the sorted products the user may choose, with stored selections outside that
			// set put in front and recorded in hashUnavailableItems. Users with
			// AllowModifyOtherUsersPrivateEntries get the full sorted list. The caller must create
			// hashUnavailableItems before calling.
			OptionList  MxItems = MaxData.SortUdfTableItems(CurrentUdf);
			this.Trace.Write("Items sorted.");
			User CurrentUser = SessionManagement.CurrentUser(this);
			if (CurrentUser.Rights.AllowModifyOtherUsersPrivateEntries.Value)
				return MxItems;
			UdfSetupTable SetupItems = (UdfSetupTable)udfAccess.ReadCSCaseProductUdfSetup();
			this.Trace.Write("UdfSetupTable retrieved.");
			UdfSetupTableItemList IDSetupItemList = SetupItems.Items;
			GroupList GetCurrentUserGroupList = MaxData.GetGroupListForLoggedInUser(this, optAccess, LoginString);
			Hashtable GetCurrentUserGroupKeyTable  = new Hashtable();
			// Group keys go into a hashtable for fast membership tests; Add throws if the list
			// holds the same group key twice.
			foreach(Group group in GetCurrentUserGroupList)
				GetCurrentUserGroupKeyTable.Add( group.Key, true ) ;
			this.Trace.Write("GroupListForLoggedInUser retrieved.");
			
			OptionList CheckedList = new OptionList();
			string CurrentUser_Key = CurrentUser.Key;
			foreach (Option item in MxItems)
			{//foreach item in Items
				foreach (UdfSetupTableItem setupItem in IDSetupItemList)
				{//foreach setupItem in IDSetupItemList
					// An item is allowed when a matching setup item has an empty owner, the user's
					// own key as owner, or a group owner the user belongs to. The break after the
					// first grant means an item is added only once.
					if (setupItem.CompareWithOption(item))
					{
						string key = setupItem.Owner.Value;
						if ( key.CompareTo( string.Empty ) == 0 || key.CompareTo( CurrentUser_Key ) == 0 )
						{
							CheckedList.Add(item);
							break;
						}
						else if ( ObjectType.GetObjectType( key ) == USER_GROUP_OBJECT_TYPE && GetCurrentUserGroupKeyTable.ContainsKey(key))  
						{
							CheckedList.Add(item);
							break;
						}
					}
				}//end foreach setupItem in IDSetupItemList
			}//end foreach item in Items
			this.Trace.Write("Items added.");
            // With nothing stored there are no selections to preserve.
            if (CurrentUdf.Field == null)
                return CheckedList;
            OptionList udfFieldItems = ((MxTable)CurrentUdf.Field).Items;
            // Each stored selection missing from the allowed list is recorded and inserted at the
            // front, so it still shows and stays selected. Example: allowed [B, C] and stored [A,
            // B] give [A, B, C], with A in hashUnavailableItems.
            foreach (Option f in udfFieldItems)
            {
                bool found = false;
                foreach (Option o in CheckedList)
                {
                    if (f.FieldValue == o.FieldValue)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    if (!hashUnavailableItems.ContainsKey(f.FieldValue))
                        hashUnavailableItems.Add(f.FieldValue, f);

                    CheckedList.Insert(0, f);
                }
            }
            this.Trace.Write("Selections set.");
			return CheckedList;
		}

		private void ShowAsDate()
		{
			// The year label and list appear only for dated fields. Month names follow the current
			// culture's abbreviations.
			if(!CurrentUdf.AnnuallyRecurringNoYear)
			{
				lblYear.Visible = true;
				lblYear.Text = m_StrMgr.GetString(-1, "GEN_UDF_YEAR");
				ddlYear.Visible = true;
			}
			lblMonth.Visible = true;
			ddlMonth.Visible = true;
			lblDay.Visible = true;
			ddlDay.Visible = true;

            lblMonth.Text = m_StrMgr.GetString(-1, "GEN_UDF_MONTH");
            lblDay.Text = m_StrMgr.GetString(-1, "GEN_UDF_DAY");
			
			ddlYear.SelectType = ListSelectType.DropDown;
			ddlMonth.SelectType = ListSelectType.DropDown;	
			ddlDay.SelectType = ListSelectType.DropDown;

			// for culture
            string[] MonthNames = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames;

            #region Year, Month, and Day drop down lists.
            // If the current year is Y, the entries run from Y-10 to Y+9, twenty in all, because
            // the loop stops before Y+10.
            int iYear = DateTime.Now.Year - 10;
            while (iYear < DateTime.Now.Year + 10)
            {
                ddlYear.Items.Add(new MobileListItem(iYear.ToString(), iYear.ToString()));
                iYear++;
            }

            // Month values run 1 to 12, and each text is the culture's abbreviated name at index
            // month-1.
            for (int iMonth = 1; iMonth < 13; iMonth++)
            {
                ddlMonth.Items.Add(new MobileListItem(MonthNames[iMonth - 1], iMonth.ToString()));
            }

            // Days are 1 to 31 whatever the month. btnOk_OnClick rejects impossible combinations
            // such as 31 April when it builds the DateTime.
            for (int iDay = 1; iDay < 32; iDay++)
            {
                // The text is two-digit ("05") but the value is unpadded ("5"), which matches
                // SelectDropdown's int.ToString lookup.
                ddlDay.Items.Add(new MobileListItem(iDay.ToString("00"), iDay.ToString()));
            }
            #endregion

			if(CurrentUdf.Field != null)
			{
				MxDateTime storedDate = (MxDateTime)CurrentUdf.Field;
				// A full date is parsed in the current culture. A "MM-dd" value for a date
				// with no year is parsed as that day in a leap year, so 02-29 is read too.
				DateTime selectedDate = CurrentUdf.AnnuallyRecurringNoYear
					? DateTime.ParseExact("2000-" + storedDate.DateValue, "yyyy-MM-dd", CultureInfo.InvariantCulture)
					: DateTime.Parse(storedDate.DateValue);

				// A stored year outside the twenty-year range matches no item, so no year is
				// selected.
				if(!CurrentUdf.AnnuallyRecurringNoYear)
					SelectDropdown(ddlYear, selectedDate.Year);
				SelectDropdown(ddlMonth, selectedDate.Month);
				SelectDropdown(ddlDay, selectedDate.Day);
			}
			else
			{
				// With no stored date, today's date is preselected.
				DateTime dtToday = DateTime.Now;

				if(!CurrentUdf.AnnuallyRecurringNoYear)
					SelectDropdown(ddlYear, dtToday.Year);
				SelectDropdown(ddlMonth, dtToday.Month);
				SelectDropdown(ddlDay, dtToday.Day);
			}
		}

		private void ShowAsText(bool IsNumeric)
		{
			// Numeric and alphanumeric fields share the alphaNumeric box. It is capped at
			// MaximumCharacters and prefilled from the stored value's ToString.
			alphaNumeric.Visible = true;
			alphaNumeric.MaxLength = CurrentUdf.MaximumCharacters;

			if(CurrentUdf.Field != null)
				alphaNumeric.Text = CurrentUdf.Field.ToString();
		}
			
		private void SelectDropdown(SelectionList ddl, int iValue)
		{
			// Compares each item's Value string with iValue.ToString(), so list values must be
			// unpadded. Only the first match is selected.
			foreach(MobileListItem mobItem in ddl.Items)
			{
				if(mobItem.Value == iValue.ToString())
				{
					mobItem.Selected = true;
					break;
				}
			}
        }

        private OptionList SortUdfTableItems(UdfDefinition udfDef)
        {
            // Returns null for a null definition. Otherwise the items are copied into an ArrayList
            // and sorted with UDFItemComparerBySortIndex, so udfDef.Items keeps its own order.
            if (udfDef == null)
                return null;
            OptionList retVal = new OptionList();
            ArrayList items = new ArrayList(udfDef.Items);
            items.Sort(new UDFItemComparerBySortIndex());
            for (int i=0; i<items.Count; i++)
            {
                retVal.Add((Option)items[i]);
            }
            return retVal;
        }
		#endregion
       


		#region Action Management
		/// <summary>
		/// 修改页面信息Actions：“Actions”和“Delete”
		/// </summary>
		private bool ManageActions()
		{
			// Returns false when no action was posted, which lets Page_Load draw the field. DELETE
			// clears the delete page's back link and redirects there with both keys. Any other
			// action returns true without doing anything, which also skips drawing.
			CurrentAction = detOutput.GetAction(this);
            if (CurrentAction == "-none-")
				return false;

            switch (CurrentAction)
            {
                case "DELETE":
                    BackLinkManagement.Clear(this, "blUDFsDeletePage");
                    this.RedirectToMobilePage(UrlManagement.UDFsDeleteUrl(CurrentKey, ParentKey));
                    break;
                default:
                    break;
            }
			return true;
		}

		private bool CheckDependencies(Hashtable Dependencies, Valraria.Data.UdfDefinition MasterUdf, Valraria.Data.Option SlaveItem)
		{
			// An empty table returns true. Otherwise it returns true only when SlaveItem is listed
			// under a product id that MasterUdf's stored products contain, compared as
			// prodId.ToString().
			bool DependencyCheck = (0 == Dependencies.Count) ;
			foreach (Int32 prodId in Dependencies.Keys)
			{
				foreach (Option catItem in (OptionList)Dependencies[prodId])
				{
					if (catItem.FieldValue == SlaveItem.FieldValue)
					{//dependency confirmed
						DependencyCheck = false;
						MxTable productItems = (MxTable)MasterUdf.Field;
						if (productItems != null)
							foreach (Option productItem in productItems.Items)
							{
								if (productItem.FieldValue == prodId.ToString())
								{
									return true;
								}
							}
					}
				}
			}
			return DependencyCheck;
		}

		/// <summary>
		/// 从udf Field里面移除不匹配类别
		/// </summary>
		private string DoCategoriesCleanup()
		{
			// After products are saved, removes from the stored categories any category linked
			// only to unchosen products, writes the trimmed list back, and returns its string
			// form. Categories linked to a chosen product, or to no product, stay.
			UdfDefinitionList udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);
			UdfDefinition Categories_UDF = null;
			foreach (UdfDefinition udfDef in udfDefList)
				if (udfDef.TypeId == CATEGORIES_UDF_TYPE_ID)
					Categories_UDF = udfDef;

            Hashtable Dependencies = null;
            // Keyed by product code id; read before the null check below returns an empty string
            // for a missing value.
            Dependencies = udfAccess.GetDependencies(CurrentUdf.Key, Categories_UDF.Key);
            if (Categories_UDF.Field == null || CurrentUdf.Field == null)
                return String.Empty;
            
            OptionList CategoryItems = ((MxTable)Categories_UDF.Field).Items;
			// The dependencies are keyed by the products' code ids, while a chosen product's value is its name.
			OptionList ProductItems = new OptionList();
			// Each chosen product becomes an Option whose FieldValue is its code id as a string,
			// so it can be compared with the integer keys of Dependencies through
			// prodId.ToString().
			foreach (Option chosen in ((MxTable)CurrentUdf.Field).Items)
				foreach (Option product in CurrentUdf.Items)
					if (product.FieldValue == chosen.FieldValue)
						ProductItems.Add(new Option(0, chosen.DisplayValue, optAccess.UdfSetupTableItemKeyToInt(product.Key).ToString()));
			
			ArrayList categories = new ArrayList();
            
			// Example: chosen product A allows X, unchosen B allows X and Y, and Z belongs to no
			// product. X is kept because A grants it, Y is dropped, and Z is kept.
			foreach (Option cat_updf_item in CategoryItems)
            {
                //cat_updf_item dependent to any of CurrentUdfProducts
                if (!IsDependentToOthers(Dependencies, ProductItems, cat_updf_item))
                    categories.Add(cat_updf_item);
            }

            // The list is written back only when something was removed. It is cleared and refilled
            // with the kept items in their original order.
            if(categories.Count != CategoryItems.Count)
            {
                ((MxTable)Categories_UDF.Field).Items.Clear();
                foreach(Option cat_item in categories)
                    ((MxTable)Categories_UDF.Field).Items.Add(cat_item);   
                udfAccess.Update(Categories_UDF.Field, ParentKey.Value);
            }
            return ((MxTable)Categories_UDF.Field).ToString();
		}

        /// <summary>
        /// 判断Item是否只依赖于未选中的产品
        /// </summary>
        private bool IsDependentToOthers(Hashtable deps, OptionList prodList, Option Item)
        {
            // Returns false as soon as a chosen product lists Item. Otherwise it returns true if
            // some unchosen product lists it, and false if none does. The dependency's
            // DisplayValue is matched against Item's FieldValue.
            bool isDepd = false;
            foreach (int prodId in deps.Keys)//prodid is the ID of product
            {
                bool pfound = false;
                foreach (Option prodItem in prodList)
                {
                    if (prodItem.FieldValue == prodId.ToString())
                    {
                        pfound = true;
                        foreach (Option catItem in (OptionList)deps[prodId])
                        {
                            if (catItem.DisplayValue == Item.FieldValue)
                                return false;
                        }
                        break;//一旦Category==>Product的关系满足，就不用往下看了；
                    }
                }
                if (!pfound)//故意这样写的：把大情况分为可用和不可用，每个情况交叉所有prodId
                {//prodid not found within prodlist
                    if (!isDepd)
                    {
                        foreach (Option catItem in (OptionList)deps[prodId])
                        {
                            if (catItem.DisplayValue == Item.FieldValue)
                            {
                                isDepd = true;
                                break;//依赖找到了结果；但是continue，做更多判断
                            }
                        }
                    }
                }
            }
            return isDepd;
       }
		#endregion



		#region Button Control Functions
		//This function controls the OK button functionality.
		protected void btnOk_OnClick(object sender, System.EventArgs e)
		{
            // Rebuilds the field value from the posted controls, then takes one save path: delete
            // on empty text, hold in Session for a new case or opportunity, or a mandatory check
            // followed by insert or update. It finally redirects.
            bool emptyUDFField = false;

			// Page_Load has already run on this postback. Only udfAccess, the two keys and
			// CurrentUdf are rebuilt here; NewCase, NewOpp, module and the other access objects
			// still come from Page_Load.
			SessionManagement.CheckAccess(this);
            BackLinkManagement.SetSubst(this);

			AddressBookMaster master = SessionManagement.ABMaster(this);
			string loginString = SessionManagement.LoginString(this);
			udfAccess = master.CreateUdfAccess(loginString);
			CurrentKey = new Encodable(this, "key");//CurrentUdf
			ParentKey = new Encodable(this, "parentKey");

			GetCurrentUdf();//get CurrentUdf
			GrabFields();

			//flag 表示数据是新插入得
            bool isNewUdf = false;
            // A field with no stored value gets a new empty value of its data type and is later
            // inserted rather than updated.
            if (CurrentUdf.Field == null)
            {
                isNewUdf = true;
                //Tag 根据数据类型，定义CurrentUdf.Field = new MxTable() , or ,new MxInt(), or ,new MxString()..
                CurrentUdf.NewEmptyField(true);
            }
            #region MxTable(产品或类别：一个 UdfDefinition里有另一个 UdfDefinition）
            switch (CurrentUdf.DataType)
            {
                case UdfType.Table: //UdfDefinition.NOTBASED，MxTable
                    SelectionList lstView = new SelectionList();
                    MxTable MxUdfTable = (MxTable)CurrentUdf.Field;

                    lstView = CurrentUdf.SingleSelect ? singleSelectTable : multiSelectTable;

                    //refresh List
                    if (CurrentUdf.TypeId == PRODUCTS_UDF_TYPE_ID)
                    {
                        //save hidden items
                        hashUnavailableItems = new Hashtable();
                        GetProductItems(CurrentUdf);
                    }

                    // The table is rebuilt from CurrentUdf.Items in definition order, taking each
                    // item selected in the posted list. An unavailable item that is still selected
                    // leaves the hash, so it is not added twice.
                    MxUdfTable.Items.Clear();
                    for (int i = 0; i < CurrentUdf.Items.Count; i++)
                    {
                        Option MxItem = CurrentUdf.Items[i];
                        foreach (MobileListItem listItem in lstView.Items)
                        {
                            if (listItem.Selected && MxItem.FieldValue == listItem.Value)
                            {
                                if (hashUnavailableItems != null)
                                {
                                    if (hashUnavailableItems.ContainsKey(MxItem.FieldValue))
                                        hashUnavailableItems.Remove(MxItem.FieldValue);
                                }
                                MxUdfTable.Items.Add(MxItem);
                            }
                        }
                    }
                    //add back hidden items
                    if (hashUnavailableItems != null && hashUnavailableItems.Count > 0)
                    {
                        foreach (Option item in hashUnavailableItems.Values)
                        {
                            MxUdfTable.Items.Add(item);
                        }
                    }
                    break;

                #endregion


                case UdfType.Alphanumeric: //UdfDefinition.ALPHANUMERIC
                    // Empty text means the value should be removed; that is handled after the
                    // switch.
                    if (alphaNumeric.Text.Length == 0)
                        emptyUDFField = true;
                    else
                    {
                        MxString MxUdfString = (MxString)CurrentUdf.Field;
                        MxUdfString.Value = alphaNumeric.Text;
                    }
                    break;

                case UdfType.Numeric:	//UdfDefinition.NUMERIC
                    if (alphaNumeric.Text.Length == 0)
                    {
                        emptyUDFField = true;
                    }
                    else
                    {
                        MxDouble MxUdfDouble = (MxDouble)CurrentUdf.Field;
                        try
                        {
                            MxUdfDouble.Value = Convert.ToDouble(alphaNumeric.Text);
                        }
                        catch
                        {
                            this.Response.Write(m_StrMgr.GetString(-1, "MSG_INVALID_NUMERIC_UDF_ERR_MSG"));
                            return;
                        }
                    }
                    break;

                case UdfType.Date: //UdfDefinition.DATETIME 
                    // Fields with no year use the current year only to check the month and day.
                    int year = System.DateTime.Today.Year;
                    if (!CurrentUdf.AnnuallyRecurringNoYear)
                        year = Convert.ToInt32(ddlYear.Selection.Value);
                    int month = Convert.ToInt32(ddlMonth.Selection.Value);
                    int day = Convert.ToInt32(ddlDay.Selection.Value);
                    DateTime selectedDate;
                    // new DateTime throws for impossible dates such as 31 April; the error text is
                    // written and nothing is saved.
                    try
                    {
                        selectedDate = new DateTime(year, month, day);
                    }
                    catch
                    {
                        this.Response.Write(m_StrMgr.GetString(-1, "MSG_INVALID_DATE_UDF_ERR_MSG"));
                        return;
                    }
                    MxDateTime MxUdfDateTime = (MxDateTime)CurrentUdf.Field;
                    // The stored form is "MM-dd" without a year and "yyyy-MM-dd" with one, and
                    // ShowAsDate reads both back. Example: month 3 and day 5 give "03-05" for a
                    // field with no year.
                    if (CurrentUdf.AnnuallyRecurringNoYear)
                    {
                        MxUdfDateTime.DateValue = selectedDate.Month.ToString("00") + "-" + selectedDate.Day.ToString("00");
                    }
                    else
                    {
                        MxUdfDateTime.DateValue =
                            selectedDate.Year.ToString("0000") + "-" +
                            selectedDate.Month.ToString("00") + "-" +
                            selectedDate.Day.ToString("00");
                    }
                    break;
            }

            //An empty value removes the stored field
            if (emptyUDFField)
            {
                // Removing a value needs UdfDelete rights; without them the page is redrawn with
                // the error text.
                if (!SessionManagement.CurrentUser(this).Rights.UdfDelete.Value)
                {
                    this.Response.Write(m_StrMgr.GetString(-1, "MSG_NO_UDF_DELETE_RIGHTS"));
                    DisplayUdfDetails();
                    return;
                }
                try
                {
                    // If the delete fails, the page is redrawn instead of redirecting.
                    udfAccess.Delete(CurrentUdf.Field, ParentKey.Value);
                }
                catch
                {
                    DisplayUdfDetails();
                    return;
                }
                BackLinkManagement.ClearSubst(this);
                RedirectToParentPage();
                return;
            }

            // A new value on an existing record passes the mandatory check and is inserted. During
            // new case or opportunity creation, products and categories are held in Session for
            // the add page, and an empty one blocks Next. Any other value passes the check and is
            // updated.
            if (isNewUdf && NewCase.Value != "true" && NewOpp.Value != "true")
            {
                if (MandatoryFieldEmpty())
                    return;
                udfAccess.Insert(CurrentUdf.Field, ParentKey.Value);
            }
            else if (NewCase.Value == "true")
            {
                // A non-empty string form counts as having a value.
                if (CurrentUdf.Field.ToString() != "")
                {
                    if (CurrentUdf.TypeId == PRODUCTS_UDF_TYPE_ID)
                        Session["__new_case_product"] = CurrentUdf.Field;
                    else if (CurrentUdf.TypeId == CATEGORIES_UDF_TYPE_ID)
                        Session["__new_case_category"] = CurrentUdf.Field;
                }
                else
                {
                    // With no value, Next is blocked with the mandatory error for the products or
                    // categories list, which is matched by English name.
                    if (CurrentUdf.FieldName.ToUpper() == "PRODUCTS/SERVICES")
                    {
                        errorLabel.Visible = true;
                        errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_PRODUCT_ERROR");
                        return;
                    }
                    if (CurrentUdf.FieldName.ToUpper() == "CATEGORIES")
                    {
                        errorLabel.Visible = true;
                        errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_CATEGORY_ERROR");
                        return;
                    }
                }
            }
            else if (NewOpp.Value == "true")
            {
                if (CurrentUdf.Field.ToString() != "")
                {
                    if (CurrentUdf.TypeId == PRODUCTS_UDF_TYPE_ID)
                        Session["__new_opp_product"] = CurrentUdf.Field;
                    else if (CurrentUdf.TypeId == CATEGORIES_UDF_TYPE_ID)
                        Session["__new_opp_category"] = CurrentUdf.Field;
                }
                else
                {
                    if (CurrentUdf.FieldName.ToUpper() == "PRODUCTS/SERVICES")
                    {
                        errorLabel.Visible = true;
                        errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_PRODUCT_ERROR");
                        return;
                    }
                    if (CurrentUdf.FieldName.ToUpper() == "CATEGORIES")
                    {
                        errorLabel.Visible = true;
                        errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_CATEGORY_ERROR");
                        return;
                    }
                }
            }
            else
            {
                if (MandatoryFieldEmpty())
                    return;
                udfAccess.Update(CurrentUdf.Field, ParentKey.Value);
            }

            // Saving products drops categories that are linked only to unchosen products.
            if (CurrentUdf.TypeId == PRODUCTS_UDF_TYPE_ID)
                DoCategoriesCleanup();

            #region 每个页面设置不同的返回值
            // Product and category pages return to the case or opportunity flow or to the parent
            // record's details; other fields go back through RedirectToParentPage.
            if (isProductsOrCategories)
            {
                if (NewCase.Value == "true")
                {
                    UdfDefinitionList udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);
                    UdfDefinition udfDef = UdfManager.GetUdfDefByID(udfDefList, CATEGORIES_UDF_TYPE_ID);

                    CSCase c = new CSCase();
                    // A fresh CSCase is used only to read the mandatory flags.
                    caseAccess.RefreshMandatoryFieldProperty(c);
                    // When categories are mandatory, saving products leads straight to the
                    // category page for the same parent, flagged as new.
                    if (CurrentUdf.TypeId == PRODUCTS_UDF_TYPE_ID && c.Category.Mandatory)
                    {
                        string udfKey = Server.UrlEncode(udfDef.Key);
                        RedirectToMobilePage(UrlManagement.EditCategoriesUrl(udfKey, ParentKey.Value, true));
                    }
                    else
                    {
                        // The parent key and the optional contact key for the new case come from
                        // Session, and the add page is reopened with them.
                        string sParentKey = this.Session["__new_case_parent_key"].ToString();
                        if (this.Session["__new_case_contact_key"] != null)
                        {
                            string sContactKey = this.Session["__new_case_contact_key"].ToString();
                            RedirectToMobilePage(UrlManagement.CSCaseAddUrl(
                                new Encodable(this, "parentkey", true, sParentKey), new Encodable(this, "contactkey", true, sContactKey)));
                        }
                        else
                        {
                            RedirectToMobilePage(UrlManagement.CSCaseAddUrl(new Encodable(this, "parentkey", true, sParentKey)));
                        }
                    }
                }
                // Only one of the new-case, new-opportunity and existing-record branches runs, so
                // a single redirect is issued.
                else if (NewOpp.Value == "true")
                {
                    UdfDefinitionList udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(ParentKey.Value, true);
                    UdfDefinition udfDef = UdfManager.GetUdfDefByID(udfDefList, CATEGORIES_UDF_TYPE_ID);

                    Opportunity o = new Opportunity();
                    // Same flow as for cases, using the opportunity's mandatory flags and its
                    // Session keys.
                    oppAccess.RefreshMandatoryFieldProperty(o);
                    if (CurrentUdf.TypeId == PRODUCTS_UDF_TYPE_ID && o.Category.Mandatory)
                    {
                        string udfKey = Server.UrlEncode(udfDef.Key);
                        RedirectToMobilePage(UrlManagement.EditOppCategoriesUrl(udfKey, ParentKey.Value, true));
                    }
                    else
                    {
                        string sParentKey = this.Session["__new_opp_parent_key"].ToString();
                        if (this.Session["__new_opp_contact_key"] != null)
                        {
                            string sContactKey = this.Session["__new_opp_contact_key"].ToString();
                            RedirectToMobilePage(UrlManagement.OppAddUrl(
                                new Encodable(this, "parentkey", true, sParentKey), new Encodable(this, "contactkey", true, sContactKey)));
                        }
                        else
                        {
                            RedirectToMobilePage(UrlManagement.OppAddUrl(new Encodable(this, "parentkey", true, sParentKey)));
                        }
                    }
                }
                else
                {
                    // For an existing record, the parent key's object type picks the details page.
                    MxKey keyMaker = new MxKey(ParentKey.Value);
                    if (keyMaker.IsForObject("Appointment"))
                    {
                        RedirectToMobilePage(UrlManagement.AppointmentDetailsUrl(ParentKey.Encoded));
                    }
                    else if (keyMaker.IsForObject("CSCase"))
                    {
                        RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(ParentKey));
                    }
                    else if (keyMaker.IsForObject("Opportunity"))
                    {
                        RedirectToMobilePage(UrlManagement.OppDetailsUrl(ParentKey));
                    }
                }
            }
            else
            {
                BackLinkManagement.ClearSubst(this);
                RedirectToParentPage();
            }
            #endregion
        }

        private bool MandatoryFieldEmpty()
        {
            // Returns true after showing an error when the parent is a case or opportunity whose
            // product or category is mandatory and this field, matched by English name, has an
            // empty value. A new object is used when no record is found, and its mandatory flags
            // are refreshed either way.
            if (ParentKey != null)
            {
                MxKey keyMaker = new MxKey(ParentKey.Value);
                if (keyMaker.IsForObject("CSCase"))
                {
                    CSCase oCase = MaxData.getCSCaseByKey(caseAccess, ParentKey.Value);
                    if (oCase == null)
                        oCase = new CSCase();
                    caseAccess.RefreshMandatoryFieldProperty(oCase);
                    bool bProductIsMandatory = oCase.Product.Mandatory;
                    bool bCategoryIsMandatory = oCase.Category.Mandatory;
                    if (bProductIsMandatory && CurrentUdf.FieldName.ToUpper() == "PRODUCTS/SERVICES" && CurrentUdf.Field.ToString() == "")
                    {
                        errorLabel.Visible = true;
                        errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_PRODUCT_ERROR");
                        return true;
                    }
                    if (bCategoryIsMandatory && CurrentUdf.FieldName.ToUpper() == "CATEGORIES" && CurrentUdf.Field.ToString() == "")
                    {
                        errorLabel.Visible = true;
                        errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_CATEGORY_ERROR");
                        return true;
                    }
                }
                else if (keyMaker.IsForObject("Opportunity"))
                {
                    Opportunity oOpp = MaxData.getOppEntryByKey(oppAccess, ParentKey.Value);
                    if (oOpp == null)
                        oOpp = new Opportunity();
                    oppAccess.RefreshMandatoryFieldProperty(oOpp);
                    bool bProductIsMandatory = oOpp.Product.Mandatory;
                    bool bCategoryIsMandatory = oOpp.Category.Mandatory;
                    if (bProductIsMandatory && CurrentUdf.FieldName.ToUpper() == "PRODUCTS/SERVICES" && CurrentUdf.Field.ToString() == "")
                    {
                        errorLabel.Visible = true;
                        errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_PRODUCT_ERROR");
                        return true;
                    }
                    if (bCategoryIsMandatory && CurrentUdf.FieldName.ToUpper() == "CATEGORIES" && CurrentUdf.Field.ToString() == "")
                    {
                        errorLabel.Visible = true;
                        errorLabel.Text = m_StrMgr.GetString(-1, "GEN_CSCASES_MANDATORY_CATEGORY_ERROR");
                        return true;
                    }
                }

            }
            return false;
        }


		//This function controls the Cancel button functionality.
		protected void btnCancel_OnClick(object sender, System.EventArgs e)
		{
            // Nothing is saved. While a new record is being created, this returns to the case or
            // opportunity whose key is in Session, else to the address-book entry, and removes the
            // key it read.
            BackLinkManagement.ClearSubst(this);			
		
			if(isProductsOrCategories)
			{
				if(NewCase.Value == "true")
				{
					if(Session["__current_case_key"] != null)
					{
						string ccKey = Session["__current_case_key"].ToString();
                        Session.Remove("__current_case_key");
                        
                        RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(new Encodable(this, "parentkey", false, ccKey)));
					}
					else if(Session["__current_abentry_key"] != null)
					{
						string abKey = Session["__current_abentry_key"].ToString();
                        Session.Remove("__current_abentry_key");
                        
                        RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(abKey));
					}
				}
				else if(NewOpp.Value == "true")
				{					
					if(Session["__current_opp_key"] != null)
					{
						string oppKey = Session["__current_opp_key"].ToString();
                        Session.Remove("__current_opp_key");
                        
						RedirectToMobilePage(UrlManagement.OppDetailsUrl(new Encodable(this, "parentkey", false, oppKey)));
					}
					else if(Session["__current_abentry_key"] != null)
					{
						string abKey = Session["__current_abentry_key"].ToString();
                        Session.Remove("__current_abentry_key");

                        RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(abKey));
					}
				}
				else
				{
					// For an existing record, the parent key's object type picks the details page,
					// as after a save.
					MxKey keyMaker = new MxKey(ParentKey.Value);
					if (keyMaker.IsForObject("Appointment"))
					{
                        RedirectToMobilePage(UrlManagement.AppointmentDetailsUrl(ParentKey.Encoded));
                        return;
					}
					else if (keyMaker.IsForObject("CSCase"))
					{
                        RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(ParentKey));
                        return;
					}
					else if (keyMaker.IsForObject("Opportunity"))
					{
                        RedirectToMobilePage(UrlManagement.OppDetailsUrl(ParentKey));
                        return;
					}
				}
			}
			else
				RedirectToParentPage();
		}

		private void RedirectToParentPage()
		{
			// With a module value, only ABOOK in any letter case redirects, to the parent's
			// address-book details. Without one, the field list for the parent is shown.
			if(module != null && module != string.Empty)
			{
				switch(module.ToUpper())
				{
					case "ABOOK":
                        RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(ParentKey.Value));
                        break;
					default:
						break;
				}
			}
            else
            {
                RedirectToMobilePage(UrlManagement.UDFsListUrl(ParentKey.Encoded));
            }
        }
		#endregion
	}
}
