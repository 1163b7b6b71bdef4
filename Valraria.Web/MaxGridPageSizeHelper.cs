using System;
using Valraria.Data;
using System.Collections;

/// <summary>
/// Wrapper to help retrieve & store the Page Sizes of different grids in Max 8
/// </summary>
public class MaxGridPageSizeHelper
{
    /// <summary>
    /// All users share this application code; the user ID in TaskCode and the fixed KeyCode tell
    /// one user's stored row from another's.
    /// </summary>
    private const string APPLICATION_CODE = "MA_EMPLOYEE";
    private const string KEY_CODE = "MaxGridPageSizes";
    private const char PAIRS_SEPARATOR = '|';
    private const char GRID_SIZE_SEPARATOR = ':';

    private Hashtable htSizes;
    private int iDefaultPageSize;


    /// <summary>
    /// Creates an instance of the MaxGridPageSizeHelper class
    /// </summary>
    public MaxGridPageSizeHelper(AddressBookMaster Master, string LoginString, string CurrentUserID, int DefaultPageSize)
    {
        htSizes = new Hashtable();
        iDefaultPageSize = DefaultPageSize;

        // Read the KeyCode for the current user
        ConfigSettingAccess csa = Master.CreateConfigSettingAccess(LoginString);
        // If several rows match, only the first is read here and only the first is updated on
        // save.
        ConfigSettingList css = csa.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", APPLICATION_CODE), MxSearchString.MakeEQ("TaskCode", CurrentUserID), MxSearchString.MakeEQ("KeyCode", KEY_CODE))) ;
        
        if (css.Count > 0)
        {
            ConfigSetting cs = css[0];
            string strData = cs.StringValue.Value;

            // Break the pairs
            foreach (string strPair in strData.Split(PAIRS_SEPARATOR))
            {
                // Break them into the Grid ID and the PageSize
                string[] aPair = strPair.Split(GRID_SIZE_SEPARATOR);

                // Get the Grid
                string strGrid = aPair[0];

                // Get the PageSize
                try
                {
                    // Any piece without ':' or with a non-numeric size lands in the catch and is
                    // skipped, so one bad pair does not lose the others.
                    int iPageSize = Convert.ToInt32(aPair[1]);
                    // A grid listed twice keeps its last size.
                    if (htSizes.ContainsKey(strGrid))
                    {
                        htSizes[strGrid] = iPageSize;
                    }
                    else
                    {
                        htSizes.Add(strGrid, iPageSize);
                    }
                }
                catch
                {
                    // Ignore it as this grid does not have a valid page size
                }
            }
        }
    }


    /// <summary>
    /// Returns the Default Page Size for a given grid
    /// </summary>
    public int GetDefaultPageSize(string GridID)
    {
        // Check if we have a size for this grid
        if (htSizes.ContainsKey(GridID))
        {
            // Values are stored boxed in a Hashtable, so they are unboxed through Convert.
            return Convert.ToInt32(htSizes[GridID]);
        }
        else
        {
            return iDefaultPageSize;
        }
    }


    /// <summary>
    /// Sets the Default Page Size for a grid
    /// </summary>
    public void SetDefaultPageSize(AddressBookMaster Master, string LoginString, string CurrentUserID, string GridID, int NewPageSize)
    {
        // We cannot have a zero or negative page size, default it
        if (NewPageSize < 1)
        {
            // Zero or negative sizes are replaced by the default given to the constructor, not by
            // any stored size for this grid.
            NewPageSize = iDefaultPageSize;
        }


        // Update the Hashtable
        if (htSizes.ContainsKey(GridID))
        {
            htSizes[GridID] = NewPageSize;
        }
        else
        {
            htSizes.Add(GridID, NewPageSize);
        }

        // We need to update the data we have to the database
        WriteConfig(Master, LoginString, CurrentUserID);
    }


    /// <summary>
    /// Stores the contents of the Hash table into the CONFIG_SETTING
    /// </summary>
    /// <param name="Master">An AddressBookMaster object</param>
    /// <param name="LoginString">The user's login string</param>
    /// <param name="CurrentUserID">The user's loginname</param>
    private void WriteConfig(AddressBookMaster Master, string LoginString, string CurrentUserID)
    {
        // We need to dump to one big string, stored as GridID1:3|GridID4:15|GridID2:7|
        string strData = string.Empty;
        // Example: {"Contacts":20, "Cases":10} becomes "Contacts:20|Cases:10|"; the pair order
        // follows Hashtable enumeration and is not fixed.
        int iPageSize;

        // Enumerate through the Hash table and construct the data
        foreach (string key in htSizes.Keys)
        {
            iPageSize = Convert.ToInt32(htSizes[key]);
            // Format arguments are out of order on purpose: {3} is the ':' between the ID and the
            // size, {2} the '|' after each pair.
            strData += string.Format("{0}{3}{1}{2}", key, iPageSize, PAIRS_SEPARATOR, GRID_SIZE_SEPARATOR);
        }

        // Write them to the database (if we have anything)
        if (strData != string.Empty)
        {
            ConfigSettingAccess csa = Master.CreateConfigSettingAccess(LoginString);
            // The row is read again here rather than kept from the constructor, so a row inserted
            // since then is updated instead of duplicated.
            ConfigSettingList css = csa.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", APPLICATION_CODE), MxSearchString.MakeEQ("TaskCode", CurrentUserID), MxSearchString.MakeEQ("KeyCode", KEY_CODE)));
            if (css.Count > 0)
            {
                // We need to update the record
                ConfigSetting cs = css[0];
                cs.StringValue.Value = strData;
                csa.Update(cs);
            }
            else
            {
                // We need to insert a row
                ConfigSetting cs = new ConfigSetting();
                cs.ApplicationCode.Value = APPLICATION_CODE;
                cs.TaskCode.Value = CurrentUserID;
                cs.KeyCode.Value = KEY_CODE;
                cs.StringValue.Value = strData;

                csa.Insert(cs);
            }
        }
    }
}
