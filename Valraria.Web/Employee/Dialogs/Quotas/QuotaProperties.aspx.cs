/*
 * Drives a dialog for creating and editing sales quotas and quota templates. A quota has an owner,
 * read access, a parent person or team, a fiscal year, a value with a currency, and twelve monthly
 * weights in percent. OnInit loads interface strings from the session resource manager and wires
 * the handlers. Page_Load checks the session; on first load it reads the mode, key and template
 * context from the query string, loads or creates the quota and copies it into controls through
 * DisplayQuotaInfo and PrepareQuotaCombos. On every request it then rebuilds the milestone grid
 * and the currency-formatted amount from hidden fields, which carry the weights and plain value
 * between requests and client script. The OK click validates the form, inserts or updates through
 * the quota access object, and closes the dialog with a refresh return value.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using Valraria.Administrator;
using Valraria.Data;
using Valraria.Employee.Dialogs.TabbedDialogs;

namespace Valraria.Employee.Dialogs.Quotas
{
	public class QuotaProperties : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
        /// <summary>
        /// Typed view of the request's profile, cast from Context.Profile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Typed view of the running application object, cast from Context.ApplicationInstance.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

		#region Web Form Designer generated code

        /// <summary>
        /// Reads the string resource manager from session and fills button captions and the
        /// interfaceString fields. It runs from OnInit, so m_StrResMgr is set before Page_Load or
        /// any handler uses it.
        /// </summary>
        private void SetInterfaceStrings()
        {
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            btnOK2.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");//"OK"
            btnCancel2.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");//"Cancel"
            interfaceStringQuotaOptionsHeader = m_StrResMgr.GetString(-1, "GEN_QUOTA_OPTIONS_HEADER");//"Options"
            interfaceStringQuotaNamePrompt = m_StrResMgr.GetString(-1, "GEN_QUOTA_NAME_PROMPT");//"Template name:"
            interfaceStringQuotaParentPrompt = m_StrResMgr.GetString(-1, "GEN_QUOTA_PARENT_PROMPT");//"Parent:"
            interfaceStringQuotaQuotaPrompt = m_StrResMgr.GetString(-1, "GEN_QUOTA_QUOTA_PROMPT");//"Quota:"
            interfaceStringFiscalYearPrompt = m_StrResMgr.GetString(-1, "GEN_QUOTA_FISCALYEAR_PROMPT");//"Fiscal Year:"
            interfaceStringFullAccessPrompt = m_StrResMgr.GetString(-1, "GEN_QUOTA_FULLACCESS_PROMPT");//"Full access"
            interfaceStringReadAccessPrompt = m_StrResMgr.GetString(-1, "GEN_QUOTA_READACCESS_PROMPT");//"Read access"
            interfaceStringQuotaMilestonesHeader = m_StrResMgr.GetString(-1, "GEN_QUOTA_MILESTONES_HEADER");//"Milestones"
            interfaceStringQuotaDescriptionPrompt = m_StrResMgr.GetString(-1, "GEN_QUOTA_DESCRIPTION_PROMPT");
            btnModifyMilestoneWeight.Text = m_StrResMgr.GetString(-1, "GEN_QUA_MILESTONE_GRID_BTN_MODIFY");

            // DataBind evaluates the page's binding expressions, so every interfaceString field
            // must be assigned above it or the markup would render empty prompts.
            this.DataBind();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs on every request, before the OK and template-change handlers, which ASP.NET raises
        /// after Load. The steps after the session check therefore also prepare state those
        /// handlers read, such as oQuotaAccess and the rebuilt milestone grid.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
		{
            // Emits the client IDs of the two access combos as script variables ahead of page
            // content, so client script can find those controls under their generated IDs.
            Response.Write(" <script language=\"JavaScript\">var controlFullAccess=\"" + cmbOwner.ClientID + "\";\t</script>");   
            Response.Write(" <script language=\"JavaScript\">var controlReadAccess=\"" + cmbReadAccess.ClientID + "\";\t</script>");
         
            // A new session or a missing login string closes the dialog with "sessionexpired"
            // before any other session value is read.
            if ((Session.IsNewSession) || (Session["loginString"] == null))
            {
                jscript.closeDialog(this, "sessionexpired");			
			    return;
            }

            // The modify-weights button runs client-side onModifyButtonClick first; a false return
            // from it cancels the postback.
            btnModifyMilestoneWeight.Attributes.Add("onclick", "return onModifyButtonClick()");

            //loginstring is storesd in the session object
            oUser = (User)(Session["loggedInUser"]);
			LoginString = Session["loginString"].ToString();
			m_Ab = (AddressBookMaster)Session["maxAb"];
			oUserAcc = m_Ab.CreateUserAccess(LoginString);
			oQuotaAccess = m_Ab.CreateQuotaAccess(LoginString);
            
			//for quota ddlParent
			if (!IsPostBack)
			{
                try
                {
                    // A missing _key throws on ToString and lands in the catch, giving an empty
                    // key. Keys longer than four characters lose their first three characters, so
                    // a ten-character value becomes its last seven; keys of four or fewer
                    // characters are kept whole.
                    key = Request.QueryString["_key"].ToString();
                    if (4 < key.Length)
                        key = key.Substring(3); // remove prefix as we have chopped it for scriptmanager
                }
                catch (Exception)
                {
                    key = "";
                }

				// currMode keeps the requested mode ("edit" or "addNew") in a hidden field, so
				// postbacks, which skip this block, still know it.
				currMode.Value = (Request.QueryString["mode"]).ToString();

                // Recognize templates
                try
                {
                    // Only a ctx value equal to "temp", ignoring case, marks template mode; any
                    // other or missing value leaves the hidden ctx field as it was.
                    if (Request.QueryString["ctx"] != null)
                        if (string.Compare(Request.QueryString["ctx"].ToString(), "temp", true) == 0)
                            ctx.Value = "temp";
                }
                catch (System.Exception)
                {}

				oQuotaAccess = m_Ab.CreateQuotaAccess(LoginString);
											
				PortalRootName = Session["PortalRootName"].ToString();

				// Edit mode reads the quota by key. A failed read writes the encoded error text
				// and stops the page. An empty result shows the not-found message and closes the
				// dialog with a doRefresh return value.
				if ( currMode.Value.CompareTo("edit") == 0)
				{
                    try
                    {
                        oQuotaList = oQuotaAccess.ReadList(Search.KEY(key));
                    }
                    catch (Exception ex)
                    {
                        Response.Write(Server.HtmlEncode(ex.ToString()) + "<bR>Invalid key: " + Server.HtmlEncode(key));
                        return;
                    }
                        
                    if (oQuotaList.Count == 0)
					{
						this.RegisterStartupScript("",SessionVars.ScriptEnclose("alert(\"" + m_StrResMgr.GetString(-1, "GEN_KB_RECORD_NOT_FOUND") + "\");window.returnValue='doRefresh';window_close('doRefresh');"));
						return;
					}
					// The first match is taken as the quota being edited.
					oQuota = oQuotaList[0];
				}
				else if ( currMode.Value.CompareTo("addNew") == 0 )
				{
					// Add mode starts from a blank quota, which DisplayQuotaInfo and
					// PrepareQuotaCombos then copy into the controls.
					oQuota = new Quota();
				}

				// keyValue carries the key to later postbacks, where GetQuota uses it to decide
				// between update and insert.
				keyValue.Value = key;
			}
            
            //Set maximum lengths
            txtTemplateName.MaxLength = (oQuota != null ? oQuota.Name.MaximumCharacters : new Quota().Name.MaximumCharacters);

			//if editing and user doesnt have full access, disallow changes
			if ( currMode.Value.CompareTo("edit") == 0 )
			{
                // In edit mode the save button shows only when the owner combo is still enabled
                // and the user holds the modify right. The lockdown in DisplayQuotaInfo disables
                // the combo, and view state keeps it disabled across postbacks, so the button
                // stays hidden.
                btnOK2.Visible = (cmbOwner.Enabled ? oUser.Rights.QuotaModify.Value : false);
			}				
			else if ( currMode.Value.CompareTo("addNew") == 0 ) //always allow add new
			{
				// In add mode, visibility depends only on the insert right.
				btnOK2.Visible = oUser.Rights.QuotaInsert.Value;
			}
			
			// Cancel closes the window in the browser and returns false, so no postback happens.
			btnCancel2.Attributes.Add("onclick", "window_close();return false;");

			// Control filling runs only while curAction is empty. DisplayQuotaInfo itself acts
			// only on the first load, so postbacks keep the user's edits.
			if ( curAction.Value.CompareTo("") == 0 )
			{
				DisplayQuotaInfo();
				ImplementQuotaSecurity();
			}
			
			// The hidden quota value is reduced to a non-negative two-decimal number, because
			// FormatQuotaAmount and the grid parse it without their own guards. For example,
			// "-1234.5" loses its minus and becomes "1234.50", and unparsable text becomes "0.00".
			double dTest; // converting to double, in case we get nonsense
			try
			{
                dTest = double.Parse(hidSimpleDoubleQuota.Value.Replace("-","").ToString());
				hidSimpleDoubleQuota.Value = dTest.ToString("0.00");
			}
			catch(Exception)
			{
				hidSimpleDoubleQuota.Value = "0.00";
			}
			
			//populate the milestone list.
			PopulateMilestoneList();

			//get value of textbox when this receives focus
			txtQuota.Attributes.Add("onfocus", "OnFocusQuotaTextBox();");

			//write modified value to the hidden variable hidSimpleDoubleQuota
			txtQuota.Attributes.Add("onchange", "return OnChangeQuotaTextBox()");


			//Make the month quota appear in proper currency format
			FormatQuotaAmount();


			// The title depends on the template context and on whether the mode is anything other
			// than addNew, so an unrecognised mode counts as editing.
			bool isTemplate = (0 == string.Compare(this.ctx.Value, "temp", true));
			bool isEditing = (0 != currMode.Value.CompareTo("addNew"));
			if (isTemplate)
			{
				if (isEditing)
					pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_QUOTA_DIALOG_TITLE_EDITTEMPLATE");
				else
					pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_QUOTA_DIALOG_TITLE_NEWTEMPLATE");
				return;
			}
			else
			{
				if (isEditing)
					pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_QUOTA_DIALOG_TITLE_EDIT");
				else
					pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_QUOTA_DIALOG_TITLE_NEW");
				return;
			}
		}

        #endregion
        #region local helper methods

		/// <summary>
		/// Converts a percent string into an amount of the plain quota value. With a quota of 5000
		/// and percent "25", 5000 × 0.25 gives "1250.00". An unparsable quota or percent counts as
		/// zero, so the result is then "0.00".
		/// </summary>
		private string CalculateQuotaAmountBasedOnPercentOfQuota(string percent)
		{
			double quotaValue = 0.00;
            double dblPercent;
            try { quotaValue = double.Parse(hidSimpleDoubleQuota.Value); }
			catch(Exception) { quotaValue = 0.00; }
			try { dblPercent = double.Parse(percent) * 0.01; }
			catch(Exception) { dblPercent = 0.00; }

			return (quotaValue * dblPercent).ToString("0.00");
		}
	
		/// <summary>
		/// Copies the loaded quota into the controls, on the first request only, and decides which
		/// name, template and parent controls are shown or locked in the template, edit and add
		/// cases. It relies on oQuota having been set by Page_Load's first-load block.
		/// </summary>
		private void DisplayQuotaInfo()
		{
			bool isTemplate = ( 0 == string.Compare(this.ctx.Value, "temp", true));
		
			if (IsPostBack == false)
			{
				weightM1.Value = oQuota.QuotaWeightMonth1.ToString();
				weightM2.Value = oQuota.QuotaWeightMonth2.ToString();
				weightM3.Value = oQuota.QuotaWeightMonth3.ToString();
				weightM4.Value = oQuota.QuotaWeightMonth4.ToString();
				weightM5.Value = oQuota.QuotaWeightMonth5.ToString();
				weightM6.Value = oQuota.QuotaWeightMonth6.ToString();
				weightM7.Value = oQuota.QuotaWeightMonth7.ToString();
				weightM8.Value = oQuota.QuotaWeightMonth8.ToString();
				weightM9.Value = oQuota.QuotaWeightMonth9.ToString();
				weightM10.Value = oQuota.QuotaWeightMonth10.ToString();
				weightM11.Value = oQuota.QuotaWeightMonth11.ToString();
				weightM12.Value = oQuota.QuotaWeightMonth12.ToString();
				hidSimpleDoubleQuota.Value = oQuota.QuotaValue.ToString();
				hidCurrencyKey.Value = oQuota.QuotaCurrencyKey.ToString();

				// A quota without its own currency falls back to the corporate currency key. Only
				// when some key results is the currency button shown and the amount box narrowed
				// to make room for it.
				if (hidCurrencyKey.Value.Length == 0)
					hidCurrencyKey.Value = oQuotaAccess.ReadCorporateCurrencyKey();

				if (0 < hidCurrencyKey.Value.Length)
				{
					btnCurrency.Visible = true;
					txtQuota.Width = Unit.Pixel(120);
				}
				
				// Templates take a free-text name and have no parent, so the parent list is
				// disabled and the template picker hidden.
				if (isTemplate)//temp template
				{
					txtTemplateName.Text = oQuota.Name.ToString();
					ddlParent.Enabled = false;
                    txtTemplateName.Visible = true;
					ddlTemplate.Visible = false;
				}
				else
				{
					ddlParent.Enabled = true;
					namePrompt.Text = m_StrResMgr.GetString(-1, "GEN_QUOTA_TEMPNAME_PROMPT");
					//if we are editing, do not allow user to select different template
					if ( currMode.Value.CompareTo("edit") == 0 )
					{
						ddlTemplate.Visible = false;
						
						txtTemplateName.Visible = true;
						txtTemplateName.ReadOnly = true;
						txtTemplateName.CssClass = CssClassNameDisabled;
						txtTemplateName.Text = oQuota.Name.ToString();
					}
					else /* New record from existing template */
					{
						txtTemplateName.Visible = false;
						ddlTemplate.Visible = true;
					}
				}
				

				// A non-empty creator is treated as a stored record: its description is read, and
				// its parent can no longer be changed.
				if ( 0 < oQuota.Creator.ToString().Length)
				{	// Existing quota, fill in description
					txtDescription.Text = oQuotaAccess.GetDescription(oQuota);
					ddlParent.Enabled = false;
				}

				// Messing with the DDL's
				PrepareQuotaCombos(oQuota, (0 == currMode.Value.CompareTo("addNew")));

				//this is here to restore the old functionality that did not allow modification if the quota
				//could not be modified. Everything is locked down, although buttons remain visible - if they
				//stop remaining visible, revert to setting invisible.
				if ( (oQuota.IsModifiable == false) || 
					( (oUser.Rights.QuotaModify.Value == false) && (currMode.Value.CompareTo("edit") == 0) ) )
				{
					// An unmodifiable quota, or an edit by a user lacking the modify right,
					// disables every input and hides the save button. The disabled owner combo
					// also keeps the save button hidden on later postbacks through the check in
					// Page_Load, and turns off the weights button in PopulateMilestoneList.
					btnCurrency.Enabled = false;
					btnModifyMilestoneWeight.Enabled = false;
					txtTemplateName.Enabled = false;
					txtQuota.Enabled = false;
					txtDescription.Enabled = false;
					ddlFiscalYear.Enabled = false;
					ddlParent.Enabled = false;
					ddlTemplate.Enabled = false;
					cmbOwner.Enabled = false;
					cmbReadAccess.Enabled = false;
					btnOK2.Visible = false; /* Can't make changes!!! */
				}
			}
		}
    
	
		/// <summary>
		/// Adds the twelve monthly weights. If any one fails to parse, the whole sum becomes 0, so
		/// a single bad field also makes ValidateForm report that the milestones do not reach 100.
		/// For example, twelve weights of 8.33 give 99.96.
		/// </summary>
		private double GetMilestoneWeightSum()
		{
			double weightSum = 0.00;
			//loop through all mileston fields, add up weights, format appropriately
			try
			{
				weightSum += double.Parse(weightM1.Value);
				weightSum += double.Parse(weightM2.Value);
				weightSum += double.Parse(weightM3.Value);
				weightSum += double.Parse(weightM4.Value);
				weightSum += double.Parse(weightM5.Value);
				weightSum += double.Parse(weightM6.Value);
				weightSum += double.Parse(weightM7.Value);
				weightSum += double.Parse(weightM8.Value);
				weightSum += double.Parse(weightM9.Value);
				weightSum += double.Parse(weightM10.Value);
				weightSum += double.Parse(weightM11.Value);
				weightSum += double.Parse(weightM12.Value);
			}
			catch (Exception) { weightSum = 0.00; }
			return weightSum;
		}

		private void ImplementQuotaSecurity()
		{
		}

		/// <summary>
		/// Copies the form into the given quota. result is never changed, so it always returns
		/// true; a malformed number throws from Parse instead, which is why btnOK2_Click runs
		/// ValidateForm first to check the quota value and the weight sum.
		/// </summary>
		private bool SaveFormValuesToObject(ref Quota quota)
		{
			bool result = true;

			bool isTemplate = (0 == string.Compare(this.ctx.Value, "temp", true));
			// A template stores its typed name and no parent. An ordinary quota stores the chosen
			// parent and takes the picked template's text as its name only when the template
			// picker is visible (a new quota), so an edited quota keeps its existing name.
			if (isTemplate)
				quota.Name.Value = txtTemplateName.Text;
			else
			{
				quota.ParentKey.Value = ddlParent.SelectedValue;
				if (ddlTemplate.Visible)
					quota.Name.Value = ddlTemplate.SelectedItem.Text; /* New quota, name is template name */
			}
			quota.Owner.Value = cmbOwner.SelectedValue;
			quota.ReadAccess.Value = cmbReadAccess.SelectedValue;
			quota.FiscalYear.Value = Int32.Parse(ddlFiscalYear.SelectedValue);
			quota.QuotaValue.Value = double.Parse(hidSimpleDoubleQuota.Value);
			quota.QuotaCurrencyKey.Value = hidCurrencyKey.Value;
			quota.QuotaWeightMonth1.Value = double.Parse(weightM1.Value);
			quota.QuotaWeightMonth2.Value = double.Parse(weightM2.Value);
			quota.QuotaWeightMonth3.Value = double.Parse(weightM3.Value);
			quota.QuotaWeightMonth4.Value = double.Parse(weightM4.Value);
			quota.QuotaWeightMonth5.Value = double.Parse(weightM5.Value);
			quota.QuotaWeightMonth6.Value = double.Parse(weightM6.Value);
			quota.QuotaWeightMonth7.Value = double.Parse(weightM7.Value);
			quota.QuotaWeightMonth8.Value = double.Parse(weightM8.Value);
			quota.QuotaWeightMonth9.Value = double.Parse(weightM9.Value);
			quota.QuotaWeightMonth10.Value = double.Parse(weightM10.Value);
			quota.QuotaWeightMonth11.Value = double.Parse(weightM11.Value);
			quota.QuotaWeightMonth12.Value = double.Parse(weightM12.Value);

			return result;
		}
	
		/// <summary>
		/// Builds a new quota from the form and inserts it, as a template when ctx is "temp". It
		/// then writes the description under newQuota.Key, read after the insert, and stores that
		/// key in session under newQuotaKey. The return value is always true.
		/// </summary>
		private bool AddNewQuota()
		{	
			Quota newQuota = new Quota();

			if (SaveFormValuesToObject(ref newQuota))
			{
				bool isTemplate = (0 == string.Compare(this.ctx.Value, "temp", true));
				oQuotaAccess.Insert(newQuota, isTemplate);
				oQuotaAccess.SetDescription(newQuota.Key, txtDescription.Text);
				Session.Add("newQuotaKey", newQuota.Key);
			}

			return true;
		}

		/// <summary>
		/// Updates the existing quota from the form, then rewrites its description; always returns
		/// true.
		/// </summary>
		private bool UpdateQuota(Quota quota)
		{
			if ( SaveFormValuesToObject(ref quota) )
			{
				oQuotaAccess.Update(quota);
				oQuotaAccess.SetDescription(quota.Key, txtDescription.Text);
			}
			return true;
		}

		/// <summary>
		/// Fills the owner and read-access combos, the fiscal year list, the month/quarter view
		/// choice, the parent list and the template list for the given quota. IsNewQuota changes
		/// both which access options are offered and how the fiscal year is defaulted.
		/// </summary>
		private void PrepareQuotaCombos(Quota quota, bool IsNewQuota)
		{
			OptionAccess optAcc = m_Ab.CreateOptionAccess(LoginString);
			// Owner and read access are read as separate option lists from the same option access
			// object, each for its own field.
			OptionList ownerOption = optAcc.ReadList(quota.Owner, IsNewQuota);

			//create option List for readAccess owner  - share same optiom list 
			OptionList readAccessOption = optAcc.ReadList(quota.ReadAccess, IsNewQuota);

			// Without the private-entries right the combos are narrowed: an existing quota keeps
			// only the option matching its current value, and a new one gets only options
			// displayed as "Public".
			if (oUser.Rights.AllowPrivateEntries.Value == false) 
			{
				cmbOwner.Items.Clear();
				cmbReadAccess.Items.Clear();
				if (IsNewQuota == false)
				{
					foreach (Option optn in ownerOption)
					{
						if(optn.FieldValue == quota.Owner.Value)
							cmbOwner.Items.Add(new ListItem(optn.DisplayValue, optn.FieldValue));
					}
					foreach(Option option in readAccessOption)
					{
						if(option.FieldValue == quota.ReadAccess.Value)
							cmbReadAccess.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
					}
				}
				else
				{
					foreach (Option optn in ownerOption)
					{
						if(optn.DisplayValue =="Public") 
							cmbOwner.Items.Add(new ListItem(optn.DisplayValue, optn.FieldValue));
					}
					foreach(Option option in readAccessOption)
					{
						if(option.DisplayValue == "Public") 
							cmbReadAccess.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
					}

				}
			} 
			else
			{
				// With the right, the full option lists are bound and the current value selected,
				// or a placeholder added when that value is missing.
				FillQuotaCombo(ownerOption, cmbOwner, quota.Owner.Value);
				FillQuotaCombo(readAccessOption, cmbReadAccess, quota.ReadAccess.Value);
			}
			// ListItem equality compares text and value, so the Contains test looks for exactly
			// the "Public" item with an empty value that FillQuotaCombo adds. When public entries
			// are not allowed and no such item exists, the selection is forced to the current user
			// for an empty or own value, and otherwise to the stored value.
			bool allowPublicEntries = oUser.Rights.AllowPublicEntries.Value;
			if ((allowPublicEntries == false) && (false == cmbOwner.Items.Contains(new ListItem("Public", ""))))
			{
				if (quota.Owner.Value.Equals(oUser.Key) || quota.Owner.Value.Equals(string.Empty))
				{
					cmbOwner.SelectedValue = oUser.Key;
				}
				else
				{
					cmbOwner.SelectedValue = quota.Owner.Value;
				}
			}
			if ((allowPublicEntries == false) && (false == cmbReadAccess.Items.Contains(new ListItem("Public", ""))))
			{
				if (quota.ReadAccess.Value.Equals(oUser.Key) || quota.ReadAccess.Value.Equals(string.Empty))
				{
					cmbReadAccess.SelectedValue = oUser.Key;
				}
				else
				{
					cmbReadAccess.SelectedValue = quota.ReadAccess.Value;
				}
			}
			//Add Quota Begin
			this.ddlFiscalYear.Items.Clear();//necessary
			// The year list runs from 2000 to the later of the current year and the quota's own
			// fiscal year, so a quota set in a future year still finds its year listed. Clearing
			// the list first keeps repeated calls from stacking duplicate years.
			for (int i = 2000; i <= Math.Max(DateTime.Today.Year, quota.FiscalYear.Value); i++)
			{
				this.ddlFiscalYear.Items.Add(i.ToString());
			}
			//Select appropriate year
			int j = 0;
			// A new quota defaults to the current fiscal year reported by the option access
			// object; an existing one reselects its stored year.
			if (IsNewQuota)
			{
				j = optAcc.GetCurrentFiscalYear();
				ddlFiscalYear.SelectedValue = j.ToString();
			}	
			else
			{
				ddlFiscalYear.SelectedValue = quota.FiscalYear.ToString();
			}		

			// The view choice is rebuilt with month first and quarter second.
			// PopulateMilestoneList tests SelectedIndex 0 for month view and SelectedValue "M" for
			// the weights button, so this order and these values must stay in step.
			rbMilestoneView.Items.Clear();
			rbMilestoneView.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_QUA_MILESTONE_GRID_MODE_MONTH"), "M"));
			rbMilestoneView.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_QUA_MILESTONE_GRID_MODE_QUARTER"), "Q"));
			rbMilestoneView.SelectedValue = "M";
			rbMilestoneView.RepeatDirection = RepeatDirection.Horizontal;

			//Parent ddlParent combo
			//Takes account of all team stuff.
			ddlParent.Items.Clear();

			bool isTemplateName = (0 == string.Compare(this.ctx.Value, "temp", true));
			// Templates have no parent, so the parent and template lists are filled only for
			// ordinary quotas.
			if (false == isTemplateName)
			{
				TerritoryAccess ta = m_Ab.CreateTerritoryAccess(LoginString);

                
				// Sales managers see their teams, then account managers and teams in brackets,
				// then the territories managed by any of those teams, and finally themselves if
				// not already listed.
				if (oUser.Rights.SalesManager.Value)
				{
					OptionList allAccountMgrsAndTeams = new OptionList();
					OptionList allTeamsOnly = new OptionList();
					oQuotaAccess.ReadSalesTeamsForLoggedInUser(false, ref allAccountMgrsAndTeams, ref allTeamsOnly);

					String acctManagers = "";
					foreach(Option option in allTeamsOnly)
					{
						ddlParent.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
						// Builds one equality term on AccountManager per team, comma-joined. The
						// trailing comma is trimmed and the terms are wrapped in an OR, so a
						// single territory read covers all teams.
						acctManagers += MxSearchString.MakeEQ("AccountManager", option.FieldValue) + ",";
					}
					acctManagers = acctManagers.TrimEnd(",".ToCharArray());
					acctManagers = MxSearchString.MakeOR(acctManagers);
				
					foreach(Option option in allAccountMgrsAndTeams)
					{
						ddlParent.Items.Add(new ListItem("[" + option.DisplayValue + "]", option.FieldValue));
					}
					// Territories are read only when there is at least one team, so the OR filter
					// is never empty.
					if (0 < allTeamsOnly.Count)
					{
						TerritoryList teams = ta.ReadList(acctManagers, 0);
						SortedList sortedTeams = new SortedList();
						foreach(Valraria.Data.Territory team in teams)
						{
							String name = team.Name.ToString();
							// SortedList rejects duplicate keys, so repeated territory names get
							// "1" appended until unique: a second "North" is keyed "North1" and a
							// third "North11", while the shown text stays the plain name.
							// Iterating Values then yields the items in name order.
							while (sortedTeams.ContainsKey(name))
								name += "1";
							sortedTeams.Add(name, new ListItem("[" + team.Name.ToString() + "]", team.Key));
						}
						// Fill the list in by order
						foreach (ListItem teamListItem in sortedTeams.Values)
						{
							ddlParent.Items.Add(teamListItem);
						}
					}
					//If user is Manager, and user is a recipient of another manager, we need to add in the current user's name.
					if (null == this.ddlParent.Items.FindByValue(oUser.Key))
						ddlParent.Items.Add(new ListItem(oUser.DisplayName, oUser.Key));
				}
				else
				{
					// Other users see themselves first, then the teams they receive from in
					// brackets, then the territories where they are the account manager.
					OptionList teamsForCurrentUserAsReceipient = new OptionList();
					OptionList teamsForCurrentUserAsPotentialRecipient = new OptionList();
					oQuotaAccess.ReadSalesTeamsForLoggedInUser(true, ref teamsForCurrentUserAsReceipient, ref teamsForCurrentUserAsPotentialRecipient);
					ddlParent.Items.Add(new ListItem(oUser.DisplayName, oUser.Key));
					foreach(Option option in teamsForCurrentUserAsReceipient)
					{
						ddlParent.Items.Add(new ListItem("[" + option.DisplayValue + "]", option.FieldValue));
					}
					TerritoryList teams = ta.ReadList(MxSearchString.MakeEQ("AccountManager", oUser.Key), 0);
					foreach (Valraria.Data.Territory team in teams)
					{
						ddlParent.Items.Add(new ListItem("[" + team.Name.ToString() + "]", team.Key));
					}
				}
				//Now ensure the previous parent is selected, unless new (as we have defaulted to the manager)
				if (0 < quota.ParentKey.Value.Length)
				{
					//But first, we need to ensure we have previous parent in selection list.
					//It could be a specific person.  They may have moved.
					bool foundKey = false;
					// A stored parent that is no longer offered, such as a person who moved, is
					// searched for by value. When absent, it is looked up by the object type
					// encoded in its key and appended, so the SelectedValue assignment below can
					// find it.
					foreach (ListItem li in this.ddlParent.Items)
					{
						if (quota.ParentKey.Value.CompareTo(li.Value.ToString()) == 0)
							foundKey = true;
					}
					if (false == foundKey)
					{
						MxKey key = new MxKey(quota.ParentKey.Value);
						// A failed read of a user or territory adds a "Deleted User" or "Deleted
						// Territory" item carrying the old key, so the stored parent stays
						// selectable and is saved back unchanged.
						if (key.IsForObject("User"))
						{
							Valraria.Data.UserAccess ua = m_Ab.CreateUserAccess(LoginString);
							try
							{
								User u = ua.ReadList(MxSearchString.MakeKEY(quota.ParentKey.Value))[0];
								ddlParent.Items.Add(new ListItem(u.DisplayName, u.Key));
							}
							catch
							{
								ddlParent.Items.Add(new ListItem("Deleted User", quota.ParentKey.Value));
							}
						}
						else if (key.IsForObject("Territory"))
						{
							try
							{
								Valraria.Data.Territory team = ta.ReadList(MxSearchString.MakeKEY(quota.ParentKey.Value))[0];
								ddlParent.Items.Add(new ListItem(team.Name.ToString(), team.Key));
							}
							catch
							{
								ddlParent.Items.Add(new ListItem("Deleted Territory", quota.ParentKey.Value));
							}
						}
						else if (key.IsForObject("SalesTeam"))
						{
							try
							{
								// Sales teams are found by scanning every team for a matching key;
								// only an exception from the team read adds the "Deleted Sales
								// Team" placeholder.
								TeamAccess tmAcc = m_Ab.CreateTeamAccess(LoginString);
								TeamList tmList = tmAcc.ReadList();
								//Get sales team name
								foreach (Team tm in tmList)
								{
									if(tm.Key.CompareTo(quota.ParentKey.Value) == 0)
									{
										ddlParent.Items.Add(new ListItem(tm.Name.ToString(), tm.Key));
										break;
									}
								}
							}
							catch
							{
								ddlParent.Items.Add(new ListItem("Deleted Sales Team", quota.ParentKey.Value));
							}
						}
					}
					this.ddlParent.SelectedValue = quota.ParentKey.Value;
				}
				else
				{
					// With no stored parent, the current user is preselected; both branches above
					// always list the user.
					this.ddlParent.SelectedValue = oUser.Key;
				}

				// Now, Pull in templates.
				this.ddlTemplate.Items.Clear();
				// The first template entry uses its localized text as both text and value, so it
				// carries no quota key. Every other entry is a template quota keyed by its own
				// key.
				String notUsingATemplate = m_StrResMgr.GetString(-1, "GEN_QUOTA_TEMPLATE_NOT_USING_A_TEMPLATE");
				ddlTemplate.Items.Add(new ListItem(notUsingATemplate, notUsingATemplate));
				QuotaList ql = oQuotaAccess.ReadList(MxSearchString.MakeEQ("IsTemplate", "True"));
				foreach (Quota q in ql)
				{
					ddlTemplate.Items.Add(new ListItem(q.Name.ToString(), q.Key));
				}
			}
		}

		/// <summary>
		/// Binds the options and selects the one whose value equals textValue. When none matches, a
		/// non-empty value gets a deleted-user display name composed from it, and an empty value
		/// gets a "Public" item with an empty value. Either one is appended and selected, so the
		/// stored value survives a save.
		/// </summary>
		private void FillQuotaCombo(OptionList optList, DropDownList dropDownList,string textValue)
		{
			MaxData.BindOptionList(dropDownList, optList);
			ListItem listItem = dropDownList.Items.FindByValue(textValue);
			if (listItem != null)
			{
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(listItem);
			} 
			else  //Initial Setup
			{
				if (textValue.Trim() != "")
				{
					listItem = new ListItem(Valraria.Data.User.ComposeDeletedUserDisplayName(textValue), textValue);
				}
				else
				{
					listItem = new ListItem("Public", textValue);
				}
				listItem.Selected = true;
				dropDownList.Items.Add(listItem);
			}
		}

		/// <summary>
		/// Renders a grid cell as percent and amount: percent "25" on a quota of 5000 gives "25
		/// (1250.00)".
		/// </summary>
		private string ComposeMilestoneWeightColumn(string percent)
		{ 
			string amount = this.CalculateQuotaAmountBasedOnPercentOfQuota(percent);
			return string.Format("{0} ({1})",percent , amount); // "{percent} ({amount})"
		}

		/// <summary>
		/// Rebuilds the milestone grid from the hidden weight fields on every request, so it
		/// reflects weights changed by client script or by a chosen template. Month view lists
		/// twelve rows starting at the fiscal-year start month; quarter view lists four rows, each
		/// summing three consecutive weights.
		/// </summary>
		private void PopulateMilestoneList()
		{
			DataTable milestone = new DataTable("Milestones");
			milestone.Columns.Add("Name", typeof(string));
			milestone.Columns.Add("Column2", typeof(string));
			milestone.Columns.Add("HiddenKey", typeof(string)); //store the original date key value, user for sorting.

            FiscalYearStartMonth iMonth;
			//month view
			if (this.rbMilestoneView.SelectedIndex == 0)
			{
				// Weight n belongs to the n-th month counted from the fiscal-year start. If the
				// start value is 3, weightM1 is labelled with month 3, weightM10 with month 0
				// after the wrap, and weightM12 with month 2.
				iMonth =  oQuotaAccess.ReadFiscalYearStartMonth();
				LoadTableRowM(milestone, 1, oQuotaAccess.GetMonthName(iMonth), weightM1.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 2, oQuotaAccess.GetMonthName(iMonth), weightM2.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 3, oQuotaAccess.GetMonthName(iMonth), weightM3.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 4, oQuotaAccess.GetMonthName(iMonth), weightM4.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 5, oQuotaAccess.GetMonthName(iMonth), weightM5.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 6, oQuotaAccess.GetMonthName(iMonth), weightM6.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 7, oQuotaAccess.GetMonthName(iMonth), weightM7.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 8, oQuotaAccess.GetMonthName(iMonth), weightM8.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 9, oQuotaAccess.GetMonthName(iMonth), weightM9.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 10, oQuotaAccess.GetMonthName(iMonth), weightM10.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 11, oQuotaAccess.GetMonthName(iMonth), weightM11.Value.ToString());
				IncrementMonth (ref iMonth);
				LoadTableRowM(milestone, 12, oQuotaAccess.GetMonthName(iMonth), weightM12.Value.ToString());
				IncrementMonth (ref iMonth);
			}
			else //quarter view
			{
				// Quarter rows group weights 1–3, 4–6, 7–9 and 10–12, and are labelled with the
				// selected fiscal year.
				LoadTableRowQ(milestone, 1, Int32.Parse(this.ddlFiscalYear.SelectedValue), weightM1.Value.ToString(), weightM2.Value.ToString(), weightM3.Value.ToString());
				LoadTableRowQ(milestone, 2, Int32.Parse(this.ddlFiscalYear.SelectedValue), weightM4.Value.ToString(), weightM5.Value.ToString(), weightM6.Value.ToString());
				LoadTableRowQ(milestone, 3, Int32.Parse(this.ddlFiscalYear.SelectedValue), weightM7.Value.ToString(), weightM8.Value.ToString(), weightM9.Value.ToString());
				LoadTableRowQ(milestone, 4, Int32.Parse(this.ddlFiscalYear.SelectedValue), weightM10.Value.ToString(), weightM11.Value.ToString(), weightM12.Value.ToString());
			}

			this.LoadGrid(milestone);
			
			// Weights can be modified only in month view and only while the owner combo is
			// enabled, which the lockdown in DisplayQuotaInfo turns off.
			if (cmbOwner.Enabled) {				
				btnModifyMilestoneWeight.Enabled = (0 == rbMilestoneView.SelectedValue.CompareTo("M"));
			} 
			else {
				btnModifyMilestoneWeight.Enabled = false;
			}

			// The summary shows the weight total and its amount after the localized prompt:
			// weights totalling 100 on a quota of 1200 read "100.00% (1200.00)".
			string weightSum = this.GetMilestoneWeightSum().ToString("0.00");
			lblMilestoneSummary.Text = m_StrResMgr.GetString(-1, "GEN_QUA_MILESTONE_GRID_SUMMARY_PROMPT") + " " + weightSum + "% (" + CalculateQuotaAmountBasedOnPercentOfQuota(weightSum) + ")";
		}

		/// <summary>
		/// Steps a fiscal-year month forward, wrapping 12 back to 0, so values cycle through 0 to
		/// 11: 3 becomes 4, and 11 becomes 0.
		/// </summary>
		private void IncrementMonth(ref FiscalYearStartMonth month)
		{
			int monthAsInt = (int)month;
			monthAsInt ++;
			if (monthAsInt == 12)
				monthAsInt = 0;
			month = (FiscalYearStartMonth)monthAsInt ;
		}

		/// <summary>
		/// Binds the table through a view sorted on HiddenKey, so row order comes from the month or
		/// quarter codes rather than from insertion order. The third column shows those codes under
		/// the header HiddenKey.
		/// </summary>
		private void LoadGrid(DataTable table)
		{
			DataView tableView = new DataView(table);
			this.MilestoneGrid.DataSource = tableView;
			this.MilestoneGrid.AllowPaging = false;
			tableView.Sort = "HiddenKey";
			MilestoneGrid.Columns[0].HeaderText = m_StrResMgr.GetString(-1,"GEN_QUA_MILESTONE_COL_NAME"); //"Name";
			MilestoneGrid.Columns[1].HeaderText = m_StrResMgr.GetString(-1, "GEN_QUA_MILESTONE_COL_WEIGHT"); //"Percent (amount)"
			MilestoneGrid.Columns[2].HeaderText = "HiddenKey"; // For sorting the meat
			this.MilestoneGrid.DataBind();
		}

		/// <summary>
		/// Adds one month row with an HTML-encoded name and weight cell. The key is zero-padded to
		/// two digits because the sort is textual: "M09" sorts before "M10", whereas "M9" would
		/// sort after "M10".
		/// </summary>
		private void LoadTableRowM(DataTable table, int monthNumber, string monthName, string percQuot)
		{
			table.Rows.Add(new object[] { 
                Server.HtmlEncode(monthName), 
                Server.HtmlEncode(ComposeMilestoneWeightColumn(percQuot)),
                "M" + monthNumber.ToString().PadLeft(2,'0')
                             });
		}

		/// <summary>
		/// Sums the quarter's three weights into a two-decimal percent; for example, 8, 8.5 and 9
		/// give "25.50". Any unparsable weight makes the quarter "0.00". The row label is the
		/// fiscal year followed by " Q" and the quarter number.
		/// </summary>
		private void LoadTableRowQ(DataTable table, int quarterNumber, int fiscalYear,
			string percQuotM1, string percQuotM2, string percQuotM3)
		{
			string quarterPercent = "";
			try
			{
				double d = double.Parse(percQuotM1) +
						   double.Parse(percQuotM2) +
						   double.Parse(percQuotM3);
				quarterPercent = d.ToString("0.00");
			}
			catch(Exception) { quarterPercent = "0.00"; }

			table.Rows.Add(new object[] { 
                Server.HtmlEncode(fiscalYear.ToString() + " Q" + quarterNumber.ToString()),
                Server.HtmlEncode(ComposeMilestoneWeightColumn(quarterPercent)),
                "Q" + quarterNumber.ToString().PadLeft(2,'0') 
                             });
		}

        /// <summary>
        /// Reads the quota named by keyValue. An empty key or any failed read gives null, which
        /// btnOK2_Click and ValidateForm treat as a new quota.
        /// </summary>
        private Quota GetQuota()
        {
            Quota q = null;
            if (0 < this.keyValue.Value.Length)
            {
                try
                {
                    q = oQuotaAccess.ReadList(MxSearchString.MakeKEY(this.keyValue.Value))[0];
                }
                catch (Exception)
                {
                    q = null;
                }
            }
            return q;
        }

        /// <summary>
        /// Checks the form before saving and writes the first failing rule's localized message into
        /// lblErrorMsg. The rules are the quota value's size and format, a weight total of 100, a
        /// template name, and no duplicate. quota is null for a new record.
        /// </summary>
        private bool ValidateForm(Quota quota)
		{
			//validate data range: limit value to say 15 decimal places
			try
			{
                // Digits are counted after removing dots, commas and spaces. More than 15 fails,
                // as does any text double.Parse rejects: "1234567890123.45" has 15 and passes,
                // while one more digit fails.
                if (15 < hidSimpleDoubleQuota.Value.Replace(".", "").Replace(",", "").Replace(" ", "").ToString().Length)
                    throw new Exception();
				double.Parse(this.hidSimpleDoubleQuota.Value);
			}
			catch(Exception)
			{
				lblErrorMsg.Text = m_StrResMgr.GetString(-1,"MSG_QUOTA_VALUE_OUT_OF_RANGE");
				return false;
			}

			// Template or not?
			bool IsTemplate = (0 == string.Compare(this.ctx.Value, "temp", true));

			//make sure milestones add up to 100, currently only in month view
			double weightSum = this.GetMilestoneWeightSum();
			double dblTemp = 100.00;
			// The total is compared as two-decimal text, so rounding decides: a sum of 99.996
			// formats as "100.00" and passes, while 99.99 fails.
			if ((weightSum.ToString("0.00")).CompareTo(dblTemp.ToString("0.00")) != 0)
			{
				lblErrorMsg.Text = m_StrResMgr.GetString(-1, "MSG_QUOTA_MILESTONES_MUST_ADD_TO_100");
				return false;
			}

			// Template Validation
			if (IsTemplate && txtTemplateName.Text.Trim().Length==0)
			{
				lblErrorMsg.Text = m_StrResMgr.GetString(-1, "MSG_QUOTA_TEMPLATE_NAME_MANDATORY");
				return false;
			}
            
            //check for duplicates
			if (false == IsTemplate)
			{
				// An ordinary quota is a duplicate when another quota shares its parent and fiscal
				// year. For a new quota any match counts; for an existing one, only matches with a
				// different key count.
				bool isDuplicateFound=false;
				bool isNew = (null == quota);
				// Appending an empty string turns a null selection into an empty key for the
				// search.
				string testParentKey = this.ddlParent.SelectedValue + "";
				int testFiscalYear = int.Parse(ddlFiscalYear.SelectedValue);
				QuotaList matchingQuotas = oQuotaAccess.ReadList("SHOWALL" + 
								MxSearchString.MakeAND(MxSearchString.MakeEQ("FiscalYear",testFiscalYear.ToString()),
								MxSearchString.MakeEQ("ParentKey",testParentKey)));
				if (0 < matchingQuotas.Count)
				{
					if (false == isNew)
					{
						foreach (Quota q in matchingQuotas)
						{
							if (q.Key.CompareTo(quota.Key) != 0)
								isDuplicateFound = true;
						}
					}
					else
						isDuplicateFound = true;
				}
				if (isDuplicateFound)
				{
					lblErrorMsg.Text = m_StrResMgr.GetString(-1, "MSG_QUOTA_DUPLICATE_FOUND");
					return false;
				}
			}
			else
			{
				// Templates are checked by name among template records instead, with the same rule
				// for new and existing records.
				bool isDuplicateFound=false;
				bool isNew = (null == quota);
				string testParentKey = this.ddlParent.SelectedValue + "";
				int testFiscalYear = int.Parse(ddlFiscalYear.SelectedValue);
				QuotaList matchingTpls = oQuotaAccess.ReadList("SHOWALL" + 
					MxSearchString.MakeAND(MxSearchString.MakeEQ("IsTemplate","Yes"),
					MxSearchString.MakeEQ("Name", this.txtTemplateName.Text)));
				if (0 < matchingTpls.Count)
				{
					if (false == isNew)
					{
						foreach (Quota q in matchingTpls)
						{
							if (q.Key.CompareTo(quota.Key) != 0)
								isDuplicateFound = true;
						}
					}
					else
						isDuplicateFound = true;
				}
				if (isDuplicateFound)
				{
					lblErrorMsg.Text = m_StrResMgr.GetString(-1, "MSG_QUOTA_TEMPLATE_DUPLICATE_NAME");
					return false;
				}
			}
				
			return true;
		}

		/// <summary>
		/// Validates, then inserts when GetQuota finds no stored quota and updates otherwise. On
		/// success a startup script closes the dialog with a doRefresh return value; on failure the
		/// dialog stays open, showing lblErrorMsg.
		/// </summary>
		private void btnOK2_Click(Object Sender, System.EventArgs e)
		{
			// Clears any earlier message, so only this attempt's error shows.
			this.lblErrorMsg.Text = "";
			Quota quota = this.GetQuota();

			if (ValidateForm(quota))
			{
				if (quota == null)
					AddNewQuota();
				else
					UpdateQuota(quota);
            
				string _script = SessionVars.ScriptEnclose("window.returnValue='doRefresh'; window_close('doRefresh');"); 
				this.Page.RegisterStartupScript("refreshme",_script);			
			}			
		}
        #endregion
        
        #region Declarations
        /// <summary>
        /// Set in SetInterfaceStrings and used for every localized text on the page.
        /// </summary>
        private Valraria.Administrator.StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Counter for row IDs in MilestoneGrid_ItemDataBound; it starts at 0 for each page
        /// instance.
        /// </summary>
        private int r_id;
        private bool NoErrors = true;
        
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		/// <summary>
		/// The twelve monthly weights in percent, kept in the page as the single source for the
		/// grid, the summary, validation and saving.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM2;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM3;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM4;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM5;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM6;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM7;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM8;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM9;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM10;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM11;
		protected System.Web.UI.HtmlControls.HtmlInputHidden weightM12;
		protected System.Web.UI.HtmlControls.HtmlInputHidden selectedMilestone;
		/// <summary>
		/// Holds the dialog mode, "edit" or "addNew", set on the first load from the query string.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden currMode;
		/// <summary>
		/// Key of the quota being edited, carried across postbacks for GetQuota.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden keyValue;
		protected System.Web.UI.HtmlControls.HtmlInputHidden iType;
		/// <summary>
		/// Must be empty for Page_Load to run DisplayQuotaInfo.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden curAction;
		/// <summary>
		/// Holds "temp" when the dialog works on a template.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden ctx;
		
		protected System.Web.UI.WebControls.TableRow DetTitleRow;
		protected System.Web.UI.WebControls.TableCell namePrompt;
		protected System.Web.UI.WebControls.DropDownList ddlTemplate;
		protected System.Web.UI.WebControls.TextBox txtTemplateName;
		protected System.Web.UI.WebControls.DropDownList ddlParent;
		/// <summary>
		/// The quota value as a plain number, while txtQuota shows it in currency format.
		/// </summary>
		protected System.Web.UI.WebControls.HiddenField hidSimpleDoubleQuota;
		/// <summary>
		/// Currency key of the quota, used to look up the display prefix.
		/// </summary>
		protected System.Web.UI.WebControls.HiddenField hidCurrencyKey;
		protected System.Web.UI.WebControls.TextBox txtQuota;
		protected System.Web.UI.WebControls.Button btnCurrency;
		protected System.Web.UI.WebControls.DropDownList ddlFiscalYear;
		protected System.Web.UI.WebControls.DropDownList cmbOwner;
		protected System.Web.UI.WebControls.DropDownList cmbReadAccess;
		protected System.Web.UI.WebControls.Table tableDetails;
		protected System.Web.UI.WebControls.RadioButtonList rbMilestoneView;
		protected System.Web.UI.WebControls.DataGrid MilestoneGrid;
		protected System.Web.UI.WebControls.Button btnModifyMilestoneWeight;
		protected System.Web.UI.WebControls.Label lblMilestoneSummary;
		protected System.Web.UI.WebControls.Table tableMilestones;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		protected System.Web.UI.WebControls.Table Table;
		protected System.Web.UI.WebControls.Label lblErrorMsg;
		protected System.Web.UI.WebControls.Button btnOK2;
		protected System.Web.UI.WebControls.Button btnCancel2;
		protected System.Web.UI.WebControls.TableRow ButtonRowContent;
		protected System.Web.UI.WebControls.Table TableButtonsContent;
		protected System.Web.UI.WebControls.Table TableQuotaInfo;
        protected System.Web.UI.WebControls.Panel panelInfo;
        protected System.Web.UI.WebControls.Panel panelButtons;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected string interfaceStringQuotaOptionsHeader;
		protected string interfaceStringQuotaNamePrompt;
		protected string interfaceStringQuotaParentPrompt;
		protected string interfaceStringQuotaQuotaPrompt;
		protected string interfaceStringFiscalYearPrompt;
		protected string interfaceStringFullAccessPrompt;
		protected string interfaceStringReadAccessPrompt;
		protected string interfaceStringQuotaMilestonesHeader;
		protected string interfaceStringQuotaDescriptionPrompt;
		protected string interfaceStringMilestoneTotalsPrompt;
		
		private static string key;
		private static string LoginString;
		private static AddressBookMaster m_Ab;
		private static QuotaAccess oQuotaAccess;
		private QuotaList oQuotaList;
		private static Quota oQuota;
		private static User oUser;
		private Valraria.Data.UserAccess oUserAcc;
		private GroupList oGroupList;
		private static OptionAccess oOptAccess;
		private OptionList oOptList;	
		private static string PortalRootName;

        #region constants
        /// <summary>
        /// CSS class applied to the read-only name box when editing.
        /// </summary>
        private const string CssClassNameDisabled = "toolbar_entry_white_disabled";
        private const string CssClassNameEnabled = "toolbar_entry_white";
        #endregion
        #endregion

        /// <summary>
        /// Interface strings are loaded first, so m_StrResMgr and the prompt fields exist for every
        /// later stage; the click, row-binding and template-change handlers are attached
        /// afterwards.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            SetInterfaceStrings();
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
            this.btnOK2.Click += new System.EventHandler(this.btnOK2_Click);
            this.MilestoneGrid.ItemDataBound += new DataGridItemEventHandler(MilestoneGrid_ItemDataBound);
            this.ddlTemplate.SelectedIndexChanged += new EventHandler(ddlTemplate_SelectedIndexChanged);
        }

        /// <summary>
        /// Shows the plain quota value in txtQuota with the currency prefix for hidCurrencyKey, in
        /// the portal's culture. double.Parse has no guard here, so callers must leave
        /// hidSimpleDoubleQuota parsable, as Page_Load's normalisation and the template handler's
        /// two-decimal formatting do.
        /// </summary>
        private void FormatQuotaAmount()
		{
			string strHidCurrencyKey = hidCurrencyKey.Value;
            string strCurrencyPrefix = oQuotaAccess.ReadCurrencyPrefix(strHidCurrencyKey);
			txtQuota.Text = MxDouble.ToCurrencyString(double.Parse(hidSimpleDoubleQuota.Value), MaxData.GetPortalCultureString(this), strCurrencyPrefix);
		}

		/// <summary>
		/// Copies a picked template into the form: value, fiscal year, access, weights, currency
		/// and description. It then rebuilds the grid and the formatted amount. Any exception,
		/// including one from the lookup, is swallowed, leaving fields already copied changed and
		/// the rest as they were.
		/// </summary>
		private void ddlTemplate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ((this.ddlTemplate.SelectedValue+"").Length > 0)
				{
					QuotaList ql = oQuotaAccess.ReadList(MxSearchString.MakeKEY(this.ddlTemplate.SelectedValue));
					Quota q = ql[0];
					string desc = oQuotaAccess.GetDescription(q);

					// Values are written with two decimals so that FormatQuotaAmount and the grid
					// can parse them.
					this.hidSimpleDoubleQuota.Value = q.QuotaValue.Value.ToString("0.00");
					this.ddlFiscalYear.SelectedValue = q.FiscalYear + "";
					this.cmbOwner.SelectedValue = q.Owner.Value;
					this.cmbReadAccess.SelectedValue = q.ReadAccess.Value;
			
					this.weightM1.Value = q.QuotaWeightMonth1.Value.ToString("0.00");
					this.weightM2.Value = q.QuotaWeightMonth2.Value.ToString("0.00");
					this.weightM3.Value = q.QuotaWeightMonth3.Value.ToString("0.00");
					this.weightM4.Value = q.QuotaWeightMonth4.Value.ToString("0.00");
					this.weightM5.Value = q.QuotaWeightMonth5.Value.ToString("0.00");
					this.weightM6.Value = q.QuotaWeightMonth6.Value.ToString("0.00");
					this.weightM7.Value = q.QuotaWeightMonth7.Value.ToString("0.00");
					this.weightM8.Value = q.QuotaWeightMonth8.Value.ToString("0.00");
					this.weightM9.Value = q.QuotaWeightMonth9.Value.ToString("0.00");
					this.weightM10.Value = q.QuotaWeightMonth10.Value.ToString("0.00");
					this.weightM11.Value = q.QuotaWeightMonth11.Value.ToString("0.00");
					this.weightM12.Value = q.QuotaWeightMonth12.Value.ToString("0.00");

					this.hidCurrencyKey.Value = q.QuotaCurrencyKey + "";
					this.txtDescription.Text = desc;
					PopulateMilestoneList();
					FormatQuotaAmount();
				}
			}
			catch (Exception)
			{}
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		
		#region Text formatting

        /// <summary>
        /// Gives each data row an ID of "row" plus r_id and a click calling selectEntry with the
        /// same number, so the first data row gets "row0" and "selectEntry(0)". Cell 2, the
        /// HiddenKey column, is read before the item-type check, so header and footer items need
        /// three cells as well.
        /// </summary>
        void MilestoneGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            TableCell oCell = (TableCell)e.Item.Controls[2];

            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {

                string myscriptstring = "row" + r_id;
                string myscriptstring2 = string.Format("selectEntry({0})", r_id);
                // The row is reached as the cell's parent.
                TableRow tr = (TableRow)(oCell.Parent);
                tr.ID = myscriptstring;
                tr.Attributes.Add("onclick", myscriptstring2);
                tr.Style.Add("cursor", "hand");
                r_id++;
            }
        }
        #endregion
	}
}
