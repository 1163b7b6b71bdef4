/*
 * Binds the fields of one CSCase to the labels and inputs of a mobile panel, then sets their
 * visibility, length limits, label text and list options. The constructor finds each control in
 * panel.Content by a fixed ID and stores a pair of case field and control in ControlList, one pair
 * for each of 17 labels and 17 inputs. PrefillLists fills ten of the selection lists from option
 * data. SetFieldProperties walks ControlList and sends each pair to a private overload chosen by
 * the field's runtime type and the control's type. The constructor must run before the other two
 * methods, since it creates ControlList and sets the case's field labels.
 */
namespace Valraria.Wireless.PanelControls.CSCases {
  using System;
  using System.Collections;
  using System.Web;
  using System.Web.UI;
  using System.Web.UI.MobileControls;
  using Valraria.Administrator;
  using Valraria.Data;
  using Valraria.Wireless;
  using Valraria.Wireless.DetailsOutput;
  using MiveNex;
  
  /// <summary>
  /// Controls are public fields so the page can use them after construction; every ID below must
  /// exist in the panel, because a null control reaches GetType in SetFieldProperties and throws.
  /// </summary>
  public class PanelControls
  {
    //Header Identifier
    private const string HEADER_CTRL_ID = "header";

    //Field Identifier
    private const string SUBJECT_CTRLLBL_ID = "lblSubject";
    /// <summary>
    /// Label IDs start with lbl, and input IDs start with txt for text boxes and ddl for selection
    /// lists; the panel markup must use exactly these IDs.
    /// </summary>
    private const string SUBJECT_CTRL_ID = "txtSubject";
    private const string DESCRIPTION_CTRLLBL_ID = "lblDescription";
    private const string DESCRIPTION_CTRL_ID = "txtDescription";
    private const string CASEQUEUE_CTRLLBL_ID = "lblCaseQueue";
    private const string CASEQUEUE_CTRL_ID = "ddlCaseQueue";
    private const string CASETYPE_CTRLLBL_ID = "lblCaseType";
    private const string CASETYPE_CTRL_ID = "ddlCaseType";
    private const string CASEREASON_CTRLLBL_ID = "lblCaseReason";
    private const string CASEREASON_CTRL_ID = "ddlCaseReason";
    private const string CASEORIGIN_CTRLLBL_ID = "lblCaseOrigin";
    private const string CASEORIGIN_CTRL_ID = "ddlCaseOrigin";
    private const string DEADLINE_CTRLLBL_ID = "lblDeadline";
    private const string DEADLINE_CTRL_ID = "txtDeadline";
    private const string STATUS_CTRLLBL_ID = "lblStatus";
    private const string STATUS_CTRL_ID = "ddlStatus";
    private const string CASEOWNER_CTRLLBL_ID = "lblCaseOwner";
    private const string CASEOWNER_CTRL_ID = "ddlCaseOwner";
    private const string ASSIGNEDTO_CTRLLBL_ID = "lblAssignedTo";
    private const string ASSIGNEDTO_CTRL_ID = "ddlAssignedTo";
    private const string PRIORITY_CTRLLBL_ID = "lblPriority";
    private const string PRIORITY_CTRL_ID = "ddlPriority";
    private const string SEVERITY_CTRLLBL_ID = "lblSeverity";
    private const string SEVERITY_CTRL_ID = "ddlSeverity";
    private const string RESOLUTIONDATE_CTRLLBL_ID = "lblResolutionDate";
    private const string RESOLUTIONDATE_CTRL_ID = "txtResolutionDate";
    private const string BILLINGTYPE_CTRLLBL_ID = "lblBillingType";
    private const string BILLINGTYPE_CTRL_ID = "ddlBillingType";
    private const string BILLABLETIME_CTRLLBL_ID = "lblBillableTime";
    private const string BILLABLETIME_CTRL_ID = "txtBillableTime";
    private const string BILLINGRATE_CTRLLBL_ID = "lblBillingRate";
    private const string BILLINGRATE_CTRL_ID = "txtBillingRate";
    private const string CASEFEE_CTRLLBL_ID = "lblCaseFee";
    private const string CASEFEE_CTRL_ID = "txtCaseFee";

