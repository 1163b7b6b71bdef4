/*
 * Builds dashboard HTML from a COM-visible generator that keeps indicator images and their values
 * in memory. Callers set the database, the user and the image base URL, push values with
 * SetIndicatorValue, and register images per dashboard with AddIndicatorImage. Each visible image
 * added is keyed by runtime ID and also listed under its dashboard as a (runtime ID, indicator ID)
 * pair. GenerateHTMLPage or GenerateHTMLPageX then sorts a dashboard's pairs by display order and
 * emits a table whose img tags mostly point to an Image.aspx URL carrying the runtime ID. A later
 * request for that URL can be served through GetIndicatorImgBytesStream, which applies the stored
 * values. Close clears and drops the held images.
 */
using System;

using System.Collections.Generic;
using System.Collections;
using System.Web.UI.DataVisualization.Charting;



using System.Runtime.InteropServices;
using BrileDor;
namespace BrileDor
{
    /// <summary>
    /// Exposed to COM under a fixed GUID and ProgId; AutoDual generates a class interface, so COM
    /// clients can call the public methods directly as well as through IImgGenerator.
    /// </summary>
    [Guid("5C970147-2819-426d-96CF-6120BE81A5AE")]
    [ProgId("BrileDor.ImgGenerator")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class ImgGenerator : IImgGenerator
    {
        #region private members
        const string CLICK_THROUGH_PRODUCE_LIST = "CLICK_THROUGH_LIST=";
        /// <summary>
        /// "CLICK_THROUGH_DASHBOARD="
        /// </summary>
        const string CLICK_THROUGH_DASHBOARD = "CLICK_THROUGH_DASHBOARD=";

        struct MaxFieldOwnerType
        {
            /// <summary>
            /// "ABENTRY"
            /// </summary>
            public const string AbEntry = "ABENTRY";
            /// <summary>
            /// "OPPORTUNITY"
            /// </summary>
            public const string Opportunity = "OPPORTUNITY";
            /// <summary>
            /// "CSCASE";
            /// </summary>
            public const string CustomerCase = "CSCASE";
            /// <summary>
            /// "TASK"
            /// </summary>
            public const string Task = "TASK";
            /// <summary>
            /// "CAMPAIGN"
            /// </summary>
            public const string Campaign = "CAMPAIGN";
            /// <summary>
            /// "ACTIVITIES"
            /// </summary>
            public const string Activities = "ACTIVITIES";
            /// <summary>
            /// "QUOTA"
            /// </summary>
            public const string Quota = "QUOTA";
        }
        /// <summary>
        /// Logged-in user ID, copied verbatim into the UserID query parameter of generated image
        /// URLs; it stays empty until SetUserID is called.
        /// </summary>
        string m_sUserID = "";
        /// <summary>
        /// Database name, sent as the Workspace query parameter of generated image URLs.
        /// </summary>
        string m_sDB = "";
        /// <summary>
        /// Base page URL; any "Default.aspx" in it is replaced by "Image.aspx" to form image
        /// request URLs, and if that text is absent the URL is used unchanged.
        /// </summary>
        string m_sImgBaseRefURL = "";
        /// <summary>
        /// Registered images keyed by runtime ID. SortedList keeps the keys ordered, but render
        /// order comes from display order instead. Entries are owned here: replacing one or calling
        /// Close runs Clear on it.
        /// </summary>
        SortedList<string, IndicatorImg> m_listIndicatorImgs = new SortedList<string, IndicatorImg>();
        /// <summary>
        /// Per dashboard ID, the (runtime ID, indicator ID) pairs to render; AddIndicatorImage
        /// keeps at most one pair per indicator ID in each list, and Close does not reset this map.
        /// </summary>
        SortedList<string, List<KeyValuePair<string, string>>> m_mapDashboardIndicators = new SortedList<string, List<KeyValuePair<string, string>>>();
        /// <summary>
        /// Maps indicator ID to a value string; filled by SetIndicatorValue and pushed into images
        /// on add and on each byte request. Close does not reset it, so values survive Init.
        /// </summary>
        SortedList<string, string> m_mapIndicatorValues = new SortedList<string, string>();
        #endregion
        #region public members
        /// <summary>
        /// To setup the current database
        /// </summary>
        /// <param name="s">database to be used</param>
        public void SetDB(string s)
        {
            m_sDB = s;
        }
        /// <summary>
        /// To setup the current loigged in user id
        /// </summary>
        /// <param name="sID">the id of current loigged in user</param>
        public void SetUserID(string sID)
        {
            m_sUserID = sID;
        }
        /// <summary>
        /// To setup the client side base URL so that the image can be shown on the page
        /// </summary>
        /// <param name="s">the client base URL which we use to get image.</param>
        public void SetImgBaseRefURL(string s)
        {
            m_sImgBaseRefURL = s;
        }
        /// <summary>
        /// To clear the resource used by image generator
        /// This function must be called once after using the ImgGenerator to release the resource it holds
        /// </summary>
        public void Close()
        {
            // Walks the entries with an enumerator and stops once Current holds a null image.
            // After MoveNext passes the end, Current is a default pair whose Value is null, which
            // ends the loop, also when the list is empty.
            IEnumerator<KeyValuePair<string, IndicatorImg>> ptr = m_listIndicatorImgs.GetEnumerator();
            ptr.MoveNext();
            while (ptr.Current.Value != null)
            {
                KeyValuePair<string, IndicatorImg> pair= ptr.Current;

               // Each image releases its own resources before the list drops the reference.
               pair.Value.Clear();
               ptr.MoveNext();
            }
            // Only the image list is emptied; dashboard pair lists and stored values remain, and
            // their pairs are skipped during page generation because their runtime IDs are no
            // longer found.
            m_listIndicatorImgs.Clear();
        }
        public void Init()
        {
            // Init only runs Close, so a reused generator starts with no images but keeps
            // previously set values, user, database and base URL.
            Close();
        }
        /// <summary>
        /// To add a indicator image into generator
        /// This indicator image will be a candidate for showing up on HTML page
        /// </summary>
        /// <param name="sDashboardID"> the dashboard that the indicator image belongs to</param>
        /// <param name="sRuntimeID">indicator image runtime id</param>
        /// <param name="newimg">indicator image</param>
        public void AddIndicatorImage(string sDashboardID, string sRuntimeID, IndicatorImg newimg)
        {

            IndicatorImg img = null;
            //  test if already added into generator
            if (m_listIndicatorImgs.ContainsKey(sRuntimeID))
            {
                img = m_listIndicatorImgs[sRuntimeID];
            }

            // Any image already registered under this runtime ID is cleared and removed first,
            // even when newimg is null or hidden, so passing null works as a removal.
            if (img != null)
            {
                //delete that and reallocate new image
                img.Clear();
                m_listIndicatorImgs.Remove(sRuntimeID);
                img = null;
            }

            // Only a non-null, visible image is stored; an invisible one is neither stored nor
            // listed under the dashboard.
            if (img == null && newimg != null && newimg.IsVisible())
            {

                m_listIndicatorImgs[sRuntimeID] = newimg;
                // The whole value map is handed over, so values set before the add take effect at
                // once.
                newimg.SetValue(m_mapIndicatorValues);

                //
                //  Add to dashboard list
                //
                List<KeyValuePair<string, string>> listDashboardIndicatorImgs = null;
                // The dashboard's pair list is created on first use and stored back, so later adds
                // append to the same list.
                if (m_mapDashboardIndicators.ContainsKey(sDashboardID))
                {
                    listDashboardIndicatorImgs = m_mapDashboardIndicators[sDashboardID];
                }
                else
                {
                    listDashboardIndicatorImgs = new List<KeyValuePair<string, string>>();
                    m_mapDashboardIndicators[sDashboardID] = listDashboardIndicatorImgs;
                }

                if (listDashboardIndicatorImgs != null)
                {
                    string sIndicatorID = newimg.GetIndicatorID();

                    KeyValuePair<string, string> pair = new KeyValuePair<string, string>(sRuntimeID, sIndicatorID);
                    // Keeps one entry per indicator ID: an older pair with the same indicator ID
                    // is removed and the new pair appended. Example: adding runtime R2 for
                    // indicator Q after R1 for Q leaves only (R2, Q) in this list, while R1's
                    // image stays in the image list.
                    for (int i = 0; i < listDashboardIndicatorImgs.Count; ++i)
                    {
                        if (listDashboardIndicatorImgs[i].Value == sIndicatorID)
                        {
                            listDashboardIndicatorImgs.RemoveAt(i);
                            break;
                        }
                    }
                    listDashboardIndicatorImgs.Add(pair);
                }
            }
        }
        public SortedList<string, IndicatorImg> GetIndicatorImgs()
        {
            // Returns the generator's own list rather than a copy, so changes made by the caller
            // affect what later calls render and what Close clears.
            return m_listIndicatorImgs;
        }
        /// <summary>
        /// To Get the indicator img object which has the given runtime id
        /// </summary>
        /// <param name="sRuntimeID">the id to find the indicator image object </param>
        /// <returns></returns>
        public IndicatorImg GetIndicatorImg(string sRuntimeID)
        {
            // Yields null when no image has this runtime ID, including after Close.
            IndicatorImg img = null;
            if (m_listIndicatorImgs.ContainsKey(sRuntimeID))
            {
                img = m_listIndicatorImgs[sRuntimeID];
            }

            return img;
        }
        /// <summary>
        /// To Get the image data of indicator img object which has the given runtime id
        /// </summary>
        /// <param name="sRuntimeID">the id to find the indicator image object </param>
        /// <returns>a byte array contains the image data</returns>
        public byte[] GetIndicatorImgBytesStream(string sRuntimeID)
        {
            IndicatorImg img = null;
            if (m_listIndicatorImgs.ContainsKey(sRuntimeID))
            {
                img = m_listIndicatorImgs[sRuntimeID];
            }

            if (img != null)
            {
                // Before rendering, the latest values are pushed in. JS bar and pie charts receive
                // the full map, while other types receive only their own indicator's value. A
                // non-chart indicator with no stored value keeps whatever value it already had.
                switch (img.GetIndicatorType())
                {
                    case IndicatorImg.IndicatorType.TypeJSBarChart:
                    case IndicatorImg.IndicatorType.TypeJSPieChart:
                        img.SetValue(m_mapIndicatorValues);
                        break;
                    default:
                        if (m_mapIndicatorValues.ContainsKey(img.GetIndicatorID()))
                        {
                            img.SetValue(m_mapIndicatorValues[img.GetIndicatorID()]);
                        }
                        break;
                }
             
                return img.GetImgBytesStream();
            }
            // Unknown runtime IDs give null instead of image bytes.
            return null;
        }
        /// <summary>
        /// Set indicator value with the given string
        /// </summary>
        /// <param name="sValuePairs">seperated by ';' ,pattern : ID=VALUE; ID=VALUE;...</param>
        public void SetIndicatorValue(string sValuePairs)
        {
            // Splits on ';' and then on '='; only pieces with exactly two non-empty parts are
            // stored, and later pairs overwrite earlier ones. Example: "A=1;B=;C=3=4;D=5;A=7"
            // stores A=7 and D=5. Spaces are kept, so "A=1; B=2" stores key " B". A null argument
            // throws at Split.
            string[] sArrValuePair = sValuePairs.Split(';');
            char[] innerDelimiter = "=".ToCharArray();

            for (int i = 0; i < sArrValuePair.Length; ++i)
            {
                string sValuePair = sArrValuePair[i];
                if (sValuePair.Length > 0)
                {
                    string[] array = sValuePair.Split(innerDelimiter);
                    if (array.Length == 2 && array[0].Length > 0 && array[1].Length > 0)
                    {
                        string sIndicatorID = array[0];
                        string sValue = array[1];
                        m_mapIndicatorValues[sIndicatorID] = sValue;
                    }
                }
            }
        }
        /// <summary>
        /// Set indicator value with the given indicator ID and value
        /// </summary>
        /// <param name="name">indicator id</param>
        /// <param name="value">value</param>
        public void SetIndicatorValue(string name, string value)
        {
            // Stores or overwrites one value with no emptiness check; images see it on their next
            // add or byte request.
            m_mapIndicatorValues[name] = value;
        }

        #region HTML page generate functions
        /// <summary>
        /// Generate the <body> part of HTML page.
        /// This function is provided for Dashboard webpage to directly generate the table
        /// </summary>
        /// <param name="sDashboardID">the runtime id of the dashboard</param>
        /// <returns></returns>
        public string GenerateHTMLPageX(string sDashboardID)
        {


            string sRet = "";
            string sMaps = "";


            List<KeyValuePair<string, string>> listDashboardIndicatorImgs = null;

            // An unknown dashboard leaves the list null, so the loop below runs over an empty list
            // and the result is a table with an empty row and no maps.
            if (m_mapDashboardIndicators.ContainsKey(sDashboardID))
            {
                listDashboardIndicatorImgs = m_mapDashboardIndicators[sDashboardID];
            }

            if (listDashboardIndicatorImgs != null)
            {
                // Sorting in place reorders the stored list itself, so the order persists for
                // later calls; List.Sort is not stable, so indicators with equal display order may
                // come out in either order.
                Comparison<KeyValuePair<string, string>> compareObj = new Comparison<KeyValuePair<string, string>>(SortIndicatorOrder);
                listDashboardIndicatorImgs.Sort(compareObj);
            }

            sRet = @"
<TABLE id=""DDTargetTable"" cellspacing=""5"">";
            sRet = sRet + @"
<TR style=""border-width:0px;"">";
            int tdNum = 0;
            // bOpenTD stays true until the first cell is written; it forces the first image to
            // open a cell, after which only images that start a new row open another.
            bool bOpenTD = true;

            int indicatorIndex = 0;
            foreach (KeyValuePair<string, string> pair in listDashboardIndicatorImgs ?? new List<KeyValuePair<string, string>>())
            {
                string sRunTimeID = pair.Key;
                if (m_listIndicatorImgs.ContainsKey(sRunTimeID))
                {
                    IndicatorImg img = m_listIndicatorImgs[sRunTimeID];

                    //
                    //	Should image start a new row?
                    //
                    if (bOpenTD || img.IsStartAtNewRow())
                    {
                        // The previous cell is closed before the next one opens, so cells never
                        // nest.
                        if (!bOpenTD)
                        {
                            sRet = sRet + @"
</TD>";
                        }
                        string sTdID = "TargetTD" + tdNum.ToString();
                        sRet = sRet + string.Format(@"
<TD id={0} className=""dragtd"" vAlign=""top"" maxtype=""maxcolumn"">", sTdID);

                        // tdNum grows only for new-row images. If the first image does not start a
                        // new row, it opens TargetTD0 and the next new-row image opens TargetTD0
                        // again, while the one after that gets TargetTD1.
                        if (img.IsStartAtNewRow())
                        {
                            tdNum++;
                        }

                        bOpenTD = false;
                    }

                    int width = 0;
                    int height = 0;
                    string sIndicatorHTML = "";
                    string sIndicatorContent = "";
                    string sImgBaseRefURL = "";
                    // This method always uses the windowsaccess dashboard type; a base ending in
                    // Default.aspx becomes
                    // Image.aspx?GetIndicatorImg=yes&DashboardType=windowsaccess&Workspace=<database>&UserID=<user>&RuntimeID=<runtime
                    // id>.
                    string sRuntimeID = string.Format(@"{0}?GetIndicatorImg=yes&DashboardType={1}&Workspace={2}&UserID={3}&RuntimeID={4}",
                       m_sImgBaseRefURL.Replace("Default.aspx", "Image.aspx"),
                       @"windowsaccess",
                       m_sDB,
                       m_sUserID,
                       img.GetRuntimeID());
                    string sClickMap = "";
                    string sStyle = "";

                    width = img.GetImgWidth();
                    sClickMap = img.GetClickMap();
                    // A non-empty click map binds the img to a map named after the indicator ID;
                    // the map markup goes into sMaps and is appended after the table.
                    if (sClickMap.Length > 0)
                    {
                        sStyle = string.Format(" usemap='#{0}' ", img.GetIndicatorID());
                    }

                    // Alt text falls back from description to name, then to an empty string.
                    string sAlt = img.GetIndicatorDesc();
                    if (sAlt == null)
                        sAlt = img.GetIndicatorName();
                    if (sAlt == null)
                        sAlt = "";

                    string sAutoClickUrl = img.GetIndicatorAutoClickThru();
                    string sImgDiv = "";
                    // Only a non-empty auto click-through URL wraps the image in a link.
                    if (sAutoClickUrl != null && sAutoClickUrl.Length > 0)
                    {
                        sImgDiv = string.Format("<a href='{0}'><img border='0' src='{1}' alt='{2}' {3}></img></a>", sAutoClickUrl, sRuntimeID, sAlt, sStyle);
                    }
                    else
                    {
                        sImgDiv = string.Format("<img border='0' src='{0}' alt='{1}' {2}></img>", sRuntimeID, sAlt, sStyle);
                    }

                    // Gauge and text types get a fixed 162 by 145 frame, thermometer and color bar
                    // 162 by 360, and JS charts their own size. Any other type leaves height at 0,
                    // so no DIV is emitted for it below, although its click map is still appended.
                    switch (img.GetIndicatorType())
                    {
                        case IndicatorImg.IndicatorType.TypeAgauage:
                            width = 162; height = 145;

                            sIndicatorContent = string.Format(@"
      <div class='indicator_frameContent_Aguage' style='height:100%;width:100%'>{0}</div>", sImgDiv);
                            break;
                        case IndicatorImg.IndicatorType.TypeLgauage:
                            width = 162; height = 145;

                            sIndicatorContent = string.Format(@"
      <div class='indicator_frameContent_Lguage' style='height:100%;width:100%'>{0}</div>", sImgDiv);
                            break;
                        case IndicatorImg.IndicatorType.TypeNumGauage:
                            width = 162; height = 145;

                            sIndicatorContent = string.Format(@"
      <div class='indicator_frameContent_Numguage' style='height:100%;width:100%'>{0}</div>", sImgDiv);
                            break;
                        case IndicatorImg.IndicatorType.TypeTextIndicator:
                            width = 162; height = 145;

                            sIndicatorContent = string.Format(@"
      <div class='indicator_frameContent_Textguage' style='height:100%;width:100%'>{0}</div>", sImgDiv);
                            break;
                        case IndicatorImg.IndicatorType.TypeThermometer:
                            width = 162; height = 360;
                            sIndicatorContent = string.Format(@"
      <div class='indicator_frameContent_Thermometer' style='position:relative;height:100%;width:100%'>{0}</div>", sImgDiv);
                            break;                        
                        case IndicatorImg.IndicatorType.TypeColorBar:
                            width = 162; height = 360;
                            sIndicatorContent = string.Format(@"
      <div class='indicator_frameContent_colorBar' style='position:relative;height:100%;width:100%'>{0}</div>", sImgDiv);
                            break;
                        case IndicatorImg.IndicatorType.TypeJSBarChart:
                            width = img.GetImgWidth();
                            height = img.GetImgHeight();

                            sIndicatorContent = string.Format(@"
      <div class='indicator_frameContent' style='position:relative;height:100%;width:100%'>{0}</div>", sImgDiv);
                            break;
                        case IndicatorImg.IndicatorType.TypeJSPieChart:
                            width = img.GetImgWidth();
                            height = img.GetImgHeight();
                            sIndicatorContent = string.Format(@"
      <div class='indicator_frameContent' style='position:relative;height:100%;width:100%'>{0}</div>", sImgDiv);
                            break;

                    }

                    // sImgBaseRefURL is still empty in this method, so the frame's corner and edge
                    // images resolve as bare relative names such as top_left.gif.
                    sIndicatorHTML = @"
 <div class='indicator_frame'> ";

                    sIndicatorHTML = sIndicatorHTML + @"
   <div class='indicator_frame_top'>";
                    sIndicatorHTML = sIndicatorHTML + string.Format(@"
       <img src='{0}top_left.gif' class='topLeftImage'>", sImgBaseRefURL);
                    sIndicatorHTML = sIndicatorHTML + string.Format(@"
       <img src='{0}top_center.gif' class='topCenterImage'>", sImgBaseRefURL);
                    sIndicatorHTML = sIndicatorHTML + string.Format(@"
       <img src='{0}top_right.gif' class='topRightImage'>", sImgBaseRefURL);
                    sIndicatorHTML = sIndicatorHTML + @"
   </div>";

                    sIndicatorHTML = sIndicatorHTML + @"
   <div class='indicator_frame_middle'>";
                    sIndicatorHTML = sIndicatorHTML + string.Format(@"
      <div><img src='{0}middle_left.gif' class='midLeftImage'/></div>", sImgBaseRefURL);

                    sIndicatorHTML = sIndicatorHTML + sIndicatorContent;

                    sIndicatorHTML = sIndicatorHTML + string.Format(@"
      <div><img src='{0}middle_right.gif' class='midRightImage'/></div>", sImgBaseRefURL);
                    sIndicatorHTML = sIndicatorHTML + @"
   </div>";

                    sIndicatorHTML = sIndicatorHTML + @"
   <div class='indicator_frame_bottom'>";
                    sIndicatorHTML = sIndicatorHTML + string.Format(@"
      <img src='{0}bottom_left.gif' class='bottomLeftImage'>", sImgBaseRefURL);
                    sIndicatorHTML = sIndicatorHTML + string.Format(@"
      <img src='{0}bottom_center.gif' class='bottomCenterImage'>", sImgBaseRefURL);
                    sIndicatorHTML = sIndicatorHTML + string.Format(@"
      <img src='{0}bottom_right.gif' class='bottomRightImage'>", sImgBaseRefURL);
                    sIndicatorHTML = sIndicatorHTML + @"
   </div>";

                    sIndicatorHTML = sIndicatorHTML + @"
 </div>";



                    //no image
                    if (width > 0 && height > 0)
                    {
                        //add DIV
                        string sIndicatorDiv = string.Format(@"
<DIV id=""{0}"" MaxKeyName={1} maxtype=""maxindicator"" style=""position:relative;margin:2;height:{2};width:{3};overflow:hidden"" >{4}</DIV>",
                   img.GetIndicatorID() + "_" + indicatorIndex.ToString(),
                   img.GetIndicatorID(),
                   height, width,
                   sIndicatorHTML);


                        // The DIV id joins the indicator ID and the running index, so indicator Q
                        // processed third gets Q_2; the index also counts images whose DIV was
                        // skipped for zero size.
                        sRet = sRet + sIndicatorDiv;
                    }

                    // Click maps are gathered for every found image, whether or not its DIV was
                    // emitted, and are placed after the closing table tag.
                    sMaps = sMaps + sClickMap;

                    indicatorIndex++;
                }
            }

            sRet = sRet + @"
</TR>";
            sRet = sRet + @"
</TABLE>";

            sRet = sRet + sMaps;


            return sRet;
        }

        /// <summary>
        /// To generate the HTML page part by the given dashboard id
        /// User the image generator to generate the HTML page which contains the <br>body</br> part of the html
        /// You can use this generated string to generate an html page which contains the indicator images
        /// You can use the function GetIndicatorImgBytesStream to get the image of the indicator image and show it
        /// on your HTML page
        /// </summary>
        /// <param name="sDashboardID">the dashboard ID which we will take as a container</param>
        /// <param name="eType">page type</param>
        /// <param name="refreshInterval">the refresh time interval</param>
        /// <param name="loginString">login string</param>
        /// <param name="sMode">the current page mode</param>
        /// <returns>the HTML page part has dashboard container and indicator images on it</returns>
        public string GenerateHTMLPage(string sDashboardID,
            DashboardPageType eType,
            int refreshInterval,
            string loginString,
            string sMode
            )
        {
            string sRet = "";
            string sMaps = "";


            List<KeyValuePair<string, string>> listDashboardIndicatorImgs = null;

            // Unlike GenerateHTMLPageX, an unknown dashboard ID returns an empty string rather
            // than an empty table.
            if (m_mapDashboardIndicators.ContainsKey(sDashboardID))
            {
                listDashboardIndicatorImgs = m_mapDashboardIndicators[sDashboardID];
            }

            if (listDashboardIndicatorImgs != null)
            {
                Comparison<KeyValuePair<string, string>> compareObj = new Comparison<KeyValuePair<string, string>>(SortIndicatorOrder);
                listDashboardIndicatorImgs.Sort(compareObj);

                sRet = @"
<TABLE id=""DDTargetTable"" cellspacing=""5"">";
                sRet = sRet + @"
<TR style=""border-width:0px;"">";
                int tdNum = 0;
                // bOpenTD stays true until the first cell is opened; after that, a new cell opens
                // only for images that start a new row.
                bool bOpenTD = true;

                // maxTdWidth tracks the widest image in the open cell. Each cell's width attribute
                // is written as a placeholder and replaced with this maximum plus 5 when the cell
                // closes. Example: images 200 and 250 wide in one cell give width="255".
                int maxTdWidth = 0;
                int num = 0;


                foreach (KeyValuePair<string, string> pair in listDashboardIndicatorImgs)
                {
                    string sRunTimeID = pair.Key;
                    if (m_listIndicatorImgs.ContainsKey(sRunTimeID))
                    {
                        IndicatorImg img = m_listIndicatorImgs[sRunTimeID];

                        //
                        //	Should image start a new row?
                        //
                        if (bOpenTD || img.IsStartAtNewRow())
                        {
                            if (!bOpenTD)
                            {
                                sRet = sRet + @"
</TD>";
                                // Replace changes every remaining placeholder, but earlier cells
                                // were already substituted, so only the cell being closed is
                                // affected.
                                sRet = sRet.Replace("MaximumKeyIndicatorImageWidth", (maxTdWidth + 5).ToString());

                                // Here tdNum advances whenever a cell closes, so cell ids run
                                // TargetTD_0, TargetTD_1 and so on in order.
                                tdNum++;
                            }
                            // The new cell's running maximum starts from the width of the image
                            // that opened it.
                            maxTdWidth = img.GetImgWidth();

                            string sTdID = "TargetTD_" + tdNum.ToString();
                            sRet = sRet + string.Format(@"
<TD id=""{0}"" classname=""dragtd"" valign=""top"" maxtype=""maxcolumn"" width=""MaximumKeyIndicatorImageWidth"">", sTdID);

                            bOpenTD = false;
                        }

                        int width = 0;
                        int height = 0;

                        width = img.GetImgWidth();
                        height = img.GetImgHeight();

                        string sIndicatorContent = "";
                        string sImgDiv = "";
                        string sRuntimeID = "";
                        string sClickMap = "";
                        string sStyle = "";

                        string sImgBaseRefURL = m_sImgBaseRefURL;

                        bool bShowLoading = false;

                        // The overlay places its image at half of (height - 32) and half of (width
                        // - 32); with integer division, a 162 by 145 image gives top 56px and left
                        // 65px. It is used only where a case below copies it into
                        // sLoadingIndicatorDiv.
                        string sLoading = string.Format(@"<div id=""loadingDiv_{0}"" style=""position:absolute;top:0px;left:0px;width:100%;height:100%;margin:0px;filter:alpha(opacity=20);opacity:0.2;background:#000;text-align:center;display:inline;""><img id=""loadingImg_{1}"" src=""../images/ajax_progress.gif"" style=""position:absolute;top:{2}px;left:{3}px;border-style:none;""/></div>", img.GetIndicatorID(),img.GetIndicatorID(), (height - 32) / 2, (width - 32) / 2);

                        // The onload attribute calls the page's ImgOnload script with the
                        // indicator ID; like the overlay, it is attached only in the web access
                        // and default cases.
                        string sOnLoad = string.Format(@"onload=""ImgOnload('{0}')""", img.GetIndicatorID());

                        string sLoadingIndicatorDiv = "";
                        string sOnloadIndicatorDiv = "";



                        string sDashboardType = "";
                        // The page type sets the DashboardType value in the URL and decides
                        // whether the overlay, the onload hook and the properties menu appear.
                        // Mobile gets none of them; web access gets all of them. The default
                        // windows access type gets the overlay and hook, and it shows the menu
                        // only outside print mode.
                        switch (eType)
                        {
                            case DashboardPageType.DSPType_MobileDevice:
                                {
                                    sDashboardType = @"mobile";
                                    bShowLoading = false;

                                    sImgBaseRefURL = m_sImgBaseRefURL.Replace("Default.aspx", "Image.aspx");
                                    sRuntimeID = string.Format(@"{0}?GetIndicatorImg=yes&DashboardType={1}&Workspace={2}&UserID={3}&RuntimeID={4}",
                                       sImgBaseRefURL,
                                       sDashboardType,
                                       m_sDB,
                                       m_sUserID,
                                       img.GetRuntimeID());
                                }
                                break;
                            // The Vista gadget case sets no image URL, so its img src stays empty;
                            // it gets no overlay or onload, and bShowLoading stays false.
                            case DashboardPageType.DSPType_VistaGadget:
                                {
                                    sDashboardType = @"vistagadget";
                                }
                                break;
                            case DashboardPageType.DSPType_WebAccess:
                                {
                                    sDashboardType = @"webaccess";
                                    bShowLoading = true;

                                    sImgBaseRefURL = m_sImgBaseRefURL.Replace("Default.aspx", "Image.aspx");
                                    sRuntimeID = string.Format(@"{0}?GetIndicatorImg=yes&DashboardType={1}&Workspace={2}&UserID={3}&RuntimeID={4}",
                                       sImgBaseRefURL,
                                       sDashboardType,
                                       m_sDB,
                                       m_sUserID,
                                       img.GetRuntimeID());
                                    sLoadingIndicatorDiv = sLoading;
                                    sOnloadIndicatorDiv = sOnLoad;
                                }
                                break;

                            default:
                                {
                                    sLoadingIndicatorDiv = sLoading;
                                    sOnloadIndicatorDiv = sOnLoad;

                                    sDashboardType = @"windowsaccess";
                                    // In print mode bShowLoading is false, which disables the
                                    // properties menu, although the overlay and onload are still
                                    // attached.
                                    bShowLoading = sMode != "print";

                                    //generate img tag
                                    sImgBaseRefURL = m_sImgBaseRefURL.Replace("Default.aspx", "Image.aspx");
                                    sRuntimeID = string.Format(@"{0}?GetIndicatorImg=yes&DashboardType={1}&Workspace={2}&UserID={3}&RuntimeID={4}",
                                       sImgBaseRefURL,
                                       sDashboardType,
                                       m_sDB,
                                       m_sUserID,
                                       img.GetRuntimeID());

                                    
                                }
                                break;
                        }

                        sStyle = "";
                        sClickMap = img.GetClickMap();
                        // usemap binds the image to the map named after the indicator ID; the map
                        // markup is appended after the table.
                        if (!string.IsNullOrEmpty(sClickMap))
                        {
                            sStyle = string.Format("usemap=\"#{0}\"", img.GetIndicatorID());
                        }

                        string sAlt = img.GetIndicatorDesc();
                        if (sAlt == null)
                            sAlt = img.GetIndicatorName();
                        if (sAlt == null)
                            sAlt = "";


                        string sAutoClickUrl = "";
                        IndicatorImg.IndicatorType indicatorType = img.GetIndicatorType();
                        // Click-through links are withheld from private indicators and in print
                        // mode.
                        if (!img.GetPrivateIndicator() && sMode != "print")
                        {
                            sAutoClickUrl = img.GetIndicatorClickThru();
                        }

                        // JS bar and pie charts are never wrapped in a link, even when a
                        // click-through URL exists; any overlay markup comes before the img in the
                        // same content.
                        if (!string.IsNullOrEmpty(sAutoClickUrl) && indicatorType != IndicatorImg.IndicatorType.TypeJSBarChart && indicatorType != IndicatorImg.IndicatorType.TypeJSPieChart)
                        {
                            sLoadingIndicatorDiv = sLoadingIndicatorDiv + string.Format("<a href=\"{0}\"><img id=\"indicatorImg_{1}\" border=\"0\" src=\"{2}\" alt=\"{3}\" {4} {5}/></a>",sAutoClickUrl, img.GetIndicatorID(), sRuntimeID,sAlt,sStyle, sOnloadIndicatorDiv);
                        }
                        else
                        {
                            sLoadingIndicatorDiv = sLoadingIndicatorDiv + string.Format("<img id=\"indicatorImg_{0}\" border=\"0\" src=\"{1}\" alt=\"{2}\" {3} {4}/>", img.GetIndicatorID(),sRuntimeID, sAlt, sStyle, sOnloadIndicatorDiv);
                        }

                        sImgDiv = string.Format("{0}", sLoadingIndicatorDiv);

                        sIndicatorContent += sImgDiv;

                        string sStyleBackground = "";
                        string sType = indicatorType.ToString();
                        string sOnContextMenu = "";
                        // The properties menu is offered only for non-private indicators when
                        // bShowLoading is true. It first asks isIndicatorLoading, so an image that
                        // is still loading does not open it, and it always returns false to
                        // suppress the browser menu.
                        if (img.GetPrivateIndicator() || !bShowLoading)
                        {
                            sOnContextMenu = "return false;";
                        }
                        else
                        {
                            sOnContextMenu = "if (!isIndicatorLoading(this)) {IndicatorProperties('" + sType + "', '" + img.GetIndicatorID() + "');} return false;";
                        }

                        string sResizeable = "yes";
                        // Resizing is turned off for private, read-only or print-mode indicators.
                        if (img.GetPrivateIndicator() || img.GetReadOnlyIndicator() || sMode == "print")
                        {
                            sResizeable = "no";
                        }
                        //no image
                        if (width > 0 && height > 0)
                        {
                            //add DIV
                            string sIndicatorDiv = string.Format(@"
<DIV ID=""indicator_div_{0}"" maxtype=""maxindicator"" indicatorType=""{1}"" oncontextmenu=""{2}"" resizable=""{3}"" style=""float:left;position:relative;margin:2px;padding-bottom:0px;overflow:hidden;height:{4}px;width:{5}px;{6}"">{7}</DIV>",
                       img.GetIndicatorID(),
                       sType,
                       sOnContextMenu,
                       sResizeable,
                       height, width,
                       sStyleBackground,
                       sIndicatorContent);

                            // A DIV is emitted only for positive width and height, and here both
                            // come from the image itself rather than from fixed per-type sizes.
                            sRet = sRet + sIndicatorDiv;


                            // Some cases to refresh image periodically
                            if (refreshInterval > 0 &&
                                eType != DashboardPageType.DSPType_MobileDevice &&
                                sMode != "print")
                            {
                                // Each refreshable indicator gets its own jQuery ready script;
                                // interval 30 and ID Q produce refreshImage("indicator_div_Q",
                                // 30). Mobile pages and print mode never refresh.
                                sRet = string.Concat(sRet, "<script type=\"text/javascript\">$(function() { refreshImage(\"indicator_div_", img.GetIndicatorID(), "\", ", refreshInterval, "); });</script>");
                            }

                            //
                            // there might be a scrollbar on the left side
                            //   adjust width so that we can see the whole width of column
                            //
                            if (width > maxTdWidth)
                            {
                                // Only rendered images can widen the cell beyond the width of the
                                // image that opened it.
                                maxTdWidth = width;
                            }
                        }
                        // Maps are collected for every found image, rendered or not.
                        sMaps = sMaps + sClickMap;

                        num++;
                    }
                }

                // The last cell is closed after the loop, and the final Replace below fills its
                // width placeholder, which the loop never substituted.
                sRet = sRet + @"
</TD>";
                sRet = sRet + @"
</TR>";
                sRet = sRet + @"
</TABLE>";

                sRet = sRet + sMaps;

                // This final substitution covers the last cell; in the example above it would
                // write 255.
                sRet = sRet.Replace("MaximumKeyIndicatorImageWidth", (maxTdWidth + 5).ToString());
            }

            return sRet;
        }

        #endregion
        #endregion
        #region helper functions
        /// <summary>
        /// Orders pairs by their images' display order, ascending. If either runtime ID is absent
        /// from the image list, or either image is null, the pair compares equal, so its position
        /// after sorting is not defined.
        /// </summary>
        private int SortIndicatorOrder(KeyValuePair<string, string> pair1, KeyValuePair<string, string> pair2)
        {
            int retVal = 0;

            string sKey1 = pair1.Key;
            string sKey2 = pair2.Key;

            if (m_listIndicatorImgs.ContainsKey(sKey1) && m_listIndicatorImgs.ContainsKey(sKey2))
            {
                IndicatorImg img1 = m_listIndicatorImgs[sKey1];
                IndicatorImg img2 = m_listIndicatorImgs[sKey2];

                if (img1 != null && img2 != null)
                {
                    // Example: display orders 3 and 1 give 1, so the second pair sorts first;
                    // equal orders give 0.
                    retVal = (img1.GetDisplayOrder() > img2.GetDisplayOrder() ? 1
                        : img1.GetDisplayOrder() == img2.GetDisplayOrder() ? 0 : -1);
                }
            }

            return retVal;
        }
        #endregion
    }

}
