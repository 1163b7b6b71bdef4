/*
 * Renders a mobile month-view date picker for the calendar. It reads y, m and d from the query
 * string, falling back to today when they are missing or invalid. It then builds a navigation row
 * with previous and next month links, plus a today link when another month is shown, followed by a
 * Sunday-first grid of day links. Literal table markup and controls are appended to
 * datePickerPanel in sequence, so the order of the Add calls is the emitted HTML. Month links
 * reload DatePicker.aspx, and day links go to Default.aspx with the chosen date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;
using System.Globalization;
using Valraria.Administrator;
using Valraria.Wireless;
using System.Drawing;

namespace Valraria.Wireless.Content.Calendar {
  public class DatePicker : MobilePage, System.Web.SessionState.IRequiresSessionState {

    /// <summary>
    /// Sentinel passed to newDateUrl in place of a month offset, so that method can tell it apart
    /// from the real offsets of -1 and 1 and use today's date instead.
    /// </summary>
    const int Date_Today=-9231;

    protected DeviceSpecific iPhone;
    protected DeviceSpecific DeviceSpecific1;
    protected Panel datePickerPanel;
    protected System.Web.UI.MobileControls.Image backLink;
    protected System.Web.UI.MobileControls.Image mainLink;
    protected Label lblABSpace;
    protected System.Web.UI.MobileControls.Image mainABLink;
    protected Label lblOppSpace;
    protected System.Web.UI.MobileControls.Image mainOppLink;
    protected Label lblCSCasesSpace;
    protected System.Web.UI.MobileControls.Image mainCSCasesLink;
    protected System.Web.UI.MobileControls.Image mainCalendarLink;
    protected Label lblCLibrarySpace;
    protected System.Web.UI.MobileControls.Image mainCLibraryLink;
    protected Label lblDashBoardsSpace;
    protected System.Web.UI.MobileControls.Image mainDashboardsLink;
    protected Form Form1;

    /// <summary>
    /// Date taken from the query string; only its year and month steer the header, navigation and
    /// grid.
    /// </summary>
    private DateTime  CurrentDate;
    private StrResourceMgr m_StrMgr = null;
    

    protected System.Web.Profile.DefaultProfile Profile {
      get { return (System.Web.Profile.DefaultProfile)(this.Context.Profile); }
    }

    protected ASP.global_asax ApplicationInstance {
      get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
    }

    /// <summary>
    /// m_StrMgr must be read from session before DisplayPicker runs, because both display methods
    /// call GetString on it for labels.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {

      // Initialize String message resource manager  
      m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

      SessionManagement.CheckAccess(this);
      BackLinkManagement.Set(this,"blCalDatePicker");
      DisplayPicker();
    }

    /// <summary>
    /// GetCurrentDate must run first because both display methods read CurrentDate. The output is
    /// two tables: a borderless header table and a bordered month grid.
    /// </summary>
    private void DisplayPicker() {
      GetCurrentDate();
      datePickerPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\">"));
      DisplayDatePicker();
      datePickerPanel.Content.Controls.Add(new LiteralControl("</table>"));
      datePickerPanel.Content.Controls.Add(new LiteralControl("<table width=\"100%\" border=1>"));
      DisplayCurrentMonth();
      datePickerPanel.Content.Controls.Add(new LiteralControl("</table>"));
    }

    private void DisplayDatePicker() {
      // <<
      Link prevMonthLink= new Link();
      prevMonthLink.BreakAfter=false;
      // AddMonths clamps the day to the target month's length, so March 31 becomes February 28 or
      // 29 in the link.
      prevMonthLink.NavigateUrl=newDateUrl(-1);
      prevMonthLink.Text="[<]";

      // >>
      Link nextMonthLink= new Link();
      nextMonthLink.BreakAfter=false;
      nextMonthLink.NavigateUrl = newDateUrl(1);
      nextMonthLink.Text="[>]";

      Label currentDatelabel= new Label();
      currentDatelabel.BreakAfter=false;
      currentDatelabel.Text=string.Format("{0}",CurrentDate.ToString(CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern));

      datePickerPanel.Content.Controls.Add(new LiteralControl("<tr><td align=right>"));
      datePickerPanel.Content.Controls.Add(prevMonthLink);
      datePickerPanel.Content.Controls.Add(new LiteralControl("</td><td align=center>"));
      datePickerPanel.Content.Controls.Add(currentDatelabel);
      datePickerPanel.Content.Controls.Add(new LiteralControl("</td><td align=left>"));
      datePickerPanel.Content.Controls.Add(nextMonthLink);
      datePickerPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));

      // Show todays link if current date is not in this month
      if (CurrentDate.Month==DateTime.Today.Month &&
        CurrentDate.Year==DateTime.Today.Year) {
        return;
      }

      Link todaysLink= new Link();
      todaysLink.BreakAfter=false;
      todaysLink.NavigateUrl=newDateUrl(Date_Today);
      todaysLink.Text=m_StrMgr.GetString(-1,"GEN_DATE_PICKER_TODAY"); 

      datePickerPanel.Content.Controls.Add(new LiteralControl("<tr><td align=center colspan=3>"));
      datePickerPanel.Content.Controls.Add(todaysLink);
      datePickerPanel.Content.Controls.Add(new LiteralControl("</td></tr>"));
    }
    
    private void DisplayCurrentMonth() {
      // Day headers are ordered Sunday first to match the grid, which always starts on a Sunday.
      string[] dow=new string[7] { m_StrMgr.GetString(-1, "GEN_CAL_SUN"), 
      m_StrMgr.GetString(-1, "GEN_CAL_MON"), 
      m_StrMgr.GetString(-1, "GEN_CAL_TUE"), 
      m_StrMgr.GetString(-1, "GEN_CAL_WED"), 
      m_StrMgr.GetString(-1, "GEN_CAL_THU"), 
      m_StrMgr.GetString(-1, "GEN_CAL_FRI"), 
      m_StrMgr.GetString(-1, "GEN_CAL_SAT")};

      datePickerPanel.Content.Controls.Add(new LiteralControl("<tr>"));
      for (int i=0;i<dow.Length;++i) {
        datePickerPanel.Content.Controls.Add(new LiteralControl(string.Format("<td align='center' width='14%'><b>{0}</b></td>",dow[i])));
      }
      datePickerPanel.Content.Controls.Add(new LiteralControl("</tr>"));

      // Steps back from the first of the month to the Sunday on or before it. For example, if the
      // 1st is a Wednesday, the grid starts three days earlier, in the previous month.
      DateTime startDate= new DateTime(CurrentDate.Year,CurrentDate.Month,1);
      while (startDate.DayOfWeek!=DayOfWeek.Sunday) {
        startDate=startDate.AddDays(-1);
      }

      DateTime currDate=startDate;

      // Each pass writes one full week of seven cells. The loop ends once the day after the week's
      // last cell falls outside CurrentDate's month. For example, if the month ends on a Saturday,
      // currDate is then the 1st of the next month and no extra row is added. Trailing days of the
      // next month fill the final row.
      do {
        datePickerPanel.Content.Controls.Add(new LiteralControl("<tr>"));

        for (int i=0; i<7;i++) {
          Link currentDayLink=new Link();
          currentDayLink.BreakAfter=false;
          currentDayLink.NavigateUrl=dayLinkUrl(currDate);
          currentDayLink.Text=currDate.Day.ToString();
          // Days belonging to the displayed month are bold, and leading or trailing days from
          // adjacent months are not.
          currentDayLink.Font.Bold=(CurrentDate.Month==currDate.Month)?BooleanOption.True:BooleanOption.False;
          
          // Comparing short date strings matches the calendar day regardless of time of day.
          // Today's cell is shaded, its link is red, and its number is shown in parentheses, e.g.
          // "(15)".
          if (DateTime.Today.ToShortDateString()==currDate.ToShortDateString()) {
            datePickerPanel.Content.Controls.Add(new LiteralControl("<td align='center' bgcolor='lightgrey' width='14%'>"));
            currentDayLink.ForeColor=Color.Red;
            currentDayLink.Text=string.Format("({0})", currDate.Day.ToString());
          } else {
            datePickerPanel.Content.Controls.Add(new LiteralControl("<td align='center' width='14%'>"));
            currentDayLink.ForeColor=Color.Black;
          }
          
          datePickerPanel.Content.Controls.Add(currentDayLink);
          datePickerPanel.Content.Controls.Add(new LiteralControl("</td>"));

          currDate=currDate.AddDays(1);
        }

        datePickerPanel.Content.Controls.Add(new LiteralControl("</tr>"));
      } while (currDate.Month==CurrentDate.Month);

    }

    private string newDateUrl(int monthInc) {
      DateTime newDateTime=CurrentDate.AddMonths(monthInc);
      if (monthInc==Date_Today) {
        newDateTime=DateTime.Today;
      }

      // The day is carried along, so the next load keeps it as CurrentDate.
      return string.Format("DatePicker.aspx?y={0}&m={1}&d={2}",newDateTime.Year,newDateTime.Month,newDateTime.Day);
    }

    private string dayLinkUrl(DateTime dateToGo) {
     return string.Format("Default.aspx?y={0}&m={1}&d={2}",dateToGo.Year,dateToGo.Month,dateToGo.Day);
    }
    
    /// <summary>
    /// If any of y, m or d is absent, today is used. A non-numeric value or an impossible date,
    /// such as m=13 or d=31 in April, throws, and the catch also falls back to today.
    /// </summary>
    private void GetCurrentDate() {
      if (Request.QueryString["y"]==null || Request.QueryString["m"]==null || 
        Request.QueryString["d"]==null) {
        CurrentDate=DateTime.Today;
        return;
      }

      string strYear=Request.QueryString["y"];
      string strMonth=Request.QueryString["m"];
      string strDay=Request.QueryString["d"];

      try {
        CurrentDate= new DateTime(int.Parse(strYear), 
          int.Parse(strMonth),int.Parse(strDay));
      }
      catch {
        CurrentDate=DateTime.Today;
      }
    }

    #region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit, which raises the Init event.
		/// </summary>
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    

    }
		#endregion
  }
}
