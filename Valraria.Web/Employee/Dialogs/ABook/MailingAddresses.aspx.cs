/*
 * Runs the mailing-address dialog for one address book entry: it lists the entry's addresses,
 * keeps one as the selected address, and sends the browser a script array of formatted previews.
 * OnInit loads localized strings from the session's string manager. Page_Load then builds data
 * access objects from the session and login string, wires client click handlers according to the
 * user's rights, and fills the list on the first request only. Add, Modify, Select and Delete
 * postbacks rebuild the list themselves. Session keys tie the steps together: CurrentEntryForMA
 * holds the entry, SELECTED_MA the chosen address key, __Last_MA the last changed key, and
 * MA_CHANGES reduces the buttons to Close.
 */
namespace Valraria.Employee.Dialogs.ABook
{
	using System;
	using System.Web.SessionState;
	using System.Web.UI.WebControls;
	using Valraria.Data;

	/// <summary>
	/// Summary description for MailingAddresses.
	/// </summary>
	public class MailingAddresses : System.Web.UI.Page, IRequiresSessionState
	{
		//Interface Strings
		protected string interfaceStringPageTitle		= "";
		protected string interfaceStringAddrDelConfirmation = "";
		protected string interfaceStringCorrOptions     = "";
		protected string interfaceStringDescriptionAll  = "";
		protected string interfaceStringSelAddr         = "";
		protected string interfaceStringSaveFirst       = "";
		protected string interfaceStringRecvMailToParent= "";
		protected string interfaceStringUseCoName       = "";
		protected string interfaceStringOK              = "";
		protected string interfaceStringCancel          = "";
		protected string interfaceStringAdd             = "";
		protected string interfaceStringModify          = "";
		protected string interfaceStringDel             = "";
		protected string interfaceStringSel             = "";

		//Controls
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTitleSelectedAddr;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidTitleAvailableAddr;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedIndex;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentSelectedAddress;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SelectedAddress;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SelectedAddressIndex;
		protected System.Web.UI.WebControls.CheckBox ReceivesMailCheckBox;
		protected System.Web.UI.WebControls.Table CorrespondenceTable;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ListBox AddressesListBox;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button ModifyButton;
		protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Button SelectButton;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Label Literal1;
		protected System.Web.UI.WebControls.TableCell SelectedMATextBox;
		protected System.Web.UI.WebControls.Table Table2x;
		protected System.Web.UI.WebControls.CheckBox UseCompanyNameCheckBox;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Filled in SetInterfaceStrings during OnInit; every later GetString call in this class
		/// depends on that having happened first.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr = null;

		/// <summary>
		/// These four are rebuilt on every request by DoGeneralSettingsOnLoad; the click handlers
		/// can use addrAccess and abAccess because Page_Load runs before postback events are
		/// raised.
		/// </summary>
		private AddressBookMaster addressBookMaster;
		private OptionAccess optionAccess;
		private AddressAccess addrAccess;
		private AbEntryAccess abAccess;
		#region Page Variables

		//From which key did the form originate
		string CurrentKey = "";
		//Current Login State 
		string LoginString;
		#endregion

		#region Valraria.Employee - Non-Supplementary Functions


		/// <summary>
		/// Reads each label with -1 as the first argument to GetString, and writes the two tooltip
		/// texts into hidden inputs so they reach the browser as form values.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Create an instance of StrResourceMgr class to get the
			// culture-specific strings from the database
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

			interfaceStringPageTitle	    = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDRESSES_TITLE");
			interfaceStringCorrOptions	    = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_CORR_OPTIONS");
			interfaceStringDescriptionAll   = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_DESCRIPTION_ALL");
			interfaceStringSelAddr		    = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_SEL_ADDRESSES");
			interfaceStringSaveFirst	    = m_StrResMgr.GetString(-1,"MSG_MAIL_ADDR_SAVE_FIRST");
			interfaceStringRecvMailToParent = m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_RECV_MAIL_SENT_TO_PARENT");
			interfaceStringUseCoName		= m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_USE_CO_NAME");
			interfaceStringOK				= m_StrResMgr.GetString(-1,"GEN_DIALOG_OK");
			interfaceStringCancel			= m_StrResMgr.GetString(-1,"GEN_DIALOG_CANCEL");
			interfaceStringAdd				= m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_ADD");
			interfaceStringModify			= m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_MODIFY");
			interfaceStringDel				= m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_DEL");
			interfaceStringSel				= m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_SEL");

