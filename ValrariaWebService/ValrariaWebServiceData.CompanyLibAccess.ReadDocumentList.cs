/*
 * Exposes a listing of the items under one folder key as an ASP.NET web method. It gets an access
 * object for the caller's login string, reads the item list, and rebuilds every entry as a new
 * object before handing the array back through the ref parameter. Each entry goes down one of
 * three copy paths, chosen by its exact runtime type (folder, document or plain item), and each
 * path sets the target's properties one by one from the source. The bool return says whether the
 * call got through, and errMsg carries the detail when an MxException stopped it. The steps must
 * run in order: the access object is created and configured before the read, and the result array
 * is sized from the list before the loop fills it.
 */
using System;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    // Forwards a call to the component and populates the output parameters.
    [WebMethod()]
    public bool CompanyLibAccessReadDocumentList(System.String sLoginString, System.String parentFolderKey, ref CompanyLibInfo[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler sets it to false. Any path that
        // leaves the try normally therefore reports true, including an empty listing.
        bool blnReturn = true;

        // An out parameter must be assigned on every path before the method returns. Setting it
        // here first means a successful call hands the client a null error, and the handler below
        // is the only place that replaces it.
        errMsg = null;

        // Only MxException is caught below. Anything else thrown in this block, such as a
        // NullReferenceException from a copy step, leaves this method as an exception instead of a
        // false return.
        try
        {
            // Its result is used only to create the access object on the next line; nothing else
            // in this method touches the master.
            AddressBookMaster masterAb = GetAddressBookMaster();

            // The login string goes from the client to CreateCompanyLibAccess unchanged, and
            // nothing in this method checks it first. If this call throws an MxException,
            // ReturnValue is never reassigned, so it keeps whatever the caller sent by ref.
            CompanyLibAccess companyLibAccessObject = masterAb.CreateCompanyLibAccess(sLoginString);
            // The flag is set on this access object before ReadDocumentList runs, so it is in
            // effect for that read. Moving it after the read would leave the read with the
            // object's prior setting.
            companyLibAccessObject.PopulateFieldLabels = false;

            // parentFolderKey is passed through unchanged. From here on the returned list is only
            // read, through Count and the indexer, and never modified.
            CompanyLibInfoList CompanyLibInfoListByRef = companyLibAccessObject.ReadDocumentList(parentFolderKey);

            // The new array replaces whatever the caller passed by ref, and its length matches the
            // list one to one, so slot i always describes item i of the list. For a list [folder,
            // null, document], the client gets a three-slot array holding a new folder object,
            // null and a new document object. A list with Count zero yields an empty array and a
            // true return.
            ReturnValue = new CompanyLibInfo[CompanyLibInfoListByRef.Count];

            // Each pass picks a copy path for one entry: a null check first, then exact type
            // comparison. GetType() == typeof(...) matches only that exact class. An object of a
            // class derived from the folder or document type is therefore not caught by those
            // branches; it falls to the last one, where only the base fields are copied.
            for (int count = 0; count < CompanyLibInfoListByRef.Count; count++)
            {
                // Checked first because the branches below call GetType() on the entry, which
                // would throw a NullReferenceException on a null element.
                if (null == CompanyLibInfoListByRef[count])
                {
                    // Keeps the slot null instead of skipping it, so positions stay aligned with
                    // the source list. The array was just created, so this only restates the
                    // default null, but it makes the case explicit.
                    ReturnValue[count] = null;
                }
                else if (CompanyLibInfoListByRef[count].GetType() == typeof(Valraria.Data.CompanyLibFolderInfo))
                {
                    // Casting once into a local avoids repeating the cast in every assignment
                    // below. The exact type was just confirmed, so the as cast cannot yield null
                    // here.
                    var folder = CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibFolderInfo;
                    // The new folder object must already have its Name member created, because the
                    // lines below assign straight into properties of Name. If the constructor left
                    // Name null, the first such line would throw a NullReferenceException, which
                    // the MxException handler does not catch. This branch copies m_DataType, the
                    // fifteen Name properties, ParentFolder, DataType, OwnerAddressBook and Key.
                    // EntityType_CompanyLibFolder and CompanyRecord_Type, which the last branch
                    // sets, are not set here.
                    ReturnValue[count] = new CompanyLibFolderInfo();

                    (ReturnValue[count] as CompanyLibFolderInfo).m_DataType = folder.m_DataType;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.MustBeUserOrGroupKey = folder.Name.MustBeUserOrGroupKey;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.MustBeUserKey = folder.Name.MustBeUserKey;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.MaximumCharacters = folder.Name.MaximumCharacters;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.MinimumCharacters = folder.Name.MinimumCharacters;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.Value = folder.Name.Value;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.Key = folder.Name.Key;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.OptionListDefined = folder.Name.OptionListDefined;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.OptionListExclusive = folder.Name.OptionListExclusive;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.Mandatory = folder.Name.Mandatory;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.OptionListId = folder.Name.OptionListId;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.ResourceId = folder.Name.ResourceId;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.Modifiable = folder.Name.Modifiable;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.FieldLabel = folder.Name.FieldLabel;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.FieldName = folder.Name.FieldName;
                    (ReturnValue[count] as CompanyLibFolderInfo).Name.Tag = folder.Name.Tag;
                    (ReturnValue[count] as CompanyLibFolderInfo).ParentFolder = folder.ParentFolder;
                    (ReturnValue[count] as CompanyLibFolderInfo).DataType = folder.DataType;
                    (ReturnValue[count] as CompanyLibFolderInfo).OwnerAddressBook = folder.OwnerAddressBook;
                    (ReturnValue[count] as CompanyLibFolderInfo).Key = folder.Key;
                }
                else if (CompanyLibInfoListByRef[count].GetType() == typeof(Valraria.Data.CompanyLibDocInfo))
                {
                    // Document entries get the fullest copy, and this again relies on the
                    // constructor having created every sub-object assigned into. Owner, Creator,
                    // Category, Description and OleDocType each take the same fifteen properties
                    // as Name. CreationDate and LastAccessDate take their value, date and time
                    // parts, NullPossible and common settings; their three pattern properties come
                    // from static MxDateTime members, not the entry. Size takes Value,
                    // MaximumValue and MinimumValue. The base fields come last.
                    ReturnValue[count] = new CompanyLibDocInfo();

                    (ReturnValue[count] as CompanyLibDocInfo).Owner.MustBeUserOrGroupKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.MustBeUserOrGroupKey;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.MustBeUserKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.MustBeUserKey;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.MaximumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.MaximumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.MinimumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.MinimumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.Value = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.Value;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.Key = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.Key;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.OptionListDefined = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.OptionListDefined;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.OptionListExclusive = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.OptionListExclusive;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.Mandatory = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.Mandatory;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.OptionListId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.OptionListId;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.ResourceId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.ResourceId;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.Modifiable = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.Modifiable;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.FieldLabel = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.FieldLabel;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.FieldName = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.FieldName;
                    (ReturnValue[count] as CompanyLibDocInfo).Owner.Tag = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Owner.Tag;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.MustBeUserOrGroupKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.MustBeUserOrGroupKey;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.MustBeUserKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.MustBeUserKey;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.MaximumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.MaximumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.MinimumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.MinimumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.Value = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.Value;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.Key = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.Key;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.OptionListDefined = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.OptionListDefined;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.OptionListExclusive = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.OptionListExclusive;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.Mandatory = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.Mandatory;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.OptionListId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.OptionListId;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.ResourceId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.ResourceId;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.Modifiable = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.Modifiable;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.FieldLabel = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.FieldLabel;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.FieldName = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.FieldName;
                    (ReturnValue[count] as CompanyLibDocInfo).Creator.Tag = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Creator.Tag;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.MustBeUserOrGroupKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.MustBeUserOrGroupKey;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.MustBeUserKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.MustBeUserKey;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.MaximumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.MaximumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.MinimumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.MinimumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.Value = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.Value;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.Key = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.Key;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.OptionListDefined = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.OptionListDefined;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.OptionListExclusive = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.OptionListExclusive;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.Mandatory = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.Mandatory;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.OptionListId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.OptionListId;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.ResourceId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.ResourceId;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.Modifiable = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.Modifiable;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.FieldLabel = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.FieldLabel;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.FieldName = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.FieldName;
                    (ReturnValue[count] as CompanyLibDocInfo).Category.Tag = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Category.Tag;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.MustBeUserOrGroupKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.MustBeUserOrGroupKey;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.MustBeUserKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.MustBeUserKey;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.MaximumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.MaximumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.MinimumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.MinimumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.Value = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.Value;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.Key = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.Key;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.OptionListDefined = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.OptionListDefined;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.OptionListExclusive = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.OptionListExclusive;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.Mandatory = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.Mandatory;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.OptionListId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.OptionListId;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.ResourceId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.ResourceId;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.Modifiable = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.Modifiable;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.FieldLabel = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.FieldLabel;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.FieldName = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.FieldName;
                    (ReturnValue[count] as CompanyLibDocInfo).Description.Tag = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Description.Tag;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.MustBeUserOrGroupKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.MustBeUserOrGroupKey;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.MustBeUserKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.MustBeUserKey;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.MaximumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.MaximumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.MinimumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.MinimumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.Value = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.Value;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.Key = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.Key;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.OptionListDefined = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.OptionListDefined;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.OptionListExclusive = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.OptionListExclusive;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.Mandatory = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.Mandatory;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.OptionListId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.OptionListId;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.ResourceId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.ResourceId;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.Modifiable = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.Modifiable;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.FieldLabel = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.FieldLabel;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.FieldName = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.FieldName;
                    (ReturnValue[count] as CompanyLibDocInfo).OleDocType.Tag = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OleDocType.Tag;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.Modifiable = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.Modifiable;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.NullPossible = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.NullPossible;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.TimeValue = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.TimeValue;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.DateValue = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.DateValue;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.Value = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.Value;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.Key = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.Key;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.OptionListDefined = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.OptionListDefined;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.OptionListExclusive = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.OptionListExclusive;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.Mandatory = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.Mandatory;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.OptionListId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.OptionListId;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.ResourceId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.ResourceId;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.FieldLabel = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.FieldLabel;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.FieldName = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.FieldName;
                    (ReturnValue[count] as CompanyLibDocInfo).CreationDate.Tag = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).CreationDate.Tag;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.Modifiable = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Modifiable;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.NullPossible = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.NullPossible;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.TimeValue = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.TimeValue;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.DateValue = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.DateValue;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.Value = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Value;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.Key = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Key;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.OptionListDefined = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.OptionListDefined;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.OptionListExclusive = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.OptionListExclusive;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.Mandatory = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Mandatory;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.OptionListId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.OptionListId;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.ResourceId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.ResourceId;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.FieldLabel = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.FieldLabel;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.FieldName = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.FieldName;
                    (ReturnValue[count] as CompanyLibDocInfo).LastAccessDate.Tag = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).LastAccessDate.Tag;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.Value = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.Value;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.MaximumValue = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.MaximumValue;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.MinimumValue = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.MinimumValue;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.Key = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.Key;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.OptionListDefined = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.OptionListDefined;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.OptionListExclusive = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.OptionListExclusive;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.Mandatory = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.Mandatory;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.OptionListId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.OptionListId;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.ResourceId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.ResourceId;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.Modifiable = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.Modifiable;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.FieldLabel = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.FieldLabel;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.FieldName = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.FieldName;
                    (ReturnValue[count] as CompanyLibDocInfo).Size.Tag = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Size.Tag;
                    (ReturnValue[count] as CompanyLibDocInfo).m_DataType = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).m_DataType;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.MustBeUserOrGroupKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.MustBeUserOrGroupKey;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.MustBeUserKey = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.MustBeUserKey;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.MaximumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.MaximumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.MinimumCharacters = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.MinimumCharacters;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.Value = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.Value;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.Key = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.Key;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.OptionListDefined = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.OptionListDefined;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.OptionListExclusive = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.OptionListExclusive;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.Mandatory = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.Mandatory;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.OptionListId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.OptionListId;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.ResourceId = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.ResourceId;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.Modifiable = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.Modifiable;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.FieldLabel = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.FieldLabel;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.FieldName = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.FieldName;
                    (ReturnValue[count] as CompanyLibDocInfo).Name.Tag = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Name.Tag;
                    (ReturnValue[count] as CompanyLibDocInfo).ParentFolder = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).ParentFolder;
                    (ReturnValue[count] as CompanyLibDocInfo).DataType = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).DataType;
                    (ReturnValue[count] as CompanyLibDocInfo).OwnerAddressBook = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).OwnerAddressBook;
                    (ReturnValue[count] as CompanyLibDocInfo).Key = (CompanyLibInfoListByRef[count] as Valraria.Data.CompanyLibDocInfo).Key;
                }
                else
                {
                    // Reached for any non-null entry whose exact type is neither the folder nor
                    // the document class. That includes the base class itself and any other
                    // derived class. Such entries keep only the fields copied below, whatever else
                    // their runtime type carried.
                    ReturnValue[count] = new CompanyLibInfo();
                    // The raw m_DataType member is copied here and the DataType property further
                    // down, as in the other two branches, so both reach the result.
                    ReturnValue[count].m_DataType = CompanyLibInfoListByRef[count].m_DataType;
                    // The Name copy starts here. Like the folder branch, it assumes the new object
                    // created Name. Each branch lists the fifteen Name properties by hand, so a
                    // property added to that type has to be added to all three branches to reach
                    // the client.
                    ReturnValue[count].Name.MustBeUserOrGroupKey = CompanyLibInfoListByRef[count].Name.MustBeUserOrGroupKey;
                    ReturnValue[count].Name.MustBeUserKey = CompanyLibInfoListByRef[count].Name.MustBeUserKey;
                    ReturnValue[count].Name.MaximumCharacters = CompanyLibInfoListByRef[count].Name.MaximumCharacters;
                    // The minimum and maximum character counts travel as two separate values, and
                    // nothing here checks that one is not above the other.
                    ReturnValue[count].Name.MinimumCharacters = CompanyLibInfoListByRef[count].Name.MinimumCharacters;
                    // The field's Value is copied as it stands, with no trimming or conversion, so
                    // the client sees exactly what the read produced.
                    ReturnValue[count].Name.Value = CompanyLibInfoListByRef[count].Name.Value;
                    // This is the Name member's own Key, distinct from the entry's Key, which is
                    // set at the end of the branch.
                    ReturnValue[count].Name.Key = CompanyLibInfoListByRef[count].Name.Key;
                    // The three OptionList properties are copied as independent values, with no
                    // check here that they agree with one another.
                    ReturnValue[count].Name.OptionListDefined = CompanyLibInfoListByRef[count].Name.OptionListDefined;
                    ReturnValue[count].Name.OptionListExclusive = CompanyLibInfoListByRef[count].Name.OptionListExclusive;
                    // Mandatory and Modifiable belong to the Name member, not to the entry, and
                    // are carried across unchanged.
                    ReturnValue[count].Name.Mandatory = CompanyLibInfoListByRef[count].Name.Mandatory;
                    ReturnValue[count].Name.OptionListId = CompanyLibInfoListByRef[count].Name.OptionListId;
                    ReturnValue[count].Name.ResourceId = CompanyLibInfoListByRef[count].Name.ResourceId;
                    ReturnValue[count].Name.Modifiable = CompanyLibInfoListByRef[count].Name.Modifiable;
                    // FieldLabel is copied as the read left it, after PopulateFieldLabels was set
                    // to false on the access object.
                    ReturnValue[count].Name.FieldLabel = CompanyLibInfoListByRef[count].Name.FieldLabel;
                    ReturnValue[count].Name.FieldName = CompanyLibInfoListByRef[count].Name.FieldName;
                    // Tag is carried over like the rest; its contents are not inspected or
                    // converted here.
                    ReturnValue[count].Name.Tag = CompanyLibInfoListByRef[count].Name.Tag;
                    // Unlike every other line in this branch, these two take their values from
                    // static members of Valraria.Data.CompanyLibInfo rather than from the entry.
                    // Every plain entry therefore gets the same two values, and folder and
                    // document entries never have them set by this method.
                    ReturnValue[count].EntityType_CompanyLibFolder = Valraria.Data.CompanyLibInfo.EntityType_CompanyLibFolder;
                    ReturnValue[count].CompanyRecord_Type = Valraria.Data.CompanyLibInfo.CompanyRecord_Type;
                    // ParentFolder comes from the entry itself, not from the parentFolderKey
                    // argument, so the client sees whatever the read reported for each item.
                    ReturnValue[count].ParentFolder = CompanyLibInfoListByRef[count].ParentFolder;
                    ReturnValue[count].DataType = CompanyLibInfoListByRef[count].DataType;
                    ReturnValue[count].OwnerAddressBook = CompanyLibInfoListByRef[count].OwnerAddressBook;
                    // The entry's own Key is the last value set for this slot, in this branch as
                    // in the other two. After this the loop moves to the next index.
                    ReturnValue[count].Key = CompanyLibInfoListByRef[count].Key;
                }
            }
        }
        catch(MxException e)
        {
            // Reached for an MxException thrown anywhere in the try: creating the access object,
            // reading the list or copying entries. ReturnValue is not reset. If the exception came
            // after the array was allocated, the slots past the failing index are still null, and
            // the failing slot may be partly filled.
            blnReturn = false;
            // A fresh ErrorMessage is built only on this path, replacing the null set at the
            // start.
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage members,
            // not from the standard Exception.Message.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        // Returns true after a complete copy and false after a caught MxException. Any other
        // exception leaves the method before reaching this line.
        return blnReturn;
    }
}
