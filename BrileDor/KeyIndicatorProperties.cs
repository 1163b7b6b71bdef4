/// <summary>
/// Stores properties for a key indicator and implements reading and writing key indicator values from a string.
/// </summary>
///
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.DataVisualization.Charting;

using System.Globalization;
using Valraria.Data;
namespace BrileDor
{
	// this class determines the properties of a key indicator
	// and provides methods for reading and writing KIN files
	public partial class KeyIndicatorProperties
	{
		/// <summary>
		/// Display kinds numbered from 1. IndicatorDisplayType stores one of these values as a
		/// plain int. Read compares it with BarChart (7), PieChart (8) and ListControl (9) to
		/// decide whether the background color from the file is kept.
		/// </summary>
		public enum IndicatorType
		{
			AngularGauge = 1,
			LinearGauge,
			NumericLED,
			NumericGauge,
			Thermometer,
			ColorBar,
			BarChart,
			PieChart,
			ListControl
		};

		public enum Position
		{
			Left = 0, Right, Top, Bottom,
			Inside, Center, Outside
		};

		/// <summary>
		/// Ascending is 0 and Descending is 1, the same integers that IndicatorSortOrder is read
		/// and written as.
		/// </summary>
		public enum SortOrder
		{
			Ascending = 0, Descending
		};


		/// <summary>
		/// Font sizes from largest to smallest. Read uses element 2, which is 16, as the fallback
		/// for the text size fields, so reordering this array changes those fallbacks.
		/// </summary>
		public static short[] TEXTSIZE = new short[] { 24, 20, 16, 12, 8 };


		// general properties
		public string IndicatorID;
		/// <summary>
		/// Holds an IndicatorType value as an int. Read parses it with Int16.Parse, so text outside
		/// the short range throws instead of being stored.
		/// </summary>
		public int IndicatorDisplayType;
		public bool IndicatorVisible;
		public bool IndicatorEnableScale;
		public int IndicatorOrder;
		public string IndicatorTitle;
		public string IndicatorDescription;
		public int IndicatorWidth;
		public int IndicatorHeight;
		public bool IndicatorShowCurrency;    // numeric type is whether these indicators show currency symbols
		public short IndicatorNumberOfDecimals;
		public short IndicatorTextSize;
		public double IndicatorScalingUnit; // scale units
		public double IndicatorAlarmValue; // global alarm value
		public bool IndicatorEnable;		// enables the indicator's alarm detection system
		public bool IndicatorNotify;        // enables the alert mechanism for this alarm
		public bool IndicatorBeep;      // system beeps when alert mechanism is on
		public bool IndicatorPlayWave;   // system plays a sound when alert is on
		public string IndicatorWaveFilename;   // specifies the wave filename
		// compound properties
		public bool CompoundUseImage;
		/// <summary>
		/// The compound strings are stored and written as raw text. Nothing here parses them or
		/// escapes them.
		/// </summary>
		public string CompoundIndicators;
		public string IndicatorCompoundBGColors;
		public string CompoundIndicatorBgImgs;
		public string CompoundIndicatorValueColors;
		public string CompoundIndicatorValueImgs;
		/// <summary>
		/// Pixel sizes kept as long and parsed with long.Parse.
		/// </summary>
		public long CompoundIndicatorBarWidth;
		public long CompoundIndicatorBarHeight;
		public long CompoundIndicatorBarSpacer;
		public bool CompoundIndicatorGridOn;
		public bool CompoundIndicatorPieSliceSpacerOn;
		public bool CompoundIndicatorPieShowValueInLegend;
		public long CompoundControlWidth;
		public long CompoundControlHeight;
		public long CompoundControlSpacer;
		// chart properties
		public double IndicatorFixTotal;
		/// <summary>
		/// Min and max are put in order only inside Read's IndicatorFixTotal case, not whenever
		/// they are set.
		/// </summary>
		public double IndicatorMinValue;
		public double IndicatorMaxValue;
		public double IndicatorTicDelta;
		/// <summary>
		/// After Read, this field and the other color fields hold HTML color strings such as
		/// "#0000FF". The KIN text stores them as hexadecimal Win32 color integers, and Read and
		/// Write convert between the two forms.
		/// </summary>
		public string IndicatorColorBackground;
		public short IndicatorLegendPosition;
		public short IndicatorTitleFontSize;
		public bool IndicatorTitleFontBold;
		public short IndicatorLegendFontSize;
		public short ChartFloatStyle;
		public string IndicatorColorTitle;
		public string IndicatorColorText;
		public string IndicatorColorNeedle;
		public string IndicatorColorBand;
		public string IndicatorBKImageFilename;
		// Security Properties belongs to KeyIndicatorSecurity object
		public string Owner;			//"User:XX", "Group:XX"
		public string ReadAccess;		//{"*ALL", "User:XX", "Group:XX"}
		// KIN File extension data
		public double IndicatorTicDeltaMinor;
		public bool CompoundIndicator3D;
		public bool CompoundIndicatorBarHorizontal;
		public bool CompoundIndicatorDisplayLegend;
		// List Control Properties
		public int IndicatorNumberOfRows;       // Number of rows to display in list
		public string IndicatorFields;          // List of MaxScripts delimited by "|"
		public string IndicatorSortBy;          // Field to sort on
		public int IndicatorSortOrder;          // sort order 0 Ascending, 1 Descending       
		public bool IndicatorDisplayBorder;
		public string IndicatorColorBorder;
		public string IndicatorColorTextRow;
		public short IndicatorTextRowFontSize;
		public bool IndicatorTextRowFontBold;
		public string IndicatorColorRowBackground;
		public bool IndicatorApplyBKColorALTRows;
		public string IndicatorColorTextColumnHeader;
		public short IndicatorTextColumnHeaderFontSize;
		public bool IndicatorTextColumnHeaderFontBold;
		public string IndicatorColorColumnHeaderBackground;
		public string IndicatorColumnWidth;         // list of ints delimited with "|"
		public string IndicatorColumnAlignment;     // list of ints delimited with "|"


