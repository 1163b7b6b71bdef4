/*
 * Hides or deletes news items older than a given number of days, limited to chosen importance
 * levels 0 to 5. OnInit takes a string resource manager from session, and the first load uses it
 * to fill the labels and six checked importance options. On save, the day count is parsed and the
 * checked levels are read and handed to Purge. Purge builds a condition string, reads the matching
 * items, and deletes or zeroes the importance of each old one; the window then closes through a
 * startup script.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.External.Admin
{
	public class NewsPurge : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidConfirmMsg;
		protected System.Web.UI.WebControls.Label lblPurgePeriod_1;
		protected System.Web.UI.WebControls.TextBox txtDays;
		protected System.Web.UI.WebControls.Label lblPurgePeriod_2;
		protected System.Web.UI.WebControls.Label lblPurgeImportance;
		protected System.Web.UI.WebControls.CheckBoxList ckblImportanceValues;
		protected System.Web.UI.WebControls.Label lblPurgeOpr;
		protected System.Web.UI.WebControls.RadioButtonList rbOperation;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator4;
		protected System.Web.UI.WebControls.Button btnSave;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden currMode;

		/// <summary>
		/// Assigned in OnInit from session and used by Page_Load and GetImportanceListItem, so it
		/// must be set before either runs.
		/// </summary>
		private StrResourceMgr m_StrResMgr = null;

		/// <summary>
		/// Builds a selected item whose value is the level as text, so every level starts checked;
		/// level 0 shows the localized hidden label, and any other level shows that many star
		/// images, e.g. 3 gives three stars.
		/// </summary>
		private ListItem GetImportanceListItem(int i)
		{
			string strDisp = "";
			if(0 == i)
			{
				strDisp = string.Format("<span style=\"font-family:Verdana;font-size:8pt;\">{0}</span>", m_StrResMgr.GetString(-1, "GEN_Hidden"));
			}
			else
			{
				for(int j = 0; j < i; j++)
				{
					strDisp += "<img src=\"../Images/Star.gif\" border=\"0\"></img>";
				}
			}

			ListItem li = new ListItem(strDisp, i.ToString());
			li.Selected = true;
			return li;
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Perform session checking to determine if the admin activity should be allowed.
			ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");

			// Intercept ENTER and ESC key events and convert to button clicks.
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

			// If the script function returns false, the browser cancels the click and no postback
			// reaches btnSave_Click.
			btnSave.Attributes.Add("onclick", "return PresaveConfirm();");

			// Process the server events fired by the document.
			if (!IsPostBack) 
			{
				this.Page.Title = m_StrResMgr.GetString(-1, "FLD_NEWSPURGE_DLG_TITLE");
				lblPurgePeriod_1.Text = m_StrResMgr.GetString(-1, "FLD_NEWSPURGE_PERIOD_1");
				lblPurgePeriod_2.Text = m_StrResMgr.GetString(-1, "FLD_NEWSPURGE_PERIOD_2");
				lblPurgeImportance.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_NEWSPURGE_IMPORTANTANCE");
				lblPurgeOpr.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_NEWSPURGE_OPR");
				rbOperation.Items[0].Text = m_StrResMgr.GetString(-1, "GEN_Hide");
				rbOperation.Items[1].Text = m_StrResMgr.GetString(-1, "GEN_Delete");

				// Clearing first leaves exactly six items with values "0" to "5", which IsChecked
				// looks up by value.
				ckblImportanceValues.Items.Clear();
				ckblImportanceValues.Items.Add(GetImportanceListItem(0));
				ckblImportanceValues.Items.Add(GetImportanceListItem(1));
				ckblImportanceValues.Items.Add(GetImportanceListItem(2));
				ckblImportanceValues.Items.Add(GetImportanceListItem(3));
				ckblImportanceValues.Items.Add(GetImportanceListItem(4));
				ckblImportanceValues.Items.Add(GetImportanceListItem(5));

				btnSave.Text = m_StrResMgr.GetString(-1, "GEN_Save");
				btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_Cancel");
				Comparevalidator1.ErrorMessage = Comparevalidator4.ErrorMessage = Requiredfieldvalidator1.ErrorMessage = m_StrResMgr.GetString(-1, "MSG_NEWSPURGE_DAYS_VALIDATOR");
				hidConfirmMsg.Value = m_StrResMgr.GetString(-1, "MSG_NEWSPURGE_CONFIRM_ACT");

				// Default purge period shown on first load is 90 days.
				txtDays.Text = "90";
			}
		}

		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			// Text that fails to parse as a number leaves the dialog open and purges nothing.
			int iDays = -378;
			try
			{
				iDays = int.Parse(txtDays.Text);
			}
			catch(Exception) //format exception
			{
				return;
			}
			// Value "1" means delete; any other value, including the empty value when nothing is
			// selected, means hide.
			Purge((0 == rbOperation.SelectedValue.CompareTo("1")), iDays, IsChecked(0), IsChecked(1), IsChecked(2), IsChecked(3), IsChecked(4), IsChecked(5));
			// Registered only after Purge returns, so an exception inside Purge leaves the dialog
			// open.
			this.Page.RegisterStartupScript("closeme", "<script language=javascript>window.close();</script>");
		}

		/// <summary>
		/// Compares every item's value with the level as text; the last match wins, and a missing
		/// level yields false.
		/// </summary>
		private bool IsChecked(int i) 
		{
			bool bRet = false;
			foreach(ListItem li in ckblImportanceValues.Items)
			{
				if(i.ToString().CompareTo(li.Value) == 0)
				{
					bRet = li.Selected;
				}
			}
			return bRet;
		}

		private void Purge(bool bDelete, int iDays, bool b0, bool b1, bool b2, bool b3, bool b4, bool b5)
		{
			// With no level checked, nothing is read or changed, yet the caller still closes the
			// dialog.
			if(!b0 && !b1 && !b2 && !b3 && !b4 && !b5)
			{
				return;
			}
			// Requires the session entries maxAb and loginString, since both are cast or
			// dereferenced without checks.
			NewsItemAccess newsitemAccess = ((AddressBookMaster)Session["maxAb"]).CreateNewsItemAccess(Session["loginString"].ToString());

			// With levels 1 and 3 checked this becomes
			// AND(EQ(UserContext,"ctx"),OR(EQ(Importance,1),EQ(Importance,3))); the leading comma
			// in ",OR(" separates the two clauses.
			string strCond = "AND(EQ(UserContext,\"<xxxcontext>\")<xxximportance>)";
			strCond = strCond.Replace("<xxxcontext>", ExternalSessionManagement.GetPortalExtendedContext(this));

			string strImportance = ",OR(";
			if(b0)
			{
				strImportance += "EQ(Importance,0),";
			}
			if(b1)
			{
				strImportance += "EQ(Importance,1),";
			}
			if(b2)
			{
				strImportance += "EQ(Importance,2),";
			}
			if(b3)
			{
				strImportance += "EQ(Importance,3),";
			}
			if(b4)
			{
				strImportance += "EQ(Importance,4),";
			}
			if(b5)
			{
				strImportance += "EQ(Importance,5),";
			}

			// Removes the comma left after the last EQ term before closing the OR.
			strImportance = strImportance.TrimEnd(",".ToCharArray()) + ")";
			strCond = strCond.Replace("<xxximportance>", strImportance);

			NewsItemList nis = newsitemAccess.ReadList(strCond, 0);

			int iDateDiff;

			foreach(NewsItem newsitem in nis)
			{
				// The cast truncates to whole days: an item released 90.8 days ago gives 90, which
				// is not greater than 90, so it is kept.
				iDateDiff = (int)DateTime.Now.Subtract(DateTime.Parse(newsitem.ReleaseDate.Value)).TotalDays;
				if(iDateDiff > iDays)
				{
					if(bDelete)
					{
						newsitemAccess.Delete(newsitem);
					}
					else
					{
						// Hiding sets importance to 0, the level shown as hidden in the checkbox
						// list.
						newsitem.Importance.Value = 0;
						newsitemAccess.Update(newsitem);
					}
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
			// Runs after InitializeComponent and base.OnInit, and before Page_Load reads the
			// field.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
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
