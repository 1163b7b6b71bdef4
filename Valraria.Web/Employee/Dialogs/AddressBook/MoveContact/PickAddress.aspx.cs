/*
 * Dialog page that copies one postal address onto the main address of a target address-book entry.
 * On first load it reads the target entry's addresses. When there are exactly two, the second is
 * copied onto the first and the window closes without showing anything. Otherwise a drop-down
 * lists the target's other addresses, the source entry's first address and its current address,
 * and the text boxes show the chosen address. OK copies the selected address onto the target's
 * first address and closes with return value '1'; Cancel closes with '0'. The session must hold a
 * string resource manager, an AddressBookMaster and a login string, and the query string must
 * carry sourceKey and targetKey.
 */
namespace Valraria.Employee.Dialogs.AddressBook.MoveContact
{
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Administrator.Dbase2;
using Valraria.UICommon;


public class PickAddress : System.Web.UI.Page
{
    /// <summary>
    /// Casts the request context's profile to the default profile type; the cast throws if the
    /// context holds a different profile type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

/// <summary>
/// Sets label, button, title and session-expiry texts from the StrResourceMgr held in session under
/// "StringResourceManager", passing -1 as the first argument each time. It runs from OnInit, so
/// that session entry must exist before any other page code runs. If it is missing, the cast yields
/// null and the first GetString call throws NullReferenceException.
/// </summary>
private void SetInterfaceStrings() {
m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT") ;
interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED") ;
interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON") ;
btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK") ;
btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL") ;
pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_MAILING_ADDRESS") ;
tcAddress.Text = m_StrResMgr.GetString(-1, "FLD_MAILING_ADDRESS_DESCRIPTION_AND_DETAILS") ;
lblDescription.Text = m_StrResMgr.GetString(-1, "GEN_MAILING_ADDRESS_DESCRIPTION") ;
lblDepartment.Text = m_StrResMgr.GetString(-1, "GEN_MAILING_ADDRESS_DEPARTMENT") ;
lblDivision.Text = m_StrResMgr.GetString(-1, "GEN_MAILING_ADDRESS_DIVISION") ;
lblAddress1.Text = m_StrResMgr.GetString(-1, "GEN_MAILING_ADDRESS_ADDRESS1") ;
lblAddress2.Text = m_StrResMgr.GetString(-1, "GEN_MAILING_ADDRESS_ADDRESS2") ;
lblCity.Text = m_StrResMgr.GetString(-1, "GEN_MAILING_ADDRESS_CITY") ;
lblStProv.Text = m_StrResMgr.GetString(-1, "GEN_MAILING_ADDRESS_STPROV") ;
lblZIPPostal.Text = m_StrResMgr.GetString(-1, "GEN_MAILING_ADDRESS_ZIPPOSTAL") ;
lblCountry.Text = m_StrResMgr.GetString(-1, "GEN_MAILING_ADDRESS_COUNTRY") ;
}

protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
protected System.Web.UI.WebControls.Panel panelExpiredSession;
protected System.Web.UI.WebControls.TableCell tcAddress;
protected System.Web.UI.WebControls.Label lblDescription;
protected System.Web.UI.WebControls.DropDownList ddlDescription;
protected System.Web.UI.WebControls.Label lblDepartment;
protected System.Web.UI.WebControls.TextBox tbDepartment;
protected System.Web.UI.WebControls.Label lblDivision;
protected System.Web.UI.WebControls.TextBox tbDivision;
protected System.Web.UI.WebControls.Label lblAddress1;
protected System.Web.UI.WebControls.TextBox tbAddress1;
protected System.Web.UI.WebControls.Label lblAddress2;
protected System.Web.UI.WebControls.TextBox tbAddress2;
protected System.Web.UI.WebControls.Label lblCity;
protected System.Web.UI.WebControls.TextBox tbCity;
protected System.Web.UI.WebControls.Label lblStProv;
protected System.Web.UI.WebControls.TextBox tbStProv;
protected System.Web.UI.WebControls.Label lblZIPPostal;
protected System.Web.UI.WebControls.TextBox tbZIPPostal;
protected System.Web.UI.WebControls.Label lblCountry;
protected System.Web.UI.WebControls.TextBox tbCountry;
protected System.Web.UI.WebControls.Table Table1;
protected System.Web.UI.WebControls.Button btnOK;
protected System.Web.UI.WebControls.Button btnCancel;
protected System.Web.UI.HtmlControls.HtmlForm Form1;
	private string LoginString;

	private AddressBookMaster abMaster;
	private AbEntryAccess abAccess;
	private AddressAccess addrAccess;

	/// <summary>
	/// Read from the query string on every request: targetKey names the entry whose first address
	/// is overwritten, and sourceKey names the entry whose addresses are offered as extra choices.
	/// </summary>
	private string sourceKey;
	private string targetKey;

