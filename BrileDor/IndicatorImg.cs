/*
 * Renders one dashboard indicator (a semicircular or linear gauge, numeric or text readout,
 * thermometer, color bar, bar or pie chart, or data table) into a framed bitmap, and for charts
 * also an HTML image map of clickable areas. INI-style text passed to LoadIniProperties fills the
 * many m_ fields. The SetValue overloads then supply a single value, a key-to-value map for group
 * charts, or a DataTable for the table type. RenderImg loads the frame pieces once, dispatches on
 * the stored type number to a renderer that draws a content bitmap, and DrawFramedImage wraps that
 * bitmap in the frame and title band, leaving the result in m_bitmapCanvas. GetImgBytesStream,
 * GetImgWidth and GetImgHeight render on demand while no canvas exists, and GetClickMap hands out
 * the map built during the last chart render.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Globalization;
using Valraria.Data;
using System.Web.UI.DataVisualization.Charting;
namespace BrileDor
{
	public class IndicatorImg
	{
		/// <summary>
		/// Numbers stored in m_nIndicatorType from the IndicatorDisplayType INI key and cast back
		/// by GetIndicatorType. RenderImg dispatches on them and names them in its error image.
		/// LoadIniProperties accepts a background color only for values 7 and above. Types 7 and 8
		/// are the group charts that keep the whole member value map in SetValue(list) and re-split
		/// their member lists after loading.
		/// </summary>
		public enum IndicatorType : int
		{
			TypeAgauage = 1,
			TypeLgauage = 2,
			/// <summary>
			/// TypeNumGauage and TypeTextIndicator share RenderNumLCDGauage. The first passes true
			/// and draws the raw value in the embedded digital font, right-aligned. The second
			/// passes false and draws it in a regular font, centred and fixed to m_nDecimals
			/// places.
			/// </summary>
			TypeNumGauage = 3,
			TypeTextIndicator = 4,
			TypeThermometer = 5,
			TypeColorBar = 6,
			/// <summary>
			/// TypeJSBarChart and TypeJSPieChart are drawn by RenderMSBarChart and RenderMSPieChart
			/// with the charting control. These are the only types whose value comes from
			/// m_mapIndicatorValues per member rather than from SetValue(string).
			/// </summary>
			TypeJSBarChart = 7,
			TypeJSPieChart = 8,
			/// <summary>
			/// TypeListControl reads its rows from the DataTable given to SetValue(DataTable). The
			/// post-load step leaves its background as read from the INI rather than resetting it.
			/// </summary>
			TypeListControl = 9
		}

		/// <summary>
		/// Chooses which link set is used. DSPType_MobileDevice reads the mobile click-through link
		/// and map; every other page type reads the standard one. This affects GetClickMap,
		/// GetIndicatorAutoClickThru and the member areas built by RenderBarChart and
		/// RenderPieChart.
		/// </summary>
		private DashboardPageType m_eDashboardType = DashboardPageType.DSPType_WindowsClient;

		/// <summary>
		/// Only index 2 (value 16) is read. It is the fallback size for IndicatorTextSize,
		/// IndicatorTextRowFontSize and IndicatorTextColumnHeaderFontSize when such a value is
		/// missing.
		/// </summary>
		private short[] TEXTSIZE = new short[] { 24, 20, 16, 12, 8 };

		/// <summary>
		/// Escape token in INI titles and descriptions that LoadIniProperties turns into CRLF. The
		/// text is parsed one line at a time, so a real line break would end the value early.
		/// </summary>
		private string szNewLine = "[MXNL]";

		/// <summary>
		/// Escape token for '=' in titles and descriptions. A literal '=' would split the line into
		/// more than two parts, and such lines are skipped entirely.
		/// </summary>
		private string szEqual = "[MXEQ]";

		/// <summary>
		/// Top color of the vertical background gradient every renderer paints first. The gauge,
		/// thermometer and color bar renderers pair it with gradientColorDark; the chart and table
		/// renderers pair it with m_colorBackground.
		/// </summary>
		private Color gradientColorLight = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");

		private Color gradientColorDark = System.Drawing.ColorTranslator.FromHtml("#DCDCDC");

		/// <summary>
		/// Fallback scale that SetStartEndAndGridIntervalValues applies when the value is zero or
		/// negative: 0 to 10 in steps of 1 for every type except the bar chart type. The minor step
		/// is left as it was in that case.
		/// </summary>
		private const double DEFAULT_END_VALUE = 10;

		private const double DEFAULT_TICK_INTERVAL = 1;

		/// <summary>
		/// Fallback scale for the bar chart type: 0 to 50 with major ticks every 10 and minor ticks
		/// every 5. It is applied when no member value is positive.
		/// </summary>
		private const double DEFAULT_CHART_END_VALUE = 50;

		private const double DEFAULT_CHART_TICK_INTERVAL = 10;

		private const double DEFAULT_CHART_TICK_INTERVAL_MINOR = 5;

		/// <summary>
		/// Top of the scale. The semicircular, linear, thermometer and color bar renderers
		/// overwrite it with the actual value and round it up through
		/// SetStartEndAndGridIntervalValues; RenderMSBarChart overwrites it with the largest member
		/// value. A value read from IndicatorMaxValue is therefore replaced before those renderers
		/// draw.
		/// </summary>
		private double m_fMaxValue = DEFAULT_END_VALUE;

		/// <summary>
		/// Major tick step, recomputed together with m_fMaxValue and used as a divisor for the tick
		/// count. For example, (50 − 0) / 5 gives 10 intervals.
		/// </summary>
		private double m_fTicDelta = DEFAULT_TICK_INTERVAL;

		private string m_sBackgroundImageFilename = "";

		/// <summary>
		/// Raw value text as last handed to SetValue(string), before any division by
		/// m_fScalingUnit.
		/// </summary>
		private string m_sActualValue = "0";

		private string m_sOwner = "";

		private string m_sReadAccess = "";

		private string m_sRuntimeUniqueID;

		/// <summary>
		/// Minor tick step. It is written by SetStartEndAndGridIntervalValues alongside the major
		/// step, but the shown renderers draw only major ticks from it.
		/// </summary>
		private double m_fTicDeltaMinor = DEFAULT_TICK_INTERVAL;

		private bool m_bDirty = false;

		private string m_sIndicatorID;

		/// <summary>
		/// Finished framed image. DrawFramedImage creates it; Clear, RenderImg and the renderers
		/// dispose it. GetImgBytesStream, GetImgWidth and GetImgHeight render again while it is
		/// null.
		/// </summary>
		private Image m_bitmapCanvas = null;

		/// <summary>
		/// Frame pieces loaded from resources by the first RenderImg call, which checks
		/// m_bitmapFrameTopLeft alone, and reused by every later render. DrawFramedImage and the
		/// chart map code dereference them directly, so they must be loaded before any renderer
		/// runs.
		/// </summary>
		private Image m_bitmapFrameTopLeft = null;

		private Image m_bitmapFrameTopCenter = null;

		private Image m_bitmapFrameTopRight = null;

		private Image m_bitmapFrameMiddleLeft = null;

		private Image m_bitmapFrameMiddleRight = null;

		private Image m_bitmapFrameBottomLeft = null;

		private Image m_bitmapFrameBottomCenter = null;

		private Image m_bitmapFrameBottomRight = null;

		/// <summary>
		/// Corner grip that DrawFramedImage adds only when the indicator is interactive, on an
		/// editable dashboard, and neither read-only nor private.
		/// </summary>
		private Image m_bitmapFrameBottomRightResizable = null;

		/// <summary>
		/// Band under the top edge that holds the title. Its height is added to every y coordinate
		/// of the chart-control click maps so the areas line up with the content drawn beneath it.
		/// </summary>
		private Image m_bitmapFrameHeader = null;

		private int m_nIndicatorDisplayOrder;

		/// <summary>
		/// Raw type number from IndicatorDisplayType, compared against the IndicatorType values. A
		/// number outside 1 to 9 matches no renderer.
		/// </summary>
		private int m_nIndicatorType;

		private bool m_bVisible;

		private bool m_bEnableScale;

		private string m_sTitle;

		private int m_nWidth;

		private int m_nHeight;

		private long m_nBarWidth;

		private long m_nBarHeight;

		/// <summary>
		/// Horizontal gap in pixels added after each bar in RenderBarChart, on top of m_nBarWidth.
		/// </summary>
		private long m_nBarPieSpacer;

		private bool m_bBarGridOn;

		private bool m_bShowValueInLegend;

		private bool m_bPieSliceSpacerOn;

		/// <summary>
		/// Divisor applied by SetValue(string) to incoming values. When it is not 1, the renderers
		/// append "(x" and the unit to the title once.
		/// </summary>
		private double m_fScalingUnit;

		private double m_fAlarmValue;

		private bool m_bAlarmEnable;

		private bool m_bAlarmNotify;

		private bool m_bAlarmBeep;

		private bool m_bAlarmPlayWave;

		private string m_sAlarmPlayWaveFilename;

		private string m_sDescription;

		private string m_sClickThru;

		private string m_sClickThruMobile;

		/// <summary>
		/// When set, group charts fill bars, slices and legend swatches with resource images
		/// instead of solid colors. The charting-control renderers also switch to the Cylinder or
		/// SoftEdge drawing style.
		/// </summary>
		private bool m_bUserBarImage;

		private long m_nCompoundControlWidth;

		private long m_nCompoundControlHeight;

		private long m_nCompoundControlSpacer;

		/// <summary>
		/// Semicolon-separated INI lists that LoadGroupChartProperties splits into the parallel
		/// m_listGroupIndicators* lists: member keys here, then background colors, value colors and
		/// image names.
		/// </summary>
		private string m_sCompoundIndicators;

		private string m_sCompoundIndicatorBgColors;

		private string m_sCompoundIndicatorValueColors;

		private string m_sCompoundIndicatorBgImgs;

		private string m_sCompoundIndicatorValueImgs;

		private double m_fMinValue;

		private bool m_bShowCurrency;

		private short m_nDecimals;

		private short m_nTextSize;

		private Color m_colorBackground;

		private Color m_colorText;

		private Color m_colorTitleText;

		private Color m_colorNeedle;

		private Color m_colorAlarmBand;

		/// <summary>
		/// 0 left, 1 right, 2 top, 3 bottom. The pie renderers also read 4, which puts labels
		/// beside the slices in RenderPieChart and inside them in RenderMSPieChart, and 6, which
		/// puts labels outside the slices in RenderMSPieChart.
		/// </summary>
		private short m_nLegendPosition;

		private short m_nLegendFontSize;

		private short m_nTitleFontSize;

		private short m_nTitleFontBold;

		/// <summary>
		/// Any nonzero value makes IsStartAtNewRow return true.
		/// </summary>
		private short m_nChartFloatStyle;

		private double m_fFixTotal;

		/// <summary>
		/// Scaled numeric value that every single-value renderer draws. SetValue(string) stores the
		/// parsed number divided by m_fScalingUnit; for example, "2500" with a unit of 1000 becomes
		/// 2.5.
		/// </summary>
		private double m_fActualValue;

		private bool m_bCompoundIndicator3D;

		private bool m_bCompoundIndicatorBarHorizontal;

		/// <summary>
		/// Starts true, so the bar chart legend shows unless the INI sets
		/// CompoundIndicatorDisplayLegend to something other than "1".
		/// </summary>
		private bool m_bCompoundIndicatorDisplayLegend = true;

		/// <summary>
		/// Rows, fields, sort key and sort order are only stored and returned by their getters
		/// here. The table renderer draws whatever rows the DataTable holds.
		/// </summary>
		private int m_nIndicatorNumberOfRows;

		private string m_sIndicatorFields;

		private string m_sIndicatorSortBy;

		private int m_nIndicatorSortOrder;

		private bool m_bIndicatorDisplayBorder;

		private Color m_colorBorder;

		private Color m_colorRowText;

		private short m_nIndicatorTextRowFontSize;

		private bool m_bIndicatorTextRowFontBold;

		private Color m_colorRowBackground;

		private bool m_bIndicatorApplyBKColorALTRows;

		private Color m_colorColumnHeaderText;

		private short m_nIndicatorTextColumnHeaderFontSize;

		private bool m_bIndicatorTextColumnHeaderFontBold;

		private Color m_colorColumnHeaderBackground;

		/// <summary>
		/// Semicolon-separated percentages of the table width, one per column, for example
		/// "50;25;25". Missing or empty entries get an equal share.
		/// </summary>
		private string m_sIndicatorColumnWidth;

		/// <summary>
		/// Semicolon-separated alignment codes per column: "0" near, "5" centre and "1" far. A
		/// missing entry defaults to "5".
		/// </summary>
		private string m_sIndicatorColumnAlignment;

		/// <summary>
		/// Set by SetReadOnlyIndicator. It only suppresses the resize grip in DrawFramedImage.
		/// </summary>
		private bool m_bReadOnlyIndicator;

		/// <summary>
		/// Set by SetPrivateIndicator. Every renderer then draws the "Private Indicator"
		/// placeholder instead of its content; the frame and title are still drawn, and the grip is
		/// suppressed.
		/// </summary>
		private bool m_bPrivateIndicator;

		/// <summary>
		/// Set by SetPrivateMetric. It is checked after m_bPrivateIndicator, so it shows "Private
		/// Metric" only when the indicator itself is not private.
		/// </summary>
		private bool m_bPrivateMetric;

		private bool m_bClickThruEnabled = true;

		private bool m_bClickThruMobileEnabled = true;

		/// <summary>
		/// Value text per indicator ID, stored by reference from SetValue(list). Group charts look
		/// each member up and parse it as a number, so text that is not a number fails the render
		/// and RenderImg shows its error image.
		/// </summary>
		private SortedList<string, string> m_mapIndicatorValues;

		/// <summary>
		/// Display names by indicator ID, used for legends, tooltips and fallback descriptions.
		/// Several lookups call ContainsKey on it without a null check, so group charts need it set
		/// before they render.
		/// </summary>
		private SortedList<string, string> m_mapIndicatorNames;

		/// <summary>
		/// Rows for TypeListControl. Column names become the header row and each DataRow becomes
		/// one table row.
		/// </summary>
		private DataTable m_mapListControlValueTable;

		private bool m_bIsSearchMetric;

		/// <summary>
		/// Copied from the interactive argument of LoadIniProperties. Together with the read-only
		/// and private flags it decides whether DrawFramedImage adds the resize grip.
		/// </summary>
		private bool m_bInteractive;

		private bool m_bReadOnlyDashboard = false;

		/// <summary>
		/// Member keys of a group chart. The lists below are parallel to it by index, so entry i of
		/// each color or image list belongs to member i; a shorter list makes renderers fall back
		/// to a default color or image.
		/// </summary>
		private List<string> m_listGroupIndicators = new List<string>();

		private List<string> m_listGroupIndicatorsBgColors = new List<string>();

		private List<string> m_listGroupIndicatorsBgImgs = new List<string>();

		private List<string> m_listGroupIndicatorsValueColors = new List<string>();

		private List<string> m_listGroupIndicatorsValueImgs = new List<string>();

		/// <summary>
		/// HTML map built by the chart renderers during rendering and returned by GetClickMap when
		/// click-throughs are enabled for the page type.
		/// </summary>
		private string m_sClickMapHTML = "";

		private string m_sGroupBy;

		/// <summary>
		/// Prefix passed to MxDouble.ToCurrencyString whenever m_bShowCurrency formats a value.
		/// </summary>
		private string m_sCorporateCurrencyPrefix;

		/// <summary>
		/// Descriptions by indicator ID for the alt text of map areas. When a key is missing, the
		/// chart renderers use the name from m_mapIndicatorNames.
		/// </summary>
		private SortedList<string, string> m_mapIndicatorDescriptions;

		private SortedList<string, string> m_mapIndicatorClickThruMobiles;

		private SortedList<string, string> m_mapIndicatorClickThrus;

		/// <summary>
		/// Returns the map only when click-throughs are enabled for the current page type;
		/// otherwise it returns an empty string, so callers can emit the result unconditionally.
		/// </summary>
		public string GetClickMap()
		{
			var bRenderClickThru = false;
			switch (m_eDashboardType)
			{
				case DashboardPageType.DSPType_MobileDevice:
					if (m_bClickThruMobileEnabled)
					{
						bRenderClickThru = true;
					}

					break;
				default:
					if (m_bClickThruEnabled)
					{
						bRenderClickThru = true;
					}

					break;
			}

			if (bRenderClickThru)
			{
				return m_sClickMapHTML;
			}

			return "";
		}

		/// <summary>
		/// Both switches start true and are read only by GetClickMap. Turning one off hides the map
		/// but leaves the resolved links in place.
		/// </summary>
		public void SetClickThruEnabled(bool b)
		{
			m_bClickThruEnabled = b;
		}

		public void SetClickThruMobileEnabled(bool b)
		{
			m_bClickThruMobileEnabled = b;
		}

		/// <summary>
		/// The lists are stored by reference, so later changes by the caller are seen at the next
		/// render.
		/// </summary>
		public void SetIndicatorNames(SortedList<string, string> list)
		{
			m_mapIndicatorNames = list;
		}

		public void SetIndicatorDescs(SortedList<string, string> list)
		{
			m_mapIndicatorDescriptions = list;
		}

		public void SetIndicatorClickThruMobiles(SortedList<string, string> list)
		{
			m_mapIndicatorClickThruMobiles = list;
		}

		public void SetIndicatorClickThrus(SortedList<string, string> list)
		{
			m_mapIndicatorClickThrus = list;
		}

		/// <summary>
		/// Drops the rendered image and the resolved links. The next size or byte request renders
		/// again, and RenderImg re-resolves the links from the click-through maps.
		/// </summary>
		public void Clear()
		{
			if (m_bitmapCanvas is object)
			{
				m_bitmapCanvas.Dispose();
				m_bitmapCanvas = null;
			}

			m_sClickThruMobile = "";
			m_sClickThru = "";
			m_sClickMapHTML = "";
		}

		public bool IsVisible()
		{
			return m_bVisible;
		}

		public long GetDisplayOrder()
		{
			return m_nIndicatorDisplayOrder;
		}

		public IndicatorType GetIndicatorType()
		{
			return (IndicatorType)m_nIndicatorType;
		}

		public bool IsStartAtNewRow()
		{
			if (m_nChartFloatStyle != 0)
				return true;
			return false;
		}

		public string GetIndicatorID()
		{
			return m_sIndicatorID;
		}

		public string GetIndicatorName()
		{
			return m_sTitle;
		}

		public string GetIndicatorDesc()
		{
			return m_sDescription;
		}

		/// <summary>
		/// Returns the link matching the page type. RenderImg fills both strings from the
		/// click-through maps, so before the first render they hold only what the INI supplied, or
		/// null.
		/// </summary>
		public string GetIndicatorAutoClickThru()
		{
			string sClickThru = "";
			switch (m_eDashboardType)
			{
				case DashboardPageType.DSPType_MobileDevice:
					sClickThru = m_sClickThruMobile;
					break;
				default:
					sClickThru = m_sClickThru;
					break;
			}

			return sClickThru;
		}

		public string GetIndicatorClickThru()
		{
			return m_sClickThru;
		}

		public string GetIndicatorClickThruWindowsClient()
		{
			return m_sClickThru;
		}

		public string GetIndicatorClickThruMobile()
		{
			return m_sClickThruMobile;
		}

		/// <summary>
		/// This is called first time context is created from configuration registry INI
		/// </summary>
		public void LoadIniProperties(string sIni)
		{
			// A first load is neither interactive nor read-only, and it runs the post-load step
			// that splits group lists and resets backgrounds.
			LoadIniProperties(sIni, false, false, false);
		}

		/// <summary>
		/// This is called consequtively to update changes from configuration registry INI
		/// </summary>
		public void UpdateIniProperties(IndicatorImg img, string sIni)
		{
			// Takes the interactive and read-only modes from img instead of resetting them.
			// renderOnly false still runs the post-load step, re-splitting group lists and
			// resetting the background.
			LoadIniProperties(sIni, img.m_bInteractive, img.m_bReadOnlyDashboard, false);
		}

		public void UpdateIniProperties(IndicatorImg img, string sIni, bool renderOnly)
		{
			// With renderOnly true the post-load step is skipped, so the group lists and the
			// background keep the state left by the last full load.
			LoadIniProperties(sIni, img.m_bInteractive, img.m_bReadOnlyDashboard, renderOnly);
		}

		public string GetIndicatorOwner()
		{
			return m_sOwner;
		}

		public string GetIndicatorReadAccess()
		{
			return m_sReadAccess;
		}

		public bool GetReadOnlyDashboard()
		{
			return m_bReadOnlyDashboard;
		}

		public void SetReadOnlyIndicator()
		{
			m_bReadOnlyIndicator = true;
		}

		public bool GetReadOnlyIndicator()
		{
			return m_bReadOnlyIndicator;
		}

		public void SetPrivateIndicator()
		{
			m_bPrivateIndicator = true;
		}

		public bool GetPrivateIndicator()
		{
			return m_bPrivateIndicator;
		}

		public void SetPrivateMetric()
		{
			m_bPrivateMetric = true;
		}

		public bool GetPrivateMetric()
		{
			return m_bPrivateMetric;
		}

		public void SetIsSearchMetric()
		{
			m_bIsSearchMetric = true;
		}

		public bool GetIsSearchMetric()
		{
			return m_bIsSearchMetric;
		}

		public void SetGroupBy(string groupBy)
		{
			m_sGroupBy = groupBy;
		}

		public string GetGroupBy()
		{
			return m_sGroupBy;
		}

		public void SetCorporateCurrencyPrefix(string corporateCurrencyPrefix)
		{
			m_sCorporateCurrencyPrefix = corporateCurrencyPrefix;
		}

		public int GetIndicatorNumberOfRows()
		{
			return m_nIndicatorNumberOfRows;
		}

		public string GetIndicatorFields()
		{
			return m_sIndicatorFields;
		}

		public string GetIndicatorSortBy()
		{
			return m_sIndicatorSortBy;
		}

		public int GetIndicatorSortOrder()
		{
			return m_nIndicatorSortOrder;
		}

		public List<string> GetListGroupIndicators()
		{
			return m_listGroupIndicators;
		}

		public SortedList<string, string> GetIndicatorClickThrus()
		{
			return m_mapIndicatorClickThrus;
		}

		public SortedList<string, string> GetIndicatorNames()
		{
			return m_mapIndicatorNames;
		}

		public void SetIndicatorWidth(int width)
		{
			m_nWidth = width;
		}

		public void SetIndicatorHeight(int height)
		{
			m_nHeight = height;
		}

		/// <summary>
		/// Rebuilds the member list from a metric value string. It keeps the text after the first
		/// '=' minus its last character, cuts it at each "[s|e|p]", and turns every other segment
		/// into a key prefixed by the old first member, giving each key the next of twelve colors.
		/// Example: "K=a[s|e|p]1[s|e|p]b[s|e|p]2[s|e|p]x" becomes
		/// "a[s|e|p]1[s|e|p]b[s|e|p]2[s|e|p]", which adds prefix+"a" and prefix+"b" and skips 1 and
		/// 2.
		/// </summary>
		public void SetListGroupIndicators(string metricValue)
		{
			string delim = "[s|e|p]";
			string indicator = "";
			int colorIndex = 1;
			// Reads the first member before clearing, so the list must already hold at least one
			// entry. That entry becomes the prefix of every new key.
			string tmpIndicator = m_listGroupIndicators[0];
			m_listGroupIndicators.Clear();
			// With no '=' IndexOf returns -1 and the whole string is kept. If nothing remains, the
			// following Substring gets a negative length and throws.
			metricValue = metricValue.Substring(metricValue.IndexOf('=') + 1);
			metricValue = metricValue.Substring(0, metricValue.Length - 1);
			int pos = metricValue.IndexOf(delim);
			// Each pass takes the segment before the delimiter as a key and, when another
			// delimiter follows, also drops the segment after it. A trailing segment with no
			// delimiter after it is never added.
			while (pos > -1)
			{
				indicator = metricValue.Substring(0, pos);
				metricValue = metricValue.Substring(pos + delim.Length);
				pos = metricValue.IndexOf(delim);
				if (pos > -1)
				{
					metricValue = metricValue.Substring(pos + delim.Length);
					pos = metricValue.IndexOf(delim);
				}

				// Colors are appended to m_listGroupIndicatorsValueColors without clearing it
				// first, so index i matches the new key i only when that list starts empty.
				m_listGroupIndicators.Add(tmpIndicator + indicator);
				string[] vColorsInLoop = {
			"#8ec63f",
			"#00a650",
			"#03afef",
			"#0153a5",
			"#2f3293",
			"#91268e",
			"#9d060d",
			"#ec145b",
			"#ec1d25",
			"#f36621",
			"#f7971e",
			"#fdf202"
		};
				// Wraps after twelve entries, so the 13th key gets the first color again, the 14th
				// the second, and so on.
				if (colorIndex > 12)
					colorIndex = 1;
				m_listGroupIndicatorsValueColors.Add(vColorsInLoop[colorIndex - 1]);
				colorIndex += 1;
			}
		}

		/// <summary>
		/// Parses INI-style text one line at a time. A "[ID]" line sets the indicator ID; a
		/// "Key=Value" line with exactly one '=' and a non-empty value sets the matching field; any
		/// other key is ignored. Fields not named in the text keep their earlier values, so
		/// repeated calls apply partial changes. A parse error in a number or color stops the
		/// method with the fields read so far already set.
		/// </summary>
		public void LoadIniProperties(string sIni, bool interactive, bool readOnlyDashboard, bool renderOnly)
		{
			m_bInteractive = interactive;
			m_bReadOnlyDashboard = readOnlyDashboard;
			// Split string by lines
			char[] delimiterChars = { '\r', '\n' };
			// Splitting on '\r' and '\n' separately turns each CRLF into an extra empty entry,
			// which the length check below skips.
			string[] iniLines = sIni.Split(delimiterChars);
			int ctIniLines = 0;
			int nIniLineLen = 0;
			while (ctIniLines < iniLines.Length)
			{
				string sIniLine = iniLines[ctIniLines];
				nIniLineLen = sIniLine.Length;
				if (nIniLineLen > 0)
				{
					// Links are taken from the raw line before the '=' split, so a link containing
					// '=' is not dropped as a line with too many parts; its escaped "#MXEQ#" is
					// turned back into '='. Only the first such line counts while the field is
					// empty, and RenderImg later overwrites the field from the click-through maps.
					if (string.IsNullOrEmpty(m_sClickThru))
					{
						if (sIniLine.IndexOf("ClickThru=") == 0)
						{
							m_sClickThru = sIniLine.Replace("ClickThru=", "");
							m_sClickThru = m_sClickThru.Replace("#MXEQ#", "=");
						}
					}

					if (string.IsNullOrEmpty(m_sClickThruMobile))
					{
						// A "ClickThruMobile=" line does not match the "ClickThru=" test above,
						// because the character after "ClickThru" there is 'M'. Each key therefore
						// lands only in its own field.
						if (sIniLine.IndexOf("ClickThruMobile=") == 0)
						{
							m_sClickThruMobile = sIniLine.Replace("ClickThruMobile=", "");
							m_sClickThruMobile = m_sClickThruMobile.Replace("#MXEQ#", "=");
						}
					}

					// Everything from here on works on the key/value split.
					char[] delimiterEqual = { '=' };

					string sKey = "";
					string sValue = "";
					string[] strSplitIniLine = sIniLine.Split(delimiterEqual);
					// A line without '=' is used only when it is bracketed. For example, "[ABC]"
					// sets the indicator ID to ABC; any other text is ignored.
					if (strSplitIniLine.Length == 1)
					{
						string strOne = strSplitIniLine[0];
						if (strOne.Substring(0, 1) == "[" && strOne.Substring(strOne.Length - 1, 1) == "]")
						{
							m_sIndicatorID = strOne.Substring(1, strOne.Length - 2);
						}
					}
					else
					{
						// A line with more than one '=' leaves key and value empty and is skipped.
						// This is why titles and descriptions carry '=' as [MXEQ].
						if (strSplitIniLine.Length == 2)
						{
							sKey = strSplitIniLine[0];
							sValue = strSplitIniLine[1];
						}

						if (sValue.Length > 0)
						{
							// An empty value never reaches this switch, so a key written as "Key="
							// leaves its field unchanged. An unknown key falls through all cases
							// and changes nothing.
							switch (sKey ?? "")
							{
								case "IndicatorOrder":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										// int.Parse, short.Parse and double.Parse here use the
										// current culture and throw on malformed text. The
										// exception leaves LoadIniProperties with earlier lines
										// already applied.
										m_nIndicatorDisplayOrder = int.Parse(sValue);
										break;
									}

								case "IndicatorDisplayType":
									{
										if (sValue.Length <= 0)
											sValue = "1";
										m_nIndicatorType = int.Parse(sValue);
										break;
									}

								case "IndicatorVisible":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										// For this group of flags any value other than "0" counts
										// as true; keys such as IndicatorEnable below need exactly
										// "1".
										m_bVisible = sValue == "0" ? false : true;
										break;
									}

								case "IndicatorEnableScale":
									{
										if (sValue.Length <= 0)
											sValue = "1";
										m_bEnableScale = sValue == "0" ? false : true;
										break;
									}

								case "IndicatorShowCurrency":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bShowCurrency = sValue == "0" ? false : true;
										break;
									}

								case "IndicatorNuberOfDecimals":
									{
										if (sValue.Length <= 0)
											sValue = "2";
										m_nDecimals = short.Parse(sValue);
										break;
									}

								case "IndicatorTextSize":
									{
										// TEXTSIZE[2] is 16. Text larger than the short range
										// makes short.Parse throw.
										m_nTextSize = sValue.Length > 0 ? short.Parse(sValue) : TEXTSIZE[2];
										break;
									}

								case "IndicatorTitle":
									{
										if (sValue.Length > 0)
										{
											// [MXEQ] is replaced before [MXNL], and both tokens
											// are turned back into their real characters for
											// display.
											sValue = sValue.Replace(szEqual, "=");
											sValue = sValue.Replace(szNewLine, "\r\n");
											m_sTitle = sValue;
										}

										break;
									}

								case "IndicatorDescription":
									{
										if (sValue.Length <= 0)
											sValue = m_sTitle;
										sValue = sValue.Replace(szEqual, "=");
										sValue = sValue.Replace(szNewLine, "\r\n");
										m_sDescription = sValue;
										break;
									}

								case "IndicatorWidth":
									{
										if (sValue.Length <= 0)
											sValue = "150";
										m_nWidth = int.Parse(sValue);
										break;
									}

								case "IndicatorHeight":
									{
										if (sValue.Length <= 0)
											sValue = "100";
										m_nHeight = int.Parse(sValue);
										break;
									}

								case "IndicatorScalingUnit":
									{
										if (sValue.Length <= 0)
											sValue = "1";
										m_fScalingUnit = double.Parse(sValue);
										break;
									}

								case "IndicatorAlarmValue":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_fAlarmValue = double.Parse(sValue);
										break;
									}

								case "IndicatorEnable":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										// Alarm flags are true only for exactly "1", so "2" or
										// "true" switch them off.
										m_bAlarmEnable = sValue == "1" ? true : false;
										break;
									}

								case "IndicatorNotify":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bAlarmNotify = sValue == "1" ? true : false;
										break;
									}

								case "IndicatorBeep":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bAlarmBeep = sValue == "1" ? true : false;
										break;
									}

								case "IndicatorPlayWave":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bAlarmPlayWave = sValue == "1" ? true : false;
										break;
									}

								case "IndicatorWaveFilename":
									{
										m_sAlarmPlayWaveFilename = sValue;
										break;
									}

								case "CompoundIndicators":
									{
										m_sCompoundIndicators = sValue;
										break;
									}

								case "IndicatorCompoundBGColors":
									{
										m_sCompoundIndicatorBgColors = sValue;
										break;
									}

								case "CompoundIndicatorBgImgs":
									{
										m_sCompoundIndicatorBgImgs = sValue;
										break;
									}

								case "CompoundIndicatorValueColors":
									{
										m_sCompoundIndicatorValueColors = sValue;
										break;
									}

								case "CompoundIndicatorValueImgs":
									{
										m_sCompoundIndicatorValueImgs = sValue;
										break;
									}

								case "CompoundUseImage":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bUserBarImage = sValue == "1" ? true : false;
										break;
									}

								case "CompoundIndicatorBarWidth":
									{
										if (sValue.Length <= 0)
											sValue = "40";
										m_nBarWidth = long.Parse(sValue);
										break;
									}

								case "CompoundIndicatorBarHeight":
									{
										if (sValue.Length <= 0)
											sValue = "200";
										m_nBarHeight = long.Parse(sValue);
										break;
									}

								case "CompoundIndicatorBarSpacer":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_nBarPieSpacer = long.Parse(sValue);
										break;
									}

								case "CompoundIndicatorGridOn":
									{
										if (sValue.Length <= 0)
											sValue = "1";
										m_bBarGridOn = sValue == "0" ? false : true;
										break;
									}

								case "CompoundIndicatorPieSliceSpacerOn":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bPieSliceSpacerOn = sValue == "0" ? false : true;
										break;
									}

								case "CompoundIndicatorPieShowValueInLegend":
									{
										if (sValue.Length <= 0)
											sValue = "1";
										m_bShowValueInLegend = sValue == "0" ? false : true;
										break;
									}

								case "CompoundControlWidth":
									{
										if (sValue.Length <= 0)
											sValue = "300";
										m_nCompoundControlWidth = long.Parse(sValue);
										break;
									}

								case "CompoundControlHeight":
									{
										if (sValue.Length <= 0)
											sValue = "300";
										m_nCompoundControlHeight = long.Parse(sValue);
										break;
									}

								case "CompoundControlSpacer":
									{
										if (sValue.Length <= 0)
											sValue = "10";
										m_nCompoundControlSpacer = long.Parse(sValue);
										break;
									}

								case "IndicatorMinValue":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										// m_fMinValue has to be 0
										m_fMinValue = double.Parse("0");
										break;
									}

								case "IndicatorMaxValue":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_fMaxValue = double.Parse(sValue);
										break;
									}

								case "IndicatorFixTotal":
									{
										// Also normalises the range read so far. Equal minimum and
										// maximum are widened by DEFAULT_END_VALUE (0 and 0 become
										// 0 to 10), and a reversed pair is swapped. It therefore
										// acts only on IndicatorMinValue and IndicatorMaxValue
										// lines that come before this one.
										if (sValue.Length <= 0)
											sValue = "0";
										m_fFixTotal = double.Parse(sValue);
										if (m_fMinValue == m_fMaxValue)
										{
											m_fMaxValue = m_fMinValue + DEFAULT_END_VALUE;
										}

										if (m_fMinValue > m_fMaxValue)
										{
											double t = m_fMinValue;
											m_fMinValue = m_fMaxValue;
											m_fMaxValue = t;
										}

										break;
									}

								case "IndicatorTicDelta":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_fTicDelta = double.Parse(sValue);
										break;
									}

								case "IndicatorColorBackground":
									{
										// The background is accepted only for types 7 and above,
										// so IndicatorDisplayType must appear earlier in the text.
										// For lower types the post-load step sets the background
										// anyway.
										if (m_nIndicatorType >= 7)
										{
											if (sValue.Length > 0)
											{
												// Colors are hex integers that FromWin32 reads as
												// 0x00BBGGRR, so "FF0000" is pure blue and "0000FF"
												// pure red. Text that is not hex makes int.Parse
												// throw.
												int c = int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
												m_colorBackground = ColorTranslator.FromWin32(c);
											}
											else
											{
												sValue = "#ffdcc8";
												m_colorBackground = ColorTranslator.FromHtml(sValue);
											}
										}

										break;
									}

								case "IndicatorLegendPosition":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_nLegendPosition = short.Parse(sValue);
										break;
									}

								case "IndicatorTitleFontSize":
									{
										if (sValue.Length <= 0)
											sValue = "12";
										m_nTitleFontSize = short.Parse(sValue);
										break;
									}

								case "IndicatorTitleFontBold":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_nTitleFontBold = short.Parse(sValue);
										break;
									}

								case "IndicatorLegendFontSize":
									{
										if (sValue.Length <= 0)
											sValue = "10";
										m_nLegendFontSize = short.Parse(sValue);
										break;
									}

								case "ChartFloatStyle":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_nChartFloatStyle = short.Parse(sValue);
										break;
									}

								case "IndicatorColorTitle":
									{
										if (sValue.Length <= 0)
										{
											m_colorTitleText = ColorTranslator.FromHtml("#000000");
										}
										else
										{
											int c = int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
											m_colorTitleText = ColorTranslator.FromWin32(c);
										}

										break;
									}

								case "IndicatorColorText":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										int c = int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
										m_colorText = ColorTranslator.FromWin32(c);
										break;
									}

								case "IndicatorColorNeedle":
									{
										if (sValue.Length <= 0)
											sValue = "400000";
										int c = int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
										m_colorNeedle = ColorTranslator.FromWin32(c);
										break;
									}

								case "IndicatorColorBand":
									{
										if (sValue.Length <= 0)
											sValue = "0000ff";
										int c = int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
										m_colorAlarmBand = ColorTranslator.FromWin32(c);
										break;
									}

								case "IndicatorBKImageFilename":
									{
										m_sBackgroundImageFilename = sValue;
										break;
									}

								case "Owner":
									{
										m_sOwner = sValue;
										break;
									}

								case "ReadAccess":
									{
										m_sReadAccess = sValue;
										break;
									}

								case "IndicatorTicDeltaMinor":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_fTicDeltaMinor = double.Parse(sValue);
										break;
									}

								case "CompoundIndicator3D":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bCompoundIndicator3D = sValue == "1" ? true : false;
										break;
									}

								case "CompoundIndicatorBarHorizontal":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bCompoundIndicatorBarHorizontal = sValue == "1" ? true : false;
										break;
									}

								case "CompoundIndicatorDisplayLegend":
									{
										if (sValue.Length <= 0)
											sValue = "1";
										m_bCompoundIndicatorDisplayLegend = sValue == "1" ? true : false;
										break;
									}

								case "IndicatorNumberOfRows":
									{
										if (sValue.Length <= 0)
											sValue = "10";
										m_nIndicatorNumberOfRows = short.Parse(sValue);
										break;
									}

								case "IndicatorFields":
									{
										m_sIndicatorFields = sValue;
										break;
									}

								case "IndicatorSortBy":
									{
										m_sIndicatorSortBy = sValue;
										break;
									}

								case "IndicatorSortOrder":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_nIndicatorSortOrder = short.Parse(sValue);
										break;
									}

								case "IndicatorDisplayBorder":
									{
										if (sValue.Length <= 0)
											sValue = "1";
										m_bIndicatorDisplayBorder = sValue == "1" ? true : false;
										break;
									}

								case "IndicatorColorBorder":
									{
										if (sValue.Length <= 0)
										{
											sValue = "#FFFFFF";
											m_colorBorder = ColorTranslator.FromHtml(sValue);
										}
										else
										{
											int c = int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
											m_colorBorder = ColorTranslator.FromWin32(c);
										}

										break;
									}

								case "IndicatorColorTextRow":
									{
										if (sValue.Length <= 0)
										{
											sValue = "#000000";
											m_colorRowText = ColorTranslator.FromHtml(sValue);
										}
										else
										{
											int c = int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
											m_colorRowText = ColorTranslator.FromWin32(c);
										}

										break;
									}

								case "IndicatorTextRowFontSize":
									{
										m_nIndicatorTextRowFontSize = sValue.Length > 0 ? short.Parse(sValue) : TEXTSIZE[2];
										break;
									}

								case "IndicatorTextRowFontBold":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bIndicatorTextRowFontBold = sValue == "1" ? true : false;
										break;
									}

								case "IndicatorColorRowBackground":
									{
										if (sValue.Length <= 0)
										{
											sValue = "#C0C0C0";
											m_colorRowBackground = ColorTranslator.FromHtml(sValue);
										}
										else
										{
											int c = int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
											m_colorRowBackground = ColorTranslator.FromWin32(c);
										}

										break;
									}

								case "IndicatorApplyBKColorALTRows":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bIndicatorApplyBKColorALTRows = sValue == "1" ? true : false;
										break;
									}

								case "IndicatorColorTextColumnHeader":
									{
										if (sValue.Length <= 0)
										{
											sValue = "#000000";
											m_colorColumnHeaderText = ColorTranslator.FromHtml(sValue);
										}
										else
										{
											int c = int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
											m_colorColumnHeaderText = ColorTranslator.FromWin32(c);
										}

										break;
									}

								case "IndicatorTextColumnHeaderFontSize":
									{
										m_nIndicatorTextColumnHeaderFontSize = sValue.Length > 0 ? short.Parse(sValue) : TEXTSIZE[2];
										break;
									}

								case "IndicatorTextColumnHeaderFontBold":
									{
										if (sValue.Length <= 0)
											sValue = "0";
										m_bIndicatorTextColumnHeaderFontBold = sValue == "1" ? true : false;
										break;
									}

								case "IndicatorColorColumnHeaderBackground":
									{
										if (sValue.Length <= 0)
										{
											sValue = "#8efdfd";
											m_colorColumnHeaderBackground = ColorTranslator.FromHtml(sValue);
										}
										else
										{
											int c = int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
											m_colorColumnHeaderBackground = ColorTranslator.FromWin32(c);
										}

										break;
									}

								case "IndicatorColumnWidth":
									{
										m_sIndicatorColumnWidth = sValue;
										break;
									}

								case "IndicatorColumnAlignment":
									{
										m_sIndicatorColumnAlignment = sValue;
										break;
									}
							}
						}
					}
				}

				ctIniLines += 1;
			}

			// Skipped when renderOnly is set, so a render-only update keeps the member lists and
			// background from the last full load.
			if (!renderOnly)
			{
				if (m_nIndicatorType == (int)IndicatorType.TypeJSBarChart || m_nIndicatorType == (int)IndicatorType.TypeJSPieChart)
				{
					// Group charts re-split their member, color and image lists from the compound
					// strings just read, replacing any lists built earlier, including those from
					// SetListGroupIndicators.
					LoadGroupChartProperties();
				}
				else if (m_nIndicatorType == (int)IndicatorType.TypeListControl)
				{
					// do nothing, ListControl does not have proity "IndicatorBackgroundColor"
				}
				else
				{
					// Every single-value type gets its background overwritten here with the color
					// parsed from this fixed literal, whatever the INI said. The table type is
					// left alone.
					m_colorBackground = ColorTranslator.FromHtml("0xFFFFFFFF");
				}
			}
		}

		/// <summary>
		/// Clears the five parallel lists and refills them from the semicolon strings, pairing
		/// entries by position. Example: CompoundIndicators "A;B" with CompoundIndicatorValueColors
		/// "#ff0000" gives members A and B with only A colored, and renderers use a default color
		/// for B. A trailing ';' adds an empty entry, which the charting-control renderers skip.
		/// </summary>
		private void LoadGroupChartProperties()
		{
			m_listGroupIndicators.Clear();
			m_listGroupIndicatorsBgColors.Clear();
			m_listGroupIndicatorsBgImgs.Clear();
			m_listGroupIndicatorsValueColors.Clear();
			m_listGroupIndicatorsValueImgs.Clear();
			if (!string.IsNullOrEmpty(m_sCompoundIndicators))
			{
				char[] delim = { ';' };
				// A null colour or image string leaves its list empty. Only the member string must
				// be non-empty for anything to be filled.
				string[] strSplitCompoundIndicators = m_sCompoundIndicators is object ? m_sCompoundIndicators.Split(delim) : null;
				string[] strSplitCompoundIndicatorBgColors = m_sCompoundIndicatorBgColors is object ? m_sCompoundIndicatorBgColors.Split(delim) : null;
				string[] strSplitCompoundIndicatorBgImgs = m_sCompoundIndicatorBgImgs is object ? m_sCompoundIndicatorBgImgs.Split(delim) : null;
				string[] strSplitCompoundIndicatorValueColors = m_sCompoundIndicatorValueColors is object ? m_sCompoundIndicatorValueColors.Split(delim) : null;
				string[] strSplitCompoundIndicatorValueImgs = m_sCompoundIndicatorValueImgs is object ? m_sCompoundIndicatorValueImgs.Split(delim) : null;
				for (int i = 0; strSplitCompoundIndicators is object && i < strSplitCompoundIndicators.Length; i++)
				{
					m_listGroupIndicators.Add(strSplitCompoundIndicators[i]);
				}

				for (int i = 0; strSplitCompoundIndicatorBgColors is object && i < strSplitCompoundIndicatorBgColors.Length; i++)
				{
					m_listGroupIndicatorsBgColors.Add(strSplitCompoundIndicatorBgColors[i]);
				}

				for (int i = 0; strSplitCompoundIndicatorBgImgs is object && i < strSplitCompoundIndicatorBgImgs.Length; i++)
				{
					m_listGroupIndicatorsBgImgs.Add(strSplitCompoundIndicatorBgImgs[i]);
				}

				for (int i = 0; strSplitCompoundIndicatorValueColors is object && i < strSplitCompoundIndicatorValueColors.Length; i++)
				{
					m_listGroupIndicatorsValueColors.Add(strSplitCompoundIndicatorValueColors[i]);
				}

				for (int i = 0; strSplitCompoundIndicatorValueImgs is object && i < strSplitCompoundIndicatorValueImgs.Length; i++)
				{
					m_listGroupIndicatorsValueImgs.Add(strSplitCompoundIndicatorValueImgs[i]);
				}
			}
		}

		public void SetDashboardType(DashboardPageType eType)
		{
			m_eDashboardType = eType;
		}

		public void SetRuntimeID(string sRuntimeID)
		{
			m_sRuntimeUniqueID = sRuntimeID;
		}

		public string GetRuntimeID()
		{
			return m_sRuntimeUniqueID;
		}

		/// <summary>
		/// Renders only when no canvas exists yet, then encodes the framed canvas as PNG into a
		/// fresh byte array. An existing canvas is returned as it is, even if values changed
		/// through a path that does not re-render.
		/// </summary>
		public byte[] GetImgBytesStream()
		{
			if (m_bitmapCanvas is null)
			{
				RenderImg();
			}

			var imgByte = new System.IO.MemoryStream();
			m_bitmapCanvas.Save(imgByte, ImageFormat.Png);
			byte[] bitmapBytes = imgByte.ToArray();
			imgByte.Close();
			return bitmapBytes;
		}

		/// <summary>
		/// Keeps the whole map by reference for group charts, which read their members during
		/// rendering. Other types pick their own entry by m_sIndicatorID and pass it to
		/// SetValue(string), which renders. Group charts are not re-rendered here, so call
		/// RenderImg to refresh them.
		/// </summary>
		public void SetValue(SortedList<string, string> list)
		{
			m_mapIndicatorValues = list;
			if (!(m_nIndicatorType == (int)IndicatorType.TypeJSBarChart || m_nIndicatorType == (int)IndicatorType.TypeJSPieChart))
			{
				if (list.ContainsKey(m_sIndicatorID))
				{
					string sValue = list[m_sIndicatorID];
					SetValue(sValue);
				}
			}
		}

		/// <summary>
		/// Stores the table by reference without rendering. The table renderer reads it at the next
		/// RenderImg.
		/// </summary>
		public void SetValue(DataTable table)
		{
			m_mapListControlValueTable = table;
		}

		/// <summary>
		/// Parses the text with the current culture and re-renders only when the parsed number
		/// differs from the stored m_fActualValue. The stored value is divided by m_fScalingUnit
		/// unless that is 0; for example, "2500" with a unit of 1000 draws 2.5. Text that is not a
		/// number throws before any field changes.
		/// </summary>
		public virtual void SetValue(string sValue)
		{
			double fValue = double.Parse(sValue);
			if (fValue != m_fActualValue)
			{
				m_sActualValue = sValue;
				m_fActualValue = fValue;
				if (m_fScalingUnit != 0)
					m_fActualValue = m_fActualValue / m_fScalingUnit;
				RenderImg();
			}
		}

		/// <summary>
		/// Wraps a finished content bitmap in the frame and title band and stores the result in
		/// m_bitmapCanvas. The new canvas adds the top, header and bottom heights and the left and
		/// right widths to the content size, and the content is placed at (top-left width,
		/// top-centre height + header height). The passed bitmap is disposed at the end, so callers
		/// must not draw on it afterwards.
		/// </summary>
		private void DrawFramedImage(Image tmpCanvas, string title, Font fontTitle, Brush brushTitle)
		{
			if (tmpCanvas is null)
				return;
			int width = tmpCanvas.Width;
			int height = tmpCanvas.Height;
			int canvasWidth = width;
			int canvasHeight = height;
			if (m_bitmapFrameTopLeft is object)
				canvasHeight += m_bitmapFrameTopCenter.Height;
			if (m_bitmapFrameHeader is object)
				canvasHeight += m_bitmapFrameHeader.Height;
			if (m_bitmapFrameBottomLeft is object)
				canvasHeight += m_bitmapFrameBottomCenter.Height;
			if (m_bitmapFrameMiddleLeft is object)
				canvasWidth += m_bitmapFrameMiddleLeft.Width;
			if (m_bitmapFrameMiddleRight is object)
				canvasWidth += m_bitmapFrameMiddleRight.Width;
			// The new canvas replaces m_bitmapCanvas. Every renderer disposes the previous one in
			// RenderImg before calling here.
			m_bitmapCanvas = new Bitmap(canvasWidth, canvasHeight);
			Graphics tmpGraphics = Graphics.FromImage(m_bitmapCanvas);
			tmpGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			// The content is drawn first, and the frame edges are drawn over its borders
			// afterwards.
			tmpGraphics.DrawImage(tmpCanvas, m_bitmapFrameTopLeft.Width, m_bitmapFrameTopCenter.Height + m_bitmapFrameHeader.Height);
			tmpGraphics.DrawImage(m_bitmapFrameTopLeft, 0, 0);
			// The middle-left piece is stretched vertically over the header and content height, so
			// its own height does not matter.
			tmpGraphics.DrawImage(m_bitmapFrameMiddleLeft, new Rectangle(0, m_bitmapFrameTopLeft.Height, m_bitmapFrameMiddleLeft.Width, m_bitmapFrameHeader.Height + height));
			tmpGraphics.DrawImage(m_bitmapFrameBottomLeft, 0, m_bitmapFrameTopLeft.Height + m_bitmapFrameHeader.Height + height);
			// Top edge, header and bottom edge are tiled one pixel column at a time across the
			// content width. Each draw overlaps the previous one, so these bitmaps can be any
			// width.
			for (int x = m_bitmapFrameTopLeft.Width; x < width + m_bitmapFrameTopLeft.Width; x++)
			{
				tmpGraphics.DrawImage(m_bitmapFrameTopCenter, x, 0);
				tmpGraphics.DrawImage(m_bitmapFrameHeader, new Rectangle(x, m_bitmapFrameTopCenter.Height + 1, m_bitmapFrameHeader.Width, m_bitmapFrameHeader.Height));
				tmpGraphics.DrawImage(m_bitmapFrameBottomCenter, x - 1, m_bitmapFrameTopCenter.Height + m_bitmapFrameHeader.Height + height);
			}

			// Draw Title with border
			if (title.Length > 0)
			{
				// Line breaks, such as the "(x" scaling suffix, become spaces so the title fits on
				// the header's single line. Text too wide for the rectangle ends in an ellipsis.
				title = title.Replace("\r\n", " ");
				// titleBorderX is the vertical inset and titleBorderY the horizontal one. Example:
				// a content width of 200 with 10-pixel side pieces and 10-pixel corners gives 220
				// − 10 − 10 − 2 × 5 = 190 pixels for the text.
				int titleBorderX = 3;
				int titleBorderY = 5;
				int maxTitleWidth = canvasWidth - m_bitmapFrameTopLeft.Width - m_bitmapFrameTopRight.Width - 2 * titleBorderY;
				int maxTitleHeight = m_bitmapFrameHeader.Height - 2 * titleBorderX;
				Rectangle rectTitle = new Rectangle(m_bitmapFrameTopRight.Width + titleBorderY, m_bitmapFrameTopCenter.Height + titleBorderX, maxTitleWidth, maxTitleHeight);
				var frmt = new System.Drawing.StringFormat();
				frmt.Alignment = StringAlignment.Near;
				frmt.LineAlignment = StringAlignment.Center;
				frmt.Trimming = StringTrimming.EllipsisCharacter;
				tmpGraphics.DrawString(title, fontTitle, brushTitle, rectTitle, frmt);
			}

			// The right-hand pieces are drawn after the title, so a long title is cut visually at
			// the right frame edge as well as by its ellipsis.
			tmpGraphics.DrawImage(m_bitmapFrameTopRight, m_bitmapFrameTopLeft.Width + width, 0);
			tmpGraphics.DrawImage(m_bitmapFrameMiddleRight, new Rectangle(m_bitmapFrameTopLeft.Width + width, m_bitmapFrameTopRight.Height, m_bitmapFrameMiddleRight.Width, m_bitmapFrameHeader.Height + height));
			tmpGraphics.DrawImage(m_bitmapFrameBottomRight, m_bitmapFrameBottomLeft.Width + width - 1, m_bitmapFrameTopRight.Height + m_bitmapFrameHeader.Height + height);

			// Drawing the Resizing Image, when the indicator image is in edit mode.
			if (m_bInteractive && !m_bReadOnlyDashboard && !m_bReadOnlyIndicator && !m_bPrivateIndicator)
			{
				// The grip is placed inside the bottom-right corner piece, offset by that piece's
				// size from the canvas edge.
				tmpGraphics.DrawImage(m_bitmapFrameBottomRightResizable, canvasWidth - m_bitmapFrameBottomRight.Width - m_bitmapFrameBottomRightResizable.Width, canvasHeight - m_bitmapFrameBottomRight.Height - m_bitmapFrameBottomRightResizable.Height);
			}

			tmpGraphics.Dispose();
			tmpGraphics = null;
			// The caller's content bitmap is released here; the renderers' later Dispose calls on
			// the same object find it already disposed.
			tmpCanvas.Dispose();
			tmpCanvas = null;
		}

		/// <summary>
		/// Rebuilds m_bitmapCanvas from the current fields. It frees the old image, loads the frame
		/// pieces on first use, resolves this indicator's standard and mobile links from the
		/// click-through maps, then calls the renderer for the type. A type number outside the enum
		/// matches no case and leaves no image.
		/// </summary>
		public void RenderImg()
		{
			// Dispose the old one
			if (m_bitmapCanvas is object)
			{
				m_bitmapCanvas.Dispose();
				m_bitmapCanvas = null;
			}


			// Load border objects from resources
			if (m_bitmapFrameTopLeft is null)
			{
				// The resource lookups use Resource1.Culture, and each object is cast to Bitmap. A
				// missing resource leaves that piece null, and DrawFramedImage then fails inside
				// the try below, producing the error image instead.
				object t1;
				t1 = Resource1.ResourceManager.GetObject("top_left", Resource1.Culture);
				m_bitmapFrameTopLeft = (Bitmap)t1;
				t1 = null;
				t1 = Resource1.ResourceManager.GetObject("top_center", Resource1.Culture);
				m_bitmapFrameTopCenter = (Bitmap)t1;
				t1 = null;
				t1 = Resource1.ResourceManager.GetObject("top_right", Resource1.Culture);
				m_bitmapFrameTopRight = (Bitmap)t1;
				t1 = null;
				t1 = Resource1.ResourceManager.GetObject("middle_left", Resource1.Culture);
				m_bitmapFrameMiddleLeft = (Bitmap)t1;
				t1 = null;
				t1 = Resource1.ResourceManager.GetObject("middle_right", Resource1.Culture);
				m_bitmapFrameMiddleRight = (Bitmap)t1;
				t1 = null;
				t1 = Resource1.ResourceManager.GetObject("bottom_left", Resource1.Culture);
				m_bitmapFrameBottomLeft = (Bitmap)t1;
				t1 = null;
				t1 = Resource1.ResourceManager.GetObject("bottom_center", Resource1.Culture);
				m_bitmapFrameBottomCenter = (Bitmap)t1;
				t1 = null;
				t1 = Resource1.ResourceManager.GetObject("bottom_right", Resource1.Culture);
				m_bitmapFrameBottomRight = (Bitmap)t1;
				t1 = null;
				t1 = Resource1.ResourceManager.GetObject("bottom_right_resizable", Resource1.Culture);
				m_bitmapFrameBottomRightResizable = (Bitmap)t1;
				t1 = null;
				t1 = Resource1.ResourceManager.GetObject("frame_header", Resource1.Culture);
				m_bitmapFrameHeader = (Bitmap)t1;
				t1 = null;
			}

			// Links from the maps overwrite any ClickThru read from the INI. Without a map, or
			// without an entry for this ID, both links become empty strings.
			if (m_mapIndicatorClickThrus is object && m_mapIndicatorClickThrus.ContainsKey(m_sIndicatorID))
			{
				m_sClickThru = m_mapIndicatorClickThrus[m_sIndicatorID];
			}
			else
			{
				m_sClickThru = "";
			}

			if (m_mapIndicatorClickThruMobiles is object && m_mapIndicatorClickThruMobiles.ContainsKey(m_sIndicatorID))
			{
				m_sClickThruMobile = m_mapIndicatorClickThruMobiles[m_sIndicatorID];
			}
			else
			{
				m_sClickThruMobile = "";
			}

			// Any exception from a renderer, such as a member value that is not a number or a
			// missing resource, is caught here and turned into a 300 × 100 error image naming the
			// type, the indicator and the message. The call then returns normally.
			try
			{
				switch (m_nIndicatorType)
				{
					case (int)IndicatorImg.IndicatorType.TypeAgauage:
						{
							RenderAguageImg();
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeLgauage:
						{
							RenderLgaugeImg();
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeNumGauage:
						{
							RenderNumLCDGauage(true);
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeTextIndicator:
						{
							RenderNumLCDGauage(false);
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeThermometer:
						{
							RenderThermometerImg();
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeColorBar:
						{
							RenderColorBarImg();
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeJSBarChart:
						{
							RenderMSBarChart();
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeJSPieChart:
						{
							RenderMSPieChart();
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeListControl:
						{
							RenderListControl();
							break;
						}
				}
			}
			catch (Exception exObj)
			{
				string strIndicatorType = "";
				switch (m_nIndicatorType)
				{
					case (int)IndicatorImg.IndicatorType.TypeAgauage:
						{
							strIndicatorType = "IndicatorType.TypeAgauage";
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeLgauage:
						{
							strIndicatorType = "IndicatorType.TypeLgauage";
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeNumGauage:
						{
							strIndicatorType = "IndicatorType.TypeNumGauage";
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeTextIndicator:
						{
							strIndicatorType = "IndicatorType.TypeTextIndicator";
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeThermometer:
						{
							strIndicatorType = "IndicatorType.TypeThermometer";
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeColorBar:
						{
							strIndicatorType = "IndicatorType.TypeColorBar";
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeJSBarChart:
						{
							strIndicatorType = "IndicatorType.TypeJSBarChart";
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeJSPieChart:
						{
							strIndicatorType = "IndicatorType.TypeJSPieChart";
							break;
						}

					case (int)IndicatorImg.IndicatorType.TypeListControl:
						{
							strIndicatorType = "IndicatorType.TypeListControl";
							break;
						}
				}

				// The error card uses a fixed 10-point sans-serif font in dark blue on white, with
				// the message centred horizontally.
				Font errFont = new Font("Microsoft Sans Serif", 10f);
				Brush errBrush = new SolidBrush(Color.DarkBlue);
				int errMapWidth = 300;
				int errMapHeight = 100;
				Image errCanvas = new Bitmap(errMapWidth, errMapHeight);
				Graphics errGraphics = Graphics.FromImage(errCanvas);
				Rectangle rectRect = new Rectangle(0, 0, errCanvas.Width, errCanvas.Height);
				errGraphics.FillRectangle(new SolidBrush(Color.White), rectRect);
				StringFormat frmt = new StringFormat();
				frmt.Alignment = StringAlignment.Center;
				// The name falls back from the title to the indicator ID, and then to " N/A " when
				// both are null or empty.
				string strIndicatorName = m_sTitle;
				if (strIndicatorName is null || strIndicatorName.Length <= 0)
					strIndicatorName = m_sIndicatorID;
				if (strIndicatorName is null || strIndicatorName.Length <= 0)
					strIndicatorName = " N/A ";
				string strErrorMessage = string.Format("Failed to render image for indicator type:{0};\r\nIndicator Name: {1}\r\n{2}", strIndicatorType, strIndicatorName, exObj.Message);
				errGraphics.DrawString(strErrorMessage, errFont, errBrush, rectRect, frmt);
				errGraphics.Dispose();
				errGraphics = null;
				// The error card is framed with an empty title, so the null font and brush are
				// never used. DrawFramedImage has already disposed errCanvas before the Dispose
				// call below.
				DrawFramedImage(errCanvas, "", null, null);
				errCanvas.Dispose();
				errCanvas = null;
			}
		}

		/// <summary>
		/// Covers the whole content area with white and writes the label centred horizontally in
		/// the lower half. The text rectangle starts at half the height, for example y = 50 on a
		/// 100-pixel canvas.
		/// </summary>
		private void DrawPrivateIndicator(Graphics graphics, int iCanvasWidth, int iCanvasHeight)
		{
			Font font = new Font("Microsoft Sans Serif", 8f);
			Brush brush = new SolidBrush(Color.Black);
			RectangleF rect = new RectangleF(0, (iCanvasHeight / 2), iCanvasWidth, (iCanvasHeight / 2));
			StringFormat frmt = new StringFormat();
			frmt.Alignment = StringAlignment.Center;
			graphics.FillRectangle(new SolidBrush(Color.White), 0, 0, iCanvasWidth, iCanvasHeight);
			graphics.DrawString("Private Indicator", font, brush, rect, frmt);
		}

		/// <summary>
		/// Same layout as DrawPrivateIndicator with a different label, chosen when only the metric
		/// is private.
		/// </summary>
		private void DrawPrivateMetric(Graphics graphics, int iCanvasWidth, int iCanvasHeight)
		{
			Font font = new Font("Microsoft Sans Serif", 8f);
			Brush brush = new SolidBrush(Color.Black);
			RectangleF rect = new RectangleF(0, (iCanvasHeight / 2), iCanvasWidth, (iCanvasHeight / 2));
			StringFormat frmt = new StringFormat();
			frmt.Alignment = StringAlignment.Center;
			graphics.FillRectangle(new SolidBrush(Color.White), 0, 0, iCanvasWidth, iCanvasHeight);
			graphics.DrawString("Private Metric", font, brush, rect, frmt);
		}

		/// <summary>
		/// Draws a semicircular gauge with a scale from m_fMinValue at the left (180°) to
		/// m_fMaxValue at the right (0°), a dot and label at every tick, a filled wedge plus needle
		/// bitmap pointing at the value, and the value text below the hub. The scale end comes from
		/// the value itself; for example, a value of 37 yields a scale from 0 to 50 in steps of 5.
		/// </summary>
		private void RenderAguageImg()
		{
			m_fMaxValue = m_fActualValue;
			SetStartEndAndGridIntervalValues(ref m_fMaxValue, ref m_fTicDelta, ref m_fTicDeltaMinor);
			Font fontCommonText = new Font("Microsoft Sans Serif", 8f);
			Font fontGaugeText = new Font("Microsoft Sans Serif", 8f);
			Brush brushNeedle = new SolidBrush(m_colorNeedle);
			Brush brushAlarm = new SolidBrush(m_colorAlarmBand);
			Brush brushText = new SolidBrush(m_colorText);
			// The value text uses this fixed color rather than m_colorText.
			int iAlarmTextColor = int.Parse("400080", System.Globalization.NumberStyles.HexNumber);
			Brush brushTextAlarm = new SolidBrush(ColorTranslator.FromWin32(iAlarmTextColor));
			Font fontText = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold);

			// default background image: angular_1
			object tInitImg = null;
			// The configured file name is lower-cased and stripped of ".jpg" and ".png" to form a
			// resource key. An empty name, or a key with no resource, falls back to angular_1.
			if (m_sBackgroundImageFilename.Length <= 0)
			{
				tInitImg = Resource1.ResourceManager.GetObject("angular_1", Resource1.Culture);
			}
			else
			{
				// Check if there is a jpg/png extension; remove it for Ressource naming sake
				// - If exists, remove it, - If not, could break specific image names containing jpg/png somewhere in the name
				var sBgFilename = m_sBackgroundImageFilename.ToLower().Replace(".jpg", "").Replace(".png", "");
				tInitImg = Resource1.ResourceManager.GetObject(sBgFilename, Resource1.Culture);
				if (tInitImg is null)
				{
					tInitImg = Resource1.ResourceManager.GetObject("angular_1", Resource1.Culture);
				}
			}

			// The minimum content size is 130 × 60. The stored width and height are raised too, so
			// later renders start from the clamped size.
			if (m_nWidth < 130)
				m_nWidth = 130;
			if (m_nHeight < 60)
				m_nHeight = 60;
			int iCanvasWidth = m_nWidth;
			int iCanvasHeight = m_nHeight;
			Image canvas = new Bitmap(iCanvasWidth, iCanvasHeight);
			Graphics tmpGraphics = Graphics.FromImage(canvas);
			tmpGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			LinearGradientBrush gradient = new LinearGradientBrush(new Rectangle(0, 0, canvas.Width, canvas.Height), gradientColorLight, gradientColorDark, LinearGradientMode.Vertical);
			tmpGraphics.FillRectangle(gradient, 0, 0, canvas.Width, canvas.Height);

			// Adjust canvas Offset
			int titleSpace = 14;
			// Appends "\r\n(x", the unit and ")" once; the Contains check stops the suffix from
			// stacking on repeated renders, since m_sTitle itself is changed. Example: "Sales"
			// with unit 1000 becomes "Sales\r\n(x1000)", shown as "Sales (x1000)" in the header.
			if (!m_sTitle.Contains("\r\n(x") && m_fScalingUnit != 1)
			{
				string sTitle0 = m_sTitle;
				m_sTitle = string.Format("{0}{1}{2}{3}", sTitle0, "\r\n(x", m_fScalingUnit, ")");
			}

			// Draw Value
			int wImgTitle = iCanvasWidth;
			int hImgTitle = iCanvasHeight - titleSpace;
			// The background image is stretched to the full content width and to the height minus
			// the 14-pixel title space.
			Image tmpImgTitle = new Bitmap((Bitmap)tInitImg, wImgTitle, hImgTitle);
			Graphics tmpGraphicsTitle = Graphics.FromImage(tmpImgTitle);
			tmpGraphicsTitle.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			float gaugeWidth = tmpImgTitle.Width;
			float gaugeHeight = tmpImgTitle.Height;
			float gaugeWidthOffset = 6;
			// The hub sits at the horizontal centre less half of a 6-pixel offset, and at 58/84 of
			// the image height. The value text is drawn below that point.
			float gaugeCx = (gaugeWidth - gaugeWidthOffset) / 2;
			float gaugeCy = gaugeHeight * 58 / 84;
			double vMaxValue = m_fMaxValue;
			double vMinValue = m_fMinValue;
			double vActualValue = m_fActualValue;
			double vTicDelta = m_fTicDelta;
			// Number of tick intervals; for example, (50 − 0) / 5 = 10, which gives an angle step
			// of 180 / 10 = 18 degrees in the scale loop.
			double vGrids = (m_fMaxValue - m_fMinValue) / m_fTicDelta;
			// If the value passes the scale end, the end stretches to 110% of the value and the
			// step is recomputed so the number of intervals stays the same.
			if (m_fActualValue > vMaxValue)
			{
				vMaxValue = m_fActualValue * 1.1d;
				vTicDelta = (vMaxValue - vMinValue) / vGrids;
			}

			// Draw Scale
			float dotSize = 4;
			// The scale ellipse radii are fractions of the image size, so the dial grows with the
			// indicator. The needle radii are 4 pixels shorter so the tip stays inside the ring of
			// dots.
			float scaleRadiusX = gaugeWidth / 2 - gaugeWidth * 32 / 135;
			float scaleRadiusY = gaugeHeight / 2 - gaugeHeight * 10 / 135;
			float needleRadiusX = scaleRadiusX - 4;
			float needleRadiusY = scaleRadiusY - 4;
			double scaleValue = vMinValue;
			double scaleAngleStep = 180 / vGrids;
			double scaleAngle = 180;
			// Walks from 180° (minimum, left) down to 0° (maximum, right), placing a dot on the
			// scale ellipse and a label on a larger ellipse outside it. The label value rises by
			// one tick for each step of the angle.
			while (scaleAngle >= 0)
			{
				double scaleRadian = scaleAngle * Math.PI / 180;
				float dotX = gaugeCx + scaleRadiusX * (float)Math.Cos(scaleRadian);
				float dotY = gaugeCy - scaleRadiusY * (float)Math.Sin(scaleRadian);
				tmpGraphicsTitle.FillEllipse(brushText, dotX, dotY, dotSize, dotSize);
				float labelRadiusX = scaleRadiusX + gaugeWidth * 8 / 135;
				float labelRadiusY = scaleRadiusY + gaugeHeight * 10 / 135;
				float labelCenterY = gaugeCy - labelRadiusY * (float)Math.Sin(scaleRadian);
				float labelCenterX = gaugeCx + labelRadiusX * (float)Math.Cos(scaleRadian);
				string strScaleLabel = string.Format("{0}", scaleValue);
				SizeF scaleLabelSize = tmpGraphicsTitle.MeasureString(strScaleLabel, fontGaugeText);
				float labelX = labelCenterX - scaleLabelSize.Width / 2;
				float labelY = labelCenterY - scaleLabelSize.Height / 2;
				// On the right half a label is pushed to at least 3 pixels right of its dot, and
				// on the left half it is moved clear to the left. Every label except the
				// left-crossing case moves 2 pixels right, so text does not cover the dots.
				if (scaleAngle < 90 && scaleAngle >= 0 && labelX < dotX + 2)
				{
					if (labelX <= dotX + 3)
						labelX = dotX + 3;
				}
				else if (scaleAngle <= 180 && scaleAngle > 90 && labelX + scaleLabelSize.Width + 2 > dotX)
				{
					if (labelX + scaleLabelSize.Width < dotX - 3)
						labelX = dotX - 3 - scaleLabelSize.Width;
					labelX += 2;
				}
				else
				{
					labelX += 2;
				}

				tmpGraphicsTitle.DrawString(strScaleLabel, fontGaugeText, brushText, labelX, labelY);
				scaleValue += vTicDelta;
				scaleAngle -= scaleAngleStep;
			}

			// Needle
			object tNeedle = Resource1.ResourceManager.GetObject("needle", Resource1.Culture);
			// The needle resource is copied once to read its size, then scaled into btmNeedle.
			Bitmap btmNeedleOrg = new Bitmap((Bitmap)tNeedle);
			// The needle bitmap is 20% of the vertical needle radius tall, with its width keeping
			// the resource's aspect ratio. The hub wedge base is then set to 70% of that height.
			int needleHeight = (int)(needleRadiusY * 0.2);
			int needleWidth = btmNeedleOrg.Width * needleHeight / btmNeedleOrg.Height;
			Bitmap btmNeedle = new Bitmap((Bitmap)tNeedle, needleWidth, needleHeight);
			float needleTranX = (float)(btmNeedle.Width * 0.5);
			float needleTranY = btmNeedle.Height * 12 / 24;
			gaugeWidthOffset = (float)(needleHeight * 0.7);

			// Draw Needle Infomation
			double fAngleNeedle = 180 * (1 - (vActualValue - vMinValue) / (vMaxValue - vMinValue));
			// The angle maps the value linearly onto 180°..0°; for example, 25 on a 0 to 50 scale
			// gives 180 × (1 − 0.5) = 90°, straight up. A value below the minimum gives more than
			// 180° and is pinned to 190°, just below the left end.
			if (fAngleNeedle > 180)
			{
				fAngleNeedle = 190;
			}

			double tRadiusAngleNeedle = fAngleNeedle * Math.PI / 180;
			double gaugeNeedleLocationY = gaugeCy - needleRadiusY * Math.Sin(tRadiusAngleNeedle);
			double gaugeNeedleLocationX = gaugeCx + needleRadiusX * Math.Cos(tRadiusAngleNeedle);
			// The wedge is a triangle from one side of the hub out to the needle tip and back to
			// the opposite side. Its base is perpendicular to the needle, at the needle angle plus
			// 90° and plus 270°.
			double pieAngle = fAngleNeedle + 90;
			double pieAngleTo = pieAngle + 180;
			double tPieAngle = pieAngle * Math.PI / 180;
			double tPieAngleTo = pieAngleTo * Math.PI / 180;
			double pieAngleX = gaugeCx + (gaugeWidthOffset - 2) * Math.Cos(tPieAngle) / 2;
			double pieAngleY = gaugeCy - (gaugeWidthOffset - 2) * Math.Sin(tPieAngle) / 2;
			double pieAngleToX = gaugeCx + (gaugeWidthOffset - 2) * Math.Cos(tPieAngleTo) / 2;
			double pieAngleToY = gaugeCy - (gaugeWidthOffset - 2) * Math.Sin(tPieAngleTo) / 2;
			GraphicsPath pie = new GraphicsPath();
			pie.AddLine((float)pieAngleX, (float)pieAngleY, (float)gaugeNeedleLocationX, (float)gaugeNeedleLocationY);
			pie.AddLine((float)gaugeNeedleLocationX, (float)gaugeNeedleLocationY, (float)pieAngleToX, (float)pieAngleToY);
			// The wedge takes the alarm band color once alarms are enabled and the scaled value
			// reaches m_fAlarmValue; otherwise it uses the needle color.
			if (m_bAlarmEnable && m_fActualValue >= m_fAlarmValue)
			{
				tmpGraphicsTitle.FillPath(brushAlarm, pie);
			}
			else
			{
				tmpGraphicsTitle.FillPath(brushNeedle, pie);
			}

			// Moves the origin to the hub, shifted back by half the needle bitmap, so the bitmap
			// is drawn centred on the hub. The two translations are then undone in reverse order
			// so later drawing uses normal coordinates.
			tmpGraphicsTitle.TranslateTransform(gaugeCx, gaugeCy);
			tmpGraphicsTitle.TranslateTransform(-needleTranX, -needleTranY);
			tmpGraphicsTitle.DrawImage(btmNeedle, new Point(0, 0));
			tmpGraphicsTitle.TranslateTransform(needleTranX, needleTranY);
			tmpGraphicsTitle.TranslateTransform(-1 * gaugeCx, -1 * gaugeCy);
			string strActualValue = "";
			// Currency formatting goes through MxDouble.ToCurrencyString with the current culture
			// name and the corporate prefix; otherwise the number is written in its default form.
			if (m_bShowCurrency)
			{
				strActualValue = MxDouble.ToCurrencyString(vActualValue, System.Globalization.CultureInfo.CurrentCulture.ToString(), m_sCorporateCurrencyPrefix);
			}
			else
			{
				strActualValue = string.Format("{0}", vActualValue);
			}

			RectangleF rectActualValue = new RectangleF(0, gaugeCy + gaugeWidthOffset / 2 + 1, gaugeWidth, gaugeHeight);
			var frmtActualValue = new StringFormat();
			frmtActualValue.Alignment = StringAlignment.Center;
			tmpGraphicsTitle.DrawString(strActualValue, fontText, brushTextAlarm, rectActualValue, frmtActualValue);

			if (m_bitmapCanvas is object)
			{
				m_bitmapCanvas.Dispose();
				m_bitmapCanvas = null;
			}

			int canvasTitleWidth = tmpImgTitle.Width;
			int canvasTitleHeight = tmpImgTitle.Height;
			int gaugeX = (iCanvasWidth - canvasTitleWidth) / 2;
			int gaugeY = 5;
			// A private indicator takes precedence over a private metric. Either placeholder
			// replaces the dial, but the frame and title are still drawn below.
			if (m_bPrivateIndicator)
			{
				DrawPrivateIndicator(tmpGraphics, iCanvasWidth, iCanvasHeight);
			}
			else if (m_bPrivateMetric)
			{
				DrawPrivateMetric(tmpGraphics, iCanvasWidth, iCanvasHeight);
			}
			else
			{
				tmpGraphics.DrawImage(tmpImgTitle, gaugeX, gaugeY, canvasTitleWidth, canvasTitleHeight);
			}

			// Draw Frame
			DrawFramedImage(canvas, m_sTitle, fontCommonText, brushText);
			tmpGraphics.Dispose();
			canvas.Dispose();
			tmpGraphics = null;
			canvas = null;
		}

		/// <summary>
		/// Draws a horizontal linear gauge: a tiled band across 80% of the width less 16 pixels,
		/// tick labels and lines along it, an optional alarm line from the alarm value to the right
		/// end, a triangular slider under the value, and the value text centred below.
		/// </summary>
		private void RenderLgaugeImg()
		{
			m_fMaxValue = m_fActualValue;
			SetStartEndAndGridIntervalValues(ref m_fMaxValue, ref m_fTicDelta, ref m_fTicDeltaMinor);
			// Shrinks the tick step until it divides the maximum evenly, so the last tick lands on
			// the end of the band. Example: a maximum of 50 with step 15 leaves remainder 5, so
			// the step becomes 10, which divides 50.
			while (m_fMaxValue % m_fTicDelta != 0)
			{
				m_fTicDelta -= m_fMaxValue % m_fTicDelta;
			}

			Font fontCommonText = new Font("Microsoft Sans Serif", 8f);
			Brush brushNeedle = new SolidBrush(m_colorNeedle);
			Brush brushAlarm = new SolidBrush(m_colorAlarmBand);
			Brush brushText = new SolidBrush(m_colorText);

			// default background image: numeric_1
			object tInitImg = null;
			if (m_sBackgroundImageFilename.Length <= 0)
			{
				tInitImg = Resource1.ResourceManager.GetObject("numeric_1", Resource1.Culture);
			}
			else
			{
				// Check if there is a jpg/png extension; remove it for Ressource naming sake
				// - If exists, remove it, - If not, could break specific image names containing jpg/png somewhere in the name
				var sBgFilename = m_sBackgroundImageFilename.ToLower().Replace(".jpg", "").Replace(".png", "");
				tInitImg = Resource1.ResourceManager.GetObject(sBgFilename, Resource1.Culture);
				if (tInitImg is null)
				{
					tInitImg = Resource1.ResourceManager.GetObject("numeric_1", Resource1.Culture);
				}
			}

			if (m_nWidth < 130)
				m_nWidth = 130;
			if (m_nHeight < 60)
				m_nHeight = 60;
			int iCanvasWidth = m_nWidth;
			int iCanvasHeight = m_nHeight;
			Image canvas = new Bitmap(iCanvasWidth, iCanvasHeight);
			Graphics tmpGraphics = Graphics.FromImage(canvas);
			tmpGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			LinearGradientBrush gradient = new LinearGradientBrush(new Rectangle(0, 0, canvas.Width, canvas.Height), gradientColorLight, gradientColorDark, LinearGradientMode.Vertical);
			tmpGraphics.FillRectangle(gradient, 0, 0, canvas.Width, canvas.Height);

			// Adjust canvas Offset
			int titleSpace = 14;

			// Draw Value
			int wImgTitle = iCanvasWidth;
			int hImgTitle = iCanvasHeight - titleSpace;
			if (!m_sTitle.Contains("\r\n(x") && m_fScalingUnit != 1)
			{
				string sTitle0 = m_sTitle;
				m_sTitle = string.Format("{0}{1}{2}{3}", sTitle0, "\r\n(x", m_fScalingUnit, ")");
			}

			Image tmpImgTitle = new Bitmap((Bitmap)tInitImg, new Size(wImgTitle, hImgTitle));
			Graphics tmpGraphicsTitle = Graphics.FromImage(tmpImgTitle);
			tmpGraphicsTitle.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			int gaugeBoundSpace = 8;
			// Geometry example for a 200 × 86 image: band width 200 × 0.8 − 16 = 144, band height
			// 86 × 0.8 × 0.2 ≈ 13.8, left edge (200 − 144) / 2 = 28, and the band vertically
			// centred.
			float gaugeDefWidth = (float)(tmpImgTitle.Width * 0.8);
			float gaugeDefHeight = (float)(tmpImgTitle.Height * 0.8);
			float gaugeActualWidth = gaugeDefWidth - 2 * gaugeBoundSpace;
			float gaugeHeight = (float)(gaugeDefHeight * 0.2);
			float gaugeX = (tmpImgTitle.Width - gaugeActualWidth) / 2f;
			float gaugeY = (tmpImgTitle.Height - gaugeHeight) / 2f;
			Image tmpGaugeBg = new Bitmap(Resource1.linearBandBg, Resource1.linearBandBg.Width, (int)gaugeHeight);
			// The band background is drawn once per pixel column across its width, so the resource
			// only needs the right height.
			for (int x = (int)gaugeX; x <= gaugeX + gaugeActualWidth; x++)
			{
				tmpGraphicsTitle.DrawImage(tmpGaugeBg, x + 1, gaugeY);
			}

			// Draw Needle Information
			int gridSize = (int)((m_fMaxValue - m_fMinValue) / m_fTicDelta);
			double fMaxValue = m_fMaxValue;
			double fMinValue = m_fMinValue;
			double fTicDelta = m_fTicDelta;
			double fActualValue = m_fActualValue;
			// Pixels between ticks: (50 − 0) / 5 = 10 intervals over a 144-pixel band gives a tick
			// every 14.4 pixels. The interval count is truncated to an integer first.
			float fPointSpace = gaugeActualWidth / gridSize;
			// When the value reaches the scale end, the labels stretch to 120% of the value with
			// the same number of ticks, while the tick spacing keeps the value computed above.
			if (fActualValue >= m_fMaxValue)
			{
				fMaxValue = fActualValue * 1.2d;
				fTicDelta = (int)(fMaxValue - fMinValue) / gridSize;
			}

			// Drawn only for a non-negative alarm below the maximum. The line starts at alarm /
			// fMaxValue of the band width; for example, an alarm of 10 on 50 starts 20% in.
			if (m_bAlarmEnable && m_fMaxValue > m_fAlarmValue && m_fAlarmValue >= 0)
			{
				Pen alarmPen = new Pen(brushAlarm);
				alarmPen.Width = 5;
				float alarmX1 = gaugeX + (float)(gaugeActualWidth * (m_fAlarmValue / fMaxValue));
				float alarmY = (float)(gaugeY + 3);
				float alarmX2 = gaugeX + gaugeActualWidth;
				tmpGraphicsTitle.DrawLine(alarmPen, alarmX1, alarmY, alarmX2, alarmY);
			}

			float fNumOffsetX = 0;
			Brush brushGridText = new SolidBrush(m_colorText);
			Font fontGridText = new Font("Microsoft Sans Serif", 8f);
			// One label and one vertical line per tick from the minimum to the label maximum.
			// Labels are centred on their line and placed just above the band.
			for (double z = fMinValue; z <= fMaxValue; z += fTicDelta)
			{
				string strGridText = string.Format("{0}", z);
				var strSize = tmpGraphicsTitle.MeasureString(strGridText, fontGridText);
				float locationX = gaugeX + fPointSpace * fNumOffsetX - strSize.Width / 2;
				float locationY = gaugeY - strSize.Height;
				tmpGraphicsTitle.DrawString(strGridText, fontGridText, brushGridText, locationX, locationY);
				var p = new Pen(brushGridText);
				locationX = gaugeX + fPointSpace * fNumOffsetX;
				locationY = gaugeY;
				tmpGraphicsTitle.DrawLine(p, locationX, locationY, locationX, locationY + gaugeHeight);
				fNumOffsetX++;
			}

			// Draw the Slider
			GraphicsPath sliderPath = new GraphicsPath();
			// The slider tip sits at value / fMaxValue of the band width from its left edge, which
			// places it correctly for a scale that starts at 0, as m_fMinValue does after loading.
			float fSliderX = gaugeX + (float)(gaugeActualWidth * (fActualValue / fMaxValue));
			float fSliderY = gaugeY;
			sliderPath.AddLine(fSliderX, fSliderY, fSliderX + 4, fSliderY + 12);
			sliderPath.AddLine(fSliderX + 4, fSliderY + 12, fSliderX - 4, fSliderY + 12);
			tmpGraphicsTitle.FillPath(brushNeedle, sliderPath);
			string actualTxt = "";
			if (m_bShowCurrency)
			{
				actualTxt = MxDouble.ToCurrencyString(fActualValue, System.Globalization.CultureInfo.CurrentCulture.ToString(), m_sCorporateCurrencyPrefix);
			}
			else
			{
				actualTxt = string.Format("{0}", fActualValue);
			}

			var actualTextSize = tmpGraphicsTitle.MeasureString(actualTxt, fontGridText);
			float locationTextX = (tmpImgTitle.Width - actualTextSize.Width) / 2;
			// The value text is centred horizontally and placed half a band height plus 10 pixels
			// below the centre of the image.
			float locationTextY = (tmpImgTitle.Height - actualTextSize.Height + gaugeHeight) / 2 + 10;
			Brush brushActualText = new SolidBrush(Color.Black);
			tmpGraphicsTitle.DrawString(actualTxt, fontGridText, brushActualText, locationTextX, locationTextY);

			// Draw Indicator with range info
			int canvasTitleWidth = tmpImgTitle.Width;
			int canvasTitleHeight = tmpImgTitle.Height;
			int drawX = (iCanvasWidth - canvasTitleWidth) / 2;
			int drawY = 5;
			if (m_bPrivateIndicator)
			{
				DrawPrivateIndicator(tmpGraphics, iCanvasWidth, iCanvasHeight);
			}
			else if (m_bPrivateMetric)
			{
				DrawPrivateMetric(tmpGraphics, iCanvasWidth, iCanvasHeight);
			}
			else
			{
				tmpGraphics.DrawImage(tmpImgTitle, drawX, drawY, canvasTitleWidth, canvasTitleHeight);
			}

			// Draw Frame
			DrawFramedImage(canvas, m_sTitle, fontCommonText, brushText);
			canvas.Dispose();
			fontCommonText.Dispose();
			fontGridText.Dispose();
			tmpGraphics.Dispose();
			tmpGraphicsTitle.Dispose();
			tmpImgTitle.Dispose();
			tmpGraphics = null;
			tmpGraphicsTitle = null;
			tmpImgTitle = null;
			canvas = null;
			fontCommonText = null;
			fontGridText = null;
			brushAlarm.Dispose();
			brushText.Dispose();
			brushNeedle.Dispose();
			brushGridText.Dispose();
			brushAlarm = null;
			brushText = null;
			brushNeedle = null;
			brushGridText = null;
		}

		/// <summary>
		/// Draws the value as text over a background image. With bLCD true it uses the embedded
		/// digital font at 18 points times height / 84, right-aligned; otherwise a regular font at
		/// m_nTextSize × 1.1 times the same rate, centred and fixed to m_nDecimals places. Example:
		/// content height 100 leaves an 86-pixel image, a rate of about 1.02, and an LCD font of
		/// about 18.4 points.
		/// </summary>
		private void RenderNumLCDGauage(bool bLCD)
		{
			Font fontCommonText = new Font("Microsoft Sans Serif", 8f);
			Brush brushNeedle = new SolidBrush(m_colorNeedle);
			Brush brushAlarm = new SolidBrush(m_colorAlarmBand);
			Brush brushText = new SolidBrush(m_colorText);

			// default background image: numeric_1
			object tInitImg = null;
			if (m_sBackgroundImageFilename.Length <= 0)
			{
				tInitImg = Resource1.ResourceManager.GetObject("numeric_1", Resource1.Culture);
			}
			else
			{
				// Check if there is a jpg/png extension; remove it for Ressource naming sake
				// - If exists, remove it, - If not, could break specific image names containing jpg/png somewhere in the name
				var sBgFilename = m_sBackgroundImageFilename.ToLower().Replace(".jpg", "").Replace(".png", "");
				tInitImg = Resource1.ResourceManager.GetObject(sBgFilename, Resource1.Culture);
				if (tInitImg is null)
				{
					tInitImg = Resource1.ResourceManager.GetObject("numeric_1", Resource1.Culture);
				}
			}

			if (m_nWidth < 130)
				m_nWidth = 130;
			if (m_nHeight < 60)
				m_nHeight = 60;
			int iCanvasWidth = m_nWidth;
			int iCanvasHeight = m_nHeight;
			Image canvas = new Bitmap(iCanvasWidth, iCanvasHeight);
			Graphics tmpGraphics = Graphics.FromImage(canvas);
			tmpGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			LinearGradientBrush gradient = new LinearGradientBrush(new Rectangle(0, 0, canvas.Width, canvas.Height), gradientColorLight, gradientColorDark, LinearGradientMode.Vertical);
			tmpGraphics.FillRectangle(gradient, 0, 0, canvas.Width, canvas.Height);

			// Adjust canvas Offset
			int titleSpace = 14;

			// Draw Value
			int wImgTitle = iCanvasWidth;
			int hImgTitle = iCanvasHeight - titleSpace;
			if (!m_sTitle.Contains("\r\n(x") && m_fScalingUnit != 1)
			{
				string sTitle0 = m_sTitle;
				m_sTitle = string.Format("{0}{1}{2}{3}", sTitle0, "\r\n(x", m_fScalingUnit, ")");
			}

			Image tmpImgTitle = new Bitmap((Bitmap)tInitImg, wImgTitle, hImgTitle);
			Graphics tmpGraphicsTitle = Graphics.FromImage(tmpImgTitle);
			tmpGraphicsTitle.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

			// Bar Background
			float hiLowRate = (float)hImgTitle / (float)84;
			// The digital font is added from the resource byte array through a pinned pointer,
			// which needs unsafe code enabled; the first family of the collection is used.
			PrivateFontCollection pfc = new PrivateFontCollection();
			unsafe
			{
				fixed (byte* ptrFont = Resource1.DS_DIGIB)
				{
					pfc.AddMemoryFont((System.IntPtr)ptrFont, Resource1.DS_DIGIB.Length);
				}
			}

			var fontFamily = pfc.Families[0];
			float font;
			Font fontNumLCD;
			if (bLCD)
			{
				font = 18 * hiLowRate;
				fontNumLCD = new Font(fontFamily, font, FontStyle.Bold);
			}
			else
			{
				font = (float)(m_nTextSize * 1.1f) * hiLowRate;
				fontNumLCD = new Font("Microsoft Sans Serif", font);
			}

			string strActualValue = "88888888";
			if (bLCD)
			{
				if (m_bShowCurrency)
				{
					strActualValue = MxDouble.ToCurrencyString(m_fActualValue, System.Globalization.CultureInfo.CurrentCulture.ToString(), m_sCorporateCurrencyPrefix);
				}
				else
				{
					strActualValue = string.Format("{0}", m_fActualValue);
				}
			}
			else
			{
				if (m_bShowCurrency)
				{
					strActualValue = MxDouble.ToCurrencyString(m_fActualValue, System.Globalization.CultureInfo.CurrentCulture.ToString(), m_sCorporateCurrencyPrefix);
				}
				else
				{
					//~~> Format float to decimals
					strActualValue = string.Format("{0:F" + m_nDecimals.ToString() + "}", m_fActualValue);
				}
			}

			float gaugeDefWidth = (float)(tmpImgTitle.Width * 0.8);
			var actualTextSize = tmpGraphicsTitle.MeasureString(strActualValue, fontNumLCD);
			// The text box spans 80% of the width, starting 10% in, and is vertically centred on
			// the measured height of the text.
			var rect = new RectangleF((float)(tmpImgTitle.Width * 0.1), (tmpImgTitle.Height - actualTextSize.Height) / 2f, gaugeDefWidth, actualTextSize.Height);
			var frmt = new StringFormat();
			frmt.Alignment = bLCD ? StringAlignment.Far : StringAlignment.Center;
			// The text takes the alarm band color once alarms are enabled and the value reaches
			// m_fAlarmValue; otherwise it uses the needle color.
			if (m_bAlarmEnable && m_fActualValue >= m_fAlarmValue)
			{
				tmpGraphicsTitle.DrawString(strActualValue, fontNumLCD, brushAlarm, rect, frmt);
			}
			else
			{
				tmpGraphicsTitle.DrawString(strActualValue, fontNumLCD, brushNeedle, rect, frmt);
			}

			int canvasTitleWidth = tmpImgTitle.Width;
			int canvasTitleHeight = tmpImgTitle.Height;
			int gaugeX = (iCanvasWidth - canvasTitleWidth) / 2;
			int gaugeY = 5;
			if (m_bPrivateIndicator)
			{
				DrawPrivateIndicator(tmpGraphics, iCanvasWidth, iCanvasHeight);
			}
			else if (m_bPrivateMetric)
			{
				DrawPrivateMetric(tmpGraphics, iCanvasWidth, iCanvasHeight);
			}
			else
			{
				tmpGraphics.DrawImage(tmpImgTitle, gaugeX, gaugeY, canvasTitleWidth, canvasTitleHeight);
			}

			// Draw Frame
			DrawFramedImage(canvas, m_sTitle, fontCommonText, brushText);
			canvas.Dispose();
			fontCommonText.Dispose();
			fontNumLCD.Dispose();
			fontFamily.Dispose();
			pfc.Dispose();
			tmpGraphics.Dispose();
			tmpGraphicsTitle.Dispose();
			tmpImgTitle.Dispose();
			tmpGraphics = null;
			tmpGraphicsTitle = null;
			tmpImgTitle = null;
			canvas = null;
			fontCommonText = null;
			fontNumLCD = null;
			fontFamily = null;
			brushAlarm.Dispose();
			brushText.Dispose();
			brushNeedle.Dispose();
			brushAlarm = null;
			brushText = null;
			brushNeedle = null;
		}

		/// <summary>
		/// Draws a vertical thermometer. The filled bitmap is drawn in full, then the empty bitmap
		/// is drawn over it clipped to the part above the value, so only the level below the value
		/// shows filled. Scale labels run up the left side, the value text sits at the top and an
		/// alarm marker points at the alarm level.
		/// </summary>
		private void RenderThermometerImg()
		{
			m_fMaxValue = m_fActualValue;
			SetStartEndAndGridIntervalValues(ref m_fMaxValue, ref m_fTicDelta, ref m_fTicDeltaMinor);
			int iGridSize = (int)((m_fMaxValue - m_fMinValue) / m_fTicDelta);
			double dblMaxValue = m_fMaxValue;
			double dblMinValue = m_fMinValue;
			double dblTicDelta = m_fTicDelta;
			double dblActualValue = m_fActualValue;
			// If the value lies beyond the last tick, ticks are added until it fits. dblMaxValue
			// then feeds only the width measurement of the top label.
			while (dblActualValue > dblTicDelta * iGridSize)
			{
				iGridSize += 1;
				dblMaxValue = dblTicDelta * iGridSize;
			}

			// The alarm state swaps both the filled image and the value text color, using the same
			// test as the gauges.
			Image brushUp = Resource1.thermo_bgTop;
			Image brushDown;
			Brush brushText;
			if (m_bAlarmEnable && m_fActualValue >= m_fAlarmValue)
			{
				brushText = new SolidBrush(m_colorAlarmBand);
				brushDown = Resource1.thermo_alarm;
			}
			else
			{
				brushText = new SolidBrush(m_colorNeedle);
				brushDown = Resource1.thermo_bgBottom;
			}

			if (m_nWidth < 130)
				m_nWidth = 130;
			// The minimum size here is 130 × 240, taller than the gauges because the thermometer
			// is vertical.
			if (m_nHeight < 240)
				m_nHeight = 240;
			int iCanvasWidth = m_nWidth;
			int iCanvasHeight = m_nHeight;
			Image canvas = new Bitmap(iCanvasWidth, iCanvasHeight);
			Graphics tmpGraphics = Graphics.FromImage(canvas);
			tmpGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			LinearGradientBrush gradient = new LinearGradientBrush(new Rectangle(0, 0, canvas.Width, canvas.Height), gradientColorLight, gradientColorDark, LinearGradientMode.Vertical);
			tmpGraphics.FillRectangle(gradient, 0, 0, canvas.Width, canvas.Height);

			// Adjust canvas Offset
			int offSetX = 45;
			int offSetY = 15;
			int titlePos = 14;
			Brush fontBrush = new SolidBrush(m_colorText);
			Font fontImg = new Font("Microsoft Sans Serif", 8f);

			// Adjust Title
			if (!m_sTitle.Contains("\r\n(x") && m_fScalingUnit != 1)
			{
				string sTitle0 = m_sTitle;
				m_sTitle = string.Format("{0}{1}{2}{3}", sTitle0, "\r\n(x", m_fScalingUnit, ")");
			}

			// Example for a 130 × 240 canvas: the thermometer is 46 pixels wide (130 × 0.36,
			// truncated) and 240 − 45 − 14 − 15 = 166 pixels tall.
			int wThermometer = (int)(iCanvasWidth * 0.36);
			int hThermometer = iCanvasHeight - offSetX - titlePos - offSetY;
			brushUp = new Bitmap(brushUp, wThermometer, hThermometer);
			brushDown = new Bitmap(brushDown, wThermometer, hThermometer);
			Brush fontBrushLabel = new SolidBrush(m_colorText);
			Font fontLabel = new Font("Microsoft Sans Serif", 8f);

			// get thermometer start position
			float yStart = brushUp.Height + offSetX + offSetY;
			float iLabelTan = 0;
			// Measures the top label on a scratch bitmap to find how much room the labels need at
			// the left. The thermometer then starts at that width minus 10 pixels.
			Image tmpLabel = new Bitmap(200, 200);
			Graphics tmpLabelGraphic = Graphics.FromImage(tmpLabel);
			string strLabelMax = string.Format("{0}", dblMaxValue);
			var strLabelSize = tmpLabelGraphic.MeasureString(strLabelMax, fontLabel);
			iLabelTan = strLabelSize.Width;
			tmpLabelGraphic.Dispose();
			tmpLabelGraphic = null;
			tmpLabel.Dispose();
			tmpLabel = null;

			float fTmpYAxis = yStart - offSetY;
			// Both operands are integers, so the gap is truncated before conversion; for example,
			// 166 / 10 gives 16 pixels per tick.
			float fTmpGap = brushUp.Height / iGridSize;
			float fThermometerTan = -10;
			float tmpCanvasWidth = (int)iLabelTan + (int)fThermometerTan + brushUp.Width;
			Image tmpThermometerCanvas = new Bitmap((int)tmpCanvasWidth, (int)yStart);
			Graphics tmpThermometerGraphic = Graphics.FromImage(tmpThermometerCanvas);
			tmpThermometerGraphic.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

			// Draw Value
			float fTmpXAxis = iLabelTan + fThermometerTan;
			float thermometerYStart = offSetX;
			tmpThermometerGraphic.DrawImage(brushDown, (int)fTmpXAxis, (int)(thermometerYStart + 5), brushDown.Width, brushDown.Height);

			// Draw Thermometer Need to Increase
			double fTmpValueHeight = fTmpYAxis - (dblActualValue - dblMinValue) * (fTmpGap / dblTicDelta);
			// The clip ends at the value level, measured as the baseline minus (value − min) ×
			// pixels per unit. Example: 25 with 16 pixels per 5-unit tick is 80 pixels above the
			// baseline.
			Rectangle thermometerUpArea = new Rectangle((int)fTmpXAxis, 0, brushUp.Width, (int)fTmpValueHeight);
			tmpThermometerGraphic.SetClip(thermometerUpArea);
			tmpThermometerGraphic.DrawImage(brushUp, (int)fTmpXAxis, (int)(thermometerYStart + 5), brushUp.Width, brushUp.Height);
			tmpThermometerGraphic.ResetClip();

			// Draw Scale
			float fLabelWidth = 0;
			float fLabelRow = 0;
			double fTmpValue = dblMinValue;
			// Labels run from the minimum up to m_fMaxValue one tick at a time, each right-aligned
			// to the label column and centred vertically on its tick row.
			while (fTmpValue <= m_fMaxValue)
			{
				string strLabel = string.Format("{0}", fTmpValue);
				var strLabelSize2 = tmpThermometerGraphic.MeasureString(strLabel, fontLabel);
				float fLabelX = iLabelTan - strLabelSize2.Width;
				float fLabelY = fTmpYAxis - fTmpGap * fLabelRow;
				tmpThermometerGraphic.DrawString(strLabel, fontLabel, fontBrushLabel, fLabelX, fLabelY - strLabelSize2.Height / 2);
				fLabelWidth = strLabelSize2.Width;
				fLabelRow++;
				fTmpValue += dblTicDelta;
			}

			// Draw Actul Value
			float thermoX = (iCanvasWidth - brushDown.Width) / 2;
			string actualValueString;
			if (m_bShowCurrency)
			{
				actualValueString = MxDouble.ToCurrencyString(dblActualValue, System.Globalization.CultureInfo.CurrentCulture.ToString(), m_sCorporateCurrencyPrefix);
			}
			else
			{
				actualValueString = string.Format("{0}", dblActualValue);
			}

			Font fontTitle = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular);
			// The value text box is anchored at the right canvas edge and is twice as wide as the
			// distance from the thermometer centre to that edge, lying between y = 20 and y = 45.
			float thermometerTitleWidth = thermoX + fLabelWidth + fThermometerTan + brushDown.Width / 2;
			float titleFontWidth = (iCanvasWidth - thermometerTitleWidth) * 2;
			var rect = new RectangleF();
			rect.X = iCanvasWidth - titleFontWidth;
			rect.Y = 20;
			rect.Width = iCanvasWidth - rect.X;
			rect.Height = offSetX - rect.Y;
			var frmt = new StringFormat();
			frmt.Alignment = StringAlignment.Center;
			if (!m_bPrivateIndicator && !m_bPrivateMetric)
			{
				tmpGraphics.DrawString(actualValueString, fontTitle, brushText, rect, frmt);
			}

			// Draw AlarmNeedle
			if (m_bAlarmEnable && m_fMaxValue > m_fAlarmValue && m_fAlarmValue >= 0)
			{
				// The marker appears only for a non-negative alarm below the scale maximum. It is
				// a left-pointing triangle, 10 pixels wide and 10 tall, with its tip at the alarm
				// level.
				var fTmpYAxisAlarm = (float)(fTmpYAxis - (m_fAlarmValue - dblMinValue) * (fTmpGap / dblTicDelta));
				GraphicsPath gp2 = new GraphicsPath();
				float fPosition = 0.64912283f;
				float fDreamX1 = iLabelTan + fThermometerTan + brushUp.Width * fPosition;
				gp2.AddLine(fDreamX1, fTmpYAxisAlarm, fDreamX1 + 10, fTmpYAxisAlarm - 5);
				gp2.AddLine(fDreamX1 + 10, fTmpYAxisAlarm - 5, fDreamX1 + 10, fTmpYAxisAlarm + 5);
				Brush needleBg = new SolidBrush(Color.Brown);
				tmpThermometerGraphic.FillPath(needleBg, gp2);
			}

			if (m_bPrivateIndicator)
			{
				DrawPrivateIndicator(tmpGraphics, iCanvasWidth, iCanvasHeight);
			}
			else if (m_bPrivateMetric)
			{
				DrawPrivateMetric(tmpGraphics, iCanvasWidth, iCanvasHeight);
			}
			else
			{
				tmpGraphics.DrawImage(tmpThermometerCanvas, thermoX, 0f, tmpThermometerCanvas.Width, tmpThermometerCanvas.Height);
			}

			// Draw Indicator
			DrawFramedImage(canvas, m_sTitle, fontImg, fontBrush);
			// brushUp and brushDown are the scaled copies made above, not the shared resources, so
			// disposing them here is local.
			brushUp.Dispose();
			brushUp = null;
			brushDown.Dispose();
			brushDown = null;
			tmpGraphics.Dispose();
			tmpGraphics = null;
			tmpThermometerGraphic.Dispose();
			tmpThermometerGraphic = null;
			tmpThermometerCanvas.Dispose();
			tmpThermometerCanvas = null;
			canvas.Dispose();
			canvas = null;
			brushText.Dispose();
			brushText = null;
			fontTitle.Dispose();
			fontTitle = null;
		}

		/// <summary>
		/// Draws a vertical color bar. The bar image, stretched to a quarter of the width, is drawn
		/// from the value level down and clipped to the column between that level and the baseline.
		/// Scale labels sit at the left, an alarm triangle at the right and the value text just
		/// above the bar top.
		/// </summary>
		private void RenderColorBarImg()
		{
			m_fMaxValue = m_fActualValue;
			SetStartEndAndGridIntervalValues(ref m_fMaxValue, ref m_fTicDelta, ref m_fTicDeltaMinor);
			int iGridSize = (int)((m_fMaxValue - m_fMinValue) / m_fTicDelta);
			double dblMinValue = m_fMinValue;
			double dblTicDelta = m_fTicDelta;
			double dblActualValue = m_fActualValue;
			// Adds ticks until the value fits under the last one, so the pixels-per-tick gap below
			// shrinks for values past the scale end.
			while (dblActualValue > dblTicDelta * iGridSize)
			{
				iGridSize += 1;
			}

			object tInitImg = null;
			string tmpBgImg = m_sBackgroundImageFilename;
			// An empty name uses colorbar_1; any other name is looked up after dropping ".jpg" and
			// ".bmp". A name with no resource makes the Bitmap constructor below throw, and
			// RenderImg shows its error image.
			if (tmpBgImg is null || tmpBgImg.Length <= 0)
			{
				tInitImg = Resource1.ResourceManager.GetObject("colorbar_1", Resource1.Culture);
			}
			else
			{
				// Check if there is a jpg/bmp extension; remove it for Ressource naming sake
				var sBgFilename = tmpBgImg.ToLower().Replace(".jpg", "").Replace(".bmp", "");
				tInitImg = Resource1.ResourceManager.GetObject(sBgFilename, Resource1.Culture);
			}

			if (m_nWidth < 130)
				m_nWidth = 130;
			if (m_nHeight < 240)
				m_nHeight = 240;
			int iCanvasWidth = m_nWidth;
			int iCanvasHeight = m_nHeight;
			Image canvas = new Bitmap(iCanvasWidth, iCanvasHeight);
			Graphics tmpGraphics = Graphics.FromImage(canvas);
			tmpGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			LinearGradientBrush gradient = new LinearGradientBrush(new Rectangle(0, 0, canvas.Width, canvas.Height), gradientColorLight, gradientColorDark, LinearGradientMode.Vertical);
			tmpGraphics.FillRectangle(gradient, 0, 0, canvas.Width, canvas.Height);

			// Adjust canvas Offset
			int offSetX = 35;
			int offSetY = 15;
			int titlePos = 14;
			Brush fontBrush = new SolidBrush(m_colorText);
			Font fontImg = new Font("Microsoft Sans Serif", 8f);
			if (!m_sTitle.Contains("\r\n(x") && m_fScalingUnit != 1)
			{
				string sTitle0 = m_sTitle;
				m_sTitle = string.Format("{0}{1}{2}{3}", sTitle0, "\r\n(x", m_fScalingUnit, ")");
			}

			int wColorBar = (int)(iCanvasWidth * 0.25);
			int hColorBar = iCanvasHeight - offSetX - titlePos - offSetY;
			Image brushUp = new Bitmap((Bitmap)tInitImg, wColorBar, hColorBar);
			tInitImg = null;
			Brush fontBrushRed = new SolidBrush(m_colorNeedle);

			// Draw ColorBar
			float colorbarHeight = brushUp.Height;
			float colorbarWidth = brushUp.Width;
			Brush fontBrushLabel = new SolidBrush(Color.Gray);
			Font fontLabel = new Font("Microsoft Sans Serif", 8f);

			// get ColorBar start position
			float yStart = colorbarHeight + offSetX + offSetY;
			float iLabelTan = 0;
			// With the scale disabled no room is reserved for labels, so the bar starts at the
			// left of its canvas.
			if (m_bEnableScale)
			{
				Image tmpLabel = new Bitmap(200, 200);
				Graphics tmpLabelGraphic = Graphics.FromImage(tmpLabel);
				// The widest label is taken as the maximum rounded down to a whole tick; for
				// example, 55 with step 10 measures "50".
				double dblMaxLabelBase = m_fMaxValue - m_fMaxValue % dblTicDelta;
				string strLabelMax = string.Format("{0}", dblMaxLabelBase);
				var strLabelSize = tmpLabelGraphic.MeasureString(strLabelMax, fontLabel);
				iLabelTan = strLabelSize.Width;
				tmpLabelGraphic.Dispose();
				tmpLabelGraphic = null;
				tmpLabel.Dispose();
				tmpLabel = null;
			}

			float fTmpYAxis = yStart - offSetY;
			float fTmpGap = colorbarHeight / iGridSize;
			float fBenchmarkTan = 3;
			float tmpCanvasWidth = (int)iLabelTan + (int)(fBenchmarkTan + colorbarWidth + 20);
			Image tmpColorbarCanvas = new Bitmap((int)tmpCanvasWidth, (int)yStart);
			Graphics tmpColorbarGraphic = Graphics.FromImage(tmpColorbarCanvas);
			tmpColorbarGraphic.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

			// Draw ColorBar Need to Increase
			float fTmpXAxis = iLabelTan + fBenchmarkTan;
			// Y of the bar top: baseline minus (value − min) × pixels per unit. The clip rectangle
			// then runs from there down to the baseline.
			double dblBarTop = fTmpYAxis - (dblActualValue - dblMinValue) * (fTmpGap / dblTicDelta);
			Rectangle rectActualValue = new Rectangle((int)(fTmpXAxis + fBenchmarkTan), (int)dblBarTop, (int)colorbarWidth, (int)(fTmpYAxis - dblBarTop));
			tmpColorbarGraphic.SetClip(rectActualValue);
			tmpColorbarGraphic.DrawImage(brushUp, (int)(fTmpXAxis + fBenchmarkTan), (int)dblBarTop, colorbarWidth, colorbarHeight);
			tmpColorbarGraphic.ResetClip();

			// Draw Gauge Scale
			float fLabelWidth = 0;
			float fLabelRow = 0;
			double dblValue = dblMinValue;
			while (dblValue <= m_fMaxValue)
			{
				string strLabel = string.Format("{0}", dblValue);
				var strLabelSize2 = tmpColorbarGraphic.MeasureString(strLabel, fontLabel);
				float fLabelX = iLabelTan - strLabelSize2.Width;
				float fLabelY = fTmpYAxis - fTmpGap * fLabelRow;
				fLabelWidth = strLabelSize2.Width;
				tmpColorbarGraphic.DrawString(strLabel, fontLabel, fontBrushLabel, fLabelX, fLabelY - strLabelSize2.Height / 2);
				fLabelRow += 1;
				dblValue += dblTicDelta;
			}

			// Draw Alarm Line
			if (m_bAlarmEnable && m_fMaxValue > m_fAlarmValue && m_fAlarmValue >= 0)
			{
				// The alarm triangle uses the same scale as the bar, so an alarm of 10 on a
				// 16-pixel, 5-unit tick sits 32 pixels above the baseline.
				float fAlarmY = (float)(fTmpYAxis - (m_fAlarmValue - dblMinValue) * (fTmpGap / dblTicDelta));
				GraphicsPath gp = new GraphicsPath();
				float fAlarmX = iLabelTan + colorbarWidth;
				gp.AddLine(fAlarmX, fAlarmY, fAlarmX + 10, fAlarmY - 5);
				gp.AddLine(fAlarmX + 10, fAlarmY - 5, fAlarmX + 10, fAlarmY + 5);
				Brush alarmBrush = new SolidBrush(m_colorAlarmBand);
				tmpColorbarGraphic.FillPath(alarmBrush, gp);
			}

			// The bar canvas is centred horizontally in the content area.
			float tmpColorbarX = (iCanvasWidth - tmpColorbarCanvas.Width) / 2;

			// Draw ColorBar
			if (m_bPrivateIndicator)
			{
				DrawPrivateIndicator(tmpGraphics, iCanvasWidth, iCanvasHeight);
			}
			else if (m_bPrivateMetric)
			{
				DrawPrivateMetric(tmpGraphics, iCanvasWidth, iCanvasHeight);
			}
			else
			{
				tmpGraphics.DrawImage(tmpColorbarCanvas, tmpColorbarX, 0, tmpColorbarCanvas.Width, tmpColorbarCanvas.Height);
			}

			string strActualValue;
			if (m_bShowCurrency)
			{
				strActualValue = MxDouble.ToCurrencyString(dblActualValue, System.Globalization.CultureInfo.CurrentCulture.ToString(), m_sCorporateCurrencyPrefix);
			}
			else
			{
				strActualValue = string.Format("{0}", dblActualValue);
			}

			Font fontTitle = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular);
			// The value text box is anchored at the right canvas edge with a width of twice the
			// distance from the bar centre to that edge, and is measured for wrapping within that
			// width.
			float fActualTextWidth = tmpColorbarX + fLabelWidth + fBenchmarkTan + colorbarWidth / 2;
			float coloarBarTitleWidth = (iCanvasWidth - fActualTextWidth) * 2;
			float titleFontheight = tmpGraphics.MeasureString(strActualValue, fontTitle, (int)coloarBarTitleWidth).Height;
			float titleFontheightOne = tmpGraphics.MeasureString(strActualValue, fontTitle).Height;
			RectangleF rect = default(RectangleF);
			rect.X = iCanvasWidth - coloarBarTitleWidth;
			// The value text sits one line height plus 2 pixels above the bar top, so it moves up
			// with the bar.
			rect.Y = (float)(dblBarTop - titleFontheightOne - 2);
			rect.Width = iCanvasWidth - rect.X;
			rect.Height = titleFontheight;
			StringFormat frmt = new StringFormat();
			frmt.Alignment = StringAlignment.Center;
			if (!m_bPrivateIndicator && !m_bPrivateMetric)
			{
				tmpGraphics.DrawString(strActualValue, fontTitle, fontBrushRed, rect, frmt);
			}

			DrawFramedImage(canvas, m_sTitle, fontImg, fontBrush);
			canvas.Dispose();
			canvas = null;
			brushUp.Dispose();
			brushUp = null;
			tmpGraphics.Dispose();
			tmpGraphics = null;
			tmpColorbarGraphic.Dispose();
			tmpColorbarGraphic = null;
			tmpColorbarCanvas.Dispose();
			tmpColorbarCanvas = null;
			fontTitle.Dispose();
			fontTitle = null;
		}

		/// <summary>
		/// Hand-drawn bar chart for group members. It measures the title and one legend row per
		/// member, sizes the plot by the legend position, draws the legend into its own bitmap,
		/// then the value axis, optional grid lines and one bar per member with its value above it.
		/// It builds an HTML map with one rectangle per bar.
		/// </summary>
		private void RenderBarChart()
		{
			Font fontTitle = new Font("Microsoft Sans Serif", (float)(m_nTitleFontSize * 0.8), m_nTitleFontBold == 0 ? FontStyle.Regular : FontStyle.Bold);
			Brush brushTitle = new SolidBrush(m_colorTitleText);
			Image canvas = new Bitmap(m_nWidth, m_nHeight);
			Graphics tmpGraphics = Graphics.FromImage(canvas);
			tmpGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			LinearGradientBrush gBrush = new LinearGradientBrush(new Rectangle(0, 0, m_nWidth, m_nHeight), gradientColorLight, m_colorBackground, LinearGradientMode.Vertical);
			tmpGraphics.FillRectangle(gBrush, 0, 0, m_nWidth, m_nHeight);

			// Measure Title
			SizeF titleSize = tmpGraphics.MeasureString(m_sTitle, fontTitle);

			// Measure Legend
			Font fontLegend = new Font("Microsoft Sans Serif", (float)(m_nLegendFontSize * 0.8));
			Brush brushLegend = new SolidBrush(m_colorText);
			float fLegendColWidth = 20;
			float fLegendRowHeight = fontLegend.GetHeight();
			float fDeltaW = 5;
			float fLegendWidth = 0;
			float fLegendHeight = 0;
			// Each legend row is a 20-pixel swatch, a 5-pixel gap, the name and another 5-pixel
			// gap. The widest row sets the legend width, and each row adds its height plus 5.
			foreach (string indicatorName in m_listGroupIndicators)
			{
				string legendText;
				if (m_mapIndicatorNames is object && m_mapIndicatorNames.ContainsKey(indicatorName))
				{
					legendText = m_mapIndicatorNames[indicatorName];
				}
				else
				{
					legendText = "";
				}

				var legendSize = tmpGraphics.MeasureString(legendText, fontLegend);
				float tmpLewidth = fLegendColWidth + fDeltaW + legendSize.Width + fDeltaW;
				if (fLegendWidth < tmpLewidth)
					fLegendWidth = tmpLewidth;
				fLegendHeight = fLegendHeight + fLegendRowHeight + fDeltaW;
			}

			// New Bar Canvas
			float fChartSizeWidth = 0;
			float fChartSizeHeight = 0;
			// Top and bottom legends leave the full width; left, right and any other position take
			// the legend width plus a 5-pixel gap.
			switch (m_nLegendPosition)
			{
				case 2: // Top
				case 3: // Bottom
					{
						fChartSizeWidth = m_nWidth;
						break;
					}

				case 0: // Left
				case 1: // Right
				default:
					{
						fChartSizeWidth = m_nWidth - fLegendWidth - fDeltaW;
						break;
					}
			}

			// Height is the canvas height minus the title and two 5-pixel margins, and top or
			// bottom legends also subtract their own height.
			switch (m_nLegendPosition)
			{
				case 2: // Top
				case 3: // Bottom
					{
						fChartSizeHeight = m_nHeight - titleSize.Height - fDeltaW * 2 - fLegendHeight;
						break;
					}

				case 0: // Left
				case 1: // Right
				default:
					{
						fChartSizeHeight = m_nHeight - titleSize.Height - fDeltaW * 2;
						break;
					}
			}

			// Draw Legend
			if (fLegendWidth > 0 && fLegendHeight > 0)
			{
				// No members means a zero-sized legend, so the whole legend, plot and map step is
				// skipped and only the framed background is produced.
				Image legendBrush = new Bitmap((int)fLegendWidth, (int)fLegendHeight);
				Graphics legendGraphics = Graphics.FromImage(legendBrush);
				legendGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
				legendGraphics.FillRectangle(gBrush, 0, 0, fLegendWidth, fLegendHeight);
				float lgdX = 0;
				float lgdY = 0;
				for (int t = 0; t < m_listGroupIndicators.Count; t++)
				{
					string indicatorKey = m_listGroupIndicators[t];
					string groupIndicatorValueColors = "";
					if (m_listGroupIndicatorsValueColors is object && m_listGroupIndicatorsValueColors.Count > t)
					{
						groupIndicatorValueColors = m_listGroupIndicatorsValueColors[t];
					}
					else
					{
						groupIndicatorValueColors = "#2f3293";
					}

					string groupIndicatorValueImg = "";
					if (m_listGroupIndicatorsValueImgs is object && m_listGroupIndicatorsValueImgs.Count > t)
					{
						groupIndicatorValueImg = m_listGroupIndicatorsValueImgs[t];
					}
					else
					{
						groupIndicatorValueImg = "colorbar_1";
					}

					// Image swatches come from resources named by the image list with ".jpg"
					// dropped, or colorbar_1 when the entry is empty. Colour swatches default to
					// #2f3293.
					if (m_bUserBarImage)
					{
						object tGroupBrushBackground = null;
						if (groupIndicatorValueImg.Length <= 0)
						{
							tGroupBrushBackground = Resource1.ResourceManager.GetObject("colorbar_1", Resource1.Culture);
						}
						else
						{
							// Check if there is a jpg extension; remove it for Ressource naming sake
							var sBgFilename = groupIndicatorValueImg.ToLower().Replace(".jpg", "");
							tGroupBrushBackground = Resource1.ResourceManager.GetObject(sBgFilename, Resource1.Culture);
						}

						var brColorBar = (Bitmap)tGroupBrushBackground;
						legendGraphics.DrawImage(brColorBar, lgdX, lgdY, fLegendColWidth, fLegendRowHeight);
					}
					else
					{
						if (groupIndicatorValueColors is null || groupIndicatorValueColors.Length <= 0)
							groupIndicatorValueColors = "#2f3293";
						var sc = ColorTranslator.FromHtml(groupIndicatorValueColors);
						Brush scBorder = new SolidBrush(sc);
						legendGraphics.FillRectangle(scBorder, lgdX, lgdY, fLegendColWidth, fLegendRowHeight);
					}

					lgdX = lgdX + fLegendColWidth + fDeltaW; //'colors
					string legendText;
					if (m_mapIndicatorNames is object && m_mapIndicatorNames.ContainsKey(indicatorKey))
					{
						legendText = m_mapIndicatorNames[indicatorKey];
					}
					else
					{
						legendText = indicatorKey;
					}

					// Draw legend text
					legendGraphics.DrawString(legendText, fontLegend, brushLegend, lgdX, lgdY);
					lgdX = 0;
					lgdY = lgdY + fLegendRowHeight + fDeltaW;
				}

				// Draw Bar Chart
				float fPosX = 0;
				float fPosY = 0;
				float barMarginX = 0;
				float barMarginY = 0;
				float frameOffsetX = 0;
				float frameOffsetY = 0;
				// Map coordinates must refer to the framed image, so the frame's top-left corner
				// size is added to every area along with the plot's own margin.
				if (m_bitmapFrameTopLeft is object)
				{
					frameOffsetX += m_bitmapFrameTopLeft.Width;
					frameOffsetY += m_bitmapFrameTopLeft.Height;
				}

				// Each legend position computes a start point and then clamps it inside the
				// canvas. The bar margin records where the plot bitmap will be drawn, for use in
				// the map coordinates.
				switch (m_nLegendPosition)
				{
					// TOP
					case 2:
						{
							fPosY = fPosY + 2 * fDeltaW + titleSize.Height;
							fPosX = (m_nWidth - fLegendWidth) / 2;
							if (fPosX + fLegendWidth > m_nWidth)
								fPosX = m_nWidth - fLegendWidth;
							if (fPosX < 0)
								fPosX = fDeltaW;
							if (fPosY + fLegendHeight > m_nHeight)
								fPosY = m_nHeight - fLegendHeight;
							if (fPosY < 0)
								fPosY = 0;
							barMarginX = 0;
							barMarginY = fPosY + fLegendHeight + fDeltaW;
							break;
						}

					// BOTTOM
					case 3:
						{
							fPosX = (m_nWidth - fLegendWidth) / 2;
							fPosY = fDeltaW + titleSize.Height + fDeltaW + fChartSizeHeight + fDeltaW;
							if (fPosX + fLegendWidth > m_nWidth)
								fPosX = m_nWidth - fLegendWidth;
							if (fPosX < 0)
								fPosX = fDeltaW;
							if (fPosY + fLegendHeight > m_nHeight)
								fPosY = m_nHeight - fLegendHeight;
							if (fPosY < 0)
								fPosY = 0;
							barMarginX = 0;
							barMarginY = fDeltaW + titleSize.Height + fDeltaW;
							break;
						}
					// Right
					case 1:
						{
							fPosX = fChartSizeWidth + fDeltaW;
							fPosY = 2 * fDeltaW + titleSize.Height;
							if (fPosX + fLegendWidth > m_nWidth)
								fPosX = m_nWidth - fLegendWidth;
							if (fPosX < 0)
								fPosX = fDeltaW;
							if (fPosY + fLegendHeight > m_nHeight)
								fPosY = m_nHeight - fLegendHeight;
							if (fPosY < 0)
								fPosY = 0;
							barMarginX = 0;
							barMarginY = fDeltaW + titleSize.Height + fDeltaW;
							break;
						}
					// Left
					case 0:
					default:
						{
							fPosX = fDeltaW;
							fPosY = 2 * fDeltaW + titleSize.Height;
							if (fPosX + fLegendWidth > m_nWidth)
								fPosX = m_nWidth - fLegendWidth;
							if (fPosX < 0)
								fPosX = fDeltaW;
							if (fPosY + fLegendHeight > m_nHeight)
								fPosY = m_nHeight - fLegendHeight;
							if (fPosY < 0)
								fPosY = 0;
							barMarginX = fPosX + fLegendWidth + fDeltaW;
							barMarginY = fDeltaW + titleSize.Height + fDeltaW;
							break;
						}
				}

				if (!m_bPrivateIndicator && !m_bPrivateMetric)
				{
					tmpGraphics.DrawImage(legendBrush, fPosX, fPosY);
				}

				// Draw Gride and pie
				Image barBrush = new Bitmap((int)fChartSizeWidth, (int)fChartSizeHeight);
				Graphics barGraphics = Graphics.FromImage(barBrush);
				barGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
				Font fontGride = new Font("Microsoft Sans Serif", 8f);
				barGraphics.FillRectangle(gBrush, 0, 0, fChartSizeWidth, fChartSizeHeight);

				// Calculate Line's Max Value Width
				float iLabelWidth = 0;
				SizeF axisLabelSize;
				axisLabelSize = new SizeF();
				// Finds the widest axis label from the minimum to the maximum, though
				// axisLabelSize keeps the size of the last label measured, which is the one the
				// layout uses.
				for (double d = m_fMinValue; d <= m_fMaxValue; d += m_fTicDelta)
				{
					string strValue = string.Format("{0}", d);
					axisLabelSize = barGraphics.MeasureString(strValue, fontGride);
					if (iLabelWidth < axisLabelSize.Width)
						iLabelWidth = axisLabelSize.Width;
				}

				// The axis spans the plot height less two label heights, divided into (max − min)
				// / step + 1 intervals. Example: 200 − 30 = 170 pixels over 11 intervals for a 0
				// to 50 scale with step 5 gives about 15.5 pixels per tick.
				float iAxisLineX = fChartSizeHeight - 2 * axisLabelSize.Height;
				int iTicNum = (int)((m_fMaxValue - m_fMinValue) / m_fTicDelta) + 1;
				float iTicGap = iAxisLineX / iTicNum;
				Pen lp = new Pen(brushLegend);
				PointF pa = default(PointF);
				PointF pb = default(PointF);
				PointF pc = default(PointF);
				pa.X = axisLabelSize.Width + 1;
				pa.Y = iAxisLineX - axisLabelSize.Height / 2;
				pb.X = pa.X;
				pb.Y = 0;
				pc.X = fChartSizeWidth;
				pc.Y = pa.Y;
				barGraphics.DrawLine(lp, pa, pb);
				barGraphics.DrawLine(lp, pa, pc);
				fPosX = 0;
				fPosY = pa.Y;
				var formatInstance = new StringFormat();
				formatInstance.Alignment = StringAlignment.Far;
				Color tmpLpColor = ColorTranslator.FromHtml("#CECECE");
				Brush tmpLPBrush = new SolidBrush(tmpLpColor);
				Pen tmpLP = new Pen(tmpLPBrush);
				string strValue1;
				RectangleF rect;
				PointF ct1, ct2;
				// Labels climb from the baseline one tick gap at a time; grid lines are drawn at
				// every tick except the minimum, which is the axis itself.
				for (double d = m_fMinValue; d <= m_fMaxValue; d += m_fTicDelta)
				{
					strValue1 = string.Format("{0}", d);
					rect = new RectangleF(fPosX, fPosY - axisLabelSize.Height / 2, axisLabelSize.Width, axisLabelSize.Height);
					barGraphics.DrawString(strValue1, fontGride, brushLegend, rect, formatInstance);
					if (m_bBarGridOn && d != m_fMinValue)
					{
						ct1 = new PointF(pa.X, fPosY);
						ct2 = new PointF(pc.X, fPosY);
						barGraphics.DrawLine(tmpLP, ct1, ct2);
					}

					fPosY = fPosY - iTicGap;
				}

				// Pixels per value unit: 15.5 per 5-unit tick is 3.1, so a value of 20 draws a bar
				// about 62 pixels tall, capped at the axis height.
				float fTicHeight = (float)(iTicGap / m_fTicDelta);
				fPosX = pa.X + 3;
				fPosY = pa.Y;
				string barClickMap = "";
				for (int g = 0; g < m_listGroupIndicators.Count; g++)
				{
					string indicatorKey = m_listGroupIndicators[g];
					if (indicatorKey is null)
					{
						indicatorKey = "";
					}

					if (m_mapIndicatorValues is object && m_mapIndicatorValues.ContainsKey(indicatorKey))
					{
						string strValue = m_mapIndicatorValues[indicatorKey];
						double fValue = double.Parse(strValue);
						float fGroupBarHeight = (float)((fValue - m_fMinValue) * fTicHeight);
						if (fGroupBarHeight > pa.Y)
							fGroupBarHeight = pa.Y;
						PointF barTopLeft = new PointF(fPosX, fPosY - fGroupBarHeight);
						PointF barBottomRight = new PointF(fPosX + m_nBarWidth, fPosY);
						// Clamps keep the bar corners inside the plot; bars past the right edge
						// collapse onto it.
						if (barTopLeft.Y < 0)
							barTopLeft.Y = 0;
						if (barBottomRight.Y < 0)
							barBottomRight.Y = 0;
						if (barTopLeft.X > fChartSizeWidth)
							barTopLeft.X = fChartSizeWidth;
						if (barBottomRight.X > fChartSizeWidth)
							barBottomRight.X = fChartSizeWidth;
						var barArea = new RectangleF(barTopLeft.X, barTopLeft.Y, m_nBarWidth, fGroupBarHeight);

						// Bar image
						if (m_bUserBarImage && m_listGroupIndicatorsValueImgs.Count > g)
						{
							// Fill order: member image when images are on and the list has an
							// entry, otherwise colorbar_1; with images off, the member colour or
							// #2f3293. An image name with no resource draws nothing.
							object tGroupBrushBackground = null;
							string groupIndicatorValueImg = m_listGroupIndicatorsValueImgs[g];
							if (groupIndicatorValueImg is null || groupIndicatorValueImg.Length <= 0)
							{
								tGroupBrushBackground = Resource1.ResourceManager.GetObject("colorbar_1", Resource1.Culture);
							}
							else
							{
								// Check if there is a jpg extension; remove it for Ressource naming sake
								var sBgFilename = groupIndicatorValueImg.ToLower().Replace(".jpg", "");
								tGroupBrushBackground = Resource1.ResourceManager.GetObject(sBgFilename, Resource1.Culture);
							}

							if (tGroupBrushBackground is object)
							{
								var brColorBar = (Bitmap)tGroupBrushBackground;
								barGraphics.DrawImage(brColorBar, barArea);
							}
						}
						else if (m_bUserBarImage && m_listGroupIndicatorsValueImgs.Count <= g)
						{
							object tGroupBrushBackground = null;
							tGroupBrushBackground = Resource1.ResourceManager.GetObject("colorbar_1", Resource1.Culture);
							if (tGroupBrushBackground is object)
							{
								var brColorBar = (Bitmap)tGroupBrushBackground;
								barGraphics.DrawImage(brColorBar, barArea);
							}
						}
						else if (m_listGroupIndicatorsValueColors.Count > g)
						{
							string groupIndicatorValueColors = m_listGroupIndicatorsValueColors[g];
							if (groupIndicatorValueColors is null || groupIndicatorValueColors.Length <= 0)
								groupIndicatorValueColors = "#2f3293";
							var scBorder = ColorTranslator.FromHtml(groupIndicatorValueColors);
							Brush scbBrush = new SolidBrush(scBorder);
							barGraphics.FillRectangle(scbBrush, barArea);
						}
						else if (m_listGroupIndicatorsValueColors.Count <= g)
						{
							string groupIndicatorValueColors = "#2f3293";
							var scBorder = ColorTranslator.FromHtml(groupIndicatorValueColors);
							Brush scbBrush = new SolidBrush(scBorder);
							barGraphics.FillRectangle(scbBrush, barArea);
						}

						// Memure bar value
						var barValueSize = barGraphics.MeasureString(strValue, fontGride);
						RectangleF barValueRect = default(RectangleF);
						float barValX = barArea.X + barArea.Width / 2 - barValueSize.Width / 2;
						float barValY = barArea.Y - 1 - barValueSize.Height;
						barValueRect.X = barValX;
						barValueRect.Y = barValY;
						barValueRect.Width = barValueSize.Width;
						barValueRect.Height = barValueSize.Height;

						// Draw bar value
						barGraphics.DrawString(strValue, fontGride, brushLegend, barValueRect);
						string clickThruArea = "";
						string indicatorDesc = null;

						// Load click thru and indicator desc
						switch (m_eDashboardType)
						{
							// The link comes from the mobile or standard map according to the page
							// type; a member without an entry gets an area with no href.
							case DashboardPageType.DSPType_MobileDevice:
								{
									if (m_mapIndicatorClickThruMobiles is object && m_mapIndicatorClickThruMobiles.ContainsKey(indicatorKey))
									{
										clickThruArea = m_mapIndicatorClickThruMobiles[indicatorKey];
									}

									break;
								}

							default:
								{
									if (m_mapIndicatorClickThrus is object && m_mapIndicatorClickThrus.ContainsKey(indicatorKey))
									{
										clickThruArea = m_mapIndicatorClickThrus[indicatorKey];
									}

									break;
								}
						}

						// Always load the indicator description for alt tooltip
						if (m_mapIndicatorDescriptions is object && m_mapIndicatorDescriptions.ContainsKey(indicatorKey))
						{
							indicatorDesc = m_mapIndicatorDescriptions[indicatorKey];
						}

						// If description not configured, revert to name
						if (indicatorDesc is null && m_mapIndicatorNames.ContainsKey(indicatorKey))
						{
							// The description falls back to the member's name, then to an empty
							// string.
							indicatorDesc = m_mapIndicatorNames[indicatorKey];
						}

						if (indicatorDesc is null)
						{
							indicatorDesc = "";
						}

						// The link and alt text pass through EncodeAttribute so quotes and angle
						// brackets cannot break the area tag.
						if (clickThruArea.Length > 0)
						{
							barClickMap = barClickMap + string.Format("\r\n<area shape=\"rect\" coords=\"{0},{1},{2},{3}\" href=\"{4}\" alt=\"{5}\"/>", barTopLeft.X + barMarginX + frameOffsetX, barTopLeft.Y + barMarginY + frameOffsetY, barBottomRight.X + barMarginX + frameOffsetX, barBottomRight.Y + barMarginY + frameOffsetY, EncodeAttribute(clickThruArea), EncodeAttribute(indicatorDesc));
						}
						else
						{
							barClickMap = barClickMap + string.Format("\r\n<area shape=\"rect\" coords=\"{0},{1},{2},{3}\" alt=\"{4}\"/>", barTopLeft.X + barMarginX + frameOffsetX, barTopLeft.Y + barMarginY + frameOffsetY, barBottomRight.X + barMarginX + frameOffsetX, barBottomRight.Y + barMarginY + frameOffsetY, EncodeAttribute(indicatorDesc));
						}
					}

					// The x position advances for every member, including those with no value,
					// which leaves a gap where such a bar would be.
					fPosX += m_nBarWidth + m_nBarPieSpacer;
				}

				// The placeholder covers the whole canvas. The map is still assembled below from
				// the bar positions computed above.
				if (m_bPrivateIndicator)
				{
					DrawPrivateIndicator(tmpGraphics, canvas.Width, canvas.Height);
				}
				else if (m_bPrivateMetric)
				{
					DrawPrivateMetric(tmpGraphics, canvas.Width, canvas.Height);
				}
				else
				{
					tmpGraphics.DrawImage(barBrush, barMarginX, barMarginY);
				}

				// Append map for bar chart
				m_sClickMapHTML = string.Format("\r\n<map name=\"{0}\" id=\"{1}\">", EncodeAttribute(m_sIndicatorID), EncodeAttribute(m_sIndicatorID)) + barClickMap + "\r\n</map>";
			}

			DrawFramedImage(canvas, m_sTitle, fontTitle, brushTitle);
			tmpGraphics.Dispose();
			tmpGraphics = null;
			canvas.Dispose();
			canvas = null;
		}

		/// <summary>
		/// Builds a column or horizontal bar chart with the charting control: one point per
		/// non-empty member key, colored from the value color list (default #2f3293), with a custom
		/// legend entry per member showing its value. The y axis runs from m_fMinValue to the
		/// largest member value rounded up. After painting, the control's map areas are turned into
		/// an HTML map shifted by the frame.
		/// </summary>
		private void RenderMSBarChart()
		{
			Image canvas = new Bitmap(m_nWidth, m_nHeight);
			var canvasGraphics = Graphics.FromImage(canvas);
			var canvasRectangle = new Rectangle(0, 0, m_nWidth, m_nHeight);

			// Load Chart Data
			if (m_bPrivateIndicator)
			{
				DrawPrivateIndicator(canvasGraphics, canvas.Width, canvas.Height);
			}
			else if (m_bPrivateMetric)
			{
				DrawPrivateMetric(canvasGraphics, canvas.Width, canvas.Height);
			}
			else
			{
				var dataChart = new Chart();
				dataChart.AntiAliasing = AntiAliasingStyles.All;
				dataChart.Series.Add(new Series("barChartData"));
				dataChart.Legends.Add(new Legend("barChartLegend"));
				dataChart.ChartAreas.Add(new ChartArea("barChartArea"));
				dataChart.Series["barChartData"].ChartType = m_bCompoundIndicatorBarHorizontal ? SeriesChartType.Bar : SeriesChartType.Column;
				dataChart.Series["barChartData"].IsVisibleInLegend = false;

				// Drawing style
				if (m_bUserBarImage)
				{
					dataChart.Series["barChartData"]["DrawingStyle"] = "Cylinder";
				}

				// The scale maximum restarts at 0 and grows to the largest member value. If no
				// value is positive, SetStartEndAndGridIntervalValues falls back to 0 to 50 with
				// steps 10 and 5.
				m_fMaxValue = 0;
				string culture = System.Globalization.CultureInfo.CurrentCulture.ToString();
				for (int i1 = 0, loopTo = m_listGroupIndicators.Count - 1; i1 <= loopTo; i1++)
				{
					var indicatorKey = m_listGroupIndicators[i1];
					if (!string.IsNullOrEmpty(indicatorKey))
					{
						string groupName = indicatorKey;
						double groupValue = 0;
						if (m_mapIndicatorNames is object && m_mapIndicatorNames.ContainsKey(indicatorKey))
						{
							groupName = m_mapIndicatorNames[indicatorKey];
						}

						if (m_mapIndicatorValues is object && m_mapIndicatorValues.ContainsKey(indicatorKey))
						{
							// One value containing '.' switches the whole series to labels with
							// thousands separators and two decimals.
							if (m_mapIndicatorValues[indicatorKey].Contains(".") && dataChart.Series["barChartData"].LabelFormat != "{#,0.00}")
							{
								dataChart.Series["barChartData"].LabelFormat = "{#,0.00}";
							}

							groupValue = double.Parse(m_mapIndicatorValues[indicatorKey]);
							if (groupValue > m_fMaxValue)
								m_fMaxValue = groupValue;
						}

						string legendName = groupName;
						// Legend text is the name followed by the value, either as currency, as
						// two decimals when the raw text has '.', or as the bare number.
						if (m_bShowCurrency)
						{
							legendName = legendName + " " + MxDouble.ToCurrencyString(groupValue, culture, m_sCorporateCurrencyPrefix);
						}
						else if (m_mapIndicatorValues.ContainsKey(indicatorKey) && m_mapIndicatorValues[indicatorKey].Contains("."))
						{
							legendName = legendName + " " + string.Format("{0:F2}", groupValue);
						}
						else
						{
							legendName = legendName + " " + groupValue;
						}

						dataChart.Series["barChartData"].Points.AddXY(groupName, groupValue);
						var point = dataChart.Series["barChartData"].Points[(dataChart.Series["barChartData"].Points.Count - 1)];
						var pointColor = ColorTranslator.FromHtml("#2f3293");
						if (m_listGroupIndicatorsValueColors.Count > i1 && !string.IsNullOrEmpty(m_listGroupIndicatorsValueColors[i1]))
						{
							pointColor = ColorTranslator.FromHtml(m_listGroupIndicatorsValueColors[i1]);
						}

						point.Color = pointColor;
						point.IsValueShownAsLabel = true;
						// The tooltip carries the display name; the map step below finds this
						// point's areas by matching that tooltip.
						point.ToolTip = groupName;

						// Custom legend
						var legend = new LegendItem();
						legend.Color = point.Color;
						legend.Name = legendName;
						dataChart.Legends["barChartLegend"].CustomItems.Add(legend);
					}
				}

				// Set chart options
				dataChart.BackGradientStyle = GradientStyle.TopBottom;
				dataChart.BackColor = gradientColorLight;
				dataChart.BackSecondaryColor = m_colorBackground;
				dataChart.ChartAreas["barChartArea"].BackColor = Color.White;
				dataChart.ChartAreas["barChartArea"].AxisX.MajorGrid.Enabled = false;
				dataChart.ChartAreas["barChartArea"].AxisX.MinorGrid.Enabled = false;
				double fTicDelta = 0;
				double fTicDeltaMinor = 0;
				// The axis interval below uses the steps computed by this call, held in these
				// locals.
				SetStartEndAndGridIntervalValues(ref m_fMaxValue, ref fTicDelta, ref fTicDeltaMinor);
				// Example: a largest member of 37 gives an axis from 0 to 50 with major step 5 and
				// minor step 1.
				dataChart.ChartAreas["barChartArea"].AxisY.Minimum = m_fMinValue;
				dataChart.ChartAreas["barChartArea"].AxisY.Maximum = m_fMaxValue;
				dataChart.ChartAreas["barChartArea"].AxisY.Interval = fTicDelta;
				// Grid lines appear only when the grid is switched on and the matching interval is
				// positive. A minor step of 0 from SetStartEndAndGridIntervalValues therefore
				// hides the minor grid.
				dataChart.ChartAreas["barChartArea"].AxisY.MajorGrid.Enabled = m_bBarGridOn && fTicDelta > 0;
				dataChart.ChartAreas["barChartArea"].AxisY.MajorGrid.Interval = fTicDelta;
				dataChart.ChartAreas["barChartArea"].AxisY.MinorGrid.Enabled = m_bBarGridOn && fTicDeltaMinor > 0;
				dataChart.ChartAreas["barChartArea"].AxisY.MinorGrid.Interval = fTicDeltaMinor;
				dataChart.ChartAreas["barChartArea"].AxisX.Interval = 1;
				dataChart.ChartAreas["barChartArea"].AxisX.IsLabelAutoFit = true;
				dataChart.ChartAreas["barChartArea"].AxisX.LabelAutoFitStyle = LabelAutoFitStyles.LabelsAngleStep30;
				dataChart.Legends["barChartLegend"].Enabled = m_bCompoundIndicatorDisplayLegend;
				dataChart.Legends["barChartLegend"].BackColor = Color.Transparent;
				dataChart.Legends["barChartLegend"].ForeColor = m_colorText;
				var tmpFont = new Font("Microsoft Sans Serif", m_nLegendFontSize);
				dataChart.Legends["barChartLegend"].Font = tmpFont;

				// Set legend position
				switch (m_nLegendPosition)
				{
					// Positions other than 0 to 3 leave the legend docked where the control places
					// it by default.
					case 0:
						{
							dataChart.Legends["barChartLegend"].Docking = Docking.Left;
							break;
						}

					case 1:
						{
							dataChart.Legends["barChartLegend"].Docking = Docking.Right;
							break;
						}

					case 2:
						{
							dataChart.Legends["barChartLegend"].Docking = Docking.Top;
							dataChart.Legends["barChartLegend"].Alignment = StringAlignment.Center;
							break;
						}

					case 3:
						{
							dataChart.Legends["barChartLegend"].Docking = Docking.Bottom;
							dataChart.Legends["barChartLegend"].Alignment = StringAlignment.Center;
							break;
						}
				}

				// Global Area Options
				dataChart.ChartAreas["barChartArea"].Area3DStyle.Enable3D = m_bCompoundIndicator3D;
				// The chart is painted straight onto the canvas at the full canvas size, so no
				// separate plot bitmap or margins are involved.
				dataChart.Paint(canvasGraphics, canvasRectangle);
				string myHtmlMap = "";
				float canvasOffsetX = 0;
				float canvasOffsetY = 0;
				// Offsets for the map: frame top-left size, plus the header height added to each y
				// below.
				if (m_bitmapFrameTopLeft is object)
				{
					canvasOffsetX = canvasOffsetX + m_bitmapFrameTopLeft.Width;
					canvasOffsetY = canvasOffsetY + m_bitmapFrameTopLeft.Height;
				}

				for (int i = 0, loopTo1 = m_listGroupIndicators.Count - 1; i <= loopTo1; i++)
				{
					string indicatorKey = m_listGroupIndicators[i];
					if (!string.IsNullOrEmpty(indicatorKey))
					{
						string cilckThruArea = "";
						string indicatorDesc = "";
						string indicatorName = indicatorKey;
						if (m_mapIndicatorClickThrus is object && m_mapIndicatorClickThrus.ContainsKey(indicatorKey))
						{
							cilckThruArea = m_mapIndicatorClickThrus[indicatorKey];
						}

						// Always load the indicator description for alt tooltip
						if (m_mapIndicatorDescriptions is object && m_mapIndicatorDescriptions.ContainsKey(indicatorKey))
						{
							indicatorDesc = m_mapIndicatorDescriptions[indicatorKey];
						}
						else if (m_mapIndicatorNames.ContainsKey(indicatorKey))
						{
							indicatorDesc = m_mapIndicatorNames[indicatorKey];
						}

						if (m_mapIndicatorNames is object && m_mapIndicatorNames.ContainsKey(indicatorKey))
						{
							indicatorName = m_mapIndicatorNames[indicatorKey];
						}

						cilckThruArea = EncodeAttribute(cilckThruArea);
						indicatorDesc = EncodeAttribute(indicatorDesc);
						float[] coords = null, coords2 = null, coords3 = null;
						// In 2D a member is matched by tooltip to its single rectangle area. In 3D
						// up to three polygon areas with that tooltip are taken, in the order the
						// control lists them.
						foreach (MapArea map in dataChart.MapAreas)
						{
							if (map.ToolTip == indicatorName && !m_bCompoundIndicator3D && map.Shape == MapAreaShape.Rectangle)
							{
								coords = map.Coordinates;
								break;
							}
							else if (map.ToolTip == indicatorName && m_bCompoundIndicator3D && map.Shape == MapAreaShape.Polygon)
							{
								if (coords is null)
								{
									coords = map.Coordinates;
								}
								else if (coords2 is null)
								{
									coords2 = map.Coordinates;
								}
								else
								{
									coords3 = map.Coordinates;
									break;
								}
							}
						}

						if (coords is object)
						{
							if (!m_bCompoundIndicator3D)
							{
								// Area coordinates are treated as percentages of the chart size;
								// for example, 25 on a 400-pixel width becomes 100, plus the
								// frame's left width. Each y also adds the top-left height and the
								// header band.
								float x1 = coords[0] / 100f * m_nWidth + canvasOffsetX;
								float y1 = coords[1] / 100f * m_nHeight + canvasOffsetY + m_bitmapFrameHeader.Height;
								float x2 = coords[2] / 100f * m_nWidth + canvasOffsetX;
								float y2 = coords[3] / 100f * m_nHeight + canvasOffsetY + m_bitmapFrameHeader.Height;
								if (!string.IsNullOrEmpty(cilckThruArea))
								{
									myHtmlMap = myHtmlMap + string.Format("\r\n<area shape=\"rect\" coords=\"{0},{1},{2},{3}\" href=\"{4}\" alt=\"{5}\"/>", x1, y1, x2, y2, cilckThruArea, indicatorDesc);
								}
								else
								{
									myHtmlMap = myHtmlMap + string.Format("\r\n<area shape=\"rect\" coords=\"{0},{1},{2},{3}\" alt=\"{4}\"/>", x1, y1, x2, y2, indicatorDesc);
								}
							}
							else
							{
								string coordsOneString = "";
								string coordsTwoString = "";
								string coordsThreeString = "";
								// Each polygon becomes a flat "x,y,x,y" list; the trailing comma
								// is trimmed before use.
								for (int i2 = 0, loopTo2 = coords.Length - 1; i2 <= loopTo2; i2 += 2)
								{
									float x1tmp = coords[i2] / 100f * m_nWidth + canvasOffsetX;
									float y1tmp = coords[i2 + 1] / 100f * m_nHeight + canvasOffsetY + m_bitmapFrameHeader.Height;
									coordsOneString = coordsOneString + string.Format("{0},{1},", x1tmp, y1tmp);
								}

								coordsOneString = coordsOneString.TrimEnd(",".ToCharArray());
								if (coords2 is object)
								{
									for (int i3 = 0, loopTo3 = coords2.Length - 1; i3 <= loopTo3; i3 += 2)
									{
										float x2tmp = coords2[i3] / 100f * m_nWidth + canvasOffsetX;
										float y2tmp = coords2[i3 + 1] / 100f * m_nHeight + canvasOffsetY + m_bitmapFrameHeader.Height;
										coordsTwoString = coordsTwoString + string.Format("{0},{1},", x2tmp, y2tmp);
									}

									coordsTwoString = coordsTwoString.TrimEnd(",".ToCharArray());
								}

								if (coords3 is object)
								{
									for (int i4 = 0, loopTo4 = coords3.Length - 1; i4 <= loopTo4; i4 += 2)
									{
										float x3tmp = coords3[i4] / 100f * m_nWidth + canvasOffsetX;
										float y3tmp = coords3[i4 + 1] / 100f * m_nHeight + canvasOffsetY + m_bitmapFrameHeader.Height;
										coordsThreeString = coordsThreeString + string.Format("{0},{1},", x3tmp, y3tmp);
									}

									coordsThreeString = coordsThreeString.TrimEnd(",".ToCharArray());
								}

								if (!string.IsNullOrEmpty(cilckThruArea))
								{
									myHtmlMap = myHtmlMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" href=\"{1}\" alt=\"{2}\"/>", coordsOneString, cilckThruArea, indicatorDesc);
									if (!string.IsNullOrEmpty(coordsTwoString))
									{
										myHtmlMap = myHtmlMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" href=\"{1}\" alt=\"{2}\"/>", coordsTwoString, cilckThruArea, indicatorDesc);
									}

									if (!string.IsNullOrEmpty(coordsThreeString))
									{
										myHtmlMap = myHtmlMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" href=\"{1}\" alt=\"{2}\"/>", coordsThreeString, cilckThruArea, indicatorDesc);
									}
								}
								else
								{
									myHtmlMap = myHtmlMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" alt=\"{1}\"/>", coordsOneString, indicatorDesc);
									if (!string.IsNullOrEmpty(coordsTwoString))
									{
										myHtmlMap = myHtmlMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" alt=\"{1}\"/>", coordsTwoString, indicatorDesc);
									}

									if (!string.IsNullOrEmpty(coordsThreeString))
									{
										myHtmlMap = myHtmlMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" alt=\"{1}\"/>", coordsThreeString, indicatorDesc);
									}
								}
							}
						}

						// The map is rebuilt from the accumulated areas on every pass, so after
						// the loop it holds the areas of all members.
						m_sClickMapHTML = string.Format("\r\n<map name=\"{0}\" id=\"{1}\">", EncodeAttribute(m_sIndicatorID), EncodeAttribute(m_sIndicatorID));
						m_sClickMapHTML += myHtmlMap;
						// When the indicator has its own link, a rectangle covering the chart
						// below the header is appended after the member areas. Browsers use the
						// first matching area, so member links keep priority over it.
						if (m_mapIndicatorClickThrus is object && m_mapIndicatorClickThrus.ContainsKey(m_sIndicatorID))
						{
							if (!string.IsNullOrEmpty(m_mapIndicatorClickThrus[m_sIndicatorID]))
							{
								float x1tmp = m_nWidth + canvasOffsetX;
								float y1tmp = m_nHeight + canvasOffsetY + m_bitmapFrameHeader.Height;
								string indicatorClickThru = m_mapIndicatorClickThrus[m_sIndicatorID];
								string indicatorOwnDesc = "";
								if (m_mapIndicatorDescriptions is object && m_mapIndicatorDescriptions.ContainsKey(m_sIndicatorID))
								{
									indicatorOwnDesc = m_mapIndicatorDescriptions[m_sIndicatorID];
								}

								m_sClickMapHTML = m_sClickMapHTML + string.Format("\r\n<area shape=\"rect\" coords=\"{0},{1},{2},{3}\"  href=\"{4}\" alt=\"{5}\"/>", 0, m_bitmapFrameHeader.Height, x1tmp, y1tmp, EncodeAttribute(indicatorClickThru), EncodeAttribute(indicatorOwnDesc));
							}
						}

						m_sClickMapHTML += "\r\n</map>";
					}
				}
			}

			// Draw Frame
			var tmpFontTitle = new Font("Microsoft Sans Serif", (float)(m_nTitleFontSize * 0.8), (m_nTitleFontBold == 0 ? FontStyle.Regular : FontStyle.Bold));
			// The title font is 80% of the configured size, bold when IndicatorTitleFontBold is
			// nonzero.
			var tmpBrushTitle = new SolidBrush(m_colorTitleText);
			DrawFramedImage(canvas, m_sTitle, tmpFontTitle, tmpBrushTitle);
			canvasGraphics.Dispose();
			canvasGraphics = null;
			canvas.Dispose();
			canvas = null;
		}

		/// <summary>
		/// Builds a pie chart with the charting control, starting at 270°. Each member becomes a
		/// slice labelled with its name, value and optionally its percentage, colored from the
		/// value color list (default #8ec63f). Depending on the legend position the labels go
		/// inside, outside or into a custom legend, and the control's map areas become an HTML map
		/// shifted by the frame.
		/// </summary>
		private void RenderMSPieChart()
		{
			Image canvas = new Bitmap(m_nWidth, m_nHeight);
			var canvasGraphics = Graphics.FromImage(canvas);
			var canvasRectangle = new Rectangle(0, 0, m_nWidth, m_nHeight);

			// Load Chart Data
			if (m_bPrivateIndicator)
			{
				DrawPrivateIndicator(canvasGraphics, canvas.Width, canvas.Height);
			}
			else if (m_bPrivateMetric)
			{
				DrawPrivateMetric(canvasGraphics, canvas.Width, canvas.Height);
			}
			else
			{
				var dataChart = new Chart();
				dataChart.AntiAliasing = AntiAliasingStyles.All;
				dataChart.Series.Add(new Series("pieChartData"));
				dataChart.Legends.Add(new Legend("pieChartLegend"));
				dataChart.ChartAreas.Add(new ChartArea("pieChartArea"));
				dataChart.Series["pieChartData"].ChartType = SeriesChartType.Pie;
				dataChart.Series["pieChartData"].IsVisibleInLegend = false;
				dataChart.Series["pieChartData"]["PieStartAngle"] = "270";

				// Drawing style
				if (m_bUserBarImage)
				{
					dataChart.Series["pieChartData"]["PieDrawingStyle"] = "SoftEdge";
				}

				// Total of all member values, summed as float and used only for the percentages.
				// Members without a value add nothing.
				float fTotalValue = 0;
				for (int r = 0, loopTo = m_listGroupIndicators.Count - 1; r <= loopTo; r++)
				{
					string indicatorKey = m_listGroupIndicators[r];
					if (m_mapIndicatorValues.ContainsKey(indicatorKey))
					{
						fTotalValue = fTotalValue + float.Parse(m_mapIndicatorValues[indicatorKey]);
					}
				}

				SortedList<string, string> pieItems = new SortedList<string, string>();
				string culture = System.Globalization.CultureInfo.CurrentCulture.ToString();
				for (int t = 0, loopTo1 = m_listGroupIndicators.Count - 1; t <= loopTo1; t++)
				{
					string indicatorKey = m_listGroupIndicators[t];
					string indicatorName = indicatorKey;
					if (m_mapIndicatorNames is object && m_mapIndicatorNames.ContainsKey(indicatorKey))
					{
						indicatorName = m_mapIndicatorNames[indicatorKey];
					}

					float indicatorPer = 0;
					float indicatorValue = 0;
					if (m_mapIndicatorValues.ContainsKey(indicatorKey))
					{
						indicatorValue = float.Parse(m_mapIndicatorValues[indicatorKey]);
						indicatorPer = indicatorValue / fTotalValue;
						// A zero total makes 0 / 0 NaN, which this check resets to 0 so the label
						// shows 0.00%.
						if (indicatorPer.ToString() == "NaN")
						{
							indicatorPer = 0;
						}

						if (m_bShowCurrency)
						{
							indicatorName = indicatorName + " " + MxDouble.ToCurrencyString(indicatorValue, culture, m_sCorporateCurrencyPrefix);
						}
						else if (m_mapIndicatorValues.ContainsKey(indicatorKey) && m_mapIndicatorValues[indicatorKey].Contains("."))
						{
							indicatorName = indicatorName + " " + string.Format("{0:F2}", indicatorValue);
						}
						else
						{
							indicatorName = indicatorName + " " + indicatorValue;
						}
					}

					if (m_bShowValueInLegend)
					{
						// Example: a value of 25 out of a total of 100 gives "Name 25 (25.00%)".
						indicatorName = string.Format("{0} ({1:0.00%})", indicatorName, indicatorPer);
					}

					// The final label per key serves as point label, legend text and tooltip, and
					// the map step looks areas up by this same text.
					pieItems[indicatorKey] = indicatorName;
				}

				for (int i2 = 0, loopTo2 = m_listGroupIndicators.Count - 1; i2 <= loopTo2; i2++)
				{
					string indicatorKey = m_listGroupIndicators[i2];
					if (!string.IsNullOrEmpty(indicatorKey))
					{
						string groupName = indicatorKey;
						double groupValue = 0;
						if (pieItems is object && pieItems.ContainsKey(indicatorKey))
						{
							groupName = pieItems[indicatorKey];
						}

						if (m_mapIndicatorValues is object && m_mapIndicatorValues.ContainsKey(indicatorKey))
						{
							groupValue = double.Parse(m_mapIndicatorValues[indicatorKey]);
						}

						dataChart.Series["pieChartData"].Points.AddXY(groupName, groupValue);
						var point = dataChart.Series["pieChartData"].Points[(dataChart.Series["pieChartData"].Points.Count - 1)];
						var pointColor = ColorTranslator.FromHtml("#8ec63f");
						if (m_listGroupIndicatorsValueColors.Count > i2 && !string.IsNullOrEmpty(m_listGroupIndicatorsValueColors[i2]))
						{
							pointColor = ColorTranslator.FromHtml(m_listGroupIndicatorsValueColors[i2]);
						}

						point.Color = pointColor;
						if (m_bPieSliceSpacerOn)
						{
							point["Exploded"] = "True";
						}

						point.ToolTip = groupName;
						// Position 4 puts labels inside the slices and 6 outside with leader lines
						// in the text color; either leaves the legend without items.
						if (m_nLegendPosition == 4)
						{
							dataChart.Series["pieChartData"]["PieLabelStyle"] = "Inside";
							dataChart.Series["pieChartData"].LabelForeColor = m_colorText;
						}
						else if (m_nLegendPosition == 6)
						{
							dataChart.Series["pieChartData"]["PieLabelStyle"] = "Outside";
							dataChart.Series["pieChartData"]["PieLineColor"] = m_colorText.ToArgb().ToString();
							dataChart.Series["pieChartData"].LabelForeColor = m_colorText;
						}
						else
						{
							dataChart.Series["pieChartData"]["PieLabelStyle"] = "Disabled";

							// Custom legend
							var legend = new LegendItem();
							legend.Color = point.Color;
							// The legend entry takes the point's axis label, which is the label
							// text added with AddXY.
							legend.Name = point.AxisLabel;
							dataChart.Legends["pieChartLegend"].CustomItems.Add(legend);
						}
					}
				}

				// Set chart options
				dataChart.BackGradientStyle = GradientStyle.TopBottom;
				dataChart.BackColor = gradientColorLight;
				dataChart.BackSecondaryColor = m_colorBackground;
				dataChart.ChartAreas["pieChartArea"].BackColor = Color.Transparent;
				dataChart.Legends["pieChartLegend"].BackColor = Color.Transparent;
				dataChart.Legends["pieChartLegend"].ForeColor = m_colorText;
				var tmpFont = new Font("Microsoft Sans Serif", m_nLegendFontSize);
				dataChart.Legends["pieChartLegend"].Font = tmpFont;

				// Set legend position
				switch (m_nLegendPosition)
				{
					case 0:
						{
							dataChart.Legends["pieChartLegend"].Docking = Docking.Left;
							break;
						}

					case 1:
						{
							dataChart.Legends["pieChartLegend"].Docking = Docking.Right;
							break;
						}

					case 2:
						{
							dataChart.Legends["pieChartLegend"].Docking = Docking.Top;
							dataChart.Legends["pieChartLegend"].Alignment = StringAlignment.Center;
							break;
						}

					case 3:
						{
							dataChart.Legends["pieChartLegend"].Docking = Docking.Bottom;
							dataChart.Legends["pieChartLegend"].Alignment = StringAlignment.Center;
							break;
						}

					case 4:
						{
							break;
						}

					case 5:
						{
							break;
						}

					case 6:
						{
							break;
						}
				}

				// Global area options
				dataChart.ChartAreas["pieChartArea"].Area3DStyle.Enable3D = m_bCompoundIndicator3D;
				// The pie is painted straight onto the full canvas, like the bar chart.
				dataChart.Paint(canvasGraphics, canvasRectangle);

				// Load Click thru & tooltip HTML map
				string pieMyHtmlMap = "";
				float pieCanvasOffsetX = 0;
				float pieCanvasOffsetY = 0;
				if (m_bitmapFrameTopLeft is object)
				{
					pieCanvasOffsetX = pieCanvasOffsetX + m_bitmapFrameTopLeft.Width;
					pieCanvasOffsetY = pieCanvasOffsetY + m_bitmapFrameTopLeft.Height;
				}

				for (int i = 0, loopTo3 = m_listGroupIndicators.Count - 1; i <= loopTo3; i++)
				{
					string indicatorKey = m_listGroupIndicators[i];
					if (!string.IsNullOrEmpty(indicatorKey))
					{
						string cilckThruArea = "";
						string indicatorDesc = "";
						string indicatorName = indicatorKey;
						string indicatorValue = "0";
						if (m_mapIndicatorClickThrus is object && m_mapIndicatorClickThrus.ContainsKey(indicatorKey))
						{
							cilckThruArea = m_mapIndicatorClickThrus[indicatorKey];
						}

						// Always load the indicator description for alt tooltip
						if (m_mapIndicatorDescriptions is object && m_mapIndicatorDescriptions.ContainsKey(indicatorKey))
						{
							indicatorDesc = m_mapIndicatorDescriptions[indicatorKey];
						}
						else if (m_mapIndicatorNames.ContainsKey(indicatorKey))
						{
							indicatorDesc = m_mapIndicatorNames[indicatorKey];
						}

						if (m_mapIndicatorValues is object && m_mapIndicatorValues.ContainsKey(indicatorKey))
						{
							indicatorValue = m_mapIndicatorValues[indicatorKey];
						}

						if (pieItems is object && pieItems.ContainsKey(indicatorKey))
						{
							indicatorName = pieItems[indicatorKey];
						}

						float[] coords = null, coords2 = null;
						// In 2D the first area with the matching tooltip is used; in 3D a second
						// one is also collected.
						foreach (MapArea map in dataChart.MapAreas)
						{
							if (map.ToolTip == indicatorName)
							{
								if (coords is null)
								{
									coords = map.Coordinates;
									if (m_bCompoundIndicator3D)
									{
										continue;
									}
									else
									{
										break;
									}
								}
								else
								{
									coords2 = map.Coordinates;
									break;
								}
							}
						}

						// The alt text adds the raw value in parentheses, plus "Click to view
						// details" when the member has a link.
						if (string.IsNullOrEmpty(cilckThruArea))
						{
							indicatorDesc = string.Format("{0} ({1})", indicatorDesc, indicatorValue);
						}
						else
						{
							indicatorDesc = string.Format("{0} ({1}) Click to view details", indicatorDesc, indicatorValue);
						}

						cilckThruArea = EncodeAttribute(cilckThruArea);
						indicatorDesc = EncodeAttribute(indicatorDesc);

						if (coords is object)
						{
							string coordsOneString = "";
							string coordsTwoString = "";
							for (int i2 = 0, loopTo4 = coords.Length - 1; i2 <= loopTo4; i2 += 2)
							{
								float x1tmp = coords[i2] / 100f * m_nWidth + pieCanvasOffsetX;
								float y1tmp = coords[i2 + 1] / 100f * m_nHeight + pieCanvasOffsetY + m_bitmapFrameHeader.Height;
								coordsOneString = coordsOneString + string.Format("{0},{1},", x1tmp, y1tmp);
							}

							coordsOneString = coordsOneString.TrimEnd(",".ToCharArray());
							if (coords2 is object)
							{
								for (int i3 = 0, loopTo5 = coords2.Length - 1; i3 <= loopTo5; i3 += 2)
								{
									float x2tmp = coords2[i3] / 100f * m_nWidth + pieCanvasOffsetX;
									float y2tmp = coords2[i3 + 1] / 100f * m_nHeight + pieCanvasOffsetY + m_bitmapFrameHeader.Height;
									coordsTwoString = coordsTwoString + string.Format("{0},{1},", x2tmp, y2tmp);
								}

								coordsTwoString = coordsTwoString.TrimEnd(",".ToCharArray());
							}

							if (!string.IsNullOrEmpty(cilckThruArea))
							{
								pieMyHtmlMap = pieMyHtmlMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" href=\"{1}\" alt=\"{2}\"/>", coordsOneString, cilckThruArea, indicatorDesc);
								if (!string.IsNullOrEmpty(coordsTwoString))
								{
									pieMyHtmlMap = pieMyHtmlMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" href=\"{1}\" alt=\"{2}\"/>", coordsTwoString, cilckThruArea, indicatorDesc);
								}
							}
							else
							{
								pieMyHtmlMap = pieMyHtmlMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" alt=\"{1}\"/>", coordsOneString, indicatorDesc);
								if (!string.IsNullOrEmpty(coordsTwoString))
								{
									pieMyHtmlMap = pieMyHtmlMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" alt=\"{1}\"/>", coordsTwoString, indicatorDesc);
								}
							}
						}

						// Rebuilt with all areas so far on every pass, with the indicator's own
						// rectangle appended when it has a link.
						m_sClickMapHTML = string.Format("\r\n<map name=\"{0}\" id=\"{1}\">", EncodeAttribute(m_sIndicatorID), EncodeAttribute(m_sIndicatorID));
						m_sClickMapHTML += pieMyHtmlMap;
						if (m_mapIndicatorClickThrus is object && m_mapIndicatorClickThrus.ContainsKey(m_sIndicatorID))
						{
							if (!string.IsNullOrEmpty(m_mapIndicatorClickThrus[m_sIndicatorID]))
							{
								float x1tmp = m_nWidth + pieCanvasOffsetX;
								float y1tmp = m_nHeight + pieCanvasOffsetY + m_bitmapFrameHeader.Height;
								string indicatorClickThru = m_mapIndicatorClickThrus[m_sIndicatorID];
								string indicatorOwnDesc = "";
								if (m_mapIndicatorDescriptions is object && m_mapIndicatorDescriptions.ContainsKey(m_sIndicatorID))
								{
									indicatorOwnDesc = m_mapIndicatorDescriptions[m_sIndicatorID];
								}

								m_sClickMapHTML = m_sClickMapHTML + string.Format("\r\n<area shape=\"rect\" coords=\"{0},{1},{2},{3}\"  href=\"{4}\" alt=\"{5}\"/>", 0, m_bitmapFrameHeader.Height, x1tmp, y1tmp, EncodeAttribute(indicatorClickThru), EncodeAttribute(indicatorOwnDesc));
							}
						}

						m_sClickMapHTML += "\r\n</map>";
					}
				}
			}

			// Draw Frame
			var tmpFontTitle = new Font("Microsoft Sans Serif", (float)(m_nTitleFontSize * 0.8), (m_nTitleFontBold == 0 ? FontStyle.Regular : FontStyle.Bold));
			var tmpBrushTitle = new SolidBrush(m_colorTitleText);
			DrawFramedImage(canvas, m_sTitle, tmpFontTitle, tmpBrushTitle);
			canvasGraphics.Dispose();
			canvasGraphics = null;
			canvas.Dispose();
			canvas = null;
		}

		/// <summary>
		/// Hand-drawn pie chart. It totals the member values, builds labels with optional
		/// percentages, lays out a legend by position (or labels beside the slices for position 4),
		/// fills a backdrop ellipse, then clips and fills each slice. It builds a polygon map area
		/// per slice that approximates its arc every 10 degrees.
		/// </summary>
		private void RenderPieChart()
		{
			string cPartsName;
			Font fontTitle = new Font("Microsoft Sans Serif", (float)(m_nTitleFontSize * 0.8), m_nTitleFontBold == 0 ? FontStyle.Regular : FontStyle.Bold);
			Brush brushTitle = new SolidBrush(m_colorTitleText);
			Image canvas = new Bitmap(m_nWidth, m_nHeight);
			Graphics tmpGraphics = Graphics.FromImage(canvas);
			tmpGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			LinearGradientBrush gBrush = new LinearGradientBrush(new Rectangle(0, 0, m_nWidth, m_nHeight), gradientColorLight, m_colorBackground, LinearGradientMode.Vertical);
			tmpGraphics.FillRectangle(gBrush, 0, 0, m_nWidth, m_nHeight);
			// The total is summed as float, and percentages, slice angles and labels all derive
			// from it.
			float fTotalValue = 0;
			for (int r = 0, loopTo = m_listGroupIndicators.Count - 1; r <= loopTo; r++)
			{
				string indicatorKey = m_listGroupIndicators[r];
				if (m_mapIndicatorValues.ContainsKey(indicatorKey))
				{
					fTotalValue = fTotalValue + float.Parse(m_mapIndicatorValues[indicatorKey]);
				}
			}

			SortedList<string, string> pieItems = new SortedList<string, string>();
			for (int i1 = 0, loopTo1 = m_listGroupIndicators.Count - 1; i1 <= loopTo1; i1++)
			{
				string indicatorKey = m_listGroupIndicators[i1];
				string indicatorName;
				if (m_mapIndicatorNames is object && m_mapIndicatorNames.ContainsKey(indicatorKey))
				{
					indicatorName = m_mapIndicatorNames[indicatorKey];
				}
				else
				{
					indicatorName = indicatorKey;
				}
				float indicatorPer = 0;
				float indicatorValue = 0;
				if (m_mapIndicatorValues.ContainsKey(indicatorKey))
				{
					indicatorValue = float.Parse(m_mapIndicatorValues[indicatorKey]);
					indicatorPer = indicatorValue / fTotalValue;
					if (indicatorPer.ToString() == "NaN")
					{
						indicatorPer = 0;
					}
				}

				if (m_bShowValueInLegend)
				{
					indicatorName = string.Format("{0} ({1:0.00%})", indicatorName, indicatorPer);
				}

				pieItems[indicatorKey] = indicatorName;
			}

			SizeF titleSize = tmpGraphics.MeasureString(m_sTitle, fontTitle);
			Font fontLegend = new Font("Microsoft Sans Serif", (float)(m_nLegendFontSize * 0.8));
			Brush brushLegend = new SolidBrush(m_colorText);
			float fLegendColWidth = 20;
			float fLegendRowHeight = fontLegend.GetHeight();
			float fDeltaW = 5;
			float fLegendWidth = 0;
			float fLegendHeight = 0;
			for (int g = 0, loopTo2 = m_listGroupIndicators.Count - 1; g <= loopTo2; g++)
			{
				string indicatorKey = m_listGroupIndicators[g];
				string legendText = "";
				if (pieItems.ContainsKey(indicatorKey))
				{
					legendText = pieItems[indicatorKey];
				}

				var legendSize = tmpGraphics.MeasureString(legendText, fontLegend);
				float tmpLewidth = fLegendColWidth + fDeltaW + legendSize.Width + fDeltaW;
				if (fLegendWidth < tmpLewidth)
					fLegendWidth = tmpLewidth;
				fLegendHeight = fLegendHeight + fLegendRowHeight + fDeltaW;
			}

			// New Pie Canvas
			float fChartSizeWidth;
			float fChartSizeHeight;
			// Positions 2, 3 and 4 keep the full width; left, right and others subtract the legend
			// width and a gap.
			switch (m_nLegendPosition)
			{
				case 2: // Top
				case 3: // Bottom
				case 4: // Labels beside the slices
					{
						fChartSizeWidth = m_nWidth;
						break;
					}

				case 0: // Left
				case 1: // Right
				default:
					{
						fChartSizeWidth = m_nWidth - fLegendWidth - fDeltaW;
						break;
					}
			}

			// Only top and bottom legends subtract their height; every other position keeps the
			// height minus the title and margins.
			switch (m_nLegendPosition)
			{
				case 0: // Left
				case 1: // Right
					{
						fChartSizeHeight = m_nHeight - titleSize.Height - fDeltaW * 2;
						break;
					}

				case 2: // Top
				case 3: // Bottom
					{
						fChartSizeHeight = m_nHeight - titleSize.Height - fDeltaW * 2 - fLegendHeight;
						break;
					}

				default:
					{
						fChartSizeHeight = m_nHeight - titleSize.Height - fDeltaW * 2;
						break;
					}
			}

			// Draw Title
			var frmt1 = new StringFormat();
			frmt1.Alignment = StringAlignment.Center;
			RectangleF rect = new RectangleF(0, fDeltaW, m_nWidth, titleSize.Height);
			tmpGraphics.DrawString(m_sTitle, fontTitle, brushTitle, rect, frmt1);

			// Draw Legend
			if (fLegendWidth > 0 && fLegendHeight > 0)
			{
				Image legendBrush = new Bitmap((int)fLegendWidth, (int)fLegendHeight);
				Graphics legendGraphics = Graphics.FromImage(legendBrush);
				legendGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
				// Position 4 draws no legend swatches, and private indicators leave the legend
				// bitmap blank.
				if (4 != m_nLegendPosition)
				{
					if (!m_bPrivateIndicator && !m_bPrivateMetric)
					{
						float lgdX = 0;
						float lgdY = 0;
						for (int i = 0, loopTo3 = m_listGroupIndicators.Count - 1; i <= loopTo3; i++)
						{
							cPartsName = m_listGroupIndicators[i];
							string groupIndicatorValueColors = "";
							if (m_listGroupIndicatorsValueColors is object && m_listGroupIndicatorsValueColors.Count > i)
							{
								groupIndicatorValueColors = m_listGroupIndicatorsValueColors[i];
							}
							else
							{
								groupIndicatorValueColors = "#8ec63f";
							}

							string groupIndicatorValueImg = "";
							if (m_listGroupIndicatorsValueImgs is object && m_listGroupIndicatorsValueImgs.Count > i)
							{
								groupIndicatorValueImg = m_listGroupIndicatorsValueImgs[i];
							}
							else
							{
								groupIndicatorValueImg = "pie_bg1";
							}

							if (m_bUserBarImage)
							{
								object tGroupBrushBackground = null;
								if (groupIndicatorValueImg.Length <= 0)
								{
									tGroupBrushBackground = Resource1.ResourceManager.GetObject("pie_bg1", Resource1.Culture);
								}
								else
								{
									// Check if there is a jpg extension; remove it for Ressource naming sake
									var sBgFilename = groupIndicatorValueImg.ToLower().Replace(".jpg", "");
									tGroupBrushBackground = Resource1.ResourceManager.GetObject(sBgFilename, Resource1.Culture);
								}

								var brColorBar = (Bitmap)tGroupBrushBackground;
								legendGraphics.DrawImage(brColorBar, lgdX, lgdY, fLegendColWidth, fLegendRowHeight);
							}
							else
							{
								if (groupIndicatorValueColors is null || groupIndicatorValueColors.Length <= 0)
									groupIndicatorValueColors = "#8ec63f";
								var pcColor = ColorTranslator.FromHtml(groupIndicatorValueColors);
								Brush pcBrush = new SolidBrush(pcColor);
								legendGraphics.FillRectangle(pcBrush, lgdX, lgdY, fLegendColWidth, fLegendRowHeight);
							}

							lgdX = lgdX + fLegendColWidth + fDeltaW; //'colors

							string legendText = "";
							if (pieItems.ContainsKey(cPartsName))
							{
								legendText = pieItems[cPartsName];
							}
							else
							{
								legendText = cPartsName;
							}

							// Draw legend text
							legendGraphics.DrawString(legendText, fontLegend, brushLegend, lgdX, lgdY);
							lgdX = 0;
							lgdY = lgdY + fLegendRowHeight + fDeltaW;
						}
					}
				}

				// Draw Pie Chart
				float fPosX = 0;
				float fPosY = 0;
				float pieMarginX = 0;
				float pieMarginY = 0;
				float frameOffsetX = 0;
				float frameOffsetY = 0;
				// Frame offsets shift the map coordinates from the content bitmap to the framed
				// image.
				if (m_bitmapFrameTopLeft is object)
				{
					frameOffsetX = frameOffsetX + m_bitmapFrameTopLeft.Width;
					frameOffsetY = frameOffsetY + m_bitmapFrameTopLeft.Height;
				}

				switch (m_nLegendPosition)
				{
					// TOP
					case 2:
						{
							fPosY = fPosY + 2 * fDeltaW + titleSize.Height;
							fPosX = (m_nWidth - fLegendWidth) / 2;
							if (fPosX + fLegendWidth > m_nWidth)
								fPosX = m_nWidth - fLegendWidth;
							if (fPosX < 0)
								fPosX = fDeltaW;
							if (fPosY + fLegendHeight > m_nHeight)
								fPosY = m_nHeight - fLegendHeight;
							if (fPosY < 0)
								fPosY = 0;
							pieMarginX = 0;
							pieMarginY = fPosY + fLegendHeight + fDeltaW;
							break;
						}

					// BOTTOM
					case 3:
						{
							fPosX = (m_nWidth - fLegendWidth) / 2;
							fPosY = fDeltaW + titleSize.Height + fDeltaW + fChartSizeHeight + fDeltaW;
							if (fPosX + fLegendWidth > m_nWidth)
								fPosX = m_nWidth - fLegendWidth;
							if (fPosX < 0)
								fPosX = fDeltaW;
							if (fPosY + fLegendHeight > m_nHeight)
								fPosY = m_nHeight - fLegendHeight;
							if (fPosY < 0)
								fPosY = 0;
							pieMarginX = 0;
							pieMarginY = fDeltaW + titleSize.Height + fDeltaW;
							break;
						}

					// Labels beside the slices
					case 4: // No Legend Icons
						{
							fPosX = 0;
							fPosY = 0;
							pieMarginX = 0;
							pieMarginY = 0;
							break;
						}
					// Right
					case 1:
						{
							fPosX = fChartSizeWidth + fDeltaW;
							fPosY = 2 * fDeltaW + titleSize.Height;
							if (fPosX + fLegendWidth > m_nWidth)
								fPosX = m_nWidth - fLegendWidth;
							if (fPosX < 0)
								fPosX = fDeltaW;
							if (fPosY + fLegendHeight > m_nHeight)
								fPosY = m_nHeight - fLegendHeight;
							if (fPosY < 0)
								fPosY = 0;
							pieMarginX = 0;
							pieMarginY = fDeltaW + titleSize.Height + fDeltaW;
							break;
						}
					// Left
					case 0:
					default:
						{
							fPosX = fDeltaW;
							fPosY = 2 * fDeltaW + titleSize.Height;
							if (fPosX + fLegendWidth > m_nWidth)
								fPosX = m_nWidth - fLegendWidth;
							if (fPosX < 0)
								fPosX = fDeltaW;
							if (fPosY + fLegendHeight > m_nHeight)
								fPosY = m_nHeight - fLegendHeight;
							if (fPosY < 0)
								fPosY = 0;
							pieMarginX = fPosX + fLegendWidth + fDeltaW;
							pieMarginY = fDeltaW + titleSize.Height + fDeltaW;
							break;
						}
				}

				if (4 != m_nLegendPosition)
				{
					tmpGraphics.DrawImage(legendBrush, fPosX, fPosY);
				}

				// Calculate Max Diameter
				fPosX = frameOffsetX;
				fPosY = frameOffsetY;
				float fCx = fChartSizeWidth;
				float fCy = fChartSizeHeight;
				// With labels beside the slices the pie shrinks by twice the legend width and by
				// the legend height, and moves right and down to leave room for labels on both
				// sides.
				if (4 == m_nLegendPosition)
				{
					fCx -= fLegendWidth * 2;
					fCy -= fLegendHeight;
					fPosX += fLegendWidth;
					fPosY += fLegendHeight / 2;
				}

				fCx = fCx - frameOffsetX * 2;
				fCy = fCy - frameOffsetY * 2;

				// min diameter size 5
				if (fCx <= 0)
					fCx = 5;
				if (fCy <= 0)
					fCy = 5;

				// Draw Pie
				float fPieBegin = 0;
				float fPieEnd = 0;
				float fRx = fCx / 2;
				float fPieCenter_X = fPosX + fRx;
				float fRy = fCy / 2;
				float fPieCenter_Y = fPosY + fRy;
				Image pieBrush = new Bitmap((int)fChartSizeWidth, (int)fChartSizeHeight);
				Graphics pieGraphics = Graphics.FromImage(pieBrush);
				pieGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

				// Define Max Pie
				GraphicsPath gPath = new GraphicsPath();
				gPath.Reset();
				gPath.AddArc(fPosX, fPosY, fCx, fCy, 0, 360);
				// The full ellipse is filled with m_colorNeedle first, so any area the slices do
				// not cover, such as all of it when the total is 0, shows that colour.
				pieGraphics.SetClip(gPath);
				Brush maxImageBrush = new SolidBrush(m_colorNeedle);
				pieGraphics.FillRectangle(maxImageBrush, 0, 0, fChartSizeWidth, fChartSizeHeight);
				pieGraphics.ResetClip();

				// Draw Each Pie
				string pieClickMap = "";
				// Slices are drawn only for a positive total, which avoids dividing by zero for
				// the angles.
				if (fTotalValue > 0)
				{
					for (int i = 0, loopTo4 = m_listGroupIndicators.Count - 1; i <= loopTo4; i++)
					{
						float fDegree = 0;
						float fPiedValue = 0;
						float fPiePer = 0;
						string indicatorKey = m_listGroupIndicators[i];
						if (m_mapIndicatorValues.ContainsKey(indicatorKey))
						{
							fPiedValue = float.Parse(m_mapIndicatorValues[indicatorKey]);
							fPiePer = fPiedValue / fTotalValue;
							fDegree = 360 * fPiePer;
						}

						// Slices run counter-clockwise from 0° (3 o'clock) while GDI+ arcs run
						// clockwise, so the arc starts at 360 − end and sweeps the slice angle.
						// Example: a first slice of 25% covers 0° to 90° and is drawn as an arc
						// from 270° sweeping 90°, the top-right quarter.
						fPieEnd = fPieBegin + fDegree;
						float fPieNextBegin = 360 - fPieEnd;
						float tmpCx = fPieCenter_X;
						float tmpCy = fPieCenter_Y;
						float tmpPosX = fPosX;
						float tmpPosY = fPosY;
						float fAverage = fPieBegin + (fPieEnd - fPieBegin) / 2;
						double dAverage = fAverage * Math.PI / 180;
						float deltaX = 0;
						float deltaY = 0;
						// With the spacer on, each slice moves 3 pixels outward along its middle
						// angle, separating the slices.
						if (m_bPieSliceSpacerOn)
						{
							float PieDeta = 3;
							deltaX = (float)(Math.Cos(dAverage) * PieDeta);
							deltaY = (float)(Math.Sin(dAverage) * PieDeta);
							tmpCx = tmpCx + deltaX;
							tmpCy = tmpCy - deltaY;
							tmpPosX = tmpPosX + deltaX;
							tmpPosY = tmpPosY - deltaY;
						}

						// draw individual label next to each slice
						if (4 == m_nLegendPosition)
						{
							var strNumDesc = "";
							if (m_mapIndicatorNames is object && m_mapIndicatorNames.ContainsKey(indicatorKey))
							{
								strNumDesc = m_mapIndicatorNames[indicatorKey];
							}
							else
							{
								strNumDesc = indicatorKey;
							}

							if (m_bShowValueInLegend)
							{
								strNumDesc = string.Format("{0} ({1:0.00%})", strNumDesc, fPiePer);
							}

							float strNumSizeX = 0;
							// Labels for slices whose middle angle lies between 90° and 270° go to
							// the left, with a 10-pixel leader line; the rest go to the right.
							if (fAverage >= 90 && fAverage <= 270)
								strNumSizeX = tmpCx + (float)(Math.Cos(dAverage) * fRx) - 3;
							else
								strNumSizeX = tmpCx + (float)(Math.Cos(dAverage) * fRx) + 3;

							float strNumSizeY = 0;
							strNumSizeY = tmpCy - (float)(Math.Sin(dAverage) * fRy);
							RectangleF strNumRect = default(RectangleF);
							SizeF strNumSize = pieGraphics.MeasureString(strNumDesc, fontLegend);
							PointF ctLineStart = default(PointF);
							PointF ctLineEnd = default(PointF);
							ctLineStart.X = strNumSizeX;
							ctLineStart.Y = strNumSizeY;
							ctLineEnd.Y = strNumSizeY;
							if (fAverage >= 90 && fAverage <= 270) // 3rd,4th Quadrant - LEFT
							{
								ctLineEnd.X = strNumSizeX - 10;
								strNumRect.X = ctLineEnd.X - strNumSize.Width - 2;
								strNumRect.Y = ctLineEnd.Y - strNumSize.Height / 2;
								strNumRect.Width = strNumSize.Width;
							}
							else // 1st, 2nd Quadrant  - RIGHT
							{
								ctLineEnd.X = strNumSizeX + 10;
								strNumRect.X = ctLineEnd.X + 2;
								strNumRect.Y = ctLineEnd.Y - strNumSize.Height / 2;
								strNumRect.Width = strNumSize.Width;
							}

							Pen tmpLinePen = new Pen(brushLegend);
							pieGraphics.DrawLine(tmpLinePen, ctLineStart, ctLineEnd);
							pieGraphics.DrawString(strNumDesc, fontLegend, brushLegend, strNumRect);
						}

						PointF pieOrigin = new PointF(tmpCx, tmpCy);
						double dRadianBegin = fPieBegin * Math.PI / 180;
						double dRadianEnd = fPieEnd * Math.PI / 180;
						float fx1 = (float)(tmpCx + Math.Cos(dRadianBegin) * fRx);
						float fx2 = (float)(tmpCx + Math.Cos(dRadianEnd) * fRx);
						float fy1 = (float)(tmpCy - Math.Sin(dRadianBegin) * fRy);
						float fy2 = (float)(tmpCy - Math.Sin(dRadianEnd) * fRy);
						PointF p1 = default(PointF);
						p1.X = fx1;
						p1.Y = fy1;
						gPath.Reset();
						gPath.AddLine(p1, pieOrigin);
						p1.X = fx2;
						p1.Y = fy2;
						gPath.AddLine(pieOrigin, p1);
						gPath.AddArc(tmpPosX, tmpPosY, fCx, fCy, fPieNextBegin, fDegree);
						pieGraphics.SetClip(gPath);
						// The fill covers the bounding box of the slice path; the clip set just
						// above limits it to the slice shape.
						float AreaX = FindMinX(gPath);
						float AreaY = FindMinY(gPath);
						float AreaW = FindMaxX(gPath) - AreaX;
						float AreaH = FindMaxY(gPath) - AreaY;

						// Pie image
						if (m_bUserBarImage)
						{
							// Image slices use the member's image or, when empty, pie_bg1 to
							// pie_bg12 by position, wrapping after twelve. A name with no resource
							// draws nothing.
							var tmpPieImgName = "";
							if (i < m_listGroupIndicatorsValueImgs.Count)
							{
								tmpPieImgName = m_listGroupIndicatorsValueImgs[i];
							}

							if (tmpPieImgName is null || tmpPieImgName.Length <= 0)
							{
								var imgIndex = i + 1;
								if (imgIndex > 12)
									imgIndex = 1;
								tmpPieImgName = string.Format("pie_bg{0}", imgIndex);
							}

							object imgBuff = null;

							// Check if there is a jpg extension; remove it for Ressource naming sake
							var sBgFilename = tmpPieImgName.ToLower().Replace(".jpg", "");
							imgBuff = Resource1.ResourceManager.GetObject(sBgFilename, Resource1.Culture);
							Image tmpImg = (Bitmap)imgBuff;
							if (tmpImg is object)
							{
								// The image is stretched 10 pixels past the slice's bounds in both
								// directions before clipping.
								const float pieBrushImageGrowingSize = 10;
								pieGraphics.DrawImage(tmpImg, AreaX, AreaY, AreaW + pieBrushImageGrowingSize, AreaH + pieBrushImageGrowingSize);
							}
						}
						else
						{
							string groupIndicatorValueColors = "";
							if (i < m_listGroupIndicatorsValueColors.Count)
							{
								groupIndicatorValueColors = m_listGroupIndicatorsValueColors[i];
							}

							if (groupIndicatorValueColors is null || groupIndicatorValueColors.Length <= 0)
								groupIndicatorValueColors = "#8ec63f";
							Color sc = ColorTranslator.FromHtml(groupIndicatorValueColors);
							Brush scBorder = new SolidBrush(sc);
							if (scBorder is object)
							{
								pieGraphics.FillRectangle(scBorder, AreaX, AreaY, AreaW, AreaH);
							}
						}

						pieGraphics.ResetClip();

						// Load Pie HTML map tag
						string chartMap = "";
						chartMap = chartMap + string.Format("{0},{1}", pieOrigin.X + pieMarginX + frameOffsetX, pieOrigin.Y + pieMarginY + frameOffsetY);
						chartMap = chartMap + string.Format(",{0},{1}", fx1 + pieMarginX + frameOffsetX, fy1 + pieMarginY + frameOffsetY);

						// Approximate Arc every 10 degree
						for (float d = fPieBegin + 10f; d < fPieEnd; d += 10f)
						{
							// Example: a slice from 0° to 35° gets arc points at 10°, 20° and 30°
							// between its two end points.
							double dr = d * Math.PI / 180;
							var fX = (float)(tmpCx + Math.Cos(dr) * fRx);
							var fY = (float)(tmpCy - Math.Sin(dr) * fRy);
							chartMap = chartMap + string.Format(",{0},{1}", fX + pieMarginX + frameOffsetX, fY + pieMarginY + frameOffsetY);
						}

						chartMap = chartMap + string.Format(",{0},{1}", fx2 + pieMarginX + frameOffsetX, fy2 + pieMarginY + frameOffsetY);

						// Load Indicator click thru
						string indicationClickThru = "";
						string indicationDescription = null;

						// Load click thru and indicator desc
						switch (m_eDashboardType)
						{
							case DashboardPageType.DSPType_MobileDevice:
								{
									if (m_mapIndicatorClickThruMobiles is object && m_mapIndicatorClickThruMobiles.ContainsKey(indicatorKey))
									{
										indicationClickThru = m_mapIndicatorClickThruMobiles[indicatorKey];
									}

									break;
								}

							default:
								{
									if (m_mapIndicatorClickThrus is object && m_mapIndicatorClickThrus.ContainsKey(indicatorKey))
									{
										indicationClickThru = m_mapIndicatorClickThrus[indicatorKey];
									}

									break;
								}
						}

						// Always load the indicator description for alt tooltip
						if (m_mapIndicatorDescriptions is object && m_mapIndicatorDescriptions.ContainsKey(indicatorKey))
						{
							indicationDescription = m_mapIndicatorDescriptions[indicatorKey];
						}

						// If description not configured, revert to name
						if (indicationDescription is null && m_mapIndicatorNames.ContainsKey(indicatorKey))
						{
							indicationDescription = m_mapIndicatorNames[indicatorKey];
						}

						if (indicationDescription is null)
						{
							indicationDescription = "";
						}

						// The alt text adds the slice value, plus "Click to view details" when a
						// link exists.
						if (indicationClickThru.Length <= 0)
						{
							indicationClickThru = "";
							indicationDescription = string.Format("{0} ({1})", indicationDescription, fPiedValue);
						}
						else
						{
							indicationDescription = string.Format("{0} ({1}) Click to view details", indicationDescription, fPiedValue);
						}

						if (chartMap.Length > 0)
						{
							if (indicationClickThru.Length > 0)
							{
								pieClickMap = pieClickMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" href=\"{1}\" alt=\"{2}\"/>", chartMap, EncodeAttribute(indicationClickThru), EncodeAttribute(indicationDescription));
							}
							else
							{
								pieClickMap = pieClickMap + string.Format("\r\n<area shape=\"poly\" coords=\"{0}\" alt=\"{1}\"/>", chartMap, EncodeAttribute(indicationDescription));
							}
						}

						// The next slice starts where this one ended, so the slices tile the
						// circle in list order.
						fPieBegin = fPieEnd;
					}
				}

				if (m_bPrivateIndicator)
				{
					DrawPrivateIndicator(tmpGraphics, canvas.Width, canvas.Height);
				}
				else if (m_bPrivateMetric)
				{
					DrawPrivateMetric(tmpGraphics, canvas.Width, canvas.Height);
				}
				else
				{
					tmpGraphics.DrawImage(pieBrush, pieMarginX, pieMarginY);
				}

				// Build the click map
				m_sClickMapHTML = string.Format("\r\n<map name=\"{0}\" id=\"{1}\">", EncodeAttribute(m_sIndicatorID), EncodeAttribute(m_sIndicatorID)) + pieClickMap + "\r\n</map>";
			}

			DrawFramedImage(canvas, m_sTitle, fontTitle, brushTitle);
			tmpGraphics.Dispose();
			tmpGraphics = null;
			canvas.Dispose();
			canvas = null;
		}

		/// <summary>
		/// Draws a table from the DataTable: a header row of column names, then one row per data
		/// row, each cell filled, optionally bordered, and texted in its column's width and
		/// alignment. Private indicators show a placeholder, and a missing table leaves only the
		/// background under the frame.
		/// </summary>
		private void RenderListControl()
		{
			Image canvas = new Bitmap(m_nWidth, m_nHeight);
			Rectangle rectCanvas = new Rectangle(0, 0, m_nWidth, m_nHeight);
			Graphics tmpGraphics = Graphics.FromImage(canvas);
			tmpGraphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			LinearGradientBrush gradient = new LinearGradientBrush(rectCanvas, gradientColorLight, m_colorBackground, LinearGradientMode.Vertical);
			tmpGraphics.FillRectangle(gradient, 0, 0, m_nWidth, m_nHeight);
			int iStartX = 12;
			int iStartY = 10;
			int iOffSet = 20;
			Brush brushTitle = new SolidBrush(m_colorTitleText);
			Font fontTitle = new Font("Microsoft Sans Serif", (float)(m_nTitleFontSize), m_nTitleFontBold == 0 ? FontStyle.Regular : FontStyle.Bold);
			CultureInfo currentCulture = CultureInfo.CurrentCulture;
			if (m_bPrivateIndicator)
			{
				DrawPrivateIndicator(tmpGraphics, canvas.Width, canvas.Height);
			}
			else if (m_bPrivateMetric)
			{
				DrawPrivateMetric(tmpGraphics, canvas.Width, canvas.Height);
			}
			else
			{
				// The table starts at x = 10 and y = 12 and is 20 pixels narrower and 20 pixels
				// shorter than the canvas.
				int tcX = iStartY;
				int tcY = iStartX;
				int tcW = m_nWidth - 2 * iStartY;
				int tcH = m_nHeight - iOffSet;
				if (m_mapListControlValueTable is object)
				{
					string[] tmpColumnWidth;
					if (!string.IsNullOrEmpty(m_sIndicatorColumnWidth))
					{
						tmpColumnWidth = m_sIndicatorColumnWidth.Split(";".ToCharArray());
					}
					else
					{
						tmpColumnWidth = null;
					}

					string[] tmpColumnAlign;
					if (!string.IsNullOrEmpty(m_sIndicatorColumnAlignment))
					{
						tmpColumnAlign = m_sIndicatorColumnAlignment.Split(";".ToCharArray());
					}
					else
					{
						tmpColumnAlign = null;
					}

					int tableRows = m_mapListControlValueTable.Rows.Count + 1;
					int tableCols = m_mapListControlValueTable.Columns.Count;
					// Row height splits the table height over the data rows plus the header; for
					// example, 280 pixels over 9 + 1 rows gives 28 pixels each.
					int cellHeight = (int)((float)tcH / (float)tableRows);
					if (tableCols > 0)
					{
						for (int tableRow = 0; tableRow < tableRows; tableRow++)
						{
							tcX = iStartY;
							Color cellBkColor = default;
							for (int tableCol = 0; tableCol < tableCols; tableCol++)
							{
								// Example: three columns with widths "50;25" get 50%, 25% and an
								// equal share of 100 / 3 = 33% (integer division), so a 280-pixel
								// table yields 140, 70 and 92 pixels.
								string strColWitth = tmpColumnWidth is object && tableCol < tmpColumnWidth.Length && !string.IsNullOrEmpty(tmpColumnWidth[tableCol]) ? tmpColumnWidth[tableCol] : (100 / tableCols).ToString();
								int cellWidth = (int)(tcW * Convert.ToDouble(strColWitth) / 100d);
								// column align
								string strColAlign = tmpColumnAlign is object && tableCol < tmpColumnAlign.Length && !string.IsNullOrEmpty(tmpColumnAlign[tableCol]) ? tmpColumnAlign[tableCol] : "5";
								// Row 0 is the header, drawn from column names; data row r comes
								// from DataTable row r − 1.
								if (tableRow == 0)
								{
									cellBkColor = m_colorColumnHeaderBackground;
									string strValule = m_mapListControlValueTable.Columns[tableCol].ColumnName;
									DrawTableCell(tmpGraphics, tcX, tcY, cellWidth, cellHeight, cellBkColor, m_bIndicatorDisplayBorder, m_colorBorder,
									  strValule, m_colorColumnHeaderText, m_nIndicatorTextColumnHeaderFontSize,
									  m_bIndicatorTextColumnHeaderFontBold, strColAlign);
								}
								else
								{
									if (m_bIndicatorApplyBKColorALTRows)
									{
										// With alternate rows on, only even rows (2, 4, ...) get
										// the row colour; odd rows are transparent and show the
										// gradient.
										cellBkColor = tableRow % 2 == 0 ? m_colorRowBackground : Color.Transparent;
									}
									else
									{
										cellBkColor = m_colorRowBackground;
									}

									string strValue = m_mapListControlValueTable.Rows[tableRow - 1][tableCol].ToString();
									// Doubles use the current culture's "N" format with group
									// separators, DateTimes show as short dates, and long values
									// are read as tick counts and shown as short times.
									if (!string.IsNullOrEmpty(strValue) && m_mapListControlValueTable.Columns[tableCol].DataType == typeof(double))
									{
										strValue = double.Parse(strValue).ToString("N", currentCulture);
									}
									else if (!string.IsNullOrEmpty(strValue) && m_mapListControlValueTable.Columns[tableCol].DataType == typeof(DateTime))
									{
										strValue = DateTime.Parse(strValue).ToShortDateString();
									}
									else if (!string.IsNullOrEmpty(strValue) && m_mapListControlValueTable.Columns[tableCol].DataType == typeof(long))
									{
										var tmpDate = new DateTime(Convert.ToInt64(strValue));
										strValue = tmpDate.ToShortTimeString();
									}

									DrawTableCell(tmpGraphics, tcX, tcY, cellWidth, cellHeight, cellBkColor, m_bIndicatorDisplayBorder, m_colorBorder,
									  strValue, m_colorRowText, m_nIndicatorTextRowFontSize,
									  m_bIndicatorTextRowFontBold, strColAlign);
								}

								tcX += cellWidth;
							}

							tcY += cellHeight;
						}
					}
				}
			}

			DrawFramedImage(canvas, m_sTitle, fontTitle, brushTitle);
			canvas.Dispose();
		}

		/// <summary>
		/// Fills and optionally outlines one cell, then draws its text vertically centred. A zero
		/// or negative width or height draws nothing, and an unknown alignment code leaves the text
		/// near-aligned.
		/// </summary>
		private void DrawTableCell(Graphics graphic, int x, int y, int width, int height, Color backgroundColor, bool displayBorder, Color borderColor, string text, Color textColor, short textFontSize, bool textBold, string textAlign)
		{
			if (width > 0 && height > 0)
			{
				Rectangle rect = new Rectangle(x, y, width, height);
				Brush bgBrush = new SolidBrush(backgroundColor);
				graphic.FillRectangle(bgBrush, rect);
				if (displayBorder)
				{
					Pen bdPen = new Pen(borderColor, 1f);
					graphic.DrawRectangle(bdPen, rect);
				}

				if (!string.IsNullOrEmpty(text))
				{
					Brush txtColor = new SolidBrush(textColor);
					Font txtFont = new Font("Microsoft Sans Serif", (float)textFontSize, textBold ? FontStyle.Bold : FontStyle.Regular);
					StringFormat frmt = new StringFormat();
					frmt.LineAlignment = StringAlignment.Center;
					switch (textAlign ?? "")
					{
						case "0":
							{
								frmt.Alignment = StringAlignment.Near;
								break;
							}

						case "5":
							{
								frmt.Alignment = StringAlignment.Center;
								break;
							}

						case "1":
							{
								frmt.Alignment = StringAlignment.Far;
								break;
							}
					}

					graphic.DrawString(text, txtFont, txtColor, rect, frmt);
				}
			}
		}

		/// <summary>
		/// Rounds a positive maximum up to 110%, then up to the next multiple of 10, and picks a
		/// major step from its magnitude. Examples: 37 → 41 → 50 with step 5 and minor 1; 7 → 8 →
		/// 10 with step 1 and minor 0; 80 → 88 → 90 with step 10 and minor 5; 450 → 495 → 500 with
		/// step 50 and minor 25. A zero or negative maximum gets the default scale for the type.
		/// </summary>
		private void SetStartEndAndGridIntervalValues(ref double maxValue, ref double ticDelta, ref double ticDeltaMinor)
		{
			if (maxValue > 0)
			{
				maxValue = Math.Ceiling(maxValue * 1.1d);
				maxValue = maxValue + (maxValue % 10 == 0 ? 0 : 10 - maxValue % 10);
				// Digit count of max / 10; for example, 500 / 10 = 50 has two digits, so the scale
				// is measured in hundreds.
				int iMaxValueSize = ((int)(maxValue / 10)).ToString().Length;
				double maxValueConverted = maxValue / Math.Pow(10, iMaxValueSize);
				// At most 1 means the maximum is a round power of ten (10, 100, …); a step of one
				// tenth of it gives 10 ticks.
				if (maxValueConverted <= 1)
				{
					ticDelta = Math.Pow(10, iMaxValueSize - 1);
					ticDeltaMinor = ticDelta % 2 == 0 ? ticDelta / 2 : 0;
				}
				else if (maxValueConverted <= 5)
				{
					ticDelta = 5 * Math.Pow(10, iMaxValueSize - 1);
					ticDeltaMinor = ticDelta % 2 == 0 ? ticDelta / 2 : 1;
				}
				else
				{
					ticDelta = Math.Pow(10, iMaxValueSize);
					ticDeltaMinor = ticDelta / 2;
				}
			}
			else
			{
				// The bar chart type gets its own, larger default; other types keep their previous
				// minor step here.
				if (m_nIndicatorType == (int)IndicatorType.TypeJSBarChart)
				{
					maxValue = DEFAULT_CHART_END_VALUE;
					ticDelta = DEFAULT_CHART_TICK_INTERVAL;
					ticDeltaMinor = DEFAULT_CHART_TICK_INTERVAL_MINOR;
				}
				else
				{
					maxValue = DEFAULT_END_VALUE;
					ticDelta = DEFAULT_TICK_INTERVAL;
				}
			}
		}

		/// <summary>
		/// HTML-encodes text for use inside quoted attribute values, treating null as an empty
		/// string.
		/// </summary>
		private static string EncodeAttribute(string value)
		{
			return System.Net.WebUtility.HtmlEncode(value ?? "");
		}

		/// <summary>
		/// Returns the smallest x among the path's points, starting from the first point, so the
		/// path must hold at least one point.
		/// </summary>
		private float FindMinX(GraphicsPath path)
		{
			float minV = path.PathPoints[0].X;
			foreach (PointF p in path.PathPoints)
			{
				if (p.X < minV)
				{
					minV = p.X;
				}
			}

			return minV;
		}

		private float FindMinY(GraphicsPath path)
		{
			float minV = path.PathPoints[0].Y;
			foreach (PointF p in path.PathPoints)
			{
				if (p.Y < minV)
				{
					minV = p.Y;
				}
			}

			return minV;
		}

		private float FindMaxX(GraphicsPath path)
		{
			float maxV = path.PathPoints[0].X;
			foreach (PointF p in path.PathPoints)
			{
				if (p.X > maxV)
				{
					maxV = p.X;
				}
			}

			return maxV;
		}

		private float FindMaxY(GraphicsPath path)
		{
			float maxV = path.PathPoints[0].Y;
			foreach (PointF p in path.PathPoints)
			{
				if (p.Y > maxV)
				{
					maxV = p.Y;
				}
			}

			return maxV;
		}

		/// <summary>
		/// Returns the framed width, rendering once if no canvas exists; 0 when rendering left no
		/// image, as for an unknown type.
		/// </summary>
		public int GetImgWidth()
		{
			if (m_bitmapCanvas is object)
				return m_bitmapCanvas.Width;
			RenderImg();
			if (m_bitmapCanvas is object)
				return m_bitmapCanvas.Width;
			return 0;
		}

		public int GetImgHeight()
		{
			if (m_bitmapCanvas is object)
				return m_bitmapCanvas.Height;
			RenderImg();
			if (m_bitmapCanvas is object)
				return m_bitmapCanvas.Height;
			return 0;
		}

		// Testing codes
		public byte[] TestRenderImg()
		{
			// Renders the colour bar with fixed sample settings (value 25, step 5, alarm at 10)
			// and returns its PNG bytes. The instance's own configuration is overwritten by these
			// values.
			m_fMaxValue = 50;
			m_fMinValue = 0;
			m_fTicDelta = 5;
			m_fActualValue = 25;
			m_colorText = Color.Gray;
			m_colorNeedle = Color.Blue;
			m_colorAlarmBand = Color.Red;
			m_bAlarmEnable = true;
			m_fAlarmValue = 10;
			m_bEnableScale = true;
			m_sTitle = "This is a test";
			RenderColorBarImg();
			var imgByte = new System.IO.MemoryStream();
			m_bitmapCanvas.Save(imgByte, ImageFormat.Png);
			imgByte.Dispose();
			imgByte.Close();
			return imgByte.ToArray();
		}

		/// <summary>
		/// Draws the colorbar_10 resource clipped to a 45° wedge of a 300-pixel circle, from the
		/// left (180°) up to 135°, on a white 310 × 310 canvas. It returns the PNG bytes and leaves
		/// that canvas as m_bitmapCanvas.
		/// </summary>
		public byte[] TestRenderPie()
		{
			// Drawing with GraphicsPath Example
			if (m_bitmapCanvas is object)
			{
				m_bitmapCanvas.Dispose();
				m_bitmapCanvas = null;
			}

			int ciCanvasWidth = 310;
			int ciCanvasHeight = 310;
			m_bitmapCanvas = new Bitmap(ciCanvasWidth, ciCanvasHeight);
			Graphics graphics = Graphics.FromImage(m_bitmapCanvas);
			graphics.FillRectangle(new SolidBrush(Color.White), 0, 0, m_bitmapCanvas.Width, m_bitmapCanvas.Height);
			GraphicsPath gPath = new GraphicsPath();
			Point ptCenter = default(Point), ptBegin = default(Point), ptEnd = default(Point);
			int x1 = 155;
			int y1 = 155;
			ptCenter.X = x1;
			ptCenter.Y = y1;
			int radius = 150;
			double angle = 135 * Math.PI / 180;
			ptEnd.Y = (int)(y1 - radius * Math.Sin(angle));
			ptEnd.X = (int)(x1 + radius * Math.Cos(angle));
			angle = 180 * Math.PI / 180;
			ptBegin.Y = (int)(y1 - radius * Math.Sin(angle));
			ptBegin.X = (int)(x1 + radius * Math.Cos(angle));
			gPath.AddLine(ptCenter, ptBegin);
			gPath.AddArc(5, 5, 300, 300, 180, 45);
			gPath.AddLine(ptCenter, ptEnd);
			graphics.SetClip(gPath);
			Image tmpMaxImg = Resource1.colorbar_10;
			graphics.DrawImage(tmpMaxImg, 0, 0, ciCanvasWidth, ciCanvasWidth);
			var imgByte = new System.IO.MemoryStream();
			m_bitmapCanvas.Save(imgByte, ImageFormat.Png);
			imgByte.Dispose();
			imgByte.Close();
			return imgByte.ToArray();
		}
	}
}
