/*
 * A popup page lets the user choose which options of a table-type user-defined field are selected
 * for one entry. Page_Load reads the login, user, address book and keys from session and query
 * string, finds the field definition in one of three session lists, applies rights, and on first
 * load renders one checkbox per option, a listbox and a pipe-joined hidden field of the current
 * selection. Checkbox clicks call the page script SelectOption with the value and a dv variable.
 * On OK, SaveData rebuilds the field from the hidden field, writes to storage only in VIEW mode,
 * and hands the table text back through window.returnValue before closing. Any exception while
 * loading closes the window.
 */
using System;
using Valraria.Data;
using Valraria.External.Dialogs.UDF;
using Valraria.External.StaticClasses;

namespace Valraria.External.Dialogs
{
	/// <summary>
	/// EditTableUDF
	/// </summary>
	public class EditTableUDF : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Joins values in hidSelectedValues; SaveData splits on the same character.
		/// </summary>
		private const string ValueSeparator = "|";
		private Valraria.Administrator.StrResourceMgr m_StrMgr;
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringFld = "";
		protected string interfaceStringAvailableVals = "";
		protected string interfaceStringSelVals = "";
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		private string objectKey = "";

		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.TextBox udfName;

		private Valraria.Data.UdfDefinition CurrentUdf;
		private Valraria.Data.User CurrentUser;
		private Valraria.Data.UdfAccess eUdfAccess;

		protected System.Web.UI.WebControls.TableCell Tablecell3;
		protected System.Web.UI.WebControls.TableCell Tablecell5;
		protected System.Web.UI.WebControls.TableCell Tablecell6;
		protected System.Web.UI.WebControls.Table AvailableValues;
		protected System.Web.UI.WebControls.TableCell Tablecell7;
		protected System.Web.UI.WebControls.ListBox SelectedValues;
		protected System.Web.UI.WebControls.TableCell Tablecell8;
		protected System.Web.UI.WebControls.Table ValueTable;
		protected System.Web.UI.WebControls.TableCell Tablecell1;
		protected System.Web.UI.WebControls.TableRow Tablerow1;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table ButtonsTable;
		protected System.Web.UI.WebControls.TableCell Tablecell2;
		protected System.Web.UI.WebControls.TableRow Tablerow2;
		protected System.Web.UI.WebControls.Table MainTable;

