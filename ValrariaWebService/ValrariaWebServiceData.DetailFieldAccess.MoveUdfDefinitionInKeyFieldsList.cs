/*
 * Moves one user-defined key-field definition up or down through the data layer and hands the
 * reordered definitions back to a web-service caller. The caller's UdfDefinition array is copied
 * into a data-layer UdfDefinitionList, with field values copied only for modifiable fields.
 * UdfAccess then performs the move. The list sent in and the list returned are each converted back
 * through ConvertMovedUdfDefinition and CopyMovedField, which copy the full set of definition,
 * option and field properties. A data-layer MxException is reported through errMsg and a false
 * return instead of being thrown.
 */
using System;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool DetailFieldAccessMoveUdfDefinitionInKeyFieldsList(string sLoginString, ref UdfDefinition[] KeyFieldsList, string KeyFieldDefinitionKey, bool DirectionUp, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            ((Valraria.Data.MxAccess)detailFieldAccess).PopulateFieldLabels = false;
            Valraria.Data.UdfDefinitionList keyFields = new Valraria.Data.UdfDefinitionList();
            // A null KeyFieldsList or a null element throws NullReferenceException. The catch
            // below handles only MxException, so that exception reaches the caller.
            foreach (UdfDefinition keyField in KeyFieldsList) {
                // An empty definition is added first and then filled through the indexer. This
                // keeps keyFields in the same order and with the same count as KeyFieldsList,
                // which the index-based copy-back below depends on.
                int index = keyFields.Add(new Valraria.Data.UdfDefinition());
                Valraria.Data.UdfDefinition definition = keyFields[index];
                definition.UserClass = keyField.UserClass;
                definition.UserInt = keyField.UserInt;
                definition.Inactive = keyField.Inactive;
                definition.InInactiveFolder = keyField.InInactiveFolder;
                definition.Mandatory = keyField.Mandatory;
                definition.Tag = keyField.Tag;
                definition.Key = keyField.Key;
                // The field value is copied only when the caller's field reports itself as
                // modifiable.
                if (keyField.Field.Modifiable) {
                    // Dispatch uses an exact type match, so a subclass of these field types
                    // matches no branch. In that case definition.Field is left as constructed, and
                    // only its Tag is set below.
                    Type fieldType = keyField.Field.GetType();
                    if (fieldType == typeof(MxInteger)) {
                        definition.Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)definition.Field).Value = ((MxInteger)keyField.Field).Value;
                    } else if (fieldType == typeof(MxString)) {
                        definition.Field = new Valraria.Data.MxString();
                        // A null string is skipped, so the new MxString keeps whatever value its
                        // constructor gave it.
                        if (((MxString)keyField.Field).Value != null) {
                            ((Valraria.Data.MxString)definition.Field).Value = ((MxString)keyField.Field).Value;
                        }
                    } else if (fieldType == typeof(MxBoolean)) {
                        definition.Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)definition.Field).Value = ((MxBoolean)keyField.Field).Value;
                    } else if (fieldType == typeof(MxDouble)) {
                        definition.Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)definition.Field).Value = ((MxDouble)keyField.Field).Value;
                    } else if (fieldType == typeof(MxDateTime)) {
                        definition.Field = new Valraria.Data.MxDateTime();
                        MxDateTime dateField = (MxDateTime)keyField.Field;
                        Valraria.Data.MxDateTime targetDateField = (Valraria.Data.MxDateTime)definition.Field;
                        // Each of the three date parts is copied only when it is non-null. Value
                        // is assigned after TimeValue and DateValue, so it is the last write to
                        // the target.
                        if (dateField.TimeValue != null) {
                            targetDateField.TimeValue = dateField.TimeValue;
                        }
                        if (dateField.DateValue != null) {
                            targetDateField.DateValue = dateField.DateValue;
                        }
                        if (dateField.Value != null) {
                            targetDateField.Value = dateField.Value;
                        }
                    } else if (fieldType == typeof(MxLong)) {
                        definition.Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)definition.Field).Value = ((MxLong)keyField.Field).Value;
                    } else if (fieldType == typeof(MxTable)) {
                        // For a table only a new, empty MxTable is created. The caller's table
                        // items are not carried into the data-layer definition.
                        definition.Field = new Valraria.Data.MxTable();
                        Valraria.Data.MxTable targetTableField = (Valraria.Data.MxTable)definition.Field;
                    }
                    // This runs for every modifiable field after the branch has chosen the field
                    // object, so the Tag carries over whatever the field type.
                    definition.Field.Tag = keyField.Field.Tag;
                }
            }
            // The move works on keyFields using the key and the direction flag. Its result becomes
            // ReturnValue, while keyFields itself is converted back into KeyFieldsList below, so
            // any change the call makes to that list reaches the caller.
            Valraria.Data.UdfDefinitionList movedList = ((Valraria.Data.UdfAccess)detailFieldAccess).MoveUdfDefinitionInKeyFieldsList(keyFields, KeyFieldDefinitionKey, DirectionUp);
            // keyFields.Count equals KeyFieldsList.Length because one entry was added per element.
            // For example, three entries sent in means indices 0 to 2 are each overwritten with a
            // fresh conversion.
            for (int j = 0; j < keyFields.Count; j++) {
                KeyFieldsList[j] = ConvertMovedUdfDefinition(keyFields[j]);
            }
            // Whatever array the caller passed in ReturnValue is discarded and replaced by one
            // sized to the moved list. For example, a moved list of 3 gives a ReturnValue of
            // length 3.
            ReturnValue = new UdfDefinition[movedList.Count];
            for (int o = 0; o < movedList.Count; o++) {
                ReturnValue[o] = ConvertMovedUdfDefinition(movedList[o]);
            }
        } catch (Valraria.Data.MxException ex) {
            // If the exception is thrown before the copy-back, KeyFieldsList and ReturnValue keep
            // the caller's values, and only errMsg carries the detail and message from the
            // exception.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns null for a null source. The cast to object makes the null check a reference
    /// comparison that any overloaded == operator cannot affect. Only an exact KeyFieldDefinition
    /// yields a KeyFieldDefinition with its KeyFieldSortValue. Every other type, including
    /// subclasses, becomes a plain UdfDefinition.
    /// </summary>
    private static UdfDefinition ConvertMovedUdfDefinition(Valraria.Data.UdfDefinition source) {
        if ((object)source == null) {
            return null;
        }
        UdfDefinition target;
        if (source.GetType() == typeof(Valraria.Data.KeyFieldDefinition)) {
            KeyFieldDefinition keyFieldTarget = new KeyFieldDefinition();
            keyFieldTarget.KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)source).KeyFieldSortValue;
            target = keyFieldTarget;
        } else {
            target = new UdfDefinition();
        }
        target.CodeId = source.CodeId;
        target.AnnuallyRecurringNoYear = source.AnnuallyRecurringNoYear;
        target.AnnuallyRecurringWithYear = source.AnnuallyRecurringWithYear;
        target.MaximumCharacters = source.MaximumCharacters;
        target.Encrypted = source.Encrypted;
        target.AlternateSortValue = source.AlternateSortValue;
        target.UserClass = source.UserClass;
        target.UserInt = source.UserInt;
        // The option array is sized to the source count, so an empty source list gives a
        // zero-length array. Each Option is rebuilt property by property rather than shared with
        // the source.
        target.Items = new Option[source.Items.Count];
        for (int k = 0; k < source.Items.Count; k++) {
            target.Items[k] = new Option();
            target.Items[k].Tag = source.Items[k].Tag;
            target.Items[k].Default = source.Items[k].Default;
            target.Items[k].Inactive = source.Items[k].Inactive;
            target.Items[k].AlternateSortValue = source.Items[k].AlternateSortValue;
            target.Items[k].FieldValue = source.Items[k].FieldValue;
            target.Items[k].DisplayValue = source.Items[k].DisplayValue;
            target.Items[k].InternalOptionListId = source.Items[k].InternalOptionListId;
            target.Items[k].OptionListId = source.Items[k].OptionListId;
            target.Items[k].OwnerAddressBook = source.Items[k].OwnerAddressBook;
            target.Items[k].Key = source.Items[k].Key;
        }
        target.TypeId = source.TypeId;
        target.DataType = source.DataType;
        target.Owner = source.Owner;
        target.Key = source.Key;
        target.Folder = source.Folder;
        target.FormulaStyle = source.FormulaStyle;
        target.YesNoStyle = source.YesNoStyle;
        target.SingleSelect = source.SingleSelect;
        target.Inactive = source.Inactive;
        target.InInactiveFolder = source.InInactiveFolder;
        target.Mandatory = source.Mandatory;
        target.Modifiable = source.Modifiable;
        target.FieldName = source.FieldName;
        target.Tag = source.Tag;
        // The field is converted last, after all definition-level properties have been copied.
        CopyMovedField(target, source);
        return target;
    }

    /// <summary>
    /// A null source field gives a null target field and returns early, so the shared property
    /// copies at the end run only for a field that is not null.
    /// </summary>
    private static void CopyMovedField(UdfDefinition target, Valraria.Data.UdfDefinition source) {
        if ((object)source.Field == null) {
            target.Field = null;
            return;
        }
        Type fieldType = source.Field.GetType();
        // The same exact-type dispatch as on the way in is used here. An unmatched type leaves
        // target.Field as the new UdfDefinition created it, and then receives the shared
        // properties below.
        if (fieldType == typeof(Valraria.Data.MxInteger)) {
            Valraria.Data.MxInteger sourceField = (Valraria.Data.MxInteger)source.Field;
            MxInteger field = new MxInteger();
            field.Value = sourceField.Value;
            field.MaximumValue = sourceField.MaximumValue;
            field.MinimumValue = sourceField.MinimumValue;
            target.Field = field;
        } else if (fieldType == typeof(Valraria.Data.MxString)) {
            Valraria.Data.MxString sourceField = (Valraria.Data.MxString)source.Field;
            MxString field = new MxString();
            field.MustBeUserOrGroupKey = sourceField.MustBeUserOrGroupKey;
            field.MustBeUserKey = sourceField.MustBeUserKey;
            field.MaximumCharacters = sourceField.MaximumCharacters;
            field.MinimumCharacters = sourceField.MinimumCharacters;
            field.Value = sourceField.Value;
            target.Field = field;
        } else if (fieldType == typeof(Valraria.Data.MxBoolean)) {
            Valraria.Data.MxBoolean sourceField = (Valraria.Data.MxBoolean)source.Field;
            MxBoolean field = new MxBoolean();
            field.Value = sourceField.Value;
            target.Field = field;
        } else if (fieldType == typeof(Valraria.Data.MxDouble)) {
            Valraria.Data.MxDouble sourceField = (Valraria.Data.MxDouble)source.Field;
            MxDouble field = new MxDouble();
            field.DecimalPlaces = sourceField.DecimalPlaces;
            field.MaximumValue = sourceField.MaximumValue;
            field.MinimumValue = sourceField.MinimumValue;
            field.Value = sourceField.Value;
            target.Field = field;
        } else if (fieldType == typeof(Valraria.Data.MxDateTime)) {
            Valraria.Data.MxDateTime sourceField = (Valraria.Data.MxDateTime)source.Field;
            MxDateTime field = new MxDateTime();
            field.NullPossible = sourceField.NullPossible;
            field.TimeValue = sourceField.TimeValue;
            field.DateValue = sourceField.DateValue;
            field.Value = sourceField.Value;
            // The three patterns are read from static members of the data-layer MxDateTime type,
            // not from sourceField, so every converted date field gets the same patterns.
            field.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            field.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            field.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            target.Field = field;
        } else if (fieldType == typeof(Valraria.Data.MxLong)) {
            Valraria.Data.MxLong sourceField = (Valraria.Data.MxLong)source.Field;
            MxLong field = new MxLong();
            field.MaximumValue = sourceField.MaximumValue;
            field.MinimumValue = sourceField.MinimumValue;
            field.Value = sourceField.Value;
            target.Field = field;
        } else if (fieldType == typeof(Valraria.Data.MxTable)) {
            Valraria.Data.MxTable sourceField = (Valraria.Data.MxTable)source.Field;
            MxTable field = new MxTable();
            // The table's options are rebuilt the same way as the definition's Items, and an empty
            // source table gives a zero-length array.
            field.Items = new Option[sourceField.Items.Count];
            for (int l = 0; l < sourceField.Items.Count; l++) {
                field.Items[l] = new Option();
                field.Items[l].Tag = sourceField.Items[l].Tag;
                field.Items[l].Default = sourceField.Items[l].Default;
                field.Items[l].Inactive = sourceField.Items[l].Inactive;
                field.Items[l].AlternateSortValue = sourceField.Items[l].AlternateSortValue;
                field.Items[l].FieldValue = sourceField.Items[l].FieldValue;
                field.Items[l].DisplayValue = sourceField.Items[l].DisplayValue;
                field.Items[l].InternalOptionListId = sourceField.Items[l].InternalOptionListId;
                field.Items[l].OptionListId = sourceField.Items[l].OptionListId;
                field.Items[l].OwnerAddressBook = sourceField.Items[l].OwnerAddressBook;
                field.Items[l].Key = sourceField.Items[l].Key;
            }
            target.Field = field;
        }
        // These base-field properties are copied after the type branch, so they apply to whichever
        // field object that branch assigned.
        target.Field.Key = source.Field.Key;
        target.Field.OptionListDefined = source.Field.OptionListDefined;
        target.Field.OptionListExclusive = source.Field.OptionListExclusive;
        target.Field.Mandatory = source.Field.Mandatory;
        target.Field.OptionListId = source.Field.OptionListId;
        target.Field.ResourceId = source.Field.ResourceId;
        target.Field.Modifiable = source.Field.Modifiable;
        target.Field.FieldLabel = source.Field.FieldLabel;
        target.Field.FieldName = source.Field.FieldName;
        target.Field.Tag = source.Field.Tag;
    }
}
