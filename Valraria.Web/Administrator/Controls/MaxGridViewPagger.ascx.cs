/*
 * Renders a custom pager for the GridView two naming containers up: first, previous, next and last
 * buttons, a window of numbered page links, and a records-per-page drop-down. Page_Init reads the
 * grid's PagerSettings to pick button texts. For each of the four positions it also chooses
 * between an image button and a link button. It then selects the drop-down item that matches the
 * grid's PageSize. Page_Load calls AddNumberButtons, which builds the numbered links and sets
 * image URLs and enabled states, but only while the hidden command field is empty; clicking a
 * number link writes "name|argument" into that field. Changing the drop-down raises
 * PageSizeChanged with the new size.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
using Valraria;
using Valraria.Administrator;
using Resources;

/// <summary>
/// Signature of PageSizeChanged; pageSize is the selected drop-down value converted to an int.
/// </summary>
public delegate void PageSizeChangedDel(object sender, int pageSize);
/// <summary>
/// Must sit inside a GridView pager template so that NamingContainer.NamingContainer is the grid.
/// Texts and image URLs set on this control win over the grid's PagerSettings when they are
/// non-empty; tooltips have no fallback.
/// </summary>
public class Controls_MaxGridViewPagger : System.Web.UI.UserControl
{
    protected ImageButton imbFirst;
    protected LinkButton lnbFirst;
    protected ImageButton imbPrev;
    protected LinkButton lnbPrev;
    protected LinkButton lnbPrevHiddenPage;
    protected PlaceHolder phdNumBtns;
    protected LinkButton lnbNextHiddenPage;
    protected ImageButton imbNext;
    protected LinkButton lnbNext;
    protected ImageButton imbLast;
    protected LinkButton lnbLast;
    protected Label lblRecPerPage;
    protected DropDownList ddlRecPerPage;
    /// <summary>
    /// A non-empty value makes Page_Load skip AddNumberButtons, so neither the number links nor the
    /// image URLs and enabled states are rebuilt.
    /// </summary>
    protected HiddenField hdfCommand;

    /// <summary>
    /// Typed accessors; each cast throws InvalidCastException if Context holds another type.
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    public event PageSizeChangedDel PageSizeChanged;
    /// <summary>
    /// GridView treats the command name "Page" as paging, so a number link built with it bubbles up
    /// as a request for the page given by its 1-based argument.
    /// </summary>
    public const string m_CommandName = "Page";
    /// <summary>
    /// Text of the separator label added after every page number.
    /// </summary>
    public const string m_WhiteSpace = " ";
    string m_NextPageText, m_LastPageText, m_PrevPageText, m_FirstPageText;
    string m_NextPageTooltip, m_LastPageTooltip, m_PrevPageTooltip, m_FirstPageTooltip;
    string m_LastPageImageUrl_Disable, m_NextPageImageUrl_Disable, m_FirstPageImageUrl_Disable, m_PreviousPageImageUrl_Disable;
    string m_LastPageImageUrl, m_NextPageImageUrl, m_FirstPageImageUrl, m_PreviousPageImageUrl;
    string m_NumberTextCssClass, m_NumberButtonCssClass;
    /// <summary>
    /// The value -1 means AddNumberButtons uses the grid's PagerSettings.PageButtonCount.
    /// </summary>
    int m_PageButtonCount;
    /// <summary>
    /// Read from session in Page_Init and used for the records-per-page label.
    /// </summary>
    StrResourceMgr m_StrResMgr;

    public string NumberTextCssClass 
    {
        get { return m_NumberTextCssClass; }
        set { m_NumberTextCssClass = value; }
    }
    public string NumberButtonCssClass
    {
        get { return m_NumberButtonCssClass; }
        set { m_NumberButtonCssClass = value; }
    }
    public string NextPageText
    {
        get { return m_NextPageText; }
        set { m_NextPageText = value; }
    }
    public string LastPageText
    {
        get { return m_LastPageText; }
        set { m_LastPageText = value; }
    }
    public string PreviousPageText
    {
        get { return m_PrevPageText; }
        set { m_PrevPageText = value; }
    }
    public string FirstPageText
    {
        get { return m_FirstPageText; }
        set { m_FirstPageText = value; }
    }
    public string NextPageToolTip
    {
        get { return m_NextPageTooltip; }
        set { m_NextPageTooltip = value; }
    }
    public string LastPageToolTip
    {
        get { return m_LastPageTooltip; }
        set { m_LastPageTooltip = value; }
    }
    public string PrevPageToolTip
    {
        get { return m_PrevPageTooltip; }
        set { m_PrevPageTooltip = value; }
    }
    public string FirstPageToolTip
    {
        get { return m_FirstPageTooltip; }
        set { m_FirstPageTooltip = value; }
    }
    public string LastPageImageUrl_Disable
    {
        get { return m_LastPageImageUrl_Disable; }
        set { m_LastPageImageUrl_Disable = value; }
    }
    public string NextPageImageUrl_Disable
    {
        get { return m_NextPageImageUrl_Disable; }
        set { m_NextPageImageUrl_Disable = value; }
    }
    public string FirstPageImageUrl_Disable
    {
        get { return m_FirstPageImageUrl_Disable; }
        set { m_FirstPageImageUrl_Disable = value; }
    }
    public string PreviousPageImageUrl_Disable
    {
        get { return m_PreviousPageImageUrl_Disable; }
        set { m_PreviousPageImageUrl_Disable = value; }
    }
    public string LastPageImageUrl
    {
        get { return m_LastPageImageUrl; }
        set { m_LastPageImageUrl = value; }
    }
    public string NextPageImageUrl
    {
        get { return m_NextPageImageUrl; }
        set { m_NextPageImageUrl = value; }
    }
    public string FirstPageImageUrl
    {
        get { return m_FirstPageImageUrl; }
        set { m_FirstPageImageUrl = value; }
    }
    public string PreviousPageImageUrl
    {
        get { return m_PreviousPageImageUrl; }
        set { m_PreviousPageImageUrl = value; }
    }
    public int PageButtonCount
    {
        get { return m_PageButtonCount; }
        set { m_PageButtonCount = value; }
    }

    /// <summary>
    /// Empty image URLs and CSS classes mean "fall back": to the grid's PagerSettings for URLs, and
    /// to built-in class names for the number CSS.
    /// </summary>
    public Controls_MaxGridViewPagger()
    {
        m_NextPageTooltip = "Next Page";
        m_LastPageTooltip = "Last Page";
        m_FirstPageTooltip = "First Page";
        m_PrevPageTooltip = "Previous Page";
        m_NextPageText = ">";
        m_LastPageText = ">>";
        m_PrevPageText = "<";
        m_FirstPageText = "<<";
        m_LastPageImageUrl_Disable = m_NextPageImageUrl_Disable = m_FirstPageImageUrl_Disable = m_PreviousPageImageUrl_Disable = "";
        m_LastPageImageUrl = m_NextPageImageUrl = m_FirstPageImageUrl = m_PreviousPageImageUrl = "";
        m_NumberTextCssClass = m_NumberButtonCssClass = "";
        m_PageButtonCount = -1;
    }
    /// <summary>
    /// Runs before Page_Load, so button visibility and the drop-down selection are in place before
    /// AddNumberButtons sets URLs and enabled states.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
        // With view state off, nothing set on this control survives a postback, so this setup runs
        // again on every request.
        EnableViewState = false;
        // Throws InvalidCastException if the grandparent naming container is not a GridView; a
        // null container only ends setup early.
        GridView gv1 = (GridView)NamingContainer.NamingContainer;
        if (gv1 == null)   
            return;
        PagerSettings settings = gv1.PagerSettings;
        // An empty text on this control falls back to the matching PagerSettings text, e.g.
        // setting FirstPageText to "" shows the grid's FirstPageText.
        lnbFirst.Text = string.IsNullOrEmpty(m_FirstPageText) ? settings.FirstPageText : m_FirstPageText;
        lnbLast.Text = string.IsNullOrEmpty(m_LastPageText) ? settings.LastPageText : m_LastPageText;
        lnbNext.Text = string.IsNullOrEmpty(m_NextPageText) ? settings.NextPageText : m_NextPageText;
        lnbPrev.Text = string.IsNullOrEmpty(m_PrevPageText) ? settings.PreviousPageText : m_PrevPageText;
        lblRecPerPage.Text = m_StrResMgr.GetFieldLabel(-1, "GEN_RECS_PER_PAGE");
        // Each image button and its link twin share one tooltip, so whichever is visible shows the
        // same hint.
        imbLast.ToolTip = lnbLast.ToolTip = m_LastPageTooltip;
        imbNext.ToolTip = lnbNext.ToolTip = m_NextPageTooltip;
        imbFirst.ToolTip = lnbFirst.ToolTip = m_FirstPageTooltip;
        imbPrev.ToolTip = lnbPrev.ToolTip = m_PrevPageTooltip;

        // The image button shows when either source has an image URL, otherwise the link does. The
        // URL itself is only assigned in AddNumberButtons, preferring this control's value.
        if (!string.IsNullOrEmpty(settings.LastPageImageUrl) || !string.IsNullOrEmpty(m_LastPageImageUrl))
        {
            imbLast.Visible = true;
            lnbLast.Visible = false;
        }
        else
        {
            imbLast.Visible = false;
            lnbLast.Visible = true;
        }
        if (!string.IsNullOrEmpty(settings.NextPageImageUrl) || !string.IsNullOrEmpty(m_NextPageImageUrl))
        {
            imbNext.Visible = true;
            lnbNext.Visible = false;
        }
        else
        {
            imbNext.Visible = false;
            lnbNext.Visible = true;
        }
        if (!string.IsNullOrEmpty(settings.PreviousPageImageUrl) || !string.IsNullOrEmpty(m_PreviousPageImageUrl))
        {
            imbPrev.Visible = true;
            lnbPrev.Visible = false;
        }
        else
        {
            imbPrev.Visible = false;
            lnbPrev.Visible = true;
        }
        if (!string.IsNullOrEmpty(settings.FirstPageImageUrl) || !string.IsNullOrEmpty(m_FirstPageImageUrl))
        {
            imbFirst.Visible = true;
            lnbFirst.Visible = false;
        }
        else
        {
            imbFirst.Visible = false;
            lnbFirst.Visible = true;
        }

        // select correct number of records per page
        ddlRecPerPage.SelectedValue = gv1.PageSize.ToString();
    }
    /// <summary>
    /// On a first request the field is empty, so the links are built; after a number link's click
    /// has been recorded, they are not.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(hdfCommand.Value))
            AddNumberButtons();
    }
    /// <summary>
    /// Handler wired to every dynamic number link; it only records the command and leaves paging to
    /// the GridView, which receives the bubbled "Page" command.
    /// </summary>
    protected void PageNavigation_Command(object sender, CommandEventArgs e)
    {
        hdfCommand.Value = e.CommandName + "|" + e.CommandArgument;
    }
    /// <summary>
    /// Computes a window of at most pageButtonCount page numbers around the grid's current
    /// PageIndex. It then fills phdNumBtns and sets the range-jump, first, previous, next and last
    /// controls.
    /// </summary>
    void AddNumberButtons()
    {
        // get number of pages available (using PageCount)
        int pageCount, currentPageIndex, pageButtonCount;
        GridView gv1 = (GridView)NamingContainer.NamingContainer;
        pageCount = gv1.PageCount;  
        currentPageIndex = gv1.PageIndex;


        // get ranges e.g. when pageButtonCount = 10 >> 1 to 10, 11 to 20, 21 to 30
        // i.e. PageButtonCount = 10 >> when on page 11, numbering should be from 11 to 20, etc.
        // Normally, page numbering should be set from PageIndex 1 to PageButtonCount; when current page last of range and if total page count less than button range, stop numbering at total page count.
        pageButtonCount = (m_PageButtonCount == -1) ? gv1.PagerSettings.PageButtonCount : m_PageButtonCount;
        // pageButtonCount must be positive, because zero throws DivideByZeroException. With 10
        // buttons and PageIndex 13, the window starts at index 10 and ends at 19, shown as pages
        // 11 to 20.
        int rangeBeg = (currentPageIndex / pageButtonCount) * pageButtonCount;
        int rangeEnd = rangeBeg + pageButtonCount - 1;
        if (rangeEnd > (pageCount - 1))
        {
            rangeEnd = pageCount - 1;
            // The window is shifted back so it still holds pageButtonCount pages. For example,
            // with pageCount 15 and PageIndex 13, rangeEnd becomes 14 and rangeBeg becomes 5,
            // showing pages 6 to 15. With pageCount 7 the result would be -3, so rangeBeg stays 0
            // and pages 1 to 7 show.
            if ((rangeEnd - pageButtonCount + 1) >= 0)
                rangeBeg = rangeEnd - pageButtonCount + 1;
        }

        // clear all controls in PlaceHolder before adding numbers
        phdNumBtns.Controls.Clear();

        // page number link buttons will use page numbers as command arguments
        for (int i = rangeBeg; i <= rangeEnd; i++)
        {
            int iPageNum = i + 1;
            // The current page is shown as a plain label, so it can't be clicked.
            if (currentPageIndex != i)
            {
                LinkButton link = new LinkButton();
                link.Text = iPageNum.ToString();
                link.CommandName = m_CommandName;
                link.CommandArgument = iPageNum.ToString();
                // Falls back to the built-in class "_defPagerLnkBtn" when NumberButtonCssClass is
                // empty.
                link.CssClass = string.IsNullOrEmpty(m_NumberButtonCssClass) ? "_defPagerLnkBtn" : m_NumberButtonCssClass;
                link.Command += new CommandEventHandler(PageNavigation_Command);
                phdNumBtns.Controls.Add(link);
            }
            else
            {
                Label lbl = new Label();
                lbl.Text = iPageNum.ToString();
                lbl.CssClass = string.IsNullOrEmpty(m_NumberTextCssClass) ? "_defPagerCurrentLink" : m_NumberTextCssClass;
                phdNumBtns.Controls.Add(lbl);
            }
            // A separator label goes after every number, including the last one.
            Label lbl2 = new Label();
            lbl2.Text = m_WhiteSpace;
            phdNumBtns.Controls.Add(lbl2);
        }
        // BEGIN when rangeBeg is 0, boundary reached therefore, hide previous range button
        lnbPrevHiddenPage.CommandArgument = Convert.ToString(rangeBeg);
        // The CommandArgument just set is rangeBeg. Read as a 1-based number, that is the page
        // just before the window: window 11-20 (rangeBeg 10) jumps back to page 10.
        if (rangeBeg == 0)
            lnbPrevHiddenPage.Visible = false;
        // This control's URL wins over PagerSettings; the disabled variants below replace it only
        // when they are non-empty.
        imbFirst.ImageUrl = string.IsNullOrEmpty(m_FirstPageImageUrl) ? gv1.PagerSettings.FirstPageImageUrl : m_FirstPageImageUrl;
        imbPrev.ImageUrl = string.IsNullOrEmpty(m_PreviousPageImageUrl) ? gv1.PagerSettings.PreviousPageImageUrl : m_PreviousPageImageUrl;
        // On the first page, First and Previous are disabled rather than hidden.
        if (currentPageIndex == 0)
        {
            lnbFirst.Enabled = imbFirst.Enabled = false;
            if (!string.IsNullOrEmpty(m_FirstPageImageUrl_Disable))
                imbFirst.ImageUrl = m_FirstPageImageUrl_Disable;
            lnbPrev.Enabled = imbPrev.Enabled = false;
            if (!string.IsNullOrEmpty(m_PreviousPageImageUrl_Disable))
                imbPrev.ImageUrl = m_PreviousPageImageUrl_Disable;
        }
        // END

        // BEGIN when rangeEnd is pageCount - 1, boundary reached therefore, hide next range button
        if (rangeEnd == (pageCount - 1))
            lnbNextHiddenPage.Visible = false;
        // rangeEnd is a 0-based index: adding 1 gives its page number, and adding 1 more gives the
        // page after the window. Window 11-20 has rangeEnd 19, so the argument is 21.
        lnbNextHiddenPage.CommandArgument = Convert.ToString(rangeEnd + 2);
        imbLast.ImageUrl = string.IsNullOrEmpty(m_LastPageImageUrl) ? gv1.PagerSettings.LastPageImageUrl : m_LastPageImageUrl;
        imbNext.ImageUrl = string.IsNullOrEmpty(m_NextPageImageUrl) ? gv1.PagerSettings.NextPageImageUrl : m_NextPageImageUrl;
        // On the last page, Last and Next are disabled, with optional disabled images.
        if (currentPageIndex == (pageCount - 1))
        {
            lnbLast.Enabled = imbLast.Enabled = false;
            if (!string.IsNullOrEmpty(m_LastPageImageUrl_Disable))
                imbLast.ImageUrl = m_LastPageImageUrl_Disable;
            lnbNext.Enabled = imbNext.Enabled = false;
            if (!string.IsNullOrEmpty(m_NextPageImageUrl_Disable))
                imbNext.ImageUrl = m_NextPageImageUrl_Disable;
        }
        // END
    }

    /// <summary>
    /// Raises PageSizeChanged only when someone has subscribed. Convert.ToInt32 throws
    /// FormatException if the selected value is not numeric.
    /// </summary>
    protected void ddlRecPerPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (PageSizeChanged != null)
        {
            PageSizeChanged(this, Convert.ToInt32(ddlRecPerPage.SelectedValue));
        }
    }
}
