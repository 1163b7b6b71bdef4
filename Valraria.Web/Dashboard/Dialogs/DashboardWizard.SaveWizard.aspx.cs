/*
 * Builds the activity field lists and product and category table fields for the dashboard wizard,
 * handles its button and radio events, and saves the wizard's work when it finishes. The finish
 * handler calls SaveWizard, which uses the number in the CurrentPage hidden field to pick which
 * steps run, in this order: dashboard details, indicator properties and type, the full indicator
 * with its metric, click-through settings, and a final save of the whole dashboard. Each step
 * reads and writes the DashboardProperties object kept in Session under dashboardToUse, and copies
 * it to "dashboardProperties" when that key differs. The newDashboard and modified flags set
 * during saving decide the value handed back to the opener window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Drawing.Printing;

using Valraria.Web;
using Valraria;
using Valraria.Data;

using BrileDor;

using Valraria.Dashboard.Dialogs.UDF;

namespace Valraria.Dashboard.Dialogs
{
    public partial class DashboardWizard : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        #region More Activities

        //indiciate showing main activity tasks or appointment
        //only for Task, Appointment, Task and appointment
        private void LoadActivitiesFields(DropDownList ddl, string selectedValue)
        {
            // Both objects supply field names and labels for the list below. SetFieldLabels needs
            // the address book key from Session, so a missing "currentAddressBookKey" entry makes
            // ToString throw a NullReferenceException before anything is added.
            Task tk = new Task();
            Appointment apt = new Appointment();

            tk.SetFieldLabels(Session["currentAddressBookKey"].ToString());
            apt.SetFieldLabels(Session["currentAddressBookKey"].ToString());
            // The branch follows the activity type dropdown, not a parameter. Items are appended
            // to whatever ddl already holds, so the caller must clear it if it is refilled. A
            // value matching none of the three cases adds nothing.
            switch (ddlActivities.SelectedValue)
            {
                //they are current activity custom view
                case APPOINTMENTS:
                    // Only the subject value comes from the appointment's own field name;
                    // location, resources and the date fields use fixed value strings.
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_SUBJECT"), apt.Text.FieldName));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_LOCATION"), "Location"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_RESOURCES"), "Resources"));
                    ddl.Items.Add(new ListItem(apt.Priority.FieldLabel, apt.Priority.FieldName));
                    ddl.Items.Add(new ListItem(apt.Completed.FieldLabel, apt.Completed.FieldName));
                    ddl.Items.Add(new ListItem(apt.Private.FieldLabel, apt.Private.FieldName));

                    // Date, From and Until are fixed value names with localized labels, not field
                    // names read from the appointment object.
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_DATE"), "Date"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_FROM"), "From"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_UNTIL"), "Until"));

                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("FLD_APPT_PROD_SERV"), "Products"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("FLD_APPT_CATEGORY"), "Categories"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_USERS"), "Users"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_AB_ENTRY_NAME"), "ABEntryName"));
                    break;
                // For tasks the activity, priority, completed, personal and assigned-to values
                // come from the task object's field names. Date, time and entry name are fixed
                // strings.
                case TASKS:
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_DATE"), "Date"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_TIME"), "Time"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_ACTIVITY"), tk.Text.FieldName));
                    ddl.Items.Add(new ListItem(tk.Priority.FieldLabel, tk.Priority.FieldName));
                    ddl.Items.Add(new ListItem(tk.Completed.FieldLabel, tk.Completed.FieldName));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_PERSONAL"), tk.PersonalActivity.FieldName));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_ASSIGNED_TO"), tk.Owner.FieldName));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_AB_ENTRY_NAME"), "ABEntryName"));
                    break;

                //current activity upcoming activity
                case APPOINTMENTS_AND_TASKS:
                    // The combined list takes only labels from the task object. Every value here
                    // is a fixed string such as "Priority" or "Completed", not a task field name.
                    ddl.Items.Add(new ListItem(tk.Priority.FieldLabel, "Priority"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_DATE"), "Date"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_TIME_START_TIME"), "Time"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_ACTIVITY_SUBJECT"), "ActivitySubject"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_PERSONAL_PRIVATE"), "PersonalPrivate"));
                    ddl.Items.Add(new ListItem(tk.Completed.FieldLabel, "Completed"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_USERS"), "Users"));
                    ddl.Items.Add(new ListItem(m_StrMgr.GetString("GEN_TEXT_AB_ENTRY_NAME"), "ABEntryName"));
                    break;
            }
            // Selection runs only after the list is filled, so the stored value can be matched
            // against the new items.
            SelectDropDownListItem(ddl, selectedValue);
        }
       
        /// <summary>
        /// Only the TASKS value disables the activity controls. Appointments, the combined type and
        /// any other value re-enable them.
        /// </summary>
        protected void ddlActivities_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            //only for tasks type selected checkboxes are disabled.
            if (ddlActivities.SelectedValue == TASKS)
            {
                EnableActivitiesControls(false);
            }
            else
            {
                EnableActivitiesControls(true);
            }
        }

        // get udf keys for products and categories
        private void GetProductAndCategoryKeys(string selectedProducts, string selectedCategories)
        {
            // Pipe characters are stripped from the products string only; the categories string is
            // split as given. Example: "A|,| B" becomes "A, B" and splits into "A" and " B". The
            // trim at comparison time then matches "B".
            selectedProducts = selectedProducts.Replace("|", "");
            string[] strProduct = selectedProducts.Split(',');
            // An empty categories string splits into one empty element, so it can only match an
            // option whose display value is empty.
            string[] strCategory = selectedCategories.Split(',');

            CSCase cscs = new CSCase();
            cscs.SetFieldLabels(Session["currentAddressBookKey"].ToString());
            // Reads the table field definitions for "CSCASE". A null or empty result stops the
            // method with a localized exception before any key is set.
            UdfDefinitionList defs = UdfManager.ReadUdfDefinitionList(Session, dfAccess, "CSCASE", string.Empty);

            if (defs == null || defs.Count == 0)
            {
                throw new Exception(m_StrMgr.GetString("MSG_CS_SEARCH_READ_DETAIL_FLD"));
            }

            // The list is stored in Session under a key built from the case key. The fields filled
            // below on these same definition objects can then be reached from the session.
            Session[UDFSessionID.DefineSystemUDFSessionID(cscs.Key)] = defs;
            // Only definitions whose TypeId equals the product or category type ID are touched.
            // For each one, the table field is cleared, its key recorded and the matching options
            // added. The loop ends early once both keys are known.
            foreach (UdfDefinition def in defs)
            {
                if (def.TypeId == ProductUDFTypeID)
                {
                    // The old selection is cleared before matching, so the table holds only
                    // options named in the current input string.
                    ClearTableUdf(def);
                    this.ProductUDFKey = def.Key;
                    if (def.Field == null)
                    {
                        def.NewEmptyField(true);
                        // Sets the lowest bit and keeps the others, so UserInt 4 becomes 5 and 5
                        // stays 5.
                        def.UserInt = def.UserInt | 1;
                        //set it is added udf define list
                    }
                    // Every option is compared with every trimmed name. A name listed twice, as in
                    // "A, A", adds the same option twice.
                    foreach (Option op in def.Items)
                    {
                        for (int i = 0; i < strProduct.Length; i++)
                        {
                            if (strProduct[i].Trim() == op.DisplayValue)
                                ((MxTable)def.Field).Items.Add(op);
                        }
                    }
                    // The break relies on CategoryUDFKey being string.Empty until a category
                    // definition sets it. A key left from an earlier call also ends the loop here.
                    if (this.CategoryUDFKey != string.Empty)
                        break;
                    // Skips the category test for this definition, since it has already matched
                    // the product type.
                    continue;
                }
                if (def.TypeId == CategoryUDFTypeID)
                {
                    ClearTableUdf(def);
                    this.CategoryUDFKey = def.Key;
                    if (def.Field == null)
                    {
                        def.NewEmptyField(true);
                        def.UserInt = def.UserInt | 1;
                        //set it is added udf define list
                    }
                    foreach (Option op in def.Items)
                    {
                        for (int i = 0; i < strCategory.Length; i++)
                        {
                            if (strCategory[i].Trim() == op.DisplayValue)
                                ((MxTable)def.Field).Items.Add(op);
                        }
                    }
                    // Mirrors the product branch: the loop stops once the product key is also
                    // known.
                    if (this.ProductUDFKey != string.Empty)
                        break;
                }
            }
            // Both keys must be non-empty after the loop, so a missing product or category
            // definition throws a localized exception. The definitions have already been stored in
            // Session by this point.
            if (string.Empty == CategoryUDFKey || string.Empty == ProductUDFKey)
            {
                throw new Exception(m_StrMgr.GetString("MSG_CS_SEARCH_UNABLE_FIND_KEY"));
            }
        }

        /// <summary>
        /// Does nothing for a null definition or a definition without a field. The cast assumes a
        /// table field, so a field of another type throws InvalidCastException.
        /// </summary>
        private void ClearTableUdf(UdfDefinition UdfDef)
        {
            if (UdfDef == null || UdfDef.Field == null)
                return;
            MxTable tblUDF = (MxTable)UdfDef.Field;
            tblUDF.Items.Clear();
        }

        /// <summary>
        /// Wires the button to the client function ShowTableUDFValue in 'search' mode. An empty or
        /// null udfKey leaves the button untouched.
        /// </summary>
        private void AssignUDFButtonsEx(TextBox udfField, Button udfButton,
            string udfKey, string entryKey)
        {
            if (string.IsNullOrEmpty(udfKey))
            {
                return;
            }
            // Keys are URL-encoded before being placed in single quotes, so a space becomes "+"
            // (an entry key "a b" is passed as 'a+b'). The text box ClientID is inserted as is.
            string strScript = "return ShowTableUDFValue('" + Server.UrlEncode(entryKey) +
                "', '" + Server.UrlEncode(udfKey) +
                "','search','" + udfField.ClientID + "');";

            udfButton.Attributes.Add("onclick", strScript);
            udfButton.Attributes.Add("style", "cursor:hand");
        }

        /// <summary>
        /// Same as the other overload, but adds the related field's URL-encoded key and client ID
        /// as the fourth and fifth arguments. The client function can then link this field to
        /// another one.
        /// </summary>
        private void AssignUDFButtonsEx(TextBox udfTextField, Button udfButton,
            string udfKey, TextBox relatedUdfField, string relatedUdfKey,
            string entryKey)
        {
            if (string.IsNullOrEmpty(udfKey))
            {
                return;
            }
            // Placeholders {0} to {4} are, in order: entry key, field key, this text box ID,
            // related field key and related text box ID.
            string strScript = "return ShowTableUDFValue('{0}', '{1}','search','{2}', '{3}', '{4}');";
            strScript = string.Format(strScript, Server.UrlEncode(entryKey),
                Server.UrlEncode(udfKey), udfTextField.ClientID, Server.UrlEncode(relatedUdfKey),
                relatedUdfField.ClientID);

            udfButton.Attributes.Add("onclick", strScript);
            udfButton.Attributes.Add("style", "cursor:hand");
        }
       
       
        #endregion
      

        #region Events Section
        /// <summary>
        /// The hidden UdfNewValue holding the text "null" leaves the products box as it is. Any
        /// other value, including an empty one, replaces the box text.
        /// </summary>
        private void btnProducts_Click(object sender, System.EventArgs e)
        {
            if (UdfNewValue.Value != "null")
            {
                this.txtProducts.Text = UdfNewValue.Value;
            }
        }

        /// <summary>
        /// Same rule as the products handler, applied to the categories box.
        /// </summary>
        private void btnCategories_Click(object sender, System.EventArgs e)
        {
            if (UdfNewValue.Value != "null")
            {
                this.txtCategories.Text = UdfNewValue.Value;
            } 
        }

        /// <summary>
        /// Next is disabled only while rbDone is checked. Any other choice in the group enables it
        /// again.
        /// </summary>
        protected void groupConfigured_OnCheckedChanged(object sender, EventArgs e)
        {
            if (rbDone.Checked)
            {
                btnNext.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
            }
        }
        
        /// <summary>
        /// Closes the dialog without saving. The opener receives 'notModified' through
        /// window.returnValue.
        /// </summary>
        protected void btnCancel_OnClick(object sender, EventArgs e)
        {
            ClientScript.RegisterStartupScript(GetType(), "close", SessionManagement.ScriptEnclose("window.returnValue='notModified'; window.close();"));
        }

        /// <summary>
        /// An expired session returns before anything is saved or any close script is registered,
        /// so the dialog stays open.
        /// </summary>
        private void btnFinish_Click(object sender, System.EventArgs e)
        {
            if (SessionExpired())
            {
                return;
            }
            // Must run before the return value is chosen, because SaveDashboard sets newDashboard
            // and SaveIndicator may set modified.
            SaveWizard();

            string retVal = "";
            // A new dashboard always reports "newDashboard", even if modified is also set.
            // Otherwise "postback" or "notModified" follows the modified flag.
            if (newDashboard || newDashboardAndContinue)
            {
                retVal = "newDashboard";
            }
            else
            {
                retVal = (modified) ? "postback" : "notModified";
            }

            ClientScript.RegisterStartupScript(GetType(), "close", SessionManagement.ScriptEnclose("window.returnValue='" + retVal + "'; window.close();"));
        }
        #endregion

        #region Save Wizard Section
        /// <summary>
        /// Each step compares the parsed CurrentPage value with page numbers from
        /// dashboardPageTypes, so a non-numeric hidden value throws FormatException. Steps run in a
        /// fixed order because later steps read the dashboard that earlier steps put back into
        /// Session.
        /// </summary>
        private void SaveWizard()
        {
            // Stays empty unless the full indicator block runs. In that case the click-through
            // save receives an empty metric ID.
            string associatedMetricID = "";

            //start_ - saves dashboard information. No saving if starting at indicator page.
            if (int.Parse(CurrentPage.Value) >= (int)dashboardPageTypes.DSB_PAGE_START &&
                (!(startAtIndicatorPropertiesPage || fromStartToIndicatorPropertiesPage)))
            {
                SaveDashboard();
            }

            // Runs only when finishing exactly on the indicator details page. Later pages go
            // through SaveIndicator instead.
            if (int.Parse(CurrentPage.Value) == (int)dashboardPageTypes.DSB_PAGE_INDICATOR_DETAILS)
            {
                SaveIndicatorPropertiesAndType();
            }

            //some dashboard types required full indicator details, so continue to save indicator details.
            if (int.Parse(CurrentPage.Value) > (int)dashboardPageTypes.DSB_PAGE_INDICATOR_DETAILS)
            {
                // SaveIndicator returns the metric ID, which is used to reload the saved metric
                // for the click-through update.
                associatedMetricID = SaveIndicator();
                MetricProperties currentMetric = DsbG.GetMetric(dashboardPageType, sDB, sUID, associatedMetricID);
                // Finishing before the click-through page only updates the reloaded metric's
                // click-through. From that page on, SaveClickThrough below runs instead.
                if (int.Parse(CurrentPage.Value) < p_ClickThrough)
                    UpdateClickThrough(currentMetric);
            }

            //some dashboard types does not include clicktrough pages.
            if (int.Parse(CurrentPage.Value) >= p_ClickThrough)
            {
                SaveClickThrough(associatedMetricID);
            }

            // Runs in every case, so the dashboard with the changes made by the steps above is
            // written out once more through DsbG.
            DashboardProperties dp;
            dp = (DashboardProperties)Session[dashboardToUse];
            DsbG.SaveDashboard(dashboardPageType, sDB, sUID, dp);
        }

        //save dashboard detail when persist metric properties screen
        private void SaveDashboard()
        {
            //save the dashboard information
            bool saved = false;
            // A fresh object is used only for a new dashboard; the edit branch replaces it with
            // the one from Session.
            DashboardProperties dp = new DashboardProperties();

            if (rbNewDashboard.Checked)
            {
                newDashboard = true;
                dp.Dashboard_Name = txtDashboardName.Text;
                // Owner and read access are user IDs looked up from the keys selected in the two
                // access dropdowns.
                dp.Owner = MaxData.GetUserIDByKey(this, userAccess, ddlFullAccess.SelectedValue);
                dp.ReadAccess = MaxData.GetUserIDByKey(this, userAccess, ddlReadAccess.SelectedValue);
                dp.Dashboard_Description = txtDescription.Text;
                dp.AvailableForWireless = ckbWireless.Checked;
                // This overload takes the name and fills dp by reference. The new Dashboard_ID is
                // stored in Session only when the save reports success.
                saved = DsbG.SaveDashboard(dashboardPageType, sDB, sUID, dp.Dashboard_Name, ref dp); //create new dashboard				
                if (saved)
                {
                    Session["newDashboardID"] = dp.Dashboard_ID;
                }
            }
            else //their already exists a dashboard, we want to edit an existing dashboard
            {
                // Each property passes its stored value and the form value through FieldModified
                // and keeps what it returns.
                newDashboard = false;
                dp = (DashboardProperties)Session[dashboardToUse];
                dp.Dashboard_Name = this.FieldModified(dp.Dashboard_Name, txtDashboardName.Text);
                dp.Owner = FieldModified(dp.Owner, MaxData.GetUserIDByKey(this, userAccess, ddlFullAccess.SelectedValue));
                dp.ReadAccess = FieldModified(dp.ReadAccess, MaxData.GetUserIDByKey(this, userAccess, ddlReadAccess.SelectedValue));
                dp.Dashboard_Description = FieldModified(dp.Dashboard_Description, txtDescription.Text);
                dp.AvailableForWireless = FieldModified(dp.AvailableForWireless, ckbWireless.Checked);
                saved = DsbG.SaveDashboard(dashboardPageType, sDB, sUID, dp);
            }
            // Both session keys then point to the same object, so later steps that read either key
            // see these changes.
            Session[dashboardToUse] = dp;
            if (dashboardToUse != "dashboardProperties")
            {
                Session["dashboardProperties"] = dp;
            }
        }

        //save indicator detail and indicator type when persist metric properties screen
        private void SaveIndicatorPropertiesAndType()
        {
            // Drops the first four characters of the dropdown value to get the metric ID, for
            // example "abcd42" gives "42". A value shorter than four characters throws
            // ArgumentOutOfRangeException.
            DashboardProperties dp = (DashboardProperties)Session[dashboardToUse];
            string metricID = ddlIndicatorName.SelectedValue.Substring(4,
                ddlIndicatorName.SelectedValue.Length - 4);
            // The lookup must find an indicator, since its properties are read on the next line
            // without a null check.
            KeyIndicatorProperties tempType = dp.GetKeyIndicatorByID(metricID);

            tempType.IndicatorTitle = this.FieldModified(tempType.IndicatorTitle, this.ddlIndicatorName.SelectedItem.Text);
            tempType.IndicatorDescription = this.FieldModified(tempType.IndicatorDescription, txtIndicatorDescription.Text);
            // A "*" selection leaves the owner unchanged, as "*" does for read access below.
            if (ddlIndicatorFullAccess.SelectedValue != "*")
                tempType.Owner = this.FieldModified(tempType.Owner, MaxData.GetUserIDByKey(this, userAccess, ddlIndicatorFullAccess.SelectedValue));

            if (ddlIndicatorReadAccess.SelectedValue != "*")
                tempType.ReadAccess = this.FieldModified(tempType.ReadAccess, MaxData.GetUserIDByKey(this, userAccess, ddlIndicatorReadAccess.SelectedValue));

            // Chart intervals are set only when the type changes to chart from something else.
            // This check must run before the display type is overwritten on the next statement,
            // because it compares against the old type.
            if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.CHART).ToString()
                && tempType.IndicatorDisplayType != ((int)KeyIndicatorProperties.IndicatorTypes.CHART))
                SetStartEndAndGridIntervalValues(ref tempType);

            tempType.IndicatorDisplayType = this.FieldModified(tempType.IndicatorDisplayType, int.Parse(hidIndicatorDisplayType.Value));

            //new background image by the new chart type
            if (tempType.IndicatorDisplayType == (int)KeyIndicatorProperties.IndicatorTypes.ANGULAR_GAUGE)
            {
                if (string.IsNullOrEmpty(tempType.IndicatorBKImageFilename) ||
                    ( ! tempType.IndicatorBKImageFilename.Contains("angular_")))
                {
                    tempType.IndicatorBKImageFilename = DEFAULT_ANGULAR_BACKGROUND;
                }
            }
            else if (tempType.IndicatorDisplayType == (int)KeyIndicatorProperties.IndicatorTypes.LINEAR_GAUGE
                || tempType.IndicatorDisplayType == (int)KeyIndicatorProperties.IndicatorTypes.NUMERIC)
            {
                if (string.IsNullOrEmpty(tempType.IndicatorBKImageFilename) ||
                    (!tempType.IndicatorBKImageFilename.Contains("numeric_")))
                {
                    tempType.IndicatorBKImageFilename = DEFAULT_RECTANGULAR_BACKGROUND;
                }
            }
            else if (tempType.IndicatorDisplayType == (int)KeyIndicatorProperties.IndicatorTypes.DIGITAL_GAUGE)
            {
                if (string.IsNullOrEmpty(tempType.IndicatorBKImageFilename) ||
                    ( ! tempType.IndicatorBKImageFilename.Contains("numeric_")))
                {
                    tempType.IndicatorBKImageFilename = DEFAULT_RECTANGULAR_BACKGROUND;
                }
            }
            else if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.INSTRUMENTALGAUGE).ToString())
            {
                if (string.IsNullOrEmpty(tempType.IndicatorBKImageFilename) ||
                    (!tempType.IndicatorBKImageFilename.Contains("colorBar_")))
                {
                    tempType.IndicatorBKImageFilename = "colorBar_1.jpg";
                }
            }
            else if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.THERMOMETER).ToString())
            {

                tempType.IndicatorBKImageFilename = DEFAULT_THERMOMETER_BACKGROUND;
            }

            // Puts the dashboard back under both keys, the same way SaveDashboard does.
            Session[dashboardToUse] = dp;
            if (dashboardToUse != "dashboardProperties")
            {
                Session["dashboardProperties"] = dp;
            }
        }

        //save indicator details when persist metric properites and save indicator type.
        //all properties pages persist indicator
        private string SaveIndicator()
        {
            // Holds the ID returned by SaveMetric in every path, and that ID is what the method
            // returns.
            string newMetricID = "";
            DashboardProperties dp = (DashboardProperties)Session[dashboardToUse];
            // Creating a dashboard or adding an indicator always counts as a change. The finish
            // handler therefore reports at least "postback" when no new dashboard flag is set.
            if (rbNewDashboard.Checked || rbNewIndicator.Checked)
            {
                modified = true;

                #region Create new dashboard or add new indicator

                // The metric is saved first because its ID is needed to build the indicator.
                newMetricID = SaveMetric(dp.Dashboard_ID);
                KeyIndicatorProperties newType = new KeyIndicatorProperties();
                // Charts and lists become compound indicators. The selected metrics are gathered
                // into a compound string, and the metrics are added to the dashboard before the
                // compound entry refers to them.
                if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.CHART).ToString()
                    || hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.LIST).ToString())
                {
                    string compoundIndicators = "";
                    string colors = "";
                    string colorValues = "";
                    CollectSelectedChartMetrics(newMetricID, ref compoundIndicators, ref colors, ref colorValues);

                    AddMetricsToDashboard(dp, compoundIndicators);

                    // Compound indicators get a generated "CHART" ID rather than the metric ID, so
                    // they do not clash with the metric's own indicator.
                    newType.IndicatorID = GenerateChartIndicatorID(dp);
                    newType.IndicatorTitle = this.txtIndicatorName.Text;
                    newType.IndicatorDescription = this.txtIndicatorDescription.Text;
                    newType.Owner = MaxData.GetUserIDByKey(this, userAccess, ddlIndicatorFullAccess.SelectedValue);
                    newType.ReadAccess = MaxData.GetUserIDByKey(this, userAccess, ddlIndicatorReadAccess.SelectedValue);
                    newType.IndicatorDisplayType = int.Parse(hidIndicatorDisplayType.Value);
                    newType.CompoundIndicators = compoundIndicators;
                    newType.CompoundIndicatorValueColors = colorValues;
                    newType.CompoundUseImage = true;//use the images for chart and list to display each value set
                    newType.IndicatorVisible = true;
                    newType.ChartFloatStyle = 0;
                    // The order is generated after the ID is assigned, since
                    // GenerateIndicatorOrder receives that ID.
                    newType.IndicatorOrder = GenerateIndicatorOrder(dp, newType.IndicatorID);
                    // Defaults are applied first, so the chart interval values set below take
                    // precedence over them.
                    AssignDefaultProperties(ref newType);

                    if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.CHART).ToString())
                    {
                        SetStartEndAndGridIntervalValues(ref newType);
                    }

                    newType.IndicatorSortBy = ddlSortingSortBy.SelectedValue;
                    // Any failure converting the sort order, such as "abc", leaves 0 because the
                    // catch is empty.
                    int sortOrder = 0;
                    try
                    {
                        sortOrder = System.Convert.ToInt32(ddlSortingSortOrder.SelectedValue);
                    }
                    catch
                    {
                    }
                    newType.IndicatorSortOrder = sortOrder;
                    dp.AddKeyIndicator(newType);
                }
                else //new indicator only
                {
                    // A single-metric indicator uses the metric ID as its own ID.
                    newType.IndicatorTitle = this.txtIndicatorName.Text;
                    newType.IndicatorDescription = this.txtIndicatorDescription.Text;
                    newType.Owner = MaxData.GetUserIDByKey(this, userAccess, ddlIndicatorFullAccess.SelectedValue);
                    newType.ReadAccess = MaxData.GetUserIDByKey(this, userAccess, ddlIndicatorReadAccess.SelectedValue);
                    newType.IndicatorDisplayType = int.Parse(hidIndicatorDisplayType.Value);
                    newType.IndicatorID = newMetricID;
                    newType.IndicatorVisible = true;
                    newType.ChartFloatStyle = 0;
                    newType.IndicatorOrder = GenerateIndicatorOrder(dp, newType.IndicatorID);
                    AssignDefaultProperties(ref newType);

                    // List-control settings are added only for the LIST_CONTROL type, after the
                    // defaults have been applied.
                    if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.LIST_CONTROL).ToString())
                        SaveListControlProperties(ref newType);

                    // If SaveMetric returned an ID that already has an indicator, that entry is
                    // updated instead of added a second time.
                    if (dp.GetKeyIndicatorByID(newType.IndicatorID) == null)
                    {
                        dp.AddKeyIndicator(newType);
                    }
                    else
                    {
                        dp.UpdateKeyIndicator(newType);
                    }
                }

                #endregion Create new dashboard or add new indicator
            }
            else //update dashboard and indicator
            {
                #region Update Dashboard and Indicator

                // Editing also saves the metric first. SaveMetric may return an ID different from
                // the one currently shown, which the non-chart branch handles.
                newMetricID = SaveMetric(dp.Dashboard_ID);
                KeyIndicatorProperties oldType = null;
                // Same four-character prefix rule as in SaveIndicatorPropertiesAndType; the result
                // names the indicator being edited.
                string oldMetricID = ddlIndicatorName.SelectedValue.Substring(4,
                    ddlIndicatorName.SelectedValue.Length - 4);
                KeyIndicatorProperties toBeUpdatedType = dp.GetKeyIndicatorByID(oldMetricID);

                // Compound indicators are edited in place and keep their ID. Only their fields
                // change, each passing through FieldModified.
                if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.CHART).ToString()
                    || hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.LIST).ToString())
                {
                    string compoundIndicators = "";
                    string colors = "";
                    string colorValues = "";
                    CollectSelectedChartMetrics(newMetricID, ref compoundIndicators, ref colors, ref colorValues);

                    AddMetricsToDashboard(dp, compoundIndicators);

                    toBeUpdatedType.IndicatorTitle = FieldModified(toBeUpdatedType.IndicatorTitle, this.ddlIndicatorName.SelectedItem.Text);
                    toBeUpdatedType.IndicatorDescription = FieldModified(toBeUpdatedType.IndicatorDescription, this.txtIndicatorDescription.Text);
                    if (ddlIndicatorFullAccess.SelectedValue != "*")
                        toBeUpdatedType.Owner = FieldModified(toBeUpdatedType.Owner, MaxData.GetUserIDByKey(this, userAccess, ddlIndicatorFullAccess.SelectedValue));
                    if (ddlIndicatorReadAccess.SelectedValue != "*")
                        toBeUpdatedType.ReadAccess = FieldModified(toBeUpdatedType.ReadAccess, MaxData.GetUserIDByKey(this, userAccess, ddlIndicatorReadAccess.SelectedValue));
                    // As before, chart intervals are reset only on a change to chart, and the test
                    // runs before the display type is overwritten.
                    if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.CHART).ToString()
                        && toBeUpdatedType.IndicatorDisplayType != ((int)KeyIndicatorProperties.IndicatorTypes.CHART))
                        SetStartEndAndGridIntervalValues(ref toBeUpdatedType);
                    toBeUpdatedType.IndicatorDisplayType = FieldModified(toBeUpdatedType.IndicatorDisplayType, int.Parse(hidIndicatorDisplayType.Value));

                    toBeUpdatedType.CompoundIndicators = FieldModified(toBeUpdatedType.CompoundIndicators, compoundIndicators);
                    toBeUpdatedType.CompoundIndicatorValueColors = FieldModified(toBeUpdatedType.CompoundIndicatorValueColors, colorValues);

                    toBeUpdatedType.IndicatorSortBy = FieldModified(toBeUpdatedType.IndicatorSortBy, ddlSortingSortBy.SelectedValue);
                    // Same fallback to 0 as in the creation path when the sort order cannot be
                    // converted.
                    int sortOrder = 0;
                    try
                    {
                        sortOrder = System.Convert.ToInt32(ddlSortingSortOrder.SelectedValue);
                    }
                    catch
                    {
                    }
                    toBeUpdatedType.IndicatorSortOrder = FieldModified(toBeUpdatedType.IndicatorSortOrder, sortOrder);
                }
                else
                {
                    // Set modified flag to true if there is a generated new ID for indicator
                    // different from the one in the source dashboard.
                    if (newMetricID != toBeUpdatedType.IndicatorID)
                        modified = true;

                    //create a new indicator for a changed metric
                    if (dp.GetKeyIndicatorByID(newMetricID) != null)
                    {
                        // An indicator already existing for the new metric is reused rather than
                        // duplicated.
                        oldType = dp.GetKeyIndicatorByID(newMetricID);
                    }
                    else
                    {
                        // Otherwise a copy of the edited indicator is made under the new metric ID
                        // and added, so it starts with the same settings.
                        oldType = new KeyIndicatorProperties(toBeUpdatedType);
                        oldType.IndicatorID = newMetricID;
                        oldType.ChartFloatStyle = 0;
                        oldType.IndicatorOrder = GenerateIndicatorOrder(dp, oldType.IndicatorID);
                        dp.AddKeyIndicator(oldType);
                    }

                    // The replacement keeps the size the user gave the edited indicator.
                    oldType.IndicatorHeight = toBeUpdatedType.IndicatorHeight;
                    oldType.IndicatorWidth = toBeUpdatedType.IndicatorWidth;

                    // Exchange type order between new indicator and replaceable one.
                    int tempOrder = toBeUpdatedType.IndicatorOrder;
                    short tempStyle = toBeUpdatedType.ChartFloatStyle;

                    toBeUpdatedType.IndicatorOrder = oldType.IndicatorOrder;
                    toBeUpdatedType.ChartFloatStyle = oldType.ChartFloatStyle;
                    oldType.IndicatorOrder = tempOrder;
                    oldType.ChartFloatStyle = tempStyle;

                    // The old indicator is hidden and updated rather than removed, and the
                    // replacement is made visible.
                    toBeUpdatedType.IndicatorVisible = false;
                    dp.UpdateKeyIndicator(toBeUpdatedType);
                    oldType.IndicatorVisible = true;


                    // The stored values passed to FieldModified come from the edited indicator,
                    // not from the replacement. Here the "*" access selections are passed to the
                    // user lookup directly, without the filter the chart branch applies.
                    oldType.IndicatorTitle = FieldModified(toBeUpdatedType.IndicatorTitle, this.ddlIndicatorName.SelectedItem.Text);
                    oldType.IndicatorDescription = FieldModified(toBeUpdatedType.IndicatorDescription, this.txtIndicatorDescription.Text);
                    oldType.Owner = FieldModified(toBeUpdatedType.Owner, MaxData.GetUserIDByKey(this, userAccess, ddlIndicatorFullAccess.SelectedValue));
                    oldType.ReadAccess = FieldModified(toBeUpdatedType.ReadAccess, MaxData.GetUserIDByKey(this, userAccess, ddlIndicatorReadAccess.SelectedValue));
                    oldType.IndicatorDisplayType = FieldModified(toBeUpdatedType.IndicatorDisplayType, int.Parse(hidIndicatorDisplayType.Value));

                    // List-control settings are saved before the appearance copies below. Any
                    // field in that copy list therefore ends with the old indicator's value.
                    if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.LIST_CONTROL).ToString())
                        SaveListControlProperties(ref oldType);

                    // Appearance properties.
                    if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.LIST_CONTROL).ToString())
                    {
                        oldType.IndicatorColorBackground = toBeUpdatedType.IndicatorColorBackground;
                        oldType.IndicatorDisplayBorder = toBeUpdatedType.IndicatorDisplayBorder;
                        oldType.IndicatorColorBorder = toBeUpdatedType.IndicatorColorBorder;
                        oldType.IndicatorColorTitle = toBeUpdatedType.IndicatorColorTitle;
                        oldType.IndicatorTitleFontSize = toBeUpdatedType.IndicatorTitleFontSize;
                        oldType.IndicatorTitleFontBold = toBeUpdatedType.IndicatorTitleFontBold;
                        oldType.IndicatorColorTextRow = toBeUpdatedType.IndicatorColorTextRow;
                        oldType.IndicatorTextRowFontSize = toBeUpdatedType.IndicatorTextRowFontSize;
                        oldType.IndicatorTextRowFontBold = toBeUpdatedType.IndicatorTextRowFontBold;
                        oldType.IndicatorColorRowBackground = toBeUpdatedType.IndicatorColorRowBackground;
                        oldType.IndicatorApplyBKColorALTRows = toBeUpdatedType.IndicatorApplyBKColorALTRows;
                        oldType.IndicatorColorTextColumnHeader = toBeUpdatedType.IndicatorColorTextColumnHeader;
                        oldType.IndicatorTextColumnHeaderFontSize = toBeUpdatedType.IndicatorTextColumnHeaderFontSize;
                        oldType.IndicatorTextColumnHeaderFontBold = toBeUpdatedType.IndicatorTextColumnHeaderFontBold;
                        oldType.IndicatorColorColumnHeaderBackground = toBeUpdatedType.IndicatorColorColumnHeaderBackground;
                        oldType.IndicatorColumnWidth = toBeUpdatedType.IndicatorColumnWidth;
                        oldType.IndicatorColumnAlignment = toBeUpdatedType.IndicatorColumnAlignment;
                    }
                    else
                    {
                        // Non-list types carry over scaling and background. The background is then
                        // checked against the type's name prefix, as in
                        // SaveIndicatorPropertiesAndType.
                        oldType.IndicatorScalingUnit = toBeUpdatedType.IndicatorScalingUnit;
                        oldType.IndicatorBKImageFilename = toBeUpdatedType.IndicatorBKImageFilename;

                        if (oldType.IndicatorDisplayType == (int)KeyIndicatorProperties.IndicatorTypes.ANGULAR_GAUGE)
                        {

                            if (string.IsNullOrEmpty(oldType.IndicatorBKImageFilename) ||
                                (!oldType.IndicatorBKImageFilename.Contains("angular_")))
                            {
                                oldType.IndicatorBKImageFilename = DEFAULT_ANGULAR_BACKGROUND;
                            }
                        }

                        else if (oldType.IndicatorDisplayType == (int)KeyIndicatorProperties.IndicatorTypes.LINEAR_GAUGE
                            || oldType.IndicatorDisplayType == (int)KeyIndicatorProperties.IndicatorTypes.NUMERIC)
                        {
                            if (string.IsNullOrEmpty(oldType.IndicatorBKImageFilename) ||
                                (!oldType.IndicatorBKImageFilename.Contains("numeric_")))
                            {
                                oldType.IndicatorBKImageFilename = DEFAULT_RECTANGULAR_BACKGROUND;
                            }
                        }
                        
                            
                        else if (oldType.IndicatorDisplayType == (int)KeyIndicatorProperties.IndicatorTypes.DIGITAL_GAUGE)
                        {
                            if (string.IsNullOrEmpty(oldType.IndicatorBKImageFilename) ||
                                (!oldType.IndicatorBKImageFilename.Contains("numeric_")))
                            {
                                oldType.IndicatorBKImageFilename = DEFAULT_RECTANGULAR_BACKGROUND;
                            }
                        }
                        else if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.INSTRUMENTALGAUGE).ToString())
                        {
                            if (string.IsNullOrEmpty(oldType.IndicatorBKImageFilename) ||
                                (!oldType.IndicatorBKImageFilename.Contains("colorBar_")))
                            {
                                oldType.IndicatorBKImageFilename = "colorBar_1.jpg";
                            }
                        }
                            
                        else if (hidIndicatorDisplayType.Value == ((int)KeyIndicatorProperties.IndicatorTypes.THERMOMETER).ToString())
                        {

                            oldType.IndicatorBKImageFilename = DEFAULT_THERMOMETER_BACKGROUND;
                        }


                        // Alarm, colour, number format and scale settings are copied unchanged
                        // from the edited indicator.
                        oldType.IndicatorAlarmValue = toBeUpdatedType.IndicatorAlarmValue;
                        oldType.IndicatorEnable = toBeUpdatedType.IndicatorEnable;
                        oldType.IndicatorNotify = toBeUpdatedType.IndicatorNotify;
                        oldType.IndicatorBeep = toBeUpdatedType.IndicatorBeep;
                        oldType.IndicatorPlayWave = toBeUpdatedType.IndicatorPlayWave;
                        oldType.IndicatorWaveFilename = toBeUpdatedType.IndicatorWaveFilename;
                        oldType.IndicatorColorText = toBeUpdatedType.IndicatorColorText;
                        oldType.IndicatorColorNeedle = toBeUpdatedType.IndicatorColorNeedle;
                        oldType.IndicatorColorBand = toBeUpdatedType.IndicatorColorBand;
                        oldType.IndicatorShowCurrency = toBeUpdatedType.IndicatorShowCurrency;
                        oldType.IndicatorNumberOfDecimals = toBeUpdatedType.IndicatorNumberOfDecimals;
                        oldType.IndicatorTextSize = toBeUpdatedType.IndicatorTextSize;
                        oldType.IndicatorMinValue = toBeUpdatedType.IndicatorMinValue;
                        oldType.IndicatorMaxValue = toBeUpdatedType.IndicatorMaxValue;
                        oldType.IndicatorTicDelta = toBeUpdatedType.IndicatorTicDelta;
                        oldType.IndicatorEnableScale = toBeUpdatedType.IndicatorEnableScale;
                    }

                    // Commits the replacement's changes to the dashboard's indicator list.
                    dp.UpdateKeyIndicator(oldType);
                }

                #endregion Update Dashboard and Indicator
            }

            // Puts the dashboard back under both session keys, so the final save in SaveWizard
            // writes these changes.
            Session[dashboardToUse] = dp;
            if (dashboardToUse != "dashboardProperties")
            {
                Session["dashboardProperties"] = dp;
            }
            // Returns the metric ID, not the generated "CHART" ID of a compound indicator.
            return newMetricID;
        }

        //generate chart type temporarily id
        private string GenerateChartIndicatorID(DashboardProperties currentDashboard)
        {
            // Seeds Random with the clock's ticks cast to int, keeping their low 32 bits.
            // Next(10000000, 99999999) returns a number from 10000000 to 99999998, so IDs always
            // have eight digits, such as "CHART12345678".
            string prefix = "CHART";
            System.Random rndNumber = new System.Random((int)System.DateTime.Now.Ticks);
            string ID = prefix + rndNumber.Next(10000000, 99999999).ToString();
            // Draws again until no indicator in this dashboard has the ID. Uniqueness is checked
            // only within the given dashboard.
            while (currentDashboard.GetKeyIndicatorByID(ID) != null)
            {
                ID = prefix + rndNumber.Next(10000000, 99999999).ToString();
            }
            return ID;
        }
        #endregion
    }
}