    protected string interfaceStringDialogTitle = "";
    protected string interfaceStringSessionTimeout = "";
    protected string interfaceStringSessionExpired = "";
    protected string interfaceStringExpireReason = "";

    private StrResourceMgr m_StrResMgr;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		try
		{
			// If CheckLogin throws, only the expired-session panel is shown and nothing below
			// runs, including the first-load setup.
			LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
		}
		catch
		{
			panelExpiredSession.Visible = true;
			return;
		}

		// Retrieve the session variables
		abMaster = (AddressBookMaster)Session["maxAb"];
		// Calling ToString on a missing session entry or query string value throws
		// NullReferenceException, which is not caught here.
		LoginString = Session["loginString"].ToString();

		// Database access layer
		abAccess = abMaster.CreateAbEntryAccess(LoginString);
		addrAccess = abMaster.CreateAddressAccess(LoginString);

		// Querystring keys
		sourceKey = Request.QueryString["sourceKey"].ToString();
		targetKey = Request.QueryString["targetKey"].ToString();

		// Do not do first time setup if post back

		if (!IsPostBack)
		{
			string mainAddressKey = "";
			string alternateAddressKey = "";

			// With exactly one address besides the main one there is nothing to choose, so it is
			// copied straight onto the main address and the dialog closes with '1'.
			if (OnlyOneAlternateAddress(targetKey, ref mainAddressKey, ref alternateAddressKey))
			{
				CopyAddress(alternateAddressKey, mainAddressKey);
				CloseDialog();
			}
			else
			{
				BindDescriptionDropDownList(targetKey, sourceKey);
				PopulateFields();

			}
		}
	}

	/// <summary>
	/// Reads every address for the entry key. When there are exactly two, index 0 is treated as the
	/// main address and index 1 as the alternate, and the method returns true with both keys. Any
	/// other count, or an exception from the read, returns false and leaves the ref arguments
	/// unchanged. For example, three addresses give false, so the caller shows the picker.
	/// </summary>
	private bool OnlyOneAlternateAddress(string ABEntryKey, ref string mainAddressKey, ref string alternateAddressKey)
	{
		bool onlyOneAlternateAddress = false;

		try
		{
			AddressList addrs = addrAccess.ReadList(Search.KEY(ABEntryKey));

			if (addrs.Count == 2)
			{
				onlyOneAlternateAddress = true;
				mainAddressKey = addrs[0].Key;
				alternateAddressKey = addrs[1].Key;
			}

		}
		catch
		{
			return onlyOneAlternateAddress;
		}
		return onlyOneAlternateAddress;
	}

	private void CopyAddress(string fromAddressKey, string toAddressKey)
	{

		try
		{

			AddressList fromAddrs = addrAccess.ReadList(Search.KEY(fromAddressKey));
			AddressList toAddrs = addrAccess.ReadList(Search.KEY(toAddressKey));

			if(fromAddrs.Count>0 && toAddrs.Count>0)
			{

				Address fromAddr = fromAddrs[0];
				Address toAddr = toAddrs[0];
		
				toAddr.AddressLine1.Value = fromAddr.AddressLine1.Value;
				toAddr.AddressLine2.Value = fromAddr.AddressLine2.Value;
				toAddr.City.Value = fromAddr.City.Value;
				toAddr.StateProvince.Value = fromAddr.StateProvince.Value;
				toAddr.ZipCode.Value = fromAddr.ZipCode.Value;
				toAddr.Country.Value = fromAddr.Country.Value;
				
				addrAccess.Update(toAddr);
			}

		}
		catch{}

	}


	/// <summary>
	/// Builds the choices in this order: every target address after index 0, then the source's
	/// first address, then the source's current address when its key differs from that first one.
	/// Item values are address keys, which PopulateFields and btnOK_Click read back. Exceptions are
	/// shown to the user as an alert with the full exception text.
	/// </summary>
	private void BindDescriptionDropDownList(string targetKey, string sourceKey)
	{

		try
		{

			ddlDescription.Items.Clear();

			AddressList sourceAddrs = addrAccess.ReadList(Search.KEY(sourceKey));

			AddressList targetAddrs = addrAccess.ReadList(Search.KEY(targetKey));

			for (int i=0; i < targetAddrs.Count; i++)
			{
				// Index 0 is skipped because it is the address that gets overwritten.
				if(i>0)
				{
					ddlDescription.Items.Add(new System.Web.UI.WebControls.ListItem(targetAddrs[i].Description.Value, targetAddrs[i].Key));
				}
			}

			if(sourceAddrs.Count>0)
			{

				AbEntry abEntry = GetEntryByKey(sourceKey);
				Address sourceAddr = sourceAddrs[0];

				// Add the source contact's mailing address
				ddlDescription.Items.Add(new System.Web.UI.WebControls.ListItem(sourceAddr.Description.Value, sourceAddr.Key));

				// If the source contact's current address differs, add it too
				string currentAddrKey = abEntry.CurrentAddress.Key;
				if(sourceAddr.Key != currentAddrKey)
				{
					AddressList sourceCurrentAddrs = addrAccess.ReadList(Search.KEY(currentAddrKey));

					if(sourceCurrentAddrs.Count>0)
					{
						ddlDescription.Items.Add(new System.Web.UI.WebControls.ListItem(sourceCurrentAddrs[0].Description.Value, sourceCurrentAddrs[0].Key));
					}
				}
			}
		}
		catch (Exception ex)
		{
			SessionVars.Alert(this, ex.ToString());
		}

	}

