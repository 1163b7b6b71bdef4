/*
 * Shows one user-defined field of a knowledge-base record as a list of checkboxes. During init the
 * page loads its title from the session's string resource manager. On load it checks the login,
 * takes the definition key from the query string and looks up that definition in the session's
 * "KbUDFs" list. If it is found, the definition's items become checkboxes, and the ones named in
 * the field's comma-separated value are ticked.
 */
namespace Valraria.Employee.Dialogs.KBase
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using Valraria.Administrator;
	using Valraria.Data;


	public class DlgUDFs : System.Web.UI.Page
	{

		protected Label lblName;
		protected CheckBoxList chkItems;
		protected Panel Panel1;
		protected HtmlForm Form1;
		private StrResourceMgr m_StrResMgr;
		private UdfDefinition udfDef = null; 
		private string LoginString;
		private string sUDFDefKey;

		protected string interfaceStringDialogTitle = "";

		private void SetInterfaceStrings()
		{
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			/*----DO DIALOG TEXT-----------------------*/
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_KB_UDF_DIALOG_TITLE");

			DataBind();

		}


		protected void Page_Load(object sender, System.EventArgs e)
		{
			LoginString = Valraria.Employee.UserAccess.CheckLogin(this);
			Valraria.Employee.Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			sUDFDefKey = Request.QueryString["sDefKey"].ToString();

			// make sure session is still active
			if(GetUDFDefinition())
			{
				ShowUDF();
			}
		}

		/// <summary>
		/// Searches the list from the start. It returns true with udfDef on the matching
		/// definition, or false when the session list is missing or holds no such key, so ShowUDF
		/// only runs with a matched definition.
		/// </summary>
		private bool GetUDFDefinition()
		{
			UdfDefinitionList colUDFDefs = (UdfDefinitionList)Session["KbUDFs"];
			if(colUDFDefs == null)
			{
				return false;
			}

			IEnumerator enumColDefs = colUDFDefs.GetEnumerator();
			while (enumColDefs.MoveNext())
			{
				udfDef = (UdfDefinition)enumColDefs.Current;
				if(udfDef.Key == sUDFDefKey)
				{
					return true;
				}
			}

			return false;
		}

		private void ShowUDF()
		{
			chkItems.DataSource = udfDef.Items;
			chkItems.DataValueField = "FieldValue";
			chkItems.DataTextField = "DisplayValue";
			chkItems.DataBind();


			// A record without a value of the field reads no Field; then no option is ticked.
			string sField = Convert.ToString(udfDef.Field);
			// Items are matched by exact display text, not by value: "Red,Blue" gives "Red" and
			// "Blue", but "Red, Blue" gives " Blue", which matches no item.
			string[] asUDFNames = sField.Split(new char[] {','});

			lblName.Text = udfDef.FieldName;

			for(int i = 0; i < asUDFNames.Length; i++)
			{
				ListItem listSelectedCategory = chkItems.Items.FindByText(asUDFNames[i]);
				if(listSelectedCategory != null) // if found
				{
					listSelectedCategory.Selected = true; // Select it!
				}
			}
		}
	
		protected override void OnInit(EventArgs e)
		{
			// The title is loaded and bound before base.OnInit runs.
			SetInterfaceStrings();
			this.InitializeComponent();
			base.OnInit(e);

		}

		private void InitializeComponent()
		{
		}
	}
}
