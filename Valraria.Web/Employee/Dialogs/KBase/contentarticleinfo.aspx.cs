/*
 * Runs a dialog for viewing, editing and creating knowledge-base articles, which hold either plain
 * text or an uploaded file. On the first request it reads the mode and key from the query string,
 * loads or creates the article, fills the combos and fields, and stores the mode, article type and
 * key in hidden inputs. Postbacks rebuild their state from those hidden inputs, then save through
 * UpdateArticle or AddNewArticle (both validate via WriteArticleFields) or stage a file download.
 * ImplementArticleSecurity then narrows what may be edited, based on rights, ownership and status.
 * The product/category UDF definition list travels in session from ReadArticleProductAndCategory
 * to the save methods.
 */
namespace Valraria.Employee.Dialogs.KBase
{
	using System;
	using System.Data;
	using System.Configuration;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;
	using System.Web.SessionState;
	using Valraria;
	using Valraria.Data;
	using Valraria.Employee.Dialogs.TabbedDialogs;
	using Valraria.Administrator;
	using Valraria.Employee.StaticClasses;

	/// <summary>
	/// Implements IRequiresSessionState because every request depends on session values: the
	/// logged-in user, login string, address book, string resources and the cached UDF list.
	/// </summary>
	public class AricleInfo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Applied to any text box or combo that ends up read-only or disabled;
		/// PrepareArticleCombos restores the enabled class on the owner combo.
		/// </summary>
		private const string CssClassNameDisabled = "toolbar_entry_white_disabled"; 
		private const string CssClassNameEnabled = "toolbar_entry_white"; 

		protected HtmlGenericControl	pageTitle;
		/// <summary>
		/// Carries the dialog mode ("edit", "addNew", "addNewBinary") across postbacks; the
		/// download buttons' client script overwrites it with "download" just before posting.
		/// </summary>
		protected HtmlInputHidden		currMode;
		protected HtmlInputHidden		sUdfName;
		protected HtmlInputHidden		sProductValue;
		protected HtmlInputHidden		sCategoryValue;
		/// <summary>
		/// Holds the article key between requests, because the query string is read only on the
		/// first request.
		/// </summary>
		protected HtmlInputHidden		keyValue;
		/// <summary>
		/// Holds articleType as text; Page_Load parses it back with Int32.Parse on every postback.
		/// </summary>
		protected HtmlInputHidden		iType;
		/// <summary>
		/// A value of "save" makes Page_Load write the article; when it is empty, Page_Load instead
		/// refreshes the display and applies field security.
		/// </summary>
		protected HtmlInputHidden		curAction;
		protected TableRow				DetTitleRow;
		protected TextBox				txtArticleNumber;
		protected TextBox				txtFileType;
		protected DropDownList			cmbStatus;
		protected DropDownList			cmbOwner;
		protected TextBox				txtCreator;
		protected TextBox				txtLastModified;
		protected Table					tableDetails;
		protected TableRow				DescTitleRow;
		protected TextBox				txtTitle;
		protected TextBox				txtKeywords;
		protected TextBox				txtProduct;
		protected Button				btnProduct;
		protected TextBox				txtCategory;
		protected Button				btnCategory;
		protected Table					tableDescription;
		protected TextBox				txtArticle;
		protected TableCell				ArticleContentCell;
		protected Table					TableArticleContent;
		protected TableCell				CellArticleContentBinary;
		protected HtmlInputFile			fieldAttachment;
		protected TableCell				ArticleContentBinaryCell;
		protected Table					TableArticleContentBinary;
		protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell1;
		protected HtmlGenericControl	btnSpellDiv1;
		protected Button				btnDownLoad2;
		protected Button				btnOK2;
		protected Button				btnCancel2;
		protected TableRow				ButtonRowContent;
		protected Table					TableButtonsContent;
		protected Button				btnDownLoad1;
		protected Button				btnOK1;
		protected Button				btnCancel1;
		protected Table					TableButtonsInfo;
		protected Table					TableArticleInfo;
		protected Panel					panelInfo;
		protected HtmlForm				Form1;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

		#region Interface String Declarations
		protected string		interfaceStringDialogTitle					= "";
		protected string		interfaceStringArtDetails					= "";
		protected string		interfaceStringArtDescription				= "";
		protected string		interfaceStringTitle						= "";
		protected string		interfaceStringArtContent					= "";
		protected string		interfaceStringArtNum						= "";
		protected string		interfaceStringFileType						= "";
		protected string		interfaceStringStatus						= "";
		protected string		interfaceStringOwner						= "";
		protected string		interfaceStringCreator						= "";
		protected string		interfaceStringLastModify					= "";
		protected string		interfaceStringKeyword						= "";
		protected string		interfaceStringProdServ						= "";
		protected string		interfaceStringCategories					= "";
		protected string		interfaceStringFileName						= "";

		private StrResourceMgr	m_StrResMgr;
		#endregion

		/// <summary>
		/// Result of the save in Page_Load; btnOK1_Click runs later in the same request and closes
		/// the dialog only while this is true.
		/// </summary>
		private bool NoErrors = true;
		/// <summary>
		/// 0 marks a text article edited in txtArticle; 1 marks a file article uploaded through
		/// fieldAttachment.
		/// </summary>
		private int articleType = 0; 
		/// <summary>
		/// Assigned only on the first request, so it is null on every postback; the later null
		/// checks depend on this.
		/// </summary>
		private string currentMode;
		private string key; 
		private string LoginString; 
		private AddressBookMaster m_Ab; 

