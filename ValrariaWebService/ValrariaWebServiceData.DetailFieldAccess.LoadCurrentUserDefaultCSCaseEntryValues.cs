public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
    /// <summary>
    /// Exposed as a web method, this maps the caller's field definitions into a
    /// Valraria.Data.UdfDefinitionList and passes it to LoadCurrentUserDefaultCSCaseEntryValues. It
    /// then rebuilds every slot of pUdfList from the list that comes back. It returns true on
    /// success; a Valraria.Data.MxException becomes false plus errMsg. Any other exception leaves
    /// the method uncaught, including the one foreach throws when pUdfList is null.
    /// </summary>
    [System.Web.Services.WebMethodAttribute()]
    public bool DetailFieldAccessLoadCurrentUserDefaultCSCaseEntryValues(string sLoginString, ref UdfDefinition[] pUdfList, out ErrorMessage errMsg) {
        bool success = true;
        // errMsg must be assigned on every path because it is an out parameter; it stays null
        // unless an MxException is caught.
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The detail access object is bound to the caller's login string and does the actual
            // loading further down.
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;
            Valraria.Data.UdfDefinitionList udfList = new Valraria.Data.UdfDefinitionList();
            foreach (UdfDefinition udf in pUdfList) {
                // Add returns the index of the new entry, and the entry is read back through that
                // index so the copy below fills the object the list holds.
                int index = udfList.Add(new Valraria.Data.UdfDefinition());
                Valraria.Data.UdfDefinition target = udfList[index];
                // These flags, tags and keys are copied for every entry, so the loader can match
                // each returned value to the caller's definition.
                target.UserClass = udf.UserClass;
                target.UserInt = udf.UserInt;
                target.Inactive = udf.Inactive;
                target.InInactiveFolder = udf.InInactiveFolder;
                target.Mandatory = udf.Mandatory;
                target.Tag = udf.Tag;
                target.Key = udf.Key;
                // Values are copied only when the incoming definition reports its
                // field as modifiable; the flags and tags above are copied for every entry
                // regardless.
                if (udf.Field.Modifiable) {
                    // Types are compared exactly, so a subclass of one of these field types
                    // matches no branch.
                    System.Type fieldType = udf.Field.GetType();
                    if (fieldType == typeof(MxInteger)) {
                        // Each branch builds a fresh data-layer field of the same kind and copies
                        // only its value.
                        target.Field = new Valraria.Data.MxInteger();
                        ((Valraria.Data.MxInteger)target.Field).Value = ((MxInteger)udf.Field).Value;
                    } else if (fieldType == typeof(MxString)) {
                        target.Field = new Valraria.Data.MxString();
                        // A null string value is skipped, so the new field keeps its own default.
                        if (((MxString)udf.Field).Value != null) {
                            ((Valraria.Data.MxString)target.Field).Value = ((MxString)udf.Field).Value;
                        }
                    } else if (fieldType == typeof(MxBoolean)) {
                        target.Field = new Valraria.Data.MxBoolean();
                        ((Valraria.Data.MxBoolean)target.Field).Value = ((MxBoolean)udf.Field).Value;
                    } else if (fieldType == typeof(MxDouble)) {
                        target.Field = new Valraria.Data.MxDouble();
                        ((Valraria.Data.MxDouble)target.Field).Value = ((MxDouble)udf.Field).Value;
                    } else if (fieldType == typeof(MxDateTime)) {
                        target.Field = new Valraria.Data.MxDateTime();
                        MxDateTime dateTimeField = (MxDateTime)udf.Field;
                        Valraria.Data.MxDateTime targetDateTime = (Valraria.Data.MxDateTime)target.Field;
                        // Time, date and combined value are each copied only when non-null, in
                        // that order, with the combined Value set last.
                        if (dateTimeField.TimeValue != null) {
                            targetDateTime.TimeValue = dateTimeField.TimeValue;
                        }
                        if (dateTimeField.DateValue != null) {
                            targetDateTime.DateValue = dateTimeField.DateValue;
                        }
                        if (dateTimeField.Value != null) {
                            targetDateTime.Value = dateTimeField.Value;
                        }
                    } else if (fieldType == typeof(MxLong)) {
                        target.Field = new Valraria.Data.MxLong();
                        ((Valraria.Data.MxLong)target.Field).Value = ((MxLong)udf.Field).Value;
                    }
                    // The field tag is copied after whichever branch ran, onto the field object
                    // that branch created.
                    target.Field.Tag = udf.Field.Tag;
                }
            }
            // The list is passed by ref, so the loader may replace it. Everything below reads the
            // list as it stands after the call.
            detailFieldAccess.LoadCurrentUserDefaultCSCaseEntryValues(ref udfList);
            // Results are written back into the caller's array by position, so the returned list
            // must not have more entries than pUdfList. For example, three entries in and three
            // out overwrite slots 0 to 2.
            for (int i = 0; i < udfList.Count; i++) {
                Valraria.Data.UdfDefinition source = udfList[i];
                // A null entry at position i stays null in the caller's array at the same
                // position, so the other entries keep their positions.
                if (source == null) {
                    pUdfList[i] = null;
                    continue;
                }
                UdfDefinition result;
                // This is also an exact type check. Only a KeyFieldDefinition returns as the
                // service-side KeyFieldDefinition carrying its sort value, and every other entry
                // becomes a plain UdfDefinition.
                if (source.GetType() == typeof(Valraria.Data.KeyFieldDefinition)) {
                    KeyFieldDefinition keyField = new KeyFieldDefinition();
                    keyField.KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition)source).KeyFieldSortValue;
                    result = keyField;
                } else {
                    result = new UdfDefinition();
                }
                // The new object is stored first and filled afterwards. Because the array holds
                // the same reference, CopyUdfDefinition completes the stored entry in place.
                pUdfList[i] = result;
                CopyUdfDefinition(source, result);
            }
        } catch (Valraria.Data.MxException ex) {
            // Only the data layer's MxException is turned into an error result, with its detail
            // and message carried over.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    
    /// <summary>
    /// Converts a data-layer definition into the service type, copying the definition's own
    /// properties, its option items and then its typed field. Option items are copied field by
    /// field into new Option objects rather than shared.
    /// </summary>
    private static void CopyUdfDefinition(Valraria.Data.UdfDefinition source, UdfDefinition target) {
        target.CodeId = source.CodeId;
        target.AnnuallyRecurringNoYear = source.AnnuallyRecurringNoYear;
        target.AnnuallyRecurringWithYear = source.AnnuallyRecurringWithYear;
        target.MaximumCharacters = source.MaximumCharacters;
        target.Encrypted = source.Encrypted;
        target.AlternateSortValue = source.AlternateSortValue;
        target.UserClass = source.UserClass;
        target.UserInt = source.UserInt;
        // An empty item collection yields a zero-length array, not null.
        target.Items = new Option[source.Items.Count];
        for (int j = 0; j < source.Items.Count; j++) {
            var item = source.Items[j];
            Option option = new Option();
            option.Tag = item.Tag;
            option.Default = item.Default;
            option.Inactive = item.Inactive;
            option.AlternateSortValue = item.AlternateSortValue;
            option.FieldValue = item.FieldValue;
            option.DisplayValue = item.DisplayValue;
            option.InternalOptionListId = item.InternalOptionListId;
            option.OptionListId = item.OptionListId;
            // Owner address book and key are read through the MxAbObject and MxObject casts, so
            // every item must be of those types or the cast throws.
            option.OwnerAddressBook = ((Valraria.Data.MxAbObject)item).OwnerAddressBook;
            option.Key = ((Valraria.Data.MxObject)item).Key;
            target.Items[j] = option;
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
        
        // With no source field, the target field is set to null and the method returns early. The
        // shared field properties at the end are then never copied.
        var sourceField = source.Field;
        if (sourceField == null) {
            target.Field = null;
            return;
        }
        // The field is rebuilt by its exact runtime type, with each branch copying that kind's
        // limits and value. MxTable is handled here although the inbound mapping has no table
        // branch.
        System.Type fieldType = sourceField.GetType();
        if (fieldType == typeof(Valraria.Data.MxInteger)) {
            Valraria.Data.MxInteger integerSource = (Valraria.Data.MxInteger)sourceField;
            MxInteger integerField = new MxInteger();
            integerField.Value = integerSource.Value;
            integerField.MaximumValue = integerSource.MaximumValue;
            integerField.MinimumValue = integerSource.MinimumValue;
            target.Field = integerField;
        } else if (fieldType == typeof(Valraria.Data.MxString)) {
            Valraria.Data.MxString stringSource = (Valraria.Data.MxString)sourceField;
            MxString stringField = new MxString();
            stringField.MustBeUserOrGroupKey = stringSource.MustBeUserOrGroupKey;
            stringField.MustBeUserKey = stringSource.MustBeUserKey;
            stringField.MaximumCharacters = stringSource.MaximumCharacters;
            stringField.MinimumCharacters = stringSource.MinimumCharacters;
            stringField.Value = stringSource.Value;
            target.Field = stringField;
        } else if (fieldType == typeof(Valraria.Data.MxBoolean)) {
            MxBoolean booleanField = new MxBoolean();
            booleanField.Value = ((Valraria.Data.MxBoolean)sourceField).Value;
            target.Field = booleanField;
        } else if (fieldType == typeof(Valraria.Data.MxDouble)) {
            Valraria.Data.MxDouble doubleSource = (Valraria.Data.MxDouble)sourceField;
            MxDouble doubleField = new MxDouble();
            doubleField.DecimalPlaces = doubleSource.DecimalPlaces;
            doubleField.MaximumValue = doubleSource.MaximumValue;
            doubleField.MinimumValue = doubleSource.MinimumValue;
            doubleField.Value = doubleSource.Value;
            target.Field = doubleField;
        } else if (fieldType == typeof(Valraria.Data.MxDateTime)) {
            Valraria.Data.MxDateTime dateTimeSource = (Valraria.Data.MxDateTime)sourceField;
            MxDateTime dateTimeField = new MxDateTime();
            // NullPossible and the three values are copied as they are, with no null checks,
            // unlike the inbound mapping.
            dateTimeField.NullPossible = dateTimeSource.NullPossible;
            dateTimeField.TimeValue = dateTimeSource.TimeValue;
            dateTimeField.DateValue = dateTimeSource.DateValue;
            dateTimeField.Value = dateTimeSource.Value;
            // The three patterns are read from static members of Valraria.Data.MxDateTime, not
            // from the source instance, so every converted date field gets the same patterns.
            dateTimeField.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
            dateTimeField.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
            dateTimeField.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            target.Field = dateTimeField;
        } else if (fieldType == typeof(Valraria.Data.MxLong)) {
            Valraria.Data.MxLong longSource = (Valraria.Data.MxLong)sourceField;
            MxLong longField = new MxLong();
            longField.MaximumValue = longSource.MaximumValue;
            longField.MinimumValue = longSource.MinimumValue;
            longField.Value = longSource.Value;
            target.Field = longField;
        } else if (fieldType == typeof(Valraria.Data.MxTable)) {
            Valraria.Data.MxTable tableSource = (Valraria.Data.MxTable)sourceField;
            MxTable tableField = new MxTable();
            // Table options are copied with the same per-item mapping as the definition's own
            // Items above, into an array sized to the source count.
            tableField.Items = new Option[tableSource.Items.Count];
            for (int k = 0; k < tableSource.Items.Count; k++) {
                var item = tableSource.Items[k];
                Option option = new Option();
                option.Tag = item.Tag;
                option.Default = item.Default;
                option.Inactive = item.Inactive;
                option.AlternateSortValue = item.AlternateSortValue;
                option.FieldValue = item.FieldValue;
                option.DisplayValue = item.DisplayValue;
                option.InternalOptionListId = item.InternalOptionListId;
                option.OptionListId = item.OptionListId;
                option.OwnerAddressBook = ((Valraria.Data.MxAbObject)item).OwnerAddressBook;
                option.Key = ((Valraria.Data.MxObject)item).Key;
                tableField.Items[k] = option;
            }
            target.Field = tableField;
        }
        // These shared properties apply to whichever typed field a branch created, so they must
        // come after the type branches.
        target.Field.Key = sourceField.Key;
        target.Field.OptionListDefined = sourceField.OptionListDefined;
        target.Field.OptionListExclusive = sourceField.OptionListExclusive;
        target.Field.Mandatory = sourceField.Mandatory;
        target.Field.OptionListId = sourceField.OptionListId;
        target.Field.ResourceId = sourceField.ResourceId;
        target.Field.Modifiable = sourceField.Modifiable;
        target.Field.FieldLabel = sourceField.FieldLabel;
        target.Field.FieldName = sourceField.FieldName;
        target.Field.Tag = sourceField.Tag;
    }
}
