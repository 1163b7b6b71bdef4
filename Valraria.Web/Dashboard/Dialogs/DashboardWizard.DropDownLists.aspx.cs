/*
 * Fills, selects and enables the drop-down lists and related controls of the dashboard wizard
 * page, using field lists, option lists, saved searches and metrics read through the page's
 * data-access members. The Enable methods combine the caller's enable flag with the two read-only
 * hidden fields, so a dashboard or indicator in read-only mode stays locked whatever the caller
 * asks. The record-type list drives the rest: saved searches, primary fields, functions, group-by
 * and display fields each read selections made in earlier lists, so those must be loaded first.
 * Selection-change handlers keep the function and primary-field lists consistent and rebuild the
 * sort list from the chosen fields. Dashboard properties are read from session under the
 * dashboardToUse key.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Dashboard;
using Valraria.Dashboard.Comparers;
using Valraria.Portal.Shared;
using BrileDor;

namespace Valraria.Dashboard.Dialogs
{
	public partial class DashboardWizard : Page, IRequiresSessionState
	{
		/// <summary>
		/// Enables the list-control field and sort settings only when the caller asks and neither
		/// the dashboard nor the indicator hidden field holds "1".
		/// </summary>
		private void EnableListControlDetailsControls(bool enable)
		{
			bool dashboardReadOnly = hidReadOnlyModeDashboard.Value == "1";
			bool indicatorReadOnly = hidReadOnlyModeIndicator.Value == "1";
			txtRowsToDisplay.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlField1.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlField2.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlField3.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlField4.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlField5.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlSortBy.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlSortOrder.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			// Finish depends on the dashboard read-only flag alone, so it stays available even
			// when the detail controls are disabled.
			btnFinish.Enabled = !dashboardReadOnly;
		}

		/// <summary>
		/// Same read-only gating as the list-control controls, applied to the activity filter
		/// fields and their picker buttons.
		/// </summary>
		private void EnableActivitiesDefitionsControls(bool enable)
		{
			bool dashboardReadOnly = hidReadOnlyModeDashboard.Value == "1";
			bool indicatorReadOnly = hidReadOnlyModeIndicator.Value == "1";
			ddlActivities.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlCompletionStatus.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlUser.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			txtSubject.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			txtProducts.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			btnProducts.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			txtCategories.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			btnCategories.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			txtPriority.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlLocation.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			txtResources.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			btnResources.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlDateRange.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
		}

		/// <summary>
		/// Sets the product, category, location and resource controls straight from the argument,
		/// without consulting the read-only hidden fields, unlike the other Enable methods.
		/// </summary>
		private void EnableActivitiesControls(bool enable)
		{
			txtProducts.Enabled = enable;
			btnProducts.Enabled = enable;
			txtCategories.Enabled = enable;
			btnCategories.Enabled = enable;
			ddlLocation.Enabled = enable;
			txtResources.Enabled = enable;
			btnResources.Enabled = enable;
		}

		private void EnableQuotaDefitionsControls(bool enable)
		{
			bool dashboardReadOnly = hidReadOnlyModeDashboard.Value == "1";
			bool indicatorReadOnly = hidReadOnlyModeIndicator.Value == "1";
			ddlTeam.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			ddlQuotaDateRange.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
		}

		private void EnableClickThroughControls(bool enable)
		{
			bool dashboardReadOnly = hidReadOnlyModeDashboard.Value == "1";
			bool indicatorReadOnly = hidReadOnlyModeIndicator.Value == "1";
			rbNoClickThrough.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			rbUseExistingClickThrough.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			rbProduceList.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			// Running a report also requires Editions.IsReporterAvailable() to return true, so
			// this option can stay disabled while the other click-through choices are enabled.
			rbRunReport.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly && Editions.IsReporterAvailable();
			rbOpenDashboard.Enabled = enable && !dashboardReadOnly && !indicatorReadOnly;
			btnFinish.Enabled = !dashboardReadOnly;
		}

		/// <summary>
		/// Binds the option list, then selects the item whose text matches textValue; matching is
		/// by display text, not by value.
		/// </summary>
		private void FillDropDownList(OptionList optList, DropDownList dropDownList, string textValue)
		{
			MaxData.BindOptionList(dropDownList, optList);
			ListItem listItem = dropDownList.Items.FindByText(textValue);
			if (listItem != null)
			{
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(listItem);
			}
			else if (textValue.Trim() != "")
			{
				dropDownList.Items.Add(new ListItem(textValue, "*"));
				listItem = dropDownList.Items.FindByText(textValue);
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(listItem);
			}
		}

		/// <summary>
		/// Selects by item value; when nothing matches, the current selection is left unchanged.
		/// </summary>
		private void SelectDropDownListItem(DropDownList dropDownList, string textValue)
		{
			ListItem listItem = dropDownList.Items.FindByValue(textValue);
			if (listItem != null)
			{
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(listItem);
			}
		}

		/// <summary>
		/// Copies the items into an ArrayList, sorts them with ListitemTextComparer, then clears
		/// and re-adds them, because the item collection has no sort of its own.
		/// </summary>
		private void SortDropDownListBox(DropDownList list)
		{
			ArrayList arrayList = new ArrayList();
			foreach (ListItem item in list.Items)
			{
				arrayList.Add(item);
			}
			arrayList.Sort(new ListitemTextComparer());
			list.Items.Clear();
			foreach (ListItem item in arrayList)
			{
				list.Items.Add(item);
			}
		}

		private void AddListToDropDownList(object theList, DropDownList dropDownList)
		{
			// Dispatch uses exact type equality, so a subclass of either list type, or any other
			// object, adds no items.
			if (theList.GetType() == typeof(OptionList))
			{
				foreach (Option item in (OptionList)theList)
				{
					dropDownList.Items.Add(new ListItem(item.DisplayValue, item.FieldValue));
				}
			}
			else if (theList.GetType() == typeof(AppMemberList))
			{
				foreach (AppMember member in (AppMemberList)theList)
				{
					// Members use their display name as both text and value.
					dropDownList.Items.Add(new ListItem(member.DisplayName, member.DisplayName));
				}
			}
		}

		private void DeselectImages()
		{
			imgAngularGauge.BorderColor = Color.White;
			imgLinearGauge.BorderColor = Color.White;
			imgNumericLED.BorderColor = Color.White;
			imgNumericGauge.BorderColor = Color.White;
			imgThermometer.BorderColor = Color.White;
			imgColorBar.BorderColor = Color.White;
			imgBarChart.BorderColor = Color.White;
			imgPieChart.BorderColor = Color.White;
			imgListControl.BorderColor = Color.White;
		}

		/// <summary>
		/// Splits the comma-separated names, skips empty entries, trims each one and adds every
		/// resource whose display name equals it exactly; for example "Room A, Projector" looks up
		/// "Room A" and "Projector".
		/// </summary>
		private void LoadResources(string selectedReources, ref Appointment appt)
		{
			char[] separator = new char[1] { ',' };
			string[] resourceNames = selectedReources.Split(separator);
			AppMemberList members = appAccess.GetAllResources();
			for (int i = 0; i < resourceNames.Length; i++)
			{
				if (string.IsNullOrEmpty(resourceNames[i]))
				{
					continue;
				}
				for (int j = 0; j < members.Count; j++)
				{
					if (resourceNames[i].Trim() == members[j].DisplayName)
					{
						appt.Resources.Add(members[j]);
					}
				}
			}
		}

		protected void ResourcesButton_OnClick(object sender, EventArgs e)
		{
			// Shows the resources of the appointment held in session under "CurrentAppointment" as
			// a comma-separated list.
			txtResources.Text = GetResourcesListText(((Appointment)Session["CurrentAppointment"]).Resources);
		}

		private string GetResourcesListText(AppMemberList appMemberList)
		{
			StringBuilder stringBuilder = new StringBuilder(string.Empty);
			foreach (AppMember appMember in appMemberList)
			{
				// Each name is prefixed with ", ", so the first two characters are dropped
				// afterwards; members A and B give ", A, B", returned as "A, B".
				stringBuilder.AppendFormat(", {0}", appMember.DisplayName);
			}
			if (stringBuilder.Length > 0)
			{
				return stringBuilder.ToString().Substring(2);
			}
			return string.Empty;
		}

		/// <summary>
		/// Reads the chosen indicator's owner and read-access texts, then rebuilds both access
		/// lists and selects those texts, appending them if missing.
		/// </summary>
		protected void ddlIndicatorName_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			string textOwner = "";
			string textReadAccess = "";
			LoadSelectedIndicatorProperties(ref textOwner, ref textReadAccess);
			OptionList ownerList = optionAccess.ReadList(OPTIONLIST_OWNER, "", "", 0, true);
			OptionList readAccessList = optionAccess.ReadList(OPTIONLIST_READACCESS, "", "", 0, true);
			FillDropDownList(ownerList, ddlIndicatorFullAccess, textOwner);
			FillDropDownList(readAccessList, ddlIndicatorReadAccess, textReadAccess);
		}

		/// <summary>
		/// Fills the description and the owner and read-access texts from the first visible
		/// indicator whose ID matches the selection, then enables editing only for "FULL" entries.
		/// </summary>
		private void LoadSelectedIndicatorProperties(ref string textOwner, ref string textReadAccess)
		{
			DashboardProperties dashboardProperties = (DashboardProperties)Session[dashboardToUse];
			for (int i = 0; i < dashboardProperties.GetNumberOfKeyIndicators(); i++)
			{
				KeyIndicatorProperties keyIndicatorByIndex = dashboardProperties.GetKeyIndicatorByIndex(i);
				if (keyIndicatorByIndex.IndicatorVisible)
				{
					// Indicator values carry a four-character prefix before the ID; for example
					// "FULLabc" yields ID "abc".
					string indicatorID = ddlIndicatorName.SelectedValue.Substring(4, ddlIndicatorName.SelectedValue.Length - 4);
					if (keyIndicatorByIndex.IndicatorID == indicatorID)
					{
						txtIndicatorDescription.Text = keyIndicatorByIndex.IndicatorDescription;
						GetFullAccessAndReadAccess(keyIndicatorByIndex.Owner, keyIndicatorByIndex.ReadAccess, ref textOwner, ref textReadAccess);
						break;
					}
				}
			}
			if (ddlIndicatorName.SelectedValue.Substring(0, 4) == "FULL")
			{
				EnableIndicatorPropertiesControls(enable: true);
			}
			else
			{
				EnableIndicatorPropertiesControls(enable: false);
			}
		}

		/// <summary>
		/// Returns null unless the wizard is editing a dashboard or an indicator.
		/// </summary>
		private MetricProperties GetIndicatorMetric()
		{
			string metricIDToUse = "";
			if (rbEditDashboard.Checked || rbEditIndicator.Checked)
			{
				string indicatorID = ddlIndicatorName.SelectedValue.Substring(4, ddlIndicatorName.SelectedValue.Length - 4);
				bool isCompound = hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_BAR_CHART.ToString() || hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_PIE_CHART.ToString();
				// Bar and pie charts store several metrics; only the first ID of the
				// semicolon-separated CompoundIndicators is used, so "m1;m2" gives "m1". An empty
				// list leaves the ID empty and GetMetric is still called with it.
				if (isCompound)
				{
					DashboardProperties dashboardProperties = (DashboardProperties)Session[dashboardToUse];
					KeyIndicatorProperties keyIndicatorByID = dashboardProperties.GetKeyIndicatorByID(indicatorID);
					if (!string.IsNullOrEmpty(keyIndicatorByID.CompoundIndicators))
					{
						metricIDToUse = keyIndicatorByID.CompoundIndicators.Split(new char[1] { ';' })[0];
					}
				}
				else
				{
					metricIDToUse = indicatorID;
				}
				return DsbG.GetMetric(dashboardPageType, sDB, sUID, metricIDToUse);
			}
			return null;
		}

		/// <summary>
		/// Activities are always offered; each other record type is added only when the current
		/// user's matching read right is true. A selectedValue the user cannot read leaves the
		/// first item selected.
		/// </summary>
		private void LoadRecordsToSearchDropDownList(string selectedValue)
		{
			ddlRecordsToSearch.Items.Clear();
			ddlRecordsToSearch.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_ACTIVITIES"), "ACTIVITIES"));
			if (CurrentUser.Rights.AbEntryRead.Value)
			{
				ddlRecordsToSearch.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_ADDRESS_BOOK"), "ABENTRY"));
			}
			if (CurrentUser.Rights.CampaignRead.Value)
			{
				ddlRecordsToSearch.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_CAMPAIGNS"), "CAMPAIGN"));
			}
			if (CurrentUser.Rights.CustomerServiceRead.Value)
			{
				ddlRecordsToSearch.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_CUSTOMER_SERVICE"), "CSCASE"));
			}
			if (CurrentUser.Rights.OpportunityRead.Value)
			{
				ddlRecordsToSearch.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_OPPORTUNITIES"), "OPPORTUNITY"));
			}
			if (CurrentUser.Rights.QuotaRead.Value)
			{
				ddlRecordsToSearch.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_QUOTAS_SALES"), "QUOTA"));
			}
			SelectDropDownListItem(ddlRecordsToSearch, selectedValue);
		}

		protected void ddlRecordsToSearch_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			LoadSavedSearchDropDownList("");
		}

		/// <summary>
		/// Activities and quotas have no saved searches, so the list is left empty and disabled and
		/// Next is enabled at once.
		/// </summary>
		private void LoadSavedSearchDropDownList(string selectedValue)
		{
			ddlSavedSearch.Items.Clear();
			string recordsToSearch = ddlRecordsToSearch.SelectedValue;
			if (recordsToSearch == "ACTIVITIES" || recordsToSearch == "QUOTA")
			{
				ddlSavedSearch.Enabled = false;
				btnNext.Enabled = true;
				return;
			}
			ddlSavedSearch.Enabled = true;
			string recordTypeKey = "";
			switch (recordsToSearch)
			{
			case "ABENTRY":
				// The search catalog key is taken from the Key of a new instance of the chosen
				// record type.
				recordTypeKey = new AbEntry().Key;
				break;
			case "CAMPAIGN":
				recordTypeKey = new AutomatedCampaign().Key;
				break;
			case "CSCASE":
				recordTypeKey = new CSCase().Key;
				break;
			case "OPPORTUNITY":
				recordTypeKey = new Opportunity().Key;
				break;
			}
			bool selectedFound = false;
			SearchCatalogList searchCatalogList = ScAccess.ReadList(Search.KEY(recordTypeKey));
			foreach (SearchCatalog item in searchCatalogList)
			{
				// The "*LAST SEARCH" entry is skipped, compared in upper case. Item values are
				// URL-encoded keys, while the selected comparison uses the raw key.
				if (item.DisplayName.ToUpper() != "*LAST SEARCH")
				{
					ListItem listItem = new ListItem(item.DisplayName, Server.UrlEncode(item.Key));
					if (item.Key == selectedValue)
					{
						listItem.Selected = true;
						selectedFound = true;
					}
					ddlSavedSearch.Items.Add(listItem);
				}
			}
			// A stored search missing from the catalog is shown as a selected placeholder with
			// value "*" so the stored choice is not silently replaced.
			if (!string.IsNullOrEmpty(selectedValue) && !selectedFound)
			{
				ListItem deletedSearchItem = new ListItem(m_StrMgr.GetString(-1, "GEN_PRIVATE_DELETED_SEARCH_CATALOG"), "*");
				deletedSearchItem.Selected = true;
				ddlSavedSearch.Items.Add(deletedSearchItem);
			}
			// Next is enabled only when at least one search, or the placeholder, is listed.
			btnNext.Enabled = ddlSavedSearch.Items.Count > 0;
		}

		/// <summary>
		/// Loads all SQL metrics into metricsArray and lists those that may be chosen for the
		/// current mode, then sorts the list and selects selectedValue.
		/// </summary>
		private void LoadSQLMetricDropDownList(string selectedValue)
		{
			DashboardProperties dashboardProperties = (DashboardProperties)Session[dashboardToUse];
			ArrayList sqlMetrics = new ArrayList();
			DsbG.GetSQLMetrics(dashboardPageType, sDB, sUID, ref sqlMetrics);
			metricsArray = sqlMetrics;
			ddlSQLMetric.Items.Clear();
			for (int i = 0; i < metricsArray.Count; i++)
			{
				MetricProperties metricProperties = (MetricProperties)metricsArray[i];
				string indicatorTitle = metricProperties.IndicatorTitle;
				string metricID = metricProperties.MetricID;
				ListItem listItem = new ListItem(indicatorTitle, metricID);
				// A new dashboard has no indicators yet, so every metric is offered.
				if (rbNewDashboard.Checked)
				{
					ddlSQLMetric.Items.Add(listItem);
					continue;
				}
				// For bar and pie charts a metric is hidden once its title already appears in the
				// selected-metrics list box.
				if (hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_BAR_CHART.ToString() || hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_PIE_CHART.ToString())
				{
					ListItem selectedMetricItem = lbMetricsSelected.Items.FindByText(indicatorTitle);
					if (selectedMetricItem == null)
					{
						ddlSQLMetric.Items.Add(listItem);
					}
					continue;
				}
				KeyIndicatorProperties keyIndicatorProperties = null;
				if (dashboardProperties != null)
				{
					keyIndicatorProperties = dashboardProperties.GetKeyIndicatorByID(metricID);
				}
				// Otherwise metrics already used by a visible indicator are left out, except the
				// one being edited, so it stays selectable.
				bool isSelected = metricID == selectedValue;
				if (keyIndicatorProperties == null || !keyIndicatorProperties.IndicatorVisible || isSelected)
				{
					ddlSQLMetric.Items.Add(listItem);
				}
			}
			SortDropDownListBox(ddlSQLMetric);
			SelectDropDownListItem(ddlSQLMetric, selectedValue);
			// With nothing to choose, the SQL metric option, its label and its list are disabled
			// together.
			if (ddlSQLMetric.Items.Count < 1)
			{
				rbUseSQLMetric.Enabled = false;
				lblSQLMetric.Enabled = false;
				ddlSQLMetric.Enabled = false;
			}
		}

		/// <summary>
		/// Reads ddlPrimaryField's item count, so that list must be loaded first; fewer than two
		/// items means only the "none" entry exists, leaving nothing numeric to aggregate and
		/// record count as the only function.
		/// </summary>
		private void LoadFunctionDropDownList(string selectedValue)
		{
			string recordsToSearch = ddlRecordsToSearch.SelectedValue;
			ddlFunction.Items.Clear();
			if (recordsToSearch == "ACTIVITIES" || ddlPrimaryField.Items.Count < 2)
			{
				ddlFunction.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_RECORD_COUNT"), "RECORD_COUNT"));
			}
			else
			{
				ddlFunction.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_AVERAGE"), "AVERAGE"));
				ddlFunction.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_MINIMUM"), "MINIMUM"));
				ddlFunction.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_MAXIMUM"), "MAXIMUM"));
				ddlFunction.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_RANGE"), "RANGE"));
				ddlFunction.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_RECORD_COUNT"), "RECORD_COUNT"));
				ddlFunction.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_SUM"), "SUM"));
			}
			foreach (ListItem item in ddlFunction.Items)
			{
				if (item.Value == selectedValue)
				{
					item.Selected = true;
					break;
				}
			}
			// With no stored function, record count is chosen; a stored value that is not listed
			// leaves the first item selected.
			if (string.IsNullOrEmpty(selectedValue))
			{
				ddlFunction.SelectedValue = "RECORD_COUNT";
			}
		}

		/// <summary>
		/// Keeps function and primary field consistent: record count resets the field to "none" at
		/// index 0, and another function with no field picks the first real field at index 1 when
		/// one exists.
		/// </summary>
		protected void ddlFunction_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (ddlFunction.SelectedValue == "RECORD_COUNT")
			{
				ddlPrimaryField.SelectedIndex = 0;
			}
			else if (string.IsNullOrEmpty(ddlPrimaryField.SelectedValue) && ddlPrimaryField.Items.Count > 1)
			{
				ddlPrimaryField.SelectedIndex = 1;
			}
		}

		private void LoadPrimaryFieldDropDownList(string selectedValue)
		{
			string recordsToSearch = ddlRecordsToSearch.SelectedValue;
			ddlPrimaryField.Items.Clear();
			// The empty-value "none" entry comes first; the pairing handlers rely on it sitting at
			// index 0.
			ddlPrimaryField.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_PRIMARY_FIELD_NONE_SELECTED"), ""));
			LoadSearchFields(ddlPrimaryField, recordsToSearch, numericOnly: true, selectedValue);
		}

		/// <summary>
		/// Mirror of the function handler: clearing the field forces record count, and choosing a
		/// field while record count is selected switches to average.
		/// </summary>
		protected void ddlPrimaryField_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(ddlPrimaryField.SelectedValue))
			{
				ddlFunction.SelectedValue = "RECORD_COUNT";
			}
			else if (ddlFunction.SelectedValue == "RECORD_COUNT")
			{
				ddlFunction.SelectedValue = "AVERAGE";
			}
		}

		private void LoadGroupByDropDownList(string selectedValue)
		{
			string recordsToSearch = ddlRecordsToSearch.SelectedValue;
			ddlGroupBy.Items.Clear();
			ddlGroupBy.Items.Add(new ListItem("", ""));
			// Grouping is enabled only for bar chart, pie chart and list control display types.
			ddlGroupBy.Enabled = hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_BAR_CHART.ToString() || hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_PIE_CHART.ToString() || hidIndicatorDisplayType.Value == IND_DISPLAY_TYPE_LIST_CONTROL.ToString();
			if (recordsToSearch == "ACTIVITIES")
			{
				LoadActivitiesFields(ddlGroupBy, selectedValue);
			}
			else
			{
				LoadSearchFields(ddlGroupBy, recordsToSearch, numericOnly: false, selectedValue);
			}
		}

		/// <summary>
		/// With a group-by chosen, a display field may only be the aggregate (the primary field, or
		/// record count with its text as value) or the group-by field itself; otherwise the full
		/// field list for the record type is offered.
		/// </summary>
		private void LoadFieldAndSortByDropDownList(DropDownList ddl, string selectedValue)
		{
			string recordsToSearch = ddlRecordsToSearch.SelectedValue;
			ddl.Items.Clear();
			ddl.Items.Add(new ListItem("", ""));
			if (!string.IsNullOrEmpty(ddlGroupBy.SelectedValue))
			{
				if (!string.IsNullOrEmpty(ddlPrimaryField.SelectedValue))
				{
					ListItem selectedItem = ddlPrimaryField.SelectedItem;
					ddl.Items.Add(new ListItem(selectedItem.Text, selectedItem.Value));
				}
				else
				{
					ddl.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_RECORD_COUNT"), m_StrMgr.GetString(-1, "GEN_TEXT_RECORD_COUNT")));
				}
				ListItem groupByItem = ddlGroupBy.SelectedItem;
				// ListItem equality compares text and value, so the group-by field is not added
				// twice when it matches the primary field.
				if (!ddl.Items.Contains(groupByItem))
				{
					ddl.Items.Add(new ListItem(groupByItem.Text, groupByItem.Value));
				}
				foreach (ListItem item in ddl.Items)
				{
					if (item.Value == selectedValue)
					{
						item.Selected = true;
					}
				}
			}
			else if (recordsToSearch == "ACTIVITIES")
			{
				LoadActivitiesFields(ddl, selectedValue);
			}
			else
			{
				LoadSearchFields(ddl, recordsToSearch, numericOnly: false, selectedValue);
			}
			// The sort list accumulates the selected field of every display list loaded this way,
			// each added once.
			if (!string.IsNullOrEmpty(selectedValue))
			{
				ListItem listItem = ddl.Items.FindByValue(selectedValue);
				if (listItem != null && !ddlSortBy.Items.Contains(listItem))
				{
					ddlSortBy.Items.Add(new ListItem(listItem.Text, listItem.Value));
				}
			}
		}

		/// <summary>
		/// Rebuilds the sort list from the non-empty selections of the five field lists, skipping
		/// items already present, then restores the previous sort choice if it is still listed.
		/// </summary>
		protected void ddlField_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			string selectedValue = ddlSortBy.SelectedValue;
			ddlSortBy.Items.Clear();
			if (!string.IsNullOrEmpty(ddlField1.SelectedValue) && !ddlSortBy.Items.Contains(ddlField1.SelectedItem))
			{
				ddlSortBy.Items.Add(new ListItem(ddlField1.SelectedItem.Text, ddlField1.SelectedItem.Value));
			}
			if (!string.IsNullOrEmpty(ddlField2.SelectedValue) && !ddlSortBy.Items.Contains(ddlField2.SelectedItem))
			{
				ddlSortBy.Items.Add(new ListItem(ddlField2.SelectedItem.Text, ddlField2.SelectedItem.Value));
			}
			if (!string.IsNullOrEmpty(ddlField3.SelectedValue) && !ddlSortBy.Items.Contains(ddlField3.SelectedItem))
			{
				ddlSortBy.Items.Add(new ListItem(ddlField3.SelectedItem.Text, ddlField3.SelectedItem.Value));
			}
			if (!string.IsNullOrEmpty(ddlField4.SelectedValue) && !ddlSortBy.Items.Contains(ddlField4.SelectedItem))
			{
				ddlSortBy.Items.Add(new ListItem(ddlField4.SelectedItem.Text, ddlField4.SelectedItem.Value));
			}
			if (!string.IsNullOrEmpty(ddlField5.SelectedValue) && !ddlSortBy.Items.Contains(ddlField5.SelectedItem))
			{
				ddlSortBy.Items.Add(new ListItem(ddlField5.SelectedItem.Text, ddlField5.SelectedItem.Value));
			}
			if (!string.IsNullOrEmpty(selectedValue) && ddlSortBy.Items.FindByValue(selectedValue) != null)
			{
				ddlSortBy.SelectedValue = selectedValue;
			}
			// Finish is enabled unconditionally here, regardless of the read-only hidden fields.
			btnFinish.Enabled = true;
		}

		/// <summary>
		/// Ascending has value "0" and descending "1"; an unmatched selectedValue leaves ascending
		/// selected.
		/// </summary>
		private void LoadSortOrderDropDownList(DropDownList ddl, string selectedValue)
		{
			ddl.Items.Clear();
			ddl.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_SORT_ORDER_ASCENDING"), 0.ToString()));
			ddl.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_INDICATOR_PROPERTIES_SORT_ORDER_DESCENDING"), 1.ToString()));
			foreach (ListItem item in ddl.Items)
			{
				if (item.Value == selectedValue)
				{
					item.Selected = true;
				}
			}
		}

		/// <summary>
		/// Builds the field list for a record type: basic fields in their own order, then
		/// user-defined fields sorted by label. A type not listed in the switch keeps an empty
		/// MaxFields.
		/// </summary>
		private void LoadSearchFields(DropDownList ddl, string ownerType, bool numericOnly, string selectedValue)
		{
			MaxFields maxFields = new MaxFields();
			switch (ownerType)
			{
			case "ABENTRY":
				maxFields = new MaxAbEntryFields(Session, abMaster, LoginString, CurrentUser.Rights.UdfRead.Value);
				break;
			case "CAMPAIGN":
				maxFields = new MaxCampaignFields(Session, abMaster, LoginString, CurrentUser.Rights.UdfRead.Value);
				break;
			case "CSCASE":
				maxFields = new MaxCSCaseFields(Session, abMaster, LoginString, CurrentUser.Rights.UdfRead.Value);
				break;
			case "OPPORTUNITY":
				maxFields = new MaxOpportunityFields(Session, abMaster, LoginString, CurrentUser.Rights.UdfRead.Value);
				break;
			case "QUOTA":
				maxFields = new MaxQuotaFields(Session, abMaster, LoginString, CurrentUser.Rights.UdfRead.Value);
				break;
			}
			IEnumerator enumerator = maxFields.GetBasicFields(true);
			// Currency fields are offered only when a corporate currency key exists, that is, when
			// the read key has length greater than zero.
			bool hasCorporateCurrency = 0 < abMaster.CreateAbEntryAccess(LoginString).ReadCorporateCurrencyKey().Length;
			while (enumerator.MoveNext())
			{
				if (!hasCorporateCurrency && ((MaxField)enumerator.Current).Label != null && ((MaxField)enumerator.Current).Label.ToUpper().CompareTo("CURRENCY") == 0)
				{
					continue;
				}
				MaxField maxField = (MaxField)enumerator.Current;
				string label = maxField.Label;
				string key = "";
				// Basic fields use their own key, while fields with a definition use the
				// definition's alternate ID, so stored selections refer to that ID.
				if (maxField.Definition == null)
				{
					key = maxField.Key;
				}
				else
				{
					key = udfAccess.ReadUdfDefinitionAlternateID(maxField.Definition.Key);
				}
				if (maxField.Definition != null)
				{
					label += (maxField.Definition.Mandatory ? " (*)" : "");
				}
				// Reduces to numericOnly && !IsNumeric: a numeric-only list drops non-numeric
				// fields, and otherwise every field passes.
				if (numericOnly && (!numericOnly || !maxField.IsNumeric))
				{
					continue;
				}
				ListItem listItem = new ListItem(label, key);
				if (key == selectedValue)
				{
					listItem.Selected = true;
				}
				// The title attribute repeats the text as a tooltip for labels too long for the
				// list.
				listItem.Attributes.Add("title", listItem.Text);
				ddl.Items.Add(listItem);
			}
			ArrayList udfs = maxFields.GetUDFs();
			// A detached list gathers the user-defined fields so they can be sorted on their own
			// before being appended after the basic fields.
			DropDownList dropDownList = new DropDownList();
			foreach (MaxField item in udfs)
			{
				UdfDefinition definition = item.Definition;
				// Encrypted, annually recurring and inactive definitions, those in inactive
				// folders and type ID 59900 are never offered.
				if (definition.Encrypted || item.UdfTypeId == 59900 || definition.AnnuallyRecurringNoYear || definition.AnnuallyRecurringWithYear || definition.Inactive || definition.InInactiveFolder)
				{
					continue;
				}
				string label = item.Label;
				string key = udfAccess.ReadUdfDefinitionAlternateID(item.Key);
				// The label is rebuilt from the definition, with a folder prefix; a mandatory
				// field "Amount" in folder "Sales" reads "Sales\Amount (*)".
				label = definition.FieldName + (definition.Mandatory ? " (*)" : "");
				if (!string.IsNullOrEmpty(definition.Folder))
				{
					label = definition.Folder + "\\" + label;
				}
				// As with basic fields, numeric-only lists keep only definitions whose data type
				// is Numeric.
				if (numericOnly && (!numericOnly || definition.DataType != (int)UdfDataType.Numeric))
				{
					continue;
				}
				ListItem udfItem = new ListItem(label, key);
				if (key == selectedValue)
				{
					udfItem.Selected = true;
				}
				dropDownList.Items.Add(udfItem);
			}
			SortDropDownListBox(dropDownList);
			foreach (ListItem sortedItem in dropDownList.Items)
			{
				sortedItem.Attributes.Add("title", sortedItem.Text);
				ddl.Items.Add(sortedItem);
			}
		}
	}
}
