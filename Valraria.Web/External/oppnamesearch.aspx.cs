/*
 * Runs a popup dialog for searching opportunities. On the first load it fills the status,
 * sales-team, creator and leader drop-downs from option lists and the user list, all read through
 * the address-book object kept in session. On OK it builds a search expression that starts with an
 * equality filter on PartnerKey. Each non-empty criterion is then added with AND: LIKE for the two
 * text boxes, EQ for the choice lists, and RANGE for the three date lists. The expression is
 * stored in session under "partner_ss_override_opp", and a startup script sets window.returnValue
 * to 1 and closes the window.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using Valraria.Data;

namespace Valraria.External
{
    /// <summary>
    /// Opportunity search dialog
    /// </summary>
    public class Dialogs_Search_OppNameSearch : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected Label lblParent;
        protected TextBox txtParent;
        protected Label lblObjective;
        protected TextBox txtObjective;
        protected Label lblStatus;
        protected DropDownList ddlStatus;
        protected Label lblSalesTeam;
        protected DropDownList ddlSalesTeam;
        protected Label lblLeader;
        protected DropDownList ddlLeader;
        protected Label lblCloseDate;
        protected DropDownList ddlCloseDate;
        protected Label lblCreator;
        protected DropDownList ddlCreator;
        protected Label lblCreationDate;
        protected DropDownList ddlCreationDate;
        protected Label lblLastModifyDate;
        protected DropDownList ddlLastModifyDate;
        protected Button btnOK;
        protected Button btnCancel;
        protected HtmlForm form1;

        /// <summary>
        /// Hides the base Profile with a typed view of Context.Profile; the cast throws
        /// InvalidCastException if the profile is of another type.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }
        /// <summary>
        /// Same typed hiding for the application instance, cast to the generated global_asax class.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Called before the IsPostBack test, so it runs on the OK postback as well as on the
            // first load.
            ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");

            // The lists are filled only on the first load; on the OK postback ASP.NET restores
            // their items, so btnOK_Click reads the user's choices through SelectedValue.
            if (!IsPostBack)
            {
                // Needs session values "maxAb" and "loginString"; if either is missing, the cast
                // result or the ToString call throws NullReferenceException.
                OptionAccess oa = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());
                OptionList status_items = oa.ReadList(new Opportunity().Status);
                OptionList salesteam_items = ExternalSessionManagement.GetSalesTeamListForOpportunities(this);
                Option myteam;
                // Any failure reading the team list, including an empty list making index 0 throw,
                // leaves myteam null, so no own-team entry is added.
                try
                {
                    myteam = oa.ReadList(new Opportunity().Team)[0];
                }
                catch (Exception)
                {
                    myteam = null;
                }

                UserList users  = oa.GetAllUsersLight();
                ddlStatus.Items.Clear();
                // Each list begins with a blank item whose value is empty; btnOK_Click treats an
                // empty value as no filter for that field.
                ddlStatus.Items.Add(new ListItem("", ""));
                ddlSalesTeam.Items.Clear();
                ddlSalesTeam.Items.Add(new ListItem("", ""));

                if(null!=myteam)
                {
                    // The user's own team goes straight after the blank item, ahead of the full
                    // sales-team list added below.
                    ddlSalesTeam.Items.Add(new ListItem(myteam.DisplayValue, myteam.FieldValue));
                }
                ddlCreator.Items.Clear();
                ddlCreator.Items.Add(new ListItem("", ""));
                ddlLeader.Items.Clear();
                ddlLeader.Items.Add(new ListItem("", ""));

                foreach (Option oDropItem in status_items)
                {
                    ddlStatus.Items.Add(new ListItem(oDropItem.DisplayValue, oDropItem.FieldValue));
                }                
                foreach (Option oDropItem in salesteam_items)
                {
                    ddlSalesTeam.Items.Add(new ListItem(oDropItem.DisplayValue, oDropItem.FieldValue));
                }
                foreach (User oDropItem in users)
                {
                    // CompareTo is case-sensitive, so only user ids that are exactly WEBUSER or
                    // EMAILUSER are skipped; every other user is added to both the creator and
                    // leader lists, with Key as the value.
                    if (oDropItem.UserId.ToString().CompareTo("WEBUSER") != 0 && oDropItem.UserId.ToString().CompareTo("EMAILUSER") != 0)
                    {
                        ddlCreator.Items.Add(new ListItem(oDropItem.DisplayName, oDropItem.Key));
                        ddlLeader.Items.Add(new ListItem(oDropItem.DisplayName, oDropItem.Key));
                    }
                }

                // when there is only one sales team, disable the dropdown
                if (1 == ddlSalesTeam.Items.Count)
                {
                    // A count of 1 means only the blank item is present, so no team came from
                    // either source.
                    ddlSalesTeam.Enabled = false;
                }

            }//end postback
        }

        /// <summary>
        /// the user clicked ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnOK_Click(object sender, EventArgs e)
        {
            // Session["visitorkey"] as string gives null if the value is absent or is not a
            // string, and that null is passed on to MakeEQ.
            string sExp = MxSearchString.MakeEQ("PartnerKey", (Session["visitorkey"] as string));// filter by partner key
            string sParentName = null;
            string sObjective = null;
            string sStatus = null;
            string sTeam = null;
            string sLeader = null;
            string sDate = null;
            string sCreator = null;
            string sCreationDate = null;
            string sLastModifyDate = null;


            if (txtParent.Text.Trim() == "")
            {
                sParentName = "";
            }
            else
            {
                string ss = txtParent.Text.Trim();
                // Shell-style wildcards become SQL LIKE ones and a trailing % is forced. For
                // example, "ab*c?" becomes "ab%c_%" and "smith" becomes "smith%".
                ss = ss.Replace("*", "%").Replace("?", "_");
                ss = (ss.EndsWith("%") ? ss : ss + "%");

                // Input of just "*" or "%" ends up as "%" and is treated as no criterion.
                if (ss != "%")
                {
                    sParentName = ss;
                }
                else
                {
                    sParentName = "";
                }
            }

            if (txtObjective.Text.Trim() == "")
            {
                sObjective = "";
            }
            else
            {
                // Same wildcard conversion and trailing-% rule as for the parent name.
                string ss = txtObjective.Text.Trim();
                ss = ss.Replace("*", "%").Replace("?", "_");
                ss = (ss.EndsWith("%") ? ss : ss + "%");

                if (ss != "%")
                {
                    sObjective = ss;
                }
                else
                {
                    sObjective = "";
                }
            }

            sStatus = ddlStatus.SelectedValue;
            sTeam = ddlSalesTeam.SelectedValue;
            sLeader = ddlLeader.SelectedValue;
            sDate = ddlCloseDate.SelectedValue;
            sCreator = ddlCreator.SelectedValue;
            sCreationDate = ddlCreationDate.SelectedValue;
            sLastModifyDate = ddlLastModifyDate.SelectedValue;

            // If every criterion is empty, the expression stays as the PartnerKey filter alone.
            if (!string.IsNullOrEmpty(sParentName) || !string.IsNullOrEmpty(sObjective) || !string.IsNullOrEmpty(sStatus) ||
                !string.IsNullOrEmpty(sTeam) || !string.IsNullOrEmpty(sLeader) || !string.IsNullOrEmpty(sDate) || !string.IsNullOrEmpty(sCreator) ||
                !string.IsNullOrEmpty(sCreationDate) || !string.IsNullOrEmpty(sLastModifyDate))
            {
                if (!string.IsNullOrEmpty(sParentName))
                {
                    sExp = MxSearchString.MakeAND(sExp, MxSearchString.MakeLIKE("ParentName", sParentName));
                }
                if (!string.IsNullOrEmpty(sObjective))
                {
                    sExp = MxSearchString.MakeAND(sExp, MxSearchString.MakeLIKE("Objective", sObjective));
                }
                if (!string.IsNullOrEmpty(sStatus))
                {
                    sExp = MxSearchString.MakeAND(sExp, MxSearchString.MakeEQ("Status", sStatus));
                }
                if (!string.IsNullOrEmpty(sTeam))
                {
                    sExp = MxSearchString.MakeAND(sExp, MxSearchString.MakeEQ("Team", sTeam));
                }
                if (!string.IsNullOrEmpty(sLeader))
                {
                    sExp = MxSearchString.MakeAND(sExp, MxSearchString.MakeEQ("TeamLeader", sLeader));
                }
                // date range is given
                if (!string.IsNullOrEmpty(sDate))
                {
                    double dDateTime = 0;
                    // double.Parse follows the current culture; a value that fails to parse falls
                    // back to 0, which gives a range covering only today.
                    try { dDateTime = double.Parse(sDate); }
                    catch (Exception) { dDateTime = 0; }

                    string sStartDate = "", sEndDate = "";

                    // The selected value is a number of days. With 30, the range runs from 30 days
                    // ago at 00:00 to today. With -7, it runs from today at 00:00 to 7 days ahead,
                    // since subtracting a negative count moves forward.
                    if (dDateTime >= 0)
                    { // EX: will show from 2006-08-22 to current date
                        // The start string carries a 00:00 time and the end string carries only a
                        // date; both go to MakeRANGE as text.
                        sStartDate = DateTime.Now.AddDays((-1) * dDateTime).ToString("yyyy-MM-dd 00:00");
                        sEndDate = DateTime.Now.ToString("yyyy-MM-dd");
                    }
                    else
                    { // EX: will show from the current date to 2006-08-22
                        sStartDate = DateTime.Now.ToString("yyyy-MM-dd 00:00");
                        sEndDate = DateTime.Now.AddDays((-1) * dDateTime).ToString("yyyy-MM-dd");
                    }

                    // The range uses the start and end computed in whichever branch ran.
                    sExp = MxSearchString.MakeAND(sExp, MxSearchString.MakeRANGE("CloseDate", sStartDate, sEndDate));
                }
                if (!string.IsNullOrEmpty(sCreator))
                {
                    sExp = MxSearchString.MakeAND(sExp, MxSearchString.MakeEQ("Creator", sCreator));
                }
                if (!string.IsNullOrEmpty(sCreationDate))
                {
                    double theDays;
                    // An unparsable value counts as 0 days. The range always ends today and starts
                    // that many days before, at 00:00; unlike the close date, there is no forward
                    // branch.
                    try { theDays = double.Parse(sCreationDate); }
                    catch (Exception) { theDays = 0; }
                    sExp = MxSearchString.MakeAND(sExp, MxSearchString.MakeRANGE("CreationDate",
                    DateTime.Now.AddDays((-1) * theDays).ToString("yyyy-MM-dd 00:00"),
                    DateTime.Now.ToString("yyyy-MM-dd")));
                }
                if (!string.IsNullOrEmpty(sLastModifyDate))
                {
                    double theDays;
                    // Same day-count rule as the creation date, applied to LastModifyDate.
                    try { theDays = double.Parse(sLastModifyDate); }
                    catch (Exception) { theDays = 0; }
                    // This is the last clause added; the order of the AND calls follows the order
                    // of the fields in the dialog.
                    sExp = MxSearchString.MakeAND(sExp, MxSearchString.MakeRANGE("LastModifyDate",
                    DateTime.Now.AddDays((-1) * theDays).ToString("yyyy-MM-dd 00:00"),
                    DateTime.Now.ToString("yyyy-MM-dd")));
                }
            }
            //keeping the sExp
            Session["partner_ss_override_opp"] = sExp;
            // close the window
            RegisterStartupScript("closeWindow", SessionVars.ScriptEnclose("window.returnValue=1; window.close();"));
        }

        #endregion
    }

}
