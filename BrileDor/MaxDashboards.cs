/*
 * Caches one dashboard generator per database, user and page type, and routes dashboard, metric,
 * indicator and click-through requests to it. GetDashboardPage is the only method that creates and
 * caches a generator. LoadDashboardPage can replace one that is already cached. The other per-user
 * methods look up their generator by the same upper-cased key; when nothing is cached they return
 * an empty string, null or false, or do nothing. The two base URLs must be set before the first
 * page request for a key, because they are copied into a generator only when it is created.
 * SetIndicatorValues sends values to every cached generator of one database, and Close shuts all
 * generators down and empties the cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using Valraria;

using System.Collections;
using System.Runtime.InteropServices;
using System.Drawing;

using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Drawing.Drawing2D;

//Dashboards can be opened and delivered multiple times.  To speed the display, if they are cached just use the instance of that dashboard

namespace BrileDor
{
	[ProgId("BrileDor.MaxDashboards")]
	[ComVisible(true)]
	[Guid("6B901764-A360-47ce-A554-938598E35B30")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public partial class MaxDashboards : IMaxDashboards
	{
        /// <summary>
        /// Keyed by the upper-cased database, the upper-cased user ID and the raw page type, joined
        /// with dashes. For example, database "sales", user "abc" and type 2 give "SALES-ABC-2".
        /// SortedList keys are case-sensitive, so the upper-casing is what lets "Sales" and "sales"
        /// share one cached generator.
        /// </summary>
        SortedList<string, DSPGenerator> m_mapDashboards = new SortedList<string, DSPGenerator>();
        SortedList<string, string> m_mapImageID2Workspace = new SortedList<string, string>();
        SortedList<string, string> m_mapDSPGenID2Workspace = new SortedList<string, string>();
        /// <summary>
        /// Both bases are copied into a generator only when it is built, so changing them later has
        /// no effect on generators that are already cached.
        /// </summary>
        string m_sImgBaseRefURL = "";
        string m_sClickThruBaseRefURL = "";

        public void SetImgBaseRefURL(string s)
        {
            m_sImgBaseRefURL = s;
        }

        public string GetImgBaseRefURL()
        {
            return m_sImgBaseRefURL;
        }

        public void SetClickThruBaseRefURL(string s)
        {
            m_sClickThruBaseRefURL = s;
        }

        public string GetClickThruBaseRefURL()
        {
            return m_sClickThruBaseRefURL;
        }


        /// <summary>
        /// Returns the page HTML for a user. On the first call for a key it builds and caches a
        /// generator, and later calls reuse that generator. The generator can update the dashboard
        /// properties through the ref parameter.
        /// </summary>
        public string GetDashboardPage(int iType, string sDB, string sUserID, string sPassword, string sDashboardID, string sParameters,
            ref DashboardProperties dashboardProperties)
        {
            DSPGenerator dspgenerator = null;
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUserID.ToUpper(), iType);
            if (m_mapDashboards.ContainsKey(sKey))
            {
                dspgenerator = m_mapDashboards[sKey];
            }
            // Only this branch sets the image, click-through and mobile bases, so a cached
            // generator keeps the URLs and encrypted credentials from the call that created it,
            // even if a later call passes a different password.
            if (dspgenerator == null)
            {
                dspgenerator = new DSPGenerator();
                dspgenerator.SetImgBaseRefURL(GetImgBaseRefURL());
                dspgenerator.SetClickThruBaseRef(GetClickThruBaseRefURL());

                // The mobile click-through base is derived from the image base: the image page
                // path is swapped for the intro page, and the encrypted "db|user|password" text is
                // appended as the au parameter. For example, ".../Content/Dashboards/Image.aspx"
                // becomes ".../Intro.aspx?au=" followed by the encrypted text.
                string sURL = GetImgBaseRefURL();
                sURL = sURL.Replace("Content/Dashboards/Image.aspx", "Intro.aspx");
                string sTemp = string.Format("{0}|{1}|{2}", sDB, sUserID, sPassword);
                sTemp = Encryptor.Encrypt(sTemp);
                // A "?" is added only when the URL is longer than one character and does not
                // already end in one. An empty base therefore yields just "au=..." with no
                // separator.
                if (sURL.Length > 1 && sURL.Substring(sURL.Length - 1, 1) != "?")
                {
                    sURL = sURL + "?";
                }
                sURL = string.Format("{0}au={1}", sURL, sTemp);
                dspgenerator.SetClickThruMobileBaseRef(sURL);

                // Add the new instance to the dashboards map -- This occurs only once each time the Web Delivery DLL is initiated
                m_mapDashboards[sKey] = dspgenerator;
            }


            // Type 0 and any unknown value map to web access, 1 to the Windows client and 2 to
            // mobile. The raw iType is still part of the cache key, so a request with type 5
            // renders as web access but gets a generator separate from type 0.
            DashboardPageType type;
            switch (iType)
            {
                case 2:
                    type = DashboardPageType.DSPType_MobileDevice;
                    break;
                case 0:
                    type = DashboardPageType.DSPType_WebAccess;
                    break;
                case 1:
                    type = DashboardPageType.DSPType_WindowsClient;
                    break;
                default:
                    type = DashboardPageType.DSPType_WebAccess;
                    break;
            }

            string sHTML = "";

            if (sDashboardID == null)
            {
                sDashboardID = "";
            }

            if (dspgenerator != null)
            {
                // Generate the HTML here
                sHTML = dspgenerator.GetDashboardPage(type, sDB, sUserID, sPassword, sDashboardID, sParameters, ref dashboardProperties);
            }
            return sHTML;
        }

        /// <summary>
        /// Always builds a fresh generator for the kin file instead of reusing the cache, and sets
        /// its URLs the same way GetDashboardPage does. Here dashboardProperties is passed by
        /// value, so the caller's reference is never replaced.
        /// </summary>
        public string LoadDashboardPage(int iType, string sDB, string sUserID, string sPassword, string sDashboardID, string sParameters,
            string kinFile, DashboardProperties dashboardProperties)
        {
            DSPGenerator dspgenerator = new DSPGenerator();
            dspgenerator.SetImgBaseRefURL(GetImgBaseRefURL());
            dspgenerator.SetClickThruBaseRef(GetClickThruBaseRefURL());

            string sURL = GetImgBaseRefURL();
            sURL = sURL.Replace("Content/Dashboards/Image.aspx", "Intro.aspx");
            string sTemp = string.Format("{0}|{1}|{2}", sDB, sUserID, sPassword);
            sTemp = Encryptor.Encrypt(sTemp);
            if (sURL.Length > 1 && sURL.Substring(sURL.Length - 1, 1) != "?")
            {
                sURL = sURL + "?";
            }
            sURL = string.Format("{0}au={1}", sURL, sTemp);
            dspgenerator.SetClickThruMobileBaseRef(sURL);

            DashboardPageType type;
            switch (iType)
            {
                case 2:
                    type = DashboardPageType.DSPType_MobileDevice;
                    break;
                case 0:
                    type = DashboardPageType.DSPType_WebAccess;
                    break;
                case 1:
                    type = DashboardPageType.DSPType_WindowsClient;
                    break;
                default:
                    type = DashboardPageType.DSPType_WebAccess;
                    break;
            }

            string sHTML = "";

            if (sDashboardID == null)
            {
                sDashboardID = "";
            }

            if (dspgenerator != null)
            {
                // Generate the HTML here
                sHTML = dspgenerator.LoadDashboardPage(type, sDB, sUserID, sPassword, sDashboardID, sParameters, kinFile, dashboardProperties);
            }

            // The new generator is stored only when the key is already cached. If GetDashboardPage
            // has not run for this user and type, the loaded generator is dropped after rendering
            // and later lookups still miss.
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUserID.ToUpper(), iType);
            if (m_mapDashboards.ContainsKey(sKey))
            {
                // Replace the cached instance with the newly loaded one
                m_mapDashboards[sKey] = dspgenerator;
            }

            return sHTML;
        }

        /// <summary>
        /// Never creates a generator. With nothing cached for the key it returns an empty string
        /// without calling the generator, so a cached entry from GetDashboardPage must exist first.
        /// sMode is passed through unchanged.
        /// </summary>
        public string LoadCachedDashboardPage(int iType, string sDB, string sUserID, string sPassword, string sDashboardID, string sParameters,
            ref DashboardProperties dashboardProperties, string sMode)
        {
            DSPGenerator dspgenerator = null;
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUserID.ToUpper(), iType);
            if (m_mapDashboards.ContainsKey(sKey))
            {
                dspgenerator = m_mapDashboards[sKey];
            }

            DashboardPageType type;
            switch (iType)
            {
                case 2:
                    type = DashboardPageType.DSPType_MobileDevice;
                    break;
                case 0:
                    type = DashboardPageType.DSPType_WebAccess;
                    break;
                case 1:
                    type = DashboardPageType.DSPType_WindowsClient;
                    break;
                default:
                    type = DashboardPageType.DSPType_WebAccess;
                    break;
            }

            string sHTML = "";

            if (sDashboardID == null)
            {
                sDashboardID = "";
            }

            if (dspgenerator != null)
            {
                // Generate the HTML here
                sHTML = dspgenerator.LoadCachedDashboardPage(type, sDB, sUserID, sPassword, sDashboardID, sParameters,
                    ref dashboardProperties, sMode);
            }

            return sHTML;
        }


        /// <summary>
        /// Yields an empty string when the user has no cached generator for this page type.
        /// </summary>
        public string GetClickThru(int iType, string sDB, string sUID, string indicatorID)
        {
            string sClickThru = "";
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUID.ToUpper(), iType);
            DSPGenerator d = new DSPGenerator();
            // TryGetValue leaves d null for a key that was never cached, so the null check below
            // covers it. The same lookup pattern appears in the methods below.
            m_mapDashboards.TryGetValue(sKey, out d);
            if (d != null)
            {
                sClickThru = d.GetClickThru(iType, indicatorID);
            }
            return sClickThru;
        }




        /// <summary>
        /// Returns null for an uncached key, so callers have to check the result before use.
        /// </summary>
        public DashboardProperties GetDashboard(int iType, string sDB, string sUID, string dashboardID)
        {
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUID.ToUpper(), iType);
            DSPGenerator d = new DSPGenerator();
            m_mapDashboards.TryGetValue(sKey, out d);
            if (d != null)
            {
                return d.GetDashboard(sUID, dashboardID);
            }
            return null;
        }

        // Returns array of MetricProperties instances
        public void GetSQLMetrics(int iType, string sDB, string sUID, ref ArrayList metricsArray)
        {
             // GetMetrics fills metricsArray through the ref parameter. When no generator is
             // cached, the caller's incoming list is left as is and filtered below, so each of its
             // elements must be a MetricProperties or the cast throws.
             GetMetrics(iType, sDB, sUID, ref metricsArray);

            //Filter out search metrics
             ArrayList filteredMetricsArray = new ArrayList();
             for (int i = 0; i < metricsArray.Count; i++)
             {
                 MetricProperties mp = (MetricProperties)metricsArray[i];
                 if (!mp.IsSearchMetric)
                 {
                     filteredMetricsArray.Add(mp);
                 }
             }
             // The caller's reference now points to a new list holding only non-search metrics,
             // while the original list object still holds every item.
             metricsArray = filteredMetricsArray;
        }

        // Returns array of MetricProperties instances
        public void GetSearchMetrics(int iType, string sDB, string sUID, ref ArrayList metricsArray)
        {
            // Mirrors GetSQLMetrics: the same list is split on IsSearchMetric, and this side keeps
            // only the search metrics.
            GetMetrics(iType, sDB, sUID, ref metricsArray);

            //Filter out non-search metrics
            ArrayList filteredMetricsArray = new ArrayList();
            for (int i = 0; i < metricsArray.Count; i++)
            {
                MetricProperties mp = (MetricProperties)metricsArray[i];
                if (mp.IsSearchMetric)
                {
                    filteredMetricsArray.Add(mp);
                }
            }
            metricsArray = filteredMetricsArray;
        }

        // Returns array of MetricProperties instances
        public void GetMetrics(int iType, string sDB, string sUID, ref ArrayList metricsArray)
        {
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUID.ToUpper(), iType);
            DSPGenerator d = new DSPGenerator();
            m_mapDashboards.TryGetValue(sKey, out d);
            if (d != null)
            {
                // The generator writes into the caller's list through ref. With no cached
                // generator, the list comes back untouched.
                d.GetMetrics(sUID, ref metricsArray);
            }
        }

        public MetricProperties GetMetric(int iType, string sDB, string sUID, string metricID)
        {
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUID.ToUpper(), iType);
            DSPGenerator d = new DSPGenerator();
            m_mapDashboards.TryGetValue(sKey, out d);
            if (d != null)
            {
                return d.GetMetric(sUID, metricID);
            }
            return null;
        }

        public bool SaveMetric(int iType, string sDB, string sUID, MetricProperties metric)
        {
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUID.ToUpper(), iType);
            DSPGenerator d = new DSPGenerator();
            m_mapDashboards.TryGetValue(sKey, out d);
            if (d != null)
            {
                return d.SaveMetric(sUID, metric);
            }
            return false;
        }

        public bool DeleteMetric(int iType, string sDB, string sUID, string dashboardID, string metricID)
        {
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUID.ToUpper(), iType);
            DSPGenerator d = new DSPGenerator();
            m_mapDashboards.TryGetValue(sKey, out d);
            if (d != null)
            {
                return d.DeleteMetric(sUID, dashboardID, metricID);
            }
            return false;
        }
        
        
        public string GetMetricValue(int iType, string sDB, string sUID, string metricID, int indicatorType)
        {
            // An empty sort field and a sort order of -1 are what this overload passes when the
            // caller asks for no sorting.
            return GetMetricValue(iType, sDB, sUID, metricID, indicatorType, "", -1);
        }


        public string GetMetricValue(int iType, string sDB, string sUID, string metricID, int indicatorType, string sortBy, int sortOrder)
        {
            string sValue = "";
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUID.ToUpper(), iType);
            DSPGenerator d = new DSPGenerator();
            m_mapDashboards.TryGetValue(sKey, out d);
            if (d != null)
            {
                // The metric definition is fetched through GetMetric, which repeats the cache
                // lookup with the same key. If the metric is not found, the result stays an empty
                // string.
                MetricProperties metric = this.GetMetric(iType, sDB, sUID, metricID);
                if (metric != null)
                {
                    sValue = d.GetMetricValue(sUID, metric, indicatorType, sortBy, sortOrder);
                }
            }
            return sValue;
        }

        public string GetClickThruMap(int iType, string sDB, string sUID, string sRuntimeID)
        {
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUID.ToUpper(), iType);
            DSPGenerator d = new DSPGenerator();
            m_mapDashboards.TryGetValue(sKey, out d);
            if (d != null)
            {
                return d.GetClickThruMap(sUID, sRuntimeID);
            }
            return "";
        }

        public bool SaveDashboard(int iType, string sDB, string sUID, DashboardProperties dashboardProp)
        {
            // Delegates with a null dashboard name. Because dashboardProp is this method's own
            // parameter, any replacement the generator makes through ref stays local, and the
            // caller keeps its original reference.
            return SaveDashboard(iType, sDB, sUID, null, ref dashboardProp);
        }
        

        public bool SaveDashboard(int iType, string sDB, string sUID, string dashboardName, ref DashboardProperties dashboardProp)
        {
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUID.ToUpper(), iType);
            DSPGenerator d = new DSPGenerator();
            m_mapDashboards.TryGetValue(sKey, out d);
            if (d != null)
            {
                return d.SaveDashboard(sUID, dashboardName, ref dashboardProp);
            }
            return false;
        }

        

        public bool DeleteDashboard(int iType, string sDB, string sUID, string dashboardID)
        {
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUID.ToUpper(), iType);
            DSPGenerator d = new DSPGenerator();
            m_mapDashboards.TryGetValue(sKey, out d);
            if (d != null)
            {
                return d.DeleteDashboard(sUID, dashboardID);
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when nothing is cached for the key.
        /// </summary>
        public string GetCurrentDashboardID(int iType, string sDB, string sUserID)
        {
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUserID.ToUpper(), iType);
            DSPGenerator dspgen = null;
            if (m_mapDashboards.ContainsKey(sKey))
            {
                dspgen = m_mapDashboards[sKey];
            }
            if (dspgen != null)
            {
                return dspgen.GetCurrentDashboardID();
            }
            return "";
        }

        /// <summary>
        /// Returns null, not an empty list, when no generator is cached.
        /// </summary>
        public List<KeyValuePair<string, string>> GetListOfDashboards(int iType, string sDB, string sUserID)
        {
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUserID.ToUpper(), iType);
            DSPGenerator dspgen = null;
            if (m_mapDashboards.ContainsKey(sKey))
            {
                dspgen = m_mapDashboards[sKey];
            }
            if (dspgen != null)
            {
                return dspgen.GetListOfDashboards();
            }
            return null;
        }

        /// <summary>
        /// Does nothing when no generator is cached. resizeOnly is handed to the generator
        /// unchanged.
        /// </summary>
        public void RefreshIndicator(int iType, string sDB, string sUserID, string sRuntimeID, string dashboardID,
            KeyIndicatorProperties indicator, bool resizeOnly)
        {
            DSPGenerator dspgen = null;
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUserID.ToUpper(), iType);
            if (m_mapDashboards.ContainsKey(sKey))
            {
                dspgen = m_mapDashboards[sKey];
            }
            if (dspgen != null)
            {
                dspgen.RefreshIndicator(sUserID, sRuntimeID, dashboardID, indicator, resizeOnly);
            }
        }


        /// <summary>
        /// Returns null when no generator is cached for the key. Otherwise the bytes come from the
        /// generator for the given runtime ID.
        /// </summary>
        public byte[] GetIndicatorImgBytesStream(int iType, string sDB, string sUserID, string sRuntimeID)
        {
            DSPGenerator dspgen = null;
            string sKey = string.Format("{0}-{1}-{2}", sDB.ToUpper(), sUserID.ToUpper(), iType);
            if (m_mapDashboards.ContainsKey(sKey))
            {
                dspgen = m_mapDashboards[sKey];
            }
            if (dspgen != null)
            {
                return dspgen.GetImgBytesStream(sUserID, sRuntimeID);
            }
            return null;
        }

        /// <summary>
        /// Pushes the same value pairs to every cached generator whose key starts with the
        /// upper-cased database name followed by a dash, across all users and page types. For
        /// database "sales", both "SALES-ABC-0" and "SALES-XYZ-2" receive the values.
        /// </summary>
        public void SetIndicatorValues(string sDB, string sValuepairs)
        {
            string sKeyLike = string.Format("{0}-", sDB.ToUpper());
            m_mapDashboards.GetEnumerator();
            DSPGenerator dspgen = null;
            foreach(KeyValuePair<string, DSPGenerator> value in m_mapDashboards)
            {
                dspgen = null;
                if (value.Key.IndexOf(sKeyLike) == 0)
                {
                    dspgen = value.Value;
                    if (dspgen != null)
                    {
                        dspgen.SetIndicatorValues(sValuepairs);
                    }
                }
            }
        }

		/// <summary>
		/// Closes the cached generators and then empties the cache, so any later request has to
		/// rebuild its generator through GetDashboardPage. The loop stops as soon as Current yields
		/// a null generator.
		/// </summary>
		public void Close()
		{
			System.Collections.Generic.IEnumerator<KeyValuePair<string, DSPGenerator>> itDSPGen = m_mapDashboards.GetEnumerator();
			itDSPGen.MoveNext();

			while(itDSPGen.Current.Value != null)
			{
				KeyValuePair<string, DSPGenerator> kvItem = itDSPGen.Current;
				kvItem.Value.Close();
                itDSPGen.MoveNext();
			}
			
			m_mapDashboards.Clear();
		}
	}
}
