/*
 * Shows a read-only properties dialog for one opportunity record, picked by the "key" request
 * value. During OnInit, SetInterfaceStrings loads localized captions from the session's string
 * manager and data-binds the page. Page_Load then uses the same manager on the first request to
 * fill label/textbox pairs with the record's ID, creation and last-modification details. The Close
 * button sends script that closes the browser window.
 */
using System;



using System.Data;

using Valraria.Data;

using Valraria.Web;

using Valraria.Administrator;

using System.Web;

using System.Web.SessionState;

using System.Web.UI;

using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;



namespace Valraria.Employee.Dialogs.TabbedDialogs

{
  /// <summary>
  /// Implementing IRequiresSessionState gives the page read-write session access, which
  /// SetInterfaceStrings needs to fetch the string manager.
  /// </summary>
  public class OppProperties : MaxData, IRequiresSessionState

	{

		protected System.Web.UI.WebControls.Label labelBasicProps;

		protected System.Web.UI.WebControls.Label labelIDentification;

    protected System.Web.UI.WebControls.TextBox fieldIDentification;

		protected System.Web.UI.WebControls.Label labelCreationTitle;

		protected System.Web.UI.WebControls.Label labelDateCreated;

    protected System.Web.UI.WebControls.TextBox fieldDateCreated;

		protected System.Web.UI.WebControls.Label labelTimeCreated;

    protected System.Web.UI.WebControls.TextBox fieldTimeCreated;

		protected System.Web.UI.WebControls.Label labelCreator;

    protected System.Web.UI.WebControls.TextBox fieldCreator;

		protected System.Web.UI.WebControls.Label labelLastModificationTitle;

		protected System.Web.UI.WebControls.Label labelDateModified;

    protected System.Web.UI.WebControls.TextBox fieldDateModified;

		protected System.Web.UI.WebControls.Label labelTimeModified;

    protected System.Web.UI.WebControls.TextBox fieldTimeModified;

		protected System.Web.UI.WebControls.Label labelModifiedBy;

    protected System.Web.UI.WebControls.TextBox fieldModifiedBy;

    protected System.Web.UI.WebControls.Button btnClose;

    protected System.Web.UI.HtmlControls.HtmlForm Form1;



    private StrResourceMgr m_StrResMgr;



    /// <summary>
    /// Typed accessor that casts the current context's application instance to the site's global
    /// application class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance

    {

      get { return (ASP.global_asax)this.Context.ApplicationInstance; }

    }



    /// <summary>
    /// Hides the base Profile with one cast to the default profile type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile

    {

      get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }

    }



    private void SetInterfaceStrings()

    {

      // The manager is taken from session with no null check, so the "StringResourceManager"
      // session entry must already exist when the page initializes.
      m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

      interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_OPPT_PROP_DIALOG_TITLE");

      interfaceStringBasic = m_StrResMgr.GetString(-1, "FLD_OPPT_PROP_BASIC");

      interfaceStringCreationDetails = m_StrResMgr.GetString(-1, "FLD_OPPT_PROP_CREATION_DETAILS");

      interfaceStringLastModify = m_StrResMgr.GetString(-1, "FLD_OPPT_PROP_LAST_MODIFY");

      btnClose.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");

      // The strings are assigned before DataBind runs, so binding expressions evaluated here see
      // the loaded text rather than the empty defaults.
      this.DataBind();

    }



    /// <summary>
    /// These start empty and are only filled by SetInterfaceStrings during OnInit.
    /// </summary>
    protected string interfaceStringDialogTitle = "";

    protected string interfaceStringBasic = "";

    protected string interfaceStringCreationDetails = "";

    protected string interfaceStringLastModify = "";



		protected void Page_Load(object sender, System.EventArgs e)

