/*
 * Serves a popup dialog that adds or edits one news item. Each request loads localized labels and
 * alert settings. It then builds the story either as a new item (mode "add") or by reading it by
 * key from storyID, falling back to a blank item. On the first request the form controls,
 * importance list, story types and topic checkboxes are filled from that item. On a postback the
 * validators set bIsErrorState, and btnSave_Click, guided by the hidden currMode value that the
 * Save button's client script writes, inserts or updates the item and closes the window; inserts
 * may also send email alerts built from configuration records.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.External.Admin
{
    /// <summary>
    /// Requests session state, which every step depends on: the string manager, the login string,
    /// the address book object and its key all come from Session.
    /// </summary>
    public class NewsEditor : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        #region Declarations
        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected System.Web.UI.WebControls.Panel Panel1;
    
    
    /// <summary>
    /// Hidden field that the Save button's onclick script sets to "insert" or "save"; btnSave_Click
    /// reads it on postback to choose between InsertNewsItem and UpdateNewsItem.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden currMode;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected System.Web.UI.WebControls.TextBox txtHeadline;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected System.Web.UI.WebControls.CustomValidator AbstractValidator;
    protected System.Web.UI.WebControls.TextBox txtAbstract;
    protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected System.Web.UI.WebControls.CustomValidator StoryValidator;
    protected System.Web.UI.WebControls.TextBox txtStory;
    protected System.Web.UI.WebControls.RadioButtonList rblStoryType;
    protected System.Web.UI.WebControls.DropDownList cmbImportance;
    protected System.Web.UI.WebControls.CheckBoxList ckblTopics;

    protected System.Web.UI.WebControls.Label lbReleaseDateError;
    protected System.Web.UI.WebControls.CheckBox chkAlerts;
    protected System.Web.UI.WebControls.TableCell chkAlertsCell;
    protected System.Web.UI.WebControls.Button btnSave;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Table Table1;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    /// <summary>
    /// Localized string source taken from Session at the start of Page_Load; every label and the
    /// alert defaults in ReadNewsAlertPreferences need it to be set first.
    /// </summary>
    private Valraria.Administrator.StrResourceMgr m_StrMgr;
    string storyID;
    string sMode;
    /// <summary>
    /// News item data access, created per request in Page_Load and reused by InsertNewsItem and
    /// UpdateNewsItem.
    /// </summary>
    NewsItemAccess oAcc;
    /// <summary>
    /// Item being edited; it is rebuilt on every request, postbacks included, so the save methods
    /// write the posted values onto a freshly loaded copy.
    /// </summary>
    NewsItem story;
    protected Valraria.Web.UI.MaxDatePicker txtDate;
    /// <summary>
    /// Localized captions filled in Page_Load; they start empty so they are never null before that.
    /// </summary>
    protected string interfaceStringHeadline = "";
        protected string interfaceStringAbstract = "";
        protected string interfaceStringStory = "";
        protected string interfaceStringStoryType = "";
        protected string interfaceStringImportant = "";
        protected string interfaceStringTopic = "";
        protected string interfaceStringReleaseDate = "";
        /// <summary>
        /// Reset to false early in Page_Load and set to true by any failing validator; validation
        /// runs after Page_Load and before the Save click handler, so btnSave_Click sees only this
        /// request's result.
        /// </summary>
        private bool bIsErrorState;
    string LoginString;
        #endregion

        //////////////////////////////////////////////////////////////////////
        // NEW AND IMPROVED WAY TO ACCESS SESSION, APPLICATION, and PROFILE //
        //////////////////////////////////////////////////////////////////////
        protected new System.Web.Profile.DefaultProfile Profile
        {
            // Returns the request's profile cast to the default profile type; the cast throws if
            // the context holds another type.
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            // Casts the running application object to the site's global application class.
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        #region Routines
        #region Page_Load
        /// <summary>Called when the page loads.</summary>
        /// <parm name="Sender">Send of a message to execute a routine.</parm>
        /// <parm name="e">Specifies an event.</parm>
        protected void Page_Load(object sender, System.EventArgs e)
        {            
            // Everything below calls m_StrMgr, so a missing session entry stops the page here with
            // a null reference.
            m_StrMgr = (Session["StringResourceManager"] as Valraria.Administrator.StrResourceMgr);
            pageTitle.InnerText = Server.HtmlDecode(m_StrMgr.GetString(-1, "GEN_ADMIN_NEWSEDITOR_DIALOG_TITLE"));
            interfaceStringHeadline = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWSEDITOR_HEADLINE");
            interfaceStringAbstract = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWSEDITOR_ABSTRACT");
            interfaceStringStory = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWSEDITOR_STORY");
            interfaceStringStoryType = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWSEDITOR_STORYTYPE");
            interfaceStringImportant = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWSEDITOR_IMPORTANT");
            interfaceStringTopic = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWSEDITOR_TOPIC");
            interfaceStringReleaseDate = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWSEDITOR_RELEASE_DATE");
            lbReleaseDateError.Text = m_StrMgr.GetString(-1, "GEN_ADMIN_NEWSEDITOR_VALID_DATE");
            btnSave.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_SAVE");
            btnCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            bIsErrorState = false;
            chkAlerts.Attributes.Add("display", "none");
            // Runs the admin login check, passing the timeout page to use, before any further
            // session data is read.
            ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
            ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

            // The mode query value is required: "add" creates a new item, and any other value
            // edits the item named by storyID.
            sMode = Request.QueryString["mode"].ToString();
            string sFrom = "";
            string sDummy = "";
            bool bAlertsOn = true;
            // Only the alert switch and sender address matter here, so one throwaway string
            // receives all three message texts.
            ReadNewsAlertPreferences(ref bAlertsOn, ref sFrom, ref sDummy, ref sDummy, ref sDummy);
            chkAlerts.Text = m_StrMgr.GetString(-1, "MSG_NewsItemAlertsPrompt");
            // The alert checkbox is offered only when adding, alerts are on, and a valid sender
            // address is configured; editing an item or a blank sender gives false.
            bool bAlertsOnClientSide = (sMode.CompareTo("add") == 0 && bAlertsOn != false && 0 < sFrom.Length && Email.IsValidEmailAddress(sFrom));
    // The script is added on every request, so the client function also exists after postbacks.
    AddScriptForMakingAlertsCheckBoxVisible(bAlertsOnClientSide);

		LoginString = Session["loginString"].ToString();

		if(Request.QueryString["storyID"] != null)
		{
                    // Decodes the key and turns the marker token back into a plus sign before the
                    // key is used in the lookup filter.
                    storyID = Server.UrlDecode(Request.QueryString["storyID"].ToString()).Replace("SDpLuSs", "+");
		}
		// There are some instances of a null reference exception here when the Valraria session times out.
		oAcc = ((AddressBookMaster)Session["maxAb"]).CreateNewsItemAccess(LoginString);

		if(sMode.CompareTo("add")==0)
		{
		    story = new NewsItem();
		    story.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
                    story.ReleaseDate.DateValue = DateTime.Today.ToString("yyyy-MM-dd");
        }
		else
		{               
		    // Quotes and backslashes are stripped so the key stays inside the quoted filter; a key
		    // of ab"c\ becomes KEY("abc"). Only the first match is used.
		    NewsItemList NewsItemCollection = oAcc.ReadList("KEY(\"" + (storyID ?? "").Replace("\"", "").Replace("\\", "") + "\")", 0);
		    if(NewsItemCollection.Count > 0)
		    {
			story = NewsItemCollection[0];
		    }
		}

		// Covers an edit whose key matched nothing, so later code always has an item with its
		// field labels set.
		if(story == null)
		{
		    story = new NewsItem();
		    story.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
		}

    // Controls are filled only on the first request; on postback they keep the values the user
    // posted, which SetStoryFields then reads.
    if (!IsPostBack)
    {
                lbReleaseDateError.Visible = false;
                chkAlerts.Checked = true;
                cmbImportance.Items.Clear();
                string sLanguageText = m_StrMgr.GetString(-1, "MSG_NewsItemHidden");
                
                // Value 0, the hidden level, must stay the first option: the client script hides
                // the alert checkbox whenever option 0 is selected, and InsertNewsItem sends
                // alerts only when importance is above 0.
                cmbImportance.Items.Add(new System.Web.UI.WebControls.ListItem(sLanguageText, "0"));
                cmbImportance.Items.Add(new System.Web.UI.WebControls.ListItem("1", "1"));
                cmbImportance.Items.Add(new System.Web.UI.WebControls.ListItem("2", "2"));
                cmbImportance.Items.Add(new System.Web.UI.WebControls.ListItem("3", "3"));
                cmbImportance.Items.Add(new System.Web.UI.WebControls.ListItem("4", "4"));
                cmbImportance.Items.Add(new System.Web.UI.WebControls.ListItem("5", "5"));            

		// Cancel closes the window on the client and returns false so no postback happens.
		btnCancel.Attributes.Add("onclick", "window.close(); return false;");

		if(sMode.CompareTo("add")==0)
		{
		    // Sets the hidden mode before the form posts so btnSave_Click knows to insert.
		    btnSave.Attributes.Add("onclick", "document.getElementById(\"currMode\").value='insert';");
		}
		else
		{
		    btnSave.Attributes.Add("onclick", "document.getElementById(\"currMode\").value='save';");
		}

                // Binds the story types first so that the selection made further down from the
                // story's link type has items to match.
                LoadStoryTypes(story);
                OptionAccess oOptionAccess = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(LoginString);
                int newsTypeId = ExternalSessionManagement.GetInterestsTypeId(this);
                // Keywords hold one topic per line; wrapping them in line breaks lets each topic
                // be matched as a whole line, first and last included. For example
                // "Sales\r\nSupport" becomes "\r\nSales\r\nSupport\r\n", where Sales matches but
                // Sale does not.
                string sKeyWords = story.KeyWords.Value.Trim("\r\n".ToCharArray());
                sKeyWords = "\r\n" + sKeyWords + "\r\n";
                OptionList TopicOptions = oOptionAccess.ReadList(82036, "Topics", "", newsTypeId);
                ListItem Current;
                foreach(Option TopicOption in TopicOptions)
                {
                    Current = new ListItem((TopicOption.DisplayValue), TopicOption.FieldValue);
                    Current.Selected = false;
                    // Topics are matched by display text, not by field value, and display text is
                    // also what SetStoryFields stores.
                    if(0 <= sKeyWords.IndexOf("\r\n" + TopicOption.DisplayValue + "\r\n"))
                    {
                        Current.Selected = true;
                    }
                    ckblTopics.Items.Add(Current);
                }                

		txtHeadline.Text = story.Headline.Value;
		txtAbstract.Text = story.Abstract.Value;
		txtStory.Text = story.StoryText.Value;
		// Selects the importance entry whose value equals the story's stored number.
		cmbImportance.SelectedIndex = cmbImportance.Items.IndexOf(cmbImportance.Items.FindByValue(story.Importance.Value.ToString()));
		// Parses the stored date string and shows it in the server culture's short date form; a
		// new item shows today.
		txtDate.Text = DateTime.Parse(story.ReleaseDate.DateValue.ToString()).ToShortDateString();
		// The story-type selection changes only when the stored link type is among the bound
		// options; otherwise the first item, selected by LoadStoryTypes, stays selected.
		ListItem oStorylink = rblStoryType.Items.FindByValue(story.LinkType.Value.ToString());
		if(null != oStorylink)
		{
		    rblStoryType.SelectedIndex = rblStoryType.Items.IndexOf(oStorylink);
		}
	    }
	}
        #endregion

	#region Validators
	/// <summary>
	/// Accepts an abstract of 1 to 1000 characters; 1001 characters fails and marks the page as in
	/// error, so btnSave_Click skips the save.
	/// </summary>
	protected void AbstractValidate(object source, ServerValidateEventArgs args)
	{
	    // max length is 1000 characters (common.mxb# m_AbstractCharLimit)
	    args.IsValid = (args.Value.Length > 0 && args.Value.Length <= 1000);
	    if (!args.IsValid)
	    {
		bIsErrorState = true;
	    }
	}

        /// <summary>
        /// Same pattern as AbstractValidate, with a limit of 9214 characters.
        /// </summary>
        protected void StoryValidate(object source, ServerValidateEventArgs args)
	{
	    // max length is 9214 characters -- these are TEXT (not NTEXT) fields! (common.mxb# m_StoryCharLimit)
	    args.IsValid = (args.Value.Length > 0 && args.Value.Length <= 9214);
	    if (!args.IsValid)
	    {
		bIsErrorState = true;
	    }
	}

	/// <summary>
	/// Accepts any text DateTime.Parse understands whose year is after 1950: 1951-01-01 passes,
	/// 1950-12-31 fails, and unparsable text fails through the catch.
	/// </summary>
	protected void ReleaseDateValidate(object source, ServerValidateEventArgs args)
	{
	    bool bIsValid = false;
	    try
	    {
		DateTime oDT = DateTime.Parse(args.Value);
		// ok, we have a date that DateTime.Parse will swallow.
		// now let's make sure it has a minimally feasible date value.

		// we should be far enough back in time that no one will be working.. (:
		if (1950 < oDT.Year)
		{
		    bIsValid = true;
		}
	    }
	    catch (Exception)
	    {
		bIsValid = false;
	    }
	    args.IsValid = bIsValid;
	    if (!args.IsValid)
	    {
		bIsErrorState = true;
	    }
	}
	#endregion

	#region Validation
	/// <summary> 
	/// Inserts client side script to hot-bind alert checkbox visibility to Importance settings, so that it disappears or appears as appropriate.
	/// </summary>
	/// <param name="bDefaultState">The default visibility of the checkbox.</param>
	private void AddScriptForMakingAlertsCheckBoxVisible(bool bDefaultState)
	{
	    // The generated function hides the alert cell when the first (hidden) importance option is
	    // selected. Otherwise it shows the cell only if bDefaultState was true, a choice written
	    // into the script text when the page is built.
	    String sScriptFunction = "<script language=\"javascript\">" +
		"function SetAlertsVisible()\r\n" +
		"{\r\n" +
		"var Importance = document.getElementById(\"cmbImportance\");\r\n" +
		"var Alerts = document.getElementById(\"chkAlertsCell\");\r\n" +
		"if (Importance.options[0].selected)\r\n" +
		"{\r\n" +
		"Alerts.style.display='none'; \r\n" +
		"}\r\n" +
		"else\r\n" +
		"{\r\n" +
		"Alerts.style.display=" + (bDefaultState?"''":"'none'") + ";\r\n" +
		"}\r\n" +
		"}" +
		"</script>";
	    this.Controls.Add(new LiteralControl(sScriptFunction));
	}

	/// <summary>
	/// Fills the five outputs with defaults, then overrides them from configuration records.
	/// News/EmailAlerts turns alerts on only for the exact text On, and the other News keys replace
	/// the sender and message texts. Alerts are also forced off unless a Sections/News record says
	/// On, so with no records at all the result is alerts off and an empty sender.
	/// </summary>
	private void ReadNewsAlertPreferences(ref bool bAlertsOn, ref string sFrom, ref string sSubjectPrefix, ref string sBodyPrefix, ref string sBodySuffix)
	{
	    bAlertsOn = true;
	    bool bSectionOn = false;
	    sFrom = "";
	    sSubjectPrefix = m_StrMgr.GetString(-1, "MSG_NewsAlertsDefaultSubjectPrefix");
	    sBodyPrefix = m_StrMgr.GetString(-1, "MSG_NewsAlertsDefaultBodyPrefix");
	    sBodySuffix = m_StrMgr.GetString(-1, "MSG_NewsAlertsDefaultBodySuffix");
	    ConfigSettingAccess oAcc = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
	    // Only settings whose application code equals the portal's extended context are read.
	    ConfigSettingList oList = oAcc.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
	    foreach(ConfigSetting Item in oList)
	    {
                if (Item.TaskCode.Value.CompareTo("News") == 0)
                {
                    if (Item.KeyCode.Value.CompareTo("EmailAlerts") == 0)
                    {
                        bAlertsOn = (0 == Item.StringValue.Value.CompareTo("On"));
                    }
                    else if (Item.KeyCode.Value.CompareTo("EmailAlertsFrom") == 0)
                    {
                        sFrom = Item.StringValue.Value;
                    }
                    else if (Item.KeyCode.Value.CompareTo("EmailAlertsSubjectPrefix") == 0)
                    {
                        sSubjectPrefix = Item.StringValue.Value;
                    }
                    else if (Item.KeyCode.Value.CompareTo("EmailAlertsBodyPrefix") == 0)
                    {
                        sBodyPrefix = Item.StringValue.Value;
                    }
                    else if (Item.KeyCode.Value.CompareTo("EmailAlertsBodySuffix") == 0)
                    {
                        sBodySuffix = Item.StringValue.Value;
                    }
                }
                else if (Item.TaskCode.Value.CompareTo("Sections") == 0 && Item.KeyCode.Value.CompareTo("News") == 0)
                {
                    bSectionOn = (0 == Item.StringValue.Value.CompareTo("On"));
                }
	    }
	    if (!bSectionOn)
	    {
		bAlertsOn = false;
	    }
	}
	#endregion
	#endregion

	/// <summary>
	/// Binds the story-type choices from the option list for the item's link type field, relabels
	/// values 1 to 4 with localized text, selects the first entry, and sets the text boxes' length
	/// limits from the item's field limits.
	/// </summary>
	private void LoadStoryTypes(NewsItem story)
	{
	    LoginString = Session["loginString"].ToString();
	    OptionAccess oAccess = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(LoginString);
	    OptionList storyTypes = oAccess.ReadList(story.LinkType);
	    rblStoryType.DataSource = storyTypes;
	    rblStoryType.DataValueField = "FieldValue";
	    rblStoryType.DataTextField = "DisplayValue";
	    rblStoryType.DataBind();

	    foreach(ListItem li in rblStoryType.Items)
	    {
		if(li.Value=="1")
		{
		    li.Text = m_StrMgr.GetString(-1, "GEN_NEWSLINKTYPE_StoryText");
		}
		else if(li.Value=="2")
		{
		    li.Text = m_StrMgr.GetString(-1, "GEN_NEWSLINKTYPE_ExUrl");
		}
		else if(li.Value=="3")
		{
		    li.Text = m_StrMgr.GetString(-1, "GEN_NEWSLINKTYPE_Html");
		}
                else if (li.Value == "4")
                {
                    li.Text = m_StrMgr.GetString(-1, "GEN_NEWSLINKTYPE_KBArticle");
                }
	    }
	    // Default selection; Page_Load replaces it with the story's own type when that type is
	    // found.
	    rblStoryType.SelectedIndex = 0;

	    txtStory.MaxLength = story.StoryText.MaximumCharacters;
	    txtHeadline.MaxLength = story.Headline.MaximumCharacters;
	    txtAbstract.MaxLength = story.Abstract.MaximumCharacters;

	}

	/// <summary>
	/// Copies the posted form values onto item and reports whether importance, story type and
	/// release date could all be parsed. An exception outside the inner try blocks ends the method
	/// and returns whatever bRet held at that point.
	/// </summary>
	private bool SetStoryFields(NewsItem item)
	{
            bool bRet = true;

	    try{
            // Added to perform trim operation since we do validationmax if the fields which may return empty text. we need
            // to clear the spaces in it.
            if (txtHeadline.Text.Trim().Length > 0)
            {
                // A blank or whitespace-only headline leaves the item's existing headline
                // unchanged.
                item.Headline.Value = txtHeadline.Text;
            }
            
            item.Abstract.Value = txtAbstract.Text;
            item.StoryText.Value = txtStory.Text;
            
	    // Rebuilds the keywords from the checked topics, one trimmed display text per line, then
	    // trims trailing line breaks and spaces; checking A and B stores "A\r\nB".
	    item.KeyWords.Value = "";
	    foreach(ListItem Current in ckblTopics.Items)
	    {
		if(Current.Selected && Current.Text.Trim().Length > 0)
		{
		    item.KeyWords.Value += Current.Text.Trim();
		    item.KeyWords.Value += "\r\n";
		}
	    }
	    item.KeyWords.Value = item.KeyWords.Value.Trim("\r\n ".ToCharArray());

	    try
	    {
		item.Importance.Value = Int32.Parse(cmbImportance.SelectedValue);
		// Type 3 is saved as type 1, and any other selected value is stored as it is. A missing
		// selection makes the parse throw, so the method returns false.
		if(3 == Int32.Parse(rblStoryType.SelectedValue))
		{
		    item.LinkType.Value = 1; //treat it as if it were straight StoryText
		}
		else
		{
		    item.LinkType.Value = Int32.Parse(rblStoryType.SelectedValue);
		}
	    }
	    catch
	    {
		bRet = false;
	    }

	    try
	    {
		// Stores the date in a fixed sortable format whatever culture parsed the input; a parse
		// failure shows the date error label.
		item.ReleaseDate.DateValue = DateTime.Parse(txtDate.Text).ToString("yyyy-MM-dd HH:mm:ss.fff");
	    }
	    catch(Exception)
	    {
		lbReleaseDateError.Visible = true;
		bRet = false;
	    }

	    item.UserContext.Value = ExternalSessionManagement.GetPortalExtendedContext(this); 

	    return bRet;
	    }
	    catch
	    {
		return bRet;
	    }
	}

	/// <summary>
	/// Saves a new item, then may send email alerts. Alerts need the checkbox checked, at least one
	/// topic, alerts enabled with a valid sender, and importance above 0. Any exception from the
	/// insert or the alerts shows a browser alert and returns false.
	/// </summary>
	private bool InsertNewsItem(NewsItem item)
	{
	    if(!SetStoryFields(item))
	    {
		return false;
	    }

	    try
	    {
		oAcc.Insert(item);
		if(chkAlerts.Checked && 0 < item.KeyWords.Value.Length)
		{
		    bool bAlertsOn = true; //this was a passed parm in version 6.1 gold
		    string sFrom = "";
		    string sSubjectPrefix = "";
		    string sBodyPrefix = "";
		    string sBodySuffix = "";
		    // Read again here to get the subject and body texts, which Page_Load discarded.
		    ReadNewsAlertPreferences(ref bAlertsOn, ref sFrom, ref sSubjectPrefix, ref sBodyPrefix, ref sBodySuffix);
		    if(bAlertsOn && 0 < item.Importance.Value && 0 < sFrom.Length && Email.IsValidEmailAddress(sFrom))
		    {		    
                        string sRequiredCategory = "";

                        
                        try
                        {
                            // An application setting can name the required category; when it is
                            // absent or empty the portal context decides, with MA_CUSTOMER giving
                            // Customer and any other context giving Partner.
                            sRequiredCategory = System.Configuration.ConfigurationSettings.AppSettings["AlternateRequiredCategory"] ?? "";
                        }
                        catch(Exception )
                        {
                            sRequiredCategory = "";
                        }   

                        if (sRequiredCategory.Length == 0)
                        {
                            // this is the default mechanism
                            if(ExternalSessionManagement.GetPortalContext(this).CompareTo("MA_CUSTOMER") == 0)
                            {
                                sRequiredCategory = "Customer";
                            }
                            else
                            {
                                sRequiredCategory = "Partner";
                            }
                        }
                        
                        oAcc.SendEmailAlerts(item, sFrom, sSubjectPrefix, sBodyPrefix, sBodySuffix, sRequiredCategory, ExternalSessionManagement.GetInterestsTypeId(this));
                    }
		}
		return true;
	    }
	    catch (Exception e)
	    {							
		SessionVars.Alert(this, "ERROR IN NEWS INSERT. Details: " + e.Message);
		return false;
	    }
	}


	/// <summary>
	/// Copies the form values and saves them over the existing item; a failed copy returns false,
	/// and a failed update returns false after a browser alert.
	/// </summary>
	private bool UpdateNewsItem(NewsItem item)
	{
	    if(!SetStoryFields(item))
	    {
		return false;
	    }

	    try	
	    {
		oAcc.Update(item);
		return true;
	    }
	    catch (Exception e)
	    {							
		SessionVars.Alert(this, "ERROR IN NEWS UPDATE. Details: " + e.Message);
		return false;
	    }
	}


	#region Web Form Designer generated code
	/// <summary>
	/// Event handlers are wired before the base initialization runs.
	/// </summary>
	protected override void OnInit(EventArgs e)
	{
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
	    this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
	    this.AbstractValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.AbstractValidate);
	    this.StoryValidator.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.StoryValidate);

	}
	#endregion

    /// <summary>
    /// Runs after validation. With no validation error it inserts or updates according to currMode
    /// and closes the popup on success. If currMode holds neither value nothing is saved and the
    /// window still closes; after a failed save the window stays open.
    /// </summary>
    private void btnSave_Click(object sender, System.EventArgs e)
    {
	    bool bRet = true;
	    if(!bIsErrorState)
	    {
		if(currMode.Value.CompareTo("insert") == 0)
		{
		    bRet = InsertNewsItem(story);
		}
		else if(currMode.Value.CompareTo("save") == 0)
		{
		    bRet = UpdateNewsItem(story);
		}

		if(bRet)
		{
		    this.Page.RegisterStartupScript("closeme", "<script language=javascript>window.close();</script>");
		}
	    }
    }
}
}
