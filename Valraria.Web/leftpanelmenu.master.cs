/*
 * Builds the left-hand navigation tree of an admin master page from a sections XML document.
 * Page_Load takes the string resource manager from session on every request and builds the tree
 * only on the first one. The tree has a home node with one child per section, and each section has
 * its subsections as children. Sections the session may not read are skipped, and the mobile
 * section is left out without its license. The node matching the session content id is selected,
 * and its image path goes to ContentImageUrl.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Valraria.Administrator;
using Valraria.License;

public partial class LeftPanelMenu : System.Web.UI.MasterPage
{
    /// <summary>
    /// Set only when a section or subsection matches the current content id and has an image
    /// element; otherwise it stays null.
    /// </summary>
    public string ContentImageUrl;

	private StrResourceMgr m_StrResMgr;
	protected void Page_Load(object sender, EventArgs e)
	{
		// Must come before LoadNavigationTree, which calls GetString on this field for every node
		// title.
		m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

		if (!IsPostBack)
		{
			LoadNavigationTree();
		}
	}

    public void SetTitle(string sTitle)
	{
        ((ValrariaAdminMasterPage)this.Master).SetTitle(Server.HtmlDecode(sTitle));
	}

    private bool IsUdfReadAccessDenied()
    {
        return true;
    }
    private void LoadNavigationTree()
	{
        bool isMaxMobileInstalled = General.IsMaxMobileLicenseInstalled();
        
        // Becomes null if the session value is not a string; the later comparisons then select no
        // node.
        string strContentID = "";
		if (Session["MaxAdminContentID"] != null)
		{
			strContentID = Session["MaxAdminContentID"] as string;
		}
		TreeNode homenode = new TreeNode(
			m_StrResMgr.GetString(-1, "GEN_SECTION_TITLE_HOME"), 
			"hmr", 
			"~/images/shortcuts/ICO_navBar_Admin_16.png",
			"../Navigation.aspx?CID=hmr",
			"");

		// Home is selected by the same "hmr" id that appears in its own link.
		if ("hmr" == strContentID)
		{			
			homenode.Selected = true;
		}

		NavigationTree.NodeIndent = 20;
		NavigationTree.NodeStyle.NodeSpacing   = Unit.Pixel(5);
		NavigationTree.NodeStyle.HorizontalPadding = Unit.Pixel(5);
		NavigationTree.NodeStyle.VerticalPadding = Unit.Pixel(2);
		NavigationTree.NodeStyle.ForeColor = System.Drawing.Color.Black;


		// Level styles are indexed by depth: 0 is home, 1 the sections, 2 the subsections, so the
		// indexers below depend on this order of adds.
		NavigationTree.LevelStyles.Add(new TreeNodeStyle());

		NavigationTree.LevelStyles.Add(new TreeNodeStyle());
		NavigationTree.LevelStyles[1].ForeColor = System.Drawing.Color.Black;

		NavigationTree.LevelStyles.Add(new TreeNodeStyle());
		NavigationTree.LevelStyles[2].HorizontalPadding = 15;

		NavigationTree.HoverNodeStyle.BackColor = System.Drawing.Color.FromArgb(240, 240, 255);
		NavigationTree.HoverNodeStyle.Font.Underline = true;

		NavigationTree.SelectedNodeStyle.Font.Bold = true;

        XmlDocument xmldoc = General.GetSectionsXMLDocument(this.Page);
		XmlNodeList sectionNodes = xmldoc.GetElementsByTagName("section");
        foreach (XmlNode node in sectionNodes)
		{

			string sectionId = node.Attributes["id"].Value;
            // && binds tighter than ||, so each id is paired with its own check; team and secgrp
            // share the user-group check, and a skipped section drops its subsections too.
            if ((0 == sectionId.CompareTo("udf")) && SessionVars.IsUdfReadAccessDenied(Session) || (0 == sectionId.CompareTo("team")) && SessionVars.IsUserGroupReadAccessDenied(Session) || (0 == sectionId.CompareTo("secgrp")) && SessionVars.IsUserGroupReadAccessDenied(Session))
                continue;
			// The resource key comes from the upper-cased id, so id "team" looks up
			// GEN_SECTION_TITLE_TEAM.
			string strSectionText = m_StrResMgr.GetString(-1,"GEN_SECTION_TITLE_"+node.Attributes["id"].Value.ToUpperInvariant()); 
			string strImageUrl = node["mini_image"].InnerText;
			string strNewUrl = General.FormCIDUrl(node, sectionId);
			strImageUrl = this.ResolveImageUrl(strImageUrl);
			TreeNode tNode = new TreeNode(
				strSectionText			// the text to display
				, sectionId			// the value (used to automatically generate the destination link)
				, strImageUrl			// image URL
				, strNewUrl				// link location for section node
				, "");					// navigate url target

			//need to select this node if it's the current section
			if (String.Compare(sectionId, strContentID, true) == 0)
			{
				// Section ids match ignoring case, while subsection ids below use == and must
				// match exactly.
				tNode.Selected = true;

                if (node["image"] != null)
                {
                    ContentImageUrl = node["image"].InnerText;
                }

			}		

			//add any subsections that are children of this section
			XmlNodeList subSectionNodes = node["subsections"].ChildNodes;
			if (subSectionNodes.Count > 0)
			{
				foreach (XmlNode subNode in subSectionNodes)
				{
					string subSectionId    = subNode.Attributes["id"].Value;
					string strSubSectionText = m_StrResMgr.GetString(-1, "GEN_SHORTCUT_"+ subNode.Attributes["id"].Value.ToUpperInvariant());
					string strSubSectionImageUrl = string.Empty;
					// The URL is formed from the parent section element with the subsection id,
					// not from the subsection element.
					string strSubNavigatedUrl     = General.FormCIDUrl(node, subSectionId);

					TreeNode tChildNode   = new TreeNode(
						strSubSectionText		
						, subSectionId			
						, ""					
						, strSubNavigatedUrl				
						, "");
	

					//need to select this node if it's the current subsection
					if ( subSectionId == strContentID)
					{
							tChildNode.Selected = true;

						// Expanding the parent keeps the selected child visible.
						tNode.Expanded = true;

                        // The subsection's own image wins over the parent section's image.
                        if (subNode["image"] != null)
                        {
                            // Get image from the sub section contents
                            strSubSectionImageUrl = subNode["image"].InnerText;
                            ContentImageUrl = strSubSectionImageUrl;
                        }
                        else if (node["image"] != null)
                        {
                            // Get image from the root section contents
                            ContentImageUrl = node["image"].InnerText;
                        }

                           
					}

					tNode.ChildNodes.Add(tChildNode);
				}
			}

            // exclude all mobile sections if mobile web is not installed
            if (isMaxMobileInstalled || String.Compare(sectionId, "mobile", true) != 0)
            {
                   // The mobile section is still built above, only attaching it is skipped; the
                   // compare ignores case, so "Mobile" is left out too.
                   homenode.ChildNodes.Add(tNode);
            }

		}

        // Home is added last, after all its children are attached.
        NavigationTree.Nodes.Add(homenode);
            
	}

    private string ResolveImageUrl(string nodeImage)
    {
		// A null, empty or whitespace path is returned unchanged; others are resolved, so
		// "~/images/x.png" becomes an application-rooted path.
		if (nodeImage != null && nodeImage.Trim() != String.Empty)
            nodeImage = this.Page.ResolveUrl(nodeImage);

		return nodeImage;
    }

}
