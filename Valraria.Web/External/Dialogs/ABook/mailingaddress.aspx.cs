/*
 * Shows a modal dialog that edits one mailing address of an address-book entry or creates a new
 * one. On each load it reads the login and address-book master from session and the entry key,
 * address key, mode and main-address flag from the request. It then takes field captions and
 * maximum lengths from the current address book's field definitions. Only the first request fills
 * the text boxes. OK copies the modifiable fields back, updates or inserts the address and closes
 * the window with return value '1'; Cancel closes it with '0', and a setup failure also closes it
 * with '1'.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.External.StaticClasses;

namespace Valraria.External.Dialogs.ABook 
{
	public class MailingAddress : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// The "Mode" request value is lowercased before it is compared with this, so "Edit" also
		/// matches; any other value, including an absent one, means a new address is created.
		/// </summary>
		private const string MODE_EDIT = "edit";

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.TextBox DescriptionTextbox;
		protected System.Web.UI.WebControls.Label Address1Label;
		protected System.Web.UI.WebControls.TextBox Address1Textbox;
		protected System.Web.UI.WebControls.Label Address2Label;
		protected System.Web.UI.WebControls.TextBox Address2Textbox;
		protected System.Web.UI.WebControls.Label CityLabel;
		protected System.Web.UI.WebControls.TextBox CityTextbox;
		protected System.Web.UI.WebControls.Label StateLabel;
		protected System.Web.UI.WebControls.TextBox StateTextbox;
		protected System.Web.UI.WebControls.Label ZipLabel;
		protected System.Web.UI.WebControls.TextBox ZipTextbox;
		protected System.Web.UI.WebControls.Label CountryLabel;
		protected System.Web.UI.WebControls.TextBox CountryTextbox;
		protected System.Web.UI.WebControls.Table MainTable;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private AddressBookMaster addressBookMaster;
		private AbEntryAccess abAccess;
		private AddressAccess addrAccess;
		private string CurrentEntryKey = "";
		private string CurrentAddressKey = "";
		/// <summary>
		/// On a successful load, ReadFromRequest overwrites this and yields "" when "Mode" is
		/// absent, so this default is not what ends up here; only IsEditMode picks the branch.
		/// </summary>
		private string CurrentMode = "new";

		private string LoginString;

		/// <summary>
		/// True only when the request's "isMain" value is exactly "1"; it matters only in edit
		/// mode, where it locks the description.
		/// </summary>
		private bool IsMainAddress;
		private bool IsEditMode;

		protected string interfaceStringTitle = "";
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Runs before the session and request are read, so the dialog has localized captions even
		/// when setup fails; SetLabelsAndTextboxes later replaces the field captions, but not
		/// Label1.
		/// </summary>
		private void SetInterfaceStrings()
		{
			this.interfaceStringTitle = this.m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_TITLE");
						
			this.Label1.Text = this.m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_DESCRIPTION_DETAILS");
			this.DescriptionLabel.Text = this.m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_DESCRIPTION");
			this.Address1Label.Text = this.m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_ADDR1");
			this.Address2Label.Text = this.m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_ADDR2");
			this.CityLabel.Text = this.m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_CITY_TOWN");
			this.StateLabel.Text = this.m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_STATE_PROV");
			this.ZipLabel.Text = this.m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_ZIP_POSTCODE");
			this.CountryLabel.Text = this.m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_COUNTRY");

			this.btnOk.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			this.btnCancel.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		}

		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				// A missing "loginString" session value makes ToString throw, which the general
				// catch below turns into a closed dialog.
				LoginString = Session["loginString"].ToString();
				CurrentEntryKey		= this.ReadFromRequest("entrykey");
				CurrentAddressKey	= this.ReadFromRequest("addresskey");
				CurrentMode			= this.ReadFromRequest("Mode");				
				IsMainAddress = this.ReadFromRequest("isMain") == "1";
				IsEditMode  = CurrentMode.ToLower() == MODE_EDIT;

				addressBookMaster = (AddressBookMaster) Session["maxAb"];
				abAccess = addressBookMaster.CreateAbEntryAccess(LoginString);
				addrAccess = addressBookMaster.CreateAddressAccess(LoginString);
			}
			catch (UnauthorizedAccessException)
			{
				// Both catch blocks queue the same close script with returnValue '1', the value a
				// successful save also returns.
				string script = @"
					<script language=javascript>
						window.returnValue = '1';
						window.close();
					</script>";
				Page.RegisterStartupScript("", script);
				return false;
			}
			catch (Exception)
			{
				string catchscript = @"
					<script language=javascript>
						window.returnValue = '1';
						window.close();
					</script>";
				Page.RegisterStartupScript("", catchscript);
				return false;
			}

			return true;
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// m_StrResMgr is loaded in InitializeComponent during OnInit, so it is ready here.
			SetInterfaceStrings();

			if (DoGeneralSettingsOnLoad())
			{
				SetLabelsAndTextboxes();

				// On postback the boxes are not refilled, so the user's posted text is still there
				// when btnOk_Click runs after Page_Load.
				if (!IsPostBack)
				{
					PopulateForm();
				}
			}

			// Runs even when setup failed and the close script is queued.
			JavaScript.SetDefaultButton(this,this.btnOk.ID);
		}

		private void PopulateForm()
		{
			// Reads every address of the entry and filters in memory; in edit mode, if no key
			// matches, the boxes stay empty.
			AddressList addrList = addrAccess.ReadList(Search.KEY(CurrentEntryKey));
			
			if (IsEditMode)
			{
				foreach(Address oAddr in addrList)
				{
					if (oAddr.Key.CompareTo(CurrentAddressKey) == 0)
					{
						PopulateFields(oAddr);
						break;
					}
				}
			}
			else
			{
				// In new mode an entry with two addresses pre-fills the form from addrList[0]; an
				// entry with none leaves it blank.
				if (addrList.Count > 0)
				{
					// Take the first address and zero out the 
					// description (since we don't want the copied address
					// to have a name)
					PopulateFields(addrList[0]);
					DescriptionTextbox.Text = string.Empty;
				}
			}
		}

		private void PopulateFields(Address addr)
		{
			DescriptionTextbox.Text	= addr.Description.Value;

			// The description of the main address cannot be renamed in edit mode; copied addresses
			// and new ones stay editable.
			if (IsMainAddress && IsEditMode)
			{
				DescriptionTextbox.Enabled = false;
				DescriptionTextbox.CssClass = "toolbar_entry_white_disabled";	 
			}

			Address1Textbox.Text	= addr.AddressLine1.Value;				
			Address2Textbox.Text	= addr.AddressLine2.Value;				
			CityTextbox.Text		= addr.City.Value;						
			StateTextbox.Text		= addr.StateProvince.Value;			
			ZipTextbox.Text			= addr.ZipCode.Value;					
			CountryTextbox.Text		= addr.Country.Value;					
		}

		private void AssignFields(Address addr)
		{
			AssignString(addr.Description, DescriptionTextbox);
			AssignString(addr.AddressLine1, Address1Textbox);				
			AssignString(addr.AddressLine2, Address2Textbox);				
			AssignString(addr.City, CityTextbox);						
			AssignString(addr.StateProvince, StateTextbox);			
			AssignString(addr.ZipCode, ZipTextbox);					
			AssignString(addr.Country, CountryTextbox);					
		}		

		private bool Modifiable(MxField oField)
		{
			return oField.Modifiable;
		}

		/// <summary>
		/// A field that reports itself not Modifiable keeps its stored value, and text typed into
		/// its box is dropped.
		/// </summary>
		private void AssignString(MxString oField, TextBox oTextBox)
		{
			if (Modifiable(oField))
				oField.Value = oTextBox.Text;
		}

		private bool SaveInput()
		{
			try
			{
				// Fetches the list again on each save and looks the address up by
				// CurrentAddressKey; in new mode the list is read but not used.
				AddressList addrList = addrAccess.ReadList(Search.KEY(CurrentEntryKey));
				System.Collections.IEnumerator enumer = addrList.GetEnumerator();
				Address addr = null;

				if (IsEditMode)
				{
					while (enumer.MoveNext())
					{
						Address current = (Address)enumer.Current;
						if (current.Key.CompareTo(CurrentAddressKey) == 0)
						{
							addr = current;
							break;
						}
					}
				}
				else
				{
					// Add a new address
					addr = new Address(CurrentEntryKey);
					// A new Address is built for the entry and given the field labels of the
					// current address book before the form values are copied in.
					addr.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
				}

				if (addr != null)
				{
					AssignFields(addr);

					if (IsEditMode)
						addrAccess.Update(addr);
					else
						addrAccess.Insert(addr);

					// Stores addr.Key as it is after the Update or Insert call; "MA_CHANGES" is
					// set to true on every successful save.
					Session["__Last_MA"] = addr.Key;
					Session.Add("MA_CHANGES", true);

					return true;
				}
				else
					throw new Exception("Couldn't find an address by its key - " + CurrentAddressKey);
			}
			catch (Exception)
			{
				// Every failure, including an edit key that is not found, shows this same message
				// and returns false, so the dialog stays open.
				SessionVars.Alert(this, "Validation error: the address could not be saved.");
				return false;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so the resource manager and click
			// handlers are in place before Page_Load.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_StrResMgr = (Valraria.Administrator.StrResourceMgr)this.Session["StringResourceManager"];

			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}

		/// <summary>
		/// A throwaway Address is created only to read captions and length limits for the current
		/// address book; this runs on every load, postbacks included.
		/// </summary>
		private void SetLabelsAndTextboxes()
		{
			Valraria.Data.Address addr = new Valraria.Data.Address();
			addr.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

			SetLabelAndTextbox(CityLabel, CityTextbox, addr.City);
			SetLabelAndTextbox(CountryLabel, CountryTextbox, addr.Country);						
			SetLabelAndTextbox(ZipLabel, ZipTextbox, addr.ZipCode);					
			SetLabelAndTextbox(DescriptionLabel, DescriptionTextbox, addr.Description);
			SetLabelAndTextbox(Address1Label, Address1Textbox, addr.AddressLine1);				
			SetLabelAndTextbox(Address2Label, Address2Textbox, addr.AddressLine2);				
			SetLabelAndTextbox(StateLabel, StateTextbox, addr.StateProvince);			
		}

		private void SetLabelAndTextbox(Label label, TextBox textBox, MxString field)
		{
			// A FieldLabel of "City" gives the caption "City:&nbsp;".
			label.Text = field.FieldLabel + ":&nbsp;";
			textBox.MaxLength = field.MaximumCharacters;
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// If SaveInput fails, no script is queued and its alert is shown instead.
			if (this.SaveInput())
			{
				string script = @"
					<script language=javascript>
						window.returnValue = '1';
						window.close();
					</script>";
				Page.RegisterStartupScript("", script);
			}
		}

		/// <summary>
		/// Request's indexer looks in the query string, form, cookies and server variables; a
		/// missing key gives "" rather than null.
		/// </summary>
		private string ReadFromRequest(string fieldKey)
		{
			if (Request[fieldKey] != null)
				return Request[fieldKey].ToString();
			else
				return "";
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// returnValue '0' lets the opening page tell a cancel apart from a save or a failed
			// setup, which both return '1'.
			string script = @"
					<script language=javascript>
						window.returnValue = '0';
						window.close();
					</script>";
			Page.RegisterStartupScript("", script);
		}

	}

}
