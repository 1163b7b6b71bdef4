using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Administrator;
using System.Collections;
using System.Data;

/// <summary>
/// The Preferences content page of Valraria Administrator
/// </summary>
public partial class Content_Preferences : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
	/// <summary>
	/// The string that represents pressing the "Add new value..." button
	/// </summary>
	private string ADD_NEW_VALUE_LINK = "<span class=NewItemLink>&lt;&lt; Add New Value... &gt;&gt;</span>";

	/// <summary>
	/// Used to name the session variable with the filter
	/// </summary>
	private string OppCandidateListSessionId = "__OppCandidateListSessionId";

	/// <summary>
	/// Used to name the session variable with the filter
	/// </summary>
	private string CandidateListSessionId = "__CandidateListSessionId";


	/// <summary>
	/// Used to provide a standard way to load system fields from the database
	/// </summary>
	class SystemFieldLoaderStub
	{
		/// <summary>
		/// The method to use
		/// </summary>
		private ReadSystemFieldMethod rsfmMethod;

		/// <summary>
		/// Holds the method that will be called
		/// </summary>
		public ReadSystemFieldMethod Method { get { return rsfmMethod; } }

		/// <summary>
		/// The branch
		/// </summary>
		private int branch;

		/// <summary>
		/// Gets the branch
		/// </summary>
		public int Branch { get { return branch; } }

		/// <summary>
		/// The field name
		/// </summary>
		private string sFieldName;
		
		/// <summary>
		/// The field name
		/// </summary>
		public string FieldName { get { return sFieldName; } }

		/// <summary>
		/// Whether inactive items are allowed when the field is created.
		/// </summary>
		private bool bAllowedInactiveItems;

		/// <summary>
		/// Whether inactive items are allowed
		/// </summary>
		public bool AllowedInactiveItems { get { return bAllowedInactiveItems; } }

		/// <summary>
		/// Constructs a Loading Stub
		/// </summary>
		/// <param name="method">The method to use</param>
		/// <param name="fieldName">The field name</param>
		/// <param name="allowedInactiveItems">Where inactive items are allowed</param>
		public SystemFieldLoaderStub(ReadSystemFieldMethod method, string fieldName, bool allowedInactiveItems)
		{
			rsfmMethod = method;
			sFieldName = fieldName;
			bAllowedInactiveItems = allowedInactiveItems;
			branch = 0;
		}

		/// <summary>
		/// Constructs a Loading Stub
		/// </summary>
		/// <param name="method">The method to use</param>
		/// <param name="fieldName">The field name</param>
		/// <param name="allowedInactiveItems">Where inactive items are allowed</param>
		/// <param name="branchparameter">The branch</param>
		public SystemFieldLoaderStub(ReadSystemFieldMethod method, string fieldName, bool allowedInactiveItems, int branchparameter)
		{
			rsfmMethod = method;
			sFieldName = fieldName;
			bAllowedInactiveItems = allowedInactiveItems;
			branch = branchparameter;
		}

		/// <summary>
		/// Constructs a Loading Stub
		/// </summary>
		/// <param name="method">The method to use</param>
		/// <param name="fieldName">The field name</param>
		public SystemFieldLoaderStub(ReadSystemFieldMethod method, string fieldName)
		{
			rsfmMethod = method;
			sFieldName = fieldName;
			bAllowedInactiveItems = false;
			branch = 0;
		}

		/// <summary>
		/// Constructs a Loading Stub
		/// </summary>
		/// <param name="method">The method to use</param>
		/// <param name="fieldName">The field name</param>
		/// <param name="branchparameter">The branch</param>
		public SystemFieldLoaderStub(ReadSystemFieldMethod method, string fieldName, int branchparameter)
		{
			rsfmMethod = method;
			sFieldName = fieldName;
			bAllowedInactiveItems = false;
			branch = branchparameter;
		}
	}

	/// <summary>
	/// Helps create the root node used for the tree structures
	/// </summary>
	class RootNode
	{
		/// <summary>
		/// The node
		/// </summary>
		public TreeNode Node;

		/// <summary>
		/// The member list
		/// </summary>
		public CollectionBase MemberList;

		/// <summary>
		/// The item name
		/// </summary>
		public string ItemName;

		/// <summary>
		/// Default constructor with specified strings and node list
		/// </summary>
		/// <param name="NodeText">The node text</param>
		/// <param name="NodeValue">The node value</param>
		/// <param name="Members">The list of children</param>
		public RootNode(string NodeText, string NodeValue, CollectionBase Members)
		{
			Node = new TreeNode(NodeText, NodeValue);
			Node.SelectAction = TreeNodeSelectAction.Expand;
			MemberList = Members;
			ItemName = NodeText;
		}

		/// <summary>
		/// Default constructor with specified strings and node list with specified item display name
		/// </summary>
		/// <param name="NodeText">The node text</param>
		/// <param name="NodeValue">The node value</param>
		/// <param name="Members">The list of children</param>
		/// <param name="ItemDisplayName">The name of the member children</param>
		public RootNode(string NodeText, string NodeValue, CollectionBase Members, string ItemDisplayName)
		{
			Node = new TreeNode(NodeText, NodeValue);
			Node.SelectAction = TreeNodeSelectAction.Expand;
			MemberList = Members;
			ItemName = ItemDisplayName;
		}

		/// <summary>
		/// Default constructor with specified UdfSetup
		/// </summary>
		/// <param name="oUdfSetup">The udf setup</param>
		public RootNode(UdfSetupTable oUdfSetup)
		{
			Node = new TreeNode(oUdfSetup.Name.Value, oUdfSetup.Key);
			Node.SelectAction = TreeNodeSelectAction.Expand;
			MemberList = oUdfSetup.Items;
			ItemName = oUdfSetup.Name.Value;
		}
		
		/// <summary>
		/// Default constructor with specified UdfSetup
		/// </summary>
		/// <param name="oUdfSetup">The udf setup</param>
		/// <param name="allowedInactiveItems">If the items were setup to include inactive items</param>
		public RootNode(UdfSetupTable oUdfSetup, bool allowedInactiveItems)
		{
			string nodeValue = oUdfSetup.Key + ",";
			if(allowedInactiveItems) nodeValue += "I";
			Node = new TreeNode(oUdfSetup.Name.Value, nodeValue);
			Node.SelectAction = TreeNodeSelectAction.Expand;
			MemberList = oUdfSetup.Items;
			ItemName = oUdfSetup.Name.Value;
		}

		/// <summary>
		/// Use to create a root node by first augmenting a node that already exists,
		/// If the node is not created, we need to pass in a list of children to be 
		/// inserted after all other children.
		/// </summary>
		/// <param name="ExistingNode">The node that already exists</param>
		/// <param name="Members">A collection base that represents a bunch of "udf setups"</param>
		public RootNode(TreeNode ExistingNode, CollectionBase Members)
		{
			Node = ExistingNode;
			MemberList = Members;
		}

		/// <summary>
		/// Default constructor with empty node and list values
		/// </summary>
		public RootNode()
		{
			Node = null;
			MemberList = null;
		}
	}

	/// <summary>
	/// Use this enumeration to specify where the confirmation button should be
	/// </summary>
	enum ButtonLocation { Top = 0, Bottom = 1, Both = 2, NoButton = 3 }

	/// <summary>
	/// This method is used to dynamically create an UdfSetup tree
	/// </summary>
	/// <param name="oNode">The node to create</param>
	private delegate void PopulateTreeBranchMethod(RootNode oNode);

	/// <summary>
	/// Use this to populate a collection of UDF's
	/// </summary>
	/// <param name="searchString">The search string to use</param>
	/// <param name="readItems">Indicates whether we can read the items</param>
	/// <returns>Returns a list of udf setups</returns>
	private delegate UdfSetupList ReadSomeUdfSetupList(string searchString, bool readItems);

	/// <summary>
	/// This method is used to retrieve system fields
	/// </summary>
	/// <returns>Returns the udf setup field or null if there is no udf setup</returns>
	private delegate UdfSetup ReadSystemFieldMethod();

	/// <summary>
	/// Use this value to indicate which preference we are dealing with
	/// </summary>
	public enum OpportuntyPreferenceKind { Stage = 0, Rating = 1, Reason = 2 }

	/// <summary>
	/// Use this value to indicate which preference we are dealing with
	/// </summary>
	public enum CampaignPreferenceKind { Reason = 0 }

	/// <summary>
	/// Handles the clicking of the 'Cancel' button on the 'Submit Option Settings' 
	/// confirmation page
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void CancelConfirmUserGroupOptionsButton_OnClick(object sender, EventArgs e)
	{
		phSystemOptionRegularActions.Visible = true;
		phSystemOptionConfirmActions.Visible = false;
		CheckSessionExpiry();
		UserGroupOptionsView.SetActiveView(DisplayUserGroupOptionsView);
	}

	/// <summary>
	/// Handles the button submission for the User and Group Option Settings.
	/// Populates the modify view of Option Settings with the updated changes.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void SubmitUserGroupOptionsButton_OnClick(object sender, EventArgs e)
	{
		CheckSessionExpiry();

		OptionAccess oOptionAccess = CreateOptionAccess();
		oOptionAccess.SetUserAndGroupUniverseRestricted(ShowOnlyMemberUsersCheckBox2.Checked);
		
		// for Fiscal year
		if (hidOrigFiscalYear.Value.CompareTo(FiscalYearStartValue.SelectedIndex.ToString()) != 0)
		{
			phSystemOptionRegularActions.Visible = false;
			phSystemOptionConfirmActions.Visible = true;
			
			return;
		}

		phSystemOptionRegularActions.Visible = true;
		phSystemOptionConfirmActions.Visible = false;

		PopulateUserGroupOptions();
		UserGroupOptionsView.SetActiveView(DisplayUserGroupOptionsView);
	}

	/// <summary>
	/// Handles the 'Cancel' button on the Option Settings section
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void CancelUserGroupOptionsButton_OnClick(object sender, EventArgs e)
	{
		phSystemOptionRegularActions.Visible = true;
		phSystemOptionConfirmActions.Visible = false;
		CheckSessionExpiry();
		UserGroupOptionsView.SetActiveView(DisplayUserGroupOptionsView);
	}

	/// <summary>
	/// Check if the Session has expired
	/// </summary>
	private void CheckSessionExpiry()
	{
		if(Session["maxAb"] == null)
			throw new SessionExpiredException();
	}

	/// <summary>
	/// Load the Email Server Settings into the screen
	/// </summary>
	private void LoadEmailServerSettings()
	{
		PreferencesMultiView.SetActiveView(EmailServerSettingsView);
		SectionSubTitle.Text = m_StrResMgr.GetString(-1, "GEN_PREF_FOR_EMAIL_SERVER");
		PopulateEmailServers();
	}

    /// <summary>
	/// Populates the Email Server fields
	/// </summary>
	private void PopulateEmailServers()
	{
		GetEmailServer("IMAP");
		GetEmailServer("SMTP");
		GetAuthenticationRequired();
		GetImapSmtpCredentialsTheSame();
		GetValidateRecipientAddresses();
		GetImapEncryption();
		GetSmtpEncryption();
		GetImapSentItemsFolder();
		GetImapDeletedItemsFolder();

		AuthenticationRequiredCheckBox.Enabled = false;
		ImapSmtpCredentialsTheSameCheckBox.Enabled = false;
		ValidateRecipientAddressesCheckBox.Enabled = false;

		GetServerPort(ServerPort, ServerPortTextBox, "SmtpServerPort", 25);
		GetServerPort(IMAPServerPort, IMAPServerPortTextBox, "ImapServerPort", 143);
	}

	/// <summary>
	/// Handles the 'Modify' button on the Email Server Settings of Preferences
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void ModifyEmailServerButton_OnClick(object sender, System.EventArgs e)
	{
		EmailServerView.SetActiveView(ModifyEmailServerView);
		PopulateEmailServers();
	}

	/// <summary>
	/// Handles the 'Submit' button on the Email Server Settings of Preferences
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void SubmitEmailServerButton_OnClick(object sender, System.EventArgs e)
	{
		SaveEmailServer("IMAP");
		SaveEmailServer("SMTP");
		SaveAuthenticationRequired();
		SaveImapSmtpCredentialsTheSame();
		SaveValidateRecipientAddresses();
		SaveImapEncryption();
		SaveSmtpEncryption();
		SaveImapSentItemsFolder();
		SaveImapDeletedItemsFolder();

		if(CheckForValueInRange(IMAPServerPortTextBox.Text, 0, 65535, ServerPortValidator))
		{
			IMAPServerPortTextBox.Focus();
			return;
		}

		if(CheckForValueInRange(ServerPortTextBox.Text, 0, 65535, ServerPortValidator))
		{
			ServerPortTextBox.Focus();
			return;
		}

		SaveConfigSettingInteger("SmtpServerPort", int.Parse(ServerPortTextBox.Text));
		SaveConfigSettingInteger("ImapServerPort", int.Parse(IMAPServerPortTextBox.Text));

		PopulateEmailServers();
		EmailServerView.SetActiveView(DisplayEmailServerView);
		ClearEmailValidator();
	}

	/// <summary>
	/// Handles the 'Cancel' button on the Email Server Settings of Preferences
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void CancelEmailServerButton_OnClick(object sender, System.EventArgs e)
	{
		EmailServerView.SetActiveView(DisplayEmailServerView);
		ClearEmailValidator();
	}

	/// <summary>
	/// Clears the Email Server's validators after a form has been
	/// submitted or cancelled
	/// </summary>
	private void ClearEmailValidator()
	{
		ServerPortValidator.Text = "";
		ServerPortValidator.Visible = false;
	}

	/// <summary>
	/// Saves the user-inputted IMAP / SMTP email server values
	/// </summary>
	/// <param name="protocol">The protocol for the user-defined email settings</param>
	private void SaveEmailServer(string protocol)
	{
		string keyCode = "";
		string value = "";

		if(protocol == "IMAP")
		{
			keyCode = "ImapServer";
			value = IMAPServerTextBox.Text;
		}
		else if(protocol == "SMTP")
		{
			keyCode = "SmtpServer";
			value = SMTPServerTextBox.Text;
		}

		SaveConfigSettingString(keyCode, value);
	}

	/// <summary>
	/// Saves the user-inputted 'SMTP requires Authentication' value
	/// </summary>
	private void SaveAuthenticationRequired()
	{
		SaveConfigSettingBoolean("AuthenticationRequired", AuthenticationRequiredCheckBox2.Checked);
	}

	/// <summary>
	/// Saves the user-inputted 'Use IMAP Credentials for SMTP' value
	/// </summary>
	private void SaveImapSmtpCredentialsTheSame()
	{
		SaveConfigSettingBoolean("ImapSmtpCredentialsTheSame", ImapSmtpCredentialsTheSameCheckBox2.Checked);
	}

	/// <summary>
	/// Saves the user-inputted 'Validate email address when sending' value
	/// </summary>
	private void SaveValidateRecipientAddresses()
	{
		SaveConfigSettingBoolean("ValidateRecipientAddresses", ValidateRecipientAddressesCheckBox2.Checked);
	}

	/// <summary>
	/// Saves the user-inputted IMAP encryption value
	/// </summary>
	private void SaveImapEncryption()
	{
		SaveConfigSettingString("ImapEncryption", IMAPEncryption.SelectedValue);
	}

	/// <summary>
	/// Saves the user-inputted SMTP encryption value
	/// </summary>
	private void SaveSmtpEncryption()
	{
		SaveConfigSettingString("SmtpEncryption", SMTPEncryption.SelectedValue);
	}

	/// <summary>
	/// Saves the user-inputted IMAP Sent Items Folder
	/// </summary>
	private void SaveImapSentItemsFolder()
	{
		SaveConfigSettingString("ImapSentItemsFolder", IMAPServerSentItemsFolderTextBox.Text);
	}

	/// <summary>
	/// Saves the user-inputted IMAP Deleted Items Folder
	/// </summary>
	private void SaveImapDeletedItemsFolder()
	{
		SaveConfigSettingString("ImapDeletedItemsFolder", IMAPServerDeletedItemsFolderTextBox.Text);
	}

	/// <summary>
	/// Saves a generic boolean config setting 
	/// </summary>
	/// <param name="keyCode">The keycode we wish to save with</param>
	/// <param name="value">The boolean value</param>
	private void SaveConfigSettingBoolean(string keyCode, bool value)
	{
		SaveConfigSettingInteger(keyCode, value ? 1 : 0);
	}

	/// <summary>
	/// Saves a generic integer config setting
	/// </summary>
	/// <param name="keyCode">The keycode we wish to save with</param>
	/// <param name="value">The integer value</param>
	private void SaveConfigSettingInteger(string keyCode, Int32 value)
	{
		SaveConfigSetting(keyCode, value, "");
	}

	/// <summary>
	/// Saves a generic string config setting
	/// </summary>
	/// <param name="keyCode">The keycode we wish to save with</param>
	/// <param name="value">The string value</param>
	private void SaveConfigSettingString(string keyCode, String value)
	{
		SaveConfigSetting(keyCode, 0, value);
	}

	/// <summary>
	/// Saves a generic config setting
	/// </summary>
	/// <param name="keyCode">The keycode we wish to save with</param>
    /// <param name="intVal">The integer value</param>
	/// <param name="stringVal">The string value</param>
	private void SaveConfigSetting(string keyCode, Int32 intVal, String stringVal)
	{
		AddressBookMaster aBook = (AddressBookMaster)Session["maxAb"];
		ConfigSettingAccess oAccess = aBook.CreateConfigSettingAccess(LoginString);
		ConfigSettingList oList = oAccess.ReadList(
			MxSearchString.MakeAND(
				MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
				MxSearchString.MakeEQ("KeyCode", keyCode)));

		if(0 < oList.Count)
		{
			ConfigSetting oRecord = oList[0];
			oRecord.IntegerValue.Value = intVal;
			oRecord.StringValue.Value = stringVal;
			oAccess.Update(oRecord);
		}
		else
		{
			ConfigSetting oRecord = new ConfigSetting();
			
			oRecord.ApplicationCode.Value = "MA_EMPLOYEE";
			oRecord.KeyCode.Value = keyCode;
			oRecord.IntegerValue.Value = intVal;
			oRecord.StringValue.Value = stringVal;

			oAccess.Insert(oRecord);
		}
	}

	/// <summary>
	/// Retrieves the server value for IMAP / SMTP from the Config Table
	/// </summary>
	/// <param name="protocol">The protocol we can use to define retrieval</param>
	private void GetEmailServer(string protocol)
	{
		string keyCode = "";
		if(protocol == "IMAP")
		{
			keyCode = "ImapServer";	
		}
		else if(protocol == "SMTP")
		{
			keyCode = "SmtpServer";
		}

		string value = GetConfigSettingString(keyCode, "");

		if(protocol == "IMAP")
		{
			IMAPServer.Text = Server.HtmlEncode(value);
			IMAPServerTextBox.Text = value;
		}
		else if(protocol == "SMTP")
		{
			SMTPServer.Text = Server.HtmlEncode(value);
			SMTPServerTextBox.Text = value;
		}
	}

	/// <summary>
	/// Retrieves the server value for 'SMTP requires Authentication'
	/// </summary>
	private void GetAuthenticationRequired()
	{
		bool value = GetConfigSettingBoolean("AuthenticationRequired", false);
		AuthenticationRequiredCheckBox.Checked = value;
		AuthenticationRequiredCheckBox2.Checked = value;
	}

	/// <summary>
	/// Retrieves the server value for 'Use IMAP Credentials for SMTP'
	/// </summary>
	private void GetImapSmtpCredentialsTheSame()
	{
		bool value = GetConfigSettingBoolean("ImapSmtpCredentialsTheSame", true);
		ImapSmtpCredentialsTheSameCheckBox.Checked = value;
		ImapSmtpCredentialsTheSameCheckBox2.Checked = value;
	}

	/// <summary>
	/// Retrieves the server value for 'Check Recipient Address for Validity before Outgoing Email'
	/// </summary>
	private void GetValidateRecipientAddresses()
	{
		bool value = GetConfigSettingBoolean("ValidateRecipientAddresses", true);
		ValidateRecipientAddressesCheckBox.Checked = value;
		ValidateRecipientAddressesCheckBox2.Checked = value;
	}

	/// <summary>
	/// Retrieves the server value for IMAP Encryption
	/// </summary>
	private void GetImapEncryption()
	{
		String value = GetConfigSettingString("ImapEncryption", "");
		if ((value.CompareTo("SSL") != 0) &&
			(value.CompareTo("TLS") != 0))
		{
			value = "NONE";
		}

		IMAPEncryption.Items.Clear();
		IMAPEncryption.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_NONE"),  "NONE"));
		IMAPEncryption.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_SSL"),   "SSL" ));
		IMAPEncryption.SelectedValue = value;

		IMAPEncryptionLabel.Text = IMAPEncryption.SelectedItem.Text;
	}

	/// <summary>
	/// Retrieves the server value for SMTP Encryption
	/// </summary>
	private void GetSmtpEncryption()
	{
		String value = GetConfigSettingString("SmtpEncryption", "");
		if ((value.CompareTo("SSL") != 0) && 
			(value.CompareTo("TLS") != 0))
		{
			value = "NONE";
		}

		SMTPEncryption.Items.Clear();
		SMTPEncryption.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_NONE"),  "NONE"));
		SMTPEncryption.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_SSL"),   "SSL" ));
		SMTPEncryption.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_PREF_EMAIL_ENCRYPTION_TLS"),   "TLS" ));
		SMTPEncryption.SelectedValue = value;
		
		SMTPEncryptionLabel.Text = SMTPEncryption.SelectedItem.Text;
	}

	/// <summary>
	/// Retrieves the server value for IMAP Sent Items Folder
	/// </summary>
	private void GetImapSentItemsFolder()
	{
		String value = GetConfigSettingString("ImapSentItemsFolder", "Sent Items");
		IMAPServerSentItemsFolder.Text = value;
		IMAPServerSentItemsFolderTextBox.Text = value;
	}

	/// <summary>
	/// Retrieves the server value for IMAP Deleted Items Folder
	/// </summary>
	private void GetImapDeletedItemsFolder()
	{
		String value = GetConfigSettingString("ImapDeletedItemsFolder", "Deleted Items");
		IMAPServerDeletedItemsFolder.Text = value;
		IMAPServerDeletedItemsFolderTextBox.Text = value;
	}

	/// <summary>
	/// Helper method to retrieve email server port, for both SMTP and IMAP
	/// </summary>
	/// <param name="box">The Label within the table that we will control</param>
	/// <param name="box2">The TextBox within the form that we will control</param>
	/// <param name="keyCode">The keycode that we use to look in ConfigSettings</param>
	/// <param name="defaultVal">The default value for this setting. 
	/// Should be 25 for SMTP, and 143 for IMAP</param>
	private void GetServerPort(Label box, TextBox box2, string keyCode, int defaultVal)
	{
		int value = GetConfigSettingInteger(keyCode, defaultVal);
		box.Text = value.ToString();
		box2.Text = value.ToString();
	}

	/// <summary>
	/// Retrieves a generic config boolean setting
	/// </summary>
	/// <param name="keyCode">The keycode we wish to use</param>
	/// <param name="boolDefault">The default boolean value</param>
	/// <returns>True or False</returns>
	private bool GetConfigSettingBoolean(string keyCode, bool boolDefault)
	{
		int intValue = GetConfigSettingInteger(keyCode, boolDefault ? 1 : 0);
		return !(0 == intValue);
	}

	/// <summary>
	/// Retrieves a generic config integer setting
	/// </summary>
	/// <param name="keyCode">The keycode we wish to use</param>
	/// <param name="intDefault">The default integer value</param>
	/// <returns>The integer value</returns>
	private int GetConfigSettingInteger(string keyCode, int intDefault)
	{
		int value = 0;
		string stemp = "";
		
		GetConfigSetting(keyCode, ref value, ref stemp, intDefault, "");
		return value;
	}

	/// <summary>
	/// Retrieves a generic config string setting
	/// </summary>
	/// <param name="keyCode">The keycode we wish to use</param>
	/// <param name="stringDefault">The default string value</param>
	/// <returns>The string value</returns>
	private string GetConfigSettingString(string keyCode, string stringDefault)
	{
		int ivalue = 0;
		string value = "";
		
		GetConfigSetting(keyCode, ref ivalue, ref value, 0, stringDefault);
		return value;
	}

	/// <summary>
	/// Retrieves a generic config setting
	/// </summary>
	/// <param name="keyCode">The keycode we wish to use</param>
	/// <param name="intVal">The returned integer value</param>
	/// <param name="stringVal">The returned string value</param>
	/// <param name="intDefault">The default integer value</param>
	/// <param name="stringDefault">The default string value</param>
	private void GetConfigSetting(string keyCode, ref int intVal, ref string stringVal, int intDefault, string stringDefault)
	{	
		AddressBookMaster aBook = (AddressBookMaster)Session["maxAb"];
		string loginToken = Session["loginString"].ToString();
		ConfigSettingAccess oAccess = aBook.CreateConfigSettingAccess(loginToken);
		ConfigSettingList oList = oAccess.ReadList(
			MxSearchString.MakeAND(
				MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"),
				MxSearchString.MakeEQ("KeyCode", keyCode)));

		intVal = intDefault;
		stringVal = stringDefault;

		if(0 < oList.Count)
		{
			ConfigSetting oRecord = oList[0];
			intVal = oRecord.IntegerValue.Value;
			stringVal = oRecord.StringValue.Value;
		}
	}

	/// <summary>
	/// Checks if the s is in the range's boundaries
	/// </summary>
	/// <param name="s">The string to check</param>
	/// <param name="minimum">The minimum value</param>
	/// <param name="maximum">The maximum value</param>
	/// <param name="lbl">The label to use to display the error message</param>
	/// <returns>Returns whether there is an error condition</returns>
	private bool CheckForValueInRange(string s, int minimum, int maximum, Label lbl)
	{
		int value = -1;
		bool retVal = false;
		try
		{
			value = int.Parse(s);
		}
		catch(Exception)
		{
			value = -1;
		}

		if(value < minimum || value > maximum)
		{
			lbl.Visible = true;
			lbl.Text = String.Format(m_StrResMgr.GetString(-1, "MSG_UDF_VALID_LENGTH"), minimum.ToString(), maximum.ToString());
			retVal = true;
		}
		else
		{
			lbl.Visible = false;
			lbl.Text = "";
		}		
		return retVal;
	}
}
