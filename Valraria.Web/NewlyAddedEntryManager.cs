/*
 * Remembers, in the ASP.NET session, the most recently added entry key for each object type, so
 * that a later request can read or consume it. An instance is built from a Page or from a grid
 * provider's page. On first use the Hashtable is created in the session and cached in m_purse.
 * AddKey, HasKey, ReadKeyCopy, GrabKey and ClearKey all work on that shared table.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

using Valraria.Employee;

public partial class NewlyAddedEntryManager
{
    const string NewlyAddedEntryManagerPurseSessionID = "NewlyAddedEntryManager$PurseSessionID";

    private System.Collections.Hashtable m_purse;
    System.Web.SessionState.HttpSessionState Session;

    private System.Collections.Hashtable Purse
    {
        get
        {
            if (m_purse == null)
            {
                object purse = Session[NewlyAddedEntryManagerPurseSessionID];
                if (purse == null)
                {
                    Session[NewlyAddedEntryManagerPurseSessionID] = new System.Collections.Hashtable();
                }
                // Read back from the session so that this instance and the session refer to the
                // same table.
                m_purse = (System.Collections.Hashtable)(Session[NewlyAddedEntryManagerPurseSessionID]);
            }
            return m_purse;
        }
    }

    public NewlyAddedEntryManager(Page page)
    {
        Session = page.Session;
    }

    public NewlyAddedEntryManager(Valraria.Web.UI.MaxGrid.MaxGrid2DataProvider provider)
    {
        Session = provider.Page.Session;
    }

    public void AddKey(string newKey)
    {
        int type = ObjectType.GetObjectType(newKey);
        // Types 10, 11 and 12 are stored under type 1, so after adding a type 10 key HasKey(10) is
        // false and HasKey(1) is true.
        if (type == 12 || type == 11 || type == 10)
        {
            type = 1;
        }
        // Only one key is kept per type; a newer key replaces the older one.
        if (Purse.ContainsKey(type))
        {
            Purse[type] = newKey;
        }
        else
        {
            Purse.Add(type, newKey);
        }
    }

    public bool HasKey(int objectType)
    {
        return Purse.ContainsKey(objectType);
    }

    public void ClearKey(int objectType)
    {
        if (Purse.ContainsKey(objectType))
        {
            Purse.Remove(objectType);
        }
    }

    public String ReadKeyCopy(int objectType)
    {
        if (Purse.ContainsKey(objectType))
        {
            return Purse[objectType] as string;
        }
        else
        {
            return null;
        }
    }

    public string GrabKey(int objectType)
    {
        // Reads and removes in one call, so a second GrabKey for the same type returns null.
        if (Purse.ContainsKey(objectType))
        {
            string key = Purse[objectType] as string;
            ClearKey(objectType);
            return key;
        }
        else
        {
            return null;
        }
    }
}
