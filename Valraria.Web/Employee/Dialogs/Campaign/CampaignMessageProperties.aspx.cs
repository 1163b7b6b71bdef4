#region Using directives

using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web;
using Valraria.Administrator;
using Valraria.Administrator.Dialogs;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Karamasoft.WebControls.UltimateSpell;

#endregion

namespace Valraria.Employee.Dialogs.Campaign
{
    public partial class CampaignMessageProperties : Page, IRequiresSessionState
    {
        #region Private members

        private const int OPTIONLIST_OWNER_SPECIAL = 82066;

        private StrResourceMgr m_StrResMgr;
        private AddressBookMaster addressBookMaster;
        private OptionAccess oOptionAccess;
        private CampaignAccess oCampaignAccess;
        private Valraria.Data.UserAccess userAccess;
        private GroupAccess groupAccess;
        protected DefaultProfile Profile { get { return (DefaultProfile) this.Context.Profile; } }
        protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)this.Context.ApplicationInstance; } }
        private int readOnlyMode;
        private OptionList optList;

        #endregion


        #region Protected members
        protected System.Web.UI.HtmlControls.HtmlTitle myTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSumbitted;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidHtmlFromEditor;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidFormatFromEditor;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidDlgMode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidKey;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox txtDescription;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label labelFullAccess;
        protected System.Web.UI.WebControls.DropDownList fieldFullAccess;
        protected System.Web.UI.WebControls.Table Table1;
        protected System.Web.UI.WebControls.Table Table9;
        protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
        protected System.Web.UI.HtmlControls.HtmlGenericControl btnSpellDiv;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.WebControls.Table Table2;

        protected string interfaceStringWait = "";
        protected string interfaceStringFavListDetails = "";
        protected string interfaceStringName = "";
        protected string interfaceStringDescription = "";
        protected string interfaceStringOwner = "";
        protected string interfaceStringFullAccess = "";
        protected string interfaceStringReadAccess = "";
        #endregion


        /// <summary> 
        /// Construct settings of all strings on the page.
        /// </summary>
        /// <returns> none </returns> 
        private void SetInterfaceStrings()
        {
            // If the string manager is missing from the session, nothing is set here and
            // Page_Load closes the dialog. This runs from OnInit, before
            // Page_Load, so the fields below are filled before binding.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr == null)
            {
                return;
            }
            interfaceStringWait = m_StrResMgr.GetString(-1, "");
            interfaceStringFavListDetails = m_StrResMgr.GetString(-1, "GEN_CAMPAIGN_MESSAGE_DETAILS");
            interfaceStringName = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_NAME");
            interfaceStringDescription = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_DESCRIPTION");
            interfaceStringOwner = m_StrResMgr.GetString(-1, "GEN_FAV_LIST_OWNER");
            interfaceStringFullAccess = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMPAIGN_MESSAGE_BODY_OWNER");
            interfaceStringReadAccess = m_StrResMgr.GetString(-1, "GEN_COL_SETUP_READ_ACCESS");

            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // DataBind evaluates the page's binding expressions, which read the interfaceString
            // fields. The fields must therefore be assigned first.
            this.DataBind();
        }


        /// <summary> 
        /// Handler for the Init event.
        /// </summary>
        /// <param name="e"> event object passed in by the .NET Framework </param>
        /// <returns> none </returns> 
        override protected void OnInit(EventArgs e)
        {
            // The strings are set before base.OnInit, so the buttons have their text before the
            // page finishes initializing.
            SetInterfaceStrings();

            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            OkButton.Click += new EventHandler(OkButton_Click);
            CancelButton.Click += new EventHandler(CancelButton_Click);
            base.OnInit(e);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }


        /// <summary> 
        /// EventHandler for initializing page.
        /// </summary>
        /// <param name="sender"> object which sends the event </param>
        /// <param name="e"> event parameters </param>
        /// <returns> none </returns> 
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The form is populated only on the first request. On postback the posted control
            // values are kept.
            if (DoGeneralSettingsOnLoad())
            {
                if (!IsPostBack)
                {
                    PopulateForm();
                }
            }

            if (m_StrResMgr == null)
            {
                return;
            }

            // The title is set on every request, postbacks included. The mode comparison ignores
            // case, so "add" and "Add" behave alike. Any other mode leaves the title as it is.
            if (string.Compare(hidDlgMode.Value, "ADD", true) == 0 ||
                string.Compare(hidDlgMode.Value, "ADDTEMPLATE", true) == 0 ||
                string.Compare(hidDlgMode.Value, "ADDACTIVITYBODY", true) == 0)
            {
                myTitle.Text = m_StrResMgr.GetString(-1, "GEN_CAMPAIGN_MESSAGE_DIALOG_TITLE_ADD");
            }
            else if (string.Compare(hidDlgMode.Value, "SAVEAS", true) == 0)
            {
                myTitle.Text = m_StrResMgr.GetString(-1, "GEN_CAMPAIGN_MESSAGE_DIALOG_TITLE_SAVEAS");
            }
            else if (string.Compare(hidDlgMode.Value, "PROP", true) == 0)
            {
                myTitle.Text = m_StrResMgr.GetString(-1, "GEN_CAMPAIGN_MESSAGE_DIALOG_TITLE_EDIT");
            }
        }


        /// <summary> 
        /// Do general settings when page loads.
        /// </summary>
        /// <returns> true: no error occurs,
        ///           false: error occurs </returns> 
        private bool DoGeneralSettingsOnLoad()
        {
            try
            {
                //	Open an address book
                string sLoginString = Session["loginString"].ToString();
                // Missing session entries throw here and are caught below, which closes the
                // dialog.
                addressBookMaster = (AddressBookMaster)Session["maxAb"];
                oCampaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
                oOptionAccess = addressBookMaster.CreateOptionAccess(sLoginString);
                // The user list is taken from the session cache and written back, so later loads
                // reuse the sorted list instead of building it again.
                oOptionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
                Session["__optionAccessUserCache"] = oOptionAccess.GetSortedUserList();
                userAccess = addressBookMaster.CreateUserAccess(sLoginString);
                groupAccess = addressBookMaster.CreateGroupAccess(sLoginString);
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());


                // This returns v. When v is false in old IE, it also cancels the click event so
                // that no postback happens.
                String sScript =
                    @"<script language=""JavaScript"">
					function allowPostback(v) {
						if (!v && document.all)
							event.returnValue = false;
						return v;
					}
					</script>";
                RegisterStartupScript("allowPostback", sScript);

                RegisterStartupScript("checkForMandatoryName", 
                    "<script language=\"JavaScript\">function checkForMandatoryName(){bOk = false; if ('' == document.getElementById('txtName').value){alert('The Name field is mandatory for a Campaign Message.');} else {bOk = true;} return bOk;}</script>");

                // 2047 characters is the largest description the client check accepts. The server
                // does not repeat this check.
                RegisterStartupScript("checkForDescriptionCharacterCount",
                    "<script language=\"JavaScript\">function checkForDescriptionCharacterCount(){bOk = false; if (2047 < document.getElementById('txtDescription').value.length){alert('The Description field cannot have a length greater than 2047 characters.');} else {bOk = true;} return bOk;}</script>");

                // Bind the cancel button to a javascript function that will close this dialog
                String sOnClickValue = "window.close();";
                // Cancel closes the window on the client side, so CancelButton_Click has nothing
                // to do.
                CancelButton.Attributes.Add("onclick", sOnClickValue);

                // prepare everything but default to empty.
                hidDlgMode.Value = "";
                hidKey.Value = "";

                // we don't expect these values yet, but we need to be able to
                // pre-fill fields with last state.
                try
                {
                    hidDlgMode.Value = Request.QueryString["mode"].ToString();
                }
                catch (Exception) { }
                try
                {
                    // UrlDecode turns a literal '+' into a space, so the caller sends '+' in the
                    // key as "&plus;" and it is restored after decoding. If "key" is absent,
                    // ToString on null throws, the empty catch swallows it, and hidKey stays "".
                    hidKey.Value = Server.UrlDecode(Request.QueryString["key"].ToString()).Replace("&plus;", "+");
                }
                catch (Exception) { }
            }
            catch (UnauthorizedAccessException)
            {
                JavaScript.CloseWindow(this, @"sessionexpired");
                return false;
            }
            catch (Exception)
            {
                JavaScript.CloseWindow(this, @"exception");
                return false;
            }
            return true;
        }   // DoGeneralSettingsOnLoad


        /// <summary> 
        /// Check the input of the name whether it contains the extension it should just be the 
        /// root name
        /// </summary>
        /// <param name="thisKey"> the key of the template </param>
        /// <returns> true - user input OK
        ///           false - user input problem </returns> 
        private bool CheckName(string thisKey)
        {
            if (txtName.Text.Length < 1)
            {
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_CAMPAIGN_MESSAGE_MANDATORY_TEMPLATE_NAME"));
                return false;
            }

            // Activity message bodies are only checked for a non-empty name. They are never
            // compared against the template list.
            if (string.Compare(hidDlgMode.Value, "ADDACTIVITYBODY", true) == 0)
            {
                return true; //don't need to do any checking here
            }

            // message body template management. 
            // make sure we don't have duplicated template names
            MessageBodyTemplateList templateList = oCampaignAccess.ReadMessageBodyTemplateList();
            foreach (MessageBodyTemplate template in templateList)
            {
                // In ADD and SAVEAS mode thisKey is "", so every existing template is compared. In
                // PROP mode the template being edited is skipped, so it can keep its own name.
                if (!(thisKey.CompareTo(template.Key) == 0))
                    // it's not the template they are editing now, so do the check
                    if (string.Compare(RemoveExtension(template.Name.ToString()).Trim(), txtName.Text.Trim(), true) == 0)
                    {
                        SessionVars.Alert(this, m_StrResMgr.GetString(-1, "GEN_CAMPAIGN_MESSAGE_DUPLICATE_TEMPLATE_NAME"));
                        return false;
                    }
            }

            return true;
        } // CheckName


        /// <summary>
        /// Read the Message Body Template by the given key.
        /// </summary>
        /// <param name="key"> the key of the Message Body Template to read </param>
        /// <returns> the Message Body Template </returns>
        private MessageBodyTemplate ReadMessageBodyTemplate(string key)
        {
            MessageBodyTemplate messageBodyTemplate = null;

            MessageBodyTemplateList templateList = oCampaignAccess.ReadMessageBodyTemplateList();
            foreach (MessageBodyTemplate template in templateList)
            {
                // There is no break, so if two templates share a key the last one in the list
                // wins. If nothing matches, null is returned and the caller closes the dialog with
                // an empty key.
                if (template.Key.CompareTo(key) == 0)
                {
                    messageBodyTemplate = template;
                }
            }

            return messageBodyTemplate;
        }   // ReadMessageBodyTemplate


        /// <summary>
        /// Read the description of the Message Body according to the key
        /// </summary>
        /// <param name="key"> the key of the Message Body Template </param>
        /// <returns> the description </returns>
        private string ReadMessageBodyDescription(string key)
        {
            return oCampaignAccess.GetMessageBodyDescription(key);
        }   // ReadMessageBodyDescription


        /// <summary> 
        /// Get the current HTML contents from the editor window.
        /// </summary>
        /// <returns> a string containing the HTML contents from the editor window </returns> 
        private string GetContentFromEditorWindow()
        {
            string format = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"" >
<html>
  <head>
  </head>
  <body>{0}
  </body>
</html>
";

            // The editor posts its HTML encoded in a hidden field. It is decoded here and wrapped
            // in a complete HTML 4.0 document before it is stored.
            return String.Format(format, Server.HtmlDecode(hidHtmlFromEditor.Value));
        } // GetContentFromEditorWindow


        /// <summary>
        /// Removes the extension if one exists
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string RemoveExtension(string s)
        {
            string retVal = s;
            string uc = retVal.ToUpperInvariant();

            if (uc.EndsWith(".HTML") || uc.EndsWith(".TXT") || uc.EndsWith(".ETF") || uc.EndsWith(".DOC"))
            {
                // The cut position is taken from the upper-cased copy, but the original casing is
                // kept. For example, "Spring.Txt" becomes "Spring", while "notes.htm" is returned
                // unchanged because only .html, .txt, .etf and .doc are stripped.
                retVal = retVal.Substring(0, uc.LastIndexOf("."));
            }

            return retVal;
        }   // RemoveExtension



        #region Event Handling handler

        /// <summary>
        /// EventHandler for OK button.
        /// </summary>
        /// <param name="sender"> object which sends the event </param>
        /// <param name="e"> event parameters </param>
        /// <returns> none </returns>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (m_StrResMgr == null || oCampaignAccess == null)
            {
                return;
            }

            if (hidDlgMode.Value.ToUpperInvariant().CompareTo("ADD") == 0 
                || hidDlgMode.Value.ToUpperInvariant() == "ADDTEMPLATE")
            {
                if (CheckName(""))
                {
                    // call create and return the key. may be null if failed
                    string theNewKey = "";

                    MessageBodyTemplate messageBodyTemplate = new MessageBodyTemplate();
                    
                    messageBodyTemplate.Name.Value = txtName.Text;
                    // The stored name gets the extension matching the editor format. "BOTH" is
                    // stored as .html, like "HTML". Any other format value leaves both the name
                    // and the Extension without a suffix.
                    if (hidFormatFromEditor.Value.CompareTo("TEXT") == 0)
                    {
                        messageBodyTemplate.Name.Value += ".txt";
                        messageBodyTemplate.Extension.Value = ".txt";
                    }
                    else if (hidFormatFromEditor.Value.CompareTo("HTML") == 0)
                    {
                        messageBodyTemplate.Name.Value += ".html";
                        messageBodyTemplate.Extension.Value = ".html";
                    }
                    else if (hidFormatFromEditor.Value.CompareTo("BOTH") == 0)
                    {
                        messageBodyTemplate.Name.Value += ".html";
                        messageBodyTemplate.Extension.Value = ".html";
                    }
                    // The owner is the value of the selected option. This is "*" when the text was
                    // added by FillCombo.
                    messageBodyTemplate.Owner.Value = fieldFullAccess.SelectedValue;

                    // insert message body template to database
                    string html = GetContentFromEditorWindow();
                    // The key is read only after the insert, and the description is stored under
                    // that key. Setting the description before the insert would not have the key
                    // to attach to.
                    oCampaignAccess.InsertMessageBodyTemplate(messageBodyTemplate, html);
                    // insert description to the database
                    oCampaignAccess.SetMessageBodyDescription(messageBodyTemplate.Key, txtDescription.Text);

                    theNewKey = messageBodyTemplate.Key;

                    JavaScript.CloseWindow(this, theNewKey);
                }
            }

            else if (hidDlgMode.Value.ToUpperInvariant().CompareTo("ADDACTIVITYBODY") == 0)
            {
                if (CheckName(""))
                {
                    // call create and return the key. may be null if failed
                    string theNewKey = "";

                    MessageBodyItem messageBodyItem = new MessageBodyItem();

                    messageBodyItem.Name.Value = txtName.Text;
                    if (hidFormatFromEditor.Value.CompareTo("TEXT") == 0)
                    {
                        messageBodyItem.Name.Value += ".txt";
                        messageBodyItem.Extension.Value = ".txt";
                    }
                    else if (hidFormatFromEditor.Value.CompareTo("HTML") == 0)
                    {
                        messageBodyItem.Name.Value += ".html";
                        messageBodyItem.Extension.Value = ".html";
                    }
                    else if (hidFormatFromEditor.Value.CompareTo("BOTH") == 0)
                    {
                        messageBodyItem.Name.Value += ".html";
                        messageBodyItem.Extension.Value = ".html";
                    }

                    // insert message body to database
                    string html = GetContentFromEditorWindow();
                    oCampaignAccess.InsertMessageBody(messageBodyItem, html);

                    theNewKey = messageBodyItem.Key;

                    JavaScript.CloseWindow(this, theNewKey);
                }
            }

            else if (hidDlgMode.Value.ToUpperInvariant().CompareTo("SAVEAS") == 0)
            {
                if (CheckName(""))
                {
                    // call save as and return the new key. may be null if failed
                    string theNewKey = "";

                    // get the passed in copy
                    MessageBodyTemplate oldMessageBodyTemplate = ReadMessageBodyTemplate(hidKey.Value);

                    if (oldMessageBodyTemplate != null)
                    {
                        // The body text is read from the existing key before the insert, because
                        // the same object is reused for the copy. After InsertMessageBodyTemplate,
                        // its Key is the one that is returned.
                        string html = oCampaignAccess.ReadMessageBodyText(oldMessageBodyTemplate.Key);

                        // create new template with new name key modified date and created date
                        oldMessageBodyTemplate.Name.Value = txtName.Text + oldMessageBodyTemplate.Extension;
                        oldMessageBodyTemplate.Owner.Value = fieldFullAccess.SelectedValue;

                        // insert message body template to database
                        oCampaignAccess.InsertMessageBodyTemplate(oldMessageBodyTemplate, html);
                        // insert description to the database
                        oCampaignAccess.SetMessageBodyDescription(oldMessageBodyTemplate.Key, txtDescription.Text);

                        theNewKey = oldMessageBodyTemplate.Key;
                    }

                    // If the source template was not found, the dialog still closes, with an empty
                    // key.
                    JavaScript.CloseWindow(this, theNewKey);
                }
            }

            else if (hidDlgMode.Value.ToUpperInvariant().CompareTo("PROP") == 0)
            {
                if (CheckName(hidKey.Value))
                {
                    // apply and return the key. may be null if failed
                    string theKey = "";

                    // get the passed in copy
                    MessageBodyTemplate messageBodyTemplate = ReadMessageBodyTemplate(hidKey.Value);

                    // update message body template
                    if (messageBodyTemplate != null)
                    {
                        // The name is rebuilt from the typed root plus the stored Extension, so
                        // renaming never changes the format. CheckName(hidKey.Value) has already
                        // excluded this template from the duplicate check.
                        messageBodyTemplate.Name.Value = txtName.Text + messageBodyTemplate.Extension;
                        messageBodyTemplate.Owner.Value = fieldFullAccess.SelectedValue;

                        oCampaignAccess.UpdateMessageBodyTemplate(messageBodyTemplate);
                        // update description to the database
                        oCampaignAccess.SetMessageBodyDescription(messageBodyTemplate.Key, txtDescription.Text);

                        theKey = messageBodyTemplate.Key;
                    }

                    JavaScript.CloseWindow(this, theKey);
                }
            }

            else
            {
                // unknown mode, close without a key
                string theKey = "";
                JavaScript.CloseWindow(this, theKey);
            }

        }   // OkButton_Click


        /// <summary> 
        /// EventHandler for the Cancel button.
        /// </summary>
        /// <param name="sender"> object which sends the event </param>
        /// <param name="e"> event parameters </param>
        /// <returns> none </returns> 
        private void CancelButton_Click(object sender, EventArgs e)
        {
        }   // CancelButton_Click

        #endregion


        #region Data Management Class Defines Logic

        /// <summary> 
        /// Decorate the Label for a field
        /// add colon to the end of the text
        /// get field label from the field if the field exists
        /// </summary>
        /// <param name="label"> the label to decorate </param>
        /// <param name="field"> the field that the label associated with </param>
        /// <returns> none </returns> 
        private static void DecorateLabel(Label label, MxField field)
        {
            if (label != null)
            {
                if (null != field)
                {
                    label.Text = field.FieldLabel;
                }

                // The colon is appended even when no field is given. In that case the label keeps
                // its existing text.
                label.Text += ":";
                label.CssClass = "toolbar_text";
            }
        }   // DecorateLabel

        
        /// <summary> 
        /// Fills the dropdown control with the contents of the option list.
        /// Also selects the correct item, and if the above selection fails
        /// it adds the text into the list and selects it.
        /// </summary>
        /// <param name="optList"> The option list to fill the control with </param>
        /// <param name="dropDownList"> The control to fill </param>
        /// <param name="textValue"> The value of the text control or hidden value </param>
        /// <returns> none </returns> 
        private void FillCombo(OptionList optList, DropDownList dropDownList, string textValue)
        {
            MaxData.BindOptionList(dropDownList, optList);

            // The match is on exact text, not on value.
            ListItem item = dropDownList.Items.FindByText(textValue);

            if (item != null)
            {
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
            }
            else if (textValue.Trim() != "")
            {
                // Text that is not in the option list is appended with value "*" and selected, so
                // the current owner still shows. Empty or blank text adds nothing and keeps the
                // default selection.
                dropDownList.Items.Add(new ListItem(textValue, "*")); // default is always at the bottom
                item = dropDownList.Items.FindByText(textValue);
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
            }
        }   // FillCombo

        #endregion
    }
}