		protected System.Web.UI.HtmlControls.HtmlForm TableUDFForm;
		private string CurrentEntryKey = "";
		private string _defkey;
		private string LoginString;
		private string _mode;
		private string defListSessionId;
		private string sysDefListSessionId;
		/// <summary>
		/// Set only when Page_Load finishes; OkButton_Click checks it so a failed load never saves.
		/// </summary>
		private bool pageLoaded = false;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}

		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_UDF_EDITTABLE_DIALOG_TITLE");
			interfaceStringFld = m_StrMgr.GetString(-1, "GEN_UDF_EDIT_FLD");
			interfaceStringAvailableVals = m_StrMgr.GetString(-1, "GEN_UDF_AVAILABLE_VAL");
			interfaceStringSelVals = m_StrMgr.GetString(-1, "GEN_UDF_SEL_VAL");
			OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		}

		/// <summary>
		/// Derives both session keys at once: if DefineUDFSessionID returns "X", the system list
		/// key becomes "X_sys".
		/// </summary>
		private string UDFDefListSessionID
		{
			set
			{
				defListSessionId = value;
				sysDefListSessionId = defListSessionId + "_sys";
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			m_StrMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			OkButton.Click += new System.EventHandler(this.OkButton_Click);
		}
		#endregion


		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

			// Closes the dialog on the client and returns false, so Cancel never posts back.
			CancelButton.Attributes.Add("onclick", "window.close(); return false;");

			bool loaded = false;
			try
			{
				// Inside the try, so missing session values or failed casts fall to the catch,
				// which closes the window.
				LoginString = UserAccess.CheckLogin(this);

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				CurrentUser = (Valraria.Data.User)Session["loggedInUser"];
				Valraria.Data.AddressBookMaster ab = (Valraria.Data.AddressBookMaster)Session["maxAb"];

				eUdfAccess = ab.CreateUdfAccess(LoginString);

				// A non-empty entrykey query value wins; a missing or empty one falls back to the
				// session's currentEntryKey.
				objectKey = Request.QueryString["entrykey"];
				if (objectKey == null || objectKey == "")
					CurrentEntryKey = Session["currentEntryKey"] as string;
				else
					CurrentEntryKey = objectKey;

				UDFDefListSessionID = UDFSessionID.DefineUDFSessionID(CurrentEntryKey);

				_defkey = Request.QueryString["defkey"];

				if (Request.QueryString["mode"] == null)
					_mode = "";
				else
					_mode = Request.QueryString["mode"];

				// Upper-casing makes the mode test case-insensitive; an unknown mode keeps the
				// default caption but still loads.
				_mode = _mode.ToUpper();

				if ((_mode == "") || (_mode == "EDIT"))
					JavaScript.DialogCaption(this, m_StrMgr.GetString(-1, "GEN_UDF_EDITTABLE_DIALOG_TITLE"));
				else if (_mode == "VIEW")
					JavaScript.DialogCaption(this, m_StrMgr.GetString(-1, "GEN_UDF_EDIT_TBL_VIEW_VAL"));
				else if (_mode == "SEARCH")
					JavaScript.DialogCaption(this, m_StrMgr.GetString(-1, "GEN_UDF_SEL_FLD_SEARCH"));

				// If no session list holds the definition, loaded stays false and the window
				// closes.
				if (GetUDFDefinition())
				{
					CheckSecurity();

					// Only the first request fills the controls; on postback the posted hidden
					// field carries the selection into SaveData.
					if (!IsPostBack)
					{
						string sName = CurrentUdf.FieldName;
						// Two fixed field names are shown with localized labels instead.
						if (sName.Equals("Categories"))
						{
							sName = m_StrMgr.GetString(-1, "FLD_OPPT_CATEGORIES");
						}
						if (sName.Equals("Products/Services"))
						{
							sName = m_StrMgr.GetString(-1, "FLD_OPPT_PROD_SERV");
						}

						udfName.Text = sName;
						FillForm();
					}
					loaded = true;
				}
			}
			catch
			{
				loaded = false;
			}

			if (loaded)
			{
				pageLoaded = true;
				JavaScript.SetDefaultButton(this, OkButton.ID);
				return;
			}

			this.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
		}

		private void CheckSecurity()
		{
			// Types above 57000 skip the rights check, leaving both buttons as they were.
			if (CurrentUdf.TypeId > 57000)
				return;

			// OK shows only when the user may modify UDFs and the field is modifiable; without it
			// Cancel is relabeled Close.
			OkButton.Visible = CurrentUser.Rights.UdfModify.Value && CurrentUdf.Modifiable;
			if (!OkButton.Visible)
				CancelButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
			else
				CancelButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		}

		/// <summary>
		/// Lists are tried in order: the "__addUdfList" list keyed by the raw query entrykey, then
		/// the entry's definition list, then its system list; the first match wins.
		/// </summary>
		private bool GetUDFDefinition()
		{
			string sVarName = "__addUdfList" + objectKey;

			if (GetUdfFromList((UdfDefinitionList)Session[sVarName], _defkey))
				return true;

			if (GetUdfFromList((UdfDefinitionList)Session[defListSessionId], _defkey))
				return true;

			if (GetUdfFromList((UdfDefinitionList)Session[sysDefListSessionId], _defkey))
				return true;

			return false;
		}

		private bool GetUdfFromList(UdfDefinitionList udfList, string sKey)
		{
			if (udfList != null)
			{
				foreach (UdfDefinition i in udfList)
				{
					// CompareTo returns 0 for equal strings, so the first definition with a
					// matching key becomes CurrentUdf.
					if (i.Key.CompareTo(sKey) == 0)
					{
						CurrentUdf = i;
						return true;
					}
				}
			}

			// Everything else failed. Nothing found
			return false;
		}

		// On first entry. Check whether or not a value is in the list
		private bool OptionChecked(Option item)
		{
			// A null Field means no values are stored yet, so nothing starts checked.
			if (CurrentUdf.Field == null)
				return false;

			MxTable _udfTableObj;
			_udfTableObj = (MxTable)CurrentUdf.Field;

			for (int i = 0; i < _udfTableObj.Items.Count; i++)
			{
				Option curItem;
				curItem = _udfTableObj.Items[i];
				if (curItem.FieldValue == item.FieldValue)
					return true;
			}
			return false;
		}


		// Array of variable definitions
		private void FillForm()
		{
			HtmlTag tag;
			Option curItem;
			int row;
			string varString = "";

			// Index i links each checkbox to the script variable dv{i}: the option at index 2 gets
			// dv2="…" and onclick SelectOption("ItemX", "X", dv2).
			OptionList sortedList = MaxData.SortUdfTableItems(CurrentUdf);

			for (int i = 0; i < sortedList.Count; i++)
			{
				curItem = sortedList[i];

				tag = new HtmlTag("input");
				tag.AddAttribute("type", "checkbox");
				tag.AddAttribute("id", "Item" + Server.HtmlEncode(curItem.FieldValue));

				if (OptionChecked(curItem))
				{
					tag.AddAttribute("checked", "checked");
				}

				varString += string.Format(@"dv{0}=""{1}"";", i, Server.HtmlEncode(curItem.DisplayValue));

				// CheckSecurity ran before FillForm, so read-only users get checkboxes whose
				// clicks are cancelled.
				if (OkButton.Visible)
				{
					tag.AddAttribute("onclick", string.Format("SelectOption(\"Item{0}\", \"{0}\", dv{1});", Server.HtmlEncode(curItem.FieldValue), i));
				}
				else
				{
					tag.AddAttribute("onclick", "return false");
				}

				AvailableValues.Rows.Add(new System.Web.UI.WebControls.TableRow());
				row = AvailableValues.Rows.Count - 1;
				AvailableValues.Rows[row].Cells.Add(new System.Web.UI.WebControls.TableCell());
				AvailableValues.Rows[row].Cells[0].CssClass = "toolbar_text";
				AvailableValues.Rows[row].Cells[0].Text = tag.Code + Server.HtmlEncode(curItem.DisplayValue);
				AvailableValues.Rows[row].Cells[0].VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;

			}

			// All dv assignments are emitted together as one startup script.
			RegisterStartupScript("varScript", SessionVars.ScriptEnclose(varString));
			FillSelectedValues();
		}

		private void FillSelectedValues()
		{
			if (CurrentUdf.Field != null)
			{
				MxTable Table = (MxTable)CurrentUdf.Field;
				SelectedValues.DataSource = Table.Items;
				SelectedValues.DataTextField = "DisplayValue";
				SelectedValues.DataValueField = "FieldValue";
				SelectedValues.DataBind();
				hidSelectedValues.Value = "";
				// Values A, B, C become "A|B|C"; an empty table gives "".
				for (int i = 0; i < SelectedValues.Items.Count; i++)
				{
					if (i > 0)
					{
						hidSelectedValues.Value += ValueSeparator;
					}
					hidSelectedValues.Value += SelectedValues.Items[i].Value;
				}
				// Sets returnValue up front so closing without OK still hands back the current
				// table text.
				RegisterStartupScript("", SessionVars.ScriptEnclose("window.returnValue = \"" + Server.HtmlEncode(Table.ToString()) + "\";"));
			}
		}

		private string SaveData()
		{
			// An empty hidden value splits into one empty string, which matches no option unless
			// one has an empty FieldValue.
			string[] vals = hidSelectedValues.Value.Split(ValueSeparator.ToCharArray());

			if (CurrentUdf.Field == null)
			{
				// UserInt bit 1 marks a newly created value, bit 2 a modified one.
				CurrentUdf.NewEmptyField(true);	//creates an empty table (Field = new MxTable);
				CurrentUdf.UserInt |= 1;	// New value added
			}
			else
			{
				CurrentUdf.UserInt |= 2;	// Modification to UDF Value
			}

			MxTable Table = (MxTable)CurrentUdf.Field;

			// The table is rebuilt in the definition's Items order, not the submitted order;
			// submitted values absent from Items are dropped.
			Table.Items.Clear();
			for (int j = 0; j < CurrentUdf.Items.Count; j++)
			{
				Option curOption = CurrentUdf.Items[j];
				for (int i = 0; i < vals.Length; i++)
				{
					if (vals[i] == curOption.FieldValue)
					{
						Table.Items.Add(curOption);
					}
				}
			}

			// Only VIEW mode persists here; other modes return the text and leave the flag bits
			// set. If both bits are set, only Insert runs and only bit 1 is cleared.
			if ((_mode.ToUpper() == "VIEW") && (CurrentUdf.Field != null))
			{
				if ((CurrentUdf.UserInt & 1) > 0)		// New value added
				{
					eUdfAccess.Insert(CurrentUdf.Field, CurrentEntryKey);
					CurrentUdf.UserInt &= (~1);
				}
				else if ((CurrentUdf.UserInt & 2) > 0)	// Modification to UDF Value
				{
					eUdfAccess.Update(CurrentUdf.Field, CurrentEntryKey);
					CurrentUdf.UserInt &= (~2);
				}
			}
			return Table.ToString();
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if (!pageLoaded)
				return;
			// Hands the HTML-encoded table text from SaveData to the opener, then closes the
			// dialog.
			RegisterStartupScript("", "<script language=javascript>window.returnValue=" + "\"" + Server.HtmlEncode(SaveData()) + "\"" + "; window.close();</script>");
		}
	}
}
