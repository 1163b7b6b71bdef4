/*
 * Exposes five SOAP web methods of the partial ValrariaWebServiceData service, and each one wraps
 * a single call on a Valraria.Data access object. Every method follows the same path: it fetches
 * the address book master, creates an access object bound to the caller's login string, turns off
 * field label population, calls the engine, and copies the engine objects field by field into the
 * service's own Group and Right types. Results go back through ref parameters, while the bool
 * return value and the out ErrorMessage report whether the call succeeded. Only
 * Valraria.Data.MxException is turned into an error message; any other exception leaves the method
 * unhandled.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the groups of the logged-in user through the address book access object. The
    /// engine's GroupList is copied into a new Group array. On success the method returns true with
    /// errMsg null; on MxException it returns false with errMsg filled.
    /// </summary>
    [WebMethod]
    public bool AddressAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true, and only the MxException handler sets it to false, so any call that gets
        // through the try block reports success.
        bool returnVal = true;
        // An out parameter must be assigned on every path before the method returns; it stays null
        // on success, so a caller can test either it or the bool result.
        errMsg = null;
        try
        {
            // A new access object is created on each call from the login string, so nothing is
            // shared between calls in this method.
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.AddressAccess ma = master.CreateAddressAccess(sLoginString);
            // Set before the engine call so the setting is in force when
            // GetGroupListForLoggedInUser runs; the FieldLabel values copied below are whatever
            // the engine returns under it.
            ma.PopulateFieldLabels = false;
            // The login string is passed a second time here, to the engine method itself, as well
            // as to CreateAddressAccess above.
            Valraria.Data.GroupList re_ma = ma.GetGroupListForLoggedInUser(sLoginString);
            // Sized from Count, so an empty engine list yields a zero-length array, not null. The
            // array the client sent in through the ref parameter is discarded.
            ReturnValue = new Group[re_ma.Count];
            for (int i_ma = 0; i_ma < re_ma.Count; i_ma++)
            {
                // The properties are set on InternalGroupId, Name and Id right after construction,
                // without creating those objects, so the Group constructor must supply them or the
                // next line throws.
                ReturnValue[i_ma] = new Group();
                // Each of the three field objects gets the same fifteen properties copied in the
                // same order, from MustBeUserOrGroupKey through Tag, metadata such as lengths and
                // option lists included, not just Value.
                ReturnValue[i_ma].InternalGroupId.MustBeUserOrGroupKey = re_ma[i_ma].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i_ma].InternalGroupId.MustBeUserKey = re_ma[i_ma].InternalGroupId.MustBeUserKey;
                ReturnValue[i_ma].InternalGroupId.MaximumCharacters = re_ma[i_ma].InternalGroupId.MaximumCharacters;
                ReturnValue[i_ma].InternalGroupId.MinimumCharacters = re_ma[i_ma].InternalGroupId.MinimumCharacters;
                ReturnValue[i_ma].InternalGroupId.Value = re_ma[i_ma].InternalGroupId.Value;
                ReturnValue[i_ma].InternalGroupId.Key = re_ma[i_ma].InternalGroupId.Key;
                ReturnValue[i_ma].InternalGroupId.OptionListDefined = re_ma[i_ma].InternalGroupId.OptionListDefined;
                ReturnValue[i_ma].InternalGroupId.OptionListExclusive = re_ma[i_ma].InternalGroupId.OptionListExclusive;
                ReturnValue[i_ma].InternalGroupId.Mandatory = re_ma[i_ma].InternalGroupId.Mandatory;
                ReturnValue[i_ma].InternalGroupId.OptionListId = re_ma[i_ma].InternalGroupId.OptionListId;
                ReturnValue[i_ma].InternalGroupId.ResourceId = re_ma[i_ma].InternalGroupId.ResourceId;
                ReturnValue[i_ma].InternalGroupId.Modifiable = re_ma[i_ma].InternalGroupId.Modifiable;
                ReturnValue[i_ma].InternalGroupId.FieldLabel = re_ma[i_ma].InternalGroupId.FieldLabel;
                ReturnValue[i_ma].InternalGroupId.FieldName = re_ma[i_ma].InternalGroupId.FieldName;
                ReturnValue[i_ma].InternalGroupId.Tag = re_ma[i_ma].InternalGroupId.Tag;
                // Same fifteen-property copy as for InternalGroupId, here for the Name field.
                ReturnValue[i_ma].Name.MustBeUserOrGroupKey = re_ma[i_ma].Name.MustBeUserOrGroupKey;
                ReturnValue[i_ma].Name.MustBeUserKey = re_ma[i_ma].Name.MustBeUserKey;
                ReturnValue[i_ma].Name.MaximumCharacters = re_ma[i_ma].Name.MaximumCharacters;
                ReturnValue[i_ma].Name.MinimumCharacters = re_ma[i_ma].Name.MinimumCharacters;
                ReturnValue[i_ma].Name.Value = re_ma[i_ma].Name.Value;
                ReturnValue[i_ma].Name.Key = re_ma[i_ma].Name.Key;
                ReturnValue[i_ma].Name.OptionListDefined = re_ma[i_ma].Name.OptionListDefined;
                ReturnValue[i_ma].Name.OptionListExclusive = re_ma[i_ma].Name.OptionListExclusive;
                ReturnValue[i_ma].Name.Mandatory = re_ma[i_ma].Name.Mandatory;
                ReturnValue[i_ma].Name.OptionListId = re_ma[i_ma].Name.OptionListId;
                ReturnValue[i_ma].Name.ResourceId = re_ma[i_ma].Name.ResourceId;
                ReturnValue[i_ma].Name.Modifiable = re_ma[i_ma].Name.Modifiable;
                ReturnValue[i_ma].Name.FieldLabel = re_ma[i_ma].Name.FieldLabel;
                ReturnValue[i_ma].Name.FieldName = re_ma[i_ma].Name.FieldName;
                ReturnValue[i_ma].Name.Tag = re_ma[i_ma].Name.Tag;
                // Same fifteen-property copy again, for the Id field.
                ReturnValue[i_ma].Id.MustBeUserOrGroupKey = re_ma[i_ma].Id.MustBeUserOrGroupKey;
                ReturnValue[i_ma].Id.MustBeUserKey = re_ma[i_ma].Id.MustBeUserKey;
                ReturnValue[i_ma].Id.MaximumCharacters = re_ma[i_ma].Id.MaximumCharacters;
                ReturnValue[i_ma].Id.MinimumCharacters = re_ma[i_ma].Id.MinimumCharacters;
                ReturnValue[i_ma].Id.Value = re_ma[i_ma].Id.Value;
                ReturnValue[i_ma].Id.Key = re_ma[i_ma].Id.Key;
                ReturnValue[i_ma].Id.OptionListDefined = re_ma[i_ma].Id.OptionListDefined;
                ReturnValue[i_ma].Id.OptionListExclusive = re_ma[i_ma].Id.OptionListExclusive;
                ReturnValue[i_ma].Id.Mandatory = re_ma[i_ma].Id.Mandatory;
                ReturnValue[i_ma].Id.OptionListId = re_ma[i_ma].Id.OptionListId;
                ReturnValue[i_ma].Id.ResourceId = re_ma[i_ma].Id.ResourceId;
                ReturnValue[i_ma].Id.Modifiable = re_ma[i_ma].Id.Modifiable;
                ReturnValue[i_ma].Id.FieldLabel = re_ma[i_ma].Id.FieldLabel;
                ReturnValue[i_ma].Id.FieldName = re_ma[i_ma].Id.FieldName;
                ReturnValue[i_ma].Id.Tag = re_ma[i_ma].Id.Tag;
                // The group's own owner and key are copied last, after its three field objects.
                ReturnValue[i_ma].OwnerAddressBook = re_ma[i_ma].OwnerAddressBook;
                ReturnValue[i_ma].Key = re_ma[i_ma].Key;
            }
        }
        catch(Valraria.Data.MxException ex)
        {
            // If the exception comes from inside the loop, ReturnValue is already the new array
            // with only its first entries filled, and the rest null; the bool result is the only
            // reliable signal of success.
            returnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // Reached on both paths: true with errMsg null, or false with errMsg holding the
        // exception's ErrorMessage and ErrorDetail.
        return returnVal;
    }

    /// <summary>
    /// Sets the culture on a UDF access object built for this login and returns only success or
    /// failure; no result value is returned.
    /// </summary>
    [WebMethod]
    public bool UdfAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool returnVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.UdfAccess ma = master.CreateUdfAccess(sLoginString);
            ma.PopulateFieldLabels = false;
            // The culture string is passed to the engine unchanged, with no check in this method;
            // any rejection surfaces only if the engine throws MxException.
            ma.SetObjectCulture(sCultureString);
        }
        catch(Valraria.Data.MxException ex)
        {
            // Same error mapping as the other methods: the engine's ErrorDetail and ErrorMessage
            // are copied onto a new ErrorMessage.
            returnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnVal;
    }

    /// <summary>
    /// Same flow and same Group copying as AddressAccessGetGroupListForLoggedInUser, but the group
    /// list comes from a document access object made by CreateDocumentAccess.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool returnVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.DocumentAccess ma = master.CreateDocumentAccess(sLoginString);
            ma.PopulateFieldLabels = false;
            Valraria.Data.GroupList re_ma = ma.GetGroupListForLoggedInUser(sLoginString);
            // Again sized from the engine's Count, replacing the client's incoming array; zero
            // groups gives an empty array.
            ReturnValue = new Group[re_ma.Count];
            for (int i_ma = 0; i_ma < re_ma.Count; i_ma++)
            {
                // Each entry gets the same fifteen properties per field, plus OwnerAddressBook and
                // Key, as in the address access variant.
                ReturnValue[i_ma] = new Group();
                ReturnValue[i_ma].InternalGroupId.MustBeUserOrGroupKey = re_ma[i_ma].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i_ma].InternalGroupId.MustBeUserKey = re_ma[i_ma].InternalGroupId.MustBeUserKey;
                ReturnValue[i_ma].InternalGroupId.MaximumCharacters = re_ma[i_ma].InternalGroupId.MaximumCharacters;
                ReturnValue[i_ma].InternalGroupId.MinimumCharacters = re_ma[i_ma].InternalGroupId.MinimumCharacters;
                ReturnValue[i_ma].InternalGroupId.Value = re_ma[i_ma].InternalGroupId.Value;
                ReturnValue[i_ma].InternalGroupId.Key = re_ma[i_ma].InternalGroupId.Key;
                ReturnValue[i_ma].InternalGroupId.OptionListDefined = re_ma[i_ma].InternalGroupId.OptionListDefined;
                ReturnValue[i_ma].InternalGroupId.OptionListExclusive = re_ma[i_ma].InternalGroupId.OptionListExclusive;
                ReturnValue[i_ma].InternalGroupId.Mandatory = re_ma[i_ma].InternalGroupId.Mandatory;
                ReturnValue[i_ma].InternalGroupId.OptionListId = re_ma[i_ma].InternalGroupId.OptionListId;
                ReturnValue[i_ma].InternalGroupId.ResourceId = re_ma[i_ma].InternalGroupId.ResourceId;
                ReturnValue[i_ma].InternalGroupId.Modifiable = re_ma[i_ma].InternalGroupId.Modifiable;
                ReturnValue[i_ma].InternalGroupId.FieldLabel = re_ma[i_ma].InternalGroupId.FieldLabel;
                ReturnValue[i_ma].InternalGroupId.FieldName = re_ma[i_ma].InternalGroupId.FieldName;
                ReturnValue[i_ma].InternalGroupId.Tag = re_ma[i_ma].InternalGroupId.Tag;
                ReturnValue[i_ma].Name.MustBeUserOrGroupKey = re_ma[i_ma].Name.MustBeUserOrGroupKey;
                ReturnValue[i_ma].Name.MustBeUserKey = re_ma[i_ma].Name.MustBeUserKey;
                ReturnValue[i_ma].Name.MaximumCharacters = re_ma[i_ma].Name.MaximumCharacters;
                ReturnValue[i_ma].Name.MinimumCharacters = re_ma[i_ma].Name.MinimumCharacters;
                ReturnValue[i_ma].Name.Value = re_ma[i_ma].Name.Value;
                ReturnValue[i_ma].Name.Key = re_ma[i_ma].Name.Key;
                ReturnValue[i_ma].Name.OptionListDefined = re_ma[i_ma].Name.OptionListDefined;
                ReturnValue[i_ma].Name.OptionListExclusive = re_ma[i_ma].Name.OptionListExclusive;
                ReturnValue[i_ma].Name.Mandatory = re_ma[i_ma].Name.Mandatory;
                ReturnValue[i_ma].Name.OptionListId = re_ma[i_ma].Name.OptionListId;
                ReturnValue[i_ma].Name.ResourceId = re_ma[i_ma].Name.ResourceId;
                ReturnValue[i_ma].Name.Modifiable = re_ma[i_ma].Name.Modifiable;
                ReturnValue[i_ma].Name.FieldLabel = re_ma[i_ma].Name.FieldLabel;
                ReturnValue[i_ma].Name.FieldName = re_ma[i_ma].Name.FieldName;
                ReturnValue[i_ma].Name.Tag = re_ma[i_ma].Name.Tag;
                ReturnValue[i_ma].Id.MustBeUserOrGroupKey = re_ma[i_ma].Id.MustBeUserOrGroupKey;
                ReturnValue[i_ma].Id.MustBeUserKey = re_ma[i_ma].Id.MustBeUserKey;
                ReturnValue[i_ma].Id.MaximumCharacters = re_ma[i_ma].Id.MaximumCharacters;
                ReturnValue[i_ma].Id.MinimumCharacters = re_ma[i_ma].Id.MinimumCharacters;
                ReturnValue[i_ma].Id.Value = re_ma[i_ma].Id.Value;
                ReturnValue[i_ma].Id.Key = re_ma[i_ma].Id.Key;
                ReturnValue[i_ma].Id.OptionListDefined = re_ma[i_ma].Id.OptionListDefined;
                ReturnValue[i_ma].Id.OptionListExclusive = re_ma[i_ma].Id.OptionListExclusive;
                ReturnValue[i_ma].Id.Mandatory = re_ma[i_ma].Id.Mandatory;
                ReturnValue[i_ma].Id.OptionListId = re_ma[i_ma].Id.OptionListId;
                ReturnValue[i_ma].Id.ResourceId = re_ma[i_ma].Id.ResourceId;
                ReturnValue[i_ma].Id.Modifiable = re_ma[i_ma].Id.Modifiable;
                ReturnValue[i_ma].Id.FieldLabel = re_ma[i_ma].Id.FieldLabel;
                ReturnValue[i_ma].Id.FieldName = re_ma[i_ma].Id.FieldName;
                ReturnValue[i_ma].Id.Tag = re_ma[i_ma].Id.Tag;
                ReturnValue[i_ma].OwnerAddressBook = re_ma[i_ma].OwnerAddressBook;
                ReturnValue[i_ma].Key = re_ma[i_ma].Key;
            }
        }
        catch(Valraria.Data.MxException ex)
        {
            returnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnVal;
    }

    /// <summary>
    /// Converts the client's rights and groups into engine lists, asks the engine for the compound
    /// right list, then writes all three lists back. userRightList and groupList are rebuilt from
    /// the engine's copies, and ReturnValue holds the compound result. Every right is mapped by its
    /// exact runtime type.
    /// </summary>
    [WebMethod]
    public bool RightAccessGetCompoundUserRightList(string sLoginString, ref Right[] userRightList, ref Group[] groupList, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        // As in the other methods, only the MxException handler turns this to false.
        bool returnVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.RightAccess ma = master.CreateRightAccess(sLoginString);
            // Set before both the list building and the engine call, so it applies to everything
            // this access object does below.
            ma.PopulateFieldLabels = false;
            // Engine-side copy of the client's rights; the engine call and the later write-back
            // both use this list, not the client's array.
            Valraria.Data.RightList pa_userRightList = new Valraria.Data.RightList();
            int i_pa_userRightList;
            // A null userRightList makes foreach throw NullReferenceException, which the
            // MxException handler does not catch, so it leaves the method.
            foreach (Right item_pa_userRightList in userRightList)
            {
                // The zero is overwritten on the next line; the index that counts is the one Add
                // returns.
                i_pa_userRightList = 0;
                // The value Add returns is used as the index to reach the item just added. One
                // item is added per client element, so positions in the two lists line up.
                i_pa_userRightList = pa_userRightList.Add(NewEngineRight(item_pa_userRightList));
                // A null or empty key is never passed to ResetKey, so such a right keeps whatever
                // key a new Valraria.Data.Right starts with. OwnerAddressBook is taken from the
                // client only when it is non-null.
                if ((item_pa_userRightList.Key != null) && (item_pa_userRightList.Key.Length > 0))
                {
                    pa_userRightList[i_pa_userRightList].ResetKey(item_pa_userRightList.Key);
                }
                // A null owner from the client leaves the engine right's OwnerAddressBook as it
                // was.
                if (item_pa_userRightList.OwnerAddressBook != null)
                {
                    pa_userRightList[i_pa_userRightList].OwnerAddressBook = item_pa_userRightList.OwnerAddressBook;
                }
            }
            {
                // begin block
                Valraria.Data.GroupList pa_groupList = new Valraria.Data.GroupList();
                // Same pattern for groups: one engine group per client group, reached through the
                // index Add returns.
                int i_pa_groupList;
                // A null groupList throws NullReferenceException here, which is also outside what
                // the handler catches.
                foreach (Group item_pa_groupList in groupList)
                {
                    i_pa_groupList = 0;
                    // The engine group starts fresh, so only the key, the field Value and Tag, and
                    // the owner below are taken from the client; lengths, option lists and other
                    // metadata are not.
                    i_pa_groupList = pa_groupList.Add(new Valraria.Data.Group());
                    if ((item_pa_groupList.Key != null) && (item_pa_groupList.Key.Length > 0))
                    {
                        pa_groupList[i_pa_groupList].ResetKey(item_pa_groupList.Key);
                    }
                    // The Modifiable flag tested is the fresh engine group's, not the client's, so
                    // a client cannot unlock a field by sending Modifiable set to true.
                    if (pa_groupList[i_pa_groupList].InternalGroupId.Modifiable)
                    {
                        // A null Value from the client keeps the engine's default. For example,
                        // with Name.Modifiable true, a client Name with Value null and Tag "x"
                        // leaves Name.Value at its default and sets Name.Tag to "x".
                        if (item_pa_groupList.InternalGroupId.Value != null)
                        {
                            pa_groupList[i_pa_groupList].InternalGroupId.Value = item_pa_groupList.InternalGroupId.Value;
                        }
                        // Unlike Value, Tag is copied even when the client sent null, so a null
                        // Tag clears the engine's one.
                        pa_groupList[i_pa_groupList].InternalGroupId.Tag = item_pa_groupList.InternalGroupId.Tag;
                    }
                    if (pa_groupList[i_pa_groupList].Name.Modifiable)
                    {
                        if (item_pa_groupList.Name.Value != null)
                        {
                            pa_groupList[i_pa_groupList].Name.Value = item_pa_groupList.Name.Value;
                        }
                        pa_groupList[i_pa_groupList].Name.Tag = item_pa_groupList.Name.Tag;
                    }
                    if (pa_groupList[i_pa_groupList].Id.Modifiable)
                    {
                        if (item_pa_groupList.Id.Value != null)
                        {
                            pa_groupList[i_pa_groupList].Id.Value = item_pa_groupList.Id.Value;
                        }
                        pa_groupList[i_pa_groupList].Id.Tag = item_pa_groupList.Id.Tag;
                    }
                    // As with rights, a null owner leaves the engine group's default owner in
                    // place.
                    if (item_pa_groupList.OwnerAddressBook != null)
                    {
                        pa_groupList[i_pa_groupList].OwnerAddressBook = item_pa_groupList.OwnerAddressBook;
                    }
                }
                // end block
                // begin block
                Valraria.Data.RightList re_ma = ma.GetCompoundUserRightList(pa_userRightList, pa_groupList);
                {
                    // begin block
                    int i;
                    // Both input lists were passed to GetCompoundUserRightList, and now they are
                    // copied back into the client's arrays so any changes the engine made return
                    // to the caller. Index i in pa_userRightList is written to index i in
                    // userRightList, which relies on the one-to-one order built above.
                    for (i = 0; i < pa_userRightList.Count; i++)
                    {
                        // A null engine entry becomes a null entry in the client array, keeping
                        // its position.
                        if (pa_userRightList[i] == null)
                        {
                            userRightList[i] = null;
                        }
                        else
                        {
                            // The match is on the exact runtime type through GetType().Equals, not
                            // on `is`, so a subclass of one of these four types falls through to
                            // the plain Right branch below.
                            if (pa_userRightList[i].GetType().Equals(typeof(Valraria.Data.SecurityPermissions)))
                            {
                                // SecurityPermissions carries four flags, Delete, Modify, Insert
                                // and Read, plus RightCode, owner and key; the other three
                                // specific types carry Access instead of the flags.
                                userRightList[i] = new SecurityPermissions();
                                (userRightList[i] as SecurityPermissions).Delete = (pa_userRightList[i] as Valraria.Data.SecurityPermissions).Delete;
                                (userRightList[i] as SecurityPermissions).Modify = (pa_userRightList[i] as Valraria.Data.SecurityPermissions).Modify;
                                (userRightList[i] as SecurityPermissions).Insert = (pa_userRightList[i] as Valraria.Data.SecurityPermissions).Insert;
                                (userRightList[i] as SecurityPermissions).Read = (pa_userRightList[i] as Valraria.Data.SecurityPermissions).Read;
                                (userRightList[i] as SecurityPermissions).RightCode = (pa_userRightList[i] as Valraria.Data.SecurityPermissions).RightCode;
                                (userRightList[i] as SecurityPermissions).OwnerAddressBook = (pa_userRightList[i] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
                                (userRightList[i] as SecurityPermissions).Key = (pa_userRightList[i] as Valraria.Data.SecurityPermissions).Key;
                            }
                            else
                            {
                                // SecurityPrinting copies Access, RightCode, OwnerAddressBook and
                                // Key.
                                if (pa_userRightList[i].GetType().Equals(typeof(Valraria.Data.SecurityPrinting)))
                                {
                                    userRightList[i] = new SecurityPrinting();
                                    (userRightList[i] as SecurityPrinting).Access = (pa_userRightList[i] as Valraria.Data.SecurityPrinting).Access;
                                    (userRightList[i] as SecurityPrinting).RightCode = (pa_userRightList[i] as Valraria.Data.SecurityPrinting).RightCode;
                                    (userRightList[i] as SecurityPrinting).OwnerAddressBook = (pa_userRightList[i] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
                                    (userRightList[i] as SecurityPrinting).Key = (pa_userRightList[i] as Valraria.Data.SecurityPrinting).Key;
                                }
                                else
                                {
                                    // SecurityRole copies the same four properties as
                                    // SecurityPrinting.
                                    if (pa_userRightList[i].GetType().Equals(typeof(Valraria.Data.SecurityRole)))
                                    {
                                        userRightList[i] = new SecurityRole();
                                        (userRightList[i] as SecurityRole).Access = (pa_userRightList[i] as Valraria.Data.SecurityRole).Access;
                                        (userRightList[i] as SecurityRole).RightCode = (pa_userRightList[i] as Valraria.Data.SecurityRole).RightCode;
                                        (userRightList[i] as SecurityRole).OwnerAddressBook = (pa_userRightList[i] as Valraria.Data.SecurityRole).OwnerAddressBook;
                                        (userRightList[i] as SecurityRole).Key = (pa_userRightList[i] as Valraria.Data.SecurityRole).Key;
                                    }
                                    else
                                    {
                                        // SecurityPrivilege also copies Access, RightCode,
                                        // OwnerAddressBook and Key.
                                        if (pa_userRightList[i].GetType().Equals(typeof(Valraria.Data.SecurityPrivilege)))
                                        {
                                            userRightList[i] = new SecurityPrivilege();
                                            (userRightList[i] as SecurityPrivilege).Access = (pa_userRightList[i] as Valraria.Data.SecurityPrivilege).Access;
                                            (userRightList[i] as SecurityPrivilege).RightCode = (pa_userRightList[i] as Valraria.Data.SecurityPrivilege).RightCode;
                                            (userRightList[i] as SecurityPrivilege).OwnerAddressBook = (pa_userRightList[i] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
                                            (userRightList[i] as SecurityPrivilege).Key = (pa_userRightList[i] as Valraria.Data.SecurityPrivilege).Key;
                                        }
                                        else
                                        {
                                            // Fallback for every other type: only OwnerAddressBook
                                            // and Key survive, and any Access or RightCode data is
                                            // not copied.
                                            userRightList[i] = new Right();
                                            userRightList[i].OwnerAddressBook = pa_userRightList[i].OwnerAddressBook;
                                            userRightList[i].Key = pa_userRightList[i].Key;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // end block
                }
                {
                    // begin block
                    int i;
                    // Group write-back has no null check, unlike the rights loop, so a null engine
                    // group would throw NullReferenceException at the property reads.
                    for (i = 0; i < pa_groupList.Count; i++)
                    {
                        // Each client entry is replaced by a new Group rather than updated in
                        // place, so nothing the client sent for this position is kept.
                        groupList[i] = new Group();
                        // Unlike the two group-list methods, this copy sets Modifiable first for
                        // each field and then the remaining fourteen properties.
                        groupList[i].InternalGroupId.Modifiable = pa_groupList[i].InternalGroupId.Modifiable;
                        groupList[i].InternalGroupId.MustBeUserOrGroupKey = pa_groupList[i].InternalGroupId.MustBeUserOrGroupKey;
                        groupList[i].InternalGroupId.MustBeUserKey = pa_groupList[i].InternalGroupId.MustBeUserKey;
                        groupList[i].InternalGroupId.MaximumCharacters = pa_groupList[i].InternalGroupId.MaximumCharacters;
                        groupList[i].InternalGroupId.MinimumCharacters = pa_groupList[i].InternalGroupId.MinimumCharacters;
                        groupList[i].InternalGroupId.Value = pa_groupList[i].InternalGroupId.Value;
                        groupList[i].InternalGroupId.Key = pa_groupList[i].InternalGroupId.Key;
                        groupList[i].InternalGroupId.OptionListDefined = pa_groupList[i].InternalGroupId.OptionListDefined;
                        groupList[i].InternalGroupId.OptionListExclusive = pa_groupList[i].InternalGroupId.OptionListExclusive;
                        groupList[i].InternalGroupId.Mandatory = pa_groupList[i].InternalGroupId.Mandatory;
                        groupList[i].InternalGroupId.OptionListId = pa_groupList[i].InternalGroupId.OptionListId;
                        groupList[i].InternalGroupId.ResourceId = pa_groupList[i].InternalGroupId.ResourceId;
                        groupList[i].InternalGroupId.FieldLabel = pa_groupList[i].InternalGroupId.FieldLabel;
                        groupList[i].InternalGroupId.FieldName = pa_groupList[i].InternalGroupId.FieldName;
                        groupList[i].InternalGroupId.Tag = pa_groupList[i].InternalGroupId.Tag;
                        // Same fifteen-property copy as InternalGroupId, for the Name field, with
                        // Modifiable first.
                        groupList[i].Name.Modifiable = pa_groupList[i].Name.Modifiable;
                        groupList[i].Name.MustBeUserOrGroupKey = pa_groupList[i].Name.MustBeUserOrGroupKey;
                        groupList[i].Name.MustBeUserKey = pa_groupList[i].Name.MustBeUserKey;
                        groupList[i].Name.MaximumCharacters = pa_groupList[i].Name.MaximumCharacters;
                        groupList[i].Name.MinimumCharacters = pa_groupList[i].Name.MinimumCharacters;
                        groupList[i].Name.Value = pa_groupList[i].Name.Value;
                        groupList[i].Name.Key = pa_groupList[i].Name.Key;
                        groupList[i].Name.OptionListDefined = pa_groupList[i].Name.OptionListDefined;
                        groupList[i].Name.OptionListExclusive = pa_groupList[i].Name.OptionListExclusive;
                        groupList[i].Name.Mandatory = pa_groupList[i].Name.Mandatory;
                        groupList[i].Name.OptionListId = pa_groupList[i].Name.OptionListId;
                        groupList[i].Name.ResourceId = pa_groupList[i].Name.ResourceId;
                        groupList[i].Name.FieldLabel = pa_groupList[i].Name.FieldLabel;
                        groupList[i].Name.FieldName = pa_groupList[i].Name.FieldName;
                        groupList[i].Name.Tag = pa_groupList[i].Name.Tag;
                        // Same fifteen-property copy again for the Id field.
                        groupList[i].Id.Modifiable = pa_groupList[i].Id.Modifiable;
                        groupList[i].Id.MustBeUserOrGroupKey = pa_groupList[i].Id.MustBeUserOrGroupKey;
                        groupList[i].Id.MustBeUserKey = pa_groupList[i].Id.MustBeUserKey;
                        groupList[i].Id.MaximumCharacters = pa_groupList[i].Id.MaximumCharacters;
                        groupList[i].Id.MinimumCharacters = pa_groupList[i].Id.MinimumCharacters;
                        groupList[i].Id.Value = pa_groupList[i].Id.Value;
                        groupList[i].Id.Key = pa_groupList[i].Id.Key;
                        groupList[i].Id.OptionListDefined = pa_groupList[i].Id.OptionListDefined;
                        groupList[i].Id.OptionListExclusive = pa_groupList[i].Id.OptionListExclusive;
                        groupList[i].Id.Mandatory = pa_groupList[i].Id.Mandatory;
                        groupList[i].Id.OptionListId = pa_groupList[i].Id.OptionListId;
                        groupList[i].Id.ResourceId = pa_groupList[i].Id.ResourceId;
                        groupList[i].Id.FieldLabel = pa_groupList[i].Id.FieldLabel;
                        groupList[i].Id.FieldName = pa_groupList[i].Id.FieldName;
                        groupList[i].Id.Tag = pa_groupList[i].Id.Tag;
                        // Owner and key come from the engine group, so a key set by ResetKey
                        // above, or changed by the engine, is what the client sees.
                        groupList[i].OwnerAddressBook = pa_groupList[i].OwnerAddressBook;
                        groupList[i].Key = pa_groupList[i].Key;
                    }
                    // end block
                    ReturnValue = new Right[re_ma.Count];
                    {
                        // begin block
                        int j;
                        // ReturnValue is sized from the engine result, not from either input, so
                        // its length can differ from userRightList. For example, if re_ma holds a
                        // SecurityRole, a null and a plain Valraria.Data.Right, ReturnValue gets
                        // three entries: a SecurityRole with Access, RightCode, owner and key,
                        // then null, then a Right with only owner and key.
                        for (j = 0; j < re_ma.Count; j++)
                        {
                            // Null results are kept as null at the same index, as in the
                            // userRightList write-back.
                            if (re_ma[j] == null)
                            {
                                ReturnValue[j] = null;
                            }
                            else
                            {
                                // Same exact-type dispatch as for userRightList, with the same
                                // four specific types and the same properties copied for each.
                                if (re_ma[j].GetType().Equals(typeof(Valraria.Data.SecurityPermissions)))
                                {
                                    ReturnValue[j] = new SecurityPermissions();
                                    (ReturnValue[j] as SecurityPermissions).Delete = (re_ma[j] as Valraria.Data.SecurityPermissions).Delete;
                                    (ReturnValue[j] as SecurityPermissions).Modify = (re_ma[j] as Valraria.Data.SecurityPermissions).Modify;
                                    (ReturnValue[j] as SecurityPermissions).Insert = (re_ma[j] as Valraria.Data.SecurityPermissions).Insert;
                                    (ReturnValue[j] as SecurityPermissions).Read = (re_ma[j] as Valraria.Data.SecurityPermissions).Read;
                                    (ReturnValue[j] as SecurityPermissions).RightCode = (re_ma[j] as Valraria.Data.SecurityPermissions).RightCode;
                                    (ReturnValue[j] as SecurityPermissions).OwnerAddressBook = (re_ma[j] as Valraria.Data.SecurityPermissions).OwnerAddressBook;
                                    (ReturnValue[j] as SecurityPermissions).Key = (re_ma[j] as Valraria.Data.SecurityPermissions).Key;
                                }
                                else
                                {
                                    if (re_ma[j].GetType().Equals(typeof(Valraria.Data.SecurityPrinting)))
                                    {
                                        ReturnValue[j] = new SecurityPrinting();
                                        (ReturnValue[j] as SecurityPrinting).Access = (re_ma[j] as Valraria.Data.SecurityPrinting).Access;
                                        (ReturnValue[j] as SecurityPrinting).RightCode = (re_ma[j] as Valraria.Data.SecurityPrinting).RightCode;
                                        (ReturnValue[j] as SecurityPrinting).OwnerAddressBook = (re_ma[j] as Valraria.Data.SecurityPrinting).OwnerAddressBook;
                                        (ReturnValue[j] as SecurityPrinting).Key = (re_ma[j] as Valraria.Data.SecurityPrinting).Key;
                                    }
                                    else
                                    {
                                        if (re_ma[j].GetType().Equals(typeof(Valraria.Data.SecurityRole)))
                                        {
                                            ReturnValue[j] = new SecurityRole();
                                            (ReturnValue[j] as SecurityRole).Access = (re_ma[j] as Valraria.Data.SecurityRole).Access;
                                            (ReturnValue[j] as SecurityRole).RightCode = (re_ma[j] as Valraria.Data.SecurityRole).RightCode;
                                            (ReturnValue[j] as SecurityRole).OwnerAddressBook = (re_ma[j] as Valraria.Data.SecurityRole).OwnerAddressBook;
                                            (ReturnValue[j] as SecurityRole).Key = (re_ma[j] as Valraria.Data.SecurityRole).Key;
                                        }
                                        else
                                        {
                                            if (re_ma[j].GetType().Equals(typeof(Valraria.Data.SecurityPrivilege)))
                                            {
                                                ReturnValue[j] = new SecurityPrivilege();
                                                (ReturnValue[j] as SecurityPrivilege).Access = (re_ma[j] as Valraria.Data.SecurityPrivilege).Access;
                                                (ReturnValue[j] as SecurityPrivilege).RightCode = (re_ma[j] as Valraria.Data.SecurityPrivilege).RightCode;
                                                (ReturnValue[j] as SecurityPrivilege).OwnerAddressBook = (re_ma[j] as Valraria.Data.SecurityPrivilege).OwnerAddressBook;
                                                (ReturnValue[j] as SecurityPrivilege).Key = (re_ma[j] as Valraria.Data.SecurityPrivilege).Key;
                                            }
                                            else
                                            {
                                                // Any other runtime type, subclasses of the four
                                                // above included, is reduced to a plain Right with
                                                // OwnerAddressBook and Key.
                                                ReturnValue[j] = new Right();
                                                ReturnValue[j].OwnerAddressBook = re_ma[j].OwnerAddressBook;
                                                ReturnValue[j].Key = re_ma[j].Key;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // end block
                    }
                }
                // end block
            }
        }
        catch(Valraria.Data.MxException ex)
        {
            // An MxException thrown after the write-back has begun can leave userRightList and
            // groupList partly replaced and ReturnValue unset or partly filled, so callers should
            // rely on the bool result.
            returnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnVal;
    }

    /// <summary>
    /// Returns the engine's next quarter start date as a string, passed through the ref parameter
    /// exactly as the engine formats it.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessGetNextQuarterStartDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnVal = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster master = GetAddressBookMaster();
            Valraria.Data.ActionPlanAccess ma = master.CreateActionPlanAccess(sLoginString);
            ma.PopulateFieldLabels = false;
            // The login string is used only to create the access object; the engine method itself
            // takes no arguments.
            ReturnValue = ma.GetNextQuarterStartDate();
        }
        catch(Valraria.Data.MxException ex)
        {
            // On failure ReturnValue is not assigned here, so it keeps whatever value the client
            // passed in.
            returnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return returnVal;
    }
}