		{

	    // Fields are loaded only on the first request; on a postback such as the Close click, the
	    // textboxes keep their posted values.
	    if (!IsPostBack)

      {

        //If the key is blank, return.

        if (Request["key"] == null)

        {

          // With no key the dialog renders with captions but empty fields.
          return;

        }



        try 

        {

          this.OpenDB();

        }

        catch

        {

          // A database open failure is swallowed, leaving the same empty dialog instead of an
          // error.
          return;

        }

        OpportunityAccess opptAccess = Master.CreateOpportunityAccess(LoginString);

        // Searches by key with a count of 1 and takes element 0, so the key is expected to match a
        // record.
        Opportunity opptData = opptAccess.ReadList(Search.KEY(Request["key"]), 1)[0];



        // Identification

        this.LoadAPair(labelIDentification, fieldIDentification, m_StrResMgr.GetString(-1, "FLD_OPPT_PROP_ID"), opptData.OpportunityId.Value);

        // Creation Details

        DateTime strCreateTime = DateTime.Parse(MaxData.ParseMxDateToDateTime(opptData.CreationDate));
        // The stored date is first converted to a string that DateTime.Parse reads, then split
        // into the current culture's short date and short time.
        this.LoadAPair(labelDateCreated, fieldDateCreated, m_StrResMgr.GetString(-1, "FLD_OPPT_PROP_DATE_CREATED"), strCreateTime.ToShortDateString());
        this.LoadAPair(labelTimeCreated, fieldTimeCreated, m_StrResMgr.GetString(-1, "FLD_OPPT_PROP_TIME_CREATED"), strCreateTime.ToShortTimeString());
        // A new user-access object is created for each lookup of a user key to a display name.
        this.LoadAPair(labelCreator, fieldCreator, m_StrResMgr.GetString(-1, "FLD_OPPT_PROP_CREATOR"),
          MaxData.GetUserDisplayNameByKey(this, Master.CreateUserAccess(LoginString), opptData.Creator.Value));
        // Last Modification Details
        DateTime strModifiedTime = DateTime.Parse(MaxData.ParseMxDateToDateTime(opptData.LastModifyDate));
        this.LoadAPair(labelDateModified, fieldDateModified, m_StrResMgr.GetString(-1, "FLD_OPPT_DATE_MODIFIED"), strModifiedTime.ToShortDateString());
        this.LoadAPair(labelTimeModified, fieldTimeModified, m_StrResMgr.GetString(-1, "FLD_OPPT_TIME_MODIFIED"), strModifiedTime.ToShortTimeString());
        this.LoadAPair(labelModifiedBy, fieldModifiedBy, m_StrResMgr.GetString(-1, "FLD_OPPT_MODIFIED_BY"),
          MaxData.GetUserDisplayNameByKey(this, Master.CreateUserAccess(LoginString), opptData.ModifiedBy.Value)); 

      }
		}



    private void LoadAPair(System.Web.UI.WebControls.Label label, System.Web.UI.WebControls.TextBox tbox, string labelValue, string txtValue)

    {

      label.Text = labelValue;

      tbox.Text = txtValue;

      // Every value box is forced to 160 pixels wide.
      tbox.Width = Unit.Pixel(160);

    }



    /// <summary>
    /// Cuts a time string at its first dot, so "10:15:30.250" becomes "10:15:30"; a string without
    /// a dot is returned unchanged.
    /// </summary>
    private string TrimThousands(string timeString)

    {

      int ms;

      if ((ms = timeString.IndexOf(".")) > -1)

      {

        return (timeString.Substring(0, ms));

      }



      return timeString;

    }

   

    /// <summary>

		/// Do any initialization of the page variables here.

		/// </summary>

		/// <param name="e"></param>



    protected override void OnInit(EventArgs e)

		{

			// This runs before the base OnInit and before Page_Load, so m_StrResMgr is set by the
			// time Page_Load reads labels through it.
			SetInterfaceStrings();

			InitializeComponent();

			base.OnInit(e);

		}

		private void InitializeComponent()

		{    

		}

    protected void btnClose_Click(object sender, System.EventArgs e)
    {
      // The script is written straight into the response, and the browser closes the dialog window
      // when it runs it.
      Response.Write("<script>window.close();</script>");
    }
  }

}
