/*
 * Shows a dialog page for picking a currency, listing every currency read through a CurrencyAccess
 * and showing the prefix of the chosen one. OnInit loads interface strings from the session before
 * Page_Load runs. Page_Load then builds the currency access from session data on every request. On
 * the first load only, the drop-down is filled and preselected. OK passes the HTML-encoded
 * currency key to JavaScript.CloseWindow, while Cancel closes the window in the browser with an
 * empty return value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Employee.StaticClasses;
using Valraria.Administrator;

namespace Valraria.Employee.Dialogs.Quotas
{
    public class QuotaCurrency : System.Web.UI.Page
	{
		protected Label CurrencyLabel;
		protected DropDownList ddlCurrency;
		protected TextBox txtCurrencyPrefix;
		protected Table CurrencyTable;
		protected Button OkButton;
		protected Button CancelButton;
		protected Table Table1;
		protected HtmlForm CurrencyForm;
		/// <summary>
		/// Set in SetInterfaceStrings during OnInit, so SetLabels can use it only because OnInit
		/// runs before Page_Load.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;
		protected string interfaceStringDialogTitle = "";
		private CurrencyAccess currencyAccess;

		private void SetInterfaceStrings()
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"];
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_QUOTA_CURRENCY_DIALOG_TITLE");
			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			this.DataBind();
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			AddressBookMaster abMaster = (AddressBookMaster)Session["maxAb"];
			string loginString = Session["loginString"].ToString();
			// Rebuilt on every request, postbacks included, because the selection-changed handler
			// also reads through it.
			currencyAccess = abMaster.CreateCurrencyAccess(loginString);

			if(!IsPostBack)
			{
				SetLabels();
			}

			// Cancel sets window.returnValue to an empty string so the opener can tell no currency
			// was chosen.
			CancelButton.Attributes["onclick"] = "window.returnValue='';window.close();";
		}

		private void SetLabels()
		{
			CurrencyLabel.Text = m_StrResMgr.GetString(-1, "GEN_QUOTA_CURRENCY_PROMPT");

			// get key from query string, if none is given use corp key
			string selectedKey = GetRequestValue("_key", "");

			// An empty "_key" value is treated the same as a missing one and falls back to the
			// corporate currency key.
			if(selectedKey.Length == 0)
				selectedKey = currencyAccess.ReadCorporateCurrencyKey();

			// populate drop-down
			CurrencyList cList =  currencyAccess.ReadList();

			foreach(Currency c in cList)
			{
				ddlCurrency.Items.Add(new ListItem(c.Name.ToString(), c.Key));

				// If no listed key matches selectedKey, the prefix box stays empty.
				if (selectedKey.CompareTo(c.Key) == 0)
                    txtCurrencyPrefix.Text = c.Prefix.ToString();
			}

			// set current selection
			ddlCurrency.SelectedValue = selectedKey;
		}
		
		private string GetRequestValue(string Key, string DefaultValue)
		{
			if (Request[Key]  != null)
				return Request[Key];			
			return DefaultValue;
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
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
			this.ID = "QuickSearchRangeForm";

			this.Load += new System.EventHandler(this.Page_Load);

			OkButton.Click += new System.EventHandler(this.OkButton_Click);
            ddlCurrency.SelectedIndexChanged += new System.EventHandler(this.ddlCurrency_SelectedIndexChanged);
		}
		#endregion

		private void ddlCurrency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtCurrencyPrefix.Text = currencyAccess.ReadCurrencyPrefix(ddlCurrency.SelectedValue);
		}

		private void OkButton_Click(object sender, System.EventArgs e)
        {
            // The selected key is HTML-encoded before it is handed to the window-closing script.
            string nUID = Server.HtmlEncode(ddlCurrency.SelectedValue); 
            JavaScript.CloseWindow(this, nUID);
        }
    }
}
