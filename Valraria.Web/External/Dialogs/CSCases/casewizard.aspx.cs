/*
 * Runs a three-step dialog in which a logged-in visitor opens a customer service case: choose
 * field values, describe the problem, then review a summary and finish. Each request rebuilds the
 * dialog. Page_Load picks a wizard configuration from the query string and the session, sets
 * labels and row visibility from it, and fills the drop-downs on first load only. It then finds
 * the current step in the posted CurrentPage value, wires Previous and Next, shows that step's
 * panel and builds the summary text on the last step. The Finish click posts back to
 * btnFinish_Click, which builds and inserts the case and its extra fields, then closes the window.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.External.Dialogs.CSCases
{
	public class CaseWizard : System.Web.UI.Page
	{
		#region Defines
        	#region mode
        		/// <summary>
        		/// Numeric id of the step being shown. It is parsed from the CurrentPage hidden
        		/// field on every load.
        		/// </summary>
        		private int		iCurrPageID;
			/// <summary>
			/// sMode picks the submit path, and only the standard mode submits anything.
			/// sCustomMode holds the configuration id read from the query string.
			/// </summary>
			private string	sMode;
			private string	sCustomMode;
        		/// <summary>
        		/// These ids are used both as the values posted in CurrentPage and as the entries
        		/// of the states array, so each step's value equals its position in that array.
        		/// </summary>
        		private	const	int		p_Start							= 0;
        		private const	int		p_Description					= 1;
        		private const	int		p_Summary						= 2;
		#endregion
        	#region	mode Labels
        		private const	string	mode_Standard				= "STANDARD";
		#endregion
		#region objects_in_aspx
			//page
			protected  System.Web.UI.HtmlControls.HtmlGenericControl		pageTitle;
			/// <summary>
			/// Hidden fields that carry the step across postbacks. The client call SetCurrPage,
			/// wired to Previous and Next, writes the target step id here before the form posts.
			/// </summary>
			protected  System.Web.UI.HtmlControls.HtmlInputHidden			CurrentPage;
			protected  System.Web.UI.HtmlControls.HtmlInputHidden			CurrentMode;
			//head
			protected  System.Web.UI.WebControls.Label 						lblStep;
			//start
			protected  System.Web.UI.WebControls.TableCell 					cellOriginLabel;
			protected  System.Web.UI.WebControls.DropDownList 				cmbOrigin;
			protected  System.Web.UI.WebControls.TableRow 					rowOriginLabel;
			protected  System.Web.UI.WebControls.TableCell 					cellTypeLabel;
			protected  System.Web.UI.WebControls.DropDownList 				cmbType;
			protected  System.Web.UI.WebControls.TableRow 					rowTypeLabel;
			protected  System.Web.UI.WebControls.TableCell 					cellProductLabel;
			protected  System.Web.UI.WebControls.DropDownList 				cmbProduct;
			protected  System.Web.UI.WebControls.TableRow 					rowProductLabel;
			protected  System.Web.UI.WebControls.TableCell 					cellCategoryLabel;
			protected  System.Web.UI.WebControls.DropDownList 				cmbCategory;
			protected  System.Web.UI.WebControls.TableRow 					rowCategoryLabel;
			protected  System.Web.UI.WebControls.TableCell 					cellPriorityLabel;
			protected  System.Web.UI.WebControls.DropDownList 				cmbPriority;
			protected  System.Web.UI.WebControls.TableRow 					rowPriorityLabel;
			protected  System.Web.UI.WebControls.TableCell 					cellSeverityLabel;
			protected  System.Web.UI.WebControls.DropDownList 				cmbSeverity;
			protected  System.Web.UI.WebControls.TableRow 					rowSeverityLabel;
			protected  System.Web.UI.WebControls.TableCell 					cellUdf1;
			protected  System.Web.UI.WebControls.DropDownList 				cmbUdf1;
			protected  System.Web.UI.WebControls.TableRow 					rowUdf1;
			protected  System.Web.UI.WebControls.TableCell 					cellUdf2;
			protected  System.Web.UI.WebControls.DropDownList 				cmbUdf2;
			protected  System.Web.UI.WebControls.TableRow 					rowUdf2;
			protected  System.Web.UI.WebControls.TableCell 					cellUdf3;
			protected  System.Web.UI.WebControls.DropDownList 				cmbUdf3;
			protected  System.Web.UI.WebControls.TableRow 					rowUdf3;
			protected  System.Web.UI.WebControls.Table 						TableStart;
			protected  System.Web.UI.WebControls.Panel 						panelStart;
			//description				   				
			protected  System.Web.UI.WebControls.TableCell 					cellSubjectLabel;
			protected  System.Web.UI.WebControls.TextBox 					txtSummary;
			protected  System.Web.UI.WebControls.TableCell 					cellDescription1Label;
			protected  System.Web.UI.WebControls.TableRow 					rowDescription1Label;
			protected  System.Web.UI.WebControls.TextBox 					txtDescription;
			protected  System.Web.UI.WebControls.TableRow 					rowDescription1Text;
			protected  System.Web.UI.WebControls.TableCell 					cellDescription2Label;
			protected  System.Web.UI.WebControls.TableRow 					rowDescription2Label;
			protected  System.Web.UI.WebControls.TextBox 					txtDescription2;
			protected  System.Web.UI.WebControls.TableRow 					rowDescription2Text;
			protected  System.Web.UI.WebControls.Table 						Table8;
			protected  System.Web.UI.WebControls.Panel 						panelDescription;             
            		//finish
			protected  System.Web.UI.WebControls.TextBox 					txtFinish;
			protected  System.Web.UI.WebControls.TextBox 					txtFinalDesc;
			protected  System.Web.UI.WebControls.Panel 						panelFinish;
            		//buttons
			protected  System.Web.UI.WebControls.Button 					btnPrevious;
			protected  System.Web.UI.WebControls.Button 					btnNext;
			protected  System.Web.UI.WebControls.Button 					btnFinish;
			protected  System.Web.UI.WebControls.Button 					btnCancel;
			protected  System.Web.UI.WebControls.Table 						Table1;
			protected  System.Web.UI.WebControls.Panel 						panelButtons;
			//form
			protected System.Web.UI.HtmlControls.HtmlForm							CaseWizardForm;
		#endregion
		#region session_vars
			private StrResourceMgr										m_StrMgr;
		#endregion
		#region state_vars
			/// <summary>
			/// Ordered step ids rebuilt on each request by SetAllowedStates. idxState is the
			/// position of the current step in this array.
			/// </summary>
			private object[] 									states; 
			private int 											idxState; 
			private Valraria.Data.CSCaseAccess 					oCSAccess;
			private string	 									LoginString;	
			/// <summary>
			/// The active wizard configuration. It controls which fields show, their prompts,
			/// defaults, mandatory flags, extra (UDF) slots and the default queue, assignee and
			/// owner.
			/// </summary>
			private CustomCSCaseWizard 							oWizConfig;			
		#endregion
		#region miscellaneous
			protected  string  							interfaceStringDialogTitle 		= "";
			protected string											interfaceStringWhatHappened	= "";
		#endregion
		#endregion

		#region Initialisation

		/// <summary>
		/// Fills the fixed captions from the string manager held in the session. m_StrMgr must
		/// already be set, which OnInit does before Page_Load calls this.
		/// </summary>
		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_CSCASE_PAGE_TTILE");
			cellDescription1Label.Text = m_StrMgr.GetString(-1, "GEN_CSCASE_TRYING_TO_DO");
			cellDescription2Label.Text = m_StrMgr.GetString(-1, "GEN_CSCASE_WHAT_HAPPENDED");
			btnPrevious.Text = "< " + m_StrMgr.GetString(-1, "GEN_BTN_PREV");
			btnNext.Text = m_StrMgr.GetString(-1, "GEN_BTN_NEXT") + " >";
			btnFinish.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_FINISH");
			btnCancel.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CANCEL");
		}
		
		#endregion
		#region Startup
		/// <summary>
		/// Runs on every request. Configuration, labels and visibility are set before the
		/// first-load or postback branch, because both branches and the summary step read them.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
            		// The login check comes before the session reads below, because they expect a
            		// logged-in session with a login string and an address book object.
            		ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");
            		LoginString = Session["loginString"].ToString();
            		oCSAccess = ((AddressBookMaster)Session["maxAb"]).CreateCSCaseAccess(LoginString);
						oCSAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
			
		        sMode = mode_Standard;
		        sCustomMode = mode_Standard;
		        
		        //loading configuration from url
		        try
		        {
		        	// The whole query string with the prefix removed is taken as the configuration
		        	// id. For example, "cm_CASEWIZARD_support" gives "support". An empty query
		        	// string gives an empty id, which selects the default configuration.
		        	sCustomMode = Request.QueryString.ToString().Replace("cm_CASEWIZARD_", "");
		        }catch(Exception )
		        {
		        	sCustomMode = mode_Standard;
		        }
		        
		        //if its blank, -> default config
		        if (sCustomMode.Length == 0)
		        {
		        	oWizConfig = new CustomCSCaseWizard(m_StrMgr);
		        }else
		        {
			        //it should reside on the config file in session. If its not there -> default config
			        try
			        {
			        	// If the session holds no configuration list, the cast gives null and the
			        	// foreach throws, and the catch falls back to the default configuration.
			        	// There is no break, so if several entries share the id, the last one
			        	// wins.
			        	System.Collections.ArrayList	configs = (System.Collections.ArrayList)Session["configCSCaseWizard"];
			        	foreach (CustomCSCaseWizard config in configs)
			        	{
			        		if (sCustomMode.CompareTo(config.Id) == 0)
			        		{
			        			oWizConfig = config;
			        		}
			        	}
			        }catch(Exception)
			        {
			        	oWizConfig = new CustomCSCaseWizard(m_StrMgr);
			        }
			        // No entry matched the id, so the default configuration is built.
			        if (oWizConfig == null)
			        {
			        	oWizConfig = new CustomCSCaseWizard(m_StrMgr);
			        }
		        }
	       
            		ExternalSessionManagement.SetupDialogKeypressEvents(this, "");
            
            		btnCancel.Attributes.Add("onclick", "window.close(); return false;");
            		btnFinish.Attributes.Add("onclick", "onFinish();");
            		
            		// CurrentPage must hold an integer on every request, or Parse throws.
            		iCurrPageID = Int32.Parse(CurrentPage.Value);
            		btnFinish.Visible = false;
            
            		//desmachina os campos visíveis
            		rowOriginLabel.Visible = oWizConfig.ShowOrigin;
            		rowTypeLabel.Visible = oWizConfig.ShowType;
            		rowProductLabel.Visible = oWizConfig.ShowProduct;
            		rowCategoryLabel.Visible = oWizConfig.ShowCategory;
            		rowPriorityLabel.Visible = oWizConfig.ShowPriority;
            		rowSeverityLabel.Visible = oWizConfig.ShowSeverity;
            		// An extra-field row shows only when its configured type id is positive.
            		// LoadOptionLists can later set the id back to 0 when no items load.
            		rowUdf1.Visible = (oWizConfig.UdfTypeId1 > 0);
            		rowUdf2.Visible = (oWizConfig.UdfTypeId2 > 0);
            		rowUdf3.Visible = (oWizConfig.UdfTypeId3 > 0);
            		
            		//prompts
            		cellSubjectLabel.Text = GetPrompt(oWizConfig.SubjectPrompt, true) + " *"; 
			// Each prompt is passed through GetPrompt, which makes it end in a colon. The subject
			// label above always gets a trailing asterisk.
			cellOriginLabel.Text = GetPrompt(oWizConfig.OriginPrompt, (oWizConfig.MandatoryOrigin && oWizConfig.ShowOrigin));
		        cellTypeLabel.Text = GetPrompt(oWizConfig.TypePrompt, (oWizConfig.MandatoryType && oWizConfig.ShowType));		        	
		        cellProductLabel.Text = GetPrompt(oWizConfig.ProductPrompt, (oWizConfig.MandatoryProduct && oWizConfig.ShowProduct));
		        cellCategoryLabel.Text = GetPrompt(oWizConfig.CategoryPrompt, (oWizConfig.MandatoryCategory && oWizConfig.ShowCategory));
		        cellSeverityLabel.Text = GetPrompt(oWizConfig.SeverityPrompt, oWizConfig.ShowSeverity);
			cellPriorityLabel.Text = GetPrompt(oWizConfig.PriorityPrompt, oWizConfig.ShowOrigin);
			cellUdf1.Text = GetPrompt(oWizConfig.UdfPrompt1, (oWizConfig.UdfTypeId1 > 0));
			cellUdf2.Text = GetPrompt(oWizConfig.UdfPrompt2, (oWizConfig.UdfTypeId2 > 0));
			cellUdf3.Text = GetPrompt(oWizConfig.UdfPrompt3, (oWizConfig.UdfTypeId3 > 0));
			
			//escondendo os campos de descricao...
		        if (oWizConfig.DescriptionPrompt1.Length > 0)
		        {
		        	// A description box and its label show only when the configuration gives that
		        	// box a prompt. The same prompts title the description blocks in the summary
		        	// and reduce the room left for description text.
		        	cellDescription1Label.Text = GetPrompt(oWizConfig.DescriptionPrompt1, false);
		        	rowDescription1Label.Visible = true;
		        	rowDescription1Text.Visible = true;
		        }else
		        {
		        	rowDescription1Label.Visible = false;
		        	rowDescription1Text.Visible = false;
		        }
		        if (oWizConfig.DescriptionPrompt2.Length > 0)
		        {
		        	cellDescription2Label.Text = GetPrompt(oWizConfig.DescriptionPrompt2, false);
		        	rowDescription2Label.Visible = true;
		        	rowDescription2Text.Visible = true;
		        }else
		        {
		        	rowDescription2Label.Visible = false;
		        	rowDescription2Text.Visible = false;
		        }
 		
			// Lists are filled only on the first request. Postbacks rely on view state to keep the
			// drop-down items and selections.
			if (!IsPostBack) 
			{
                LoadOptionLists();
                SetAllowedStates(mode_Standard);

            }else
            {
            	
				//validando...
				if (panelDescription.Visible == true && int.Parse(CurrentPage.Value) == p_Summary)
				{
					//validando os campos obrigatorios...
					if (txtSummary.Text.Length == 0)
					{
						// This check runs when the description panel was showing and the posted
						// target is the summary, so moving from step 2 to step 3. It returns
						// before any navigation is set up, so the visitor stays on the description
						// step.
						RegisterStartupScript("MandatoryCheck","<script language=javascript>alert(\"" + string.Format(m_StrMgr.GetString(-1, "MSG_CSCaseWizardErrorMandatorySubject"), oWizConfig.SubjectPrompt) + "\");</script>");
						return;
					}
					
					//validando o tamanho das descricoes
					CSCase				oCase = new CSCase();
					// Field labels are loaded for the current address book so the case's
					// Description field reports its character limit.
					oCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
					int iAvailDescriptionCharCount = oCase.Description.MaximumCharacters;
					if (oWizConfig.DescriptionPrompt1.Length > 0)
					{
						// Each shown prompt, plus the 8 characters of its paragraph wrapper, is
						// taken from the limit. For example, with a limit of 2000 and prompts of
						// 20 and 30 characters, 2000 - 28 - 38 = 1934 remain. Texts totalling 2000
						// characters give a difference of 66, which is shown in the alert.
						iAvailDescriptionCharCount -= oWizConfig.DescriptionPrompt1.Length;
						iAvailDescriptionCharCount -= "<p></p>\n".Length;
					}
					if (oWizConfig.DescriptionPrompt2.Length > 0)
					{
						iAvailDescriptionCharCount -= oWizConfig.DescriptionPrompt2.Length;
						iAvailDescriptionCharCount -= "<p></p>\n".Length;
					}
					int iDifferece = (txtDescription.Text.Length + txtDescription2.Text.Length) - iAvailDescriptionCharCount;
					if (iDifferece > 0)
					{
						RegisterStartupScript("DescriptionMaxCharCheck","<script language=javascript>alert(\"" + string.Format(m_StrMgr.GetString(-1, "MSG_CSCaseWizardErrorMaxFieldDescription"), iDifferece.ToString()) + "\");</script>");
						return;
					}
				}

	        	// idxState is still 0 at this point on a postback, so the state list is rebuilt
	        	// here before the lookup below needs it.
	        	if (idxState == p_Start)
	        	{
		            	SetAllowedStates( mode_Standard );
	        	}

            }

 			// Maps the posted step id to its position. For example, CurrentPage "1" gives idxState
 			// 1. A value that matches no state leaves idxState at 0.
 			for (int i = 0; i < states.Length ;i++)
            {
                if (int.Parse(CurrentPage.Value) == int.Parse(states[i].ToString()))
                {
                    idxState = i;
                    break;
                }
            }

            // On any step but the last, Next targets the following state and Previous shows. On
            // the last step Finish shows instead. ShowPanel hides Next there.
            if ( idxState != states.Length-1) 
			{
				btnNext.Attributes.Add("onclick","SetCurrPage('" + states[idxState+1].ToString() + "','false');");
				btnPrevious.Visible = true;
        		
			} 
			else 
			{
				btnFinish.Visible = true;
			}

            // On the first step Previous is hidden. Its handler still points at the first state.
            if ( idxState != p_Start) 
			{
				btnPrevious.Attributes.Add("onclick","SetCurrPage('" + states[idxState-1].ToString() + "','false');");
			} 
			else 
			{
				btnPrevious.Visible = false;
				btnPrevious.Attributes.Add("onclick","SetCurrPage('" + states[p_Start].ToString() + "','false');");
			}

			// Hides all three panels, then shows only the one named by CurrentPage.
			SetViewState(iCurrPageID,sMode);

            // On the summary step, the description blocks are built first because txtFinalDesc is
            // also the description saved on Finish. Then each shown field, the subject and that
            // description are joined into the read-only summary.
            if ((p_Summary == iCurrPageID) && ( sMode.CompareTo( mode_Standard ) == 0 ))
            {
		        System.Text.StringBuilder	stbDesc = new System.Text.StringBuilder();
		        if (oWizConfig.DescriptionPrompt1.Length > 0)
				{
					AddFieldSummary(ref stbDesc, oWizConfig.DescriptionPrompt1, txtDescription.Text);
				}
				if (oWizConfig.DescriptionPrompt2.Length > 0)
				{
					AddFieldSummary(ref stbDesc, oWizConfig.DescriptionPrompt2, txtDescription2.Text);
				}
				txtFinalDesc.Text = stbDesc.ToString();

				System.Text.StringBuilder	sb = new System.Text.StringBuilder();
				if (oWizConfig.ShowOrigin)
				{
					AddFieldSummary( ref sb, oWizConfig.OriginPrompt, cmbOrigin.SelectedItem.Text );
				} 
				if (oWizConfig.ShowType) 
				{
					AddFieldSummary( ref sb, oWizConfig.TypePrompt, cmbType.SelectedItem.Text );
				}
				// Product and category are null-checked. The other shown combos assume
				// that at least one item was bound.
				if ((cmbProduct.SelectedItem != null) && (oWizConfig.ShowProduct))
				{
					// Product and category are listed only when their combo has a selected item as
					// well as being shown.
					AddFieldSummary( ref sb, oWizConfig.ProductPrompt, cmbProduct.SelectedItem.Text );
				}
				if ((cmbCategory.SelectedItem != null) && (oWizConfig.ShowCategory))
				{
					AddFieldSummary( ref sb, oWizConfig.CategoryPrompt, cmbCategory.SelectedItem.Text );
				} 
				if (oWizConfig.ShowSeverity)
				{
					AddFieldSummary( ref sb, oWizConfig.SeverityPrompt, cmbSeverity.SelectedItem.Text);
				}
				if (oWizConfig.ShowPriority)
				{
					AddFieldSummary( ref sb, oWizConfig.PriorityPrompt, cmbPriority.SelectedItem.Text );
				}
				if (oWizConfig.UdfTypeId1 > 0)
				{
					AddFieldSummary( ref sb, oWizConfig.UdfPrompt1, cmbUdf1.SelectedItem.Text );
				}
				if (oWizConfig.UdfTypeId2 > 0)
				{
					AddFieldSummary( ref sb, oWizConfig.UdfPrompt2, cmbUdf2.SelectedItem.Text );
				}
				if (oWizConfig.UdfTypeId3 > 0)
				{
					AddFieldSummary( ref sb, oWizConfig.UdfPrompt3, cmbUdf3.SelectedItem.Text );
				}
				AddFieldSummary( ref sb, m_StrMgr.GetString(-1, "FLD_CSCaseWizardFieldNameSubject"), txtSummary.Text );
				sb.Append(txtFinalDesc.Text);
				txtFinish.Text = sb.ToString();
			}
		}

		#endregion

		/// <summary>
		/// Returns the prompt with exactly one trailing colon. For example, "Product" gives
		/// "Product:" and "Product:" stays as it is.
		/// </summary>
		public string GetPrompt( string sConfigPrompt, bool bIsMandatory )
		{
			string sReturn = sConfigPrompt;
			if (!sReturn.EndsWith(":"))
			{
				sReturn = sReturn + ":";
			}
			return sReturn;
		}
		
		/// <summary>
		/// Appends a block of the form "Name:", newline, value, blank line. For example, ("Origin",
		/// "Web") gives "Origin:\nWeb\n\n". An empty value is replaced by the localized "not
		/// specified" text.
		/// </summary>
		private void AddFieldSummary(ref System.Text.StringBuilder sb, string sFieldName, string sValue)
		{
			sb.Append(sFieldName);
			if (!sFieldName.EndsWith(":"))
			{
				sb.Append(":");
			}
			sb.Append(Environment.NewLine);
			if (sValue.Length > 0) 
			{
				sb.Append(sValue);
			}else
			{
				sb.Append(m_StrMgr.GetString(-1, "MSG_CSCaseWizardFieldNotSpecified"));
			}
			sb.Append(Environment.NewLine);
			sb.Append(Environment.NewLine);
		}
	
		/// <summary>
		/// Always builds the same three steps in order, start, description and summary, whatever
		/// mode is passed.
		/// </summary>
		private void SetAllowedStates( string mode ) 
		{

			states = new Object[3];
			states[0] = p_Start;
			states[1] = p_Description;
			states[2] = p_Summary;
		}

        /// <summary>
        /// Clearing all panels first ensures only one step is visible after ShowPanel runs.
        /// </summary>
        private void SetViewState( int iPage, String s_mode ) 
        {
            panelStart.Visible = false;
            panelDescription.Visible = false;
            panelFinish.Visible = false;

            ShowPanel( int.Parse(CurrentPage.Value) );
        }

        /// <summary>
        /// Shows the panel for the given step and sets the step caption from the configuration
        /// headers. Next is reset to visible on each call and hidden only on the summary step.
        /// </summary>
        private void ShowPanel( int iPageID ) 
		{
			btnNext.Visible = true;
			switch (iPageID) 
			{
				case p_Start:
					panelStart.Visible = true;
					lblStep.Text = m_StrMgr.GetString(-1, "GEN_CS_STEP") + " 1 - " + oWizConfig.HeaderStep1;
					break;
				case p_Description:
					panelDescription.Visible = true;
					lblStep.Text = m_StrMgr.GetString(-1, "GEN_CS_STEP") + " 2 - " + oWizConfig.HeaderStep2;
					break;
				case p_Summary:
					panelFinish.Visible = true;
					btnNext.Visible = false;
					lblStep.Text = m_StrMgr.GetString(-1, "GEN_CS_STEP") + " 3 - " + oWizConfig.HeaderStep3;
					break;
			}
		}
        
        private void SortOptionListAlphabetically( ref OptionList oList, bool bIncludeEmptyOption )
        {
        	//SORTING ALPHABETICALLY
		//THE OPTIONS
		SortedList				oSortedList = new SortedList();
		// When an empty option is wanted, it uses the key "", which sorts before any non-empty
		// display text, so it becomes the first item with value "0".
		if (bIncludeEmptyOption)
		{
			oSortedList.Add("", new Option(0, "", "0"));
		}
		// Options with empty display text are dropped. Because the list is keyed by display text,
		// the result is in key order, so "Beta", "Alpha", "Beta" becomes "Alpha", "Beta".
		foreach (Option oOption in oList)
		{
		    if (oOption.DisplayValue.Length > 0 && !oSortedList.ContainsKey(oOption.DisplayValue))
		    {
				// SortedList.Add throws on a duplicate key, so only the first option with a given
				// display text is kept.
				oSortedList.Add(oOption.DisplayValue, oOption);
			}
		}
		// The passed list is cleared and refilled in sorted order, so the caller's list is
		// reordered in place.
		oList.Clear();
		foreach (object oObj in oSortedList.Values)
		{
		    try
		    {
				Option oOption = (Option)oObj;
				oList.Add(oOption);
		    }catch(Exception )
		    {
		    }
		}
        }
        
        /// <summary>
        /// Reads the stored options for a case field, then hands them to the list overload below.
        /// </summary>
        private void LoadOptionList( OptionAccess oOptionAccess, DropDownList oControl, MxField oField, string sDefault, bool bIsMandatory )
        {
        	OptionList		oList = oOptionAccess.ReadList(oField);
        	LoadOptionList( oOptionAccess, oControl, oList, sDefault, bIsMandatory );
        }
        
        /// <summary>
        /// Sorts the options, binds them with FieldValue as the value and DisplayValue as the text,
        /// and selects the default.
        /// </summary>
        private void LoadOptionList( OptionAccess oOptionAccess, DropDownList oControl, OptionList oList, string sDefault, bool bIsMandatory )
        {
        	// Only fields that are not mandatory get the leading empty option, so a mandatory
        	// field always starts on a real value.
        	SortOptionListAlphabetically( ref oList, !bIsMandatory );
		
			oControl.DataSource = oList;
			oControl.DataValueField = "FieldValue";
			oControl.DataTextField = "DisplayValue";
			oControl.DataBind();
			// The default is matched against the display text, ignoring case, and the first match
			// wins. When nothing matches, the first item is selected, which is the empty option
			// when there is one.
			bool		sFlag = false;
			foreach (ListItem li in oControl.Items)
			{
				if (li.Text.ToUpper().CompareTo(sDefault.ToUpper()) == 0)
				{
					li.Selected = true;
					sFlag = true;
					break;
				}
			}
			if (!sFlag)
			{
				oControl.SelectedIndex = 0;
			}     
        }

        private void LoadOptionLists() 
		{
			Valraria.Data.AddressBookMaster	ab = (AddressBookMaster)Session["maxAb"];
			
			Valraria.Data.OptionAccess			oOptAccess = ab.CreateOptionAccess(LoginString);
			Valraria.Data.CSCase					oCSCase = new Valraria.Data.CSCase();
			// Severity and priority are always loaded as mandatory, so they never get an empty
			// option.
			LoadOptionList( oOptAccess, cmbProduct, oCSCase.Product, oWizConfig.DefaultProduct, oWizConfig.MandatoryProduct );
			LoadOptionList( oOptAccess, cmbCategory, oCSCase.Category, oWizConfig.DefaultCategory, oWizConfig.MandatoryCategory );
			LoadOptionList( oOptAccess, cmbSeverity, oCSCase.Severity, oWizConfig.DefaultSeverity, true );
			LoadOptionList( oOptAccess, cmbPriority, oCSCase.Priority, oWizConfig.DefaultPriority, true );
			LoadOptionList( oOptAccess, cmbType, oCSCase.Type, oWizConfig.DefaultType, oWizConfig.MandatoryType );
			LoadOptionList( oOptAccess, cmbOrigin, oCSCase.Origin, oWizConfig.DefaultOrigin, oWizConfig.MandatoryOrigin );
			
			//UDFS
			if ((oWizConfig.UdfTypeId1 > 0) ||( oWizConfig.UdfTypeId2 > 0) ||( oWizConfig.UdfTypeId3 > 0))
			{
				// Extra-field definitions for the case type are read only when at least one slot
				// is configured. Each definition fills the first slot whose type id equals its
				// own.
				Valraria.Data.UdfAccess						oUdfAccess = ((AddressBookMaster)Session["maxAb"]).CreateUdfAccess(Session["loginString"].ToString());
				Valraria.Data.UdfDefinitionList  			oList = oUdfAccess.ReadUdfDefinitionList( oCSCase.Key );
				
				foreach (UdfDefinition oDefinition in oList)
				{
					if ((oDefinition.TypeId > 0) && (oDefinition.TypeId == oWizConfig.UdfTypeId1) )
					{
						LoadOptionList( oOptAccess, cmbUdf1, oDefinition.Items, oWizConfig.DefaultUdf1, oWizConfig.MandatoryUdf1 );
					} else if ((oDefinition.TypeId > 0) && (oDefinition.TypeId == oWizConfig.UdfTypeId2) )
					{
						LoadOptionList( oOptAccess, cmbUdf2, oDefinition.Items, oWizConfig.DefaultUdf2, oWizConfig.MandatoryUdf2 );
					} else if ((oDefinition.TypeId > 0) && (oDefinition.TypeId == oWizConfig.UdfTypeId3) )
					{
						LoadOptionList( oOptAccess, cmbUdf3, oDefinition.Items, oWizConfig.DefaultUdf3, oWizConfig.MandatoryUdf3 );
					}				
				}
			}
			//guardando os limites. Se as UDFS da configuracao nao trouxer nenhuma lista de itens, eh como se elas nao estivessem definidas.
       		if (cmbUdf1.Items.Count == 0)
       		{
       			// A configured slot whose list came back empty is treated as not defined. Its id
       			// goes to 0 and its row is hidden, so the summary and submit code, which test the
       			// id, skip it. The configuration object is shared by reference, so a configuration
       			// taken from the session list keeps this change.
       			oWizConfig.UdfTypeId1 = 0;
       			rowUdf1.Visible = false;
       		}
       		if (cmbUdf2.Items.Count == 0)
       		{
       			oWizConfig.UdfTypeId2 = 0;
       			rowUdf2.Visible = false;
       		}
       		if (cmbUdf3.Items.Count == 0)
       		{
       			oWizConfig.UdfTypeId3 = 0;
       			rowUdf3.Visible = false;
       		}
       		
		        //descricao
		        txtSummary.MaxLength = oCSCase.Subject.MaximumCharacters;
		}
		
        /// <summary>
        /// Submits only in standard mode. The window is closed either way, and window.returnValue
        /// is set to '1' only when the insert succeeded, so the opener can tell the outcome.
        /// </summary>
        private void btnFinish_Click(System.Object sender, System.EventArgs e)
        {
            bool	bOk = false;
            try
            {
                if (sMode.CompareTo( mode_Standard ) == 0)
                {
                    bOk = SubmitNewStandardCaseReport();
                }
            }catch(Exception Ex)
            {
                bOk = false;
                SessionVars.Alert(this,"An error has occured: " + Ex.Message);
            }
            if (bOk)
		    {
			    Page.RegisterStartupScript("close","<script language = javascript>window.returnValue='1';window.close();</script>");
			}
			else
			{
			    Page.RegisterStartupScript("close","<script language = javascript>window.close();</script>");
			}
        }

        /// <summary>
        /// Builds a new case for the visitor key from the posted controls, inserts it, writes the
        /// product, category and extra-field details under its new key, and updates session values.
        /// It returns true only when all of these steps finish.
        /// </summary>
        private bool SubmitNewStandardCaseReport()
        {
            bool	bOk = false;
            CSCase		oNewCase = new CSCase( Session["visitorKey"].ToString() );
            oNewCase.Subject.Value = txtSummary.Text;
            try
            {
            	// A product value that will not parse, for example when no products are defined,
            	// stops the submit with an alert and closes the window.
            	oNewCase.Product.Value = Int32.Parse(cmbProduct.SelectedValue);
            }catch(Exception )
            {
            	SessionVars.Alert(this, "No products are defined on this system. Ask your administrator to add at least one product. The new customer service case cannot be opened.");
				Page.RegisterStartupScript("close","<script language = javascript>window.close();</script>");
				return false;
            }
            oNewCase.Type.Value = Int32.Parse(cmbType.SelectedValue);

            int iCaseOriginId = -1;
            try
            {
            	iCaseOriginId = Int32.Parse(cmbOrigin.SelectedValue);
            }catch(Exception)
            {
            }
            // A missing, unparsable or non-positive origin falls back to the initial origin from
            // the customer service settings.
            if (iCaseOriginId <= 0)
            {
            	iCaseOriginId = ExternalSessionManagement.GetCustomerServiceInitialOrigin(this);
            }
            oNewCase.Origin.Value = iCaseOriginId;
            
            // A deadline is generated from the response-time preference only when the new case has
            // none.
            if (oNewCase.DeadlineDate.ToString().Length == 0)
            {
                oNewCase.DeadlineDate.Value = oCSAccess.GenerateDeadlineDateByResponseTimePreference();
            }

		String sDefaultAssignedTo = "";
		String sDefaultOwner = "";
		Valraria.Data.UserAccess	userAccess;
		// User keys are looked up only for the assignee or owner that the configuration names, so
		// no user access object is created when neither is set.
		if ( (oWizConfig.DefaultAssignedTo.Length > 0) || (oWizConfig.DefaultOwner.Length > 0))

		{
			userAccess = ((AddressBookMaster)Session["maxAb"]).CreateUserAccess(Session["loginString"].ToString());

			if (oWizConfig.DefaultAssignedTo.Length > 0)
			{
				sDefaultAssignedTo = MaxData.GetUserKeyByID(this, userAccess, oWizConfig.DefaultAssignedTo);
			}
			if (oWizConfig.DefaultOwner.Length > 0)
			{
				sDefaultOwner = MaxData.GetUserKeyByID(this, userAccess, oWizConfig.DefaultOwner);
			}
		}

		// Configured values win over the administrator's initial settings. The queue is matched by
		// name, and the assignee and owner are matched as keys resolved above.
		oNewCase.Queue.Value = ResolveItemIdFromAdminAndConfig( ExternalSessionManagement.GetCustomerServiceInitialQueue(this), oWizConfig.DefaultQueue );
		oNewCase.AssignedTo.Value = ResolveUserKeyFromAdminAndConfig( ExternalSessionManagement.GetCustomerServiceInitialAssignedTo(this), sDefaultAssignedTo );
		oNewCase.CaseOwner.Value = ResolveUserKeyFromAdminAndConfig( ExternalSessionManagement.GetCustomerServiceInitialOwner(this), sDefaultOwner );
		oNewCase.Status.Value = ExternalSessionManagement.GetCustomerServiceInitialStatus(this);

            // An empty category value, such as one from a list with no items, is stored as 0.
            oNewCase.Category.Value = (cmbCategory.SelectedValue.Length > 0) ? Int32.Parse(cmbCategory.SelectedValue) : 0;
            oNewCase.Severity.Value = Int32.Parse(cmbSeverity.SelectedValue);
            oNewCase.Priority.Value = Int32.Parse(cmbPriority.SelectedValue);
            oNewCase.Description.Value = txtFinalDesc.Text;
            oNewCase.ContactKey.Value = Session["visitorKey"].ToString();

            
            try
            {
                String sProduct = "";
                String sCategory = "";

                try
                {
                        sProduct = cmbProduct.SelectedItem.Text;
                } catch(Exception ) 
                {}
                try
                {
													sCategory = cmbCategory.SelectedItem.Text;
								} catch(Exception ) 
								{}
								
			
                // The insert comes first because the detail and extra-field writes below need the
                // new case key.
                oCSAccess.Insert(oNewCase , sProduct, sCategory);
                
                DetailFieldAccess				oFieldAcess = ((AddressBookMaster)Session["maxAb"]).CreateDetailFieldAccess(Session["loginString"].ToString());
			UdfDefinitionList				oList = oFieldAcess.ReadUdfDefinitionList(oNewCase.Key);
			UdfAccess						oUdfAccess = ((AddressBookMaster)Session["maxAb"]).CreateUdfAccess(Session["loginString"].ToString());
			UdfDefinitionList				oDefiniton3List = oUdfAccess.ReadUdfDefinitionList( oNewCase.Key );
       
				        // A definition with type id 60028 receives the product text and one with
				        // 60025 receives the category text. Each definition whose Field is set
				        // after this step is then written for the new case.
				        foreach (UdfDefinition oDefiniton in oList)
				        {
				        	if (oDefiniton.TypeId == 60028 && sProduct.Length > 0)
				        	{
				        		MxField oField = oDefiniton.NewEmptyField( true );
								MxTable	oTable = (MxTable)oField;
							
								oTable.Items.Add( new Option( 60028, sProduct, sProduct ) );
				        	}					      
							else if (oDefiniton.TypeId == 60025 && sCategory.Length > 0)
				        	{
				        		MxField oField = oDefiniton.NewEmptyField( true );
								MxTable	oTable = (MxTable)oField;
							
								oTable.Items.Add( new Option( 60025, sCategory, sCategory ) );
				        	}	
							
							if (oDefiniton.Field != null)
							{
								oFieldAcess.Insert(oDefiniton.Field, oNewCase.Key);
							}
						}						
						
						foreach (UdfDefinition oDefiniton in oDefiniton3List)
				        {
				        	// Each extra-field definition matching a configured slot with a
				        	// selected value gets that value as an item with empty display text.
				        	// Any definition with a Field set is then inserted for the case.
				        	if (oDefiniton.TypeId == oWizConfig.UdfTypeId1 && cmbUdf1.SelectedValue.ToString().Length > 0)
				        	{
				        		MxField oField = oDefiniton.NewEmptyField( true );
								MxTable	oTable = (MxTable)oField;
							
								oTable.Items.Add( new Option( oWizConfig.UdfTypeId1, "", cmbUdf1.SelectedValue.ToString() ) );
				        	} else if (oDefiniton.TypeId == oWizConfig.UdfTypeId2 && cmbUdf2.SelectedValue.ToString().Length > 0)
						{
							MxField oField = oDefiniton.NewEmptyField( true );
							MxTable	oTable = (MxTable)oField;

							oTable.Items.Add( new Option( oWizConfig.UdfTypeId2, "", cmbUdf2.SelectedValue.ToString() ) );
						}
						else if (oDefiniton.TypeId == oWizConfig.UdfTypeId3 && cmbUdf3.SelectedValue.ToString().Length > 0)
						{
							MxField oField = oDefiniton.NewEmptyField( true );
							MxTable	oTable = (MxTable)oField;

							oTable.Items.Add( new Option( oWizConfig.UdfTypeId3, "", cmbUdf3.SelectedValue.ToString() ) );
						}
							
							if (oDefiniton.Field != null)
							{
								oUdfAccess.Insert(oDefiniton.Field, oNewCase.Key);
							}
				        }
            

                // Flags that the session should re-read data, records the new key, and widens the
                // saved search string to include the new case.
                Session["ForceRead"] = true;
                Session["newlyAddedEntryKey"] = oNewCase.Key;
                Session["_cs_SearchString"] = Search.OR( Search.FakeListKeyword(Session["_cs_SearchString"] as string), Search.KEY( oNewCase.Key ) );
                bOk = true;
            }
            catch (System.Exception Ex)
            {
                bOk = false;
                SessionVars.Alert(this,"An error has occured: " + Ex.Message);
            }
            return bOk;
        }
        
        /// <summary>
        /// Starts from the administrator's queue id. When the configuration names a queue, the
        /// queue options are scanned and the first exact, case-sensitive display-text match
        /// replaces it with that option's parsed value. A name with no match keeps the
        /// administrator's id.
        /// </summary>
        private int ResolveItemIdFromAdminAndConfig( int iAdminSettingCodeId, string sConfigFileString )
        {
            int	iReturn = iAdminSettingCodeId;
            	
		if (sConfigFileString.Length > 0)
		{
			OptionAccess				oOptAccess = ((AddressBookMaster)Session["maxAb"]).CreateOptionAccess(Session["loginString"].ToString());
			Valraria.Data.CSCase					oCSCase = new Valraria.Data.CSCase();
			oCSCase.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			OptionList	oOptionList = oOptAccess.ReadList( oCSCase.Queue );
			foreach (Option oOption in oOptionList)
			{
				if (oOption.DisplayValue.CompareTo( sConfigFileString ) == 0)
				{
					iReturn = Int32.Parse( oOption.FieldValue );
					break;
				}
			}
		}
            return iReturn;
        }
        
        /// <summary>
        /// Returns the configured user key when it is non-empty, otherwise the administrator's key.
        /// </summary>
        private string ResolveUserKeyFromAdminAndConfig( string sAdminSettingUserKey, string sConfigFileUserKey )
        {
	        string	sReturn = sAdminSettingUserKey;
			if (sConfigFileUserKey.Length > 0)
            {
            	sReturn = sConfigFileUserKey;
            }
            return sReturn;
        }
        
		// The page is written without indenting: the writer's tabs before a multi-line box's text would be posted back with it.
		protected override HtmlTextWriter CreateHtmlTextWriter(System.IO.TextWriter tw)
		{
			return new HtmlTextWriter(tw, string.Empty);
		}

        #region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// The string manager is read here, before Page_Load runs, because SetInterfaceStrings
			// and all later prompts use it.
			m_StrMgr = (StrResourceMgr)(Session["StringResourceManager"]);

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
            		this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);

			InitializeComponent();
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
