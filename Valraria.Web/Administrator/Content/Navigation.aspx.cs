using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;


public partial class Content_Navigation : MaxAdminContentPage, System.Web.SessionState.IRequiresSessionState
{
    private Valraria.Administrator.StrResourceMgr m_StrResMgr;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // This must be set before the listing is built, because every title and description lookup
        // goes through it; if the session holds no manager, the first lookup fails.
        m_StrResMgr = (Valraria.Administrator.StrResourceMgr)Session["StringResourceManager"];

        //display nothing
        ((LeftPanelMenu)(Master)).SetTitle("");

        LoadSectionListTable();
    }

    private void LoadSectionListTable()
    {
        // The licence is checked once per request, not once per section.
        bool bIsMobileLicenseActive = General.IsMaxMobileLicenseInstalled();

        XmlDataSource xmlData = new XmlDataSource();
        xmlData.DataFile = "~/Config/sections.xml";
        XmlDocument xmlDoc = xmlData.GetXmlDocument();

        // find all of the sections elements
        XmlNodeList sectionNodes = xmlDoc.GetElementsByTagName("section");
        // iterate through the sections elements
        foreach (XmlNode node in sectionNodes)
        {
            // A section element without an id attribute throws here. The id checks below are
            // case-sensitive, except the mobile one, which ignores case.
            string name = node.Attributes["id"].Value;
            // if the user has no read access on the section don't put it in the listing table
            if ((String.Compare(name, "udf") == 0) && Valraria.License.SessionVars.IsUdfReadAccessDenied(Session))
                continue;
            else if ((String.Compare(name, "team") == 0) && Valraria.License.SessionVars.IsUserGroupReadAccessDenied(Session))
                continue;
            else if ((String.Compare(name, "secgrp") == 0) && Valraria.License.SessionVars.IsUserGroupReadAccessDenied(Session))
                continue;

            //ignore mobile section if mobile license is inactive
            if (bIsMobileLicenseActive == false && String.Compare(name, "mobile", true) == 0)
                continue;

            // get the section title from the string resource manager
            string title = m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_" + node.Attributes["id"].Value.ToUpperInvariant());
            // get the image from the xml
            string imagePath = node["image"].InnerText;
            // form the url string
            String url = General.FormCIDUrl(node, name);
            // get the section description
            string desc = m_StrResMgr.GetString(-1, "MSG_SECTION_DESCRIP_" + node.Attributes["id"].Value.ToUpperInvariant());

            // add a new table as a form of spacing and alignment
            Table newTable = new Table();
            // create the table row
            TableRow tableRow = new TableRow();
            // add a single cell row
            tableRow.Cells.Add(new TableCell());
            // give the cell the attribute of rowspan="2"
            tableRow.Cells[0].RowSpan = 2;
            // create the image button
            ImageButton imageButton = new ImageButton();
            // set the image url
            imageButton.ImageUrl = ResolveUrl(imagePath);
            // the class of the image button
            imageButton.CssClass = "sectionimage";
            // set the url that the button will navigate to
            imageButton.PostBackUrl = url;
            // amd the button to the row cell
            tableRow.Cells[0].Controls.Add(imageButton);
            // repeat for text links, but use hyperlinks due leading image button postback type.
            HyperLink titleLink = new HyperLink();
            // The title goes in the second cell of the first row, beside the image cell that spans
            // both rows.
            titleLink.Font.Underline = true;
            titleLink.Text = title;
            titleLink.NavigateUrl = url;
            titleLink.CssClass = "sectiontitlelink";
            tableRow.Cells.Add(new TableCell());
            tableRow.Cells[1].Controls.Add(titleLink);
            newTable.Rows.Add(tableRow);
            // create a second row for the description. This needs to be in row 2 for the cell rowspan=2 so 1st image column cell will fit correctly
            TableRow tableRow2 = new TableRow();
            // The description is written out as raw markup, so any HTML in the resource string is
            // rendered as is.
            LiteralControl lit = new LiteralControl(desc);
            tableRow2.Cells.Add(new TableCell());
            tableRow2.Cells[0].Controls.Add(lit);
            newTable.Rows.Add(tableRow2);
            // Each section's two-row table is wrapped in one outer row, so the CSS class spaces
            // whole sections apart.
            TableRow tableRow3 = new TableRow();
            tableRow3.Cells.Add(new TableCell());
            tableRow3.Cells[0].Controls.Add(newTable);
            tableRow3.CssClass = "sectionrow";
            // Sections appear in the order they are listed in the XML file.
            SectionListTable.Rows.Add(tableRow3);
        }
    }
}
