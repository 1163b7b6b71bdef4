/*
 * A popup dialog where the user builds a list of values, or date ranges, for one field of an
 * advanced search. Page_Load reads the session address book and user, builds the field list for
 * the owner type, then finds the current field from the "fc" query value or from an existing
 * ValueSet chosen by "i". It may send table-style fields on to ValueSetTableDlg.aspx. Add, Change
 * and Remove edit ValuesList. OK turns its items into a ValueSet, appends it to session
 * "advSearchValues" and closes the window by script.
 */
using System;
using System.Collections;
using System.Web;
using System.Resources;
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Threading;

using Valraria.External;
using Valraria.External.StaticClasses;
namespace Valraria.External.Dialogs.AdvSearch
{
	public class ValueSetDlg : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Label FieldName;
		protected System.Web.UI.WebControls.Label LabelFrom;
		protected System.Web.UI.WebControls.TextBox TextValueFrom;
		protected System.Web.UI.WebControls.PlaceHolder phCalBtnFrom;
		protected System.Web.UI.WebControls.Label LabelTo;
		protected System.Web.UI.WebControls.TextBox TextValueTo;
		protected System.Web.UI.WebControls.PlaceHolder phCalBtnTo;
		protected System.Web.UI.WebControls.RadioButtonList SearchConditions;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button ActionAdd;
		protected System.Web.UI.WebControls.Button ActionChange;
		protected System.Web.UI.WebControls.Button ActionRemove;
		protected System.Web.UI.WebControls.ListBox ValuesList;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Default only; SetOwnerType overwrites it on every load.
		/// </summary>
		private string OwnerType = "ABENTRY";
		/// <summary>
		/// Position in the session list "advSearchValuesToChange" taken from query "i"; when
		/// CurrentField is null, OkButton_Click reuses the entry at this position.
		/// </summary>
		private int index;
		private ValueSet vsToChange;
		private MaxFields Fields;
		private MaxField CurrentField;
		private Valraria.Data.AddressBookMaster m_maxAb;
		private string LoginString;
		private Valraria.Data.User oUser;
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without the session address book the window is closed and loading stops before any
			// field is resolved.
			if (Session["maxAb"] != null)
			{
				this.LoginString = UserAccess.CheckLogin(this);

				this.m_maxAb = (Valraria.Data.AddressBookMaster)Session["maxAb"];
			}
			else
			{
				JavaScript.CloseWindow(this, "sessionexpired");
				return;
			}
			oUser = (Valraria.Data.User)Session["loggedInUser"];
			// Here one item enables Panel1, while the edit branch below and the editing handlers
			// require two.
			if (ValuesList.Items.Count < 1)
				Panel1.Enabled = false;
			else
				Panel1.Enabled = true;

			Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			
			// Must run after oUser is read, because both owner types read the user's UDF read
			// right.
			SetOwnerType();
			// Fields stays null when the owner type is neither ABENTRY nor CSCASE.
			if (Fields == null)
			{
				Valraria.External.SessionVars.Alert(this, "OwnerType is unknown!");
				return;
			}
			int maxIndex;
			if (Request.QueryString["fc"] != null)
			{
				string temp = Request.QueryString["fc"].ToString();
				// The first character of "fc" is skipped and the rest is parsed as the field
				// index, so "f12" gives 12; a non-numeric rest makes int.Parse throw.
				maxIndex = int.Parse(temp.Substring(1));
				if ((CurrentField = Fields.GetFieldByIndex(maxIndex)) == null)
				{
					Valraria.External.SessionVars.Alert(this, "Can't get the current field from the list of fields! (maxIndex=" + maxIndex + ")");
					return;
				}
				FieldName.Text = CurrentField.Label;
				// May end the response by redirecting.
				RedirectIfTable();
			}
			// Edit mode: the field of the stored set replaces any field taken from "fc".
			if (Request.QueryString["i"] != null)
				if (Request.QueryString["i"].ToString() != "")
				{
					index = int.Parse(Request.QueryString["i"].ToString());
					ArrayList arList = (ArrayList)Session["advSearchValuesToChange"];
					vsToChange = (ValueSet)arList[index];
					CurrentField = Fields.GetFieldByIndex(vsToChange.MaxFieldID);
					// The list is filled from the stored set only on first load, so postbacks keep
					// the user's edits held in view state. Conditions true selects the first radio
					// item, false the second.
					if (!IsPostBack)
					{
						RedirectIfTable();
						FieldName.Text = CurrentField.Label;
						SearchConditions.SelectedIndex = vsToChange.Conditions ? 0 : 1;
						for (int i = 0; i < vsToChange.Count; i++)
						{
							ValuesRange vr = (ValuesRange)vsToChange.Values[i];
							ListItem item = new ListItem(vr.DisplayString(), vr.ValueString());
							ValuesList.Items.Add(item);
						}
						if (ValuesList.Items.Count > 0)
							ValuesList.Items[0].Selected = true;
						if (ValuesList.Items.Count < 2)
							Panel1.Enabled = false;
						else
							Panel1.Enabled = true;
					}
				}
			// Non-date fields show a single "Value:" box; date fields keep both boxes and the
			// calendar placeholders.
			if (CurrentField != null)
			{
				phCalBtnFrom.Visible = CurrentField.IsDate;
				phCalBtnTo.Visible = CurrentField.IsDate;
				if (!CurrentField.IsDate)
				{
					LabelFrom.Text = "Value:";
					TextValueTo.Visible = false;
					phCalBtnTo.Visible = false;
					LabelTo.Visible = false;
				}
			}
			JavaScript.SetDefaultButton(this, ActionAdd.ID);
		}

		/// <summary>
		/// The ownertype query value is upper-cased; when it is missing, ABENTRY is used.
		/// </summary>
		private void SetOwnerType()
		{
			if (Request.QueryString["ownertype"] != null)
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
			else OwnerType = "ABENTRY";
			switch (OwnerType)
			{
				case "ABENTRY":
					Fields = new AbEntryFields(this.m_maxAb, LoginString, oUser.Rights.UdfRead.Value, Session);
					break;
				case "CSCASE":
					Fields = new CSCaseFields(this.m_maxAb, LoginString, oUser.Rights.UdfRead.Value, Session);

					break;
			}
		}

		/// <summary>
		/// Type 1 with a Definition whose DataType is 0, or any Type 2, is redirected with the same
		/// query string; Type 1 with another DataType or no Definition stays here.
		/// </summary>
		private void RedirectIfTable()
		{
			if (CurrentField.Type == 1 && CurrentField.Definition != null)
				if (CurrentField.Definition.DataType == 0)
					Response.Redirect("ValueSetTableDlg.aspx?" + Request.QueryString);
				else
					return;
			else if (CurrentField.Type == 2)
				Response.Redirect("ValueSetTableDlg.aspx?" + Request.QueryString);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.ActionAdd.Click += new System.EventHandler(this.ActionAdd_Click);
			this.ActionChange.Click += new System.EventHandler(this.ActionChange_Click);
			this.ActionRemove.Click += new System.EventHandler(this.ActionRemove_Click);
		}
		#endregion

		private void ActionChange_Click(object sender, System.EventArgs e)
		{
			// Rewrites the selected item in place, after the same checks as adding.
			if (TextValueFrom.Text != "" && ValuesList.SelectedItem != null && ValidateDateInput())
			{
				// Inputs are HTML-encoded before building the range; text and value come from two
				// ranges built from the same inputs.
				ValuesList.Items[ValuesList.SelectedIndex].Text = new ValuesRange(Server.HtmlEncode(TextValueFrom.Text), Server.HtmlEncode(TextValueTo.Text)).DisplayString();
				ValuesList.Items[ValuesList.SelectedIndex].Value = new ValuesRange(Server.HtmlEncode(TextValueFrom.Text), Server.HtmlEncode(TextValueTo.Text)).ValueString();
			}
		}

		private void ActionRemove_Click(object sender, System.EventArgs e)
		{
			if (ValuesList.SelectedItem != null)
			{
				ValuesList.Items.Remove(ValuesList.SelectedItem);
				// Panel1 is enabled only while two or more items remain.
				if (ValuesList.Items.Count < 2)
					Panel1.Enabled = false;
				else
					Panel1.Enabled = true;
			}
		}

		/// <summary>
		/// An empty From box adds nothing; invalid dates leave the list unchanged after the alert.
		/// </summary>
		private void AddValueToTheList()
		{
			if (TextValueFrom.Text == "")
				return;
			if (ValidateDateInput())
			{
				ValuesList.Items.Add(new ListItem(new ValuesRange(Server.HtmlEncode(TextValueFrom.Text), Server.HtmlEncode(TextValueTo.Text)).DisplayString(), new ValuesRange(Server.HtmlEncode(TextValueFrom.Text), Server.HtmlEncode(TextValueTo.Text)).ValueString()));
				if (ValuesList.Items.Count < 2)
					Panel1.Enabled = false;
				else
					Panel1.Enabled = true;
			}
		}

		/// <summary>
		/// For date fields a blank To box is filled with From, so a single date D becomes the range
		/// D to D. Parsing uses the current thread culture, and the error message shows that
		/// culture's short date pattern upper-cased.
		/// </summary>
		private bool ValidateDateInput()
		{
			if (!CurrentField.IsDate)
				return true;
			try
			{
				if (TextValueTo.Text == "")
					TextValueTo.Text = TextValueFrom.Text;
				DateTime fromDate = DateTime.Parse(TextValueFrom.Text);
				DateTime toDate = DateTime.Parse(TextValueTo.Text);
				// A positive tick difference means From is later; equal dates pass.
				if ((fromDate.Ticks - toDate.Ticks) > 0)
				{
					Valraria.External.SessionVars.Alert(this, "From date cannot be later than To date.");
					return false;
				}
			}
			catch (Exception)
			{
				Valraria.External.SessionVars.Alert(this, String.Format("Invalid date format. Please use {0} format.", Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern.ToUpper()));
				return false;
			}
			return true;
		}
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			// Closes the popup without changing the session.
			this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
		}

		private void ValuesList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// With an empty list, pending input is tried first; if the list is still empty while
			// From has text, validation failed and the dialog stays open. With both empty, a set
			// with no values is saved.
			if (ValuesList.Items.Count == 0)AddValueToTheList();
			if (ValuesList.Items.Count == 0 && TextValueFrom.Text != "")
				return;
			ValueSet newVS;
			// With a field a new set is built; otherwise the existing session entry is cleared and
			// refilled in place, then appended to "advSearchValues" as well.
			if (CurrentField != null)
				newVS = new ValueSet(CurrentField);
			else
			{
				ArrayList arList = (ArrayList)Session["advSearchValuesToChange"];
				newVS = (ValueSet)arList[index];
				if (newVS.Count > 0)
					newVS.Values.Clear();
			}
			// The radio item whose value is "true" selects inclusive conditions.
			newVS.SetConditions(SearchConditions.SelectedItem.Value.ToString() == "true"); //inclusive conditions

			ValuesRange vr;
			for (int i = 0; i < ValuesList.Items.Count; i++)
			{
				vr = new ValuesRange("", "");
				// Each item's value string is decoded back into From and To.
				vr.ResolveValue(ValuesList.Items[i].Value);
				newVS.Add(vr.From, vr.To);
			}
			// The session list is created when absent, and the new set is appended to it.
			ArrayList tempArray = (Session["advSearchValues"] == null) ? new ArrayList() : (ArrayList)Session["advSearchValues"];
			tempArray.Add(newVS);
			Session.Remove("advSearchValues");
			Session.Add("advSearchValues", tempArray);
			this.Page.RegisterStartupScript("", "<script language=javascript> window.close(); </script>");
		}

		private void ActionAdd_Click(object sender, System.EventArgs e)
		{
			AddValueToTheList();
		}
	}
}
