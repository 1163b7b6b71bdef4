public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Changes one stored setting rather than reading data: it builds a detail-field accessor for
    /// the caller's login string and passes the key and description to the UdfAccess view of that
    /// same object. The result is true unless an MxException is thrown. Any other exception type is
    /// not caught here and leaves the method, so errMsg is not filled for it.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool DetailFieldAccessSetUdfSetupDescription(string sLoginString, string udfSetupKey, string description, out ErrorMessage errMsg) {
        // Starts as true because only the catch block below sets it to false; a call that returns
        // normally reports success.
        bool success = true;
        // The out parameter must be assigned on every path, and null is what callers see when no
        // error occurred.
        errMsg = null;
        try {
            // The accessor is created anew on each call from the login string, so nothing from one
            // request is kept for the next by this method.
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            ((Valraria.Data.MxAccess)detailFieldAccess).PopulateFieldLabels = false;
            ((Valraria.Data.UdfAccess)detailFieldAccess).SetUdfSetupDescription(udfSetupKey, description);
        } catch (Valraria.Data.MxException ex) {
            // Converts the library exception into the ErrorMessage type so that both text parts
            // reach the web service caller as ordinary return data instead of a fault.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Reads the current fiscal year through an appointment accessor tied to the login string.
    /// ReturnValue is passed by ref and only assigned after GetCurrentFiscalYear returns, so on an
    /// MxException the caller keeps whatever value it passed in.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool AppointmentAccessGetCurrentFiscalYear(string sLoginString, ref int ReturnValue, out ErrorMessage errMsg) {
        // Same success and error contract as the other web methods: true with errMsg null, or
        // false with errMsg filled from the MxException.
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess appointmentAccess = addressBookMaster.CreateAppointmentAccess(sLoginString);
            ((Valraria.Data.MxAccess)appointmentAccess).PopulateFieldLabels = false;
            // GetCurrentFiscalYear is reached through the MxAccess cast, so it is a member of that
            // base type rather than one specific to appointments.
            ReturnValue = ((Valraria.Data.MxAccess)appointmentAccess).GetCurrentFiscalYear();
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Lists address books without a login string, using a GlobalAccess instance directly instead
    /// of the master accessor. Each entry is copied property by property into an AddressBook return
    /// object, field object by field object.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool GlobalAccessReadAddressBookList(ref AddressBook[] ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.GlobalAccess globalAccess = new Valraria.Data.GlobalAccess();
            Valraria.Data.AddressBookList list = globalAccess.ReadAddressBookList();
            // Count is read through the CollectionBase cast; an empty list gives a zero-length
            // array rather than null.
            int count = ((System.Collections.CollectionBase)list).Count;
            // ReturnValue is replaced before the loop starts. If an MxException occurs partway
            // through, the caller gets false together with an array whose later slots are still
            // null and whose current entry may be only partly copied.
            ReturnValue = new AddressBook[count];
            for (int i = 0; i < count; i++) {
                var source = list[i];
                AddressBook target = new AddressBook();
                // The target is placed in the array before its fields are filled, which is why a
                // failure mid-copy can leave a partly filled entry visible to the caller.
                ReturnValue[i] = target;

                // The copy writes into target.Name without creating it, so it relies on new
                // AddressBook() already holding a Name object. First come the length and user-key
                // constraints and the value, then the shared MxField metadata such as key,
                // option-list settings, mandatory and modifiable flags, label, name and tag.
                Valraria.Data.MxField nameField = source.Name;
                target.Name.MustBeUserOrGroupKey = source.Name.MustBeUserOrGroupKey;
                target.Name.MustBeUserKey = source.Name.MustBeUserKey;
                target.Name.MaximumCharacters = source.Name.MaximumCharacters;
                target.Name.MinimumCharacters = source.Name.MinimumCharacters;
                target.Name.Value = source.Name.Value;
                target.Name.Key = nameField.Key;
                target.Name.OptionListDefined = nameField.OptionListDefined;
                target.Name.OptionListExclusive = nameField.OptionListExclusive;
                target.Name.Mandatory = nameField.Mandatory;
                target.Name.OptionListId = nameField.OptionListId;
                target.Name.ResourceId = nameField.ResourceId;
                target.Name.Modifiable = nameField.Modifiable;
                target.Name.FieldLabel = nameField.FieldLabel;
                target.Name.FieldName = nameField.FieldName;
                target.Name.Tag = nameField.Tag;

                // Same two-stage copy as Name, applied to the Server field: constraints and value,
                // then the MxField metadata through the local reference.
                Valraria.Data.MxField serverField = source.Server;
                target.Server.MustBeUserOrGroupKey = source.Server.MustBeUserOrGroupKey;
                target.Server.MustBeUserKey = source.Server.MustBeUserKey;
                target.Server.MaximumCharacters = source.Server.MaximumCharacters;
                target.Server.MinimumCharacters = source.Server.MinimumCharacters;
                target.Server.Value = source.Server.Value;
                target.Server.Key = serverField.Key;
                target.Server.OptionListDefined = serverField.OptionListDefined;
                target.Server.OptionListExclusive = serverField.OptionListExclusive;
                target.Server.Mandatory = serverField.Mandatory;
                target.Server.OptionListId = serverField.OptionListId;
                target.Server.ResourceId = serverField.ResourceId;
                target.Server.Modifiable = serverField.Modifiable;
                target.Server.FieldLabel = serverField.FieldLabel;
                target.Server.FieldName = serverField.FieldName;
                target.Server.Tag = serverField.Tag;

                // Same copy pattern for the Type field.
                Valraria.Data.MxField typeField = source.Type;
                target.Type.MustBeUserOrGroupKey = source.Type.MustBeUserOrGroupKey;
                target.Type.MustBeUserKey = source.Type.MustBeUserKey;
                target.Type.MaximumCharacters = source.Type.MaximumCharacters;
                target.Type.MinimumCharacters = source.Type.MinimumCharacters;
                target.Type.Value = source.Type.Value;
                target.Type.Key = typeField.Key;
                target.Type.OptionListDefined = typeField.OptionListDefined;
                target.Type.OptionListExclusive = typeField.OptionListExclusive;
                target.Type.Mandatory = typeField.Mandatory;
                target.Type.OptionListId = typeField.OptionListId;
                target.Type.ResourceId = typeField.ResourceId;
                target.Type.Modifiable = typeField.Modifiable;
                target.Type.FieldLabel = typeField.FieldLabel;
                target.Type.FieldName = typeField.FieldName;
                target.Type.Tag = typeField.Tag;

                // Same copy pattern for the Path field.
                Valraria.Data.MxField pathField = source.Path;
                target.Path.MustBeUserOrGroupKey = source.Path.MustBeUserOrGroupKey;
                target.Path.MustBeUserKey = source.Path.MustBeUserKey;
                target.Path.MaximumCharacters = source.Path.MaximumCharacters;
                target.Path.MinimumCharacters = source.Path.MinimumCharacters;
                target.Path.Value = source.Path.Value;
                target.Path.Key = pathField.Key;
                target.Path.OptionListDefined = pathField.OptionListDefined;
                target.Path.OptionListExclusive = pathField.OptionListExclusive;
                target.Path.Mandatory = pathField.Mandatory;
                target.Path.OptionListId = pathField.OptionListId;
                target.Path.ResourceId = pathField.ResourceId;
                target.Path.Modifiable = pathField.Modifiable;
                target.Path.FieldLabel = pathField.FieldLabel;
                target.Path.FieldName = pathField.FieldName;
                target.Path.Tag = pathField.Tag;

                // Same copy pattern for the AlternateDisplayName field.
                Valraria.Data.MxField alternateDisplayNameField = source.AlternateDisplayName;
                target.AlternateDisplayName.MustBeUserOrGroupKey = source.AlternateDisplayName.MustBeUserOrGroupKey;
                target.AlternateDisplayName.MustBeUserKey = source.AlternateDisplayName.MustBeUserKey;
                target.AlternateDisplayName.MaximumCharacters = source.AlternateDisplayName.MaximumCharacters;
                target.AlternateDisplayName.MinimumCharacters = source.AlternateDisplayName.MinimumCharacters;
                target.AlternateDisplayName.Value = source.AlternateDisplayName.Value;
                target.AlternateDisplayName.Key = alternateDisplayNameField.Key;
                target.AlternateDisplayName.OptionListDefined = alternateDisplayNameField.OptionListDefined;
                target.AlternateDisplayName.OptionListExclusive = alternateDisplayNameField.OptionListExclusive;
                target.AlternateDisplayName.Mandatory = alternateDisplayNameField.Mandatory;
                target.AlternateDisplayName.OptionListId = alternateDisplayNameField.OptionListId;
                target.AlternateDisplayName.ResourceId = alternateDisplayNameField.ResourceId;
                target.AlternateDisplayName.Modifiable = alternateDisplayNameField.Modifiable;
                target.AlternateDisplayName.FieldLabel = alternateDisplayNameField.FieldLabel;
                target.AlternateDisplayName.FieldName = alternateDisplayNameField.FieldName;
                target.AlternateDisplayName.Tag = alternateDisplayNameField.Tag;

                // Unlike the five fields above, this block copies no MustBeUserKey,
                // MustBeUserOrGroupKey or character-limit properties, only the value and the
                // shared MxField metadata.
                Valraria.Data.MxField windowsAuthenticationField = source.WindowsAuthentication;
                target.WindowsAuthentication.Value = source.WindowsAuthentication.Value;
                target.WindowsAuthentication.Key = windowsAuthenticationField.Key;
                target.WindowsAuthentication.OptionListDefined = windowsAuthenticationField.OptionListDefined;
                target.WindowsAuthentication.OptionListExclusive = windowsAuthenticationField.OptionListExclusive;
                target.WindowsAuthentication.Mandatory = windowsAuthenticationField.Mandatory;
                target.WindowsAuthentication.OptionListId = windowsAuthenticationField.OptionListId;
                target.WindowsAuthentication.ResourceId = windowsAuthenticationField.ResourceId;
                target.WindowsAuthentication.Modifiable = windowsAuthenticationField.Modifiable;
                target.WindowsAuthentication.FieldLabel = windowsAuthenticationField.FieldLabel;
                target.WindowsAuthentication.FieldName = windowsAuthenticationField.FieldName;
                target.WindowsAuthentication.Tag = windowsAuthenticationField.Tag;

                // Plain values come last. OwnerAddressBook and Key are read through the MxAbObject
                // and MxObject casts, so they come from those base types of the list entry.
                target.DisplayName = source.DisplayName;
                target.RequiresWindowsAuthentication = source.RequiresWindowsAuthentication;
                target.OwnerAddressBook = ((Valraria.Data.MxAbObject)source).OwnerAddressBook;
                target.Key = ((Valraria.Data.MxObject)source).Key;
            }
        } catch (Valraria.Data.MxException ex) {
            // Reached on the first MxException from reading the list or copying any entry; the
            // loop does not continue past it.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the fourth-quarter end date for the given fiscal year as a string, using a
    /// detail-field accessor created for the login string. The fiscal year is passed through
    /// unchanged, and any range check on it is left to GetQ4EndDate. On an MxException, ReturnValue
    /// keeps the caller's value.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool DetailFieldAccessGetQ4EndDate(string sLoginString, int fiscalYear, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // Field label population is switched off on the new accessor before the date call, in
            // the same order as the other web methods.
            Valraria.Data.DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            ((Valraria.Data.MxAccess)detailFieldAccess).PopulateFieldLabels = false;
            // GetQ4EndDate belongs to the MxAccess base, so this accessor type is just the one
            // used to reach it.
            ReturnValue = ((Valraria.Data.MxAccess)detailFieldAccess).GetQ4EndDate(fiscalYear);
        } catch (Valraria.Data.MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the most recent quarter end date as a string, with no fiscal year argument, through
    /// a resource accessor created for the login string. It follows the same order as the other
    /// methods: create the accessor, disable label population, make the single call, then map any
    /// MxException into errMsg.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool ResourceAccessGetLastQuarterEndDate(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.ResourceAccess resourceAccess = addressBookMaster.CreateResourceAccess(sLoginString);
            ((Valraria.Data.MxAccess)resourceAccess).PopulateFieldLabels = false;
            // GetLastQuarterEndDate is also called through the MxAccess cast. ReturnValue is
            // assigned only if that call returns, so an exception leaves the caller's string
            // unchanged.
            ReturnValue = ((Valraria.Data.MxAccess)resourceAccess).GetLastQuarterEndDate();
        } catch (Valraria.Data.MxException ex) {
            // As in every method here, only MxException becomes a false return; other exception
            // types are not caught here.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
}
