/*
 * Renders a read-only print view of one campaign, chosen by the "key" request parameter, with
 * basic fields, summary statistics and a table of key field values. OnInit runs
 * SetInterfaceStrings first, which loads localized text and keeps the string resource manager that
 * later steps use. Page_Load checks the login, reads the campaign and, on the first request, loads
 * the user and system UDF definition lists before calling RefreshContent. Choosing another key
 * field list saves the choice in session, reloads both UDF lists and rebuilds the view. Any
 * exception inside Page_Load hides the print panel and shows the expired-session panel.
 */
namespace Valraria.Employee.Dialogs.TabbedDialogs
{
	using System;
	using System.Data;
	using System.Text;
	using System.Web;
	using System.Web.Security;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml.Xsl;
	using Valraria.Administrator;
	using Valraria.Data;
	using Valraria.Employee.COM;
	using Valraria.Utils;
	using Valraria.Web;
	using Valraria.Web.UI;
	using Valraria.Employee.Dialogs.TabbedDialogs.Tabs;
	using Valraria.Portal.Shared;

	/// <summary>
	///		Print view of a campaign.
	/// </summary>
	public class CampaignPrintView : MaxData, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Shown, with printViewPanel hidden, when Page_Load catches an exception.
		/// </summary>
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		protected System.Web.UI.WebControls.Label labelName;
		protected System.Web.UI.WebControls.Label fieldName;
		protected System.Web.UI.WebControls.Label labelProduct;
		protected System.Web.UI.WebControls.Label fieldProduct;
		protected System.Web.UI.WebControls.Label labelCategory;
		protected System.Web.UI.WebControls.Label fieldCategory;
		protected System.Web.UI.WebControls.Label labelDescription;
		protected System.Web.UI.WebControls.Label fieldDescription;
		protected System.Web.UI.WebControls.Label labelRevenue;
		protected System.Web.UI.WebControls.Label fieldRevenue;
		protected System.Web.UI.WebControls.Label labelBudget;
		protected System.Web.UI.WebControls.Label fieldBudget;
		protected System.Web.UI.WebControls.Label lblKeyFields;

		/// <summary>
		/// Its selected value names the key field list that KeyFields_View reads; when the dropdown
		/// is hidden, no key field table is built.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList ddKeyFields;
		protected System.Web.UI.WebControls.Panel hid1;

		/// <summary>
		/// Receives raw table markup from KeyFields_View, so every value placed in it is
		/// HTML-encoded before concatenation.
		/// </summary>
		protected System.Web.UI.WebControls.Label labelKeyFields;
		protected System.Web.UI.WebControls.Label lblBIDetailSectTitle;
		protected System.Web.UI.WebControls.Label lblBIStatus;
		protected System.Web.UI.WebControls.Label lblBIStatusValue;
		protected System.Web.UI.WebControls.Label lblBIStartDate;
		protected System.Web.UI.WebControls.Label lblBIStartDateValue;
		protected System.Web.UI.WebControls.Label lblBICloseDate;
		protected System.Web.UI.WebControls.Label lblBICloseDateValue;
		protected System.Web.UI.WebControls.Label lblBIExpRevenue;
		protected System.Web.UI.WebControls.Label lblBIExpRevenueValue;
		protected System.Web.UI.WebControls.Label lblBIBudget2;
		protected System.Web.UI.WebControls.Label lblBIBudget2Value;
		protected System.Web.UI.WebControls.Label lblBITotSubscribers;
		protected System.Web.UI.WebControls.Label lblBITotSubscribersValue;
		protected System.Web.UI.WebControls.Label lblBIOpenedEmails;
		protected System.Web.UI.WebControls.Label lblBIOpenedEmailsValue;
		protected System.Web.UI.WebControls.Label lblBIUnsubscribed;
		protected System.Web.UI.WebControls.Label lblBIUnsubscribedValue;
		protected System.Web.UI.WebControls.Label lblBIVisitedPages;
		protected System.Web.UI.WebControls.Label lblBIVisitedPagesValue;
		protected System.Web.UI.WebControls.Panel printViewPanel;

		// Interface strings
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";
		protected string interfaceStringPrint = "";
		protected string interfaceStringNameDescription = "";
		protected string interfaceStringExpectedRevenueBudget = "";
		protected string interfaceStringKeyFldFor = "";
		protected string interfaceStringStatus = "";

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private StrResourceMgr m_StrResMgr;		

