/*
 * Exposes CRM data operations as SOAP web methods that all follow one pattern: get an
 * AddressBookMaster, create an access object bound to the caller's login string, switch
 * field-label population off, call a single operation, and pass the result back through a ref
 * parameter. Each method returns true on success. An MxException is caught, turned into an
 * ErrorMessage out parameter, and reported by returning false; any other exception type is not
 * caught and leaves the method. The team list method also copies each data-layer team, field by
 * field, into a service-side team object of matching kind before returning the array.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// This class provides access to data of Valraria CRM
/// </summary>
public partial class ValrariaWebServiceData : WebService
{
    /// <summary>
    /// Returns the current quarter's start date as the string that NoteAccess produces for this
    /// login. ReturnValue is assigned only after that call returns, so if an MxException is thrown,
    /// the caller gets false together with the value it sent in, unchanged.
    /// </summary>
    [WebMethod()]
    public bool NoteAccessGetThisQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success; only the catch block below sets it to false.
        bool returnValue = true;
        // An out parameter must be assigned on every path, so null is set up front; a true result
        // is always paired with a null errMsg.
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            NoteAccess access = abMaster.CreateNoteAccess(sLoginString);
            // Set before the query runs; every method in this class does this right after creating
            // its access object.
            access.PopulateFieldLabels = false;

            ReturnValue = access.GetThisQuarterStartDate();

        }
        catch (MxException mxEx)
        {
            // Flag this method as failed.
            returnValue = false;

            // Set the exception variable out parameter.
            errMsg = new ErrorMessage();
            // Only the detail and message text of the data-layer exception reach the client; its
            // stack trace and type are not copied.
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        // Reached on both paths; exceptions other than MxException never get here because they
        // propagate out of the method.
        return returnValue;
    }

    /// <summary>
    /// fiscalYear is passed through without any range check here. Any rejection of an unusual year
    /// has to come from CSCaseAccess, and it reaches errMsg only if it is raised as an MxException.
    /// </summary>
    [WebMethod()]
    public bool CSCaseAccessGetQ4StartDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            CSCaseAccess access = abMaster.CreateCSCaseAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // As in the other single-value methods, ReturnValue keeps the caller's value when
            // GetQ4StartDate throws.
            ReturnValue = access.GetQ4StartDate(fiscalYear);

        }
        catch (MxException mxEx)
        {
            // Flag this method as failed.
            returnValue = false;

            // Set the exception variable out parameter.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return returnValue;
    }

    /// <summary>
    /// The returned key comes from the AddressAccess created for sLoginString, so the result
    /// depends only on the login string passed in.
    /// </summary>
    [WebMethod()]
    public bool AddressAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            AddressAccess access = abMaster.CreateAddressAccess(sLoginString);
            access.PopulateFieldLabels = false;

            ReturnValue = access.GetLoggedInUserKey();

        }
        catch (MxException mxEx)
        {
            // Flag this method as failed.
            returnValue = false;

            // Set the exception variable out parameter.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return returnValue;
    }

    /// <summary>
    /// Follows the same sequence as the methods above, but through RightAccess, and returns the end
    /// date of the next quarter as a string.
    /// </summary>
    [WebMethod()]
    public bool RightAccessGetNextQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            RightAccess access = abMaster.CreateRightAccess(sLoginString);
            access.PopulateFieldLabels = false;

            ReturnValue = access.GetNextQuarterEndDate();

        }
        catch (MxException mxEx)
        {
            // Flag this method as failed.
            returnValue = false;

            // Set the exception variable out parameter.
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        return returnValue;
    }

    /// <summary>
    /// Returns the login's teams as an array with one slot per list entry, in the same order. For
    /// example, a list of a SalesTeam, a null and a plain Team yields a three-element array holding
    /// a new SalesTeam, null and a new Team.
    /// </summary>
    [WebMethod()]
    public bool TeamAccessReadList(string sLoginString, ref Team[] ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            TeamAccess access = abMaster.CreateTeamAccess(sLoginString);
            access.PopulateFieldLabels = false;

            // The whole list is read before any copying starts; an MxException here leaves
            // ReturnValue as the caller sent it.
            TeamList objectList = access.ReadList();
            // The array is assigned to ReturnValue before the loop fills it. If an MxException is
            // thrown mid-loop, the caller gets false with an array whose later slots are still
            // null. An empty list gives a zero-length array, not null.
            ReturnValue = new Team[objectList.Count];

            for (int i = 0; i < objectList.Count; i++)
            {
                // Uses an exact runtime-type comparison rather than an "is" test. An object whose
                // type derives from SalesTeam or MarketingTeam without being exactly one of them
                // falls to the plain Team branch. Because each match is exact, the order of these
                // checks does not change the result.
                if (objectList[i] == null)
                    ReturnValue[i] = null;
                else if (objectList[i].GetType() == typeof(Valraria.Data.SalesTeam))
                {
                    // The service-side SalesTeam is a separate type from Valraria.Data.SalesTeam;
                    // every field is copied by hand, so a field added to either side is not
                    // returned until a line is added here.
                    ReturnValue[i] = new SalesTeam();
                    (ReturnValue[i] as SalesTeam).Name.MustBeUserOrGroupKey = (objectList[i] as Valraria.Data.SalesTeam).Name.MustBeUserOrGroupKey;
                    (ReturnValue[i] as SalesTeam).Name.MustBeUserKey = (objectList[i] as Valraria.Data.SalesTeam).Name.MustBeUserKey;
                    (ReturnValue[i] as SalesTeam).Name.MaximumCharacters = (objectList[i] as Valraria.Data.SalesTeam).Name.MaximumCharacters;
                    (ReturnValue[i] as SalesTeam).Name.MinimumCharacters = (objectList[i] as Valraria.Data.SalesTeam).Name.MinimumCharacters;
                    (ReturnValue[i] as SalesTeam).Name.Value = (objectList[i] as Valraria.Data.SalesTeam).Name.Value;
                    (ReturnValue[i] as SalesTeam).Name.Key = (objectList[i] as Valraria.Data.SalesTeam).Name.Key;
                    (ReturnValue[i] as SalesTeam).Name.OptionListDefined = (objectList[i] as Valraria.Data.SalesTeam).Name.OptionListDefined;
                    (ReturnValue[i] as SalesTeam).Name.OptionListExclusive = (objectList[i] as Valraria.Data.SalesTeam).Name.OptionListExclusive;
                    (ReturnValue[i] as SalesTeam).Name.Mandatory = (objectList[i] as Valraria.Data.SalesTeam).Name.Mandatory;
                    (ReturnValue[i] as SalesTeam).Name.OptionListId = (objectList[i] as Valraria.Data.SalesTeam).Name.OptionListId;
                    (ReturnValue[i] as SalesTeam).Name.ResourceId = (objectList[i] as Valraria.Data.SalesTeam).Name.ResourceId;
                    (ReturnValue[i] as SalesTeam).Name.Modifiable = (objectList[i] as Valraria.Data.SalesTeam).Name.Modifiable;
                    (ReturnValue[i] as SalesTeam).Name.FieldLabel = (objectList[i] as Valraria.Data.SalesTeam).Name.FieldLabel;
                    (ReturnValue[i] as SalesTeam).Name.FieldName = (objectList[i] as Valraria.Data.SalesTeam).Name.FieldName;
                    (ReturnValue[i] as SalesTeam).Name.Tag = (objectList[i] as Valraria.Data.SalesTeam).Name.Tag;
                    (ReturnValue[i] as SalesTeam).Type = (objectList[i] as Valraria.Data.SalesTeam).Type;
                    (ReturnValue[i] as SalesTeam).TeamId = (objectList[i] as Valraria.Data.SalesTeam).TeamId;
                    (ReturnValue[i] as SalesTeam).OwnerAddressBook = (objectList[i] as Valraria.Data.SalesTeam).OwnerAddressBook;
                    (ReturnValue[i] as SalesTeam).Key = (objectList[i] as Valraria.Data.SalesTeam).Key;
                }
                else if (objectList[i].GetType() == typeof(Valraria.Data.MarketingTeam))
                {
                    // Copies the same set of fields as the SalesTeam branch; only the created type
                    // differs, so the element's runtime type still records that it came from a
                    // MarketingTeam.
                    ReturnValue[i] = new MarketingTeam();
                    (ReturnValue[i] as MarketingTeam).Name.MustBeUserOrGroupKey = (objectList[i] as Valraria.Data.MarketingTeam).Name.MustBeUserOrGroupKey;
                    (ReturnValue[i] as MarketingTeam).Name.MustBeUserKey = (objectList[i] as Valraria.Data.MarketingTeam).Name.MustBeUserKey;
                    (ReturnValue[i] as MarketingTeam).Name.MaximumCharacters = (objectList[i] as Valraria.Data.MarketingTeam).Name.MaximumCharacters;
                    (ReturnValue[i] as MarketingTeam).Name.MinimumCharacters = (objectList[i] as Valraria.Data.MarketingTeam).Name.MinimumCharacters;
                    (ReturnValue[i] as MarketingTeam).Name.Value = (objectList[i] as Valraria.Data.MarketingTeam).Name.Value;
                    (ReturnValue[i] as MarketingTeam).Name.Key = (objectList[i] as Valraria.Data.MarketingTeam).Name.Key;
                    (ReturnValue[i] as MarketingTeam).Name.OptionListDefined = (objectList[i] as Valraria.Data.MarketingTeam).Name.OptionListDefined;
                    (ReturnValue[i] as MarketingTeam).Name.OptionListExclusive = (objectList[i] as Valraria.Data.MarketingTeam).Name.OptionListExclusive;
                    (ReturnValue[i] as MarketingTeam).Name.Mandatory = (objectList[i] as Valraria.Data.MarketingTeam).Name.Mandatory;
                    (ReturnValue[i] as MarketingTeam).Name.OptionListId = (objectList[i] as Valraria.Data.MarketingTeam).Name.OptionListId;
                    (ReturnValue[i] as MarketingTeam).Name.ResourceId = (objectList[i] as Valraria.Data.MarketingTeam).Name.ResourceId;
                    (ReturnValue[i] as MarketingTeam).Name.Modifiable = (objectList[i] as Valraria.Data.MarketingTeam).Name.Modifiable;
                    (ReturnValue[i] as MarketingTeam).Name.FieldLabel = (objectList[i] as Valraria.Data.MarketingTeam).Name.FieldLabel;
                    (ReturnValue[i] as MarketingTeam).Name.FieldName = (objectList[i] as Valraria.Data.MarketingTeam).Name.FieldName;
                    (ReturnValue[i] as MarketingTeam).Name.Tag = (objectList[i] as Valraria.Data.MarketingTeam).Name.Tag;
                    (ReturnValue[i] as MarketingTeam).Type = (objectList[i] as Valraria.Data.MarketingTeam).Type;
                    (ReturnValue[i] as MarketingTeam).TeamId = (objectList[i] as Valraria.Data.MarketingTeam).TeamId;
                    (ReturnValue[i] as MarketingTeam).OwnerAddressBook = (objectList[i] as Valraria.Data.MarketingTeam).OwnerAddressBook;
                    (ReturnValue[i] as MarketingTeam).Key = (objectList[i] as Valraria.Data.MarketingTeam).Key;
                }
                else
                {
                    // Fallback for the base Team type and for any type not matched exactly above;
                    // only the Team-level fields are copied.
                    ReturnValue[i] = new Team();
                    // Writes into the Name object exposed by the new Team, so Team's constructor
                    // must supply one or this line throws NullReferenceException, which the catch
                    // below does not handle.
                    ReturnValue[i].Name.MustBeUserOrGroupKey = objectList[i].Name.MustBeUserOrGroupKey;
                    ReturnValue[i].Name.MustBeUserKey = objectList[i].Name.MustBeUserKey;
                    ReturnValue[i].Name.MaximumCharacters = objectList[i].Name.MaximumCharacters;
                    ReturnValue[i].Name.MinimumCharacters = objectList[i].Name.MinimumCharacters;
                    ReturnValue[i].Name.Value = objectList[i].Name.Value;
                    ReturnValue[i].Name.Key = objectList[i].Name.Key;
                    ReturnValue[i].Name.OptionListDefined = objectList[i].Name.OptionListDefined;
                    ReturnValue[i].Name.OptionListExclusive = objectList[i].Name.OptionListExclusive;
                    ReturnValue[i].Name.Mandatory = objectList[i].Name.Mandatory;
                    ReturnValue[i].Name.OptionListId = objectList[i].Name.OptionListId;
                    ReturnValue[i].Name.ResourceId = objectList[i].Name.ResourceId;
                    ReturnValue[i].Name.Modifiable = objectList[i].Name.Modifiable;
                    ReturnValue[i].Name.FieldLabel = objectList[i].Name.FieldLabel;
                    ReturnValue[i].Name.FieldName = objectList[i].Name.FieldName;
                    ReturnValue[i].Name.Tag = objectList[i].Name.Tag;
                    // The same four team-level values as in the derived branches, reached here
                    // through the base type without any cast.
                    ReturnValue[i].TeamId = objectList[i].TeamId;
                    ReturnValue[i].Type = objectList[i].Type;
                    ReturnValue[i].OwnerAddressBook = objectList[i].OwnerAddressBook;
                    ReturnValue[i].Key = objectList[i].Key;
                }
            }

        }
        catch (MxException mxEx)
        {
            // Flag this method as failed.
            returnValue = false;

            // Set the exception variable out parameter.
            errMsg = new ErrorMessage();
            // On a failure during the copy loop, this error travels back together with the partly
            // filled ReturnValue array.
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        // True means every list entry was copied; false means errMsg holds the data layer's error.
        return returnValue;
    }
}
