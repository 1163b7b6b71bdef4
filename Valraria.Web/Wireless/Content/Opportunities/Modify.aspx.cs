/*
 * Serves a mobile form that either edits an existing opportunity or creates a new one under a
 * parent address-book entry, and the query keys that arrive decide which. Page_Load resolves the
 * keys, checks the user's modify or insert right and builds the panel controls. On a first load,
 * DisplayForm reads or builds the entry and fills the lists, then DisplayOpportunity writes the
 * entry's values into the controls. On submit, btnOk_OnClick rebuilds the entry, copies and
 * validates the form values, stores the entry with its custom fields and rating, and redirects to
 * the details page. Session values carry the string manager, the new opportunity's product and
 * category, and the return targets used by cancel.
 */
using System;

using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;

using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Mobile;
using System.Web.UI.MobileControls;

using Valraria.Data;
using Valraria.Administrator;

using Label = System.Web.UI.MobileControls.Label;



namespace Valraria.Wireless.Content.Opportunities
{
    /// <summary>
    /// Implements IRequiresSessionState because the handlers read session values such as the string
    /// manager, the address-book key and the return targets.
    /// </summary>
    public class Modify : System.Web.UI.MobileControls.MobilePage, System.Web.SessionState.IRequiresSessionState
    {
        public const bool DoNotShowEmptyRows = true;

        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
        protected System.Web.UI.MobileControls.Panel ModifyDetailsPanel;
        protected System.Web.UI.MobileControls.Command btnOk;
        protected System.Web.UI.MobileControls.Command btnCancel;
        protected System.Web.UI.MobileControls.Form Form1;
        /// <summary>
        /// Wrapper over the controls in ModifyDetailsPanel. It is rebuilt on every load around a
        /// blank opportunity, and on a first load DisplayForm builds it again around the real
        /// entry.
        /// </summary>
        private Valraria.Wireless.PanelControls.Opportunities.PanelControls pcs;
        protected System.Web.UI.MobileControls.Image backLink;
        
        private AddressBookMaster abMaster;
        private string LoginString;
        
        /// <summary>
        /// Each key is null when its constructor throws in Page_Load, which the handlers treat as
        /// the query value not being provided.
        /// </summary>
        private Encodable CurrentKey;
        private Encodable ParentKey;
        private Encodable ContactKey;
        /// <summary>
        /// True whenever a parent key is present, even if a current key is also given. Modify mode
        /// needs no parent key and a non-null current key.
        /// </summary>
        private bool bIsInsert;

        /// <summary>
        /// Set by DisplayForm on a first load and built again by btnOk_OnClick on submit. It is not
        /// kept between requests.
        /// </summary>
        private Opportunity CurrentEntry;
        protected System.Web.UI.MobileControls.Image mainLink;
        /// <summary>
        /// Protected so the page markup can read them. They stay empty until SetInterfaceStrings
        /// fills them, just before DataBind runs.
        /// </summary>
        protected string interfaceStringOppDescription = "";
        protected string interfaceStringOppAnalysis = "";
        protected string interfaceStringOppDetails = "";
        protected string interfaceStringOk = "";
        protected string interfaceStringCancel = "";

        // dataAccess classes
        AbEntryAccess abEntryAccess;
        /// <summary>
        /// Created in Page_Load for modify mode or in DisplayForm otherwise, and created again in
        /// btnOk_OnClick before that handler uses it.
        /// </summary>
        OpportunityAccess eAccess;
        UserAccess userAccess;
        UdfAccess udfAccess;
        DetailFieldAccess dfAccess;
        
        /// <summary>
        /// Every user-visible text on the page is looked up through this manager with -1 as the
        /// first argument.
        /// </summary>
        private StrResourceMgr m_StrMgr;

        /// <summary>
        /// Hides the base Profile with a typed view of the current context's profile; the cast
        /// fails if the context holds another profile type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the running application instance, obtained by casting the context's
        /// instance.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        private void SetInterfaceStrings()
        {
            // Must run before anything else uses m_StrMgr, because the rights checks and every
            // later message read this field.
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringOppDescription = m_StrMgr.GetString(-1, "GEN_OPP_DESCRIPTION");
            interfaceStringOppAnalysis = m_StrMgr.GetString(-1, "GEN_OPP_ANALYSIS");
            interfaceStringOppDetails = m_StrMgr.GetString(-1, "GEN_OPP_DETAILS");
            interfaceStringOk = m_StrMgr.GetString(-1, "GEN_TXT_OK");
            interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");

            // force to load bindings!!!
            this.DataBind();
        }

        /// <summary>
        /// Page Event: Page Load
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The access check runs first, before any key or data access is read.
            SessionManagement.CheckAccess(this);
            // Fills m_StrMgr, which the NoRightsException messages below need.
            SetInterfaceStrings();

            // Check to see if there are any other refering urls stored
            if (string.IsNullOrEmpty(BackLinkManagement.GetSubst(this)))
            {
                // Stores a value only when none is stored yet, so later loads of this page keep
                // the first one.
                BackLinkManagement.SetSubst(this);
            }


            CurrentKey = null;
            try
            {
                // Any exception from the constructor counts as "not provided" and leaves the field
                // null; the parent and contact keys below follow the same rule.
                CurrentKey = new Encodable(this, "key");
            }
            catch (System.Exception)
            {
                // Key is not provided
            }

            ParentKey = null;
            try
            {
                ParentKey = new Encodable(this, "parentkey");
            }
            catch (System.Exception)
            {
                // Parent is not provided
            }

            ContactKey = null;
            try
            {
                ContactKey = new Encodable(this, "contactkey");
            }
            catch (System.Exception)
            {
            }

