/*
 * Handles a request that refreshes one dashboard indicator. Page_Load checks the session and reads
 * the indicator ID, order string, runtime ID and size from the query string.
 * UpdateDashboardProperties then applies order, float style and size to the DashboardProperties
 * held in session, and the session's MaxDashboards generator refreshes the requested indicator.
 * The response body is "sessionExpired" or the HTML-encoded indicator ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BrileDor;
using Valraria.Data;
using System.Web.SessionState;

public class Content_BackgroundWorker : System.Web.UI.Page, IRequiresSessionState
{
	protected System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}

	protected ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax)Context.ApplicationInstance; }
	}

	private AddressBookMaster abMaster;
	private User CurrentUser;
	private string sWorkspace = "";
	private string sUID = "";
	private string indicatorOrder = "";
	private string indicatorID = "";
	private string runtimeID = "";
	private string width = "";
	private string height = "";
	private int dashboardPageType;
	private bool renderOnly = false;

	protected void Page_Load(object sender, EventArgs e)
	{
		// A new session, or a missing login or address-book entry, ends the request with only the
		// "sessionExpired" marker.
		if (this.Session.IsNewSession == true || Session["loginString"] == null || Session["maxAb"]==null)
		{
			Response.Write("sessionExpired");
			return;
		}

		abMaster = (AddressBookMaster)Session["maxAb"];
		CurrentUser = (User)Session["currentUser"];
		sWorkspace = abMaster.GetCurrentSqlDatabaseName();
		sUID = CurrentUser.UserId.ToString();
		dashboardPageType = short.Parse(Session["dashboardPageType"].ToString());
		// 1. refresh indicator
		try
		{
			renderOnly = Request.QueryString["renderOnly"] == "1";
		}
		catch
		{
		}
		try
		{
			indicatorOrder = Request.QueryString["order"]; // like "d706a2ca-5834-4faa-aecc-69e6d59c4195|12345678-5815-405F-A845-BC1BED7356B1|1,....."
		}
		catch
		{
		}
		try
		{
			indicatorID = Request.QueryString["indicatorID"];
		}
		catch
		{
		}
		try
		{
			runtimeID = Request.QueryString["runtimeID"];
		}
		catch
		{
		}
		try
		{
			width = Request.QueryString["width"];
		}
		catch
		{
		}
		try
		{
			height = Request.QueryString["height"];
		}
		catch
		{
		}

		MaxDashboards dashboardGenerator = GetDashboardGenerator();
		DashboardProperties dashboardProp = (DashboardProperties)Session["dashboardProperties"];

		// Runs before the lookup and refresh, so the indicator passed to RefreshIndicator already
		// carries its updated order, float style and size.
		UpdateDashboardProperties(ref dashboardProp);
		KeyIndicatorProperties ind = dashboardProp.GetKeyIndicatorByID(indicatorID);
		if (ind != null)
		{
			dashboardGenerator.RefreshIndicator(dashboardPageType, sWorkspace, sUID, runtimeID, dashboardProp.Dashboard_ID, ind, renderOnly);
		}

		Response.Write(HttpUtility.HtmlEncode(indicatorID));

	}

	private MaxDashboards GetDashboardGenerator()
	{
		MaxDashboards dashboardGenerator = null;

		if (Session["DashboardAssembly"] != null)
		{
			dashboardGenerator = (MaxDashboards)Session["DashboardAssembly"];
		}

		return dashboardGenerator;
	}

	private void UpdateDashboardProperties(ref DashboardProperties dashboardProp)
	{
		string[] indicators = indicatorOrder.Split('|');
		int i = 0;
		// The order string holds ID|unused|floatStyle triples, and j steps by three. For example,
		// "a|b|1|c|d|0" gives j = 0 and j = 3, so a gets order 0 and c gets order 1. i also
		// advances for IDs not found, so positions keep their gaps.
		for (int j = 0; j < indicators.Length - 1; j = j + 3)
		{
			string indcatorID = indicators[j];
			string floatStyle = indicators[j + 2];
			KeyIndicatorProperties ind = dashboardProp.GetKeyIndicatorByID(indcatorID);
			if (ind != null)
			{
				ind.IndicatorOrder = i;
				// A float style of "0" is stored as 1, and any other value as 0.
				ind.ChartFloatStyle = (floatStyle == "0") ? (short)1 : (short)0;
				// Only the requested indicator takes the new size, and only when both values are
				// present. int.Parse throws on non-numeric text.
				if (ind.IndicatorID == indicatorID && !string.IsNullOrEmpty(width) && !string.IsNullOrEmpty(height))
				{
					ind.IndicatorWidth = int.Parse(width);
					ind.IndicatorHeight = int.Parse(height);
				}

				dashboardProp.UpdateKeyIndicator(ind);
			}
			i++;
		}

	}
}
