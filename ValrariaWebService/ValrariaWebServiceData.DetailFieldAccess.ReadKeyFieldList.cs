/*
 * Reads one key-field list from the data library for a given login and rebuilds every entry as a
 * new web-service object of matching shape. Control runs from GetAddressBookMaster to a
 * DetailFieldAccess bound to the login, then to ReadKeyFieldList, and then through one loop that
 * copies each entry. The copy dispatches twice on exact runtime type: first on the definition,
 * which is either a KeyFieldDefinition or anything else, and then on its Field, which is one of
 * seven Mx types or falls to a shared fallback. Option lists, both on the definition and inside
 * table fields, are rebuilt element by element into new Option objects. The method's result is
 * held in the ref and out parameters and the Boolean it returns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using Valraria.Data;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Web method that reads the field definitions of one key-field list and returns them as
    /// web-service types. The result is written to ReturnValue, and the Boolean return value says
    /// whether the read succeeded. When the call returns true, errMsg is null. When it returns
    /// false, errMsg holds the library's message and detail. Only MxException is turned into an
    /// error message; any other exception leaves this method and reaches the caller through the
    /// web-service runtime.
    /// </summary>
    [WebMethod]
    public Boolean DetailFieldAccessReadKeyFieldList(String sLoginString, String sKeyFieldListKey, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg)
    {
        // Success is assumed from the start. Only the MxException handler below sets this to
        // false, so an empty list still counts as success.
        Boolean bReturnValue = true;
        // An out parameter must be assigned on every path, and null is what callers see on
        // success.
        errMsg = null;

        // ReturnValue is assigned inside this block before the element loop runs. If an
        // MxException is thrown partway through, the caller gets false together with an array
        // whose later entries are still null.
        try
        {
            // Call API
            Valraria.Data.AddressBookMaster abm = this.GetAddressBookMaster();
            // The access object is tied to this login string. Every read below runs with that
            // login's rights, so the list that comes back can vary from one login to another.
            Valraria.Data.DetailFieldAccess dfdef = abm.CreateDetailFieldAccess(sLoginString);
            // This is set before the read so that the list is loaded without field labels being
            // filled in. FieldLabel values copied further down therefore come from whatever the
            // library provides in this mode.
            dfdef.PopulateFieldLabels = false;
            // An invalid key or login is reported by the library as an exception. It is caught
            // below and turned into a false return value.
            Valraria.Data.UdfDefinitionList oRet = dfdef.ReadKeyFieldList(sKeyFieldListKey);

            // Convert to web service return type.
            ReturnValue = new UdfDefinition[oRet.Count];
            // The output array has the same length and order as the library list, so index i in
            // the result is the same entry as index i in the source. For example, a list of 3
            // definitions gives ReturnValue[0..2].
            for (int i = 0; i < oRet.Count; i++)
            {
                // A null entry in the source list stays null in the output, so callers must allow
                // for null elements.
                if (oRet[i] == null)
                {
                    // The array slot is already null when the array is created. Writing it here
                    // keeps the mapping one-to-one with the source.
                    ReturnValue[i] = null;
                }
                else if (oRet[i].GetType() == typeof(Valraria.Data.KeyFieldDefinition))
                {
                    // The type is compared exactly, not with "is". Only objects whose runtime type
                    // is exactly KeyFieldDefinition take this branch. Any other type, including a
                    // subclass, is copied as a plain UdfDefinition below and loses the
                    // KeyFieldSortValue property.
                    ReturnValue[i] = new KeyFieldDefinition();

                    (ReturnValue[i] as KeyFieldDefinition).KeyFieldSortValue = (oRet[i] as Valraria.Data.KeyFieldDefinition).KeyFieldSortValue;
                    (ReturnValue[i] as KeyFieldDefinition).CodeId = (oRet[i] as Valraria.Data.KeyFieldDefinition).CodeId;
                    (ReturnValue[i] as KeyFieldDefinition).AnnuallyRecurringNoYear = (oRet[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringNoYear;
                    (ReturnValue[i] as KeyFieldDefinition).AnnuallyRecurringWithYear = (oRet[i] as Valraria.Data.KeyFieldDefinition).AnnuallyRecurringWithYear;
                    (ReturnValue[i] as KeyFieldDefinition).MaximumCharacters = (oRet[i] as Valraria.Data.KeyFieldDefinition).MaximumCharacters;
                    (ReturnValue[i] as KeyFieldDefinition).Encrypted = (oRet[i] as Valraria.Data.KeyFieldDefinition).Encrypted;
                    (ReturnValue[i] as KeyFieldDefinition).AlternateSortValue = (oRet[i] as Valraria.Data.KeyFieldDefinition).AlternateSortValue;
                    (ReturnValue[i] as KeyFieldDefinition).UserClass = (oRet[i] as Valraria.Data.KeyFieldDefinition).UserClass;
                    (ReturnValue[i] as KeyFieldDefinition).UserInt = (oRet[i] as Valraria.Data.KeyFieldDefinition).UserInt;

                    (ReturnValue[i] as KeyFieldDefinition).Items = new Option[(oRet[i] as Valraria.Data.KeyFieldDefinition).Items.Count];

                    // The options are copied one by one into new web-service Option objects, so
                    // the result holds no reference to the library's objects. The array length
                    // matches the source count, so an empty option list becomes an empty array
                    // rather than null.
                    for (int j = 0; j < (oRet[i] as Valraria.Data.KeyFieldDefinition).Items.Count; j++)
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Items[j] = new Option();
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].Tag = (oRet[i] as Valraria.Data.KeyFieldDefinition).Items[j].Tag;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].Default = (oRet[i] as Valraria.Data.KeyFieldDefinition).Items[j].Default;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].Inactive = (oRet[i] as Valraria.Data.KeyFieldDefinition).Items[j].Inactive;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].AlternateSortValue = (oRet[i] as Valraria.Data.KeyFieldDefinition).Items[j].AlternateSortValue;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].FieldValue = (oRet[i] as Valraria.Data.KeyFieldDefinition).Items[j].FieldValue;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].DisplayValue = (oRet[i] as Valraria.Data.KeyFieldDefinition).Items[j].DisplayValue;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].InternalOptionListId = (oRet[i] as Valraria.Data.KeyFieldDefinition).Items[j].InternalOptionListId;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].OptionListId = (oRet[i] as Valraria.Data.KeyFieldDefinition).Items[j].OptionListId;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].OwnerAddressBook = (oRet[i] as Valraria.Data.KeyFieldDefinition).Items[j].OwnerAddressBook;
                        (ReturnValue[i] as KeyFieldDefinition).Items[j].Key = (oRet[i] as Valraria.Data.KeyFieldDefinition).Items[j].Key;
                    }

                    (ReturnValue[i] as KeyFieldDefinition).TypeId = (oRet[i] as Valraria.Data.KeyFieldDefinition).TypeId;
                    (ReturnValue[i] as KeyFieldDefinition).DataType = (oRet[i] as Valraria.Data.KeyFieldDefinition).DataType;
                    (ReturnValue[i] as KeyFieldDefinition).Owner = (oRet[i] as Valraria.Data.KeyFieldDefinition).Owner;
                    (ReturnValue[i] as KeyFieldDefinition).Key = (oRet[i] as Valraria.Data.KeyFieldDefinition).Key;
                    (ReturnValue[i] as KeyFieldDefinition).Folder = (oRet[i] as Valraria.Data.KeyFieldDefinition).Folder;
                    (ReturnValue[i] as KeyFieldDefinition).FormulaStyle = (oRet[i] as Valraria.Data.KeyFieldDefinition).FormulaStyle;
                    (ReturnValue[i] as KeyFieldDefinition).YesNoStyle = (oRet[i] as Valraria.Data.KeyFieldDefinition).YesNoStyle;
                    (ReturnValue[i] as KeyFieldDefinition).SingleSelect = (oRet[i] as Valraria.Data.KeyFieldDefinition).SingleSelect;
                    (ReturnValue[i] as KeyFieldDefinition).Inactive = (oRet[i] as Valraria.Data.KeyFieldDefinition).Inactive;
                    (ReturnValue[i] as KeyFieldDefinition).InInactiveFolder = (oRet[i] as Valraria.Data.KeyFieldDefinition).InInactiveFolder;
                    (ReturnValue[i] as KeyFieldDefinition).Mandatory = (oRet[i] as Valraria.Data.KeyFieldDefinition).Mandatory;
                    (ReturnValue[i] as KeyFieldDefinition).Modifiable = (oRet[i] as Valraria.Data.KeyFieldDefinition).Modifiable;
                    (ReturnValue[i] as KeyFieldDefinition).FieldName = (oRet[i] as Valraria.Data.KeyFieldDefinition).FieldName;
                    (ReturnValue[i] as KeyFieldDefinition).Tag = (oRet[i] as Valraria.Data.KeyFieldDefinition).Tag;
                    
                    // The value type of the field is chosen by exact runtime type, just as the
                    // definition's type was. Each known Mx type is rebuilt as the web-service type
                    // of the same name, so that the serializer emits that type's own properties. A
                    // null Field stays null.
                    if (oRet[i].Field == null)
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = null;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxInteger();

                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).Value = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Value;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).MaximumValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MaximumValue;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).MinimumValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).MinimumValue;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).Key = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Key;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).OptionListDefined = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListDefined;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).OptionListExclusive = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListExclusive;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).Mandatory = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Mandatory;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).OptionListId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).OptionListId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).ResourceId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).ResourceId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).Modifiable = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Modifiable;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).FieldLabel = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).FieldLabel;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).FieldName = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).FieldName;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxInteger).Tag = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxInteger).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxString();

                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).MustBeUserOrGroupKey = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).MustBeUserKey = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MustBeUserKey;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).MaximumCharacters = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MaximumCharacters;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).MinimumCharacters = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).MinimumCharacters;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).Value = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Value;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).Key = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Key;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).OptionListDefined = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListDefined;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).OptionListExclusive = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListExclusive;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).Mandatory = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Mandatory;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).OptionListId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).OptionListId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).ResourceId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).ResourceId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).Modifiable = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Modifiable;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).FieldLabel = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).FieldLabel;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).FieldName = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).FieldName;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxString).Tag = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxString).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxBoolean();

                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).Value = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Value;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).Key = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Key;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).OptionListDefined = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListDefined;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).OptionListExclusive = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListExclusive;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).Mandatory = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Mandatory;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).OptionListId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).OptionListId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).ResourceId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).ResourceId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).Modifiable = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Modifiable;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).FieldLabel = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).FieldLabel;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).FieldName = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).FieldName;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxBoolean).Tag = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxBoolean).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxDouble();

                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).DecimalPlaces = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).DecimalPlaces;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).MaximumValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MaximumValue;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).MinimumValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).MinimumValue;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).Value = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Value;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).Key = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Key;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).OptionListDefined = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListDefined;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).OptionListExclusive = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListExclusive;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).Mandatory = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Mandatory;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).OptionListId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).OptionListId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).ResourceId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).ResourceId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).Modifiable = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Modifiable;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).FieldLabel = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).FieldLabel;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).FieldName = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).FieldName;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDouble).Tag = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDouble).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxDateTime();

                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).NullPossible = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).NullPossible;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).TimeValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).TimeValue;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).DateValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).DateValue;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).Value = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Value;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).Key = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Key;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).OptionListDefined = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListDefined;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).OptionListExclusive = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListExclusive;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).Mandatory = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Mandatory;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).OptionListId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).OptionListId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).ResourceId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).ResourceId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).Modifiable = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Modifiable;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).FieldLabel = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).FieldLabel;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).FieldName = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).FieldName;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxDateTime).Tag = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxDateTime).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxLong();

                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).MaximumValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MaximumValue;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).MinimumValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).MinimumValue;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).Value = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Value;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).Key = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Key;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).OptionListDefined = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListDefined;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).OptionListExclusive = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListExclusive;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).Mandatory = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Mandatory;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).OptionListId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).OptionListId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).ResourceId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).ResourceId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).Modifiable = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Modifiable;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).FieldLabel = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).FieldLabel;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).FieldName = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).FieldName;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxLong).Tag = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxLong).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field = new MxTable();

                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items = new Option[((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count];

                        // The options of a table-type field are copied into a separate Option
                        // array on the field. This array is independent of the definition-level
                        // Items array copied earlier.
                        for (int j = 0; j < ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items.Count; j++)
                        {
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j] = new Option();
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j].Tag = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].Tag;
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j].Default = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].Default;
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j].Inactive = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].Inactive;
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j].AlternateSortValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].AlternateSortValue;
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j].FieldValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].FieldValue;
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j].DisplayValue = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].DisplayValue;
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j].InternalOptionListId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].InternalOptionListId;
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j].OptionListId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].OptionListId;
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j].OwnerAddressBook = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].OwnerAddressBook;
                            (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Items[j].Key = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Items[j].Key;
                        }

                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Key = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Key;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).OptionListDefined = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListDefined;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).OptionListExclusive = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListExclusive;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Mandatory = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Mandatory;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).OptionListId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).OptionListId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).ResourceId = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).ResourceId;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Modifiable = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Modifiable;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).FieldLabel = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).FieldLabel;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).FieldName = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).FieldName;
                        (((ReturnValue[i] as KeyFieldDefinition).Field) as MxTable).Tag = ((oRet[i] as Valraria.Data.KeyFieldDefinition).Field as Valraria.Data.MxTable).Tag;
                    }
                    else
                    {
                        (ReturnValue[i] as KeyFieldDefinition).Field.Key = oRet[i].Field.Key;
                        (ReturnValue[i] as KeyFieldDefinition).Field.OptionListDefined = oRet[i].Field.OptionListDefined;
                        (ReturnValue[i] as KeyFieldDefinition).Field.OptionListExclusive = oRet[i].Field.OptionListExclusive;
                        (ReturnValue[i] as KeyFieldDefinition).Field.Mandatory = oRet[i].Field.Mandatory;
                        (ReturnValue[i] as KeyFieldDefinition).Field.OptionListId = oRet[i].Field.OptionListId;
                        (ReturnValue[i] as KeyFieldDefinition).Field.ResourceId = oRet[i].Field.ResourceId;
                        (ReturnValue[i] as KeyFieldDefinition).Field.Modifiable = oRet[i].Field.Modifiable;
                        (ReturnValue[i] as KeyFieldDefinition).Field.FieldLabel = oRet[i].Field.FieldLabel;
                        (ReturnValue[i] as KeyFieldDefinition).Field.FieldName = oRet[i].Field.FieldName;
                        (ReturnValue[i] as KeyFieldDefinition).Field.Tag = oRet[i].Field.Tag;
                    }
                }
                else
                {
                    // This branch handles every non-null entry whose runtime type is not exactly
                    // KeyFieldDefinition. Only the members shared by all definitions are copied.
                    ReturnValue[i] = new UdfDefinition();

                    // The scalar settings of the definition are copied before its options and
                    // value field. No value here depends on another, so the order only mirrors the
                    // KeyFieldDefinition branch.
                    ReturnValue[i].CodeId = oRet[i].CodeId;
                    // Copied as a plain value, with no check against AnnuallyRecurringWithYear on
                    // the next line. If the source has both flags set, or neither, the result
                    // shows the same combination, because nothing in this method reconciles them.
                    ReturnValue[i].AnnuallyRecurringNoYear = oRet[i].AnnuallyRecurringNoYear;
                    // The KeyFieldDefinition branch copies this same run of scalar properties,
                    // from CodeId through UserInt, in the same order. A property added to one run
                    // has to be added to the other, or it reaches the client for one kind of
                    // definition but not the other.
                    ReturnValue[i].AnnuallyRecurringWithYear = oRet[i].AnnuallyRecurringWithYear;
                    // This is the definition-level character limit. A string-typed Field has its
                    // own MaximumCharacters, copied from the field object in the MxString branch
                    // below. The two are read from different sources and nothing here compares
                    // them, so a client may receive, for example, 50 here and 30 on the field.
                    ReturnValue[i].MaximumCharacters = oRet[i].MaximumCharacters;
                    // The flag is passed on as it is. The field's Value further down is copied as
                    // the library returns it, whatever this flag holds, so the method itself
                    // neither encrypts nor decodes anything.
                    ReturnValue[i].Encrypted = oRet[i].Encrypted;
                    // This sort value travels with the definition but does not affect where the
                    // definition lands in ReturnValue, which follows the source index i. Each
                    // option has its own AlternateSortValue, copied inside the option loop below,
                    // and neither value is used to reorder anything here.
                    ReturnValue[i].AlternateSortValue = oRet[i].AlternateSortValue;
                    // UserClass and UserInt are passed through untouched. This method gives them
                    // no meaning and reads them nowhere else.
                    ReturnValue[i].UserClass = oRet[i].UserClass;
                    // UserInt is copied by simple assignment, so whatever value the library holds,
                    // zero included, reaches the client unchanged.
                    ReturnValue[i].UserInt = oRet[i].UserInt;

                    // The array is sized from the source count. Zero options gives an empty array,
                    // and the web service sends that as an empty element rather than leaving it
                    // out.
                    ReturnValue[i].Items = new Option[oRet[i].Items.Count];

                    // Each option is copied field by field into a new object, and the source order
                    // is kept. For example, source options [A, B] become Items[0]=A and
                    // Items[1]=B.
                    for (int j = 0; j < oRet[i].Items.Count; j++)
                    {
                        // A new Option has to exist before its properties can be set, because
                        // slots in a new array start as null.
                        ReturnValue[i].Items[j] = new Option();
                        // Tag is copied at three levels in this method: on each option here, on
                        // the definition near the end of this branch, and on the value field. Each
                        // level's Tag comes from its own source object, and this method never
                        // copies one level's Tag to another.
                        ReturnValue[i].Items[j].Tag = oRet[i].Items[j].Tag;
                        // Default is copied for each option with no check on how many options
                        // carry it. For source options whose Default values are false, true, true,
                        // the result has Items[1] and Items[2] both marked, exactly as the library
                        // reported.
                        ReturnValue[i].Items[j].Default = oRet[i].Items[j].Default;
                        // Inactive options are not filtered out. They keep their index in Items,
                        // so a list of four options with the second one inactive still returns
                        // four options. A client that must hide inactive choices has to test this
                        // flag itself.
                        ReturnValue[i].Items[j].Inactive = oRet[i].Items[j].Inactive;
                        // The option's AlternateSortValue is passed on but not applied, and
                        // Items[j] keeps the source position j. A client that wants the alternate
                        // order has to sort by this value after it receives the list.
                        ReturnValue[i].Items[j].AlternateSortValue = oRet[i].Items[j].AlternateSortValue;
                        // FieldValue and DisplayValue, on the next line, are copied as two
                        // separate values with no check that either is filled in. A client pairs
                        // them by reading both from the same Items[j].
                        ReturnValue[i].Items[j].FieldValue = oRet[i].Items[j].FieldValue;
                        // DisplayValue is read from the same source option as FieldValue, so the
                        // pair in Items[j] always belongs together. The loop never mixes values
                        // from different indexes.
                        ReturnValue[i].Items[j].DisplayValue = oRet[i].Items[j].DisplayValue;
                        // Both option-list identifiers are copied, InternalOptionListId here and
                        // OptionListId next. The value field also has its own OptionListId, set
                        // from the field object in the typed branches below, and nothing here
                        // checks that the option's and the field's identifiers agree.
                        ReturnValue[i].Items[j].InternalOptionListId = oRet[i].Items[j].InternalOptionListId;
                        // OptionListId is taken from each option rather than from the definition,
                        // so if the library returns options from different lists, each option in
                        // the response keeps its own identifier.
                        ReturnValue[i].Items[j].OptionListId = oRet[i].Items[j].OptionListId;
                        // OwnerAddressBook is passed through as the option holds it. This method
                        // does not compare it with the definition's Owner, which is copied
                        // separately below.
                        ReturnValue[i].Items[j].OwnerAddressBook = oRet[i].Items[j].OwnerAddressBook;
                        // Key completes the ten properties copied for each option. The same ten
                        // are copied in the same order in the definition-level option loop of the
                        // KeyFieldDefinition branch and in both MxTable loops, so a property added
                        // to Option has to be added in all four loops.
                        ReturnValue[i].Items[j].Key = oRet[i].Items[j].Key;
                    }

                    // These identity and behaviour flags are copied as they are, with no checking
                    // or conversion.
                    ReturnValue[i].TypeId = oRet[i].TypeId;
                    // DataType is copied here, but the dispatch further down chooses the
                    // value-field type from the field's runtime type, not from DataType or TypeId.
                    // If these disagree in the source, the response carries both as they are.
                    ReturnValue[i].DataType = oRet[i].DataType;
                    // Owner is passed on as the definition reports it. This method does no lookup
                    // on it and does not compare it with the OwnerAddressBook values of the
                    // options above.
                    ReturnValue[i].Owner = oRet[i].Owner;
                    // The definition's Key is separate from the Key on each option and the Key on
                    // the value field. Each of the three is read from its own object, so a client
                    // cannot assume they hold the same value.
                    ReturnValue[i].Key = oRet[i].Key;
                    // Folder is copied as it is. Whether that folder is inactive reaches the
                    // client through InInactiveFolder a few lines down, which this method copies
                    // without reading Folder.
                    ReturnValue[i].Folder = oRet[i].Folder;
                    // FormulaStyle is passed on as a flag. No formula is evaluated or checked
                    // here, and the Field value below is copied as it is stored.
                    ReturnValue[i].FormulaStyle = oRet[i].FormulaStyle;
                    // YesNoStyle does not steer the conversion. For example, if a definition has
                    // YesNoStyle set but its Field is an MxInteger, the MxInteger branch below
                    // runs and the client receives an integer field alongside the flag.
                    ReturnValue[i].YesNoStyle = oRet[i].YesNoStyle;
                    // SingleSelect is copied without being checked against the option list. A
                    // definition with SingleSelect set may still arrive with several options whose
                    // Default is true, because both come straight from the source.
                    ReturnValue[i].SingleSelect = oRet[i].SingleSelect;
                    // An inactive definition is not dropped from the result. It keeps its index i,
                    // so the response has as many entries as the library list, and clients that
                    // must hide inactive definitions have to test this flag.
                    ReturnValue[i].Inactive = oRet[i].Inactive;
                    // InInactiveFolder is kept apart from Inactive, and neither is derived from
                    // the other here. Any combination the library returns, for example Inactive
                    // false with InInactiveFolder true, reaches the client unchanged.
                    ReturnValue[i].InInactiveFolder = oRet[i].InInactiveFolder;
                    // This is the definition's Mandatory flag. The value field has its own
                    // Mandatory, copied from the field object in each typed branch, and the two
                    // are not compared, so they can differ in the response.
                    ReturnValue[i].Mandatory = oRet[i].Mandatory;
                    // Modifiable is likewise copied at two levels, here from the definition and
                    // again from the field. This method does not enforce either flag; it only
                    // reports them.
                    ReturnValue[i].Modifiable = oRet[i].Modifiable;
                    // FieldName appears on both the definition and its value field, and each is
                    // copied from its own source. A client that looks a field up by name has to
                    // decide which of the two it reads, because this method does not make them
                    // match.
                    ReturnValue[i].FieldName = oRet[i].FieldName;
                    // Tag is the last definition-level property. Everything after this line
                    // concerns the value field, so a new definition property belongs above this
                    // point, in both definition branches.
                    ReturnValue[i].Tag = oRet[i].Tag;
                    
                    // The same exact-type dispatch as in the KeyFieldDefinition branch. The two
                    // branches must be kept in step when a type is added, or the types will be
                    // handled differently depending on which kind of definition holds the field.
                    if (oRet[i].Field == null)
                    {
                        // A definition with no value field is returned with Field null.
                        ReturnValue[i].Field = null;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxInteger))
                    {
                        // Integer fields carry their MinimumValue and MaximumValue limits, so the
                        // client can check input against the same range.
                        ReturnValue[i].Field = new MxInteger();

                        ((ReturnValue[i].Field) as MxInteger).Value = (oRet[i].Field as Valraria.Data.MxInteger).Value;
                        ((ReturnValue[i].Field) as MxInteger).MaximumValue = (oRet[i].Field as Valraria.Data.MxInteger).MaximumValue;
                        ((ReturnValue[i].Field) as MxInteger).MinimumValue = (oRet[i].Field as Valraria.Data.MxInteger).MinimumValue;
                        ((ReturnValue[i].Field) as MxInteger).Key = (oRet[i].Field as Valraria.Data.MxInteger).Key;
                        ((ReturnValue[i].Field) as MxInteger).OptionListDefined = (oRet[i].Field as Valraria.Data.MxInteger).OptionListDefined;
                        ((ReturnValue[i].Field) as MxInteger).OptionListExclusive = (oRet[i].Field as Valraria.Data.MxInteger).OptionListExclusive;
                        ((ReturnValue[i].Field) as MxInteger).Mandatory = (oRet[i].Field as Valraria.Data.MxInteger).Mandatory;
                        ((ReturnValue[i].Field) as MxInteger).OptionListId = (oRet[i].Field as Valraria.Data.MxInteger).OptionListId;
                        ((ReturnValue[i].Field) as MxInteger).ResourceId = (oRet[i].Field as Valraria.Data.MxInteger).ResourceId;
                        ((ReturnValue[i].Field) as MxInteger).Modifiable = (oRet[i].Field as Valraria.Data.MxInteger).Modifiable;
                        ((ReturnValue[i].Field) as MxInteger).FieldLabel = (oRet[i].Field as Valraria.Data.MxInteger).FieldLabel;
                        ((ReturnValue[i].Field) as MxInteger).FieldName = (oRet[i].Field as Valraria.Data.MxInteger).FieldName;
                        ((ReturnValue[i].Field) as MxInteger).Tag = (oRet[i].Field as Valraria.Data.MxInteger).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxString))
                    {
                        // String fields carry length limits and two flags, MustBeUserKey and
                        // MustBeUserOrGroupKey, which limit what the value may hold.
                        ReturnValue[i].Field = new MxString();

                        ((ReturnValue[i].Field) as MxString).MustBeUserOrGroupKey = (oRet[i].Field as Valraria.Data.MxString).MustBeUserOrGroupKey;
                        ((ReturnValue[i].Field) as MxString).MustBeUserKey = (oRet[i].Field as Valraria.Data.MxString).MustBeUserKey;
                        ((ReturnValue[i].Field) as MxString).MaximumCharacters = (oRet[i].Field as Valraria.Data.MxString).MaximumCharacters;
                        ((ReturnValue[i].Field) as MxString).MinimumCharacters = (oRet[i].Field as Valraria.Data.MxString).MinimumCharacters;
                        ((ReturnValue[i].Field) as MxString).Value = (oRet[i].Field as Valraria.Data.MxString).Value;
                        ((ReturnValue[i].Field) as MxString).Key = (oRet[i].Field as Valraria.Data.MxString).Key;
                        ((ReturnValue[i].Field) as MxString).OptionListDefined = (oRet[i].Field as Valraria.Data.MxString).OptionListDefined;
                        ((ReturnValue[i].Field) as MxString).OptionListExclusive = (oRet[i].Field as Valraria.Data.MxString).OptionListExclusive;
                        ((ReturnValue[i].Field) as MxString).Mandatory = (oRet[i].Field as Valraria.Data.MxString).Mandatory;
                        ((ReturnValue[i].Field) as MxString).OptionListId = (oRet[i].Field as Valraria.Data.MxString).OptionListId;
                        ((ReturnValue[i].Field) as MxString).ResourceId = (oRet[i].Field as Valraria.Data.MxString).ResourceId;
                        ((ReturnValue[i].Field) as MxString).Modifiable = (oRet[i].Field as Valraria.Data.MxString).Modifiable;
                        ((ReturnValue[i].Field) as MxString).FieldLabel = (oRet[i].Field as Valraria.Data.MxString).FieldLabel;
                        ((ReturnValue[i].Field) as MxString).FieldName = (oRet[i].Field as Valraria.Data.MxString).FieldName;
                        ((ReturnValue[i].Field) as MxString).Tag = (oRet[i].Field as Valraria.Data.MxString).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxBoolean))
                    {
                        // Boolean fields carry no limits, only the value and the common settings.
                        ReturnValue[i].Field = new MxBoolean();

                        ((ReturnValue[i].Field) as MxBoolean).Value = (oRet[i].Field as Valraria.Data.MxBoolean).Value;
                        ((ReturnValue[i].Field) as MxBoolean).Key = (oRet[i].Field as Valraria.Data.MxBoolean).Key;
                        ((ReturnValue[i].Field) as MxBoolean).OptionListDefined = (oRet[i].Field as Valraria.Data.MxBoolean).OptionListDefined;
                        ((ReturnValue[i].Field) as MxBoolean).OptionListExclusive = (oRet[i].Field as Valraria.Data.MxBoolean).OptionListExclusive;
                        ((ReturnValue[i].Field) as MxBoolean).Mandatory = (oRet[i].Field as Valraria.Data.MxBoolean).Mandatory;
                        ((ReturnValue[i].Field) as MxBoolean).OptionListId = (oRet[i].Field as Valraria.Data.MxBoolean).OptionListId;
                        ((ReturnValue[i].Field) as MxBoolean).ResourceId = (oRet[i].Field as Valraria.Data.MxBoolean).ResourceId;
                        ((ReturnValue[i].Field) as MxBoolean).Modifiable = (oRet[i].Field as Valraria.Data.MxBoolean).Modifiable;
                        ((ReturnValue[i].Field) as MxBoolean).FieldLabel = (oRet[i].Field as Valraria.Data.MxBoolean).FieldLabel;
                        ((ReturnValue[i].Field) as MxBoolean).FieldName = (oRet[i].Field as Valraria.Data.MxBoolean).FieldName;
                        ((ReturnValue[i].Field) as MxBoolean).Tag = (oRet[i].Field as Valraria.Data.MxBoolean).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxDouble))
                    {
                        // Double fields carry DecimalPlaces as well as their range. For example,
                        // DecimalPlaces 2 together with limits 0 and 100 describe values from 0.00
                        // to 100.00.
                        ReturnValue[i].Field = new MxDouble();

                        ((ReturnValue[i].Field) as MxDouble).DecimalPlaces = (oRet[i].Field as Valraria.Data.MxDouble).DecimalPlaces;
                        ((ReturnValue[i].Field) as MxDouble).MaximumValue = (oRet[i].Field as Valraria.Data.MxDouble).MaximumValue;
                        ((ReturnValue[i].Field) as MxDouble).MinimumValue = (oRet[i].Field as Valraria.Data.MxDouble).MinimumValue;
                        ((ReturnValue[i].Field) as MxDouble).Value = (oRet[i].Field as Valraria.Data.MxDouble).Value;
                        ((ReturnValue[i].Field) as MxDouble).Key = (oRet[i].Field as Valraria.Data.MxDouble).Key;
                        ((ReturnValue[i].Field) as MxDouble).OptionListDefined = (oRet[i].Field as Valraria.Data.MxDouble).OptionListDefined;
                        ((ReturnValue[i].Field) as MxDouble).OptionListExclusive = (oRet[i].Field as Valraria.Data.MxDouble).OptionListExclusive;
                        ((ReturnValue[i].Field) as MxDouble).Mandatory = (oRet[i].Field as Valraria.Data.MxDouble).Mandatory;
                        ((ReturnValue[i].Field) as MxDouble).OptionListId = (oRet[i].Field as Valraria.Data.MxDouble).OptionListId;
                        ((ReturnValue[i].Field) as MxDouble).ResourceId = (oRet[i].Field as Valraria.Data.MxDouble).ResourceId;
                        ((ReturnValue[i].Field) as MxDouble).Modifiable = (oRet[i].Field as Valraria.Data.MxDouble).Modifiable;
                        ((ReturnValue[i].Field) as MxDouble).FieldLabel = (oRet[i].Field as Valraria.Data.MxDouble).FieldLabel;
                        ((ReturnValue[i].Field) as MxDouble).FieldName = (oRet[i].Field as Valraria.Data.MxDouble).FieldName;
                        ((ReturnValue[i].Field) as MxDouble).Tag = (oRet[i].Field as Valraria.Data.MxDouble).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxDateTime))
                    {
                        // The three pattern strings are read from static members of the library
                        // type, not from this field. Every date/time field in the response
                        // therefore carries the same patterns.
                        ReturnValue[i].Field = new MxDateTime();

                        ((ReturnValue[i].Field) as MxDateTime).NullPossible = (oRet[i].Field as Valraria.Data.MxDateTime).NullPossible;
                        ((ReturnValue[i].Field) as MxDateTime).TimeValue = (oRet[i].Field as Valraria.Data.MxDateTime).TimeValue;
                        ((ReturnValue[i].Field) as MxDateTime).DateValue = (oRet[i].Field as Valraria.Data.MxDateTime).DateValue;
                        ((ReturnValue[i].Field) as MxDateTime).Value = (oRet[i].Field as Valraria.Data.MxDateTime).Value;
                        ((ReturnValue[i].Field) as MxDateTime).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((ReturnValue[i].Field) as MxDateTime).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((ReturnValue[i].Field) as MxDateTime).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((ReturnValue[i].Field) as MxDateTime).Key = (oRet[i].Field as Valraria.Data.MxDateTime).Key;
                        ((ReturnValue[i].Field) as MxDateTime).OptionListDefined = (oRet[i].Field as Valraria.Data.MxDateTime).OptionListDefined;
                        ((ReturnValue[i].Field) as MxDateTime).OptionListExclusive = (oRet[i].Field as Valraria.Data.MxDateTime).OptionListExclusive;
                        ((ReturnValue[i].Field) as MxDateTime).Mandatory = (oRet[i].Field as Valraria.Data.MxDateTime).Mandatory;
                        ((ReturnValue[i].Field) as MxDateTime).OptionListId = (oRet[i].Field as Valraria.Data.MxDateTime).OptionListId;
                        ((ReturnValue[i].Field) as MxDateTime).ResourceId = (oRet[i].Field as Valraria.Data.MxDateTime).ResourceId;
                        ((ReturnValue[i].Field) as MxDateTime).Modifiable = (oRet[i].Field as Valraria.Data.MxDateTime).Modifiable;
                        ((ReturnValue[i].Field) as MxDateTime).FieldLabel = (oRet[i].Field as Valraria.Data.MxDateTime).FieldLabel;
                        ((ReturnValue[i].Field) as MxDateTime).FieldName = (oRet[i].Field as Valraria.Data.MxDateTime).FieldName;
                        ((ReturnValue[i].Field) as MxDateTime).Tag = (oRet[i].Field as Valraria.Data.MxDateTime).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxLong))
                    {
                        // Long fields carry their range in the same way as integer fields.
                        ReturnValue[i].Field = new MxLong();

                        ((ReturnValue[i].Field) as MxLong).MaximumValue = (oRet[i].Field as Valraria.Data.MxLong).MaximumValue;
                        ((ReturnValue[i].Field) as MxLong).MinimumValue = (oRet[i].Field as Valraria.Data.MxLong).MinimumValue;
                        ((ReturnValue[i].Field) as MxLong).Value = (oRet[i].Field as Valraria.Data.MxLong).Value;
                        ((ReturnValue[i].Field) as MxLong).Key = (oRet[i].Field as Valraria.Data.MxLong).Key;
                        ((ReturnValue[i].Field) as MxLong).OptionListDefined = (oRet[i].Field as Valraria.Data.MxLong).OptionListDefined;
                        ((ReturnValue[i].Field) as MxLong).OptionListExclusive = (oRet[i].Field as Valraria.Data.MxLong).OptionListExclusive;
                        ((ReturnValue[i].Field) as MxLong).Mandatory = (oRet[i].Field as Valraria.Data.MxLong).Mandatory;
                        ((ReturnValue[i].Field) as MxLong).OptionListId = (oRet[i].Field as Valraria.Data.MxLong).OptionListId;
                        ((ReturnValue[i].Field) as MxLong).ResourceId = (oRet[i].Field as Valraria.Data.MxLong).ResourceId;
                        ((ReturnValue[i].Field) as MxLong).Modifiable = (oRet[i].Field as Valraria.Data.MxLong).Modifiable;
                        ((ReturnValue[i].Field) as MxLong).FieldLabel = (oRet[i].Field as Valraria.Data.MxLong).FieldLabel;
                        ((ReturnValue[i].Field) as MxLong).FieldName = (oRet[i].Field as Valraria.Data.MxLong).FieldName;
                        ((ReturnValue[i].Field) as MxLong).Tag = (oRet[i].Field as Valraria.Data.MxLong).Tag;
                    }
                    else if (oRet[i].Field.GetType() == typeof(Valraria.Data.MxTable))
                    {
                        // Table fields are the only value type with their own option list. That
                        // list is rebuilt before the common settings are copied.
                        ReturnValue[i].Field = new MxTable();

                        ((ReturnValue[i].Field) as MxTable).Items = new Option[(oRet[i].Field as Valraria.Data.MxTable).Items.Count];

                        // Each table option is copied into a new Option, keeping the source order
                        // and count.
                        for (int j = 0; j < (oRet[i].Field as Valraria.Data.MxTable).Items.Count; j++)
                        {
                            ((ReturnValue[i].Field) as MxTable).Items[j] = new Option();
                            ((ReturnValue[i].Field) as MxTable).Items[j].Tag = (oRet[i].Field as Valraria.Data.MxTable).Items[j].Tag;
                            ((ReturnValue[i].Field) as MxTable).Items[j].Default = (oRet[i].Field as Valraria.Data.MxTable).Items[j].Default;
                            ((ReturnValue[i].Field) as MxTable).Items[j].Inactive = (oRet[i].Field as Valraria.Data.MxTable).Items[j].Inactive;
                            ((ReturnValue[i].Field) as MxTable).Items[j].AlternateSortValue = (oRet[i].Field as Valraria.Data.MxTable).Items[j].AlternateSortValue;
                            ((ReturnValue[i].Field) as MxTable).Items[j].FieldValue = (oRet[i].Field as Valraria.Data.MxTable).Items[j].FieldValue;
                            ((ReturnValue[i].Field) as MxTable).Items[j].DisplayValue = (oRet[i].Field as Valraria.Data.MxTable).Items[j].DisplayValue;
                            ((ReturnValue[i].Field) as MxTable).Items[j].InternalOptionListId = (oRet[i].Field as Valraria.Data.MxTable).Items[j].InternalOptionListId;
                            ((ReturnValue[i].Field) as MxTable).Items[j].OptionListId = (oRet[i].Field as Valraria.Data.MxTable).Items[j].OptionListId;
                            ((ReturnValue[i].Field) as MxTable).Items[j].OwnerAddressBook = (oRet[i].Field as Valraria.Data.MxTable).Items[j].OwnerAddressBook;
                            ((ReturnValue[i].Field) as MxTable).Items[j].Key = (oRet[i].Field as Valraria.Data.MxTable).Items[j].Key;
                        }

                        ((ReturnValue[i].Field) as MxTable).Key = (oRet[i].Field as Valraria.Data.MxTable).Key;
                        ((ReturnValue[i].Field) as MxTable).OptionListDefined = (oRet[i].Field as Valraria.Data.MxTable).OptionListDefined;
                        ((ReturnValue[i].Field) as MxTable).OptionListExclusive = (oRet[i].Field as Valraria.Data.MxTable).OptionListExclusive;
                        ((ReturnValue[i].Field) as MxTable).Mandatory = (oRet[i].Field as Valraria.Data.MxTable).Mandatory;
                        ((ReturnValue[i].Field) as MxTable).OptionListId = (oRet[i].Field as Valraria.Data.MxTable).OptionListId;
                        ((ReturnValue[i].Field) as MxTable).ResourceId = (oRet[i].Field as Valraria.Data.MxTable).ResourceId;
                        ((ReturnValue[i].Field) as MxTable).Modifiable = (oRet[i].Field as Valraria.Data.MxTable).Modifiable;
                        ((ReturnValue[i].Field) as MxTable).FieldLabel = (oRet[i].Field as Valraria.Data.MxTable).FieldLabel;
                        ((ReturnValue[i].Field) as MxTable).FieldName = (oRet[i].Field as Valraria.Data.MxTable).FieldName;
                        ((ReturnValue[i].Field) as MxTable).Tag = (oRet[i].Field as Valraria.Data.MxTable).Tag;
                    }
                    else
                    {
                        // This branch runs for a non-null field whose exact runtime type is none
                        // of the seven listed above, which includes any subclass of those types,
                        // because GetType is compared with ==. Only the ten members that every
                        // field type shares are copied here. Type-specific members such as Value
                        // or the limits, which the typed branches copy, are left out.
                        ReturnValue[i].Field.Key = oRet[i].Field.Key;
                        // OptionListDefined and OptionListExclusive, on the next line, are copied
                        // as a pair with no check between them. A field reported with
                        // OptionListExclusive true and OptionListDefined false reaches the client
                        // in that state.
                        ReturnValue[i].Field.OptionListDefined = oRet[i].Field.OptionListDefined;
                        // The fallback copies the shared members in the same order as they appear
                        // at the end of each typed block, which makes the blocks easy to compare
                        // when one of them changes.
                        ReturnValue[i].Field.OptionListExclusive = oRet[i].Field.OptionListExclusive;
                        // This is the field-level Mandatory, read through the base field type. The
                        // definition's own Mandatory was copied earlier and is not consulted here.
                        ReturnValue[i].Field.Mandatory = oRet[i].Field.Mandatory;
                        // OptionListId is read from the field object, not from any option, so it
                        // may differ from the OptionListId values copied into Items above.
                        ReturnValue[i].Field.OptionListId = oRet[i].Field.OptionListId;
                        // ResourceId is passed through unchanged, as in every typed branch, and
                        // this method does not resolve it to anything.
                        ReturnValue[i].Field.ResourceId = oRet[i].Field.ResourceId;
                        // This is the field-level Modifiable, copied independently of the
                        // definition's flag of the same name.
                        ReturnValue[i].Field.Modifiable = oRet[i].Field.Modifiable;
                        // The fallback copies FieldLabel in the same way as the typed branches, so
                        // every field type in the response carries the label value the library
                        // returned for this read.
                        ReturnValue[i].Field.FieldLabel = oRet[i].Field.FieldLabel;
                        // FieldName comes from the field object and need not equal the
                        // definition's FieldName copied earlier.
                        ReturnValue[i].Field.FieldName = oRet[i].Field.FieldName;
                        // Tag is the last shared member, and after it the loop moves on to the
                        // next definition. A property added to the common field type has to be
                        // added here and in each typed branch of both definition branches.
                        ReturnValue[i].Field.Tag = oRet[i].Field.Tag;
                    }
                }
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Any MxException from creating the access object, reading the list or converting the
            // results ends up here.
            bReturnValue = false;
            // A new message object is created only on failure, so a non-null errMsg always goes
            // with a false return value.
            errMsg = new ErrorMessage();
            // The library's detail and message text are passed through unchanged.
            errMsg.Detail = e.ErrorDetail;
            // The catch matches MxException and any type derived from it, unlike the exact GetType
            // checks above. If the exception is thrown before ReturnValue is reassigned, for
            // example inside CreateDetailFieldAccess or ReadKeyFieldList, the caller's ref
            // variable keeps whatever it held on entry. Callers should therefore check the Boolean
            // result before they use it.
            errMsg.Message = e.ErrorMessage;
        }

        // This is true unless an MxException was caught. An empty list still returns true with a
        // zero-length array.
        return bReturnValue;
    }
}
