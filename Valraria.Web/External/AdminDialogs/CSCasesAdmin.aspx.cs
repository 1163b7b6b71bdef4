/*
 * Backs an admin popup that reads and writes the customer-service settings of the current portal,
 * stored as ConfigSetting records keyed by the portal's extended context, the task code
 * "CustomerService" and a key code. OnInit first fills the labels from the session's string
 * resource manager and then wires the buttons. On the first request, Page_Load reads the portal's
 * settings, fills each dropdown from its option list and preselects the stored values, then
 * SetupKeyFieldListList builds the key field list checkboxes. OK walks the same records, updates
 * the changed ones, inserts the missing ones, rewrites the key field list record and closes the
 * window through a startup script. Every step depends on the session entries "maxAb" and
 * "loginString" for data access.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using Valraria;
using Valraria.Data;
using Valraria.Administrator;
using Configuration = System.Configuration;

namespace Valraria.External.AdminDialogs
{
	public class CSCasesAdmin : System.Web.UI.Page
	{
		protected HtmlGenericControl pageTitle;
		protected Table Table2;
		protected CheckBox chkAllowViewAll;
		protected CheckBox chkAllowAdding;
		protected DropDownList cbNoteCategory;
		protected DropDownList cbDocCategory;
		protected Table Table3;
		protected Table Table6;
		protected DropDownList cbInitialQueue;
		protected DropDownList cbInitialAssignedTo;
		protected DropDownList cbInitialOwner;
		protected DropDownList cbInitialOrigin;
		protected DropDownList cbInitialStatus;
		protected Table Table7;
		protected CheckBoxList cklistKeyFieldLists;
		protected Table Table5;
		protected Table Table4;
		protected Button btnOK;
		protected Button btnCancel;
		protected Table Table1;
		protected Panel Panel1;
		protected HtmlForm Form1;

		/// <summary>
		/// Typed view of the request's profile, cast from Context.Profile.
		/// </summary>
		protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

		/// <summary>
		/// These fields start empty and are filled by SetInterfaceStrings during OnInit; being
		/// protected, they can be read from the page markup.
		/// </summary>
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringInnerTitle = "";
		protected string interfaceStringInstruction = "";
		protected string interfaceStringNoteCategory = "";
		protected string interfaceStringDocCategory = "";
		protected string interfaceStringDefaultFld = "";
		protected string interfaceStringQueue = "";
		protected string interfaceStringAssignedTo = "";
		protected string interfaceStringOwner = "";
		protected string interfaceStringOrigin = "";
		protected string interfaceStringStatus = "";
		protected string interfaceStringListExposed = "";

		/// <summary>
		/// PageCaption is set from the portal name on every load; ErrorLine receives the exception
		/// message when saving fails, and in that case the window is left open.
		/// </summary>
		public string PageCaption;
		public string ErrorLine;

		/// <summary>
		/// Created anew on each request in Page_Load and used to convert between the user keys in
		/// the dropdowns and the user IDs stored in settings.
		/// </summary>
		private Valraria.Data.UserAccess oUserAccess;
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;

		#region Internationalization

		/// <summary>
		/// Pulls the resource manager from session; if it is absent, it runs the admin login check
		/// against the timeout page and returns, leaving every label at its default. All lookups
		/// pass -1 as the first argument.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];
			if(m_StrResMgr == null)
			{
				ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
				return;
			}

			// InnerText HTML-encodes on render, so the string is decoded first to keep stored
			// entities from showing up double-encoded.
			this.pageTitle.InnerText = Server.HtmlDecode(m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_DIALOG_TITLE"));

			this.interfaceStringInnerTitle = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_DIALOG_INNER_TITLE");
			// The stored instruction carries an encoded break tag; replacing it with a real one
			// lets the text render on several lines.
			this.interfaceStringInstruction = m_StrResMgr.GetString(-1, "MSG_ADMIN_CS_INSTRUCTION").Replace("&lt;br&gt;", "<br />");
			this.interfaceStringNoteCategory = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_PORTAL_NOTE_CATEGORY");
			this.interfaceStringDocCategory = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_PORTAL_DOC_CATEGORY");
			this.interfaceStringDefaultFld = m_StrResMgr.GetString(-1, "MSG_ADMIN_CS_DEFAULT_FLD");
			this.interfaceStringQueue = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_QUEUE");
			this.interfaceStringAssignedTo = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_ASSIGNED_TO");
			this.interfaceStringOwner = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_OWNER");
			this.interfaceStringOrigin = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_ORIGIN");
			this.interfaceStringStatus = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_STATUS");
			this.interfaceStringListExposed = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_LIST_EXPOSED");

			this.chkAllowViewAll.Text = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_ALLOW_VIEWING");
			this.chkAllowAdding.Text = m_StrResMgr.GetString(-1, "GEN_ADMIN_CS_ALLOW_CREATION");
			this.btnOK.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			this.btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		}

		#endregion // Internationalization

		/// <summary>
		/// Runs on every request, but fills the controls only on the first one. On a postback the
		/// controls keep their posted values, and refilling them here would overwrite the admin's
		/// choices before btnOK_Click reads them.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			ExternalSessionManagement.CheckAdminLogin(this, "../../PopupTimeOut.aspx");
			ExternalSessionManagement.SetupDialogKeypressEvents(this, "");

			PageCaption = ExternalSessionManagement.GetPortalName(this);

			// Requires both session entries; if "loginString" is missing, calling ToString on it
			// throws.
			oUserAccess = ((AddressBookMaster)Session["maxAb"]).CreateUserAccess(Session["loginString"].ToString());

			if(!IsPostBack)
			{
				// Fallbacks used when no record exists for a key: queue and origin "0", no
				// assigned user or owner (matching the blank entry added below), status "57999",
				// and empty note and document categories.
				string sInitQueueKey = "0";
				string sInitOriginKey = "0";
				string sInitUserKey = "";
				string sInitOwnerKey = "";
				string sInitStatusKey = "57999";
				string sNoteCat = "";
				string sDocCat = "";

				ConfigSettingAccess csa = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				// Reads every setting for this portal context; the TaskCode test below keeps only
				// the customer-service ones.
				ConfigSettingList csl = csa.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
				foreach(ConfigSetting cs in csl)
				{
					// Each recognised key sets one local or checkbox, and unknown keys are
					// ignored. If a key appears more than once, the later record wins because each
					// match overwrites.
					if(cs.TaskCode.Value.CompareTo("CustomerService") == 0)
					{
						if(cs.KeyCode.Value.CompareTo("AllowAdd") == 0)
						{
							this.chkAllowAdding.Checked = (cs.StringValue.Value.CompareTo("On") == 0);
						}
						else if(cs.KeyCode.Value.CompareTo("AllowViewAll") == 0)
						{
							this.chkAllowViewAll.Checked = (cs.StringValue.Value.CompareTo("On") == 0);
						}
						else if(cs.KeyCode.Value.CompareTo("InitialQueue") == 0)
						{
							try
							{
								sInitQueueKey = cs.StringValue.Value;
							}
							catch(Exception)
							{
								;
							}
						}
						else if(cs.KeyCode.Value.CompareTo("InitialOrigin") == 0)
						{
							try
							{
								sInitOriginKey = cs.StringValue.Value;
							}
							catch(Exception)
							{
								;
							}
						}
						else if(cs.KeyCode.Value.CompareTo("InitialAssignedTo") == 0)
						{
							try
							{
								// The setting stores a user ID, but the dropdown values are option
								// keys, so the ID is turned into a key here; btnOK_Click converts
								// back with GetUserIDByKey.
								sInitUserKey = MaxData.GetUserKeyByID(this, oUserAccess, cs.StringValue.Value);
							}
							catch(Exception)
							{
								;
							}

						}
						else if(cs.KeyCode.Value.CompareTo("InitialOwner") == 0)
						{
							try
							{
								sInitOwnerKey = MaxData.GetUserKeyByID(this, oUserAccess, cs.StringValue.Value);
							}
							catch(Exception)
							{
								;
							}
						}
						else if(cs.KeyCode.Value.CompareTo("InitialStatus") == 0)
						{
							try
							{
								sInitStatusKey = cs.StringValue.Value;
							}
							catch(Exception)
							{
								;
							}
						}
						else if(cs.KeyCode.Value.CompareTo("NoteCategory") == 0)
						{
							try
							{
								sNoteCat = cs.StringValue.Value;
							}
							catch(Exception)
							{
								;
							}
						}
						else if(cs.KeyCode.Value.CompareTo("DocumentCategory") == 0)
						{
							try
							{
								sDocCat = cs.StringValue.Value;
							}
							catch(Exception)
							{
								;
							}
						}
					}
				}


				this.cbInitialQueue.Items.Clear();
				this.cbInitialOrigin.Items.Clear();

				OptionAccess oa = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());
				// A fresh CSCase is used only to supply the field objects whose option lists are
				// read.
				CSCase oCSCase = new CSCase();

				OptionList ol = oa.ReadList(oCSCase.Queue);
				ExternalSessionManagement.SortOptionList(ref ol);
				foreach(Option o in ol)
				{
					cbInitialQueue.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
				}

				// Assigning a SelectedValue that is not among the items throws, so an unknown
				// stored queue falls back to "0".
				try
				{
					this.cbInitialQueue.SelectedValue = sInitQueueKey;
				}
				catch
				{
					this.cbInitialQueue.SelectedValue = "0";
				}

				ol = oa.ReadList(oCSCase.Origin);
				ExternalSessionManagement.SortOptionList(ref ol);
				foreach(Option o in ol)
				{
					cbInitialOrigin.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
				}

				try
				{
					this.cbInitialOrigin.SelectedValue = sInitOriginKey;
				}
				catch
				{
					this.cbInitialOrigin.SelectedValue = "0";
				}

				ol = oa.ReadList(oCSCase.AssignedTo);
				// Adds an empty entry (-1, "", "") before sorting, so "no user" can be selected
				// and maps to the empty key used as the default above.
				ol.Add(new Option(-1, "", ""));
				ExternalSessionManagement.SortOptionList(ref ol);
				foreach(Option o in ol)
				{
					cbInitialAssignedTo.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
				}

				try
				{
					this.cbInitialAssignedTo.SelectedValue = sInitUserKey;
				}
				catch
				{
					this.cbInitialAssignedTo.SelectedValue = "";
				}

				ol = oa.ReadList(oCSCase.CaseOwner);
				// Same blank entry for the owner list, so the default empty owner key has an item
				// to select.
				ol.Add(new Option(-1, "", ""));
				ExternalSessionManagement.SortOptionList(ref ol);
				foreach(Option o in ol)
				{
					cbInitialOwner.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
				}

				try
				{
					this.cbInitialOwner.SelectedValue = sInitOwnerKey;
				}
				catch
				{
					this.cbInitialOwner.SelectedValue = "";
				}

				ol = oa.ReadList(oCSCase.Status);
				ExternalSessionManagement.SortOptionList(ref ol);
				foreach(Option o in ol)
				{
					cbInitialStatus.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
				}

				try
				{
					this.cbInitialStatus.SelectedValue = sInitStatusKey;
				}
				catch
				{
					// Status falls back to the same default key that is used when no record
					// exists.
					this.cbInitialStatus.SelectedValue = "57999";
				}


				// A Note tied to the case key supplies the Category field whose options become the
				// note category choices; the Document below does the same for document categories.
				Note oNote = new Note(oCSCase.Key);
				ol = oa.ReadList(oNote.Category);
				ExternalSessionManagement.SortOptionList(ref ol);
				foreach(Option o in ol)
				{
					cbNoteCategory.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
				}

				try
				{
					this.cbNoteCategory.SelectedValue = sNoteCat;
				}
				catch
				{
					// When the stored category is not listed, the empty entry is selected if there
					// is one; otherwise the selection is cleared and the dropdown shows its first
					// item.
					if (this.cbNoteCategory.Items.FindByValue("") != null) this.cbNoteCategory.SelectedValue = "";
					else this.cbNoteCategory.ClearSelection();
				}


				Document oDoc = new Document(oCSCase.Key);
				ol = oa.ReadList(oDoc.Category);
				ExternalSessionManagement.SortOptionList(ref ol);
				foreach(Option o in ol)
				{
					cbDocCategory.Items.Add(new ListItem(o.DisplayValue, o.FieldValue));
				}


				try
				{
					this.cbDocCategory.SelectedValue = sDocCat;
				}
				catch
				{
					if (this.cbDocCategory.Items.FindByValue("") != null) this.cbDocCategory.SelectedValue = "";
					else this.cbDocCategory.ClearSelection();
				}

				// Built last, after all the dropdowns, so the checkbox list also appears only on
				// the first request.
				SetupKeyFieldListList();
			}
		}

		/// <summary>
		/// Fills the checkbox list from the case's key field lists and checks those whose integer
		/// key appears in the stored KeyFieldListSettings record, then hides the section when the
		/// list is empty.
		/// </summary>
		private void SetupKeyFieldListList()
		{
			string sExceptions = "";

			ConfigSettingAccess oca = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			ConfigSettingList ocl = oca.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,CustomerService),EQ(KeyCode,KeyFieldListSettings))");
			if(0 < ocl.Count)
			{
				string sCombinedKFL = ocl[0].StringValue.ToString();
				// The stored list is wrapped in commas so the lookups below match whole numbers.
				// For example, "3, 7 ,12" loses its spaces to become "3,7,12" and is trimmed and
				// wrapped to ",3,7,12,", so ",7," matches while a key of 17 would not.
				sExceptions = "," + sCombinedKFL.Replace(" ", "").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				sExceptions = "";
			}

			cklistKeyFieldLists.Items.Clear();

			OptionAccess oa = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());
			CSCaseAccess ocsa = ((AddressBookMaster)Session["maxAb"]).CreateCSCaseAccess(Session["loginString"].ToString());

			// Each option key is turned into an integer. Entries that convert to zero or less, or
			// whose conversion throws, are left out of the list.
			OptionList ol = ocsa.ReadKeyFieldListList(new CSCase());
			ExternalSessionManagement.SortOptionList(ref ol);
			foreach(Option o in ol)
			{
				try
				{
					int nInt = oa.KeyFieldListKeyToInt(o.FieldValue);
					if(0 < nInt)
					{
						ListItem li = new ListItem(o.DisplayValue, nInt.ToString());
						// When no record exists, sExceptions is empty and nothing is checked.
						li.Selected = (-1 < sExceptions.IndexOf("," + nInt.ToString() + ","));
						cklistKeyFieldLists.Items.Add(li);
					}
				}
				catch(Exception)
				{
					;
				}
			}

			// Hides the surrounding table when there is nothing to choose.
			Table7.Visible = (0 < cklistKeyFieldLists.Items.Count);
		}

		/// <summary>
		/// Replaces the stored key field list setting: it deletes the first matching record, if
		/// any, then inserts a new one holding the checked values. For example, checked values 3
		/// and 12 build ",3,12", which is trimmed to "3,12". With nothing checked, a record with an
		/// empty string is still inserted.
		/// </summary>
		private void SaveKeyFieldListSetting()
		{
			ConfigSettingAccess csa = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			ConfigSettingList csl = csa.ReadList("AND(EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\"),EQ(TaskCode,CustomerService),EQ(KeyCode,KeyFieldListSettings))");
			if(0 < csl.Count)
			{
				csa.Delete(csl[0]);
			}

			string sKFLIntList = "";
			foreach(ListItem li in cklistKeyFieldLists.Items)
			{
				if(li.Selected)
				{
					sKFLIntList = sKFLIntList + "," + li.Value.ToString();
				}
			}
			sKFLIntList = sKFLIntList.TrimStart(",".ToCharArray());

			ConfigSetting cs = new ConfigSetting();
			cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
			cs.TaskCode.Value = "CustomerService";
			cs.KeyCode.Value = "KeyFieldListSettings";
			cs.SubKeyCode.Value = "";
			cs.StringValue.Value = sKFLIntList;
			csa.Insert(cs);
		}

		/// <summary>
		/// Event handler for the Cancel button 
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes the popup without saving anything.
			this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
		}

		/// <summary>
		/// Each flag starts true and is cleared when a record for its key is found. A found record
		/// is written only when the control differs from its stored value, and every key still
		/// flagged afterwards gets a new record. Everything runs in one try: on failure, ErrorLine
		/// is set and the window stays open, while any records already written remain saved.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				bool bAddAllowAdd = true;
				bool bAddAllowVA = true;
				bool bAddInitQ = true;
				bool bAddInitO = true;
				bool bAddInitU = true;
				bool bAddInitOW = true;
				bool bAddInitS = true;
				bool bAddNote = true;
				bool bAddDoc = true;

				ConfigSettingAccess csa = ((AddressBookMaster)Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				ConfigSettingList csl = csa.ReadList("EQ(ApplicationCode,\"" + ExternalSessionManagement.GetPortalExtendedContext(this) + "\")", 0);
				foreach(ConfigSetting cs in csl)
				{
					if(cs.TaskCode.Value.CompareTo("CustomerService") == 0)
					{
						if(cs.KeyCode.Value.CompareTo("AllowAdd") == 0)
						{
							// A stored "On" counts as checked and any other value as unchecked;
							// the value written back is always "On" or "Off".
							if(chkAllowAdding.Checked != (cs.StringValue.Value.CompareTo("On") == 0))
							{
								cs.StringValue.Value = this.chkAllowAdding.Checked?"On":"Off";

								csa.Update(cs);
							}

							bAddAllowAdd = false;
						}
						else if(cs.KeyCode.Value.CompareTo("AllowViewAll") == 0)
						{
							if(chkAllowViewAll.Checked != (cs.StringValue.Value.CompareTo("On") == 0))
							{
								cs.StringValue.Value = this.chkAllowViewAll.Checked?"On":"Off";

								csa.Update(cs);
							}
							bAddAllowVA = false;
						}
						else if(cs.KeyCode.Value.CompareTo("InitialQueue") == 0)
						{
							if(cbInitialQueue.SelectedValue.CompareTo(cs.StringValue.Value) != 0)
							{
								cs.StringValue.Value = this.cbInitialQueue.SelectedValue;
								csa.Update(cs);
							}
							bAddInitQ = false;
						}
						else if(cs.KeyCode.Value.CompareTo("InitialOrigin") == 0)
						{
							if(cbInitialOrigin.SelectedValue.CompareTo(cs.StringValue.Value) != 0)
							{
								cs.StringValue.Value = this.cbInitialOrigin.SelectedValue;
								csa.Update(cs);
							}
							bAddInitO = false;
						}
						else if(cs.KeyCode.Value.CompareTo("InitialAssignedTo") == 0)
						{
							if(cbInitialAssignedTo.SelectedValue.CompareTo(cs.StringValue.Value) != 0)
							{
								// The stored value is the user ID converted from the selected key,
								// mirroring the conversion Page_Load makes when reading.
								cs.StringValue.Value = MaxData.GetUserIDByKey(this, oUserAccess, this.cbInitialAssignedTo.SelectedValue);
								csa.Update(cs);
							}
							bAddInitU = false;
						}
						else if(cs.KeyCode.Value.CompareTo("InitialOwner") == 0)
						{
							if(cbInitialOwner.SelectedValue.CompareTo(cs.StringValue.Value) != 0)
							{
								cs.StringValue.Value = MaxData.GetUserIDByKey(this, oUserAccess, this.cbInitialOwner.SelectedValue);
								csa.Update(cs);
							}
							bAddInitOW = false;
						}
						else if(cs.KeyCode.Value.CompareTo("InitialStatus") == 0)
						{
							if(cbInitialStatus.SelectedValue.CompareTo(cs.StringValue.Value) != 0)
							{
								cs.StringValue.Value = this.cbInitialStatus.SelectedValue;
								csa.Update(cs);
							}
							bAddInitS = false;
						}
						else if(cs.KeyCode.Value.CompareTo("NoteCategory") == 0)
						{
							if(cbNoteCategory.SelectedValue.CompareTo(cs.StringValue.Value) != 0)
							{
								cs.StringValue.Value = this.cbNoteCategory.SelectedValue;
								csa.Update(cs);
							}
							bAddNote = false;
						}
						else if(cs.KeyCode.Value.CompareTo("DocumentCategory") == 0)
						{
							if(cbDocCategory.SelectedValue.CompareTo(cs.StringValue.Value) != 0)
							{
								cs.StringValue.Value = cbDocCategory.SelectedValue;
								csa.Update(cs);
							}
							bAddDoc = false;
						}
					}
				}

				// No AllowAdd record existed for this portal, so one is created with the same
				// codes the lookup above matches on.
				if(bAddAllowAdd)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "CustomerService";
					cs.KeyCode.Value = "AllowAdd";
					cs.SubKeyCode.Value = "";							
					cs.StringValue.Value = this.chkAllowAdding.Checked?"On":"Off";

					csa.Insert(cs);
				}

				if(bAddAllowVA)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "CustomerService";
					cs.KeyCode.Value = "AllowViewAll";
					cs.SubKeyCode.Value = "";							
					cs.StringValue.Value = this.chkAllowViewAll.Checked?"On":"Off";

					csa.Insert(cs);
				}

				if(bAddInitQ)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "CustomerService";
					cs.KeyCode.Value = "InitialQueue";
					cs.SubKeyCode.Value = "";							
					cs.StringValue.Value = this.cbInitialQueue.SelectedValue;

					csa.Insert(cs);
				}

				if(bAddInitO)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "CustomerService";
					cs.KeyCode.Value = "InitialOrigin";
					cs.SubKeyCode.Value = "";							
					cs.StringValue.Value = this.cbInitialOrigin.SelectedValue;

					csa.Insert(cs);
				}

				if(bAddInitU)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "CustomerService";
					cs.KeyCode.Value = "InitialAssignedTo";
					cs.SubKeyCode.Value = "";							
					// As in the update branch, the selected user key is stored as a user ID.
					cs.StringValue.Value = MaxData.GetUserIDByKey(this, oUserAccess, this.cbInitialAssignedTo.SelectedValue);

					csa.Insert(cs);
				}

				if(bAddInitOW)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "CustomerService";
					cs.KeyCode.Value = "InitialOwner";
					cs.SubKeyCode.Value = "";							
					cs.StringValue.Value = MaxData.GetUserIDByKey(this, oUserAccess, this.cbInitialOwner.SelectedValue);

					csa.Insert(cs);
				}

				if(bAddInitS)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "CustomerService";
					cs.KeyCode.Value = "InitialStatus";
					cs.SubKeyCode.Value = "";							
					cs.StringValue.Value = this.cbInitialStatus.SelectedValue;

					csa.Insert(cs);
				}

				if(bAddNote)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "CustomerService";
					cs.KeyCode.Value = "NoteCategory";
					cs.SubKeyCode.Value = "";							
					cs.StringValue.Value = this.cbNoteCategory.SelectedValue;

					csa.Insert(cs);
				}

				if(bAddDoc)
				{
					ConfigSetting cs = new ConfigSetting();
					cs.ApplicationCode.Value = ExternalSessionManagement.GetPortalExtendedContext(this);
					cs.TaskCode.Value = "CustomerService";
					cs.KeyCode.Value = "DocumentCategory";
					cs.SubKeyCode.Value = "";							
					cs.StringValue.Value = this.cbDocCategory.SelectedValue;

					csa.Insert(cs);
				}

				// Runs only after all the other settings are written; an exception here also lands
				// in the catch and keeps the window open.
				SaveKeyFieldListSetting();
			}
			catch(Exception ex)
			{
				ErrorLine = ex.Message;
				return;
			}
			//finally, close the window
			this.Page.RegisterStartupScript("", "<script language=javascript>window.close();</script>");
		}

		#region Web Form Designer generated code
		/// <summary>
		/// SetInterfaceStrings runs before InitializeComponent and base.OnInit, so the labels are
		/// set early and the click handlers are attached before postback events are raised.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}
		#endregion
	}
}
