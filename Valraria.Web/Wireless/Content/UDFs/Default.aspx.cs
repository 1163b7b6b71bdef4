/*
 * Lists the user-defined fields of the record whose key is held in session under
 * "__udf_parent_key", on a mobile form. Page_Load checks access and the read right, then flips two
 * session-held toggle labels when their commands are posted. DisplayUDFs reads the definitions
 * with their values, applies inactive-folder state, sorts by folder and name, and builds one panel
 * per field. The toggle state is stored as the localized button text, so every visibility decision
 * compares against resource strings. A field becomes a link to ModifyUDF.aspx only when the user
 * holds the insert right (empty field) or the modify or delete right (filled field).
 */
namespace Valraria.Wireless.Content.UDFs
{
	using System;
	using System.Collections;
	using System.Data;
    using System.Text;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
    using System.Web.UI.HtmlControls;
	using System.Web.UI.MobileControls;
    using System.Web.Mobile;
	using Valraria.Data;
	using Valraria.Wireless.Comparers;
    using Valraria.Administrator;

	public class _Default : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
        #region HTML Controls

        /// <summary>
        /// Bound by the page markup; udfsPanel receives one child panel per listed field.
        /// </summary>
        protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
        protected System.Web.UI.MobileControls.Panel udfsPanel;
        protected System.Web.UI.MobileControls.Form Form1;

        #endregion

        #region Data

        // Request data.
        private string CurrentKey; // Key of record to display UDFs for.

        // Access objects.
        private UdfAccess udfAccess;
        /// <summary>
        /// Obtained from the session on each request in DisplayUDFs and used to create udfAccess.
        /// </summary>
        private AddressBookMaster abMaster;
        private string LoginString;

        // Important in-memory data.
        private UdfDefinitionList udfDefList; // Definitions and UDF values read from the database.

        // String Resources
        private StrResourceMgr m_StrMgr;

        #endregion

        #region Convenience Properties
        
        /// <summary>
        /// Hides the base property with a strongly typed cast of the context profile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)(this.Context.Profile); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        /// <summary>
        /// Text the blank-fields command shows, kept in session so it survives postbacks; "show
        /// blank" text means blank fields are currently left out.
        /// </summary>
        protected string CurrentSBFStatus
        {
            get
            {
                return Session["__CurrentSBFStatus"] as string;
            }
            set
            {
                Session["__CurrentSBFStatus"] = value;
            }
        }

        /// <summary>
        /// Same pattern for inactive fields: "show hidden" text means inactive fields are currently
        /// left out.
        /// </summary>
        protected string CurrentSHFStatus
        {
            get
            {
                return Session["__CurrentSHFStatus"] as string;
            }
            set
            {
                Session["__CurrentSHFStatus"] = value;
            }
        }

		#endregion

		#region Events

		/// <summary>
		/// Order matters: access check, back links and title first, then the right check, then the
		/// toggle flips, and only then DisplayUDFs reads the toggles.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Authentication.
            SessionManagement.CheckAccess(this);

            // Get links.
            Image mainLink = (Image) ActiveForm.Footer.FindControl("mainLink");
            Image backLink = (Image) ActiveForm.Footer.FindControl("backLink");

            // Update backup data.
            BackLinkManagement.Clear(this, "blUDFsDetailsPage");
            // Clears the details page entry before recording this page, so the back link from here
            // leads to this page's own target.
            BackLinkManagement.Set(this, ActiveForm.Footer, backLink, mainLink, "blUDFsDefaultPage");

            // Create string mgr
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

            Label pageTitle = (Label)ActiveForm.Header.FindControl("pageTitle");

            pageTitle.Text = m_StrMgr.GetString(-1, "GEN_USER_DEFINED_FLD_LST");

            Command toggleBlankUDFs = (Command)ActiveForm.Header.FindControl("ShowBlankUDFs");