		protected string interfaceStringTemplate = "";
		/// <summary>
		/// Accumulates one _auc(...) call for each key field row built with an element id, via
		/// AddUdfClientCode.
		/// </summary>
		private string g_sUdfClientCode = "";
		
		//UDF ID
		int randomX;

		/// <summary>
		/// Runs from OnInit, before Page_Load, and stores the session's resource manager in
		/// m_StrResMgr; ShowBasicInfo and FillKeyFieldDropdown call it later, so this must run
		/// first.
		/// </summary>
		private void SetInterfaceStrings() 
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];	
			this.interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_CAMP_PRINT_VIEW_DIALOG_TITLE");
			this.interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			this.interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			this.interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");
			this.interfaceStringPrint = m_StrResMgr.GetString(-1, "GEN_ABOOK_PRINT_VIEW_PRINT");
			this.interfaceStringNameDescription = m_StrResMgr.GetString(-1, "GEN_CAMP_NAME_DESCRIPTION");
			this.interfaceStringExpectedRevenueBudget = m_StrResMgr.GetString(-1, "GEN_CAMP_EXPECTED_REVENUE_BUDGET");

			this.interfaceStringKeyFldFor = m_StrResMgr.GetString(-1, "FLD_CAMP_KEY_FLD_FOR");
			this.interfaceStringStatus = m_StrResMgr.GetString(-1, "GEN_CAMP_STATUS");
			this.interfaceStringTemplate = m_StrResMgr.GetString(-1, "GEN_CAMP_TEMPLATE");

			//Business Intelligence
			lblBIDetailSectTitle.Text = m_StrResMgr.GetString(-1,"FLD_CAMP_DLG_BI_CAMPDETAIL_TITLE");
		
			lblBIStatus.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_STATUS");
			lblBIStartDate.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_STARTDATE");
			lblBICloseDate.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_CLOSEDATE");
			lblBIExpRevenue.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_EXPREVENUE");
			lblBIBudget2.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_BUDGET2");
			lblBITotSubscribers.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_TOT_SUBS");		
			lblBIOpenedEmails.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_OPENEMAILS");			
			lblBIUnsubscribed.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_UNSUBSCRIBED");		
			lblBIVisitedPages.Text = m_StrResMgr.GetFieldLabel(-1, "FLD_CAMP_DLG_BI_VISITEDPAGES");
			
			// Called after every string is assigned, so binding expressions in the markup see the
			// filled values instead of the empty initial ones.
			this.DataBind();
		}


		/// <summary>
		/// Per-request state: the campaign and access object are set in Page_Load, while the UDF
		/// lists are set only on the first request or in the selection handler.
		/// </summary>
		private Valraria.Data.Campaign CurrentCampaign;
		private Valraria.Data.CampaignAccess campAccess;
		private Valraria.Data.UdfDefinitionList udfDefList;
		private Valraria.Data.UdfDefinitionList sysUdfDefList;

		/// <summary>
		/// Created on every request in Page_Load, including postbacks, because
		/// ddKeyFields_SelectedIndexChanged uses it to reload the UDF lists.
		/// </summary>
		private Valraria.Employee.Dialogs.TabbedDialogs.Tabs.DBRead dbRead;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception thrown here falls into the catch below and shows the
				// expired-session panel.
				Valraria.Employee.UserAccess.CheckLogin((System.Web.UI.Page)this);
				Response.Cache.SetCacheability(HttpCacheability.NoCache);

				// Without a key nothing is read, and both panels keep the visibility set in the
				// markup.
				if (Request["key"] == null)
					return;

				OpenDB();

				this.campAccess = Master.CreateCampaignAccess(LoginString);
				// Takes the first campaign matching the key; an empty result throws, and the catch
				// shows the expired-session panel.
				this.CurrentCampaign = campAccess.ReadList(Search.KEY(Request["key"]))[0];

				dbRead = new Valraria.Employee.Dialogs.TabbedDialogs.Tabs.DBRead(this, Master, LoginString, "CampUDFs");

				// On a postback the UDF lists are not loaded here; the selection handler, which
				// runs after Page_Load, loads them before redrawing.
				if (!IsPostBack)
				{
					this.udfDefList = dbRead.GetUdfDefList(this.CurrentCampaign.Key, true, true);
					this.sysUdfDefList = dbRead.GetSysUdfDefList(this.CurrentCampaign.Key, true, true);
					RefreshContent();
				}
			}
			catch
			{
				panelExpiredSession.Visible = true;
				printViewPanel.Visible = false;
			}
		}

		/// <summary>
		/// The dropdown is filled first because ShowBasicInfo ends with KeyFields_View, which reads
		/// the dropdown's Visible and SelectedValue.
		/// </summary>
		private void RefreshContent()
		{
			this.FillKeyFieldDropdown();
			this.ShowBasicInfo();
		}
		/// <summary>
		/// Appends a colon, so "Budget" becomes "Budget:"; it does no encoding, so callers pass
		/// values that are already encoded.
		/// </summary>
		private void SetLabel(Label label, string labelValue)
		{
			label.Text = labelValue + ":";
		}
		private void SetField(Label field, string fieldValue)
		{
			field.Text = fieldValue;
		}

		private void ShowBasicInfo()
		{
			SetLabel(labelName, Server.HtmlEncode(this.CurrentCampaign.Name.FieldLabel));
			SetField(fieldName, Server.HtmlEncode(this.CurrentCampaign.Name.Value));

			MyUdf udf;
			// Looks up a system UDF by numeric ID in sysUdfDefList; the label comes from a
			// resource string, not from the UDF.
			udf = UdfManager.GetMyUdfByID(this.sysUdfDefList, 60028);
			SetLabel(labelProduct, m_StrResMgr.GetString(-1,"FLD_CAMP_PROD_SERV"));
			SetField(fieldProduct, Server.HtmlEncode(MaxData.TrimLongString(udf.DisplayValue)));

			udf = UdfManager.GetMyUdfByID(this.sysUdfDefList, 60025);
			SetLabel(labelCategory,  m_StrResMgr.GetString(-1,"FLD_CAMP_CATEGORIES"));

			SetField(fieldCategory, Server.HtmlEncode(MaxData.TrimLongString(udf.DisplayValue)));
			SetLabel(labelDescription, Server.HtmlEncode(this.CurrentCampaign.Description.FieldLabel));
			SetField(fieldDescription, Server.HtmlEncode(this.CurrentCampaign.Description.Value));
			SetLabel(labelRevenue, Server.HtmlEncode(this.CurrentCampaign.ForecastRevenue.FieldLabel));
			// The "C" format uses the current thread culture, for example 1500 becomes "$1,500.00"
			// under en-US.
			SetField(fieldRevenue, this.CurrentCampaign.ForecastRevenue.Value.ToString("C"));
			SetLabel(labelBudget, Server.HtmlEncode(this.CurrentCampaign.Budget.FieldLabel));
			SetField(fieldBudget, this.CurrentCampaign.Budget.Value.ToString("C"));

			// Business Intellegence fields
			lblBIStatusValue.Text = Server.HtmlEncode(this.CurrentCampaign.StatusName.Value);
			lblBIStartDateValue.Text = MaxData.ParseMxDateToDateTime(this.CurrentCampaign.StartDate);
			lblBICloseDateValue.Text = MaxData.ParseMxDateToDateTime(this.CurrentCampaign.CompletionDate);
			lblBIExpRevenueValue.Text = this.CurrentCampaign.ForecastRevenue.Value.ToString("C");
			lblBIBudget2Value.Text = this.CurrentCampaign.Budget.Value.ToString("C");
			// This subscriber count is shown and is also the total passed to each of the three
			// percentage texts below.
			int totalsubs = this.campAccess.ReadAutoCampaignSubscriberList(this.CurrentCampaign.Key, false).Count;
			lblBITotSubscribersValue.Text = totalsubs.ToString();

			Valraria.Portal.Shared.CampaignHelper.UniqueStatistics stats = Valraria.Portal.Shared.CampaignHelper.GetCampaignUniqueStatistics(this.CurrentCampaign.Key, this.campAccess);

			lblBIOpenedEmailsValue.Text = Valraria.Portal.Shared.CampaignHelper.GetStatPercentageText(totalsubs, stats.Emails_UniqueOpened);
			lblBIUnsubscribedValue.Text = Valraria.Portal.Shared.CampaignHelper.GetStatPercentageText(totalsubs, stats.UniqueUnsubscribed);
			lblBIVisitedPagesValue.Text = Valraria.Portal.Shared.CampaignHelper.GetStatPercentageText(totalsubs, stats.TotalUrls_UniqueVisited);

			// Runs last, once the dropdown has been filled by RefreshContent.
			KeyFields_View();
		}

		private void FillKeyFieldDropdown()
		{			
			// Key Fields DropDown Box
			MaxData.BindOptionList(this.ddKeyFields, this.campAccess.ReadKeyFieldListList(CurrentCampaign));			
			if (Session["LastSelectedKeyFieldList"] != null)
			{
				try
				{
					// ignore attempts to set the lastselected when it's 
					// not in the drop down
					ddKeyFields.SelectedValue = Session["LastSelectedKeyFieldList"] as String; 
				}
				catch {}
			}

			// hide if not needed to make room for the task list
			Valraria.Data.User loginUser = (Valraria.Data.User)Session["loggedInUser"];
			// The last argument is true when the logged-in user lacks the UdfRead right;
			// KeyFields_View then checks ddKeyFields.Visible.
			MaxContentControl.HideEmptyDropDownList(m_StrResMgr.GetString(-1,"FLD_CAMP_KEY_FLD_FOR"), 
				lblKeyFields, ddKeyFields, !loginUser.Rights.UdfRead.Value);

		}

		/// <summary>
		/// Builds one table row for each UDF in the selected key field list, taking each value from
		/// the UDF lists loaded in this request. An empty list leaves the label empty, and any
		/// exception is swallowed, leaving the label's earlier text.
		/// </summary>
		private void KeyFields_View()
		{
			if (!ddKeyFields.Visible)
			{
				labelKeyFields.Text = "";
				return;
			}
			string sb = "";
			Valraria.Data.UdfDefinitionList udfList = null;
			Valraria.Data.UdfAccess access = Master.CreateUdfAccess(LoginString);	
			access.SetObjectCulture(MaxData.GetPortalCultureString(this));
				
			try
			{
				udfList = access.ReadKeyFieldList(ddKeyFields.SelectedValue);
				if (udfList.Count > 0)
				{
					sb =  "<table width=\"100%\">";
					foreach (Valraria.Data.UdfDefinition udfDef in udfList)
					{						
						// This overload gives each row an element id and registers a matching
						// client call.
						sb += KeyFieldLine(udfDef, GetUDFValueFromSession(udfDef));
					}
					sb += "</table>";
				}
				labelKeyFields.Text = sb;
			}
			catch {}
		}

		/// <summary>
		/// Searches udfDefList first and then sysUdfDefList, matching on Key; the first match wins,
		/// and a match with a null Field or no match at all returns "".
		/// </summary>
		private string GetUDFValueFromSession(Valraria.Data.UdfDefinition udfDef)
		{
			foreach ( Valraria.Data.UdfDefinition def in this.udfDefList)
			{
				if (def.Key == udfDef.Key)
					return (def.Field != null ? def.Field.ToFriendlyString(MaxData.GetPortalCultureString(this)) : "");
			}

			foreach ( Valraria.Data.UdfDefinition def in this.sysUdfDefList)
			{
				if (def.Key == udfDef.Key)
					return (def.Field != null ? def.Field.ToFriendlyString(MaxData.GetPortalCultureString(this)) : "");
			}

			return "";
		}


		/// <summary>
		/// Formats the field in the portal culture, then uses the string overload, which encodes
		/// the value.
		/// </summary>
		private string KeyFieldLine(Valraria.Data.MxField field) 
		{
			return KeyFieldLine(field, field.ToFriendlyString(MaxData.GetPortalCultureString(this)));
		}

		/// <summary>
		/// Only the label is encoded; tag.Code is placed into the row unencoded, with
		/// checked="checked" shortened to checked. Mandatory fields get a red superscript asterisk
		/// before the colon.
		/// </summary>
		private string KeyFieldLine(Valraria.Data.MxField field, HtmlTag tag) 
		{
			if (field == null) 
				return "";

			string label = Server.HtmlEncode(field.FieldLabel);;
			if (field.Mandatory) 
				label += "<sup><font color=red>*</font></sup>";

			label += ":";

			string labelValue = tag.Code.Replace("checked=\"checked\"", "checked");  // Mozilla checkboxes preselected  - issue for other places
	
			return KeyFieldRowHTML(label, labelValue, "");

		}

		/// <summary>
		/// Encodes both the label and the value; the row gets an empty id.
		/// </summary>
		private string KeyFieldLine(Valraria.Data.MxField field, string valueToDisplay) 
		{
			if (field == null) 
				return "";

			string label = Server.HtmlEncode(field.FieldLabel) + ":";
			string labelValue = Server.HtmlEncode(valueToDisplay);
	
			return KeyFieldRowHTML(label, labelValue, "");
		}

		/// <summary>
		/// Unlike the other overloads, this one adds no colon after the label.
		/// </summary>
		private string KeyFieldLine(string fieldLabel, string valueToDisplay) 
		{
			string label = Server.HtmlEncode(fieldLabel);
			string labelValue = Server.HtmlEncode(valueToDisplay);

			return KeyFieldRowHTML(label, labelValue, "");
		}
		
		/// <summary>
		/// Builds the id from "kudfviewFld", the field name and the counter, then turns spaces into
		/// underscores. For example, "Due Date" with randomX 3 gives "kudfviewFldDue_Date3", and
		/// the counter moves to 4. The counter keeps ids unique within the page even when a field
		/// name repeats.
		/// </summary>
		private string KeyFieldLine(Valraria.Data.UdfDefinition def)
		{
			string labelValue = "";
			string id = "";	
			string label = "";		

			if (def == null)
				return "";

			//Udf LABEL
			label = Server.HtmlEncode(def.FieldName) + ":";
			
			//UDF FIELD
			Valraria.Data.MxField udfField = def.Field;			
			if ( udfField != null) 
			{
				labelValue = Server.HtmlEncode(udfField.ToFriendlyString(MaxData.GetPortalCultureString(this)));
			}

			// Key Value field's ID used to display value when user changes
			// the udf list or the user
			id = "kudfviewFld" + def.FieldName + randomX++;
			id = id.Replace(" ","_");
			AddUdfClientCode(def.Key, id);
			
			return KeyFieldRowHTML(label, labelValue, id);
		}


		/// <summary>
		/// Uses the same id scheme as the overload above, but the displayed value comes from the
		/// caller instead of def.Field.
		/// </summary>
		private string KeyFieldLine(Valraria.Data.UdfDefinition def, string valueToDisplay)
		{
			string id = "";	

			if (def == null)
				return "";

			//Udf LABEL
			string label = Server.HtmlEncode(def.FieldName) + ":"; 
			
			//UDF FIELD
			Valraria.Data.MxField udfField = def.Field;			

			// Key Value field's ID used to display value when user changes
			// the udf list or the user
			id = "kudfviewFld" + def.FieldName + randomX++;
			id = id.Replace(" ","_");
			AddUdfClientCode(def.Key, id);
			
			return KeyFieldRowHTML(label, Server.HtmlEncode(valueToDisplay), id);
		}
		
		/// <summary>
		/// {0} fills both the title attribute and the text of the label cell, {1} does the same in
		/// the value cell, and {2} becomes the value cell's id, which is empty for id-less rows.
		/// Arguments are inserted unchanged.
		/// </summary>
		private string KeyFieldRowHTML(string name, string cellValue, string id) 
		{
			return String.Format(
				"<tr><td class=keyfieldLabel nowrap><span title=\"{0}\">{0}</span></td>" +
				"<td class=keyFieldValueCellEditMode id=\"{2}\" nowrap><span title=\"{1}\">{1}</span></td></tr>",
				name, cellValue, id);
		}

		/// <summary>
		/// This client-side code is used by the UI to look up UDFs in a 
		/// table to find correct values when the user or udf list is changed.
		/// </summary>
		private void AddUdfClientCode(string key, string id) 
		{
			// Only the key is encoded; for key "K1" and id "kudfviewFldDue_Date3" this appends
			// _auc("K1","kudfviewFldDue_Date3");.
			g_sUdfClientCode += String.Format("_auc(\"{0}\",\"{1}\");", Server.HtmlEncode(key), id);
		}
		
		#region Web Form Designer generated code
		/// <summary>
		/// Strings and m_StrResMgr are set before base.OnInit, so they are ready before Page_Load
		/// and the data binding.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ddKeyFields.SelectedIndexChanged += new System.EventHandler(this.ddKeyFields_SelectedIndexChanged);

		}
		#endregion

		/// <summary>
		/// The selection is written to session first, so that RefreshContent's rebinding of the
		/// dropdown restores it; the UDF lists are reloaded here because Page_Load skips them on a
		/// postback.
		/// </summary>
		private void ddKeyFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Session["LastSelectedKeyFieldList"] = ddKeyFields.SelectedValue;

			this.udfDefList = dbRead.GetUdfDefList(this.CurrentCampaign.Key, true, false);
			this.sysUdfDefList = dbRead.GetSysUdfDefList(this.CurrentCampaign.Key, true, false);

			KeyFields_View();
			// RefreshContent rebinds the dropdown and rebuilds the whole view, including the key
			// field table a second time.
			RefreshContent(); // in order to show the correct values for the key fields
		}		
	}
}