		private ArticleAccess oArticleAccess;
		private ArticleList oArticleList; 
		private Article oArticle; 
		private User oUser; 
		private UserAccess oUserAcc; 
		private GroupList oGroupList; 
		private DetailFieldAccess oUDFAcc; 
		/// <summary>
		/// Session key under which the article's UDF definition list is cached between display and
		/// save.
		/// </summary>
		private string UDFDefListSessionID			= "KbUDFs"; 
		private OptionAccess oOptAccess; 
		private OptionList oOptList; 
		/// <summary>
		/// Kept in view state because ReadArticleProductAndCategory sets it only on the first
		/// request, while Page_Load needs it on every request to build the picker scripts.
		/// </summary>
		private string ProductUDFKey { get { return (string)ViewState["ProductUDFKey"]; } set { ViewState["ProductUDFKey"] = value; } } 
		private string CategoryUDFKey { get { return (string)ViewState["CategoryUDFKey"]; } set { ViewState["CategoryUDFKey"] = value; } } 
		private string PortalRootName; 

        private void SetInterfaceStrings() 
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			this.pageTitle.InnerText		= m_StrResMgr.GetString(-1, "GEN_KB_CONTENT_DIALOG_TITLE");
			this.interfaceStringArtDetails	= m_StrResMgr.GetString(-1, "GEN_KB_ART_DETAILS");
			this.interfaceStringArtDescription	= m_StrResMgr.GetString(-1, "GEN_KB_ART_DESCRIPTION");
			this.interfaceStringTitle		= m_StrResMgr.GetString(-1, "FLD_KB_TITLE");
			this.interfaceStringArtContent	= m_StrResMgr.GetString(-1, "GEN_KB_ART_CONTENT");
			this.interfaceStringArtNum		= m_StrResMgr.GetString(-1, "FLD_KB_ART_NUM");
			this.interfaceStringFileType	= m_StrResMgr.GetString(-1, "FLD_KB_FILE_TYPE");
			this.interfaceStringStatus		= m_StrResMgr.GetString(-1, "FLD_KB_STATUS");
			this.interfaceStringOwner		= m_StrResMgr.GetString(-1, "FLD_KB_OWNER");
			this.interfaceStringCreator		= m_StrResMgr.GetString(-1, "FLD_KB_CREATOR");
			this.interfaceStringLastModify	= m_StrResMgr.GetString(-1, "FLD_KB_LAST_MODIFIED");
			this.interfaceStringKeyword		= m_StrResMgr.GetString(-1, "FLD_KB_KEYWORD");
			this.interfaceStringProdServ	= m_StrResMgr.GetString(-1, "FLD_KB_PROD_SERV");
			this.interfaceStringCategories	= m_StrResMgr.GetString(-1, "FLD_KB_CATEGORIES");
			this.interfaceStringFileName	= m_StrResMgr.GetString(-1, "GEN_KB_FILE_NAME");
            this.btnDownLoad1.Text			= m_StrResMgr.GetString(-1, "GEN_KB_DOWNLOAD");
			this.btnDownLoad2.Text			= m_StrResMgr.GetString(-1, "GEN_KB_DOWNLOAD");
            this.btnOK1.Text				= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            this.btnOK2.Text				= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            this.btnCancel1.Text			= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            this.btnCancel2.Text			= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			// Page-level DataBind evaluates the binding expressions of the page and its controls,
			// so it must come after all the interface strings are assigned.
			this.DataBind();
        }

		#region Web Form Designer generated code
		/// <summary>
		/// This call is required by the ASP.NET Web Form Designer.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//Sets all the interface strings
			SetInterfaceStrings();

			InitializeComponent();	
			base.OnInit(e);
			// Handlers are attached after base.OnInit; both OK buttons end in btnOK1_Click and
			// both download buttons do the same work.
			this.btnOK1.Click		+= new EventHandler(this.btnOK1_Click);
			this.btnOK2.Click		+= new EventHandler(this.btnOK2_Click);
			this.btnDownLoad1.Click	+= new EventHandler(this.btnDownLoad1_Click);
			this.btnDownLoad2.Click	+= new EventHandler(this.btnDownLoad2_Click);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{	

		}
		#endregion



		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A new session or a missing login string closes the dialog with "sessionexpired"
			// before any session object is cast.
			if (Session.IsNewSession || Session["loginString"] == null)
			{
				jscript.closeDialog(this, "sessionexpired");
				return;
			}
			oUser = (User) Session["loggedInUser"];
			LoginString = Session["loginString"].ToString();
			m_Ab = (AddressBookMaster) Session["maxAb"];
			oUserAcc = m_Ab.CreateUserAccess(LoginString);

			if (!IsPostBack)
			{
				articleType = 0; 
				// Both query parameters are needed on the first request; if either is absent,
				// ToString on the missing value throws.
				key = Request.QueryString["_key"].ToString(); 
				currentMode = Request.QueryString["mode"].ToString();
				oArticleAccess = m_Ab.CreateArticleAccess(LoginString);
				oUDFAcc = m_Ab.CreateDetailFieldAccess(LoginString);

				PortalRootName = Session["PortalRootName"].ToString();

                btnCategory.Style.Add("Cursor", "Pointer");
                btnProduct.Style.Add("Cursor", "Pointer");
				btnDownLoad1.Style.Add("Cursor", "Pointer");
				btnDownLoad2.Style.Add("Cursor", "Pointer");

				btnDownLoad1.Attributes.Add("onclick", "document.getElementById(\"currMode\").value=\"download\"; ");
				btnDownLoad2.Attributes.Add("onclick", "document.getElementById(\"currMode\").value=\"download\"; ");

				if (currentMode.CompareTo("edit") == 0)
				{
					// A failed read writes the encoded exception and key into the response and
					// stops loading this request.
					try  // Oops?  Better catch and then take care of invalid record
					{
						oArticleList = oArticleAccess.ReadList(Search.KEY(key));
					}
					catch(Exception ex)
					{
						Response.Write(Server.HtmlEncode(ex.ToString()) + "<bR>Invalid key: " + Server.HtmlEncode(key));
						return;
					}

					// An empty result means the key matches no article: the script alerts, then
					// closes the dialog with "doRefresh" so the opener reloads.
					if(oArticleList.Count == 0)
					{
						this.RegisterStartupScript("",SessionVars.ScriptEnclose("alert(\"" + m_StrResMgr.GetString(-1, "GEN_KB_RECORD_NOT_FOUND") + "\");"
							+"window.returnValue='doRefresh';"
							+"window_close('doRefresh');"));
						return;
					}

					oArticle = oArticleList[0];
					// The type is decided by extension, ignoring case: "Notes.TXT" gives 0 (text)
					// and ".pdf" gives 1 (file).
					articleType = (oArticle.Extension.Value.ToLower().EndsWith(".txt"))?0:1; 

					// The OK buttons' client handler returns the result of GoToSaveMode, which
					// decides whether the form posts back.
					btnOK1.Attributes.Add("onclick", "return GoToSaveMode('');");
					btnOK2.Attributes.Add("onclick", "return GoToSaveMode('');");
				}
				else if (currentMode.CompareTo("addNew") == 0 || currentMode.CompareTo("addNewBinary") == 0)
				{
					// Binary mode shows the upload table instead of the text table; neither
					// new-article mode offers download, since nothing is stored yet.
					if (currentMode.CompareTo("addNewBinary") == 0)
					{
						articleType = 1; 
						TableArticleContent.Visible			= false; 
						TableButtonsContent.Visible			= true; 
						TableArticleContentBinary.Visible	= true; 
						TableButtonsInfo.Visible			= false; 
						btnDownLoad1.Visible				= false;
						btnDownLoad2.Visible				= false;
					}
					else
					{
						articleType = 0; 
						TableArticleContent.Visible			= true; 
						TableButtonsContent.Visible			= true; 
						TableArticleContentBinary.Visible	= false; 
						TableButtonsInfo.Visible			= false; 
						btnDownLoad1.Visible				= false; 
						btnDownLoad2.Visible				= false; 
					}					
					// A new article starts out owned by the current user; PrepareArticleCombos
					// uses that owner to preselect the owner combo.
					oArticle = new Article(); 					
					oArticle.Owner.Value = oUser.Key; 
						
					PrepareArticleCombos(oArticle, true);
					string username = MaxData.GetUserDisplayNameByKey(this, oUserAcc, oUser.Key);
					txtCreator.Text = username;
					// Convert.ToBoolean accepts only "true"/"false" text, so any other value of
					// the EventLogging setting throws here.
					if (System.Configuration.ConfigurationSettings.AppSettings["EventLogging"] != null && Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["EventLogging"].ToString()))
					{
						SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "GEN_KB_ACT_CREATOR_USER"), username, oUser.UserId.Value));
					}
					TableButtonsInfo.Visible	= false; 
					string sProductValue = ""; 
					string sCategoryValue = ""; 
					// Called for its side effects: it caches the UDF list in session and records
					// the product and category UDF keys. These locals shadow the hidden-input
					// fields of the same names, and their values are discarded.
					ReadArticleProductAndCategory(oArticle, out sProductValue, out sCategoryValue); 					
					btnDownLoad1.Visible = false; 
					btnDownLoad2.Visible = false; 
					btnOK1.Attributes.Add("onclick", "return GoToSaveMode('');");
					btnOK2.Attributes.Add("onclick", "return GoToSaveMode('');");
				}
				// These hidden inputs are the only carriers of mode, type and key into later
				// postbacks.
				currMode.Value = currentMode;
				iType.Value = articleType.ToString(); 
				keyValue.Value = key;
			}
			else
			{
				// On postback the state comes from the hidden inputs, and access objects are
				// recreated because fields do not survive between requests.
				key = keyValue.Value;
				articleType = Int32.Parse(iType.Value);
				oArticleAccess = m_Ab.CreateArticleAccess(LoginString);
				oUDFAcc = m_Ab.CreateDetailFieldAccess(LoginString);
				// Add modes rebuild an empty article on each postback; other modes reread it by
				// key, and if nothing is found oArticle stays null.
				if (this.currMode.Value.CompareTo("addNew") == 0 || this.currMode.Value.CompareTo("addNewBinary") == 0)
				{
					oArticle = new Article();
					oArticle.Owner.Value = oUser.Key;
				}
				else
				{
					oArticleList = oArticleAccess.ReadList(Search.KEY(key));
					if (oArticleList.Count > 0)
					{
						oArticle = oArticleList[0];
					}
				}
				// Only an explicit "save" action writes anything, so other postbacks such as
				// downloads leave the article untouched.
				if (this.currMode.Value.CompareTo("edit") == 0)
				{
					if (this.curAction.Value.CompareTo("save") == 0)
					{
						NoErrors = UpdateArticle(); 
					}
				}
				else if (this.currMode.Value.CompareTo("addNew") == 0 || this.currMode.Value.CompareTo("addNewBinary") == 0)
				{
					if (curAction.Value.CompareTo("save") == 0)
					{
						NoErrors = AddNewArticle();
					}
				}
				else if (this.currMode.Value.CompareTo("download") == 0)
				{
                    // Copies the stored file into a per-session folder under the application's
                    // Temp directory, then opens a new window on the download page pointing at
                    // that copy.
                    try
                    {
                        string applicationPath = Request.PhysicalApplicationPath;
                        if (Session["applicationPath"] == null)
                        {
                            Session.Add("applicationPath", applicationPath);
                        }
                        if (Session["TempFolder"] == null)
                        {
                            DirectoryInfo xDir = new DirectoryInfo(applicationPath);
                            // The folder is named by session ID, so concurrent sessions do not
                            // overwrite each other's temporary copies; once created, the folder is
                            // reused for the rest of the session.
                            string sPathExtension = "Temp\\" + Session.SessionID;
                            // Create Temp and session folder
                            xDir.CreateSubdirectory(sPathExtension);
                            Session.Add("TempFolder", sPathExtension);
                        }

                        string sFile = oArticleAccess.Download(key, applicationPath + Session["TempFolder"]);

                        // Get the substring where to Filename begins
                        int iFileNameIndex = applicationPath.Length + Session["TempFolder"].ToString().Length + 1;
                        int iFileNameLength = sFile.Length;
                        string fileName = Server.UrlEncode(sFile.Substring(iFileNameIndex, iFileNameLength - iFileNameIndex));

                        // Builds a URL-style path under the portal root; the file name was
                        // URL-encoded above so it can travel as a query value.
                        fileName = Session["PortalRootName"].ToString() + "/Temp/" + Session.SessionID + "/" + fileName;

                        string download = Request.ApplicationPath + "/Content/DownloadFile.aspx";

                        string message = string.Format("{0}?file={1}&force=yes", download, fileName);
                        // The URL is JavaScript-string-encoded because it is placed inside a
                        // quoted window.open argument.
                        this.RegisterStartupScript("", SessionVars.ScriptEnclose("window.open('" + HttpUtility.JavaScriptStringEncode(message) + "');"));
                    }
                    catch (Exception x)
                    {
                        SessionVars.Alert(this, this.m_StrResMgr.GetString(-1, "MSG_ErrorDocumentDownload") + " " + x.Message);
                    }
				}
			}

			// OK is shown only when the user holds the right matching the mode: modify for edit,
			// insert for either add mode.
			if (this.currMode.Value.CompareTo("edit") == 0)
			{
				btnOK1.Visible = oUser.Rights.KnowledgeBaseModify.Value;
				btnOK2.Visible = oUser.Rights.KnowledgeBaseModify.Value;
			}
			else if (this.currMode.Value.CompareTo("addNew") == 0 || this.currMode.Value.CompareTo("addNewBinary") == 0)
			{
				btnOK1.Visible = oUser.Rights.KnowledgeBaseInsert.Value; 
				btnOK2.Visible = oUser.Rights.KnowledgeBaseInsert.Value; 
			}
			// Cancel closes the window on the client and returns false, so it never posts back.
			btnCancel1.Attributes.Add("onclick", "window_close();return false;"); 
			btnCancel2.Attributes.Add("onclick", "window_close();return false;"); 

			if (curAction.Value.CompareTo("") == 0)
			{
				// currentMode is null on every postback, so this runs for all postbacks without a
				// save action; on postback, DisplayArticleInfo only resets table visibility.
				if (currentMode == null ||  currentMode.CompareTo("edit") == 0)
				{
					DisplayArticleInfo();
				}
				ImplementArticleSecurity(); 
			}

			// The picker scripts pass the key of a freshly constructed Article rather than
			// oArticle's, together with the UDF keys and the client IDs of the text boxes to fill.
			// The product picker also receives the category key and box.
			string sProduct = "var prodClick = ShowTableUDFValue('" + 
										Server.UrlEncode(new Article().Key) +
										"','" + Server.UrlEncode(ProductUDFKey) +
										"','edit', '" + txtProduct.ClientID + 
										"','" + Server.UrlEncode(CategoryUDFKey) +
										"','" + txtCategory.ClientID + "'); return false;"; 
			btnProduct.Attributes.Add("onclick", sProduct);

			string sCategory = "var catClick = ShowTableUDFValue('" + 
										Server.UrlEncode(new Article().Key) +
										"','" + Server.UrlEncode(CategoryUDFKey) +
										"','edit', '" + txtCategory.ClientID + "'); return false;"; 
			btnCategory.Attributes.Add("onclick", sCategory);

			// The default button is registered only when OK is visible, so pressing Enter cannot
			// trigger a hidden button.
			if (btnOK1.Visible)
			{
				JavaScript.SetDefaultButton(this, this.btnOK1.ID);
			}

			// In edit mode a file article's upload cell is relabelled, because uploading there
			// replaces the stored content.
			if (articleType == 1)
			{
				if (currentMode == null ||  currentMode.CompareTo("edit") == 0)
				{
					CellArticleContentBinary.Text = m_StrResMgr.GetString(-1, "GEN_KB_REPLACE_ART_CONTENT");
				}
			}

			// The spell-check button follows the article text box's visibility and is usable only
			// when the user may save.
			UltimateSpell1.SpellButton.Visible = txtArticle.Visible;
			UltimateSpell1.SpellButton.Enabled = btnOK2.Visible;
		}

		/// <summary>
		/// Fetches the article again by its key so the caller gets the stored copy; returns null
		/// when the search finds nothing.
		/// </summary>
		private Article ReReadArticle(Article oCurrentArticle)
		{
			ArticleList oArticleList; 
			oArticleList = oArticleAccess.ReadList(Search.KEY(oCurrentArticle.Key));
			if (oArticleList == null || oArticleList.Count == 0)
			{
				return null; 
			}
			else
			{
				return oArticleList[0]; 
			}
		}

		/// <summary>
		/// On the first request it copies the article's values into the controls; on every call it
		/// switches between the text and the file layout based on articleType.
		/// </summary>
		private void DisplayArticleInfo()
		{
			if (!IsPostBack)
			{
				PrepareArticleCombos(oArticle, false);
				txtTitle.Text				= oArticle.Name.Value.ToString();
				txtKeywords.Text			= oArticle.KeyWords.Value.ToString();
				txtCreator.Text				= MaxData.GetUserDisplayNameByKey(this, oUserAcc, oArticle.Creator.Value.ToString());
				txtLastModified.Text		= MaxData.ParseMxDateToDateTime(oArticle.LastModifyDate);
				txtArticleNumber.Text		= oArticle.ArticleNumber.Value.ToString();	
				txtFileType.Text			= oArticle.Extension.Value;

				string sProductValue	= ""; 
				string sCategoryValue	= ""; 
				ReadArticleProductAndCategory(oArticle, out sProductValue, out sCategoryValue); 
				
				txtProduct.Text				= sProductValue;
				txtCategory.Text			= sCategoryValue;

				this.sProductValue.Value	= sProductValue;
				this.sCategoryValue.Value	= sCategoryValue;

				JavaScript.SetFocusOn(this, "txtTitle");
			}
			if (articleType == 0)
			{
				TableArticleContent.Visible = true; 
				TableButtonsContent.Visible = true; 
				TableArticleContentBinary.Visible = false; 
				btnDownLoad1.Visible = false; 
				btnDownLoad2.Visible = false; 
				TableButtonsInfo.Visible = false; 
				if (!IsPostBack)
				{
					// NUL characters are stripped from the stored text before it is placed in the
					// text box.
					txtArticle.Text				= oArticle.Data.Value.ToString().Replace("\0","");
				}
			}
			else
			{
				TableArticleContent.Visible			= false; 
				TableButtonsContent.Visible			= true; 
				TableArticleContentBinary.Visible	= true; 
				TableButtonsInfo.Visible			= false; 
				btnDownLoad1.Visible				= true;
				btnDownLoad2.Visible				= true;
				// Written straight into the response, so the resize script is emitted ahead of the
				// page markup and enlarges the window to fit the file layout.
				Response.Write("<script>window.resizeTo(650,420);</script>"); 
			}
		}

		/// <summary>
		/// Reads the article's UDF definitions with their values, replaces the session cache with
		/// them, and joins the culture-formatted values of type 60028 into the product text and of
		/// type 60025 into the category text. If a definition throws, only that value is skipped.
		/// </summary>
		private void ReadArticleProductAndCategory(Article article, out string sProduct, out string sCategory)
		{
			UdfDefinitionList xAttributes = (UdfDefinitionList) oUDFAcc.ReadUdfDefinitionAndUdfList(article.Key, true);
			
			Session.Remove(UDFDefListSessionID);
			Session[UDFDefListSessionID] = xAttributes;
			sProduct = ""; 
			sCategory = ""; 
			foreach (UdfDefinition oUdfDef in xAttributes)
			{
				if (oUdfDef.TypeId == 60028 || oUdfDef.TypeId == 60025)
				{
					try
					{
						if (oUdfDef.TypeId == 60028)
						{
							if (!IsPostBack)
							{
								// The keys are captured only on the first request; on postbacks
								// view state already holds them.
								ProductUDFKey = oUdfDef.Key.ToString();
							}
							
							if (oUdfDef.Field != null)
							{
								sProduct = sProduct + oUdfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
							}
						}
						else if (oUdfDef.TypeId == 60025)
						{
							if (!IsPostBack)
							{
								CategoryUDFKey = oUdfDef.Key.ToString();
							}
							
							if (oUdfDef.Field != null)
							{
								sCategory = sCategory + oUdfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
							}
						}
					}
					catch(Exception){}
				}
			}
		}

		/// <summary>
		/// Works out three flags: the insert/modify right for the mode, field security (the user or
		/// one of the user's groups owns the article, or it has no owner) and the approver right.
		/// It then uses them to enable combos, trim status options and make text fields read-only.
		/// </summary>
		private void ImplementArticleSecurity()
		{
			bool bFieldSecurity			= false;
			bool bApprover				= false;
			bool bFunctionalityAccess	= false;

			if (currMode.Value.CompareTo("addNew") == 0 || currMode.Value.CompareTo("addNewBinary") == 0)
			{
				bFunctionalityAccess = oUser.Rights.KnowledgeBaseInsert.Value; 
			}
			else
			{
				bFunctionalityAccess = oUser.Rights.KnowledgeBaseModify.Value; 
			}

			if (oArticle.Owner.Value.CompareTo(oUser.Key) == 0 || oArticle.Owner.Value.Length == 0)
			{
				bFieldSecurity = true;
			}
			else
			{
				oUserAcc = m_Ab.CreateUserAccess(LoginString);
				oGroupList = oUserAcc.ReadGroupList(oUser);
				foreach (Group oGroup in oGroupList)
				{
					if (oGroup.Key.CompareTo(oArticle.Owner.Value) == 0)
					{
						bFieldSecurity = true;
						break;
					}
				}
			}

			bApprover = oUser.Rights.KnowledgeBaseApprover.Value;
			// Owner is editable only with the right for the mode and either field security or the
			// right to modify other users' private entries.
			cmbOwner.Enabled = (!((oUser.Rights.AllowModifyOtherUsersPrivateEntries.Value)
				|| (bFieldSecurity))) ? false : bFunctionalityAccess;
			cmbStatus.Enabled = (!((bApprover) || (bFieldSecurity))) ? false : bFunctionalityAccess;
			// A non-approver with field security on an article whose status is 0 or 2 may only
			// choose between 0 and 2.
			if (!bApprover)
			{
				if (bFieldSecurity)
				{
					if (oArticle.Status.Value == 0 || oArticle.Status.Value == 2)
					{
						// Iterates backwards so that RemoveAt does not shift items the loop has
						// not reached yet.
						for (int i = cmbStatus.Items.Count-1; i >= 0; i--)
						{
							if (!(cmbStatus.Items[i].Value == "0") &&
								!(cmbStatus.Items[i].Value == "2"))
							{
								cmbStatus.Items.RemoveAt(i);
							}
						}
					}
				}
			}

			bool bAllowEditing = false; 
			// Articles with status 1 or 3 can be edited only by an approver holding the mode's
			// right; other statuses also allow editing through field security.
			if ((oArticle.Status.Value == 1) ||
				(oArticle.Status.Value == 3))
			{
				bAllowEditing = ((bFunctionalityAccess) && (bApprover));
			}
			else
			{
				bAllowEditing = ((bFunctionalityAccess) && ((bApprover) || (bFieldSecurity)));
			}			
			// The article's field metadata sets the starting read-only state and length limits;
			// the steps further down can only tighten them.
			txtArticle.ReadOnly = !oArticle.Data.Modifiable;
			txtArticle.MaxLength = oArticle.Data.MaximumCharacters;

			txtTitle.ReadOnly = !oArticle.Name.Modifiable;
			txtTitle.MaxLength = oArticle.Name.MaximumCharacters;

			txtKeywords.ReadOnly = !oArticle.KeyWords.Modifiable;
			txtKeywords.MaxLength = oArticle.KeyWords.MaximumCharacters;
	
			// Owner additionally requires the right to create private entries and an owner field
			// that is modifiable.
			cmbOwner.Enabled = ((oArticle.Owner.Modifiable) && (cmbOwner.Enabled) && (oUser.Rights.AllowPrivateEntries.Value));
			cmbStatus.Enabled = ((oArticle.Status.Modifiable) && (cmbStatus.Enabled));
			// The upload box follows the status combo: it is disabled whenever status cannot be
			// changed.
			fieldAttachment.Disabled = ((!oArticle.Status.Modifiable) || (!cmbStatus.Enabled));

			// Only fields that are still writable are checked, so a field that is read-only by
			// metadata never becomes writable here.
			if (!txtArticle.ReadOnly)	txtArticle.ReadOnly = !bAllowEditing;
			if (!txtTitle.ReadOnly)		txtTitle.ReadOnly = !bAllowEditing;
			if (!txtKeywords.ReadOnly)	txtKeywords.ReadOnly = !bAllowEditing;

			btnProduct.Enabled = bAllowEditing;
			btnCategory.Enabled = bAllowEditing;

			if (txtArticle.ReadOnly)	txtArticle.CssClass = CssClassNameDisabled;
			if (txtTitle.ReadOnly)		txtTitle.CssClass = CssClassNameDisabled;
			if (txtKeywords.ReadOnly)	txtKeywords.CssClass = CssClassNameDisabled;
			if (!cmbStatus.Enabled)		cmbStatus.CssClass = CssClassNameDisabled;	
			if (!cmbOwner.Enabled)		cmbOwner.CssClass = CssClassNameDisabled;	
			if (!btnProduct.Enabled)	txtProduct.CssClass = CssClassNameDisabled;	
			if (!btnCategory.Enabled)	txtCategory.CssClass = CssClassNameDisabled;	
		}

		/// <summary>
		/// Measures any uploaded file first so WriteArticleFields can reject an empty replacement,
		/// then updates the record and, if a file was chosen, stores its bytes as the new content.
		/// Returns false after alerting on a validation or storage error.
		/// </summary>
		private bool UpdateArticle()
		{
			long iFileLength = 0;
			// On postback this reflects the visibility restored from view state for the previous
			// response, because DisplayArticleInfo runs only after the save.
			if (TableArticleContentBinary.Visible)
			{
				if (fieldAttachment.Value != "")
				{
					Stream PostedFileStream = fieldAttachment.PostedFile.InputStream;
					iFileLength = PostedFileStream.Length;
				}
			}

			if (WriteArticleFields(oArticle, false, iFileLength))
			{
				try
				{
					oArticleAccess.Update(oArticle);
					if (TableArticleContentBinary.Visible)
					{
						if (fieldAttachment.Value != "")
						{
							Stream PostedFileStream = fieldAttachment.PostedFile.InputStream;
							MemoryStream stream = new MemoryStream();
							byte[] myByteArray = new byte[(int)PostedFileStream.Length];
							PostedFileStream.Read(myByteArray, 0, (int)PostedFileStream.Length);
							stream.Write(myByteArray, 0, (int)PostedFileStream.Length);

							oArticleAccess.SetData(oArticle.Key, fieldAttachment.PostedFile.FileName, stream);
						}

					}
				}
				catch(Exception x)
				{
					Valraria.Employee.SessionVars.Alert( this, m_StrResMgr.GetString(-1, "MSG_EXP_KB_MODIFYING") + x.Message);
					return false; 
				}
				return true; 
			}
			else
			{
				return false; 
			}

		}

		/// <summary>
		/// Validates and inserts a new article, with the uploaded file when one was posted, and
		/// rereads it to get the stored key. It then marks the key as newly added, appends it to
		/// the cached KB search, and inserts each cached UDF field for the new key, ignoring
		/// failures per field.
		/// </summary>
		private bool AddNewArticle()
		{
			long iFileLength = 0;
			if (TableArticleContentBinary.Visible)
			{
				if (fieldAttachment.Value != "")
				{
					Stream PostedFileStream = fieldAttachment.PostedFile.InputStream;
					iFileLength = PostedFileStream.Length;
				}
			}

			if (WriteArticleFields(oArticle, true, iFileLength))
			{
				try
				{
					// The extension is set to ".txt" before every insert, including binary ones
					// that pass a file name.
					oArticle.Extension.Value = ".txt"; 
					if (TableArticleContentBinary.Visible)
					{
						if (fieldAttachment.Value != "")
						{
							Stream PostedFileStream = fieldAttachment.PostedFile.InputStream;
							MemoryStream stream = new MemoryStream();
							byte[] myByteArray = new byte[(int) PostedFileStream.Length];
							PostedFileStream.Read(myByteArray, 0, (int) PostedFileStream.Length);
							stream.Write(myByteArray, 0, (int) PostedFileStream.Length);

							oArticleAccess.Insert(oArticle, fieldAttachment.PostedFile.FileName, stream);
						}
						else
						{
							oArticleAccess.Insert(oArticle);
						}
					}
					else
					{
						oArticleAccess.Insert(oArticle);
					}
					oArticle = ReReadArticle(oArticle);

					new NewlyAddedEntryManager(this.Page).AddKey(oArticle.Key);
					// Appending the key lets the list view's cached search include the new
					// article.
					AddEntryToList("KB", oArticle.Key);

					UdfDefinitionList xAttributes	= (UdfDefinitionList) Session[UDFDefListSessionID];
					foreach (UdfDefinition oUdfDef in xAttributes)
					{
						try
						{
							oUDFAcc.Insert(oUdfDef.Field, oArticle.Key.ToString());
						}
						catch(Exception){}
					}
				} 
				catch(Exception x)
				{
					Valraria.Employee.SessionVars.Alert( this, m_StrResMgr.GetString(-1, "MSG_EXP_KB_INSERTING") + x.Message); 
					return false; 
				}
				return true; 
			}
			else
			{
				return false; 
			}
		}

		/// <summary>
		/// Appends a key to the cached search string for the given code. Examples with key k: none
		/// cached gives "List(k)"; "LIST(a,b)" gives "List(a,b,k)"; "KEY(a)" gives "OR (KEY(a),
		/// KEY(k))"; an empty string gives "KEY(k)".
		/// </summary>
		private void AddEntryToList(string sCode, string sKey)
		{
			string sSearchKey = string.Format("_{0}_searchstring", sCode);
			string sExistingSearch = Session[sSearchKey] as string;
			if (sExistingSearch == null)
			{
				//No cache exists, so we must not be "using a search"
				Session[sSearchKey] = string.Format("List({0})", sKey);
			}
			else if (sExistingSearch.ToUpper().StartsWith("LIST"))
			{
				//Cached search is a list
				Session[sSearchKey] = sExistingSearch.Replace(")", "," + sKey + ")").Replace("LIST(", "List(");
			}
			else if(sExistingSearch != "")
			{
				//Cached search has only one item already (it's a Key!)
				Session[sSearchKey] = string.Format("OR ({0}, {1})", sExistingSearch, string.Format("KEY({0})", sKey));
			}
			else
			{
				//Somehow, the search is "empty" and thusly we must create a bogus key search
				Session[sSearchKey] = string.Format("KEY({0})", sKey);
			}
		}

		/// <summary>
		/// Copies the user's input into the article in a fixed order (text, file checks, title with
		/// UDFs, keywords, status, owner), touching only fields that are editable. It stops at the
		/// first failure with an alert and returns false, leaving earlier fields already changed on
		/// the article.
		/// </summary>
		private bool WriteArticleFields(Article article, bool bInsert, long iFileLength)
		{
			if (!txtArticle.ReadOnly)
			{
				if (TableArticleContent.Visible)
				{
					try
					{
						article.Data.Value = txtArticle.Text.ToString();
					} 
					catch(MxStringCheckCharacterCountException)
					{
						SessionVars.Alert(this, string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_KB_INVALID_LENGTH"), article.Data.MinimumCharacters, article.Data.MaximumCharacters)); 
						return false; 
					}
					catch(Exception x)
					{
						SessionVars.Alert(this, "Error setting article text." + x.Message);
						return false; 
					}
				}
			}

			if (!txtArticle.ReadOnly)
			{
				if (TableArticleContentBinary.Visible)
				{
					if (bInsert)
					{
						// A new file article must come with a non-empty upload; an edit may leave
						// the upload box blank to keep the current file.
						if (iFileLength == 0)
						{
							SessionVars.Alert(this, this.m_StrResMgr.GetString(-1, "MSG_EXP_KB_INVALID_FILE"));
							return false;
						}
					}

					if (fieldAttachment.Value != "")
					{
						if (iFileLength == 0)
						{
							SessionVars.Alert(this, this.m_StrResMgr.GetString(-1, "MSG_EXP_KB_INVALID_REPLACE_FILE"));
							return false;
						}
						
						// Example: "C:\docs\report.pdf" has a 3-character extension and passes.
						// "README" has no dot (i is -1) and fails, as does "file." with a
						// zero-length extension, or any extension longer than 31 characters.
						int i = fieldAttachment.Value.LastIndexOf("."); 
						int iExtLength = fieldAttachment.Value.Length - i - 1;
						if (-1 == i || iExtLength > 31 || iExtLength < 1)
						{
							SessionVars.Alert(this, this.m_StrResMgr.GetString(-1, "MSG_EXP_KB_INVALID_FILE_EXT"));
							return false;
						}
					}
				}
			}

			if (!txtTitle.ReadOnly)
			{
				try
				{
					article.Name.Value = txtTitle.Text.ToString();
				}
				catch(MxStringCheckCharacterCountException)
				{
					SessionVars.Alert(this, string.Format( m_StrResMgr.GetString(-1, "MSG_EXP_KB_INVALID_TITLE"), article.Name.MinimumCharacters, article.Name.MaximumCharacters));
					return false; 
				}
				catch(Exception x)
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_KB_SETTING_TITLE") + x.Message);
					return false; 
				}

				// UDF values are written only when the title is editable. In edit mode the code
				// tries Update, then Insert, then Insert again after resetting the field to empty,
				// and only the last failure aborts the save. In add modes the try does nothing, so
				// AddNewArticle inserts these fields once the key exists.
				UdfDefinitionList xAttributes = (UdfDefinitionList) Session[UDFDefListSessionID];
				foreach (UdfDefinition oUdfDef in xAttributes)
				{
					try
					{
						if (currMode.Value.CompareTo("edit") == 0)
						{
							oUDFAcc.Update(oUdfDef.Field, article.Key); 
						}
					}
					catch(Exception)
					{
						try
						{
							oUDFAcc.Insert(oUdfDef.Field, article.Key);
						}
						catch(Exception)
						{
							oUdfDef.NewEmptyField(true);

							try
							{
								oUDFAcc.Insert(oUdfDef.Field, article.Key);
							}
							catch(Exception)
							{
								return false; 
							}
						}
					}


				}
			}

			if (!txtKeywords.ReadOnly)
			{
				try
				{
					article.KeyWords.Value = txtKeywords.Text.ToString();
				}
				catch(Exception x)
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_KB_SETTING_KEYWORD") + x.Message);
					return false; 
				}
			}


			if (cmbStatus.Enabled)
			{
				try
				{
					// The selected value must parse as an integer; a parse failure is reported as
					// a status error.
					article.Status.Value = System.Int32.Parse(cmbStatus.SelectedValue);
				}
				catch(Exception x)
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_KB_SETTING_STATUS") + x.Message);
					return false; 
				}
			}

			if (cmbOwner.Enabled)
			{
				try
				{
					// "*" marks the placeholder entry added by PrepareArticleCombos for an owner
					// missing from the options, so the existing owner is kept unchanged.
					if (cmbOwner.SelectedValue.CompareTo("*") != 0)
					{
						article.Owner.Value = cmbOwner.SelectedValue;
					}
				}
				catch(Exception x)
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_KB_SETTING_OWNER") + x.Message);
					return false; 
				}
			}

			return true; 
		}

		/// <summary>
		/// Fills the owner and status combos from option lists and selects the article's current
		/// values. When a value is missing from the normal list, it adds a placeholder owner entry
		/// or falls back to the search list for status.
		/// </summary>
		private void PrepareArticleCombos(Article article, bool IsNewArticle)
		{
			oOptAccess = m_Ab.CreateOptionAccess(LoginString); 
			// Reuses the sorted user list cached in session and stores the result back, so later
			// dialogs in the session can skip rebuilding it.
			oOptAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

			Session["__optionAccessUserCache"] = oOptAccess.GetSortedUserList();

			oOptList = oOptAccess.ReadList(article.Owner, IsNewArticle);
			cmbOwner.DataSource = oOptList; 
			cmbOwner.DataValueField = "FieldValue";
			cmbOwner.DataTextField = "DisplayValue";
			cmbOwner.DataBind(); 

			ListItem oList = null; 
			if (!IsNewArticle)
			{
				oList = cmbOwner.Items.FindByValue(article.Owner.Value.ToString()); 
			}
			else
			{
				oList = cmbOwner.Items.FindByValue(oUser.Key); 
			}

			if (oList != null)
			{
				// For a new article, a user without the private-entry right loses their own entry,
				// gets the first option selected, and cannot change the owner.
				if (IsNewArticle && !oUser.Rights.AllowPrivateEntries.Value)
				{
					cmbOwner.Items.Remove(oList);
					cmbOwner.SelectedIndex = 0; 
					cmbOwner.Enabled = false; 
					cmbOwner.CssClass = CssClassNameDisabled; 
				}
				else
				{
					cmbOwner.SelectedIndex = cmbOwner.Items.IndexOf(oList);
					cmbOwner.CssClass = CssClassNameEnabled; 
				}
			}
			else
			{
				// When the owner is missing from the options, it is shown as a "*" item: the
				// owner's display name, "Public" when there is no owner, or the removed label when
				// the lookup throws.
				UserAccess ua = m_Ab.CreateUserAccess(LoginString); 
				string sOwner = ""; 
				try
				{
					if (article.Owner.Value.Length > 0)
					{
						sOwner = MaxData.GetUserDisplayNameByKey(this, ua, article.Owner.Value);
					}
					else
					{
						sOwner = "Public"; 
					}
				}
				catch(Exception)
				{
					sOwner = m_StrResMgr.GetString(-1, "MNU_REMOVED");
				}
				ListItem oNewItem = new ListItem(sOwner,"*"); 
				cmbOwner.Items.Add(oNewItem);
				cmbOwner.SelectedIndex = cmbOwner.Items.IndexOf(oNewItem);
				cmbOwner.CssClass = CssClassNameEnabled; 

				if (IsNewArticle && !oUser.Rights.AllowPrivateEntries.Value)
				{
					cmbOwner.Enabled = false; 
					cmbOwner.CssClass = CssClassNameDisabled; 
				}
			}
			
			oOptList = oOptAccess.ReadList(oArticle.Status);
			cmbStatus.DataSource = oOptList; 
			cmbStatus.DataValueField = "FieldValue";
			cmbStatus.DataTextField = "DisplayValue";
			cmbStatus.DataBind(); 
	
			ListItem list = cmbStatus.Items.FindByValue(article.Status.Value.ToString());

			if (list != null)
			{
				cmbStatus.SelectedIndex = cmbStatus.Items.IndexOf(list);
			}
			else
			{
				// A status missing from the regular list is reloaded from the search list; for
				// status 1 or 3, a non-approver then has both combos locked.
				cmbStatus.Items.Clear();
				oOptList = oOptAccess.ReadSearchList(oArticle.Status); 
				cmbStatus.DataSource = oOptList; 
				cmbStatus.DataValueField = "FieldValue";
				cmbStatus.DataTextField = "DisplayValue";
				cmbStatus.DataBind(); 
				list = cmbStatus.Items.FindByValue(article.Status.Value.ToString()); 
				cmbStatus.SelectedIndex = cmbStatus.Items.IndexOf(list);
				if (oArticle.Status.Value == 1 ||
					oArticle.Status.Value == 3)
				{
					if (!oUser.Rights.KnowledgeBaseApprover.Value)
					{
						cmbStatus.Enabled = false; 
						cmbStatus.CssClass = CssClassNameDisabled; 
						cmbOwner.Enabled = false; 
						cmbOwner.CssClass = CssClassNameDisabled; 
					}
				}
			}
		}

		/// <summary>
		/// Runs after Page_Load has already saved in the same request; the dialog closes with
		/// "doRefresh" only when that save, if any, succeeded.
		/// </summary>
		private void btnOK1_Click(object Sender, EventArgs e)
		{
			if (NoErrors)
			{
				string sScript = SessionVars.ScriptEnclose("window.returnValue='doRefresh'; "+
					"window_close('doRefresh');");
				this.Page.RegisterStartupScript("refreshme", sScript);
			}
		}

		private void btnOK2_Click(object Sender, EventArgs e)
		{
			btnOK1_Click(null,null);
		}

		/// <summary>
		/// Page_Load has already staged the download because the mode was "download". This
		/// redisplays the article and resets the mode to "edit" so the next postback does not
		/// download again.
		/// </summary>
		private void btnDownLoad1_Click(object sender, System.EventArgs e)
		{
			DisplayArticleInfo();
			this.currMode.Value="edit";
		}
		private void btnDownLoad2_Click(object sender, System.EventArgs e)
		{
			DisplayArticleInfo();
			this.currMode.Value="edit";
		}
	}
}
