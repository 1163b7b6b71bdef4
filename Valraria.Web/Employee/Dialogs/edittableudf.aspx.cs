/*
 * Shows a dialog where the user picks values for a table-type user-defined field from a list of
 * checkboxes, and hands the chosen values back to the opening window. On every request, Page_Load
 * reads the session objects and the entrykey, defkey, mode and col query values, finds the
 * definition in one of three session lists, and sets OK visibility from the user's rights. On the
 * first request it builds the checkbox rows and a client script of display values. On OK, VIEW
 * mode first checks mandatory fields and rights. SaveData then rebuilds the field's items from a
 * "|"-joined hidden value, writes them to storage only in VIEW mode, and the result goes into
 * window.returnValue before the window closes.
 */
using System;
using Valraria.Data;
using System.Collections;
using System.Collections.Specialized;
using Valraria.Administrator;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs
{
	public class EditTableUDF : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Joins the selected values in hidSelectedValues, and also separates the two parts of
		/// SaveData's result for type 60028.
		/// </summary>
		private const string ValueSeparator = "|";

		/// <summary>
		/// Holds the selected field values joined by ValueSeparator; FillSelectedValues writes it,
		/// and SaveData, ItemSelected and CheckRights read it on postback.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.WebControls.TextBox udfName;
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
		protected System.Web.UI.WebControls.CheckBox ShowHiddenCheckBox;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Table ShowHiddenTable;
		protected System.Web.UI.WebControls.TableCell Tablecell2;
		protected System.Web.UI.WebControls.TableRow Tablerow2;
		protected System.Web.UI.WebControls.Table MainTable;
		protected System.Web.UI.HtmlControls.HtmlForm TableUDFForm;

		/// <summary>
		/// Assigned in SetInterfaceStrings during OnInit, so every later method relies on OnInit
		/// having run first.
		/// </summary>
		private StrResourceMgr		m_StrResMgr;

		protected string interfaceStringDialogTitle="";
		protected string interfaceStringFld="";
		protected string interfaceStringAvailableVals="";
		protected string interfaceStringSelVals="";

		/// <summary>
		/// Looked up again by GetUDFDefinition on every request, postbacks included; Page_Load
		/// throws if it cannot be found, so later methods treat it as non-null.
		/// </summary>
		private UdfDefinition		CurrentUdf;
		private DetailFieldAccess	dfAccess;
		private User				CurrentUser;
		private UdfAccess			eUdfAccess;
		private AddressBookMaster	abMaster;
		/// <summary>
		/// The raw entrykey query value; it also builds the "__addUdfList" session key, even when
		/// it is empty.
		/// </summary>
		private string				objectKey = "";

		private string _defkey;
		private string LoginString;
		private string _mode;
		private string CurrentEntryKey = "";
		/// <summary>
		/// Set only through the UDFDefListSessionID setter, together with sysDefListSessionId.
		/// </summary>
		private string defListSessionId;
		private string sysDefListSessionId;
		/// <summary>
		/// True when the col query value equals "remove" ignoring case; compared with
		/// CurrentUdf.Tag to decide whether stored values apply.
		/// </summary>
		private bool m_IsForRemove;
		/// <summary>
		/// Set only when Page_Load finishes without an exception; OkButton_Click runs after
		/// Page_Load and returns at once if loading failed.
		/// </summary>
		private bool pageLoaded = false;


		// Name: Profile
		// Return: the Profile object
		// Purpose: To provide the dynamic type of Profile property
		protected System.Web.Profile.DefaultProfile Profile 
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		// Name: ApplicationInstance
		// Return: the ASP.global_asax object
		// Purpose: To provide the dynamic type of ApplicationInstance property
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		//Get the interface strings for the user interface from the resource file
		private void SetInterfaceStrings() 
		{
			// Session must hold "StringResourceManager"; this runs from OnInit, outside
			// Page_Load's try block, so a failure here is not turned into the alert.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			interfaceStringDialogTitle = m_StrResMgr.GetString(-1, "GEN_UDF_EDITTABLE_DIALOG_TITLE");
			interfaceStringFld = m_StrResMgr.GetString(-1, "GEN_UDF_EDIT_FLD") + ":";
			interfaceStringAvailableVals = m_StrResMgr.GetString(-1, "GEN_UDF_AVAILABLE_VAL");
			interfaceStringSelVals = m_StrResMgr.GetString(-1, "GEN_UDF_SEL_VAL");
			ShowHiddenCheckBox.Text = m_StrResMgr.GetString(-1, "GEN_UDF_SHOW_HIDDEN");
			OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			// Binds after the strings are set so binding expressions see the localized values.
			this.DataBind(); 
		}

		/// <summary>
		/// Write-only: the system list key is the given id plus "_sys", e.g. "X" gives "X_sys".
		/// </summary>
		private string UDFDefListSessionID
		{
			set
			{
				defListSessionId = value;
				sysDefListSessionId = defListSessionId + "_sys";
			}
		}
		protected void Page_Load(object sender, EventArgs e)
		{
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			// Cancel leaves a null returnValue so the opener gets no selection, then closes the
			// window.
			CancelButton.Attributes.Add("onclick", "window.returnValue=null; window.close();");

			try 
			{
				LoginString = UserAccess.CheckLogin(this);

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				CurrentUser = (User)Session["loggedInUser"];
				abMaster = (AddressBookMaster)Session["maxAb"];
				eUdfAccess = abMaster.CreateUdfAccess(LoginString);
				eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
				dfAccess = abMaster.CreateDetailFieldAccess(LoginString);
				eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
				// A non-empty entrykey in the query wins; otherwise the key comes from session
				// "currentEntryKey", which may be null.
				objectKey = Request.QueryString["entrykey"];
				if (objectKey == null || objectKey == "")
				{
					CurrentEntryKey = Session["currentEntryKey"] as string;
				}
				else
				{
					CurrentEntryKey = objectKey;
				}

				UDFDefListSessionID = UDF.UDFSessionID.DefineUDFSessionID(CurrentEntryKey);
				_defkey = Request.QueryString["defkey"];

				// A missing mode becomes "" and is upper-cased, so later checks against "SEARCH",
				// "NEW" and "VIEW" ignore case.
				if (Request.QueryString["mode"] == null) 
				{
					_mode = "";
				} 
				else 
				{
					_mode = Request.QueryString["mode"];
				} 
				_mode = _mode.ToUpper();
				string sCol = Request.QueryString["col"];
				if (sCol != null && string.Compare(sCol, "remove", true) == 0)
					m_IsForRemove = true;
				else
					m_IsForRemove = false;

				if (_mode == "SEARCH") 
				{
					JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "GEN_UDF_SEL_FLD_SEARCH"));
				}

				// The exception is caught below and its message is shown in an alert before the
				// window closes.
				if (!GetUDFDefinition())
					throw new Exception("GetUDFDefinition exception [objectKey=" + objectKey + "]");

				// Runs on postbacks too, so OkButton.Visible and the titles are set again on every
				// request.
				CheckSecurity();
				// Rows are built only on the first request; on postback they are rebuilt only when
				// OkButton_Click's validation fails.
				if (!IsPostBack)
				{
					udfName.Text = CurrentUdf.FieldName;
					// These two field names, compared after upper-casing, are replaced with
					// localized labels.
					if (udfName.Text.ToUpper() == "PRODUCTS/SERVICES")
					{
						udfName.Text = m_StrResMgr.GetString(-1, "FLD_APPT_PROD_SERV");
					}
					if (udfName.Text.ToUpper() == "CATEGORIES")
					{
						udfName.Text = m_StrResMgr.GetString(-1, "FLD_APPT_CATEGORY");
					}
					FillForm();
				}
			}

			catch (Exception ex)
			{
				// ProcessString escapes quotes and backslashes for the JavaScript literal, and "<"
				// becomes \x3C so a "</script>" in the message cannot end the script block. The
				// return skips setting pageLoaded.
				Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "exception_script", string.Format("alert(\"{0}\");window.close();", ProcessString(ex.Message).Replace("<", "\\x3C")), true);
				return;
			}

			

			pageLoaded = true;
			// Makes Enter trigger the OK button.
			JavaScript.SetDefaultButton(this, OkButton.ID);
		}

		private void CheckSecurity() 
		{
			// A type id above 57000 that is not predefined returns early, leaving the button
			// visible and the titles unchanged. For any other field, every branch also needs
			// Modifiable. NEW needs the insert right. Without col, an empty Field needs insert and
			// a filled one needs modify. With col, either right is enough. Example: a user with
			// only the modify right, no col and a null Field gets a hidden OK, the view title and
			// a Close button.
			if (CurrentUdf.TypeId > 57000 && !UdfManager.IsUdfPredefined(CurrentUdf.TypeId))
			{
				return;
			}
			if (_mode.ToUpper() == "NEW")
			{
				OkButton.Visible = CurrentUser.Rights.UdfInsert.Value && CurrentUdf.Modifiable;
			} 
			else if (Request.QueryString["col"] == null) 
			{
				if (CurrentUdf.Field == null)
					OkButton.Visible = CurrentUser.Rights.UdfInsert.Value && CurrentUdf.Modifiable;
				else
					OkButton.Visible = CurrentUser.Rights.UdfModify.Value && CurrentUdf.Modifiable;
			} 
			else
			{
				OkButton.Visible = (CurrentUser.Rights.UdfModify.Value || CurrentUser.Rights.UdfInsert.Value) && CurrentUdf.Modifiable;
			}
			if (!OkButton.Visible)
			{
				Page.Header.Title = m_StrResMgr.GetString(-1, "GEN_UDF_VIEW_VAL");
				CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
			} 
			else 
			{
				Page.Header.Title = m_StrResMgr.GetString(-1, "GEN_UDF_EDITTABLE_DIALOG_TITLE");
				CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
			}

			
		}

		/// <summary>
		/// Searches the add list keyed by objectKey, then the system list, then the other list; the
		/// first match wins.
		/// </summary>
		private bool GetUDFDefinition()
		{
			string sSessionObject = "__addUdfList" + objectKey;
			if (GetUdfFromList((UdfDefinitionList)Session[sSessionObject], _defkey))
				return true;
			if (GetUdfFromList((UdfDefinitionList)Session[sysDefListSessionId], _defkey))
				return true;
			if (GetUdfFromList((UdfDefinitionList)Session[defListSessionId], _defkey))
				return true;
			return false;
		}

		/// <summary>
		/// A null list gives false; otherwise the first definition whose Key compares equal to sKey
		/// becomes CurrentUdf.
		/// </summary>
		private bool GetUdfFromList(UdfDefinitionList udfList, string sKey)
		{
			if (udfList != null)
			{
				foreach (UdfDefinition udfDef in udfList)
				{
					if (udfDef.Key.CompareTo(sKey) == 0)
					{
						CurrentUdf = udfDef;
						return true;
					}
				}
			}
			return false;
		}

		private bool CheckUseExistingValues()
		{
			// Stored values are ignored only when col is present, Tag is set, and Tag differs from
			// this run's remove flag. Example: Tag true from a remove run and col "add" gives
			// false, so nothing starts checked.
			if (Request.QueryString["col"] != null && CurrentUdf.Tag != null && (bool)CurrentUdf.Tag != m_IsForRemove)
				return false;
			return true;
		}
		/// <summary>
		/// Exact FieldValue match against the stored items; false when there is no stored field or
		/// stored values are ignored.
		/// </summary>
		private bool OptionChecked(Option item)
		{
			if (CurrentUdf.Field == null) return false;
			if (!CheckUseExistingValues()) return false;
			MxTable table = (MxTable)CurrentUdf.Field;
			for (int i = 0; i < table.Items.Count; i++)
			{
				if (table.Items[i].FieldValue == item.FieldValue)
					return true;
			}
			return false;
		}

		private void FillForm()
		{
			// Types 60028 and 60025 hide the show-hidden checkbox; other types take its state from
			// the saved "UDF_EDIT" preference.
			OptionList items = MaxData.SortUdfTableItems(CurrentUdf);
			if (CurrentUdf.TypeId == 60028 
				|| CurrentUdf.TypeId == 60025)
			{
				ShowHiddenCheckBox.Visible = false;
			}
			else
			{
				Valraria.Employee.Preferences preferences = new Valraria.Employee.Preferences(this);
				preferences.Load(abMaster, LoginString, CurrentUser, false);
				ShowHiddenCheckBox.Checked = new Common().SetShowHidden("UDF_EDIT", preferences);
			}
			// Builds a client function that sets dv{j} for each shown item; j is the index in the
			// sorted list, so skipped items leave gaps in the numbering.
			string js = "var initItems = function () {";
			int j;
			UdfDefinition refUdf = null;
			Hashtable hDeps = null;
			OptionAccess codes = null;
			StringCollection scProds = new StringCollection();

			bool bCanAdd = true;
			// For type 60025, loads the type 60028 definition from the "KbUDFs" list or the system
			// list, fetches the dependencies between the two, and gathers every dependent display
			// value into scProds.
			if (CurrentUdf.TypeId == 60025) 
			{
				if (defListSessionId == "KbUDFs")
					refUdf = UdfManager.GetUdfDefByID((UdfDefinitionList)Session[defListSessionId], 60028); 
				else
					refUdf = UdfManager.GetUdfDefByID((UdfDefinitionList)Session[sysDefListSessionId], 60028); 
				hDeps = eUdfAccess.GetDependencies(refUdf.Key, CurrentUdf.Key);
				codes = abMaster.CreateOptionAccess(LoginString);

				foreach (OptionList depList in hDeps.Values)
				{
					foreach (Option depOption in depList)
					{
						if (!scProds.Contains(depOption.DisplayValue))
							scProds.Add(depOption.DisplayValue);
					}
				}
			}

			for (j = 0; j < items.Count; j++)
			{
				Option item = items[j];
				//check if item will be in the select control or the checkbox control
				bool bOptionChecked = OptionChecked(item);

				//Hide all UDF Table Options that is not present in the filtered UDF or if a filtered record has no matches with these options
				if (hDeps != null && refUdf != null)
				{
					bool bFoundInFilteredUDF = false;

					MxTable fUdf = (MxTable)refUdf.Field;
					if (fUdf != null && fUdf.Items.Count > 0)
					{
						foreach (Option fOption in fUdf.Items)
						{
							// Dependencies are keyed by the products' code ids and list the categories by
							// name (their display value), while a chosen product's value is its name.
							OptionList dependencies = null;
							// Maps the chosen value to its option in the definition's items, whose
							// key converted by UdfSetupTableItemKeyToInt indexes hDeps; the last
							// matching option wins.
							foreach (Option product in refUdf.Items)
								if (product.FieldValue == fOption.FieldValue)
									dependencies = (OptionList)hDeps[codes.UdfSetupTableItemKeyToInt(product.Key)];
							if (dependencies != null)
							{
								foreach (Option fDependency in dependencies)
								{
									if (string.Compare(fDependency.DisplayValue, item.FieldValue, true) == 0)
									{
										bFoundInFilteredUDF = true;
										break;
									}
								}
								if (bFoundInFilteredUDF)
									break;
							}
                        }
						// Still not matched through a chosen value: shown anyway when absent from
						// every dependency list.
						if (!bFoundInFilteredUDF)
							if (!scProds.Contains(item.FieldValue))
								if (bCanAdd)
									bFoundInFilteredUDF = true;
					}
					else
					{
						if (!scProds.Contains(item.FieldValue))
							if (bCanAdd)
								bFoundInFilteredUDF = true;
					}

					//if item is not found at all, skip printing the item
					if (!bFoundInFilteredUDF)
						continue;
				}
				HtmlTag input = new HtmlTag("input");
				input.AddAttribute("type", "checkbox");
				// The id "Item" plus the encoded value lets client script find the checkbox; the
				// hidden attribute marks inactive options.
				input.AddAttribute("id", "Item" + Server.HtmlEncode(item.FieldValue));
				input.AddAttribute("class", "udfItem");
				input.AddAttribute("hidden", item.Inactive ? "1" : "0");
				if (bOptionChecked)
					input.AddAttribute("checked", "checked");
				// The display value is escaped for the JavaScript string and then HTML-encoded
				// before it goes into dv{j}.
				js += string.Format("dv{1}=\"{0}\";", Server.HtmlEncode(ProcessString(item.DisplayValue)), j);
				// When OK is hidden the dialog is read-only, so the click handler returns false
				// and blocks toggling.
				if (OkButton.Visible)
					input.AddAttribute("onclick", string.Format("SelectOption(\"Item{0}\", \"{0}\", dv{1});", Server.HtmlEncode(item.FieldValue), j));
				else
					input.AddAttribute("onclick", "return false");

				AvailableValues.Rows.Add(new System.Web.UI.WebControls.TableRow());
				int nNewIndex = AvailableValues.Rows.Count - 1;
				AvailableValues.Rows[nNewIndex].Cells.Add(new System.Web.UI.WebControls.TableCell());
				AvailableValues.Rows[nNewIndex].Cells[0].CssClass = "toolbar_text";
				AvailableValues.Rows[nNewIndex].Cells[0].Text = input.Code + "<span class='udfItemTitle'>" + Server.HtmlEncode(item.DisplayValue) + "</span>";
				AvailableValues.Rows[nNewIndex].Cells[0].VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
			}
			js += "};";
			// Registers the script under "varScript"; the script only defines initItems and does
			// not call it.
			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "varScript", js, true);
			// Fills the selected list only when the stored values apply to this run.
			if (CheckUseExistingValues()) FillSelectedValues();
		}

        /// <summary>
        /// Escapes a string for a double-quoted JavaScript literal, e.g. a"b\c becomes a\"b\\c. A
        /// null input throws from the foreach.
        /// </summary>
        private string ProcessString(string sInput)
        {
            // add escape character for each `"` or `\` encountered in the string
            string sOutput = "";

            foreach (char cCurrentCharacter in sInput)
            {
                switch (cCurrentCharacter)
                {
                    case '"':
                        sOutput += "\\\"";
                        break;
                    case '\\':
                        sOutput += "\\\\";
                        break;
                    default:
                        sOutput += cCurrentCharacter.ToString();
                        break;
                }
            }
            return sOutput;
        }
        /// <summary>
        /// Binds the list box to the stored items and rebuilds the hidden value, e.g. items a and b
        /// give "a|b"; a null Field leaves both untouched.
        /// </summary>
        private void FillSelectedValues()
		{
			if (CurrentUdf.Field != null)
			{
				MxTable table = (MxTable)CurrentUdf.Field;
				SelectedValues.DataSource = table.Items;
				SelectedValues.DataTextField = "DisplayValue";
				SelectedValues.DataValueField = "FieldValue";
				SelectedValues.DataBind();
				hidSelectedValues.Value = "";
				for (int i = 0; i < SelectedValues.Items.Count; i++) 
				{
					if (i > 0) hidSelectedValues.Value += ValueSeparator;
					hidSelectedValues.Value += SelectedValues.Items[i].Value;
				}
			}
		}

		private string SaveData()
		{
			Valraria.Employee.Preferences preferences = new Valraria.Employee.Preferences(this);
			User user = (User)Session["loggedInUser"];
			preferences.Load(abMaster, LoginString, user, false);
			// Saves the show-hidden checkbox state to the "UDF_EDIT" preference before anything
			// else.
			new Common().SaveShowHidden(abMaster, LoginString, "UDF_EDIT", preferences, ShowHiddenCheckBox.Checked);



			// An empty hidden value splits into one empty string, which matches only an option
			// whose FieldValue is empty.
			string[] selectedValues = hidSelectedValues.Value.Split(ValueSeparator.ToCharArray() );
			// A missing field is created and flagged with bit 1 for insert; an existing one gets
			// bit 2 for update.
			if (CurrentUdf.Field == null) 
			{
				CurrentUdf.NewEmptyField(true);
				CurrentUdf.UserInt |= 1; //insert
			}
			else
			{ 
				CurrentUdf.UserInt |= 2;	//set for update
			}


			MxTable refMxTable1 = (MxTable)CurrentUdf.Field;
			refMxTable1.Items.Clear();
			// Items are rebuilt in the definition's order, not the selection order: with items
			// [a,b,c] and selection "c|a" the result is [a,c]. A value given twice is added twice.
			for (int i = 0; i < CurrentUdf.Items.Count; i++)
			{
				Option option = CurrentUdf.Items[i];
				for (int j = 0; j < selectedValues.Length; j++)
				{
					if (selectedValues[j] == option.FieldValue)
						refMxTable1.Items.Add(option);
				}
			}
			// Writes to storage only in VIEW mode; in other modes the flag bits stay set on the
			// definition.
			if (_mode.ToUpper() == "VIEW" && CurrentUdf.Field != null)
			{
				// Logging to the entry's note is on only while the phone timer is "OPEN"; the log
				// text is stored in session afterwards.
				if (MaxData.GetPhoneTimerStatus(this.Request) == "OPEN")
				{
					eUdfAccess.EnableLogToNoteForAbEntry(true);
				}
				else
				{
					eUdfAccess.EnableLogToNoteForAbEntry(false);
				}
				// Insert takes precedence over update, and the bit is cleared once the write is
				// done.
				if ((CurrentUdf.UserInt & 1) > 0)
				{
					eUdfAccess.Insert(CurrentUdf.Field, CurrentEntryKey);
					Session["UDFsHaveBeenModifiedFlag"] = true;
					CurrentUdf.UserInt &= ~1;
				}
				else if ((CurrentUdf.UserInt & 2) > 0)
				{
					eUdfAccess.Update(CurrentUdf.Field, CurrentEntryKey);
					Session["UDFsHaveBeenModifiedFlag"] = true;
					CurrentUdf.UserInt &= ~2;
				}

				Session["__logAbEntryUDFChangeInPhoneNote"] = eUdfAccess.GetLogNoteForAbEntry();
			}
			if (Request.QueryString["col"] != null) 
			{
				// Records whether this was a remove run, so CheckUseExistingValues can compare it
				// on a later run.
				CurrentUdf.Tag = m_IsForRemove;
			}
			// The table's text is decoded: &quot; becomes \" and the other entities become raw
			// characters.
			string sResult = refMxTable1.ToString().Replace("&quot;", "\\\"").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");

			// For type 60028 the result is this field's text, "|", and the text of the pruned type
			// 60025 field.
			if (CurrentUdf.TypeId == 60028)
				return sResult + ValueSeparator + DoCategoriesCleanup();
			else
				return sResult;
		}
		/// <summary>
		/// Prunes the type 60025 field's selected options that IsDependentToOthers marks, using the
		/// dependencies between it and the current field. If either field is null it returns an
		/// empty string, so the combined result ends with "|". In VIEW mode the pruned field is
		/// saved.
		/// </summary>
		private string DoCategoriesCleanup()
		{
			UdfDefinition refProds = null;
			//defListSessionID is KbUDFs in the case of KB UDFs
			if (defListSessionId == "KbUDFs")
				refProds = UdfManager.GetUdfDefByID((UdfDefinitionList)Session[defListSessionId], 60025); 
			else
				refProds = UdfManager.GetUdfDefByID((UdfDefinitionList)Session[sysDefListSessionId], 60025); 

			Hashtable hDeps = null;
			hDeps = eUdfAccess.GetDependencies(CurrentUdf.Key, refProds.Key);
			if (refProds.Field == null || CurrentUdf.Field == null) 
				return string.Empty;

			OptionList prodList = ((MxTable)refProds.Field).Items;
			OptionList catList = ((MxTable)CurrentUdf.Field).Items;
			
			ArrayList arProds = new ArrayList();
			foreach (Option prodItem in prodList)
			{
				if (!IsDependentToOthers(hDeps, catList, prodItem))
					arProds.Add(prodItem);
			}

			//If some of the items were removed
			if (arProds.Count != prodList.Count )
			{
				((MxTable)refProds.Field).Items.Clear();
				foreach (Option o in arProds)
					((MxTable)refProds.Field).Items.Add(o);

				if (_mode.ToUpper() == "VIEW")
				{
					eUdfAccess.Update(refProds.Field, CurrentEntryKey);
					Session["UDFsHaveBeenModifiedFlag"] = true;
					refProds.UserInt &= ~2;
				}
			}

			
			return ((MxTable)refProds.Field).ToString();
		}
		/// <summary>
		/// The third argument is removed when it appears in the dependency list of a key missing
		/// from the chosen list, and in no dependency list of a chosen key. Example: dependencies
		/// {5:[p1], 7:[p2]}, chosen "5": p1 is kept, p2 is removed, and p3, in no list, is kept. A
		/// match under a chosen key returns false whatever order the keys come in.
		/// </summary>
		private bool IsDependentToOthers(Hashtable deps, OptionList prodList, Option Item)
		{
			bool bHasDepInPS = false;
			foreach (object iKey in deps.Keys)
			{
				int nPS = int.Parse(iKey.ToString());
				bool bHasNonDependent = false;
				foreach (Option o in prodList)
				{
					// The chosen key lists the item, so it is kept at once.
					if (o.FieldValue == nPS.ToString())
					{
						foreach (Option so in (OptionList)deps[nPS])
						{
							if (so.FieldValue == Item.FieldValue)
								return false;
						}
						//Has non dependent prod srv id
						bHasNonDependent = true;
						break;
					}
				}
				//if category does not exist within Prods/Svs at all, assign it as if it's existing
				if (!bHasNonDependent && !bHasDepInPS)
				{
					foreach (Option o in (OptionList)deps[nPS])
					{
						if (o.FieldValue == Item.FieldValue)
						{
							bHasDepInPS = true;
							break;
						}
					}
				}
			}

			return bHasDepInPS;
		}
		/// <summary>
		/// Click events run after Page_Load. Table rows added in code are not kept across
		/// postbacks, so a failed check calls FillForm to rebuild them before returning.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			if (!pageLoaded)
				return;
			if (_mode.ToUpper() == "VIEW")
			{
				if (!CheckMandatoryUDF() ||!CheckRights())
				{
					FillForm();
					return;
				}

			}
			// Quotes are escaped twice: a " becomes \" and then \\\", which the browser reads as
			// \". "<" becomes \x3C. The block carries its own script tags, hence false.
			string sJs = "<script language=javascript>window.returnValue=\"" + ProcessString(SaveData().Replace("\"", "\\\"")).Replace("<", "\\x3C") + "\"; window.close();</script>";
			// Marks the field set dirty in every mode, not only VIEW.
			Session["UDFsDirty"]=true;
			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "closing", sJs, false);
		}

		private bool CheckMandatoryUDF()
		{
			// Users without the insert right skip the mandatory check entirely.
			if (!CurrentUser.Rights.UdfInsert.Value)
				return true;

			if (CurrentUdf.Mandatory && !(ItemSelected()))
			{
				string sFieldName = ConstructUdfFieldName(CurrentUdf);
				SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs") + sFieldName);
				return false;
			}
			// Scans all three lists only when the current field is optional, and alerts only the
			// first mandatory, modifiable field with no value. The types 58850 to 58853 are
			// skipped.
			if (!CurrentUdf.Mandatory) //check all the rest of the UDFs, the mandatory ones are checked when postback, the rest are checked here
			{
				string sSessionObject = "__addUdfList" + objectKey;
				UdfDefinitionList addList = (UdfDefinitionList)Session[sSessionObject];
				UdfDefinitionList sysList = (UdfDefinitionList)Session[sysDefListSessionId];
				UdfDefinitionList nonSysList = (UdfDefinitionList)Session[defListSessionId];
				if (addList != null)
				{
					foreach(UdfDefinition control in addList)
					{
						if ((control.TypeId == 58850 || control.TypeId == 58851 || control.TypeId == 58852 || control.TypeId == 58853) && control.Mandatory) //these UDFs are only placeholders
							continue;
						if (control.Mandatory && control.Field == null && control.Modifiable) 
						{
							string sField = ConstructUdfFieldName(control);
							SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs") + sField);
							return false;
						}
					}
				}
				if (sysList != null)
				{
					foreach(UdfDefinition control in sysList)
					{
						if ((control.TypeId == 58850 || control.TypeId == 58851 || control.TypeId == 58852 || control.TypeId == 58853) && control.Mandatory) //these UDFs are only placeholders
							continue;
						if (control.Mandatory && control.Field == null && control.Modifiable) 
						{
							string sField = ConstructUdfFieldName(control);
							SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs") + sField);
							return false;
						}
					}
				}
				if (nonSysList != null)
				{
					foreach(UdfDefinition control in nonSysList)
					{
						if ((control.TypeId == 58850 || control.TypeId == 58851 || control.TypeId == 58852 || control.TypeId == 58853) && control.Mandatory) //these UDFs are only placeholders
							continue;
						if (control.Mandatory && control.Field == null && control.Modifiable) 
						{
							string sField = ConstructUdfFieldName(control);
							SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1,"MSG_EmptyMandatoryUDFs") + sField);
							return false;
						}
					}
				}
				
			}

			return true;
		}

		private bool CheckRights()
		{
			// Without the delete right, an empty selection is refused.
			if (!CurrentUser.Rights.UdfDelete.Value && string.IsNullOrEmpty(hidSelectedValues.Value))
			{
				SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1,"MSG_UDF_CANNOT_REMOVE_ALL_ITEMS"));
				return false;
			}
			return true;
		}


		private static string ConstructUdfFieldName(UdfDefinition udfDef)
		{
			// "\\n" is a literal backslash-n, read as a line break inside the alert's JavaScript
			// string; e.g. folder "Sales" and name "Region" give \nField name: Sales/Region.
			string sField = "\\nField name: ";
			if (udfDef.Folder != "")
				sField += udfDef.Folder + "/";
			sField += udfDef.FieldName;
			return sField;
		}

		private bool ItemSelected()
		{
			string[] sSelection = hidSelectedValues.Value.Split(ValueSeparator.ToCharArray());
			// "" splits to [""] and gives false; "a" gives true, and so does "|", which splits
			// into two empty strings.
			return !(sSelection.Length < 2 && sSelection[0] == "");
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OkButton.Click += new EventHandler(this.OkButton_Click);
		}
		#endregion
	}
}
