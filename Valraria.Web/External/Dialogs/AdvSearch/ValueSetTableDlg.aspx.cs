/*
 * Runs a pop-up dialog where the user picks a set of from/to value ranges for one field of an
 * advanced search. Page_Load checks the session and builds the field list for the owner type. It
 * then finds the field from the fc query value or, when i is given, reloads an existing value set
 * from the session list advSearchValuesToChange, and on first load embeds ListOfTableCodes.aspx in
 * an iframe. On OK, OkButton_Click turns the dlgResult string into a ValueSet, appends it to the
 * session list advSearchValues and closes the window.
 */
namespace Valraria.External.Dialogs.AdvSearch
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.External;
	using Valraria.Data;

	public class ValueSetTableDlg : System.Web.UI.Page
	{
		/// <summary>
		/// Read by OkButton_Click as pairs written as first~second and joined by '|'.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden dlgResult;
		protected System.Web.UI.WebControls.Label FieldName;
		protected System.Web.UI.WebControls.PlaceHolder IFramePlaceHolder;
		protected System.Web.UI.WebControls.RadioButtonList SearchConditions;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.ListBox ValuesList;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		MaxFields Fields; // two objects - AbEntries or CSCaseFields
		MaxField CurrentField;
		AddressBookMaster m_maxAb;
		User oUser;
		string OwnerType = "ABENTRY";
		string LoginString = null;

		/// <summary>
		/// Field index parsed from the fc query value; it stays -1 when fc is absent and is then
		/// sent to the iframe as fc=-1.
		/// </summary>
		int maxIndex = -1;
		/// <summary>
		/// Position, within the session list advSearchValuesToChange, of the value set being
		/// edited, parsed from the i query value.
		/// </summary>
		int index = -1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			bool isNew = false;
			string indexStr = "";

			// A false return from the client function cancels the postback, so OkButton_Click runs
			// only when it returns true.
			OkButton.Attributes.Add("onclick", "return prepareResultString();");
			// Without the address book in the session, the request fails with
			// UnauthorizedAccessException before anything else runs.
			if(Session["maxAb"] != null)
			{
				LoginString = Valraria.External.UserAccess.CheckLogin(this);
				m_maxAb = (AddressBookMaster) Session["maxAb"];
			}
			else
			{
				throw new UnauthorizedAccessException();
			}
			oUser= (User) Session["loggedInUser"];

			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			// Must follow the setting of m_maxAb, LoginString and oUser, because it passes them to
			// the field list constructors.
			SetOwnerType();

			try 
			{
				if(Request.QueryString["fc"] != null)
				{
					string maxIndexStr = Request.QueryString["fc"].ToString();
					// The first character of fc is dropped before parsing, so fc=f12 gives
					// maxIndex 12; a non-numeric rest throws and is reported as Exception (1).
					maxIndex = int.Parse(maxIndexStr.Substring(1));
					CurrentField = Fields.GetFieldByIndex(maxIndex);
					if (CurrentField == null)
					{
						SessionVars.Alert(this, "Can't get the current field from the list of fields! (maxIndex=" + maxIndex + ")");
						return;
					}
					FieldName.Text = CurrentField.Label;
					isNew = true;
				}
			}
			catch(Exception fex)
			{
				Response.Write("Exception (1): " + fex.Message);
				return;
			}

			try 
			{
				if(Request.QueryString["i"] != null && Request.QueryString["i"].ToString() != "")
				{
					indexStr = "&i=" + Request.QueryString["i"].ToString();
					// Only the first load copies the stored set into the controls; on postback the
					// list and radio choice keep their posted state and only index is read again.
					if(!IsPostBack)
					{
						index = int.Parse(Request.QueryString["i"].ToString());
						ArrayList valuesToChange = (ArrayList)Session["advSearchValuesToChange"];
						ValueSet valueSet = (ValueSet)valuesToChange[index];
						CurrentField = Fields.GetFieldByIndex(valueSet.MaxFieldID);
						FieldName.Text = CurrentField.Label;
						SearchConditions.SelectedIndex = valueSet.Conditions ? 0 : 1;
						for(int i=0; i<valueSet.Count; i++)
						{
							// Each range becomes a list item whose text is the from value and
							// whose value is the to value.
							ValuesList.Items.Add(new ListItem(((ValuesRange)valueSet.Values[i]).NonQuotedFrom.ToString(), 
								((ValuesRange)valueSet.Values[i]).NonQuotedTo.ToString()));
						}
						isNew = false;
					}
					else
					{
						index = int.Parse(Request.QueryString["i"].ToString());
					}
				}
			}
			catch(Exception fex)
			{
				Response.Write("Exception (2): " + fex.Message);
				return;
			}
			if(!IsPostBack)
			{
				// The new flag is written as True or False by bool formatting, and indexStr adds i
				// only when an existing set is being edited.
				IFramePlaceHolder.Controls.Add(new LiteralControl(
					"<iframe width=\"100%\" src=\"ListOfTableCodes.aspx?udfkey="
					+ Server.UrlEncode(CurrentField.Key.Replace("+", "&plus;"))
					+ "&ownertype=" + Server.UrlEncode(OwnerType)
					+ "&fc=" + maxIndex
					+ "&new=" + isNew 
					+ indexStr 
					+ "\"></iframe>")
					);
			}

			StaticClasses.JavaScript.SetDefaultButton(this, OkButton.ID);
		}

		private void SetOwnerType()
		{
			try
			{
				if(Request.QueryString["ownertype"] != null)
				{
					OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
				}
				// An owner type other than ABENTRY or CSCASE leaves Fields null, so a later
				// GetFieldByIndex call throws inside Page_Load's handlers.
				switch(OwnerType)
				{
					case "ABENTRY": 
						Fields = new AbEntryFields(m_maxAb, LoginString, oUser.Rights.UdfRead.Value, Session);
						break;
					case "CSCASE": 
						Fields = new CSCaseFields(m_maxAb, LoginString, oUser.Rights.UdfRead.Value, Session);
						break;
				}
			}
			catch(Exception fex)
			{
				Response.Write("Exception (SetOwnerType('" + HttpUtility.HtmlEncode(OwnerType) + "')): " + HttpUtility.HtmlEncode(fex.Message));
			}
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.Page.RegisterStartupScript("","<script language=javascript> window.close(); </script>");
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			ValueSet vs = null;
			// On postback CurrentField comes only from fc, so a dialog opened with i alone reuses
			// the stored set and clears its ranges before refilling them.
			if(CurrentField != null)
			{
				vs = new ValueSet(CurrentField);
			}
			else
			{
				ArrayList valuesToChange = (ArrayList)Session["advSearchValuesToChange"];
				vs = (ValueSet)valuesToChange[index];
				if(vs.Count > 0)
				{
					vs.Values.Clear();
				}
			}
			// Only a selected value of exactly "true" sets the condition; any other value sets it
			// false.
			vs.SetConditions(SearchConditions.SelectedItem.Value.ToString() == "true");
			string[] resultValues = dlgResult.Value.Split('|'); //resultString = "<firstValue>|<secondValue>|<firstValue2>|<secondValue2>...|<firstValueN>|<secondValueN>";
			foreach(string newValue in resultValues)
			{
				string[] str = newValue.Split('~'); //String = "<firstValue>~<secondValue>";
				// For example 1~5|7~9| gives the pairs (1,5) and (7,9); the empty last piece has
				// fewer than two parts and is skipped, and parts beyond the second are ignored.
				if(str.Length < 2)
				{
					continue;
				}
				string firstValue = str[0];
				string secondValue = str[1];

				vs.Add(firstValue, secondValue);
			}

			// The list under advSearchValues is created when missing, and the set is always
			// appended to it.
			ArrayList arr = Session["advSearchValues"] == null ? new ArrayList() : (ArrayList)Session["advSearchValues"];
			arr.Add(vs);
			Session.Remove("advSearchValues");
			Session.Add("advSearchValues", arr);
			this.Page.RegisterStartupScript("","<script language=javascript> window.close(); </script>");
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent attaches the OK and Cancel click handlers here, before base
		/// initialization, so they are in place when postback events are raised.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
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
		private void InitializeComponent()
		{    
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);

		}
		#endregion
	}
}
