/*
 * Runs each request of a multi-page wizard that creates or edits a dashboard and its indicators,
 * choosing the page to show and the Next and Back targets for the browser. Page_Load first builds
 * data-access objects from the session login. On a first request it reads the "order", "startPage"
 * and "indicatorID" query values to decide whether to open at the start page or at indicator
 * properties. On a postback it compares the page the wizard is leaving (stateIndex) with the page
 * it is moving to (CurrentPage.Value), fills the target page's controls and sets the route flags.
 * It then recomputes stateIndex from CurrentPage and uses those flags to write the Next and Back
 * onclick targets before SetViewState stores the index.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing;
using Valraria.Dashboard.Globals;
using Valraria.Dashboard.ControlFactory;
using System.Data.SqlClient;
using BrileDor;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Valraria.Data;

namespace Valraria.Dashboard.Dialogs
{
	// We need access to session state for the valraria objects.
	//
	public partial class DashboardWizard : System.Web.UI.Page, IRequiresSessionState
	{
		#region Events

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// When the session has expired the method returns before any session value is read, so
			// none of the access objects or page fields below are set for this request.
			if (SessionExpired())
			{
				return;
			}

			// Initialization
			//
			LoginString = Session["loginString"].ToString();
			// These casts and the ToString call throw if the session entries are missing, so they
			// rely on the SessionExpired check above having passed.
			abMaster = (AddressBookMaster) Session["maxAb"];
			CurrentUser = (User) Session["currentUser"];
			// Every access object is created from the same login string, so all reads on the later
			// pages run under the logged-in user.
			udfAccess = abMaster.CreateUdfAccess(LoginString);
			userAccess = abMaster.CreateUserAccess(LoginString);
			groupAccess = abMaster.CreateGroupAccess(LoginString);
			tAccess = abMaster.CreateTerritoryAccess(LoginString);
			quotaAccess = abMaster.CreateQuotaAccess(LoginString);
			optionAccess = abMaster.CreateOptionAccess(LoginString);
			dfAccess = abMaster.CreateDetailFieldAccess(LoginString);
			appAccess = abMaster.CreateAppointmentAccess(LoginString);
			ScAccess = abMaster.CreateSearchCatalogAccess(LoginString);
			DsbG = GetDashboardGenerator();
			sDB = abMaster.GetCurrentSqlDatabaseName();
			sUID = CurrentUser.UserId.ToString();
			// short.Parse throws if the session value is missing or not numeric; the result is
			// passed to every DsbG.GetMetric call as the page type.
			dashboardPageType = short.Parse(Session["dashboardPageType"].ToString());

			// Attributes are added on every request, because the branches below do not set them
			// again.
			txtDescription.Attributes.Add("style", "overflow:auto");
			txtIndicatorDescription.Attributes.Add("style", "overflow:auto");

			// The Done and Continue choices on the last page switch the Next and Finish buttons on
			// the client through EnableNextAndFinishButton.
			rbDone.Attributes.Add("onclick", "EnableNextAndFinishButton(false);");
			rbContinue.Attributes.Add("onclick", "EnableNextAndFinishButton(true);");
			btnFinish.Attributes.Add("onclick", "onFinish();");
			// Finish starts disabled on every request and is enabled again further down only for
			// the pages that allow finishing.
			btnFinish.Enabled = false;

			if (!IsPostBack)
			{
				try
				{
					// A missing "order" parameter makes ToString throw, and the catch clears
					// indicatorOrder.
					indicatorOrder = Request["order"].ToString();
					// The order string is read as groups of three '|'-separated entries, where the
					// first entry of each group is an indicator ID.
					string[] indicatorArray = indicatorOrder.Split(new char[] { '|' });

					// Assign last indicator ID
					//
					for (int i = 0; i < indicatorArray.Length; i += 3)
					{
						// The last group whose second entry is not empty sets lastIndicatorID; for
						// "1|Sales|x|2||y" it ends as "1". If the final group stops before its
						// second entry, indexing throws and the catch clears indicatorOrder.
						if (!String.IsNullOrEmpty(indicatorArray[i + 1]))
						{
							lastIndicatorID = indicatorArray[i];
						}
					}
				}
				catch
				{
					indicatorOrder = "";
				}
				try
				{
					// A missing "startPage" makes ToString throw, and the catch below sets up the
					// normal first page. Any value other than "2" leaves these settings unchanged.
					startPage = Request["startPage"].ToString();
					if (startPage == "2")
					{
						startAtIndicatorPropertiesPage = true;
						CurrentPage.Value = "2";
						// Opening straight at indicator properties works on the session entry
						// "tempDashboard" rather than "dashboardProperties".
						dashboardToUse = "tempDashboard";

						try
						{
							// Get which indicator from parameters
							string sIndicatorID = Request["indicatorID"].ToString();
							rbEditIndicator.Checked = true;
							// A missing indicatorID throws before this line, so the inner catch
							// opens the page for a new indicator instead.
							LoadIndicatorPropertiesPage(sIndicatorID);

							foreach (ListItem item in ddlIndicatorName.Items)
							{
								// List values carry a four-character prefix before the ID, so
								// "abcd17" gives "17". A value shorter than four characters throws
								// into the catch below.
								string id = item.Value.Substring(4, item.Value.Length - 4);
								if (sIndicatorID == id)
								{
									ddlIndicatorName.SelectedValue = item.Value;
									// The indicator list is locked once the requested indicator is
									// found, so this entry point can only edit that indicator.
									ddlIndicatorName.Enabled = false;
									break;
								}
							}
						}
						catch
						{
							rbNewIndicator.Checked = true;
							LoadIndicatorPropertiesPage("");
						}
					}
				}
				catch
				{
					// This is the normal entry at the start page; the wizard then works on the
					// session entry "dashboardProperties".
					startAtIndicatorPropertiesPage = false;
					startPage = "0";
					dashboardToUse = "dashboardProperties";

					// The New Dashboard choice is offered only when the user has the insert right.
					// Otherwise Edit Dashboard becomes the default choice.
					if (CurrentUser.Rights.DashboardInsert.Value)
					{
						rbNewDashboard.Enabled = true;
						rbNewDashboard.Checked = true;
						rbEditDashboard.Checked = false;
					}
					else
					{
						rbNewDashboard.Enabled = false;
						rbNewDashboard.Checked = false;
						rbEditDashboard.Checked = true;
					}

					// With no dashboard in the session there is nothing to edit, so every choice
					// except New Dashboard is disabled.
					if (Session[dashboardToUse] == null)
					{
						rbEditDashboard.Enabled = false;
						rbNewIndicator.Enabled = false;
						rbEditIndicator.Enabled = false;
					}
					else
					{
						// This code is included as it is possible that a case
						// exists where a user is able to open and edit a dashboard,
						// but is unable to view the selected indicator through the
						// View Indicator option. This would create a special case
						// where a user would be able to edit dashboard properties, but
						// be unable to edit indicator properties.
						//
						DashboardProperties dbProps = (DashboardProperties)Session[dashboardToUse];
						// Only an access level of "FULL" lets the modify right unlock the
						// dashboard detail controls. Any other level leaves them read-only.
						string access = this.DetermineAccess(dbProps.Owner, dbProps.ReadAccess);
						if (access == "FULL")
						{
							EnableDashboardDetailsControls(CurrentUser.Rights.DashboardModify.Value);
						}
						else
						{
							EnableDashboardDetailsControls(false);
						}

						// A hidden value of "1" marks the dashboard as read-only. In that case
						// Edit Indicator is preselected and both indicator choices are locked.
						bool readOnlyMode = (hidReadOnlyModeDashboard.Value == "1") ? true : false;
						rbNewIndicator.Checked = !readOnlyMode;
						rbEditIndicator.Checked = readOnlyMode;

						// If view indicator is set, turn off radio buttons and set edit indicator to true
						//
						if (readOnlyMode)
						{
							rbNewIndicator.Enabled = false;
							rbEditIndicator.Enabled = false;
						}
						else
						{
							rbNewIndicator.Enabled = true;
							// Edit Indicator is offered only when IndicatorExists reports an
							// indicator on the open dashboard.
							rbEditIndicator.Enabled = this.IndicatorExists(dbProps);
						}
					}
				}

				// SetAllowedStates runs after the radio buttons are set.
				SetAllowedStates();

				// These placeholders are made with each request's page. The activities branch keeps
				// its appointment in the session for the resources dialog.
				dummyCase = new CSCase();
				dummyAppt = new Appointment();
				// The click-through table starts empty on a first request; the Remove choice on
				// the metric selection page takes entries out of it by metric ID.
				clickThruTable = new Hashtable();
			}
			else
			{
				// At this point stateIndex is the page being left, because it is recomputed from
				// CurrentPage.Value further down. Each branch below compares it with the target
				// page in CurrentPage.Value.
				if (stateIndex == p_Start)
				{
					// A dashboard choice goes to dashboard properties. An indicator choice jumps
					// to page "2" and records the jump so Back returns to the start page.
					if ((rbNewDashboard.Checked == true) || (rbEditDashboard.Checked == true))
					{
						fromStartToIndicatorPropertiesPage = false;
						LoadDashboardPropertiesPage();
					}
					else
					{
						// If selection of new/edit indicator - 
						//
						fromStartToIndicatorPropertiesPage = true;
						CurrentPage.Value = "2";
						LoadIndicatorPropertiesPage("");
					}
				}
				else if (stateIndex == p_DashboardProperties)
				{
					LoadIndicatorPropertiesPage("");
				}
				else if (stateIndex == p_IndicatorProperties)
				{
					if ((CurrentPage.Value == "0") || (CurrentPage.Value == "1") || (CurrentPage.Value == "2"))
					{
					}
					else
					{
						// Moving back to pages 0 to 2 loads nothing here; only a forward move
						// loads the control selection page.
						LoadControlSelectionPage();
					}
				}
				else if (stateIndex == p_ControlSelection)
				{
					// Target "2" is a move back to indicator properties, which needs no loading.
					if (CurrentPage.Value != "2")
					{
						bool isSQLMetric = false;

						// Display types "7" and "8" count as catalog-search indicators.
						bool isCatalogSearch = ((hidIndicatorDisplayType.Value == "7" || hidIndicatorDisplayType.Value == "8")) ? true : false;

						if ((rbEditDashboard.Checked == true) ||
							((rbEditIndicator.Checked == true) && (isCatalogSearch == true)))
						{
							DashboardProperties dbProps = (DashboardProperties)Session[dashboardToUse];
							// The selected indicator's ID is its list value without the
							// four-character prefix, as on the first request.
							string indicatorID = ddlIndicatorName.SelectedValue.Substring(4, ddlIndicatorName.SelectedValue.Length - 4);
							KeyIndicatorProperties indicatorProps = dbProps.GetKeyIndicatorByID(indicatorID);

							if (!String.IsNullOrEmpty(indicatorProps.CompoundIndicators))
							{
								String[] metricIDs = null, valueColors = null;

								if (!String.IsNullOrEmpty(indicatorProps.CompoundIndicators))
								{
									// CompoundIndicators holds ';'-separated metric IDs, and
									// CompoundIndicatorValueColors holds colours in the same
									// order.
									metricIDs = indicatorProps.CompoundIndicators.Split(new char[] { ';' });
								}

								if (!String.IsNullOrEmpty(indicatorProps.CompoundIndicatorValueColors))
								{
									valueColors = indicatorProps.CompoundIndicatorValueColors.Split(new char[] { ';' });
								}

								MetricProperties metric = new MetricProperties();
								// The first metric decides the case: when it is not a search
								// metric, the whole compound indicator is treated as an SQL-metric
								// list.
								metric = DsbG.GetMetric(dashboardPageType, sDB, sUID, metricIDs[0]);
								if (metric != null)
								{
									isSQLMetric = metric.IsSearchMetric ? false : true;
									if (isSQLMetric == true)
									{
										lbMetricsSelected.Items.Clear();
										for (int i = 0; i < metricIDs.Length; ++i)
										{
											metric = DsbG.GetMetric(dashboardPageType, sDB, sUID, metricIDs[i]);
											string image = "";

											String color = "";
											// A metric with no colour at its position gets
											// "#C0C0C0"; with metrics "5;9" and colours "#FF0000",
											// metric 9 is shown grey.
											if ((valueColors == null) || (i >= valueColors.Length) || String.IsNullOrEmpty(valueColors[i]))
											{
												color = "#C0C0C0";
											}
											else
											{
												color = valueColors[i];
											}

											// Each value reads like
											// "metricID=5;metricImage=;metricColor=#FF0000;"; the
											// Remove handler later recovers the ID from the first
											// ';' part.
											string val = "metricID=" + metricIDs[i] + ";" + "metricImage=" + image + ";" + "metricColor=" + color + ";";
											lbMetricsSelected.Items.Add(new ListItem(metric.IndicatorTitle, val));
										}
									}
								}
							}
						}

						// An existing SQL compound indicator skips the metric page and goes
						// straight to metric selection. The flag lets Back return to control
						// selection.
						if (isSQLMetric == true)
						{
							fromControlSelectionToIndicatorMetricSelectionPage = true;
							CurrentPage.Value = p_IndicatorMetricSelection.ToString();
							rbUseSQLMetric.Checked = true;
						}
						else
						{
							fromControlSelectionToIndicatorMetricSelectionPage = false;
							LoadMetricPage();
						}
					}
				}
				else if (stateIndex == p_Metric)
				{
					if (CurrentPage.Value == "3")
					{
						// Target "3" is a move back to control selection, so the chosen indicator
						// image is highlighted again. A control ID in the hidden field that no
						// longer matches makes FindControl return null and the border assignment
						// throw.
						DeselectImages();
						System.Web.UI.WebControls.Image selectedImg = (System.Web.UI.WebControls.Image) this.FindControl(hidSelectedIndicatorImg.Value);
						selectedImg.BorderColor = SELECTED_IMAGE_BORDER_COLOR;
					}
					else if ((CurrentPage.Value != "4") && (CurrentPage.Value != p_IndicatorMetricSelection.ToString()))
					{
						if (rbUseCatalogSearch.Checked)
						{
							// Catalog searches do not go from the metric page to click-through, so
							// that Back route is cleared.
							fromMetricToClickThroughPage = false;

							if (ddlRecordsToSearch.SelectedValue == "ACTIVITIES")
							{
								EnableActivitiesDefitionsControls(true);

								fromMetricToActivitiesPage = true;
								fromMetricToSummaryFunctionsPage = false;
								// Page "10" is the activities definition page.
								CurrentPage.Value = "10";

								// Fill in defaults
								//
								string act, completion, user, subject, products, categories, priority, location, resources, dateRange;
								// The fields start empty for a new indicator and are filled only
								// from a saved search metric when editing.
								act = completion = user = subject = products = categories = priority = location = resources = dateRange = "";

								if ((rbEditDashboard.Checked == true) || (rbEditIndicator.Checked == true))
								{
									MetricProperties metric = GetIndicatorMetric();

									if ((metric != null) && (metric.IsSearchMetric == true))
									{
										act = metric.Activities;
										completion = metric.CompletionStatus;
										user = metric.User;
										subject = metric.SubjectActivities;
										products = metric.ProductsServices;
										categories = metric.Categories;
										priority = metric.Priority;
										location = metric.Location;
										resources = metric.Resources;
										dateRange = metric.DateRange;
									}
								}

								ddlActivities.Items.Clear();
								ddlActivities.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_APPOINTMENTS"), APPOINTMENTS));
								ddlActivities.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_TASKS"), TASKS));
								ddlActivities.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_APPOINTMENTS_AND_TASKS"), APPOINTMENTS_AND_TASKS));
								SelectDropDownListItem(ddlActivities, act);

								// With only tasks selected, EnableActivitiesControls(false)
								// switches off part of the activity controls.
								if (ddlActivities.SelectedValue == TASKS)
								{
									EnableActivitiesControls(false);
								}

								ddlCompletionStatus.Items.Clear();
								ddlCompletionStatus.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_INCOMPLETE"), "0"));
								ddlCompletionStatus.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_COMPLETED"), "1"));
								// The empty value covers both incomplete and completed activities.
								ddlCompletionStatus.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_INCOMPLETE_AND_COMPLETED"), ""));
								SelectDropDownListItem(ddlCompletionStatus, completion);

								ddlUser.Items.Clear();
								// The first user entry holds the search code for the current user.
								// The user and group entries are added after it.
								ddlUser.Items.Add(new ListItem("<" + m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_CUR_USER") + ">", MxSearchString.UserCurrentCode));
								OptionList ul = optionAccess.ReadList(OPTIONLIST_USERS_WE_CAN_SEE_CALENDAR_OF, "", "", 0, true);
								AddListToDropDownList(ul, ddlUser);

								string userText = "<" + m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_CUR_USER") + ">";
								// A stored ID that is not the current-user code is turned into
								// display text: a user's display name first, or else a group name
								// in brackets such as "[Sales]". If the lookup throws, the
								// "removed" text is used.
								if ((!String.IsNullOrEmpty(user)) && (user != MxSearchString.UserCurrentCode))
								{
									try
									{
										User userObj = MaxData.GetUserByID(userAccess, user);
										if (userObj != null)
										{
											userText = userObj.DisplayName;
										}
										else
										{
											userText = MaxData.GetGroupDisplayNameByID(this, groupAccess, user);
											if (userText != "")
											{
												// Append on brackets around the group name
												userText = "[" + userText + "]";
											}
										}
									}
									catch (Exception)
									{
										userText = m_StrMgr.GetString(-1, "GEN_REMOVED");
									}
								}
								// The entry is found by its text, so when the text matches no
								// entry the current selection is kept.
								ListItem item = ddlUser.Items.FindByText(userText);
								if (item != null)
								{
									ddlUser.SelectedIndex = ddlUser.Items.IndexOf(item);
								}

								txtSubject.Text = subject;
								txtProducts.Text = products;
								txtCategories.Text = categories;
								// This runs before the two button assignments that take
								// ProductUDFKey and CategoryUDFKey.
								GetProductAndCategoryKeys(products, categories);
								AssignUDFButtonsEx(txtProducts, btnProducts, ProductUDFKey, txtCategories, CategoryUDFKey, dummyCase.Key);
								AssignUDFButtonsEx(txtCategories, btnCategories, CategoryUDFKey, dummyCase.Key);

								txtPriority.Text = priority;

								ddlLocation.Items.Clear();
								// The blank first entry means no location filter.
								ddlLocation.Items.Add(new ListItem("", ""));
								AppMemberList loc = appAccess.GetAllLocations();
								AddListToDropDownList(loc, ddlLocation);
								SelectDropDownListItem(ddlLocation, location);

								// LoadResources fills the placeholder appointment by reference,
								// and the resource text is then built from its Resources.
								LoadResources(resources, ref dummyAppt);
								Session["CurrentAppointment"] = dummyAppt;
								txtResources.Text = GetResourcesListText(dummyAppt.Resources);

								ddlDateRange.Items.Clear();
								// An empty value means all dates.
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_ALLDATES"), ""));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_TODAY"), MxSearchString.DateTodayCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_BEFORETODAY"), MxSearchString.DateBeforeTodayCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_TOMORROW"), MxSearchString.DateTomorrowCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_BEFORETOMORROW"), MxSearchString.DateBeforeTomorrowCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_YESTERDAY"), MxSearchString.DateYesterdayCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_THISWEEK"), MxSearchString.DateThisWeekCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTWEEK"), MxSearchString.DateNextWeekCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_LASTWEEK"), MxSearchString.DateLastWeekCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_THISMONTH"), MxSearchString.DateThisMonthCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTMONTH"), MxSearchString.DateNextMonthCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_LASTMONTH"), MxSearchString.DateLastMonthCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_CURFISCALQ"), MxSearchString.DateCurrentFiscalQuarterCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTFISCALQ"), MxSearchString.DateNextFiscalQuarterCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_LASTFISCALQ"), MxSearchString.DateLastFiscalQuarterCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_CURCALYEAR"), MxSearchString.DateCurrentCalendarYearCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTCALYEAR"), MxSearchString.DateNextCalendarYearCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_LASTCALYEAR"), MxSearchString.DateLastCalendarYearCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_CURFISCALYEAR"), MxSearchString.DateCurrentFiscalYearCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTFISCALYEAR"), MxSearchString.DateNextFiscalYearCode));
								ddlDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_LASTFISCALYEAR"), MxSearchString.DateLastFiscalYearCode));
								SelectDropDownListItem(ddlDateRange, dateRange);

								//If we're in read only, all fields are disabled and uneditable
								//
								if (hidReadOnlyModeMetric.Value == "1")
								{
									EnableActivitiesDefitionsControls(false);
								}
							}
							else if (ddlRecordsToSearch.SelectedValue == "QUOTA")
							{
								EnableQuotaDefitionsControls(true);

								fromMetricToActivitiesPage = false;
								fromMetricToQuotaPage = true;
								fromMetricToSummaryFunctionsPage = false;
								CurrentPage.Value = p_QuotaDefinition.ToString();

								// Fill in defaults
								//
								string team, teamId, dateRange;
								team = teamId = dateRange = "";

								if ((rbEditDashboard.Checked == true) || (rbEditIndicator.Checked == true))
								{
									MetricProperties metric = GetIndicatorMetric();

									if ((metric != null) && (metric.IsSearchMetric == true))
									{
										team = metric.TeamTerritoryLeader;
										teamId = metric.TeamTerritoryLeaderID;
										dateRange = metric.DateRange;
									}
								}

								ddlTeam.Items.Clear();
								ddlTeam.Items.Add(new ListItem("<" + m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_CUR_USER") + ">", "LEAD" + MxSearchString.UserCurrentCode));
								ddlTeam.Items.Add(new ListItem("<" + m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_ALL_OF_MY_SALES_TEAMS") + ">", "TEAM" + MxSearchString.AllMySalesTeamCode));
								// Sales managers also get an "all my salespeople" entry, plus
								// entries for their users, teams and territories.
								if (CurrentUser.Rights.SalesManager.Value)
								{
									ddlTeam.Items.Add(new ListItem("<" + m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_ALL_OF_MY_SALESPEOPLE") + ">", "LEAD" + MxSearchString.AllMySalespeopleCode));
								}
								ddlTeam.Items.Add(new ListItem("<" + m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_ALL_OF_MY_TERRITORIES") + ">", "TERR" + MxSearchString.AllMyTerritoriesCode));

								if (CurrentUser.Rights.SalesManager.Value)
								{
									OptionList salesTeams = new OptionList();
									OptionList userTeams = new OptionList();
									quotaAccess.ReadSalesTeamsForLoggedInUser(false, ref salesTeams, ref userTeams);

									string soqlString = "";

									foreach (Option o in userTeams)
									{
										ddlTeam.Items.Add(new ListItem(o.DisplayValue, "LEAD" + Valraria.Data.User.GetUserIdFromKey(o.FieldValue)));
										// Each user adds an AccountManager equality clause. The
										// trailing comma is trimmed and the clauses are joined
										// with OR into one territory filter.
										soqlString += MxSearchString.MakeEQ("AccountManager", o.FieldValue) + ",";
									}

									soqlString = soqlString.TrimEnd(",".ToCharArray());
									soqlString = MxSearchString.MakeOR(soqlString);

									foreach (Option o in salesTeams)
									{
										ddlTeam.Items.Add(new ListItem("[" + o.DisplayValue + "]", "TEAM" + Team.ConvertToTeamId(o.FieldValue)));
									}

									// Territories are read only when at least one user was added,
									// so an empty OR filter is never used.
									if (0 < userTeams.Count)
									{
										var territories = tAccess.ReadList(soqlString, 0);
										foreach (Territory t in territories)
										{
											ddlTeam.Items.Add(new ListItem("[" + t.Name + "]",
																		   "TERR" +
																		   Territory.ConvertToTerritoryId(t.Key)));
										}
									}
								}
								else
								{
									OptionList salesTeams = new OptionList();
									OptionList userTeams = new OptionList();
									quotaAccess.ReadSalesTeamsForLoggedInUser(true, ref salesTeams, ref userTeams);

									ddlTeam.Items.Add(new ListItem(CurrentUser.DisplayName, Valraria.Data.User.GetUserIdFromKey(CurrentUser.Key)));
									foreach (Option o in salesTeams)
									{
										ddlTeam.Items.Add(new ListItem("[" + o.DisplayValue + "]", "TEAM" + Team.ConvertToTeamId(o.FieldValue)));
									}

									// Other users see the territories whose account manager is
									// themselves.
									string filterString = MxSearchString.MakeEQ("AccountManager", CurrentUser.Key);
									TerritoryList territoryList = tAccess.ReadList(filterString, 0);
									foreach (Territory t in territoryList)
									{
										ddlTeam.Items.Add(new ListItem("[" + t.Name + "]", "TERR" + Territory.ConvertToTerritoryId(t.Key)));
									}
								}
								SelectDropDownListItem(ddlTeam, team + teamId);
								
								// The quota ranges cover only months, fiscal quarters and fiscal
								// years, with no "all dates" entry.
								ddlQuotaDateRange.Items.Clear();
								ddlQuotaDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_THISMONTH"), MxSearchString.DateThisMonthCode));
								ddlQuotaDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTMONTH"), MxSearchString.DateNextMonthCode));
								ddlQuotaDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_LASTMONTH"), MxSearchString.DateLastMonthCode));
								ddlQuotaDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_CURFISCALQ"), MxSearchString.DateCurrentFiscalQuarterCode));
								ddlQuotaDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTFISCALQ"), MxSearchString.DateNextFiscalQuarterCode));
								ddlQuotaDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_LASTFISCALQ"), MxSearchString.DateLastFiscalQuarterCode));
								ddlQuotaDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_CURFISCALYEAR"), MxSearchString.DateCurrentFiscalYearCode));
								ddlQuotaDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_NEXTFISCALYEAR"), MxSearchString.DateNextFiscalYearCode));
								ddlQuotaDateRange.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_SEARCH_CONST_LASTFISCALYEAR"), MxSearchString.DateLastFiscalYearCode));
								SelectDropDownListItem(ddlQuotaDateRange, dateRange);

								//If we're in read only, all fields are disabled and uneditable
								//
								if (hidReadOnlyModeMetric.Value == "1")
								{
									EnableQuotaDefitionsControls(false);
								}
							}
							else if (hidIndicatorDisplayType.Value == "9")	// List Control
							{
								// List controls (type "9") that are not activities or quota
								// searches go to list control options.
								LoadListControlOptionsPage();
							}
							else
							{
								fromMetricToActivitiesPage = false;
								fromMetricToQuotaPage = false;
								fromMetricToSummaryFunctionsPage = true;
								// Page "6" is the summary functions page; the flag points Back
								// from there to the metric page.
								CurrentPage.Value = "6";
								LoadSummaryFunctionsPage();
							}
						}
						else
						{
							// An SQL metric goes from the metric page directly to click-through.
							fromMetricToClickThroughPage = true;
							CurrentPage.Value = p_ClickThrough.ToString();
							LoadClickThroughPage();
						}
					}
				}
				else if (stateIndex == p_ListControlOptions)
				{
					// Moving back to the metric, activities or quota page needs no loading here.
					if ((CurrentPage.Value != "4") && (CurrentPage.Value != "10") && (CurrentPage.Value != p_QuotaDefinition.ToString()))
					{
						// Reporting directly goes to list control details (page "9"); otherwise
						// the summary functions page is loaded.
						if (rbReportDirectly.Checked == true)
						{
							fromListControlOptionsToListControlDetailsPage = true;
							CurrentPage.Value = "9";
							LoadListControlDetailsPage();
						}
						else
						{
							fromListControlOptionsToListControlDetailsPage = false;
							LoadSummaryFunctionsPage();
						}
					}
				}
				else if (stateIndex == p_SummaryFunctions)
				{
					// Staying on "6" or moving back to "4" loads nothing.
					if (CurrentPage.Value != "6")
					{
						if (CurrentPage.Value != "4")
						{
							// List controls and catalog searches continue to grouping; other types
							// go to click-through unless they are moving back to activities or
							// quota.
							if ((hidIndicatorDisplayType.Value == "9") ||
								(hidIndicatorDisplayType.Value == "7") || (hidIndicatorDisplayType.Value == "8"))
							{
								fromSummaryFunctionsToClickThroughPage = false;
								LoadGroupingPage();
							}
							else if ((CurrentPage.Value != "10") && (CurrentPage.Value != p_QuotaDefinition.ToString()))
							{
								fromSummaryFunctionsToClickThroughPage = true;
								CurrentPage.Value = p_ClickThrough.ToString();
								LoadClickThroughPage();
							}
						}
					}
				}
				else if (stateIndex == p_Grouping)
				{
					if (CurrentPage.Value != "6")
					{
						// A list control goes from grouping to list control details. Other types
						// get the sorting page built below.
						if (hidIndicatorDisplayType.Value == "9")	// List Control
						{
							fromGroupingToListControlDetailsPage = true;
							CurrentPage.Value = "9";
							LoadListControlDetailsPage();
						}
						else
						{
							fromGroupingToListControlDetailsPage = false;
							EnableSortingControls(true);

							// Assign sort by properties to use logic similar to the old report definition
							// dashlet
							//
							ddlSortingSortBy.Items.Clear();

							// Sort-by offers the primary field, or a record-count entry when no
							// primary field is chosen. The group-by field is added unless an equal
							// entry is already listed.
							if (!String.IsNullOrEmpty(ddlPrimaryField.SelectedValue))
							{
								ddlSortingSortBy.Items.Add(new ListItem(ddlPrimaryField.SelectedItem.Text,
									ddlPrimaryField.SelectedItem.Value));
							}
							else
							{
								ddlSortingSortBy.Items.Add(new ListItem(m_StrMgr.GetString(-1, "GEN_TEXT_RECORD_COUNT"),
									m_StrMgr.GetString(-1, "GEN_TEXT_RECORD_COUNT")));
							}

							if (!String.IsNullOrEmpty(ddlGroupBy.SelectedValue))
							{
								if (!ddlSortingSortBy.Items.Contains(ddlGroupBy.SelectedItem))
								{
									ddlSortingSortBy.Items.Add(new ListItem(ddlGroupBy.SelectedItem.Text,
										ddlGroupBy.SelectedItem.Value));
								}
							}

							String sortBy = "", sortOrder = "";
							// Only an edited indicator restores its saved sort field and order; a
							// new indicator starts with both empty.
							if (rbEditIndicator.Checked == true)
							{
								DashboardProperties dbProps = (DashboardProperties)Session[dashboardToUse];
								string indicatorID = ddlIndicatorName.SelectedValue.Substring(4, ddlIndicatorName.SelectedValue.Length - 4);
								KeyIndicatorProperties indicatorProps = dbProps.GetKeyIndicatorByID(indicatorID);

								sortBy = indicatorProps.IndicatorSortBy;
								sortOrder = indicatorProps.IndicatorSortOrder.ToString();
							}

							this.SelectDropDownListItem(ddlSortingSortBy, sortBy);
							this.LoadSortOrderDropDownList(ddlSortingSortOrder, sortOrder);

							//If we're in read only, all fields are disabled and uneditable
							//
							if (hidReadOnlyModeMetric.Value == "1")
							{
								EnableSortingControls(false);
							}
						}
					}
				}
				else if (stateIndex == p_SortingOptions)
				{
					LoadClickThroughPage();
				}
				else if (stateIndex == p_ListControlDetails)
				{
					// The flag is cleared first and set only when the move is forward to
					// click-through, so Back from click-through returns here only in that case.
					fromListControlDetailsToClickThroughPage = false;
					if (CurrentPage.Value == p_ClickThrough.ToString())
					{
						fromListControlDetailsToClickThroughPage = true;
						LoadClickThroughPage();
					}
				}
				else if (stateIndex == p_ActivitiesDefintion)
				{
					// All four activities and quota route flags are reset so that only the route
					// taken now is remembered.
					fromQuotaToListControlOptionsPage = false;
					fromQuotaToSummaryFunctionsPage = false;
					fromActivitiesToListControlOptionsPage = false;
					fromActivitiesToSummaryFunctionsPage = false;

					if ((CurrentPage.Value != "4") && (CurrentPage.Value != "10"))
					{
						if (hidIndicatorDisplayType.Value == "9")	// List Control
						{
							fromActivitiesToListControlOptionsPage = true;
							CurrentPage.Value = "5";
							LoadListControlOptionsPage();
						}
						else
						{
							// The Back route from summary functions to activities is recorded only
							// when the target is page "6".
							fromActivitiesToSummaryFunctionsPage = CurrentPage.Value == "6" ? true : false;
							LoadSummaryFunctionsPage();
						}
					}
				}
				else if (stateIndex == p_QuotaDefinition)
				{
					fromQuotaToListControlOptionsPage = false;
					fromQuotaToSummaryFunctionsPage = false;
					fromActivitiesToListControlOptionsPage = false;
					fromActivitiesToSummaryFunctionsPage = false;

					// Unless moving back to the metric page, list controls go to list control
					// options and other types to summary functions.
					if ((CurrentPage.Value != "4") && (hidIndicatorDisplayType.Value == "9"))
					{
						fromQuotaToListControlOptionsPage = true;
						CurrentPage.Value = "5";
						LoadListControlOptionsPage();
					}
					else if ((CurrentPage.Value != "4"))
					{
						fromQuotaToSummaryFunctionsPage = CurrentPage.Value == "6" ? true : false;
						LoadSummaryFunctionsPage();
					}
				}
				else if (stateIndex == p_ClickThrough)
				{
					if (CurrentPage.Value != "6")
					{
						// Moves back to pages "6", "4", "9" or "8" need no loading.
						if ((CurrentPage.Value != "4") && (CurrentPage.Value != "9") && (CurrentPage.Value != "8"))
						{
							// No click-through, an existing one or a produced list need no further
							// page. Running a report or opening a dashboard does.
							if (rbNoClickThrough.Checked == true || rbUseExistingClickThrough.Checked == true || rbProduceList.Checked == true)
							{
								LoadClickThroughNextPage();
							}
							else
							{
								string clickThru = "";
								MetricProperties metric = null;

								// The saved click-through comes from the indicator's search metric
								// when editing a catalog search. Otherwise it comes from the SQL
								// metric chosen in ddlSQLMetric.
								if (rbUseCatalogSearch.Checked == true)
								{
									if ((rbEditDashboard.Checked == true) || (rbEditIndicator.Checked == true))
									{
										metric = GetIndicatorMetric();

										if ((metric != null) && (metric.IsSearchMetric == true))
										{
											clickThru = metric.ClickThru;
										}
									}
								}
								else
								{
									metric = DsbG.GetMetric(dashboardPageType, sDB, sUID, ddlSQLMetric.SelectedValue);
									if (metric != null)
									{
										clickThru = metric.ClickThru;
									}
								}

								if (rbRunReport.Checked == true)
								{
									fromClickThroughToReportClickThroughPage = true;
									CurrentPage.Value = p_ReportClickThrough.ToString();
									fromClickThroughToIndicatorMetricSelectionPage = false;
									fromClickThroughToIndicatorConfiguredPage = false;

									// A saved value is shown as the report URL unless it holds the
									// produce-list or dashboard click-through marker.
									txtReportURL.Text = (clickThru.Contains(CLICK_THROUGH_PRODUCE_LIST) || clickThru.Contains(CLICK_THROUGH_DASHBOARD)) ? "" : clickThru;
								}
								else if (rbOpenDashboard.Checked == true)
								{
									fromClickThroughToDashboardClickThroughPage = true;
									CurrentPage.Value = p_DashboardClickThrough.ToString();
									fromClickThroughToIndicatorMetricSelectionPage = false;
									fromClickThroughToIndicatorConfiguredPage = false;

									ddlClickThroughDashboardName.Items.Clear();

									// The session's dashboard list is copied into new items, so
									// marking one as selected changes only this page's list.
									DropDownList ddlDashboards = (DropDownList)Session["dashboardDDL"];
									foreach (ListItem item in ddlDashboards.Items)
									{
										ListItem clickThroughDashboardListItem = new ListItem(item.Text, item.Value);
										// A saved click-through of the dashboard marker followed
										// by "15" preselects the dashboard whose value is "15".
										if ((clickThru.StartsWith(CLICK_THROUGH_DASHBOARD)) && (clickThroughDashboardListItem.Value == clickThru.Replace(CLICK_THROUGH_DASHBOARD, "")))
										{
											clickThroughDashboardListItem.Selected = true;
										}
										ddlClickThroughDashboardName.Items.Add(clickThroughDashboardListItem);
									}
								}
							}
						}
					}
				}
				else if (stateIndex == p_DashboardClickThrough)
				{
					// Any target other than click-through moves on through
					// LoadClickThroughNextPage.
					if (CurrentPage.Value != p_ClickThrough.ToString())
					{
						LoadClickThroughNextPage();
					}
				}
				else if (stateIndex == p_ReportClickThrough)
				{
					// Targets of click-through or this same page are not forward moves, so they
					// load nothing.
					if ((CurrentPage.Value != p_ClickThrough.ToString()) && (CurrentPage.Value != p_ReportClickThrough.ToString()))
					{
						LoadClickThroughNextPage();
					}
				}
				else if (stateIndex == p_IndicatorMetricSelection)
				{
					if (CurrentPage.Value == "3")	// ControlSelection
					{
						// Moving back to control selection ("3") clears the chosen metrics so they
						// are built again there.
						if (lbMetricsSelected.Items.Count > 0)
						{
							lbMetricsSelected.Items.Clear();
						}
					}
					if ((CurrentPage.Value != p_ClickThrough.ToString()) && (CurrentPage.Value != p_ReportClickThrough.ToString()) && (CurrentPage.Value != p_DashboardClickThrough.ToString()))
					{
						// Finished only sets the route flags; the configured page is loaded after
						// stateIndex is recomputed below.
						if (rbFinished.Checked == true)
						{
							fromIndicatorMetricSelectionToIndicatorConfiguredPage = true;
							fromIndicatorMetricSelectionToMetricPage = false;
							fromControlSelectionToIndicatorMetricSelectionPage = false;
						}
						else if (rbChooseAnother.Checked == true)
						{
							fromIndicatorMetricSelectionToIndicatorConfiguredPage = false;
							fromIndicatorMetricSelectionToMetricPage = true;
							fromControlSelectionToIndicatorMetricSelectionPage = false;
							CurrentPage.Value = "4";
							LoadMetricPage();
						}
						else if (rbRemove.Checked == true)
						{
							// SelectedItem returns the first selected entry, so the loop repeats
							// until every selected metric has been removed from the list and from
							// clickThruTable.
							while (lbMetricsSelected.SelectedItem != null)
							{
								string value = lbMetricsSelected.SelectedValue;
								// The ID is the first ';' part without "metricID=", so
								// "metricID=5;metricImage=;..." gives "5".
								string metricID = value.Split(new char[] { ';' })[0].Replace("metricID=", "");

								clickThruTable.Remove(metricID);
								lbMetricsSelected.Items.Remove(lbMetricsSelected.SelectedItem);
							}

							// Both cases go to metric page "4". Back from there returns to metric
							// selection only while metrics remain.
							if (lbMetricsSelected.Items.Count == 0)
							{
								fromIndicatorMetricSelectionToIndicatorConfiguredPage = false;
								fromIndicatorMetricSelectionToMetricPage = false;
								fromControlSelectionToIndicatorMetricSelectionPage = false;
								CurrentPage.Value = "4";
								LoadMetricPage();
							}
							else
							{
								fromIndicatorMetricSelectionToIndicatorConfiguredPage = false;
								fromIndicatorMetricSelectionToMetricPage = true;
								fromControlSelectionToIndicatorMetricSelectionPage = false;
								CurrentPage.Value = "4";
								LoadMetricPage();
							}
						}
					}
				}
				else if(stateIndex == p_IndicatorConfigured)
				{
					if (rbContinue.Checked == true)
					{
						// The current indicator is saved first. The route flags are then cleared
						// so no Back or Next target from the finished indicator carries over.
						this.SaveWizard();

						startAtIndicatorPropertiesPage = false;
						fromStartToIndicatorPropertiesPage = false;
						fromControlSelectionToIndicatorMetricSelectionPage = false;
						fromMetricToClickThroughPage = false;
						fromMetricToSummaryFunctionsPage = false;
						fromMetricToActivitiesPage = false;
						fromActivitiesToSummaryFunctionsPage = false;
						fromActivitiesToListControlOptionsPage = false;
						fromQuotaToListControlOptionsPage = false;
						fromMetricToQuotaPage = false;
						fromQuotaToSummaryFunctionsPage = false;
						fromSummaryFunctionsToListControlOptionsPage = false;
						fromListControlOptionsToListControlDetailsPage = false;
						fromListControlDetailsToClickThroughPage = false;
						fromSummaryFunctionsToClickThroughPage = false;
						fromGroupingToListControlDetailsPage = false;
						fromClickThroughToIndicatorMetricSelectionPage = false;
						fromClickThroughToIndicatorConfiguredPage = false;
						fromClickThroughToReportClickThroughPage = false;
						fromReportClickThroughToIndicatorMetricSelectionPage = false;
						fromReportClickThroughToIndicatorConfiguredPage = false;
						fromClickThroughToDashboardClickThroughPage = false;
						fromDashboardClickThroughToIndicatorMetricSelectionPage = false;
						fromDashboardClickThroughToIndicatorConfiguredPage = false;
						fromIndicatorMetricSelectionToIndicatorConfiguredPage = false;
						fromIndicatorMetricSelectionToMetricPage = false;

						rbNewDashboard.Checked = false;
						rbEditDashboard.Checked = false;
						// The wizard restarts at page "0" with New Indicator preselected, so the
						// next pass adds another indicator.
						rbNewIndicator.Checked = true;
						rbEditIndicator.Checked = false;

						LoadDashboardPropertiesPage();
						CurrentPage.Value = "0";
						newDashboardAndContinue = newDashboard;
					}
				}
			}

			{
				// The same controlReadAccess call is bound to each full-access list's change event
				// and also added to the page output through ScriptEnclose.
				String adminControl = "controlReadAccess('hidReadOnlyModeDashboard', 'ddlFullAccess', 'ddlReadAccess');";
				ddlFullAccess.Attributes.Add("onchange", adminControl);
				this.Controls.Add(new LiteralControl(SessionManagement.ScriptEnclose(adminControl)));

				String indicatorControl = "controlReadAccess('hidReadOnlyModeIndicator', 'ddlIndicatorFullAccess', 'ddlIndicatorReadAccess');";
				ddlIndicatorFullAccess.Attributes.Add("onchange", indicatorControl);
				this.Controls.Add(new LiteralControl(SessionManagement.ScriptEnclose(indicatorControl)));

				// Based on the currently displayed page, decide what the index of the current state is
				for (int i = 0; i < states.Length; ++i)
				{
					if ((int.Parse(CurrentPage.Value)) == int.Parse(states[i].ToString()))
					{
						stateIndex = i;
						break;
					}
				}

				// These two pages are loaded only after the index is known, because the branches
				// above may set CurrentPage to them without loading them.
				if (stateIndex == p_IndicatorMetricSelection)
				{
					LoadIndicatorMetricSelectionPage();
				}
				else if (stateIndex == p_IndicatorConfigured)
				{
					LoadIndicatorConfiguredPage();
				}

				// Finish is enabled on these pages. On control selection it is enabled only when
				// editing an existing indicator.
				if ((stateIndex == p_DashboardProperties) ||
					(stateIndex == p_ListControlDetails) ||
					(stateIndex == p_ClickThrough) ||
					(stateIndex == p_DashboardClickThrough) ||
					(stateIndex == p_ReportClickThrough) ||
					(stateIndex == p_IndicatorMetricSelection) ||
					(stateIndex == p_IndicatorConfigured))
				{
					btnFinish.Enabled = true;
				}
				else if (stateIndex == p_ControlSelection)
				{
					btnFinish.Enabled = rbEditIndicator.Checked;
				}

				// The last state has no Next target, so only Finish applies there.
				if (stateIndex != (states.Length - 1))
				{
					String _nextState = "";

					// Route flags send Next past pages this path skips, for example from
					// activities or quota straight to summary functions. When no rule matches,
					// Next goes to the next entry in states.
					if ((fromMetricToActivitiesPage == true) &&
						(stateIndex == p_ActivitiesDefintion))
					{
						_nextState = p_SummaryFunctions.ToString();
					}
					else if ((fromMetricToQuotaPage == true) &&
						(stateIndex == p_QuotaDefinition))
					{
						_nextState = p_SummaryFunctions.ToString();
					}
					else if ((fromGroupingToListControlDetailsPage == false) &&
						(stateIndex == p_SortingOptions))
					{
						_nextState = p_ClickThrough.ToString();
					}
					else if (stateIndex == p_ListControlDetails)
					{
						_nextState = p_ClickThrough.ToString();
					}
					else if ((fromClickThroughToIndicatorMetricSelectionPage == true) &&
						(stateIndex == p_ReportClickThrough))
					{
						_nextState = p_IndicatorMetricSelection.ToString();
					}
					else if ((fromClickThroughToIndicatorConfiguredPage == true) &&
						(stateIndex == p_ReportClickThrough))
					{
						_nextState = p_IndicatorConfigured.ToString();
					}
					else if ((fromClickThroughToReportClickThroughPage == true) &&
						(stateIndex == p_ReportClickThrough))
					{
						_nextState = p_IndicatorMetricSelection.ToString();
					}
					else if ((fromClickThroughToDashboardClickThroughPage == true) &&
						(stateIndex == p_DashboardClickThrough))
					{
						_nextState = p_IndicatorMetricSelection.ToString();
					}
					else
					{
						_nextState = states[stateIndex + 1].ToString();
					}

					// The chosen target is passed to the client-side SetCurrPage when Next is
					// clicked.
					btnNext.Attributes.Add("onclick", "SetCurrPage('next', '" + _nextState + "', 'false');");
					btnBack.Visible = true;
				}
				else
				{
					btnFinish.Enabled = true;
				}

				if (startAtIndicatorPropertiesPage == true)
				{
					// When the wizard opened at indicator properties, Back is disabled on page "2"
					// because no earlier page belongs to that path.
					if (CurrentPage.Value == "2")
					{
						btnBack.Enabled = false;
					}
					else
					{
						btnBack.Enabled = true;
					}
				}
				else
				{
					btnBack.Enabled = true;
				}

				if (stateIndex != 0)
				{
					String _backState = "";
					// The rules are checked in order and the first match wins, so the specific
					// route flags come before the plain defaults for the click-through and metric
					// selection pages. When nothing matches, Back goes to the previous entry in
					// states.
					if ((fromStartToIndicatorPropertiesPage == true) &&
						(stateIndex == p_IndicatorProperties))
					{
						_backState = p_Start.ToString();
					}
					else if ((fromControlSelectionToIndicatorMetricSelectionPage == true) &&
						(stateIndex == p_IndicatorMetricSelection))
					{
						_backState = p_ControlSelection.ToString();
					}
					else if ((fromListControlOptionsToListControlDetailsPage == true) &&
						(stateIndex == p_ListControlDetails))
					{
						_backState = p_ListControlOptions.ToString();
					}
					else if ((fromListControlDetailsToClickThroughPage == true) &&
						(stateIndex == p_ClickThrough))
					{
						_backState = p_ListControlDetails.ToString();
					}
					else if ((fromMetricToClickThroughPage == true) &&
						(stateIndex == p_ClickThrough))
					{
						_backState = p_Metric.ToString();
					}
					else if ((fromMetricToSummaryFunctionsPage == true) &&
						(stateIndex == p_SummaryFunctions))
					{
						_backState = p_Metric.ToString();
					}
					else if ((fromMetricToActivitiesPage == true) &&
						(stateIndex == p_ActivitiesDefintion))
					{
						_backState = p_Metric.ToString();
					}
					else if ((fromMetricToQuotaPage == true) &&
						(stateIndex == p_QuotaDefinition))
					{
						_backState = p_Metric.ToString();
					}
					else if ((fromActivitiesToSummaryFunctionsPage == true) &&
						(stateIndex == p_SummaryFunctions))
					{
						_backState = p_ActivitiesDefintion.ToString();
					}
					else if ((fromQuotaToSummaryFunctionsPage == true) &&
						(stateIndex == p_SummaryFunctions))
					{
						_backState = p_QuotaDefinition.ToString();
					}
					else if ((fromActivitiesToListControlOptionsPage == true) &&
						(stateIndex == p_ListControlOptions))
					{
						_backState = p_ActivitiesDefintion.ToString();
					}
					else if ((fromQuotaToListControlOptionsPage == true) &&
						(stateIndex == p_ListControlOptions))
					{
						_backState = p_QuotaDefinition.ToString();
					}
					else if ((fromSummaryFunctionsToListControlOptionsPage == true) &&
						(stateIndex == p_ListControlOptions))
					{
						_backState = p_SummaryFunctions.ToString();
					}
					else if ((fromSummaryFunctionsToClickThroughPage == true) &&
						(stateIndex == p_ClickThrough))
					{
						_backState = p_SummaryFunctions.ToString();
					}
					else if ((fromGroupingToListControlDetailsPage == true) &&
						(stateIndex == p_ListControlDetails))
					{
						_backState = p_Grouping.ToString();
					}
					else if ((fromGroupingToListControlDetailsPage == false) &&
						(stateIndex == p_ClickThrough))
					{
						_backState = p_SortingOptions.ToString();
					}
					else if ((fromClickThroughToIndicatorMetricSelectionPage == true) &&
						(stateIndex == p_IndicatorMetricSelection))
					{
						_backState = p_ClickThrough.ToString();
					}
					else if ((fromClickThroughToIndicatorConfiguredPage == true) &&
						(stateIndex == p_IndicatorConfigured))
					{
						_backState = p_ClickThrough.ToString();
					}
					else if ((fromReportClickThroughToIndicatorMetricSelectionPage == true) &&
						(stateIndex == p_IndicatorMetricSelection))
					{
						_backState = p_ReportClickThrough.ToString();
					}
					else if ((fromReportClickThroughToIndicatorConfiguredPage == true) &&
						(stateIndex == p_IndicatorConfigured))
					{
						_backState = p_ReportClickThrough.ToString();
					}
					else if ((fromDashboardClickThroughToIndicatorMetricSelectionPage == true) &&
						(stateIndex == p_IndicatorMetricSelection))
					{
						_backState = p_DashboardClickThrough.ToString();
					}
					else if ((fromDashboardClickThroughToIndicatorConfiguredPage == true) &&
						(stateIndex == p_IndicatorConfigured))
					{
						_backState = p_DashboardClickThrough.ToString();
					}
					else if (stateIndex == p_ReportClickThrough)
					{
						_backState = p_ClickThrough.ToString();
					}
					else if (stateIndex == p_DashboardClickThrough)
					{
						_backState = p_ClickThrough.ToString();
					}
					else if ((fromIndicatorMetricSelectionToIndicatorConfiguredPage == true) &&
						(stateIndex == p_IndicatorConfigured))
					{
						_backState = p_IndicatorMetricSelection.ToString();
					}
					else if ((fromIndicatorMetricSelectionToMetricPage == true) &&
						(stateIndex == p_Metric))
					{
						_backState = p_IndicatorMetricSelection.ToString();
					}
					else if (stateIndex == p_IndicatorMetricSelection)
					{
						_backState = p_ControlSelection.ToString();
					}
					else
					{
						_backState = states[stateIndex - 1].ToString();
					}
					btnBack.Attributes.Add("onclick", "SetCurrPage('back', '" + _backState + "', 'false');");
				}
				else
				{
					// On the first state Back is hidden, but it still points at states[0].
					btnBack.Visible = false;
					btnBack.Attributes.Add("onclick", "SetCurrPage('back', '" + states[0].ToString() + "', 'false');");
				}

				// SetViewState is called with the index recomputed for this request.
				SetViewState(stateIndex);
			}
		}

		#endregion
	}
}