            Command toggleHiddenUDFs = (Command)ActiveForm.Header.FindControl("ShowHiddenUDFs");

            // Without the UDF read right the page hands off to the no-rights handler and returns
            // before DisplayUDFs, so no field data is read.
            if (!SessionManagement.CurrentUser(this).Rights.UdfRead.Value)
            {
                UrlManagement.NoRights(this, m_StrMgr.GetString(-1, "GEN_UDF_VIEW"));
                return;
            }

            // init button text
            if (CurrentSBFStatus == null)
                CurrentSBFStatus = m_StrMgr.GetString(-1, "GEN_SHOW_BLANK_FIELDS");

            // First visit in a session: both toggles start in the "show" state, so blank and
            // inactive fields are hidden.
            if (CurrentSHFStatus == null)
                CurrentSHFStatus = m_StrMgr.GetString(-1, "GEN_SHOW_HIDDEN_FIELDS");

            // Request.Form holds a command's UniqueID only when that command was pressed; each
            // press swaps its label between the show and hide text.
            if (IsPostBack)
            {
                if (Request.Form[toggleBlankUDFs.UniqueID] != null)
                {
                    if (CurrentSBFStatus == m_StrMgr.GetString(-1, "GEN_SHOW_BLANK_FIELDS"))
                        CurrentSBFStatus = m_StrMgr.GetString(-1, "GEN_HIDE_BLANK_FIELDS");
                    else
                        CurrentSBFStatus = m_StrMgr.GetString(-1, "GEN_SHOW_BLANK_FIELDS");
                }

                if (Request.Form[toggleHiddenUDFs.UniqueID] != null)
                {
                    if (CurrentSHFStatus == m_StrMgr.GetString(-1, "GEN_SHOW_HIDDEN_FIELDS"))
                        CurrentSHFStatus = m_StrMgr.GetString(-1, "GEN_HIDE_HIDDEN_FIELDS");
                    else
                        CurrentSHFStatus = m_StrMgr.GetString(-1, "GEN_SHOW_HIDDEN_FIELDS");
                }                        
            }

