/*
 * Loads the sections XML configuration once per session and finds section or subsection nodes in
 * it by id. Builds content URLs from those nodes. Also reports whether a licence of type MAND is
 * installed.
 */
using System;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Valraria.License;
using Valraria.Administrator;

/// <summary>
/// Helpers for the sections configuration and licence checks.
/// </summary>
public class General
{
	public General()
	{
	}

    public static string FormCIDUrl(XmlNode node, string nodeId)
    {
        // For a node with url "a.aspx" and id "x", this returns "~/Content/a.aspx?CID=x". A node
        // without a url child throws.
        return "~/Content/" + node["url"].InnerText + "?CID=" + nodeId;
    }

    public static XmlDocument GetSectionsXMLDocument(Page _Page)
    {
        HttpSessionState currentSession = _Page.Session;
        // The document is loaded only on the first call in a session. Later changes to the file
        // are not seen until a new session starts.
        if (currentSession["__SectionsXMLDocumentSessionID"] == null)
        {
            XmlDocument xDoc;
            XmlDataSource xdSource = new XmlDataSource();
            xdSource.DataFile = "~/Config/sections.xml";
            xDoc = xdSource.GetXmlDocument();
            currentSession["__SectionsXMLDocumentSessionID"] = xDoc;
        }
        return (XmlDocument)currentSession["__SectionsXMLDocumentSessionID"];
    }

    public static XmlNode GetContentNode(Page _Page, string ContentID)
    {
        XmlDocument XmlDoc = GetSectionsXMLDocument(_Page);
        //Get the XmlNode from Session State.
        XmlNodeList nodeList = XmlDoc.GetElementsByTagName("section");
        // GetElementsByTagName returns section elements at any depth, in document order. The first
        // id match wins.
        foreach (XmlNode node in nodeList)
        {
            string id = node.Attributes["id"].Value;
            // Top-level ids are upper-cased with the current culture, while child ids are
            // upper-cased invariantly.
            if (id.ToUpper() == ContentID.ToUpper())
                return node;

            // Every section must have an id attribute and a subsections child, and every
            // subsection an id, or a NullReferenceException is thrown.
            XmlNodeList childNodes = node["subsections"].ChildNodes;
            if (childNodes.Count > 0)
            {
                foreach (XmlNode childNode in childNodes)
                {
                    string childID = childNode.Attributes["id"].Value;
                    if (childID.ToUpperInvariant() == ContentID.ToUpperInvariant())
                        return childNode;
                }
            }
        }

        // Null means no section or subsection has this id.
        return null;
    }

    public static bool IsMaxMobileLicenseInstalled()
    {
        try
        {
            LicenseControl ctrl = new LicenseControl();
            System.Collections.Generic.List<LicenseDef> definitions = ctrl.GetLicenseList();
            foreach(LicenseDef definition in definitions)
            {
                // The first licence of type MAND ends the search with true.
                if (definition.LicenseType == LicenseType.MAND)
                    return true;
            }
        }
        catch(Exception)
        {
            // Any failure while reading the licences is reported as no licence installed.
            return false;
        }

        return false;
    }
}
