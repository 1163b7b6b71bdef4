/*
 * Builds a details view for a mobile web page by appending mobile controls and raw HTML table
 * markup to one Panel's content, in the order the Display methods are called. DisplayTitle opens
 * the outer table and sets a flag that most row writers check through HasTitleBeenDisplayed.
 * DisplayEnd closes the table and clears the flag, so a caption/value block runs DisplayTitle,
 * then rows, then DisplayEnd. Most field helpers format a value into a Label, Link, PhoneCall,
 * TextBox or LiteralText and pass it to DisplayRow, which applies the public switches and the
 * browser flags held in session. A separate path fills an actions drop-down and a line of links
 * with SetActions, renders them with DisplayActions, and reads the choice back from the posted
 * form in GetAction, using session to report only a choice that changed. Static helpers fill
 * option lists and decide field visibility from an omission string in the application settings.
 */
namespace Valraria.Wireless.DetailsOutput
{
    using Administrator;
    using Data;
    using System;
    using System.Configuration;
    using System.Drawing;
    using System.Web.UI.MobileControls;
    using Image = System.Web.UI.MobileControls.Image;

    /// <summary>
    /// Summary description for DetailsOutputAssistant.
    /// </summary>
    public class DetailsOutputAssistant
    {
        /// <summary>
        /// Suffix that GetAction and GetActionIndex match with EndsWith against posted form keys.
        /// DisplayActions assigns it as the drop-down ID, and the posted name of a control inside
        /// naming containers carries their prefixes, so only the end of the key is compared.
        /// </summary>
        private const string ACTIONS_DROPDOWN_CTRL_ID = "_actDD_";

        /// <summary>
        /// Every control and markup fragment goes into this panel's Content.Controls, so the
        /// rendered order is exactly the order of the calls.
        /// </summary>
        protected Panel detailsPanel;

        protected SelectionList actionsDropdown;
        protected System.Web.UI.LiteralControl actionsLinkline;
        /// <summary>
        /// Filled into the drop-down by SetActions; GetAction parses the posted drop-down value as
        /// an index into this array.
        /// </summary>
        protected ActionItem[] actions;
        /// <summary>
        /// Rendered by SetActions as hidden inputs plus javascript links; GetAction compares posted
        /// values against each entry's Value. The one-argument SetActions sets it to an empty
        /// array.
        /// </summary>
        protected ActionItem[] actionsOnPage;

        /// <summary>
        /// All localized text in this class is fetched as r.GetString(-1, key).
        /// </summary>
        protected StrResourceMgr r;
        /// <summary>
        /// NoWrap1 and NoWrap2 add nowrap to the caption and value cells written by DisplayRow;
        /// NoWrap1 also applies to the caption-only rows.
        /// </summary>
        public bool NoWrap1 = false;
        public bool NoWrap2 = false;
        /// <summary>
        /// When set, DisplayRow drops any row whose value text trims to empty.
        /// </summary>
        public bool DoNotShowEmptyRows = false;
        /// <summary>
        /// When false, the caption cell is still written but left empty, so the value column keeps
        /// its position.
        /// </summary>
        public bool DisplayCaption = true;

        /// <summary>
        /// Set by DisplayTitle and cleared by DisplayEnd; the guard throws while it is false.
        /// </summary>
        private bool bDisplayTitleHasBeenCalled;

        /// <summary>
        /// The drop-down and link line start empty. SetActions fills them and DisplayActions places
        /// them in the panel.
        /// </summary>
        public DetailsOutputAssistant(Panel DetailsPanel, StrResourceMgr strResourceMgr)
        {
            this.detailsPanel = DetailsPanel;
            this.actionsDropdown = new SelectionList();
            this.actionsLinkline = new System.Web.UI.LiteralControl();
            bDisplayTitleHasBeenCalled = false;
            r = strResourceMgr;
        }