		// internal members required to read and write KIN files
		private string szEqual = "[MXEQ]";
		/// <summary>
		/// Write puts these tokens in place of '=' and of a "\r\n" pair inside the title and
		/// description, and Read turns them back. This keeps each stored value on one line with
		/// exactly one '='.
		/// </summary>
		private string szNewLine = "[MXNL]";



		// constructor
		public KeyIndicatorProperties()
		{
			// Only the title, description, owner and read access strings get a value here. Every
			// other field keeps its type's default (0, false or null) until Read or a caller sets
			// it.
			Reset();
		}

		/// <summary>
		/// Copy constructor. After Reset it assigns each field from ip in turn, and ip must not be
		/// null. A field added to the class must also be added here, in Read and in Write, or
		/// copies and saved text lose it. Strings are shared references, which is harmless because
		/// strings are immutable.
		/// </summary>
		public KeyIndicatorProperties(KeyIndicatorProperties ip)
		{
			Reset();

			IndicatorID = ip.IndicatorID;
			IndicatorDisplayType = ip.IndicatorDisplayType;
			IndicatorVisible = ip.IndicatorVisible;
			IndicatorEnableScale = ip.IndicatorEnableScale;
			IndicatorOrder = ip.IndicatorOrder;
			IndicatorTitle = ip.IndicatorTitle;
			IndicatorDescription = ip.IndicatorDescription;
			IndicatorWidth = ip.IndicatorWidth;
			IndicatorHeight = ip.IndicatorHeight;
			IndicatorShowCurrency = ip.IndicatorShowCurrency;
			IndicatorNumberOfDecimals = ip.IndicatorNumberOfDecimals;
			IndicatorTextSize = ip.IndicatorTextSize;
			IndicatorScalingUnit = ip.IndicatorScalingUnit;
			IndicatorAlarmValue = ip.IndicatorAlarmValue;
			IndicatorEnable = ip.IndicatorEnable;
			IndicatorNotify = ip.IndicatorNotify;
			IndicatorBeep = ip.IndicatorBeep;
			IndicatorPlayWave = ip.IndicatorPlayWave;
			IndicatorWaveFilename = ip.IndicatorWaveFilename;
			CompoundUseImage = ip.CompoundUseImage;
			CompoundIndicators = ip.CompoundIndicators;
			IndicatorCompoundBGColors = ip.IndicatorCompoundBGColors;
			CompoundIndicatorBgImgs = ip.CompoundIndicatorBgImgs;
			CompoundIndicatorValueColors = ip.CompoundIndicatorValueColors;
			CompoundIndicatorValueImgs = ip.CompoundIndicatorValueImgs;
			CompoundIndicatorBarWidth = ip.CompoundIndicatorBarWidth;
			CompoundIndicatorBarHeight = ip.CompoundIndicatorBarHeight;
			CompoundIndicatorBarSpacer = ip.CompoundIndicatorBarSpacer;
			CompoundIndicatorGridOn = ip.CompoundIndicatorGridOn;
			CompoundIndicatorPieSliceSpacerOn = ip.CompoundIndicatorPieSliceSpacerOn;
			CompoundIndicatorPieShowValueInLegend = ip.CompoundIndicatorPieShowValueInLegend;
			CompoundControlWidth = ip.CompoundControlWidth;
			CompoundControlHeight = ip.CompoundControlHeight;
			CompoundControlSpacer = ip.CompoundControlSpacer;
			IndicatorFixTotal = ip.IndicatorFixTotal;
			IndicatorMinValue = ip.IndicatorMinValue;
			IndicatorMaxValue = ip.IndicatorMaxValue;
			IndicatorTicDelta = ip.IndicatorTicDelta;
			IndicatorColorBackground = ip.IndicatorColorBackground;
			IndicatorLegendPosition = ip.IndicatorLegendPosition;
			IndicatorTitleFontSize = ip.IndicatorTitleFontSize;
			IndicatorTitleFontBold = ip.IndicatorTitleFontBold;
			IndicatorLegendFontSize = ip.IndicatorLegendFontSize;
			ChartFloatStyle = ip.ChartFloatStyle;
			IndicatorColorTitle = ip.IndicatorColorTitle;
			IndicatorColorText = ip.IndicatorColorText;
			IndicatorColorNeedle = ip.IndicatorColorNeedle;
			IndicatorColorBand = ip.IndicatorColorBand;
			IndicatorBKImageFilename = ip.IndicatorBKImageFilename;
			Owner = ip.Owner;
			ReadAccess = ip.ReadAccess;
			// KIN File extension data
			IndicatorTicDeltaMinor = ip.IndicatorTicDeltaMinor;
			CompoundIndicator3D = ip.CompoundIndicator3D;
			CompoundIndicatorBarHorizontal = ip.CompoundIndicatorBarHorizontal;
			CompoundIndicatorDisplayLegend = ip.CompoundIndicatorDisplayLegend;

			IndicatorNumberOfRows = ip.IndicatorNumberOfRows;             // Number of rows to display in list
			IndicatorFields = ip.IndicatorFields;                 // List of MaxScripts delimited by "|"
			IndicatorSortBy = ip.IndicatorSortBy;                     // Field to sort on
			IndicatorSortOrder = ip.IndicatorSortOrder;                   // sort order 0 Ascending, 1 Descending       
			IndicatorDisplayBorder = ip.IndicatorDisplayBorder;
			IndicatorColorBorder = ip.IndicatorColorBorder;
			IndicatorColorTextRow = ip.IndicatorColorTextRow;
			IndicatorTextRowFontSize = ip.IndicatorTextRowFontSize;
			IndicatorTextRowFontBold = ip.IndicatorTextRowFontBold;
			IndicatorColorRowBackground = ip.IndicatorColorRowBackground;
			IndicatorApplyBKColorALTRows = ip.IndicatorApplyBKColorALTRows;
			IndicatorColorTextColumnHeader = ip.IndicatorColorTextColumnHeader;
			IndicatorTextColumnHeaderFontSize = ip.IndicatorTextColumnHeaderFontSize;
			IndicatorTextColumnHeaderFontBold = ip.IndicatorTextColumnHeaderFontBold;
			IndicatorColorColumnHeaderBackground = ip.IndicatorColorColumnHeaderBackground;
			IndicatorColumnWidth = ip.IndicatorColumnWidth;         // list of ints delimited with "|"
			IndicatorColumnAlignment = ip.IndicatorColumnAlignment;     // list of ints delimited with "|"
		}

