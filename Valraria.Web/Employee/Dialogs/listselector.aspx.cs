/*
 * Shows a dialog for picking a phone-call subject from a configurable option list and hands the
 * chosen name back to the window that opened it. OnInit runs first and loads the string resource
 * manager from session. Page_Load relies on it to show either an expired-session panel or the main
 * form. BindSubjectList finds the subject field definition, has ReadUdfSetup locate its setup
 * among several entity tables, then sorts the items and fills the drop-down. Pressing OK emits a
 * script that sets window.returnValue to the selected value and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Collections;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.Comparers;
using Valraria.Administrator;


/// <summary>
/// Summary description for listselector.
/// </summary>
public partial class Dialogs_ListSelector : System.Web.UI.Page, IRequiresSessionState
{
    // Delegate definistion for Reading UDF Setup list
    private delegate UdfSetupList ReadSomeUdfSetupList( string searchString, bool readItems );
	/// <summary>
	/// Id passed to UdfManager.GetMyUdfByID to pick the subject field out of the definition list.
	/// </summary>
	private const int OPTIONLIST_PHONE_SUBJECT	= 60003;

    #region Protected Properties
    protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;

    protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedSubject;
    protected System.Web.UI.WebControls.Panel panelExpiredSession;
    protected System.Web.UI.WebControls.Label lblField;
    protected System.Web.UI.WebControls.TextBox txtField;
    protected System.Web.UI.WebControls.Label lblValue;
    protected System.Web.UI.WebControls.DropDownList ddlSubject;
    protected System.Web.UI.WebControls.Button btnOk;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel mainPanel;

    protected string            interfaceStringSessionTimeout = "";
    protected string            interfaceStringSessionExpired = "";
    protected string            interfaceStringExpireReason = "";
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedIndex;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    #endregion Protected Members

    #region Private Members
	/// <summary>
	/// Assigned from session in Page_Load only after the session check passes, so it is unset when
	/// the expired panel is shown.
	/// </summary>
	private AddressBookMaster	abMaster;
	private string				sLoginString;
	/// <summary>
	/// Taken from session in OnInit, before Page_Load, so both the expired and normal paths can
	/// look up interface strings.
	/// </summary>
	private StrResourceMgr		m_StrResMgr;
    #endregion Private Members

    #region Public Properties
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    } 
    #endregion Public Properties

    #region Private Methods
	private void SetInterfaceStrings()
	{
		lblField.Text		= m_StrResMgr.GetFieldLabel( -1, "GEN_Field" );
		lblValue.Text		= m_StrResMgr.GetFieldLabel( -1, "GEN_Value" );
			            
		btnOk.Text			= m_StrResMgr.GetString( -1, "GEN_DIALOG_OK" );
		btnCancel.Text		= m_StrResMgr.GetString( -1, "GEN_DIALOG_CANCEL" );

		pageTitle.Text		= m_StrResMgr.GetString( -1, "GEN_PHONE_SELECT_SUBJECT_TITLE" );
	}

    /// <summary>
    /// Create a new data table to show all possible subjects by get all created one
    /// </summary>
	private void BindSubjectList(string sCurrentSubject)
	{
        Valraria.Employee.MyUdf myUdf;
		UdfSetupTable udfSetupTable;
        UdfSetupTableItemList lstUDFSetupItems;
        DetailFieldAccess detailFieldAccess = abMaster.CreateDetailFieldAccess( sLoginString );
        
        // Index 0 is always a blank entry, so an empty selection is possible and maps to an empty
        // return value.
        ddlSubject.Items.Clear();
        ddlSubject.Items.Add(new ListItem("",""));
        if (((User)Session["loggedInUser"]).Rights.AllowModifySystemTables.Value)
        {
            // The edit-list entry and its onchange hook are added only for users allowed to modify
            // system tables; the client function EditSubjectList handles that choice.
            ListItem oItem = new ListItem("[" + m_StrResMgr.GetString(-1, "GEN_TIMER_EDITLIST") + "...]", "EditList");
            ddlSubject.Items.Add(oItem);
            ddlSubject.Attributes.Add("onchange", "EditSubjectList();");
        }
        // Read the UDFDefinitionList
        UdfDefinitionList udfDefinitionList = detailFieldAccess.ReadUdfDefinitionAndUdfList(new AbEntry().Key, true);

        // Get the Subject from the PhoneCall UDF
        myUdf = UdfManager.GetMyUdfByID(udfDefinitionList, OPTIONLIST_PHONE_SUBJECT);

        // When no subject field is defined, the list keeps only its leading fixed entries.
        if (myUdf.Key != null)
        {
            udfSetupTable = (UdfSetupTable)this.ReadUdfSetup(myUdf.Key);
            lstUDFSetupItems = this.SortUdfSetupTableItemList(udfSetupTable.Items );
            
            foreach(UdfSetupTableItem udfSetupTableItem in lstUDFSetupItems)
            {
                // Adding a plain string makes text and value equal, so SelectedValue on OK and the
                // currentSubject match below both work on subject names.
                ddlSubject.Items.Add(udfSetupTableItem.Name.Value);
            }
        }

        // Select the current subject
        if (!sCurrentSubject.Equals(string.Empty))
        {
            // The SelectedValue setter throws when the value is not among the items; the exception
            // is swallowed, so an unknown subject leaves the default selection.
            try
            {
                ddlSubject.SelectedValue= sCurrentSubject;
            }
            catch (System.Exception ex)
            {
            }
        }
        // Applied after the subject match, so a posted hidden index takes precedence over
        // currentSubject.
        if (!hidSelectedIndex.Value.Equals(string.Empty))
        {
            // The +2 skips the blank entry and the edit-list entry, e.g. hidden value "0" selects
            // index 2, the first sorted subject.
            ddlSubject.SelectedIndex = Convert.ToInt16(hidSelectedIndex.Value) + 2;
        }
	}

    /// <summary>
    /// Read Default's UDF setup items
    /// </summary>
	private UdfSetup ReadUdfSetup(string UdfSetupKey)
	{		
		UdfAccess udfAccess = abMaster.CreateUdfAccess( (string)Session["loginString"] );
		// Readers are tried in this order; the loop stops at the first that returns a non-empty
		// list. For example, if the address-book reader returns nothing and the case reader finds
		// one setup, that setup is used and the remaining readers are not called.
		ReadSomeUdfSetupList[] gets = new ReadSomeUdfSetupList[] 
        { 
            new ReadSomeUdfSetupList( udfAccess.ReadAbEntryUdfSetupList ), 
            new ReadSomeUdfSetupList( udfAccess.ReadCSCaseUdfSetupList ), 
            new ReadSomeUdfSetupList( udfAccess.ReadOpportunityUdfSetupList ), 
            new ReadSomeUdfSetupList( udfAccess.ReadCampaignUdfSetupList ), 
            new ReadSomeUdfSetupList( udfAccess.ReadUserUdfSetupList ) 
        };
        UdfSetupList udfSetupList    = null;
		
		// Read UDF setup from the one of many object tables that contains the active UDF setup		
		for( int i = 0; ( i < gets.Length ) && ( udfSetupList == null || udfSetupList.Count == 0 ); i++ )
            udfSetupList = gets[i]( string.Format( Search.KEY( UdfSetupKey ) ), true );

		// Returns the first matching setup, or null when every reader came back empty.
		if( udfSetupList.Count > 0 )		
			return udfSetupList[0];
		else 
            return null;
	}

	/// <summary>
	/// Sorts a copy through an ArrayList with UdfSetupTableItemComparer and returns a new list,
	/// leaving the passed list in its original order.
	/// </summary>
	private UdfSetupTableItemList SortUdfSetupTableItemList(UdfSetupTableItemList oList)
	{
		ArrayList oSortedArrayList = new ArrayList(oList);
        oSortedArrayList.Sort(new UdfSetupTableItemComparer());
		UdfSetupTableItemList oSortedList = new UdfSetupTableItemList();
		foreach (UdfSetupTableItem oItem in oSortedArrayList)
		{
			oSortedList.Add(oItem);
		}

		return oSortedList;
	}
#endregion Private Methods

    #region Event Handlers
	protected void Page_Load(object sender, EventArgs e)
	{
		// A new session or a missing login string or address-book master means the session has
		// lapsed, so only the expired panel with the dialog title is shown.
		if( Session.IsNewSession || Session[ "loginString" ] == null || Session[ "maxAb" ] == null )
		{
			panelExpiredSession.Visible			= true;
			mainPanel.Visible					= false;
			pageTitle.Text						= m_StrResMgr.GetString( -1, "GEN_PHONE_SELECT_SUBJECT_TITLE" );
			return;
		}

		SetInterfaceStrings();

		sLoginString		            = Session[ "loginString" ] as string;
		abMaster			            = (AddressBookMaster)Session[ "maxAb" ];
        if (Request.QueryString["parent"] != null)
        {
            string sCallerScreen = Request.QueryString["parent"];
            // When a parent is given, the field box gets a fixed caption.
            txtField.Text = "Subject List";
        }
        string sCurrentSubject = "";
        if (Request.QueryString["currentSubject"] != null)
        {
            sCurrentSubject = Request.QueryString["currentSubject"];
        }
        BindSubjectList(sCurrentSubject);
	}

    /// <summary>
    /// Runs before Page_Load, which is why the resource manager and session-expiry strings are
    /// ready there; it also wires the OK handler.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        interfaceStringSessionTimeout   = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
        interfaceStringSessionExpired   = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
        interfaceStringExpireReason     = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

        this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
    }

    /// <summary>
    /// The selected value is JavaScript-string encoded before being embedded in the quoted script,
    /// so quotes in a subject name cannot end the string early.
    /// </summary>
    private void btnOk_Click(object sender, System.EventArgs e)
    {
        // Register a script to close the window
        Page.ClientScript.RegisterClientScriptBlock(GetType(),"__close",
            "window.returnValue='" +	HttpUtility.JavaScriptStringEncode(ddlSubject.SelectedValue) + "'; window.close();",true);
    }
    #endregion Event Handlers
}