        /// <summary>
        /// Opens the outer full-width table and writes a title row spanning both columns; the table
        /// stays open until DisplayEnd appends the closing tag.
        /// </summary>
        public void DisplayTitle(string Title)
        {
            Label titleLabel = new Label();
            titleLabel.Wrapping = Wrapping.NoWrap;
            titleLabel.Font.Bold = BooleanOption.True;
            titleLabel.Font.Size = FontSize.Large;
            titleLabel.Text = Title;
            titleLabel.BreakAfter = false;

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table width=\"100%\">"));
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=titleRow><td colspan=2>"));
            detailsPanel.Content.Controls.Add(titleLabel);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));

            bDisplayTitleHasBeenCalled = true;
        }

        /// <summary>
        /// Called first by most Display methods and by DisplayRow. It throws a plain Exception when
        /// DisplayTitle has not run since construction or since the last DisplayEnd.
        /// DisplayProbability, DisplayParentFolder, DisplayImageLinkRow, DisplayHorizontalRule and
        /// DisplayActions do not reach it.
        /// </summary>
        private void HasTitleBeenDisplayed()
        {
            if (!bDisplayTitleHasBeenCalled)
            {
                throw new System.Exception("DetailsOutputAssistant.cs, line 56: Method DisplayTitle () "
                    + "has not been called! Call DisplayTitleFirst prior calling any other "
                    + "Display... methods! ");
            }
        }

        /// <summary>
        /// Clears the flag after closing the table, so the next block needs its own DisplayTitle; a
        /// second DisplayEnd in a row throws.
        /// </summary>
        public void DisplayEnd()
        {
            HasTitleBeenDisplayed();

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</table>"));
            bDisplayTitleHasBeenCalled = false;
        }

        /// <summary>
        /// Uses the field's own label as the caption.
        /// </summary>
        public void DisplayFieldAsLink(MxString field, string LinkUrl)
        {
            DisplayFieldAsLink(field.FieldLabel, field, LinkUrl);
        }

        /// <summary>
        /// Always appends a colon to the caption, even a blank one, unlike DisplayField. The link
        /// text is the field value.
        /// </summary>
        public void DisplayFieldAsLink(string txtCaption, MxString field,
            string LinkUrl)
        {
            HasTitleBeenDisplayed();

            Label fCaption = new Label();
            fCaption.Wrapping = Wrapping.NoWrap;
            fCaption.Font.Bold = BooleanOption.True;
            fCaption.Text = txtCaption + ":";

            Link fValue = new Link();
            fValue.Wrapping = Wrapping.NoWrap;
            fValue.NavigateUrl = LinkUrl;
            fValue.Text = field.Value;

            DisplayRow(fCaption, fValue);
        }

        /// <summary>
        /// Writes its link in a nested table row spanning both columns, outside the caption/value
        /// layout of DisplayRow.
        /// </summary>
        public void DisplayLink(string txtCaption, string LinkUrl)
        {
            HasTitleBeenDisplayed();

            Link fValue = new Link();
            fValue.Wrapping = Wrapping.Wrap;
            fValue.NavigateUrl = LinkUrl;
            fValue.Text = txtCaption;

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table width=\"100%\">"));
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=linkRow><td colspan=2 nowrap=nowrap>"));
            detailsPanel.Content.Controls.Add(fValue);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
        }

        /// <summary>
        /// Shows the probability of an opportunity as a colored bar
        /// </summary>
        /// <param name="probability">The probability value</param>
        public void DisplayProbability(MxInteger probability)
        {
            // The label text is built from this raw value before clamping. For example, 120
            // displays "120%" while the bar is drawn full.
            int prob = probability.Value;
            string color = "lightgreen";

            Label fCaption2 = new Label();
            fCaption2.Text = r.GetString(-1, "GEN_PROBABILITY");
            fCaption2.BreakAfter = false;

            Label fValue2 = new Label();
            fValue2.Text = prob.ToString() + "%";
            fValue2.Font.Bold = BooleanOption.True;
            fValue2.BreakAfter = false;

            // Clamping keeps the two cell widths valid percentages that add up to 100.
            if (prob < 0) { prob = 0; }
            if (prob > 100) { prob = 100; }

            //color by presets
            if (prob < 50) { color = "yellow"; }
            // Below 20 is red, 20 to 49 is yellow, and 50 or more stays lightgreen. For example,
            // 35 gives yellow.
            if (prob < 20) { color = "red"; }

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table width=\"100%\">"));

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=probabilityRow><td nowrap=nowrap width=1px>"));
            detailsPanel.Content.Controls.Add(fCaption2);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;"));
            detailsPanel.Content.Controls.Add(fValue2);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td>"));
            // The bar is a one-row table: a colored cell of prob% and a grey cell of (100 -
            // prob)%. For example, 35 gives cells of 35% and 65%. At 0 the colored cell gets no
            // width or color.
            if(prob > 0)
            {
                detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<td nowrap=nowrap><table width=100% border=0 cellspacing=0><tr><td nowrap=nowrap width=" + prob.ToString() + "% bgcolor=" + color + ">"));
            }
            else
            {
                detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<td nowrap=nowrap><table width=100% border=0 cellspacing=0><tr><td nowrap=nowrap>"));
            }
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;"));
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td>"));
            // At 100 the grey cell is written without width or color, so the colored cell fills
            // the bar.
            if(prob < 100)
            {
                detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<td nowrap=nowrap width=" + (100 - prob).ToString() + "% bgcolor=#D3D3D3>"));
            }
            else
            {
                detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<td nowrap=nowrap>"));
            }
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr></table></td>"));
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</table>"));
        }
        /// <summary>
        /// Walks the list from its last index down to 0. Every entry above index 0 becomes a link
        /// to linkUrl plus "key=" and its Key, followed by " / ". Index 0 is written last as plain
        /// text. For example, [A, B, C] renders "C / B / A" with C and B linked. Because only
        /// "key=" is appended, linkUrl must already end with a query separator. An empty list
        /// renders the caption alone.
        /// </summary>
        public void DisplayParentFolder(OptionList parentFolderList,
            string linkUrl)
        {
            Label pCaption = new Label();
            pCaption.Text = r.GetString(-1, "GEN_OUTPUT_FOLDER");
            pCaption.Font.Bold = BooleanOption.True;
            pCaption.BreakAfter = false;

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table width=\"100%\">"));
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=folderRow><td colspan=2 nowrap=nowrap>"));
            detailsPanel.Content.Controls.Add(pCaption);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;"));

            for (int nCount = parentFolderList.Count - 1;
                nCount >= 0; nCount--)
            {
                if (nCount == 0)
                {
                    Label folderLevel = new Label();
                    folderLevel.Text = parentFolderList[nCount].DisplayValue;
                    folderLevel.BreakAfter = false;
                    detailsPanel.Content.Controls.Add(folderLevel);
                }
                else
                {
                    Link pValue = new Link();
                    pValue.Text = parentFolderList[nCount].DisplayValue;
                    pValue.NavigateUrl = linkUrl + "key=" + parentFolderList[nCount].Key;
                    pValue.BreakAfter = false;
                    detailsPanel.Content.Controls.Add(pValue);

                    detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl(" / "));
                }
            }

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</table>"));
        }

        /// <summary>
        /// The image and the text both navigate to LinkUrl, and the caption doubles as the image's
        /// alternate text.
        /// </summary>
        public void DisplayImageLink(string ImageUrl, string txtCaption, string LinkUrl)
        {
            HasTitleBeenDisplayed();

            Image fImage = new Image();
            fImage.ImageUrl = ImageUrl;
            fImage.NavigateUrl = LinkUrl;
            fImage.AlternateText = txtCaption;
            fImage.BreakAfter = false;

            Link fValue = new Link();
            fValue.Wrapping = Wrapping.Wrap;
            fValue.NavigateUrl = LinkUrl;
            fValue.Text = txtCaption;

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table width=\"100%\">"));
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=imageLinkRow><td colspan=2 nowrap=nowrap>"));
            detailsPanel.Content.Controls.Add(fImage);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;"));
            detailsPanel.Content.Controls.Add(fValue);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
        }

        /// <summary>
        /// Same content as DisplayImageLink, but it writes only a row, with no table start and no
        /// title check. It relies on a table already being open.
        /// </summary>
        public void DisplayImageLinkRow(string ImageUrl, string txtCaption, string LinkUrl)
        {
            Image fImage = new Image();
            fImage.ImageUrl = ImageUrl;
            fImage.NavigateUrl = LinkUrl;
            fImage.AlternateText = txtCaption;
            fImage.BreakAfter = false;

            Link fValue = new Link();
            fValue.Wrapping = Wrapping.Wrap;
            fValue.NavigateUrl = LinkUrl;
            fValue.Text = txtCaption;

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=imageLinkRow><td colspan=2 nowrap=nowrap>"));
            detailsPanel.Content.Controls.Add(fImage);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;"));
            detailsPanel.Content.Controls.Add(fValue);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
        }

        /// <summary>
        /// Writes the start tag and the rule as one literal, without a title check.
        /// </summary>
        public void DisplayHorizontalRule()
        {
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table width=\"100%\"><hr>"));
            
        }

        public void DisplayOneRowField(string Value)
        {
            DisplayOneRowField(Value, 0);
        }

        /// <summary>
        /// Prepends indentLen non-breaking spaces to the cell. For example, 3 gives three
        /// &amp;nbsp; entities, and 0 or a negative value gives none. The row is written in its own
        /// nested table.
        /// </summary>
        public void DisplayOneRowField(string Value, int indentLen)
        {
            HasTitleBeenDisplayed();
  
            Label fValue = new Label();
            fValue.Wrapping = Wrapping.NotSet;
            fValue.Font.Bold = BooleanOption.False;
            fValue.Text = Value;

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table width=\"100%\">"));
            string indent_string = "";
            for (int i = 0; i < indentLen; i++)
                indent_string += "&nbsp;";
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=oneRowField><td colspan=2 nowrap=nowrap>" + indent_string));
            detailsPanel.Content.Controls.Add(fValue);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
        }

        /// <summary>
        /// Shows the text in red with wrapping allowed, in a full-width row of its own nested
        /// table.
        /// </summary>
        public void DisplayWarning(string Value)
        {
            HasTitleBeenDisplayed();

            Label fValue = new Label();
            fValue.Wrapping = Wrapping.Wrap;
            fValue.Font.Bold = BooleanOption.False;
            fValue.ForeColor = Color.Red;
            fValue.Text = Value;

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table width=\"100%\">"));
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=warning><td colspan=2>"));
            detailsPanel.Content.Controls.Add(fValue);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
        }

        /// <summary>
        /// Passes an empty Label as the caption, so the link sits in the value column; the title
        /// check happens inside DisplayRow.
        /// </summary>
        public void DisplayFieldAsLink(string LinkText, string LinkUrl)
        {
            Link fValue = new Link();
            fValue.Wrapping = Wrapping.NoWrap;
            fValue.NavigateUrl = LinkUrl;
            fValue.Text = LinkText;

            DisplayRow(new Label(), fValue);
        }
        
        /// <summary>
        /// A colon is added only to a caption that is non-blank after trimming. A null caption or
        /// value leaves that label's text unset. CRLF pairs in the value become spaces, so "a\r\nb"
        /// shows as "a b", while a lone \n is left as it is.
        /// </summary>
        public void DisplayField(string Caption, string fieldValue)
        {
            HasTitleBeenDisplayed();

            Label fCaption = new Label();
            fCaption.BreakAfter = false;
            fCaption.Font.Bold = BooleanOption.True;
            fCaption.Wrapping = Wrapping.NoWrap;
            if (Caption != null)
            {
                fCaption.Text = Caption + (Caption.Trim() != "" ? ":" : "");
            }

            Label fValue = new Label();
            fValue.BreakAfter = false;
            fValue.Wrapping = Wrapping.NoWrap;
            if (fieldValue != null)
            {
                fValue.Text = fieldValue.Replace("\r\n", " ");
            }
            DisplayRow(fCaption, fValue);
        }

        /// <summary>
        /// Writes a single-cell row. It honours NoWrap1 and DisplayCaption but not
        /// DoNotShowEmptyRows or the session browser flags used by DisplayRow.
        /// </summary>
        public void DisplayCaptionOnly(string Caption)
        {
            HasTitleBeenDisplayed();

            Label fCaption = new Label();
            fCaption.BreakAfter = false;
            fCaption.Font.Bold = BooleanOption.True;
            fCaption.Wrapping = Wrapping.NoWrap;
            if (Caption != null)
            {
                fCaption.Text = Caption + (Caption.Trim() != "" ? ":" : "");
            }

            string nowrap1 = "";
            if (NoWrap1)
            {
                nowrap1 = "nowrap=nowrap";
            }

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=justaRow><td valign=top " + nowrap1 + ">"));
            if (DisplayCaption)
                detailsPanel.Content.Controls.Add(fCaption);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
        }

        /// <summary>
        /// Same row as DisplayCaptionOnly, but the caption text is used exactly as given.
        /// </summary>
        public void DisplayCaptionWithoutColon(string Caption)
        {
            HasTitleBeenDisplayed();

            Label fCaption = new Label();
            fCaption.BreakAfter = false;
            fCaption.Font.Bold = BooleanOption.True;
            fCaption.Wrapping = Wrapping.NoWrap;
            if (Caption != null)
            {
                fCaption.Text = Caption;
            }

            string nowrap1 = "";
            if (NoWrap1)
            {
                nowrap1 = "nowrap=nowrap";
            }

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=justaRow><td valign=top " + nowrap1 + ">"));
            if (DisplayCaption)
                detailsPanel.Content.Controls.Add(fCaption);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
        }

        /// <summary>
        /// The value is HTML-encoded before CRLF is turned into &lt;br&gt;, so the inserted break
        /// tags are the only markup left. For example, "a&lt;b\r\nc" becomes
        /// "a&amp;lt;b&lt;br&gt;c". Passing it as LiteralText makes DisplayRow write that text as a
        /// raw literal.
        /// </summary>
        public void DisplayLongTextField(string Caption, string fieldValue)
        {
            HasTitleBeenDisplayed();

            Label fCaption = new Label();
            fCaption.Font.Bold = BooleanOption.True;
            fCaption.BreakAfter = false;
            fCaption.Wrapping = Wrapping.NoWrap;
            if (Caption != null)
            {
                fCaption.Text = Caption + (Caption.Trim() != "" ? ":" : "");
            }

            LiteralText fValue = new LiteralText();
            fValue.Text = System.Web.HttpUtility.HtmlEncode(fieldValue).Replace("\r\n", "<br>");

            DisplayRow(fCaption, fValue);
        }

        /// <summary>
        /// Writes the encoded text straight into a row spanning both columns, without going through
        /// DisplayRow, so DoNotShowEmptyRows and DisplayCaption do not apply.
        /// </summary>
        public void DisplayLongTextField(string fieldValue)
        {
            HasTitleBeenDisplayed();

            LiteralText fValue = new LiteralText();
            fValue.Text = System.Web.HttpUtility.HtmlEncode(fieldValue).Replace("\r\n", "<br>");

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=longTextField><td colspan=2 nowrap=nowrap>"));
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl(fValue.Text));
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
        }

        /// <summary>
        /// The TextBox takes fieldId as its ID, so its posted value can be read back under that
        /// name. The caption is not bold. With DoNotShowEmptyRows set, a null or empty fieldValue
        /// makes DisplayRow drop the whole input row.
        /// </summary>
        public void DisplayInputTextField(string Caption, string fieldValue, string fieldId, int iMaxLength)
        {
            Label fCaption = new Label();
            fCaption.BreakAfter = false;
            fCaption.Wrapping = Wrapping.NoWrap;
            if (Caption != null)
            {
                fCaption.Text = Caption + (Caption.Trim() != "" ? ":" : "");
            }

            TextBox fValue = new TextBox();
            fValue.BreakAfter = false;
            fValue.ID = fieldId;
            fValue.Size = 12;
            fValue.Wrapping = Wrapping.Wrap;
            fValue.MaxLength = iMaxLength;
            fValue.Visible = true;

            if (fieldValue != null)
            {
                fValue.Text = fieldValue;
            }

            DisplayRow(fCaption, fValue);
        }

        /// <summary>
        /// Shows the field's value under a caller-chosen caption.
        /// </summary>
        public void DisplayField(string Caption, MxString field)
        {
            DisplayField(Caption, field.Value);
        }

        /// <summary>
        /// Uses the field's own label as the caption.
        /// </summary>
        public void DisplayField(MxString field)
        {
            DisplayField(field.FieldLabel, field);
        }

        /// <summary>
        /// Only a value of 1 shows the yes text; 0, -1 and every other value show no.
        /// </summary>
        public void DisplayBooleanField(MxInteger field)
        {
            DisplayField(field.FieldLabel,
                field.Value == 1 ? r.GetString(-1, "GEN_TXT_YES") : r.GetString(-1, "GEN_TXT_NO"));
        }

        public void DisplayBooleanField(string sCaption, int fieldValue)
        {
            DisplayField(sCaption,
                fieldValue == 1 ? r.GetString(-1, "GEN_TXT_YES") : r.GetString(-1, "GEN_TXT_NO"));
        }

        /// <summary>
        /// Picks the largest unit that divides the minutes evenly, checked in order: week (10080,
        /// which is 7 × 1440), day (1440), hour (60), then plain minutes. For example, 20160 gives
        /// 2 weeks, 2880 gives 2 days, 120 gives 2 hours and 90 gives 90 minutes. C# remainders
        /// keep the dividend's sign, so -60 falls through to -1 hour.
        /// </summary>
        public void DisplayLeadTimeField(string sCaption,
            int iLeadMinutes, string sSuffix)
        {
            string sLeadTime = "";
            if (iLeadMinutes == 0)
            {
                sLeadTime = r.GetString(-1, "GEN_OUTPUT_0_MINUTE");
            }
            else if (iLeadMinutes % 10080 == 0)
            {
                int iWeeks = iLeadMinutes / 10080;
                sLeadTime = iWeeks.ToString() + r.GetString(-1, "GEN_OUTPUT_WEEK");
            }
            else if (iLeadMinutes % 1440 == 0)
            {
                int iDays = iLeadMinutes / 1440;
                sLeadTime = iDays.ToString() + r.GetString(-1, "GEN_OUTPUT_DAY");
            }
            else if (iLeadMinutes % 60 == 0)
            {
                sLeadTime = (iLeadMinutes / 60).ToString()
                    + r.GetString(-1, "GEN_OUTPUT_HOUR");
            }
            else
            {
                sLeadTime = iLeadMinutes.ToString()
                    + r.GetString(-1, "GEN_OUTPUT_MINUTE");
            }

            Label fCaption = new Label();
            Label fValue = new Label();
            fCaption.Wrapping = Wrapping.NoWrap;
            fValue.Wrapping = Wrapping.NoWrap;
            fCaption.Text = sCaption + ":";
            fValue.Text = sLeadTime + " " + sSuffix;

            // Every nonzero branch starts with a number, so only the zero branch, which uses the
            // resource string alone, can produce empty text and skip the row.
            if (0 < sLeadTime.Length)
            {
                DisplayRow(fCaption, fValue);
            }
        }

        /// <summary>
        /// Does nothing unless type and field are non-null and the number is non-empty. The caption
        /// is the type's value when that is non-empty, otherwise the field label. If setting the
        /// number or DisplayRow throws, the number is shown as plain text through DisplayField
        /// instead. A non-blank extension follows on its own row with an empty caption.
        /// </summary>
        public void DisplayPhoneField(MxString field, MxString ext, MxString type)
        {
            if (type != null && field != null && 0 < field.Value.Length)
            {
                Label fCaption = new Label();
                PhoneCall fValue = new PhoneCall();
                fCaption.Wrapping = Wrapping.NoWrap;
                fCaption.Font.Bold = BooleanOption.True;

                fValue.Wrapping = Wrapping.NoWrap;
                fValue.ForeColor = Color.Blue;

                string fieldCaption = (0 < type.Value.Length ? type.Value : field.FieldLabel);
                fCaption.Text = fieldCaption + ":";

                try
                {
                    fValue.PhoneNumber = field.Value;
                    DisplayRow(fCaption, fValue);
                }
                catch
                {
                    DisplayField(fieldCaption, field);
                }

                string sExt = "";
                if (ext.Value.Trim() != "")
                {
                    sExt = r.GetString(-1, "GEN_OUTPUT_EXT")
                        + ext.Value;
                }

                Label lblExt = new Label();
                lblExt.Text = sExt;
                if (sExt != "")
                {
                    DisplayRow(new Label(), lblExt);
                }
            }
        }

        public void DisplayWebsiteField(MxString field)
        {
            if (field != null && 0 < field.Value.Length)
            {
                Label fCaption = new Label();
                Link fValue = new Link();
                fCaption.Wrapping = Wrapping.NoWrap;
                fCaption.Font.Bold = BooleanOption.True;
                fValue.Wrapping = Wrapping.NoWrap;

                fCaption.Text = r.GetString(-1, "FLD_ABOOK_WEBSITE");
                fValue.Text = field.Value;
                // The comparison upper-cases the value, so any letter case matches the two
                // upper-case scheme resources. Otherwise the FLD_OUTPUT_HTTP_LOWER resource is
                // prepended to build the link target, while the shown text keeps the raw value.
                if (field.Value.ToUpper().StartsWith(r.GetString(-1, "FLD_OUTPUT_HTTP_UPPER"))
                    || field.Value.ToUpper().StartsWith(r.GetString(-1, "FLD_OUTPUT_HTTPS_UPPER")))
                {
                    fValue.NavigateUrl = field.Value;
                }
                else
                {
                    fValue.NavigateUrl = r.GetString(-1, "FLD_OUTPUT_HTTP_LOWER")
                        + field.Value;
                }

                DisplayRow(fCaption, fValue);
            }
        }

        public void DisplayEMailField(MxString field, MxString desc, string sKey)
        {
            // Nothing is written unless desc and field are non-null and the address is non-empty.
            // An empty description falls back to the GEN_TXT_EMAIL caption.
            if (desc != null && field != null && 0 < field.Value.Length)
            {
                Label fCaption = new Label();
                fCaption.Wrapping = Wrapping.NoWrap;
                fCaption.Font.Bold = BooleanOption.True;

                fCaption.Text = (0 < desc.Value.Length ? desc.Value
                    : r.GetString(-1, "GEN_TXT_EMAIL")) + ":";

                Encodable enc_key = new Encodable(detailsPanel.MobilePage, "key", true, sKey);

                // Each call overwrites this session entry, so when several addresses are shown,
                // only the last one remains stored.
                detailsPanel.MobilePage.Session["__email_to_field"] = field.Value; // Store the email address in a session variable

                Link fValue = new Link();
                fValue.Wrapping = Wrapping.NoWrap;
                // The link target is built by UrlManagement.AbEntryWriteEmail from the encoded
                // entry key and the address.
                fValue.NavigateUrl = UrlManagement.AbEntryWriteEmail(enc_key, field.Value);
                fValue.Text = field.Value;

                DisplayRow(fCaption, fValue);
            }
        }

        /// <summary>
        /// The value is used as the link target verbatim, with no scheme added. An empty value
        /// gives a link with no target.
        /// </summary>
        public void DisplayWebsiteField(string Caption, string Value)
        {
            Label lblCaption = new Label();
            Link lnkValue = new Link();
            lblCaption.Wrapping = Wrapping.NoWrap;
            lnkValue.Wrapping = Wrapping.NoWrap;

            lblCaption.Font.Bold = BooleanOption.True;

            lblCaption.Text = Caption + ":";
            lnkValue.Text = Value;
            if (Value != "")
                lnkValue.NavigateUrl = Value;

            DisplayRow(lblCaption, lnkValue);
        }

        /// <summary>
        /// Displays two Mobile Controls in one table row.
        /// </summary>
        public void DisplayRow(Label fCaptionLabel, MobileControl fValueLabel)
        {
            // Reads the value's text by matching substrings of its runtime type name, in the order
            // Label, Link, PhoneCall, TextBox, LiteralText; the first match wins. Any other
            // control type leaves sValue empty, so with DoNotShowEmptyRows set such rows are
            // always dropped.
            HasTitleBeenDisplayed();

            string sValue = "";
            if (-1 < fValueLabel.GetType().ToString().IndexOf("Label"))
            {
                sValue = ((Label)fValueLabel).Text;
            }
            else if (-1 < fValueLabel.GetType().ToString().IndexOf("Link"))
            {
                sValue = ((Link)fValueLabel).Text;
            }
            else if (-1 < fValueLabel.GetType().ToString().IndexOf("PhoneCall"))
            {
                sValue = ((PhoneCall)fValueLabel).PhoneNumber;
            }
            else if (-1 < fValueLabel.GetType().ToString().IndexOf("TextBox"))
            {
                sValue = ((TextBox)fValueLabel).Text;
            }
            else if (-1 < fValueLabel.GetType().ToString().IndexOf("LiteralText"))
            {
                sValue = ((LiteralText)fValueLabel).Text;
            }

            if (DoNotShowEmptyRows && String.Compare(sValue.Trim(), String.Empty) == 0)
                return;

            string nowrap1 = "";
            string nowrap2 = "";
            // Convert.ToBoolean of a missing session entry gives false. A Safari or Android flag
            // forces nowrap on the caption cell even when NoWrap1 is off.
            bool IsSafari = Convert.ToBoolean(detailsPanel.MobilePage.Session["__IsSafari__"]);
            bool IsAndroid = Convert.ToBoolean(detailsPanel.MobilePage.Session["__IsAndroid__"]);
            if (NoWrap1 || IsSafari || IsAndroid)
                nowrap1 = "nowrap=nowrap";
            if (NoWrap2)
                nowrap2 = "nowrap=nowrap";

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=justaRow><td valign=top " + nowrap1 + ">"));
            if (DisplayCaption)
                detailsPanel.Content.Controls.Add(fCaptionLabel);
            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td><td valign=top " + nowrap2 + ">"));
            // LiteralText values are written as a raw LiteralControl of their text rather than
            // added as a control, so markup such as the <br> from DisplayLongTextField renders as
            // HTML.
            if (-1 < fValueLabel.GetType().ToString().IndexOf("LiteralText"))
            {
                detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl(((LiteralText)fValueLabel).Text));
            }
            else
            {
                detailsPanel.Content.Controls.Add(fValueLabel);
            }

            detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
        }

        /// <summary>
        /// Same as the full overload, with sorting turned off.
        /// </summary>
        public static void FillTextFieldSelectionList(MobilePage page,
            ref SelectionList oDdl, ref OptionAccess oOptionAccess, MxField oField,
            bool bAddBlank, string sBlankDisplayValue)
        {
            FillTextFieldSelectionList(page, ref oDdl, ref oOptionAccess, oField, bAddBlank,
                sBlankDisplayValue, false);
        }

        /// <summary>
        /// Clears the list and optionally adds a preselected blank item with an empty value. It
        /// then appends options read through MaxData.ReadOptionList, sorted first when bSort is
        /// set. Options with an empty FieldValue are skipped, so the blank item stays the only
        /// empty-valued entry. Any exception is swallowed, leaving whatever items were added before
        /// it.
        /// </summary>
        public static void FillTextFieldSelectionList(MobilePage page,
            ref SelectionList oDdl, ref OptionAccess oOptionAccess, MxField oField,
            bool bAddBlank, string sBlankDisplayValue, bool bSort)
        {
            oDdl.Items.Clear();
            if (bAddBlank)
            {
                MobileListItem item = new MobileListItem(sBlankDisplayValue, "");
                item.Selected = true;

                oDdl.Items.Add(item);
            }

            try
            {
                OptionList oOptionList = MaxData.ReadOptionList(page, oOptionAccess, oField);

                if (bSort)
                {
                    oOptionList = MaxData.SortOptionList(oOptionList);
                }

                foreach (Option opt in oOptionList)
                {
                    MobileListItem item = new MobileListItem(opt.DisplayValue, opt.FieldValue);
                    if (0 < opt.FieldValue.Length)
                    {
                        oDdl.Items.Add(item);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A mandatory field is always visible. Otherwise the field is hidden when ",NAME," appears
        /// in the omission string. The string must be upper-cased and comma-wrapped as
        /// GetFieldOmissionString produces it. For example, ",PHONE,FAX," hides "Fax" but not "Ph",
        /// because ",PH," does not occur.
        /// </summary>
        public static bool IsFieldVisible(bool bIsMandatory, string sFieldName, string sFieldOmissionString)
        {
            bool bVisible = true;
            if (!bIsMandatory && -1 < sFieldOmissionString.IndexOf("," + sFieldName.ToUpper() + ","))
            {
                bVisible = false;
            }
            return bVisible;
        }

        /// <summary>
        /// Reads the setting "FieldOmit_" plus the entity type, strips spaces, upper-cases it and
        /// wraps it in commas. For example, "phone, fax" becomes ",PHONE,FAX,". A missing key
        /// yields null, so ToString throws; the catch then returns an empty string, which leaves
        /// every field visible.
        /// </summary>
        public static string GetFieldOmissionString(string sEntityType)
        {
            string sValue = "";

            string sFieldOmission = "FieldOmit_" + sEntityType;
            try
            {
                sValue = "," + System.Configuration.ConfigurationSettings.AppSettings
                       [sFieldOmission].ToString().Replace(" ", "").ToUpper() + ",";
            }
            catch (Exception)
            {
            }

            return sValue;
        }

        /// <summary>
        /// Init parameters for a drop down control
        /// </summary>
        /// <param name="dd">Selection list to prepare</param>
        private void PrepareDropDown(ref SelectionList dd)
        {
            //only dropdown mode
            dd.SelectType = ListSelectType.DropDown;
            // Keeping BreakAfter off lets DisplayActions place the Go command on the same line as
            // the list.
            dd.BreakAfter = false;
        }

        /// <summary>
        /// Requires actions to be non-null. Each entry is added to the drop-down in array order, so
        /// item positions match the indexes GetAction later parses. Each on-page action gets a
        /// hidden input whose name and id are its Value, plus a link whose script writes that Value
        /// into the input and submits the first form. On postback, the form key equal to the Value
        /// therefore carries the Value itself.
        /// </summary>
        protected void SetActions()
        {
            bool IsSafari = Convert.ToBoolean(detailsPanel.MobilePage.Session["__IsSafari__"]);

            foreach (ActionItem item in this.actions)
            {
                // Mobile Safari and the Mobile Simulator render spaces out of control in drop-down lists
                // So, lets replace those leading spaces of the actions entries with " -- "
                if (IsSafari
                    && item.Text.StartsWith("\x00A0\x00A0\x00A0\x00A0\x00A0\x00A0"))
                {
                    item.Text = item.Text.Replace("\x00A0\x00A0\x00A0\x00A0\x00A0\x00A0", " -- ");
                }

                this.actionsDropdown.Items.Add(item);
            }

            if (actionsOnPage != null
                && 0 < actionsOnPage.Length)
            {
                if (0 < actionsOnPage.Length)
                    this.actionsLinkline.Text += "<b>View: </b>";

                foreach (ActionItem item in actionsOnPage)
                {
                    this.actionsLinkline.Text += String.Format(
                            "<input type=\"hidden\" name=\"{0}\" id=\"{1}\" value=\"\"/>",
                     /* 0 */ item.Value, item.Value /* 1 */);

                    this.actionsLinkline.Text += String.Format(
                            "<a href=\"javascript:document.getElementById('{0}').value='{1}';document.forms[0].submit();\" name={3}>{2}</a> | ",
                     /* 0 */ item.Value, /* 1 */ item.Value, /* 2 */ item.Text.Trim(), /* 3 */ item.Value);
                }

                // Removes the trailing separator bar left after the last link; the space before it
                // remains.
                this.actionsLinkline.Text = this.actionsLinkline.Text.TrimEnd("|".ToCharArray());
            }
            else
                this.actionsLinkline.Text = "";
        }
        
        /// <summary>
        /// Inverts the session setting read through SessionManagement, so the view options go into
        /// the drop-down only when links are not preferred.
        /// </summary>
        public bool ShowViewOptionsInActionsDropDown()
        {
            return !SessionManagement.GetViewActionsAsLinksSetting(detailsPanel.MobilePage);
        }

        /// <summary>
        /// Sets no on-page actions, so SetActions clears the link line.
        /// </summary>
        public void SetActions( ActionItem[] Actions ) {
            this.actions = Actions;
            this.actionsOnPage = new ActionItem[0];
            SetActions();
        }

        /// <summary>
        /// Stores both arrays before SetActions reads them; this order is required.
        /// </summary>
        public void SetActions( ActionItem[] Actions, ActionItem[] ActionsOnPage ) {
            this.actions = Actions;
            this.actionsOnPage = ActionsOnPage;
            SetActions();
        }

        /// <summary>
        /// Finds two candidates. linkAction is the last posted key whose non-empty value equals an
        /// on-page action's Value. menuAction is the actions entry at the posted drop-down index;
        /// an empty, non-numeric or out-of-range value stops the scan and leaves "-none-". Each
        /// candidate is compared with the value stored in session on the previous call. Only one
        /// that changed is returned, and a link change wins over a menu change.
        /// </summary>
        public string GetAction( MobilePage mPage ) {
            string linkAction = "-none-";
            bool isFound;

            if (actionsOnPage != null) {
                foreach (string keyValue in mPage.Request.Form.AllKeys) {
                    isFound = false;
                    foreach (ActionItem actionOnPage in actionsOnPage) {
                        try {
                            if (actionOnPage.Value.Equals(mPage.Request.Form[keyValue])) {
                                isFound = true;
                                break;
                            }
                        } catch (Exception) {
                        }
                    }
                    if (isFound) {
                        if (mPage.Request.Form[keyValue] == null || mPage.Request.Form[keyValue].ToString() == String.Empty)
                            break;
                        linkAction = keyValue;
                    }
                }
            }

            string menuAction = "-none-";
            foreach (string key in mPage.Request.Form.AllKeys) {
                if (key.EndsWith(ACTIONS_DROPDOWN_CTRL_ID)) {
                    if (mPage.Request.Form[key] == null || mPage.Request.Form[key].ToString() == String.Empty)
                        break;
                    try {
                        int idx = Int32.Parse(mPage.Request.Form[key]);
                        menuAction = actions[idx].Value;
                    } catch {
                        break;
                    }
                }
            }

            // The first call in a session stores the current values before comparing, so it always
            // returns "-none-". Later, picking "delete" after "edit" returns "delete", while
            // posting the same choice again returns "-none-".
            if (mPage.Session["linkAction"] == null)
                mPage.Session["linkAction"] = linkAction;
            if (mPage.Session["menuAction"] == null)
                mPage.Session["menuAction"] = menuAction;

            string action = "-none-";
            if (mPage.Session["linkAction"].ToString() != linkAction)
                action = linkAction;
            else if (mPage.Session["menuAction"].ToString() != menuAction)
                action = menuAction;

            mPage.Session["linkAction"] = linkAction;
            mPage.Session["menuAction"] = menuAction;

            return action;
        }

        /// <summary>
        /// Returns the raw posted drop-down index, or -1 when it is absent, empty or non-numeric.
        /// Unlike GetAction, it has no session comparison and no bounds check against actions.
        /// </summary>
        public int GetActionIndex(MobilePage mPage) {
            foreach (string key in mPage.Request.Form.AllKeys) {
                if (key.EndsWith(ACTIONS_DROPDOWN_CTRL_ID)) {
                    if (mPage.Request.Form[key] == null || mPage.Request.Form[key].ToString() == String.Empty)
                        break;
                    try {
                        return Int32.Parse(mPage.Request.Form[key]);
                    } catch {
                        break;
                    }
                }
            }
            return -1;
        }
        
        /// <summary>
        /// Renders the drop-down and Go command only when the list has items, and gives the list
        /// the suffix ID so GetAction can find its posted value. The cell aligns right unless the
        /// session flags mark Symbian or Android. The link line is appended afterwards whenever it
        /// has text. No title check is made.
        /// </summary>
        public void DisplayActions()
        {
            Command goCmd = new Command();
            goCmd.Text = r.GetString(-1,"FLD_OUTPUT_GO");

            PrepareDropDown(ref this.actionsDropdown);

            if (0 < actionsDropdown.Items.Count)
            {
                actionsDropdown.ID = ACTIONS_DROPDOWN_CTRL_ID;

                string align = "right";
                bool isSymbian = Convert.ToBoolean(detailsPanel.Page.Session["__IsSymbian__"]);
                bool isAndroid = Convert.ToBoolean(detailsPanel.Page.Session["__IsAndroid__"]);
                if (isSymbian || isAndroid)
                {
                    align = "left";
                }

                detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<table width=\"100%\">"));
                detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("<tr id=actionsRow><td valign=top nowrap=nowrap colspan=2 align=" + align + ">"));
                detailsPanel.Content.Controls.Add(actionsDropdown);
                detailsPanel.Content.Controls.Add(goCmd);
                detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</td></tr>"));
                detailsPanel.Content.Controls.Add(new System.Web.UI.LiteralControl("</table>"));
            }

            if (actionsLinkline.Text != null
                && 0 < actionsLinkline.Text.Length)
            {
                detailsPanel.Content.Controls.Add(
                    actionsLinkline);
            }
        }


        /// <summary>
        /// Shows -1 as "?" and any other count as its decimal text; for example, 7 gives "7".
        /// </summary>
        protected string itemsCount(int count)
        {
            string result = string.Empty + count;
            return ((count==-1) ? "?":result);
        }
    }
}
