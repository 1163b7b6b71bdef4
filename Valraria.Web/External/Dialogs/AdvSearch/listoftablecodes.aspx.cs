/*
 * Builds an advanced-search dialog that shows one checkbox per table code of a field, reading the
 * session address book and the query string (udfkey, new, i, fc, ownertype). Page_Load first picks
 * a field collection and a parent key from the owner type. It then finds the field, either from
 * "fc" or from a value set stored in the session list "advSearchValuesToChange". UDF fields take
 * their items from a UDF or detail-field definition, while other fields use the option search
 * list. Both paths are sorted and rendered as rows of CodeList, and a box starts checked when the
 * edited value set already holds that code.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.Caching;

using Valraria.Data;
using Valraria.External;

namespace Valraria.External.Dialogs.AdvSearch
{
	/// <summary>
	/// Lists the table codes of a field as checkboxes for the advanced search.
	/// </summary>
	public partial class ListOfTableCodes : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Table CodeList;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private AddressBookMaster m_maxAb = null;

		private UdfAccess udfAccess = null;
		private DetailFieldAccess dfAccess = null;

		private String CurrentUDFKey = "";
		private String OwnerType = "ABENTRY";
		private String LoginString;

		private bool bNew;
		private int index = -1;
		private ValueSet vsToChange;

		private MaxFields Fields;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Without an address book in the session the page renders nothing at all.
			if (Session["maxAb"] == null) return;

			LoginString = UserAccess.CheckLogin(this);

			m_maxAb = (AddressBookMaster)Session["maxAb"];
			udfAccess = m_maxAb.CreateUdfAccess(LoginString);

			try
			{
				// The "udfkey" and "new" parameters are required: a missing one throws on
				// ToString, and a bad "i" makes int.Parse throw, and both land in the catch below.
				// "&plus;" is turned back into "+".
				CurrentUDFKey = Server.UrlDecode(Request.QueryString["udfkey"].ToString()).Replace("&plus;", "+");
				bNew = Request.QueryString["new"].ToString().ToLower() == "true";
				if (Request.QueryString["i"] != null) index = int.Parse(Request.QueryString["i"].ToString());
			}
			catch (Exception)
			{
				Response.Write("Exception: UDF key has not set.");
				return;
			}


			// Must run before any use of Fields: it calls SetOwnerType, which is the only place
			// Fields is assigned. An unknown "ownertype" leaves Fields null.
			String parentKey = GetCurrentOwnerTypeKey();

			MaxField field = null;
			if (Request.QueryString["fc"] != null)
			{
				// Values below zero mean "fc" selects no field.
				int field_code = int.Parse(Request.QueryString["fc"].ToString());
				if (field_code > -1)
				{
					field = Fields.GetFieldByIndex(field_code);
				}
			}

			// When editing an existing search row, the field recorded in that value set replaces
			// any field taken from "fc"; index is its position in the session list.
			if (!bNew && index >= 0)
			{
				ArrayList vsl = (ArrayList)Session["advSearchValuesToChange"];
				vsToChange = (ValueSet)vsl[index];

				field = Fields.GetFieldByIndex(vsToChange.MaxFieldID);
			}

			if (field != null)
			{
				// Any field that is not a UDF is cast to MaxFieldUser.
				if (field.Type == MaxFieldType.UDF)
					DisplayUDFTableItems(parentKey);
				else
					DisplaySimpleTableItems((MaxFieldUser)field);
			}
		}


		private void DisplaySimpleTableItems(MaxFieldUser field)
		{
			OptionAccess optAccess = m_maxAb.CreateOptionAccess(LoginString);
			OptionList optList = optAccess.ReadSearchList(field.mxField);

			DisplayItems(optList);
		}

		private void DisplayUDFTableItems(String parentKey)
		{

			UdfDefinition udfDef;

			UdfDefinitionList udfDefList = udfAccess.ReadUdfDefinitionList(parentKey, CurrentUDFKey);
			// Ordinary UDF definitions are searched first, and detail fields only when that finds
			// none; in either case just the first match is used.
			if (udfDefList.Count == 0)
			{
				//Try to check if it is the detailfield
				dfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
				udfDefList = dfAccess.ReadUdfDefinitionList(parentKey, CurrentUDFKey);
				if (udfDefList.Count == 0)
				{
					Response.Write("Exception: Cannot find UDF by the key (key=" + HttpUtility.HtmlEncode(CurrentUDFKey) + ").");
					return;
				}

				udfDef = udfDefList[0];
			}
			else udfDef = udfDefList[0];

			// Only a DataType of zero or less counts as a table; any positive type stops with a
			// message.
			if (udfDef.DataType > 0)
			{
				Response.Write("Exception: UDF's type is not a table.");
				return;
			}

			DisplayItems(udfDef);
		}

		private void SetOwnerType()
		{
			if (Request.QueryString["ownertype"] != null)
			{
				// The owner type is uppercased, so matching against the cases below ignores case.
				OwnerType = Request.QueryString["ownertype"].ToString().ToUpper();
				User loggedInUser = (User)Session["loggedInUser"];
				switch (OwnerType)
				{
					case "ABENTRY":
						Fields = new AbEntryFields(m_maxAb, LoginString, loggedInUser.Rights.UdfRead.Value, Session);
						break;
					case "CSCASE":
						Fields = new CSCaseFields(m_maxAb, LoginString, loggedInUser.Rights.UdfRead.Value, Session);
						break;
					default:
						break;
				}
			}
			else
			{
				OwnerType = "ABENTRY";
				Fields = new AbEntryFields(m_maxAb, LoginString, ((User)Session["loggedInUser"]).Rights.UdfRead.Value, Session);
			}
		}

		private String GetCurrentOwnerTypeKey()
		{

			SetOwnerType();
			// The parent key for UDF lookups is the Key of a newly constructed owner object; an
			// unrecognised owner type yields "".
			switch (OwnerType)
			{
				case "ABENTRY":
					return new AbEntry().Key;
				case "OPPORTUNITY":
					return new Opportunity().Key;
				case "CSCASE":
					return new CSCase().Key;
				default:
					return "";
			}
		}

		private void DisplayItems(Valraria.Data.UdfDefinition udfDef)
		{
			// The UDF items are sorted here by MaxData and then sorted again by SortOptionList
			// inside DisplayItems.
			DisplayItems(MaxData.SortUdfTableItems(udfDef));
		}

		private void DisplayItems(Valraria.Data.OptionList items)
		{
			OptionList sortedItems = SortOptionList(items);

			for (int i = 0; i < sortedItems.Count; i++)
			{
				DisplayItem(sortedItems[i]);
			}
		}

		private void DisplayItem(Valraria.Data.Option option)
		{
			// Items whose display or field value is empty or whitespace get no checkbox.
			if (option.DisplayValue.Trim().CompareTo(String.Empty) == 0) return;
			if (option.FieldValue.Trim().CompareTo(String.Empty) == 0) return;

			CheckBox newCb = new CheckBox();
			newCb.Checked = CodeIsChecked(option);
			// The ID is "FV" followed by the field value, so a value of "12" gives "FV12".
			newCb.ID = "FV" + option.FieldValue;
			newCb.Text = option.DisplayValue;
			// JavaScript string encoding keeps quotes in the display text from breaking the
			// onclick script.
			newCb.Attributes.Add("onclick", String.Format("__updateParent(this, '{0}'); ", HttpUtility.JavaScriptStringEncode(newCb.Text)));

			TableCell newTd = new TableCell();
			newTd.CssClass = "toolbar_text_tahoma";
			newTd.Controls.Add(newCb);

			TableRow newTr = new TableRow();
			newTr.Cells.Add(newTd);

			CodeList.Rows.Add(newTr);
		}

		private bool CodeIsChecked(Valraria.Data.Option option)
		{
			// New searches, and pages with no stored value set, start with every box unchecked.
			if (bNew || (vsToChange == null)) return false;

            for (int i = 0; i < vsToChange.Values.Count; i++)
            {
                // A code is selected when any range's NonQuotedTo, as a string, compares equal to
                // the option's field value.
                if ((((ValuesRange) vsToChange.Values[i]).NonQuotedTo).ToString().CompareTo(option.FieldValue) == 0) return true;
            }
            
			return false;
		}

		Valraria.Data.OptionList SortOptionList(Valraria.Data.OptionList optList)
		{
			// The items are copied into an ArrayList so UserComparer can sort them, then added to
			// a new OptionList; the input list is only read.
			ArrayList arrList = new ArrayList();
			foreach (Valraria.Data.Option opt in optList)
			{
				arrList.Add(opt);
			}

			arrList.Sort(new Valraria.External.StaticClasses.UserComparer());

			Valraria.Data.OptionList sortedList = new Valraria.Data.OptionList();
			for (int i = 0; i < arrList.Count; i++)
				sortedList.Add((Valraria.Data.Option)arrList[i]);

			return sortedList;
		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The designer setup runs before the base page's Init handling.
			base.OnInit(e);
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