            DisplayUDFs();
        }

        /// <summary>
        /// Reads the toggles from session and writes them onto the commands before filtering, so
        /// the button text and the filter always agree.
        /// </summary>
        private void DisplayUDFs()
        {
            Command toggleBlankUDFs = (Command)ActiveForm.Header.FindControl("ShowBlankUDFs");
            toggleBlankUDFs.Text = CurrentSBFStatus;

            Command toggleHiddenUDFs = (Command)ActiveForm.Header.FindControl("ShowHiddenUDFs");
            toggleHiddenUDFs.Text = CurrentSHFStatus;

            // Get request data.
            this.CurrentKey = Session["__udf_parent_key"] as string;

            // Get major objects.
            this.abMaster = SessionManagement.ABMaster(this);
            this.LoginString = SessionManagement.LoginString(this);
            // Created per request from the login string; no access object is kept between
            // requests.
            this.udfAccess = this.abMaster.CreateUdfAccess(this.LoginString);
            // The flag is true once the blank-fields toggle reads "hide", i.e. while blank fields
            // are being shown.
            this.udfDefList = this.udfAccess.ReadUdfDefinitionAndUdfList(this.CurrentKey, CurrentSBFStatus != m_StrMgr.GetString(-1, "GEN_SHOW_BLANK_FIELDS"));
            // Must run before the loop below, which tests InInactiveFolder on each definition.
            this.udfAccess.PropagateInactiveFolders(this.udfDefList);
            // Replaces the list with a new one ordered by folder and then name, so folder groups
            // appear together.
            this.udfDefList = this.SortUDFsAndFolders(this.udfDefList);

            foreach (UdfDefinition udfDef in this.udfDefList)
            {
                // Inactive fields, or fields in an inactive folder, pass only while the hidden
                // toggle reads "hide hidden"; this compares the text just set from
                // CurrentSHFStatus.
                if ((!udfDef.Inactive && !udfDef.InInactiveFolder) || toggleHiddenUDFs.Text == m_StrMgr.GetString(-1, "GEN_HIDE_HIDDEN_FIELDS"))
                {
                    Panel panel = new Panel();
                    bool IsDisplayable;
                    IsDisplayable = IsDisplayableInUdfSection(udfDef.TypeId);

                    // Excluded type ids still reach the end of the loop, so they add an empty
                    // panel with its div.
                    if (IsDisplayable)
                    {
                        // A field shows if it has a value, is mandatory, or blank fields are
                        // turned on; an empty optional field is skipped while the toggle reads
                        // "show blank".
                        if (IsUDFEmpty(udfDef) && udfDef.Mandatory || !IsUDFEmpty(udfDef) || CurrentSBFStatus != m_StrMgr.GetString(-1, "GEN_SHOW_BLANK_FIELDS"))
                        {
                            // An empty field with no insert right gets a plain label, since the
                            // edit page could not add a value.
                            if (IsUDFEmpty(udfDef) && !SessionManagement.CurrentUser(this).Rights.UdfInsert.Value)
                            {
                                Label udfNameLabel = new Label();
                                udfNameLabel.Text = udfDef.FieldName;
                                if (!string.IsNullOrEmpty(udfDef.Folder))
                                    udfNameLabel.Text = udfDef.Folder + "\\" + udfNameLabel.Text;
                                udfNameLabel.BreakAfter = true;
                                panel.Controls.Add(udfNameLabel);
                            }
                            else if ((!IsUDFEmpty(udfDef) && !SessionManagement.CurrentUser(this).Rights.UdfModify.Value) &&
                                !SessionManagement.CurrentUser(this).Rights.UdfDelete.Value)
                            {
                                Label udfNameLabel = new Label();
                                udfNameLabel.Text = udfDef.FieldName;
                                if (!string.IsNullOrEmpty(udfDef.Folder))
                                    udfNameLabel.Text = udfDef.Folder + "\\" + udfNameLabel.Text;
                                udfNameLabel.BreakAfter = true;
                                panel.Controls.Add(udfNameLabel);
                            }
                            else
                            {
                                Link udfLink = new Link();
                                udfLink.NavigateUrl = this.ConstructUDFUrl(udfDef);
                                udfLink.Text = udfDef.FieldName;
                                if (!string.IsNullOrEmpty(udfDef.Folder))
                                    udfLink.Text = udfDef.Folder + "\\" + udfLink.Text;
                                udfLink.BreakAfter = true;
                                panel.Controls.Add(udfLink);
                            }

                            // Every listed field is followed by its value lines, whichever name
                            // control was used.
                            DisplayUDFValue(panel, udfDef);
                        }
                    }

                    panel.Controls.Add(new LiteralControl("<div></div>"));
                    this.udfsPanel.Controls.Add(panel);
                }
            }
        }

        /// <summary>
        /// Each value line is indented with four non-breaking spaces and ends with a break, so
        /// values sit under their field name.
        /// </summary>
        private void DisplayUDFValue(Panel aPanel, UdfDefinition udfDef)
        {
            if (this.IsUDFEmpty(udfDef))
            {
                aPanel.Controls.Add(new LiteralControl("&nbsp;&nbsp;&nbsp;&nbsp;"));

                Label valueLabel = new Label();
                valueLabel.Text = m_StrMgr.GetString(-1, "FLD_UDF_EMPTY");
                valueLabel.BreakAfter = true;
                aPanel.Controls.Add(valueLabel);
                return;
            }

            // Table fields give one line per item; an empty table yields only the name, since
            // IsUDFEmpty tests just for a null field.
            if (udfDef.DataType == UdfType.Table)
            {
                MxTable multiField = (MxTable)udfDef.Field;

                for (int i = 0; i < multiField.Items.Count; i++ )
                {
                    // Indent.
                    aPanel.Controls.Add(new LiteralControl("&nbsp;&nbsp;&nbsp;&nbsp;"));

                    Label valueLabel = new Label();
                    valueLabel.Text = multiField.Items[i].DisplayValue;
                    valueLabel.BreakAfter = true;
                    aPanel.Controls.Add(valueLabel);
                }
            }
            else
            {
                // Indent.
                aPanel.Controls.Add(new LiteralControl("&nbsp;&nbsp;&nbsp;&nbsp;"));

                Label valueLabel = new Label();
                // Formatted using the portal culture string.
                valueLabel.Text = udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString(this));
                valueLabel.BreakAfter = true;
                aPanel.Controls.Add(valueLabel);
            }
        }

        /// <summary>
        /// Copies into an ArrayList, sorts with the name comparer and rebuilds a new list; lists of
        /// zero or one entry are returned as the same instance.
        /// </summary>
        private UdfDefinitionList SortUDFs(Valraria.Data.UdfDefinitionList udfDefList)
        {
            if (udfDefList.Count < 2)
                return udfDefList;

            // Sort the udfs based on the name.
            ArrayList arUDFs = new ArrayList(udfDefList);
            arUDFs.Sort(new UDFDefinitionNameComparer());
            UdfDefinitionList udfList = new UdfDefinitionList();
            foreach (UdfDefinition udfDef in arUDFs)
            {
                udfList.Add(udfDef);
            }
            return udfList;
        }

        /// <summary>
        /// Same copy-sort-rebuild approach as SortUDFs, but with the comparer that orders by folder
        /// and name.
        /// </summary>
        private UdfDefinitionList SortUDFsAndFolders(Valraria.Data.UdfDefinitionList udfDefList)
        {
            if (udfDefList.Count < 2)
                return udfDefList;

            // Sort the udfs based on the folder and name.
            ArrayList arUDFs = new ArrayList(udfDefList);
            arUDFs.Sort(new UDFDefinitionNameAndFolderComparer());
            UdfDefinitionList udfList = new UdfDefinitionList();
            foreach (UdfDefinition udfDef in arUDFs)
            {
                udfList.Add(udfDef);
            }
            return udfList;
        }

        private string ConstructUDFUrl(UdfDefinition udfDef)
        {
            // Both keys are URL-encoded, so keys holding characters such as '&' or '=' cannot
            // break the query string.
            return string.Format("ModifyUDF.aspx?key={0}&parentKey={1}", Server.UrlEncode(udfDef.Key), Server.UrlEncode(this.CurrentKey));
        }

        private bool IsUDFEmpty(UdfDefinition udfDef)
        {
            // Empty means the definition carries no field object at all.
            return udfDef.Field == null;
        }

        /// <summary>
        /// Checks the specified type id to see if it can be added in the UDF section.
        /// Ids above 59999, the 6.x UDF types 58850 to 58853 and the
        /// duplicate fields 59900 and 59950 are not displayable.
        /// </summary>
        /// <param name="iTypeId">Int, the ID to check</param>
        /// <returns>Bool, true if the id can be added to the UDF section</returns>
        private bool IsDisplayableInUdfSection(int iTypeId)
        {
            bool bIsDisplayable = true;            

            // The upper test is strict: 59999 stays displayable, while 60000 and above are
            // rejected.
            if ((59999 < iTypeId) ||
                (58850 == iTypeId) ||           // Valraria 6.x UDF types
                (58851 == iTypeId) ||
                (58852 == iTypeId) ||
                (58853 == iTypeId) ||
                (59900 == iTypeId) ||           // Duplicate Field
                (59950 == iTypeId)              // Duplicate Field
                )
            {
                bIsDisplayable = false;
            }

            return bIsDisplayable;
        }

		#endregion

		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Components are set up before the base class runs its own initialization.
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
