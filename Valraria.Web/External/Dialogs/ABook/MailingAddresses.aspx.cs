/*
 * Shows the mailing addresses of the address-book entry stored in Session["CurrentEntryForMA"] and
 * lets the user add, modify, delete and select one of them. Page_Load sets the interface strings,
 * reads the session settings and wires each button according to the user's rights on every
 * request, but fills the list only on the first request. After that, each button handler
 * repopulates the list once its change is made. The chosen address key is kept in
 * Session["SELECTED_MA"] between requests. PopulateForm also emits a client array, addressDetails,
 * whose indexes follow the list box items, so the client-side preview can show the chosen address
 * as HTML.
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
using Valraria.External;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.External.StaticClasses;

namespace Valraria.External.Dialogs.ABook
{
	public class MailingAddresses : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidLabelSelMailAddr;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidLabelAvailMailAddr;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedIndex;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedAddress;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SelectedAddress;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SelectedAddressIndex;

		protected System.Web.UI.WebControls.Label Label1;
		
		protected System.Web.UI.WebControls.CheckBox ReceivesMailCheckBox;
		
		protected System.Web.UI.WebControls.Table CorrespondenceTable;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.ListBox AddressesListBox;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.TableRow Tablerow1;
		protected System.Web.UI.WebControls.Button ModifyButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Button SelectButton;
		protected System.Web.UI.WebControls.Table Table2;
	
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Literal Literal1;
		protected System.Web.UI.WebControls.TableCell SelectedMATextBox;
		protected System.Web.UI.WebControls.Table Table2x;
		protected System.Web.UI.WebControls.CheckBox UseCompanyNameCheckBox;
		protected System.Web.UI.WebControls.Table Table3;

		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;

		
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Session key for a flag. When the flag is true, the dialog offers only a Close button,
		/// with OK hidden and Cancel relabelled. Both OK and Cancel remove the flag, so the next
		/// time the dialog opens it shows OK and Cancel again.
		/// </summary>
		private const string MA_CHANGES = "MA_CHANGES";

		#region Utilitis functions

		/// <summary>
		/// These access objects are rebuilt from the session by DoGeneralSettingsOnLoad on every
		/// request. That call must run before PopulateForm or any button handler touches abAccess
		/// or addrAccess.
		/// </summary>
		Valraria.Data.AddressBookMaster		addressBookMaster;
		Valraria.Data.OptionAccess				optionAccess;
		Valraria.Data.AddressAccess			addrAccess;
		Valraria.Data.AbEntryAccess			abAccess;
		String															LoginString;
		StrResourceMgr												m_StrResMgr;

		/// <summary>
		/// Reads the login string, the portal folder and the address book master from the session.
		/// If a required session value is missing, the ToString or member call throws, and
		/// Page_Load's general catch closes the dialog with return value 0.
		/// </summary>
		private void DoGeneralSettingsOnLoad()
		{
			#region Get essential variables
			LoginString			= Session["loginString"].ToString();

			Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			// The Key request value is optional. Without it, CurrentKey stays "" and PopulateForm
			// leaves the list empty.
			if (Request["Key"] != null)
			{
				CurrentKey = Request["Key"].ToString();
			}
			addressBookMaster	= (Valraria.Data.AddressBookMaster)Session["maxAb"];
			abAccess			= addressBookMaster.CreateAbEntryAccess(LoginString);
			addrAccess			= addressBookMaster.CreateAddressAccess(LoginString);
			optionAccess		= addressBookMaster.CreateOptionAccess(LoginString);
			#endregion
		}

		private void SetImagesURLs()
		{
		}

		private void AssignJavascriptActions()
		{
			Valraria.Data.User user = (Valraria.Data.User)Session["loggedInUser"];
			// The key is placed inside a single-quoted JavaScript string argument. UrlEncode
			// leaves apostrophes unchanged, so they are replaced with %27 to stop an apostrophe
			// from ending the string early.
			string encodedKey = Server.UrlEncode(CurrentKey).Replace("'", "%27");

			AddressesListBox.Attributes.Add("onchange","changePreview()");
			// Each right controls one action. Without insert rights the Add button is hidden.
			// Without modify rights the Modify button, the correspondence table and the
			// company-name checkbox are disabled. Disabled buttons also get an onclick of "return
			// false;" so no client action starts.
			if (user.Rights.MailingAddressInsert.Value) 
			{
				AddButton.Attributes.Add("onclick", "return openMailingAddress('" + encodedKey + "','new')");
			}
			else
			{
				AddButton.Attributes.Add("onclick", "return false;");
				AddButton.Visible = false;
			}

			if (user.Rights.MailingAddressModify.Value)
			{
				ModifyButton.Attributes.Add("onclick", "return openMailingAddress('" + encodedKey + "','edit')");
			}
			else
			{
				ModifyButton.Attributes.Add("onclick", "return false;");
				ModifyButton.Enabled = false;
				CorrespondenceTable.Enabled =false;
				UseCompanyNameCheckBox.Enabled = false;
			}

			if (user.Rights.MailingAddressDelete.Value)
			{
				DeleteButton.Attributes.Add("onclick", "return ConfirmDeletion(\"" + m_StrResMgr.GetString(-1,"MSG_CONFIRM_DEL_MAIL_ADDR") + "\");");
			}
			else
			{
				DeleteButton.Attributes.Add("onclick", "return false;");
				DeleteButton.Enabled = false;
			}

			// In close mode this overrides the Cancel text set earlier by SetInterfaceStrings.
			// That is why Page_Load calls SetInterfaceStrings before this method.
			if((Session[MA_CHANGES] != null && Convert.ToBoolean(Session[MA_CHANGES])))
			{
				btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
				btnOk.Visible = false;
			}
		}

		#endregion

		/// <summary>
		/// Relies on m_StrResMgr, which InitializeComponent loads from the session during OnInit,
		/// so this method cannot run before OnInit. Every string uses resource group -1.
		/// </summary>
		private void SetInterfaceStrings()
		{
			this.Label1.Text = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_CORR_OPTIONS");
			this.Label2.Text = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_DESCRIPTION_ALL");
			this.ReceivesMailCheckBox.Text = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_RECV_MAIL_SENT_TO_CO");
			this.UseCompanyNameCheckBox.Text = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_USE_CO_NAME");
			this.btnOk.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_OK");
			this.btnCancel.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_CANCEL");
			this.AddButton.Text = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_ADD");
			this.ModifyButton.Text = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_MODIFY");
			this.DeleteButton.Text = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_DEL");
			this.SelectButton.Text = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_SEL");
			this.hidLabelAvailMailAddr.Value = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_AVAIL_ADDRESSES");
			this.hidLabelSelMailAddr.Value = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_SEL_ADDRESSES");
			this.pageTitle.InnerText = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDRESSES_TITLE");

			DataBind();
		}

		/// <summary>
		/// The order matters: interface strings first, then session objects, then the rights and
		/// close-mode overrides. After the first request the list is not refilled here; view state
		/// and the button handlers keep it current.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				SetInterfaceStrings();
				DoGeneralSettingsOnLoad();
				SetImagesURLs();
				AssignJavascriptActions();

				if(!IsPostBack)
				{
					PopulateForm();
				}

				// Make sure that the default OK button is activated when pressing enter in the dialog box
				Valraria.External.StaticClasses.JavaScript.SetDefaultButton(this,btnOk.ID);
			}
			catch (System.UnauthorizedAccessException)
			{
				// An UnauthorizedAccessException closes the dialog with return value 2. Any other
				// failure, including missing session values, closes it with return value 0.
				string script = "\r\n\t\t\t\t\t<script language=javascript>\r\n\t\t\t\t\t\twindow.returnValue = 2;\r\n\t\t\t\t\t\twindow.close();\r\n\t\t\t\t\t</script>";
				Page.RegisterStartupScript("",script);
			}
			catch (System.Exception)
			{
				string script = "\r\n\t\t\t\t\t<script language=javascript>\r\n\t\t\t\t\t\twindow.returnValue = 0;\r\n\t\t\t\t\t\twindow.close();\r\n\t\t\t\t\t</script>";
				Page.RegisterStartupScript("",script);
			}
		}

		private string CurrentKey = "";
		
		/// <summary>
		/// Does nothing unless a key was passed. It also requires the session entry to have been
		/// saved already (a non-empty Creator); otherwise it alerts and closes the window. The
		/// selected key comes from the session if present, or else from the entry's current
		/// address, and that fallback is written back to the session.
		/// </summary>
		private void PopulateForm()
		{
			Table2x.Style.Add("table-layout","fixed");

			if (CurrentKey!="")
			{
				// Get Entry From Session
				String script = "";
				Valraria.Data.AbEntry e = (Valraria.Data.AbEntry)Session["CurrentEntryForMA"];

				if (e == null || e.Creator.Value == "")
				{
					Response.Write("<script language=\"JavaScript\">alert(\"You have to save the entry first.\");window.returnValue='0';window.close();</script>");
					return;
				}

				String selectedAddress;
				if(Session["SELECTED_MA"] == null)
				{
					selectedAddress = e.CurrentAddress.Key;
					Session.Add("SELECTED_MA", selectedAddress);
                }
				else
					selectedAddress = Session["SELECTED_MA"] as string;

				// Each address becomes a list item whose value is the URL-encoded key, which is
				// why the handlers decode or encode keys before comparing them. In the same loop,
				// its preview HTML is added as addressDetails at the same index.
				AddressList addrList		= abAccess.ReadAddressList(e);
				
				System.Collections.IEnumerator enumerator = addrList.GetEnumerator();
				AddressesListBox.Items.Clear();

				script += "\n<script language=javascript>\n";
				script += "\tvar addressDetails = new Array(" + addrList.Count + ");\n\n";

				int index = 0;
				string parentOfContactName = "";
				// For a contact, and only while the company-name box is checked, the parent's name
				// becomes the first preview line. The two checkbox captions are then replaced with
				// fixed English text.
				if( MaxData.IsContact(e) && UseCompanyNameCheckBox.Checked)				
				{
					parentOfContactName = MaxData.findParentNameOfContact(abAccess, e as Valraria.Data.Contact);
					UseCompanyNameCheckBox.Text = "Use parent's name in address";
					ReceivesMailCheckBox.Text = "Receives mail sent to Parent";
				}						
				// Despite its name, this is set only when index is 0, so it holds the first
				// address key. When the list is empty it stays empty.
				string lastAddressKey = string.Empty;
				bool pExist = false;
				while (enumerator.MoveNext())
				{
					Valraria.Data.Address a = (Valraria.Data.Address)enumerator.Current;
					if(index == 0)
						lastAddressKey = a.Key;

					ListItem li = new ListItem(a.Description.Value, Server.UrlEncode(a.Key));

					// A matching item is marked selected, and its position is copied to the
					// SelectedAddressIndex hidden field for the client script.
					if(a.Key == selectedAddress)
					{
						li.Selected = true;
						SelectedAddressIndex.Value = index.ToString();
						pExist = true;
					}

					AddressesListBox.Items.Add(li);

					// CrLf and Comma add a separator only after non-blank parts. Example: parent
					// "", line1 "5 Elm St", line2 "", city "Springfield", state "", country "US",
					// zip "12345". This yields "5 Elm St<br>Springfield<br>US<br>12345", with no
					// comma and no empty lines.
					string details = Server.HtmlEncode(parentOfContactName)
						+ CrLf(parentOfContactName)
						+ Server.HtmlEncode(a.AddressLine1.Value)
						+ CrLf(a.AddressLine1.Value)
						+ Server.HtmlEncode(a.AddressLine2.Value)
						+ CrLf(a.AddressLine2.Value)
						+ Server.HtmlEncode(a.City.Value)
						+ Comma(a.StateProvince.Value)
						+ Server.HtmlEncode(a.StateProvince.Value)
						+ CrLf(a.City.Value + Comma(a.StateProvince.Value) + a.StateProvince.Value)	
						+ Server.HtmlEncode(a.Country.Value)
						+ CrLf(a.Country.Value)
						+ Server.HtmlEncode(a.ZipCode.Value);

					// The HTML-encoded details go into a double-quoted JavaScript string, one
					// element per list item, in list order.
					script += "\taddressDetails[" + index + "] = \"" + details + "\";\n";
					index++;
				}

				// If the stored key no longer matches any address (for example, after a delete),
				// the selection falls back to the first address in the list.
				if(!pExist)
					Session["SELECTED_MA"] = lastAddressKey;

				script += "\n</script>\n";
				// Registered under the fixed key "ArrayDecl", so only one addressDetails
				// declaration is emitted per response.
				Page.RegisterStartupScript("ArrayDecl",script);
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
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
			m_StrResMgr	= (StrResourceMgr)Session["StringResourceManager"];
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
		}




		#endregion

		/// <summary>
		/// The hidden CurrentSelectedAddress field carries the URL-encoded key of the highlighted
		/// address. If that address was the stored selection, the session entry is cleared.
		/// PopulateForm then falls back to the entry's current address, or to the first address
		/// when that one was deleted.
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			if (CurrentSelectedAddress != null)
			{
				string selectedAddress = Server.UrlDecode(CurrentSelectedAddress.Value);
				
				addrAccess.Delete(selectedAddress);

				if(Session["SELECTED_MA"] as string == selectedAddress)
				{
					Session["SELECTED_MA"] = null;
				}

				CurrentSelectedIndex.Value = "0";
				PopulateForm();
			}
			else
			{
				SessionVars.Alert(this, "Select an address to delete");
			}
		}

		/// <summary>
		/// Helper function to create carriage returns
		/// </summary>
		private string CrLf(string s)
		{
			// Returns "<br>" only when s has non-whitespace text. For null, "" or "  " it returns
			// "".
			if (s != null && s.Trim() != "")
			{
				return "<br>";
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Helper function to create commas and space
		/// </summary>
		private string Comma(string s)
		{
			// Returns ", " only when s has non-whitespace text. In PopulateForm, the state value
			// decides whether a comma follows the city.
			if (s != null && s.Trim() != "")
			{
				return ", ";
			}
			else
			{
				return "";
			}
		}

		private void UseCompanyNameCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			PopulateForm();
		}

		/// <summary>
		/// Exact text "Close" gets the helper's close-with-result "1"; any other caption closes
		/// with a plain window.close().
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DoGeneralSettingsOnLoad();
			
			Session.Remove(MA_CHANGES);

			if(btnCancel.Text == "Close")
				JavaScript.CloseWindow(this, "1");
			else
				Page.RegisterStartupScript("", "<script language=javascript> window.close(); </script>");
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			DoGeneralSettingsOnLoad();
			
			Session.Remove(MA_CHANGES);
			JavaScript.CloseWindow(this, "1");
		}

		/// <summary>
		/// Session key holding the key of an address to reselect. The add and modify handlers
		/// remove it after one use.
		/// </summary>
		private const string LastModifiedMA_SessionID = "__Last_MA";

		/// <summary>
		/// Rebuilds the list, then selects the address whose key is stored under
		/// LastModifiedMA_SessionID. The key is URL-encoded to match the item values. Resetting
		/// SelectedIndex to -1 first clears the old selection, so SelectedIndex then reports the
		/// new item's position. The session value is removed even when no item matches.
		/// </summary>
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			PopulateForm();

			if(Session[LastModifiedMA_SessionID] != null)
			{
				ListItem li = AddressesListBox.Items.FindByValue(Server.UrlEncode(Session[LastModifiedMA_SessionID] as string));

				Session.Remove(LastModifiedMA_SessionID);

				if (li != null)
				{
					AddressesListBox.SelectedIndex = -1;
					li.Selected = true;
					CurrentSelectedIndex.Value = AddressesListBox.SelectedIndex.ToString();
				}
			}
		}

		/// <summary>
		/// Follows the same steps as AddButton_Click, applied after the modify dialog returns.
		/// </summary>
		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			PopulateForm();

			if(Session[LastModifiedMA_SessionID] != null)
			{
				ListItem li = AddressesListBox.Items.FindByValue(Server.UrlEncode(Session[LastModifiedMA_SessionID] as string));

				Session.Remove(LastModifiedMA_SessionID);

				if (li != null)
				{
					AddressesListBox.SelectedIndex = -1;
					li.Selected = true;
					CurrentSelectedIndex.Value = AddressesListBox.SelectedIndex.ToString();
				}
			}
		}

		/// <summary>
		/// Session.Add replaces any previous value. If nothing is selected, SelectedValue is "", no
		/// item matches, and PopulateForm falls back to the first address.
		/// </summary>
		private void SelectButton_Click(object sender, System.EventArgs e)
		{
			Session.Add("SELECTED_MA", Server.UrlDecode(AddressesListBox.SelectedValue));

			PopulateForm();
		}
	}
}
