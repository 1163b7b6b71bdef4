/*
 * Binds the controls of an opportunity edit panel by fixed IDs, fills its date and choice lists,
 * and sets visibility, length limits and label text from field metadata. The constructor pairs
 * each field-bound label and input with an Opportunity field in ControlList. PrefillLists fills
 * the lists without using those pairs. SetFieldProperties walks the pairs and hands each one to an
 * overload chosen by control type. The date lists, Rating, LabelRating and Header are never
 * paired, so SetFieldProperties leaves them alone.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI.MobileControls;
using Valraria.Data;
using Valraria.Wireless;
using Valraria.Wireless.DetailsOutput;
using Valraria.Administrator;
using MiveNex;

namespace Valraria.Wireless.PanelControls.Opportunities
{
    public class PanelControls
    {
        /// <summary>
        /// These IDs must match the panel markup. A missing ID leaves the field null, and a control
        /// of another type throws InvalidCastException at its cast in the constructor.
        /// </summary>
        private const string HEADER_CTRL_ID = "header";
        private const string OBJECTIVE_CTRLLBL_ID = "lblObjective";
        private const string OBJECTIVE_CTRL_ID = "txtObjective";
        private const string DESCRIPTION_CTRLLBL_ID = "lblDescription";
        private const string DESCRIPTION_CTRL_ID = "txtDescription";
        private const string STAGE_CTRLLBL_ID = "lblStage";
        private const string STAGE_CTRL_ID = "ddlStage";
        private const string RATING_CTRLLBL_ID = "lblRating";
        private const string RATING_CTRL_ID = "ddlRating";
        private const string START_DATE_CTRLLBL_ID = "lblStartDate";
        private const string START_MONTH_CTRL_ID = "ddlStartMonth";
        private const string START_DAY_CTRL_ID = "ddlStartDay";
        private const string START_YEAR_CTRL_ID = "ddlStartYear";
        private const string CLOSE_DATE_CTRLLBL_ID = "lblCloseDate";
        private const string CLOSE_MONTH_CTRL_ID = "ddlCloseMonth";
        private const string CLOSE_DAY_CTRL_ID = "ddlCloseDay";
        private const string CLOSE_YEAR_CTRL_ID = "ddlCloseYear";
        private const string NEXT_ACTION_CTRLLBL_ID = "lblNextAction";
        private const string NEXT_ACTION_CTRL_ID = "ddlNextAction";
        private const string REVENUE_CTRLLBL_ID = "lblRevenue";
        private const string REVENUE_CTRL_ID = "txtRevenue";
        private const string COST_CTRLLBL_ID = "lblCost";
        private const string COST_CTRL_ID = "txtCost";

        /// <summary>
        /// Each entry is an object[2] holding a field (an MxField, or a string for the special-case
        /// overloads) and then the control it governs.
        /// </summary>
        protected ArrayList ControlList;

        /// <summary>
        /// SetFieldProperties reads Status from this stored opportunity, not from the opportunity
        /// passed to PrefillLists.
        /// </summary>
        private Opportunity opp;
        private StrResourceMgr m_StrMgr;

        public Label Header;
        public Label LabelObjective;
        public TextBox Objective;
        public Label LabelDescription;
        public MultiLineInput Description;
        public Label LabelStage;
        public SelectionList Stage;
        public Label LabelRating;
        public SelectionList Rating;
        public Label LabelStartDate;
        public SelectionList StartMonth;
        public SelectionList StartDay;
        public SelectionList StartYear;
        public Label LabelCloseDate;
        public SelectionList CloseMonth;
        public SelectionList CloseDay;
        public SelectionList CloseYear;
        public Label LabelNextAction;
        public SelectionList NextAction;
        public Label LabelRevenue;
        public TextBox Revenue;
        public Label LabelCost;
        public TextBox Cost;

        /// <summary>
        /// Replaces ControlList with an empty list, so calling it again after construction drops
        /// every pair.
        /// </summary>
        public void Const()
        {
            ControlList = new System.Collections.ArrayList();
        }

        public PanelControls(Panel panel, Opportunity currentOpp, StrResourceMgr strResourceMgr)
        {
            opp = currentOpp;
            // ToString is called on the session value, so the session must hold this key before
            // construction.
            opp.SetFieldLabels(HttpContext.Current.Session["__CurrentAddrBookKey__"].ToString());
            m_StrMgr = strResourceMgr;

            // The list must exist before the first Add below.
            Const();

            Header = (Label)panel.Content.FindControl(HEADER_CTRL_ID);

            LabelObjective = (Label)panel.Content.FindControl(OBJECTIVE_CTRLLBL_ID);
            // Each field is paired twice, once with its label and once with its input, so
            // SetFieldProperties handles it for both controls.
            ControlList.Add(new object[] { opp.Objective, LabelObjective });

            LabelDescription = (Label)panel.Content.FindControl(DESCRIPTION_CTRLLBL_ID);
            ControlList.Add(new object[] { opp.Comment, LabelDescription });

            LabelStage = (Label)panel.Content.FindControl(STAGE_CTRLLBL_ID);
            // The Stage label and list are paired with opp.Rating, so their visibility and label
            // text come from that field's metadata.
            ControlList.Add(new object[] { opp.Rating, LabelStage });

            // LabelRating and the Rating list are not paired, so their visibility and text come
            // from the markup alone.
            LabelRating = (Label)panel.Content.FindControl(RATING_CTRLLBL_ID);

            LabelStartDate = (Label)panel.Content.FindControl(START_DATE_CTRLLBL_ID);
            ControlList.Add(new object[] { opp.StartDate, LabelStartDate });

            LabelCloseDate = (Label)panel.Content.FindControl(CLOSE_DATE_CTRLLBL_ID);
            ControlList.Add(new object[] { opp.CloseDate, LabelCloseDate });

            LabelNextAction = (Label)panel.Content.FindControl(NEXT_ACTION_CTRLLBL_ID);
            ControlList.Add(new object[] { opp.NextAction, LabelNextAction });

            LabelRevenue = (Label)panel.Content.FindControl(REVENUE_CTRLLBL_ID);
            ControlList.Add(new object[] { opp.ForecastRevenue, LabelRevenue });

            LabelCost = (Label)panel.Content.FindControl(COST_CTRLLBL_ID);
            ControlList.Add(new object[] { opp.Cost, LabelCost });

            Objective = (TextBox)panel.Content.FindControl(OBJECTIVE_CTRL_ID);
            ControlList.Add(new object[] { opp.Objective, Objective });

            Description = (MultiLineInput)panel.Content.FindControl(DESCRIPTION_CTRL_ID);
            ControlList.Add(new object[] { opp.Comment, Description });

            Stage = (SelectionList)panel.Content.FindControl(STAGE_CTRL_ID);
            ControlList.Add(new object[] { opp.Rating, Stage });

            Rating = (SelectionList)panel.Content.FindControl(RATING_CTRL_ID);

            // None of the six date lists is paired; only LabelStartDate and LabelCloseDate get
            // metadata.
            StartMonth = (SelectionList)panel.Content.FindControl(START_MONTH_CTRL_ID);
            StartDay = (SelectionList)panel.Content.FindControl(START_DAY_CTRL_ID);
            StartYear = (SelectionList)panel.Content.FindControl(START_YEAR_CTRL_ID);
            CloseMonth = (SelectionList)panel.Content.FindControl(CLOSE_MONTH_CTRL_ID);
            CloseDay = (SelectionList)panel.Content.FindControl(CLOSE_DAY_CTRL_ID);
            CloseYear = (SelectionList)panel.Content.FindControl(CLOSE_YEAR_CTRL_ID);

            NextAction = (SelectionList)panel.Content.FindControl(NEXT_ACTION_CTRL_ID);
            ControlList.Add(new object[] { opp.NextAction, NextAction });
            
            Revenue = (TextBox)panel.Content.FindControl(REVENUE_CTRL_ID);
            ControlList.Add(new object[] { opp.ForecastRevenue, Revenue });

            Cost = (TextBox)panel.Content.FindControl(COST_CTRL_ID);
            ControlList.Add(new object[] { opp.Cost, Cost });

        }

        /// <summary>
        /// The date lists are only appended to, while Stage, Rating and NextAction are cleared
        /// first, so a second call duplicates the date items.
        /// </summary>
        public void PrefillLists(MobilePage page, OpportunityAccess oppAccess, OptionAccess optionAccess, DetailFieldAccess dfAccess, Opportunity opp, MyUdf confidenceRating, bool newOpp)
        {
            String[] monthNames = Common.GetAbreviatedMonthNames();
            
            // For a new opportunity longDate stays Now and the flag stays false, so the start date
            // defaults to today. A start date that fails to parse sets the flag, and no start item
            // is explicitly selected.
            DateTime longDate = DateTime.Now;
            DateTime shortDate = new DateTime();
            bool bStartDate = false;
            bool bCloseDate = false;

            try
            {
                if (!newOpp)
                {
                    //parse start date
                    longDate = DateTime.Parse(opp.StartDate.Value);
                }
            }
            catch
            {
                bStartDate = true;
            }

            // The close date is parsed for new opportunities too. On failure shortDate keeps the
            // default DateTime, whose year 1 never raises the year range below.
            try
            {
                //parse close date
                shortDate = DateTime.Parse(opp.DisplayCloseDate.Value);
            }
            catch
            {
                bCloseDate = true;
            }

            // The leading empty item shifts every index by one, so month number i sits at index i;
            // March is at index 3.
            StartMonth.Items.Add("");
            CloseMonth.Items.Add("");
            int i = 1;
            
            // Empty month names are skipped without counting, so i stays the real month number.
            foreach (String month in monthNames)
            {
                if (0 < month.Length)
                {
                    StartMonth.Items.Add(month);
                    CloseMonth.Items.Add(month);
                    if (!bStartDate)
                    {
                        if (longDate.Month == i)
                        {
                            StartMonth.SelectedIndex = i;
                        }
                    }
                    if (!bCloseDate)
                    {
                        if (shortDate.Month == i)
                        {
                            CloseMonth.SelectedIndex = i;
                        }
                    }
                    i++;
                }
            }

            StartDay.Items.Add("");
            CloseDay.Items.Add("");
            // Days 1 to 31 are listed whatever the month.
            for (i = 1; i <= 31; i++)
            {
                StartDay.Items.Add(i.ToString());
                CloseDay.Items.Add(i.ToString());
                if (!bStartDate)
                {
                    if (longDate.Day == i)
                    {
                        StartDay.SelectedIndex = i;
                    }
                }
                if (!bCloseDate)
                {
                    if (shortDate.Day == i)
                    {
                        CloseDay.SelectedIndex = i;
                    }
                }
            }

            StartYear.Items.Add("");
            CloseYear.Items.Add("");
            // The range runs from offset 00 to the latest of the current, start and close years. A
            // close year two past the current one still gets an item, and years before 2000 give
            // negative offsets that are never selected.
            for (i = 0; i <= Math.Max(DateTime.Now.Year, Math.Max(longDate.Year, shortDate.Year)) - 2000; i++)
            {
                StartYear.Items.Add(i.ToString(m_StrMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                CloseYear.Items.Add(i.ToString(m_StrMgr.GetString(-1, "GEN_STR_FROMAT_00")));
                if (!bStartDate)
                {
                    if ((longDate.Year - 2000) == i)
                    {
                        // The extra 1 skips the empty item: offset 5 sits at index 6.
                        StartYear.SelectedIndex = i + 1;
                    }
                }
                if (!bCloseDate)
                {
                    if ((shortDate.Year - 2000) == i)
                    {
                        CloseYear.SelectedIndex = i + 1;
                    }
                }
            }


            //prefill probability of closing selection list
            OptionList optionList =
                optionAccess.ReadList(opp.ProbabilityClosing, false);
            // The options are ordered by integer value before they are listed.
            optionList = MaxData.SortOptionListByIntegerValue(optionList, true);
            MobileListItem item;
            Stage.Items.Clear();
            foreach (Option option in optionList)
            {
                item = new MobileListItem(option.DisplayValue, option.FieldValue);
                // Stage matches on display text against opp.Rating.Value, not on field value. It
                // has no empty item, so no item is explicitly selected when no text matches.
                if (item.Text == opp.Rating.Value)
                {
                    item.Selected = true;
                }
                Stage.Items.Add(item);
            }

            //prefill confidence rating selection list
            OptionList udfOptions =
                MaxData.SortUdfTableItems(confidenceRating.definition);
            Rating.Items.Clear();
            // The empty first item stands for no rating. Selection compares display text with
            // confidenceRating.DisplayValue.
            Rating.Items.Add(new MobileListItem("", ""));
            foreach (Option option in udfOptions)
            {
                item = new MobileListItem(option.DisplayValue, option.FieldValue);
                if (item.Text == confidenceRating.DisplayValue)
                {
                    item.Selected = true;
                }
                Rating.Items.Add(item);
            }

            //prefill next type list
            OptionList nextTypeList =
                optionAccess.ReadList(opp.NextAction, false);
            NextAction.Items.Clear();
            NextAction.Items.Add(new MobileListItem("", ""));
            foreach (Option option in nextTypeList)
            {
                item = new MobileListItem(option.DisplayValue, option.FieldValue);
                // Unlike Stage and Rating, NextAction selects by field value.
                if (item.Value == opp.NextAction.Value)
                {
                    item.Selected = true;
                }
                NextAction.Items.Add(item);
            }
            // A count of 1 means only the empty item was added, that is, no options exist.
            // SetFieldProperties sets Visible on both controls again, so calling it afterwards
            // overrides this.
            if (NextAction.Items.Count == 1)
            {
                LabelNextAction.Visible = false;
                NextAction.Visible = false;
            }
        }

        public void SetFieldProperties(String sEntityType)
        {
            // One omission string for the entity type is shared by every visibility check below.
            String fieldOmissionString = DetailsOutputAssistant.GetFieldOmissionString(sEntityType);
            foreach (object[] objArr in ControlList)
            {
                MxField field = null;
                String sField = "";
                // The first element's runtime type name chooses the path. A string goes to the
                // special-case overloads, which hide the control, and anything else is cast to
                // MxField.
                if (objArr.GetValue(0).GetType().ToString().CompareTo("System.String") == 0)
                {
                    sField = objArr.GetValue(0).ToString();
                }
                else
                {
                    field = (MxField)objArr.GetValue(0);
                }
                // TextBox is matched with is, which includes subclasses. The other two are matched
                // by type-name suffix. A control that passes none of the three checks is left
                // untouched.
                if (objArr.GetValue(1) is TextBox)
                {
                    if (field == null)
                    {
                        SetFieldProperties(sField, fieldOmissionString, (TextBox)objArr.GetValue(1));
                    }
                    else
                    {
                        SetFieldProperties(field, fieldOmissionString, (TextBox)objArr.GetValue(1));
                    }
                }
                else if (objArr.GetValue(1).GetType().ToString().EndsWith("SelectionList"))
                {
                    if (field == null)
                    {
                        SetFieldProperties(sField, fieldOmissionString, (SelectionList)objArr.GetValue(1));
                    }
                    else
                    {
                        SetFieldProperties(field, fieldOmissionString, (SelectionList)objArr.GetValue(1));
                    }
                }
                else if (objArr.GetValue(1).GetType().ToString().EndsWith("Label"))
                {
                    if (field == null)
                    {
                        SetFieldProperties(sField, fieldOmissionString, (Label)objArr.GetValue(1));
                    }
                    else
                    {
                        SetFieldProperties(field, fieldOmissionString, (Label)objArr.GetValue(1));
                    }
                }
            }
        }

        private void SetFieldProperties(MxField oField, String sFieldOmissionString, SelectionList oDdl)
        {
            // Visibility depends on whether the field is mandatory, its name and the omission
            // string.
            oDdl.Visible = DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);
        }
        private void SetFieldProperties(String sSpecialCaseString, String sFieldOmissionString, SelectionList oDdl)
        {
            oDdl.Visible = false;
        }
        private void SetFieldProperties(MxField oField, String sFieldOmissionString, TextBox oTextBox)
        {
            // Fields that are not MxString fail the cast. The catch keeps them at 255 characters.
            int iMaximumCharacters = 255;
            //Not every field bound to a textbox is a string field.
            try
            {
                iMaximumCharacters = ((MxString)oField).MaximumCharacters;
            }
            catch (Exception){
                iMaximumCharacters = 255;
            }
            // Visibility uses the same test as the other overloads. MaxLength is then set from the
            // string field's limit, or 255.
            oTextBox.Visible = DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);
            oTextBox.MaxLength = iMaximumCharacters;
        }

        private void SetFieldProperties(String sSpecialCaseString, String sFieldOmissionString, TextBox oTextBox)
        {
            // Special-case text boxes are hidden but still get the 255 limit.
            oTextBox.Visible = false;
            oTextBox.MaxLength = 255;
        }

        private void SetFieldProperties(MxField oField, String sFieldOmissionString, Label oLabel)
        {
            oLabel.Visible = DetailsOutputAssistant.IsFieldVisible(oField.Mandatory, oField.FieldName, sFieldOmissionString);
            String s = oField.FieldLabel;

            // The text is replaced only when the metadata has a label; otherwise the markup text
            // stays.
            if (0 < s.Length)
            {
                if (oField.FieldName == "StartDate")
                {
                    s = m_StrMgr.GetString(-1, "FLD_OPP_START_DATE");
                }
                if (oField.FieldName == "CloseDate")
                {
                    s = m_StrMgr.GetString(-1, "FLD_OPP_CLOSE_DATE");
                }
                if (oField.FieldName == "ForecastRevenue")
                {
                    // Status values above 2 use the actual-revenue text: 3 gives actual, 2 gives
                    // forecast.
                    if (2 < opp.Status.Value)
                    {
                        s = m_StrMgr.GetString(-1, "FLD_OPP_ACTUAL_REVENUE");
                    }
                    else
                    {
                        s = m_StrMgr.GetString(-1, "FLD_OPP_FORECAST_REVENUE");
                    }
                }
                // Mandatory fields get the marker, except a field named Rating, and every label
                // ends with a colon. A mandatory field labelled Cost becomes Cost, then the
                // marker, then ":".
                if (oField.FieldName != "Rating")
                {
                    if (oField.Mandatory)
                    {
                        s += m_StrMgr.GetString(-1, "FLD_ABOOK_MARK_SIGN");
                    }
                }
                s += ":";
                oLabel.Text = s;
            }
        }

        /// <summary>
        /// Special-case labels are only hidden. s starts empty, so the label text is left as it
        /// was.
        /// </summary>
        private void SetFieldProperties(String sSpecialCaseString, String sFieldOmissionString, Label oLabel)
        {
            String s = "";

            bool bMandatory = false;
            oLabel.Visible = false;

            if (0 < s.Length)
            {
                if (bMandatory)
                {
                    s += m_StrMgr.GetString(-1, "FLD_ABOOK_STAR_SIGN");
                }
                s += ":";
                oLabel.Text = s;
            }
        }
    }
}