    /// <summary>
    /// Each element is a two-item object array: slot 0 holds a case field (an MxField, or a String
    /// to force hiding) and slot 1 holds the control that field governs.
    /// </summary>
    protected ArrayList ControlList;

    /// <summary>
    /// Supplies the resource strings used to build label text in the Label overload.
    /// </summary>
    private StrResourceMgr m_StrMgr;
    
    //******************************************* Header Contros
    public Label Header;
    
    //******************************************* Field Controls
    public Label LabelSubject;
    public Label LabelDescription;
    public Label LabelCaseQueue;
    public Label LabelCaseType;
    public Label LabelCaseReason;
    public Label LabelCaseOrigin;
    public Label LabelDeadline;
    public Label LabelStatus;
    public Label LabelCaseOwner;
    public Label LabelAssignedTo;
    public Label LabelPriority;
    public Label LabelSeverity;
    public Label LabelResolutionDate;
    public Label LabelBillingType;
    public Label LabelBillableTime;
    public Label LabelBillingRate;
    public Label LabelCaseFee;

    public TextBox Subject;
    public MultiLineInput Description;
    public SelectionList CaseQueue;
    public SelectionList CaseType;
    public SelectionList CaseReason;
    public SelectionList CaseOrigin;
    public TextBox Deadline;
    public SelectionList Status;
    public SelectionList CaseOwner;
    public SelectionList AssignedTo ;
    public SelectionList Priority;
    public SelectionList Severity;
    public TextBox ResolutionDate;
    public SelectionList BillingType;
    public TextBox BillableTime;
    public TextBox BillingRate;
    public TextBox CaseFee;

    /// <summary>
    /// Creates a fresh ControlList; the constructor calls it before adding pairs, and calling it
    /// again drops every pair.
    /// </summary>
    public void Const() 
    {
      ControlList = new ArrayList();
    }

    public PanelControls(Panel panel, CSCase currentCase, StrResourceMgr strResourceMgr)
    {
      // Requires a current HTTP context with this session entry; a missing entry throws here.
      String strAddrBookKey = HttpContext.Current.Session["__CurrentAddrBookKey__"].ToString();
      // Runs before any field is paired; the Label overload of SetFieldProperties later reads each
      // field's FieldLabel.
      currentCase.SetFieldLabels(strAddrBookKey);

      // Stored for the Label overload, which fetches replacement label text through it.
      m_StrMgr = strResourceMgr;

      // Must come before the first ControlList.Add below, which would otherwise hit a null list.
      Const();
      
      //location header controls
      this.Header = (Label)panel.Content.FindControl(HEADER_CTRL_ID);
      
      //location all label(the prefix is Label) controls and text(the prefix is text) box controls
      //TextLabe
      this.LabelSubject = (Label)panel.Content.FindControl(SUBJECT_CTRLLBL_ID);
      // Labels and inputs share the same case field, so each field appears twice in ControlList,
      // once per control.
      ControlList.Add(new Object[]{currentCase.Subject, this.LabelSubject});

      this.LabelDescription = (Label)panel.Content.FindControl(DESCRIPTION_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.Description, this.LabelDescription});

      this.LabelCaseQueue = (Label)panel.Content.FindControl(CASEQUEUE_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.Queue, this.LabelCaseQueue}); 

