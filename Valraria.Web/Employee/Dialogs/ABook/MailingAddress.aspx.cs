/*
 * Edits an existing mailing address, or adds a new one, for one address book entry inside a modal
 * dialog that reports back through window.returnValue. Page_Load reads the entry key, address key,
 * mode and main-address flag from the request, and takes the address book master and login string
 * from the session. If any of that throws, the dialog closes itself at once. Field captions and
 * maximum lengths are applied on every request, but stored values fill the text boxes only on the
 * first request. On OK, SaveInput rereads the entry's addresses, copies the modifiable fields from
 * the text boxes, updates or inserts, and records the key in the session.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.ABook
{
	/// <summary>
	/// Summary description for MailingAddress.
	/// </summary>
	public class MailingAddress : System.Web.UI.Page
	{
		/// <summary>
		/// The lower-cased Mode value is compared against this; any other value, including an empty
		/// or missing Mode, is handled as creating a new address.
		/// </summary>
		private const string MODE_EDIT			= "edit";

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

		//string resource manager
		private StrResourceMgr m_StrResMgr;

		/// <summary>
		/// Taken from the session in DoGeneralSettingsOnLoad and used, with LoginString, to create
		/// the two access objects below.
		/// </summary>
		private AddressBookMaster addressBookMaster;
		private AbEntryAccess abAccess;
		private AddressAccess addrAccess;

		private string LoginString;
		private string CurrentEntryKey = "";
		private string CurrentAddressKey = "";
		/// <summary>
		/// True only when the isMain request value is exactly "1"; combined with edit mode it
		/// disables the description box.
		/// </summary>
		private bool IsMainAddress;
		/// <summary>
		/// ReadFromRequest overwrites this default, and it yields "" rather than null when Mode is
		/// absent.
		/// </summary>
		private string CurrentMode = "new";
		private bool IsEditMode;

		/// <summary>
		/// These strings are filled in OnInit and reach the page markup through the DataBind call
		/// in SetInterfaceStrings.
		/// </summary>
		protected string interfaceStringTitle = "";
		protected string interfaceStringMailAddrDescription = "";
		protected string interfaceStringDescription = "";
		protected string interfaceStringAddr1 = "";
		protected string interfaceStringAddr2 = "";
		protected string interfaceStringCity = "";
		protected string interfaceStringState = "";
		protected string interfaceStringZip = "";
		protected string interfaceStringCountry = "";
		protected string interfaceStringOK = "";
		protected string interfaceStringCancel = "";

		/// <summary>
		/// Runs from OnInit, so the string resource manager must already be in the session before
		/// the page initializes.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			interfaceStringTitle = m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_TITLE");
			interfaceStringMailAddrDescription = m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_DESCRIPTION_DETAILS");
			interfaceStringAddr1 = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_ADDR1");
			interfaceStringAddr2 = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_ADDR2");
			interfaceStringCity = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_CITY_TOWN");
			interfaceStringState = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_STATE_PROV");
			interfaceStringZip = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_ZIP_POSTCODE");
			interfaceStringCountry = m_StrResMgr.GetString(-1, "FLD_MAIL_ADDR_COUNTRY");
			interfaceStringOK = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			interfaceStringCancel = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			// DataBind evaluates the markup's binding expressions, so it must come after every
			// assignment above or the markup would show empty text.
			DataBind();
		}

		/// <summary>
		/// Returns false if reading the session or creating the access objects throws; the
		/// registered script then closes the dialog with returnValue '1' and Page_Load skips all
		/// form setup.
		/// </summary>
		private bool DoGeneralSettingsOnLoad()
		{
			// look for a valid session state
			try
			{
				LoginString = Session["loginString"].ToString();
				this.CurrentEntryKey = this.ReadFromRequest("entrykey");
				this.CurrentAddressKey = this.ReadFromRequest("addresskey");
				this.CurrentMode = this.ReadFromRequest("Mode");
				// Example: isMain=1 gives true; isMain=true, isMain=0 or a missing value gives
				// false.
				this.IsMainAddress = (this.ReadFromRequest("isMain") == "1") ? true : false;
				// ToLower lets "Edit" and "EDIT" match as well.
				this.IsEditMode = (this.CurrentMode.ToLower() == Valraria.Employee.Dialogs.ABook.MailingAddress.MODE_EDIT);

				this.addressBookMaster = (AddressBookMaster)Session["maxAb"];
				this.abAccess = this.addressBookMaster.CreateAbEntryAccess(this.LoginString);
				this.addrAccess = this.addressBookMaster.CreateAddressAccess(this.LoginString);
			}
			catch(System.UnauthorizedAccessException) 
			{
				string s ="\r\n\t\t\t\t\t<script language=javascript>\r\n\t\t\t\t\t\twindow.returnValue = '1';\r\n\t\t\t\t\t\twindow.close();\r\n\t\t\t\t\t</script>";
				this.Page.RegisterStartupScript("",s);
				return false;
			}
			catch(System.Exception) 
			{
				string s =@"
					<script language=javascript>
						window.returnValue = '1';
						window.close();
					</script>";
				
				this.Page.RegisterStartupScript("",s);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Captions and lengths are set on every request, but stored values load only on the first
		/// request, so a postback does not overwrite what the user has typed.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(this.DoGeneralSettingsOnLoad())
			{
				this.SetLabelsAndTextboxes();

				if (!this.IsPostBack)
				{
					this.PopulateForm();
				}						
			}

			// Runs whether or not setup succeeded.
			JavaScript.SetDefaultButton(this,this.btnOk.ID);
		}

		/// <summary>
		/// In edit mode, when no address key matches, the fields stay blank; in new mode an empty
		/// list also leaves them blank.
		/// </summary>
		private void PopulateForm()
		{
			AddressList addresses = this.addrAccess.ReadList( Search.KEY(this.CurrentEntryKey) );

			if (this.IsEditMode)
			{
				foreach (Address addr in addresses)
				{
					if (addr.Key.CompareTo(this.CurrentAddressKey) == 0)
					{
						this.PopulateFields(addr);
						break;
					}
				}
			}
			else if (addresses.Count > 0)
			{
				// it's a new operation
				// default the fields to the main address
				this.PopulateFields(addresses[0]);

				// do not default the description
				this.DescriptionTextbox.Text = String.Empty;
			}
			
		}

		/// <summary>
		/// The description is locked only when editing the main address, so copying defaults from
		/// it in new mode leaves the box editable.
		/// </summary>
		private void PopulateFields(Address addr)
		{
			this.DescriptionTextbox.Text = addr.Description.Value;
			if (this.IsMainAddress && this.IsEditMode)
			{
				this.DescriptionTextbox.Enabled = false;
				this.DescriptionTextbox.CssClass = "toolbar_entry_white_disabled";
			}

			this.Address1Textbox.Text = addr.AddressLine1.Value;
			this.Address2Textbox.Text = addr.AddressLine2.Value;
			this.CityTextbox.Text = addr.City.Value;
			this.StateTextbox.Text = addr.StateProvince.Value;
			this.ZipTextbox.Text = addr.ZipCode.Value;
			this.CountryTextbox.Text = addr.Country.Value;
		}

		/// <summary>
		/// Copies only the fields that report themselves modifiable; the others keep their stored
		/// values whatever the text boxes contain.
		/// </summary>
		private void AssignFields(Address addr)
		{
			AssignString(addr.Description, this.DescriptionTextbox);
			AssignString(addr.AddressLine1, this.Address1Textbox);
			AssignString(addr.AddressLine2, this.Address2Textbox);
			AssignString(addr.City, this.CityTextbox);
			AssignString(addr.StateProvince, this.StateTextbox);
			AssignString(addr.ZipCode, this.ZipTextbox);
			AssignString(addr.Country, this.CountryTextbox);
		}

		private bool Modifiable(MxField oField)
		{
			return oField.Modifiable;
		} 

		private void AssignString(MxString oField, TextBox oTextBox)
		{
			if (Modifiable(oField))
			{
				oField.Value = oTextBox.Text;	
			} 
		}
		
		/// <summary>
		/// The list is read again because the instance that ran PopulateForm is gone by the time
		/// the postback arrives. Edit mode looks up the matching key, and new mode builds an
		/// Address bound to the entry and labelled for the current address book.
		/// </summary>
		private bool SaveInput() 
		{
			try
			{
				AddressList addresses = this.addrAccess.ReadList( Search.KEY(this.CurrentEntryKey) );

				IEnumerator enumer = addresses.GetEnumerator();
				Address addr = null;

				if (this.IsEditMode)
				{
					while (enumer.MoveNext())
					{
						Address candidate = (Address)(enumer.Current);
						if (candidate.Key.CompareTo(this.CurrentAddressKey) == 0)
						{
							addr = candidate;
							break;
						}
					}
				}
				else
				{
					addr = new Address(this.CurrentEntryKey );
					addr.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());					
				}
				

				if( addr != null )
				{
					AssignFields(addr);
					
					if (this.IsEditMode)
					{
						this.addrAccess.Update(addr);
					}
					else
					{
						this.addrAccess.Insert(addr);
					}
				
					// The key is read after Update or Insert, so for a new address it is whatever
					// addr.Key holds once Insert returns; MA_CHANGES marks that something was
					// saved.
					Session["__Last_MA"] = addr.Key;
					Session.Add("MA_CHANGES", true);

					return true;
				}
				else
				{
					// A missing edit target is raised as an exception so that it reaches the same
					// catch and alert as data errors.
					throw new System.Exception("Couldn't find an address by its key - " + this.CurrentAddressKey);
				}
			}
			catch (System.Exception)
			{
				// Every failure, including not-found and data-access errors, is shown to the user
				// as one plain message, and the dialog stays open.
				SessionVars.Alert(this, "Validation error: the address could not be saved.");
				return false;
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The interface strings are set and bound before InitializeComponent and base.OnInit run.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

		}
		#endregion

		/// <summary>
		/// The blank Address only supplies the current address book's captions and maximum lengths;
		/// it is never saved.
		/// </summary>
		private void SetLabelsAndTextboxes()
		{
			Address fieldLabels = new Address();
			
			fieldLabels.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

			this.SetLabelAndTextbox(this.CityLabel, this.CityTextbox, fieldLabels.City);
			this.SetLabelAndTextbox(this.CountryLabel, this.CountryTextbox, fieldLabels.Country); 
			this.SetLabelAndTextbox(this.ZipLabel, this.ZipTextbox, fieldLabels.ZipCode);
			this.SetLabelAndTextbox(this.DescriptionLabel, this.DescriptionTextbox, fieldLabels.Description);
			this.SetLabelAndTextbox(this.Address1Label, this.Address1Textbox, fieldLabels.AddressLine1);
			this.SetLabelAndTextbox(this.Address2Label, this.Address2Textbox, fieldLabels.AddressLine2);
			this.SetLabelAndTextbox(this.StateLabel, this.StateTextbox, fieldLabels.StateProvince);
		}

		private void SetLabelAndTextbox(Label label, TextBox textBox, MxString field)
		{
			// The label renders HTML, so a caption of "City" appears as "City:" followed by a
			// non-breaking space.
			label.Text = field.FieldLabel + ":&nbsp;";
			textBox.MaxLength = field.MaximumCharacters;
		}

		/// <summary>
		/// If saving fails, no script is registered and the dialog stays open with the user's
		/// input.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (this.SaveInput())
			{
				// we're all done, close and return a successful response...
				string s =@"
					<script language=javascript>
						window.returnValue = '1';
						window.close();
					</script>";

				this.Page.RegisterStartupScript(string.Empty, s);
			}
		}

		private string ReadFromRequest(string fieldKey)
		{
			// A missing parameter becomes "", so the comparisons and ToLower in
			// DoGeneralSettingsOnLoad never see null.
			return this.Request[fieldKey] != null ? this.Request[fieldKey].ToString() : "";
		}

		/// <summary>
		/// A returnValue of '0' tells the opener that the dialog was cancelled, unlike the '1' it
		/// gets after a save.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// we're all done, close and return a cancelled response...
			string s =@"
					<script language=javascript>
						window.returnValue = '0';
						window.close();
					</script>";
				
			this.Page.RegisterStartupScript(string.Empty,s);
		}

	}
}
