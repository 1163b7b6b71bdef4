/*
 * Builds a fresh key field definition for a web-service caller. A data-layer
 * Valraria.Data.KeyFieldDefinition is created with its parameterless constructor, and its values
 * are copied property by property into the like-named types this service returns. The nested
 * option list and the polymorphic Field are copied by hand as well. Field is dispatched on its
 * exact runtime type to one of seven concrete Mx types. Results go back through out parameters:
 * the bool reports success, and an MxException raised during construction or copying becomes an
 * ErrorMessage instead of propagating.
 */
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// As an ASMX web method, the two out parameters travel back in the response alongside the bool
    /// return value.
    /// </summary>
    [WebMethod]
    public bool CreateNewKeyFieldDefinition(out KeyFieldDefinition NewKeyFieldDefinition, out ErrorMessage errMsg) {
        bool success = true;
        // Both out parameters must be definitely assigned before the method returns; nulling them
        // first means the catch path only has to fill errMsg.
        NewKeyFieldDefinition = null;
        errMsg = null;
        try {
            // Every starting value comes from this constructor; the method takes no input, so
            // nothing the caller sends affects the result.
            Valraria.Data.KeyFieldDefinition source = new Valraria.Data.KeyFieldDefinition();
            // Assigned to the out parameter before any copying. If an MxException occurs later,
            // the caller still receives this partly filled object together with false. If the
            // failure happens in the constructor above, NewKeyFieldDefinition stays null.
            NewKeyFieldDefinition = new KeyFieldDefinition();
            NewKeyFieldDefinition.KeyFieldSortValue = source.KeyFieldSortValue;
            NewKeyFieldDefinition.CodeId = source.CodeId;
            NewKeyFieldDefinition.AnnuallyRecurringNoYear = source.AnnuallyRecurringNoYear;
            NewKeyFieldDefinition.AnnuallyRecurringWithYear = source.AnnuallyRecurringWithYear;
            NewKeyFieldDefinition.MaximumCharacters = source.MaximumCharacters;
            NewKeyFieldDefinition.Encrypted = source.Encrypted;
            NewKeyFieldDefinition.AlternateSortValue = source.AlternateSortValue;
            NewKeyFieldDefinition.UserClass = source.UserClass;
            NewKeyFieldDefinition.UserInt = source.UserInt;

            // The count is read once and sizes the array, so an empty source list yields a
            // zero-length array rather than null.
            int optionCount = source.Items.Count;
            NewKeyFieldDefinition.Items = new Option[optionCount];
            for (int i = 0; i < optionCount; i++) {
                Valraria.Data.Option sourceOption = source.Items[i];
                Option option = new Option();
                // The option is stored in the array before its values are set; the array holds the
                // reference, so the order does not change the result.
                NewKeyFieldDefinition.Items[i] = option;
                option.Tag = sourceOption.Tag;
                option.Default = sourceOption.Default;
                option.Inactive = sourceOption.Inactive;
                option.AlternateSortValue = sourceOption.AlternateSortValue;
                option.FieldValue = sourceOption.FieldValue;
                option.DisplayValue = sourceOption.DisplayValue;
                option.InternalOptionListId = sourceOption.InternalOptionListId;
                option.OptionListId = sourceOption.OptionListId;
                option.OwnerAddressBook = sourceOption.OwnerAddressBook;
                option.Key = sourceOption.Key;
            }

            // Remaining scalar properties of the definition; Field is copied separately below
            // because its concrete type decides which properties exist.
            NewKeyFieldDefinition.TypeId = source.TypeId;
            NewKeyFieldDefinition.DataType = source.DataType;
            NewKeyFieldDefinition.Owner = source.Owner;
            NewKeyFieldDefinition.Key = source.Key;
            NewKeyFieldDefinition.Folder = source.Folder;
            NewKeyFieldDefinition.FormulaStyle = source.FormulaStyle;
            NewKeyFieldDefinition.YesNoStyle = source.YesNoStyle;
            NewKeyFieldDefinition.SingleSelect = source.SingleSelect;
            NewKeyFieldDefinition.Inactive = source.Inactive;
            NewKeyFieldDefinition.InInactiveFolder = source.InInactiveFolder;
            NewKeyFieldDefinition.Mandatory = source.Mandatory;
            NewKeyFieldDefinition.Modifiable = source.Modifiable;
            NewKeyFieldDefinition.FieldName = source.FieldName;
            NewKeyFieldDefinition.Tag = source.Tag;

            // Each branch below compares the exact runtime type with GetType() == typeof(...). A
            // subclass of one of these types therefore does not enter that type's branch and falls
            // through to the final else.
            Valraria.Data.MxField sourceField = source.Field;
            // The cast to object makes this a plain reference check, so any == operator overload
            // on MxField is bypassed.
            if ((object)sourceField == null) {
                NewKeyFieldDefinition.Field = null;
            } else if (sourceField.GetType() == typeof(Valraria.Data.MxInteger)) {
                Valraria.Data.MxInteger sourceInteger = (Valraria.Data.MxInteger)sourceField;
                // Each typed branch creates the service-side counterpart and attaches it before
                // filling it. It copies the type's own properties first, then the ten common ones
                // from Key through Tag.
                MxInteger field = new MxInteger();
                NewKeyFieldDefinition.Field = field;
                // For integers, the value and its bounds are copied as they are; no range check is
                // applied here.
                field.Value = sourceInteger.Value;
                field.MaximumValue = sourceInteger.MaximumValue;
                field.MinimumValue = sourceInteger.MinimumValue;
                field.Key = sourceInteger.Key;
                field.OptionListDefined = sourceInteger.OptionListDefined;
                field.OptionListExclusive = sourceInteger.OptionListExclusive;
                field.Mandatory = sourceInteger.Mandatory;
                field.OptionListId = sourceInteger.OptionListId;
                field.ResourceId = sourceInteger.ResourceId;
                field.Modifiable = sourceInteger.Modifiable;
                field.FieldLabel = sourceInteger.FieldLabel;
                field.FieldName = sourceInteger.FieldName;
                field.Tag = sourceInteger.Tag;
            } else if (sourceField.GetType() == typeof(Valraria.Data.MxString)) {
                Valraria.Data.MxString sourceString = (Valraria.Data.MxString)sourceField;
                MxString field = new MxString();
                NewKeyFieldDefinition.Field = field;
                // Strings carry two key-restriction flags and minimum/maximum character limits in
                // addition to the value.
                field.MustBeUserOrGroupKey = sourceString.MustBeUserOrGroupKey;
                field.MustBeUserKey = sourceString.MustBeUserKey;
                field.MaximumCharacters = sourceString.MaximumCharacters;
                field.MinimumCharacters = sourceString.MinimumCharacters;
                field.Value = sourceString.Value;
                field.Key = sourceString.Key;
                field.OptionListDefined = sourceString.OptionListDefined;
                field.OptionListExclusive = sourceString.OptionListExclusive;
                field.Mandatory = sourceString.Mandatory;
                field.OptionListId = sourceString.OptionListId;
                field.ResourceId = sourceString.ResourceId;
                field.Modifiable = sourceString.Modifiable;
                field.FieldLabel = sourceString.FieldLabel;
                field.FieldName = sourceString.FieldName;
                field.Tag = sourceString.Tag;
            } else if (sourceField.GetType() == typeof(Valraria.Data.MxBoolean)) {
                Valraria.Data.MxBoolean sourceBoolean = (Valraria.Data.MxBoolean)sourceField;
                MxBoolean field = new MxBoolean();
                NewKeyFieldDefinition.Field = field;
                // Booleans have only Value beyond the common properties.
                field.Value = sourceBoolean.Value;
                field.Key = sourceBoolean.Key;
                field.OptionListDefined = sourceBoolean.OptionListDefined;
                field.OptionListExclusive = sourceBoolean.OptionListExclusive;
                field.Mandatory = sourceBoolean.Mandatory;
                field.OptionListId = sourceBoolean.OptionListId;
                field.ResourceId = sourceBoolean.ResourceId;
                field.Modifiable = sourceBoolean.Modifiable;
                field.FieldLabel = sourceBoolean.FieldLabel;
                field.FieldName = sourceBoolean.FieldName;
                field.Tag = sourceBoolean.Tag;
            } else if (sourceField.GetType() == typeof(Valraria.Data.MxDouble)) {
                Valraria.Data.MxDouble sourceDouble = (Valraria.Data.MxDouble)sourceField;
                MxDouble field = new MxDouble();
                NewKeyFieldDefinition.Field = field;
                // Doubles add DecimalPlaces to the value and bounds; precision is copied, not
                // applied to Value.
                field.DecimalPlaces = sourceDouble.DecimalPlaces;
                field.MaximumValue = sourceDouble.MaximumValue;
                field.MinimumValue = sourceDouble.MinimumValue;
                field.Value = sourceDouble.Value;
                field.Key = sourceDouble.Key;
                field.OptionListDefined = sourceDouble.OptionListDefined;
                field.OptionListExclusive = sourceDouble.OptionListExclusive;
                field.Mandatory = sourceDouble.Mandatory;
                field.OptionListId = sourceDouble.OptionListId;
                field.ResourceId = sourceDouble.ResourceId;
                field.Modifiable = sourceDouble.Modifiable;
                field.FieldLabel = sourceDouble.FieldLabel;
                field.FieldName = sourceDouble.FieldName;
                field.Tag = sourceDouble.Tag;
            } else if (sourceField.GetType() == typeof(Valraria.Data.MxDateTime)) {
                Valraria.Data.MxDateTime sourceDateTime = (Valraria.Data.MxDateTime)sourceField;
                MxDateTime field = new MxDateTime();
                NewKeyFieldDefinition.Field = field;
                // NullPossible and the separate time, date and combined values are copied
                // independently, with no check that they agree.
                field.NullPossible = sourceDateTime.NullPossible;
                field.TimeValue = sourceDateTime.TimeValue;
                field.DateValue = sourceDateTime.DateValue;
                field.Value = sourceDateTime.Value;
                // The three patterns are read from static members of the data-layer MxDateTime
                // class, not from sourceDateTime, so every copy receives the same class-wide
                // pattern strings.
                field.MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                field.MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                field.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                field.Key = sourceDateTime.Key;
                field.OptionListDefined = sourceDateTime.OptionListDefined;
                field.OptionListExclusive = sourceDateTime.OptionListExclusive;
                field.Mandatory = sourceDateTime.Mandatory;
                field.OptionListId = sourceDateTime.OptionListId;
                field.ResourceId = sourceDateTime.ResourceId;
                field.Modifiable = sourceDateTime.Modifiable;
                field.FieldLabel = sourceDateTime.FieldLabel;
                field.FieldName = sourceDateTime.FieldName;
                field.Tag = sourceDateTime.Tag;
            } else if (sourceField.GetType() == typeof(Valraria.Data.MxLong)) {
                Valraria.Data.MxLong sourceLong = (Valraria.Data.MxLong)sourceField;
                MxLong field = new MxLong();
                NewKeyFieldDefinition.Field = field;
                // Longs mirror the integer branch: bounds first, then the value.
                field.MaximumValue = sourceLong.MaximumValue;
                field.MinimumValue = sourceLong.MinimumValue;
                field.Value = sourceLong.Value;
                field.Key = sourceLong.Key;
                field.OptionListDefined = sourceLong.OptionListDefined;
                field.OptionListExclusive = sourceLong.OptionListExclusive;
                field.Mandatory = sourceLong.Mandatory;
                field.OptionListId = sourceLong.OptionListId;
                field.ResourceId = sourceLong.ResourceId;
                field.Modifiable = sourceLong.Modifiable;
                field.FieldLabel = sourceLong.FieldLabel;
                field.FieldName = sourceLong.FieldName;
                field.Tag = sourceLong.Tag;
            } else if (sourceField.GetType() == typeof(Valraria.Data.MxTable)) {
                Valraria.Data.MxTable sourceTable = (Valraria.Data.MxTable)sourceField;
                MxTable field = new MxTable();
                NewKeyFieldDefinition.Field = field;
                // A table field holds its own option list, copied with the same ten-property
                // mapping used for the definition's Items; an empty list again gives a zero-length
                // array.
                int tableOptionCount = sourceTable.Items.Count;
                field.Items = new Option[tableOptionCount];
                for (int j = 0; j < tableOptionCount; j++) {
                    Valraria.Data.Option sourceOption = sourceTable.Items[j];
                    Option option = new Option();
                    field.Items[j] = option;
                    option.Tag = sourceOption.Tag;
                    option.Default = sourceOption.Default;
                    option.Inactive = sourceOption.Inactive;
                    option.AlternateSortValue = sourceOption.AlternateSortValue;
                    option.FieldValue = sourceOption.FieldValue;
                    option.DisplayValue = sourceOption.DisplayValue;
                    option.InternalOptionListId = sourceOption.InternalOptionListId;
                    option.OptionListId = sourceOption.OptionListId;
                    option.OwnerAddressBook = sourceOption.OwnerAddressBook;
                    option.Key = sourceOption.Key;
                }
                // The table's common properties are copied after its options, matching the order
                // the other branches use for their own properties.
                field.Key = sourceTable.Key;
                field.OptionListDefined = sourceTable.OptionListDefined;
                field.OptionListExclusive = sourceTable.OptionListExclusive;
                field.Mandatory = sourceTable.Mandatory;
                field.OptionListId = sourceTable.OptionListId;
                field.ResourceId = sourceTable.ResourceId;
                field.Modifiable = sourceTable.Modifiable;
                field.FieldLabel = sourceTable.FieldLabel;
                field.FieldName = sourceTable.FieldName;
                field.Tag = sourceTable.Tag;
            } else {
                NewKeyFieldDefinition.Field.Key = sourceField.Key;
                NewKeyFieldDefinition.Field.OptionListDefined = sourceField.OptionListDefined;
                NewKeyFieldDefinition.Field.OptionListExclusive = sourceField.OptionListExclusive;
                NewKeyFieldDefinition.Field.Mandatory = sourceField.Mandatory;
                NewKeyFieldDefinition.Field.OptionListId = sourceField.OptionListId;
                NewKeyFieldDefinition.Field.ResourceId = sourceField.ResourceId;
                NewKeyFieldDefinition.Field.Modifiable = sourceField.Modifiable;
                NewKeyFieldDefinition.Field.FieldLabel = sourceField.FieldLabel;
                NewKeyFieldDefinition.Field.FieldName = sourceField.FieldName;
                NewKeyFieldDefinition.Field.Tag = sourceField.Tag;
            }
        } catch (Valraria.Data.MxException ex) {
            // Only MxException is caught. Any other exception escapes the web method, so the
            // caller receives no false return and no ErrorMessage.
            success = false;
            errMsg = new ErrorMessage();
            // Both texts come straight from the exception. NewKeyFieldDefinition is left exactly
            // as far as the copy had reached, never reset to null here.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True unless the catch block ran; a true result always comes with errMsg still null.
        return success;
    }
}
