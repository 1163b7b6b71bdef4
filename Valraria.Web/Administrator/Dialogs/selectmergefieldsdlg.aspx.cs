using System;
using SessionVars = Valraria.License.SessionVars;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Valraria.Administrator.Dialogs
{
    /// <summary>
    /// SelectMergeFieldsDlg is for the admin editing of the email footer to insert the merge fields
    /// </summary>
    public class SelectMergeFieldsDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.WebControls.RadioButtonList rblOwnerType;
        protected System.Web.UI.WebControls.ListBox FieldsList;
        protected System.Web.UI.WebControls.PlaceHolder IFramePlaceHolder;
        protected System.Web.UI.WebControls.TextBox SelectedMergeField;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        #region General Dialog Page Initializaton Objects Methods
        //
        // Profile property allows to access the (default, custom configured) Profile object.
        // This is _required_ for the generated Profile object to be included in this assembly.
        // If no Profile object is specified for compilation, the ASP.NET Profile system
        // will still try to access Profile properties to initialize anonymous user profiles.
        //
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        //
        // ApplicationInstance property allows to access the global.asax ApplicationInstance object.
        // This is _required_ for the GetVaryByCustomString() method of ApplicationInstance
        // to be included in this assembly.
        //
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }
        //Dialog Title
        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringAvailableFld = "";
        protected string interfaceStringSelFld = "";
        private StrResourceMgr m_StrResMgr;
        public string m_sTarg = "";
        public int m_iOwnerType;
        public string abEntryKey = "";

        //method for setting string resources
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            if (m_StrResMgr == null)
                return;

            //All String data should read from the resource file here
            interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_SEL_MERGE_FLD_DIALOG_TITLE");
            interfaceStringAvailableFld = m_StrResMgr.GetString(-1, "FLD_SEL_MERGE_AVAILABLE_FLD");
            interfaceStringSelFld = m_StrResMgr.GetString(-1, "FLD_SEL_MERGE_FLD_SEL_FLD");
            //buttons
            this.OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            this.CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // DataBind fills the <%# %> expressions in the markup with the interface strings set
            // just above.
            this.DataBind();
        }
        #endregion
        //
        #region Initialization Methods

        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Session["loginString"] being null throws on ToString(), and the catch treats
                // that as an expired session. The returned 'sesExp888' tells the opener why the
                // dialog closed, and the return skips every later step.
                System.Object loginString = Session["loginString"].ToString();

            }
            catch
            {
                string sessionExpiredScript = @"
						window.returnValue = 'sesExp888';
						window.close();
					";
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "sessionexp", sessionExpiredScript, true);
                return;
            }
            //-----------End of Regular Dialog Page Load Initialization---------

            CancelButton.Attributes.Add("onclick", "doCancel();");

            SetOwnerType();

            SetABEntryKey();

            //only fill in once when the user enter the dialog page
            if (!IsPostBack)
            {
                PopulateOwnerTypeRadioButtonList();

                // The iframe is a LiteralControl and is not kept in view state, so it has to be
                // added again on every request that should show it.
                LoadMergeFieldList(m_iOwnerType.ToString(), abEntryKey);
            }
            else
            {
                // The visibility of rblOwnerType persists across postbacks, so it shows whether an
                // address book key was given. The frame is then reloaded for the owner type the
                // user picked, not the one in the query string.
                if (rblOwnerType.Visible)
                {
                    LoadMergeFieldList(rblOwnerType.SelectedValue, abEntryKey);
                }
            }

            // This is called last in Page_Load so the script lands at the end of the page.
            SetDefaultButton(OkButton.ID);
        }


        /// <summary>
        /// Sets the applications default button. This has to be called in the end of the aspx page.
        /// </summary>
        /// <param name="ControlID">The asp button ID that you want to be the default button.</param>
        /// <example>To set the button called 'btnMyButton' as the default button you would use the statement below.
        /// this.SetDefaultButton(btnMyButton.ID);</example>
        public void SetDefaultButton(string ControlID)
        {
            // The client-side variable submitButton is set to the button's id. The script is
            // appended after the form controls so that the element exists when getElementById
            // runs.
            string _inlineScript = string.Format("submitButton = document.getElementById (\"{0}\" );", ControlID);
            this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(_inlineScript)));
        }


        #endregion

        #region Action Button Event Handlers

        #region Query String Parsing
        //Query String OwnerType parsing
        private void SetOwnerType()
        {
            if (Request.QueryString["ownertype"] != null)
            {
                try
                {
                    // A non-numeric or out-of-range ownertype falls back to 0.
                    m_iOwnerType = int.Parse(Request.QueryString["ownertype"].ToString());

                }
                catch (System.Exception)
                {
                    //Could not get the owner type int from query string, use 0 as default.
                    m_iOwnerType = 0;
                }
            }
            else
            {
                //Could not get the owner type from query string, use 0 as default.
                m_iOwnerType = 0;
            }

            if (Request.QueryString["targ"] != null)
            {
                try
                {
                    m_sTarg = Request.QueryString["targ"].ToString();

                }
                catch (System.Exception)
                {
                    //failed to get the controls name string from query string
                    m_sTarg = "";
                }
            }
            else
            {
                //failed to get the controls name string from query string
                m_sTarg = "";
            }

        }

        //Query String AB entry key 
        private void SetABEntryKey()
        {
            // The key is read only when ownertype is given. If ownertype is present but abentrykey
            // is not, ToString() on null throws and the catch leaves the key empty.
            if (Request.QueryString["ownertype"] != null)
            {
                try
                {
                    abEntryKey = Request.QueryString["abentrykey"].ToString();

                }
                catch (System.Exception)
                {
                    //Could not get the abentrykey from query string,  
                    abEntryKey = "";
                }
            }
            else
            {
                abEntryKey = "";
            }

        }

        #endregion


        private void PopulateOwnerTypeRadioButtonList()
        {
            //Populate the owner type radio button list here, only when it is not previous opp email
            if (!String.IsNullOrEmpty(abEntryKey))
            {
                rblOwnerType.Visible = true;

                rblOwnerType.Items.Clear();

                // Values are 1, 3, 2 in display order. Each value is passed as ownertype to
                // MergeFieldList.aspx, so changing one changes which fields load.
                rblOwnerType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_MERGE_FIELD_OWNER_TYPE_ABENTRY"), "1"));
                rblOwnerType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_MERGE_FIELD_OWNER_TYPE_CSCASE"), "3"));
                rblOwnerType.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_MERGE_FIELD_OWNER_TYPE_OPP"), "2"));

                //Populate the selected radio button
                foreach (ListItem li in rblOwnerType.Items)
                {
                    // If no item matches m_iOwnerType, for example the default 0, nothing is
                    // selected and SelectedValue is empty on postback.
                    if (li.Value == m_iOwnerType.ToString())
                    {
                        li.Selected = true;
                        break;
                    }
                }
            }
        }

        private void LoadMergeFieldList(string ownerType, string abEntryKey)
        {
            ControlCollection objControls = IFramePlaceHolder.Controls;
            // Each value is URL-encoded so that characters such as & or = in the target name or
            // key cannot split the frame's query string.
            string iFrame = "<iframe src=\"MergeFieldList.aspx?targ=" + HttpUtility.UrlEncode(m_sTarg) + "&ownertype=" + HttpUtility.UrlEncode(ownerType) + "&abentrykey=" + HttpUtility.UrlEncode(abEntryKey) + "\" width=\"100%\" height=\"94%\"></iframe>";
            objControls.Add(new LiteralControl(iFrame));

        }


        #region Action Button Events

        protected void OkButton_OnClick(object sender, System.EventArgs e)
        {
            // doSubmit() runs in the browser after the postback returns, so the chosen field is
            // handed to the opener on the client side.
            Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptEnclose("doSubmit();"));

        }
        #endregion
        #endregion

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            // This runs before Page_Load's session check, so it leaves the strings unset when
            // Session["StringResourceManager"] is missing. The strings must be set here so the
            // OK and Cancel buttons are labelled before any event handling.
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
        }
        #endregion
    }
}
