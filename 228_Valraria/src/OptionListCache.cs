using System;
using System.Web.UI;
using Valraria.Data;
public static class OptionListCache
{
    public static OptionList ReadList(Page ParentPage, OptionAccess oOptionAccess, MxField Field)
    {
        return ReadList(ParentPage, oOptionAccess, Field, false);
    }

    public static OptionList ReadList(Page ParentPage, OptionAccess oOptionAccess, MxField Field, bool bNewRecord)
    {
        if (Field == null) {
            throw new Exception("OptionListCache:ReadList: Field is null.");
        }

        if (oOptionAccess == null) {
            throw new Exception("OptionListCache:ReadList: OptionAccess is not set.");
        }

        bool bEnableOptionCaching = GetCacheSetting(ParentPage);
        if (bEnableOptionCaching)
        {
            // Lists are cached per session by option list id only, so fields sharing an id share
            // one entry, and bNewRecord from the first call decides what stays cached.
            string listSessionVar = "__optListCache_" + Field.OptionListId.ToString();
            // A null result from ReadList is never stored as a hit, so it is fetched again on
            // every call.
            if (ParentPage.Session[listSessionVar] == null)
            {
                ParentPage.Session.Add(listSessionVar, oOptionAccess.ReadList(Field, bNewRecord));
            }
            return (OptionList)ParentPage.Session[listSessionVar];
        }
        else
        {
            return oOptionAccess.ReadList(Field, bNewRecord);
        }
    }

    public static OptionList ReadAllUsersAndGroups(Page ParentPage, OptionAccess oOptionAccess, MxField field, bool bNewRecord)
    {
        if (oOptionAccess == null)
        {
            throw new Exception("OptionListCache:ReadList: OptionAccess is not set.");
        }

        bool bEnableOptionCaching = GetCacheSetting(ParentPage);
        if (bEnableOptionCaching)
        {
            // One fixed key regardless of field or bNewRecord: the first caller's result is reused
            // for every later call in the session.
            string listSessionVar = "__optListCache_ReadAllUsersAndGroups";
            if (ParentPage.Session[listSessionVar] == null)
            {
                ParentPage.Session.Add(listSessionVar, oOptionAccess.ReadAllUsersAndGroups(field, bNewRecord));
            }
            return (OptionList)ParentPage.Session[listSessionVar];
        }
        else
        {
            return oOptionAccess.ReadAllUsersAndGroups(field, bNewRecord);
        }
    }

    /// <summary>
    /// Caching is on unless the session holds EnableOptionListCaching; a non-boolean value such as
    /// an unparsable string makes Convert.ToBoolean throw.
    /// </summary>
    private static bool GetCacheSetting(Page ParentPage)
    {
        object sessionObject = ParentPage.Session["EnableOptionListCaching"];
        if (sessionObject == null) return true;

        return Convert.ToBoolean(sessionObject);
    }
}