            // Mode rule: a parent key means insert. Without one, a current key means modify.
            bIsInsert = (null != ParentKey);

            abMaster = SessionManagement.ABMaster(this);
            LoginString = SessionManagement.LoginString(this);

            // Access objects are created per request from the session's address-book master and
            // login string.
            abEntryAccess = abMaster.CreateAbEntryAccess(LoginString);
            userAccess = abMaster.CreateUserAccess(LoginString);
            udfAccess = abMaster.CreateUdfAccess(LoginString);
            dfAccess = abMaster.CreateDetailFieldAccess(LoginString);

            // Check Call First to see what operation this is
            if (!bIsInsert && CurrentKey != null) // MODIFY
            {
                // Modify needs the modify right. A missing right throws NoRightsException with a
                // localized message, and nothing further runs.
                if (!SessionManagement.CurrentUser(this).Rights.OpportunityModify.Value)
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_OPP_MODIFY"));
                }
                if (eAccess == null)
                {
                    eAccess = abMaster.CreateOpportunityAccess(LoginString);
                }
            }
            else // INSERT
            {
                // Every other case, including a request with neither key, is treated as insert and
                // needs the insert right.
                if (!SessionManagement.CurrentUser(this).Rights.OpportunityInsert.Value)
                {
                    throw new NoRightsException(m_StrMgr.GetString(-1, "MSG_OPP_CREATE"));
                }

            }

            // Delay update label until OnClick submit
            pcs = new Valraria.Wireless.PanelControls.Opportunities.PanelControls(ModifyDetailsPanel, new Valraria.Data.Opportunity(), m_StrMgr);

