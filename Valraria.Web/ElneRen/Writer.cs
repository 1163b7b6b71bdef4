/*
 * Builds a one-sheet SpreadsheetML (.xlsx) package from cell values, conditional formats and row
 * colours that are first collected in memory, and makes the builder available to COM. Callers fill
 * the model with the SetValue*, SetFormat* and SetColor methods. These store cells in a jagged
 * list of rows, append text to a shared string list and queue format ranges. Write then turns that
 * state into XML documents and stores them as package parts, with the workbook part written first
 * because the sheet, string and style parts each attach their relationship to it. The thin-client
 * flag, fixed by the constructor, decides whether empty cells and empty strings are written and
 * whether a style sheet carrying the row colours is added.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.IO.Packaging;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;

namespace ElneRen
{
	#region "Interface"

	/// <summary>
	/// Exposed to COM under the ProgId above, and AutoDual makes the runtime generate a dual class
	/// interface over the public members. COM activation uses the public parameterless constructor,
	/// which leaves thin-client mode off.
	/// </summary>
	[Guid("F498A29C-DF4A-4638-921F-7DFA8B160384")]
	[ProgId("ElneRen.Writer")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]

	public class Writer : IWriter
	{
        /// <summary>
        /// Content types recorded for each package part; a reader finds the workbook, sheet, string
        /// table and style sheet by these exact strings.
        /// </summary>
        private string NS_CONTENTTYPE_SHEET = "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";
        private string NS_CONTENTTYPE_WB = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
        private string NS_CONTENTTYPE_STRINGS = "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml";
        private string NS_CONTENTTYPE_STYLES = "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml";

        /// <summary>
        /// Relationship types used to link the package to the workbook and the workbook to its
        /// sheet, string table and style sheet.
        /// </summary>
        private string NS_REL_WB = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
        private string NS_REL_SHEET = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet";
        private string NS_REL_STRINGS = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings";
        private string NS_REL_STYLES = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles";

        /// <summary>
        /// Namespace passed to every CreateElement call; it equals the default namespace declared
        /// in the templates, so new elements serialise without a prefix or an xmlns override.
        /// </summary>
        private string NS_SHEET_EL = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        /// <summary>
        /// Workbook template with a single sheet whose r:id is rId1; WriteSheet gives the
        /// workbook-to-sheet relationship that same id, so the two must stay equal.
        /// </summary>
        private string XML_WORK_BOOK = @"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?>
<workbook xmlns=""http://schemas.openxmlformats.org/spreadsheetml/2006/main"" xmlns:r=""http://schemas.openxmlformats.org/officeDocument/2006/relationships"">
  <fileVersion appName=""xl"" lastEdited=""4"" lowestEdited=""4"" rupBuild=""4505""/>
  <workbookPr defaultThemeVersion=""124226""/>
  <bookViews>
    <workbookView xWindow=""360"" yWindow=""75"" windowWidth=""18000"" windowHeight=""10815""/>
  </bookViews>
  <sheets>
    <sheet name=""Sheet1"" sheetId=""1"" r:id=""rId1""/>
  </sheets>
  <calcPr calcId=""124519""/>
</workbook>";

        /// <summary>
        /// Worksheet skeleton: GenerateSheet prepends a dimension element, fills the empty
        /// sheetData with rows and inserts conditional formatting between sheetData and
        /// pageMargins, keeping the element order the worksheet schema requires.
        /// </summary>
        private string XML_SHEET = @"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?>
<worksheet xmlns=""http://schemas.openxmlformats.org/spreadsheetml/2006/main"" xmlns:r=""http://schemas.openxmlformats.org/officeDocument/2006/relationships"">
  <sheetViews>
    <sheetView tabSelected=""1"" workbookViewId=""0"" />
  </sheetViews>
  <sheetFormatPr defaultRowHeight=""15""/>
  <sheetData />
  <pageMargins left=""0.7"" right=""0.7"" top=""0.75"" bottom=""0.75"" header=""0.3"" footer=""0.3""/>
</worksheet>";

        /// <summary>
        /// Empty shared-string root; GenerateStrings adds the counts and one si element per stored
        /// string.
        /// </summary>
        private string XML_STRINGS = @"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?>
<sst xmlns=""http://schemas.openxmlformats.org/spreadsheetml/2006/main"" />";

        /// <summary>
        /// Empty style sheet root; WriteStyles appends its sections to it in schema order.
        /// </summary>
        private string XML_STYLES = @"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?>
<styleSheet xmlns=""http://schemas.openxmlformats.org/spreadsheetml/2006/main"" />";

        #region "CellValue class"

        /// <summary>
        /// CellValue holds the data for a cell.
        /// It can be empty (no data at that cell)
        /// It can hold a string from the string table
        /// It can hold a number
        /// </summary>

        internal class CellValue
        {
            /// <summary>
            /// For a number this holds the integer value; for a string it holds the index into
            /// m_Strings.
            /// </summary>
            private int m_Value;
            /// <summary>
            /// Number or sum text written verbatim; for a number it takes precedence over m_Value
            /// when non-empty.
            /// </summary>
            private string m_NumValue = "";
            public enum eKind
            {
                _empty,
                _string,
                _number,
                _sum
            };
            /// <summary>
            /// Public so GenerateSheet can branch on it directly; the padding constructor sets it
            /// to _empty.
            /// </summary>
            public eKind m_Kind;

            public CellValue(int Value, string NumValue, eKind kind)
            {
                m_Value = Value;
                m_NumValue = NumValue;
                m_Kind = kind;
            }

            public CellValue()
            {
                m_Kind = eKind._empty;
            }

            /// <summary>
            /// SetValue uses this to overwrite a padded cell in place, so the row keeps the same
            /// CellValue object and only its contents change.
            /// </summary>
            public void CopyFrom(CellValue src)
            {
                m_Value = src.m_Value;
                m_NumValue = src.m_NumValue;
                m_Kind = src.m_Kind;
            }


            /// <summary>
            /// Text for the cell's v element. Examples: SetValueInt with 42 gives "42", SetValueNum
            /// with "3.5" gives "3.5", the third stored string gives its index "2", a sum gives its
            /// stored text as the cached result, and an empty cell gives "".
            /// </summary>
            public string XMLValue()
            {
                switch (m_Kind)
                {
                    case eKind._number:
                        if (m_NumValue.Length > 0) {
                            return m_NumValue;
                        } else {
                            return String.Format("{0}", m_Value);
                        }
                    case eKind._string:
                        return String.Format("{0}", m_Value);
                    case eKind._sum:
                        return m_NumValue;
                    default:
                        return "";
                }
            }
        }

        #endregion
        #region  Colored Rows
        internal class ColorRow
        {
            /// <summary>
            /// All four start at -1, meaning unset; GenerateSheet only applies a style when StyleId
            /// is above 0, and WriteStyles only applies a fill for a background of 0 or more.
            /// </summary>
            private int rowNum = -1;
            private int fgColor = -1;
            private int bgColor = -1;
            private int styleId = -1;

            public ColorRow()
            {
            }

            /// <summary>
            /// rowNum is the zero-based index into m_Rows; styleId is the position of this row's
            /// entry in the cellXfs list that WriteStyles builds.
            /// </summary>
            public ColorRow(int rowNum, int fgColor, int bgColor, int styleId)
            {
                this.rowNum = rowNum;
                this.fgColor = fgColor;
                this.bgColor = bgColor;
                this.styleId = styleId;
            }

            public int RowNumber
            {
                get
                {
                    return this.rowNum;
                }
                set
                {
                    this.rowNum = value;
                }
            }

            public int ForegroundColor
            {
                get
                {
                    return this.fgColor;
                }
                set
                {
                    this.fgColor = value;
                }
            }

            public int BackgroundColor
            {
                get
                {
                    return this.bgColor;
                }
                set
                {
                    this.bgColor = value;
                }
            }

            public int StyleId
            {
                get
                {
                    return this.styleId;
                }
                set
                {
                    this.styleId = value;
                }
            }
        }

        /// <summary>
        /// Linear scan returning the first ColorRow registered for a zero-based row, or null when
        /// none is. If SetColor ran twice for one row, cells use only the first entry's style,
        /// though styles are written for both.
        /// </summary>
        private ColorRow getColor(int rowNumber)
        {
            foreach (ColorRow row in m_ColorRows)
            {
                if (rowNumber == row.RowNumber)
                {
                    return row;
                }
            }

            return null;
        }
        #endregion
        #region "Workbook generation"

        /// <summary>
        /// The System.Xml.XmlDocument class allows management of an XML document.  We'll use this to generate the final Excel file.
        /// </summary>

        private System.Xml.XmlDocument GenerateSheet()
        {
            // Builds the worksheet XML from m_Rows, m_ColorRows and the three format lists; it
            // only reads this state and touches no package, so Write can call it before any part
            // exists.
            XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(XML_SHEET);

            // Used range: with 3 columns and 10 rows this becomes A1:C10, and a single cell
            // collapses to A1. The variable is reused below for each conditional format's sqref.
            string dimension = "";
            if (m_nColCount == 1 && m_Rows.Count == 1 )
            {
                dimension = "A1";
            }
            else
            {
                dimension = string.Format("A1:{0}{1}", GetColLetter(m_nColCount-1), m_Rows.Count);
            }

            // Prepending puts dimension ahead of sheetViews, where the worksheet schema expects
            // it.
            XmlElement dimension_Node = doc.CreateElement("dimension", NS_SHEET_EL);
            dimension_Node.SetAttribute("ref", dimension);

            // Add dimension node before everything to fix the bug with lost cells.
            doc.DocumentElement.PrependChild(dimension_Node);

            XmlNodeList sheetData = doc.DocumentElement.GetElementsByTagName( "sheetData");
            XmlNode sheetData_Node = sheetData[0];

            // afterNode tracks the last inserted conditionalFormatting element, so each new block
            // goes after the previous one. This keeps call order: all bars, then all scales, then
            // all icon sets, all placed after sheetData.
            XmlNode afterNode = sheetData_Node;
            for (int rowNum = 0; rowNum < m_Rows.Count; rowNum++)
            {
                ArrayList curRow = m_Rows[rowNum] as ArrayList;
                // Rows padded by SetValue are empty lists and get no row element; row numbers stay
                // correct because r comes from the list index, not from a counter.
                if ( curRow != null && curRow.Count > 0 )
                {
                    ColorRow colorRow = getColor(rowNum);
                    XmlElement row_Node = doc.CreateElement("row", NS_SHEET_EL);
                    // r is one-based; spans covers every column ever set, e.g. 1:4 when the widest
                    // row reaches column index 3.
                    row_Node.SetAttribute("r", String.Format("{0}",rowNum+1));
                    row_Node.SetAttribute("spans", String.Format("1:{0}", m_nColCount));

                    sheetData_Node.AppendChild(row_Node);

                    for (int colNum = 0; colNum < curRow.Count; colNum++)
                    {
                        CellValue value = curRow[colNum] as CellValue;

                        // Empty padding cells are normally dropped. In thin-client mode they are
                        // written with an empty v, so a coloured row carries its style up to the
                        // last cell set in that row.
                        if (value.m_Kind != CellValue.eKind._empty || ForThinClient)
                        {
                            XmlElement cell_Node = doc.CreateElement("c", NS_SHEET_EL);
                            cell_Node.SetAttribute("r", String.Format("{0}{1}", this.GetColLetter(colNum), rowNum + 1));

                            // Numbers never take the row style and keep the default format;
                            // strings, sums and empty cells in a coloured row use the ColorRow's
                            // StyleId as their xf index.
                            if (ForThinClient && value.m_Kind != CellValue.eKind._number && colorRow != null && colorRow.StyleId > 0)
                            {
                                cell_Node.SetAttribute("s", colorRow.StyleId.ToString());
                            }
                            
                            // t="s" marks the v content as a shared-string index rather than a
                            // number.
                            if (value.m_Kind == CellValue.eKind._string)
                            {
                                cell_Node.SetAttribute("t", "s");
                            }
                            row_Node.AppendChild(cell_Node);

                            // The formula sums the same column from row 1 down to the row just
                            // above this cell, since rowNum is zero-based. A sum set at row index
                            // 5, column index 2 becomes SUM(C1:C5), and the text given to
                            // SetValueSum goes into v as the cached result.
                            if (value.m_Kind == CellValue.eKind._sum)
                            {
                                XmlElement f_Node = doc.CreateElement("f", NS_SHEET_EL);
                                cell_Node.AppendChild(f_Node);
                                f_Node.InnerText = String.Format("SUM({0}1:{0}{1})", this.GetColLetter(colNum), rowNum);
                            }

                            // v is added to every written cell; for empty cells it stays empty.
                            XmlElement v_Node = doc.CreateElement("v", NS_SHEET_EL);
                            cell_Node.AppendChild(v_Node);

                            if (value.m_Kind != CellValue.eKind._empty)
                            {
                                v_Node.InnerText = value.XMLValue();
                            }
                        }
                    }
                }
            }

            // Each data bar becomes its own conditionalFormatting block. Coordinates are
            // zero-based, so row1=0, col1=1, row2=9, col2=1 gives sqref B1:B10, and equal corners
            // give a single cell such as B1.
            for (int barnum = 0; barnum < m_FormatBars.Count; barnum++)
            {
                FormatBar bar = m_FormatBars[barnum] as FormatBar;
                XmlElement cf_Node = doc.CreateElement("conditionalFormatting", NS_SHEET_EL);

                if (bar.col1 == bar.col2 && bar.row1 == bar.row2)
                    dimension = String.Format("{0}{1}", this.GetColLetter(bar.col1), bar.row1 + 1);
                else
                    dimension = String.Format("{0}{1}:{2}{3}", this.GetColLetter(bar.col1), bar.row1 + 1, this.GetColLetter(bar.col2), bar.row2 + 1);

                cf_Node.SetAttribute("sqref", dimension);

                doc.DocumentElement.InsertAfter(cf_Node, afterNode);

                afterNode = cf_Node;

                XmlElement cfRule_Node = doc.CreateElement("cfRule", NS_SHEET_EL);
                cfRule_Node.SetAttribute("type", "dataBar");
                // Every rule written here, and in the scale and icon loops below, uses priority 1.
                cfRule_Node.SetAttribute("priority", "1");

                cf_Node.AppendChild(cfRule_Node);

                XmlElement databar_Node = doc.CreateElement("dataBar", NS_SHEET_EL);
                cfRule_Node.AppendChild(databar_Node);

                // Bar length is scaled between the lowest and highest value found in the range.
                XmlElement cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                cfvoMin_Node.SetAttribute("type", "min");
                cfvoMin_Node.SetAttribute("val", "0");
                databar_Node.AppendChild(cfvoMin_Node);

                XmlElement cfvoMax_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                cfvoMax_Node.SetAttribute("type", "max");
                cfvoMax_Node.SetAttribute("val", "0");
                databar_Node.AppendChild(cfvoMax_Node);

                XmlElement color_Node = doc.CreateElement("color", NS_SHEET_EL);
                // Colour is written as ARGB with a fully opaque alpha: 0x00FF00 becomes FF00FF00.
                color_Node.SetAttribute("rgb", String.Format("FF{0:X6}", bar.colour_rgb));
                databar_Node.AppendChild(color_Node);
            }

            // Colour scales use the same placement as bars and are inserted after the last bar
            // block.
            for (int barnum = 0; barnum < m_FormatScales.Count; barnum++)
            {
                FormatScale scale = m_FormatScales[barnum] as FormatScale;
                XmlElement cf_Node = doc.CreateElement("conditionalFormatting", NS_SHEET_EL);

                if (scale.col1 == scale.col2 && scale.row1 == scale.row2)
                    dimension = String.Format("{0}{1}", this.GetColLetter(scale.col1), scale.row1 + 1);
                else
                    dimension = String.Format("{0}{1}:{2}{3}", this.GetColLetter(scale.col1), scale.row1 + 1, this.GetColLetter(scale.col2), scale.row2 + 1);

                cf_Node.SetAttribute("sqref", dimension);

                doc.DocumentElement.InsertAfter(cf_Node, afterNode);

                afterNode = cf_Node;

                XmlElement cfRule_Node = doc.CreateElement("cfRule", NS_SHEET_EL);
                cfRule_Node.SetAttribute("type", "colorScale");
                cfRule_Node.SetAttribute("priority", "1");

                cf_Node.AppendChild(cfRule_Node);

                XmlElement colorScale_Node = doc.CreateElement("colorScale", NS_SHEET_EL);
                cfRule_Node.AppendChild(colorScale_Node);

                XmlElement cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                cfvoMin_Node.SetAttribute("type", "min");
                cfvoMin_Node.SetAttribute("val", "0");
                colorScale_Node.AppendChild(cfvoMin_Node);

                // A non-zero third colour makes a three-colour scale with a midpoint at the 50th
                // percentile. Zero gives a two-colour scale, so the number of cfvo and color
                // elements always matches, two or three of each.
                if (scale.colour3_rgb != 0)
                {
                    XmlElement cfvoMid_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                    cfvoMid_Node.SetAttribute("type", "percentile");
                    cfvoMid_Node.SetAttribute("val", "50");
                    colorScale_Node.AppendChild(cfvoMid_Node);
                }

                XmlElement cfvoMax_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                cfvoMax_Node.SetAttribute("type", "max");
                cfvoMax_Node.SetAttribute("val", "0");
                colorScale_Node.AppendChild(cfvoMax_Node);

                XmlElement color_Node = doc.CreateElement("color", NS_SHEET_EL);
                // With two colours, colour_rgb sits at the minimum and colour2_rgb at the maximum.
                // With three, colour2_rgb moves to the midpoint and colour3_rgb takes the maximum.
                color_Node.SetAttribute("rgb", String.Format("FF{0:X6}", scale.colour_rgb));
                colorScale_Node.AppendChild(color_Node);

                color_Node = doc.CreateElement("color", NS_SHEET_EL);
                color_Node.SetAttribute("rgb", String.Format("FF{0:X6}", scale.colour2_rgb));
                colorScale_Node.AppendChild(color_Node);

                if (scale.colour3_rgb != 0)
                {
                    color_Node = doc.CreateElement("color", NS_SHEET_EL);
                    color_Node.SetAttribute("rgb", String.Format("FF{0:X6}", scale.colour3_rgb));
                    colorScale_Node.AppendChild(color_Node);
                }
            }

            // Icon sets follow the scales. Their percent thresholds split the range evenly by num:
            // 3 gives 0/33/67, 4 gives 0/25/50/75, 5 gives 0/20/40/60/80, and any other value
            // leaves only the 0 threshold.
            for (int iconnum = 0; iconnum < m_FormatIcons.Count; iconnum++)
            {
                FormatIcon icon = m_FormatIcons[iconnum] as FormatIcon;
                XmlElement cf_Node = doc.CreateElement("conditionalFormatting", NS_SHEET_EL);

                if (icon.col1 == icon.col2 && icon.row1 == icon.row2)
                    dimension = String.Format("{0}{1}", this.GetColLetter(icon.col1), icon.row1 + 1);
                else
                    dimension = String.Format("{0}{1}:{2}{3}", this.GetColLetter(icon.col1), icon.row1 + 1, this.GetColLetter(icon.col2), icon.row2 + 1);

                cf_Node.SetAttribute("sqref", dimension);

                doc.DocumentElement.InsertAfter(cf_Node, afterNode);

                afterNode = cf_Node;

                XmlElement cfRule_Node = doc.CreateElement("cfRule", NS_SHEET_EL);
                cfRule_Node.SetAttribute("type", "iconSet");
                cfRule_Node.SetAttribute("priority", "1");

                cf_Node.AppendChild(cfRule_Node);

                XmlElement iconSet_Node = doc.CreateElement("iconSet", NS_SHEET_EL);

                // With an empty name no iconSet attribute is written, so the schema's default icon
                // set applies.
                if (icon.iconset != "")
                {
                    iconSet_Node.SetAttribute("iconSet", icon.iconset);
                }

                cfRule_Node.AppendChild(iconSet_Node);

                XmlElement cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                cfvoMin_Node.SetAttribute("type", "percent");
                cfvoMin_Node.SetAttribute("val", "0");
                iconSet_Node.AppendChild(cfvoMin_Node);

                if (icon.num == 3)
                {
                    cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                    cfvoMin_Node.SetAttribute("type", "percent");
                    cfvoMin_Node.SetAttribute("val", "33");
                    iconSet_Node.AppendChild(cfvoMin_Node);

                    cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                    cfvoMin_Node.SetAttribute("type", "percent");
                    cfvoMin_Node.SetAttribute("val", "67");
                    iconSet_Node.AppendChild(cfvoMin_Node);
                }
                else if (icon.num == 4)
                {
                    cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                    cfvoMin_Node.SetAttribute("type", "percent");
                    cfvoMin_Node.SetAttribute("val", "25");
                    iconSet_Node.AppendChild(cfvoMin_Node);

                    cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                    cfvoMin_Node.SetAttribute("type", "percent");
                    cfvoMin_Node.SetAttribute("val", "50");
                    iconSet_Node.AppendChild(cfvoMin_Node);

                    cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                    cfvoMin_Node.SetAttribute("type", "percent");
                    cfvoMin_Node.SetAttribute("val", "75");
                    iconSet_Node.AppendChild(cfvoMin_Node);
                }
                else if (icon.num == 5)
                {
                    cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                    cfvoMin_Node.SetAttribute("type", "percent");
                    cfvoMin_Node.SetAttribute("val", "20");
                    iconSet_Node.AppendChild(cfvoMin_Node);

                    cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                    cfvoMin_Node.SetAttribute("type", "percent");
                    cfvoMin_Node.SetAttribute("val", "40");
                    iconSet_Node.AppendChild(cfvoMin_Node);

                    cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                    cfvoMin_Node.SetAttribute("type", "percent");
                    cfvoMin_Node.SetAttribute("val", "60");
                    iconSet_Node.AppendChild(cfvoMin_Node);

                    cfvoMin_Node = doc.CreateElement("cfvo", NS_SHEET_EL);
                    cfvoMin_Node.SetAttribute("type", "percent");
                    cfvoMin_Node.SetAttribute("val", "80");
                    iconSet_Node.AppendChild(cfvoMin_Node);
                }
            }

            return doc;
        }

        /// <summary>
        /// Generates the shared string table XML from the collected strings.
        /// </summary>
        private System.Xml.XmlDocument GenerateStrings()
        {
            // SetValueStr appends on every call, so count and uniqueCount both equal the list
            // length even when texts repeat. The loop position i is the index that string cells
            // carry in their v.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml(XML_STRINGS);

            doc.DocumentElement.SetAttribute("count", string.Format("{0}", m_Strings.Count));
            doc.DocumentElement.SetAttribute("uniqueCount", string.Format("{0}", m_Strings.Count));

            for (int i = 0; i < m_Strings.Count; i++)
            {
                XmlElement si_Node = doc.CreateElement("si", NS_SHEET_EL);
                doc.DocumentElement.AppendChild(si_Node);

                XmlElement t_Node = doc.CreateElement("t", NS_SHEET_EL);
                si_Node.AppendChild(t_Node);

				// InnerText escapes characters such as < and &, so any stored text serialises as
				// valid XML.
				string Value = m_Strings[i] as string;
                t_Node.InnerText = Value;
            }

            return doc;
        }

        /// <summary>
        /// To get the excel equiv of the column number ( in letters ), we repeat modulus/division using the number of letters in the alphabet
        /// and build up the column name string.
        /// </summary>
        /// <param name="col">The column as an int</param>
        /// <returns>Returns the letter version</returns>
        private string GetColLetter(int col)
        {
            // Converts a zero-based column index into letters. After the first letter, i becomes
            // 1, which shifts later digits by one because column letters have no zero. Traces: 0
            // gives A and 25 gives Z; 26 gives A, then (1-1)%26 = A, so AA; 27 gives AB; 52 gives
            // BA.
            string column = "";

            int i = 0;
            do {
                int curChar = (col - i) % "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;
                string s = "";
                s += "ABCDEFGHIJKLMNOPQRSTUVWXYZ"[curChar];
                column = column.Insert(0, s);

                col = col / "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;
                if (i == 0)
                    i = 1;
            } while (col > 0);

            return column;
        }
        #endregion
        #region Excel compound file generator

        /// <summary> Write the workbook.xml according to the data currently in the document. </summary>
        public void WriteWorkBook() {
            // Write the workbook xml (very simple version with one worksheet);
            System.Xml.XmlDocument workbook = new System.Xml.XmlDocument();
            // Needs m_Package to be open, which only Write does. It must run before WriteSheet,
            // WriteStrings and WriteStyles, because those fetch this part with GetPart.
            workbook.LoadXml(XML_WORK_BOOK);

            Uri workbookUri = new Uri("/xl/workbook.xml", UriKind.Relative);
            // CreatePart throws if the URI already exists in the package, so each part can be
            // created only once per package.
            PackagePart workbookContents = m_Package.CreatePart(workbookUri, NS_CONTENTTYPE_WB);

            StreamWriter wb = new StreamWriter(workbookContents.GetStream(FileMode.Create, FileAccess.Write));
            workbook.Save(wb);
            // Closing the writer flushes the XML into the part stream before the package itself is
            // closed.
            wb.Close();

            // The workbook.xml must identify the sheets contained in the xls package
            m_Package.CreateRelationship(workbookUri, TargetMode.Internal, NS_REL_WB, "rId1");
        }

        /// <summary>Write the sheet according to the xml document held locally (probably recently created) </summary>
        public void WriteSheet(System.Xml.XmlDocument sheet) {
            // Write the sheet xml
            Uri sheetUri = new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative);	// Sheets must be defined in their own package part (this sheet as Sheet1)
            // Stores the XML built by GenerateSheet as the single worksheet part.
            PackagePart sheetContents = m_Package.CreatePart(sheetUri, NS_CONTENTTYPE_SHEET);

            StreamWriter pt1 = new StreamWriter(sheetContents.GetStream(FileMode.Create, FileAccess.Write));
            sheet.Save(pt1);
            pt1.Close();
            // The package part containing the data identified above needs a Workbook ID
            Uri targetUri = new Uri("/xl/workbook.xml", UriKind.Relative);	// Sheets are derived then "or targeted from" the Workbook (and they themselves are targets for the excel data
            // GetPart throws when the workbook part is missing, which is why WriteWorkBook runs
            // first. The sheet relationship below gets id rId1 to match the r:id in XML_WORK_BOOK.
            PackagePart sourcePart = m_Package.GetPart(targetUri);

            // Sheets are the targets of the Workbook, hence the following code
            sourcePart.CreateRelationship(sheetUri, TargetMode.Internal, NS_REL_SHEET, "rId1");
        }

        /// <summary>
        /// Appends a section element directly under the style sheet root and gives it a count
        /// attribute, so the order of calls in WriteStyles fixes the section order in the file.
        /// </summary>
        private XmlElement createNode(XmlDocument doc, String nodeName, int count) {
            XmlElement thisNode = doc.CreateElement(nodeName, NS_SHEET_EL);
            thisNode.SetAttribute("count", count.ToString());
            doc.DocumentElement.AppendChild( thisNode );
            return thisNode;
        }

        private XmlElement createSubNode(XmlDocument doc, XmlElement parent, String nodeName) {
            XmlElement thisNode = doc.CreateElement(nodeName, NS_SHEET_EL);
            parent.AppendChild( thisNode );
            return thisNode;
        }

        /// <summary>
        /// Same as the two-argument form plus one attribute. The second AppendChild re-appends a
        /// node that is already the last child, so its position does not change.
        /// </summary>
        private XmlElement createSubNode(XmlDocument doc, XmlElement parent, String nodeName, String attrName, String attrVal ) {
            XmlElement thisNode = createSubNode( doc, parent, nodeName);
            parent.AppendChild( thisNode );
            thisNode.SetAttribute(attrName, attrVal);
            return thisNode;
        }

        private void addChild(XmlDocument doc, XmlElement parent, String childName) {
            XmlElement child = doc.CreateElement(childName, NS_SHEET_EL);
            parent.AppendChild(child);
            return;
        }

        /// <summary>
        /// An empty attribute name writes the element bare, as the border sides below do.
        /// </summary>
        private void addChild(XmlDocument doc, XmlElement parent, String childName, String attrName, String attrVal) {
            XmlElement child = doc.CreateElement(childName, NS_SHEET_EL);
            if (attrName.Length > 0) {
                child.SetAttribute(attrName, attrVal);
            }
            parent.AppendChild(child);
        }

        /// <summary>
        /// Names and values are paired by position, and entries with empty names are skipped;
        /// attrVal must be at least as long as attrName.
        /// </summary>
        private void addChild(XmlDocument doc, XmlElement parent, String childName, String[] attrName, String[] attrVal) {
            XmlElement child = doc.CreateElement(childName, NS_SHEET_EL);
            for (int i = 0 ; i < attrName.Length ; i++) {
                if (attrName[i].Length > 0) {
                    child.SetAttribute(attrName[i], attrVal[i]);
                }
            }
            parent.AppendChild(child);
        }

        /// <summary>If using a thin client, we need a style sheet to display colored cells.  Add it to the document. </summary>
        public void WriteStyles() {
            // Builds the style sheet so that every ColorRow's StyleId is a valid cellXfs index.
            // Entry 0 is the default, and the row with StyleId k uses font k and fill k+1. Like
            // WriteSheet, this needs the workbook part to exist already.
            XmlDocument stylesXmlDocument = new System.Xml.XmlDocument();
            stylesXmlDocument.LoadXml(XML_STYLES);

            Uri stylesUri = new Uri("/xl/styles.xml", UriKind.Relative);
            PackagePart stylesPackagePart = m_Package.CreatePart(stylesUri, NS_CONTENTTYPE_STYLES);

            // One default font plus one per coloured row, in m_ColorRows order, so the count
            // written here matches the font elements that follow.
            XmlElement fonts_Node = createNode(stylesXmlDocument, "fonts", 1 + m_ColorRows.Count);
            XmlElement font_Node = createSubNode(stylesXmlDocument, fonts_Node, "font");
            addChild(stylesXmlDocument, font_Node, "sz", "val", "11");
            addChild(stylesXmlDocument, font_Node, "color", "theme", "1");
            addChild(stylesXmlDocument, font_Node, "name", "val", "Calibri");
            addChild(stylesXmlDocument, font_Node, "family", "val", "2");
            addChild(stylesXmlDocument, font_Node, "scheme", "val", "minor");

            foreach (ColorRow row in m_ColorRows)
            {
                XmlElement colored_font_Node = createSubNode(stylesXmlDocument, fonts_Node, "font");
                addChild(stylesXmlDocument, colored_font_Node, "sz", "val", "11");
                // The font colour is the row's foreground colour as six hex digits, e.g. 0xFF0000
                // becomes FF0000.
                addChild(stylesXmlDocument, colored_font_Node, "color", "rgb", String.Format("{0:X6}", row.ForegroundColor));
                addChild(stylesXmlDocument, colored_font_Node, "name", "val", "Calibri");
                addChild(stylesXmlDocument, colored_font_Node, "family", "val", "2");
                addChild(stylesXmlDocument, colored_font_Node, "scheme", "val", "minor");
            }

            // Fills 0 and 1 are the none and gray125 patterns the standard reserves, so the
            // coloured fills begin at index 2.
            XmlElement fills_Node = createNode(stylesXmlDocument, "fills", 2 + m_ColorRows.Count);

            #region Standard Cell
            XmlElement fill_Node = createSubNode(stylesXmlDocument, fills_Node, "fill");
            addChild(stylesXmlDocument, fill_Node, "patternFill", "patternType", "none");
            #endregion

            #region Standard Cell
            XmlElement fill_Node2 = createSubNode(stylesXmlDocument, fills_Node, "fill");
            addChild(stylesXmlDocument, fill_Node2, "patternFill", "patternType", "gray125");
            #endregion

            #region "Colored Cells"
            foreach (ColorRow row in m_ColorRows)
            {
                XmlElement fill_Node_Colored_Cell = createSubNode(stylesXmlDocument, fills_Node, "fill");
                XmlElement colored_patternFill_Node = createSubNode(stylesXmlDocument, fill_Node_Colored_Cell, "patternFill", "patternType", "solid");
                // Solid fill in the row's background colour, again written as six hex digits.
                addChild(stylesXmlDocument, colored_patternFill_Node, "fgColor", "rgb", String.Format("{0:X6}", row.BackgroundColor));
                addChild(stylesXmlDocument, colored_patternFill_Node, "bgColor", "indexed", "64");
            }
            #endregion

            #region border
            // One border with all sides empty, referenced as borderId 0 by every format.
            XmlElement borders_Node = createNode(stylesXmlDocument, "borders", 1);
            XmlElement border_Node = createSubNode(stylesXmlDocument, borders_Node, "border");
            addChild(stylesXmlDocument, border_Node, "left", "", "");
            addChild(stylesXmlDocument, border_Node, "right", "", "");
            addChild(stylesXmlDocument, border_Node, "top", "", "");
            addChild(stylesXmlDocument, border_Node, "bottom", "", "");
            addChild(stylesXmlDocument, border_Node, "diagonal", "", "");
            #endregion

            #region cellStyleXfs
            // A single master format that all cell formats point at through xfId 0.
            XmlElement cellStyleXfs_Node = createNode(stylesXmlDocument, "cellStyleXfs", 1);

            addChild(stylesXmlDocument,
                cellStyleXfs_Node,
                "xf",
                new string[] { "numFmtId", "fontId", "fillId", "borderId" },
                new string[] { "0", "0", "0", "0" });

            #endregion
            #region cellXfs
            XmlElement cellXfs_Node = createNode(stylesXmlDocument, "cellXfs", 1 + m_ColorRows.Count);

            addChild(stylesXmlDocument,
                cellXfs_Node,
                "xf",
                new string[] { "numFmtId", "fontId", "fillId", "borderId", "xfId" },
                new string[] { "0", "0", "0", "0", "0" });

            // fillIndex is the ColorRow's position in m_ColorRows, and SetColor gave that row
            // StyleId fillIndex+1, so this xf lands exactly at that index. Example: the second
            // coloured row has StyleId 2 and gets fontId 2 and fillId 3.
            int fillIndex = 0;
            foreach (ColorRow row in m_ColorRows)
            {
                // The fill is only applied for a set, non-white background; an unset -1 or
                // 0xFFFFFF gives applyFill 0, so only the font colour shows.
                String applyFill = (row.BackgroundColor >= 0 && row.BackgroundColor != 0xFFFFFF) ? "1" : "0";
                addChild(stylesXmlDocument,
                    cellXfs_Node,
                    "xf",
                    new string[] { "numFmtId", "fontId", "fillId", "borderId", "xfId", "applyFont", "applyFill" },
                    new string[] { "0", (1 + fillIndex).ToString(), (2 + fillIndex).ToString(), "0", "0", "1", applyFill });
                fillIndex++;
            }

            #endregion
            #region cellStyles

            // The single Normal style, tied to master format 0.
            XmlElement cellStyles_Node = createNode(stylesXmlDocument, "cellStyles", 1);
            addChild(stylesXmlDocument, cellStyles_Node, "cellStyle", new string[] { "name", "xfId", "builtinId" }, new string[] { "Normal", "0", "0" });

            #endregion

            StreamWriter wst = new StreamWriter(stylesPackagePart.GetStream(FileMode.Create, FileAccess.Write));
            stylesXmlDocument.Save(wst);
            wst.Close();

            // Create a relationship from the workbook to the style sheet
            Uri targetUri = new Uri("/xl/workbook.xml", UriKind.Relative);
            // The workbook-to-styles link below uses id rId5, distinct from the sheet's rId1 and
            // the strings' rId6 within the workbook's relationships.
            PackagePart sourcePart = m_Package.GetPart(targetUri);
            sourcePart.CreateRelationship(stylesUri, TargetMode.Internal, NS_REL_STYLES, "rId5");
        }

        /// <summary>Generate the string table and write it to the package, linked from the workbook. </summary>
        private void WriteStrings()
        {
            // With no strings stored, no shared-string part or relationship is written; in that
            // case no cell has t="s" that would need one.
            if (m_Strings.Count == 0)
            {
                return;
            }

            // Create the string table
            XmlDocument stringDoc = GenerateStrings();

            // Write the string table file
            Uri stringUri = new Uri("/xl/sharedStrings.xml", UriKind.Relative);
            PackagePart stringContents = m_Package.CreatePart(stringUri, NS_CONTENTTYPE_STRINGS);

            StreamWriter strings = new StreamWriter(stringContents.GetStream(FileMode.Create, FileAccess.Write));
            stringDoc.Save(strings);
            strings.Close();

            // Add the references
            Uri targetUri = new Uri("/xl/workbook.xml", UriKind.Relative);
            // The string table is linked from the workbook with id rId6.
            PackagePart sourcePart = m_Package.GetPart(targetUri);

            // The string table is a target of the Workbook, hence this code
            sourcePart.CreateRelationship(stringUri, TargetMode.Internal, NS_REL_STRINGS, "rId6");
        }
        #endregion
        /// <summary>
        /// Returns false without creating a file when nothing has been set. Otherwise it generates
        /// the sheet XML first, then writes the parts with the workbook first, which the later
        /// parts depend on.
        /// </summary>
        public bool Write(string FileName)
		{
			try
			{
                // m_Rows only grows through SetValue, which also raises m_nColCount, so this check
                // catches a model with no cells.
                if (m_Rows.Count == 0 || m_nColCount <= 0)
                {
                    return false;
                }

                // FileMode.Create replaces any existing file at the path.
                m_Package = Package.Open(FileName, FileMode.Create, FileAccess.ReadWrite);

                // Workbooks consist of sheets and string tables (or shared strings)
                // We need to write a sheet and a string table separately.
                XmlDocument sheetdoc = GenerateSheet();

                WriteWorkBook();

                // Write the sheet xml document
                WriteSheet(sheetdoc);

                // Write the string table xml document
                WriteStrings();

                // Only thin-client output gets a style sheet, matching GenerateSheet, which only
                // writes s attributes in that mode.
                if (ForThinClient)
                {
                    WriteStyles();
                }

                // Closing the package flushes all parts and relationships to the file; the
                // m_Package reference stays set until Clear.
                m_Package.Close();
			}
			catch (Exception e)
			{
				// Any failure is shown in a message box and becomes a false return, so callers
				// only see the bool.
				ShowException( e );
				return false;
			}
			return true;
		}

        /// <summary>
        /// Prefers the inner exception's message. The appended stack trace is captured where
        /// ShowException runs, so it shows the call path into Write rather than the point where the
        /// exception was thrown.
        /// </summary>
        private static void ShowException(Exception e )
        {
            string message;
            StackTrace thisTrace = new StackTrace();
            if ( e.InnerException != null )
            {
                message = e.InnerException.Message;
            }
            else
            {
                message = e.Message;
            }
            message += "\n";
            message += thisTrace.ToString();
            MessageBox.Show( message, "Valraria");
        }

        /// <summary> Reset all document values, clearing the document </summary>
        public void Clear()
        {
            // ForThinClient is not reset, so the instance keeps its mode for the next file.
            m_Package = null;
            m_Rows.Clear();
            m_Strings.Clear();
            m_FormatBars.Clear();
            m_FormatScales.Clear();
            m_FormatIcons.Clear();
            m_ColorRows.Clear();
            m_nColCount = 0;
        }

        /// <summary> Sets a formatted cell value.  Private for helper functions. </summary>
        private void SetValue(int row, int col, CellValue value)
        {
            // Missing rows are added as empty lists and missing cells as empty CellValues. On a
            // fresh writer, SetValue(2, 3, v) adds three rows, pads row 2 to four cells, stores v
            // at index 3 and raises m_nColCount to 4; rows 0 and 1 stay empty and are skipped when
            // the sheet is generated.
            while (m_Rows.Count < row + 1)
            {
                // Pad rows
                ArrayList curRow = new ArrayList();
                m_Rows.Add(curRow);
            }
            ArrayList thisRow = m_Rows[row] as ArrayList;

            // need to pad this row to accomodate the column
            while (thisRow.Count < col + 1)
            {
                // Pad the columns 
                CellValue value_to_add = new CellValue();
                thisRow.Add(value_to_add);
            }
            CellValue thisValue = thisRow[col] as CellValue;
            // The value is copied into the existing cell object, so the row does not keep a
            // reference to the caller's CellValue.
            thisValue.CopyFrom(value);

            // m_nColCount only grows; it sets the used range and every row's spans.
            if (m_nColCount < col + 1)
            {
                // Keep the total column count up-to-date.
                m_nColCount = col + 1;
            }
        }

        /// <summary> Helper function to set an integer value to a cell </summary>
        public void SetValueInt(int row, int col, int value)
        {
            // Stores the integer itself; the empty text makes XMLValue format m_Value.
            CellValue cv = new CellValue(value, "", CellValue.eKind._number);
            SetValue(row, col, cv);
        }

        /// <summary> Helper function to set a number (string) value to a cell </summary>
        public void SetValueNum(int row, int col, string value)
        {
            // The text is written into v without parsing, e.g. "3.5" stays "3.5".
            CellValue cv = new CellValue(0, value, CellValue.eKind._number);
            SetValue(row, col, cv);
        }

        /// <summary> Helper function to set a string value to a cell </summary>
        public void SetValueStr(int row, int col, string value)
        {
            // An empty string is ignored unless thin-client mode is on, leaving any earlier value
            // in that cell. Each accepted call appends a new shared string, even for repeated
            // text, and the cell stores its index.
            if (value.Length > 0 || ForThinClient)
            {
                m_Strings.Add(value);
                CellValue cv = new CellValue(m_Strings.Count - 1, "", CellValue.eKind._string);
                SetValue(row, col, cv);
            }
        }

        /// <summary> Helper function to set a sum formula to a cell. </summary>
        public void SetValueSum(int row, int col, string value)
        {
            // Only the displayed result is passed in; GenerateSheet builds the SUM formula from
            // the cell's position.
            CellValue cv = new CellValue(0, value, CellValue.eKind._sum);
            SetValue(row, col, cv);
        }

        /// <summary>
        /// Row and column arguments are zero-based indexes, and the range is queued without any
        /// check against the stored cells.
        /// </summary>
        public void SetFormatBars(int row1, int col1, int row2, int col2, int colour_rgb)
        {
            FormatBar cv = new FormatBar();
            cv.col1 = col1;
            cv.col2 = col2;
            cv.row1 = row1;
            cv.row2 = row2;
            cv.colour_rgb = colour_rgb;
            m_FormatBars.Add(cv);
        }

        /// <summary>
        /// A colour3_rgb of 0 requests a two-colour scale.
        /// </summary>
        public void SetFormatScales(int row1, int col1, int row2, int col2, int colour_rgb, int colour2_rgb, int colour3_rgb)
        {
            FormatScale cv = new FormatScale();
            cv.col1 = col1;
            cv.col2 = col2;
            cv.row1 = row1;
            cv.row2 = row2;
            cv.colour_rgb = colour_rgb;
            cv.colour2_rgb = colour2_rgb;
            cv.colour3_rgb = colour3_rgb;
            m_FormatScales.Add(cv);
        }

        /// <summary>
        /// num picks the 3, 4 or 5 percent thresholds; iconset becomes the iconSet attribute, or is
        /// left out when empty.
        /// </summary>
        public void SetFormatIcons(int row1, int col1, int row2, int col2, int num, String iconset)
        {
            FormatIcon cv = new FormatIcon();
            cv.col1 = col1;
            cv.col2 = col2;
            cv.row1 = row1;
            cv.row2 = row2;
            cv.num = num;
            cv.iconset = iconset;
            m_FormatIcons.Add(cv);
        }

        /// <summary>
        /// StyleId is the list count after adding, so the first call gets 1, the second 2 and so
        /// on, matching the cellXfs order WriteStyles writes. rowNumber is compared against the
        /// zero-based m_Rows index.
        /// </summary>
        public void SetColor(int rowNumber, int fgColor, int bgColor)
        {
            ColorRow cv = new ColorRow(rowNumber, fgColor, bgColor, m_ColorRows.Count + 1);
            m_ColorRows.Add(cv);
        }

        #region "FormatBar class"

        /// <summary>
        /// Rectangle of zero-based cells plus a 24-bit RGB colour for a data bar; FormatScale and
        /// FormatIcon reuse the rectangle.
        /// </summary>
        internal class FormatBar
        {
            public int row1;
            public int col1;
            public int row2;
            public int col2;
            public int colour_rgb;
        }

        #endregion

        #region "FormatScale class"

        /// <summary>
        /// Adds the second colour and the optional third colour of a colour scale.
        /// </summary>
        internal class FormatScale : FormatBar
        {
            public int colour2_rgb;
            public int colour3_rgb;
        }

        #endregion

        #region "FormatIcon class"

        /// <summary>
        /// Adds the threshold count and the icon set name, which defaults to empty.
        /// </summary>
        internal class FormatIcon : FormatBar
        {
            public int num;
            public String iconset = "";
        }

        #endregion

        #region "Fields"

        /// <summary>
        /// Jagged cell storage: each entry is an ArrayList of CellValue, indexed by zero-based row
        /// and then column, and rows may be shorter than m_nColCount.
        /// </summary>
        private ArrayList m_Rows;
        /// <summary>
        /// Shared string texts in insertion order; a string cell's value is its index in this list.
        /// </summary>
        private ArrayList m_Strings;
        private ArrayList m_FormatBars;
        private ArrayList m_FormatScales;
        private ArrayList m_FormatIcons;
        /// <summary>
        /// Row colours in SetColor order; that order fixes each row's font, fill and xf index.
        /// </summary>
        private ArrayList m_ColorRows;
        /// <summary>
        /// One more than the highest column index set so far.
        /// </summary>
        private int m_nColCount;
        /// <summary>
        /// Opened by Write and closed there on success.
        /// </summary>
        private System.IO.Packaging.Package m_Package;
        /// <summary>
        /// Set only by the constructor; it makes empty cells and empty strings get written and adds
        /// the style sheet.
        /// </summary>
        private bool ForThinClient;
        #endregion

        /// <summary>
        /// Thin-client mode stays off with this constructor.
        /// </summary>
        public Writer()
		{
            m_Rows = new ArrayList();
            m_Strings = new ArrayList();
            m_FormatBars = new ArrayList();
            m_FormatScales = new ArrayList();
            m_FormatIcons = new ArrayList();
            m_ColorRows = new ArrayList();
        }

        public Writer(bool ThinClient)
        {
            m_Rows = new ArrayList();
            m_Strings = new ArrayList();
            m_FormatBars = new ArrayList();
            m_FormatScales = new ArrayList();
            m_FormatIcons = new ArrayList();
            m_ColorRows = new ArrayList();
            ForThinClient = ThinClient;
        }

        /// <summary>
        /// Returns a fixed string and touches no writer state.
        /// </summary>
        public string Say_Hi()
        {
            return "This is Hi for you";
        }

	}
#endregion
}
