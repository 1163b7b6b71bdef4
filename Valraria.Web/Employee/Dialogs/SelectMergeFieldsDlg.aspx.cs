using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Administrator;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs
{
    /// <summary>
    /// Dialog page for choosing a merge field: the field list is shown in an iframe, the owner type
    /// can be switched with a radio list, and both OK and Cancel close through client script.
    /// </summary>
    public class SelectMergeFieldsDlg : System.Web.UI.Page, IRequiresSessionState
    {
        protected RadioButtonList rblOwnerType;
        protected ListBox FieldsList;
        protected PlaceHolder IFramePlaceHolder;
        protected TextBox SelectedMergeField;
        protected Button OkButton;
        protected Button CancelButton;
        protected HtmlForm Form1;

        /// <summary>
        /// Target value from the targ query parameter; it is passed on unchanged to the iframe URL,
        /// and is empty when the parameter is absent.
        /// </summary>
        public string m_sTarg = "";

        /// <summary>
        /// Owner type from the ownertype query parameter; it is 0 when the parameter is missing or
        /// is not an integer, such as "abc".
        /// </summary>
        public int m_iOwnerType;

        protected string interfaceStringDialogTitle = "";
        protected string interfaceStringAvailableFld = "";
        protected string interfaceStringSelFld = "";

        public string abEntryKey = "";

        /// <summary>
        /// Keeps its initial "1" unless SetABEntryKey reads an mft parameter; a value of "2" hides
        /// the owner-type choice.
        /// </summary>
        public string mft = "1";

        private StrResourceMgr m_StrResMgr;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // The as cast yields null rather than throwing when the profile is of another
                // type.
                return this.Context.Profile as System.Web.Profile.DefaultProfile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance as ASP.global_asax;
            }
        }

        private void SetInterfaceStrings()
        {
            // If the session has expired the cast yields null and the strings are left unset; this
            // runs in OnInit, before the session check in Page_Load closes the dialog.
            this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            if (this.m_StrResMgr == null)
            {
                return;
            }

            interfaceStringDialogTitle = this.m_StrResMgr.GetString(-1, "GEN_SEL_MERGE_FLD_DIALOG_TITLE");
            interfaceStringAvailableFld = this.m_StrResMgr.GetString(-1, "FLD_SEL_MERGE_AVAILABLE_FLD");
            interfaceStringSelFld = this.m_StrResMgr.GetString(-1, "FLD_SEL_MERGE_FLD_SEL_FLD");
            OkButton.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = this.m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

            // Evaluates the page's data-binding expressions, so the interface strings just loaded
            // take effect.
            this.DataBind();
        }
 
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Cancel is handled in the browser; the server-side click still posts back unless the
            // script stops it.
            CancelButton.Attributes.Add("onclick", "doCancel();");

            try
            {
                // throw exception if session variable can't be accessed
                Images.SetPortalFolderName(Session["PortalRootName"].ToString());
            }
            catch
            {
                // no session variables
                // display close dialog
                this.Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptEnclose("doSubmit();"));
                return;
            }

            // The query parameters must be read before the list and iframe are built, because both
            // use them.
            SetOwnerType();

            SetABEntryKey();

            if (!IsPostBack)
            {
                PopulateOwnerTypeRadioButtonList();
                // On first load the iframe uses the owner type from the query string.
                LoadMergeFieldList(m_iOwnerType.ToString(), this.abEntryKey);
            }
            else
            {
                // Controls added at run time are not kept across postbacks, so the iframe is
                // rebuilt on each postback. This happens only while the owner-type list is shown,
                // using the user's current choice.
                if (rblOwnerType.Visible)
                {
                    LoadMergeFieldList(rblOwnerType.SelectedValue, this.abEntryKey);
                }
            }

            JavaScript.SetDefaultButton(this, OkButton.ID);
        }

        private void SetOwnerType()
        {
            if (Request.QueryString["ownertype"] != null)
            {
                try
                {
                    // A value such as "x" makes Parse throw, and the catch falls back to 0.
                    m_iOwnerType = int.Parse(Request.QueryString["ownertype"].ToString());
                }
                catch (Exception)
                {
                    m_iOwnerType = 0;
                }
            }
            else
            {
                m_iOwnerType = 0;
            }

            if (Request.QueryString["targ"] != null)
            {
                try
                {
                    m_sTarg = Request.QueryString["targ"].ToString();
                }
                catch (Exception)
                {
                    m_sTarg = "";
                }
            }
            else
            {
                m_sTarg = "";
            }
        }

        // look for ABEntryKey param
        private void SetABEntryKey()
        {
            // abentrykey and mft are read only when an ownertype parameter is present. A missing
            // one makes ToString throw on null, so the default is used.
            if (Request.QueryString["ownertype"] != null)
            {
                try
                {
                    this.abEntryKey = Request.QueryString["abentrykey"].ToString();
                }
                catch (Exception)
                {
                    this.abEntryKey = "";
                }
                try
                {
                    this.mft = Request.QueryString["mft"].ToString();
                }
                catch (Exception)
                {
                    this.mft = "1";
                }
            }
            else
            {
                this.abEntryKey = "";
            }
        }

        private void PopulateOwnerTypeRadioButtonList()
        {
            // The owner-type choice is offered only for a non-empty entry key with mft other than
            // "2". This depends on m_StrResMgr having been set in OnInit.
            if (!String.IsNullOrEmpty(this.abEntryKey) && mft.CompareTo("2") != 0)
            {
                // show owner type selection
                this.rblOwnerType.Visible = true;

                this.rblOwnerType.Items.Clear();

                // The item values are "1", "3" and "2", in display order. They are the owner-type
                // codes passed to the iframe.
                this.rblOwnerType.Items.Add(
                    new ListItem(m_StrResMgr.GetString(-1, "GEN_MERGE_FIELD_OWNER_TYPE_ABENTRY"), "1"));

                this.rblOwnerType.Items.Add(
                    new ListItem(m_StrResMgr.GetString(-1, "GEN_MERGE_FIELD_OWNER_TYPE_CSCASE"), "3"));

                this.rblOwnerType.Items.Add(
                    new ListItem(m_StrResMgr.GetString(-1, "GEN_MERGE_FIELD_OWNER_TYPE_OPP"), "2"));

                // select current def in list
                foreach (ListItem li in this.rblOwnerType.Items)
                {
                    if (li.Value == this.m_iOwnerType.ToString())
                    {
                        li.Selected = true;
                        break;
                    }
                }
            }
        }

        // loads iframe with merge fields
        private void LoadMergeFieldList(string ownerType, string abEntryKey)
        {
            ControlCollection cc = this.IFramePlaceHolder.Controls;
            // Each value is URL-encoded so that characters such as & or spaces cannot break the
            // query string of the iframe source.
            cc.Add(new LiteralControl("<iframe src=\"MergeFieldList.aspx?targ="
                + HttpUtility.UrlEncode(m_sTarg) + "&ownertype=" + HttpUtility.UrlEncode(ownerType)
                + "&abentrykey=" + HttpUtility.UrlEncode(abEntryKey)
                + "\" width=\"100%\" height=\"94%\"></iframe>"));
        }

        protected void OkButton_OnClick(Object sender, System.EventArgs e)
        {
            // Uses the same close script as the expired-session path. Any use of the chosen field
            // is left to client code.
            this.Page.RegisterStartupScript("SubmitScript", SessionVars.ScriptEnclose("doSubmit();"));

        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            // The interface strings and button texts are set before the base OnInit runs.
            SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
        }
        #endregion
    }
}
