/*
 * Searches an address book for the caller's login and returns each match as a new Contact object,
 * copied one member at a time from the library's ContactList. Control runs in a fixed order.
 * GetAddressBookMaster supplies the master, CreateAbEntryAccess turns the login into an access
 * object, and that object is configured before ReadContactOnlyList runs the search with the phrase
 * and record limit. A single loop then walks the results by index and fills a parallel Contact
 * array. Text, numeric, reduced and date fields each copy their own set of members, and the two
 * date fields take their patterns from static MxDateTime members. ReturnValue is pointed at the
 * array before the loop starts, so the caller and the loop share that one array from then on.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;

public partial class ValrariaWebServiceData :
    System.Web.Services.WebService
{
    #region CreateAbEntryAccess Method  
    /// <summary>
    /// Web method that searches the address book under the given login and returns the matching
    /// contacts through ReturnValue. The bool result is true on success and false only when the CRM
    /// library throws MxException; errMsg is null on success and filled on that failure. Any other
    /// exception type is not caught here and leaves the method.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool AbEntryAccessReadContactOnlyList(string sLoginString, string sSearchString, int iMaxRecords, ref Contact[] ReturnValue, out ErrorMessage errMsg)
    {
        // The result starts as true and only the catch block sets it to false, so a run that
        // completes the loop always reports success.
        bool bRet = true;
        // The out parameter must be assigned on every path, and null here marks success for the
        // caller.
        errMsg = null;
        // Every step from getting the address book master to the last member copied sits inside
        // this one try. An MxException from any of those steps, whether it comes from the access
        // object, the search or a property read in the copy loop, reaches the same catch. It
        // produces the same false result and nothing tells the caller which step raised it.
        try
        {
            // The master is fetched here and used only once, to create the access object on the
            // next lines. It is held in this local for the length of the try and is not stored
            // anywhere the method returns.
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            // The access object is declared apart from its assignment, but both happen inside the
            // try. A failure while creating it therefore falls into the catch rather than leaving
            // a half-assigned variable in use.
            Valraria.Data.AbEntryAccess mxAbEntryAccess;

            // The login string is passed through unchanged, and this method makes no check of its
            // own on sLoginString. A null, empty or unknown login gets whatever handling
            // CreateAbEntryAccess gives it. If that handling is an MxException, the method returns
            // false and ReturnValue keeps the caller's original array.
            mxAbEntryAccess = ab.CreateAbEntryAccess(sLoginString);
            // This flag is set on the access object before the search so that it applies to the
            // list read below. The FieldLabel values copied later come from that read, so changing
            // this flag can change what callers receive in every FieldLabel.
            mxAbEntryAccess.PopulateFieldLabels =
                    false;
            // contactArray is the only array this method builds. Once ReturnValue refers to it,
            // every contact the loop fills also appears in what the caller receives, because both
            // names point at the same array object rather than at two copies.
            Contact[] contactArray;
            {
                // The search result is held only in this local for the length of the method. The
                // loop reads it by position through its indexer and reads Count again on every
                // pass, so the list is never copied or stored elsewhere.
                ContactList colContactList;

                // The search phrase and record limit go to the library unchanged. This method does
                // not check either one, so empty, null, zero or negative values get whatever
                // handling ReadContactOnlyList gives them, and any MxException it throws becomes a
                // false result.
                colContactList =
                    mxAbEntryAccess.ReadContactOnlyList(sSearchString, iMaxRecords);
                {
                    // This one index is both the read position in colContactList and the write
                    // position in contactArray, which keeps source item n paired with returned
                    // contact n. With a Count of 3 it takes the values 0, 1 and 2 and stops at 3.
                    // It is declared before the for statement, so it stays in scope after the
                    // loop.
                    int i_colContactList;
                    // The array length follows the count the search returned, so a search with no
                    // matches yields a zero-length array, not null. With 3 matches, slots 0 to 2
                    // are filled in order by the loop below.
                    contactArray =
                        new Contact[colContactList.Count];
                    // ReturnValue is pointed at the array before any contact is copied. If an
                    // MxException is thrown partway through the loop, the caller still receives
                    // this array with the method returning false: entries already copied are
                    // filled, the one being built may be half set, and later entries stay null. If
                    // the exception comes earlier, from creating the access object or from the
                    // search, ReturnValue keeps whatever the caller passed in, because it is a ref
                    // parameter.
                    ReturnValue = contactArray;
                    // The loop index runs from 0 to Count minus 1, reading the source list by
                    // position and writing the array slot with the same index. The returned order
                    // is therefore the order in which the search produced the results.
                    for (i_colContactList = 0; i_colContactList < colContactList.Count; ++(i_colContactList))
                    {
                        // The assignments below write straight into nested members of the new
                        // Contact, such as MrMs and CurrentAddress.City. Each of those must
                        // already exist once the constructor returns. A null member would raise
                        // NullReferenceException, which the catch below does not handle.
                        contactArray[i_colContactList] = new Contact();
                        {
                            // Each text field of the contact is copied member by member in one
                            // fixed order: user-key flags, character limits, Value, Key,
                            // option-list settings, Mandatory, ids, Modifiable, label, name, Tag.
                            // Keeping that order when adding a field makes gaps easy to spot
                            // against the neighbouring blocks.
                            contactArray[i_colContactList].MrMs.MustBeUserOrGroupKey = colContactList[i_colContactList].MrMs.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].MrMs.MustBeUserKey = colContactList[i_colContactList].MrMs.MustBeUserKey;
                            // The character limits are copied as plain numbers. A source
                            // MaximumCharacters of 50 with a MinimumCharacters of 0 gives a
                            // returned MrMs that reports 50 and 0. This method never compares
                            // Value against these limits, so a Value longer than the maximum
                            // passes through unchanged and the result stays true.
                            contactArray[i_colContactList].MrMs.MaximumCharacters = colContactList[i_colContactList].MrMs.MaximumCharacters;
                            contactArray[i_colContactList].MrMs.MinimumCharacters = colContactList[i_colContactList].MrMs.MinimumCharacters;
                            // Value is the field's content for this contact and is taken as the
                            // search returned it. This method applies no trimming, case change or
                            // conversion of its own, so any padding or unusual content in the
                            // source Value reaches the caller as it is.
                            contactArray[i_colContactList].MrMs.Value = colContactList[i_colContactList].MrMs.Value;
                            // Each field has its own Key, apart from the record Key copied at the
                            // very end of the contact. The two are copied in separate assignments
                            // from separate source members, and this method makes no check that
                            // they relate to each other.
                            contactArray[i_colContactList].MrMs.Key = colContactList[i_colContactList].MrMs.Key;
                            // The two option-list flags here and OptionListId a few lines below
                            // describe one field's option list together. They are copied as a
                            // group, each from the same-named source member, so the returned field
                            // carries the source's option-list settings as a set.
                            contactArray[i_colContactList].MrMs.OptionListDefined = colContactList[i_colContactList].MrMs.OptionListDefined;
                            contactArray[i_colContactList].MrMs.OptionListExclusive = colContactList[i_colContactList].MrMs.OptionListExclusive;
                            // Mandatory is passed to the caller as information only. This method
                            // checks no field against it, so a contact whose mandatory field has
                            // an empty Value is still returned like any other and the method still
                            // reports success.
                            contactArray[i_colContactList].MrMs.Mandatory = colContactList[i_colContactList].MrMs.Mandatory;
                            contactArray[i_colContactList].MrMs.OptionListId = colContactList[i_colContactList].MrMs.OptionListId;
                            // OptionListId and ResourceId are copied as identifiers and are not
                            // looked up here. Whatever values the source field holds, the returned
                            // field holds too, and no option list or resource is loaded or checked
                            // as part of this copy.
                            contactArray[i_colContactList].MrMs.ResourceId = colContactList[i_colContactList].MrMs.ResourceId;
                            // Modifiable is copied as the source reports it. The Contact that
                            // receives it is a new object built in this loop, not an item of
                            // colContactList, so the returned contacts are separate objects from
                            // the library's search results.
                            contactArray[i_colContactList].MrMs.Modifiable = colContactList[i_colContactList].MrMs.Modifiable;
                            contactArray[i_colContactList].MrMs.FieldLabel = colContactList[i_colContactList].MrMs.FieldLabel;
                            // FieldName is copied beside FieldLabel, so callers get both.
                            // FieldLabel may be affected by the PopulateFieldLabels setting made
                            // before the search, but this method reads FieldName straight from the
                            // source without depending on that flag.
                            contactArray[i_colContactList].MrMs.FieldName = colContactList[i_colContactList].MrMs.FieldName;
                            // Tag closes every full field block. When scanning the copy, a Tag
                            // line marks the end of one field, and the next line starts another
                            // field, or the address-level members after Country.
                            contactArray[i_colContactList].MrMs.Tag = colContactList[i_colContactList].MrMs.Tag;
                            // FirstName repeats the full text-field member set used for MrMs. A
                            // member dropped from one block but not the others leaves that field
                            // at its default in the returned Contact.
                            contactArray[i_colContactList].FirstName.MustBeUserOrGroupKey = colContactList[i_colContactList].FirstName.MustBeUserOrGroupKey;
                            // The two user-key flags open each full text block, always
                            // MustBeUserOrGroupKey first and then MustBeUserKey. Both are copied
                            // unchanged, and nothing here checks that Value actually holds the
                            // kind of key the flags name.
                            contactArray[i_colContactList].FirstName.MustBeUserKey = colContactList[i_colContactList].FirstName.MustBeUserKey;
                            // The FirstName limits belong to FirstName alone. Each text field
                            // carries its own MaximumCharacters and MinimumCharacters, read from
                            // the source field of the same name, so two name fields can report
                            // different limits for the same contact.
                            contactArray[i_colContactList].FirstName.MaximumCharacters = colContactList[i_colContactList].FirstName.MaximumCharacters;
                            contactArray[i_colContactList].FirstName.MinimumCharacters = colContactList[i_colContactList].FirstName.MinimumCharacters;
                            // The first name is passed through as stored. No splitting, joining or
                            // formatting happens here, so a first name that holds several words or
                            // extra spaces reaches the caller in exactly that form.
                            contactArray[i_colContactList].FirstName.Value = colContactList[i_colContactList].FirstName.Value;
                            contactArray[i_colContactList].FirstName.Key = colContactList[i_colContactList].FirstName.Key;
                            contactArray[i_colContactList].FirstName.OptionListDefined = colContactList[i_colContactList].FirstName.OptionListDefined;
                            contactArray[i_colContactList].FirstName.OptionListExclusive = colContactList[i_colContactList].FirstName.OptionListExclusive;
                            contactArray[i_colContactList].FirstName.Mandatory = colContactList[i_colContactList].FirstName.Mandatory;
                            contactArray[i_colContactList].FirstName.OptionListId = colContactList[i_colContactList].FirstName.OptionListId;
                            contactArray[i_colContactList].FirstName.ResourceId = colContactList[i_colContactList].FirstName.ResourceId;
                            contactArray[i_colContactList].FirstName.Modifiable = colContactList[i_colContactList].FirstName.Modifiable;
                            contactArray[i_colContactList].FirstName.FieldLabel = colContactList[i_colContactList].FirstName.FieldLabel;
                            contactArray[i_colContactList].FirstName.FieldName = colContactList[i_colContactList].FirstName.FieldName;
                            contactArray[i_colContactList].FirstName.Tag = colContactList[i_colContactList].FirstName.Tag;
                            // MiddleName is copied whether or not the contact has one. The copy
                            // never skips a field because its Value is empty, so every returned
                            // contact has every listed field set from its source item, regardless
                            // of content.
                            contactArray[i_colContactList].MiddleName.MustBeUserOrGroupKey = colContactList[i_colContactList].MiddleName.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].MiddleName.MustBeUserKey = colContactList[i_colContactList].MiddleName.MustBeUserKey;
                            contactArray[i_colContactList].MiddleName.MaximumCharacters = colContactList[i_colContactList].MiddleName.MaximumCharacters;
                            contactArray[i_colContactList].MiddleName.MinimumCharacters = colContactList[i_colContactList].MiddleName.MinimumCharacters;
                            // An empty middle name is copied like any other value. The method does
                            // not branch on content anywhere in the loop, so the number of lines
                            // run is the same for every contact.
                            contactArray[i_colContactList].MiddleName.Value = colContactList[i_colContactList].MiddleName.Value;
                            contactArray[i_colContactList].MiddleName.Key = colContactList[i_colContactList].MiddleName.Key;
                            contactArray[i_colContactList].MiddleName.OptionListDefined = colContactList[i_colContactList].MiddleName.OptionListDefined;
                            contactArray[i_colContactList].MiddleName.OptionListExclusive = colContactList[i_colContactList].MiddleName.OptionListExclusive;
                            contactArray[i_colContactList].MiddleName.Mandatory = colContactList[i_colContactList].MiddleName.Mandatory;
                            contactArray[i_colContactList].MiddleName.OptionListId = colContactList[i_colContactList].MiddleName.OptionListId;
                            contactArray[i_colContactList].MiddleName.ResourceId = colContactList[i_colContactList].MiddleName.ResourceId;
                            contactArray[i_colContactList].MiddleName.Modifiable = colContactList[i_colContactList].MiddleName.Modifiable;
                            contactArray[i_colContactList].MiddleName.FieldLabel = colContactList[i_colContactList].MiddleName.FieldLabel;
                            contactArray[i_colContactList].MiddleName.FieldName = colContactList[i_colContactList].MiddleName.FieldName;
                            contactArray[i_colContactList].MiddleName.Tag = colContactList[i_colContactList].MiddleName.Tag;
                            // For the third search result the index is 2. These lines then read
                            // colContactList[2].LastName and write contactArray[2].LastName, so
                            // within one pass of the loop the source and target index always
                            // match.
                            contactArray[i_colContactList].LastName.MustBeUserOrGroupKey = colContactList[i_colContactList].LastName.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].LastName.MustBeUserKey = colContactList[i_colContactList].LastName.MustBeUserKey;
                            contactArray[i_colContactList].LastName.MaximumCharacters = colContactList[i_colContactList].LastName.MaximumCharacters;
                            contactArray[i_colContactList].LastName.MinimumCharacters = colContactList[i_colContactList].LastName.MinimumCharacters;
                            // LastName.Value is copied on its own and is not combined with the
                            // other name parts here. Any ordering or joining of names is left to
                            // the caller or to the FullName field further down.
                            contactArray[i_colContactList].LastName.Value = colContactList[i_colContactList].LastName.Value;
                            contactArray[i_colContactList].LastName.Key = colContactList[i_colContactList].LastName.Key;
                            contactArray[i_colContactList].LastName.OptionListDefined = colContactList[i_colContactList].LastName.OptionListDefined;
                            contactArray[i_colContactList].LastName.OptionListExclusive = colContactList[i_colContactList].LastName.OptionListExclusive;
                            contactArray[i_colContactList].LastName.Mandatory = colContactList[i_colContactList].LastName.Mandatory;
                            contactArray[i_colContactList].LastName.OptionListId = colContactList[i_colContactList].LastName.OptionListId;
                            contactArray[i_colContactList].LastName.ResourceId = colContactList[i_colContactList].LastName.ResourceId;
                            contactArray[i_colContactList].LastName.Modifiable = colContactList[i_colContactList].LastName.Modifiable;
                            contactArray[i_colContactList].LastName.FieldLabel = colContactList[i_colContactList].LastName.FieldLabel;
                            contactArray[i_colContactList].LastName.FieldName = colContactList[i_colContactList].LastName.FieldName;
                            contactArray[i_colContactList].LastName.Tag = colContactList[i_colContactList].LastName.Tag;
                            // Position, like every full text field, is copied with fifteen
                            // members, from MustBeUserOrGroupKey to Tag. Counting fifteen lines
                            // between a block's first line and its Tag is a quick check that no
                            // member was dropped or doubled.
                            contactArray[i_colContactList].Position.MustBeUserOrGroupKey = colContactList[i_colContactList].Position.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Position.MustBeUserKey = colContactList[i_colContactList].Position.MustBeUserKey;
                            contactArray[i_colContactList].Position.MaximumCharacters = colContactList[i_colContactList].Position.MaximumCharacters;
                            contactArray[i_colContactList].Position.MinimumCharacters = colContactList[i_colContactList].Position.MinimumCharacters;
                            contactArray[i_colContactList].Position.Value = colContactList[i_colContactList].Position.Value;
                            contactArray[i_colContactList].Position.Key = colContactList[i_colContactList].Position.Key;
                            contactArray[i_colContactList].Position.OptionListDefined = colContactList[i_colContactList].Position.OptionListDefined;
                            contactArray[i_colContactList].Position.OptionListExclusive = colContactList[i_colContactList].Position.OptionListExclusive;
                            // Mandatory for Position comes from the source's Position field and
                            // from no other. Each block reads only its own field on the right-hand
                            // side, so a setting on one field never leaks into another during the
                            // copy.
                            contactArray[i_colContactList].Position.Mandatory = colContactList[i_colContactList].Position.Mandatory;
                            contactArray[i_colContactList].Position.OptionListId = colContactList[i_colContactList].Position.OptionListId;
                            contactArray[i_colContactList].Position.ResourceId = colContactList[i_colContactList].Position.ResourceId;
                            contactArray[i_colContactList].Position.Modifiable = colContactList[i_colContactList].Position.Modifiable;
                            contactArray[i_colContactList].Position.FieldLabel = colContactList[i_colContactList].Position.FieldLabel;
                            contactArray[i_colContactList].Position.FieldName = colContactList[i_colContactList].Position.FieldName;
                            contactArray[i_colContactList].Position.Tag = colContactList[i_colContactList].Position.Tag;
                            // Salutation and MrMs are copied as two independent fields. Nothing
                            // here derives one from the other or from the name fields, so the two
                            // can differ in the result exactly as they differ in the source.
                            contactArray[i_colContactList].Salutation.MustBeUserOrGroupKey = colContactList[i_colContactList].Salutation.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Salutation.MustBeUserKey = colContactList[i_colContactList].Salutation.MustBeUserKey;
                            contactArray[i_colContactList].Salutation.MaximumCharacters = colContactList[i_colContactList].Salutation.MaximumCharacters;
                            contactArray[i_colContactList].Salutation.MinimumCharacters = colContactList[i_colContactList].Salutation.MinimumCharacters;
                            contactArray[i_colContactList].Salutation.Value = colContactList[i_colContactList].Salutation.Value;
                            contactArray[i_colContactList].Salutation.Key = colContactList[i_colContactList].Salutation.Key;
                            contactArray[i_colContactList].Salutation.OptionListDefined = colContactList[i_colContactList].Salutation.OptionListDefined;
                            contactArray[i_colContactList].Salutation.OptionListExclusive = colContactList[i_colContactList].Salutation.OptionListExclusive;
                            contactArray[i_colContactList].Salutation.Mandatory = colContactList[i_colContactList].Salutation.Mandatory;
                            contactArray[i_colContactList].Salutation.OptionListId = colContactList[i_colContactList].Salutation.OptionListId;
                            contactArray[i_colContactList].Salutation.ResourceId = colContactList[i_colContactList].Salutation.ResourceId;
                            // Modifiable is copied per field, so within one contact some fields
                            // can be modifiable and others not. The returned Salutation reports
                            // whatever the source Salutation held, with no contact-wide override.
                            contactArray[i_colContactList].Salutation.Modifiable = colContactList[i_colContactList].Salutation.Modifiable;
                            contactArray[i_colContactList].Salutation.FieldLabel = colContactList[i_colContactList].Salutation.FieldLabel;
                            contactArray[i_colContactList].Salutation.FieldName = colContactList[i_colContactList].Salutation.FieldName;
                            contactArray[i_colContactList].Salutation.Tag = colContactList[i_colContactList].Salutation.Tag;
                            // CompanyName is a full text field, while UseCompanyName further down
                            // has the reduced member set. The two are set independently, and this
                            // method does not use one to decide whether the other is copied.
                            contactArray[i_colContactList].CompanyName.MustBeUserOrGroupKey = colContactList[i_colContactList].CompanyName.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].CompanyName.MustBeUserKey = colContactList[i_colContactList].CompanyName.MustBeUserKey;
                            contactArray[i_colContactList].CompanyName.MaximumCharacters = colContactList[i_colContactList].CompanyName.MaximumCharacters;
                            contactArray[i_colContactList].CompanyName.MinimumCharacters = colContactList[i_colContactList].CompanyName.MinimumCharacters;
                            // The company name is copied as text even when a Parent or ParentKey
                            // is present. This method keeps no rule linking a contact's company
                            // fields to its parent fields, so each is filled from its own source
                            // member.
                            contactArray[i_colContactList].CompanyName.Value = colContactList[i_colContactList].CompanyName.Value;
                            contactArray[i_colContactList].CompanyName.Key = colContactList[i_colContactList].CompanyName.Key;
                            contactArray[i_colContactList].CompanyName.OptionListDefined = colContactList[i_colContactList].CompanyName.OptionListDefined;
                            contactArray[i_colContactList].CompanyName.OptionListExclusive = colContactList[i_colContactList].CompanyName.OptionListExclusive;
                            contactArray[i_colContactList].CompanyName.Mandatory = colContactList[i_colContactList].CompanyName.Mandatory;
                            contactArray[i_colContactList].CompanyName.OptionListId = colContactList[i_colContactList].CompanyName.OptionListId;
                            contactArray[i_colContactList].CompanyName.ResourceId = colContactList[i_colContactList].CompanyName.ResourceId;
                            contactArray[i_colContactList].CompanyName.Modifiable = colContactList[i_colContactList].CompanyName.Modifiable;
                            contactArray[i_colContactList].CompanyName.FieldLabel = colContactList[i_colContactList].CompanyName.FieldLabel;
                            contactArray[i_colContactList].CompanyName.FieldName = colContactList[i_colContactList].CompanyName.FieldName;
                            contactArray[i_colContactList].CompanyName.Tag = colContactList[i_colContactList].CompanyName.Tag;
                            // Parent and ParentKey are both full text fields, each with its own
                            // Value and Key. They are copied side by side, and no check is made
                            // that they point at the same record or that they agree in any way.
                            contactArray[i_colContactList].Parent.MustBeUserOrGroupKey = colContactList[i_colContactList].Parent.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Parent.MustBeUserKey = colContactList[i_colContactList].Parent.MustBeUserKey;
                            contactArray[i_colContactList].Parent.MaximumCharacters = colContactList[i_colContactList].Parent.MaximumCharacters;
                            contactArray[i_colContactList].Parent.MinimumCharacters = colContactList[i_colContactList].Parent.MinimumCharacters;
                            contactArray[i_colContactList].Parent.Value = colContactList[i_colContactList].Parent.Value;
                            contactArray[i_colContactList].Parent.Key = colContactList[i_colContactList].Parent.Key;
                            contactArray[i_colContactList].Parent.OptionListDefined = colContactList[i_colContactList].Parent.OptionListDefined;
                            contactArray[i_colContactList].Parent.OptionListExclusive = colContactList[i_colContactList].Parent.OptionListExclusive;
                            contactArray[i_colContactList].Parent.Mandatory = colContactList[i_colContactList].Parent.Mandatory;
                            contactArray[i_colContactList].Parent.OptionListId = colContactList[i_colContactList].Parent.OptionListId;
                            contactArray[i_colContactList].Parent.ResourceId = colContactList[i_colContactList].Parent.ResourceId;
                            contactArray[i_colContactList].Parent.Modifiable = colContactList[i_colContactList].Parent.Modifiable;
                            contactArray[i_colContactList].Parent.FieldLabel = colContactList[i_colContactList].Parent.FieldLabel;
                            contactArray[i_colContactList].Parent.FieldName = colContactList[i_colContactList].Parent.FieldName;
                            contactArray[i_colContactList].Parent.Tag = colContactList[i_colContactList].Parent.Tag;
                            // Every line here names the same field on both sides. An edit that put
                            // ParentKey on the left and Parent on the right could still compile
                            // when the member types match, and would quietly send one field's data
                            // into the other, so both sides of each line must stay in step.
                            contactArray[i_colContactList].ParentKey.MustBeUserOrGroupKey = colContactList[i_colContactList].ParentKey.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].ParentKey.MustBeUserKey = colContactList[i_colContactList].ParentKey.MustBeUserKey;
                            contactArray[i_colContactList].ParentKey.MaximumCharacters = colContactList[i_colContactList].ParentKey.MaximumCharacters;
                            contactArray[i_colContactList].ParentKey.MinimumCharacters = colContactList[i_colContactList].ParentKey.MinimumCharacters;
                            // ParentKey.Value is copied as text, with no lookup of the record it
                            // names. If the source holds a key for a parent that no longer exists,
                            // the caller still receives it as it is.
                            contactArray[i_colContactList].ParentKey.Value = colContactList[i_colContactList].ParentKey.Value;
                            contactArray[i_colContactList].ParentKey.Key = colContactList[i_colContactList].ParentKey.Key;
                            contactArray[i_colContactList].ParentKey.OptionListDefined = colContactList[i_colContactList].ParentKey.OptionListDefined;
                            contactArray[i_colContactList].ParentKey.OptionListExclusive = colContactList[i_colContactList].ParentKey.OptionListExclusive;
                            contactArray[i_colContactList].ParentKey.Mandatory = colContactList[i_colContactList].ParentKey.Mandatory;
                            contactArray[i_colContactList].ParentKey.OptionListId = colContactList[i_colContactList].ParentKey.OptionListId;
                            contactArray[i_colContactList].ParentKey.ResourceId = colContactList[i_colContactList].ParentKey.ResourceId;
                            contactArray[i_colContactList].ParentKey.Modifiable = colContactList[i_colContactList].ParentKey.Modifiable;
                            contactArray[i_colContactList].ParentKey.FieldLabel = colContactList[i_colContactList].ParentKey.FieldLabel;
                            contactArray[i_colContactList].ParentKey.FieldName = colContactList[i_colContactList].ParentKey.FieldName;
                            contactArray[i_colContactList].ParentKey.Tag = colContactList[i_colContactList].ParentKey.Tag;
                            // ReportsTo is the last full text block before the two reduced-member
                            // fields. Its Tag line ends the first run of fifteen-line blocks that
                            // began with MrMs.
                            contactArray[i_colContactList].ReportsTo.MustBeUserOrGroupKey = colContactList[i_colContactList].ReportsTo.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].ReportsTo.MustBeUserKey = colContactList[i_colContactList].ReportsTo.MustBeUserKey;
                            contactArray[i_colContactList].ReportsTo.MaximumCharacters = colContactList[i_colContactList].ReportsTo.MaximumCharacters;
                            contactArray[i_colContactList].ReportsTo.MinimumCharacters = colContactList[i_colContactList].ReportsTo.MinimumCharacters;
                            // ReportsTo.Value is passed on without being resolved to a contact or
                            // user. The returned value is exactly what the search produced for
                            // this item.
                            contactArray[i_colContactList].ReportsTo.Value = colContactList[i_colContactList].ReportsTo.Value;
                            contactArray[i_colContactList].ReportsTo.Key = colContactList[i_colContactList].ReportsTo.Key;
                            contactArray[i_colContactList].ReportsTo.OptionListDefined = colContactList[i_colContactList].ReportsTo.OptionListDefined;
                            contactArray[i_colContactList].ReportsTo.OptionListExclusive = colContactList[i_colContactList].ReportsTo.OptionListExclusive;
                            contactArray[i_colContactList].ReportsTo.Mandatory = colContactList[i_colContactList].ReportsTo.Mandatory;
                            contactArray[i_colContactList].ReportsTo.OptionListId = colContactList[i_colContactList].ReportsTo.OptionListId;
                            contactArray[i_colContactList].ReportsTo.ResourceId = colContactList[i_colContactList].ReportsTo.ResourceId;
                            contactArray[i_colContactList].ReportsTo.Modifiable = colContactList[i_colContactList].ReportsTo.Modifiable;
                            contactArray[i_colContactList].ReportsTo.FieldLabel = colContactList[i_colContactList].ReportsTo.FieldLabel;
                            contactArray[i_colContactList].ReportsTo.FieldName = colContactList[i_colContactList].ReportsTo.FieldName;
                            contactArray[i_colContactList].ReportsTo.Tag = colContactList[i_colContactList].ReportsTo.Tag;
                            // ReceivesMail is copied without the MustBeUser and character-limit
                            // members the text fields carry, starting directly at Value. Adding
                            // those members here would assume they exist on this field type.
                            contactArray[i_colContactList].ReceivesMail.Value = colContactList[i_colContactList].ReceivesMail.Value;
                            // From Key through Tag, the ReceivesMail block matches the last ten
                            // lines of a full text block in the same order. Checking these ten
                            // lines against the tail of any text block shows at once whether a
                            // member is missing or out of place.
                            contactArray[i_colContactList].ReceivesMail.Key = colContactList[i_colContactList].ReceivesMail.Key;
                            contactArray[i_colContactList].ReceivesMail.OptionListDefined = colContactList[i_colContactList].ReceivesMail.OptionListDefined;
                            contactArray[i_colContactList].ReceivesMail.OptionListExclusive = colContactList[i_colContactList].ReceivesMail.OptionListExclusive;
                            // Mandatory is still copied for this reduced field, so callers get the
                            // same flag for ReceivesMail that they get for the text fields, even
                            // though the user-key flags and limits are absent here.
                            contactArray[i_colContactList].ReceivesMail.Mandatory = colContactList[i_colContactList].ReceivesMail.Mandatory;
                            contactArray[i_colContactList].ReceivesMail.OptionListId = colContactList[i_colContactList].ReceivesMail.OptionListId;
                            contactArray[i_colContactList].ReceivesMail.ResourceId = colContactList[i_colContactList].ReceivesMail.ResourceId;
                            contactArray[i_colContactList].ReceivesMail.Modifiable = colContactList[i_colContactList].ReceivesMail.Modifiable;
                            contactArray[i_colContactList].ReceivesMail.FieldLabel = colContactList[i_colContactList].ReceivesMail.FieldLabel;
                            contactArray[i_colContactList].ReceivesMail.FieldName = colContactList[i_colContactList].ReceivesMail.FieldName;
                            contactArray[i_colContactList].ReceivesMail.Tag = colContactList[i_colContactList].ReceivesMail.Tag;
                            // UseCompanyName has the same reduced member set as ReceivesMail, with
                            // no character limits or user-key flags.
                            contactArray[i_colContactList].UseCompanyName.Value = colContactList[i_colContactList].UseCompanyName.Value;
                            // The UseCompanyName block has eleven lines: Value, then the ten
                            // shared members from Key to Tag. A reduced block with a different
                            // count has lost or gained a member compared with ReceivesMail.
                            contactArray[i_colContactList].UseCompanyName.Key = colContactList[i_colContactList].UseCompanyName.Key;
                            contactArray[i_colContactList].UseCompanyName.OptionListDefined = colContactList[i_colContactList].UseCompanyName.OptionListDefined;
                            contactArray[i_colContactList].UseCompanyName.OptionListExclusive = colContactList[i_colContactList].UseCompanyName.OptionListExclusive;
                            contactArray[i_colContactList].UseCompanyName.Mandatory = colContactList[i_colContactList].UseCompanyName.Mandatory;
                            // OptionListId is copied for the reduced fields too, so an option list
                            // configured for UseCompanyName in the source is identified the same
                            // way in the result.
                            contactArray[i_colContactList].UseCompanyName.OptionListId = colContactList[i_colContactList].UseCompanyName.OptionListId;
                            contactArray[i_colContactList].UseCompanyName.ResourceId = colContactList[i_colContactList].UseCompanyName.ResourceId;
                            contactArray[i_colContactList].UseCompanyName.Modifiable = colContactList[i_colContactList].UseCompanyName.Modifiable;
                            contactArray[i_colContactList].UseCompanyName.FieldLabel = colContactList[i_colContactList].UseCompanyName.FieldLabel;
                            contactArray[i_colContactList].UseCompanyName.FieldName = colContactList[i_colContactList].UseCompanyName.FieldName;
                            contactArray[i_colContactList].UseCompanyName.Tag = colContactList[i_colContactList].UseCompanyName.Tag;
                            // FullName goes back to the fifteen-member text pattern after the two
                            // reduced fields. Its Value is the one the search returned for this
                            // item, not a string built here from FirstName, MiddleName and
                            // LastName, so it can differ from those parts.
                            contactArray[i_colContactList].FullName.MustBeUserOrGroupKey = colContactList[i_colContactList].FullName.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].FullName.MustBeUserKey = colContactList[i_colContactList].FullName.MustBeUserKey;
                            contactArray[i_colContactList].FullName.MaximumCharacters = colContactList[i_colContactList].FullName.MaximumCharacters;
                            contactArray[i_colContactList].FullName.MinimumCharacters = colContactList[i_colContactList].FullName.MinimumCharacters;
                            // Because FullName.Value is copied rather than computed, a caller that
                            // changes a name part in a returned contact does not see FullName
                            // change with it.
                            contactArray[i_colContactList].FullName.Value = colContactList[i_colContactList].FullName.Value;
                            contactArray[i_colContactList].FullName.Key = colContactList[i_colContactList].FullName.Key;
                            contactArray[i_colContactList].FullName.OptionListDefined = colContactList[i_colContactList].FullName.OptionListDefined;
                            contactArray[i_colContactList].FullName.OptionListExclusive = colContactList[i_colContactList].FullName.OptionListExclusive;
                            contactArray[i_colContactList].FullName.Mandatory = colContactList[i_colContactList].FullName.Mandatory;
                            contactArray[i_colContactList].FullName.OptionListId = colContactList[i_colContactList].FullName.OptionListId;
                            contactArray[i_colContactList].FullName.ResourceId = colContactList[i_colContactList].FullName.ResourceId;
                            contactArray[i_colContactList].FullName.Modifiable = colContactList[i_colContactList].FullName.Modifiable;
                            contactArray[i_colContactList].FullName.FieldLabel = colContactList[i_colContactList].FullName.FieldLabel;
                            contactArray[i_colContactList].FullName.FieldName = colContactList[i_colContactList].FullName.FieldName;
                            contactArray[i_colContactList].FullName.Tag = colContactList[i_colContactList].FullName.Tag;
                            // ClientId is copied as a text field, with character limits rather
                            // than value bounds. This method does not parse it as a number, so
                            // leading zeros or letters in the source value are kept.
                            contactArray[i_colContactList].ClientId.MustBeUserOrGroupKey = colContactList[i_colContactList].ClientId.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].ClientId.MustBeUserKey = colContactList[i_colContactList].ClientId.MustBeUserKey;
                            contactArray[i_colContactList].ClientId.MaximumCharacters = colContactList[i_colContactList].ClientId.MaximumCharacters;
                            contactArray[i_colContactList].ClientId.MinimumCharacters = colContactList[i_colContactList].ClientId.MinimumCharacters;
                            // ClientId.Value passes through as stored, and no uniqueness or format
                            // check happens here. Two returned contacts can carry the same
                            // ClientId if the search produced them that way.
                            contactArray[i_colContactList].ClientId.Value = colContactList[i_colContactList].ClientId.Value;
                            contactArray[i_colContactList].ClientId.Key = colContactList[i_colContactList].ClientId.Key;
                            contactArray[i_colContactList].ClientId.OptionListDefined = colContactList[i_colContactList].ClientId.OptionListDefined;
                            contactArray[i_colContactList].ClientId.OptionListExclusive = colContactList[i_colContactList].ClientId.OptionListExclusive;
                            contactArray[i_colContactList].ClientId.Mandatory = colContactList[i_colContactList].ClientId.Mandatory;
                            contactArray[i_colContactList].ClientId.OptionListId = colContactList[i_colContactList].ClientId.OptionListId;
                            contactArray[i_colContactList].ClientId.ResourceId = colContactList[i_colContactList].ClientId.ResourceId;
                            contactArray[i_colContactList].ClientId.Modifiable = colContactList[i_colContactList].ClientId.Modifiable;
                            contactArray[i_colContactList].ClientId.FieldLabel = colContactList[i_colContactList].ClientId.FieldLabel;
                            contactArray[i_colContactList].ClientId.FieldName = colContactList[i_colContactList].ClientId.FieldName;
                            contactArray[i_colContactList].ClientId.Tag = colContactList[i_colContactList].ClientId.Tag;
                            // ContactNumber is a numeric field, so it copies MaximumValue and
                            // MinimumValue in place of the character limits.
                            contactArray[i_colContactList].ContactNumber.Value = colContactList[i_colContactList].ContactNumber.Value;
                            // MaximumValue and MinimumValue are copied as they are. For source
                            // bounds of 1 and 999 the returned field reports 1 and 999, and this
                            // method never compares Value against them, so an out-of-range Value
                            // is still returned.
                            contactArray[i_colContactList].ContactNumber.MaximumValue = colContactList[i_colContactList].ContactNumber.MaximumValue;
                            contactArray[i_colContactList].ContactNumber.MinimumValue = colContactList[i_colContactList].ContactNumber.MinimumValue;
                            // From Key to Tag the numeric block uses the same ten members as the
                            // text blocks. The whole ContactNumber block is therefore thirteen
                            // lines: Value, the two bounds, then the shared ten.
                            contactArray[i_colContactList].ContactNumber.Key = colContactList[i_colContactList].ContactNumber.Key;
                            contactArray[i_colContactList].ContactNumber.OptionListDefined = colContactList[i_colContactList].ContactNumber.OptionListDefined;
                            contactArray[i_colContactList].ContactNumber.OptionListExclusive = colContactList[i_colContactList].ContactNumber.OptionListExclusive;
                            // Mandatory for the numeric field is copied like the text flag. This
                            // method adds no check that a mandatory number is non-zero or present.
                            contactArray[i_colContactList].ContactNumber.Mandatory = colContactList[i_colContactList].ContactNumber.Mandatory;
                            contactArray[i_colContactList].ContactNumber.OptionListId = colContactList[i_colContactList].ContactNumber.OptionListId;
                            contactArray[i_colContactList].ContactNumber.ResourceId = colContactList[i_colContactList].ContactNumber.ResourceId;
                            contactArray[i_colContactList].ContactNumber.Modifiable = colContactList[i_colContactList].ContactNumber.Modifiable;
                            contactArray[i_colContactList].ContactNumber.FieldLabel = colContactList[i_colContactList].ContactNumber.FieldLabel;
                            contactArray[i_colContactList].ContactNumber.FieldName = colContactList[i_colContactList].ContactNumber.FieldName;
                            contactArray[i_colContactList].ContactNumber.Tag = colContactList[i_colContactList].ContactNumber.Tag;
                            // The phone fields are grouped by kind: four numbers, then four
                            // extensions, then four descriptions. Phone n, extension n and
                            // description n sit in three separate groups, so a change to one phone
                            // means changing three places in the copy.
                            contactArray[i_colContactList].Phone1.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone1.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone1.MustBeUserKey = colContactList[i_colContactList].Phone1.MustBeUserKey;
                            contactArray[i_colContactList].Phone1.MaximumCharacters = colContactList[i_colContactList].Phone1.MaximumCharacters;
                            contactArray[i_colContactList].Phone1.MinimumCharacters = colContactList[i_colContactList].Phone1.MinimumCharacters;
                            contactArray[i_colContactList].Phone1.Value = colContactList[i_colContactList].Phone1.Value;
                            contactArray[i_colContactList].Phone1.Key = colContactList[i_colContactList].Phone1.Key;
                            contactArray[i_colContactList].Phone1.OptionListDefined = colContactList[i_colContactList].Phone1.OptionListDefined;
                            contactArray[i_colContactList].Phone1.OptionListExclusive = colContactList[i_colContactList].Phone1.OptionListExclusive;
                            contactArray[i_colContactList].Phone1.Mandatory = colContactList[i_colContactList].Phone1.Mandatory;
                            // OptionListId is copied per phone field. Each of the four phone
                            // numbers keeps its own id, read from the source field with the same
                            // name.
                            contactArray[i_colContactList].Phone1.OptionListId = colContactList[i_colContactList].Phone1.OptionListId;
                            contactArray[i_colContactList].Phone1.ResourceId = colContactList[i_colContactList].Phone1.ResourceId;
                            contactArray[i_colContactList].Phone1.Modifiable = colContactList[i_colContactList].Phone1.Modifiable;
                            contactArray[i_colContactList].Phone1.FieldLabel = colContactList[i_colContactList].Phone1.FieldLabel;
                            contactArray[i_colContactList].Phone1.FieldName = colContactList[i_colContactList].Phone1.FieldName;
                            contactArray[i_colContactList].Phone1.Tag = colContactList[i_colContactList].Phone1.Tag;
                            // Phone2 follows the fifteen-member text pattern. The phone blocks
                            // differ only in the field name, so a copied block needs all thirty
                            // occurrences of that name changed, fifteen on each side.
                            contactArray[i_colContactList].Phone2.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone2.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone2.MustBeUserKey = colContactList[i_colContactList].Phone2.MustBeUserKey;
                            contactArray[i_colContactList].Phone2.MaximumCharacters = colContactList[i_colContactList].Phone2.MaximumCharacters;
                            contactArray[i_colContactList].Phone2.MinimumCharacters = colContactList[i_colContactList].Phone2.MinimumCharacters;
                            contactArray[i_colContactList].Phone2.Value = colContactList[i_colContactList].Phone2.Value;
                            contactArray[i_colContactList].Phone2.Key = colContactList[i_colContactList].Phone2.Key;
                            contactArray[i_colContactList].Phone2.OptionListDefined = colContactList[i_colContactList].Phone2.OptionListDefined;
                            contactArray[i_colContactList].Phone2.OptionListExclusive = colContactList[i_colContactList].Phone2.OptionListExclusive;
                            contactArray[i_colContactList].Phone2.Mandatory = colContactList[i_colContactList].Phone2.Mandatory;
                            contactArray[i_colContactList].Phone2.OptionListId = colContactList[i_colContactList].Phone2.OptionListId;
                            contactArray[i_colContactList].Phone2.ResourceId = colContactList[i_colContactList].Phone2.ResourceId;
                            contactArray[i_colContactList].Phone2.Modifiable = colContactList[i_colContactList].Phone2.Modifiable;
                            contactArray[i_colContactList].Phone2.FieldLabel = colContactList[i_colContactList].Phone2.FieldLabel;
                            contactArray[i_colContactList].Phone2.FieldName = colContactList[i_colContactList].Phone2.FieldName;
                            contactArray[i_colContactList].Phone2.Tag = colContactList[i_colContactList].Phone2.Tag;
                            // The number is copied as text, with no formatting, digit check or
                            // normalisation. Whatever the search returned in Phone3.Value is what
                            // the caller gets, separators included.
                            contactArray[i_colContactList].Phone3.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone3.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone3.MustBeUserKey = colContactList[i_colContactList].Phone3.MustBeUserKey;
                            contactArray[i_colContactList].Phone3.MaximumCharacters = colContactList[i_colContactList].Phone3.MaximumCharacters;
                            contactArray[i_colContactList].Phone3.MinimumCharacters = colContactList[i_colContactList].Phone3.MinimumCharacters;
                            contactArray[i_colContactList].Phone3.Value = colContactList[i_colContactList].Phone3.Value;
                            contactArray[i_colContactList].Phone3.Key = colContactList[i_colContactList].Phone3.Key;
                            contactArray[i_colContactList].Phone3.OptionListDefined = colContactList[i_colContactList].Phone3.OptionListDefined;
                            contactArray[i_colContactList].Phone3.OptionListExclusive = colContactList[i_colContactList].Phone3.OptionListExclusive;
                            contactArray[i_colContactList].Phone3.Mandatory = colContactList[i_colContactList].Phone3.Mandatory;
                            contactArray[i_colContactList].Phone3.OptionListId = colContactList[i_colContactList].Phone3.OptionListId;
                            contactArray[i_colContactList].Phone3.ResourceId = colContactList[i_colContactList].Phone3.ResourceId;
                            contactArray[i_colContactList].Phone3.Modifiable = colContactList[i_colContactList].Phone3.Modifiable;
                            contactArray[i_colContactList].Phone3.FieldLabel = colContactList[i_colContactList].Phone3.FieldLabel;
                            contactArray[i_colContactList].Phone3.FieldName = colContactList[i_colContactList].Phone3.FieldName;
                            contactArray[i_colContactList].Phone3.Tag = colContactList[i_colContactList].Phone3.Tag;
                            // Phone4 closes the group of numbers. The next block, Phone1Extension,
                            // starts the extensions in the same 1 to 4 order.
                            contactArray[i_colContactList].Phone4.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone4.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone4.MustBeUserKey = colContactList[i_colContactList].Phone4.MustBeUserKey;
                            contactArray[i_colContactList].Phone4.MaximumCharacters = colContactList[i_colContactList].Phone4.MaximumCharacters;
                            contactArray[i_colContactList].Phone4.MinimumCharacters = colContactList[i_colContactList].Phone4.MinimumCharacters;
                            contactArray[i_colContactList].Phone4.Value = colContactList[i_colContactList].Phone4.Value;
                            contactArray[i_colContactList].Phone4.Key = colContactList[i_colContactList].Phone4.Key;
                            contactArray[i_colContactList].Phone4.OptionListDefined = colContactList[i_colContactList].Phone4.OptionListDefined;
                            contactArray[i_colContactList].Phone4.OptionListExclusive = colContactList[i_colContactList].Phone4.OptionListExclusive;
                            contactArray[i_colContactList].Phone4.Mandatory = colContactList[i_colContactList].Phone4.Mandatory;
                            contactArray[i_colContactList].Phone4.OptionListId = colContactList[i_colContactList].Phone4.OptionListId;
                            contactArray[i_colContactList].Phone4.ResourceId = colContactList[i_colContactList].Phone4.ResourceId;
                            contactArray[i_colContactList].Phone4.Modifiable = colContactList[i_colContactList].Phone4.Modifiable;
                            contactArray[i_colContactList].Phone4.FieldLabel = colContactList[i_colContactList].Phone4.FieldLabel;
                            contactArray[i_colContactList].Phone4.FieldName = colContactList[i_colContactList].Phone4.FieldName;
                            contactArray[i_colContactList].Phone4.Tag = colContactList[i_colContactList].Phone4.Tag;
                            // Extensions are separate fields from their numbers. This method does
                            // not join Phone1 and Phone1Extension, so a caller that wants a single
                            // string must combine them itself.
                            contactArray[i_colContactList].Phone1Extension.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone1Extension.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone1Extension.MustBeUserKey = colContactList[i_colContactList].Phone1Extension.MustBeUserKey;
                            contactArray[i_colContactList].Phone1Extension.MaximumCharacters = colContactList[i_colContactList].Phone1Extension.MaximumCharacters;
                            contactArray[i_colContactList].Phone1Extension.MinimumCharacters = colContactList[i_colContactList].Phone1Extension.MinimumCharacters;
                            contactArray[i_colContactList].Phone1Extension.Value = colContactList[i_colContactList].Phone1Extension.Value;
                            contactArray[i_colContactList].Phone1Extension.Key = colContactList[i_colContactList].Phone1Extension.Key;
                            contactArray[i_colContactList].Phone1Extension.OptionListDefined = colContactList[i_colContactList].Phone1Extension.OptionListDefined;
                            contactArray[i_colContactList].Phone1Extension.OptionListExclusive = colContactList[i_colContactList].Phone1Extension.OptionListExclusive;
                            contactArray[i_colContactList].Phone1Extension.Mandatory = colContactList[i_colContactList].Phone1Extension.Mandatory;
                            contactArray[i_colContactList].Phone1Extension.OptionListId = colContactList[i_colContactList].Phone1Extension.OptionListId;
                            contactArray[i_colContactList].Phone1Extension.ResourceId = colContactList[i_colContactList].Phone1Extension.ResourceId;
                            contactArray[i_colContactList].Phone1Extension.Modifiable = colContactList[i_colContactList].Phone1Extension.Modifiable;
                            contactArray[i_colContactList].Phone1Extension.FieldLabel = colContactList[i_colContactList].Phone1Extension.FieldLabel;
                            contactArray[i_colContactList].Phone1Extension.FieldName = colContactList[i_colContactList].Phone1Extension.FieldName;
                            contactArray[i_colContactList].Phone1Extension.Tag = colContactList[i_colContactList].Phone1Extension.Tag;
                            // Phone2Extension is linked to Phone2 only by its name. Nothing in the
                            // copy connects the two, and an empty extension is copied just as
                            // readily as a filled one.
                            contactArray[i_colContactList].Phone2Extension.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone2Extension.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone2Extension.MustBeUserKey = colContactList[i_colContactList].Phone2Extension.MustBeUserKey;
                            contactArray[i_colContactList].Phone2Extension.MaximumCharacters = colContactList[i_colContactList].Phone2Extension.MaximumCharacters;
                            contactArray[i_colContactList].Phone2Extension.MinimumCharacters = colContactList[i_colContactList].Phone2Extension.MinimumCharacters;
                            contactArray[i_colContactList].Phone2Extension.Value = colContactList[i_colContactList].Phone2Extension.Value;
                            contactArray[i_colContactList].Phone2Extension.Key = colContactList[i_colContactList].Phone2Extension.Key;
                            contactArray[i_colContactList].Phone2Extension.OptionListDefined = colContactList[i_colContactList].Phone2Extension.OptionListDefined;
                            contactArray[i_colContactList].Phone2Extension.OptionListExclusive = colContactList[i_colContactList].Phone2Extension.OptionListExclusive;
                            contactArray[i_colContactList].Phone2Extension.Mandatory = colContactList[i_colContactList].Phone2Extension.Mandatory;
                            contactArray[i_colContactList].Phone2Extension.OptionListId = colContactList[i_colContactList].Phone2Extension.OptionListId;
                            contactArray[i_colContactList].Phone2Extension.ResourceId = colContactList[i_colContactList].Phone2Extension.ResourceId;
                            contactArray[i_colContactList].Phone2Extension.Modifiable = colContactList[i_colContactList].Phone2Extension.Modifiable;
                            contactArray[i_colContactList].Phone2Extension.FieldLabel = colContactList[i_colContactList].Phone2Extension.FieldLabel;
                            contactArray[i_colContactList].Phone2Extension.FieldName = colContactList[i_colContactList].Phone2Extension.FieldName;
                            contactArray[i_colContactList].Phone2Extension.Tag = colContactList[i_colContactList].Phone2Extension.Tag;
                            // As in every text block, the extension's character limits belong to
                            // it alone, separate from those of Phone3, and are read from the
                            // source field of the same name.
                            contactArray[i_colContactList].Phone3Extension.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone3Extension.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone3Extension.MustBeUserKey = colContactList[i_colContactList].Phone3Extension.MustBeUserKey;
                            contactArray[i_colContactList].Phone3Extension.MaximumCharacters = colContactList[i_colContactList].Phone3Extension.MaximumCharacters;
                            contactArray[i_colContactList].Phone3Extension.MinimumCharacters = colContactList[i_colContactList].Phone3Extension.MinimumCharacters;
                            contactArray[i_colContactList].Phone3Extension.Value = colContactList[i_colContactList].Phone3Extension.Value;
                            contactArray[i_colContactList].Phone3Extension.Key = colContactList[i_colContactList].Phone3Extension.Key;
                            contactArray[i_colContactList].Phone3Extension.OptionListDefined = colContactList[i_colContactList].Phone3Extension.OptionListDefined;
                            contactArray[i_colContactList].Phone3Extension.OptionListExclusive = colContactList[i_colContactList].Phone3Extension.OptionListExclusive;
                            contactArray[i_colContactList].Phone3Extension.Mandatory = colContactList[i_colContactList].Phone3Extension.Mandatory;
                            contactArray[i_colContactList].Phone3Extension.OptionListId = colContactList[i_colContactList].Phone3Extension.OptionListId;
                            contactArray[i_colContactList].Phone3Extension.ResourceId = colContactList[i_colContactList].Phone3Extension.ResourceId;
                            contactArray[i_colContactList].Phone3Extension.Modifiable = colContactList[i_colContactList].Phone3Extension.Modifiable;
                            contactArray[i_colContactList].Phone3Extension.FieldLabel = colContactList[i_colContactList].Phone3Extension.FieldLabel;
                            contactArray[i_colContactList].Phone3Extension.FieldName = colContactList[i_colContactList].Phone3Extension.FieldName;
                            contactArray[i_colContactList].Phone3Extension.Tag = colContactList[i_colContactList].Phone3Extension.Tag;
                            // This is the last extension block. The description group that follows
                            // repeats the same 1 to 4 order a third time.
                            contactArray[i_colContactList].Phone4Extension.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone4Extension.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone4Extension.MustBeUserKey = colContactList[i_colContactList].Phone4Extension.MustBeUserKey;
                            contactArray[i_colContactList].Phone4Extension.MaximumCharacters = colContactList[i_colContactList].Phone4Extension.MaximumCharacters;
                            contactArray[i_colContactList].Phone4Extension.MinimumCharacters = colContactList[i_colContactList].Phone4Extension.MinimumCharacters;
                            contactArray[i_colContactList].Phone4Extension.Value = colContactList[i_colContactList].Phone4Extension.Value;
                            contactArray[i_colContactList].Phone4Extension.Key = colContactList[i_colContactList].Phone4Extension.Key;
                            contactArray[i_colContactList].Phone4Extension.OptionListDefined = colContactList[i_colContactList].Phone4Extension.OptionListDefined;
                            contactArray[i_colContactList].Phone4Extension.OptionListExclusive = colContactList[i_colContactList].Phone4Extension.OptionListExclusive;
                            contactArray[i_colContactList].Phone4Extension.Mandatory = colContactList[i_colContactList].Phone4Extension.Mandatory;
                            contactArray[i_colContactList].Phone4Extension.OptionListId = colContactList[i_colContactList].Phone4Extension.OptionListId;
                            contactArray[i_colContactList].Phone4Extension.ResourceId = colContactList[i_colContactList].Phone4Extension.ResourceId;
                            contactArray[i_colContactList].Phone4Extension.Modifiable = colContactList[i_colContactList].Phone4Extension.Modifiable;
                            contactArray[i_colContactList].Phone4Extension.FieldLabel = colContactList[i_colContactList].Phone4Extension.FieldLabel;
                            contactArray[i_colContactList].Phone4Extension.FieldName = colContactList[i_colContactList].Phone4Extension.FieldName;
                            contactArray[i_colContactList].Phone4Extension.Tag = colContactList[i_colContactList].Phone4Extension.Tag;
                            // Each phone has a description field copied with the full text member
                            // set. Like the number and the extension it is independent data, so a
                            // description can be filled while its number is empty, and both pass
                            // through as they are.
                            contactArray[i_colContactList].Phone1Description.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone1Description.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone1Description.MustBeUserKey = colContactList[i_colContactList].Phone1Description.MustBeUserKey;
                            contactArray[i_colContactList].Phone1Description.MaximumCharacters = colContactList[i_colContactList].Phone1Description.MaximumCharacters;
                            contactArray[i_colContactList].Phone1Description.MinimumCharacters = colContactList[i_colContactList].Phone1Description.MinimumCharacters;
                            contactArray[i_colContactList].Phone1Description.Value = colContactList[i_colContactList].Phone1Description.Value;
                            contactArray[i_colContactList].Phone1Description.Key = colContactList[i_colContactList].Phone1Description.Key;
                            contactArray[i_colContactList].Phone1Description.OptionListDefined = colContactList[i_colContactList].Phone1Description.OptionListDefined;
                            contactArray[i_colContactList].Phone1Description.OptionListExclusive = colContactList[i_colContactList].Phone1Description.OptionListExclusive;
                            contactArray[i_colContactList].Phone1Description.Mandatory = colContactList[i_colContactList].Phone1Description.Mandatory;
                            contactArray[i_colContactList].Phone1Description.OptionListId = colContactList[i_colContactList].Phone1Description.OptionListId;
                            contactArray[i_colContactList].Phone1Description.ResourceId = colContactList[i_colContactList].Phone1Description.ResourceId;
                            contactArray[i_colContactList].Phone1Description.Modifiable = colContactList[i_colContactList].Phone1Description.Modifiable;
                            contactArray[i_colContactList].Phone1Description.FieldLabel = colContactList[i_colContactList].Phone1Description.FieldLabel;
                            contactArray[i_colContactList].Phone1Description.FieldName = colContactList[i_colContactList].Phone1Description.FieldName;
                            contactArray[i_colContactList].Phone1Description.Tag = colContactList[i_colContactList].Phone1Description.Tag;
                            // Phone2Description reads only the source's Phone2Description, never
                            // the number or the extension, so any mismatch between a description
                            // and its phone in the source is carried into the result unchanged.
                            contactArray[i_colContactList].Phone2Description.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone2Description.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone2Description.MustBeUserKey = colContactList[i_colContactList].Phone2Description.MustBeUserKey;
                            contactArray[i_colContactList].Phone2Description.MaximumCharacters = colContactList[i_colContactList].Phone2Description.MaximumCharacters;
                            contactArray[i_colContactList].Phone2Description.MinimumCharacters = colContactList[i_colContactList].Phone2Description.MinimumCharacters;
                            contactArray[i_colContactList].Phone2Description.Value = colContactList[i_colContactList].Phone2Description.Value;
                            contactArray[i_colContactList].Phone2Description.Key = colContactList[i_colContactList].Phone2Description.Key;
                            contactArray[i_colContactList].Phone2Description.OptionListDefined = colContactList[i_colContactList].Phone2Description.OptionListDefined;
                            contactArray[i_colContactList].Phone2Description.OptionListExclusive = colContactList[i_colContactList].Phone2Description.OptionListExclusive;
                            contactArray[i_colContactList].Phone2Description.Mandatory = colContactList[i_colContactList].Phone2Description.Mandatory;
                            contactArray[i_colContactList].Phone2Description.OptionListId = colContactList[i_colContactList].Phone2Description.OptionListId;
                            contactArray[i_colContactList].Phone2Description.ResourceId = colContactList[i_colContactList].Phone2Description.ResourceId;
                            contactArray[i_colContactList].Phone2Description.Modifiable = colContactList[i_colContactList].Phone2Description.Modifiable;
                            contactArray[i_colContactList].Phone2Description.FieldLabel = colContactList[i_colContactList].Phone2Description.FieldLabel;
                            contactArray[i_colContactList].Phone2Description.FieldName = colContactList[i_colContactList].Phone2Description.FieldName;
                            contactArray[i_colContactList].Phone2Description.Tag = colContactList[i_colContactList].Phone2Description.Tag;
                            // Phone3Description keeps the fifteen-line shape. Its FieldLabel, like
                            // every other label, comes from the search made after
                            // PopulateFieldLabels was set.
                            contactArray[i_colContactList].Phone3Description.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone3Description.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone3Description.MustBeUserKey = colContactList[i_colContactList].Phone3Description.MustBeUserKey;
                            contactArray[i_colContactList].Phone3Description.MaximumCharacters = colContactList[i_colContactList].Phone3Description.MaximumCharacters;
                            contactArray[i_colContactList].Phone3Description.MinimumCharacters = colContactList[i_colContactList].Phone3Description.MinimumCharacters;
                            contactArray[i_colContactList].Phone3Description.Value = colContactList[i_colContactList].Phone3Description.Value;
                            contactArray[i_colContactList].Phone3Description.Key = colContactList[i_colContactList].Phone3Description.Key;
                            contactArray[i_colContactList].Phone3Description.OptionListDefined = colContactList[i_colContactList].Phone3Description.OptionListDefined;
                            contactArray[i_colContactList].Phone3Description.OptionListExclusive = colContactList[i_colContactList].Phone3Description.OptionListExclusive;
                            contactArray[i_colContactList].Phone3Description.Mandatory = colContactList[i_colContactList].Phone3Description.Mandatory;
                            contactArray[i_colContactList].Phone3Description.OptionListId = colContactList[i_colContactList].Phone3Description.OptionListId;
                            contactArray[i_colContactList].Phone3Description.ResourceId = colContactList[i_colContactList].Phone3Description.ResourceId;
                            contactArray[i_colContactList].Phone3Description.Modifiable = colContactList[i_colContactList].Phone3Description.Modifiable;
                            contactArray[i_colContactList].Phone3Description.FieldLabel = colContactList[i_colContactList].Phone3Description.FieldLabel;
                            contactArray[i_colContactList].Phone3Description.FieldName = colContactList[i_colContactList].Phone3Description.FieldName;
                            contactArray[i_colContactList].Phone3Description.Tag = colContactList[i_colContactList].Phone3Description.Tag;
                            // Phone4Description ends the phone groups: twelve blocks in all, four
                            // numbers, four extensions and four descriptions, each fifteen lines
                            // long.
                            contactArray[i_colContactList].Phone4Description.MustBeUserOrGroupKey = colContactList[i_colContactList].Phone4Description.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Phone4Description.MustBeUserKey = colContactList[i_colContactList].Phone4Description.MustBeUserKey;
                            contactArray[i_colContactList].Phone4Description.MaximumCharacters = colContactList[i_colContactList].Phone4Description.MaximumCharacters;
                            contactArray[i_colContactList].Phone4Description.MinimumCharacters = colContactList[i_colContactList].Phone4Description.MinimumCharacters;
                            contactArray[i_colContactList].Phone4Description.Value = colContactList[i_colContactList].Phone4Description.Value;
                            contactArray[i_colContactList].Phone4Description.Key = colContactList[i_colContactList].Phone4Description.Key;
                            contactArray[i_colContactList].Phone4Description.OptionListDefined = colContactList[i_colContactList].Phone4Description.OptionListDefined;
                            contactArray[i_colContactList].Phone4Description.OptionListExclusive = colContactList[i_colContactList].Phone4Description.OptionListExclusive;
                            contactArray[i_colContactList].Phone4Description.Mandatory = colContactList[i_colContactList].Phone4Description.Mandatory;
                            contactArray[i_colContactList].Phone4Description.OptionListId = colContactList[i_colContactList].Phone4Description.OptionListId;
                            contactArray[i_colContactList].Phone4Description.ResourceId = colContactList[i_colContactList].Phone4Description.ResourceId;
                            contactArray[i_colContactList].Phone4Description.Modifiable = colContactList[i_colContactList].Phone4Description.Modifiable;
                            contactArray[i_colContactList].Phone4Description.FieldLabel = colContactList[i_colContactList].Phone4Description.FieldLabel;
                            contactArray[i_colContactList].Phone4Description.FieldName = colContactList[i_colContactList].Phone4Description.FieldName;
                            contactArray[i_colContactList].Phone4Description.Tag = colContactList[i_colContactList].Phone4Description.Tag;
                            // EmailAddress1 is copied as a plain text field. Its Value is not
                            // checked for form, so any address the search returned is passed on
                            // exactly as stored.
                            contactArray[i_colContactList].EmailAddress1.MustBeUserOrGroupKey = colContactList[i_colContactList].EmailAddress1.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].EmailAddress1.MustBeUserKey = colContactList[i_colContactList].EmailAddress1.MustBeUserKey;
                            contactArray[i_colContactList].EmailAddress1.MaximumCharacters = colContactList[i_colContactList].EmailAddress1.MaximumCharacters;
                            contactArray[i_colContactList].EmailAddress1.MinimumCharacters = colContactList[i_colContactList].EmailAddress1.MinimumCharacters;
                            // The address text goes through untouched; no lowercasing or trimming
                            // is applied here, so the caller receives the stored spelling.
                            contactArray[i_colContactList].EmailAddress1.Value = colContactList[i_colContactList].EmailAddress1.Value;
                            contactArray[i_colContactList].EmailAddress1.Key = colContactList[i_colContactList].EmailAddress1.Key;
                            contactArray[i_colContactList].EmailAddress1.OptionListDefined = colContactList[i_colContactList].EmailAddress1.OptionListDefined;
                            contactArray[i_colContactList].EmailAddress1.OptionListExclusive = colContactList[i_colContactList].EmailAddress1.OptionListExclusive;
                            contactArray[i_colContactList].EmailAddress1.Mandatory = colContactList[i_colContactList].EmailAddress1.Mandatory;
                            contactArray[i_colContactList].EmailAddress1.OptionListId = colContactList[i_colContactList].EmailAddress1.OptionListId;
                            contactArray[i_colContactList].EmailAddress1.ResourceId = colContactList[i_colContactList].EmailAddress1.ResourceId;
                            contactArray[i_colContactList].EmailAddress1.Modifiable = colContactList[i_colContactList].EmailAddress1.Modifiable;
                            contactArray[i_colContactList].EmailAddress1.FieldLabel = colContactList[i_colContactList].EmailAddress1.FieldLabel;
                            contactArray[i_colContactList].EmailAddress1.FieldName = colContactList[i_colContactList].EmailAddress1.FieldName;
                            contactArray[i_colContactList].EmailAddress1.Tag = colContactList[i_colContactList].EmailAddress1.Tag;
                            // EmailAddress1Description comes right after the address it is named
                            // for. It is copied with the same fifteen members as the other text
                            // fields.
                            contactArray[i_colContactList].EmailAddress1Description.MustBeUserOrGroupKey = colContactList[i_colContactList].EmailAddress1Description.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].EmailAddress1Description.MustBeUserKey = colContactList[i_colContactList].EmailAddress1Description.MustBeUserKey;
                            contactArray[i_colContactList].EmailAddress1Description.MaximumCharacters = colContactList[i_colContactList].EmailAddress1Description.MaximumCharacters;
                            contactArray[i_colContactList].EmailAddress1Description.MinimumCharacters = colContactList[i_colContactList].EmailAddress1Description.MinimumCharacters;
                            contactArray[i_colContactList].EmailAddress1Description.Value = colContactList[i_colContactList].EmailAddress1Description.Value;
                            contactArray[i_colContactList].EmailAddress1Description.Key = colContactList[i_colContactList].EmailAddress1Description.Key;
                            contactArray[i_colContactList].EmailAddress1Description.OptionListDefined = colContactList[i_colContactList].EmailAddress1Description.OptionListDefined;
                            contactArray[i_colContactList].EmailAddress1Description.OptionListExclusive = colContactList[i_colContactList].EmailAddress1Description.OptionListExclusive;
                            contactArray[i_colContactList].EmailAddress1Description.Mandatory = colContactList[i_colContactList].EmailAddress1Description.Mandatory;
                            contactArray[i_colContactList].EmailAddress1Description.OptionListId = colContactList[i_colContactList].EmailAddress1Description.OptionListId;
                            contactArray[i_colContactList].EmailAddress1Description.ResourceId = colContactList[i_colContactList].EmailAddress1Description.ResourceId;
                            contactArray[i_colContactList].EmailAddress1Description.Modifiable = colContactList[i_colContactList].EmailAddress1Description.Modifiable;
                            contactArray[i_colContactList].EmailAddress1Description.FieldLabel = colContactList[i_colContactList].EmailAddress1Description.FieldLabel;
                            contactArray[i_colContactList].EmailAddress1Description.FieldName = colContactList[i_colContactList].EmailAddress1Description.FieldName;
                            contactArray[i_colContactList].EmailAddress1Description.Tag = colContactList[i_colContactList].EmailAddress1Description.Tag;
                            // EmailAddress2Description uses the same fifteen members, and its data
                            // comes from the source field of the same name on the same search
                            // item.
                            contactArray[i_colContactList].EmailAddress2Description.MustBeUserOrGroupKey = colContactList[i_colContactList].EmailAddress2Description.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].EmailAddress2Description.MustBeUserKey = colContactList[i_colContactList].EmailAddress2Description.MustBeUserKey;
                            contactArray[i_colContactList].EmailAddress2Description.MaximumCharacters = colContactList[i_colContactList].EmailAddress2Description.MaximumCharacters;
                            contactArray[i_colContactList].EmailAddress2Description.MinimumCharacters = colContactList[i_colContactList].EmailAddress2Description.MinimumCharacters;
                            contactArray[i_colContactList].EmailAddress2Description.Value = colContactList[i_colContactList].EmailAddress2Description.Value;
                            contactArray[i_colContactList].EmailAddress2Description.Key = colContactList[i_colContactList].EmailAddress2Description.Key;
                            contactArray[i_colContactList].EmailAddress2Description.OptionListDefined = colContactList[i_colContactList].EmailAddress2Description.OptionListDefined;
                            contactArray[i_colContactList].EmailAddress2Description.OptionListExclusive = colContactList[i_colContactList].EmailAddress2Description.OptionListExclusive;
                            contactArray[i_colContactList].EmailAddress2Description.Mandatory = colContactList[i_colContactList].EmailAddress2Description.Mandatory;
                            contactArray[i_colContactList].EmailAddress2Description.OptionListId = colContactList[i_colContactList].EmailAddress2Description.OptionListId;
                            contactArray[i_colContactList].EmailAddress2Description.ResourceId = colContactList[i_colContactList].EmailAddress2Description.ResourceId;
                            contactArray[i_colContactList].EmailAddress2Description.Modifiable = colContactList[i_colContactList].EmailAddress2Description.Modifiable;
                            contactArray[i_colContactList].EmailAddress2Description.FieldLabel = colContactList[i_colContactList].EmailAddress2Description.FieldLabel;
                            contactArray[i_colContactList].EmailAddress2Description.FieldName = colContactList[i_colContactList].EmailAddress2Description.FieldName;
                            contactArray[i_colContactList].EmailAddress2Description.Tag = colContactList[i_colContactList].EmailAddress2Description.Tag;
                            // EmailAddress3Description is the last text block before the date
                            // fields, which switch to a different member set.
                            contactArray[i_colContactList].EmailAddress3Description.MustBeUserOrGroupKey = colContactList[i_colContactList].EmailAddress3Description.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].EmailAddress3Description.MustBeUserKey = colContactList[i_colContactList].EmailAddress3Description.MustBeUserKey;
                            contactArray[i_colContactList].EmailAddress3Description.MaximumCharacters = colContactList[i_colContactList].EmailAddress3Description.MaximumCharacters;
                            contactArray[i_colContactList].EmailAddress3Description.MinimumCharacters = colContactList[i_colContactList].EmailAddress3Description.MinimumCharacters;
                            contactArray[i_colContactList].EmailAddress3Description.Value = colContactList[i_colContactList].EmailAddress3Description.Value;
                            contactArray[i_colContactList].EmailAddress3Description.Key = colContactList[i_colContactList].EmailAddress3Description.Key;
                            contactArray[i_colContactList].EmailAddress3Description.OptionListDefined = colContactList[i_colContactList].EmailAddress3Description.OptionListDefined;
                            contactArray[i_colContactList].EmailAddress3Description.OptionListExclusive = colContactList[i_colContactList].EmailAddress3Description.OptionListExclusive;
                            contactArray[i_colContactList].EmailAddress3Description.Mandatory = colContactList[i_colContactList].EmailAddress3Description.Mandatory;
                            contactArray[i_colContactList].EmailAddress3Description.OptionListId = colContactList[i_colContactList].EmailAddress3Description.OptionListId;
                            contactArray[i_colContactList].EmailAddress3Description.ResourceId = colContactList[i_colContactList].EmailAddress3Description.ResourceId;
                            contactArray[i_colContactList].EmailAddress3Description.Modifiable = colContactList[i_colContactList].EmailAddress3Description.Modifiable;
                            contactArray[i_colContactList].EmailAddress3Description.FieldLabel = colContactList[i_colContactList].EmailAddress3Description.FieldLabel;
                            contactArray[i_colContactList].EmailAddress3Description.FieldName = colContactList[i_colContactList].EmailAddress3Description.FieldName;
                            contactArray[i_colContactList].EmailAddress3Description.Tag = colContactList[i_colContactList].EmailAddress3Description.Tag;
                            // The date fields copy NullPossible, TimeValue, DateValue and Value
                            // instead of the character-limit members that the text fields carry. A
                            // new date field added to the copy needs this same member set plus the
                            // three pattern lines.
                            contactArray[i_colContactList].LastModifyDate.NullPossible = colContactList[i_colContactList].LastModifyDate.NullPossible;
                            // TimeValue, DateValue and Value are three separate members, each
                            // copied from the source. This method does not recompute Value from
                            // the other two, so all three reach the caller exactly as the search
                            // supplied them, even if they disagree.
                            contactArray[i_colContactList].LastModifyDate.TimeValue = colContactList[i_colContactList].LastModifyDate.TimeValue;
                            contactArray[i_colContactList].LastModifyDate.DateValue = colContactList[i_colContactList].LastModifyDate.DateValue;
                            contactArray[i_colContactList].LastModifyDate.Value = colContactList[i_colContactList].LastModifyDate.Value;
                            // The three patterns are taken from the static MxDateTime members, not
                            // from the source contact. Every returned contact therefore carries
                            // the same patterns for LastModifyDate and CreationDate, whatever the
                            // source item held.
                            contactArray[i_colContactList].LastModifyDate.MxTimePattern =
                                Valraria.Data.MxDateTime.MxTimePattern;
                            // The static members are read again for every contact in the loop.
                            // Each returned contact therefore carries whatever MxDateTime held at
                            // the moment its own date block was copied.
                            contactArray[i_colContactList].LastModifyDate.MxDatePattern =
                                Valraria.Data.MxDateTime.MxDatePattern;
                            contactArray[i_colContactList].LastModifyDate.MxDateTimePattern =
                                Valraria.Data.MxDateTime.MxDateTimePattern;
                            // After the patterns, the date block returns to the ten shared
                            // members, Key through Tag. A full date block is therefore seventeen
                            // lines: NullPossible, three value members, three patterns and the
                            // shared ten.
                            contactArray[i_colContactList].LastModifyDate.Key = colContactList[i_colContactList].LastModifyDate.Key;
                            contactArray[i_colContactList].LastModifyDate.OptionListDefined = colContactList[i_colContactList].LastModifyDate.OptionListDefined;
                            contactArray[i_colContactList].LastModifyDate.OptionListExclusive = colContactList[i_colContactList].LastModifyDate.OptionListExclusive;
                            contactArray[i_colContactList].LastModifyDate.Mandatory = colContactList[i_colContactList].LastModifyDate.Mandatory;
                            contactArray[i_colContactList].LastModifyDate.OptionListId = colContactList[i_colContactList].LastModifyDate.OptionListId;
                            // ResourceId for the date field is copied like any other field's, and
                            // is not affected by the pattern lines above it, which write only the
                            // three pattern members.
                            contactArray[i_colContactList].LastModifyDate.ResourceId = colContactList[i_colContactList].LastModifyDate.ResourceId;
                            contactArray[i_colContactList].LastModifyDate.Modifiable = colContactList[i_colContactList].LastModifyDate.Modifiable;
                            contactArray[i_colContactList].LastModifyDate.FieldLabel = colContactList[i_colContactList].LastModifyDate.FieldLabel;
                            contactArray[i_colContactList].LastModifyDate.FieldName = colContactList[i_colContactList].LastModifyDate.FieldName;
                            contactArray[i_colContactList].LastModifyDate.Tag = colContactList[i_colContactList].LastModifyDate.Tag;
                            // CreationDate repeats the LastModifyDate block line for line,
                            // starting with NullPossible. The flag passes on unchanged from the
                            // source CreationDate.
                            contactArray[i_colContactList].CreationDate.NullPossible = colContactList[i_colContactList].CreationDate.NullPossible;
                            // As for LastModifyDate, the time, date and combined values are copied
                            // separately, and no one of them is derived from the others here.
                            contactArray[i_colContactList].CreationDate.TimeValue = colContactList[i_colContactList].CreationDate.TimeValue;
                            contactArray[i_colContactList].CreationDate.DateValue = colContactList[i_colContactList].CreationDate.DateValue;
                            contactArray[i_colContactList].CreationDate.Value = colContactList[i_colContactList].CreationDate.Value;
                            // The same static patterns are used for CreationDate as for
                            // LastModifyDate above, so both date fields of every contact share one
                            // format set.
                            contactArray[i_colContactList].CreationDate.MxTimePattern =
                                Valraria.Data.MxDateTime.MxTimePattern;
                            contactArray[i_colContactList].CreationDate.MxDatePattern =
                                Valraria.Data.MxDateTime.MxDatePattern;
                            contactArray[i_colContactList].CreationDate.MxDateTimePattern =
                                Valraria.Data.MxDateTime.MxDateTimePattern;
                            // Both date blocks read the same members from their own source fields.
                            // The returned LastModifyDate and CreationDate therefore differ only
                            // in the values and per-field settings the search supplied, not in
                            // their patterns.
                            contactArray[i_colContactList].CreationDate.Key = colContactList[i_colContactList].CreationDate.Key;
                            contactArray[i_colContactList].CreationDate.OptionListDefined = colContactList[i_colContactList].CreationDate.OptionListDefined;
                            contactArray[i_colContactList].CreationDate.OptionListExclusive = colContactList[i_colContactList].CreationDate.OptionListExclusive;
                            contactArray[i_colContactList].CreationDate.Mandatory = colContactList[i_colContactList].CreationDate.Mandatory;
                            contactArray[i_colContactList].CreationDate.OptionListId = colContactList[i_colContactList].CreationDate.OptionListId;
                            contactArray[i_colContactList].CreationDate.ResourceId = colContactList[i_colContactList].CreationDate.ResourceId;
                            contactArray[i_colContactList].CreationDate.Modifiable = colContactList[i_colContactList].CreationDate.Modifiable;
                            contactArray[i_colContactList].CreationDate.FieldLabel = colContactList[i_colContactList].CreationDate.FieldLabel;
                            contactArray[i_colContactList].CreationDate.FieldName = colContactList[i_colContactList].CreationDate.FieldName;
                            contactArray[i_colContactList].CreationDate.Tag = colContactList[i_colContactList].CreationDate.Tag;
                            // Creator, ModifiedBy and Owner are copied as text fields with the
                            // user-key flags first. This method passes those flags on and makes no
                            // check that Value holds a user or group key.
                            contactArray[i_colContactList].Creator.MustBeUserOrGroupKey = colContactList[i_colContactList].Creator.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Creator.MustBeUserKey = colContactList[i_colContactList].Creator.MustBeUserKey;
                            contactArray[i_colContactList].Creator.MaximumCharacters = colContactList[i_colContactList].Creator.MaximumCharacters;
                            // The Creator limits are copied like any text field's limits; a source
                            // MinimumCharacters of 1 is returned as 1, and no Value is checked
                            // against it.
                            contactArray[i_colContactList].Creator.MinimumCharacters = colContactList[i_colContactList].Creator.MinimumCharacters;
                            contactArray[i_colContactList].Creator.Value = colContactList[i_colContactList].Creator.Value;
                            contactArray[i_colContactList].Creator.Key = colContactList[i_colContactList].Creator.Key;
                            contactArray[i_colContactList].Creator.OptionListDefined = colContactList[i_colContactList].Creator.OptionListDefined;
                            contactArray[i_colContactList].Creator.OptionListExclusive = colContactList[i_colContactList].Creator.OptionListExclusive;
                            contactArray[i_colContactList].Creator.Mandatory = colContactList[i_colContactList].Creator.Mandatory;
                            contactArray[i_colContactList].Creator.OptionListId = colContactList[i_colContactList].Creator.OptionListId;
                            contactArray[i_colContactList].Creator.ResourceId = colContactList[i_colContactList].Creator.ResourceId;
                            contactArray[i_colContactList].Creator.Modifiable = colContactList[i_colContactList].Creator.Modifiable;
                            contactArray[i_colContactList].Creator.FieldLabel = colContactList[i_colContactList].Creator.FieldLabel;
                            contactArray[i_colContactList].Creator.FieldName = colContactList[i_colContactList].Creator.FieldName;
                            contactArray[i_colContactList].Creator.Tag = colContactList[i_colContactList].Creator.Tag;
                            // ModifiedBy is copied independently of LastModifyDate. Each comes
                            // from its own source field, and nothing here checks that the two
                            // belong together.
                            contactArray[i_colContactList].ModifiedBy.MustBeUserOrGroupKey = colContactList[i_colContactList].ModifiedBy.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].ModifiedBy.MustBeUserKey = colContactList[i_colContactList].ModifiedBy.MustBeUserKey;
                            contactArray[i_colContactList].ModifiedBy.MaximumCharacters = colContactList[i_colContactList].ModifiedBy.MaximumCharacters;
                            contactArray[i_colContactList].ModifiedBy.MinimumCharacters = colContactList[i_colContactList].ModifiedBy.MinimumCharacters;
                            contactArray[i_colContactList].ModifiedBy.Value = colContactList[i_colContactList].ModifiedBy.Value;
                            contactArray[i_colContactList].ModifiedBy.Key = colContactList[i_colContactList].ModifiedBy.Key;
                            contactArray[i_colContactList].ModifiedBy.OptionListDefined = colContactList[i_colContactList].ModifiedBy.OptionListDefined;
                            contactArray[i_colContactList].ModifiedBy.OptionListExclusive = colContactList[i_colContactList].ModifiedBy.OptionListExclusive;
                            contactArray[i_colContactList].ModifiedBy.Mandatory = colContactList[i_colContactList].ModifiedBy.Mandatory;
                            contactArray[i_colContactList].ModifiedBy.OptionListId = colContactList[i_colContactList].ModifiedBy.OptionListId;
                            contactArray[i_colContactList].ModifiedBy.ResourceId = colContactList[i_colContactList].ModifiedBy.ResourceId;
                            contactArray[i_colContactList].ModifiedBy.Modifiable = colContactList[i_colContactList].ModifiedBy.Modifiable;
                            contactArray[i_colContactList].ModifiedBy.FieldLabel = colContactList[i_colContactList].ModifiedBy.FieldLabel;
                            contactArray[i_colContactList].ModifiedBy.FieldName = colContactList[i_colContactList].ModifiedBy.FieldName;
                            contactArray[i_colContactList].ModifiedBy.Tag = colContactList[i_colContactList].ModifiedBy.Tag;
                            // The Owner field block is distinct from the OwnerAddressBook members
                            // copied near the end. The two are set from different source members,
                            // and this method does not link them.
                            contactArray[i_colContactList].Owner.MustBeUserOrGroupKey = colContactList[i_colContactList].Owner.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Owner.MustBeUserKey = colContactList[i_colContactList].Owner.MustBeUserKey;
                            contactArray[i_colContactList].Owner.MaximumCharacters = colContactList[i_colContactList].Owner.MaximumCharacters;
                            contactArray[i_colContactList].Owner.MinimumCharacters = colContactList[i_colContactList].Owner.MinimumCharacters;
                            contactArray[i_colContactList].Owner.Value = colContactList[i_colContactList].Owner.Value;
                            contactArray[i_colContactList].Owner.Key = colContactList[i_colContactList].Owner.Key;
                            contactArray[i_colContactList].Owner.OptionListDefined = colContactList[i_colContactList].Owner.OptionListDefined;
                            contactArray[i_colContactList].Owner.OptionListExclusive = colContactList[i_colContactList].Owner.OptionListExclusive;
                            contactArray[i_colContactList].Owner.Mandatory = colContactList[i_colContactList].Owner.Mandatory;
                            contactArray[i_colContactList].Owner.OptionListId = colContactList[i_colContactList].Owner.OptionListId;
                            contactArray[i_colContactList].Owner.ResourceId = colContactList[i_colContactList].Owner.ResourceId;
                            contactArray[i_colContactList].Owner.Modifiable = colContactList[i_colContactList].Owner.Modifiable;
                            contactArray[i_colContactList].Owner.FieldLabel = colContactList[i_colContactList].Owner.FieldLabel;
                            contactArray[i_colContactList].Owner.FieldName = colContactList[i_colContactList].Owner.FieldName;
                            contactArray[i_colContactList].Owner.Tag = colContactList[i_colContactList].Owner.Tag;
                            // ReadAccess is copied like any other text field. It is not used to
                            // filter the result, so every item the search produced appears in the
                            // array whatever its ReadAccess value.
                            contactArray[i_colContactList].ReadAccess.MustBeUserOrGroupKey = colContactList[i_colContactList].ReadAccess.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].ReadAccess.MustBeUserKey = colContactList[i_colContactList].ReadAccess.MustBeUserKey;
                            contactArray[i_colContactList].ReadAccess.MaximumCharacters = colContactList[i_colContactList].ReadAccess.MaximumCharacters;
                            contactArray[i_colContactList].ReadAccess.MinimumCharacters = colContactList[i_colContactList].ReadAccess.MinimumCharacters;
                            // ReadAccess.Value is passed on as stored and is not interpreted here.
                            // The caller sees the same text the search returned.
                            contactArray[i_colContactList].ReadAccess.Value = colContactList[i_colContactList].ReadAccess.Value;
                            contactArray[i_colContactList].ReadAccess.Key = colContactList[i_colContactList].ReadAccess.Key;
                            contactArray[i_colContactList].ReadAccess.OptionListDefined = colContactList[i_colContactList].ReadAccess.OptionListDefined;
                            contactArray[i_colContactList].ReadAccess.OptionListExclusive = colContactList[i_colContactList].ReadAccess.OptionListExclusive;
                            contactArray[i_colContactList].ReadAccess.Mandatory = colContactList[i_colContactList].ReadAccess.Mandatory;
                            contactArray[i_colContactList].ReadAccess.OptionListId = colContactList[i_colContactList].ReadAccess.OptionListId;
                            contactArray[i_colContactList].ReadAccess.ResourceId = colContactList[i_colContactList].ReadAccess.ResourceId;
                            contactArray[i_colContactList].ReadAccess.Modifiable = colContactList[i_colContactList].ReadAccess.Modifiable;
                            contactArray[i_colContactList].ReadAccess.FieldLabel = colContactList[i_colContactList].ReadAccess.FieldLabel;
                            contactArray[i_colContactList].ReadAccess.FieldName = colContactList[i_colContactList].ReadAccess.FieldName;
                            contactArray[i_colContactList].ReadAccess.Tag = colContactList[i_colContactList].ReadAccess.Tag;
                            // PortalPin follows the same fifteen-member pattern as the fields
                            // around it, and its Value is passed on as the search returned it.
                            contactArray[i_colContactList].PortalPin.MustBeUserOrGroupKey = colContactList[i_colContactList].PortalPin.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].PortalPin.MustBeUserKey = colContactList[i_colContactList].PortalPin.MustBeUserKey;
                            contactArray[i_colContactList].PortalPin.MaximumCharacters = colContactList[i_colContactList].PortalPin.MaximumCharacters;
                            contactArray[i_colContactList].PortalPin.MinimumCharacters = colContactList[i_colContactList].PortalPin.MinimumCharacters;
                            contactArray[i_colContactList].PortalPin.Value = colContactList[i_colContactList].PortalPin.Value;
                            contactArray[i_colContactList].PortalPin.Key = colContactList[i_colContactList].PortalPin.Key;
                            contactArray[i_colContactList].PortalPin.OptionListDefined = colContactList[i_colContactList].PortalPin.OptionListDefined;
                            contactArray[i_colContactList].PortalPin.OptionListExclusive = colContactList[i_colContactList].PortalPin.OptionListExclusive;
                            contactArray[i_colContactList].PortalPin.Mandatory = colContactList[i_colContactList].PortalPin.Mandatory;
                            contactArray[i_colContactList].PortalPin.OptionListId = colContactList[i_colContactList].PortalPin.OptionListId;
                            contactArray[i_colContactList].PortalPin.ResourceId = colContactList[i_colContactList].PortalPin.ResourceId;
                            contactArray[i_colContactList].PortalPin.Modifiable = colContactList[i_colContactList].PortalPin.Modifiable;
                            contactArray[i_colContactList].PortalPin.FieldLabel = colContactList[i_colContactList].PortalPin.FieldLabel;
                            contactArray[i_colContactList].PortalPin.FieldName = colContactList[i_colContactList].PortalPin.FieldName;
                            contactArray[i_colContactList].PortalPin.Tag = colContactList[i_colContactList].PortalPin.Tag;
                            // AccountManager is the last full text block before LeadStatus
                            // switches to the numeric member set.
                            contactArray[i_colContactList].AccountManager.MustBeUserOrGroupKey = colContactList[i_colContactList].AccountManager.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].AccountManager.MustBeUserKey = colContactList[i_colContactList].AccountManager.MustBeUserKey;
                            contactArray[i_colContactList].AccountManager.MaximumCharacters = colContactList[i_colContactList].AccountManager.MaximumCharacters;
                            contactArray[i_colContactList].AccountManager.MinimumCharacters = colContactList[i_colContactList].AccountManager.MinimumCharacters;
                            contactArray[i_colContactList].AccountManager.Value = colContactList[i_colContactList].AccountManager.Value;
                            contactArray[i_colContactList].AccountManager.Key = colContactList[i_colContactList].AccountManager.Key;
                            contactArray[i_colContactList].AccountManager.OptionListDefined = colContactList[i_colContactList].AccountManager.OptionListDefined;
                            contactArray[i_colContactList].AccountManager.OptionListExclusive = colContactList[i_colContactList].AccountManager.OptionListExclusive;
                            // Mandatory is copied here as in every block, with no contact-level
                            // check. A contact whose AccountManager is mandatory but empty is
                            // still returned.
                            contactArray[i_colContactList].AccountManager.Mandatory = colContactList[i_colContactList].AccountManager.Mandatory;
                            contactArray[i_colContactList].AccountManager.OptionListId = colContactList[i_colContactList].AccountManager.OptionListId;
                            contactArray[i_colContactList].AccountManager.ResourceId = colContactList[i_colContactList].AccountManager.ResourceId;
                            contactArray[i_colContactList].AccountManager.Modifiable = colContactList[i_colContactList].AccountManager.Modifiable;
                            contactArray[i_colContactList].AccountManager.FieldLabel = colContactList[i_colContactList].AccountManager.FieldLabel;
                            contactArray[i_colContactList].AccountManager.FieldName = colContactList[i_colContactList].AccountManager.FieldName;
                            contactArray[i_colContactList].AccountManager.Tag = colContactList[i_colContactList].AccountManager.Tag;
                            // LeadStatus follows the numeric pattern used by ContactNumber,
                            // copying value bounds rather than character limits.
                            contactArray[i_colContactList].LeadStatus.Value = colContactList[i_colContactList].LeadStatus.Value;
                            // LeadStatus and ContactNumber are the only two blocks with value
                            // bounds, and both are thirteen lines long in the same order. Lining
                            // them up side by side is the quickest way to compare them.
                            contactArray[i_colContactList].LeadStatus.MaximumValue = colContactList[i_colContactList].LeadStatus.MaximumValue;
                            contactArray[i_colContactList].LeadStatus.MinimumValue = colContactList[i_colContactList].LeadStatus.MinimumValue;
                            // After the two bounds, LeadStatus uses the ten shared members in the
                            // same order as every other block, Key first and Tag last.
                            contactArray[i_colContactList].LeadStatus.Key = colContactList[i_colContactList].LeadStatus.Key;
                            contactArray[i_colContactList].LeadStatus.OptionListDefined = colContactList[i_colContactList].LeadStatus.OptionListDefined;
                            contactArray[i_colContactList].LeadStatus.OptionListExclusive = colContactList[i_colContactList].LeadStatus.OptionListExclusive;
                            contactArray[i_colContactList].LeadStatus.Mandatory = colContactList[i_colContactList].LeadStatus.Mandatory;
                            contactArray[i_colContactList].LeadStatus.OptionListId = colContactList[i_colContactList].LeadStatus.OptionListId;
                            contactArray[i_colContactList].LeadStatus.ResourceId = colContactList[i_colContactList].LeadStatus.ResourceId;
                            contactArray[i_colContactList].LeadStatus.Modifiable = colContactList[i_colContactList].LeadStatus.Modifiable;
                            contactArray[i_colContactList].LeadStatus.FieldLabel = colContactList[i_colContactList].LeadStatus.FieldLabel;
                            contactArray[i_colContactList].LeadStatus.FieldName = colContactList[i_colContactList].LeadStatus.FieldName;
                            contactArray[i_colContactList].LeadStatus.Tag = colContactList[i_colContactList].LeadStatus.Tag;
                            // Department and Division are copied after LeadStatus as two more text
                            // fields. They are separate from CompanyName, and nothing here
                            // combines them or checks one against another.
                            contactArray[i_colContactList].Department.MustBeUserOrGroupKey = colContactList[i_colContactList].Department.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Department.MustBeUserKey = colContactList[i_colContactList].Department.MustBeUserKey;
                            contactArray[i_colContactList].Department.MaximumCharacters = colContactList[i_colContactList].Department.MaximumCharacters;
                            contactArray[i_colContactList].Department.MinimumCharacters = colContactList[i_colContactList].Department.MinimumCharacters;
                            contactArray[i_colContactList].Department.Value = colContactList[i_colContactList].Department.Value;
                            contactArray[i_colContactList].Department.Key = colContactList[i_colContactList].Department.Key;
                            contactArray[i_colContactList].Department.OptionListDefined = colContactList[i_colContactList].Department.OptionListDefined;
                            contactArray[i_colContactList].Department.OptionListExclusive = colContactList[i_colContactList].Department.OptionListExclusive;
                            contactArray[i_colContactList].Department.Mandatory = colContactList[i_colContactList].Department.Mandatory;
                            contactArray[i_colContactList].Department.OptionListId = colContactList[i_colContactList].Department.OptionListId;
                            contactArray[i_colContactList].Department.ResourceId = colContactList[i_colContactList].Department.ResourceId;
                            contactArray[i_colContactList].Department.Modifiable = colContactList[i_colContactList].Department.Modifiable;
                            contactArray[i_colContactList].Department.FieldLabel = colContactList[i_colContactList].Department.FieldLabel;
                            contactArray[i_colContactList].Department.FieldName = colContactList[i_colContactList].Department.FieldName;
                            contactArray[i_colContactList].Department.Tag = colContactList[i_colContactList].Department.Tag;
                            // Division is the last contact-level field block. After its Tag the
                            // copy moves into CurrentAddress and its parts.
                            contactArray[i_colContactList].Division.MustBeUserOrGroupKey = colContactList[i_colContactList].Division.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].Division.MustBeUserKey = colContactList[i_colContactList].Division.MustBeUserKey;
                            contactArray[i_colContactList].Division.MaximumCharacters = colContactList[i_colContactList].Division.MaximumCharacters;
                            contactArray[i_colContactList].Division.MinimumCharacters = colContactList[i_colContactList].Division.MinimumCharacters;
                            contactArray[i_colContactList].Division.Value = colContactList[i_colContactList].Division.Value;
                            contactArray[i_colContactList].Division.Key = colContactList[i_colContactList].Division.Key;
                            contactArray[i_colContactList].Division.OptionListDefined = colContactList[i_colContactList].Division.OptionListDefined;
                            contactArray[i_colContactList].Division.OptionListExclusive = colContactList[i_colContactList].Division.OptionListExclusive;
                            contactArray[i_colContactList].Division.Mandatory = colContactList[i_colContactList].Division.Mandatory;
                            contactArray[i_colContactList].Division.OptionListId = colContactList[i_colContactList].Division.OptionListId;
                            contactArray[i_colContactList].Division.ResourceId = colContactList[i_colContactList].Division.ResourceId;
                            contactArray[i_colContactList].Division.Modifiable = colContactList[i_colContactList].Division.Modifiable;
                            contactArray[i_colContactList].Division.FieldLabel = colContactList[i_colContactList].Division.FieldLabel;
                            contactArray[i_colContactList].Division.FieldName = colContactList[i_colContactList].Division.FieldName;
                            contactArray[i_colContactList].Division.Tag = colContactList[i_colContactList].Division.Tag;
                            // The address is copied part by part, from Description through
                            // Country, each with the full text-field member set. The address
                            // object itself is not replaced, so the new Contact's own
                            // CurrentAddress receives these values.
                            contactArray[i_colContactList].CurrentAddress.Description.MustBeUserOrGroupKey = colContactList[i_colContactList].CurrentAddress.Description.MustBeUserOrGroupKey;
                            // Each address line reaches through CurrentAddress on both sides.
                            // Besides the target member noted above, the source item's
                            // CurrentAddress must not be null; otherwise the first of these lines
                            // throws NullReferenceException, which the catch does not handle.
                            contactArray[i_colContactList].CurrentAddress.Description.MustBeUserKey = colContactList[i_colContactList].CurrentAddress.Description.MustBeUserKey;
                            contactArray[i_colContactList].CurrentAddress.Description.MaximumCharacters = colContactList[i_colContactList].CurrentAddress.Description.MaximumCharacters;
                            contactArray[i_colContactList].CurrentAddress.Description.MinimumCharacters = colContactList[i_colContactList].CurrentAddress.Description.MinimumCharacters;
                            contactArray[i_colContactList].CurrentAddress.Description.Value = colContactList[i_colContactList].CurrentAddress.Description.Value;
                            contactArray[i_colContactList].CurrentAddress.Description.Key = colContactList[i_colContactList].CurrentAddress.Description.Key;
                            contactArray[i_colContactList].CurrentAddress.Description.OptionListDefined = colContactList[i_colContactList].CurrentAddress.Description.OptionListDefined;
                            contactArray[i_colContactList].CurrentAddress.Description.OptionListExclusive = colContactList[i_colContactList].CurrentAddress.Description.OptionListExclusive;
                            contactArray[i_colContactList].CurrentAddress.Description.Mandatory = colContactList[i_colContactList].CurrentAddress.Description.Mandatory;
                            contactArray[i_colContactList].CurrentAddress.Description.OptionListId = colContactList[i_colContactList].CurrentAddress.Description.OptionListId;
                            contactArray[i_colContactList].CurrentAddress.Description.ResourceId = colContactList[i_colContactList].CurrentAddress.Description.ResourceId;
                            contactArray[i_colContactList].CurrentAddress.Description.Modifiable = colContactList[i_colContactList].CurrentAddress.Description.Modifiable;
                            contactArray[i_colContactList].CurrentAddress.Description.FieldLabel = colContactList[i_colContactList].CurrentAddress.Description.FieldLabel;
                            contactArray[i_colContactList].CurrentAddress.Description.FieldName = colContactList[i_colContactList].CurrentAddress.Description.FieldName;
                            contactArray[i_colContactList].CurrentAddress.Description.Tag = colContactList[i_colContactList].CurrentAddress.Description.Tag;
                            // AddressLine1 and AddressLine2 are copied as two separate fields and
                            // are not joined. An empty second line passes through as empty.
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.MustBeUserOrGroupKey = colContactList[i_colContactList].CurrentAddress.AddressLine1.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.MustBeUserKey = colContactList[i_colContactList].CurrentAddress.AddressLine1.MustBeUserKey;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.MaximumCharacters = colContactList[i_colContactList].CurrentAddress.AddressLine1.MaximumCharacters;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.MinimumCharacters = colContactList[i_colContactList].CurrentAddress.AddressLine1.MinimumCharacters;
                            // The address line's Value is copied as stored. No line breaks are
                            // added or removed here, so the caller sees the same text the search
                            // produced.
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.Value = colContactList[i_colContactList].CurrentAddress.AddressLine1.Value;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.Key = colContactList[i_colContactList].CurrentAddress.AddressLine1.Key;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.OptionListDefined = colContactList[i_colContactList].CurrentAddress.AddressLine1.OptionListDefined;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.OptionListExclusive = colContactList[i_colContactList].CurrentAddress.AddressLine1.OptionListExclusive;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.Mandatory = colContactList[i_colContactList].CurrentAddress.AddressLine1.Mandatory;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.OptionListId = colContactList[i_colContactList].CurrentAddress.AddressLine1.OptionListId;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.ResourceId = colContactList[i_colContactList].CurrentAddress.AddressLine1.ResourceId;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.Modifiable = colContactList[i_colContactList].CurrentAddress.AddressLine1.Modifiable;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.FieldLabel = colContactList[i_colContactList].CurrentAddress.AddressLine1.FieldLabel;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.FieldName = colContactList[i_colContactList].CurrentAddress.AddressLine1.FieldName;
                            contactArray[i_colContactList].CurrentAddress.AddressLine1.Tag = colContactList[i_colContactList].CurrentAddress.AddressLine1.Tag;
                            // AddressLine2 has its own character limits and flags, read from the
                            // source AddressLine2, and they do not depend on those of
                            // AddressLine1.
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.MustBeUserOrGroupKey = colContactList[i_colContactList].CurrentAddress.AddressLine2.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.MustBeUserKey = colContactList[i_colContactList].CurrentAddress.AddressLine2.MustBeUserKey;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.MaximumCharacters = colContactList[i_colContactList].CurrentAddress.AddressLine2.MaximumCharacters;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.MinimumCharacters = colContactList[i_colContactList].CurrentAddress.AddressLine2.MinimumCharacters;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.Value = colContactList[i_colContactList].CurrentAddress.AddressLine2.Value;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.Key = colContactList[i_colContactList].CurrentAddress.AddressLine2.Key;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.OptionListDefined = colContactList[i_colContactList].CurrentAddress.AddressLine2.OptionListDefined;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.OptionListExclusive = colContactList[i_colContactList].CurrentAddress.AddressLine2.OptionListExclusive;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.Mandatory = colContactList[i_colContactList].CurrentAddress.AddressLine2.Mandatory;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.OptionListId = colContactList[i_colContactList].CurrentAddress.AddressLine2.OptionListId;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.ResourceId = colContactList[i_colContactList].CurrentAddress.AddressLine2.ResourceId;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.Modifiable = colContactList[i_colContactList].CurrentAddress.AddressLine2.Modifiable;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.FieldLabel = colContactList[i_colContactList].CurrentAddress.AddressLine2.FieldLabel;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.FieldName = colContactList[i_colContactList].CurrentAddress.AddressLine2.FieldName;
                            contactArray[i_colContactList].CurrentAddress.AddressLine2.Tag = colContactList[i_colContactList].CurrentAddress.AddressLine2.Tag;
                            // City, StateProvince, ZipCode and Country follow in that order, each
                            // with the same fifteen members as the address lines.
                            contactArray[i_colContactList].CurrentAddress.City.MustBeUserOrGroupKey = colContactList[i_colContactList].CurrentAddress.City.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].CurrentAddress.City.MustBeUserKey = colContactList[i_colContactList].CurrentAddress.City.MustBeUserKey;
                            contactArray[i_colContactList].CurrentAddress.City.MaximumCharacters = colContactList[i_colContactList].CurrentAddress.City.MaximumCharacters;
                            contactArray[i_colContactList].CurrentAddress.City.MinimumCharacters = colContactList[i_colContactList].CurrentAddress.City.MinimumCharacters;
                            contactArray[i_colContactList].CurrentAddress.City.Value = colContactList[i_colContactList].CurrentAddress.City.Value;
                            contactArray[i_colContactList].CurrentAddress.City.Key = colContactList[i_colContactList].CurrentAddress.City.Key;
                            contactArray[i_colContactList].CurrentAddress.City.OptionListDefined = colContactList[i_colContactList].CurrentAddress.City.OptionListDefined;
                            contactArray[i_colContactList].CurrentAddress.City.OptionListExclusive = colContactList[i_colContactList].CurrentAddress.City.OptionListExclusive;
                            contactArray[i_colContactList].CurrentAddress.City.Mandatory = colContactList[i_colContactList].CurrentAddress.City.Mandatory;
                            contactArray[i_colContactList].CurrentAddress.City.OptionListId = colContactList[i_colContactList].CurrentAddress.City.OptionListId;
                            contactArray[i_colContactList].CurrentAddress.City.ResourceId = colContactList[i_colContactList].CurrentAddress.City.ResourceId;
                            contactArray[i_colContactList].CurrentAddress.City.Modifiable = colContactList[i_colContactList].CurrentAddress.City.Modifiable;
                            contactArray[i_colContactList].CurrentAddress.City.FieldLabel = colContactList[i_colContactList].CurrentAddress.City.FieldLabel;
                            contactArray[i_colContactList].CurrentAddress.City.FieldName = colContactList[i_colContactList].CurrentAddress.City.FieldName;
                            contactArray[i_colContactList].CurrentAddress.City.Tag = colContactList[i_colContactList].CurrentAddress.City.Tag;
                            // StateProvince is passed on as text. The method does not look it up
                            // or check it against Country.
                            contactArray[i_colContactList].CurrentAddress.StateProvince.MustBeUserOrGroupKey = colContactList[i_colContactList].CurrentAddress.StateProvince.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.MustBeUserKey = colContactList[i_colContactList].CurrentAddress.StateProvince.MustBeUserKey;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.MaximumCharacters = colContactList[i_colContactList].CurrentAddress.StateProvince.MaximumCharacters;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.MinimumCharacters = colContactList[i_colContactList].CurrentAddress.StateProvince.MinimumCharacters;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.Value = colContactList[i_colContactList].CurrentAddress.StateProvince.Value;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.Key = colContactList[i_colContactList].CurrentAddress.StateProvince.Key;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.OptionListDefined = colContactList[i_colContactList].CurrentAddress.StateProvince.OptionListDefined;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.OptionListExclusive = colContactList[i_colContactList].CurrentAddress.StateProvince.OptionListExclusive;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.Mandatory = colContactList[i_colContactList].CurrentAddress.StateProvince.Mandatory;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.OptionListId = colContactList[i_colContactList].CurrentAddress.StateProvince.OptionListId;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.ResourceId = colContactList[i_colContactList].CurrentAddress.StateProvince.ResourceId;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.Modifiable = colContactList[i_colContactList].CurrentAddress.StateProvince.Modifiable;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.FieldLabel = colContactList[i_colContactList].CurrentAddress.StateProvince.FieldLabel;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.FieldName = colContactList[i_colContactList].CurrentAddress.StateProvince.FieldName;
                            contactArray[i_colContactList].CurrentAddress.StateProvince.Tag = colContactList[i_colContactList].CurrentAddress.StateProvince.Tag;
                            // ZipCode is a text field, so its character limits, not value bounds,
                            // are what get copied. A code with leading zeros keeps them, because
                            // no numeric conversion takes place in this method.
                            contactArray[i_colContactList].CurrentAddress.ZipCode.MustBeUserOrGroupKey = colContactList[i_colContactList].CurrentAddress.ZipCode.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.MustBeUserKey = colContactList[i_colContactList].CurrentAddress.ZipCode.MustBeUserKey;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.MaximumCharacters = colContactList[i_colContactList].CurrentAddress.ZipCode.MaximumCharacters;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.MinimumCharacters = colContactList[i_colContactList].CurrentAddress.ZipCode.MinimumCharacters;
                            // ZipCode.Value goes through untouched, and no format check is made
                            // against Country.
                            contactArray[i_colContactList].CurrentAddress.ZipCode.Value = colContactList[i_colContactList].CurrentAddress.ZipCode.Value;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.Key = colContactList[i_colContactList].CurrentAddress.ZipCode.Key;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.OptionListDefined = colContactList[i_colContactList].CurrentAddress.ZipCode.OptionListDefined;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.OptionListExclusive = colContactList[i_colContactList].CurrentAddress.ZipCode.OptionListExclusive;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.Mandatory = colContactList[i_colContactList].CurrentAddress.ZipCode.Mandatory;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.OptionListId = colContactList[i_colContactList].CurrentAddress.ZipCode.OptionListId;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.ResourceId = colContactList[i_colContactList].CurrentAddress.ZipCode.ResourceId;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.Modifiable = colContactList[i_colContactList].CurrentAddress.ZipCode.Modifiable;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.FieldLabel = colContactList[i_colContactList].CurrentAddress.ZipCode.FieldLabel;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.FieldName = colContactList[i_colContactList].CurrentAddress.ZipCode.FieldName;
                            contactArray[i_colContactList].CurrentAddress.ZipCode.Tag = colContactList[i_colContactList].CurrentAddress.ZipCode.Tag;
                            // Country is the last address part. After its Tag line come the
                            // address-level members rather than another field block.
                            contactArray[i_colContactList].CurrentAddress.Country.MustBeUserOrGroupKey = colContactList[i_colContactList].CurrentAddress.Country.MustBeUserOrGroupKey;
                            contactArray[i_colContactList].CurrentAddress.Country.MustBeUserKey = colContactList[i_colContactList].CurrentAddress.Country.MustBeUserKey;
                            contactArray[i_colContactList].CurrentAddress.Country.MaximumCharacters = colContactList[i_colContactList].CurrentAddress.Country.MaximumCharacters;
                            contactArray[i_colContactList].CurrentAddress.Country.MinimumCharacters = colContactList[i_colContactList].CurrentAddress.Country.MinimumCharacters;
                            contactArray[i_colContactList].CurrentAddress.Country.Value = colContactList[i_colContactList].CurrentAddress.Country.Value;
                            contactArray[i_colContactList].CurrentAddress.Country.Key = colContactList[i_colContactList].CurrentAddress.Country.Key;
                            contactArray[i_colContactList].CurrentAddress.Country.OptionListDefined = colContactList[i_colContactList].CurrentAddress.Country.OptionListDefined;
                            contactArray[i_colContactList].CurrentAddress.Country.OptionListExclusive = colContactList[i_colContactList].CurrentAddress.Country.OptionListExclusive;
                            contactArray[i_colContactList].CurrentAddress.Country.Mandatory = colContactList[i_colContactList].CurrentAddress.Country.Mandatory;
                            contactArray[i_colContactList].CurrentAddress.Country.OptionListId = colContactList[i_colContactList].CurrentAddress.Country.OptionListId;
                            contactArray[i_colContactList].CurrentAddress.Country.ResourceId = colContactList[i_colContactList].CurrentAddress.Country.ResourceId;
                            contactArray[i_colContactList].CurrentAddress.Country.Modifiable = colContactList[i_colContactList].CurrentAddress.Country.Modifiable;
                            contactArray[i_colContactList].CurrentAddress.Country.FieldLabel = colContactList[i_colContactList].CurrentAddress.Country.FieldLabel;
                            contactArray[i_colContactList].CurrentAddress.Country.FieldName = colContactList[i_colContactList].CurrentAddress.Country.FieldName;
                            contactArray[i_colContactList].CurrentAddress.Country.Tag = colContactList[i_colContactList].CurrentAddress.Country.Tag;
                            // Besides its parts, the address carries its own OwnerAddressBook and
                            // Key, which are copied after the parts.
                            contactArray[i_colContactList].CurrentAddress.OwnerAddressBook = colContactList[i_colContactList].CurrentAddress.OwnerAddressBook;
                            // The address Key is copied separately from the contact's own Key at
                            // the end. The two come from different source members, and this method
                            // makes no check that they relate.
                            contactArray[i_colContactList].CurrentAddress.Key = colContactList[i_colContactList].CurrentAddress.Key;
                            // The contact-level members follow all the field blocks: the
                            // partner-field flag, the owning address book and the record Key.
                            contactArray[i_colContactList].IsPartnerFieldMandatory = colContactList[i_colContactList].IsPartnerFieldMandatory;
                            // The contact's OwnerAddressBook is copied next to the address's own
                            // OwnerAddressBook set above. The two come from different source
                            // members and are not compared here.
                            contactArray[i_colContactList].OwnerAddressBook = colContactList[i_colContactList].OwnerAddressBook;
                            // The record Key is the last value set for each contact. A contact
                            // interrupted before this line by an exception has no Key copied.
                            contactArray[i_colContactList].Key = colContactList[i_colContactList].Key;
                        }
                    }
                }
            }
        }
        catch (MxException eMxException)
        {
            // Only MxException is turned into a result here. The message and detail are copied
            // from the exception into a new ErrorMessage so that callers receive them as data
            // instead of as a fault.
            bRet = false;
            // A new ErrorMessage is created only in this branch. A non-null errMsg therefore
            // always goes with a false result, and a null errMsg always goes with true.
            errMsg = new ErrorMessage();
            // The detail is set before the message. Both come from the same exception, so their
            // order has no effect on the result.
            errMsg.Detail = eMxException.ErrorDetail;
            // The text is read from the exception's ErrorMessage and ErrorDetail members rather
            // than from its Message property, so the caller receives the two texts the MxException
            // itself carries.
            errMsg.Message = eMxException.ErrorMessage;
        }
        // A single return is reached both after success and after a handled MxException. In the
        // failure case ReturnValue may still hold a partially filled array, so callers should
        // check this result before reading it.
        return bRet;
    }
    #endregion
}
