/*
 * Exposes four web methods that each build a fresh object from the Valraria.Data library with its
 * parameterless constructor and hand it back as the service type of the same name, copied property
 * by property. No method takes input. Each returns its result through an out parameter and reports
 * success as a bool, while a second out parameter carries an ErrorMessage built from a caught
 * Valraria.Data.MxException. CreateNewUdfDefinition goes further: it rebuilds its option items
 * into a new array and converts its Field by testing the runtime type against six concrete
 * classes, with the base field type as the fallback. The methods share no state and can be called
 * in any order.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region MxDatabase methods

    /// <summary>
    /// Returns the defaults of a new Valraria.Data.MxField as a service MxField. The only work is
    /// the constructor call and ten property reads, so the returned values are whatever that
    /// constructor sets. On success it returns true and leaves errMsg null.
    /// </summary>
    [WebMethod]
    public bool CreateNewMxField(out MxField NewMxField, out ErrorMessage errMsg)
    {
        // Starts as true and is cleared only in the catch block, so any path that reaches the
        // return without an MxException reports success.
        bool result = true;
        // Both out parameters must be assigned before any return. Nulling them first means that a
        // failure inside the constructor returns false with a null field and a filled errMsg, and
        // a success returns true with errMsg still null.
        NewMxField = null;
        errMsg = null;
        // Only Valraria.Data.MxException is caught. Any other exception leaves the method and goes
        // to the web service runtime instead of into errMsg.
        try
        {
            // The library object is created only so its initial values can be read; it is neither
            // kept nor returned.
            Valraria.Data.MxField myNewMxField = new Valraria.Data.MxField();
            // NewMxField is assigned here, before the copies. An MxException raised by one of the
            // property reads below therefore returns false together with a partly filled object
            // rather than null.
            NewMxField = new MxField();
            // Each line copies one property by name. A property added to both types is not carried
            // across unless a matching line is added here.
            NewMxField.Key = myNewMxField.Key;
            NewMxField.OptionListDefined = myNewMxField.OptionListDefined;
            NewMxField.OptionListExclusive = myNewMxField.OptionListExclusive;
            NewMxField.Mandatory = myNewMxField.Mandatory;
            NewMxField.OptionListId = myNewMxField.OptionListId;
            NewMxField.ResourceId = myNewMxField.ResourceId;
            NewMxField.Modifiable = myNewMxField.Modifiable;
            NewMxField.FieldLabel = myNewMxField.FieldLabel;
            NewMxField.FieldName = myNewMxField.FieldName;
            NewMxField.Tag = myNewMxField.Tag;
        }
        catch (Valraria.Data.MxException exc)
        {
            // This is the only failure path; when it is taken, callers should read errMsg rather
            // than rely on the out object.
            result = false;
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage, and no
            // other exception data reaches the caller.
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        // Callers test this bool first, because errMsg is non-null only when it is false.
        return result;
    }

    /// <summary>
    /// Builds a default Valraria.Data.UdfDefinition and converts it to the service UdfDefinition,
    /// including its Items list and its Field. The concrete runtime type of Field decides which
    /// service field class is created. The success and error contract is the same as in
    /// CreateNewMxField.
    /// </summary>
    [WebMethod]
    public bool CreateNewUdfDefinition(out UdfDefinition NewUdfDefinition, out ErrorMessage errMsg)
    {
        bool result = true;
        NewUdfDefinition = null;
        errMsg = null;
        try
        {
            // Every value below is read from this freshly constructed definition, so Items and
            // Field reflect the constructor's defaults.
            Valraria.Data.UdfDefinition myNewUdfDefinition = new Valraria.Data.UdfDefinition();
            // Assigned before the copies, so a failure part way through returns false along with
            // this partly filled object.
            NewUdfDefinition = new UdfDefinition();
            NewUdfDefinition.CodeId = myNewUdfDefinition.CodeId;
            NewUdfDefinition.AnnuallyRecurringNoYear = myNewUdfDefinition.AnnuallyRecurringNoYear;
            NewUdfDefinition.AnnuallyRecurringWithYear = myNewUdfDefinition.AnnuallyRecurringWithYear;
            NewUdfDefinition.MaximumCharacters = myNewUdfDefinition.MaximumCharacters;
            NewUdfDefinition.Encrypted = myNewUdfDefinition.Encrypted;
            NewUdfDefinition.AlternateSortValue = myNewUdfDefinition.AlternateSortValue;
            NewUdfDefinition.UserClass = myNewUdfDefinition.UserClass;
            NewUdfDefinition.UserInt = myNewUdfDefinition.UserInt;
            // The service side uses a fixed array sized to the source count. For example, a Count
            // of 3 gives an array of length 3, filled at indices 0, 1 and 2. Items is dereferenced
            // without a null check, so this step needs a non-null collection.
            NewUdfDefinition.Items = new Option[myNewUdfDefinition.Items.Count];
            for (int x = 0; x < myNewUdfDefinition.Items.Count; x++)
            {
                // Each element gets a new service Option, and its ten properties are then copied
                // one by one, so the array holds service objects rather than library ones.
                NewUdfDefinition.Items[x] = new Option();
                NewUdfDefinition.Items[x].Tag = myNewUdfDefinition.Items[x].Tag;
                NewUdfDefinition.Items[x].Default = myNewUdfDefinition.Items[x].Default;
                NewUdfDefinition.Items[x].Inactive = myNewUdfDefinition.Items[x].Inactive;
                NewUdfDefinition.Items[x].AlternateSortValue = myNewUdfDefinition.Items[x].AlternateSortValue;
                NewUdfDefinition.Items[x].FieldValue = myNewUdfDefinition.Items[x].FieldValue;
                NewUdfDefinition.Items[x].DisplayValue = myNewUdfDefinition.Items[x].DisplayValue;
                NewUdfDefinition.Items[x].InternalOptionListId = myNewUdfDefinition.Items[x].InternalOptionListId;
                NewUdfDefinition.Items[x].OptionListId = myNewUdfDefinition.Items[x].OptionListId;
                NewUdfDefinition.Items[x].OwnerAddressBook = myNewUdfDefinition.Items[x].OwnerAddressBook;
                NewUdfDefinition.Items[x].Key = myNewUdfDefinition.Items[x].Key;
            }
            // The remaining scalar properties are copied after the items. The order has no effect,
            // since each line writes a separate property.
            NewUdfDefinition.TypeId = myNewUdfDefinition.TypeId;
            NewUdfDefinition.DataType = myNewUdfDefinition.DataType;
            NewUdfDefinition.Owner = myNewUdfDefinition.Owner;
            NewUdfDefinition.Key = myNewUdfDefinition.Key;
            NewUdfDefinition.Folder = myNewUdfDefinition.Folder;
            NewUdfDefinition.FormulaStyle = myNewUdfDefinition.FormulaStyle;
            NewUdfDefinition.YesNoStyle = myNewUdfDefinition.YesNoStyle;
            NewUdfDefinition.SingleSelect = myNewUdfDefinition.SingleSelect;
            NewUdfDefinition.Inactive = myNewUdfDefinition.Inactive;
            NewUdfDefinition.InInactiveFolder = myNewUdfDefinition.InInactiveFolder;
            NewUdfDefinition.Mandatory = myNewUdfDefinition.Mandatory;
            NewUdfDefinition.Modifiable = myNewUdfDefinition.Modifiable;
            NewUdfDefinition.FieldName = myNewUdfDefinition.FieldName;
            NewUdfDefinition.Tag = myNewUdfDefinition.Tag;
            #region poly UDF.Field
            // A null Field stays null on the service side. This check has to come first because
            // every branch below calls GetType on Field.
            if (myNewUdfDefinition.Field == null)
            {
                NewUdfDefinition.Field = null;
            }
            else if (myNewUdfDefinition.Field.GetType() == typeof(Valraria.Data.MxInteger))
            {
                // The branches compare exact runtime types with ==, so an instance of a class
                // derived from one of these six types matches none of them and falls through to
                // the final else. Because each match is exact, at most one branch can apply, and
                // reordering the branches does not change the outcome.
                NewUdfDefinition.Field = new MxInteger();
                ((MxInteger)NewUdfDefinition.Field).Value = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).Value;
                ((MxInteger)NewUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).MaximumValue;
                ((MxInteger)NewUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).MinimumValue;
                ((MxInteger)NewUdfDefinition.Field).Key = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).Key;
                ((MxInteger)NewUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).OptionListDefined;
                ((MxInteger)NewUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).OptionListExclusive;
                ((MxInteger)NewUdfDefinition.Field).Mandatory = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).Mandatory;
                ((MxInteger)NewUdfDefinition.Field).OptionListId = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).OptionListId;
                ((MxInteger)NewUdfDefinition.Field).ResourceId = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).ResourceId;
                ((MxInteger)NewUdfDefinition.Field).Modifiable = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).Modifiable;
                ((MxInteger)NewUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).FieldLabel;
                ((MxInteger)NewUdfDefinition.Field).FieldName = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).FieldName;
                ((MxInteger)NewUdfDefinition.Field).Tag = ((Valraria.Data.MxInteger)myNewUdfDefinition.Field).Tag;
            }
            else if (myNewUdfDefinition.Field.GetType() == typeof(Valraria.Data.MxString))
            {
                // Each typed branch follows the same pattern: it creates the service class of the
                // same name, copies the properties particular to that type, and then repeats the
                // ten base properties that the final else copies for a plain MxField.
                NewUdfDefinition.Field = new MxString();
                ((MxString)NewUdfDefinition.Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString)myNewUdfDefinition.Field).MustBeUserOrGroupKey;
                ((MxString)NewUdfDefinition.Field).MustBeUserKey = ((Valraria.Data.MxString)myNewUdfDefinition.Field).MustBeUserKey;
                ((MxString)NewUdfDefinition.Field).MaximumCharacters = ((Valraria.Data.MxString)myNewUdfDefinition.Field).MaximumCharacters;
                ((MxString)NewUdfDefinition.Field).MinimumCharacters = ((Valraria.Data.MxString)myNewUdfDefinition.Field).MinimumCharacters;
                ((MxString)NewUdfDefinition.Field).Value = ((Valraria.Data.MxString)myNewUdfDefinition.Field).Value;
                ((MxString)NewUdfDefinition.Field).Key = ((Valraria.Data.MxString)myNewUdfDefinition.Field).Key;
                ((MxString)NewUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxString)myNewUdfDefinition.Field).OptionListDefined;
                ((MxString)NewUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxString)myNewUdfDefinition.Field).OptionListExclusive;
                ((MxString)NewUdfDefinition.Field).Mandatory = ((Valraria.Data.MxString)myNewUdfDefinition.Field).Mandatory;
                ((MxString)NewUdfDefinition.Field).OptionListId = ((Valraria.Data.MxString)myNewUdfDefinition.Field).OptionListId;
                ((MxString)NewUdfDefinition.Field).ResourceId = ((Valraria.Data.MxString)myNewUdfDefinition.Field).ResourceId;
                ((MxString)NewUdfDefinition.Field).Modifiable = ((Valraria.Data.MxString)myNewUdfDefinition.Field).Modifiable;
                ((MxString)NewUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxString)myNewUdfDefinition.Field).FieldLabel;
                ((MxString)NewUdfDefinition.Field).FieldName = ((Valraria.Data.MxString)myNewUdfDefinition.Field).FieldName;
                ((MxString)NewUdfDefinition.Field).Tag = ((Valraria.Data.MxString)myNewUdfDefinition.Field).Tag;
            }
            else if (myNewUdfDefinition.Field.GetType() == typeof(Valraria.Data.MxBoolean))
            {
                // MxBoolean carries only Value beyond the shared base properties.
                NewUdfDefinition.Field = new MxBoolean();
                ((MxBoolean)NewUdfDefinition.Field).Value = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).Value;
                ((MxBoolean)NewUdfDefinition.Field).Key = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).Key;
                ((MxBoolean)NewUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).OptionListDefined;
                ((MxBoolean)NewUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).OptionListExclusive;
                ((MxBoolean)NewUdfDefinition.Field).Mandatory = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).Mandatory;
                ((MxBoolean)NewUdfDefinition.Field).OptionListId = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).OptionListId;
                ((MxBoolean)NewUdfDefinition.Field).ResourceId = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).ResourceId;
                ((MxBoolean)NewUdfDefinition.Field).Modifiable = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).Modifiable;
                ((MxBoolean)NewUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).FieldLabel;
                ((MxBoolean)NewUdfDefinition.Field).FieldName = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).FieldName;
                ((MxBoolean)NewUdfDefinition.Field).Tag = ((Valraria.Data.MxBoolean)myNewUdfDefinition.Field).Tag;
            }
            else if (myNewUdfDefinition.Field.GetType() == typeof(Valraria.Data.MxDouble))
            {
                // For MxDouble, DecimalPlaces, both limits and Value are copied as they are; no
                // rounding or range check is applied here.
                NewUdfDefinition.Field = new MxDouble();
                ((MxDouble)NewUdfDefinition.Field).DecimalPlaces = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).DecimalPlaces;
                ((MxDouble)NewUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).MaximumValue;
                ((MxDouble)NewUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).MinimumValue;
                ((MxDouble)NewUdfDefinition.Field).Value = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).Value;
                ((MxDouble)NewUdfDefinition.Field).Key = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).Key;
                ((MxDouble)NewUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).OptionListDefined;
                ((MxDouble)NewUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).OptionListExclusive;
                ((MxDouble)NewUdfDefinition.Field).Mandatory = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).Mandatory;
                ((MxDouble)NewUdfDefinition.Field).OptionListId = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).OptionListId;
                ((MxDouble)NewUdfDefinition.Field).ResourceId = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).ResourceId;
                ((MxDouble)NewUdfDefinition.Field).Modifiable = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).Modifiable;
                ((MxDouble)NewUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).FieldLabel;
                ((MxDouble)NewUdfDefinition.Field).FieldName = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).FieldName;
                ((MxDouble)NewUdfDefinition.Field).Tag = ((Valraria.Data.MxDouble)myNewUdfDefinition.Field).Tag;
            }
            else if (myNewUdfDefinition.Field.GetType() == typeof(Valraria.Data.MxDateTime))
            {
                // Unlike the other branches, the three pattern values are read from the
                // Valraria.Data.MxDateTime type itself rather than from the instance. Every
                // converted date-time field therefore receives the same patterns, whatever the
                // instance holds.
                NewUdfDefinition.Field = new MxDateTime();
                ((MxDateTime)NewUdfDefinition.Field).NullPossible = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).NullPossible;
                ((MxDateTime)NewUdfDefinition.Field).TimeValue = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).TimeValue;
                ((MxDateTime)NewUdfDefinition.Field).DateValue = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).DateValue;
                ((MxDateTime)NewUdfDefinition.Field).Value = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).Value;
                ((MxDateTime)NewUdfDefinition.Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                ((MxDateTime)NewUdfDefinition.Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                ((MxDateTime)NewUdfDefinition.Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ((MxDateTime)NewUdfDefinition.Field).Key = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).Key;
                ((MxDateTime)NewUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).OptionListDefined;
                ((MxDateTime)NewUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).OptionListExclusive;
                ((MxDateTime)NewUdfDefinition.Field).Mandatory = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).Mandatory;
                ((MxDateTime)NewUdfDefinition.Field).OptionListId = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).OptionListId;
                ((MxDateTime)NewUdfDefinition.Field).ResourceId = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).ResourceId;
                ((MxDateTime)NewUdfDefinition.Field).Modifiable = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).Modifiable;
                ((MxDateTime)NewUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).FieldLabel;
                ((MxDateTime)NewUdfDefinition.Field).FieldName = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).FieldName;
                ((MxDateTime)NewUdfDefinition.Field).Tag = ((Valraria.Data.MxDateTime)myNewUdfDefinition.Field).Tag;
            }
            else if (myNewUdfDefinition.Field.GetType() == typeof(Valraria.Data.MxLong))
            {
                // MxLong follows the MxInteger branch: both limits and Value first, then the base
                // properties.
                NewUdfDefinition.Field = new MxLong();
                ((MxLong)NewUdfDefinition.Field).MaximumValue = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).MaximumValue;
                ((MxLong)NewUdfDefinition.Field).MinimumValue = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).MinimumValue;
                ((MxLong)NewUdfDefinition.Field).Value = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).Value;
                ((MxLong)NewUdfDefinition.Field).Key = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).Key;
                ((MxLong)NewUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).OptionListDefined;
                ((MxLong)NewUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).OptionListExclusive;
                ((MxLong)NewUdfDefinition.Field).Mandatory = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).Mandatory;
                ((MxLong)NewUdfDefinition.Field).OptionListId = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).OptionListId;
                ((MxLong)NewUdfDefinition.Field).ResourceId = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).ResourceId;
                ((MxLong)NewUdfDefinition.Field).Modifiable = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).Modifiable;
                ((MxLong)NewUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).FieldLabel;
                ((MxLong)NewUdfDefinition.Field).FieldName = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).FieldName;
                ((MxLong)NewUdfDefinition.Field).Tag = ((Valraria.Data.MxLong)myNewUdfDefinition.Field).Tag;
            }
            else if (myNewUdfDefinition.Field.GetType() == typeof(Valraria.Data.MxTable))
            {
                // The table's own Items are converted the same way as the definition's Items
                // above: a new Option array of the source count, with each element rebuilt
                // property by property.
                NewUdfDefinition.Field = new MxTable();
                ((MxTable)NewUdfDefinition.Field).Items = new Option[((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items.Count];
                // If the table's Items has a Count of 0, the loop does not run and the service
                // table gets an empty array rather than null.
                for (int x = 0; x < ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items.Count; x++)
                {
                    ((MxTable)NewUdfDefinition.Field).Items[x] = new Option();
                    ((MxTable)NewUdfDefinition.Field).Items[x].Tag = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items[x].Tag;
                    ((MxTable)NewUdfDefinition.Field).Items[x].Default = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items[x].Default;
                    ((MxTable)NewUdfDefinition.Field).Items[x].Inactive = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items[x].Inactive;
                    ((MxTable)NewUdfDefinition.Field).Items[x].AlternateSortValue = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items[x].AlternateSortValue;
                    ((MxTable)NewUdfDefinition.Field).Items[x].FieldValue = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items[x].FieldValue;
                    ((MxTable)NewUdfDefinition.Field).Items[x].DisplayValue = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items[x].DisplayValue;
                    ((MxTable)NewUdfDefinition.Field).Items[x].InternalOptionListId = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items[x].InternalOptionListId;
                    ((MxTable)NewUdfDefinition.Field).Items[x].OptionListId = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items[x].OptionListId;
                    ((MxTable)NewUdfDefinition.Field).Items[x].OwnerAddressBook = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items[x].OwnerAddressBook;
                    ((MxTable)NewUdfDefinition.Field).Items[x].Key = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Items[x].Key;
                }
                ((MxTable)NewUdfDefinition.Field).Key = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Key;
                ((MxTable)NewUdfDefinition.Field).OptionListDefined = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).OptionListDefined;
                ((MxTable)NewUdfDefinition.Field).OptionListExclusive = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).OptionListExclusive;
                ((MxTable)NewUdfDefinition.Field).Mandatory = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Mandatory;
                ((MxTable)NewUdfDefinition.Field).OptionListId = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).OptionListId;
                ((MxTable)NewUdfDefinition.Field).ResourceId = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).ResourceId;
                ((MxTable)NewUdfDefinition.Field).Modifiable = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Modifiable;
                ((MxTable)NewUdfDefinition.Field).FieldLabel = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).FieldLabel;
                ((MxTable)NewUdfDefinition.Field).FieldName = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).FieldName;
                ((MxTable)NewUdfDefinition.Field).Tag = ((Valraria.Data.MxTable)myNewUdfDefinition.Field).Tag;
            }
            else
            {
                // Reached for a plain MxField and for any runtime type not matched above,
                // including subclasses of the six handled types. Only the ten shared properties
                // are copied, so anything a derived type adds is dropped.
                NewUdfDefinition.Field = new MxField();
                NewUdfDefinition.Field.Key = myNewUdfDefinition.Field.Key;
                NewUdfDefinition.Field.OptionListDefined = myNewUdfDefinition.Field.OptionListDefined;
                NewUdfDefinition.Field.OptionListExclusive = myNewUdfDefinition.Field.OptionListExclusive;
                NewUdfDefinition.Field.Mandatory = myNewUdfDefinition.Field.Mandatory;
                NewUdfDefinition.Field.OptionListId = myNewUdfDefinition.Field.OptionListId;
                NewUdfDefinition.Field.ResourceId = myNewUdfDefinition.Field.ResourceId;
                NewUdfDefinition.Field.Modifiable = myNewUdfDefinition.Field.Modifiable;
                NewUdfDefinition.Field.FieldLabel = myNewUdfDefinition.Field.FieldLabel;
                NewUdfDefinition.Field.FieldName = myNewUdfDefinition.Field.FieldName;
                NewUdfDefinition.Field.Tag = myNewUdfDefinition.Field.Tag;
            }
            #endregion

        }
        catch (Valraria.Data.MxException exc)
        {
            // Same error mapping as in the other methods. If the exception came after
            // NewUdfDefinition was assigned, the caller also receives that partial object.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        // True here means every branch of the conversion finished. The Field's service type then
        // matches its library type, except for types that fell to the base branch.
        return result;
    }

    /// <summary>
    /// Returns the default Valraria.Data.EntityRights as a service EntityRights, copying Type and
    /// the two member properties. It uses the same bool and errMsg contract as the other methods.
    /// </summary>
    [WebMethod]
    public bool CreateNewEntityRights(out EntityRights NewEntityRights, out ErrorMessage errMsg)
    {
        bool result = true;
        NewEntityRights = null;
        errMsg = null;
        try
        {
            Valraria.Data.EntityRights myNewEntityRights = new Valraria.Data.EntityRights();
            NewEntityRights = new EntityRights();
            // Type and both member properties are assigned directly, with no per-element
            // conversion like the one done for Option items. The compiled assignments show that
            // each pair of types is assignment-compatible.
            NewEntityRights.Type = myNewEntityRights.Type;
            NewEntityRights.ReadAccessMembers = myNewEntityRights.ReadAccessMembers;
            NewEntityRights.FullAccessMembers = myNewEntityRights.FullAccessMembers;
        }
        catch (Valraria.Data.MxException exc)
        {
            // Reached only for an MxException; the out object may already have been assigned by
            // then.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        return result;
    }

    /// <summary>
    /// Returns a default Valraria.Data.GroupMember as a service GroupMember, with the same bool and
    /// errMsg contract as the methods above.
    /// </summary>
    [WebMethod]
    public bool CreateNewGroupMember(out GroupMember NewGroupMember, out ErrorMessage errMsg)
    {
        bool result = true;
        NewGroupMember = null;
        errMsg = null;
        try
        {
            Valraria.Data.GroupMember myNewGroupMember = new Valraria.Data.GroupMember();
            NewGroupMember = new GroupMember();
            // GroupId and UserName are copied alongside User and Group. Nothing here checks that
            // the identifiers agree with the objects, so the result holds exactly what the
            // constructor produced.
            NewGroupMember.GroupId = myNewGroupMember.GroupId;
            NewGroupMember.UserName = myNewGroupMember.UserName;
            // User and Group are assigned straight across, like the EntityRights members, without
            // a conversion step.
            NewGroupMember.User = myNewGroupMember.User;
            NewGroupMember.Group = myNewGroupMember.Group;
        }
        catch (Valraria.Data.MxException exc)
        {
            // Same error mapping as the other methods. Because NewGroupMember is assigned before
            // the copies, a late failure returns it partly filled.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        // The caller receives true with a populated NewGroupMember, or false with errMsg
        // describing the MxException.
        return result;
    }

    #endregion

}
