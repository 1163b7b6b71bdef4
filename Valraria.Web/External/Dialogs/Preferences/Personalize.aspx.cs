/*
 * Builds a read-only personalization dialog for a logged-in portal visitor. It fills every caption
 * from the session's string resource manager, reads the visitor's address book entry and flattens
 * it into one multi-line text block, and shows the visitor's interests one per line. OnInit
 * fetches the string manager from session before Page_Load runs, because every caption and the
 * phone extension label are looked up through it. Page_Load wires each button to client-side
 * script that either opens a modal dialog or closes this window. The Append helpers share one
 * pattern: trim trailing line breaks and spaces, add exactly one newline, then append only
 * non-empty fields.
 */
using System;
using System.Web.SessionState;
using System.Security;

using Valraria.Administrator;
using Valraria.Data;
using Valraria.Web;

namespace Valraria.External.Dialogs.Preferences
{
public partial class Personalize :
		System.Web.UI.Page, IRequiresSessionState
{
	protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
	protected System.Web.UI.WebControls.Button btnEditPersonalInfo;
	protected System.Web.UI.WebControls.Button btnEditInterests;
	protected System.Web.UI.WebControls.TextBox txtAddressInfo;
	protected System.Web.UI.WebControls.TextBox txtInterests;
	protected System.Web.UI.WebControls.Table Table19;
	protected System.Web.UI.WebControls.Table Table2;
	protected System.Web.UI.WebControls.Table Table4;
	protected System.Web.UI.WebControls.Button btnCommunication;
	protected System.Web.UI.WebControls.Button btnPassword;
	protected System.Web.UI.WebControls.Button btnCancel;
	protected System.Web.UI.WebControls.Table Table1;
	protected System.Web.UI.HtmlControls.HtmlForm Form1;
	
	public String PageCaption;
	public String ErrorLine;

	/// <summary>
	/// These three are reset to empty at the start of every load and then left to ReadUDFList. The
	/// two keys go into the edit-dialog URLs, and the value fills the interests box.
	/// </summary>
	private String m_sInterestsUdfKey;
	private String m_sInterestsValue;
	private String m_sDoNotSolicitByUdfKey;

	/// <summary>
	/// Taken from session in InitializeComponent. Every caption and the extension label are fetched
	/// through it, always with -1 as the first argument.
	/// </summary>
	private StrResourceMgr m_StrMgr;

	/// <summary>
	/// Start empty and are filled from string resources in Page_Load. Being protected, they can be
	/// reached by the page markup, which derives from this class.
	/// </summary>
	protected String interfaceStringPersonalize = "";
	protected String interfaceStringPersonalInfo = "";
	protected String interfaceStringInterests = "";
	
	/// <summary>
	/// Typed accessor that casts the request's profile object to the default profile type.
	/// </summary>
	protected System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return (System.Web.Profile.DefaultProfile)Context.Profile;
		}
	}
	
	/// <summary>
	/// Typed accessor that casts the running application object to the site's global application
	/// class.
	/// </summary>
	protected ASP.global_asax ApplicationInstance
	{
		get
		{
			return (ASP.global_asax)Context.ApplicationInstance;
		}
	}
	
	private void AppendAddress( AbEntry oAbEntry, ref String sAddressString )
	{
		String sNewline = "\r\n";

		// Trimming before adding one newline keeps exactly one line break between sections,
		// however the previous text ended, so no blank lines build up.
		sAddressString = sAddressString.TrimEnd("\r\n ".ToCharArray());
		sAddressString = sAddressString + sNewline;
		if(0 < oAbEntry.CurrentAddress.AddressLine1.ToString().Length )
		{
			sAddressString = sAddressString + oAbEntry.CurrentAddress.AddressLine1.ToString();
			sAddressString = sAddressString + sNewline;
		}
		if(0 < oAbEntry.CurrentAddress.AddressLine2.ToString().Length )
		{
			sAddressString = sAddressString + oAbEntry.CurrentAddress.AddressLine2.ToString();
			sAddressString = sAddressString + sNewline;
		}
		// The city/state/zip line is written only if at least one of the three is set. For
		// example, "Springfield", "IL" and "62701" give "Springfield, IL  62701". With no city
		// this becomes "IL  62701", and a zip alone is written as "62701" with no leading spaces.
		if(		0 < oAbEntry.CurrentAddress.City.ToString().Length
			|| 0 < oAbEntry.CurrentAddress.StateProvince.ToString().Length
			|| 0 < oAbEntry.CurrentAddress.ZipCode.ToString().Length )
		{
			sAddressString = sAddressString + oAbEntry.CurrentAddress.City.ToString();
			if( 0 < oAbEntry.CurrentAddress.City.ToString().Length && 0 < oAbEntry.CurrentAddress.StateProvince.ToString().Length )
			{
				sAddressString = sAddressString + ", ";
			}		
			sAddressString = sAddressString + oAbEntry.CurrentAddress.StateProvince.ToString();
			if( 0 < oAbEntry.CurrentAddress.City.ToString().Length || 0 < oAbEntry.CurrentAddress.StateProvince.ToString().Length )
			{
				if( 0 < oAbEntry.CurrentAddress.ZipCode.ToString().Length )
				{
					sAddressString = sAddressString + "  ";				
				}
			}		
			sAddressString = sAddressString + oAbEntry.CurrentAddress.ZipCode.ToString();		
			sAddressString = sAddressString + sNewline;
		}		
		// Country is appended without a trailing newline. The next helper's trim-and-newline step
		// supplies the separator.
		if(0 < oAbEntry.CurrentAddress.Country.ToString().Length )
		{
			sAddressString = sAddressString + oAbEntry.CurrentAddress.Country.ToString();
		}
	}	

	/// <summary>
	/// Writes each non-empty phone of the four on its own line as "Description: number Ext:
	/// extension". The description prefix and the extension part each appear only when that field
	/// is set. The extension label text comes from the resource manager.
	/// </summary>
	private void AppendPhones( AbEntry oAbEntry, ref String sAddressString )
	{
		String sNewline = "\r\n";

		sAddressString = sAddressString.TrimEnd("\r\n ".ToCharArray());
		sAddressString = sAddressString + sNewline;
		if(0 < oAbEntry.Phone1.ToString().Length )
		{
			if(0 < oAbEntry.Phone1Description.ToString().Length )
			{
				sAddressString = sAddressString + oAbEntry.Phone1Description.ToString();
				sAddressString = sAddressString + ": ";
			}
			sAddressString = sAddressString + oAbEntry.Phone1.ToString();
			if(0 < oAbEntry.Phone1Extension.ToString().Length )
			{
				sAddressString = sAddressString + " " + m_StrMgr.GetString( -1, "GEN_TXT_EXT" ) + ": ";
				sAddressString = sAddressString + oAbEntry.Phone1Extension.ToString();
			}
			sAddressString = sAddressString + sNewline;
		}
		if(0 < oAbEntry.Phone2.ToString().Length )
		{
			if(0 < oAbEntry.Phone2Description.ToString().Length )
			{
				sAddressString = sAddressString + oAbEntry.Phone2Description.ToString();
				sAddressString = sAddressString + ": ";
			}
			sAddressString = sAddressString + oAbEntry.Phone2.ToString();
			if(0 < oAbEntry.Phone2Extension.ToString().Length )
			{
				sAddressString = sAddressString + " " + m_StrMgr.GetString( -1, "GEN_TXT_EXT" ) + ": ";
				sAddressString = sAddressString + oAbEntry.Phone2Extension.ToString();
			}
			sAddressString = sAddressString + sNewline;
		}
		if(0 < oAbEntry.Phone3.ToString().Length )
		{
			if(0 < oAbEntry.Phone3Description.ToString().Length )
			{
				sAddressString = sAddressString + oAbEntry.Phone3Description.ToString();
				sAddressString = sAddressString + ": ";
			}
			sAddressString = sAddressString + oAbEntry.Phone3.ToString();
			if(0 < oAbEntry.Phone3Extension.ToString().Length )
			{
				sAddressString = sAddressString + " " + m_StrMgr.GetString( -1, "GEN_TXT_EXT" ) + ": ";
				sAddressString = sAddressString + oAbEntry.Phone3Extension.ToString();
			}
			sAddressString = sAddressString + sNewline;
		}
		if(0 < oAbEntry.Phone4.ToString().Length )
		{
			if(0 < oAbEntry.Phone4Description.ToString().Length )
			{
				sAddressString = sAddressString + oAbEntry.Phone4Description.ToString();
				sAddressString = sAddressString + ": ";
			}
			sAddressString = sAddressString + oAbEntry.Phone4.ToString();
			if(0 < oAbEntry.Phone4Extension.ToString().Length )
			{
				sAddressString = sAddressString + " " + m_StrMgr.GetString( -1, "GEN_TXT_EXT" ) + ": ";
				sAddressString = sAddressString + oAbEntry.Phone4Extension.ToString();
			}
			sAddressString = sAddressString + sNewline;
		}
	}

	/// <summary>
	/// Adds only the first e-mail address, with its description prefix when present. If there is no
	/// address, the text still ends with the newline added here, and that trailing line break stays
	/// in the text box.
	/// </summary>
	private void AppendWeb( AbEntry oAbEntry, ref String sAddressString )
	{
		String sNewline = "\r\n";

		sAddressString = sAddressString.TrimEnd("\r\n ".ToCharArray());
		sAddressString = sAddressString + sNewline;
		if(0 < oAbEntry.EmailAddress1.ToString().Length )
		{
			if(0 < oAbEntry.EmailAddress1Description.ToString().Length )
			{
				sAddressString = sAddressString + oAbEntry.EmailAddress1Description.ToString();
				sAddressString = sAddressString + ": ";
			}
			sAddressString = sAddressString + oAbEntry.EmailAddress1.ToString();
			sAddressString = sAddressString + sNewline;
		}
	}

	/// <summary>
	/// Sets captions, builds the client-side button scripts, then reads the visitor's address book
	/// entry into txtAddressInfo and the interests into txtInterests.
	/// </summary>
	protected void Page_Load(object sender, System.EventArgs e)
	{
		pageTitle.InnerText		= m_StrMgr.GetString( -1, "GEN_PERSONALIZE_DIALOG_TITLE" );		
		interfaceStringPersonalize			= m_StrMgr.GetString( -1, "GEN_PERSONALIZE_HEADER" );		
		interfaceStringPersonalInfo 		= m_StrMgr.GetString( -1, "GEN_PERSONALIZE_PERSONAL_INFO" );		
		interfaceStringInterests 			= m_StrMgr.GetString( -1, "GEN_PERSONALIZE_INTERESTS" );				
		btnCommunication.Text				= m_StrMgr.GetString( -1, "GEN_PERSONALIZE_COMM" );		
		btnPassword.Text					= m_StrMgr.GetString( -1, "GEN_PERSONALIZE_CHANGE_PSWD" );		
		btnCancel.Text						= m_StrMgr.GetString( -1, "GEN_DIALOG_CLOSE" );
		btnEditPersonalInfo.Text			= btnEditInterests.Text = m_StrMgr.GetString( -1, "GEN_DIALOG_EDIT" );

		m_sDoNotSolicitByUdfKey				= "";
		m_sInterestsUdfKey					= "";
		m_sInterestsValue					= "";
		// Must run before the edit-dialog URLs below are built, because they embed
		// m_sInterestsUdfKey and m_sDoNotSolicitByUdfKey. If either key is still empty, its URL
		// ends in "defkey=" with no value.
		ReadUDFList();	

		// This will redirect us to ../../PopupTimeOut.aspx, if the
		// user is not already logged into the system.
		ExternalSessionManagement.CheckMainLogin( this, "../../PopupTimeOut.aspx" );
		
		ExternalSessionManagement.SetupDialogKeypressEvents( this, "" );

		String strOpen;
		String strParams;

		// Add some event handling routines to the appropriate buttons

		String sChangePasswordUrl = ExternalSessionManagement.GetFullPageUrl(  this, "Dialogs/Preferences/ChangePassword.aspx" );

		// SETUP EVENT HANDLER ON BUTTON

		strOpen		= "window.showModalDialog(\"" + sChangePasswordUrl + "\", window, \"";
		strParams	= "edge: Raised; help:no; resizable:no; status:yes; scroll:auto; id:'chpwd'; caption:'WooHoo'; dialogWidth:420px; dialogHeight:338px;";

		String sScriptWithParams	= strOpen + strParams + "\");";

		// SETUP EVENT HANDLER ON BUTTON

		strOpen		= "window.showModalDialog(\"";
		strParams	= "edge:Raised; help:0; resizable:0; status:1; scroll:0; dialogWidth:590px; dialogHeight:320px;";

		// Context 5 with the interests key opens the shared field editor for interests. The script
		// is later attached to btnEditInterests.
		String sEditFieldUrl = ExternalSessionManagement.GetFullPageUrl( this, "Dialogs/EditExternalPortalSystemField.aspx?dlgcontext=5&defkey=" + m_sInterestsUdfKey );
		String sScriptWithParams2	= strOpen + sEditFieldUrl + "\", window, \"" + strParams + "\");";

		// SETUP EVENT HANDLER ON BUTTON

		strOpen		= "window.showModalDialog(\"";
		strParams	= "edge:Raised; help:0; resizable:0; status:1; scroll:0; dialogWidth:590px; dialogHeight:320px;";

		// Same editor in context 7 with the do-not-solicit key. The script is later attached to
		// btnCommunication.
		sEditFieldUrl = ExternalSessionManagement.GetFullPageUrl( this, "Dialogs/EditExternalPortalSystemField.aspx?dlgcontext=7&defkey=" + m_sDoNotSolicitByUdfKey );
		String sScriptWithParams3	= strOpen + sEditFieldUrl + "\", window, \"" + strParams + "\");";
		
		// SETUP EVENT HANDLER ON BUTTON

		String sAddressInfoUrl = ExternalSessionManagement.GetFullPageUrl(  this, "Dialogs/Preferences/AddressInfo.aspx" );

		strOpen		= "window.showModalDialog(\"" + sAddressInfoUrl + "\", window, \"";
		strParams	= "edge: Raised; help:no; resizable:no; status:yes; scroll:auto; id:'chaddr'; caption:'WooHoo'; dialogWidth:550px; dialogHeight:430px;";

		String sScriptWithParams4	= strOpen + strParams + "\");";

		// The reload prefix is added only when refmode is exactly "1" and the session flag is
		// true, with true as the default. A missing refmode yields null, which String.Compare
		// orders before "1", so there is no reload.
		String sCancelBehaviour = "";

		// If the dialog was opened from the system page, and the personalize portlet is still visible, reload it.
		if( String.Compare( Request.QueryString[ "refmode" ], "1" ) == 0
			&& ExternalSessionManagement.GetSessionVariableBool( this, "newsJustShowInterests", true ) )
		{
			// dialogArguments holds the opener window when this page was opened by showModalDialog
			// with window as its argument. Otherwise it falls back to window.opener.
			sCancelBehaviour = 
				"if (null != window.dialogArguments){window.dialogArguments.location.reload(true);} else {window.opener.location.reload(true);} ";
		}

		// Returning false stops the server button from posting back, so Close works entirely in
		// the browser.
		sCancelBehaviour += "window.close(); return false;";

		// Setup button behaviours
		btnCancel.Attributes.Add( "onclick", sCancelBehaviour );
		btnPassword.Attributes.Add( "onclick", sScriptWithParams );
		btnEditInterests.Attributes.Add( "onclick", sScriptWithParams2 );
		btnEditPersonalInfo.Attributes.Add( "onclick", sScriptWithParams4 );

		// Edit Personal Info is shown unless the session flag says otherwise.
		btnEditPersonalInfo.Visible	= ExternalSessionManagement.GetSessionVariableBool( this, "personalizationEditPersInfoVisible", true );

		btnCommunication.Attributes.Add( "onclick", sScriptWithParams3 );
		// Communication is hidden unless the session flag is set, because its default is false.
		btnCommunication.Visible	= ExternalSessionManagement.GetSessionVariableBool( this, "personalizationAllowDoNotSolicitByEdit", false );

		PageCaption = ExternalSessionManagement.GetPortalName( this );
		
		txtAddressInfo.Text = "";

		String sAddressString = "";
		// Depends on the session holding the address book master under "maxAb" and a login string.
		// A missing entry throws here.
		AbEntryAccess oAbEntryAccess = ((AddressBookMaster)Session["maxAb"]).CreateAbEntryAccess(Session["loginString"].ToString());

		// Load personalization data from database

		AbEntryList oAbEntryList;
		// Looks up the single entry whose key is the visitor's key from session. If nothing
		// matches, both Count checks fail and the address box stays empty.
		oAbEntryList = oAbEntryAccess.ReadList("KEY(\""+Session["visitorKey"]+"\")",1);
		if( 0 < oAbEntryList.Count )
		{
			// Matching compares the exact runtime type name. An entry of any other type, including
			// a derived one, matches no branch and leaves the text empty.
			if( oAbEntryList[0].GetType().ToString().CompareTo("Valraria.Data.Company") == 0 )
			{
				Valraria.Data.Company	oCompany = (Valraria.Data.Company)oAbEntryList[0];
				sAddressString = oCompany.CompanyName.ToString();
				AppendAddress( oCompany, ref sAddressString );
				AppendPhones( oCompany, ref sAddressString );
				AppendWeb( oCompany, ref sAddressString );
			}
			else if( oAbEntryList[0].GetType().ToString().CompareTo("Valraria.Data.Individual") == 0 )
			{
				Valraria.Data.Individual	oIndividual = (Valraria.Data.Individual)oAbEntryList[0];
				// Individuals start with full name, then position, department and division, each
				// on its own line when set.
				sAddressString = oIndividual.FullName.ToString();
				if( 0 < oIndividual.Position.ToString().Length )
				{
					sAddressString += "\r\n";
					sAddressString += oIndividual.Position.ToString();
				}
				if( 0 < oIndividual.Department.ToString().Length )
				{
					sAddressString += "\r\n";
					sAddressString += oIndividual.Department.ToString();
				}
				if( 0 < oIndividual.Division.ToString().Length )
				{
					sAddressString += "\r\n";
					sAddressString += oIndividual.Division.ToString();
				}
				AppendAddress( oIndividual, ref sAddressString );
				AppendPhones( oIndividual, ref sAddressString );
				AppendWeb( oIndividual, ref sAddressString );
			}
			else if( oAbEntryList[0].GetType().ToString().CompareTo("Valraria.Data.Contact") == 0 )
			{
				Valraria.Data.Contact	oContact = (Valraria.Data.Contact)oAbEntryList[0];
				sAddressString = oContact.FullName.ToString();
				if( 0 < oContact.Position.ToString().Length )
				{
					sAddressString += "\r\n";
					sAddressString += oContact.Position.ToString();
				}
				if( 0 < oContact.Department.ToString().Length )
				{
					sAddressString += "\r\n";
					sAddressString += oContact.Department.ToString();
				}
				if( 0 < oContact.Division.ToString().Length )
				{
					sAddressString += "\r\n";
					sAddressString += oContact.Division.ToString();
				}
				// Looks up the contact's parent entry to add its company name. Any failure is
				// swallowed so the contact's own details still show.
				try
				{
					AbEntryList oCompanyList = oAbEntryAccess.ReadList("KEY(\""+oContact.ParentKey.ToString()+"\")" );
					if( 0 < oCompanyList.Count )
					{
						AbEntry oEntry = oCompanyList[ 0 ];
						string sParentName = "";
						// A Company parent supplies CompanyName, and so does an Individual parent
						// through its own CompanyName. Any other type leaves the name empty, and
						// nothing is added.
						if( oEntry.GetType().ToString().CompareTo("Valraria.Data.Company")==0 )
						{
							sParentName = ((Valraria.Data.Company)oEntry).CompanyName.ToString();
						}
						else if( oEntry.GetType().ToString().CompareTo("Valraria.Data.Individual")==0 )
						{
							sParentName = ((Valraria.Data.Individual)oEntry).CompanyName.ToString();
						}
						if( 0 < sParentName.Length )
						{
							sAddressString += "\r\n";
							sAddressString += sParentName;
						}
					}
				}
				catch
				{
				}
				AppendAddress( oContact, ref sAddressString );
				AppendPhones( oContact, ref sAddressString );
				AppendWeb( oContact, ref sAddressString );
			}
		}

		txtAddressInfo.Text = sAddressString;
		// Interests are stored comma-separated. For example, "Golf, Sailing" is shown as "Golf"
		// and "Sailing" on separate lines. Only a comma followed by a space is split.
		txtInterests.Text = m_sInterestsValue.Replace( ", ", "\r\n" );
	}
	
	/// <summary>
	/// InitializeComponent runs before base.OnInit, so m_StrMgr is set before Page_Load reads
	/// captions through it.
	/// </summary>
	override protected void OnInit(EventArgs e)
	{
		InitializeComponent();
		base.OnInit(e);
	}

	/// <summary>
	/// Reads the string resource manager from session. Page_Load calls it unchecked, so it must be
	/// present there.
	/// </summary>
	private void InitializeComponent()
	{
		m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session[ "StringResourceManager" ];
	}
}
}
