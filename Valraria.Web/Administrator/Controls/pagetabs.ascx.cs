/*
 * Shows a list of Tab objects as items of the menuTabs menu and reports clicks on them through the
 * TabClickedHandler event. Callers fill Tabs before Page_Load runs on the first request. Page_Load
 * copies each tab into a MenuItem, stores the tab's Id as the item value and selects the first
 * item. Postbacks do not rebuild the menu, so tabs added then are not shown. A click matches menu
 * items by value and raises the event with a new Tab built from the matching item.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// The Tab passed here is rebuilt from the clicked menu item, so it carries only Id and Text, and
/// its ImageUrl is empty.
/// </summary>
public delegate void TabClickedEventHandler(object sender, Controls_PageTabs.Tab tab);

public partial class Controls_PageTabs : System.Web.UI.UserControl
{
    public event TabClickedEventHandler TabClickedHandler;

    public class Tab
    {
        private string m_Id;
        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        private string m_Text;
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        private string m_ImageUrl;
        public string ImageUrl
        {
            get { return m_ImageUrl; }
            set { m_ImageUrl = value; }
        }

        public Tab(string Id, string Text)
        {
            m_Id = Id;
            m_Text = Text;
            // Page_Load checks for the empty string, not null, to pick the MenuItem constructor
            // without an image.
            m_ImageUrl = "";
        }
    }

    public class TabCol : System.Collections.CollectionBase
    {
        public Tab this[int index]
        {
            get { return ((Tab)List[index]); }
        }
        public int Add(Tab tab)
        {
            // Returns the index at which the tab was stored. Duplicate Ids are accepted.
            return (List.Add(tab));
        }

        public Tab Add(string Id, string text)
        {
            Tab tab = new Tab(Id, text);
            this.Add(tab);
            return tab;
        }
    }

    private TabCol m_Tabs;
    public TabCol Tabs
    {
        get { return m_Tabs; }
    }

    public Controls_PageTabs()
    {
        m_Tabs = new TabCol();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            foreach (Tab t in m_Tabs)
            {
                if (t.ImageUrl != "")
                {
                    menuTabs.Items.Add(new System.Web.UI.WebControls.MenuItem(t.Text, t.Id, t.ImageUrl));
                }
                else
                {
                    menuTabs.Items.Add(new System.Web.UI.WebControls.MenuItem(t.Text, t.Id));
                }
            }

            if (menuTabs.Items.Count > 0)
            {
                menuTabs.Items[0].Selected = true;
            }
        }
    }

    public void SetActiveTab(int tabIndex)
    {
        menuTabs.Items[tabIndex].Selected = true;
    }

    public void SetActiveTab(string tabId)
    {
        // If no item's value equals tabId, the selection stays as it was.
        foreach (System.Web.UI.WebControls.MenuItem myItem in menuTabs.Items)
        {
            if (myItem.Value == tabId)
            {
                myItem.Selected = true;
            }
        }
    }

    protected void menuTabs_MenuItemClick(object sender, MenuEventArgs e)
    {
        Tab tab;
        foreach (System.Web.UI.WebControls.MenuItem myItem in menuTabs.Items)
        {
            // A duplicated value raises the event once for each matching item.
            if (e.Item.Value == myItem.Value)
            {
                tab = new Tab(myItem.Value, myItem.Text);
                if (TabClickedHandler != null)
                    TabClickedHandler(this,tab);
            }
        }
    }
}
