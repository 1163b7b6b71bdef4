/*
 * Runs a dialog page that lets the user pick a date and hands it back to the calling page. On the
 * first load it chooses a session key, taken from the "altses" request value or defaulting to
 * "GOTODATE", and fills the picker from that session entry or from today. OK parses the picker
 * text and stores it under the same key. It then emits a startup script that calls DoSubmit with
 * the date converted by MaxData. Labels come from a string resource manager that must already be
 * in session before OnInit runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using Valraria.Administrator;
using Valraria.Employee.StaticClasses;
using System.Web.Profile;

namespace Valraria.Employee.Dialogs.Calendar
{
	public class GoToDate : System.Web.UI.Page
	{
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidAltSes;
    protected Valraria.Web.UI.MaxDatePicker gotodate;
    protected System.Web.UI.WebControls.Button btnOk;
    protected System.Web.UI.WebControls.Button btnCancel;

    protected System.Web.UI.HtmlControls.HtmlForm Form1;

    new protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    new protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    private Valraria.Administrator.StrResourceMgr m_StrResMgr;
    protected string interfaceStringPageTitle = "";
    protected string interfaceStringDate = "";

    private void SetInterfaceStrings()
    {
        // Precondition: Session["StringResourceManager"] must be set, otherwise every GetString
        // call below fails.
        m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
        interfaceStringPageTitle = m_StrResMgr.GetString((int)StrResourceMgr.StrGroupID.STR_GROUP_NONE, "GEN_GOTO_DATE_PAGE_TITLE");
        interfaceStringDate = m_StrResMgr.GetString((int)StrResourceMgr.StrGroupID.STR_GROUP_NONE, "FLD_GOTO_DATE");
       
        // Translate interface
        btnOk.Text = m_StrResMgr.GetString((int)StrResourceMgr.StrGroupID.STR_GROUP_NONE,"GEN_DIALOG_OK");
        btnCancel.Text = m_StrResMgr.GetString((int)StrResourceMgr.StrGroupID.STR_GROUP_NONE,"GEN_DIALOG_CANCEL");

        // Called after the fields are filled, so binding expressions evaluated here read the
        // loaded strings.
        this.DataBind();
    }

		protected void Page_Load(object sender, System.EventArgs e)
		{
      if( !IsPostBack)
      {
        // initialize the alternate session name
        string strAltSesName="";
        try
        {
          // A missing value makes ToString throw and an empty one throws explicitly; both fall to
          // the "GOTODATE" default.
          strAltSesName = Request["altses"].ToString();
          if(strAltSesName.Length==0)
            throw (new ApplicationException());
        }
        catch (Exception exc)
        {
          strAltSesName = "GOTODATE";
        }
        
        // The key is read from the request only on first load, so the hidden field carries it
        // across postbacks.
        hidAltSes.Value = strAltSesName;

        object aSesObject= Session[hidAltSes.Value];
        if(aSesObject!=null)
          gotodate.Text = DateTime.Parse(aSesObject.ToString()).ToShortDateString();
        else
          gotodate.Text = DateTime.Today.ToShortDateString();

      }
      JavaScript.SetDefaultButton(this, btnOk.ID);
    }

    protected override void OnInit(EventArgs e)
    {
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
		}

    private void btnOk_Click(object sender, System.EventArgs e)
    {
      try
      {
        // check the date, if it doesn't parse it will throw an exception
        DateTime dt = DateTime.Parse(gotodate.Text);

        // put it in the session so the calendar can find it.
        if(!IsDateSessionEntry(hidAltSes.Value))
          throw (new ApplicationException());
        // Stores the text as typed, not the parsed DateTime.
        Session[hidAltSes.Value] = gotodate.Text;
        this.Page.RegisterStartupScript("close", SessionVars.ScriptEnclose("DoSubmit('" + MaxData.ParseDateTimeToMxDateTime(dt) + "');"));

      }
      catch (Exception exc)
      {
        // Parse failures and rejected session entries both end here with the same message.
        SessionVars.Alert(this, m_StrResMgr.GetString((int)StrResourceMgr.StrGroupID.STR_GROUP_NONE,"GEN_EXP_GOTO_DATE_INVALID"));
      }
    }

    /// <summary>
    /// Returns true if the key is free or holds a date, so the date is written only over an empty
    /// or date entry; e.g. a string "abc" fails TryParse and returns false.
    /// </summary>
    private bool IsDateSessionEntry(string key)
    {
      object current = Session[key];
      if(current == null || current is DateTime)
        return true;
      DateTime parsed;
      return current is string && DateTime.TryParse((string)current, out parsed);
    }
	}
}