			// Get Tooltip string
			hidTitleAvailableAddr.Value		= m_StrResMgr.GetString(-1, "GEN_AvailableMailingAddr");
			hidTitleSelectedAddr.Value		= m_StrResMgr.GetString(-1, "GEN_SelectedMailingAddr");

			// DataBind runs after every field is assigned, so binding expressions in the page see
			// the localized values rather than the empty defaults.
			DataBind();
		}


		private void DoGeneralSettingsOnLoad()
		{
			// If the session has no loginString, ToString throws, and Page_Load's general catch
			// closes the window with return value 0.
			LoginString = Session["loginString"].ToString();

			//Setup Images
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());


			// CurrentKey stays empty when the request has no Key, and PopulateForm then leaves the
			// list unfilled.
			if (Request["Key"] != null)
				CurrentKey = Request["Key"].ToString();
			addressBookMaster = (AddressBookMaster) Session["maxAb"];
			abAccess = addressBookMaster.CreateAbEntryAccess(LoginString);
			addrAccess = addressBookMaster.CreateAddressAccess(LoginString);

			//Create Option Access
			optionAccess = addressBookMaster.CreateOptionAccess(LoginString);
			// The sorted user list makes a round trip through the session: the cached copy is
			// handed to the option access, and whatever it returns is stored back for the next
			// request.
			optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();
			
		}




		
		private void SetImagesURLs()
		{
		}
			
		
		/// <summary>
		/// Assign Javascript Actions to the Buttons and other controls and set their enable and visible properties
		/// </summary>
		private void AssignJavascriptActions()
		{
			// Notice that we check for rights and disable/hide controls that the user
			// does not have rights for...
			User user = (User) (Session["loggedInUser"]);
			// The key ends up inside a single-quoted JavaScript literal. UrlEncode leaves
			// apostrophes as they are, so each one is replaced by %27 to keep the literal closed
			// only by its own quote.
			string EncodedKey = Server.UrlEncode(CurrentKey).Replace("'", "%27");

			AddressesListBox.Attributes.Add("onchange", "changePreview()");

			// Each right gets a matching client action; without it the button's onclick returns
			// false, so a click never posts back. Add is hidden outright, while Modify and Delete
			// stay visible but disabled. A missing modify right also locks the correspondence
			// table and the company-name checkbox.
			if (user.Rights.MailingAddressInsert.Value)
			{
				string sfunction = "return openMailingAddress('"+ EncodedKey +"','new')";
				AddButton.Attributes.Add("onclick", sfunction);
			}
			else
			{
				AddButton.Attributes.Add("onclick","return false;");
				AddButton.Visible = false;
			}

			if (user.Rights.MailingAddressModify.Value)
			{
				string sfunction = "return openMailingAddress('"+ EncodedKey +"','edit')";
				ModifyButton.Attributes.Add("onclick", sfunction);
			}
			else
			{
				ModifyButton.Attributes.Add("onclick","return false;");
				ModifyButton.Enabled = false;
				CorrespondenceTable.Enabled = false;
				UseCompanyNameCheckBox.Enabled = false;
			}

			if (user.Rights.MailingAddressDelete.Value)
			{
				string sfunction = "return ConfirmDeletion(\"" + m_StrResMgr.GetString(-1,"MSG_CONFIRM_DEL_MAIL_ADDR") + "\");";
				DeleteButton.Attributes.Add("onclick",sfunction);
			}
			else
			{
				DeleteButton.Attributes.Add("onclick", "return false;");
				DeleteButton.Enabled = false;
			}

			// Check to see if form loaded from preview and change cancel button
			if (Session[MA_CHANGES] != null && Convert.ToBoolean(Session[MA_CHANGES]) == true)
			{	
				// When MA_CHANGES is true only a Close button is left; btnCancel_Click recognises
				// this case by comparing its text with the same GEN_DIALOG_CLOSE string.
				btnCancel.Text	= m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
				btnOk.Visible	= false;
			}
		}
		#endregion


		/// <summary>
		/// DoGeneralSettingsOnLoad must run first because AssignJavascriptActions needs CurrentKey
		/// and the session-backed objects. The list is filled only on the first request; on
		/// postbacks each click handler calls PopulateForm itself after making its own change.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try 
			{
				DoGeneralSettingsOnLoad();
				SetImagesURLs();
				AssignJavascriptActions();

				if(!IsPostBack) 
				{
					PopulateForm();
				}

				//Setting default button for this page since it will be displayed in a dialog
				//[No client-side changes needed as long as there is a button]
				StaticClasses.JavaScript.SetDefaultButton(this,btnOk.ID);

			} 
			catch (System.UnauthorizedAccessException) 
			{
				//"2" for users with limited rights
				string script =  "\r\n" + 
					"\t\t\t\t\t<script language=javascript>" + "\r\n" +
					"\t\t\t\t\t\twindow.returnValue = 2;" + "\r\n" +
					"\t\t\t\t\t\twindow.close();" + "\r\n" +
					"\t\t\t\t\t</script>";
				// UnauthorizedAccessException closes the dialog with return value 2, distinct from
				// the 0 used for every other failure below.
				Page.RegisterStartupScript("",script);
			} 
			catch (Exception)
			{
				string script =  "\r\n" + 
					"\t\t\t\t\t<script language=javascript>" + "\r\n" +
					"\t\t\t\t\t\twindow.returnValue = 0;" + "\r\n" +
					"\t\t\t\t\t\twindow.close();" + "\r\n" +
					"\t\t\t\t\t</script>";
				Page.RegisterStartupScript("",script);
			}

		}

		/// <summary>
		/// Builds the list items and, in the same loop, a client array addressDetails whose index n
		/// holds the preview of list item n, so the two stay aligned by position. Nothing is built
		/// when CurrentKey is empty.
		/// </summary>
		private void PopulateForm()
		{
			Table2x.Style.Add("table-layout", "fixed");

			if (CurrentKey != "")
			{
				string pageLoadScript = "";

				AbEntry entry = (AbEntry) (Session["CurrentEntryForMA"]);

				// Either creator or CurrentEntry is invalid
				if (entry == null || entry.Creator.Value == "") 	// Entry being opened currently
				{
					// A missing entry, or one with an empty Creator, gets an alert and the window
					// closes with return value '0' before any address is read.
					Response.Write("<script language=\"JavaScript\">alert(\"" +
						m_StrResMgr.GetString(-1,"MSG_SAVE_ENTRY_FIRST") +"\");window.returnValue='0';window.close();</script>");
					return;
				}				

				string SelectedMA=null;

				// The first time through, the entry's current address becomes the selected one and
				// is stored in the session. Later requests use the stored key, which
				// SelectButton_Click and DeleteButton_Click change.
				if(Session["SELECTED_MA"]==null)
				{
					SelectedMA=entry.CurrentAddress.Key;
					Session.Add("SELECTED_MA",SelectedMA);
				}
				else
				{
					// Update selected MA based on drop down list item
					SelectedMA = Session["SELECTED_MA"] as string;
				}

				// Always load the page based off the selected MA, or the current address if not available
				AddressList addrList = abAccess.ReadAddressList(entry);

				System.Collections.IEnumerator enum1 = addrList.GetEnumerator();
				AddressesListBox.Items.Clear();

				pageLoadScript += "\n<script language=javascript>\n";
				// The array is sized to addrList.Count, and count below fills indexes 0 to Count-1
				// in enumeration order.
				pageLoadScript += "\tvar addressDetails = new Array(" + addrList.Count + ");\n\n";

				int count = 0;

				string sComp = "";
				if(MaxData.IsContact(entry)&&UseCompanyNameCheckBox.Checked)
				{
					sComp = MaxData.findParentNameOfContact(abAccess, (Contact)entry);

					// Update Text for Check Boxes - 01/14/2002
					UseCompanyNameCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_USE_PARENT_NAME");
					ReceivesMailCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_MAIL_ADDR_RECV_MAIL_SENT_TO_PARENT");
				}

				string TemporaryKey = string.Empty;
				bool ResetSelected=false;
				while(enum1.MoveNext())
				{
					Address addr = (Address) (enum1.Current);
					// The first address key is kept as a fallback for when the stored selection
					// matches none of the addresses.
					if(count==0)
					{
						// Get first address key to set as selected key in case the key doesn't exist
						TemporaryKey = addr.Key;
					}

					// The item value is the URL-encoded key. SelectButton_Click decodes it, and
					// the Add and Modify handlers encode their session key to match it with
					// FindByValue.
					ListItem listItem = new ListItem(addr.Description.Value, Server.UrlEncode(addr.Key));

					if (addr.Key == SelectedMA)
					{
						listItem.Selected = true;
						SelectedAddressIndex.Value = count.ToString();
						ResetSelected=true;
					}

					AddressesListBox.Items.Add(listItem);

					string sOutput = Server.HtmlEncode(sComp);
					sOutput += CrLf(sComp);

					sOutput += Server.HtmlEncode(addr.AddressLine1.Value);
					sOutput += CrLf(addr.AddressLine1.Value);

					sOutput += Server.HtmlEncode(addr.AddressLine2.Value);
					sOutput += CrLf(addr.AddressLine2.Value);
					
					// Each part is HTML-encoded and followed by a break only when it is not blank.
					// City Austin with StateProvince TX gives Austin, TX followed by one break;
					// with both blank the line and its break vanish entirely.
					sOutput += Server.HtmlEncode(addr.City.Value);
					sOutput += Comma(addr.StateProvince.Value);
					sOutput += Server.HtmlEncode(addr.StateProvince.Value);
					// The break test uses the joined city and state text, so one break follows the
					// line when either part is present.
					sOutput += CrLf(addr.City.Value + 
						Comma(addr.StateProvince.Value) + 
						addr.StateProvince.Value);

					sOutput += Server.HtmlEncode(addr.Country.Value);
					sOutput += CrLf(addr.Country.Value);

					// The zip code comes last and gets no break after it.
					sOutput += Server.HtmlEncode(addr.ZipCode.Value);

					pageLoadScript += "\taddressDetails[" + count + "] = \"" + sOutput + "\";\n";
					
					count++;
				}

				// When no address matched the stored key, the session falls back to the first key,
				// or string.Empty for an empty list. No item is shown as selected on this pass,
				// but the next call selects the first address.
				if(!ResetSelected)
				{
					// Reset selected to first key
					Session["SELECTED_MA"] = TemporaryKey;
				}


				pageLoadScript += "\n</script>\n";
				// The array script is registered under the key ArrayDecl and is emitted with the
				// page's startup scripts.
				Page.RegisterStartupScript("ArrayDecl", pageLoadScript);

			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Strings are loaded before the handlers are wired and before the base class raises Init.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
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
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
		}
		#endregion

		/// <summary>
		/// CurrentSelectedAddress carries the URL-encoded key, which is decoded before the delete.
		/// If the deleted address was the stored selection, the session key is cleared so
		/// PopulateForm takes the entry's current address key again; CurrentSelectedIndex goes back
		/// to 0.
		/// </summary>
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			if (this.CurrentSelectedAddress != null)
			{
				string key = Server.UrlDecode(CurrentSelectedAddress.Value);

				this.addrAccess.Delete(key);

				if ((Session["SELECTED_MA"] as string) == key)
				{
					Session["SELECTED_MA"] = null;
				}

				CurrentSelectedIndex.Value = "0";
				PopulateForm();
			}
			else
			{
				SessionVars.Alert(this, m_StrResMgr.GetString(-1,"GEN_MAIL_ADDR_SEL_ADDR_TO_DEL"));
			}
		}

		/// <summary>
		/// Returns an HTML break for text with any non-blank character, and nothing for null, empty
		/// or whitespace-only text.
		/// </summary>
		private string CrLf(string s)
		{
			if (s != null && s.Trim() != "")
				return "<br>";
			else
				return "";
		}

		/// <summary>
		/// Uses the same test as CrLf but yields the separator placed between city and state.
		/// </summary>
		private string Comma(string s)
		{
			if (s != null && s.Trim() != "")
				return ", ";
			else
				return "";
		}

		private void UseCompanyNameCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			PopulateForm();
		}

		/// <summary>
		/// Session key whose true value marks a dialog opened from the preview; OK and Cancel both
		/// remove it.
		/// </summary>
		const string MA_CHANGES = "MA_CHANGES";

		/// <summary>
		/// Repeats the general setup, clears the flag, then closes with return value 1 when the
		/// button reads Close. Otherwise the client-side window_close function does the closing.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DoGeneralSettingsOnLoad();
			Session.Remove(MA_CHANGES);

			// If cancel string is close then close the window
			if (btnCancel.Text == m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE"))
			{
				StaticClasses.JavaScript.CloseWindow(this,"1");
				return;
			}
			Page.RegisterStartupScript("","<script language=javascript> window_close(); </script>");
		}

		/// <summary>
		/// Clears the preview flag and always closes with return value 1.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			DoGeneralSettingsOnLoad();
			Session.Remove(MA_CHANGES);
			// Close(_blank) sets the returnvalue to 0 even though we set it to 1 explicitly
			StaticClasses.JavaScript.CloseWindow(this,"1");
		}

		/// <summary>
		/// Session key holding the key of the last added or modified address. Each handler reads it
		/// once and removes it whether or not the item is found.
		/// </summary>
		const string LastModifiedMA_SessionID = "__Last_MA";

		/// <summary>
		/// Rebuilds the list, then moves the selection to the address named under
		/// LastModifiedMA_SessionID. Setting SelectedIndex to -1 first clears the selection
		/// PopulateForm made, so SelectedIndex afterwards reports the new item's position, which
		/// goes into CurrentSelectedIndex.
		/// </summary>
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			PopulateForm();

			// Keep New MA selected
			if (Session[LastModifiedMA_SessionID] != null)
			{
				ListItem listItem = this.AddressesListBox.Items.FindByValue(Server.UrlEncode(Session[LastModifiedMA_SessionID] as string));
				Session.Remove(LastModifiedMA_SessionID);

				if (listItem != null)
				{
					AddressesListBox.SelectedIndex = -1;
					listItem.Selected = true;

					CurrentSelectedIndex.Value = AddressesListBox.SelectedIndex.ToString();
				}
			}
		}

		/// <summary>
		/// Applies the same reselection as AddButton_Click to the address just modified.
		/// </summary>
		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			PopulateForm();

			// Keep Modified MA selected
			if (Session[LastModifiedMA_SessionID] != null)
			{
				ListItem listItem = this.AddressesListBox.Items.FindByValue(Server.UrlEncode(Session[LastModifiedMA_SessionID] as string));
				Session.Remove(LastModifiedMA_SessionID);

				if (listItem != null)
				{
					AddressesListBox.SelectedIndex = -1;
					listItem.Selected = true;

					CurrentSelectedIndex.Value = AddressesListBox.SelectedIndex.ToString();
				}
			}
		}

		/// <summary>
		/// Session.Add replaces any existing SELECTED_MA value with the decoded key. With nothing
		/// selected, SelectedValue is empty, no address matches, and PopulateForm falls back to the
		/// first key.
		/// </summary>
		private void SelectButton_Click(object sender, System.EventArgs e)
		{
			Session.Add("SELECTED_MA",Server.UrlDecode(AddressesListBox.SelectedValue));
			PopulateForm();
		}


	}
}
