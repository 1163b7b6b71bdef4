/*
 * Reads a list of UdfDefinition objects through the Valraria.Data library and rebuilds them as the
 * web service's own types for a SOAP web method. The method gets an address-book master and, from
 * it, a detail-field access object bound to the caller's login string. It turns off field-label
 * population, reads the list, and then copies each entry member by member into a new array
 * returned through the ref parameter. Entries are dispatched on their exact runtime type: the
 * definition first, then its attached field object, with option lists copied element by element.
 * An MxException from any step becomes a false return plus an ErrorMessage instead of a response
 * array.
 */
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Contract for callers. On success the method returns true, errMsg is null, and ReturnValue
    /// holds a newly built array with one slot per entry of the library result, in the same order.
    /// On an MxException it returns false and errMsg carries the exception's message and detail.
    /// The array the caller passed in through the ref parameter is never read. It is only
    /// overwritten, and only after the library read has returned.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessReadInactiveFolders(string sLoginString, ref UdfDefinition[] ReturnValue, out ErrorMessage errMsg) {
        // Starts true and is changed in one place only, the MxException handler. Reaching the
        // return without that handler running therefore reports success, including when the
        // library returned an empty list and the response array has no slots.
        bool ReturnValue_READ_INACTIVE_FOLDERS = true;
        // An out parameter must be assigned on every path before the method returns. Setting it to
        // null here, ahead of the try, covers the success path, and the handler replaces it with a
        // populated ErrorMessage on failure. Callers can rely on errMsg being null exactly when
        // the method returns true.
        errMsg = null;
        // The try spans both the read and the whole copy loop. An MxException raised while a
        // library property is read during copying is therefore handled the same way as one raised
        // by the read itself. Only MxException is caught. Any other exception type propagates out
        // of the web method and produces no ErrorMessage and no false return value.
        try {
            // GetAddressBookMaster is a member of this partial class and is called on every
            // invocation of the web method. The object it returns is used only to create the
            // access object in the next step and is not stored anywhere by this method.
            AddressBookMaster objAddressBookMaster = GetAddressBookMaster();
            // The caller's login string is handed to the factory unchanged, and this method does
            // no checking of its own. How an empty or unknown login is treated is therefore
            // decided inside CreateDetailFieldAccess. If it fails with an MxException, control
            // goes straight to the handler and ReturnValue is not touched.
            DetailFieldAccess objDetailFieldAccess = objAddressBookMaster.CreateDetailFieldAccess(sLoginString);
            // The flag is set on the same access object before ReadInactiveFolders is called, so
            // it is in place for that read. The copy steps below still copy FieldLabel from every
            // field object, passing on whatever value the read left there, so a client cannot
            // assume that member is filled.
            objDetailFieldAccess.PopulateFieldLabels = false;
            // This is the only library call that produces data. Everything after it converts the
            // returned UdfDefinitionList into service-side objects. Nothing below calls back into
            // the access object, and the library objects are only read from, never assigned to.
            UdfDefinitionList Result = objDetailFieldAccess.ReadInactiveFolders();
            // The output array is sized from Result.Count and filled by index, so slot i of the
            // response corresponds to entry i of the library list. An empty list yields a
            // zero-length array rather than null. If an MxException is raised part way through the
            // copy loop, ReturnValue already refers to this new array, with the slots from the
            // failing entry onward still null.
            ReturnValue = new UdfDefinition[Result.Count];
            // Each pass writes exactly one slot of the output array. Index access is used rather
            // than enumeration because the same index must address both the library list and the
            // output array. Result.Count is reread on every pass. The loop body never adds to or
            // removes from the list, so the bound stays equal to the array length allocated just
            // above.
            for (int ReturnValue_Result_Counter = 0; ReturnValue_Result_Counter < Result.Count; ReturnValue_Result_Counter++) {
                // Each entry is dispatched three ways. A null entry becomes a null slot, so
                // positions keep lining up with the library list. The next test compares exact
                // runtime types with GetType() ==, not with is. Only an object whose class is
                // exactly Valraria.Data.KeyFieldDefinition gets the key-field copy. An object of a
                // class derived from it falls to the final branch like every other non-null entry,
                // is copied as a plain UdfDefinition, and loses its KeyFieldSortValue.
                if (Result[ReturnValue_Result_Counter] == null)
                  ReturnValue[ReturnValue_Result_Counter] = null;
                else if (Result[ReturnValue_Result_Counter].GetType() == typeof(Valraria.Data.KeyFieldDefinition)) {
                    // The service-side object is created first and every later line writes into it
                    // through a cast. The cast to this type is what exposes KeyFieldSortValue. The
                    // inner casts to Valraria.Data.UdfDefinition select the members inherited
                    // from the base definition.
                    ReturnValue[ReturnValue_Result_Counter] = new KeyFieldDefinition();
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).KeyFieldSortValue = ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter]).KeyFieldSortValue;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).CodeId = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).CodeId;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).AnnuallyRecurringNoYear = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).AnnuallyRecurringNoYear;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).AnnuallyRecurringWithYear = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).AnnuallyRecurringWithYear;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).MaximumCharacters = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).MaximumCharacters;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Encrypted = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Encrypted;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).AlternateSortValue = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).AlternateSortValue;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).UserClass = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).UserClass;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).UserInt = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).UserInt;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items = new Option[((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items.Count];
                    // Copies the key-field definition's option list into the Option array sized
                    // just above. The bound is reread from the library object through the same
                    // casts on every pass. For a list of three options, indices 0, 1 and 2 each
                    // receive a new Option before any member of it is written, so no slot is left
                    // null. A list of zero options leaves a zero-length array.
                    for (int ReturnValue_Result_Items_Counter = 0; ReturnValue_Result_Items_Counter < ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items.Count; ReturnValue_Result_Items_Counter++) {
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter] = new Option();
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter].Tag = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items[ReturnValue_Result_Items_Counter].Tag;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter].Default = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items[ReturnValue_Result_Items_Counter].Default;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter].Inactive = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items[ReturnValue_Result_Items_Counter].Inactive;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter].AlternateSortValue = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items[ReturnValue_Result_Items_Counter].AlternateSortValue;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter].FieldValue = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items[ReturnValue_Result_Items_Counter].FieldValue;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter].DisplayValue = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items[ReturnValue_Result_Items_Counter].DisplayValue;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter].InternalOptionListId = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items[ReturnValue_Result_Items_Counter].InternalOptionListId;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter].OptionListId = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items[ReturnValue_Result_Items_Counter].OptionListId;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter].OwnerAddressBook = ((Valraria.Data.MxAbObject) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items[ReturnValue_Result_Items_Counter]).OwnerAddressBook;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Items[ReturnValue_Result_Items_Counter].Key = ((Valraria.Data.MxObject) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Items[ReturnValue_Result_Items_Counter]).Key;
                    }
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).TypeId = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).TypeId;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).DataType = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).DataType;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Owner = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Owner;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Key = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Key;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Folder = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Folder;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).FormulaStyle = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).FormulaStyle;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).YesNoStyle = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).YesNoStyle;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).SingleSelect = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).SingleSelect;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Inactive = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Inactive;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).InInactiveFolder = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).InInactiveFolder;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Mandatory = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Mandatory;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Modifiable = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Modifiable;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).FieldName = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).FieldName;
                    ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Tag = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Tag;
                    // The field value object is dispatched on its exact runtime type, as for the
                    // definitions. A null Field stays null. Each recognised type gets a new
                    // service-side object of the same name, and only then are its own members and
                    // the common members read through the Valraria.Data.MxField cast copied
                    // across.
                    if (((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field == null)
                      ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field = null;
                    else if (((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.GetType() == typeof(Valraria.Data.MxInteger)) {
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field = new MxInteger();
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Value = ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Value;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MaximumValue = ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).MaximumValue;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MinimumValue = ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).MinimumValue;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Key;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListDefined;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListExclusive;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Mandatory;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListId;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).ResourceId;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Modifiable;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldLabel;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldName;
                        ((MxInteger) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.GetType() == typeof(Valraria.Data.MxString)) {
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field = new MxString();
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).MustBeUserOrGroupKey;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MustBeUserKey = ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).MustBeUserKey;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MaximumCharacters = ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).MaximumCharacters;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MinimumCharacters = ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).MinimumCharacters;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Value = ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Value;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Key;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListDefined;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListExclusive;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Mandatory;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListId;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).ResourceId;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Modifiable;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldLabel;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldName;
                        ((MxString) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxString) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.GetType() == typeof(Valraria.Data.MxBoolean)) {
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field = new MxBoolean();
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Value = ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Value;
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Key;
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListDefined;
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListExclusive;
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Mandatory;
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListId;
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).ResourceId;
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Modifiable;
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldLabel;
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldName;
                        ((MxBoolean) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.GetType() == typeof(Valraria.Data.MxDouble)) {
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field = new MxDouble();
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).DecimalPlaces = ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).DecimalPlaces;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MaximumValue = ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).MaximumValue;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MinimumValue = ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).MinimumValue;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Value = ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Value;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Key;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListDefined;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListExclusive;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Mandatory;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListId;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).ResourceId;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Modifiable;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldLabel;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldName;
                        ((MxDouble) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.GetType() == typeof(Valraria.Data.MxDateTime)) {
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field = new MxDateTime();
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).NullPossible = ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).NullPossible;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).TimeValue = ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).TimeValue;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).DateValue = ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).DateValue;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Value = ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Value;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Key;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListDefined;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListExclusive;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Mandatory;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListId;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).ResourceId;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Modifiable;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldLabel;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldName;
                        ((MxDateTime) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.GetType() == typeof(Valraria.Data.MxLong)) {
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field = new MxLong();
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MaximumValue = ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).MaximumValue;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).MinimumValue = ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).MinimumValue;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Value = ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Value;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Key;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListDefined;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListExclusive;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Mandatory;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListId;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).ResourceId;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Modifiable;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldLabel;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldName;
                        ((MxLong) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Tag;
                    }
                    else if (((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.GetType() == typeof(Valraria.Data.MxTable)) {
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field = new MxTable();
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items = new Option[((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items.Count];
                        // Same per-option copy as for the definition's own Items, but the source
                        // here is the Items of the MxTable field object. That is a separate list
                        // from the definition's Items copied earlier. The two are never merged,
                        // and each keeps its own count and order. The loop variable reuses the
                        // earlier counter's name, which C# permits because the earlier loop's
                        // scope has already ended.
                        for (int ReturnValue_Result_Items_Counter = 0; ReturnValue_Result_Items_Counter < ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items.Count; ReturnValue_Result_Items_Counter++) {
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter] = new Option();
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter].Tag = ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items[ReturnValue_Result_Items_Counter].Tag;
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter].Default = ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items[ReturnValue_Result_Items_Counter].Default;
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter].Inactive = ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items[ReturnValue_Result_Items_Counter].Inactive;
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter].AlternateSortValue = ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items[ReturnValue_Result_Items_Counter].AlternateSortValue;
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter].FieldValue = ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items[ReturnValue_Result_Items_Counter].FieldValue;
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter].DisplayValue = ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items[ReturnValue_Result_Items_Counter].DisplayValue;
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter].InternalOptionListId = ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items[ReturnValue_Result_Items_Counter].InternalOptionListId;
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter].OptionListId = ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items[ReturnValue_Result_Items_Counter].OptionListId;
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter].OwnerAddressBook = ((Valraria.Data.MxAbObject) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items[ReturnValue_Result_Items_Counter]).OwnerAddressBook;
                            ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Items[ReturnValue_Result_Items_Counter].Key = ((Valraria.Data.MxObject) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field).Items[ReturnValue_Result_Items_Counter]).Key;
                        }
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Key;
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListDefined;
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListExclusive;
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Mandatory;
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).OptionListId;
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).ResourceId;
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Modifiable;
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldLabel;
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).FieldName;
                        ((MxTable) ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field)).Tag;
                    }
                    else {
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field.Key = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.Key;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field.OptionListDefined = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.OptionListDefined;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field.OptionListExclusive = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.OptionListExclusive;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field.Mandatory = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.Mandatory;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field.OptionListId = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.OptionListId;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field.ResourceId = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.ResourceId;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field.Modifiable = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.Modifiable;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field.FieldLabel = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.FieldLabel;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field.FieldName = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.FieldName;
                        ((KeyFieldDefinition) ReturnValue[ReturnValue_Result_Counter]).Field.Tag = ((Valraria.Data.UdfDefinition) ((Valraria.Data.KeyFieldDefinition) Result[ReturnValue_Result_Counter])).Field.Tag;
                    }
                }
                else {
                    // This branch is reached for every non-null entry whose exact runtime type is
                    // not Valraria.Data.KeyFieldDefinition. That includes any class derived from
                    // UdfDefinition or from KeyFieldDefinition. All of them are flattened to the
                    // base shape: only the members a plain service-side UdfDefinition has are
                    // carried across, and members that exist only on a derived library type are
                    // not sent to the client.
                    ReturnValue[ReturnValue_Result_Counter] = new UdfDefinition();
                    // These members are read straight off the list entry without casts, because
                    // the list's indexer already exposes them. The key-field branch above reaches
                    // the same members through a cast to Valraria.Data.UdfDefinition. A member
                    // added to the base definition needs a matching assignment in both branches.
                    // Otherwise key-field definitions and other definitions would reach the client
                    // with different sets of members filled.
                    ReturnValue[ReturnValue_Result_Counter].CodeId = Result[ReturnValue_Result_Counter].CodeId;
                    // The two recurrence flags are copied independently. Nothing here checks
                    // whether both, one or neither is set, so any combination held by the library
                    // object reaches the client unchanged.
                    ReturnValue[ReturnValue_Result_Counter].AnnuallyRecurringNoYear = Result[ReturnValue_Result_Counter].AnnuallyRecurringNoYear;
                    // The scalar assignments do not depend on one another, so their relative order
                    // carries no meaning. The only ordering rule in this branch is that each
                    // object, the definition, every Option and the field object, is created before
                    // any member is written into it.
                    ReturnValue[ReturnValue_Result_Counter].AnnuallyRecurringWithYear = Result[ReturnValue_Result_Counter].AnnuallyRecurringWithYear;
                    // This MaximumCharacters belongs to the definition and is distinct from the
                    // MaximumCharacters of an MxString field object copied further down. Both are
                    // passed on as they are. This method neither compares one with the other nor
                    // shortens any string value to either length.
                    ReturnValue[ReturnValue_Result_Counter].MaximumCharacters = Result[ReturnValue_Result_Counter].MaximumCharacters;
                    // Encrypted is passed on as data only. Nothing in this method changes a value
                    // because of it, so the Value members copied below are sent exactly as the
                    // library objects hold them.
                    ReturnValue[ReturnValue_Result_Counter].Encrypted = Result[ReturnValue_Result_Counter].Encrypted;
                    // The definition's AlternateSortValue is separate from the AlternateSortValue
                    // of each Option copied in the loop below. The response is not sorted by
                    // either value, and the output keeps the library list's order.
                    ReturnValue[ReturnValue_Result_Counter].AlternateSortValue = Result[ReturnValue_Result_Counter].AlternateSortValue;
                    // UserClass and UserInt, assigned next, are carried through without being
                    // read, tested or interpreted anywhere in this method. Whatever the library
                    // holds is what the client receives.
                    ReturnValue[ReturnValue_Result_Counter].UserClass = Result[ReturnValue_Result_Counter].UserClass;
                    ReturnValue[ReturnValue_Result_Counter].UserInt = Result[ReturnValue_Result_Counter].UserInt;
                    // The option array is created at the library list's size before the loop fills
                    // it. A new array of a reference type starts with every slot null, which is
                    // why the loop must create each Option before writing into it. With zero
                    // options the client gets an empty array, not null.
                    ReturnValue[ReturnValue_Result_Counter].Items = new Option[Result[ReturnValue_Result_Counter].Items.Count];
                    // The inner counter is separate from the outer one. The outer index selects
                    // the definition and the inner index selects the option, and each indexes the
                    // source and the target in step. Option j of definition i therefore lands at
                    // Items[j] of slot i; for example, the second option of the fourth entry ends
                    // up in ReturnValue[3].Items[1].
                    for (int ReturnValue_Result_Items_Counter = 0; ReturnValue_Result_Items_Counter < Result[ReturnValue_Result_Counter].Items.Count; ReturnValue_Result_Items_Counter++) {
                        // Each slot gets its own new Option, so no two output slots share an
                        // object and no library option object is placed in the response. Member
                        // values that are themselves objects are assigned by reference, as any C#
                        // assignment is, not cloned.
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter] = new Option();
                        // The members this option type itself exposes are read directly from the
                        // list item. OwnerAddressBook and Key, at the end of the loop body, are
                        // read through casts to the library's base types instead.
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].Tag = Result[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].Tag;
                        // Default is copied per option with no check across the list. Several
                        // options, or none, may arrive marked as the default, exactly as the
                        // library reported them.
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].Default = Result[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].Default;
                        // Inactive options are kept, not filtered out. The client receives the
                        // full option list and has to look at this flag itself if it wants only
                        // the active ones.
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].Inactive = Result[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].Inactive;
                        // Each option carries its own sort value, copied as is. The options stay
                        // in the order of the library's Items list, whatever these values are.
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].AlternateSortValue = Result[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].AlternateSortValue;
                        // FieldValue and DisplayValue, copied next, are each taken from their own
                        // member. Neither is derived from the other here, so an empty DisplayValue
                        // is not filled in from FieldValue and the reverse also does not happen.
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].FieldValue = Result[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].FieldValue;
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].DisplayValue = Result[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].DisplayValue;
                        // Both option-list identifiers, InternalOptionListId here and OptionListId
                        // next, are copied as they are. This method doesn't map one to the other
                        // or check them against the field's own OptionListId.
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].InternalOptionListId = Result[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].InternalOptionListId;
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].OptionListId = Result[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].OptionListId;
                        // The item is cast to Valraria.Data.MxAbObject to read OwnerAddressBook, a
                        // member reached through that type. The service-side Option holds the
                        // value as a plain member of its own, so the client receives a flat object
                        // without the library's class hierarchy.
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].OwnerAddressBook = ((Valraria.Data.MxAbObject) Result[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter]).OwnerAddressBook;
                        // Key is likewise read through a cast, here to Valraria.Data.MxObject. The
                        // same pair of casts appears in every option copy in this method: the
                        // key-field branch, this branch, and both table-field loops.
                        ReturnValue[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter].Key = ((Valraria.Data.MxObject) Result[ReturnValue_Result_Counter].Items[ReturnValue_Result_Items_Counter]).Key;
                    }
                    // TypeId and DataType are copied as they are. The field-object dispatch
                    // further down looks only at the runtime type of Field and never at these
                    // members. Nothing here checks that DataType agrees with the kind of field
                    // object that is built.
                    ReturnValue[ReturnValue_Result_Counter].TypeId = Result[ReturnValue_Result_Counter].TypeId;
                    ReturnValue[ReturnValue_Result_Counter].DataType = Result[ReturnValue_Result_Counter].DataType;
                    ReturnValue[ReturnValue_Result_Counter].Owner = Result[ReturnValue_Result_Counter].Owner;
                    // The definition's Key is independent of the Key on its Field object and of
                    // each option's Key. All three are copied separately, and none is derived from
                    // another.
                    ReturnValue[ReturnValue_Result_Counter].Key = Result[ReturnValue_Result_Counter].Key;
                    // Folder is copied as the library reports it. The method applies no folder
                    // filter of its own, so every entry the read returned is in the response
                    // regardless of this value.
                    ReturnValue[ReturnValue_Result_Counter].Folder = Result[ReturnValue_Result_Counter].Folder;
                    // FormulaStyle, YesNoStyle and SingleSelect, in this and the next two
                    // assignments, are copied independently. None of them decides which kind of
                    // field object is built below; only the field's runtime type does that.
                    ReturnValue[ReturnValue_Result_Counter].FormulaStyle = Result[ReturnValue_Result_Counter].FormulaStyle;
                    ReturnValue[ReturnValue_Result_Counter].YesNoStyle = Result[ReturnValue_Result_Counter].YesNoStyle;
                    ReturnValue[ReturnValue_Result_Counter].SingleSelect = Result[ReturnValue_Result_Counter].SingleSelect;
                    // Inactive and InInactiveFolder, assigned next, are two separate flags and
                    // both are passed through. Neither is forced to a value here, and neither is
                    // used to drop an entry from the response.
                    ReturnValue[ReturnValue_Result_Counter].Inactive = Result[ReturnValue_Result_Counter].Inactive;
                    ReturnValue[ReturnValue_Result_Counter].InInactiveFolder = Result[ReturnValue_Result_Counter].InInactiveFolder;
                    // The definition's Mandatory and Modifiable, assigned next, are distinct from
                    // the Mandatory and Modifiable of its Field object copied below. The two
                    // levels are not reconciled, so they may differ in the response just as they
                    // do in the library objects.
                    ReturnValue[ReturnValue_Result_Counter].Mandatory = Result[ReturnValue_Result_Counter].Mandatory;
                    ReturnValue[ReturnValue_Result_Counter].Modifiable = Result[ReturnValue_Result_Counter].Modifiable;
                    // FieldName on the definition is copied separately from FieldName on the field
                    // object. A client that compares the two sees the library's values unchanged.
                    ReturnValue[ReturnValue_Result_Counter].FieldName = Result[ReturnValue_Result_Counter].FieldName;
                    // Tag is the last scalar member of the definition. After it the service-side
                    // definition is complete except for its Field, which the dispatch below fills
                    // in.
                    ReturnValue[ReturnValue_Result_Counter].Tag = Result[ReturnValue_Result_Counter].Tag;
                    // Same exact-type dispatch as in the key-field branch. Because each test is an
                    // exact type equality, at most one branch can match, and reordering the
                    // branches would not change any result. Worked example: a Field whose runtime
                    // type is Valraria.Data.MxDouble fails the MxInteger, MxString and MxBoolean
                    // tests and is matched by the fourth test, which builds a new service-side
                    // MxDouble.
                    if (Result[ReturnValue_Result_Counter].Field == null)
                      ReturnValue[ReturnValue_Result_Counter].Field = null;
                    else if (Result[ReturnValue_Result_Counter].Field.GetType() == typeof(Valraria.Data.MxInteger)) {
                        // Integer field. Value, MaximumValue and MinimumValue are copied
                        // separately, with no range check between them. With a minimum of 1, a
                        // maximum of 10 and a value of 0, all three numbers reach the client
                        // unchanged. After the type-specific members, the common members are read
                        // through a cast to Valraria.Data.MxField, the same pattern every typed
                        // branch follows.
                        ReturnValue[ReturnValue_Result_Counter].Field = new MxInteger();
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).Value = ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field).Value;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).MaximumValue = ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field).MaximumValue;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).MinimumValue = ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field).MinimumValue;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field)).Key;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field)).OptionListDefined;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field)).OptionListExclusive;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field)).Mandatory;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field)).OptionListId;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field)).ResourceId;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field)).Modifiable;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field)).FieldLabel;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field)).FieldName;
                        ((MxInteger) ReturnValue[ReturnValue_Result_Counter].Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxInteger) Result[ReturnValue_Result_Counter].Field)).Tag;
                    }
                    else if (Result[ReturnValue_Result_Counter].Field.GetType() == typeof(Valraria.Data.MxString)) {
                        // String field. The two key-restriction flags, MustBeUserOrGroupKey and
                        // MustBeUserKey, and the character limits are copied as they are. The
                        // Value is not checked or trimmed against MinimumCharacters or
                        // MaximumCharacters here, so a value of 12 characters with a maximum of 10
                        // is sent as 12 characters.
                        ReturnValue[ReturnValue_Result_Counter].Field = new MxString();
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).MustBeUserOrGroupKey = ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field).MustBeUserOrGroupKey;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).MustBeUserKey = ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field).MustBeUserKey;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).MaximumCharacters = ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field).MaximumCharacters;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).MinimumCharacters = ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field).MinimumCharacters;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).Value = ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field).Value;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field)).Key;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field)).OptionListDefined;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field)).OptionListExclusive;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field)).Mandatory;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field)).OptionListId;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field)).ResourceId;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field)).Modifiable;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field)).FieldLabel;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field)).FieldName;
                        ((MxString) ReturnValue[ReturnValue_Result_Counter].Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxString) Result[ReturnValue_Result_Counter].Field)).Tag;
                    }
                    else if (Result[ReturnValue_Result_Counter].Field.GetType() == typeof(Valraria.Data.MxBoolean)) {
                        // Boolean field. Apart from Value, this branch copies only the common
                        // members read through Valraria.Data.MxField, so it has the shortest
                        // member list of the typed branches.
                        ReturnValue[ReturnValue_Result_Counter].Field = new MxBoolean();
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).Value = ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field).Value;
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field)).Key;
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field)).OptionListDefined;
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field)).OptionListExclusive;
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field)).Mandatory;
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field)).OptionListId;
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field)).ResourceId;
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field)).Modifiable;
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field)).FieldLabel;
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field)).FieldName;
                        ((MxBoolean) ReturnValue[ReturnValue_Result_Counter].Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxBoolean) Result[ReturnValue_Result_Counter].Field)).Tag;
                    }
                    else if (Result[ReturnValue_Result_Counter].Field.GetType() == typeof(Valraria.Data.MxDouble)) {
                        // Double field. DecimalPlaces is copied alongside Value, but this method
                        // does no rounding itself. With DecimalPlaces set to 2 and a Value of
                        // 3.14159, the library's 3.14159 is what gets assigned. The limits
                        // MaximumValue and MinimumValue are passed on without being checked
                        // against Value.
                        ReturnValue[ReturnValue_Result_Counter].Field = new MxDouble();
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).DecimalPlaces = ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field).DecimalPlaces;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).MaximumValue = ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field).MaximumValue;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).MinimumValue = ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field).MinimumValue;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).Value = ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field).Value;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field)).Key;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field)).OptionListDefined;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field)).OptionListExclusive;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field)).Mandatory;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field)).OptionListId;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field)).ResourceId;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field)).Modifiable;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field)).FieldLabel;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field)).FieldName;
                        ((MxDouble) ReturnValue[ReturnValue_Result_Counter].Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxDouble) Result[ReturnValue_Result_Counter].Field)).Tag;
                    }
                    else if (Result[ReturnValue_Result_Counter].Field.GetType() == typeof(Valraria.Data.MxDateTime)) {
                        // Date-time field. The three pattern strings below are read from static
                        // members of Valraria.Data.MxDateTime, not from the source instance, so
                        // every date-time field in one response carries the same patterns.
                        ReturnValue[ReturnValue_Result_Counter].Field = new MxDateTime();
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).NullPossible = ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field).NullPossible;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).TimeValue = ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field).TimeValue;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).DateValue = ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field).DateValue;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).Value = ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field).Value;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).MxTimePattern = Valraria.Data.MxDateTime.MxTimePattern;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).MxDatePattern = Valraria.Data.MxDateTime.MxDatePattern;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field)).Key;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field)).OptionListDefined;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field)).OptionListExclusive;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field)).Mandatory;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field)).OptionListId;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field)).ResourceId;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field)).Modifiable;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field)).FieldLabel;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field)).FieldName;
                        ((MxDateTime) ReturnValue[ReturnValue_Result_Counter].Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxDateTime) Result[ReturnValue_Result_Counter].Field)).Tag;
                    }
                    else if (Result[ReturnValue_Result_Counter].Field.GetType() == typeof(Valraria.Data.MxLong)) {
                        // Long field. It has the same member set as the integer branch, minimum,
                        // maximum and value, but is a separate branch because the service-side
                        // MxLong is a distinct class. A long value is never narrowed into an
                        // MxInteger object here.
                        ReturnValue[ReturnValue_Result_Counter].Field = new MxLong();
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).MaximumValue = ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field).MaximumValue;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).MinimumValue = ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field).MinimumValue;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).Value = ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field).Value;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field)).Key;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field)).OptionListDefined;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field)).OptionListExclusive;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field)).Mandatory;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field)).OptionListId;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field)).ResourceId;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field)).Modifiable;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field)).FieldLabel;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field)).FieldName;
                        ((MxLong) ReturnValue[ReturnValue_Result_Counter].Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxLong) Result[ReturnValue_Result_Counter].Field)).Tag;
                    }
                    else if (Result[ReturnValue_Result_Counter].Field.GetType() == typeof(Valraria.Data.MxTable)) {
                        // Table field. Its option list is copied into a new Option array sized
                        // from the table's own Items count. The table's common members are copied
                        // only after that loop finishes, but none of them depends on the items, so
                        // this order is not required by the data.
                        ReturnValue[ReturnValue_Result_Counter].Field = new MxTable();
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items = new Option[((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items.Count];
                        // Each table item gets a new Option before its members are written, and
                        // the outer counter keeps selecting the same definition throughout. For a
                        // table of two items, Items[0] and Items[1] of this field are built from
                        // the library's items 0 and 1 in that order.
                        for (int ReturnValue_Result_Items_Counter = 0; ReturnValue_Result_Items_Counter < ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items.Count; ReturnValue_Result_Items_Counter++) {
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter] = new Option();
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].Tag = ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].Tag;
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].Default = ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].Default;
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].Inactive = ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].Inactive;
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].AlternateSortValue = ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].AlternateSortValue;
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].FieldValue = ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].FieldValue;
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].DisplayValue = ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].DisplayValue;
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].InternalOptionListId = ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].InternalOptionListId;
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].OptionListId = ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].OptionListId;
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].OwnerAddressBook = ((Valraria.Data.MxAbObject) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter]).OwnerAddressBook;
                            ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter].Key = ((Valraria.Data.MxObject) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field).Items[ReturnValue_Result_Items_Counter]).Key;
                        }
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Key = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field)).Key;
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).OptionListDefined = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field)).OptionListDefined;
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).OptionListExclusive = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field)).OptionListExclusive;
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Mandatory = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field)).Mandatory;
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).OptionListId = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field)).OptionListId;
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).ResourceId = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field)).ResourceId;
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Modifiable = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field)).Modifiable;
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).FieldLabel = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field)).FieldLabel;
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).FieldName = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field)).FieldName;
                        ((MxTable) ReturnValue[ReturnValue_Result_Counter].Field).Tag = ((Valraria.Data.MxField) ((Valraria.Data.MxTable) Result[ReturnValue_Result_Counter].Field)).Tag;
                    }
                    else {
                        ReturnValue[ReturnValue_Result_Counter].Field.Key = Result[ReturnValue_Result_Counter].Field.Key;
                        ReturnValue[ReturnValue_Result_Counter].Field.OptionListDefined = Result[ReturnValue_Result_Counter].Field.OptionListDefined;
                        ReturnValue[ReturnValue_Result_Counter].Field.OptionListExclusive = Result[ReturnValue_Result_Counter].Field.OptionListExclusive;
                        ReturnValue[ReturnValue_Result_Counter].Field.Mandatory = Result[ReturnValue_Result_Counter].Field.Mandatory;
                        ReturnValue[ReturnValue_Result_Counter].Field.OptionListId = Result[ReturnValue_Result_Counter].Field.OptionListId;
                        ReturnValue[ReturnValue_Result_Counter].Field.ResourceId = Result[ReturnValue_Result_Counter].Field.ResourceId;
                        ReturnValue[ReturnValue_Result_Counter].Field.Modifiable = Result[ReturnValue_Result_Counter].Field.Modifiable;
                        ReturnValue[ReturnValue_Result_Counter].Field.FieldLabel = Result[ReturnValue_Result_Counter].Field.FieldLabel;
                        ReturnValue[ReturnValue_Result_Counter].Field.FieldName = Result[ReturnValue_Result_Counter].Field.FieldName;
                        ReturnValue[ReturnValue_Result_Counter].Field.Tag = Result[ReturnValue_Result_Counter].Field.Tag;
                    }
                }
            }
        }
        catch (MxException e) {
            // The success flag is cleared only here. Any MxException from the read or the copy
            // loop ends in this handler, and the method still returns normally with false instead
            // of letting the exception propagate.
            ReturnValue_READ_INACTIVE_FOLDERS = false;
            // A new ErrorMessage replaces the null assigned at entry, so on this path errMsg is
            // never null when the method returns.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage
            // members as they are, without any added text. The client sees the same wording the
            // library produced.
            errMsg.Detail = e.ErrorDetail;
            // No other member of the ErrorMessage is set here; anything beyond Message and Detail
            // keeps the value the ErrorMessage constructor gives it.
            errMsg.Message = e.ErrorMessage;
        }
        // Single exit for both outcomes. The returned flag is true unless the MxException handler
        // ran. On the failure path the ref array holds either the caller's original value or a
        // partly filled new array, depending on whether the failure came before or after the array
        // was allocated.
        return ReturnValue_READ_INACTIVE_FOLDERS;
    }
}