      this.LabelCaseType = (Label)panel.Content.FindControl(CASETYPE_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.Type, this.LabelCaseType});

      this.LabelCaseReason = (Label)panel.Content.FindControl(CASEREASON_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.Reason, this.LabelCaseReason});

      this.LabelCaseOrigin = (Label)panel.Content.FindControl(CASEORIGIN_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.Origin, this.LabelCaseOrigin});

      this.LabelDeadline = (Label)panel.Content.FindControl(DEADLINE_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.DeadlineDate, this.LabelDeadline});

      this.LabelStatus = (Label)panel.Content.FindControl(STATUS_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.Status, this.LabelStatus});

      this.LabelCaseOwner = (Label)panel.Content.FindControl(CASEOWNER_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.CaseOwner, this.LabelCaseOwner});
    
      this.LabelAssignedTo = (Label)panel.Content.FindControl(ASSIGNEDTO_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.AssignedTo, this.LabelAssignedTo});

      this.LabelPriority = (Label)panel.Content.FindControl(PRIORITY_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.Priority, this.LabelPriority});

      this.LabelSeverity = (Label)panel.Content.FindControl(SEVERITY_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.Severity, this.LabelSeverity});

      this.LabelResolutionDate = (Label)panel.Content.FindControl(RESOLUTIONDATE_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.ResolvedDate, this.LabelResolutionDate});

      this.LabelBillingType = (Label)panel.Content.FindControl(BILLINGTYPE_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.FeeType, this.LabelBillingType});

      this.LabelBillableTime = (Label)panel.Content.FindControl(BILLABLETIME_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.BillableTime, this.LabelBillableTime});

      this.LabelBillingRate = (Label)panel.Content.FindControl(BILLINGRATE_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.BillingRate, this.LabelBillingRate});

      this.LabelCaseFee = (Label)panel.Content.FindControl(CASEFEE_CTRLLBL_ID);
      ControlList.Add(new Object[]{currentCase.Fee, this.LabelCaseFee});

      //TextInputBox
      this.Subject = (TextBox)panel.Content.FindControl(SUBJECT_CTRL_ID);
      ControlList.Add( new Object[] {currentCase.Subject, this.Subject});

      // Cast to MultiLineInput, so the control with this ID must be of that type or the cast
      // throws.
      this.Description = (MultiLineInput)panel.Content.FindControl(DESCRIPTION_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.Description, this.Description});

      this.CaseQueue = (SelectionList)panel.Content.FindControl(CASEQUEUE_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.Queue, this.CaseQueue}); 

      this.CaseType = (SelectionList)panel.Content.FindControl(CASETYPE_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.Type, this.CaseType});

      this.CaseReason = (SelectionList)panel.Content.FindControl(CASEREASON_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.Reason, this.CaseReason});

      this.CaseOrigin = (SelectionList)panel.Content.FindControl(CASEORIGIN_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.Origin, this.CaseOrigin});

      this.Deadline = (TextBox)panel.Content.FindControl(DEADLINE_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.DeadlineDate, this.Deadline});

      this.Status = (SelectionList)panel.Content.FindControl(STATUS_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.Status, this.Status});   
      
      this.CaseOwner = (SelectionList)panel.Content.FindControl(CASEOWNER_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.CaseOwner, this.CaseOwner});

      this.AssignedTo = (SelectionList)panel.Content.FindControl(ASSIGNEDTO_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.AssignedTo, this.AssignedTo});

      this.Priority = (SelectionList)panel.Content.FindControl(PRIORITY_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.Priority, this.Priority});

      this.Severity = (SelectionList)panel.Content.FindControl(SEVERITY_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.Severity, this.Severity});
     
      this.ResolutionDate = (TextBox)panel.Content.FindControl(RESOLUTIONDATE_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.ResolvedDate, this.ResolutionDate});
    
      this.BillingType = (SelectionList)panel.Content.FindControl(BILLINGTYPE_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.FeeType, this.BillingType});

      this.BillableTime = (TextBox)panel.Content.FindControl(BILLABLETIME_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.BillableTime, this.BillableTime});

      this.BillingRate = (TextBox)panel.Content.FindControl(BILLINGRATE_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.BillingRate, this.BillingRate});

      this.CaseFee = (TextBox)panel.Content.FindControl(CASEFEE_CTRL_ID);
      ControlList.Add(new Object[]{currentCase.Fee, this.CaseFee});
    } //end constructor

    /// <summary>
    /// Fills the ten selection lists that take options, each from the case field of the same name;
    /// only AssignedTo passes true as the fifth argument. The csCase given here may be another
    /// object than the one given to the constructor.
    /// </summary>
    public void PrefillLists(MobilePage page, CSCaseAccess caseAccess, OptionAccess optionAccess, CSCase csCase)
    {
      // Each list goes by ref, so if the helper assigns a new list the public field changes but
      // ControlList still holds the control found in the constructor.
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.CaseQueue, ref optionAccess, csCase.Queue, false, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.CaseType, ref optionAccess, csCase.Type, false, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.CaseReason, ref optionAccess, csCase.Reason, false, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.CaseOrigin, ref optionAccess, csCase.Origin, false, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Status, ref optionAccess, csCase.Status, false, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.CaseOwner, ref optionAccess, csCase.CaseOwner, false, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.AssignedTo, ref optionAccess, csCase.AssignedTo, true, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Priority, ref optionAccess, csCase.Priority, false, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.Severity, ref optionAccess, csCase.Severity, false, "");
      DetailsOutputAssistant.FillTextFieldSelectionList(page, ref this.BillingType, ref optionAccess, csCase.FeeType, false, "");
    } //end PrefillLists

    /// <summary>
    /// Decides how each ControlList pair is handled from the runtime type of both elements. A
    /// String in slot 0 hides the control outright, and an MxField goes through the omission
    /// string. A text box (the description's multi-line input is one) is handled as such, and
    /// controls whose type name ends in neither of the other two suffixes are left untouched.
    /// </summary>
    public void SetFieldProperties(String sEntityType)
    {
      // Computed once and passed to every overload, where IsFieldVisible weighs it with each
      // field's mandatory flag and name.
      String sFieldOmissionString = DetailsOutputAssistant.GetFieldOmissionString(sEntityType);

      // A pair whose field is null throws at GetType below, as does a slot 0 value that is neither
      // a String nor an MxField, at the cast.
      foreach (Object[] Ctrl in this.ControlList)
      {
        MxField oField = null;
        String sSpecialCaseString = "";

        // Only an exact System.String counts as a special case; anything else is cast to MxField.
        if (Ctrl.GetValue(0).GetType().ToString().CompareTo("System.String")==0)
          sSpecialCaseString = Ctrl.GetValue(0).ToString();
        else
          oField = (MxField)Ctrl.GetValue(0);
        
        //set the Textbox control the Textbox is password/text...
        if (Ctrl.GetValue(1) is TextBox)
        {
          if(oField == null)
            SetFieldProperties(sSpecialCaseString, sFieldOmissionString, (TextBox)Ctrl.GetValue(1));
          else
            SetFieldProperties(oField, sFieldOmissionString, (TextBox)Ctrl.GetValue(1));
        }
        //set the selectionlist control
        else if (Ctrl.GetValue(1).GetType().ToString().EndsWith("SelectionList"))
        {
          // The list and label branches match by type name suffix and are tried only after the
          // TextBox test, so a control type whose name ends in neither suffix gets no settings.
          if(oField == null)
            SetFieldProperties(sSpecialCaseString, sFieldOmissionString, (SelectionList)Ctrl.GetValue(1));
          else
            SetFieldProperties(oField, sFieldOmissionString, (SelectionList)Ctrl.GetValue(1));
        }
        //set the label control
        else if (Ctrl.GetValue(1).GetType().ToString().EndsWith("Label"))
        {
          if(oField == null)
            SetFieldProperties(sSpecialCaseString, sFieldOmissionString, (Label)Ctrl.GetValue(1));
          else
            SetFieldProperties(oField, sFieldOmissionString, (Label)Ctrl.GetValue(1));        
        } 
  
      }  //end foreach
      
    } //end SetFieldProperties

    /// <summary>
    /// Overwrites Visible outright, so a list the page had hidden can be shown again here, unlike
    /// the text box overload.
    /// </summary>
    private void SetFieldProperties(MxField oField, String sFieldOmissionString, SelectionList oDdl)
    {
      oDdl.Visible = DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);
    } //end SetFieldProperties

    /// <summary>
    /// Forced hiding: the special-case string itself is not read.
    /// </summary>
    private void SetFieldProperties(String sSpecialCaseString, String sFieldOmissionString, SelectionList oDdl)
    {
      oDdl.Visible = false;
    } //end SetFieldProperties

    /// <summary>
    /// Fields that are not MxString fall back to a 255-character limit, because the failed cast is
    /// caught. Visibility follows the same rule as lists, but an input the page hid already (the
    /// description's multi-line input where the page shows its text area) stays hidden.
    /// </summary>
    private void SetFieldProperties(MxField oField, String sFieldOmissionString, TextBox oTextBox)
    {
      int iMaxLength;
      try 
      {
        // e.g. an MxString field with MaximumCharacters 80 gives a limit of 80, while a date field
        // throws InvalidCastException here and gets 255.
        iMaxLength = ((MxString)oField).MaximumCharacters;
      } 
      catch (Exception)
      {
        iMaxLength = 255;
      }

      oTextBox.Visible = oTextBox.Visible && DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);
      // The limit is set even when the box ends up hidden.
      oTextBox.MaxLength = iMaxLength;
    } //end SetFieldProperties
    
    /// <summary>
    /// The special-case string and omission string are ignored; the box is hidden and limited to
    /// 255.
    /// </summary>
    private void SetFieldProperties(String sSpecialCaseString, String sFieldOmissionString, TextBox oTextBox)
    {
      oTextBox.Visible = false;
      oTextBox.MaxLength = 255;
    } //end SetFieldProperties
 
    /// <summary>
    /// Visibility follows the omission rule. The text is rebuilt only when FieldLabel is non-empty,
    /// otherwise the label keeps the text from the panel markup.
    /// </summary>
    private void SetFieldProperties(MxField oField, String sFieldOmissionString, Label oLabel)
    {
      oLabel.Visible = DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);

      String sLabelName = oField.FieldLabel;
      
      if (0 < sLabelName.Length)
      {
        // For eleven field names the text comes from resource strings in place of FieldLabel; any
        // other field name keeps its FieldLabel.
        if (oField.FieldName.Equals("Queue"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_QUEUE");
        else if (oField.FieldName.Equals("Type"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_TYPE");
        else if (oField.FieldName.Equals("Reason"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_REASON");
        else if (oField.FieldName.Equals("Origin"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_ORIGIN");
        else if (oField.FieldName.Equals("DeadlineDate"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_TXT_CASE_DEADLINE");
        else if (oField.FieldName.Equals("CaseOwner"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_OWNER");
        else if (oField.FieldName.Equals("AssignedTo"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_CSCASES_ASSIGNED_TO");
        else if (oField.FieldName.Equals("FeeType"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLING_TYPE");
        else if (oField.FieldName.Equals("BillableTime"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLABLE_TIME");
        else if (oField.FieldName.Equals("BillingRate"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_CSCASES_BILLING_RATE");
        else if (oField.FieldName.Equals("Fee"))
          sLabelName = m_StrMgr.GetString(-1, "GEN_CSCASES_CASE_FEE");
        
        // The mark sign is appended after the name and before the colon, so a mandatory field
        // reads as its name, then the mark, then ":".
        if (oField.Mandatory)
        {
          sLabelName += m_StrMgr.GetString(-1, "FLD_ABOOK_MARK_SIGN");
        } //mandatory
        
        // The colon is added to every rebuilt label, mandatory or not.
        sLabelName += ":";
        oLabel.Text = sLabelName;
      } //have values
    } //end SetFieldProperties

    /// <summary>
    /// Forced hiding for a special-case string; the label's text is left as it was.
    /// </summary>
    private void SetFieldProperties(String sSpecialCaseString, String sFieldOmissionString, Label oLabel)
    {
      oLabel.Visible = false;
    }
  } //End PanelControls
}
