/*
 * Reads the user-defined field definitions for key fields under a parent key through the
 * Valraria.Data library, then rebuilds each one as the unqualified types this service returns to
 * its callers. A DetailFieldAccess object is created from the login string, label population is
 * switched off, and one read call returns the list. The loop walks that list by index and chooses
 * a copy branch per entry: null stays null, an entry whose exact type is
 * Valraria.Data.KeyFieldDefinition becomes a KeyFieldDefinition, and anything else becomes a plain
 * UdfDefinition. Within either branch the nested Field is rebuilt by its exact runtime type, one
 * of seven value kinds or a fallback branch, and every option array is copied one element at a
 * time. Nothing is kept between calls; all state lives in locals and the ref parameter.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true on success, with ReturnValue holding one entry per definition in the order the
    /// library returned them. On a Valraria.Data.MxException it returns false and fills errMsg.
    /// The incoming ReturnValue is never read, only replaced.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessReadUdfDefinitionListForKeyFields(string sLoginString, string sParentKey, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // errMsg is assigned before the try so the out parameter is always set. It stays null
        // unless a Valraria.Data.MxException is caught.
        bool retVal = true; errMsg = null;
        // The try covers every step from getting the master object to the last property copy. An
        // MxException raised while creating the access object, during the read, or by any property
        // getter during the copy is therefore caught by the same handler and turned into a false
        // return.
        try 
        {
            // The master object is fetched through GetAddressBookMaster on every call and held
            // only in this local. Here it is used for one thing, creating the detail field access
            // object on the next line, so no master state is carried over to later requests by
            // this method.
            AddressBookMaster abm = this.GetAddressBookMaster();
            // The login string is passed on exactly as received. This method does not check it, so
            // an empty or null value reaches CreateDetailFieldAccess unchanged, and any rejection
            // has to come from the library, normally as an MxException that the catch block
            // reports.
            DetailFieldAccess objDetailFieldAccess = abm.CreateDetailFieldAccess(sLoginString); 
            // The flag is set on the access object before ReadUdfDefinitionListForKeyFields is
            // called, so it applies to that read. If the order were swapped, the read would run
            // under the object's previous setting. The FieldLabel values copied further down carry
            // whatever the library supplies while this flag is false.
            objDetailFieldAccess.PopulateFieldLabels = false;
            // sParentKey is forwarded without any checking. The list that comes back is not cached
            // in per-entry locals: every later step reads it again through prsResult[i] and its
            // Count, so each copy always reflects the list object returned here.
            UdfDefinitionList prsResult =
                objDetailFieldAccess.ReadUdfDefinitionListForKeyFields(sParentKey);
      
            // The output array always has exactly as many slots as the source list. An empty list
            // gives a zero-length array and the method still returns true. A null list would throw
            // a NullReferenceException on Count, and that is not an MxException, so the catch
            // below does not handle it.
            ReturnValue = new UdfDefinition[prsResult.Count];
            // The index i is shared between source and target, so ReturnValue[i] is always the
            // copy of prsResult[i] and the order is kept. For example, a source of [null,
            // KeyFieldDefinition, UdfDefinition] produces [null, new KeyFieldDefinition, new
            // UdfDefinition] in the same three positions.
            for (int i = 0; i < prsResult.Count; ++i)	
            {
                // A null entry is checked first, before any GetType call, because calling GetType
                // on null would throw. The null is written to the same slot, so a position that
                // was empty in the source list stays empty in the output and the later entries do
                // not shift.
                if (prsResult[i] == null)
                {
                    // The array slot would already be null after allocation. Assigning it
                    // explicitly keeps the three-way branch complete, so every index is written
                    // exactly once whatever kind the entry is.
                    ReturnValue[i] = null;
                }
                else if (prsResult[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // The type test compares exact runtime types, so only entries that are
                    // precisely Valraria.Data.KeyFieldDefinition take this branch. A subclass of
                    // it falls through to the plain UdfDefinition branch and loses
                    // KeyFieldSortValue. Apart from KeyFieldSortValue, this branch copies the same
                    // members in the same order as the plain branch below, so a member added to
                    // one branch needs the same change in the other.
                    ReturnValue[i] = new KeyFieldDefinition();
                    ((KeyFieldDefinition)ReturnValue[i]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).KeyFieldSortValue;
                    ((KeyFieldDefinition)ReturnValue[i]).CodeId = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).CodeId;
                    ((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringNoYear = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition)ReturnValue[i]).AnnuallyRecurringWithYear = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition)ReturnValue[i]).MaximumCharacters = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).MaximumCharacters;
                    ((KeyFieldDefinition)ReturnValue[i]).Encrypted = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Encrypted;
                    ((KeyFieldDefinition)ReturnValue[i]).AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).AlternateSortValue;
                    ((KeyFieldDefinition)ReturnValue[i]).UserClass = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).UserClass;
                    ((KeyFieldDefinition)ReturnValue[i]).UserInt = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).UserInt;
                    ((KeyFieldDefinition)ReturnValue[i]).Items = new Option[((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items.Count];
                    // The option array was just sized to the source Items.Count, and this loop
                    // fills each slot with a new Option whose ten properties are copied one by
                    // one. For example, a source with two options produces an Option[2] with both
                    // slots filled and no null gaps.
                    for (int j = 0; j < ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items.Count; ++j)
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j] = new Option();
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].Tag = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items[j].Tag;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].Default = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items[j].Default;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].Inactive = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items[j].Inactive;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].AlternateSortValue = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items[j].AlternateSortValue;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].FieldValue = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items[j].FieldValue;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].DisplayValue = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items[j].DisplayValue;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].InternalOptionListId = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items[j].InternalOptionListId;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].OptionListId = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items[j].OptionListId;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].OwnerAddressBook = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items[j].OwnerAddressBook;
                        ((KeyFieldDefinition)ReturnValue[i]).Items[j].Key = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Items[j].Key;
                    }
                    ((KeyFieldDefinition)ReturnValue[i]).TypeId = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).TypeId;
                    ((KeyFieldDefinition)ReturnValue[i]).DataType = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).DataType;
                    ((KeyFieldDefinition)ReturnValue[i]).Owner = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Owner;
                    ((KeyFieldDefinition)ReturnValue[i]).Key = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Key;
                    ((KeyFieldDefinition)ReturnValue[i]).Folder = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Folder;
                    ((KeyFieldDefinition)ReturnValue[i]).FormulaStyle = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).FormulaStyle;
                    ((KeyFieldDefinition)ReturnValue[i]).YesNoStyle = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).YesNoStyle;
                    ((KeyFieldDefinition)ReturnValue[i]).SingleSelect = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).SingleSelect;
                    ((KeyFieldDefinition)ReturnValue[i]).Inactive = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Inactive;
                    ((KeyFieldDefinition)ReturnValue[i]).InInactiveFolder = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).InInactiveFolder;
                    ((KeyFieldDefinition)ReturnValue[i]).Mandatory = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Mandatory;
                    ((KeyFieldDefinition)ReturnValue[i]).Modifiable = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Modifiable;
                    ((KeyFieldDefinition)ReturnValue[i]).FieldName = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).FieldName;
                    ((KeyFieldDefinition)ReturnValue[i]).Tag = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Tag;
                    // The Field member is rebuilt by the exact runtime type of the source field,
                    // using the same seven-way chain and the same null check first as the plain
                    // branch further down. Each typed branch creates a new typed field, copies
                    // that type's own properties, and then copies the ten properties every branch
                    // shares: Key, OptionListDefined, OptionListExclusive, Mandatory,
                    // OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
                    if (((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field == null)
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = null;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxInteger();
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Value;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).MaximumValue;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).MinimumValue;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Key;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListDefined;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListExclusive;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Mandatory;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListId;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).ResourceId;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Modifiable;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldLabel;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldName;
                        ((MxInteger)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxInteger)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxString();
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).MustBeUserOrGroupKey;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MustBeUserKey = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).MustBeUserKey;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).MaximumCharacters;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumCharacters = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).MinimumCharacters;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Value;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Key;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListDefined;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListExclusive;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Mandatory;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListId;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).ResourceId;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Modifiable;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldLabel;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldName;
                        ((MxString)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxString)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxBoolean();
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Value;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Key;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListDefined;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListExclusive;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Mandatory;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListId;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).ResourceId;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Modifiable;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldLabel;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldName;
                        ((MxBoolean)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxBoolean)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxDouble();
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).DecimalPlaces = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).DecimalPlaces;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).MaximumValue;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).MinimumValue;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Value;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Key;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListDefined;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListExclusive;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Mandatory;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListId;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).ResourceId;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Modifiable;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldLabel;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldName;
                        ((MxDouble)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxDouble)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxDateTime();
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).NullPossible = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).NullPossible;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).TimeValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).TimeValue;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).DateValue = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).DateValue;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Value;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Key;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListDefined;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListExclusive;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Mandatory;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListId;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).ResourceId;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Modifiable;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldLabel;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldName;
                        ((MxDateTime)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxDateTime)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxLong();
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).MaximumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).MaximumValue;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).MinimumValue = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).MinimumValue;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Value = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Value;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Key;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListDefined;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListExclusive;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Mandatory;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListId;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).ResourceId;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Modifiable;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldLabel;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldName;
                        ((MxLong)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxLong)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Tag;
                    }
                    else if (((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field = new MxTable();
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items = new Option[((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items.Count];
                        // Options of a table field are copied into a new Option array sized to the
                        // source count, with one new Option per index and the same ten option
                        // properties as the definition-level Items loop. The table's shared field
                        // properties are copied after this loop.
                        for (int k = 0; k < ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items.Count; ++k)
                        {
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k] = new Option();
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k].Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items[k].Tag;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k].Default = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items[k].Default;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k].Inactive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items[k].Inactive;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items[k].AlternateSortValue;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k].FieldValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items[k].FieldValue;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k].DisplayValue = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items[k].DisplayValue;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items[k].InternalOptionListId;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k].OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items[k].OptionListId;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k].OwnerAddressBook = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items[k].OwnerAddressBook;
                            ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Items[k].Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Items[k].Key;
                        }
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Key = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Key;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListDefined = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListDefined;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListExclusive = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListExclusive;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Mandatory = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Mandatory;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).OptionListId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).OptionListId;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).ResourceId = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).ResourceId;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Modifiable = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Modifiable;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).FieldLabel = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldLabel;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).FieldName = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).FieldName;
                        ((MxTable)((KeyFieldDefinition)ReturnValue[i]).Field).Tag = ((Valraria.Data.MxTable)((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field).Tag;
                    }
                    else
                    {
                        ((KeyFieldDefinition)ReturnValue[i]).Field.Key = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.Key;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListDefined = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.OptionListDefined;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListExclusive = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.OptionListExclusive;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.Mandatory = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.Mandatory;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.OptionListId = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.OptionListId;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.ResourceId = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.ResourceId;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.Modifiable = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.Modifiable;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.FieldLabel = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.FieldLabel;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.FieldName = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.FieldName;
                        ((KeyFieldDefinition)ReturnValue[i]).Field.Tag = ((Valraria.Data.KeyFieldDefinition)prsResult[i]).Field.Tag;
                    }
                }
                else
                {
                    // This branch handles every non-null entry that is not exactly
                    // Valraria.Data.KeyFieldDefinition, including other subclasses of the source
                    // definition type. The result is always a plain UdfDefinition, so any members
                    // a subclass adds are not carried over.
                    ReturnValue[i] = new UdfDefinition();
                    // The definition's scalar members are copied one by one by direct assignment.
                    // No conversion, defaulting or validation happens here, so each value arrives
                    // exactly as the library returned it.
                    ReturnValue[i].CodeId = prsResult[i].CodeId;
                    ReturnValue[i].AnnuallyRecurringNoYear = prsResult[i].AnnuallyRecurringNoYear;
                    ReturnValue[i].AnnuallyRecurringWithYear = prsResult[i].AnnuallyRecurringWithYear;
                    // This is the definition-level MaximumCharacters. An MxString field has its
                    // own MaximumCharacters and MinimumCharacters, which are copied separately in
                    // the string branch below, so each of the two levels keeps its own value.
                    ReturnValue[i].MaximumCharacters = prsResult[i].MaximumCharacters;
                    // Encrypted is passed on only as a flag. Nothing in this method encrypts or
                    // decrypts any value based on it.
                    ReturnValue[i].Encrypted = prsResult[i].Encrypted;
                    ReturnValue[i].AlternateSortValue = prsResult[i].AlternateSortValue;
                    ReturnValue[i].UserClass = prsResult[i].UserClass;
                    // UserClass and UserInt are assigned straight across like the other scalars,
                    // with no interpretation in this method.
                    ReturnValue[i].UserInt = prsResult[i].UserInt;
                    // A new option array is created with exactly the source's Items.Count slots. A
                    // definition with no options therefore gets a zero-length array rather than
                    // null.
                    ReturnValue[i].Items = new Option[prsResult[i].Items.Count];
                    // The loop copies the options index by index, so option order matches the
                    // source. The j counter is reused by name from the key-field branch, but each
                    // branch declares its own loop variable.
                    for (int j = 0; j < prsResult[i].Items.Count; ++j)
                    {
                        // Each slot gets a new Option instead of a reference to the library's
                        // object. The property values themselves are assigned as they are,
                        // whatever their types.
                        ReturnValue[i].Items[j] = new Option();
                        // Tag, Default, Inactive and AlternateSortValue are copied per option with
                        // no cross-checking. For example, several options with Default set stay
                        // that way in the output.
                        ReturnValue[i].Items[j].Tag = prsResult[i].Items[j].Tag;
                        ReturnValue[i].Items[j].Default = prsResult[i].Items[j].Default;
                        ReturnValue[i].Items[j].Inactive = prsResult[i].Items[j].Inactive;
                        ReturnValue[i].Items[j].AlternateSortValue = prsResult[i].Items[j].AlternateSortValue;
                        // FieldValue and DisplayValue are copied as two separate properties.
                        // Neither is derived from the other here.
                        ReturnValue[i].Items[j].FieldValue = prsResult[i].Items[j].FieldValue;
                        ReturnValue[i].Items[j].DisplayValue = prsResult[i].Items[j].DisplayValue;
                        // InternalOptionListId and OptionListId are both kept, so callers receive
                        // both identifiers for each option exactly as the library set them.
                        ReturnValue[i].Items[j].InternalOptionListId = prsResult[i].Items[j].InternalOptionListId;
                        ReturnValue[i].Items[j].OptionListId = prsResult[i].Items[j].OptionListId;
                        // OwnerAddressBook and Key complete the ten option properties. The same
                        // ten are copied in every option loop in this method.
                        ReturnValue[i].Items[j].OwnerAddressBook = prsResult[i].Items[j].OwnerAddressBook;
                        ReturnValue[i].Items[j].Key = prsResult[i].Items[j].Key;
                    }
                    // TypeId and DataType are copied as plain values. The kind of Field object
                    // built below is chosen from the runtime type of prsResult[i].Field, not from
                    // either of these members.
                    ReturnValue[i].TypeId = prsResult[i].TypeId;
                    ReturnValue[i].DataType = prsResult[i].DataType;
                    ReturnValue[i].Owner = prsResult[i].Owner;
                    // The definition's Key is separate from the Key of its Field and from each
                    // option's Key. Each of the three is copied at its own level.
                    ReturnValue[i].Key = prsResult[i].Key;
                    // Folder is copied directly. InInactiveFolder is copied separately a few lines
                    // below rather than being worked out from Folder.
                    ReturnValue[i].Folder = prsResult[i].Folder;
                    // FormulaStyle, YesNoStyle and SingleSelect are copied as flags only. They
                    // play no part in choosing which Field branch runs.
                    ReturnValue[i].FormulaStyle = prsResult[i].FormulaStyle;
                    ReturnValue[i].YesNoStyle = prsResult[i].YesNoStyle;
                    ReturnValue[i].SingleSelect = prsResult[i].SingleSelect;
                    // Inactive at the definition level is independent of the per-option Inactive
                    // values copied above. Both are passed on unchanged.
                    ReturnValue[i].Inactive = prsResult[i].Inactive;
                    ReturnValue[i].InInactiveFolder = prsResult[i].InInactiveFolder;
                    // The definition-level Mandatory and Modifiable are copied here. Every Field
                    // branch below also copies the field's own Mandatory and Modifiable, so the
                    // two levels can differ in the output just as they can in the source.
                    ReturnValue[i].Mandatory = prsResult[i].Mandatory;
                    ReturnValue[i].Modifiable = prsResult[i].Modifiable;
                    // FieldName and Tag at the definition level are copied here. The Field object
                    // below carries its own FieldName and Tag, which are copied in every branch.
                    ReturnValue[i].FieldName = prsResult[i].FieldName;
                    ReturnValue[i].Tag = prsResult[i].Tag;
                    // The field kind is matched with GetType() equality against seven
                    // Valraria.Data types, so subclasses never match a typed branch. For example,
                    // an MxDouble field takes the fourth test and becomes a new MxDouble, while a
                    // type derived from MxDouble falls to the final else.
                    if (prsResult[i].Field == null)
                    {
                        // A null Field is handled before any GetType call, which would otherwise
                        // throw a NullReferenceException. The output definition then has a null
                        // Field as well.
                        ReturnValue[i].Field = null;
                    }
                    else if (prsResult[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // The integer copy carries Value together with MaximumValue and
                        // MinimumValue. The range values are passed on as they are, and Value is
                        // not checked against them here.
                        ReturnValue[i].Field = new MxInteger();
                        ((MxInteger)ReturnValue[i].Field).Value = ((Valraria.Data.MxInteger)prsResult[i].Field).Value;
                        ((MxInteger)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxInteger)prsResult[i].Field).MaximumValue;
                        ((MxInteger)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxInteger)prsResult[i].Field).MinimumValue;
                        ((MxInteger)ReturnValue[i].Field).Key = ((Valraria.Data.MxInteger)prsResult[i].Field).Key;
                        ((MxInteger)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxInteger)prsResult[i].Field).OptionListDefined;
                        ((MxInteger)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxInteger)prsResult[i].Field).OptionListExclusive;
                        ((MxInteger)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxInteger)prsResult[i].Field).Mandatory;
                        ((MxInteger)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxInteger)prsResult[i].Field).OptionListId;
                        ((MxInteger)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxInteger)prsResult[i].Field).ResourceId;
                        ((MxInteger)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxInteger)prsResult[i].Field).Modifiable;
                        ((MxInteger)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxInteger)prsResult[i].Field).FieldLabel;
                        ((MxInteger)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxInteger)prsResult[i].Field).FieldName;
                        ((MxInteger)ReturnValue[i].Field).Tag = ((Valraria.Data.MxInteger)prsResult[i].Field).Tag;
                    }
                    else if (prsResult[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // The string branch copies the two key restrictions, MustBeUserOrGroupKey
                        // and MustBeUserKey, the character limits and Value. None of these is
                        // enforced here; they are only passed on.
                        ReturnValue[i].Field = new MxString();
                        ((MxString)ReturnValue[i].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)prsResult[i].Field).MustBeUserOrGroupKey;
                        ((MxString)ReturnValue[i].Field).MustBeUserKey = ((Valraria.Data.MxString)prsResult[i].Field).MustBeUserKey;
                        ((MxString)ReturnValue[i].Field).MaximumCharacters = ((Valraria.Data.MxString)prsResult[i].Field).MaximumCharacters;
                        ((MxString)ReturnValue[i].Field).MinimumCharacters = ((Valraria.Data.MxString)prsResult[i].Field).MinimumCharacters;
                        ((MxString)ReturnValue[i].Field).Value = ((Valraria.Data.MxString)prsResult[i].Field).Value;
                        ((MxString)ReturnValue[i].Field).Key = ((Valraria.Data.MxString)prsResult[i].Field).Key;
                        ((MxString)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxString)prsResult[i].Field).OptionListDefined;
                        ((MxString)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxString)prsResult[i].Field).OptionListExclusive;
                        ((MxString)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxString)prsResult[i].Field).Mandatory;
                        ((MxString)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxString)prsResult[i].Field).OptionListId;
                        ((MxString)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxString)prsResult[i].Field).ResourceId;
                        ((MxString)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxString)prsResult[i].Field).Modifiable;
                        ((MxString)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxString)prsResult[i].Field).FieldLabel;
                        ((MxString)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxString)prsResult[i].Field).FieldName;
                        ((MxString)ReturnValue[i].Field).Tag = ((Valraria.Data.MxString)prsResult[i].Field).Tag;
                    }
                    else if (prsResult[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // A boolean field has no range or length members, so only Value is copied
                        // before the ten shared properties.
                        ReturnValue[i].Field = new MxBoolean();
                        ((MxBoolean)ReturnValue[i].Field).Value = ((Valraria.Data.MxBoolean)prsResult[i].Field).Value;
                        ((MxBoolean)ReturnValue[i].Field).Key = ((Valraria.Data.MxBoolean)prsResult[i].Field).Key;
                        ((MxBoolean)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxBoolean)prsResult[i].Field).OptionListDefined;
                        ((MxBoolean)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxBoolean)prsResult[i].Field).OptionListExclusive;
                        ((MxBoolean)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxBoolean)prsResult[i].Field).Mandatory;
                        ((MxBoolean)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxBoolean)prsResult[i].Field).OptionListId;
                        ((MxBoolean)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxBoolean)prsResult[i].Field).ResourceId;
                        ((MxBoolean)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxBoolean)prsResult[i].Field).Modifiable;
                        ((MxBoolean)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxBoolean)prsResult[i].Field).FieldLabel;
                        ((MxBoolean)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxBoolean)prsResult[i].Field).FieldName;
                        ((MxBoolean)ReturnValue[i].Field).Tag = ((Valraria.Data.MxBoolean)prsResult[i].Field).Tag;
                    }
                    else if (prsResult[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // The double branch copies DecimalPlaces, the range and Value as separate
                        // members. Value is not rounded to DecimalPlaces here, so for example a
                        // Value of 1.2345 with DecimalPlaces 2 is passed on as 1.2345.
                        ReturnValue[i].Field = new MxDouble();
                        ((MxDouble)ReturnValue[i].Field).DecimalPlaces = ((Valraria.Data.MxDouble)prsResult[i].Field).DecimalPlaces;
                        ((MxDouble)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxDouble)prsResult[i].Field).MaximumValue;
                        ((MxDouble)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxDouble)prsResult[i].Field).MinimumValue;
                        ((MxDouble)ReturnValue[i].Field).Value = ((Valraria.Data.MxDouble)prsResult[i].Field).Value;
                        ((MxDouble)ReturnValue[i].Field).Key = ((Valraria.Data.MxDouble)prsResult[i].Field).Key;
                        ((MxDouble)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxDouble)prsResult[i].Field).OptionListDefined;
                        ((MxDouble)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxDouble)prsResult[i].Field).OptionListExclusive;
                        ((MxDouble)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxDouble)prsResult[i].Field).Mandatory;
                        ((MxDouble)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxDouble)prsResult[i].Field).OptionListId;
                        ((MxDouble)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxDouble)prsResult[i].Field).ResourceId;
                        ((MxDouble)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxDouble)prsResult[i].Field).Modifiable;
                        ((MxDouble)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxDouble)prsResult[i].Field).FieldLabel;
                        ((MxDouble)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxDouble)prsResult[i].Field).FieldName;
                        ((MxDouble)ReturnValue[i].Field).Tag = ((Valraria.Data.MxDouble)prsResult[i].Field).Tag;
                    }
                    else if (prsResult[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // NullPossible, TimeValue, DateValue and Value are copied from the source
                        // instance. The three pattern members, however, are read from static
                        // members of Valraria.Data.MxDateTime, not from the instance, so every
                        // date field copied by this method gets the same three patterns.
                        ReturnValue[i].Field = new MxDateTime();
                        ((MxDateTime)ReturnValue[i].Field).NullPossible = ((Valraria.Data.MxDateTime)prsResult[i].Field).NullPossible;
                        ((MxDateTime)ReturnValue[i].Field).TimeValue = ((Valraria.Data.MxDateTime)prsResult[i].Field).TimeValue;
                        ((MxDateTime)ReturnValue[i].Field).DateValue = ((Valraria.Data.MxDateTime)prsResult[i].Field).DateValue;
                        ((MxDateTime)ReturnValue[i].Field).Value = ((Valraria.Data.MxDateTime)prsResult[i].Field).Value;
                        ((MxDateTime)ReturnValue[i].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime)ReturnValue[i].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime)ReturnValue[i].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime)ReturnValue[i].Field).Key = ((Valraria.Data.MxDateTime)prsResult[i].Field).Key;
                        ((MxDateTime)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxDateTime)prsResult[i].Field).OptionListDefined;
                        ((MxDateTime)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxDateTime)prsResult[i].Field).OptionListExclusive;
                        ((MxDateTime)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxDateTime)prsResult[i].Field).Mandatory;
                        ((MxDateTime)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxDateTime)prsResult[i].Field).OptionListId;
                        ((MxDateTime)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxDateTime)prsResult[i].Field).ResourceId;
                        ((MxDateTime)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxDateTime)prsResult[i].Field).Modifiable;
                        ((MxDateTime)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxDateTime)prsResult[i].Field).FieldLabel;
                        ((MxDateTime)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxDateTime)prsResult[i].Field).FieldName;
                        ((MxDateTime)ReturnValue[i].Field).Tag = ((Valraria.Data.MxDateTime)prsResult[i].Field).Tag;
                    }
                    else if (prsResult[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // The long branch follows the same pattern as the integer branch:
                        // MaximumValue, MinimumValue and Value, then the ten shared properties. No
                        // range check is made.
                        ReturnValue[i].Field = new MxLong();
                        ((MxLong)ReturnValue[i].Field).MaximumValue = ((Valraria.Data.MxLong)prsResult[i].Field).MaximumValue;
                        ((MxLong)ReturnValue[i].Field).MinimumValue = ((Valraria.Data.MxLong)prsResult[i].Field).MinimumValue;
                        ((MxLong)ReturnValue[i].Field).Value = ((Valraria.Data.MxLong)prsResult[i].Field).Value;
                        ((MxLong)ReturnValue[i].Field).Key = ((Valraria.Data.MxLong)prsResult[i].Field).Key;
                        ((MxLong)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxLong)prsResult[i].Field).OptionListDefined;
                        ((MxLong)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxLong)prsResult[i].Field).OptionListExclusive;
                        ((MxLong)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxLong)prsResult[i].Field).Mandatory;
                        ((MxLong)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxLong)prsResult[i].Field).OptionListId;
                        ((MxLong)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxLong)prsResult[i].Field).ResourceId;
                        ((MxLong)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxLong)prsResult[i].Field).Modifiable;
                        ((MxLong)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxLong)prsResult[i].Field).FieldLabel;
                        ((MxLong)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxLong)prsResult[i].Field).FieldName;
                        ((MxLong)ReturnValue[i].Field).Tag = ((Valraria.Data.MxLong)prsResult[i].Field).Tag;
                    }
                    else if (prsResult[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // The table's option array is allocated at the source Items.Count and
                        // filled in the loop below. Only after that are the table's shared field
                        // properties written.
                        ReturnValue[i].Field = new MxTable();
                        ((MxTable)ReturnValue[i].Field).Items = new Option[((Valraria.Data.MxTable)prsResult[i].Field).Items.Count];
                        // Each table option is rebuilt as a new Option with the same ten
                        // properties as the definition-level options. The index k keeps the
                        // options in source order.
                        for (int k = 0; k < ((Valraria.Data.MxTable)prsResult[i].Field).Items.Count; ++k)
                        {
                            ((MxTable)ReturnValue[i].Field).Items[k] = new Option();
                            ((MxTable)ReturnValue[i].Field).Items[k].Tag = ((Valraria.Data.MxTable)prsResult[i].Field).Items[k].Tag;
                            ((MxTable)ReturnValue[i].Field).Items[k].Default = ((Valraria.Data.MxTable)prsResult[i].Field).Items[k].Default;
                            ((MxTable)ReturnValue[i].Field).Items[k].Inactive = ((Valraria.Data.MxTable)prsResult[i].Field).Items[k].Inactive;
                            ((MxTable)ReturnValue[i].Field).Items[k].AlternateSortValue = ((Valraria.Data.MxTable)prsResult[i].Field).Items[k].AlternateSortValue;
                            ((MxTable)ReturnValue[i].Field).Items[k].FieldValue = ((Valraria.Data.MxTable)prsResult[i].Field).Items[k].FieldValue;
                            ((MxTable)ReturnValue[i].Field).Items[k].DisplayValue = ((Valraria.Data.MxTable)prsResult[i].Field).Items[k].DisplayValue;
                            ((MxTable)ReturnValue[i].Field).Items[k].InternalOptionListId = ((Valraria.Data.MxTable)prsResult[i].Field).Items[k].InternalOptionListId;
                            ((MxTable)ReturnValue[i].Field).Items[k].OptionListId = ((Valraria.Data.MxTable)prsResult[i].Field).Items[k].OptionListId;
                            ((MxTable)ReturnValue[i].Field).Items[k].OwnerAddressBook = ((Valraria.Data.MxTable)prsResult[i].Field).Items[k].OwnerAddressBook;
                            ((MxTable)ReturnValue[i].Field).Items[k].Key = ((Valraria.Data.MxTable)prsResult[i].Field).Items[k].Key;
                        }
                        ((MxTable)ReturnValue[i].Field).Key = ((Valraria.Data.MxTable)prsResult[i].Field).Key;
                        ((MxTable)ReturnValue[i].Field).OptionListDefined = ((Valraria.Data.MxTable)prsResult[i].Field).OptionListDefined;
                        ((MxTable)ReturnValue[i].Field).OptionListExclusive = ((Valraria.Data.MxTable)prsResult[i].Field).OptionListExclusive;
                        ((MxTable)ReturnValue[i].Field).Mandatory = ((Valraria.Data.MxTable)prsResult[i].Field).Mandatory;
                        ((MxTable)ReturnValue[i].Field).OptionListId = ((Valraria.Data.MxTable)prsResult[i].Field).OptionListId;
                        ((MxTable)ReturnValue[i].Field).ResourceId = ((Valraria.Data.MxTable)prsResult[i].Field).ResourceId;
                        ((MxTable)ReturnValue[i].Field).Modifiable = ((Valraria.Data.MxTable)prsResult[i].Field).Modifiable;
                        ((MxTable)ReturnValue[i].Field).FieldLabel = ((Valraria.Data.MxTable)prsResult[i].Field).FieldLabel;
                        ((MxTable)ReturnValue[i].Field).FieldName = ((Valraria.Data.MxTable)prsResult[i].Field).FieldName;
                        ((MxTable)ReturnValue[i].Field).Tag = ((Valraria.Data.MxTable)prsResult[i].Field).Tag;
                    }
                    else
                    {
                        // This branch is reached only when the source Field is non-null and is
                        // none of the seven types tested above. It creates no field object of its
                        // own. It writes the ten shared properties through ReturnValue[i].Field as
                        // that member stands on the newly created UdfDefinition.
                        ReturnValue[i].Field.Key = prsResult[i].Field.Key;
                        ReturnValue[i].Field.OptionListDefined = prsResult[i].Field.OptionListDefined;
                        ReturnValue[i].Field.OptionListExclusive = prsResult[i].Field.OptionListExclusive;
                        // Mandatory here is the field-level flag. It is copied separately from the
                        // definition-level Mandatory assigned earlier.
                        ReturnValue[i].Field.Mandatory = prsResult[i].Field.Mandatory;
                        ReturnValue[i].Field.OptionListId = prsResult[i].Field.OptionListId;
                        // ResourceId is copied with the other shared properties, the same as in
                        // all seven typed branches.
                        ReturnValue[i].Field.ResourceId = prsResult[i].Field.ResourceId;
                        ReturnValue[i].Field.Modifiable = prsResult[i].Field.Modifiable;
                        // FieldLabel is copied as received. Its content depends on the read made
                        // while PopulateFieldLabels was false.
                        ReturnValue[i].Field.FieldLabel = prsResult[i].Field.FieldLabel;
                        ReturnValue[i].Field.FieldName = prsResult[i].Field.FieldName;
                        // Tag is the last of the ten shared properties, the same as in the typed
                        // branches, so the fallback writes the same ten shared properties as every
                        // typed branch.
                        ReturnValue[i].Field.Tag = prsResult[i].Field.Tag;
                    }
                }
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Only Valraria.Data.MxException is turned into an error result. Any other exception
            // leaves this method unhandled. If the exception comes partway through the copy,
            // ReturnValue may already hold a new array with only some entries filled.
            retVal = false; errMsg = new ErrorMessage(); errMsg.Detail = e.ErrorDetail; errMsg.Message = e.ErrorMessage;
        }
        // retVal is false only when the catch block has run. Otherwise the method returns true
        // with ReturnValue fully rebuilt and errMsg still null.
        return retVal;
    }
}
