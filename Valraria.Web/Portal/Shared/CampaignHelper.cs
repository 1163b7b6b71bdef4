/*
 * Counts, for each engagement metric, how many distinct subscribers appear in campaign activity
 * status rows, and formats a count with its percentage. The two wrappers read the rows through
 * CampaignAccess, either for a campaign key or for an activity key, and pass them to
 * GetCampaignActivityUniqueStats. That method makes a single pass and counts each subscriber at
 * most once per metric. UniqueStatistics holds the resulting counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Valraria.Data;

namespace Valraria.Portal.Shared
{
    /// <summary>
    /// Summary description for CampaignHelper
    /// </summary>
    public class CampaignHelper
    {
        public CampaignHelper()
        {
        }


        #region To Deprecate

        /// <summary>
        /// Returns the unique statistics of a campaign
        /// </summary>
        /// <param name="campKey">Campaign key</param>
        /// <returns>UniqueStatistics</returns>
        public static UniqueStatistics GetCampaignUniqueStatistics(string campKey, Valraria.Data.CampaignAccess ca)
        {
            // Passes the campaign key with a null activity key; the other wrapper does the
            // reverse.
            AutoCampaignSubscribedActivityStatusList actSubscriberStatusItemList =
                ca.ReadSubscribedCampaignActivityStatusList(campKey, null);
            return GetCampaignActivityUniqueStats(actSubscriberStatusItemList);
        }

        /// <summary>
        /// Returns the unique statistics of an activity
        /// </summary>
        /// <param name="actKey">Activity key</param>
        /// <returns>UniqueStatistics</returns>
        public static UniqueStatistics GetActivityUniqueStatistics(string actKey, Valraria.Data.CampaignAccess ca)
        {
            AutoCampaignSubscribedActivityStatusList actSubscriberStatusItemList =
                ca.ReadSubscribedCampaignActivityStatusList(null, actKey);
            return GetCampaignActivityUniqueStats(actSubscriberStatusItemList);
        }

        #endregion

        public static UniqueStatistics GetCampaignActivityUniqueStats(
                Valraria.Data.AutoCampaignSubscribedActivityStatusList actStatusList)
        {
            // Every counter starts at zero.
            UniqueStatistics stats = new UniqueStatistics();

            // To check if account key already exists
            List<string> emailOpenAccts = new List<string>();
            // Each metric keeps its own seen-list, because a subscriber who opened a mail in one
            // row but clicked a link only in a later row must still be counted for that click.
            List<string> urlVisitedAccts = new List<string>();
            List<string> urlVisitedAccts1 = new List<string>();
            List<string> urlVisitedAccts2 = new List<string>();
            List<string> urlVisitedAccts3 = new List<string>();
            List<string> urlVisitedAccts4 = new List<string>();
            List<string> unsubscribedAccts = new List<string>();

            foreach (AutoCampaignSubscribedActivityStatus actSub in actStatusList)
            {
                // A subscriber appearing in three rows with open counts 2, 0 and 1 adds one
                // opener. Contains is a linear search, so the whole pass grows quadratically with
                // the number of distinct subscribers.
                if (actSub.NumberOfOpenedEmail.Value > 0 && !emailOpenAccts.Contains(actSub.Subscriber))
                {
                    stats.Emails_UniqueOpened += 1;
                    emailOpenAccts.Add(actSub.Subscriber);
                }

                if (actSub.NumberOfClickedLink.Value > 0 && !urlVisitedAccts.Contains(actSub.Subscriber))
                {
                    stats.Url_UniqueVisited += 1;
                    urlVisitedAccts.Add(actSub.Subscriber);
                }

                if (actSub.NumberOfClickedLink1.Value > 0 && !urlVisitedAccts1.Contains(actSub.Subscriber))
                {
                    stats.Url1_UniqueVisited += 1;
                    urlVisitedAccts1.Add(actSub.Subscriber);
                }

                if (actSub.NumberOfClickedLink2.Value > 0 && !urlVisitedAccts2.Contains(actSub.Subscriber))
                {
                    stats.Url2_UniqueVisited += 1;
                    urlVisitedAccts2.Add(actSub.Subscriber);
                }

                if (actSub.NumberOfClickedLink3.Value > 0 && !urlVisitedAccts3.Contains(actSub.Subscriber))
                {
                    stats.Url3_UniqueVisited += 1;
                    urlVisitedAccts3.Add(actSub.Subscriber);
                }

                if (actSub.NumberOfClickedLink4.Value > 0 && !urlVisitedAccts4.Contains(actSub.Subscriber))
                {
                    stats.Url4_UniqueVisited += 1;
                    urlVisitedAccts4.Add(actSub.Subscriber);
                }

                // Counts a subscriber as unsubscribed only when the unsubscribe link was clicked
                // and the row's status is also Unsubscribed.
                if (actSub.NumberOfUnsubscribedClicked.Value > 0 &&
                    actSub.ActivityStatus == ActivitySubscriberStatus.Unsubscribed &&
                    !unsubscribedAccts.Contains(actSub.Subscriber))
                {
                    stats.UniqueUnsubscribed += 1;
                    unsubscribedAccts.Add(actSub.Subscriber);
                }
            }

            return stats;
        }


        /// <summary>
        /// Multiplying by 1.0 forces floating-point division. For 37 unique out of 200, the
        /// fraction is 0.185 and "P0" rounds it to 19%, so the text reads like "37(19%)"; the
        /// spacing of the percent sign depends on the culture. A zero total keeps the fraction at
        /// 0.
        /// </summary>
        public static string GetStatPercentageText(int totalSubscribers, int uniqueCount)
        {
            double unqPct = 0.00;
            if (totalSubscribers > 0)
                unqPct = (uniqueCount * 1.0) / totalSubscribers;

            return string.Format("{0}({1})", uniqueCount, unqPct.ToString("P0"));
        }


        /// <summary>
        /// Plain counters filled in by GetCampaignActivityUniqueStats.
        /// </summary>
        public class UniqueStatistics
        {
            private int m_EmailsOpened;
            private int m_UrlVisited;
            private int m_UrlVisited1;
            private int m_UrlVisited2;
            private int m_UrlVisited3;
            private int m_UrlVisited4;
            private int m_Unsubscribed;

            public int Emails_UniqueOpened
            {
                get { return m_EmailsOpened; }
                set { m_EmailsOpened = value; }
            }

            public int Url_UniqueVisited
            {
                get { return m_UrlVisited; }
                set { m_UrlVisited = value; }
            }

            public int Url1_UniqueVisited
            {
                get { return m_UrlVisited1; }
                set { m_UrlVisited1 = value; }
            }

            public int Url2_UniqueVisited
            {
                get { return m_UrlVisited2; }
                set { m_UrlVisited2 = value; }
            }

            public int Url3_UniqueVisited
            {
                get { return m_UrlVisited3; }
                set { m_UrlVisited3 = value; }
            }

            public int Url4_UniqueVisited
            {
                get { return m_UrlVisited4; }
                set { m_UrlVisited4 = value; }
            }

            public int UniqueUnsubscribed
            {
                get { return m_Unsubscribed; }
                set { m_Unsubscribed = value; }
            }
            
            /// <summary>
            /// Adds the five per-link counts, so a subscriber who clicked two different links
            /// counts twice here.
            /// </summary>
            public int TotalUrls_UniqueVisited
            {
                get { 
                    return m_UrlVisited + m_UrlVisited1 + m_UrlVisited2 +
                        m_UrlVisited3 + m_UrlVisited4;
                }
            }


            public UniqueStatistics()
            {
                // Sets every counter to zero explicitly, which is already the default for int
                // fields.
                m_EmailsOpened = m_UrlVisited = m_UrlVisited1 = m_UrlVisited2 = 
                    m_UrlVisited3 = m_UrlVisited4 = m_Unsubscribed = 0;
            }
        }
    }
}
