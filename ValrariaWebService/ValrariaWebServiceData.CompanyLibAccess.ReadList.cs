/*
 * Exposes a web method that reads the company library entries under one folder through the data
 * layer and rebuilds each entry as the web service's own types. The call gets an
 * AddressBookMaster, creates a CompanyLibAccess from the caller's login string, reads a
 * CompanyLibInfoList, then walks it once. For each entry it picks a copy routine by the entry's
 * exact runtime type: folders and documents get their own service types, and any other non-null
 * entry becomes a plain CompanyLibInfo. A Valraria.Data.MxException from the data layer becomes a
 * false result plus a filled ErrorMessage rather than leaving the method.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
	
    /// <summary>
    /// Web method that lists the company library under parentFolderKey, optionally filtered by
    /// searchString, and copies each entry into this service's own CompanyLibInfo types. The
    /// unqualified type names here resolve to the service's own classes, not the Valraria.Data
    /// ones, which are always written fully qualified. Returns true with errMsg null on success, or
    /// false with errMsg filled when the data layer raises an MxException.
    /// </summary>
    [WebMethod]
    public bool CompanyLibAccessReadList(string sLoginString, string parentFolderKey, string searchString, 
        ref CompanyLibInfo[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and is set to false only in the MxException handler. The method therefore
        // reports success whenever the read and every copy finish without that exception, and an
        // empty list still returns true with a zero-length array.
        bool boolReturn = true;
        // The try covers both the read and the whole copy loop. Only Valraria.Data.MxException is
        // caught, so any other exception raised here, including one thrown while copying a member,
        // propagates out of the web method.
        try
        {
	    // errMsg is an out parameter and must be assigned on every path. Clearing it first means a
	    // successful call always hands back null, and the catch block replaces it on failure.
	    errMsg = null;
            // The AddressBookMaster is requested on each call and used only to create the access
            // object on the next line.
            AddressBookMaster data = GetAddressBookMaster();
            // The access object is created from sLoginString, so the read that follows goes
            // through an object built for this caller's login string.
            CompanyLibAccess access = data.CreateCompanyLibAccess(sLoginString);
            // This is set before ReadList so the setting is already in place for that read;
            // changing the order would apply it only after the list had been fetched.
            access.PopulateFieldLabels = false;
	    // parentFolderKey and searchString are passed through untouched, so any handling of null
	    // or empty values is left to ReadList. If an MxException is thrown here, the caller's
	    // ReturnValue is left as it was passed in, because it is replaced only on the next line.
	    CompanyLibInfoList list = access.ReadList(parentFolderKey, searchString);

	    // The output array is sized to list.Count, and index i in the output always matches index
	    // i in the list, so entries keep the data layer's order. Example: a list of five entries
	    // yields a five-slot array even if some of those entries are null.
	    ReturnValue = new CompanyLibInfo[list.Count];

	    // Each entry goes down exactly one of four branches: null, exact folder type, exact
	    // document type, or anything else. Example: a list holding [null, folder, document]
	    // becomes [null, service CompanyLibFolderInfo, service CompanyLibDocInfo].
	    for (int i = 0; i < list.Count; i++) {
		    // The null check comes first because the later branches call list[i].GetType(), which
		    // would throw on a null entry.
		    if (list[i] == null) {
			    // Null entries stay null in the result instead of being turned into empty service
			    // objects, so the caller must allow for null slots.
			    ReturnValue[i] = null;
		    }else if (list[i].GetType() == typeof(Valraria.Data.CompanyLibFolderInfo)) {
			    // This branch is reached only when GetType() equals
			    // Valraria.Data.CompanyLibFolderInfo exactly. An is or as test would also match
			    // subclasses, but an exact comparison sends a subclass of the folder type to the
			    // final branch instead. Storing the new object in a CompanyLibInfo slot compiles
			    // only because the service's CompanyLibFolderInfo derives from its CompanyLibInfo,
			    // so the as casts on the following lines cannot yield null. Name is filled member
			    // by member rather than assigned, so the new instance must already hold a Name
			    // object.
			    ReturnValue[i] = new CompanyLibFolderInfo();
			    (ReturnValue[i] as CompanyLibFolderInfo).m_DataType = (list[i] as Valraria.Data.CompanyLibFolderInfo).m_DataType;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.MustBeUserOrGroupKey = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.MustBeUserOrGroupKey;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.MustBeUserKey = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.MustBeUserKey;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.MaximumCharacters = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.MaximumCharacters;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.MinimumCharacters = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.MinimumCharacters;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.Value = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.Value;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.Key = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.Key;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.OptionListDefined = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.OptionListDefined;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.OptionListExclusive = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.OptionListExclusive;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.Mandatory = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.Mandatory;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.OptionListId = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.OptionListId;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.ResourceId = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.ResourceId;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.Modifiable = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.Modifiable;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.FieldLabel = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.FieldLabel;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.FieldName = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.FieldName;
			    (ReturnValue[i] as CompanyLibFolderInfo).Name.Tag = (list[i] as Valraria.Data.CompanyLibFolderInfo).Name.Tag;
			    (ReturnValue[i] as CompanyLibFolderInfo).ParentFolder = (list[i] as Valraria.Data.CompanyLibFolderInfo).ParentFolder;
			    (ReturnValue[i] as CompanyLibFolderInfo).DataType = (list[i] as Valraria.Data.CompanyLibFolderInfo).DataType;
			    (ReturnValue[i] as CompanyLibFolderInfo).OwnerAddressBook = (list[i] as Valraria.Data.CompanyLibFolderInfo).OwnerAddressBook;
			    (ReturnValue[i] as CompanyLibFolderInfo).Key = (list[i] as Valraria.Data.CompanyLibFolderInfo).Key;

		    }else if (list[i].GetType() == typeof(Valraria.Data.CompanyLibDocInfo)) {
			    // This branch is reached only when the runtime type is exactly
			    // Valraria.Data.CompanyLibDocInfo. The copy runs in groups: the text fields Owner,
			    // Creator, Category, Description and OleDocType with their character limits and
			    // user-key flags; the date fields CreationDate and LastAccessDate with separate
			    // date and time values and a NullPossible flag; Size with its minimum and maximum
			    // values; then the inherited Name, ParentFolder, DataType, OwnerAddressBook and
			    // Key. The three date patterns are read from static Valraria.Data.MxDateTime
			    // members rather than from the entry, so every document gets the same patterns.
			    ReturnValue[i] = new CompanyLibDocInfo();
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.MustBeUserOrGroupKey = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.MustBeUserOrGroupKey;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.MustBeUserKey = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.MustBeUserKey;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.MaximumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.MaximumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.MinimumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.MinimumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.Value = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.Value;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.Key = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.Key;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.OptionListDefined = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.OptionListDefined;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.OptionListExclusive = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.OptionListExclusive;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.Mandatory = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.Mandatory;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.OptionListId = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.OptionListId;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.ResourceId = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.ResourceId;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.Modifiable = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.Modifiable;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.FieldLabel = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.FieldLabel;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.FieldName = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.FieldName;
			    (ReturnValue[i] as CompanyLibDocInfo).Owner.Tag = (list[i] as Valraria.Data.CompanyLibDocInfo).Owner.Tag;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.MustBeUserOrGroupKey = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.MustBeUserOrGroupKey;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.MustBeUserKey = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.MustBeUserKey;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.MaximumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.MaximumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.MinimumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.MinimumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.Value = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.Value;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.Key = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.Key;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.OptionListDefined = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.OptionListDefined;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.OptionListExclusive = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.OptionListExclusive;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.Mandatory = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.Mandatory;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.OptionListId = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.OptionListId;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.ResourceId = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.ResourceId;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.Modifiable = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.Modifiable;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.FieldLabel = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.FieldLabel;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.FieldName = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.FieldName;
			    (ReturnValue[i] as CompanyLibDocInfo).Creator.Tag = (list[i] as Valraria.Data.CompanyLibDocInfo).Creator.Tag;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.MustBeUserOrGroupKey = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.MustBeUserOrGroupKey;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.MustBeUserKey = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.MustBeUserKey;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.MaximumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.MaximumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.MinimumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.MinimumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.Value = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.Value;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.Key = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.Key;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.OptionListDefined = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.OptionListDefined;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.OptionListExclusive = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.OptionListExclusive;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.Mandatory = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.Mandatory;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.OptionListId = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.OptionListId;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.ResourceId = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.ResourceId;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.Modifiable = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.Modifiable;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.FieldLabel = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.FieldLabel;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.FieldName = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.FieldName;
			    (ReturnValue[i] as CompanyLibDocInfo).Category.Tag = (list[i] as Valraria.Data.CompanyLibDocInfo).Category.Tag;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.MustBeUserOrGroupKey = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.MustBeUserOrGroupKey;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.MustBeUserKey = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.MustBeUserKey;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.MaximumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.MaximumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.MinimumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.MinimumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.Value = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.Value;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.Key = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.Key;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.OptionListDefined = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.OptionListDefined;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.OptionListExclusive = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.OptionListExclusive;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.Mandatory = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.Mandatory;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.OptionListId = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.OptionListId;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.ResourceId = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.ResourceId;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.Modifiable = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.Modifiable;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.FieldLabel = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.FieldLabel;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.FieldName = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.FieldName;
			    (ReturnValue[i] as CompanyLibDocInfo).Description.Tag = (list[i] as Valraria.Data.CompanyLibDocInfo).Description.Tag;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.MustBeUserOrGroupKey = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.MustBeUserOrGroupKey;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.MustBeUserKey = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.MustBeUserKey;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.MaximumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.MaximumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.MinimumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.MinimumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.Value = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.Value;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.Key = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.Key;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.OptionListDefined = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.OptionListDefined;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.OptionListExclusive = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.OptionListExclusive;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.Mandatory = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.Mandatory;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.OptionListId = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.OptionListId;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.ResourceId = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.ResourceId;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.Modifiable = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.Modifiable;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.FieldLabel = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.FieldLabel;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.FieldName = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.FieldName;
			    (ReturnValue[i] as CompanyLibDocInfo).OleDocType.Tag = (list[i] as Valraria.Data.CompanyLibDocInfo).OleDocType.Tag;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.Modifiable = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.Modifiable;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.NullPossible = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.NullPossible;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.TimeValue = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.TimeValue;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.DateValue = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.DateValue;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.Value = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.Value;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.Key = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.Key;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.OptionListDefined = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.OptionListDefined;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.OptionListExclusive = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.OptionListExclusive;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.Mandatory = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.Mandatory;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.OptionListId = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.OptionListId;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.ResourceId = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.ResourceId;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.FieldLabel = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.FieldLabel;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.FieldName = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.FieldName;
			    (ReturnValue[i] as CompanyLibDocInfo).CreationDate.Tag = (list[i] as Valraria.Data.CompanyLibDocInfo).CreationDate.Tag;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.Modifiable = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Modifiable;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.NullPossible = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.NullPossible;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.TimeValue = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.TimeValue;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.DateValue = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.DateValue;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.Value = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Value;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.Key = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Key;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.OptionListDefined = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.OptionListDefined;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.OptionListExclusive = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.OptionListExclusive;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.Mandatory = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Mandatory;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.OptionListId = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.OptionListId;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.ResourceId = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.ResourceId;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.FieldLabel = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.FieldLabel;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.FieldName = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.FieldName;
			    (ReturnValue[i] as CompanyLibDocInfo).LastAccessDate.Tag = (list[i] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Tag;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.Value = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.Value;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.MaximumValue = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.MaximumValue;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.MinimumValue = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.MinimumValue;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.Key = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.Key;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.OptionListDefined = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.OptionListDefined;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.OptionListExclusive = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.OptionListExclusive;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.Mandatory = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.Mandatory;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.OptionListId = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.OptionListId;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.ResourceId = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.ResourceId;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.Modifiable = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.Modifiable;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.FieldLabel = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.FieldLabel;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.FieldName = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.FieldName;
			    (ReturnValue[i] as CompanyLibDocInfo).Size.Tag = (list[i] as Valraria.Data.CompanyLibDocInfo).Size.Tag;
			    (ReturnValue[i] as CompanyLibDocInfo).m_DataType = (list[i] as Valraria.Data.CompanyLibDocInfo).m_DataType;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.MustBeUserOrGroupKey = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.MustBeUserOrGroupKey;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.MustBeUserKey = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.MustBeUserKey;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.MaximumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.MaximumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.MinimumCharacters = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.MinimumCharacters;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.Value = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.Value;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.Key = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.Key;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.OptionListDefined = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.OptionListDefined;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.OptionListExclusive = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.OptionListExclusive;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.Mandatory = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.Mandatory;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.OptionListId = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.OptionListId;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.ResourceId = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.ResourceId;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.Modifiable = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.Modifiable;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.FieldLabel = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.FieldLabel;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.FieldName = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.FieldName;
			    (ReturnValue[i] as CompanyLibDocInfo).Name.Tag = (list[i] as Valraria.Data.CompanyLibDocInfo).Name.Tag;
			    (ReturnValue[i] as CompanyLibDocInfo).ParentFolder = (list[i] as Valraria.Data.CompanyLibDocInfo).ParentFolder;
			    (ReturnValue[i] as CompanyLibDocInfo).DataType = (list[i] as Valraria.Data.CompanyLibDocInfo).DataType;
			    (ReturnValue[i] as CompanyLibDocInfo).OwnerAddressBook = (list[i] as Valraria.Data.CompanyLibDocInfo).OwnerAddressBook;
			    (ReturnValue[i] as CompanyLibDocInfo).Key = (list[i] as Valraria.Data.CompanyLibDocInfo).Key;

		    } else {
			    // This is the fallback for any non-null entry whose type is neither exact match,
			    // including subclasses of the folder or document types. Only members on the base
			    // type are copied here, so any values specific to a subclass are not carried into
			    // the result.
			    ReturnValue[i] = new CompanyLibInfo();
			    // list[i] is used directly without a cast because every member read in this branch
			    // is declared on the Valraria.Data base type.
			    ReturnValue[i].m_DataType = list[i].m_DataType;
			    // Name is written field by field instead of replaced, so it keeps the service's
			    // own field type while taking each setting from the data-layer field. As in the
			    // other branches, this relies on the new CompanyLibInfo already holding a Name
			    // object.
			    ReturnValue[i].Name.MustBeUserOrGroupKey = list[i].Name.MustBeUserOrGroupKey;
			    ReturnValue[i].Name.MustBeUserKey = list[i].Name.MustBeUserKey;
			    ReturnValue[i].Name.MaximumCharacters = list[i].Name.MaximumCharacters;
			    ReturnValue[i].Name.MinimumCharacters = list[i].Name.MinimumCharacters;
			    // Value and Key are copied together, so the result carries both the displayed text
			    // and the key the data layer holds for this field.
			    ReturnValue[i].Name.Value = list[i].Name.Value;
			    ReturnValue[i].Name.Key = list[i].Name.Key;
			    ReturnValue[i].Name.OptionListDefined = list[i].Name.OptionListDefined;
			    ReturnValue[i].Name.OptionListExclusive = list[i].Name.OptionListExclusive;
			    ReturnValue[i].Name.Mandatory = list[i].Name.Mandatory;
			    ReturnValue[i].Name.OptionListId = list[i].Name.OptionListId;
			    ReturnValue[i].Name.ResourceId = list[i].Name.ResourceId;
			    ReturnValue[i].Name.Modifiable = list[i].Name.Modifiable;
			    // FieldLabel is copied even though PopulateFieldLabels was set to false before the
			    // read, so it carries whatever value the data layer left in it.
			    ReturnValue[i].Name.FieldLabel = list[i].Name.FieldLabel;
			    ReturnValue[i].Name.FieldName = list[i].Name.FieldName;
			    ReturnValue[i].Name.Tag = list[i].Name.Tag;
			    // Only this fallback branch sets these two members, and it reads them from static
			    // members of the data-layer CompanyLibInfo rather than from list[i]. Every
			    // fallback entry therefore gets the same pair, while folder and document results
			    // do not have them set in this method.
			    ReturnValue[i].EntityType_CompanyLibFolder = Valraria.Data.CompanyLibInfo.EntityType_CompanyLibFolder;
			    ReturnValue[i].CompanyRecord_Type = Valraria.Data.CompanyLibInfo.CompanyRecord_Type;
			    // ParentFolder, DataType, OwnerAddressBook and Key are plain assignments. For any
			    // of them that is a reference type, the result refers to the same object as the
			    // data-layer entry.
			    ReturnValue[i].ParentFolder = list[i].ParentFolder;
			    ReturnValue[i].DataType = list[i].DataType;
			    ReturnValue[i].OwnerAddressBook = list[i].OwnerAddressBook;
			    // Key is copied last in all three copying branches, after the nested field
			    // settings, so each kind of entry ends with the same set of base members.
			    ReturnValue[i].Key = list[i].Key;
		    }
	    }
        }
        catch (Valraria.Data.MxException error)
        {
            // This handler can be reached from anywhere in the try, including partway through the
            // copy loop. ReturnValue is not reset here, so if the exception comes after the array
            // was created, the caller still receives that new array, with slots from the failing
            // one onward not fully copied.
            boolReturn = false;
            // A new ErrorMessage is created for each failure; the success path never builds one,
            // which keeps the null-on-success rule set earlier.
            errMsg = new ErrorMessage();
            // Only the exception's ErrorDetail and ErrorMessage texts are passed to the caller; no
            // other part of the exception is carried in the result.
            errMsg.Detail = error.ErrorDetail;
            errMsg.Message = error.ErrorMessage;

        }

        // The boolean is the only success signal. True means ReturnValue holds the converted list
        // and errMsg is null. False means an MxException was caught and errMsg holds its message
        // and detail.
        return boolReturn;

    }
}