	/// <summary>
	/// Returns the first entry matching the key, or a new empty AbEntry when none matches, so
	/// callers never get null from here.
	/// </summary>
	private AbEntry GetEntryByKey(string key)
	{
		AbEntryList abEntries=abAccess.ReadList(Search.KEY(key));
		if (abEntries.Count>0)
		{
			return abEntries[0];
		}
		else
		{
			return new AbEntry();
		}
	}

	/// <summary>
	/// Department and division are cleared first. They are refilled only when the target entry is
	/// an individual and the selected key belongs to one of the target's own addresses. Example:
	/// with target addresses A0 and A1 and source address S0, picking A1 fills them from the target
	/// individual, while picking S0 leaves them blank.
	/// </summary>
	private void PopulateFields()
	{
		// Populate the department and division fields
		tbDepartment.Text = "";
		tbDivision.Text = "";

		// On first load nothing has been selected yet, so a non-empty drop-down reports its first
		// item's value.
		string currentAddressKey = ddlDescription.SelectedValue;

		AbEntry abEntry = GetEntryByKey(targetKey);

		AddressList addrs = addrAccess.ReadList(Search.KEY(targetKey));

		if(addrs.Count>0 && MaxData.IsIndividual(abEntry))
		{
			foreach (Address address in addrs)
			{
				if(address.Key == currentAddressKey)
				{
					Individual individual = (Individual)abEntry;
					tbDepartment.Text = individual.Department.Value;
					tbDivision.Text = individual.Division.Value;
				}
			}
		}

			// Populate address fields

		AddressList currentAddrs = addrAccess.ReadList(Search.KEY(currentAddressKey));
		// If the selected key finds no address, the address boxes keep whatever text they already
		// held.
		if(currentAddrs.Count>0)
		{
			tbAddress1.Text 	= currentAddrs[0].AddressLine1.Value;
			tbAddress2.Text 	= currentAddrs[0].AddressLine2.Value;
			tbCity.Text 		= currentAddrs[0].City.Value;
			tbStProv.Text 		= currentAddrs[0].StateProvince.Value;
			tbZIPPostal.Text 	= currentAddrs[0].ZipCode.Value;
			tbCountry.Text 		= currentAddrs[0].Country.Value;
		}

	}

	/// <summary>
	/// SetInterfaceStrings runs before InitializeComponent and base.OnInit. The two button handlers
	/// are attached here; the drop-down's change handler is not.
	/// </summary>
	protected override void OnInit(EventArgs e)
	{
        SetInterfaceStrings();
		//
		// CODEGEN: This call is required by the ASP.NET Web Form Designer.
		//
		InitializeComponent();
		base.OnInit(e);

		btnOK.Click += new EventHandler(btnOK_Click);
		btnCancel.Click += new EventHandler(btnCancel_Click);
	}
	
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{    
	}

	private void btnOK_Click(object sender, System.EventArgs e)
	{
		// Check for new session
		if ((Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null))
		{
			panelExpiredSession.Visible=true;
			return;
		}

		string toAddressKey = ddlDescription.SelectedValue;

		string fromAddressKey = "";
		AddressList addrs = addrAccess.ReadList(Search.KEY(targetKey));
		if(addrs.Count>0)
		{
			fromAddressKey = addrs[0].Key;
		}
		// CopyAddress takes the source key first, so the selected drop-down address is what gets
		// read and the target's first address is what gets overwritten. If the target has no
		// addresses, the second key stays empty.
		CopyAddress(toAddressKey, fromAddressKey);

		CloseDialog();
	}

	private void btnCancel_Click(object sender, System.EventArgs e)
	{
		// Closes the window with returnValue '0', which distinguishes a cancel from the '1' that
		// CloseDialog sets.
		ClientScript.RegisterStartupScript(this.GetType(), "CloseDialog", SessionVars.ScriptEnclose("window.returnValue='0'; window.close();"));
	}

	protected void ddlDescription_OnSelectedIndexChanged(object sender, System.EventArgs e)
	{
		PopulateFields();
	}

	private void CloseDialog()
	{
		// Registered as a startup script, so it runs in the browser after the page renders. It
		// uses the same key as Cancel, and only one of the two is registered in any request.
		ClientScript.RegisterStartupScript(this.GetType(), "CloseDialog", SessionVars.ScriptEnclose("window.returnValue='1'; window.close();"));
	}


}

}
