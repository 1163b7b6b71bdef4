namespace Valraria.External.PopupContent.KBase {
    
    
    /// <summary>
    /// AricleInfo class.
    /// </summary>
    public class AricleInfo : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// pageTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        
        /// <summary>
        /// currMode control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden currMode;
        
        /// <summary>
        /// sUdfName control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden sUdfName;
        
        /// <summary>
        /// sProductValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden sProductValue;
        
        /// <summary>
        /// sCategoryValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden sCategoryValue;
        
        /// <summary>
        /// keyValue control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden keyValue;
        
        /// <summary>
        /// iType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden iType;
        
        /// <summary>
        /// curAction control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden curAction;
        
        /// <summary>
        /// DetTitleRow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableRow DetTitleRow;
        
        /// <summary>
        /// txtArticleNumber control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtArticleNumber;
        
        /// <summary>
        /// txtFileType control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtFileType;
        
        /// <summary>
        /// txtCreator control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtCreator;
        
        /// <summary>
        /// txtLastModified control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtLastModified;
        
        /// <summary>
        /// tableDetails control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table tableDetails;
        
        /// <summary>
        /// DescTitleRow control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableRow DescTitleRow;
        
        /// <summary>
        /// txtTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        
        /// <summary>
        /// txtKeywords control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtKeywords;
        
        /// <summary>
        /// txtProduct control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtProduct;
        
        /// <summary>
        /// btnProduct control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnProduct;
        
        /// <summary>
        /// txtCategory control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtCategory;
        
        /// <summary>
        /// btnCategory control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnCategory;
        
        /// <summary>
        /// tableDescription control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table tableDescription;
        
        /// <summary>
        /// txtArticle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox txtArticle;
        
        /// <summary>
        /// ArticleContentCell control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableCell ArticleContentCell;
        
        /// <summary>
        /// TableArticleContent control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table TableArticleContent;
        
        /// <summary>
        /// btnCancel2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnCancel2;
        
        /// <summary>
        /// ButtonRowContent control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.TableRow ButtonRowContent;
        
        /// <summary>
        /// TableButtonsContent control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table TableButtonsContent;
        
        /// <summary>
        /// btnDownLoad control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnDownLoad;
        
        /// <summary>
        /// btnCancel1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button btnCancel1;
        
        /// <summary>
        /// TableButtonsInfo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table TableButtonsInfo;
        
        /// <summary>
        /// TableArticleInfo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Table TableArticleInfo;
        
        /// <summary>
        /// panelInfo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panelInfo;
        
        /// <summary>
        /// panelButtons control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel panelButtons;
        
        /// <summary>
        /// Form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        private int articleType { get { object v = Session["KBArticleInfo_articleType"]; return v == null ? 0 : (int)v; } set { Session["KBArticleInfo_articleType"] = value; } }
        private string currentMode;
        private string key { get { return (string)Session["KBArticleInfo_key"]; } set { Session["KBArticleInfo_key"] = value; } }
        private string LoginString;
        private global::Valraria.Data.AddressBookMaster m_Ab;
        private global::Valraria.Data.ArticleAccess oArticleAccess { get { return (global::Valraria.Data.ArticleAccess)Session["KBArticleInfo_oArticleAccess"]; } set { Session["KBArticleInfo_oArticleAccess"] = value; } }
        private global::Valraria.Data.ArticleList oArticleList;
        private global::Valraria.Data.Article oArticle { get { return (global::Valraria.Data.Article)Session["KBArticleInfo_oArticle"]; } set { Session["KBArticleInfo_oArticle"] = value; } }
        private global::Valraria.Data.User oUser;
        private global::Valraria.Data.UserAccess oUserAcc;
        private global::Valraria.Data.DetailFieldAccess oUDFAcc { get { return (global::Valraria.Data.DetailFieldAccess)Session["KBArticleInfo_oUDFAcc"]; } set { Session["KBArticleInfo_oUDFAcc"] = value; } }
        private string ProductUDFKey { get { return (string)Session["KBArticleInfo_ProductUDFKey"]; } set { Session["KBArticleInfo_ProductUDFKey"] = value; } }
        private string CategoryUDFKey { get { return (string)Session["KBArticleInfo_CategoryUDFKey"]; } set { Session["KBArticleInfo_CategoryUDFKey"] = value; } }
        private string PortalRootName { get { return (string)Session["KBArticleInfo_PortalRootName"]; } set { Session["KBArticleInfo_PortalRootName"] = value; } }
        private global::Valraria.Administrator.StrResourceMgr m_StrMgr;
        
        private bool NoErrors = true;
        protected string interfaceStringArtDetails = "";
        protected string interfaceStringArtDescription = "";
        protected string interfaceStringTitle = "";
        protected string interfaceStringArtContent = "";
        protected string interfaceStringArtNum = "";
        protected string interfaceStringFileType = "";
        protected string interfaceStringCreator = "";
        protected string interfaceStringLastModify = "";
        protected string interfaceStringKeywords = "";
        protected string interfaceStringProduct = "";
        protected string interfaceStringCategory = "";
        protected string interfaceStringModifyCurrList = "";
        
        public AricleInfo() {
        }
        
        private void SetInterfaceStrings() {
            pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_KB_CONTENT_DIALOG_TITLE");
            interfaceStringArtDetails = m_StrMgr.GetString(-1, "GEN_KB_ART_DETAILS");
            interfaceStringArtDescription = m_StrMgr.GetString(-1, "GEN_KB_ART_DESCRIPTION");
            interfaceStringTitle = m_StrMgr.GetString(-1, "FLD_KB_TITLE");
            interfaceStringArtContent = m_StrMgr.GetString(-1, "GEN_KB_ART_CONTENT");
            interfaceStringArtNum = m_StrMgr.GetString(-1, "FLD_KB_ART_NUM");
            interfaceStringFileType = m_StrMgr.GetString(-1, "FLD_KB_FILE_TYPE");
            interfaceStringCreator = m_StrMgr.GetString(-1, "FLD_KB_CREATOR");
            interfaceStringLastModify = m_StrMgr.GetString(-1, "FLD_KB_LAST_MODIFIED");
            interfaceStringKeywords = m_StrMgr.GetString(-1, "FLD_KB_KEYWORD");
            interfaceStringProduct = m_StrMgr.GetString(-1, "FLD_OPPT_PROD_SERV") + ": ";
            interfaceStringCategory = m_StrMgr.GetString(-1, "FLD_KB_CATEGORIES");
            btnCancel1.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
            btnCancel2.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
            btnDownLoad.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_DOWNLOAD");
        }
        
        protected void Page_Load(object sender, global::System.EventArgs e) {
            if (Session.IsNewSession || Session["loginString"] == null) {
                global::Valraria.External.Dialogs.TabbedDialogs.jscript.closeDialog(this, "sessionexpired");
                return;
            }
            SetInterfaceStrings();
            oUser = (global::Valraria.Data.User)Session["loggedInUser"];
            LoginString = Session["loginString"].ToString();
            m_Ab = (global::Valraria.Data.AddressBookMaster)Session["maxAb"];
            oUserAcc = m_Ab.CreateUserAccess(LoginString);
            
            if (!IsPostBack) {
                articleType = 0;
                key = Request.QueryString["_key"].ToString();
                currentMode = Request.QueryString["mode"].ToString();
                oArticleAccess = m_Ab.CreateArticleAccess(LoginString);
                oUDFAcc = m_Ab.CreateDetailFieldAccess(LoginString);
                PortalRootName = Session["PortalRootName"].ToString();
                btnCategory.Style.Add("cursor", "pointer");
                btnProduct.Style.Add("cursor", "pointer");
                btnDownLoad.Style.Add("cursor", "pointer");
                btnDownLoad.Attributes.Add("onclick", "document.getElementById(\"currMode\").value=\"download\"; ");
                
                if (currentMode.CompareTo("edit") == 0) {
                    try {
                        oArticleList = oArticleAccess.ReadList(Search.KEY(key));
                    } catch (global::System.Exception ex) {
                        Response.Write(Server.HtmlEncode(ex.ToString()) + "<bR>Invalid key: " + Server.HtmlEncode(key));
                        return;
                    }
                    if (oArticleList.Count == 0) {
                        RegisterStartupScript("", SessionVars.ScriptEnclose("alert(\"The selected record could not be found. The record was probably deleted by another user.\");window.returnValue='doRefresh';window.close();"));
                        return;
                    }
                    oArticle = oArticleList[0];
                    articleType = oArticle.Extension.Value.ToLower().EndsWith(".txt") ? 0 : 1;
                } else if (currentMode.CompareTo("addNew") == 0) {
                    oArticle = new global::Valraria.Data.Article();
                    oArticle.Owner.Value = oUser.Key;
                    PrepareArticleCombos(oArticle, true);
                    string creatorName = MaxData.GetUserDisplayNameByKey(this, oUserAcc, oUser.Key);
                    txtCreator.Text = creatorName;
                    if (global::System.Configuration.ConfigurationSettings.AppSettings["EventLogging"] != null
                        && global::System.Convert.ToBoolean(global::System.Configuration.ConfigurationSettings.AppSettings["EventLogging"].ToString())) {
                        SessionVars.Alert(this, "Actual data for Creator=" + creatorName + ", UserID=" + oUser.UserId.Value);
                    }
                    TableButtonsInfo.Visible = false;
                    string product = "";
                    string category = "";
                    Session.Remove("UDF_DEF_LIST");
                    ReadArticleProductAndCategory(oArticle, ref product, ref category);
                    btnDownLoad.Visible = false;
                    btnProduct.Attributes.Add("onclick", "showUDFItems('" + PortalRootName + "/Dialogs/UDF/EditTableUDF.aspx?defkey=" + ProductUDFKey
                        + "','Product','" + txtProduct.Text + "','" + txtCategory.Text + "');return false;");
                    btnCategory.Attributes.Add("onclick", "showUDFItems('" + PortalRootName + "/Dialogs/UDF/EditTableUDF.aspx?defkey=" + CategoryUDFKey
                        + "','Category','" + txtProduct.Text + "','" + txtCategory.Text + "');return false;");
                }
                currMode.Value = currentMode;
                iType.Value = articleType.ToString();
                keyValue.Value = key;
            } else if (currMode.Value.CompareTo("edit") == 0) {
                if (curAction.Value.CompareTo("save") == 0) {
                    NoErrors = UpdateArticle();
                }
            } else if (currMode.Value.CompareTo("addNew") == 0) {
                if (curAction.Value.CompareTo("save") == 0) {
                    NoErrors = AddNewArticle();
                }
            } else if (currMode.Value.CompareTo("download") == 0) {
                try {
                    string appPath = Request.PhysicalApplicationPath;
                    if (Session["applicationPath"] == null) {
                        Session["applicationPath"] = appPath;
                    }
                    if (Session["TempFolder"] == null) {
                        global::System.IO.DirectoryInfo appDir = new global::System.IO.DirectoryInfo(appPath);
                        string tempFolder = "Temp\\" + Session.SessionID + "\\";
                        appDir.CreateSubdirectory(tempFolder);
                        Session["TempFolder"] = tempFolder;
                    }
                    string downloadedPath = oArticleAccess.Download(key, appPath + Session["TempFolder"]);
                    int prefixLength = appPath.Length + Session["TempFolder"].ToString().Length;
                    int fullLength = downloadedPath.Length;
                    string fileUrl = Server.UrlEncode(downloadedPath.Substring(prefixLength, fullLength - prefixLength));
                    fileUrl = Session["PortalRootName"].ToString() + "/Temp/" + Session.SessionID + "/" + fileUrl;
                    string siteRoot = Request.Url.AbsoluteUri.Substring(0, Request.Url.AbsoluteUri.IndexOf(Request.Url.AbsolutePath));
                    string downloadUrl = siteRoot + Request.ApplicationPath + "/Content/DownloadFile.aspx";
                    downloadUrl = string.Format("{0}?file={1}&force=yes", downloadUrl, fileUrl);
                    bool isIE = 0 == this.Page.Request.Browser.Browser.ToString().ToUpperInvariant().CompareTo("IE");
                    if (isIE) {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "dnl", "var mywin = window.open(\"" + downloadUrl + "\", \"docwindow\");", true);
                    } else {
                        this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "dnl", "var mywin = window.open(\"\", \"docwindow\"); mywin.location.href=\"" + downloadUrl + "\"; setTimeout(\"mywin.close();\",2000);", true);
                    }
                } catch (global::System.Exception) {
                }
            }
            btnCancel1.Attributes.Add("onclick", "window.close(); return false;");
            btnCancel2.Attributes.Add("onclick", "window.close(); return false;");
            if (curAction.Value.CompareTo("") == 0) {
                if (currentMode == null || currentMode.CompareTo("edit") == 0) {
                    DisplayArticleInfo();
                }
                ImplementArticleSecurity();
            }
        }
        
        private void DisplayArticleInfo() {
            if (!IsPostBack) {
                PrepareArticleCombos(oArticle, false);
                txtTitle.Text = oArticle.Name.Value.ToString();
                txtKeywords.Text = oArticle.KeyWords.Value.ToString();
                txtCreator.Text = MaxData.GetUserDisplayNameByKey(this, oUserAcc, oArticle.Creator.Value.ToString());
                txtLastModified.Text = MaxData.ParseMxDateToDateTime(oArticle.LastModifyDate);
                txtArticleNumber.Text = oArticle.ArticleNumber.Value.ToString();
                txtFileType.Text = oArticle.Extension.Value;
                string product = "";
                string category = "";
                ReadArticleProductAndCategory(oArticle, ref product, ref category);
                txtProduct.Text = product;
                txtCategory.Text = category;
                sProductValue.Value = product;
                sCategoryValue.Value = category;
                global::Valraria.External.StaticClasses.JavaScript.SetFocusOn(this, "txtTitle");
            }
            if (IsPostBack) {
                if (sProductValue != null) {
                    txtProduct.Text = sProductValue.Value.ToString();
                }
                if (sCategoryValue != null) {
                    txtCategory.Text = sCategoryValue.Value.ToString();
                }
            }
            btnProduct.Attributes.Add("onclick", "showUDFItems('" + PortalRootName + "/Dialogs/UDF/EditTableUDF.aspx?defkey=" + ProductUDFKey
                + "','Product','" + txtProduct.Text + "','" + txtCategory.Text + "')");
            btnCategory.Attributes.Add("onclick", "showUDFItems('" + PortalRootName + "/Dialogs/UDF/EditTableUDF.aspx?defkey=" + CategoryUDFKey
                + "','Category','" + txtProduct.Text + "','" + txtCategory.Text + "')");
            if (articleType == 0) {
                TableArticleContent.Visible = true;
                TableButtonsContent.Visible = true;
                btnDownLoad.Visible = false;
                TableButtonsInfo.Visible = false;
                if (!IsPostBack) {
                    txtArticle.Text = oArticle.Data.Value.ToString().Replace("\0", "");
                }
            } else {
                TableArticleContent.Visible = false;
                TableButtonsContent.Visible = false;
                TableButtonsInfo.Visible = true;
                btnDownLoad.Visible = true;
                Response.Write("<script>window.resizeTo(650,500);</script>");
            }
        }
        
        private void ReadArticleProductAndCategory(global::Valraria.Data.Article article, ref string sProduct, ref string sCategory) {
            global::Valraria.Data.UdfDefinitionList definitions = oUDFAcc.ReadUdfDefinitionAndUdfList(article.Key, true);
            Session.Remove("UDF_DEF_LIST");
            Session["UDF_DEF_LIST"] = definitions;
            sProduct = "";
            sCategory = "";
            foreach (global::Valraria.Data.UdfDefinition definition in definitions) {
                if (definition.TypeId == 60028 || definition.TypeId == 60025) {
                    try {
                        if (definition.TypeId == 60028) {
                            if (!IsPostBack) {
                                ProductUDFKey = definition.Key.ToString();
                            }
                            if (definition.Field != null) {
                                sProduct = sProduct + definition.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
                            }
                        } else if (definition.TypeId == 60025) {
                            if (!IsPostBack) {
                                CategoryUDFKey = definition.Key.ToString();
                            }
                            if (definition.Field != null) {
                                sCategory = sCategory + definition.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
                            }
                        }
                    } catch {
                    }
                }
            }
        }
        
        private void ImplementArticleSecurity() {
            txtArticleNumber.ReadOnly = true;
            txtFileType.ReadOnly = true;
            txtCreator.ReadOnly = true;
            txtLastModified.ReadOnly = true;
            txtArticle.ReadOnly = true;
            txtTitle.ReadOnly = true;
            txtKeywords.ReadOnly = true;
            btnProduct.Visible = false;
            btnCategory.Visible = false;
        }
        
        private bool UpdateArticle() {
            if (WriteArticleFields(oArticle)) {
                try {
                    oArticleAccess.Update(oArticle);
                } catch (global::System.Exception ex) {
                    SessionVars.Alert(this, "Error modifying article." + ex.Message);
                    return false;
                }
                return true;
            }
            return false;
        }
        
        private bool AddNewArticle() {
            WriteArticleFields(oArticle);
            try {
                oArticle.Extension.Value = ".txt";
                oArticleAccess.Insert(oArticle);
                global::Valraria.Data.UdfDefinitionList definitions = (global::Valraria.Data.UdfDefinitionList)Session["UDF_DEF_LIST"];
                foreach (global::Valraria.Data.UdfDefinition definition in definitions) {
                    try {
                        oUDFAcc.Insert(definition.Field, oArticle.Key.ToString());
                    } catch {
                    }
                }
            } catch (global::System.Exception ex) {
                SessionVars.Alert(this, "Error inserting article." + ex.Message);
                return false;
            }
            return true;
        }
        
        private bool WriteArticleFields(global::Valraria.Data.Article article) {
            if (!txtArticle.ReadOnly && TableArticleContent.Visible) {
                try {
                    article.Data.Value = txtArticle.Text.ToString();
                } catch (global::Valraria.Data.MxStringCheckCharacterCountException) {
                    SessionVars.Alert(this, string.Format("Content field contains invalid number of characters. Must be from {0} to {1} characters long.", article.Data.MinimumCharacters, article.Data.MaximumCharacters));
                    return false;
                } catch (global::System.Exception ex) {
                    SessionVars.Alert(this, "Error setting article text." + ex.Message);
                    return false;
                }
            }
            if (!txtTitle.ReadOnly) {
                try {
                    article.Name.Value = txtTitle.Text.ToString();
                } catch (global::Valraria.Data.MxStringCheckCharacterCountException) {
                    SessionVars.Alert(this, string.Format("Title field contains invalid number of characters. Must be from {0} to {1} characters long.", article.Name.MinimumCharacters, article.Name.MaximumCharacters));
                    return false;
                } catch (global::System.Exception ex) {
                    SessionVars.Alert(this, "Error setting article title." + ex.Message);
                    return false;
                }
                global::Valraria.Data.UdfDefinitionList definitions = (global::Valraria.Data.UdfDefinitionList)Session["UDF_DEF_LIST"];
                foreach (global::Valraria.Data.UdfDefinition definition in definitions) {
                    try {
                        if (currMode.Value.CompareTo("edit") == 0) {
                            oUDFAcc.Update(definition.Field, article.Key);
                        }
                    } catch {
                        try {
                            oUDFAcc.Insert(definition.Field, article.Key);
                        } catch {
                            definition.NewEmptyField(true);
                            try {
                                oUDFAcc.Insert(definition.Field, article.Key);
                            } catch (global::System.Exception) {
                                return false;
                            }
                        }
                    }
                }
            }
            if (!txtKeywords.ReadOnly) {
                try {
                    article.KeyWords.Value = txtKeywords.Text.ToString();
                } catch (global::System.Exception ex) {
                    SessionVars.Alert(this, "Error setting article keywords." + ex.Message);
                    return false;
                }
            }
            return true;
        }
        
        private void PrepareArticleCombos(global::Valraria.Data.Article article, bool IsNewArticle) {
        }
        
        protected override void OnInit(global::System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {
            m_StrMgr = (global::Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
            btnDownLoad.Click += new global::System.EventHandler(btnDownLoad_Click);
        }
        
        private void btnDownLoad_Click(object sender, global::System.EventArgs e) {
            DisplayArticleInfo();
            currMode.Value = "";
        }
    }
}