		/// <summary>
		/// Sets the four strings to empty rather than null. Write calls Replace on the title and
		/// description, so those two must not be null when Write runs. Other fields are untouched,
		/// so calling Reset on a used object does not clear them.
		/// </summary>
		public void Reset()
		{
			IndicatorTitle = "";
			IndicatorDescription = "";
			Owner = "";
			ReadAccess = "";
		}


		// reads the properties from a KIN file
		public void Read(string section)
		{
			// Splitting on each character separately leaves an empty entry between the two
			// characters of every "\r\n". The length check below skips those entries.
			char[] delimiters = new char[] { '\r', '\n' };
			string[] lines = section.Split(delimiters);


			// Lines are applied in text order, so a key that depends on another sees only what
			// earlier lines or earlier state set. This applies to the background color, which
			// depends on the display type, and to the FixTotal check on min and max. A parse
			// failure throws out of the loop and keeps the fields already set by earlier lines.
			foreach (string inPram in lines)
			{
				if (inPram.Length > 0)
				{
					string inP = "";
					string inV = "";

					// A line with more than one '=' splits into three or more parts and matches
					// neither branch, so it is ignored. This is why Write escapes '=' in the title
					// and description.
					string[] data = inPram.Split('=');
					if (data.Length == 1)
					{
						inP = data[0];
						// A line without '=' counts as the section header only if it ends in ']'.
						// Its text minus that final character becomes IndicatorID.
						if (inP.Substring(inP.Length - 1, 1) == "]")
						{
							IndicatorID = inP.Substring(0, inP.Length - 1);
						}
					}
					else if (data.Length == 2)
					{
						inP = data[0];
						inV = data[1];
						// Keys with nothing after '=' never reach the switch, so the matching
						// field keeps the value it had before Read. Unknown keys match no case and
						// change nothing.
						if (!string.IsNullOrEmpty(inV))
						{
							switch (inP)
							{
								// Each case handles its own key. Numeric parsing throws
								// FormatException or OverflowException on bad text. Boolean keys
								// become true only for the exact text "1", so "true" or "01" read
								// as false.
								case "IndicatorDisplayType":
									if (inV.Length <= 0) inV = "1";
									IndicatorDisplayType = Int16.Parse(inV);
									break;
								case "IndicatorVisible":
									if (inV.Length <= 0) inV = "0";
									IndicatorVisible = (inV == "1");
									break;
								case "IndicatorEnableScale":
									if (inV.Length <= 0) inV = "1";
									IndicatorEnableScale = (inV == "1");
									break;
								case "IndicatorOrder":
									if (inV.Length <= 0) inV = "0";
									IndicatorOrder = int.Parse(inV);
									break;
								case "IndicatorTitle":
									if (inV.Length > 0)
									{
										// Reverses Write's escaping, replacing '=' tokens first
										// and then line breaks. For example, "A[MXEQ]B[MXNL]C"
										// becomes "A=B", a line break, then "C".
										inV = inV.Replace(szEqual, "=");
										inV = inV.Replace(szNewLine, "\r\n");
										IndicatorTitle = inV;
									}
									break;
								case "IndicatorDescription":
									if (inV.Length <= 0) inV = IndicatorTitle;    // for backward compatibility
									inV = inV.Replace(szEqual, "=");
									inV = inV.Replace(szNewLine, "\r\n");
									IndicatorDescription = inV;
									break;
								case "IndicatorWidth":
									if (inV.Length <= 0) inV = "150";
									IndicatorWidth = int.Parse(inV);
									break;
								case "IndicatorHeight":
									if (inV.Length <= 0) inV = "100";
									IndicatorHeight = int.Parse(inV);
									break;
								case "IndicatorShowCurrency":
									if (inV.Length <= 0) inV = "0";
									IndicatorShowCurrency = (inV == "1");
									break;
								// This key spelling must match the one Write emits letter for
								// letter, or the decimals count is written but never read back.
								case "IndicatorNuberOfDecimals":
									if (inV.Length <= 0) inV = "2";
									IndicatorNumberOfDecimals = Int16.Parse(inV);
									break;
								case "IndicatorTextSize":
									IndicatorTextSize = (inV.Length > 0) ? Int16.Parse(inV) : TEXTSIZE[2];
									break;
								case "IndicatorScalingUnit":
									if (inV.Length <= 0) inV = "1";
									// double.Parse uses the current culture, which is the same
									// culture Write's string concatenation formats with. A value
									// such as 1.5 therefore reads back as written only under the
									// same decimal separator.
									IndicatorScalingUnit = double.Parse(inV);
									break;
								case "IndicatorAlarmValue":
									if (inV.Length <= 0) inV = "0";
									IndicatorAlarmValue = double.Parse(inV);
									break;
								case "IndicatorEnable":
									if (inV.Length <= 0) inV = "0";
									IndicatorEnable = (inV == "1");
									break;
								case "IndicatorNotify":
									if (inV.Length <= 0) inV = "0";
									IndicatorNotify = (inV == "1");
									break;
								case "IndicatorBeep":
									if (inV.Length <= 0) inV = "0";
									IndicatorBeep = (inV == "1");
									break;
								case "IndicatorPlayWave":
									if (inV.Length <= 0) inV = "0";
									IndicatorPlayWave = (inV == "1");
									break;
								case "IndicatorWaveFilename":
									// File names and other plain strings are stored exactly as
									// read. No escape tokens are reversed for them.
									IndicatorWaveFilename = inV;
									break;
								case "CompoundUseImage":
									if (inV.Length <= 0) inV = "0";
									CompoundUseImage = (inV == "1");
									break;
								case "CompoundIndicators":
									CompoundIndicators = inV;
									break;
								case "IndicatorCompoundBGColors":
									IndicatorCompoundBGColors = inV;
									break;
								case "CompoundIndicatorBgImgs":
									CompoundIndicatorBgImgs = inV;
									break;
								case "CompoundIndicatorValueColors":
									CompoundIndicatorValueColors = inV;
									break;
								case "CompoundIndicatorValueImgs":
									CompoundIndicatorValueImgs = inV;
									break;
								case "CompoundIndicatorBarWidth":
									if (inV.Length <= 0) inV = "40";
									CompoundIndicatorBarWidth = long.Parse(inV);
									break;
								case "CompoundIndicatorBarHeight":
									if (inV.Length <= 0) inV = "200";
									CompoundIndicatorBarHeight = long.Parse(inV);
									break;
								case "CompoundIndicatorBarSpacer":
									if (inV.Length <= 0) inV = "0";
									CompoundIndicatorBarSpacer = long.Parse(inV);
									break;
								case "CompoundIndicatorGridOn":
									if (inV.Length <= 0) inV = "1";
									CompoundIndicatorGridOn = (inV == "1");
									break;
								case "CompoundIndicatorPieSliceSpacerOn":
									if (inV.Length <= 0) inV = "0";
									CompoundIndicatorPieSliceSpacerOn = (inV == "1");
									break;
								case "CompoundIndicatorPieShowValueInLegend":
									if (inV.Length <= 0) inV = "1";
									CompoundIndicatorPieShowValueInLegend = (inV == "1");
									break;
								case "CompoundControlWidth":
									if (inV.Length <= 0) inV = "300";
									CompoundControlWidth = long.Parse(inV);
									break;
								case "CompoundControlHeight":
									if (inV.Length <= 0) inV = "10";
									CompoundControlHeight = long.Parse(inV);
									break;
								case "CompoundControlSpacer":
									if (inV.Length <= 0) inV = "0";
									CompoundControlSpacer = long.Parse(inV);
									break;
								case "IndicatorFixTotal":
									if (inV.Length <= 0) inV = "0";
									IndicatorFixTotal = double.Parse(inV);
									// Besides storing the total, this case puts min and max in
									// order using whatever values those fields hold right now.
									// Write emits this key before IndicatorMinValue and
									// IndicatorMaxValue. On a fresh object both are 0 here, so
									// they are equal and max becomes 10; the later min and max
									// lines then overwrite both. If min 20 and max 10 are already
									// set, they are swapped to 10 and 20.
									if (IndicatorMinValue == IndicatorMaxValue)
									{
										IndicatorMaxValue = IndicatorMinValue + 10;
									}

									if (IndicatorMinValue > IndicatorMaxValue)	// make sure min is less than max
									{
										double temp = IndicatorMinValue;
										IndicatorMinValue = IndicatorMaxValue;
										IndicatorMaxValue = temp;
									}
									break;
								case "IndicatorMinValue":
									if (inV.Length <= 0) inV = "0";
									IndicatorMinValue = double.Parse(inV);
									break;
								case "IndicatorMaxValue":
									if (inV.Length <= 0) inV = "0";
									IndicatorMaxValue = double.Parse(inV);
									break;

								case "IndicatorTicDelta":
									if (inV.Length <= 0) inV = "0";
									IndicatorTicDelta = double.Parse(inV);
									break;
								case "IndicatorColorBackground":
									// The file's background color is parsed only when the display
									// type read so far is BarChart (7) or higher. This relies on
									// IndicatorDisplayType appearing earlier in the section, as
									// Write places it second.
									if (IndicatorDisplayType >= (int)IndicatorType.BarChart)
									{
										if (inV.Length > 0)
										{
											// The value is a hexadecimal Win32 color with red in
											// the low byte. "FF" parses to 255, FromWin32 gives
											// pure red, and ToHtml stores "#FF0000".
											int col = Int32.Parse(inV, System.Globalization.NumberStyles.HexNumber);
											IndicatorColorBackground = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(col));
										}
										else
										{
											inV = "#ffdcc8";
											IndicatorColorBackground = System.Drawing.ColorTranslator.FromHtml(inV).Name;
										}
									}

									break;
								case "IndicatorLegendPosition":
									if (inV.Length <= 0) inV = "0";
									IndicatorLegendPosition = Int16.Parse(inV);
									break;
								case "IndicatorTitleFontSize":
									if (inV.Length <= 0) inV = "12";
									IndicatorTitleFontSize = Int16.Parse(inV);
									break;
								case "IndicatorTitleFontBold":
									if (inV.Length <= 0) inV = "0";
									IndicatorTitleFontBold = (inV == "1");
									break;
								case "IndicatorLegendFontSize":
									if (inV.Length <= 0) inV = "10";
									IndicatorLegendFontSize = Int16.Parse(inV);
									break;
								case "ChartFloatStyle":
									if (inV.Length <= 0) inV = "0";
									ChartFloatStyle = Int16.Parse(inV);
									break;
								case "IndicatorColorTitle":
									if (inV.Length > 0)
									{
										int col = Int32.Parse(inV, System.Globalization.NumberStyles.HexNumber);
										IndicatorColorTitle = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(col));
									}
									else
									{
										IndicatorColorTitle = System.Drawing.ColorTranslator.FromHtml("#000000").Name;
									}
									break;
								case "IndicatorColorText":
									if (inV.Length <= 0) inV = "0";
									// Same Win32 hex to HTML conversion as the background color.
									// "0" yields "#000000", and "FF0000" yields "#0000FF" because
									// the high byte holds blue.
									int co = Int32.Parse(inV, System.Globalization.NumberStyles.HexNumber);
									IndicatorColorText = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(co));
									break;
								case "IndicatorColorNeedle":
									if (inV.Length <= 0) inV = "400000";
									int c = Int32.Parse(inV, System.Globalization.NumberStyles.HexNumber);
									IndicatorColorNeedle = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(c));
									break;
								case "IndicatorColorBand":
									if (inV.Length <= 0) inV = "0000ff";
									int cc = Int32.Parse(inV, System.Globalization.NumberStyles.HexNumber);
									IndicatorColorBand = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(cc));
									break;
								case "IndicatorBKImageFilename":
									IndicatorBKImageFilename = inV;
									break;
								// Owner and ReadAccess are taken as raw text. The format shown in
								// their field comments is not checked here.
								case "Owner":
									Owner = inV;
									break;
								case "ReadAccess":
									ReadAccess = inV;
									break;
								// KIN File extension data
								case "IndicatorTicDeltaMinor":
									if (inV.Length <= 0) inV = "0";
									IndicatorTicDeltaMinor = double.Parse(inV);
									break;
								case "CompoundIndicator3D":
									if (inV.Length <= 0) inV = "0";
									CompoundIndicator3D = (inV == "1");
									break;
								case "CompoundIndicatorBarHorizontal":
									if (inV.Length <= 0) inV = "0";
									CompoundIndicatorBarHorizontal = (inV == "1");
									break;
								case "CompoundIndicatorDisplayLegend":
									if (inV.Length <= 0) inV = "1";
									CompoundIndicatorDisplayLegend = (inV == "1");
									break;
								case "IndicatorNumberOfRows":
									if (inV.Length <= 0) inV = "10";
									// Int16.Parse limits the accepted row count to the short
									// range, even though the field is an int.
									IndicatorNumberOfRows = Int16.Parse(inV);
									break;
								case "IndicatorFields":
									IndicatorFields = inV;
									break;
								case "IndicatorSortBy":
									IndicatorSortBy = inV;
									break;
								case "IndicatorSortOrder":
									if (inV.Length <= 0) inV = "0";
									IndicatorSortOrder = Int16.Parse(inV);
									break;
								case "IndicatorDisplayBorder":
									if (inV.Length <= 0) inV = "0";
									IndicatorDisplayBorder = (inV == "1");
									break;
								case "IndicatorColorBorder":
									if (inV.Length <= 0) inV = "0";
									int colB = Int32.Parse(inV, System.Globalization.NumberStyles.HexNumber);
									IndicatorColorBorder = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(colB));
									break;
								case "IndicatorColorTextRow":
									if (inV.Length <= 0) inV = "0";
									int colTR = Int32.Parse(inV, System.Globalization.NumberStyles.HexNumber);
									IndicatorColorTextRow = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(colTR));
									break;
								case "IndicatorTextRowFontSize":
									IndicatorTextRowFontSize = (inV.Length > 0) ? Int16.Parse(inV) : TEXTSIZE[2];
									break;
								case "IndicatorTextRowFontBold":
									if (inV.Length <= 0) inV = "0";
									IndicatorTextRowFontBold = (inV == "1");
									break;
								case "IndicatorColorRowBackground":
									if (inV.Length > 0)
									{
										int colRB = Int32.Parse(inV, System.Globalization.NumberStyles.HexNumber);
										IndicatorColorRowBackground = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(colRB));
									}
									else
									{
										inV = "#C0C0C0";
										IndicatorColorRowBackground = System.Drawing.ColorTranslator.FromHtml(inV).Name;
									}
									break;
								case "IndicatorApplyBKColorALTRows":
									if (inV.Length <= 0) inV = "1";
									IndicatorApplyBKColorALTRows = (inV == "1");
									break;
								case "IndicatorColorTextColumnHeader":
									if (inV.Length <= 0) inV = "0";
									int colTCH = Int32.Parse(inV, System.Globalization.NumberStyles.HexNumber);
									IndicatorColorTextColumnHeader = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(colTCH));
									break;
								case "IndicatorTextColumnHeaderFontSize":
									IndicatorTextColumnHeaderFontSize = (inV.Length > 0) ? Int16.Parse(inV) : TEXTSIZE[2];
									break;
								case "IndicatorTextColumnHeaderFontBold":
									if (inV.Length <= 0) inV = "0";
									IndicatorTextColumnHeaderFontBold = (inV == "1");
									break;
								case "IndicatorColorColumnHeaderBackground":
									if (inV.Length > 0)
									{
										int colCHB = Int32.Parse(inV, System.Globalization.NumberStyles.HexNumber);
										IndicatorColorColumnHeaderBackground = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(colCHB));
									}
									else
									{
										inV = "#0000FF";
										IndicatorColorColumnHeaderBackground = System.Drawing.ColorTranslator.FromHtml(inV).Name;
									}
									break;
								case "IndicatorColumnWidth":
									IndicatorColumnWidth = inV;
									break;
								case "IndicatorColumnAlignment":
									IndicatorColumnAlignment = inV;
									break;
							}
						}
					}
				}
			}
			// Runs after all lines are applied. Only BarChart, PieChart and ListControl keep the
			// background color from the file. For any other display type, the color is replaced by
			// the Name of the color parsed from the fixed ARGB string below, whatever the file
			// held.
			if (IndicatorDisplayType == (int)IndicatorType.BarChart || IndicatorDisplayType == (int)IndicatorType.PieChart || IndicatorDisplayType == (int)IndicatorType.ListControl) { }//nothing
			else
			{
				IndicatorColorBackground = System.Drawing.ColorTranslator.FromHtml("0xFFFFFFFF").Name;
			}
		}


		// writes the properties to a KIN file
		public void Write(ref string KINFile)
		{
			// Read's no-'=' branch treats this header as the section start. Every following line
			// is key=value ending in "\r\n".
			KINFile += "[" + IndicatorID + "]\r\n";
			KINFile += "IndicatorDisplayType=" + IndicatorDisplayType + "\r\n";
			// Booleans are written as "1" or "0", and "1" is the only text Read turns back into
			// true.
			string IndicatorVisible2 = (IndicatorVisible) ? "1" : "0";
			KINFile += "IndicatorVisible=" + IndicatorVisible2 + "\r\n";
			string IndicatorEnableScale2 = (IndicatorEnableScale) ? "1" : "0";
			KINFile += "IndicatorEnableScale=" + IndicatorEnableScale2 + "\r\n";
			KINFile += "IndicatorOrder=" + IndicatorOrder + "\r\n";
			// Escapes '=' before the line break pair. A title of "A=B", a line break, then "C" is
			// written as "A[MXEQ]B[MXNL]C".
			KINFile += "IndicatorTitle=" + IndicatorTitle.Replace("=", szEqual).Replace("\r\n", szNewLine) + "\r\n";
			KINFile += "IndicatorDescription=" + IndicatorDescription.Replace("=", szEqual).Replace("\r\n", szNewLine) + "\r\n";
			KINFile += "IndicatorWidth=" + IndicatorWidth + "\r\n";
			KINFile += "IndicatorHeight=" + IndicatorHeight + "\r\n";
			string IndicatorShowCurrency2 = (IndicatorShowCurrency) ? "1" : "0";
			KINFile += "IndicatorShowCurrency=" + IndicatorShowCurrency2 + "\r\n";
			// This key is spelled to match Read's case, so renaming it on one side alone breaks
			// the round trip.
			KINFile += "IndicatorNuberOfDecimals=" + IndicatorNumberOfDecimals + "\r\n";
			KINFile += "IndicatorTextSize=" + IndicatorTextSize + "\r\n";
			// Numbers are formatted with the current culture by plain concatenation, and Read
			// parses them back with that same culture.
			KINFile += "IndicatorScalingUnit=" + IndicatorScalingUnit + "\r\n";
			KINFile += "IndicatorAlarmValue=" + IndicatorAlarmValue + "\r\n";
			string IndicatorEnable2 = (IndicatorEnable) ? "1" : "0";
			KINFile += "IndicatorEnable=" + IndicatorEnable2 + "\r\n";
			string IndicatorNotify2 = (IndicatorNotify) ? "1" : "0";
			KINFile += "IndicatorNotify=" + IndicatorNotify2 + "\r\n";
			string IndicatorBeep2 = (IndicatorBeep) ? "1" : "0";
			KINFile += "IndicatorBeep=" + IndicatorBeep2 + "\r\n";
			string IndicatorPlayWave2 = (IndicatorPlayWave) ? "1" : "0";
			KINFile += "IndicatorPlayWave=" + IndicatorPlayWave2 + "\r\n";
			// Plain string fields are written without escaping. A null field adds nothing after
			// '=', because concatenation treats null as empty, and Read then skips that empty
			// value.
			KINFile += "IndicatorWaveFilename=" + IndicatorWaveFilename + "\r\n";
			string CompoundUseImage2 = (CompoundUseImage) ? "1" : "0";
			KINFile += "CompoundUseImage=" + CompoundUseImage2 + "\r\n";
			KINFile += "CompoundIndicators=" + CompoundIndicators + "\r\n";
			KINFile += "IndicatorCompoundBGColors=" + IndicatorCompoundBGColors + "\r\n";
			KINFile += "CompoundIndicatorBgImgs=" + CompoundIndicatorBgImgs + "\r\n";
			KINFile += "CompoundIndicatorValueColors=" + CompoundIndicatorValueColors + "\r\n";
			KINFile += "CompoundIndicatorValueImgs=" + CompoundIndicatorValueImgs + "\r\n";
			KINFile += "CompoundIndicatorBarWidth=" + CompoundIndicatorBarWidth + "\r\n";
			KINFile += "CompoundIndicatorBarHeight=" + CompoundIndicatorBarHeight + "\r\n";
			KINFile += "CompoundIndicatorBarSpacer=" + CompoundIndicatorBarSpacer + "\r\n";
			string CompoundIndicatorGridOn2 = (CompoundIndicatorGridOn) ? "1" : "0";
			KINFile += "CompoundIndicatorGridOn=" + CompoundIndicatorGridOn2 + "\r\n";
			string CompoundIndicatorPieSliceSpacerOn2 = (CompoundIndicatorPieSliceSpacerOn) ? "1" : "0";
			KINFile += "CompoundIndicatorPieSliceSpacerOn=" + CompoundIndicatorPieSliceSpacerOn2 + "\r\n";
			string CompoundIndicatorPieShowValueInLegend2 = (CompoundIndicatorPieShowValueInLegend) ? "1" : "0";
			KINFile += "CompoundIndicatorPieShowValueInLegend=" + CompoundIndicatorPieShowValueInLegend2 + "\r\n";
			KINFile += "CompoundControlWidth=" + CompoundControlWidth + "\r\n";
			KINFile += "CompoundControlHeight=" + CompoundControlHeight + "\r\n";
			KINFile += "CompoundControlSpacer=" + CompoundControlSpacer + "\r\n";
			// Written ahead of min and max, which decides the range Read's FixTotal case sees when
			// it puts min and max in order.
			KINFile += "IndicatorFixTotal=" + IndicatorFixTotal + "\r\n";
			KINFile += "IndicatorMinValue=" + IndicatorMinValue + "\r\n";
			KINFile += "IndicatorMaxValue=" + IndicatorMaxValue + "\r\n";
			KINFile += "IndicatorTicDelta=" + IndicatorTicDelta + "\r\n";
			// Reverses Read's conversion. The HTML string is parsed, turned into a Win32 integer
			// and written in uppercase hex without leading zeros. So "#0000FF" becomes "FF0000"
			// and "#FF0000" becomes "FF", and Read parses these back with NumberStyles.HexNumber.
			KINFile += "IndicatorColorBackground=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorBackground)).ToString("X") + "\r\n";
			KINFile += "IndicatorLegendPosition=" + IndicatorLegendPosition + "\r\n";
			KINFile += "IndicatorTitleFontSize=" + IndicatorTitleFontSize + "\r\n";
			string IndicatorTitleFontBold2 = (IndicatorTitleFontBold) ? "1" : "0";
			KINFile += "IndicatorTitleFontBold=" + IndicatorTitleFontBold2 + "\r\n";
			KINFile += "IndicatorLegendFontSize=" + IndicatorLegendFontSize + "\r\n";
			KINFile += "ChartFloatStyle=" + ChartFloatStyle + "\r\n";
			KINFile += "IndicatorColorTitle=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorTitle)).ToString("X") + "\r\n";
			// A text color read from "0" is held as "#000000" and written back as "0".
			KINFile += "IndicatorColorText=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorText)).ToString("X") + "\r\n";
			KINFile += "IndicatorColorNeedle=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorNeedle)).ToString("X") + "\r\n";
			KINFile += "IndicatorColorBand=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorBand)).ToString("X") + "\r\n";
			KINFile += "IndicatorBKImageFilename=" + IndicatorBKImageFilename + "\r\n";
			KINFile += "Owner=" + Owner + "\r\n";
			KINFile += "ReadAccess=" + ReadAccess + "\r\n";

			// KIN File extension data
			KINFile += "IndicatorTicDeltaMinor=" + IndicatorTicDeltaMinor + "\r\n";
			string CompoundIndicator3D2 = CompoundIndicator3D ? "1" : "0";
			KINFile += "CompoundIndicator3D=" + CompoundIndicator3D2 + "\r\n";
			string CompoundIndicatorBarHorizontal2 = CompoundIndicatorBarHorizontal ? "1" : "0";
			KINFile += "CompoundIndicatorBarHorizontal=" + CompoundIndicatorBarHorizontal2 + "\r\n";
			string CompoundIndicatorDisplayLegend2 = CompoundIndicatorDisplayLegend ? "1" : "0";
			KINFile += "CompoundIndicatorDisplayLegend=" + CompoundIndicatorDisplayLegend2 + "\r\n";

			KINFile += "IndicatorNumberOfRows=" + IndicatorNumberOfRows + "\r\n";
			// The field list is written as stored, with its '|' separators untouched.
			KINFile += "IndicatorFields=" + IndicatorFields + "\r\n";
			KINFile += "IndicatorSortBy=" + IndicatorSortBy + "\r\n";
			KINFile += "IndicatorSortOrder=" + IndicatorSortOrder + "\r\n";
			string IndicatorDisplayBorder2 = IndicatorDisplayBorder ? "1" : "0";
			KINFile += "IndicatorDisplayBorder=" + IndicatorDisplayBorder2 + "\r\n";
			KINFile += "IndicatorColorBorder=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorBorder)).ToString("X") + "\r\n";
			KINFile += "IndicatorColorTextRow=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorTextRow)).ToString("X") + "\r\n";
			KINFile += "IndicatorTextRowFontSize=" + IndicatorTextRowFontSize + "\r\n";
			string IndicatorTextRowFontBold2 = IndicatorTextRowFontBold ? "1" : "0";
			KINFile += "IndicatorTextRowFontBold=" + IndicatorTextRowFontBold2 + "\r\n";
			// Uses the same conversion as the other colors. "#C0C0C0" has equal bytes, so it is
			// written as "C0C0C0" and reads back unchanged.
			KINFile += "IndicatorColorRowBackground=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorRowBackground)).ToString("X") + "\r\n";
			string IndicatorApplyBKColorALTRows2 = IndicatorApplyBKColorALTRows ? "1" : "0";
			KINFile += "IndicatorApplyBKColorALTRows=" + IndicatorApplyBKColorALTRows2 + "\r\n";
			KINFile += "IndicatorColorTextColumnHeader=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorTextColumnHeader)).ToString("X") + "\r\n";
			KINFile += "IndicatorTextColumnHeaderFontSize=" + IndicatorTextColumnHeaderFontSize + "\r\n";
			string IndicatorTextColumnHeaderFontBold2 = IndicatorTextColumnHeaderFontBold ? "1" : "0";
			KINFile += "IndicatorTextColumnHeaderFontBold=" + IndicatorTextColumnHeaderFontBold2 + "\r\n";
			KINFile += "IndicatorColorColumnHeaderBackground=" + System.Drawing.ColorTranslator.ToWin32(System.Drawing.ColorTranslator.FromHtml(IndicatorColorColumnHeaderBackground)).ToString("X") + "\r\n";
			// Widths and alignments are '|'-delimited integer lists kept as raw strings. Neither
			// this method nor Read checks their count against IndicatorFields.
			KINFile += "IndicatorColumnWidth=" + IndicatorColumnWidth + "\r\n";
			KINFile += "IndicatorColumnAlignment=" + IndicatorColumnAlignment + "\r\n";
		}
	}
}
