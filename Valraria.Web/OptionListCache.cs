/*
 * Returns option lists for a page, either read from the OptionAccess on every call or kept in
 * session state so that later calls in the same session reuse the first result. The session value
 * EnableOptionListCaching chooses between the two, and caching is on when that value is absent.
 * Both read paths check the setting, build a session key, fill the entry on a miss, and cast the
 * entry back to OptionList.
 */
using System;
using System.Web.UI;
using Valraria.Data;
public static class OptionListCache
{
    public static OptionList ReadList(Page ParentPage, OptionAccess oOptionAccess, MxField Field)
    {
        // Passes false for bNewRecord, so this overload shares a cache entry with four-argument
        // calls that pass false.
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
            // Lists are cached per session by option list id and bNewRecord, so fields sharing an id
            // share one entry for each bNewRecord value.
            string listSessionVar = "__optListCache_" + Field.OptionListId.ToString() + "_" + bNewRecord.ToString();
            // A null list from ReadList is stored as null, so the next call misses again and reads
            // the list again.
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
            // Keyed by the field's option list id and bNewRecord, so each combination is cached
            // separately for the session.
            string listSessionVar = "__optListCache_ReadAllUsersAndGroups_"
                + (field == null ? "" : field.OptionListId.ToString()) + "_" + bNewRecord.ToString();
            // A null field leaves the id segment empty, as in
            // __optListCache_ReadAllUsersAndGroups__False, so all calls with a null field share
            // one entry for each bNewRecord value.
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

    private static bool GetCacheSetting(Page ParentPage)
    {
        object sessionObject = ParentPage.Session["EnableOptionListCaching"];
        if (sessionObject == null) return true;

        // Convert.ToBoolean accepts a bool or a string such as "True" or "false", and it throws
        // for strings it cannot parse.
        return Convert.ToBoolean(sessionObject);
    }
}
