/*
 * Feeds a paged grid with one row per activity of an automated campaign, each row holding sent,
 * error, open, unsubscribe and link-click counts. OnInitAll reads the activities from the
 * campaign's template and pairs each one with the subscribers' status list under the campaign key.
 * AddActivityToDataTable turns each pair into a row whose layout is fixed by MaxGrid2Columns and
 * m_Columns. The add, update and resume/suspend handlers rebuild a one-row table so the client can
 * refresh a single row. Extra row detail goes back as XML, and the page size is kept through a
 * helper held in session state.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.Xml;

namespace ValrariaWebSite
{
    using Valraria.Data;
    using Valraria.Web.UI.MaxGrid;
    using Valraria.Administrator;
    using Valraria.Portal.Shared;
    using Valraria.Web.UI.Controls;
    using Valraria.Integration;

    /// <summary>
    /// Grid data provider for the activities of an automated campaign
    /// </summary>
    public class CampaignActGridDataProvider : MaxGrid2DataProvider
    {
        /// <summary>
        /// Builds the grid table schema: KEY and TYPE, then a SORTnnnn/DATAnnnn pair for each
        /// visible column. With 23 entries in m_Columns the array holds 23*2-2 = 44 columns.
        /// </summary>
        private DataColumn[] MaxGrid2Columns()
        {
            DataColumn[] columns = new DataColumn[m_Columns.Length * 2 - 2];
            columns[0] = new DataColumn("KEY");
            columns[1] = new DataColumn("TYPE");
            // Entry i goes to positions 2(i-1) and 2(i-1)+1. For example, i=2 ("Name") gives
            // SORT0001/DATA0001 at 2 and 3, and i=22 gives SORT0021/DATA0021 at 42 and 43, the
            // last two slots.
            for (int i = 2; i < m_Columns.Length; i++)
            {
                columns[(i - 1) * 2] = new DataColumn("SORT" + (i - 1).ToString("D4"));
                columns[(i - 1) * 2 + 1] = new DataColumn("DATA" + (i - 1).ToString("D4"));
            }
            return columns;
        }

        private StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Header captions, with the index of each one noted beside it. Entries 0 and 1 are the
        /// hidden key and type, and only indices 2 and up become visible grid columns. The order
        /// must match the cell positions written in AddActivityToDataTable.
        /// </summary>
        private string[] m_Columns = 
        {
            "Key", //0
            "Type",//1
            "Name", //2
            "Status", //3
            "Start Date", //4
            "Sent", //5
            "Error", //6
            "Total", //7
            "Emails Opened", //8
            "Unsubscribed",//9
            "Total URL Visited", //10
            "Emails Opened Unique", //11
            "Total URL Visited Unique", //12
            "URL Visited",//13             
            "URL Visited Unique",//14             
            "URL Visited 1", //15
            "URL Visited Unique 1",//16           
            "URL Visited 2",//17             
            "URL Visited Unique 2",//18             
            "URL Visited 3",//19             
            "URL Visited Unique 3",//20             
            "URL Visited 4",//21             
            "URL Visited Unique 4"//22             
        };
        /// <summary>
        /// Widths are matched to m_Columns by index, so both arrays must keep 23 entries. The two
        /// leading zeros belong to the hidden key and type entries.
        /// </summary>
        private int[] m_ColWidths =
        {
            0, 0,
            200, 100, 120, 80, 80, 80, 80, 80, 80, 80,
            80, 80, 80, 80, 80, 80, 
            80, 80, 80, 80, 80
        };
        /// <summary>
        /// The campaign key selects the subscriber status lists, while the template key below
        /// selects the list of activities.
        /// </summary>
        private string m_CurrentCampaignKey;
        private string m_CurrentCampaingTemplateKey;
		private string m_StartDate;

        public CampaignActGridDataProvider
        (
            AddressBookMaster abMaster
            , string loginString
            , User currentUser
            , StrResourceMgr strResMgr
            , AutomatedCampaign currentCampaign
        ) : base(abMaster, loginString, currentUser)
        {
            m_StrResMgr = strResMgr;
            m_CurrentCampaignKey = currentCampaign.Key;
            m_CurrentCampaingTemplateKey = currentCampaign.Template.Value;
        
            // m_StartDate stays null when the campaign has no start date, and then every row's
            // start column is blank.
            if (!String.IsNullOrEmpty(currentCampaign.StartDate.DateValue))
            {
                m_StartDate = currentCampaign.StartDate.DateValue;
            }
        }
		public override void OnColumnData()
		{
			// Columns are added only on the first call, so repeated calls don't duplicate headers.
			if (ColumnSet.IsEmpty())
			{
				for (int i = 2; i < m_Columns.Length; i++)
				{
                    ColumnSet.AddColumn(new MaxGrid2Column(m_Columns[i], m_ColWidths[i]));
                    
				}
			}
		}

        /// <summary>
        /// Only fills a new row from the table's schema and does not add it; each caller adds the
        /// row. Every value is written twice, into the sort cell and into the display cell of its
        /// pair.
        /// </summary>
        private DataRow AddActivityToDataTable(DataTable dataTable, AutoCampaignActivity act, AutoCampaignSubscribedActivityStatusList actStatusList)
        {
            // Unique counts come from the subscribers' status list, while the plain totals come
            // from counters on the activity itself.
            CampaignHelper.UniqueStatistics uniqueStats= CampaignHelper.GetCampaignActivityUniqueStats(actStatusList);
            DataRow dataRow = dataTable.NewRow();
            dataRow[0] = act.Key;
            dataRow[1] = 0;//type
            dataRow[2] = dataRow[3] = act.Name.Value;
            // An activity with no status name shows "NA".
            string actStatus= String.IsNullOrEmpty(act.StatusName) ? "NA" : act.StatusName;
            dataRow[4] = dataRow[5] = actStatus;
            dataRow[6] = dataRow[7] = GetStartDateTimeString(act.StartTime.Value, act.NumberOfDaysToDelayStart.Value);
            dataRow[8] = dataRow[9] = act.NumberOfSucceededSent.Value.ToString();
            dataRow[10] = dataRow[11] = act.NumberOfFailedSent.Value.ToString();
            // Total is failed plus pending plus succeeded. For example, 2 failed, 5 pending and 10
            // sent shows 17.
            dataRow[12] = dataRow[13] = Convert.ToString(act.NumberOfFailedSent.Value + act.NumberOfPendingSent.Value + act.NumberOfSucceededSent.Value);
            dataRow[14] = dataRow[15] = act.NumberOfEmailOpened.Value.ToString();
            dataRow[16] = dataRow[17] = uniqueStats.UniqueUnsubscribed.ToString();
            // The total of URL visits adds the five per-link click counters. The unique total is
            // taken from the statistics helper instead.
            dataRow[18] = dataRow[19] = Convert.ToString(act.NumberOfEmailUrlClicked.Value + act.NumberOfEmailUrlClicked1.Value + act.NumberOfEmailUrlClicked2.Value + act.NumberOfEmailUrlClicked3.Value + act.NumberOfEmailUrlClicked4.Value); 
            dataRow[20] = dataRow[21] = uniqueStats.Emails_UniqueOpened.ToString();
            dataRow[22] = dataRow[23] = Convert.ToString(uniqueStats.TotalUrls_UniqueVisited);
            dataRow[24] = dataRow[25] = act.NumberOfEmailUrlClicked.Value.ToString();
            dataRow[26] = dataRow[27] = uniqueStats.Url_UniqueVisited.ToString();
            dataRow[28] = dataRow[29] = act.NumberOfEmailUrlClicked1.Value.ToString();
            dataRow[30] = dataRow[31] = uniqueStats.Url1_UniqueVisited.ToString();
            dataRow[32] = dataRow[33] = act.NumberOfEmailUrlClicked2.Value.ToString();
            dataRow[34] = dataRow[35] = uniqueStats.Url2_UniqueVisited.ToString();
            dataRow[36] = dataRow[37] = act.NumberOfEmailUrlClicked3.Value.ToString();
            dataRow[38] = dataRow[39] = uniqueStats.Url3_UniqueVisited.ToString();
            dataRow[40] = dataRow[41] = act.NumberOfEmailUrlClicked4.Value.ToString();
            dataRow[42] = dataRow[43] = uniqueStats.Url4_UniqueVisited.ToString();
            return dataRow;
        }

        /// <summary>
        /// Any exception while reading ends the loop without being reported. Rows already added are
        /// kept, so a failure can return a partial or empty table.
        /// </summary>
        public override DataTable OnInitAll()
        {
            DataTable dataTable = new DataTable("GridData");
            dataTable.Columns.AddRange(MaxGrid2Columns());

            try
            {
                CampaignAccess campaignAccess = Master.CreateCampaignAccess(LoginString);
                AutoCampaignActivityList template_acts = campaignAccess.ReadAutomatedCampaignActivityList(m_CurrentCampaingTemplateKey);
                foreach (AutoCampaignActivity act in template_acts)
                {
                    // One status-list read is made per activity, so the number of reads grows with
                    // the number of template activities.
                    AutoCampaignSubscribedActivityStatusList actStatusList = campaignAccess.ReadSubscribedCampaignActivityStatusList(m_CurrentCampaignKey, act.Key);
                    DataRow dataRow = AddActivityToDataTable(dataTable, act, actStatusList);
                    dataTable.Rows.Add(dataRow);
                }
            }
            catch
            {
            }
            return dataTable;
        }

        /// <summary>
        /// Replies with an XML document of the form ActDetail containing Desc, Type and Status. A
        /// read that throws falls back to an empty description or to "0" for type and status.
        /// </summary>
        public override void OnRowExtraData(string CodeId, string actKey)
        {
            XmlDocument xmlDoc = new XmlDocument();
            CampaignAccess campaignAccess = Master.CreateCampaignAccess(LoginString);
            AutoCampaignActivity act = campaignAccess.ReadAutomatedCampaignActivity(actKey);
            XmlElement xmlEleActDetail = xmlDoc.CreateElement("ActDetail");
            xmlDoc.AppendChild(xmlEleActDetail);

            XmlElement xmlEleDesc = xmlDoc.CreateElement("Desc");
            xmlEleActDetail.AppendChild(xmlEleDesc);
            try
            {
                xmlEleDesc.InnerText = act.Description.Value;
            }
            catch
            {
                xmlEleDesc.InnerText = "";
            }
            
            XmlElement xmlEleType = xmlDoc.CreateElement("Type");
            xmlEleActDetail.AppendChild(xmlEleType);
            try
            {
                // Type and status are sent as their integer values.
                xmlEleType.InnerText = Convert.ToInt32(act.TypeId).ToString();
            }
            catch
            {
                xmlEleType.InnerText = "0";
            }

            XmlElement xmlEleStatus = xmlDoc.CreateElement("Status");
            xmlEleActDetail.AppendChild(xmlEleStatus);
            try
            {
                xmlEleStatus.InnerText = Convert.ToInt32(act.Status).ToString();
            }
            catch
            {
                xmlEleStatus.InnerText = "0";
            }

            SetResultXml(xmlDoc);            
        }

        /// <summary>
        /// Acts only on the commands ResumeActivity and SuspendActivity, matched without regard to
        /// case. Any other command, or an empty row key, produces no result.
        /// </summary>
        public override void OnClientCommand(string commandId, string rowKey, ArrayList extraParamsArray)
        {
            if (String.IsNullOrEmpty(rowKey))
            {
                return;
            }
            if (String.Compare(commandId, "ResumeActivity", true) == 0 || String.Compare(commandId, "SuspendActivity", true) == 0)
            {
                CampaignAccess campaignAccess = Master.CreateCampaignAccess(LoginString);
                AutoCampaignActivity act = campaignAccess.ReadAutomatedCampaignActivity(rowKey);
                // Unlike OnInitAll, the status list is read here with a null campaign key, and it
                // is read before the status change is saved.
                AutoCampaignSubscribedActivityStatusList actStatusList = campaignAccess.ReadSubscribedCampaignActivityStatusList(null, act.Key);
                // ResumeActivity sets the status to Sending, and SuspendActivity sets it to
                // Suspended.
                act.Status = String.Compare(commandId, "ResumeActivity", true) == 0 ? MarketingActivityStatus.Sending : MarketingActivityStatus.Suspended;
                campaignAccess.Update(act);

                // Sends back one refreshed row, in the same 44-column schema, so the client can
                // update the row in place.
                DataTable dataTable = new DataTable("GridData");
                dataTable.Columns.AddRange(MaxGrid2Columns());
                dataTable.Rows.Add(AddActivityToDataTable(dataTable, act, actStatusList));
                AddTableToResultSet(dataTable);
            }
        }

		/// <summary>
		/// The shown date is the campaign start date moved forward by delayDays, followed by the
		/// time of day taken from startTime. For example, a delay of 3 shows the date three days
		/// after the campaign start, at the activity's start time.
		/// </summary>
		private string GetStartDateTimeString(string startTime, int delayDays)
		{
			string datetimestr = "";
			// The result is empty if either the campaign start date or the activity start time is
			// missing.
			if (!String.IsNullOrEmpty(m_StartDate) && !String.IsNullOrEmpty(startTime))
			{
				// Both strings are parsed with Convert.ToDateTime under the current culture, and
				// text that can't be parsed throws.
				DateTime date1 = Convert.ToDateTime(m_StartDate);
				DateTime date2 = date1.AddDays(delayDays);
				DateTime time = Convert.ToDateTime(startTime);
				datetimestr = date2.ToShortDateString() + " " + time.ToShortTimeString();
			}
			return datetimestr;
		}

        /// <summary>
        /// Deletes only when the current user has the campaign-modify right. Without that right
        /// nothing is deleted and no rows are removed.
        /// </summary>
        public override void OnDeleteRecords(ArrayList keysToDelete)
        {
            CampaignAccess campaignAccess = Master.CreateCampaignAccess(LoginString);
            ArrayList deleted = new ArrayList();
            if (CurrentUser.Rights.CampaignModify.Value)
            {
                foreach (string key in keysToDelete)
                {
                    try
                    {
                        // A delete that throws is skipped, so only the keys that were really
                        // deleted are passed to RecordsToRemove.
                        campaignAccess.DeleteAutoCampaignActivity(key);
                        deleted.Add(key);
                    }
                    catch
                    {
                    }
                }
            }
            RecordsToRemove.AddRange(deleted);
        }

        public override void OnUpdateEntry(string updatedKey)
        {
            // A null or empty key returns without adding anything to the result set.
            if (updatedKey == null || updatedKey.Length == 0)
            {
                return;
            }
            DataTable dataTable = new DataTable("GridData");
            dataTable.Columns.AddRange(MaxGrid2Columns());
            CampaignAccess campaignAccess = Master.CreateCampaignAccess(LoginString);
            AutoCampaignActivity act = campaignAccess.ReadAutomatedCampaignActivity(updatedKey);
            AutoCampaignSubscribedActivityStatusList actStatusList = campaignAccess.ReadSubscribedCampaignActivityStatusList(null, act.Key);
            dataTable.Rows.Add(AddActivityToDataTable(dataTable, act, actStatusList));
            AddTableToResultSet(dataTable);
        }

        public override string OnAddEntry(string newKey)
        {
            // With no key supplied, the new entry's key is looked up first as a campaign activity
            // and then as a prospect campaign activity. If neither is found, the method returns
            // null and builds no row.
            if (newKey == null || newKey.Length == 0)
            {
                NewlyAddedEntryManager emgr = new NewlyAddedEntryManager(Page);
                newKey = emgr.GrabKey(TableType.CampaignActivity);
                if (newKey == null)
                {
                    newKey = emgr.GrabKey(TableType.ProspectCampaignActivity);
                    if (newKey == null)
                    {
                        return null;
                    }
                }
            }
            
            DataTable dataTable = new DataTable("GridData");
            dataTable.Columns.AddRange(MaxGrid2Columns());
            CampaignAccess campaignAccess = Master.CreateCampaignAccess(LoginString);
            AutoCampaignActivity act = campaignAccess.ReadAutomatedCampaignActivity(newKey);
            AutoCampaignSubscribedActivityStatusList actStatusList = campaignAccess.ReadSubscribedCampaignActivityStatusList(null, act.Key);
            dataTable.Rows.Add(AddActivityToDataTable(dataTable, act, actStatusList));
            AddTableToResultSet(dataTable);
            return newKey;
        }

        public override int OnGetDefaultPageSize()
        {
            // The page-size helper is read from session under a fixed name. When no helper is
            // stored, the base class default is used.
            MaxGridPageSizeHelper maxGridPageSizeHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
            if (maxGridPageSizeHelper!=null)
            {
                // The grid id "mgdCampActs" keeps this grid's page size apart from other grids
                // that share the same helper.
                return maxGridPageSizeHelper.GetDefaultPageSize("mgdCampActs");
            }
            else
            {
                return base.OnGetDefaultPageSize();
            }
        }

        public override void OnPageSizeChange(int newPageSize)
        {
            MaxGridPageSizeHelper maxGridPageSizeHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
            if (maxGridPageSizeHelper != null)
            {
                // The new size is stored for the current user through the helper, and the base
                // class handles the change only when no helper is present.
                maxGridPageSizeHelper.SetDefaultPageSize(Master, LoginString, CurrentUser.UserId.Value, "mgdCampActs", newPageSize);
            }
            else
            {
                base.OnPageSizeChange(newPageSize);
            }
        }
    }
}
