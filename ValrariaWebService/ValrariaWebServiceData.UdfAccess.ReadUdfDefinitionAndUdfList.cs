/*
 * Reads the Udf definitions stored under one parent key through the Valraria.Data library and
 * returns them to a web service caller as this service's own serializable objects. A call goes
 * from GetAddressBookMaster to a UdfAccess opened for the caller's login string, sets
 * PopulateFieldLabels, then makes one ReadUdfDefinitionAndUdfList read. A loop then copies each
 * returned definition by hand into a new array at the same index. Each definition is sent by its
 * exact runtime type either to a KeyFieldDefinition path or to a generic UdfDefinition path.
 * Inside each path, the Field value is matched by exact type against MxInteger, MxString,
 * MxBoolean, MxDouble, MxDateTime, MxLong and MxTable, and option lists are copied element by
 * element. No state is kept between calls, and only a library MxException becomes a false result
 * with a filled ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Reads the custom field definitions under sParentKey and copies each one into the
    /// serializable types of this service. The library's own objects are never handed to the
    /// caller. ReturnValue is a ref parameter, but whatever the caller passes in is always replaced
    /// by a new array of the same length as the library list. The array may be empty when the list
    /// has no items. bEvenEmpty is passed to the library unchanged.
    /// </summary>
    [WebMethod]
        public bool UdfAccessReadUdfDefinitionAndUdfList(string sLoginString
    ,   string sParentKey
    ,   bool bEvenEmpty
    ,   ref UdfDefinition[] ReturnValue
    ,   out ErrorMessage errMsg
    )
    {
        // The method starts as a success. Only the MxException handler below switches the result
        // to false.
        bool WebMethodResult = true;
        // errMsg is an out parameter, so it has to be assigned on every path. It is set to null
        // first so the success path needs no further assignment.
        errMsg = null;
        // The try block covers getting the master object, opening the access, the read and the
        // whole copy loop. An MxException raised at any of those steps goes to the same handler
        // and gives the same false result. The caller can't tell from the return value alone
        // whether the failure happened before or during the copy. The contents of ReturnValue are
        // the only sign of where it stopped. Before the new array is built, ReturnValue is still
        // the caller's own array.
        try
        {
            // Each call fetches the address book master and opens its own UdfAccess for the given
            // login string. Nothing is kept between calls.
            AddressBookMaster abMaster = GetAddressBookMaster();
            // The access object lives only in a local variable and is used for just this one call.
            // The PopulateFieldLabels assignment and the read that follow both act on this same
            // instance. Creating a second UdfAccess later in this method would not carry that
            // setting over, because the setting is made on this object and no other. Any failure
            // that CreateUdfAccess reports as an MxException for the given login string ends the
            // method with a false result before any output array exists.
            UdfAccess access = abMaster.CreateUdfAccess(sLoginString);
            // Field labels are switched off before the read. That setting has to be in place
            // before ReadUdfDefinitionAndUdfList runs, or it has no effect on that read. As a
            // result, the FieldLabel values copied below may not be populated.
            access.PopulateFieldLabels = false;
            // Everything after this line works on the list this call returns. Nothing else is read
            // back from the library during the copy.
            UdfDefinitionList MxUdfDefinitionList = access.ReadUdfDefinitionAndUdfList(sParentKey,bEvenEmpty);
            // The output array is sized from the CollectionBase count. Each index in the output
            // lines up one to one with the same index in the library list, so callers can rely on
            // order being kept. For example, 3 library definitions give an array of length 3, with
            // index 2 copied from library item 2.
            ReturnValue = new UdfDefinition[( ((System.Collections.CollectionBase)MxUdfDefinitionList).Count )];
            // The count is read again on every pass of the loop rather than cached. The list is
            // not changed inside the loop, so the bound stays the same.
            for ( int MxUdfDefinitionListIndex = 0; MxUdfDefinitionListIndex < ( ((System.Collections.CollectionBase)MxUdfDefinitionList).Count ); MxUdfDefinitionListIndex++ )
            {
                // A null entry in the library list stays null at the same position, rather than
                // being skipped. This keeps the output indices aligned with the input.
                if (MxUdfDefinitionList[MxUdfDefinitionListIndex] == null)
                {
                    // After new, every element of a reference-type array starts as null, so this
                    // slot already holds null when the loop reaches it. The assignment leaves the
                    // slot as it is. Its main effect is that this branch reads no property of the
                    // missing entry. The loop then goes straight on to the next index, so a null
                    // entry in the middle of the list does not stop the entries after it from
                    // being copied.
                    ReturnValue[MxUdfDefinitionListIndex] = null;
                }
                else if (MxUdfDefinitionList[MxUdfDefinitionListIndex].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // The type test is an exact GetType match, not an "is" test. A
                    // KeyFieldDefinition comes here and gets its KeyFieldSortValue copied. Any
                    // other subtype of UdfDefinition drops to the generic branch, where that
                    // subtype's extra properties are lost. The KeyFieldDefinition branch has to be
                    // checked before the generic one for the same reason.
                    ReturnValue[MxUdfDefinitionListIndex] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex]).KeyFieldSortValue;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).CodeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).CodeId;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).MaximumCharacters = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).MaximumCharacters;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Encrypted = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Encrypted;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).AlternateSortValue;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).UserClass = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).UserClass;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).UserInt = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).UserInt;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items = new Option[( ((System.Collections.CollectionBase)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items).Count )];
                    // The option list is copied item by item into new Option objects. It is not
                    // shared with the library's collection. An empty Items collection gives an
                    // empty array, not null.
                    for ( int OptionListIndex = 0; OptionListIndex < ( ((System.Collections.CollectionBase)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items).Count ); OptionListIndex++ )
                    {
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex] = new Option();
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex].Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items[OptionListIndex].Tag;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex].Default = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items[OptionListIndex].Default;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex].Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items[OptionListIndex].Inactive;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex].AlternateSortValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items[OptionListIndex].AlternateSortValue;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex].FieldValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items[OptionListIndex].FieldValue;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex].DisplayValue = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items[OptionListIndex].DisplayValue;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex].InternalOptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items[OptionListIndex].InternalOptionListId;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex].OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items[OptionListIndex].OptionListId;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items[OptionListIndex]).OwnerAddressBook;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Items[OptionListIndex].Key = ((Valraria.Data.MxObject)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Items[OptionListIndex]).Key;
                    }
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).TypeId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).TypeId;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).DataType = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).DataType;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Owner = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Owner;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Key;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Folder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Folder;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).FormulaStyle = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).FormulaStyle;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).YesNoStyle = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).YesNoStyle;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).SingleSelect = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).SingleSelect;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Inactive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Inactive;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).InInactiveFolder = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).InInactiveFolder;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Mandatory;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Modifiable;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).FieldName;
                    ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Tag;
                    // The typed value is rebuilt by matching its exact runtime type against the
                    // library field types. Each match creates the service-side type of the same
                    // name, so the caller can tell the value kind apart after serialization. A
                    // null Field stays null.
                    if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field == null)
                    {
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field = null;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Value;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Key;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldName;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Value;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Key;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Mandatory;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListId;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).ResourceId;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Modifiable;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldLabel;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldName;
                        ((MxString)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Key;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Value;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Key;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldName;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Key;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Value;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Key;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Mandatory;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListId;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).ResourceId;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Modifiable;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldName;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items = new Option[( ((System.Collections.CollectionBase)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items).Count )];
                        // Table fields carry their own option list, separate from the definition's
                        // Items. It is copied the same way, keeping the same order and the same
                        // count.
                        for ( int OptionListIndex = 0; OptionListIndex < ( ((System.Collections.CollectionBase)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items).Count ); OptionListIndex++ )
                        {
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex] = new Option();
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex].Tag = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items[OptionListIndex].Tag;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex].Default = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items[OptionListIndex].Default;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items[OptionListIndex].Inactive;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items[OptionListIndex].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items[OptionListIndex].FieldValue;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items[OptionListIndex].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items[OptionListIndex].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items[OptionListIndex].OptionListId;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items[OptionListIndex]).OwnerAddressBook;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Items[OptionListIndex].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field).Items[OptionListIndex]).Key;
                        }
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Key;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Mandatory;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).OptionListId;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).ResourceId;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Modifiable;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).FieldName;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field)).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field.Key = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.Key;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.OptionListDefined;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.OptionListExclusive;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field.Mandatory = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.Mandatory;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field.OptionListId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.OptionListId;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field.ResourceId = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.ResourceId;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field.Modifiable = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.Modifiable;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field.FieldLabel = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.FieldLabel;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field.FieldName = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.FieldName;
                        ((KeyFieldDefinition)ReturnValue[MxUdfDefinitionListIndex]).Field.Tag = ((Valraria.Data.UdfDefinition)((Valraria.Data.KeyFieldDefinition)MxUdfDefinitionList[MxUdfDefinitionListIndex])).Field.Tag;
                    }
                }
                else
                {
                    // This branch is the generic path for any non-null definition whose exact type
                    // is not KeyFieldDefinition. Only the UdfDefinition-level properties are
                    // copied here.
                    ReturnValue[MxUdfDefinitionListIndex] = new UdfDefinition();
                    // The scalar settings are copied one by one. A property added to the library
                    // type is not carried over unless a line is added here and in the
                    // KeyFieldDefinition branch above.
                    ReturnValue[MxUdfDefinitionListIndex].CodeId = MxUdfDefinitionList[MxUdfDefinitionListIndex].CodeId;
                    // The two annual recurrence flags are copied separately and as read. This
                    // method does not check whether they agree with each other or with the
                    // definition's DataType. Any combination the library returns reaches the
                    // caller unchanged, and the same holds for the matching lines in the
                    // KeyFieldDefinition branch.
                    ReturnValue[MxUdfDefinitionListIndex].AnnuallyRecurringNoYear = MxUdfDefinitionList[MxUdfDefinitionListIndex].AnnuallyRecurringNoYear;
                    // This line and the one above read the same library object at the same index.
                    // The pair therefore always comes from one definition, even though each
                    // property is read by its own indexer call.
                    ReturnValue[MxUdfDefinitionListIndex].AnnuallyRecurringWithYear = MxUdfDefinitionList[MxUdfDefinitionListIndex].AnnuallyRecurringWithYear;
                    // This MaximumCharacters belongs to the definition itself. It is separate from
                    // the MaximumCharacters on an MxString field, which is copied later in the
                    // string branch. The two values are read from different library objects and
                    // can differ in the output. A maintainer who changes one copy should check the
                    // other.
                    ReturnValue[MxUdfDefinitionListIndex].MaximumCharacters = MxUdfDefinitionList[MxUdfDefinitionListIndex].MaximumCharacters;
                    // The Encrypted setting is passed through as a plain value. Nothing in this
                    // method reads it again, so the Field value and the option values below are
                    // copied the same way whether the flag is set or not.
                    ReturnValue[MxUdfDefinitionListIndex].Encrypted = MxUdfDefinitionList[MxUdfDefinitionListIndex].Encrypted;
                    // This AlternateSortValue belongs to the definition. Each option carries its
                    // own AlternateSortValue, copied in the option loop. Neither value changes the
                    // order of the output. The definitions keep the library list order and the
                    // options keep their collection order, whatever these values hold.
                    ReturnValue[MxUdfDefinitionListIndex].AlternateSortValue = MxUdfDefinitionList[MxUdfDefinitionListIndex].AlternateSortValue;
                    // UserClass is copied without being read or checked anywhere in this method.
                    // Its meaning is left to the caller.
                    ReturnValue[MxUdfDefinitionListIndex].UserClass = MxUdfDefinitionList[MxUdfDefinitionListIndex].UserClass;
                    // UserInt is copied in the same way as UserClass, with no range check and no
                    // conversion. Because the assignment compiles without a cast, the library and
                    // service properties have assignment-compatible types.
                    ReturnValue[MxUdfDefinitionListIndex].UserInt = MxUdfDefinitionList[MxUdfDefinitionListIndex].UserInt;
                    // Items is always given a new array sized to the library collection. An empty
                    // option list becomes an array of length 0.
                    ReturnValue[MxUdfDefinitionListIndex].Items = new Option[( ((System.Collections.CollectionBase)MxUdfDefinitionList[MxUdfDefinitionListIndex].Items).Count )];
                    // The copy keeps the option order by index. For example, option 0 in the
                    // library becomes Items[0] in the output.
                    for ( int OptionListIndex = 0; OptionListIndex < ( ((System.Collections.CollectionBase)MxUdfDefinitionList[MxUdfDefinitionListIndex].Items).Count ); OptionListIndex++ )
                    {
                        // Each option becomes a new service-side Option, so the caller gets plain
                        // values and no live library objects.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex] = new Option();
                        // This Tag belongs to the option. The definition and its Field each have
                        // their own Tag, copied on separate lines. The three are never merged, so
                        // a caller reading one Tag gets only that object's value.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex].Tag = MxUdfDefinitionList[MxUdfDefinitionListIndex].Items[OptionListIndex].Tag;
                        // Default is copied for each option on its own. The loop does not check
                        // how many options in one list have it set, so zero, one or several
                        // defaults reach the caller exactly as the library reported them.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex].Default = MxUdfDefinitionList[MxUdfDefinitionListIndex].Items[OptionListIndex].Default;
                        // Inactive options are not filtered out. The output array was sized from
                        // the full collection count, and every index is filled, so the option
                        // count seen by the caller always equals the library count for this
                        // definition.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex].Inactive = MxUdfDefinitionList[MxUdfDefinitionListIndex].Items[OptionListIndex].Inactive;
                        // The per-option sort value is copied as data only. The output keeps the
                        // position from the library collection, index for index, and no sort by
                        // this value happens here.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex].AlternateSortValue = MxUdfDefinitionList[MxUdfDefinitionListIndex].Items[OptionListIndex].AlternateSortValue;
                        // FieldValue and the DisplayValue on the next line are copied together for
                        // the same option. The caller receives both values side by side, and this
                        // method never derives one from the other.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex].FieldValue = MxUdfDefinitionList[MxUdfDefinitionListIndex].Items[OptionListIndex].FieldValue;
                        // DisplayValue is copied as read. Because PopulateFieldLabels was switched
                        // off before the read, labels on fields may be absent. This line, however,
                        // copies whatever the library put in the option's DisplayValue.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex].DisplayValue = MxUdfDefinitionList[MxUdfDefinitionListIndex].Items[OptionListIndex].DisplayValue;
                        // Both InternalOptionListId and OptionListId are copied for every option.
                        // The loop does not compare them with each other or with the OptionListId
                        // on the definition's Field, so mismatched ids pass through unchanged.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex].InternalOptionListId = MxUdfDefinitionList[MxUdfDefinitionListIndex].Items[OptionListIndex].InternalOptionListId;
                        // OptionListId is read straight off the option, without the base-type cast
                        // used for OwnerAddressBook and Key below. That means the option type
                        // itself exposes it.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex].OptionListId = MxUdfDefinitionList[MxUdfDefinitionListIndex].Items[OptionListIndex].OptionListId;
                        // OwnerAddressBook is read through the MxAbObject base type, since the
                        // property is declared there rather than on the option itself.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex].OwnerAddressBook = ((Valraria.Data.MxAbObject)MxUdfDefinitionList[MxUdfDefinitionListIndex].Items[OptionListIndex]).OwnerAddressBook;
                        // Key is read through the MxObject base type, for the same reason.
                        ReturnValue[MxUdfDefinitionListIndex].Items[OptionListIndex].Key = ((Valraria.Data.MxObject)MxUdfDefinitionList[MxUdfDefinitionListIndex].Items[OptionListIndex]).Key;
                    }
                    // TypeId and DataType are copied as they stand. The Field branch below is
                    // chosen from the runtime type of the field value, not from these two
                    // properties.
                    ReturnValue[MxUdfDefinitionListIndex].TypeId = MxUdfDefinitionList[MxUdfDefinitionListIndex].TypeId;
                    // DataType is copied here but is not used to pick the Field branch. For
                    // example, a definition whose DataType names one kind while its Field object
                    // is an MxString still goes down the MxString branch below.
                    ReturnValue[MxUdfDefinitionListIndex].DataType = MxUdfDefinitionList[MxUdfDefinitionListIndex].DataType;
                    // Owner is assigned directly with no cast or conversion. The definition's
                    // owner and each option's OwnerAddressBook are copied independently and are
                    // not checked against each other.
                    ReturnValue[MxUdfDefinitionListIndex].Owner = MxUdfDefinitionList[MxUdfDefinitionListIndex].Owner;
                    // The definition's Key is one of three kinds of Key in this output. The
                    // options and the Field each carry their own Key, copied on separate lines
                    // from their own library objects, so all three identifiers reach the caller.
                    ReturnValue[MxUdfDefinitionListIndex].Key = MxUdfDefinitionList[MxUdfDefinitionListIndex].Key;
                    // Folder is copied as read. The InInactiveFolder flag a few lines down is
                    // copied separately, and it is not worked out here from Folder.
                    ReturnValue[MxUdfDefinitionListIndex].Folder = MxUdfDefinitionList[MxUdfDefinitionListIndex].Folder;
                    // FormulaStyle is passed through unchanged. No branch in this method depends
                    // on it.
                    ReturnValue[MxUdfDefinitionListIndex].FormulaStyle = MxUdfDefinitionList[MxUdfDefinitionListIndex].FormulaStyle;
                    // YesNoStyle is copied as a value only. The Field branch is still chosen from
                    // the Field's runtime type, so a definition with this style set goes to the
                    // MxBoolean branch only if its Field really is an MxBoolean.
                    ReturnValue[MxUdfDefinitionListIndex].YesNoStyle = MxUdfDefinitionList[MxUdfDefinitionListIndex].YesNoStyle;
                    // SingleSelect is copied without checking it against the option list. A
                    // definition flagged this way can still have any number of Items, and all of
                    // them are copied.
                    ReturnValue[MxUdfDefinitionListIndex].SingleSelect = MxUdfDefinitionList[MxUdfDefinitionListIndex].SingleSelect;
                    // Inactive definitions are not skipped. Whether they appear in the output
                    // depends only on what ReadUdfDefinitionAndUdfList returned. Every returned
                    // entry fills its own index.
                    ReturnValue[MxUdfDefinitionListIndex].Inactive = MxUdfDefinitionList[MxUdfDefinitionListIndex].Inactive;
                    // InInactiveFolder is copied independently of Inactive. Each flag is passed
                    // through exactly as the library reported it.
                    ReturnValue[MxUdfDefinitionListIndex].InInactiveFolder = MxUdfDefinitionList[MxUdfDefinitionListIndex].InInactiveFolder;
                    // This is the definition-level Mandatory. The Field carries its own Mandatory,
                    // copied in each typed branch, and the two can hold different values in the
                    // output.
                    ReturnValue[MxUdfDefinitionListIndex].Mandatory = MxUdfDefinitionList[MxUdfDefinitionListIndex].Mandatory;
                    // Definition-level Modifiable, copied next to the Field-level Modifiable set
                    // in the branches below. Neither is derived from the other.
                    ReturnValue[MxUdfDefinitionListIndex].Modifiable = MxUdfDefinitionList[MxUdfDefinitionListIndex].Modifiable;
                    // The definition's FieldName is copied here. Each typed Field branch copies
                    // the Field's own FieldName as well, so a caller comparing names should read
                    // the one that matches the object it is working with.
                    ReturnValue[MxUdfDefinitionListIndex].FieldName = MxUdfDefinitionList[MxUdfDefinitionListIndex].FieldName;
                    // The definition-level Tag is the last scalar copied before the Field is
                    // rebuilt. All plain properties are set before the type dispatch, so an
                    // exception thrown inside a Field branch still leaves them filled in this
                    // slot.
                    ReturnValue[MxUdfDefinitionListIndex].Tag = MxUdfDefinitionList[MxUdfDefinitionListIndex].Tag;
                    // Field is rebuilt according to its exact runtime type. A null library field
                    // gives a null output field.
                    if (MxUdfDefinitionList[MxUdfDefinitionListIndex].Field == null)
                    {
                        // Assigning null explicitly means the result doesn't depend on what the
                        // service-side UdfDefinition constructor puts into Field. A caller always
                        // sees a null Field exactly when the library definition had none.
                        ReturnValue[MxUdfDefinitionListIndex].Field = null;
                    }
                    else if (MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // The integer range bounds and the value are copied together, so the
                        // caller gets both the value and its limits.
                        ReturnValue[MxUdfDefinitionListIndex].Field = new MxInteger();
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).Value = ((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Value;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).MaximumValue = ((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).MaximumValue;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).MinimumValue = ((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).MinimumValue;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Key;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListDefined;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListExclusive;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Mandatory;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListId;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).ResourceId;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Modifiable;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldLabel;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldName;
                        ((MxInteger)ReturnValue[MxUdfDefinitionListIndex].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxInteger)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Tag;
                    }
                    else if (MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // For string fields, the user or group key flags and the character length
                        // limits travel with the value.
                        ReturnValue[MxUdfDefinitionListIndex].Field = new MxString();
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).MustBeUserOrGroupKey;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).MustBeUserKey = ((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).MustBeUserKey;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).MaximumCharacters = ((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).MaximumCharacters;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).MinimumCharacters = ((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).MinimumCharacters;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).Value = ((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Value;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Key;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListDefined;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListExclusive;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Mandatory;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListId;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).ResourceId;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Modifiable;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldLabel;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldName;
                        ((MxString)ReturnValue[MxUdfDefinitionListIndex].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxString)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Tag;
                    }
                    else if (MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // For boolean fields, only Value is specific to this type. The remaining
                        // properties come from the shared MxField base.
                        ReturnValue[MxUdfDefinitionListIndex].Field = new MxBoolean();
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).Value = ((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Value;
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Key;
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListDefined;
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListExclusive;
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Mandatory;
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListId;
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).ResourceId;
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Modifiable;
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldLabel;
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldName;
                        ((MxBoolean)ReturnValue[MxUdfDefinitionListIndex].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxBoolean)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Tag;
                    }
                    else if (MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // For double fields, DecimalPlaces is copied along with the range and the
                        // value. The caller formats the number using this setting.
                        ReturnValue[MxUdfDefinitionListIndex].Field = new MxDouble();
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).DecimalPlaces = ((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).DecimalPlaces;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).MaximumValue = ((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).MaximumValue;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).MinimumValue = ((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).MinimumValue;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).Value = ((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Value;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Key;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListDefined;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListExclusive;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Mandatory;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListId;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).ResourceId;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Modifiable;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldLabel;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldName;
                        ((MxDouble)ReturnValue[MxUdfDefinitionListIndex].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDouble)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Tag;
                    }
                    else if (MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // For date-time fields, the date and time parts, the value, and
                        // NullPossible are copied from the instance.
                        ReturnValue[MxUdfDefinitionListIndex].Field = new MxDateTime();
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).NullPossible = ((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).NullPossible;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).TimeValue = ((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).TimeValue;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).DateValue = ((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).DateValue;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).Value = ((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Value;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Key;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListDefined;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListExclusive;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Mandatory;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListId;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).ResourceId;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Modifiable;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldLabel;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldName;
                        ((MxDateTime)ReturnValue[MxUdfDefinitionListIndex].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxDateTime)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Tag;
                    }
                    else if (MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // Long fields are handled by their own branch. A library MxLong is never
                        // narrowed to MxInteger.
                        ReturnValue[MxUdfDefinitionListIndex].Field = new MxLong();
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).MaximumValue = ((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).MaximumValue;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).MinimumValue = ((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).MinimumValue;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).Value = ((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Value;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Key;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListDefined;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListExclusive;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Mandatory;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListId;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).ResourceId;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Modifiable;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldLabel;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldName;
                        ((MxLong)ReturnValue[MxUdfDefinitionListIndex].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxLong)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Tag;
                    }
                    else if (MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // Table fields get a new option array sized from the field's own Items
                        // collection.
                        ReturnValue[MxUdfDefinitionListIndex].Field = new MxTable();
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items = new Option[( ((System.Collections.CollectionBase)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items).Count )];
                        // The table options keep their library order, index for index.
                        for ( int OptionListIndex = 0; OptionListIndex < ( ((System.Collections.CollectionBase)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items).Count ); OptionListIndex++ )
                        {
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex] = new Option();
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].Tag = ((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].Tag;
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].Default = ((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].Default;
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].Inactive = ((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].Inactive;
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].AlternateSortValue = ((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].AlternateSortValue;
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].FieldValue = ((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].FieldValue;
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].DisplayValue = ((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].DisplayValue;
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].InternalOptionListId = ((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].InternalOptionListId;
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].OptionListId = ((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].OptionListId;
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].OwnerAddressBook = ((Valraria.Data.MxAbObject)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items[OptionListIndex]).OwnerAddressBook;
                            ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Items[OptionListIndex].Key = ((Valraria.Data.MxObject)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field).Items[OptionListIndex]).Key;
                        }
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Key = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Key;
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListDefined = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListDefined;
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListExclusive = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListExclusive;
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Mandatory = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Mandatory;
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).OptionListId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).OptionListId;
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).ResourceId = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).ResourceId;
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Modifiable = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Modifiable;
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).FieldLabel = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldLabel;
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).FieldName = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).FieldName;
                        ((MxTable)ReturnValue[MxUdfDefinitionListIndex].Field).Tag = ((Valraria.Data.MxField)((Valraria.Data.MxTable)MxUdfDefinitionList[MxUdfDefinitionListIndex].Field)).Tag;
                    }
                    else
                    {
                        // This branch is reached only when Field is not null and its exact type
                        // matches none of the types listed above. Only the properties of the
                        // MxField base are copied here.
                        ReturnValue[MxUdfDefinitionListIndex].Field.Key = MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.Key;
                        ReturnValue[MxUdfDefinitionListIndex].Field.OptionListDefined = MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.OptionListDefined;
                        ReturnValue[MxUdfDefinitionListIndex].Field.OptionListExclusive = MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.OptionListExclusive;
                        ReturnValue[MxUdfDefinitionListIndex].Field.Mandatory = MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.Mandatory;
                        ReturnValue[MxUdfDefinitionListIndex].Field.OptionListId = MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.OptionListId;
                        ReturnValue[MxUdfDefinitionListIndex].Field.ResourceId = MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.ResourceId;
                        ReturnValue[MxUdfDefinitionListIndex].Field.Modifiable = MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.Modifiable;
                        ReturnValue[MxUdfDefinitionListIndex].Field.FieldLabel = MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.FieldLabel;
                        ReturnValue[MxUdfDefinitionListIndex].Field.FieldName = MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.FieldName;
                        ReturnValue[MxUdfDefinitionListIndex].Field.Tag = MxUdfDefinitionList[MxUdfDefinitionListIndex].Field.Tag;
                    }
                }
            }
        }
        catch (MxException WebMethodException)
        {
            // Only MxException is turned into a false result. Other exceptions, such as a failed
            // cast or a null reference while copying, pass through uncaught.
            WebMethodResult = false;
            // A new ErrorMessage is built only on failure, so callers can test errMsg for null
            // when the result is true.
            errMsg = new ErrorMessage();
            // Detail and Message come from the library exception's own ErrorDetail and
            // ErrorMessage properties. They are not taken from Exception.Message, so the caller
            // sees the library's wording.
            errMsg.Detail = WebMethodException.ErrorDetail;
            // If the MxException came from GetAddressBookMaster, CreateUdfAccess or the read call,
            // ReturnValue was never reassigned. In that case it still refers to whatever array the
            // caller passed in. Only an MxException thrown during the copy loop leaves the new,
            // partly filled array in place. Callers should not inspect ReturnValue when the result
            // is false.
            errMsg.Message = WebMethodException.ErrorMessage;
        }
        // The result is false only when an MxException was caught. In that case errMsg is set and
        // ReturnValue may hold a partly filled array, because each slot is assigned before it is
        // filled. On success errMsg stays null and the result is true. Exceptions of any other
        // type are not caught here, so they leave this method and reach the web service layer
        // instead of being turned into an ErrorMessage.
        return WebMethodResult;
    }
}
