/*
 * Shows a read-only properties dialog for one address book entry. During OnInit the string
 * resource manager is taken from session and the Close handler is wired. On each load the headings
 * and button caption are localized. Only on the first request is a record read, by the "key" query
 * value, and its type, identification, creation and last-change details are written into label and
 * text box pairs. Clicking Close writes script that shuts the browser window.
 */
namespace Valraria.External.Dialogs.TabbedDialogs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using Valraria.Administrator;
	using Valraria.Data;
    using Valraria.Web;

    /// <summary>
	/// Summary description for ABProperties.
	/// </summary>
	public class ABProperties : MaxData, System.Web.SessionState.IRequiresSessionState
    {
		// System controls
		protected HtmlGenericControl pageTitle;
		protected Label labelBasicTitle;
		protected Label labelType;
		protected TextBox fieldType;
		protected Label labelIDentification;
		protected TextBox fieldIDentification;
		protected Label labelCreationTitle;
		protected Label labelDateCreated;
		protected TextBox fieldDateCreated;
		protected Label labelTimeCreated;
		protected TextBox fieldTimeCreated;
		protected Label labelCreator;
		protected TextBox fieldCreator;
		protected Label labelLastModificationTitle;
		protected Label labelDateModified;
		protected TextBox fieldDateModified;
		protected Label labelTimeModified;
		protected TextBox fieldTimeModified;
		protected Label labelModifiedBy;
		protected TextBox fieldModifiedBy;
		protected Button btnClose;
		protected HtmlForm Form1;

        // Public variables for passing to the client-side Javascript
		protected string interfaceStringDialogTitle = "";	
        protected string interfaceStringBasic = "";
        protected string interfaceStringCreationDetails = "";
        protected string interfaceStringLastModify = "";

		/// <summary>
		/// Read from session in InitializeComponent during OnInit, so it is set before Page_Load
		/// uses it for every string.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

    /// <summary>
    /// A more readily typed version of the Current Database Entry
    /// </summary>
        private AbEntry CurrentEntry;

        /// <summary>
        /// Set the interface strings in the CURRENT chosen language
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Set Headers
            pageTitle.InnerText=m_StrResMgr.GetString(-1,"GEN_ABOOK_PROP_DIALOG_TITLE");
            interfaceStringBasic = m_StrResMgr.GetString(-1,"FLD_ABOOK_PROP_BASIC");    
            interfaceStringCreationDetails = m_StrResMgr.GetString(-1,"FLD_ABOOK_PROP_CREATION_DETAILS");;
            interfaceStringLastModify = m_StrResMgr.GetString(-1,"FLD_ABOOK_PROP_LAST_MODIFY");
            
            // This runs on postbacks too, so the caption is set again on every request.
            btnClose.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_CLOSE");
        }

        /// <summary>
        /// The "as" casts here and below give null rather than throwing when the runtime object is
        /// of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile 
        {
            get 
            {
                return Context.Profile as System.Web.Profile.DefaultProfile;
            }
        }

        protected new ASP.global_asax ApplicationInstance 
        {
            get 
            {
                return Context.ApplicationInstance as ASP.global_asax;
            }
        }



        protected new void Page_Load(object sender, System.EventArgs e)
        {
            SetInterfaceStrings();


            // Only the first request reads data. Postbacks, which here come only from Close, skip
            // this whole block.
            if (!IsPostBack)
            {
                // Get the sent parameters
                if (Request["key"] == null)
                    return;

                // If the key is missing or the database cannot be opened, the page returns with
                // the localized headings set but the field pairs unfilled.
                try
                {
                    OpenDB();
                }
                catch
                {
                    return;
                }

                // Get the Data for the record
                AbEntryAccess entryAccess = Master.CreateAbEntryAccess(LoginString);
                // Reads with a limit of one and takes element zero, so only the first match for
                // the key is shown.
                CurrentEntry = entryAccess.ReadList(Search.KEY(Request["key"]), 1)[0];

                // Populate the Form Details
                LoadAPair(labelType, fieldType,
                          m_StrResMgr.GetFieldLabel(-1, "GEN_Type"),
                          CurrentEntry.GetType().Name.Replace("Valraria.Data.", ""));
                // The identification shown is the entry's ClientId value.
                LoadAPair(labelIDentification, fieldIDentification,
                          m_StrResMgr.GetFieldLabel(-1, "GEN_IDentification"),
                          CurrentEntry.ClientId.Value);

                // Creation Info
                LoadAPair(labelDateCreated, fieldDateCreated,
                          m_StrResMgr.GetFieldLabel(-1,"GEN_DateCreated"),
                          ParseMxDateToLongMDYDate(CurrentEntry.CreationDate));
                // Times go through TrimThousands and then ConvertTimeFormat. For example,
                // "14:30:15.123" becomes "14:30:15" and then "2:30 PM".
                LoadAPair(labelTimeCreated, fieldTimeCreated,
                          m_StrResMgr.GetFieldLabel(-1,"GEN_TimeCreated"),
                          ConvertTimeFormat(TrimThousands(CurrentEntry.CreationDate.TimeValue)));
                // User keys are turned into display names through a user access object built from
                // the same LoginString.
                LoadAPair(labelCreator, fieldCreator,
                          m_StrResMgr.GetFieldLabel(-1,"GEN_Creator"),
                          GetUserDisplayNameByKey(this, Master.CreateUserAccess(LoginString), CurrentEntry.Creator.Value)); 

                // Modification Info
                LoadAPair(labelDateModified, fieldDateModified,
                          m_StrResMgr.GetFieldLabel(-1,"GEN_DateModified"),
                          ParseMxDateToLongMDYDate(CurrentEntry.LastModifyDate));
                LoadAPair(labelTimeModified, fieldTimeModified,
                          m_StrResMgr.GetFieldLabel(-1,"GEN_TimeModified"),
                          ConvertTimeFormat(TrimThousands(CurrentEntry.LastModifyDate.TimeValue)));
                LoadAPair(labelModifiedBy, fieldModifiedBy,
                          m_StrResMgr.GetFieldLabel(-1,"GEN_ModifiedBy"),
                          GetUserDisplayNameByKey(this, Master.CreateUserAccess(LoginString), CurrentEntry.ModifiedBy.Value)); 
            }
        }

        /// <summary>
        /// Convert from from 2400 hour format to AM & PM
        /// </summary>
        private String ConvertTimeFormat(String aTimeStr)
        {
            // An empty time gives an empty field rather than reaching the parsing below.
            if (aTimeStr == "")
                return "";

            try
            {
                // The first two characters are the hour. Non-numeric text makes Convert throw, and
                // that is caught below as "".
                int iHours = Convert.ToInt16(aTimeStr.Substring(0,2));
                // Takes the three characters after the hour, so ":30:15" yields ":30". A string
                // shorter than five characters throws and returns "".
                String iMins = aTimeStr.Substring(2,3);
                // Hour 0 maps to 12 AM, so "00:05" gives "12:05 AM". Hours 1 to 11 keep their
                // number, so "09:15" gives "9:15 AM".
                if (iHours == 0)
                    return  "12" + iMins + " AM";
                else if (iHours < 12)
                    return iHours + iMins + " AM";
                else if (iHours == 12)
                    return iHours + iMins + " PM";
                else if ((iHours > 12) && (iHours < 24))
                    return (iHours - 12) + iMins + " PM";
                else
                    return "";
                
            }
            catch (Exception)
            {
                return "";
            }
        }


        
        /// <summary>
        /// Sets the caption and value of one row and gives every text box the same 160 pixel width.
        /// </summary>
        private void LoadAPair(Label label, TextBox tbox, String labelValue, String txtValue)
        {
            label.Text = labelValue;
            tbox.Text = txtValue;
            tbox.Width = Unit.Pixel(160);
        }
        

        
        private String TrimThousands(String timeString)
        {
            int dotIndex;
            // Cuts at the first dot, dropping the fractional seconds. Strings without a dot are
            // returned as they are.
            dotIndex = timeString.IndexOf(".");
            if (dotIndex > -1)
                return timeString.Substring(0,dotIndex);
            else
                return timeString;
        }




        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the session lookup and the Click
            // wiring are done before the load events fire.
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_StrResMgr = (StrResourceMgr) Session["StringResourceManager"];
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
        }
        #endregion

      
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Writes an inline script into the response, so the browser closes the dialog window
            // after this postback.
            Response.Write("<script>window.close();</script>"); 
        }

    }
}