            // Form values are loaded only on the first request. On postback the controls keep the
            // submitted values, and pcs, built above around a blank opportunity, gives
            // btnOk_OnClick access to them.
            if (!IsPostBack)
                DisplayForm();
        }


        /// <summary>
        /// Event: btnOk_OnClick
        /// </summary>
        protected void btnOk_OnClick(object sender, System.EventArgs e)
        {
            // Uses a local login string and a fresh opportunity access, so this handler does not
            // depend on the access object from Page_Load.
            string LoginString = SessionManagement.LoginString(this);
            eAccess = SessionManagement.ABMaster(this).CreateOpportunityAccess(LoginString);
            // Every validation failure below writes its message into this label and returns,
            // leaving the user on the form.
            Label errorLabel = (Label)ModifyDetailsPanel.Content.FindControl("errorLabel");

            try
            {
                if (!bIsInsert && CurrentKey != null)
                {
                    // The stored entry is read again, so fields that are not on the form keep
                    // their saved values.
                    CurrentEntry = MaxData.getEntryByKey(eAccess, CurrentKey.Value);
                } else
                {
                    // The user's default opportunity entry seeds the new record. Its creation date
                    // becomes today, formatted as a short date string and parsed back.
                    DefaultOpportunityEntry dope = eAccess.ReadDefaultOpportunityEntry((SessionManagement.CurrentUser(this)).Key, false);
                    
                    CurrentEntry = new Opportunity(ParentKey.Value, dope);
                    CurrentEntry.CreationDate.Value = MaxData.ParseStringToMxDateTime(System.DateTime.Now.ToShortDateString());

                    // Remove Session even when cancel
                    this.Session.Remove("__new_opp_contact_key");
                }
                // Called before any Mandatory flag is read below.
                eAccess.RefreshMandatoryFieldProperty(CurrentEntry);
                if (ContactKey != null)
                {
                    // A contact key from the query overrides the contact taken from the stored or
                    // default entry.
                    CurrentEntry.ContactKey.Value = ContactKey.Value;
                }

                // Field labels come from the address-book key held in session, and are set before
                // any value is copied.
                CurrentEntry.SetFieldLabels(Session["__CurrentAddrBookKey__"].ToString());

                // And do we save..
                CurrentEntry.Objective.Value = pcs.Objective.Text;

                //if mysterious phone that reports self as unknown/blackberry, use the textarea description html control
                //why don't they like the wml control?
                string sDescriptionToSave = "";
                System.Web.Mobile.MobileCapabilities oCap = (System.Web.Mobile.MobileCapabilities)Request.Browser;
                // A browser name containing UNKNOWN or BLACKBERRY in any letter case, such as
                // "BlackBerry9700", takes the description from the HTML text area.
                // DisplayOpportunity shows that area only to the same browsers, so both places
                // must use the same test.
                bool iMysteriousPhone = oCap.Browser.ToUpper().Contains("UNKNOWN") || (oCap.Browser.ToUpper().Contains("BLACKBERRY"));
                if (iMysteriousPhone)
                {
                    sDescriptionToSave = ((HtmlTextArea)ModifyDetailsPanel.Content.FindControl("textareaDescription")).Value;
                }
                else
                {
                    sDescriptionToSave = pcs.Description.TextValue;
                }
                //make sure the description doesn't go over the field limit
                if (sDescriptionToSave.Length > CurrentEntry.Comment.MaximumCharacters)
                {
                    // Overlong text is cut, not rejected. With a limit of 10, a 14-character
                    // description keeps its first 10 characters.
                    CurrentEntry.Comment.Value = sDescriptionToSave.Substring(0, CurrentEntry.Comment.MaximumCharacters);
                }
                else
                {
                    CurrentEntry.Comment.Value = sDescriptionToSave;
                }


                // Stage is written only when its control is visible and the field can be modified.
                // An empty selection stores 0; otherwise the value is parsed as an integer, so
                // "50" gives 50.
                if (pcs.Stage.Visible && CurrentEntry.ProbabilityClosing.Modifiable)
                {
                    if (pcs.Stage.Selection.Value.Length > 0)
                    {
                        CurrentEntry.ProbabilityClosing.Value = Convert.ToInt32(pcs.Stage.Selection.Value);
                    }
                    else
                    {
                        CurrentEntry.ProbabilityClosing.Value = 0;
                    }
                }

                UdfDefinitionList udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
                // Finds custom field 60045 in the entry's definitions; its definition is prepared
                // below as the confidence rating.
                MyUdf ratingUdfDef = UdfManager.GetMyUdfByID(udfDefList, 60045);

                // A null result means the rating is mandatory but not selected. This check runs
                // before dates and money are validated, but the prepared field is saved only after
                // the entry itself is stored.
                UdfDefinition confidenceRatingUdfDef = PrepareConfidenceRatingToSave(ratingUdfDef.definition);
                if (confidenceRatingUdfDef == null)
                {
                    errorLabel.Text = m_StrMgr.GetString(-1, "MSG_OPP_MANDATORY_FIELD_MISSING");
                    return;
                }

                // The start date is written only when its controls are shown and the field is
                // modifiable. A filled start date is still validated either way.
                bool bCanSetStartDate = pcs.StartMonth.Visible && CurrentEntry.StartDate.Modifiable;
                // A date counts as empty only when its year, month and day selections are all
                // empty. Any partial entry goes through parsing.
                bool bStartDateEmpty = string.IsNullOrEmpty(pcs.StartYear.Selection.Value) && string.IsNullOrEmpty(pcs.StartMonth.Selection.Value) && string.IsNullOrEmpty(pcs.StartDay.Selection.Value);
                bool bCloseDateEmpty = string.IsNullOrEmpty(pcs.CloseYear.Selection.Value) && string.IsNullOrEmpty(pcs.CloseMonth.Selection.Value) && string.IsNullOrEmpty(pcs.CloseDay.Selection.Value);
                // Both dates keep DateTime's default when their part of the form is empty.
                System.DateTime dtStart = default(System.DateTime);
                System.DateTime dtClose = default(System.DateTime);
                try
                {
                    if (!bStartDateEmpty)
                    {
                        if (string.IsNullOrEmpty(pcs.StartYear.Selection.Value))
                        {
                            throw new System.Exception();
                        }
                        // Two-digit years get "20" in front, so "25" becomes 2025. The month is
                        // the list's selected index, so index 3 gives March. Index 0 or a
                        // non-numeric day throws, and the catch below turns that into the
                        // invalid-date message.
                        dtStart = new System.DateTime(int.Parse("20" + pcs.StartYear.Selection.Value), pcs.StartMonth.SelectedIndex, int.Parse(pcs.StartDay.Selection.Value));
                    }

                    // A mandatory close date that is fully empty reports a missing field rather
                    // than an invalid date.
                    if (CurrentEntry.CloseDate.Mandatory)
                    {
                        if (bCloseDateEmpty)
                        {
                            errorLabel.Text = m_StrMgr.GetString(-1, "MSG_OPP_MANDATORY_FIELD_MISSING");
                            return;
                        }
                        if (string.IsNullOrEmpty(pcs.CloseYear.Selection.Value))
                        {
                            throw new System.Exception();
                        }
                        dtClose = new System.DateTime(int.Parse("20" + pcs.CloseYear.Selection.Value), pcs.CloseMonth.SelectedIndex, int.Parse(pcs.CloseDay.Selection.Value));
                    }
                    else if (!bCloseDateEmpty)
                    {
                        if (string.IsNullOrEmpty(pcs.CloseYear.Selection.Value))
                        {
                            throw new System.Exception();
                        }
                        // An optional close date is parsed only when some part of it is filled.
                        dtClose = new System.DateTime(int.Parse("20" + pcs.CloseYear.Selection.Value), pcs.CloseMonth.SelectedIndex, int.Parse(pcs.CloseDay.Selection.Value));
                    }
                }
                catch
                {
                    // Any parse or construction failure in either date ends the handler with the
                    // invalid-date message.
                    errorLabel.Text = m_StrMgr.GetString(-1, "MSG_APPT_EDIT_ERR_INVALID_DATE");
                    return;
                }

                // The four branches cover every pair of empty and filled dates. An empty date is
                // stored as an empty string, and a filled one is formatted as a short date and
                // parsed back.
                if (!bStartDateEmpty && !bCloseDateEmpty)
                {
                    // Close must not come before start. A start on day 10 and a close on day 1 of
                    // the same month is rejected; equal dates pass.
                    if (dtClose.Ticks < dtStart.Ticks)
                    {
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_CLOSE_DATE_EARLIER_THAN_START_DATE");
                        return;
                    }
                    if (bCanSetStartDate)
                    {
                        CurrentEntry.StartDate.Value = MaxData.ParseStringToMxDateTime(dtStart.ToShortDateString());
                    }
                    CurrentEntry.CloseDate.Value = MaxData.ParseStringToMxDateTime(dtClose.ToShortDateString());
                }
                else if (bStartDateEmpty && !bCloseDateEmpty)
                {
                    if (bCanSetStartDate)
                    {
                        CurrentEntry.StartDate.Value = "";
                    }
                    CurrentEntry.CloseDate.Value = MaxData.ParseStringToMxDateTime(dtClose.ToShortDateString());
                }
                else if (!bStartDateEmpty && bCloseDateEmpty)
                {
                    if (bCanSetStartDate)
                    {
                        CurrentEntry.StartDate.Value = MaxData.ParseStringToMxDateTime(dtStart.ToShortDateString());
                    }
                    CurrentEntry.CloseDate.Value = "";
                }
                else
                {
                    if (bCanSetStartDate)
                    {
                        CurrentEntry.StartDate.Value = "";
                    }
                    CurrentEntry.CloseDate.Value = "";
                }

                // Next action is copied only when its control is visible. DisplayOpportunity hides
                // it for a scheduled opportunity that has no next action.
                if (pcs.NextAction.Visible)
                {
                    CurrentEntry.NextAction.Value = pcs.NextAction.Selection.Value;
                }



                // Holds the label of the money field being parsed, so the error message below
                // names the one that failed. It stays "unknown" if the currency lookup itself
                // throws.
                string strMoneyField = "unknown";
                try//cra39335, was previously missing trycatch!
                {
                    string sFriendlyCurrencyName = "";
                    string sCurrencyPrefix = "";
                    string sCorporateCurrencyPrefix = "";
                    // The return value is not used here. Without currency data the prefixes stay
                    // empty, and their Replace steps are skipped.
                    GetCurrencyInfo(CurrentEntry.RevenueCurrencyKey.ToString(), ref sFriendlyCurrencyName, ref sCurrencyPrefix, ref sCorporateCurrencyPrefix);

                    // Statuses above 2 store the box as actual revenue and lower ones as forecast
                    // revenue, matching which value DisplayOpportunity put into the same box.
                    if (CurrentEntry.Status.Value > 2/* WON LOST Undefined.... */)
                    {
                        strMoneyField = m_StrMgr.GetString(-1, "FLD_OPP_ACTUAL_REVENUE");
                        string strActRevCurr = pcs.Revenue.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ", "");
                        if (!string.IsNullOrEmpty(sCurrencyPrefix))
                        {
                            strActRevCurr = strActRevCurr.Replace(sCurrencyPrefix, "");
                        }
                        if (!string.IsNullOrEmpty(sCorporateCurrencyPrefix))
                        {
                            strActRevCurr = strActRevCurr.Replace(sCorporateCurrencyPrefix, "");
                        }
                        CurrentEntry.ActualRevenue.Value = System.Convert.ToDouble(strActRevCurr);
                    }
                    else
                    {
                        strMoneyField = m_StrMgr.GetString(-1, "FLD_OPP_FORECAST_REVENUE");
                        string strFcRevCurr = pcs.Revenue.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ", "");
                        if (!string.IsNullOrEmpty(sCurrencyPrefix))
                        {
                            strFcRevCurr = strFcRevCurr.Replace(sCurrencyPrefix, "");
                        }
                        if (!string.IsNullOrEmpty(sCorporateCurrencyPrefix))
                        {
                            strFcRevCurr = strFcRevCurr.Replace(sCorporateCurrencyPrefix, "");
                        }
                        CurrentEntry.ForecastRevenue.Value = System.Convert.ToDouble(strFcRevCurr);
                    }

                    // Cost 
                    if (pcs.Cost.Visible && CurrentEntry.Cost.Modifiable)
                    {
                        // Cost is parsed the same way, but only when its control is shown and the
                        // field is modifiable. An error names the cost field by its own field
                        // label.
                        strMoneyField = CurrentEntry.Cost.FieldLabel.ToString();
                        string strCost = pcs.Cost.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(" ", "");
                        if (!string.IsNullOrEmpty(sCurrencyPrefix))
                        {
                            strCost = strCost.Replace(sCurrencyPrefix, "");
                        }
                        if (!string.IsNullOrEmpty(sCorporateCurrencyPrefix))
                        {
                            strCost = strCost.Replace(sCorporateCurrencyPrefix, "");
                        }
                        CurrentEntry.Cost.Value = System.Convert.ToDouble(strCost);
                    }
                }
                catch (System.Exception)
                {
                    errorLabel.Text = string.Format(m_StrMgr.GetString(-1, "MSG_OPP_INVALID_VAL_ENTERED"), strMoneyField);
                    return;
                }

            
                // Final mandatory check over every field except the seven named ones: contact
                // name, category, product, competitor, completion comment, reason and partner. A
                // field fails when its text is empty, or when its type name contains MxInteger and
                // its text is "0".
                foreach (Valraria.Data.MxField oField in CurrentEntry.FieldList)
                {
                    if (oField.Mandatory)
                    {
                        if (oField.FieldName != CurrentEntry.ContactName.FieldName && oField.FieldName != CurrentEntry.Category.FieldName && oField.FieldName != CurrentEntry.Product.FieldName && oField.FieldName != CurrentEntry.CompetitorAssigned.FieldName && oField.FieldName != CurrentEntry.CompletionComment.FieldName && oField.FieldName != CurrentEntry.Reason.FieldName && oField.FieldName != CurrentEntry.PartnerAssigned.FieldName)
                        {
                            if (oField.ToString().Length == 0 || (oField.GetType().Name.IndexOf("MxInteger") > -1 && oField.ToString() == "0"))
                            {
                                errorLabel.Text = m_StrMgr.GetString(-1, "MSG_OPP_MANDATORY_FIELD_MISSING");
                                return;
                            }
                        }
                    }
                }
                

                // Update/Insert an Opportunity
                if (!bIsInsert && CurrentKey != null) // MODIFY
                {
                    try
                    {
                        // An MxException from Update sets the error text, and the page stays
                        // open with it.
                        eAccess.Update(CurrentEntry);
                    }
                    catch (MxException)
                    {
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_OPP_MANDATORY_FIELD_MISSING");
                        return;
                    }

                    // The stored return target is cleared only after a successful update.
                    BackLinkManagement.ClearSubst(this);

                }
                else // New!
                {
                    // Records whether the entry itself was stored. An MxException raised after the
                    // insert therefore does not return: the rating is still saved and the page
                    // redirects.
                    bool oppInserted = false;
                    try
                    {
                        // After the insert, each non-empty default custom field from both lists is
                        // stored under the new key. Then the product and category kept in
                        // session are applied, along with competitor and partner links from the
                        // user's default opportunity entry.
                        eAccess.Insert(CurrentEntry);
                        oppInserted = true;

                        // Definitions are read with the key of the entry just inserted.
                        UdfDefinitionList newUdfDefList = udfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
                        UdfDefinitionList newUdfDefList2 = dfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
                        udfAccess.LoadCurrentUserDefaultOpportunityEntryValues(ref newUdfDefList);
                        dfAccess.LoadCurrentUserDefaultOpportunityEntryValues(ref newUdfDefList2);

                        foreach (UdfDefinition oUdfDef in newUdfDefList)
                        {
                            if (oUdfDef.Field != null && !string.IsNullOrEmpty(oUdfDef.Field.ToString()))
                            {
                                udfAccess.Insert(oUdfDef.Field, CurrentEntry.Key);
                            }
                        }

                        foreach (UdfDefinition oUdfDef in newUdfDefList2)
                        {
                            if (oUdfDef.Field != null && !string.IsNullOrEmpty(oUdfDef.Field.ToString()))
                            {
                                udfAccess.Update(oUdfDef.Field, CurrentEntry.Key);
                            }
                        }

                        // product is udf
                        if (Session["__new_opp_product"] != null)
                        {
                            MxField product = (MxField)Session["__new_opp_product"];
                            // Product and category are MxField objects kept in session. They are
                            // written as custom fields of the new entry, and this handler does not
                            // remove them from session.
                            udfAccess.Update(product, CurrentEntry.Key);
                        }

                        // category is udf
                        if (Session["__new_opp_category"] != null)
                        {
                            MxField category = (MxField)Session["__new_opp_category"];
                            udfAccess.Update(category, CurrentEntry.Key);
                        }

                        // For partner and competitor associated with the contact
                        DefaultOpportunityEntry dope = eAccess.ReadDefaultOpportunityEntry((SessionManagement.CurrentUser(this)).Key, false);
                        // One table is passed to both list reads, so the partner read receives
                        // whatever the competitor read left in it.
                        Hashtable insertIDTable = new Hashtable();
                        
                        AbEntryList oCompetitorList = eAccess.ReadCompetitorList(dope, ref insertIDTable);
                        if (oCompetitorList.Count > 0)
                        {
                            foreach (AbEntry oEntry in oCompetitorList)
                            {
                                // Each competitor from the default entry is linked to the new
                                // opportunity; an empty list adds nothing.
                                eAccess.AddCompetitorLink(CurrentEntry, oEntry, false, "");
                            }
                        }

                        AbEntryList oPartnerList = eAccess.ReadPartnerList(dope, ref insertIDTable);
                        if (oPartnerList.Count > 0)
                        {
                            foreach (AbEntry oEntry in oPartnerList)
                            {
                                eAccess.AddPartnerLink(CurrentEntry, oEntry, false, "");
                            }
                        }
                    }
                    catch (MxException)
                    {
                        errorLabel.Text = m_StrMgr.GetString(-1, "MSG_OPP_MANDATORY_FIELD_MISSING");
                        // Only a failure before the insert ends the handler. After the insert the
                        // message is set, but execution continues to the rating save.
                        if (!oppInserted)
                            return;
                    }
                }

                // The rating is written last in both modes, using the field built by
                // PrepareConfidenceRatingToSave, with the stored entry's key.
                udfAccess.Update(confidenceRatingUdfDef.Field, CurrentEntry.Key);


                // Redirects to the details page of the saved entry, passing its key under the
                // "key" name.
                Encodable enc = new Encodable(this, "key", true, CurrentEntry.Key);
                this.RedirectToMobilePage(UrlManagement.OppDetailsUrl(enc));
            }
            catch (InputDataException ex)
            {
                // Input errors show their own message. Any other exception shows the save-failure
                // text followed by the exception message.
                errorLabel.Text = ex.Message;
            }
            catch (Exception ex)
            {
                errorLabel.Text = m_StrMgr.GetString(-1, "MSG_OPP_SAVE_EXP") + ex.Message;
            }
        }

        //prep the confidencerating by setting the udf definition fields - from udf_coding or udf_value, and only add the selected one(in pcs.rating.selection.value) to the items
        //this will make it so only the selected value is saved
        private UdfDefinition PrepareConfidenceRatingToSave(UdfDefinition udfDef)
        {

            // Works on the passed definition in place and returns it. Bit 2 of UserInt is always
            // set, and bit 1 as well when no field existed and an empty one is created.
            MxField newField = udfDef.Field;

            udfDef.UserInt |= 2;
            if (udfDef.Field == null)
            {
                newField = udfDef.NewEmptyField(true);
                udfDef.UserInt |= 1;
            }

            // The field is treated as a table and emptied, so only the items added below are
            // saved.
            MxTable udf = (MxTable)newField;
            udf.Items.Clear();

            // Items are copied from a freshly read definition of field 60045 for the current
            // entry's key.
            UdfDefinitionList udfDefList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
            MyUdf ratingUdf = UdfManager.GetMyUdfByID(udfDefList, 60045);

            // Returns null only for a mandatory rating with no selection. An optional rating
            // without a selection goes on to the matching loop.
            if (CurrentEntry.Rating.Mandatory && string.IsNullOrEmpty(pcs.Rating.Selection.Value))
            {
                return null;
            }


            // Every item whose value equals the selected value is added. A selection of "3" adds
            // each item with value "3" and nothing else.
            for (int i = 0; i < ratingUdf.definition.Items.Count; i++)
            {
                if (ratingUdf.definition.Items[i].FieldValue == pcs.Rating.Selection.Value)
                {
                    udf.Items.Add(ratingUdf.definition.Items[i]);
                }
            }
            return udfDef;
        }

        //postscript
        //perform post-edit cancel directives
        /// <summary>
        /// Event: btnCancel_OnClick
        /// </summary>
        protected void btnCancel_OnClick(object sender, System.EventArgs e)
        {
            // Clears the stored return target and the new-contact session key before choosing
            // where to go.
            BackLinkManagement.ClearSubst(this);
            this.Session.Remove("__new_opp_contact_key"); 
            // An opportunity key in session wins over an address-book entry key, and each is
            // removed once used. With neither present, no redirect is made.
            if (Session["__current_opp_key"] != null)
            {
                string oppKey = Session["__current_opp_key"].ToString();
                Session.Remove("__current_opp_key");
                // The opportunity key is passed under the "parentkey" name with the flag false,
                // unlike the "key" used after saving.
                Encodable key = new Encodable(this, "parentkey", false, oppKey);
                RedirectToMobilePage(UrlManagement.OppDetailsUrl(key));
            }
            else if (Session["__current_abentry_key"] != null)
            {
                string abEntryKey = Session["__current_abentry_key"].ToString();
                Session.Remove("__current_abentry_key");
                this.RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(abEntryKey));
            }
        }

        #region Display Form
        /// <summary>
        /// Displays the form for Add/Update
        /// </summary>
        private void DisplayForm()
        {
            // In modify mode Page_Load has already created the access object, so this creates it
            // only for insert mode.
            if (eAccess == null)
            {
                eAccess = abMaster.CreateOpportunityAccess(LoginString);
            }

            OptionAccess optAccess = abMaster.CreateOptionAccess(LoginString);
            UdfDefinitionList udfDefinitionList = new UdfDefinitionList();
            bool bIsOppListEmpty = false;

            if (!bIsInsert && CurrentKey != null)
            {
                CurrentEntry = MaxData.getEntryByKey(eAccess, CurrentKey.Value);
                udfDefinitionList = dfAccess.ReadUdfDefinitionAndUdfList(CurrentEntry.Key, true);
            }
            else
            {
                // Insert mode marks the lists as empty for PrefillLists and takes custom-field
                // definitions from the user's default opportunity entry instead of a stored
                // record.
                bIsOppListEmpty = true;
                DefaultOpportunityEntry oDefaultOpp = eAccess.ReadDefaultOpportunityEntry(SessionManagement.CurrentUser(this).Key, false);
                CurrentEntry = new Opportunity(ParentKey.Value, oDefaultOpp);
                CurrentEntry.CreationDate.Value = MaxData.ParseStringToMxDateTime(System.DateTime.Now.ToShortDateString());

                //get udf list for opp
                udfDefinitionList = dfAccess.ReadUdfDefinitionAndUdfList(oDefaultOpp.Key, true);
            }

            // Refreshed before the panel controls are built around the entry.
            eAccess.RefreshMandatoryFieldProperty(CurrentEntry);

            // Now create our control for the data panel
            pcs = new Valraria.Wireless.PanelControls.Opportunities.PanelControls(ModifyDetailsPanel, CurrentEntry, m_StrMgr);

            // Field properties and list contents are set only on the first request, and the
            // definition of custom field 60045 is passed to PrefillLists.
            if (!this.IsPostBack)
            {
                MyUdf myUdf = UdfManager.GetMyUdfByID(udfDefinitionList, 60045);

                pcs.SetFieldProperties("Opportunity");
                pcs.PrefillLists(this, eAccess, optAccess, dfAccess, CurrentEntry, myUdf, bIsOppListEmpty);
            }
            // Runs after PrefillLists, so the entry's values are written into the controls last.
            DisplayOpportunity();
        }

        /// <summary>
        /// Add the item to the selection list if it is not exist, otherwise select the item
        /// </summary>
        private void SetSelectionListValue(ref SelectionList oControl, string sValue)
        {
            // Every item equal to the value is selected and all others are cleared. If none
            // matches, a new selected item is appended, showing the user display name for that
            // value, or the raw value when the lookup gives an empty string.
            bool bSelect = false;
            // Reset all
            foreach (MobileListItem oItem in oControl.Items)
            {
                oItem.Selected = false;
            }
            // Set selected/Not
            foreach (MobileListItem oItem in oControl.Items)
            {
                if (oItem.Value.CompareTo(sValue) == 0)
                {
                    oItem.Selected = true;
                    bSelect = true;
                }
            }

            if (!bSelect)
            {
                string sDisplayString = MaxData.getUserDisplayNameByKey(this, userAccess, sValue);

                if (sDisplayString == "")
                {
                    sDisplayString = sValue;
                }
                MobileListItem oItem = new MobileListItem(sDisplayString, sValue);
                oItem.Selected = true;

                oControl.Items.Add(oItem);
            }
        }


        #endregion

        #region display OPP
        /// <summary>
        /// Display Opportunity summary
        /// </summary>
        private void DisplayOpportunity()
        {
            // Mofify or Insert
            if (!bIsInsert && CurrentKey != null) // MODIFY
            {
                // Modify mode shows warnings, not errors, for a mandatory category or contact that
                // is still empty. Both use the same label, so the contact warning replaces the
                // category text.
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_MODIFY_OPP");

                // check the string from UDF if empty and show text msg
                string sCategory = dfAccess.GetFieldValue(60025, CurrentEntry.Key, ", ");
                // Category text is the value of custom field 60025 for the entry, with values
                // joined by ", ". An empty result with a mandatory category shows the warning.
                if (CurrentEntry.Category.Mandatory && sCategory == "")
                {
                    Label lblWarningMessage = (Label)ModifyDetailsPanel.Content.FindControl("warningLabel");
                    lblWarningMessage.Visible = true;
                    lblWarningMessage.Text = m_StrMgr.GetString(-1, "MSG_OPP_CATEGORY_MANDATORY");
                }

                if (CurrentEntry.ContactName.Mandatory && CurrentEntry.ContactName.Value == "")
                {
                    Label lblWarningMessage = (Label)ModifyDetailsPanel.Content.FindControl("warningLabel");
                    lblWarningMessage.Visible = true;
                    lblWarningMessage.Text = m_StrMgr.GetString(-1, "MSG_OPP_CONTACT_MANDATORY");
                }

            }
            else
            {
                // new!
                
                pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEW_OPP");
                
                // check the parent  AB entry type
                Label lblComIndCaption = (Label)ModifyDetailsPanel.Content.FindControl("lblComIndCaption");
                Label lblComInd = (Label)ModifyDetailsPanel.Content.FindControl("lblComInd");
                Label lblContactCaption = (Label)ModifyDetailsPanel.Content.FindControl("lblContactCaption");
                Label lblContact = (Label)ModifyDetailsPanel.Content.FindControl("lblContact");

                // Contact
                lblContactCaption.Text = m_StrMgr.GetString(-1, "GEN_OPP_CONTACT");

                // Parent
                lblComIndCaption.Text = m_StrMgr.GetString(-1, "GEN_OPP_COMPANY_INDIVIDUAL");
                lblComIndCaption.Visible = true;
                lblComInd.Visible = true;

                // The parent key decides the labels. For a contact parent, the company/individual
                // line shows the contact's own parent, and the contact line shows the contact.
                MxKey parentMxKey = new MxKey(ParentKey.Value);
                if (parentMxKey.IsForObject("Contact"))
                {
                    Contact argCont = (Contact)MaxData.getEntryByKey(abEntryAccess, ParentKey.Value);
                    AbEntry oParentEntry = MaxData.getEntryByKey(abEntryAccess, argCont.ParentKey.Value);
                    lblComInd.Text = oParentEntry.FullName.Value;

                    lblContactCaption.Visible = true;
                    lblContact.Visible = true;

                    lblContact.Text = argCont.FullName.Value;
                }
                else
                {
                    // For any other parent its name is shown, and a contact line appears only when
                    // a contact key was passed.
                    lblComInd .Text= MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, ParentKey.Value));

                    // Contact
                    if (this.ContactKey != null)
                    {
                        lblContactCaption.Visible = true;
                        lblContact.Visible = true;

                        lblContact.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAccess, ContactKey.Value));
                    }
                }

                // The separator placeholder is shown only in insert mode.
                PlaceHolder oBr = (PlaceHolder)ModifyDetailsPanel.Content.FindControl("BR");
                oBr.Visible = true;

                // Product
                if (Session["__new_opp_product"] != null)
                {
                    // Product and category are shown read-only from their session values;
                    // btnOk_OnClick saves them only after an insert.
                    Label lblProductsCaption = (Label)ModifyDetailsPanel.Content.FindControl("lblProductsCaption");
                    Label lblProducts = (Label)ModifyDetailsPanel.Content.FindControl("lblProducts");
                    lblProductsCaption.Visible = true;
                    lblProductsCaption.Text = m_StrMgr.GetString(-1, "FLD_OPP_PROD_SERV") + ":";

                    MxField product = (MxField)Session["__new_opp_product"];
                    lblProducts.Visible = true;
                    lblProducts.Text = product.ToString();

                }
                // Categorie
                if (Session["__new_opp_category"] != null)
                {
                    Label lblCategoriesCaption = (Label)ModifyDetailsPanel.Content.FindControl("lblCategoriesCaption");
                    Label lblCategories = (Label)ModifyDetailsPanel.Content.FindControl("lblCategories");
                    lblCategoriesCaption.Visible = true;
                    lblCategoriesCaption.Text = m_StrMgr.GetString(-1, "FLD_OPP_CATEGORIES") + ":";

                    MxField categories = (MxField)Session["__new_opp_category"];
                    lblCategories.Visible = true;
                    lblCategories.Text = categories.ToString();
                }
            }

            pcs.Objective.Text = CurrentEntry.Objective.Value;

            //if mysterious phone that reports self as unknown/blackberry, use the textarea description html control
            //why don't they like the wml control?
            System.Web.Mobile.MobileCapabilities oCap = (System.Web.Mobile.MobileCapabilities)Request.Browser;
            // Same browser test as in btnOk_OnClick, because the description control shown here
            // must be the one read on submit.
            bool iMysteriousPhone = oCap.Browser.ToUpper().Contains("UNKNOWN") || (oCap.Browser.ToUpper().Contains("BLACKBERRY"));
            if (iMysteriousPhone)
            {
                pcs.Description.Visible = false;
                ((HtmlTextArea)ModifyDetailsPanel.Content.FindControl("textareaDescription")).Value = CurrentEntry.Comment.Value;
            }
            else
            {
                pcs.Description.TextValue = CurrentEntry.Comment.Value;
                ((HtmlTextArea)ModifyDetailsPanel.Content.FindControl("textareaDescription")).Visible = false;
            }

            //label for confidence rating
            pcs.LabelRating.Text = m_StrMgr.GetString(-1, "FLD_OPP_CONFIDENCE_RATING");

            // A mandatory rating gets " (*)" before the colon, giving text of the form "Rating
            // (*):".
            if (CurrentEntry.Rating.Mandatory)
            {
                pcs.LabelRating.Text += " (*)";
            }
            pcs.LabelRating.Text += ":";

            // check if scheduled
            bool is_scheduled = eAccess.ReadIsOpportunityScheduled(CurrentEntry.Key);

            // if scheduled, then we need to disable stage, next_action, start_date, cost
            if (is_scheduled)
            {
                // For a scheduled opportunity, stage, start date and cost are hidden.
                // btnOk_OnClick checks these Visible flags before writing the matching fields.
                pcs.LabelStage.Visible = false;
                pcs.Stage.Visible = false;

                // Next action stays visible when it already has a value.
                if (string.IsNullOrEmpty(CurrentEntry.NextAction.Value))
                {
                    pcs.LabelNextAction.Visible = false;
                    pcs.NextAction.Visible = false;
                }

                pcs.LabelStartDate.Visible = false;
                pcs.StartMonth.Visible = false;
                pcs.StartDay.Visible = false;
                pcs.StartYear.Visible = false;

                pcs.LabelCost.Visible = false;
                pcs.Cost.Visible = false;
            }

            // Budget Revenue 
            string sFriendlyCurrencyName = "";
            string sCurrencyPrefix = "";
            string sCorporateCurrencyPrefix = "";
            // Without currency data the revenue and cost use Common.WriteCurrency. With it, they
            // are prefixed strings in the portal culture.
            bool bHaveCurrencyData = GetCurrencyInfo(CurrentEntry.RevenueCurrencyKey.ToString(), ref sFriendlyCurrencyName, ref sCurrencyPrefix, ref sCorporateCurrencyPrefix);
            string sRawCulture = MaxData.GetPortalCultureString(this);
            if (!bHaveCurrencyData)
            {
                if (CurrentEntry.Status.Value > 2/* WON LOST Undefined.... */)
                {
                    pcs.Revenue.Text = Common.WriteCurrency(this, CurrentEntry.ActualRevenue.Value);
                }
                else
                {
                    pcs.Revenue.Text = Common.WriteCurrency(this, CurrentEntry.ForecastRevenue.Value);
                }


                pcs.Cost.Text = Common.WriteCurrency(this, CurrentEntry.Cost.Value);
            }
            else
            {
                //International Currency support
                if (sCurrencyPrefix.CompareTo(sCorporateCurrencyPrefix) != 0)
                {
                    // Revenue uses the opportunity's currency prefix, with actual revenue for
                    // statuses above 2 and forecast revenue otherwise.
                    if (CurrentEntry.Status.Value > 2/* WON LOST Undefined.... */)
                    {
                        pcs.Revenue.Text = MxDouble.ToCurrencyString(CurrentEntry.ActualRevenue.Value, sRawCulture, sCurrencyPrefix);
                    }
                    else
                    {
                        pcs.Revenue.Text = MxDouble.ToCurrencyString(CurrentEntry.ForecastRevenue.Value, sRawCulture, sCurrencyPrefix);
                    }
                }
                else if (CurrentEntry.Status.Value > 2/* WON LOST Undefined.... */)
                {
                    pcs.Revenue.Text = MxDouble.ToCurrencyString(CurrentEntry.ActualRevenue.Value, sRawCulture, sCurrencyPrefix);
                }
                else
                {
                    pcs.Revenue.Text = MxDouble.ToCurrencyString(CurrentEntry.ForecastRevenue.Value, sRawCulture, sCurrencyPrefix);
                }

                // Cost is always shown with the corporate currency prefix.
                pcs.Cost.Text = MxDouble.ToCurrencyString(CurrentEntry.Cost.Value, sRawCulture, sCorporateCurrencyPrefix);

            }

        }

        /// <summary>
        ///  Get the currency name and prefix from a currency key
        /// </summary>
        /// <returns>true iff we can get any valid currency information from the data base..</returns>
        private bool GetCurrencyInfo(
            string sCurrencyKey,
            ref string sCurrencyFriendlyName,
            ref string sCurrencyPrefix,
            ref string sCorporateCurrencyPrefix)
        {
            // All outputs start empty, so a false result leaves them empty.
            bool bHaveCurrencyData = true;

            sCurrencyFriendlyName = "";
            sCurrencyPrefix = "";
            sCorporateCurrencyPrefix = "";

            // First read the corporate currency name
            string CorporateCurrencyKey = "";
            CorporateCurrencyKey = eAccess.ReadCorporateCurrencyKey();

            // An empty corporate key means there is no currency data: the method returns false and
            // reads nothing else.
            if (CorporateCurrencyKey.Length > 0)
            {
                string OldCurrencyKey = sCurrencyKey;

                // An opportunity without its own currency key falls back to the corporate
                // currency, so both prefixes then come from the same currency.
                if (0 == OldCurrencyKey.Length)
                {
                    OldCurrencyKey = CorporateCurrencyKey.ToString();
                }

                // read the friendly name of the currency for this opportunity
                // this is an integer look-up list
                AddressBookMaster abMaster = SessionManagement.ABMaster(this);
                string sLogin = SessionManagement.LoginString(this);
                OptionAccess opAccess = abMaster.CreateOptionAccess(sLogin);

                // The friendly name is the display value of the first option whose field value
                // equals the key. With no match it stays empty.
                OptionList oOptList = MaxData.ReadOptionList(this, opAccess, new Opportunity().RevenueCurrencyKey);
                foreach (Option oOpt in oOptList)
                {
                    if (oOpt.FieldValue.CompareTo(OldCurrencyKey) == 0)
                    {
                        sCurrencyFriendlyName = oOpt.DisplayValue.ToString();
                        break;
                    }
                }

                // read the each currency's prefix name
                sCurrencyPrefix = eAccess.ReadCurrencyPrefix(OldCurrencyKey);
                // The corporate prefix is read separately, so DisplayOpportunity can format cost
                // in the corporate currency.
                sCorporateCurrencyPrefix = eAccess.ReadCurrencyPrefix(CorporateCurrencyKey);
            }
            else
            {
                bHaveCurrencyData = false;
            }


            return bHaveCurrencyData;
        }

        #endregion




        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, which raises the page's Init event.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
        }
        #endregion
    }
}
